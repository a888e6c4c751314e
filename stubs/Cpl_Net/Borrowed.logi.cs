// Members of other areas of the core library's replacement that the logical-element, grid, material
// and norm dialogs call, written here until those areas have them (each names its area); at a merge
// one copy of each is kept.
using System;
using System.Collections.Generic;
using System.IO;

namespace Cpl_Net
{
	// area: materials (cplath)
	/// <summary>
	/// The values of a material beside its modes: its label, its dimension format (the material's
	/// FORMAT: DEC, RND, DIMZIN, ADEC, ARND, DIMAZIN, as the CAD variables of the same kind), its
	/// physical values (PHYS: DICHTE, E-MODUL, …, metric) and its omega table (OMEGA).
	/// </summary>
	public partial class MatProp
	{
		internal string mat = "";
		public string label = "";
		public int dec, dimzin, adec, dimazin;
		public double rnd, arnd;
		public DataItem phys = new DataItem();
		public double[] omega = new double[0];

		internal void Load(string name, DataItem d)
		{
			mat = name;
			d.get(new object[] { "", "LABEL" }, ref label);
			d.get(new object[] { "FORMAT", "DEC" }, ref dec);
			d.get(new object[] { "FORMAT", "RND" }, ref rnd);
			d.get(new object[] { "FORMAT", "DIMZIN" }, ref dimzin);
			d.get(new object[] { "FORMAT", "ADEC" }, ref adec);
			d.get(new object[] { "FORMAT", "ARND" }, ref arnd);
			d.get(new object[] { "FORMAT", "DIMAZIN" }, ref dimazin);
			phys = d.get("PHYS") ?? new DataItem();
			omega = new double[0];
			d.get("OMEGA", ref omega);
		}
	}

	// area: materials (cplath)
	public partial class MatMgr
	{
		/// <summary>Writes the properties back into the material they were read from (propGet): modes, format, physical values and omega table; false where there is none.</summary>
		public bool propSet(MatProp prop)
		{
			DataItem d = Main.MatData(prop?.mat);
			if (d == null) return false;
			d.set("IS_LAY", (int)prop.is_lay); d.set("IS_HATCH", (int)prop.is_hatch); d.set("IS_FORM", (int)prop.is_form);
			d.set("IS_PHYS", (int)prop.is_phys); d.set("IS_EDGE", (int)prop.is_edge);
			d.set(new object[] { "FORMAT", "DEC" }, prop.dec); d.set(new object[] { "FORMAT", "RND" }, prop.rnd);
			d.set(new object[] { "FORMAT", "DIMZIN" }, prop.dimzin); d.set(new object[] { "FORMAT", "ADEC" }, prop.adec);
			d.set(new object[] { "FORMAT", "ARND" }, prop.arnd); d.set(new object[] { "FORMAT", "DIMAZIN" }, prop.dimazin);
			d.set("PHYS", prop.phys != null && prop.phys.Count > 0 ? prop.phys : null);
			d.set("OMEGA", prop.omega != null && prop.omega.Length > 0 ? prop.omega : null);
			return Main.cfgSet(new object[] { "*CPL_MAT*", "MAT", prop.mat }, d);
		}
	}

	// area: layers and hatches (cplath)
	/// <summary>A hatch: its pattern, angle (radians), scale and whether it is crossed.</summary>
	public partial class HatchProp
	{
		string _pattern = "";
		double _angle, _scale = 1;
		internal bool _cross;

		public string pattern() { return _pattern; }
		public void patternSet(string p) { _pattern = p ?? ""; }
		public double angle() { return _angle; }
		public void angleSet(double a) { _angle = a; }
		public double scale() { return _scale; }
		public void scaleSet(double s) { _scale = s; }
		public bool cross() { return _cross; }
	}

	// area: layers and hatches (cplath)
	/// <summary>The hatch of a material is its entry "*HATCH" in the layer settings ("*CPL_LAYER*" (mat ("*HATCH" (2 . pattern) (50 . angle) (40 . scale) (77 . crossed))))).</summary>
	public partial class LayerMgr
	{
		/// <summary>
		/// Reads the hatch of <paramref name="mat"/> into <paramref name="hp"/>; with
		/// <paramref name="own"/> false that of the nearest material above where it has none. Where
		/// there is none, no pattern and angle and scale -1 (not set), and false.
		/// </summary>
		public bool matHatchGet(string mat, ref HatchProp hp, bool own)
		{
			hp = new HatchProp();
			string[] path = own ? new[] { mat ?? "" } : new MatMgr().matPath(mat);
			foreach (string m in path)
			{
				DataItem h = Main.cfgGet(new object[] { "*CPL_LAYER*", m, "*HATCH" });
				string p = "";
				if (h == null || !h.get(2, ref p)) continue;
				double a = 0, s = 1;
				int c = 0;
				h.get(50, ref a); h.get(40, ref s); h.get(77, ref c);
				hp.patternSet(p); hp.angleSet(a); hp.scaleSet(s); hp._cross = c != 0;
				return true;
			}
			hp.angleSet(-1); hp.scaleSet(-1);
			return false;
		}

