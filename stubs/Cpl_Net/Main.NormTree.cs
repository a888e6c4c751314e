// Replacement of the core library's view of the norm library (the configuration's "*NORM*", see
// Main.Norm.cs) as the norm dialogs show it: its categories and groups (TYPE CATEGORY, GROUP) with the
// norm objects (TYPE NORM) below them, the text of each node (its TEXT; for a norm object the number of
// the kind chosen in "*NM*" DSP, else its LABEL), the kinds of norm numbers (DIN, ISO), and the part
// that a chosen norm object gives.
using System.Collections.Generic;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The kinds of norm numbers that norm objects carry and the dialogs show.</summary>
		public static string[] normTypes() { return new[] { "DIN", "ISO" }; }

		/// <summary>The keys below the node at <paramref name="stack"/> (null: the library's top), without its own entry ""; null where there is no such node.</summary>
		public static string[] normDir(string[] stack)
		{
			DataItem n = normGet(stack ?? new string[0]);
			if (n == null || !n.isDir()) return null;
			var l = new List<string>();
			foreach (var e in n.Entries) if (e.Key is string k && k.Length > 0) l.Add(k);
			return l.ToArray();
		}

		/// <summary>The norm number of kind <paramref name="dsp"/> (normTypes) of the norm object at <paramref name="stack"/>; "" where it has none.</summary>
		public static string normObjDsp(string[] stack, string dsp)
		{
			string n = "";
			normGet(new List<object>(stack) { "", dsp ?? "" }.ToArray())?.get(null, ref n);
			return n;
		}

		/// <summary>The text of the node at <paramref name="stack"/>: its TEXT, for a norm object its number of the kind "*NM*" DSP (else its LABEL); "" for a node without one.</summary>
		public static string normTreeTxt(string[] stack)
		{
			DataItem h = normGet(new List<object>(stack) { "" }.ToArray());
			string txt = "", type = "", dsp = "";
			if (h == null) return "";
			if (h.get("TEXT", ref txt)) return bezGet(txt);
			h.get("TYPE", ref type);
			if (type != "NORM") return "";
			cfgGet(new object[] { "*NM*", "DSP" }, ref dsp);
			txt = normObjDsp(stack, dsp);
			if (txt.Length == 0 && h.get("LABEL", ref txt)) txt = bezGet(txt);
			return txt;
		}

		/// <summary>The generic data of the node at <paramref name="stack"/>: its own entry "" with STACK, GRP and NAM; null where there is no such node.</summary>
		public static DataItem normGenFromStack(string[] stack)
		{
			DataItem h = normGet(new List<object>(stack) { "" }.ToArray());
			if (h == null) return null;
			h.set("STACK", stack);
			if (stack.Length > 1) h.set("GRP", stack[stack.Length - 2]);
			if (stack.Length > 0) h.set("NAM", stack[stack.Length - 1]);
			return h;
		}

		/// <summary>Gives the norm object chosen in "*NM*" STACK a size (ND): its first one where it has not the one chosen, or with <paramref name="reset"/> always.</summary>
		public static void normGenInit(bool reset)
		{
			string[] stack = new string[0];
			string nd = "";
			cfgGet(new object[] { "*NM*", "STACK" }, ref stack);
			string[] sizes = normDir(stack);
			if (sizes == null || sizes.Length == 0) return;
			if (reset || !cfgGet(new object[] { "*NM*", "ND" }, ref nd) || System.Array.IndexOf(sizes, nd) < 0) cfgSet(new object[] { "*NM*", "ND" }, sizes[0]);
		}

		/// <summary>Releases the norm object of part <paramref name="part"/> (see normObjRelease); false where it has none or it had no lock.</summary>
		public static bool normObjRelease(DataItem part)
		{
			string[] p = null;
			return normObjStack(part, ref p) && normObjRelease(p);
		}

		/// <summary>The tree that the norm dialog walks: for each category and group a node of its key, holding those below it and, in LEAFS, the keys of its norm objects.</summary>
		public static DataItem normTree() { return NormTree(new string[0]); }

		static DataItem NormTree(string[] stack)
		{
			var t = new DataItem();
			var leafs = new List<string>();
			foreach (string k in normDir(stack) ?? new string[0])
			{
				var p = new List<string>(stack) { k }.ToArray();
				string type = "";
				normGet(new List<object>(p) { "", "TYPE" }.ToArray())?.get(null, ref type);
				if (type == "NORM") leafs.Add(k);
				else if (type == "CATEGORY" || type == "GROUP") t.set(k, NormTree(p));
			}
			if (leafs.Count > 0) t.set("LEAFS", leafs.ToArray());
			return t;
		}
	}
}
