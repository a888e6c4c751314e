// Replacement of the core library's pipe catalog: the configuration's "*ATH_PIPE*", a tree of groups
// down to the pipe sizes. Each node's entry "" holds its own data: TYPE (GROUP or OBJECT for a size),
// TEXT, RELEASE (hexadecimal flags), REM, and what a group gives the sizes below it (MAT, INSUNIT);
// a size holds DN, DN1, WEIGHT, ORDER, INSIDE (the path of the pipe inside it) and LL, its lengths
// (each with LEN, WEIGHT, ORDER).
using System.Collections.Generic;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The catalog's node at <paramref name="path"/> (a path ending in "" gives a node's own data), or null.</summary>
		public static DataItem pipeGet(string[] path)
		{
			var p = new List<object> { "*ATH_PIPE*" };
			p.AddRange(path ?? new string[0]);
			return cfgGet(p.ToArray());
		}

		/// <summary>The keys of the nodes below <paramref name="path"/> (without the own data ""); null where there is none.</summary>
		public static object[] pipeDir(string[] path)
		{
			object[] keys = null;
			if (pipeGet(path) == null || !pipeGet(path).getKeyList(ref keys)) return null;
			return new List<object>(keys).FindAll(k => !"".Equals(k)).ToArray();
		}

		/// <summary>The entry <paramref name="key"/> of the own data of the node at <paramref name="path"/>, or of the nearest node above it that has one; null where none has.</summary>
		public static DataItem pipePropSearch(string[] path, string key)
		{
			for (int n = path == null ? -1 : path.Length; n >= 0; n--)
			{
				var p = new List<string>(path).GetRange(0, n);
				p.Add("");
				var v = pipeGet(p.ToArray())?.get(key);
				if (v != null) return v;
			}
			return null;
		}
	}
}
