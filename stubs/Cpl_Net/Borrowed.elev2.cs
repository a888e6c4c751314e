// Members of other areas of the core library's replacement that the elevation dialogs call, written
// here until those areas land (each names its area); at a merge one copy of each is kept.
using System.Collections.Generic;

namespace Cpl_Net
{
	public static partial class Main
	{
		// area: building objects (Drawing.Export.cs)
		/// <summary>The elements of the drawing (TYPE ELEM).</summary>
		public static Ename[] elemAll() { return Drawing.Current.OfType("ELEM"); }

		// area: names (cplath)
		/// <summary>Reads into <paramref name="type"/> the kind of counter that ends <paramref name="s"/>, as strIncrement counts it: "INT" digits, "ALPHA" letters; false where it ends in neither.</summary>
		public static bool strIncrType(ref string type, string s)
		{
			s = (s ?? "").Trim();
			if (s.Length == 0) return false;
			char c = s[s.Length - 1];
			if (char.IsDigit(c)) type = "INT";
			else if (char.IsLetter(c) && c < 128) type = "ALPHA";
			else return false;
			return true;
		}

		// area: object/type helpers (cplath)
		/// <summary>The label of the object group of the data's TYPE.</summary>
		public static string objGrpBez(DataItem data, string country)
		{
			string type = "";
			data?.get("TYPE", ref type);
			return objTypeLabel(type);
		}

		// area: the object library (logic)
		/// <summary>Notes that the insert <paramref name="ins"/> shows the library object <paramref name="obj"/>: the object's REFS list gains it.</summary>
		public static bool lobjMapRef(Ename ins, Ename obj) { return MapRefs(ins, obj, true); }

		// area: the object library (logic)
		/// <summary>Takes the insert <paramref name="ins"/> off the REFS list of the library object <paramref name="obj"/>.</summary>
		public static bool lobjMapUnref(Ename ins, Ename obj) { return MapRefs(ins, obj, false); }

		static bool MapRefs(Ename ins, Ename obj, bool add)
		{
			DataItem d = Drawing.Current.Data(obj);
			if (d == null || ins == null) return false;
			Ename[] refs = new Ename[0];
			d.get("REFS", ref refs);
			var l = new List<Ename>(refs);
			l.RemoveAll(ins.Equals);
			if (add) l.Add(ins);
			return d.set("REFS", l.ToArray());
		}
	}
}
