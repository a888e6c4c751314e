// Replacement of the core library's reading of the building project structure (see Drawing.Build.cs):
// a record's header under the key "" holds its TYPE (PROJECT, LOT, GROUP), VERS, CREATE and CHANGE.
// A record's data is inherited down its TOP chain; its drawing objects are listed in its EL, and an
// object holds others that name it as their TOP (the bars of a front); an object's position number is
// its CPOS. A project of a drawing file opened by dwgOpen is imported with its lots.
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
	internal sealed partial class Drawing
	{
		/// <summary>The entities whose TOP is <paramref name="top"/>.</summary>
		internal List<Ename> Held(Ename top)
		{
			var l = new List<Ename>();
			foreach (var e in _root.Entries)
			{
				Ename t = null;
				if (e.Key is int h && e.Value.isDir() && e.Value.get("TOP", ref t) && top.Equals(t)) l.Add(new Ename(h));
			}
			return l;
		}
	}

	public static partial class Main
	{
		/// <summary>
		/// The text at <paramref name="path"/> of the building object, inherited: its own where it is
		/// not empty, else that of the records above it (TOP). False where none has one.
		/// </summary>
		public static bool buildDataGet(Ename obj, object path, ref string value)
		{
			for (DataItem d = Drawing.Current.Data(obj); d != null; d = Drawing.Current.Data(obj))
			{
				string s = "";
				if (d.get(path, ref s) && s != "") { value = s; return true; }
				obj = null;
				if (!d.get("TOP", ref obj)) break;
			}
			return false;
		}

		/// <summary>
		/// The lot (sub-order) of a building object: the nearest record of TYPE LOT on its TOP chain,
		/// itself included; the project where there is none; null where the object has no data.
		/// </summary>
		public static Ename buildObjLot(Ename obj)
		{
			if (Drawing.Current.Data(obj) == null) return null;
			for (Ename e = obj; Drawing.Current.Data(e) != null; )
			{
				DataItem d = Drawing.Current.Data(e);
				string type = "";
				if (d.get(new object[] { "", "TYPE" }, ref type) && type == "LOT") return e;
				Ename top = null;
				if (!d.get("TOP", ref top)) break;
				e = top;
			}
			return buildObjProject(obj);
		}

		/// <summary>True where the building object is a front (TYPE FRONT).</summary>
		public static bool buildFrontType(Ename obj)
		{
			string type = "";
			return Drawing.Current.Data(obj)?.get("TYPE", ref type) == true && type == "FRONT";
		}

		/// <summary>The drawing objects of the building object: its EL and those of the lots below it (SUB); false where there are none.</summary>
		public static bool buildObjRefs(Ename obj, ref Ename[] refs)
		{
			var l = new List<Ename>();
			Refs(obj, l, new List<Ename>());
			refs = l.ToArray();
			return refs.Length > 0;
		}

		static void Refs(Ename obj, List<Ename> l, List<Ename> seen)
		{
			DataItem d = Drawing.Current.Data(obj);
			if (d == null || seen.Contains(obj)) return;
			seen.Add(obj);
			Ename[] el = new Ename[0], sub = new Ename[0];
			d.get("EL", ref el);
			foreach (Ename e in el) if (!l.Contains(e)) l.Add(e);
			if (d.get("SUB", ref sub)) foreach (Ename s in sub) Refs(s, l, seen);
		}

		/// <summary>The objects together with those they hold (the objects naming them as TOP), at any depth.</summary>
		public static Ename[] buildRefsTotal(Ename[] objs)
		{
			var l = new List<Ename>();
			foreach (Ename e in objs) if (!l.Contains(e)) l.Add(e);
			for (int i = 0; i < l.Count; i++)
				foreach (Ename h in Drawing.Current.Held(l[i])) if (!l.Contains(h)) l.Add(h);
			return l.ToArray();
		}

		/// <summary>The position numbers (CPOS) of the building object's drawing objects and those they hold, each once, sorted.</summary>
		public static string[] buildObjPositions(Ename obj)
		{
			Ename[] refs = new Ename[0];
			buildObjRefs(obj, ref refs);
			var l = new List<string>();
			foreach (Ename e in buildRefsTotal(refs))
			{
				string pos = "";
				if (Drawing.Current.Data(e)?.get("CPOS", ref pos) == true && pos != "" && !l.Contains(pos)) l.Add(pos);
			}
			l.Sort(StringComparer.Ordinal);
			return l.ToArray();
		}

		/// <summary>
		/// Copies the record <paramref name="obj"/> (of a drawing file opened by dwgOpen) into the active
		/// drawing: below <paramref name="top"/> as a lot, or with top null as a project under its key
		/// (NAME and OFFER, as the building dialogs name projects), replacing one of that key; then the
		/// lots below it (SUB). Its drawing objects (EL) stay behind. The new record, or null where obj
		/// has no data.
		/// </summary>
		public static Ename buildObjImport(Ename obj, Ename top)
		{
			DataItem src = Drawing.Current.Data(obj);
			if (src == null) return null;
			string name = "", offer = "";
			src.get("NAME", ref name);
			src.get("OFFER", ref offer);
			Ename e = null;
			if (top == null) dictXRec(ref e, new[] { "BUILD_PROJECT", (strName(name) + " " + strName(offer)).Trim() }, true);
			else dictXRec(ref e, new[] { "BUILD_LOT", "*U" }, true);
			DataItem d = Drawing.Current.Data(e);
			Ename[] sub = new Ename[0];
			src.get("SUB", ref sub);
			d.set(null, src);
			d.set("ENTITY", "XRECORD");
			d.set("EL", null);
			d.set("TOP", top);
			d.set("SUB", null);
			var subs = new List<Ename>();
			foreach (Ename s in sub)
			{
				Ename n = buildObjImport(s, e);
				if (n != null) subs.Add(n);
			}
			if (subs.Count > 0) d.set("SUB", subs.ToArray());
			return e;
		}

		/// <summary>True where the data is a building object's record (a directory of its values NBR, CPOS, CCOM, COFFER, CPART).</summary>
		public static bool objBuildGen(ref DataItem gen) { return gen != null && gen.isDir() && gen.Count > 0; }
	}
}