		/// <summary>Sets the hatch of <paramref name="mat"/>; false for no material.</summary>
		public bool matHatchSet(string mat, HatchProp hp)
		{
			if (string.IsNullOrEmpty(mat) || hp == null) return false;
			var h = new DataItem();
			h.set(2, hp.pattern()); h.set(50, hp.angle()); h.set(40, hp.scale());
			if (hp.cross()) h.set(77, 1);
			return Main.cfgSet(new object[] { "*CPL_LAYER*", mat, "*HATCH" }, h);
		}
	}

	// area: preview drawing (geo)
	public partial class Color
	{
		/// <summary>Sets a true colour given as 0xRRGGBB.</summary>
		public void setColor(int rgb) { SetRgb(rgb & 0xFFFFFF); }
	}

	// area: geometry (geo)
	public partial class Matrix3d
	{
		/// <summary>The axis <paramref name="i"/> (0 x, 1 y, 2 z) of the coordinate system the matrix maps to.</summary>
		public Vector3d axis(int i) { return new Vector3d(m[0, i], m[1, i], m[2, i]); }
	}

	// area: data (DataItem.cs, DtaFilePointer.cs, Main.Cfg.cs)
	public partial class DataKey
	{
		/// <summary>Sets the path to the keys given one by one.</summary>
		public void set(params object[] keys) { Path = DataItem.PathOf(keys); }
	}

	// area: data (DataItem.cs, DtaFilePointer.cs, Main.Cfg.cs)
	public partial class DtaFilePointer
	{
		/// <summary>Opens the part of the target's data at the keys <paramref name="k1"/>, <paramref name="k2"/> (see open).</summary>
		public static DtaFilePointer open(DtaType type, int mode, object target, object k1, object k2) { return open(type, mode, target, new[] { k1, k2 }); }

		public bool lobjGet<T>(object k1, object k2, ref T value) { return get(new[] { k1, k2 }, ref value); }
		public bool lobjGet<T>(object k1, object k2, object k3, ref T value) { return get(new[] { k1, k2, k3 }, ref value); }
		public bool lobjSet(object k1, object k2, object value) { return set(new[] { k1, k2 }, value); }
	}

	public static partial class Main
	{
		// area: data (DataItem.cs, DtaFilePointer.cs, Main.Cfg.cs)
		public static bool cfgGet<T>(object k1, object k2, ref T value) { return cfgGet(new[] { k1, k2 }, ref value); }
		public static bool cfgGet<T>(object k1, object k2, object k3, ref T value) { return cfgGet(new[] { k1, k2, k3 }, ref value); }
		public static bool cfgSet(object k1, object k2, object value) { return cfgSet(new[] { k1, k2 }, value); }

		// area: CAD variables (cplath)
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

		// area: CAD variables (cplath)
		/// <summary>Sets the dimension scale (DIMSCALE) of the drawing.</summary>
		public static bool dDimscale(double scale) { return acadSetVar("DIMSCALE", scale); }

		// area: CAD tables (cplath)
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

		// area: CAD tables (cplath)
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

		// area: CAD tables (cplath)
		/// <summary>The drawing's text styles; those of attached drawings (names with '|') only with <paramref name="xref"/>.</summary>
		public static string[] acad_styles(bool xref)
		{
			string[] names = new string[0];
			Table("STYLE").getKeyList(ref names);
			if (Array.IndexOf(names, "Standard") < 0) names = CplInsert(names, "Standard");
			return xref ? names : Array.FindAll(names, n => n.IndexOf('|') < 0);
		}

		static string[] CplInsert(string[] a, string s) { var l = new List<string>(a); l.Insert(0, s); return l.ToArray(); }

		// area: units (cplath)
		/// <summary>The names of the units, indexed by lUnit (INSUNITS): 1 inches, 4 millimetres, …</summary>
		public static string[] acadUnits()
		{
			return new[] { "Ohne Einheit", "Zoll", "Fuß", "Fuß-Zoll", "Millimeter", "Zentimeter", "Meter", "Winkel", "Angström" };
		}

		// area: units (cplath)
		/// <summary>Reads into <paramref name="val"/> a size in the drawing's unit: <paramref name="mm"/> millimetres in a metric drawing, <paramref name="inch"/> inches in an imperial one; false where the drawing has no unit.</summary>
		public static bool acad_unit4_scale(double mm, double inch, ref double val)
		{
			lUnit u = acadUnitGet();
			bool imp = u == lUnit.INCH || u == lUnit.FEET || u == lUnit.FEET_INCH;
			double v = imp ? inch : mm;
			if (!acad_unit_cv(ref v, imp ? lUnit.INCH : lUnit.MM, u)) return false;
			val = v;
			return true;
		}

		// area: geometry (geo)
		/// <summary>The current user coordinate system (UCSORG, UCSXDIR, UCSYDIR) as a matrix to world coordinates.</summary>
		public static Matrix3d gMtxUcs()
		{
			Point3d o = acadGetVar("UCSORG") as Point3d ?? new Point3d(), x = acadGetVar("UCSXDIR") as Point3d ?? new Point3d(1, 0, 0), y = acadGetVar("UCSYDIR") as Point3d ?? new Point3d(0, 1, 0);
			var z = new Vector3d(x.y * y.z - x.z * y.y, x.z * y.x - x.x * y.z, x.x * y.y - x.y * y.x);
			return new Matrix3d().setCoordSystem(o, x.asVector(), y.asVector(), z);
		}

