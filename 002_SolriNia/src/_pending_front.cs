// PENDING (branch front): minimal local versions of members that other issues bring in (ElemDlg;
// cpl.7, which waits for BarParmDlg), only what the front dialogs call. Dropped at merge.
using System.Collections.Generic;
using Cpl_Net;

namespace SolriNia.Dialoge
{
	public partial class ElemDlg
	{
		public static DataItem cpl_elem_init_field(string[] stack, string source, string cvar, string view)
		{
			DataItem d = Main.cfgGet(new object[] { "*ATH_ELEM*", "ELEVATION", source, "FIELD", "0" });
			if (d == null) return null;
			d.set("TYPE", "ELEM");
			d.set("OBJ", source);
			return d;
		}

		public static object cpl_elem_field_set(string[] stack, string[] key, object val)
		{
			string cfield = "", obj = "";
			Main.cfgGet(CplArray.Append(CplArray.Append(new object[] { "*ELEM*", "TREE" }, stack), new object[] { "" }), ref cfield);
			Main.cfgGet(new object[] { "*ELEM*", "FIELD", cfield, "OBJ" }, ref obj);
			Main.cfgSet(CplArray.Append(new object[] { "*ELEM*", "FIELD", cfield }, key), val);
			Main.cfgSet(CplArray.Append(new object[] { "*ELEM*", "FIELD0", obj }, key), val);
			return val;
		}
	}
}

namespace SolriNia
{
	public partial class cpl
	{
		public static List<string> bar_cut_classes(object obj, bool all)
		{
			var classes = new List<string>();
			DtaFilePointer lobj = obj is Ename e ? DtaFilePointer.open(DtaType.ATH_BAR, DtaFilePointer.kRead, e) : obj is DataItem d ? DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kRead, d) : null;
			if (lobj == null) return classes;
			foreach (string grp in new[] { "BT", "ZZ", "UG" })
			{
				object[] bts = new object[0];
				lobj.dir(grp, ref bts);
				foreach (object bt in bts) { string cut = ""; if (lobj.lobjGet(new object[] { grp, bt, "CUT" }, ref cut) && cut != "" && !classes.Contains(cut)) classes.Add(cut); }
			}
			classes.Sort();
			return classes;
		}

		public static DataItem bar_cut_data_set(string cut)
		{
			var data = new DataItem();
			data.set("CUT", cut);
			data.set("OFF", new double[1]);
			data.set("MODE", "FACADE");
			return data;
		}
	}
}
