// Replacement of the core library's norm parts (screws, washers, nuts, sinks, … after DIN and ISO) and
// of the screw connections (object type SCORD) made of them. The norm library is the configuration's
// "*NORM*": a tree of categories and groups down to the norm objects, each node's entry "" holding its
// TYPE (CATEGORY, GROUP, NORM), its texts (LABEL, REM, USE, one text a country, see bezGet) and, for
// an object, its numbers DIN and ISO and SCORD (the objects that go with it in a screw connection);
// below an object its sizes, each with its DATA and its sizes (D, L, S, …). A norm part's generic data
// is TYPE DIN, GRP (its group's key), NAM (its object's key), STACK (its path), ND (its size) and the
// size's entries. The norm dialog leaves its choice in the configuration's "*NM*" (STACK, ND).
using System.Collections.Generic;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The norm library's node at <paramref name="path"/>, or null.</summary>
		public static DataItem normGet(object path)
		{
			var p = new List<object> { "*NORM*" };
			p.AddRange(DataItem.PathOf(path));
			return cfgGet(p.ToArray());
		}

		/// <summary>Reads into <paramref name="path"/> the path of the norm object of a part (its STACK, else its object NAM found below a node keyed GRP); false where the library has none.</summary>
		public static bool normObjStack(DataItem part, ref string[] path)
		{
			string grp = "", nam = "";
			string[] stack = null;
			if (part == null) return false;
			if (part.get("STACK", ref stack) && normGet(stack) != null) { path = stack; return true; }
			part.get("GRP", ref grp); part.get("NAM", ref nam);
			var found = Find(cfgGet("*NORM*"), new List<string>(), grp, nam, false);
			if (found == null) return false;
			path = found;
			return true;
		}

		static string[] Find(DataItem node, List<string> path, string grp, string nam, bool inGrp)
		{
			if (node == null || !node.isDir()) return null;
			foreach (var e in node.Entries)
			{
				if (!(e.Key is string k) || k.Length == 0) continue;
				var p = new List<string>(path) { k };
				if (inGrp && k == nam) return p.ToArray();
				var r = Find(e.Value, p, grp, nam, inGrp || k == grp);
				if (r != null) return r;
			}
			return null;
		}

		/// <summary>The own data (entry "") of a part's norm object, or null.</summary>
		static DataItem NormHead(DataItem part)
		{
			string[] path = null;
			return normObjStack(part, ref path) ? normGet(new List<object>(path) { "" }.ToArray()) : null;
		}

		/// <summary>The norm numbers of a part's norm object: its DIN and its ISO number, joined by " / " where it has both.</summary>
		public static string normDinIso(DataItem part)
		{
			string din = "", iso = "";
			var h = NormHead(part);
			h?.get("DIN", ref din); h?.get("ISO", ref iso);
			return din.Length > 0 && iso.Length > 0 ? din + " / " + iso : din + iso;
		}

		/// <summary>The text <paramref name="key"/> (LABEL, REM, USE) of a part's norm object for <paramref name="country"/>.</summary>
		public static string normMsgTxt(DataItem part, string key, string country)
		{
			string txt = "";
			NormHead(part)?.get(key, ref txt);
			return bezGet(txt, country);
		}

		/// <summary>The nominal size of a norm part (its ND).</summary>
		public static string normNdNdx(DataItem part)
		{
			string nd = "";
			part?.get("ND", ref nd);
			return nd;
		}

		/// <summary>Reads into <paramref name="nd"/> the size of a part's norm object that matches size <paramref name="ndx"/> of another part: the size of that key or whose NDX is it; false where it has none.</summary>
		public static bool normNdSearch(ref string nd, DataItem part, string ndx)
		{
			string[] path = null;
			if (!normObjStack(part, ref path)) return false;
			foreach (var e in normGet(path).Entries)
			{
				string k = e.Key as string, x = "";
				if (string.IsNullOrEmpty(k)) continue;
				if (k == ndx || e.Value.get("NDX", ref x) && x == ndx) { nd = k; return true; }
			}
			return false;
		}

		/// <summary>Reads into <paramref name="norms"/> the norm objects that go with part <paramref name="part"/> in a screw connection (its norm object's SCORD); false where there are none.</summary>
		public static bool normScordp(DataItem part, ref string[] norms)
		{
			string[] s = null;
			var h = NormHead(part);
			if (h == null || !h.get("SCORD", ref s) || s.Length == 0) return false;
			norms = s;
			return true;
		}

		/// <summary>Reads into <paramref name="stacks"/> the library paths of the norm objects that go with part <paramref name="part"/> (see normScordp).</summary>
		public static bool normScordStacks(DataItem part, ref string[][] stacks)
		{
			string[] norms = null;
			if (!normScordp(part, ref norms)) return false;
			var l = new List<string[]>();
			foreach (string n in norms)
			{
				var p = Find(cfgGet("*NORM*"), new List<string>(), null, n, true);
				if (p != null) l.Add(p);
			}
			stacks = l.ToArray();
			return true;
		}

		/// <summary>The norm part that the norm dialog chose ("*NM*" STACK and ND): TYPE DIN, GRP, NAM, STACK, ND and the size's entries; null where it chose none the library has.</summary>
		public static DataItem normGen() { return NormPart(cfgGet(new object[] { "*NM*", "STACK" }), cfgGet(new object[] { "*NM*", "ND" })); }

		static DataItem NormPart(DataItem stack, DataItem ndItem)
		{
			string[] path = null;
			string nd = "";
			if (stack == null || !stack.get(null, ref path) || path.Length < 2 || ndItem == null || !ndItem.get(null, ref nd)) return null;
			var size = normGet(new List<object>(path) { nd }.ToArray());
			if (size == null) return null;
			var part = new DataItem(size);
			part.set("TYPE", "DIN"); part.set("GRP", path[path.Length - 2]); part.set("NAM", path[path.Length - 1]);
			part.set("STACK", path); part.set("ND", nd);
			return part;
		}

		/// <summary>Releases the norm object at <paramref name="stack"/> for the norm dialog: removes its lock ("*ATH_NORM_LOCK*" LOCK, keyed by the path joined by '\'); false where it had none.</summary>
		public static bool normObjRelease(string[] stack)
		{
			return stack != null && cfgSet(new object[] { "*ATH_NORM_LOCK*", "LOCK", string.Join("\\", stack) }, null);
		}

		/// <summary>Completes a new screw connection: its entry "" with TYPE SCORD and, where it has no parts, part 0 as a clamping length of 0.</summary>
		public static void scordInit(DtaFilePointer fp)
		{
			if (fp == null) return;
			fp.set(new object[] { "", "TYPE" }, "SCORD");
			if (fp.get("BT") == null) fp.set(new object[] { "BT", 0, "DX" }, 0.0);
		}
	}
}
