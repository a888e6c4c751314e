using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Cpl_Net;

namespace NetBase
{
	/// <summary>
	/// Shorthands for the configuration (Cpl_Net.Main.cfgGet/cfgDir): key paths built from parts,
	/// typed reads, and the plug-in's icon.
	/// </summary>
	public static class CFG
	{
		/// <summary>The key path of the parts in order: arrays are spliced in, null parts left out; e.g. Path("*TMP*", new[] {"A", "B"}, "", "TYPE") gives {"*TMP*", "A", "B", "", "TYPE"}.</summary>
		public static object[] Path(params object[] parts)
		{
			var l = new List<object>();
			Add(l, parts);
			return l.ToArray();
		}

		static void Add(List<object> l, object part)
		{
			if (part is IEnumerable e && !(part is string)) foreach (object p in e) Add(l, p);
			else if (part != null) l.Add(part);
		}

		/// <summary>The key path of the parts (as Path), each key as a string.</summary>
		public static string[] PathAsStrArr(params object[] parts)
		{
			return System.Array.ConvertAll(Path(parts), p => System.Convert.ToString(p));
		}

		/// <summary>The configuration's value at the key path of the parts; the type's default (null for strings and arrays) where it is missing or of another kind.</summary>
		public static T cfgGet<T>(params object[] parts)
		{
			T value = default(T);
			Main.cfgGet(Path(parts), ref value);
			return value;
		}

		/// <summary>The keys of the configuration's directory at the key path of the parts; null where there is none.</summary>
		public static object[] cfgDir(params object[] parts)
		{
			object[] keys = null;
			return Main.cfgDir(Path(parts), ref keys) ? keys : null;
		}

		/// <summary>The plug-in's icon.</summary>
		public static Icon icon()
		{
			return global::Properties.Resources.NorsaDex;
		}
	}
}
