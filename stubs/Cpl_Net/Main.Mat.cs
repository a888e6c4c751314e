// Replacement of the core library's materials. The material table is the configuration's section
// ("*CPL_MAT*" ("MAT" (name …) …)): a material's header "" holds its LABEL (one text a country, see
// Main.bezGet) and TOP, the material it comes under; IS_LAY, IS_HATCH, IS_FORM, IS_PHYS and IS_EDGE
// say whether it has layers, hatch, format, physics and edges of its own (2) or takes them from the
// material above (0); LAYER holds its layer for each part, e.g. ("LAYER" ("AFENSTER" . "A-FENSTER")).
// The table's CUT section holds the cut classes of bar ends, each with its LABEL under ""; a material
// copied into the drawing goes to the drawing's own entry MAT.
using System.Collections.Generic;
using System.Linq;

namespace Cpl_Net
{
	/// <summary>Whether a material has a property of its own or takes it from the material above.</summary>
	public enum PropMode { Standard = 0, ON = 2 }

	/// <summary>
	/// The property modes of a material and the edges it may have (its EDGE); its label, its dimension
	/// format (the material's FORMAT: DEC, RND, DIMZIN, ADEC, ARND, DIMAZIN, as the CAD variables of the
	/// same kind), its physical values (PHYS: DICHTE, E-MODUL, …, metric) and its omega table (OMEGA).
	/// </summary>
	public partial class MatProp
	{
		public PropMode is_lay, is_hatch, is_form, is_phys, is_edge;
		public string[] edge = new string[0];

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

	/// <summary>Reads the material table.</summary>
	public partial class MatMgr
	{
		/// <summary>The names of all materials of the table.</summary>
		public string[] matExAll()
		{
			string[] names = new string[0];
			Main.cfgGet(new object[] { "*CPL_MAT*", "MAT" })?.getKeyList(ref names);
			return names;
		}

		/// <summary>The material and those it comes under, nearest first; empty for an unknown one.</summary>
		public string[] matPath(string mat)
		{
			var path = new List<string>();
			while (!string.IsNullOrEmpty(mat) && !path.Contains(mat) && Main.MatData(mat) != null)
			{
				path.Add(mat);
				string top = null;
				Main.MatData(mat).get(new object[] { "", "TOP" }, ref top);
				mat = top;
			}
			return path.ToArray();
		}

		/// <summary>The material's label for <paramref name="country"/>, see Main.matBez.</summary>
		public string matLabel(string mat, string country = "-1") { return Main.matBez(mat, country); }

		/// <summary>Reads the property modes of <paramref name="mat"/> into <paramref name="prop"/>; false for an unknown material.</summary>
		public bool propGet(string mat, ref MatProp prop)
		{
			DataItem d = Main.MatData(mat);
			if (d == null) return false;
			if (prop == null) prop = new MatProp();
			int m = 0;
			prop.is_lay = d.get("IS_LAY", ref m) ? (PropMode)m : PropMode.Standard; m = 0;
			prop.is_hatch = d.get("IS_HATCH", ref m) ? (PropMode)m : PropMode.Standard; m = 0;
			prop.is_form = d.get("IS_FORM", ref m) ? (PropMode)m : PropMode.Standard; m = 0;
			prop.is_phys = d.get("IS_PHYS", ref m) ? (PropMode)m : PropMode.Standard; m = 0;
			prop.is_edge = d.get("IS_EDGE", ref m) ? (PropMode)m : PropMode.Standard;
			prop.edge = new string[0];
			d.get("EDGE", ref prop.edge);
			prop.Load(mat, d);
			return true;
		}

		/// <summary>The labels of the materials <paramref name="mats"/> for <paramref name="country"/>, keyed by material, in that order.</summary>
		public DataItem matTxt(string[] mats, string country)
		{
			var d = new DataItem();
			foreach (string m in mats ?? new string[0]) d.set(m, Main.matBez(m, country));
			return d;
		}

