// Members of other areas of the core library's replacement that the front's detail dialog
// (FrontPlusDlg) calls, each marked with the area it belongs to.
using System.Collections.Generic;

namespace Cpl_Net
{
	// area: materials (cplath)
	public partial class MatMgr
	{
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
	}

	public static partial class Main
	{
		// area: data (DataItem)
		/// <summary>Whether two association lists hold the same keys with the same values, in any order, at every depth; two missing lists are equal.</summary>
		public static bool lstAssocEqual(DataItem a, DataItem b)
		{
			if (a == null || b == null) return a == b;
			if (!a.isDir() || !b.isDir()) return !a.isDir() && !b.isDir() && a.ToString() == b.ToString();
			if (a.Count != b.Count) return false;
			foreach (var e in a.Entries)
				if (!lstAssocEqual(e.Value, b.get(new[] { e.Key }))) return false;
			return true;
		}

		// area: object library (logic)
		/// <summary>The library objects of <paramref name="type"/> that the drawing holds (its dictionary objDict(type), e.g. ATH_RASTER).</summary>
		public static List<Ename> libDwgObjects(string type)
		{
			return new List<Ename>(objDictDir(objDict(type)));
		}

		// area: preview drawing (geo)
		/// <summary>The preview of the arrangement in the configuration's ("*RASTER_PARM*" "OBJ"): every outline (VL) it holds, seen from the top.</summary>
		public static GdxInterface gdx_image_raster()
		{
			var items = new List<DisplayItemInterface>();
			DataItem obj = cfgGet(new object[] { "*RASTER_PARM*", "OBJ" });
			if (obj != null) Outlines(obj, "0", items);
			var g = new GdxInterface();
			g.setDisplayList(items);
			return g;
		}

		// area: preview drawing (geo)
		/// <summary>
		/// The preview of the arrangement's bar: the section of the bar in ("*RASTER_PARM*" "PARM" "BAR")
		/// with the outlines of the arrangement's bar group (its BGR, an object or its data).
		/// </summary>
		public static GdxInterface gdx_image_raster_bar()
		{
			Ename bar = new Ename();
			cfgGet(new object[] { "*RASTER_PARM*", "PARM", "BAR" }, ref bar);
			DtaFilePointer lobj = Ename.isNullOrEmpty(bar) ? null : DtaFilePointer.lobjOpen(bar);
			var items = lobj != null ? gdx_image_bar(lobj, null).getDisplayList() : new List<DisplayItemInterface>();
			DataItem bgr = cfgGet(new object[] { "*RASTER_PARM*", "OBJ", "BGR" });
			DataItem data = bgr == null ? null : bgr.isDir() ? bgr : DtaFilePointer.lobjOpen(bgr)?.get(null);
			if (data != null) Outlines(data, "0", items);
			var g = new GdxInterface();
			g.setDisplayList(items);
			return g;
		}
	}
}
