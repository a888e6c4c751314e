// Replacement of the core library's panels (infills): a panel's data holds its header "" (TYPE PANEL,
// NAME, LABEL, ORDER, INSUNIT), its layers "SN" (0, 1, …: MAT, thickness D, overhangs DX/DXE, GEN the
// generic data of the layer's part, SEAL, EDGE, COAT_W/COAT_R, FILL, RESIN, EASY, sandwich SW_*) and
// its thickness D. A layer's part is a sheet (GEN TYPE BLECH: MAT, D, bend radius R; a bonded sheet,
// SCONS BOND, has PROD, SYS, NAM and the thicknesses D1..D3 instead), a foil or pane (FOLIE), an
// insulation (DM) or a spacer block (KLOTZ). The edit sections *HZ_BLECH*, *HZ_FOLIE*, *HZ_KLOTZ* of
// the configuration hold a part while it is made; the presets *ATH_OBJ_PROP* "*BLECH*" … complete it.
namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The generic data of an insulation (DM) of thickness <paramref name="d"/> (none where negative), with its preset's label for <paramref name="country"/>.</summary>
		public static DataItem panelDmGen(double d, string country)
		{
			var g = new DataItem();
			g.set("TYPE", "DM");
			if (d >= 0) g.set("D", d);
			objGen(ref g);
			string label = "";
			if (g.get("LABEL", ref label)) g.set("LABEL", bezGet(label, country));
			return g;
		}

		/// <summary>Reads into <paramref name="d"/> the thickness of a sheet's section: D, for a bonded sheet D1 + D2 + D3; false where gen has none.</summary>
		public static bool sheetCsD0(ref double d, DataItem gen)
		{
			if (gen == null) return false;
			if (gen.get("D", ref d)) return true;
			double sum = 0, x = 0;
			bool any = false;
			foreach (string k in new[] { "D1", "D2", "D3" }) if (gen.get(k, ref x)) { sum += x; any = true; }
			if (any) d = sum;
			return any;
		}

		/// <summary>Reads into <paramref name="r"/> the bend radius of a sheet's section (R, for a bonded sheet RA); false where it has none.</summary>
		public static bool sheetCsR0(ref double r, DataItem gen)
		{
			return gen != null && (gen.get("R", ref r) || gen.get("RA", ref r));
		}

		/// <summary>The material of a sheet's section: its MAT, SYSTEM for a bonded sheet (its product gives the material); "" for none.</summary>
		public static string sheetCsMat0(DataItem gen)
		{
			string mat = "", scons = "";
			if (gen == null || gen.get("MAT", ref mat)) return mat;
			return gen.get("SCONS", ref scons) && scons == "BOND" ? "SYSTEM" : "";
		}

		/// <summary>Completes the sheet being made (*HZ_BLECH*): type BLECH, the preset's values it lacks, a bend radius of its thickness.</summary>
		public static void hzBlInit()
		{
			DataItem g = HzInit("*HZ_BLECH*", "BLECH");
			double d = 0;
			if (g.get("R") == null && g.get("D", ref d)) g.set("R", d);
			cfgSet("*HZ_BLECH*", g);
		}

		/// <summary>Completes the foil or pane being made (*HZ_FOLIE*): type FOLIE and the preset's values it lacks.</summary>
		public static void hzFoInit() { cfgSet("*HZ_FOLIE*", HzInit("*HZ_FOLIE*", "FOLIE")); }

		/// <summary>Completes the spacer block being made (*HZ_KLOTZ*): type KLOTZ and the preset's values it lacks.</summary>
		public static void hzKlInit() { cfgSet("*HZ_KLOTZ*", HzInit("*HZ_KLOTZ*", "KLOTZ")); }

		static DataItem HzInit(string entry, string type)
		{
			DataItem g = cfgGet(entry) ?? new DataItem();
			g.set("TYPE", type);
			g.mergeFrom(cfgGet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*" }), false);
			return g;
		}

		/// <summary>
		/// The edge seal <paramref name="name"/> of a pane build-up as a bar (section BT "1" VL, DB wide and DD deep): a
		/// spacer <paramref name="szr"/> wide; a double one (<paramref name="szr2"/> &gt; 0) bridges the
		/// middle pane <paramref name="gd1"/> thick, which sits <paramref name="ge1"/> deep in it, to
		/// a second space szr2 wide. The spacer is 6.5 high (millimetres, else converted). An empty name
		/// becomes ITS. Its data is held in memory.
		/// </summary>
		public static DtaFilePointer panelSeal(ref string name, double szr, double ge1, double gd1, double szr2)
		{
			if (string.IsNullOrEmpty(name)) name = "ITS";
			double h = 6.5;
			acad_unit_cv(ref h, lUnit.MM, acadUnitGet());
			bool two = name.EndsWith("_3") && szr2 > 0;
			double w = two ? szr + gd1 + szr2 : szr;
			var pts = new Point3dArray();
			pts.append(new Point3d(0, 0, 0));
			pts.append(new Point3d(w, 0, 0));
			pts.append(new Point3d(w, h, 0));
			if (two)
			{
				pts.append(new Point3d(szr + gd1, h, 0));
				pts.append(new Point3d(szr + gd1, h - ge1, 0));
				pts.append(new Point3d(szr, h - ge1, 0));
				pts.append(new Point3d(szr, h, 0));
			}
			pts.append(new Point3d(0, h, 0));
			var d = new DataItem();
			d.set(new object[] { "", "TYPE" }, "BAR");
			d.set(new object[] { "", "NAME" }, name);
			d.set("DB", w);
			d.set("DD", h);
			d.set(new object[] { "BT", "1", "VL" }, new Vertex2Array(new VertexArray().fromPoints(pts, true)));
			return DtaFilePointer.open(DtaType.DEVICE, DtaFilePointer.kReadWrite, d);
		}
	}
}
