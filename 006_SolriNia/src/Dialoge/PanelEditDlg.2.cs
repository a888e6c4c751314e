/*
 * Reads and rewrites panel layer data held in DtaFilePointer and DataItem trees, where layers sit
 * under "SN" by number and panel header values sit under the "" key. The seal helpers compare a
 * space layer's stored seal values with the seal list from PanelSealSelectDlg and with the values
 * from Ath.panelSealInit, then write back whatever changed. The resin helpers remove RESIN tags
 * from layers whose neighbours do not allow resin. init and image open the panel entity picked by
 * Main.editObj: init normalises its header, and image renders it into img_dp using settings from
 * the "*PANEL_EDIT*" config. The remaining helpers renumber layers, strip gen keys, build labels
 * for BOND layers and format one text row per layer, with DIMZIN held at 0 while the rows are
 * built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Cpl_Net;
using LanlaVo;

namespace SolriNia.Dialoge
{
	public partial class PanelEditDlg : SolriNia.Basics.CplForm
	{
		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Seal article change
		/// </summary>
		/// 
		private void ath_panel_seal_upd(DtaFilePointer obj,
										int            snr)
		{
			// With no pointer the layer is left untouched.
			if (null == obj)
				return;

			lUnit unit = Main.acadUnitGet();
			obj.get(new object[]{"", "INSUNIT"}, ref unit);

			string mat          = "";
			// A missing MAT key counts as not SPACE, because the get must succeed before the
			// comparison counts.
			bool   is_space     = obj.get(new object[]{"SN", snr, "MAT"}, ref mat) &&
								  "SPACE" == mat;
			string unit_type    = "";
			bool   is_seal      = obj.get(new object[]{"SN", snr, "SEAL", "TYPE"}, ref unit_type) &&
								  "SEAL" == unit_type;
			string unit_name    = "";
			bool   unit_name_ok = obj.get(new object[]{"SN", snr, "SEAL", "NAME"}, ref unit_name);

			if (
				is_space &&
				is_seal  &&
				unit_name_ok)
			{
				// The seal list is looked up by the stored seal name. If the list is null or has
				// no entry for that name, szr stays -1 and article stays empty, so the first
				// branch below cannot run.
				DataItem lst  = PanelSealSelectDlg.ath_panel_seal_lst(2, "-1");

				int szr = -1;
				if (null != lst)
				lst.get(new object[]{unit_name, "SZR"}, ref szr);

				string article = "";
				if (null != lst)
				lst.get(new object[]{unit_name, "ASSOC"}, ref article);

				// Stored values default to 0 when absent and are used only in the change test of
				// the second branch.
				double szr_old = 0;
				obj.get(new object[]{"SN", snr, "SEAL", "SZR"}, ref szr_old);

				double ge1_old = 0;
				obj.get(new object[]{"SN", snr, "SEAL", "GE1"}, ref ge1_old);

				double gd1_old = 0;
				obj.get(new object[]{"SN", snr, "SEAL", "GD1"}, ref gd1_old);

				double szr2_old = 0;
				obj.get(new object[]{"SN", snr, "SEAL", "SZR2"}, ref szr2_old);

				DataItem sn_data = null;
				if (null != obj)
				sn_data = obj.get("SN");

				// The result is read by position: 0 is compared with the list SZR, and 1 to 4
				// become SZR, GD1, GE1 and SZR2. Positions past the array's end stay null.
				double[] v = Ath.panelSealInit(snr, sn_data);

				double? szr_gen = null;
				if (0 < v.Length)
				szr_gen = v[0];

				double? szr_s2_gen = null;
				if (1 < v.Length)
				szr_s2_gen = v[1];

				double? gd1_gen = null;
				if (2 < v.Length)
				gd1_gen = v[2];

				double? ge1_gen = null;
				if (3 < v.Length)
				ge1_gen = v[3];

				double? szr_nr_gen = null;
				if (4 < v.Length)
				szr_nr_gen = v[4];

				DataItem data = new DataItem();

				// This branch runs when an associated article exists and the generated value is
				// below the list SZR. For example, with szr_gen 1 and list SZR 2, the layer is
				// renamed to the article and gets the generated values.
				if (
					0 < article.Length &&
					szr_gen.HasValue &&
					szr_gen < szr)
				{
					data.set("NAME",  article);
					data.set("SZR",   szr_s2_gen);
					data.set("GE1",   ge1_gen);
					data.set("GD1",   gd1_gen);
					data.set("SZR2",  szr_nr_gen);
					// NAME is written straight to obj because the copy loop below only carries the
					// four numeric keys.
					obj.set(new object[]{"SN", snr, "SEAL", "NAME"}, article);
				}
				else if (
					szr_old != szr_s2_gen ||
					(
						2 == szr &&
						!CplArray.Equals<double>(
							CplArray.RemoveAt<double>(v, 0),
							new double[]
							{
								szr_old,
								gd1_old,
								ge1_old,
								szr2_old
							})))
				{
					// This branch runs when the stored SZR differs from v[1], or when the list SZR
					// is 2 and v[1..4] differs from the stored SZR, GD1, GE1, SZR2. If v has fewer
					// than two items, szr_s2_gen is null and the lifted != is true, so this branch
					// runs.
					data.set("NAME",  unit_name);
					data.set("SZR",   szr_s2_gen);
					data.set("GE1",   ge1_gen);
					data.set("GD1",   gd1_gen);
					data.set("SZR2",  szr_nr_gen);
				}

				// Only keys set above are copied back; when neither branch ran, data is empty and
				// obj stays unchanged. NAME is written above, where the associated article is taken.
				foreach (string item1 in new string[]{"SZR", "GD1", "GE1", "SZR2"})
				{
					double item_val = 0;

					if (data.get(item1, ref item_val))
					obj.set(new object[]{"SN", snr, "SEAL", item1}, item_val);
				}
			}
		}
		/////////////////////////////////////////////////////////////////////////

		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// od sn = top
		/// return -1 = Fehler oder do not
		/// </summary>
		/// 
		private int ath_panel_seal_top(DtaFilePointer obj,
									   int            snr)
		{
			// -1 means both "no pointer" and "not a top seal", so callers cannot tell the two
			// apart.
			if (null == obj)
				return -1;
	
			// The layer two below snr is checked. For snr 4, layers 4 and 2 must both be SPACE,
			// and layer 2 must hold a SEAL whose list entry has SZR 2; the method then returns 2.
			int    splus2       = snr - 2;
			string mat          = "";

			bool is_space     = obj.get(new object[]{"SN", snr, "MAT"}, ref mat) &&
								"SPACE" == mat;

			bool is_space2    = obj.get(new object[]{"SN", splus2, "MAT"}, ref mat) &&
								"SPACE" == mat;
			string unit_type  = "";

			bool is_seal      = obj.get(new object[]{"SN", splus2, "SEAL", "TYPE"}, ref unit_type) &&
								"SEAL" == unit_type;

			string unit_name  = "";
			bool   unit_name_ok = obj.get(new object[]{"SN", splus2, "SEAL", "NAME"}, ref unit_name);

			int       top        = -1;
			DataItem  panel_seal = PanelSealSelectDlg.ath_panel_seal_lst(2, "-1");
			// Short-circuiting leaves top at -1 when the list is null or lacks the name, so is_top
			// is false.
			bool      is_top     = (null != panel_seal) && (panel_seal.get(new object[]{unit_name, "SZR"}, ref top)) && (2 == top);

			if (
				is_space   &&
				is_space2  &&
				is_seal    &&
				unit_name_ok &&
				is_top)
			return splus2;

			return -1;
		}
		/////////////////////////////////////////////////////////////////////////

		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Load Data
		/// </summary>
		/// <param name="nam"></param>
		/// 
		private DataItem ath_st3d_panel_dict_data(object nam)
		{
			//Tolerance
			if (null == nam)
				return null;

			// The type test uses an exact GetType match. Any other type, including subclasses,
			// returns this empty item.
			DataItem data = new DataItem();

			if (typeof(Ename) == nam.GetType())
			{
				//Direktelesen
				DtaFilePointer panel = DtaFilePointer.open(DtaType.DICTIONARY, DtaFilePointer.kRead, nam);
				// An Ename opens the dictionary directly; a string is searched under the key
				// ("ATH_PANEL", name).
				data = (DataItem)panel.get((object)null);
				DtaFilePointer.close(ref panel);
			}
			else if (typeof(string) == nam.GetType())
			{
				//Suchen
				DataKey search = new DataKey();
				search.set(new object[]{"ATH_PANEL", (string)nam});

				DtaFilePointer panel = DtaFilePointer.open(DtaType.DICTIONARY, DtaFilePointer.kRead, search, null);
				// The item read from the dictionary replaces the empty default.
				data = (DataItem)panel.get((object)null);
				DtaFilePointer.close(ref panel);
			}
	
			return data;
		}
		/////////////////////////////////////////////////////////////////////////

		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// true = enabled
		/// </summary>
		/// 
		private bool ath_panel_resin_enable(int     snr,
											DataItem sn_data)
		{
			if (null == sn_data)
				return false;

			string mat1;mat1 = "";
			string mat2;mat2 = "";
			string mat3;mat3 = "";

			// Resin is allowed only when layers snr-1, snr and snr+1 all exist with a MAT other
			// than SPACE. Layer 0 and the last layer therefore never qualify: snr 0 fails the
			// range test, and the last layer has no snr+1 entry.
			bool mat1_ok = sn_data.get(new object[]{snr, "MAT"}, ref mat1) && "SPACE" != mat1;
			bool snr_g0  = 0 < snr;
			bool mat2_ok = sn_data.get(new object[]{snr - 1, "MAT"}, ref mat2) && "SPACE" != mat2;
			bool snr_ok  = null != sn_data && null != sn_data.get(snr + 1);
			bool mat3_ok = sn_data.get(new object[]{snr + 1, "MAT"}, ref mat3) && "SPACE" != mat3;
			
			return mat1_ok && snr_g0 && mat2_ok && snr_ok && mat3_ok;
		}
		/////////////////////////////////////////////////////////////////////////

		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Check Resin
		/// </summary>
		/// 
		private void ath_panel_resin_enable_chk(DataItem sn_data)
		{
			if (null == sn_data)
				return;

			object[] snrs = {};
			// Keys are unboxed to int in the loop, so every key in sn_data must be an int.
			sn_data.getKeyList(ref snrs);

			foreach (int snr in snrs)
			{
				string resin = "";

				//old Resin Tag - delete
				if (sn_data.get(new object[]{snr, "RESIN"}, ref resin) &&
					!ath_panel_resin_enable(snr, sn_data))
				{
					// RESIN and GEN SUFFIX are cleared together for each layer that no longer
					// qualifies.
					sn_data.set(new object[]{snr, "RESIN"}, null);
					sn_data.set(new object[]{snr, "GEN", "SUFFIX"}, null);
				}
			}
		}
		/////////////////////////////////////////////////////////////////////////
	
		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// init
		/// </summary>
		/// 
		private Ename init()
		{
			Ename entity = new Ename();
			DtaFilePointer unit = new DtaFilePointer();

			// If no panel is picked, unit stays the freshly constructed pointer and the reads
			// below fall back to their empty defaults.
			if (Main.editObj(ref entity, "PANEL"))
			unit = DtaFilePointer.open(DtaType.ENTITY, DtaFilePointer.kReadWrite, (object)entity, null);

			string orig_name; orig_name = "";

			// Each header value is taken from the "" sub-item first, then from the top-level key
			// of the same name.
			if (!unit.get(new object[]{"", "NAME"}, ref orig_name))
			unit.get("NAME", ref orig_name);

			string volume; volume = "";
			if (!unit.get(new object[]{"", "LABEL"}, ref volume))
			unit.get("LABEL", ref volume);

			string order_num; order_num = "";
			if (!unit.get(new object[]{"", "ORDER"}, ref order_num))
			unit.get("ORDER", ref order_num);

			lUnit liUnit = lUnit.MM;

			// A stored INSUNIT wins; otherwise the current unit from Main.acadUnitGet is used.
			if (!unit.get(new object[]{"", "INSUNIT"}, ref liUnit))
			liUnit = Main.acadUnitGet();

			// The values are written under "" and the top-level copies are then removed. BST, SYS
			// and PROD are removed at top level without being copied.
			unit.set(new object[]{"", "NAME"}, orig_name);
			unit.set(new object[]{"", "ORDER"}, order_num);
			unit.set(new object[]{"", "LABEL"}, volume);
			unit.set(new object[]{"", "VERS"}, cpl.version());
			unit.set(new object[]{"", "INSUNIT"}, liUnit);

			foreach (string item1 in new string[]{"NAME",  "ORDER",
													 "BST",  "LABEL", 
													 "SYS",  "PROD",
													 "VERS"})
			{
				unit.set((object)item1, null);
			}

			// The header goes through Main.objGen and is stored back before the pointer is closed.
			DataItem gen = (DataItem)unit.get("");
			Main.objGen(ref gen);
			unit.set("", gen);

			DtaFilePointer.close(ref unit);
			return entity;
		}
		/////////////////////////////////////////////////////////////////////////

		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Panel render
		/// </summary>
		/// 
		private void image()
		{
			Ename entity = new Ename();
			DtaFilePointer unit = new DtaFilePointer();

			if (Main.editObj(ref entity, "PANEL"))
			unit = DtaFilePointer.open(DtaType.ENTITY, DtaFilePointer.kReadWrite, (object)entity, null);

			string mode = "";
			Main.cfgGet(new object[]{"*PANEL_EDIT*", "MODE"}, ref mode);

			bool is_glpk = false;
			Main.cfgGet(new object[]{"*PANEL_EDIT*", "IS_GLPK"}, ref is_glpk);

			Ename recent_obj = new Ename();
			// A stored "E" entity forces is_glpk on, even when IS_GLPK is false.
			if (Main.cfgGet(new object[]{"*PANEL_EDIT*", "E"}, ref recent_obj))
			is_glpk = true;

			DataItem recent_parm = new DataItem();
			// Without is_glpk, recent_parm stays an empty DataItem.
			if (is_glpk)
			recent_parm = Main.cfgGet(new object[]{"*PANEL_EDIT*", "PARM"});

			int snr = -1;
			Main.cfgGet(new object[]{"*PANEL_EDIT*", "SNR"}, ref snr);

			// SNR becomes ACT only in PART or EXTEND mode; other modes ignore it.
			if (-1 != snr)
			{
				if ("PART" == mode)
				recent_parm.set("ACT", snr);
				else if ("EXTEND" == mode)
				recent_parm.set("ACT", snr);
			}

			object[] sn = {};

			if (null != unit)
			unit.dir("SN", ref sn);

			// A panel with no SN entries disables the display instead of drawing.
			if (0 < sn.Length)
			{
				img_dp.Enabled = true;
				// A temporary pointer carries the parameters into Main.gdx_image_panel and is
				// closed once the display list is built.
				DtaFilePointer render = DtaFilePointer.open(DtaType.UNKNOWN, DtaFilePointer.kReadWrite);
				render.set(null, recent_parm);
	
				img_dp.gdx().clear();
				img_dp.gdx().AddDisplayList(Main.gdx_image_panel(unit, render));
				img_dp.zoomExtents();
				DtaFilePointer.close(ref render);
			}
			else
			img_dp.Enabled = false;

			/////////////////////////////////////////////////////////////////////
	
			DtaFilePointer.close(ref unit);
		}
		/////////////////////////////////////////////////////////////////////////

		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Defaults text
		/// </summary>
		/// 
		private void ath_panel_edit_defaults_txt(bool is_mir)
		{
			// is_mir swaps which label shows message 079 and which shows 080.
			if (is_mir)
			{
				r_txt_lbl.Text = Main.getMsg("ATH_DCL_ST3D_079", "Wetter");
				w_txt_lbl.Text = Main.getMsg("ATH_DCL_ST3D_080", "Raum");
			}
			else
			{
				w_txt_lbl.Text = Main.getMsg("ATH_DCL_ST3D_079", "Wetter");
				r_txt_lbl.Text = Main.getMsg("ATH_DCL_ST3D_080", "Raum");
			}
		}
		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// prepare gen data for HZ-Bl
		/// </summary>
		private static DataItem ath_hz_bl_gen(DataItem gen)
		{
			if (null == gen)
				return null;

			string is_sicons = "";
			gen.get("SCONS", ref is_sicons);

			// For BOND the main panel keys are removed; otherwise the SCONS and second-hatch keys
			// are removed. Either way gen is changed in place, typed BLECH, and the same instance
			// is returned.
			if ("BOND" == is_sicons)
			{
				foreach (string item in new string[] {/*Main Panel*/
					"EDGE","R","COAT","D", "MAT", "START", "END"})
					gen.set(item, null);
			}
			else
			{
				foreach (string item in new string[] {/*SCONS*/
					"PROD", "SYS","NAM", "D1", "D2", "D3", "RA",
									  /*Decken*/
					"HATCH2",
					"IS_HATCH2", "HPNAME2", "HPANG2", "HPSCALE2",
					"IS_LAY2",  "PART_FILL2"})
					gen.set(item, null);
			}

			gen.set("TYPE", "BLECH");

			return gen;
		}
		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// sn from 0
		/// </summary>
		/// 
		public static DataItem ath_panel_sn_renumber(DataItem sn_data)
		{
			DataItem sn_new = new DataItem();
			int i = 0;

			object[] snrs = new object[0];
			if (null != sn_data)
			sn_data.getKeyList(ref snrs);

			// The "" header key is dropped, and the remaining layers get keys 0..n-1 in the order
			// getKeyList returns them. For example, three layers become 0, 1 and 2.
			snrs = CplArray.Remove<object>(snrs, "");

			foreach (int snr in snrs)
			{
				DataItem data = new DataItem();
				if (null != sn_data)
				data = sn_data.get(snr);
	
				sn_new.set(i, data);
				++i;
			}

			return sn_new;
		}
		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Special Profile from BOND Wsp. to Ath.
		/// </summary>
		private string cpl_sheet_cs_bond_label(DataItem gen,
											   string   country)
		{
			if (null == gen)
				return "";

			string is_sicons; is_sicons = "";
			gen.get("SCONS", ref is_sicons);
			string label = "";

			// Only BOND gen data gets a label, read from the config path under "*ATH_ALUCOBOND*"
			// built from PROD, SYS and NAM.
			if ("BOND" == is_sicons)
			{
				string product; product = "";
				gen.get("PROD", ref product);

				string system; system = "";
				gen.get("SYS", ref system);

				string name ="";
				gen.get("NAM", ref name);

				double dim = 0;
				gen.get("RA", ref dim);

				Main.cfgGet(CplArray.Append<object>(new object[]{"*ATH_ALUCOBOND*", product, system, "BOND", name}, "LABEL"), ref label);

				// A non-empty config value is used as a message key, with itself as the fallback
				// text.
				if (0 < label.Length)
				label = Main.getMsg(label, label, country);
			}
	
			return label;
		}
		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// true = stueck, false = einzeln
		/// </summary>
		/// 
		private ArrayList ath_panel_sn_lst(DataItem data,
										   bool     ges,
										   int      flag)
		{
			if (null == data)
				return null;

			// SN is replaced by the ath_panel_sn_gen result before any layer is read.
			data.set("SN", ath_panel_sn_gen(data.get("SN")));

			lUnit unit = Main.acadUnitGet();
			lUnit in_unit = unit;
			data.get(new object[]{"", "INSUNIT"}, ref in_unit);

			DataItem dim = new DataItem();
			dim.set("TYPE",   "F");
			dim.set("WIDTH",  8);
			dim.set("EDITDEC",2);
			dim.set("DEFUNIT",in_unit);
			dim.set("INSUNIT",unit);
			dim.set("DIMZIN", 8);

			object[] snrs = new object[0];
			if (null != data.get("SN"))
			data.get("SN").getKeyList(ref snrs);

			// The header key is removed so that Array.Sort compares only the boxed int layer
			// numbers.
			snrs = CplArray.Remove(snrs, "");
			Array.Sort(snrs);

			// DIMZIN is saved here, set to 0 further down and restored just before returning.
			int    dimzin = (int)Main.acadGetVar("DIMZIN");
			double gesd = 0;


			// -1 is treated as 0. Bit 1 adds the EVAL marker, 2 adds the hatch marker, 4 adds the
			// DX column and 8 the DXE column. With bit 16 the EFIX config sets the formatting;
			// without it, 1 is used.
			flag = (-1 == flag) ? 0 : flag;

			bool is_br   = 1 == (1 & flag);
			bool is_dir  = 2 == (2 & flag);
			bool is_dot  = 4 == (4 & flag);
			bool is_rott = 8 == (8 & flag);

			int iFixFormatting = 0;

			if (16 == (16 & flag))
			Main.cfgGet(new object[]{"*PANEL_EDIT*", "EFIX"}, ref iFixFormatting);
			else
			iFixFormatting = 1;

			// When is_prin is false, DX is wrapped in brackets; for example, 2.5 becomes "[2.5]".
			bool is_prin = 1 == iFixFormatting;

			Main.acadSetVar("DIMZIN", 0);
			
			ArrayList res = new ArrayList();

			foreach (int snr in snrs)
			{
				DataItem gen = data.get(new object[]{"SN", snr, "GEN"});

				int tstGen = 0;
				data.get(new object[]{"SN", snr, "GEN", "TXTGEN"}, ref tstGen);

				string tstPref = "";
				// Prefix, suffix and BST are each added only when their TXTGEN bit is set and the
				// key exists.
				if (WM_USER == (WM_USER & tstGen) &&
					data.get(new object[]{"SN", snr, "GEN", "PREFIX"}, ref tstPref))
				{
					tstPref = Main.dLabel(tstPref, (string)null);
				}

				string tstSuff = "";
				if (((int)0x00000800 == ((int)0x00000800 & tstGen)) &&
					(data.get(new object[]{"SN", snr, "GEN", "SUFFIX"}, ref tstSuff)))
					tstSuff = Main.dLabel(tstSuff, (string)null);


				string reflexion = "";

				if ((int)0x00002000 == ((int)0x00002000 & tstGen))
					data.get(new object[]{"SN", snr, "GEN", "BST"}, ref reflexion);

				// A missing EVAL counts as 1 and shows "* "; any other value shows "- ".
				int eval = 1;
				data.get(new object[]{"SN", snr, "EVAL"}, ref eval);

				int schr = 0;
				bool is_schr = data.get(new object[]{"SN", snr, "HATCH"}, ref schr) && 1 == schr;

				double dori = 0;
				// A missing D is filled by Main.sheetCsD0 from the layer's gen data. Every D is
				// added to the total row.
				if (!data.get(new object[]{"SN", snr, "D"}, ref dori))
					Main.sheetCsD0(ref dori, gen);

				gesd += dori;

				double diff  = 0;
				data.get(new object[]{"SN", snr, "DX"}, ref diff);

				double res_d  = diff;
				// DXE falls back to DX when absent.
				data.get(new object[]{"SN", snr, "DXE"}, ref res_d);

				string mat = "";
				data.get(new object[]{"SN", snr, "MAT"}, ref mat);
				// A SYSTEM material counts as no material, so no material label is shown.
				mat = ("SYSTEM" == mat) ? "" : mat;

				 string bond_lab = cpl_sheet_cs_bond_label(gen, "-1");

				// A row is D, then the optional DX text, then the optional DXE, then the label.
				// With flag 5, EVAL 1, D 3 and DX 1, the row is {3, "1", "* " plus the label}.
				object[] arrx = new object[]{};
				arrx = CplArray.Append<object>(arrx, dori);

				if (is_dot)
				{
					string a; a = "";
					a += is_prin ? "" : "[";
					a += diff;
					a += is_prin ? "" : "]";

					arrx = CplArray.Append<object>(arrx, a);
				}

				if (is_rott) arrx = CplArray.Append<object>(arrx, res_d);

				string text = "";
				text += is_br ? ((1 == eval) ? "* ":"- ") : "";
				text += is_dir ? (is_schr ? "#":"-") : "";

				// A BOND label takes precedence; the MatMgr material label is used only without
				// one.
				if (0 < bond_lab.Length)
					text += bond_lab;
				else if (0 == bond_lab.Length && "" != mat)
				{
					MatMgr mam = new MatMgr();
					text += mam.matLabel(mat, "-1");
				}

				text += (0 < tstPref.Length) ? (" " + tstPref):"";
				text += (0 < reflexion.Length) ? (" " + reflexion) : "";
				text += (0 < tstSuff.Length)   ? (" " + tstSuff) : "";

				arrx = CplArray.Append<object>(arrx, text);
				res.Add(arrx);
			}

			// With ges, a single-element row holding the summed D is appended.
			if (ges)
			res.Add(new object[]{"\"---------------\"" + gesd + "\t" + Main.getMsg("ST3D111", "gesamt")});

			Main.acadSetVar("DIMZIN", dimzin);
			return res;
		}
	}
}
