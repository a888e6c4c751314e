// Replacement of the core library's materials. The material table is the configuration's section
// ("*CPL_MAT*" ("MAT" (name …) …)): a material's header "" holds its LABEL (one text a country, see
// Main.bezGet) and TOP, the material it comes under; IS_LAY, IS_HATCH, IS_FORM, IS_PHYS and IS_EDGE
// say whether it has layers, hatch, format, physics and edges of its own (2) or takes them from the
// material above (0); LAYER holds its layer for each part, e.g. ("LAYER" ("AFENSTER" . "A-FENSTER")).
using System.Collections.Generic;

namespace Cpl_Net
{
	/// <summary>Whether a material has a property of its own or takes it from the material above.</summary>
	public enum PropMode { Standard = 0, ON = 2 }

	/// <summary>The property modes of a material, and the edges it may have (its EDGE).</summary>
	public partial class MatProp
	{
		public PropMode is_lay, is_hatch, is_form, is_phys, is_edge;
		public string[] edge = new string[0];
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
	}
}