		// area: geometry (geo)
		/// <summary>The outline (VL) of entity <paramref name="e"/>, with <paramref name="ucs"/> in the current user coordinate system; empty where it has none.</summary>
		public static VertexArray gEVl(Ename e, bool ucs = false)
		{
			VertexArray vl = null;
			if (Drawing.Current.Data(e)?.get("VL", ref vl) != true) return new VertexArray();
			return ucs ? vl.transformBy(gMtxUcs().inverse()) : vl;
		}

		// area: object/type helpers (cplath)
		/// <summary>The label of the object group of the data's TYPE.</summary>
		public static string objGrpBez(DataItem data, string country)
		{
			string type = "";
			data?.get("TYPE", ref type);
			return objTypeLabel(type);
		}

		// area: files (logic)
		/// <summary>The value <paramref name="key"/> of the application's registry key (HKEY_CURRENT_USER\Software\<paramref name="app"/>); "" where there is none.</summary>
		public static string regRead(string app, string key)
		{
			return Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\" + app, key, "") as string ?? "";
		}

		// area: files (logic)
		/// <summary>The data of the file <paramref name="file"/> (DataText form), merged into <paramref name="into"/> where given; null where there is no such file.</summary>
		public static DataItem d_bread(DataItem into, string file)
		{
			if (!File.Exists(file)) return null;
			DataItem d = DataText.ReadFile(file);
			if (into == null) return d;
			into.mergeFrom(d, true);
			return into;
		}

		// area: files (logic)
		/// <summary>Writes <paramref name="data"/> (its entry <paramref name="key"/> where given) to the file <paramref name="file"/> in DataText form; false where there is nothing to write.</summary>
		public static bool d_bwrite(object key, string file, DataItem data)
		{
			DataItem d = key == null ? data : data?.get(key);
			if (d == null || string.IsNullOrEmpty(file)) return false;
			File.WriteAllText(file, DataText.Write(d));
			return true;
		}
		// area: elevations and logical elements (elev2, Main.Elevation.cs)
		/// <summary>Places <paramref name="attach"/> in the building object <paramref name="build"/> under <paramref name="position"/>: its BUILD and CPOS, and the build's EL list; false where either is missing.</summary>
		public static bool buildObjAttach(Ename attach, Ename build, string position)
		{
			DataItem a = Drawing.Current.Data(attach), b = Drawing.Current.Data(build);
			if (a == null || b == null) return false;
			a.set("BUILD", build);
			a.set("CPOS", position);
			Ename[] el = new Ename[0];
			b.get("EL", ref el);
			if (!Array.Exists(el, x => x.Equals(attach))) { var l = new List<Ename>(el) { attach }; b.set("EL", l.ToArray()); }
			return true;
		}

		// area: elevations and logical elements (elev2, Main.Elevation.cs)
		/// <summary>The generic data of a panel: a copy of its data without its kind of CAD object.</summary>
		public static DataItem panelGen(Ename panel)
		{
			var d = new DataItem(Drawing.Current.Data(panel));
			d.set("ENTITY", null);
			return d;
		}

		// area: elevations and logical elements (elev2, Main.Elevation.cs)
		/// <summary>
		/// The preview of a logical element or elevation: its outline (OUTL of <paramref name="parm"/>,
		/// else its own OUTL), then the outlines (VL) of its panels, placed by the MTX of parm and
		/// mirrored for the inside view (VIEW 0).
		/// </summary>
		public static GdxInterface gdx_image_logi(Ename e, DataItem parm)
		{
			DataItem d = Drawing.Current.Data(e) ?? new DataItem();
			var l = new List<DisplayItemInterface>();
			VertexArray outl = null;
			if (parm?.get("OUTL", ref outl) != true) d.get("OUTL", ref outl);
			Matrix3d mtx = null;
			if (parm?.get("MTX", ref mtx) != true) mtx = new Matrix3d();
			int view = 1;
			if (parm?.get("VIEW", ref view) != true) d.get("VIEW", ref view);
			if (view == 0) mtx = new Matrix3d().setCoordSystem(new Point3d(), new Vector3d(-1, 0, 0), new Vector3d(0, 1, 0), new Vector3d(0, 0, 1)).multiply(mtx);
			void add(VertexArray vl, int color)
			{
				if (vl == null || vl.len() == 0) return;
				var it = new DisplayItemInterface { type = 1, geomVl = vl, mtx = mtx };
				it.color.setColorIndex(color);
				l.Add(it);
			}
			add(outl, 7);
			Ename[] panels = new Ename[0];
			d.get("PANEL", ref panels);
			foreach (Ename p in panels) { VertexArray vl = null; Drawing.Current.Data(p)?.get("VL", ref vl); add(vl, 3); }
			var g = new GdxInterface();
			g.setDisplayList(l);
			return g;
		}
	}
}
