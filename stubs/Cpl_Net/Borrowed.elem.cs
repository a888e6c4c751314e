// Members of other areas of the core library's replacement that the element, wall, shell, extrusion
// and coat dialogs call, written here until those areas land (each names its area); at a merge one
// copy of each is kept.
using System;

namespace Cpl_Net
{
	// area: units and formats (cplath)
	/// <summary>Kinds of a unit, each as the unit it is kept in: a distance in millimetres.</summary>
	public enum lUnitType { kDISTANCE = (int)lUnit.MM }

	// area: dialogs (logic)
	/// <summary>What a dialog of the core library answers: cplOk where it was closed with OK.</summary>
	public static class cpl_return { public const int cplCancel = 0, cplOk = 1; }

	// area: geometry (geo)
	public partial class VertexArray
	{
		/// <summary>Whether <paramref name="o"/> has as many vertices, each with the same bulge and its ends within <paramref name="tol"/> of these.</summary>
		public bool Equal(VertexArray o, double tol)
		{
			if (o == null || o.V.Count != V.Count) return false;
			for (int i = 0; i < V.Count; i++)
				if (V[i].p1.distanceTo(o.V[i].p1) > tol || V[i].p2.distanceTo(o.V[i].p2) > tol || Math.Abs(V[i].bulg - o.V[i].bulg) > 1e-9) return false;
			return true;
		}
	}

	// area: layers and colours (cplath)
	public partial class LayerProp
	{
		internal string LType = "CONTINUOUS";
		/// <summary>The name of the layer's line type.</summary>
		public string lineType() { return LType; }
	}

	// area: materials (cplath)
	public partial class MatMgr
	{
		/// <summary>The labels of the materials <paramref name="mats"/> for <paramref name="country"/>, keyed by material, in that order.</summary>
		public DataItem matTxt(string[] mats, string country)
		{
			var d = new DataItem();
			foreach (string m in mats ?? new string[0]) d.set(m, Main.matBez(m, country));
			return d;
		}
	}

	public static partial class Main
	{
		// area: geometry (geo)
		/// <summary>Puts the outline into the XY plane (z 0).</summary>
		public static void g2d(ref VertexArray vl) { foreach (var v in vl.V) v.p1.z = v.p2.z = 0; }

		// area: geometry (geo)
		/// <summary>The vertex of <paramref name="vl"/> nearest to <paramref name="p"/>.</summary>
		public static Vertex gVlNear(VertexArray vl, Point3d p) { return gVxSearchNear(vl, p); }

		// area: units and formats (cplath)
		/// <summary>Whether <paramref name="u"/> is an imperial unit (inches or feet).</summary>
		public static bool acad_unit_imperial(lUnit u) { return u == lUnit.INCH || u == lUnit.FEET || u == lUnit.FEET_INCH; }

		// area: object/type helpers (cplath)
		/// <summary>The label of the object type <paramref name="type"/> in the language of <paramref name="country"/> ("-1": the current).</summary>
		public static string objTypeLabel(string type, string country) { return bezGet(objTypeLabel(type), country); }

		// area: layers and colours (cplath)
		/// <summary>Reads the drawing's layer <paramref name="layer"/> (its COLOR and line type LTYPE) into <paramref name="prop"/>; false where the drawing has no such layer.</summary>
		public static bool layerPropGet(string layer, ref LayerProp prop)
		{
			DataItem d = Drawing.Current.Own("LAYERS", layer ?? "");
			if (d == null) return false;
			int c = 7;
			string lt = "CONTINUOUS";
			d.get("COLOR", ref c);
			d.get("LTYPE", ref lt);
			prop = new LayerProp(layer, c) { LType = lt };
			return true;
		}

		// area: layers and colours (cplath)
		/// <summary>Reads the dash pattern of the drawing's line type <paramref name="name"/> (its PATTERN: dash lengths, gaps negative) into <paramref name="pattern"/>; false, and no pattern, for a continuous or unknown one.</summary>
		public static bool lineTypeGet(string name, ref double[] pattern)
		{
			double[] p = null;
			DataItem d = Drawing.Current.Own("LTYPES", name ?? "");
			if (d == null || !d.get("PATTERN", ref p) || p.Length == 0) return false;
			pattern = p;
			return true;
		}
	}
}
