// Members of other areas of the core library's replacement that the logical-element, grid, material
// and norm dialogs call, written here until those areas have them (each names its area); at a merge
// one copy of each is kept.
using System;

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

	// area: data (DataItem.cs, DtaFilePointer.cs, Main.Cfg.cs)
	public partial class DtaFilePointer
	{
		/// <summary>Opens the part of the target's data at the keys <paramref name="k1"/>, <paramref name="k2"/> (see open).</summary>
		public static DtaFilePointer open(DtaType type, int mode, object target, object k1, object k2) { return open(type, mode, target, new[] { k1, k2 }); }

		public bool lobjGet<T>(object k1, object k2, ref T value) { return get(new[] { k1, k2 }, ref value); }
		public bool lobjSet(object k1, object k2, object value) { return set(new[] { k1, k2 }, value); }
	}

	public static partial class Main
	{
		// area: data (DataItem.cs, DtaFilePointer.cs, Main.Cfg.cs)
		public static bool cfgGet<T>(object k1, object k2, object k3, ref T value) { return cfgGet(new[] { k1, k2, k3 }, ref value); }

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

		// area: geometry (geo)
		/// <summary>The outline (VL) of entity <paramref name="e"/> in world coordinates (see gEVl).</summary>
		public static VertexArray gEVl(Ename e) { return gEVl(e, false); }
	}
}
