// Replacement of the CAD system's variables, annotation scale list, dimension styles, tables and hatch
// patterns, and of the reading of a drawing file's information. They are kept in the configuration's "*ACAD*" section:
// ("VAR" (NAME . value) …), ("SCALES" (i ("NAME" . "1:50") ("SCALE" . 50.0)) …) and
// ("DIMSTYLE" (name (VAR . value) …) …). Where one is missing, it is what the CAD system gives a new
// metric drawing. CDATE is the clock, DWGPREFIX the folder of the active drawing; CANNOSCALEVALUE
// follows CANNOSCALE. The tables LAYER, STYLE and BLOCK are the drawing's own entries LAYERS, STYLES
// and BLOCKS, DIMSTYLE the dimension styles; a table entry's record (tblObjName) is an object of the
// drawing's dictionary of that table.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The variables that a new drawing starts with, of those the plug-in reads.</summary>
		static readonly Dictionary<string, object> AcadVarStart = new Dictionary<string, object>
		{
			{ "INSUNITS", 4 }, { "LUNITS", 2 }, { "DIMZIN", 8 }, { "DIMTXT", 2.5 }, { "DIMSCALE", 1.0 },
			{ "CANNOSCALE", "1:1" }, { "DIMSTYLE", "ISO-25" }, { "DIMANNO", 0 }, { "DIMCLRT", 0 }, { "LTSCALE", 1.0 }, { "DIMEXE", 1.25 },
			{ "DIMDEC", 2 }, { "DIMRND", 0.0 }, { "DIMDSEP", "," }, { "DIMADEC", 0 }, { "DIMAZIN", 0 }, { "DIMLFAC", 1.0 }
		};

		/// <summary>The value of the CAD variable <paramref name="name"/> (any case); null for an unknown one.</summary>
		public static object acadGetVar(string name)
		{
			name = name.ToUpper();
			if (name == "CDATE")
			{
				DateTime t = DateTime.Now;
				return t.Year * 10000 + t.Month * 100 + t.Day + (t.Hour * 10000 + t.Minute * 100 + t.Second + t.Millisecond / 1000.0) / 1e6;
			}
			if (name == "DWGPREFIX")
			{
				var doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
				return (doc == null ? System.IO.Directory.GetCurrentDirectory() : System.IO.Path.GetDirectoryName(doc.Name)) + System.IO.Path.DirectorySeparatorChar;
			}
			if (name == "CANNOSCALEVALUE")
			{
				DataItem lst = acad_scale_list();
				string cur = (string)acadGetVar("CANNOSCALE");
				object[] keys = new object[0];
				lst.getKeyList(ref keys);
				foreach (object k in keys)
				{
					string n = ""; double scale = 0;
					if (lst.get(new object[] { k, "NAME" }, ref n) && n == cur && lst.get(new object[] { k, "SCALE" }, ref scale) && scale != 0) return 1.0 / scale;
				}
				return null;
			}
			DataItem v = cfgGet(new object[] { "*ACAD*", "VAR", name });
			if (v != null) return v.Value;
			return AcadVarStart.TryGetValue(name, out object start) ? start : null;
		}

		/// <summary>Sets the CAD variable <paramref name="name"/>; false for the read-only CDATE, DWGPREFIX and CANNOSCALEVALUE.</summary>
		public static bool acadSetVar(string name, object value)
		{
			name = name.ToUpper();
			return name != "CDATE" && name != "DWGPREFIX" && name != "CANNOSCALEVALUE" && cfgSet(new object[] { "*ACAD*", "VAR", name }, value);
		}

		/// <summary>The configuration's "*ACAD*" section <paramref name="key"/>, else <paramref name="start"/>.</summary>
		static DataItem AcadSection(string key, Func<DataItem> start)
		{
			return cfgGet(new object[] { "*ACAD*", key }) ?? start();
		}

		/// <summary>
		/// The drawing's annotation scales, keyed 0, 1, … in order, each with its NAME and its SCALE
		/// (drawing units a paper unit: 50 for "1:50", 48 for 1/4" = 1'-0"). A new drawing has the
		/// CAD system's metric list, then the imperial one.
		/// </summary>
		public static DataItem acad_scale_list()
		{
			return AcadSection("SCALES", () =>
			{
				var lst = new DataItem();
				int i = 0;
				foreach (int n in new[] { 1, 2, 4, 5, 8, 10, 16, 20, 30, 40, 50, 100 }) AddScale(lst, i++, "1:" + n, n);
				foreach (int n in new[] { 2, 4, 8, 10, 100 }) AddScale(lst, i++, n + ":1", 1.0 / n);
				string[] paper = { "1/128", "1/64", "1/32", "1/16", "3/32", "1/8", "3/16", "1/4", "3/8", "1/2", "3/4", "1", "1-1/2", "3", "6" };
				double[] inch = { 1 / 128.0, 1 / 64.0, 1 / 32.0, 1 / 16.0, 3 / 32.0, 1 / 8.0, 3 / 16.0, 1 / 4.0, 3 / 8.0, 1 / 2.0, 3 / 4.0, 1, 1.5, 3, 6 };
				for (int k = 0; k < paper.Length; k++) AddScale(lst, i++, paper[k] + "\" = 1'-0\"", 12 / inch[k]);
				AddScale(lst, i, "1'-0\" = 1'-0\"", 1);
				return lst;
			});
		}

		static void AddScale(DataItem lst, int i, string name, double scale)
		{
			lst.set(new object[] { i, "NAME" }, name);
			lst.set(new object[] { i, "SCALE" }, scale);
		}

		/// <summary>The drawing's annotation scales as NAME → SCALE, in the order of the list.</summary>
		public static DataItem acad_scales()
		{
			DataItem lst = acad_scale_list(), scales = new DataItem();
			object[] keys = new object[0];
			lst.getKeyList(ref keys);
			foreach (object k in keys)
			{
				string name = ""; double scale = 0;
				if (lst.get(new object[] { k, "NAME" }, ref name) && lst.get(new object[] { k, "SCALE" }, ref scale)) scales.set(name, scale);
			}
			return scales;
		}

		/// <summary>The drawing's dimension styles; a new drawing has ISO-25.</summary>
		static DataItem AcadDimstyles()
		{
			return AcadSection("DIMSTYLE", () =>
			{
				var st = new DataItem();
				st.set(new object[] { "ISO-25", "DIMTXT" }, 2.5);
				st.set(new object[] { "ISO-25", "DIMASZ" }, 2.5);
				st.set(new object[] { "ISO-25", "DIMGAP" }, 0.625);
				st.set(new object[] { "ISO-25", "DIMSCALE" }, 1.0);
				return st;
			});
		}

		/// <summary>The names of the drawing's dimension styles; the styles of one kind of dimension ("NAME$n") only with <paramref name="children"/>.</summary>
		public static string[] acad_dimstyles(bool children = false)
		{
			string[] names = new string[0];
			AcadDimstyles().getKeyList(ref names);
			return children ? names : Array.FindAll(names, n => n.IndexOf('$') < 0);
		}

		/// <summary>
		/// The dimension variable <paramref name="var"/> of the style <paramref name="style"/>; where
		/// the style does not set it, the drawing's current value with <paramref name="cur"/>, else null.
		/// </summary>
		public static object acadDimstyleGet(string style, string var, bool cur = false)
		{
			DataItem v = AcadDimstyles().get(new object[] { style ?? "", var.ToUpper() });
			return v != null ? v.Value : cur ? acadGetVar(var) : null;
		}

		/// <summary>
		/// The information of the drawing file <paramref name="path"/> (DataText form): its tables,
		/// the sections with a name rather than an entity's handle (LAYOUT, DIMENSION, …); null where
		/// the file is missing.
		/// </summary>
		public static DataItem dwgInfo(string path)
		{
			if (!System.IO.File.Exists(path)) return null;
			var info = new DataItem();
			foreach (var e in DataText.ReadFile(path).Entries)
				if (e.Key is string) info.set(new object[] { e.Key }, e.Value);
			return info;
		}

		/// <summary>
		/// The entry <paramref name="name"/> of the drawing's table <paramref name="table"/>: LAYER,
		/// STYLE or BLOCK (the drawing's own sections LAYERS, STYLES, BLOCKS; a drawing has the layer
		/// "0") or DIMSTYLE (see acad_dimstyles). Null where there is none.
		/// </summary>
		public static DataItem tblsearch(string table, string name, bool next = false)
		{
			return string.IsNullOrEmpty(name) ? null : Table(table.ToUpper()).get(name);
		}

		static DataItem Table(string table)
		{
			if (table == "DIMSTYLE") return AcadDimstyles();
			DataItem t = new DataItem(Drawing.Current.Own(table + "S"));
			if (table == "LAYER" && t.get("0") == null) t.set(new object[] { "0", "COLOR" }, 7);
			return t;
		}

		/// <summary>Sets the entry <paramref name="name"/> of the drawing's table <paramref name="table"/> (see tblsearch); null removes it.</summary>
		public static void tblSet(string table, string name, DataItem entry)
		{
			table = table.ToUpper();
			if (table != "DIMSTYLE") { Drawing.Current.SetOwn(new object[] { table + "S", name }, entry); return; }
			DataItem all = AcadDimstyles();
			all.set(name, entry);
			cfgSet(new object[] { "*ACAD*", "DIMSTYLE" }, all);
		}

		/// <summary>The arrow block (DIMBLK) of the dimension style; "" for the closed filled arrow; null for an unknown style.</summary>
		public static string acadDimblkGet(string dimstyle)
		{
			if (tblsearch("DIMSTYLE", dimstyle) == null) return null;
			return acadDimstyleGet(dimstyle, "DIMBLK") as string ?? "";
		}

		/// <summary>Makes the arrow block <paramref name="name"/> known in the drawing's blocks; its entry ((2 . name)), null for the closed filled arrow ("").</summary>
		public static DataItem acad_dimblk(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			DataItem b = tblsearch("BLOCK", name);
			if (b == null) { b = new DataItem(); b.set(2, name); tblSet("BLOCK", name, b); }
			return b;
		}

		/// <summary>Takes the dimension style <paramref name="name"/> from the configuration's *DIMSTYLE* into the drawing's dimension styles; false where it holds none.</summary>
		public static bool dimStyleLoad(string name)
		{
			DataItem d = cfgGet(new object[] { "*DIMSTYLE*", name });
			if (d != null) tblSet("DIMSTYLE", name, d);
			return d != null;
		}

		/// <summary>The effective text height of dimensions: DIMTXT over CANNOSCALEVALUE where dimensions are annotative, else DIMTXT times DIMSCALE.</summary>
		public static double dim_htxt()
		{
			double txt = Convert.ToDouble(acadGetVar("dimtxt"));
			return Convert.ToInt32(acadGetVar("dimanno")) == 1 ? txt / Convert.ToDouble(acadGetVar("cannoscalevalue")) : txt * Convert.ToDouble(acadGetVar("dimscale"));
		}

		/// <summary>The hatch patterns of the CAD system by name, each with its description: the configuration's ("*ACAD*" "PATTERN"), else the CAD system's standard ones.</summary>
		public static DataItem acadPattern()
		{
			DataItem p = cfgGet(new object[] { "*ACAD*", "PATTERN" });
			if (p != null) return p;
			p = new DataItem();
			p.set("SOLID", "Solid fill");
			p.set("ANSI31", "ANSI Iron, Brick, Stone masonry");
			p.set("ANSI32", "ANSI Steel");
			p.set("ANSI37", "ANSI Lead, Zinc, Magnesium, Sound/Heat/Elec Insulation");
			p.set("AR-CONC", "Random dot and stone pattern");
			p.set("EARTH", "Earth or ground (subterranean)");
			p.set("INSUL", "Insulation material");
			return p;
		}

		/// <summary>Sets the dimension scale (DIMSCALE) of the drawing.</summary>
		public static bool dDimscale(double scale) { return acadSetVar("DIMSCALE", scale); }

		/// <summary>
		/// The record of <paramref name="name"/> in the drawing's table <paramref name="table"/>: the
		/// object under that name in the drawing's dictionary of the table, made (with its NAME) for a
		/// table entry that has none yet; null where the table has no such entry.
		/// </summary>
		public static Ename tblObjName(string table, string name)
		{
			table = table.ToUpper();
			Ename rec = Drawing.Current.Find(new object[] { table, name ?? "" });
			if (rec != null || tblsearch(table, name) == null) return rec;
			rec = Drawing.Current.Find(new object[] { table, name }, true);
			Drawing.Current.Data(rec).set("NAME", name);
			return rec;
		}

		/// <summary>Makes the dimension style of the record <paramref name="style"/> (tblObjName) annotative or not (its DIMANNO, and the drawing's where it is the current style); false where there is no such style.</summary>
		public static bool dimAnnotativeSet(Ename style, bool on)
		{
			string name = "";
			DataItem st = Drawing.Current.Data(style)?.get("NAME", ref name) == true ? tblsearch("DIMSTYLE", name) : null;
			if (st == null) return false;
			st.set("DIMANNO", on ? 1 : 0);
			tblSet("DIMSTYLE", name, st);
			if (name == (string)acadGetVar("DIMSTYLE")) acadSetVar("DIMANNO", on ? 1 : 0);
			return true;
		}

		/// <summary>The names of the drawing's text styles (its table STYLE; <paramref name="all"/>: with those of attached drawings, which it has none of); a drawing has Standard.</summary>
		public static string[] acad_styles(bool all)
		{
			string[] names = new string[0];
			Drawing.Current.Own("STYLES")?.getKeyList(ref names);
			return names.Contains("Standard") ? names : new[] { "Standard" }.Concat(names).ToArray();
		}
	}
}
