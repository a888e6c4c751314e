// PENDING (branch elev2): minimal local versions of classes that other branches bring in (ElevationTreeView:
// objlib, with AthFavoritCtrl.cs; the dialogs: their own branches), only what the elevation dialogs touch.
// Dropped at merge.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Controls
{
	/// <summary>The projects of the drawing's CPL_BIM dictionary, each with its elevations below it, sorted.</summary>
	public class ElevationTreeView : TreeView
	{
		public Dictionary<TreeNode, Ename> _treeMap = new Dictionary<TreeNode, Ename>();
		public Dictionary<Ename, TreeNode> _treeMapInvers = new Dictionary<Ename, TreeNode>();

		public ElevationTreeView() { HideSelection = false; }

		public void createTree()
		{
			Nodes.Clear();
			var byPrj = new DataItem();
			foreach (Ename b in Main.objDictDir("CPL_BIM"))
			{
				Ename p = new Ename(); Ename[] l = new Ename[0];
				if (!DtaFilePointer.open(DtaType.kBe, DtaFilePointer.kReadWrite, b, null).get("PROJECT", ref p)) continue;
				byPrj.get(p, ref l);
				byPrj.set(p, CplArray.Append(l, b));
			}
			object[] prjs = new object[0];
			byPrj.getKeyList(ref prjs);
			var map = new Dictionary<TreeNode, Ename>();
			foreach (Ename p in prjs)
			{
				string name = "";
				if (!DtaFilePointer.open(DtaType.kBe, DtaFilePointer.kReadWrite, p, null).get("NAME", ref name)) continue;
				TreeNode tp = Nodes.Add(name);
				map.Add(tp, p);
				Ename[] l = new Ename[0];
				byPrj.get(p, ref l);
				foreach (Ename b in l)
				{
					DtaFilePointer fp = DtaFilePointer.open(DtaType.kBe, DtaFilePointer.kReadWrite, b, null);
					string tag = "";
					if (fp.get("TAG", ref tag)) map.Add(tp.Nodes.Add(tag + "    " + LanlaVo.Ath.ObjLabel(fp.get("GEN") ?? new DataItem(), "-1")), b);
				}
			}
			Sort();
			_treeMap = new Dictionary<TreeNode, Ename>();
			_treeMapInvers = new Dictionary<Ename, TreeNode>();
			foreach (TreeNode tp in Nodes)
			{
				_treeMap.Add(tp, map[tp]); _treeMapInvers.Add(map[tp], tp);
				foreach (TreeNode t in tp.Nodes) { _treeMap.Add(t, map[t]); _treeMapInvers.Add(map[t], t); }
			}
		}

		public bool selectItem(int index) { var l = new Ename[_treeMapInvers.Count]; _treeMapInvers.Keys.CopyTo(l, 0); return selectItem(l[index]); }

		public bool selectItem(Ename e)
		{
			if (e == null || !_treeMapInvers.ContainsKey(e)) { if (Nodes.Count > 0) SelectedNode = Nodes[0]; return false; }
			SelectedNode = _treeMapInvers[e];
			return true;
		}

		public void chkCurrentItem() { }

		public void action()
		{
			Ename e = SelectedNode == null || SelectedNode == Nodes[0] ? null : _treeMap[SelectedNode];
			Main.cfgSet(new object[] { "*ELEVATION*", "OBJ" }, e);
			var l = new Ename[_treeMap.Count]; _treeMapInvers.Keys.CopyTo(l, 0);
			Main.cfgSet(new object[] { "*ELEVATION*", "ACT" }, CplArray.IndexOf(l, e));
		}
	}
}

namespace SolriNia.Dialoge
{
	public class LogiOfferRestoreDlg
	{
		public static string ath_logi_object_txt(Ename e)
		{
			DtaFilePointer kn = DtaFilePointer.open(DtaType.DT_DE_P, DtaFilePointer.kReadWrite, e, null);
			string job = "", offer = "", objs = "";
			kn.lobjGet("JOB", ref job); kn.lobjGet("OFFER", ref offer); kn.lobjGet("OBJECT", ref objs);
			return job + "\t" + offer + "\t" + objs;
		}
	}
	public class LogiElemOfferDlg { public static string ath_logi_object_libname(string offer, string order) { return (Main.strName(offer) + " " + Main.strName(order)).Trim(); } }
	public class BuildSelectDlg
	{
		public static Ename projectFilter = new Ename();
		public static Ename ath_build_select_menu() { throw new NotImplementedException("pending"); }
	}
	public class FrontDlg { public static void cpl_dcl_image_front(Gdx gdx, DtaFilePointer obj, DataItem parm, DataItem infill_gen) { throw new NotImplementedException("pending"); } }
	public class ElemDlg_Elevation { public static void cpl_dcl_image_elem(SolriNia.Controls.CplDisplayImage img, DataItem obj, DataItem parm) { throw new NotImplementedException("pending"); } }
	public class DlDimsetOutlADlg { public static void cpl_dl_dimset_outl_a(bool auto, string _appl, string _hlp) { throw new NotImplementedException("pending"); } }
}