		/// <summary>
		/// The label of the cut class <paramref name="cut"/>: its LABEL in the material table's CUT
		/// section for <paramref name="country"/>, after the class itself where <paramref name="withKey"/>;
		/// the class alone where it has no label.
		/// </summary>
		public string cutLabel(string cut, bool withKey, string country)
		{
			string label = "";
			Main.cfgGet(new object[] { "*CPL_MAT*", "CUT", cut, "", "LABEL" }, ref label);
			label = Main.bezGet(label, country);
			return label.Length == 0 ? cut : withKey ? cut + " " + label : label;
		}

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

		/// <summary>Reads into <paramref name="mats"/> the materials that are drawn: those with layers of their own (IS_LAY 2) or below one that has them; all of the table with <paramref name="all"/>.</summary>
		public void matDrawAll(ref string[] mats, bool all = false)
		{
			mats = matExAll().Where(m => all || matPath(m).Any(x => { MatProp p = null; return propGet(x, ref p) && p.is_lay == PropMode.ON; })).ToArray();
		}
	}

	public static partial class Main
	{
		/// <summary>The entry of material <paramref name="mat"/> in the table, or null.</summary>
		internal static DataItem MatData(string mat)
		{
			if (string.IsNullOrEmpty(mat)) return null;
			DataItem d = cfgGet(new object[] { "*CPL_MAT*", "MAT", mat });
			return d != null && d.isDir() ? d : null;
		}

		/// <summary>The label of material <paramref name="mat"/> for <paramref name="country"/>; its name where it has none.</summary>
		public static string matBez(string mat, string country = "-1")
		{
			string label = "";
			MatData(mat)?.get(new object[] { "", "LABEL" }, ref label);
			label = bezGet(label, country);
			return label.Length > 0 ? label : mat ?? "";
		}

		/// <summary>Reads into <paramref name="layer"/> the layer of <paramref name="part"/> of material <paramref name="mat"/>, or of the nearest material above that sets one; false where none does.</summary>
		public static bool matLayer(string mat, string part, ref string layer)
		{
			foreach (string m in new MatMgr().matPath(mat))
				if (MatData(m).get(new object[] { "LAYER", part }, ref layer)) return true;
			return false;
		}

		/// <summary>All layers that the material table names, each once, in the order of the table.</summary>
		public static string[] matLayerAll()
		{
			var layers = new List<string>();
			foreach (string m in new MatMgr().matExAll())
			{
				DataItem lay = MatData(m)?.get("LAYER");
				if (lay == null) continue;
				foreach (var e in lay.Entries)
					if (e.Value.Value is string s && s.Length > 0 && !layers.Contains(s)) layers.Add(s);
			}
			return layers.ToArray();
		}

		/// <summary>Copies material <paramref name="mat"/> from the table into the drawing (its entry "MAT") where the drawing lacks it (<paramref name="overwrite"/>: always); false for a material the table lacks.</summary>
		public static bool matCreate(string mat, bool create, bool overwrite)
		{
			DataItem d = MatData(mat);
			if (d == null) return false;
			if (create && (overwrite || Drawing.Current.Own("MAT", mat) == null)) Drawing.Current.SetOwn(new object[] { "MAT", mat }, d);
			return true;
		}

		/// <summary>The cut class seen from the other bar: S and Z, / and \, &lt; and &gt; swap; the others stay.</summary>
		public static void matCutRevers(ref string cut)
		{
			const string a = "SZ/\\<>", b = "ZS\\/><";
			int i = a.IndexOf(cut ?? "");
			if (cut != null && cut.Length == 1 && i >= 0) cut = b[i].ToString();
		}

		/// <summary>Whether material <paramref name="mat"/> has edges (IS_EDGE 2 on it or a material above it): a sheet that is bent and edged.</summary>
		public static bool matEdgeEnable(string mat)
		{
			var mgr = new MatMgr();
			MatProp p = null;
			return mgr.matPath(mat).Any(m => mgr.propGet(m, ref p) && p.is_edge == PropMode.ON);
		}
	}
}
