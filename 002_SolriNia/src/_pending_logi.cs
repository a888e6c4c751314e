// PENDING (branch logi): minimal local versions of what other branches bring in (cpl.3: barparm; the
// CAD side's building and object pickers and the panel list of a logical element: elev2), only what
// the logical-element, grid, material and norm dialogs touch. Dropped at merge.
using Cpl_Net;

namespace SolriNia
{
	public partial class cpl
	{
		public static string mat_long(string mat, string country)
		{
			MatMgr mmgr = new MatMgr();
			string[] path = CplArray.Reverse(mmgr.matPath(mat));
			string label = "";
			for (int i = 0; i < path.Length; i++) label += mmgr.matLabel(path[i], country) + (i < path.Length - 1 ? " <- " : "");
			return label;
		}

		public static string[] dim_dec_lst(bool is_imp)
		{
			return is_imp ? new[] { "0'-0\"", "0'-0 1/2\"", "0'-0 1/4\"", "0'-0 1/8\"", "0'-0 1/16\"", "0'-0 1/32\"", "0'-0 1/64\"", "0'-0 1/128\"", "0'-0 1/256\"" }
				: new[] { "0", "0.0", "0.00", "0.000", "0.0000", "0.00000", "0.000000", "0.0000000", "0.00000000" };
		}

		public static DataItem dim_dsep_lst()
		{
			DataItem d = new DataItem();
			d.set(".", "\".\" (" + Main.getMsg("CPL_DIM_021", "Punkt") + ")");
			d.set(",", "\",\" (" + Main.getMsg("CPL_DIM_022", "Komma") + ")");
			d.set(" ", "\" \" (" + Main.getMsg("CPL_DIM_023", "Leerzeichen") + ")");
			return d;
		}

		public static DataItem acad_scales1()
		{
			lUnit unit = Main.acadUnitGet();
			bool is_imp = unit == lUnit.INCH || unit == lUnit.FEET || unit == lUnit.FEET_INCH;
			DataItem scales = Main.acad_scales(), first = new DataItem(), second = new DataItem();
			object[] keys = new object[0];
			scales.getKeyList(ref keys);
			foreach (string k in keys) { double v = 0; if (scales.get(k, ref v)) ((k.IndexOf("=") != -1) == is_imp ? first : second).set(k, v); }
			first.mergeFrom(second, true);
			return first;
		}

		public static DataItem dim_mode_get(string asz, string[] key)
		{
			key = key.Length > 0 ? key : new[] { "" };
			object[] obj = new object[key.Length + 2];
			obj[0] = "DIM_MODE"; obj[1] = asz;
			key.CopyTo(obj, 2);
			DataItem dms = Main.cfgGet(obj) ?? Main.cfgGet(new object[] { "DIM_MODE", "", key }) ?? new DataItem();
			Main.cfgSet(obj, dms);
			return Main.cfgGet(obj);
		}
	}
}

namespace LanlaVo
{
	public partial class LspDlg
	{
		public static Ename buildSelectMenu() { return null; }
		public static Ename ObjSelect(string type, Ename act, int intPtr) { return null; }
	}

	public partial class LspFcn
	{
		public static Ename[] LogiElemPanelLst(Ename e)
		{
			Ename[] l = new Ename[0];
			DtaFilePointer.open(DtaType.kLogi, DtaFilePointer.kRead, e, null)?.get("PANEL", ref l);
			return System.Array.FindAll(l, p => DtaFilePointer.open(DtaType.kInsert, DtaFilePointer.kRead, p, null) != null);
		}
	}
}
