/*
 * Handles the control events of the front dialog's field page by editing the FRONT data object and
 * the *FRONT* configuration. ath_front_field_action receives a key naming the control that
 * changed. It opens the FRONT object read-write and reads the current field class (FIELD, KNEWALL
 * or HEADWALL) and the active field number from configuration. It then resolves the active field's
 * LEFT/SILL position, its HOR/VER span and its flags, and runs the one branch that matches the
 * key. Branches write entries keyed by class, position and property name, or change FIELD_CLASS
 * and ACT_FIELD, and most of them end by calling ath_front_field_defaults to refresh the page. The
 * data pointer is closed once, at the end of the method, whichever branch ran.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using LanlaVo;

namespace SolriNia.Dialoge
{
public partial class FrontDlg : Basics.CplForm
{

	private void ath_front_field_action(string key)
		{
		// Loop variable shared by the adjacency checks in the hor and ver branches; each value it
		// takes is one index pair from a cell list returned by cpl_front_cell_own.
		int[] grf_idxs;
		object[] args;
		Ename grf_dtaobj = new Ename();
		// Starts as an unopened pointer and is replaced by an opened one only when editObj finds a
		// FRONT object, so all later reads and writes go to whichever of the two results.
		DtaFilePointer grf_dtaptr = new DtaFilePointer();
		string field_class;
		// While m_defaults_is_running is set, every key is ignored before anything is opened, read
		// or written, and so there is also nothing to close.
		if (m_defaults_is_running)
			{
				return;
			}
		// Only a successful editObj leads to opening the object read-write with type DtaFront; on
		// failure the method goes on with the pointer from its declaration.
		if (Main.editObj(ref grf_dtaobj,"FRONT"))
			{
				grf_dtaptr = DtaFilePointer.open(DtaType.DtaFront,DtaFilePointer.kReadWrite,grf_dtaobj,null);
			}
		field_class = "";
		// FIELD_CLASS selects which table the active field, span checks and image clicks work on;
		// it stays an empty string when the configuration has no value, which matches none of the
		// three class names compared below.
		args = new object[2] {"*FRONT*","FIELD_CLASS"};
		Main.cfgGet(args, ref field_class);
		DataItem field_tbl;
		// cpl_front_field_lst gives the fields of the current class; the null checks that follow
		// cover a class with no table yet, in which case the key list stays empty.
		field_tbl = cpl_front_field_lst(grf_dtaptr,field_class);
		int act_field_key;
		act_field_key = 0;
		args = new object[2] {"*FRONT*","ACT_FIELD"};
		// ACT_FIELD holds the number of the selected field as a key into field_tbl; 0 is used when
		// the configuration has none.
		Main.cfgGet(args, ref act_field_key);
		object[] field_key_lst;
		field_key_lst = new object[0] {};
		if (field_tbl!=null) {
		field_tbl.getKeyList(ref field_key_lst);
		}
		// When the stored active number is not among the table's keys, the first key is used
		// instead. For example, keys {3, 5, 8} with ACT_FIELD 4 select field 3. With an empty list
		// the stored number is kept even though it matches nothing.
		if (field_key_lst.Length > 0 && (!CplArray.Contains<object>(field_key_lst,act_field_key))) {
		act_field_key = (int)field_key_lst[0];
		}
		DataItem _act_field_obj = new DataItem();
		DataKey act_field_key_obj = new DataKey();
		act_field_key_obj.set(act_field_key);
		// Looks the active field up by its number; a null table or a missing key gives null here.
		_act_field_obj = field_tbl!=null ? field_tbl.get(act_field_key_obj) : null;
		bool act_field_exists = true;
		// Without an active field an empty DataItem is used, so every get below leaves its default
		// in place instead of failing.
		if (_act_field_obj==null) {
		_act_field_obj = new DataItem();
		act_field_exists = false;
		}
		DataItem act_field_transoms;
		act_field_transoms = ath_front_field_transoms(grf_dtaptr);
		DataItem act_field_mullions;
		act_field_mullions = ath_front_field_mullions(grf_dtaptr);
		// LEFT and SILL keep int.MaxValue when the active field has no such entries. The image
		// branch tests LEFT against that value to decide whether an active field exists, and
		// field_idx is built only when both are set. The branches that write under these two
		// values rely on a field being selected.
		int act_field_redir1 = int.MaxValue;
		_act_field_obj.get("LEFT", ref act_field_redir1);
		int act_field_redir2 = int.MaxValue;
		_act_field_obj.get("SILL", ref act_field_redir2);
		int act_field_hor = int.MaxValue;
		_act_field_obj.get("HOR", ref act_field_hor);
		int act_field_ver = int.MaxValue;
		_act_field_obj.get("VER", ref act_field_ver);
		// The IS_SILL and IS_HEAD flags default to false when the active field lacks them.
		bool act_field_is_sill = false;
		_act_field_obj.get("IS_SILL", ref act_field_is_sill);
		bool act_field_is_head = false;
		_act_field_obj.get("IS_HEAD", ref act_field_is_head);
		// Checkbox for enabling the FIELD class. Checking it either switches FIELD_CLASS to FIELD
		// or, when FIELD is already current, sets the box to match whether any FIELD entries
		// exist. Unchecking it asks before deleting the whole FIELD table.
		if (key=="is_field")
			{//(is_field)
			//FRONT >> FIELD
			if (athModalPopup_Check5.InternalCheckBox.Checked)
				{
				// When FIELD is already the class, the checkbox is forced to reflect the data: it
				// stays checked only if lobjDir lists at least one entry under FIELD.
				if (field_class=="FIELD")
					{
					DataKey dir_key;
					dir_key = new DataKey();
					DataKey it_1;
					it_1 = dir_key;
					args = new object[1] {"FIELD"};
					it_1.set(args);
					object[] _dir_lst;
					_dir_lst = Main.lobjDir(grf_dtaptr,dir_key);
					if ((_dir_lst) != null && (_dir_lst.Length > 0))
						{
						athModalPopup_Check5.InternalCheckBox.Checked = true;
						}
					 else
						{
						athModalPopup_Check5.InternalCheckBox.Checked = false;
						}
					}
				 else
					{
					// Checking the box while another class is current only switches FIELD_CLASS;
					// no field data is created here.
					args = new object[2] {"*FRONT*","FIELD_CLASS"};
					Main.cfgSet(args, "FIELD");
					}
				}
			 else
				{
				DataKey dir_key;
				dir_key = new DataKey();
				dir_key.set("FIELD");
				// Removal is offered only when a FIELD table exists; unchecking with no FIELD data
				// changes nothing before the common refresh below.
				if (grf_dtaptr.get(dir_key)!=null)
					{
					// If FIELD is the current class, confirming also clears FIELD_CLASS so that no
					// class is selected. Otherwise only the table goes and the page is refreshed
					// at once.
					if (field_class=="FIELD")
						{
						string msg;
						msg = Main.getMsg("ATH_FRONT_147","Alle Elemente entfernen");
						DialogResult answer;
						answer = MessageBox.Show(msg,"ATHENA",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question);
						if (answer==DialogResult.Yes)
							{
							grf_dtaptr.lobjSet("FIELD",null);
							args = new object[2] {"*FRONT*","FIELD_CLASS"};
							Main.cfgSet(args, null);
							}
						 else
							{
							// Declining the removal puts the tick back, so the checkbox keeps
							// showing that FIELD data still exists.
							athModalPopup_Check5.InternalCheckBox.Checked = true;
							}
						}
					 else
						{
						string msg;
						msg = Main.getMsg("ATH_FRONT_147","Alle Elemente entfernen");
						DialogResult answer = MessageBox.Show(msg,"ATHENA",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question);
						if (answer==DialogResult.Yes)
							{
							grf_dtaptr.lobjSet("FIELD",null);
							ath_front_field_defaults();
							}
						 else
							{
							athModalPopup_Check5.InternalCheckBox.Checked = true;
							}
						}
					}
				}
			// Runs after every outcome of this checkbox, including a declined removal, so the page
			// is rebuilt from the new class and data.
			ath_front_defaults0();
			ath_front_field_defaults();
			}
		 else if (key=="field_mode")
			{//(field_mode)
			//FRONT >> FIELD
			args = new object[2] {"*FRONT*","FIELD_CLASS"};
			// Toggles FIELD_CLASS: any other or empty class becomes FIELD, and FIELD becomes null,
			// which leaves no class selected.
			if (field_class!="FIELD")
				{
				Main.cfgSet(args, "FIELD");
				}
			 else
				{
				Main.cfgSet(args, null);
				}
			ath_front_defaults0();
			ath_front_field_defaults();
			}
		 else if (key=="is_head")
			{//(is_head)
			// Each flag checkbox writes 1 or 0 under FIELD, LEFT, SILL and the flag name of the
			// active field. The class part of the key is always the literal FIELD here, not
			// field_class.
			args = new object[4] {"FIELD",act_field_redir1,act_field_redir2,"IS_HEAD"};
			grf_dtaptr.lobjSet(args,chk_is_head.Checked ? 1 : 0);
			ath_front_field_defaults();
			}
		 else if (key=="is_sill")
			{//(is_sill)
			args = new object[4] {"FIELD",act_field_redir1,act_field_redir2,"IS_SILL"};
			grf_dtaptr.lobjSet(args,chk_is_sill.Checked ? 1 : 0);
			ath_front_field_defaults();
			}
		 else if (key=="is_extend")
			{//(is_extend)
			// Writing IS_EXTEND also deletes the field's IS_SILL entry, whichever way the box was
			// set.
			args = new object[4] {"FIELD",act_field_redir1,act_field_redir2,"IS_EXTEND"};
			grf_dtaptr.lobjSet(args,chk_is_extend.Checked ? 1 : 0);
			args = new object[4] {"FIELD",act_field_redir1,act_field_redir2,"IS_SILL"};
			grf_dtaptr.lobjSet(args,null);
			ath_front_field_defaults();
			}
		 else if (key=="is_extend_full")
			{//(is_extend_full)
			args = new object[4] {"FIELD",act_field_redir1,act_field_redir2,"IS_EXTEND_FULL"};
			grf_dtaptr.lobjSet(args,chk_is_extend_full.Checked ? 1 : 0);
			ath_front_field_defaults();
			}
		 else if (key=="is_transom_cont")
			{//(is_transom_cont)
			args = new object[4] {"FIELD",act_field_redir1,act_field_redir2,"IS_TRANSOM_CONT"};
			grf_dtaptr.lobjSet(args,chk_is_transom_cont.Checked ? 1 : 0);
			ath_front_field_defaults();
			}
		 else if (key=="is_infill")
			{//(is_infill)
			// Turning infill on gives the field an INFILL group. An existing infill NAME is kept;
			// otherwise one is chosen automatically. Any FRAME group is deleted in both cases, so
			// a field ends up with an infill or a frame but not both from this path.
			if (chk_is_infill.Checked)
				{
				string name;
				name = "";
				args = new object[5] {"FIELD",act_field_redir1,act_field_redir2,"INFILL","NAME"};
				grf_dtaptr.lobjGet(args, ref name);
				// An empty name means the field has no infill yet. The first entry of the INFILL
				// list from cpl_front_first_infill_txt is taken, its object is looked up with
				// find_frontplus_infill, and both are stored.
				if (name.Length==0)
					{
					Ename _infill_obj;
					name = cpl_front_first_infill_txt(grf_dtaptr,cpl_front_infill_frame_lst(grf_dtaptr,"INFILL"));
					_infill_obj = find_frontplus_infill(grf_dtaptr,name);
					args = new object[5] {"FIELD",act_field_redir1,act_field_redir2,"INFILL","OBJ"};
					grf_dtaptr.lobjSet(args,_infill_obj!=null ? _infill_obj : null);
					args = new object[5] {"FIELD",act_field_redir1,act_field_redir2,"INFILL","NAME"};
					// The stored NAME falls back to "1" when the list gave no name, so the INFILL
					// group always gets a non-empty name.
					grf_dtaptr.set(new DataKey(args),name.Length > 0 ? name : "1");
					}
				args = new object[4] {"FIELD",act_field_redir1,act_field_redir2,"FRAME"};
				grf_dtaptr.lobjSet(args,null);
				ath_front_field_defaults();
				// Focus moves to the infill name box after the refresh so the chosen name can be
				// edited at once.
				cb_infill_txt.Focus();
				}
			 else
				{
				// Deleting the whole INFILL group removes both its OBJ and its NAME.
				args = new object[4] {"FIELD",act_field_redir1,act_field_redir2,"INFILL"};
				grf_dtaptr.lobjSet(args,null);
				ath_front_field_defaults();
				}
			}
		 else if (key=="infill_txt")
			{//(infill_txt)
			string name;
			name = cb_infill_txt.Text;
			// Clearing the text removes the OBJ entry first and then the whole INFILL group of the
			// active field.
			if (name=="")
				{
				args = new object[5] {"FIELD",act_field_redir1,act_field_redir2,"INFILL","OBJ"};
				grf_dtaptr.lobjSet(args,null);
				args = new object[4] {"FIELD",act_field_redir1,act_field_redir2,"INFILL"};
				grf_dtaptr.lobjSet(args,null);
				}
			 else
				{
				// The length test is always true here because the empty case was handled above;
				// the name is trimmed and passed through Main.strName before use.
				if (name.Length>0)
					{
					name = name.Trim();
					name = Main.strName(name);
					}
				// The processed name is written back so the combo box shows exactly the text that
				// is stored.
				cb_infill_txt.Text = name;
				Ename _infill_obj;
				_infill_obj = find_frontplus_infill(grf_dtaptr,name);
				args = new object[5] {"FIELD",act_field_redir1,act_field_redir2,"INFILL","OBJ"};
				// OBJ is set to whatever find_frontplus_infill returns, null included, so a name
				// with no matching object leaves no OBJ entry while NAME is still stored.
				grf_dtaptr.lobjSet(args,_infill_obj!=null ? _infill_obj : null);
				args = new object[5] {"FIELD",act_field_redir1,act_field_redir2,"INFILL","NAME"};
				grf_dtaptr.lobjSet(args,name);
				}
			ath_front_field_defaults();
			}
		 else if (key=="is_frame")
			{//(is_frame)
			// Checking the frame box starts an object selection through LspDlg.ObjRestore with the
			// dialog's window handle. Only a result count of exactly 1 leads to a frame being
			// stored; any other count just refreshes the page.
			if (chk_is_frame.Checked)
				{
				int count = 0;
				count = LanlaVo.LspDlg.ObjRestore("ELEM",1,this.Handle.ToInt32());
				if (count==1)
					{
					Ename elem_obj = new Ename();
					DtaFilePointer elem_ptr = new DtaFilePointer();
					// The picked ELEM object is opened as its own data pointer. Its top-level OBJ
					// entry, read with an empty first key part, becomes the active field's FRAME
					// NAME. That pointer is closed right after the single read.
					if (Main.editObj(ref elem_obj,"ELEM"))
						{
						elem_ptr = DtaFilePointer.open(DtaType.DtaFront,DtaFilePointer.kReadWrite,elem_obj,null);
						Ename frame_obj = new Ename();
						args = new object[2] {"","OBJ"};
						elem_ptr.get(args, ref frame_obj);
						args = new object[5] {"FIELD",act_field_redir1,act_field_redir2,"FRAME","NAME"};
						grf_dtaptr.lobjSet(args,frame_obj);
						DtaFilePointer.close(ref elem_ptr);
						}
					}
				ath_front_field_defaults();
				}
			 else
				{
				// Unchecking deletes the whole FRAME group of the active field, including its
				// NAME.
				args = new object[4] {"FIELD",act_field_redir1,act_field_redir2,"FRAME"};
				grf_dtaptr.lobjSet(args,null);
				ath_front_field_defaults();
				}
			}
		 else if (key=="frame_edit")
			{//(frame_edit)
			Ename _frame_obj = new Ename();
			args = new object[5] {"FIELD",act_field_redir1,act_field_redir2,"FRAME","NAME"};
			// Before a new selection starts, the current frame object, if any, is stored under
			// *RESTORE* BGR in configuration; without a frame the configuration is left as it was.
			if (grf_dtaptr.get(args, ref _frame_obj))
				{
				args = new object[2] {"*RESTORE*","BGR"};
				Main.cfgSet(args, _frame_obj);
				}
			int count = 0;
			count = LanlaVo.LspDlg.ObjRestore("ELEM",1,this.Handle.ToInt32());
			// Same selection as for is_frame, but the old FRAME group is deleted before the new
			// NAME is written, so no other FRAME entries survive the edit. With a count other than
			// 1 nothing is changed or refreshed.
			if (count==1)
				{
				Ename elem_obj = new Ename();
				DtaFilePointer elem_ptr = new DtaFilePointer();
				if (Main.editObj(ref elem_obj,"ELEM"))
					{
					elem_ptr = DtaFilePointer.open(DtaType.DtaFront,DtaFilePointer.kReadWrite,elem_obj,null);
					Ename frame_obj = new Ename();
					args = new object[2] {"","OBJ"};
					elem_ptr.get(args, ref frame_obj);
					args = new object[4] {"FIELD",act_field_redir1,act_field_redir2,"FRAME"};
					grf_dtaptr.lobjSet(args,null);
					args = new object[5] {"FIELD",act_field_redir1,act_field_redir2,"FRAME","NAME"};
					grf_dtaptr.lobjSet(args,frame_obj);
					DtaFilePointer.close(ref elem_ptr);
					}
				ath_front_field_defaults();
				}
			}
		 else if (key=="multiple")
			{//(multiple)
			// FrontInfillDlg runs modally; the page is refreshed only when its m_ret is 1, and any
			// other result leaves the page as it was.
			FrontInfillDlg dlg = new FrontInfillDlg();
			dlg.ShowDialog();
			if (dlg.m_ret==1)
				{
				ath_front_field_defaults();
				}
			}
		 else if (key=="rem_group")
			{//(rem_group)
			// Both group lookups are skipped when the pointer is null, which leaves infill and
			// _frame null and makes the branch remove nothing.
			DataItem infill = null;
			if (grf_dtaptr!=null)
				{
				args = new object[4] {"FIELD",act_field_redir1,act_field_redir2,"INFILL"};
				infill = grf_dtaptr.get(args);
				}
			DataItem _frame = null;
			if (grf_dtaptr!=null)
				{
				args = new object[4] {"FIELD",act_field_redir1,act_field_redir2,"FRAME"};
				_frame = grf_dtaptr.get(args);
				}
			bool _a_infill = !(infill==null);
			bool _a_frame = !(_frame==null);
			// Infill takes precedence: when the field has an INFILL group, that group is removed
			// by name through cpl_front_infill_rem, and a FRAME group is removed only when there
			// is no infill.
			if (_a_infill)
				{
				args = new object[5] {"FIELD",act_field_redir1,act_field_redir2,"INFILL","NAME"};
				string ___name;
				___name = "";
				grf_dtaptr.lobjGet(args, ref ___name);
				cpl_front_infill_rem(grf_dtaptr,cpl_front_infill_frame_lst(grf_dtaptr,"INFILL"),___name);
				}
			 else
				{
				if (_a_frame)
					{
					cpl_front_frame_rem(grf_dtaptr,cpl_front_infill_frame_lst(grf_dtaptr,"FRAME"));
					}
				}
			ath_front_field_defaults();
			}
		 else if (key=="is_knewall")
			{//(is_knewall)
			//FRONT >> BRUESTUNG
			if (athModalPopup_Check7.InternalCheckBox.Checked)
				{
				if (field_class=="KNEWALL")
					{
					DataKey dir_key;
					dir_key = new DataKey();
					DataKey it_2;
					it_2 = dir_key;
					args = new object[1] {"KNEWALL"};
					it_2.set(args);
					object[] _dir_lst;
					_dir_lst = Main.lobjDir(grf_dtaptr,dir_key);
					// The box stays checked only when lobjDir lists at least one KNEWALL entry.
					if ((_dir_lst) != null && (_dir_lst.Length > 0))
						{
						athModalPopup_Check7.InternalCheckBox.Checked = true;
						}
					 else
						{
						athModalPopup_Check7.InternalCheckBox.Checked = false;
						}
					}
				 else
					{
					args = new object[2] {"*FRONT*","FIELD_CLASS"};
					Main.cfgSet(args, "KNEWALL");
					}
				}
			 else
				{
				DataKey dir_key;
				dir_key = new DataKey();
				dir_key.set("KNEWALL");
				// Removal is offered only when a KNEWALL table exists. If KNEWALL is the current
				// class, confirming also clears FIELD_CLASS.
				if (grf_dtaptr.get(dir_key)!=null)
					{
					if (field_class=="KNEWALL")
						{
						string msg;
						msg = Main.getMsg("ATH_FRONT_148","Alle Brüstungen entfernen");
						DialogResult answer;
						answer = MessageBox.Show(msg,"ATHENA",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question);
						if (answer==DialogResult.Yes)
							{
							grf_dtaptr.lobjSet("KNEWALL",null);
							args = new object[2] {"*FRONT*","FIELD_CLASS"};
							Main.cfgSet(args, null);
							}
						 else
							{
							athModalPopup_Check7.InternalCheckBox.Checked = true;
							}
						}
					 else
						{
						string msg;
						msg = Main.getMsg("ATH_FRONT_148","Alle Brüstungen entfernen");
						DialogResult answer = MessageBox.Show(msg,"ATHENA",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question);
						if (answer==DialogResult.Yes)
							{
							grf_dtaptr.lobjSet("KNEWALL",null);
							ath_front_field_defaults();
							}
						 else
							{
							athModalPopup_Check7.InternalCheckBox.Checked = true;
							}
						}
					}
				}
			// Runs after every outcome of this checkbox, including a declined removal.
			ath_front_defaults0();
			ath_front_field_defaults();
			}
		 else if (key=="knewall_mode")
			{//(knewall_mode)
			//FRONT >> BRUESTUNG
			args = new object[2] {"*FRONT*","FIELD_CLASS"};
			// Toggles FIELD_CLASS between KNEWALL and null, in the same way as field_mode does for
			// FIELD.
			if (field_class!="KNEWALL")
				{
				Main.cfgSet(args, "KNEWALL");
				}
			 else
				{
				Main.cfgSet(args, null);
				}
			ath_front_defaults0();
			ath_front_field_defaults();
			}
		 else if (key=="is_headwall")
			{//(is_headwall)
			//FRONT >> HEADWALL
			if (athModalPopup_Check6.InternalCheckBox.Checked)
				{
				if (field_class=="HEADWALL")
					{
					DataKey dir_key;
					dir_key = new DataKey();
					DataKey it_3;
					it_3 = dir_key;
					args = new object[1] {"HEADWALL"};
					it_3.set(args);
					object[] _dir_lst;
					_dir_lst = Main.lobjDir(grf_dtaptr,dir_key);
					if ((_dir_lst) != null && (_dir_lst.Length > 0))
						{
						athModalPopup_Check6.InternalCheckBox.Checked = true;
						}
					 else
						{
						athModalPopup_Check6.InternalCheckBox.Checked = false;
						}
					}
				 else
					{
					args = new object[2] {"*FRONT*","FIELD_CLASS"};
					Main.cfgSet(args, "HEADWALL");
					}
				}
			 else
				{
				DataKey dir_key;
				dir_key = new DataKey();
				dir_key.set("HEADWALL");
				// Removal is offered only when a HEADWALL table exists. If HEADWALL is the current
				// class, confirming also clears FIELD_CLASS.
				if (grf_dtaptr.get(dir_key)!=null)
					{
					if (field_class=="HEADWALL")
						{
						string msg;
						msg = Main.getMsg("ATH_FRONT_157","Alle entfernen");
						DialogResult answer;
						answer = MessageBox.Show(msg,"ATHENA",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question);
						if (answer==DialogResult.Yes)
							{
							grf_dtaptr.lobjSet("HEADWALL",null);
							args = new object[2] {"*FRONT*","FIELD_CLASS"};
							Main.cfgSet(args, null);
							}
						 else
							{
							athModalPopup_Check6.InternalCheckBox.Checked = true;
							}
						}
					 else
						{
						string msg;
						msg = Main.getMsg("ATH_FRONT_157","Alle entfernen");
						DialogResult answer = MessageBox.Show(msg,"ATHENA",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question);
						if (answer==DialogResult.Yes)
							{
							grf_dtaptr.lobjSet("HEADWALL",null);
							ath_front_field_defaults();
							}
						 else
							{
							athModalPopup_Check6.InternalCheckBox.Checked = true;
							}
						}
					}
				}
			ath_front_defaults0();
			ath_front_field_defaults();
			}
		 else if (key=="headwall_mode")
			{//(headwall_mode)
			//FRONT >> HEADWALL
			args = new object[2] {"*FRONT*","FIELD_CLASS"};
			// Toggles FIELD_CLASS between HEADWALL and null.
			if (field_class!="HEADWALL")
				{
				Main.cfgSet(args, "HEADWALL");
				}
			 else
				{
				Main.cfgSet(args, null);
				}
			ath_front_defaults0();
			ath_front_field_defaults();
			}
		 else if (key=="hor_field" || key=="hor_knewall" || key=="hor_headwall")
			{//(hor_field, hor_knewall, hor_headwall)
			// Handles a change of the active field's horizontal span from any of three boxes. The
			// requested value goes through a chain of checks. At most one failure message is
			// shown, and a failure resets the request to the current span. The accepted value is
			// written back to the box, and it is stored only if it differs from the current span.
			int req_hor;
			int[][] _cell;
			bool can_redo;
			// Starts from the current span, so a box whose getVal leaves the value untouched gives
			// no change.
			req_hor = act_field_hor;
			if (key=="hor_field")
				{
				tb_hor_field.getVal(ref req_hor);
				}
			 else if (key=="hor_knewall")
				{
				tb_hor_knewall.getVal(ref req_hor);
				}
			 else if (key=="hor_headwall")
				{
				tb_hor_headwall.getVal(ref req_hor);
				}
			// Cells the active field would cover with the requested width and unchanged height,
			// starting from its LEFT/SILL position.
			_cell = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,req_hor,act_field_ver);
			int[][] _cell_headwall;
			int[][] _cell_knewall;
			can_redo = true;
			// A knee wall may not grow under a head wall. Each new cell's second index is raised
			// by one and looked up in the HEADWALL cell list. For example, new cell (3,0) is
			// tested as (3,1), and any hit blocks the change.
			if (key=="hor_knewall")
				{
				_cell_headwall = cpl_front_elem_lst(grf_dtaptr,"HEADWALL");
				int[][] arr_1 = _cell;
				int  arrN_1 = arr_1.Length;
				for (int i_1=0; i_1<arrN_1; i_1++) {
				grf_idxs = arr_1[i_1];
				int[] idx;
				idx = grf_idxs;
				idx[1] = idx[1] + 1;
				if (CplArray.Contains<int>(_cell_headwall,idx))
					{
					can_redo = false;
					}
				}
				}
			 else if (key=="hor_headwall")
				{
				// The mirror case: for a head wall each new cell's second index is lowered by one
				// and looked up in the KNEWALL list, so a head wall cannot grow over a knee wall.
				_cell_knewall = cpl_front_elem_lst(grf_dtaptr,"KNEWALL");
				int[][] arr_2 = _cell;
				int  arrN_2 = arr_2.Length;
				for (int i_2=0; i_2<arrN_2; i_2++) {
				grf_idxs = arr_2[i_2];
				int[] idx;
				idx = grf_idxs;
				idx[1] = idx[1] - 1;
				if (CplArray.Contains<int>(_cell_knewall,idx))
					{
					can_redo = false;
					}
				}
				}
			// An adjacency conflict resets the request, and the checks below then run with the
			// unchanged span.
			if (!can_redo)
				{
				MessageBox.Show(Main.getMsg("ATH_FRONT_CS_005","Unzulässig"),"ATHENA",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);
				req_hor = act_field_hor;
				}
			int[][] _locked;
			_locked = new int[0][] {};
			// The checks run in this order: cpl_front_field_chk, continuous knee wall, continuous
			// head wall, overlap with other fields, bar redundancy. Only the first failing check
			// shows its message. cpl_front_field_chk returns a list of problem names, and only a
			// list containing "HOR" rejects the width here.
			if (cpl_front_field_chk(grf_dtaptr,act_field_redir1,act_field_redir2,req_hor,act_field_ver).Length > 0)
				{
				string[] msg;
				msg = cpl_front_field_chk(grf_dtaptr,act_field_redir1,act_field_redir2,req_hor,act_field_ver);
				if (msg.Length > 0 && (System.Array.IndexOf<string>(msg,"HOR") != -1))
					{
					string hor_msg;
					hor_msg = Main.getMsg("ATH_FRONT_145","Anzahl horizontal zu gross");
					MessageBox.Show(hor_msg,"ATHENA",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);
					req_hor = act_field_hor;
					}
				}
			 else if ((field_class=="KNEWALL") && (cpl_front_knewall_full(grf_dtaptr,cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor,act_field_ver),cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,req_hor,act_field_ver))))
				{
				string hor_msg;
				hor_msg = Main.getMsg("ATH_FRONT_156","Brüstung darf nicht durchlaufend sein");
				MessageBox.Show(hor_msg,"ATHENA",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);
				req_hor = act_field_hor;
				}
			 else if ((field_class=="HEADWALL") && (cpl_front_headwall_full(grf_dtaptr,cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor,act_field_ver),cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,req_hor,act_field_ver))))
				{
				string hor_msg;
				hor_msg = Main.getMsg("ATH_FRONT_CS_004","Kopfmauerwerk darf nicht durchlaufend sein");
				MessageBox.Show(hor_msg,"ATHENA",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);
				req_hor = act_field_hor;
				}
			 else if (cpl_front_cell_islocked(grf_dtaptr,cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor,act_field_ver),cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,req_hor,act_field_ver), ref _locked))
				{
				string hor_msg;
				hor_msg = Main.getMsg("ATH_FRONT_155","Felder überschneiden sich");
				MessageBox.Show(hor_msg,"ATHENA",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);
				req_hor = act_field_hor;
				}
			 else if (!cpl_front_chk_bar_redundant(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(req_hor),new Nullable<int>(act_field_ver)))
				{
				MessageBox.Show(Main.getMsg("ATH_FRONT_CS_005","Unzulässig"),"ATHENA",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);
				req_hor = act_field_hor;
				}
			// Writes the accepted value back to the box that raised the event, so a rejected
			// request is shown as the old span again.
			if (key=="hor_field")
				{
				tb_hor_field.setVal(req_hor);
				}
			 else if (key=="hor_knewall")
				{
				tb_hor_knewall.setVal(req_hor);
				}
			 else if (key=="hor_headwall")
				{
				tb_hor_headwall.setVal(req_hor);
				}
			// Stores HOR under the current class, not under FIELD, and refreshes only on a real
			// change.
			if (!(req_hor == act_field_hor))
				{
				args = new object[4] {field_class,act_field_redir1,act_field_redir2,"HOR"};
				grf_dtaptr.lobjSet(args,req_hor);
				ath_front_field_defaults();
				}
			}
		 else if (key=="ver_field" || key=="ver_knewall" || key=="ver_headwall")
			{//(ver_field, ver_knewall, ver_headwall)
			// The vertical counterpart of the hor branch, with the height changed and the width
			// kept. Its checks run in a different order: adjacency and transom limit first, then
			// overlap, then cpl_front_field_chk, then bar redundancy.
			int req_ver;
			int[][] _cell;
			bool can_redo;
			req_ver = act_field_ver;
			if (key=="ver_field")
				{
				tb_ver_field.getVal(ref req_ver);
				}
			 else if (key=="ver_knewall")
				{
				tb_ver_knewall.getVal(ref req_ver);
				}
			 else if (key=="ver_headwall")
				{
				tb_ver_headwall.getVal(ref req_ver);
				}
			// Cells the active field would cover with the requested height and unchanged width.
			_cell = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor,req_ver);
			int[][] _cell_headwall;
			int[][] _cell_knewall;
			can_redo = true;
			// Same knee-wall-under-head-wall test as in the hor branch: each new cell's second
			// index goes up by one and is looked up in the HEADWALL list.
			if (key=="ver_knewall")
				{
				_cell_headwall = cpl_front_elem_lst(grf_dtaptr,"HEADWALL");
				int[][] arr_1 = _cell;
				int  arrN_1 = arr_1.Length;
				for (int i_1=0; i_1<arrN_1; i_1++) {
				grf_idxs = arr_1[i_1];
				int[] idx;
				idx = grf_idxs;
				idx[1] = idx[1] + 1;
				if (CplArray.Contains<int>(_cell_headwall,idx))
					{
					can_redo = false;
					}
				}
				}
			 else if (key=="ver_headwall")
				{
				_cell_knewall = cpl_front_elem_lst(grf_dtaptr,"KNEWALL");
				int[][] arr_2 = _cell;
				int  arrN_2 = arr_2.Length;
				for (int i_2=0; i_2<arrN_2; i_2++) {
				grf_idxs = arr_2[i_2];
				int[] idx;
				idx = grf_idxs;
				idx[1] = idx[1] - 1;
				if (CplArray.Contains<int>(_cell_knewall,idx))
					{
					can_redo = false;
					}
				}
				}
			// Knee and head walls may not span one more than the number of transoms. For example,
			// with TRANSOM INT NBR 3, ver_max is 4, and a request of exactly 4 is refused. The
			// test checks equality only.
			if (key=="ver_knewall" || key=="ver_headwall")
				{
				int ver_max;
				ver_max = 0;
				grf_dtaptr.lobjGet(new object[3] {"TRANSOM","INT","NBR"}, ref ver_max);
				ver_max = ver_max + 1;
				if (req_ver == ver_max)
					{
					can_redo = false;
					}
				}
			if (!can_redo)
				{
				MessageBox.Show(Main.getMsg("ATH_FRONT_CS_005","Unzulässig"),"ATHENA",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				req_ver = act_field_ver;
				}
			int[][] _locked;
			_locked = new int[0][] {};
			// Here the overlap test comes before cpl_front_field_chk, and only a "VER" entry in
			// that list rejects the height.
			if (cpl_front_cell_islocked(grf_dtaptr,cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor,act_field_ver),cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor,req_ver),ref _locked))
				{
				string ver_msg;
				ver_msg = Main.getMsg("ATH_FRONT_155","Felder überschneiden sich");
				MessageBox.Show(ver_msg,"ATHENA",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				req_ver = act_field_ver;
				}
			 else if (cpl_front_field_chk(grf_dtaptr,act_field_redir1,act_field_redir2,act_field_hor,req_ver).Length > 0)
				{
				string[] msg;
				msg = cpl_front_field_chk(grf_dtaptr,act_field_redir1,act_field_redir2,act_field_hor,req_ver);
				if (msg.Length > 0 && (System.Array.IndexOf<string>(msg,"VER") != -1))
					{
					string ver_msg;
					ver_msg = Main.getMsg("ATH_FRONT_146","Anzahl vertikal zu gross");
					MessageBox.Show(ver_msg,"ATHENA",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);
					req_ver = act_field_ver;
					}
				}
			 else if (!cpl_front_chk_bar_redundant(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor),new Nullable<int>(req_ver)))
				{
				MessageBox.Show(Main.getMsg("ATH_FRONT_CS_005","Unzulässig"),"ATHENA",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);
				req_ver = act_field_ver;
				}
			if (key=="ver_field")
				{
				tb_ver_field.setVal(req_ver);
				}
			 else if (key=="ver_knewall")
				{
				tb_ver_knewall.setVal(req_ver);
				}
			 else if (key=="ver_headwall")
				{
				tb_ver_headwall.setVal(req_ver);
				}
			// Stores VER under the current class and refreshes only on a real change.
			if (!(req_ver == act_field_ver))
				{
				args = new object[4] {field_class,act_field_redir1,act_field_redir2,"VER"};
				grf_dtaptr.lobjSet(args,req_ver);
				ath_front_field_defaults();
				}
			}
		 else if (key=="rem")
			{//(rem)
			// Deletes the active field's whole entry under the current class. It then rebuilds the
			// key list so that a valid field stays selected.
			args = new object[3] {field_class,act_field_redir1,act_field_redir2};
			grf_dtaptr.lobjSet(args,null);
			field_tbl = cpl_front_field_lst(grf_dtaptr,field_class);
			field_key_lst = new object[0] {};
			if (field_tbl!=null)
				{
				field_tbl.getKeyList(ref field_key_lst);
				}
			// When the deleted number is gone from the new list, the last remaining key becomes
			// ACT_FIELD. For example, deleting field 8 from {3, 5, 8} leaves {3, 5}, and 5 is
			// selected. An empty list leaves ACT_FIELD unchanged.
			if (field_key_lst.Length > 0 && (!CplArray.Contains<object>(field_key_lst,act_field_key)))
				{
				int new_act_field_key;
				new_act_field_key = (int)field_key_lst[field_key_lst.Length - 1];
				args = new object[2] {"*FRONT*","ACT_FIELD"};
				Main.cfgSet(args, new_act_field_key);
				}
			ath_front_field_defaults();
			}
		 else if (key=="img")
			{//(img)
			Point3d click_point;
			// Maps the last click position on the preview to a point in the drawing.
			// cpl_front_img_get_field then resolves it against the *FRONT_CALC* data to a cell
			// index pair, or null when the click hits no cell.
			click_point = displayImage1.GetPoint(clickedPoint);
			DataItem calc;
			calc = Main.cfgGet("*FRONT_CALC*");
			DataItem _tmp_field_obj;
			_tmp_field_obj = null;
			// An active field exists only when LEFT was found. Its whole entry is kept in
			// _tmp_field_obj so that a move can copy it to a new key.
			if (!(act_field_redir1 == int.MaxValue))
				{
				DataKey field_key_obj;
				field_key_obj = new DataKey();
				args = new object[3] {field_class,act_field_redir1,act_field_redir2};
				field_key_obj.set(args);
				if (grf_dtaptr != null)
					{
					_tmp_field_obj = grf_dtaptr.get(field_key_obj);
					}
				}
			// Clicks outside every cell do nothing except return focus to the image.
			if (cpl_front_img_get_field(calc,click_point)!=null)
				{
				int[] _idx;
				_idx = cpl_front_img_get_field(calc,click_point);
				int _idx_hor;
				int _idx_ver;
				_idx_hor = _idx[0];
				_idx_ver = _idx[1];
				int[][] act_cells = null;
				// act_cells holds the cells the active field covers now. _cell holds the cells it
				// would cover if placed at the click. Without an active field, _cell is a single
				// 1×1 cell.
				if (_tmp_field_obj!=null)
					{
					act_cells = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor,act_field_ver);
					}
				int[][] _cell;
				if (_tmp_field_obj!=null)
					{
					_cell = cpl_front_cell_own(grf_dtaptr,field_class,_idx_hor,_idx_ver,act_field_hor,act_field_ver);
					}
				 else
					{
					_cell = cpl_front_cell_own(grf_dtaptr,field_class,_idx_hor,_idx_ver,1,1);
					}
				int[][] _locked;
				_locked = new int[0][] {};
				int new_field_redo = 0;
				bool can_redo = false;
				int field_msg = -1;
				bool prev = false;
				bool next = false;
				bool diag = false;
				bool _opt_redundant = false;
				bool _opt_own = false;
				bool _field_ok = false;
				bool _bar_redundant = false;
				bool _hor_locked = false;
				bool _ver_locked = false;
				bool can_place = true;
				int[] field_idx = null;
				int act_field_idx = 0;
				int mullions_nbr = 0;
				int transoms_nbr = 0;
				int[][] _cells_locked = null;
				int[][] _dest = null;
				int[][] _dest_clip = null;
				int[][] _hor_dest = null;
				int[][] _hor_dest_clip = null;
				int[][] _ver_dest = null;
				int[][] _ver_dest_clip = null;
				int[][] _new_cells = null;
				int[][] _cell_walls = null;
				int[] idx;
				// FIELD class. A click on the active field's own position does nothing. A click
				// inside its area offers a move, and a click on a cell in cpl_front_cell_locked
				// selects the field at its base. A click that would overlap offers growing. Any
				// other click offers growing, moving or creating a new field. field_msg, chosen in
				// InputBox, decides what is written at the end.
				if (field_class=="FIELD")
					{//FIELD
					// The group test rereads ACT_FIELD from configuration. A field counts as
					// having a group when it has an INFILL or a FRAME entry. The value stays true
					// when the table or the field is missing.
					bool act_field_has_group = true;
					args = new object[2] {"*FRONT*","ACT_FIELD"};
					Main.cfgGet(args, ref act_field_key);
					if (field_tbl!=null)
						{
						_act_field_obj = field_tbl.get(act_field_key);
						if (_act_field_obj!=null)
							{
							int act_left = 0;
							int act_sill = 0;
							_act_field_obj.get("LEFT", ref act_left);
							_act_field_obj.get("SILL", ref act_sill);
							bool _is_infill;
							bool _is_frame;
							args = new object[4] {"FIELD",act_left,act_sill,"INFILL"};
							_is_infill = grf_dtaptr.get(args) != null;
							args = new object[4] {"FIELD",act_left,act_sill,"FRAME"};
							_is_frame = grf_dtaptr.get(args) != null;
							act_field_has_group = _is_infill ? true : _is_frame;
							}
						}
					can_redo = false;
					field_msg = -1;
					prev = false;
					next = false;
					diag = false;
					field_idx = null;
					// field_idx is the active field's LEFT/SILL pair, or null without a complete
					// position, in which case no click can equal it.
					if ((act_field_redir1!=int.MaxValue) && (act_field_redir2!=int.MaxValue))
						{
						field_idx = new int[2] {act_field_redir1,act_field_redir2};
						}
					if (!CplArray.Equals<int>(_idx,field_idx))
						{
						// A click inside the active field's area offers to move the field so that
						// it starts at the clicked cell. The offer is made only when the moved
						// cell set is not locked, and nothing happens on a No.
						if (CplArray.Contains<int>(act_cells,_idx))
							{
							bool _is_locked = cpl_front_cell_islocked(grf_dtaptr,act_cells,cpl_front_cell_own(grf_dtaptr,field_class,_idx_hor,_idx_ver,act_field_hor,act_field_ver),ref _locked);
							if (!_is_locked)
								{
								string msg;
								msg = Main.getMsg("ATH_FRONT_149","Feld schieben");
								DialogResult answer;
								answer = MessageBox.Show(msg,"ATHENA",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
								if (answer==DialogResult.Yes)
									{
									// The move deletes the old entry before copying the saved item
									// to the new key, so the field exists only once. ACT_FIELD is
									// then updated to the number cpl_front_field_act gives for the
									// new position.
									args = new object[3] {"FIELD",act_field_redir1,act_field_redir2};
									grf_dtaptr.lobjSet(args,null);
									DataKey field_key_obj;
									field_key_obj = new DataKey();
									field_key_obj.set(new object[3] {"FIELD",_idx_hor,_idx_ver});
									if (_tmp_field_obj!=null)
										{
										grf_dtaptr.set(field_key_obj,_tmp_field_obj);
										}
									act_field_idx = cpl_front_field_act(grf_dtaptr,field_class,_idx_hor,_idx_ver);
									args = new object[2] {"*FRONT*","ACT_FIELD"};
									Main.cfgSet(args, act_field_idx);
									ath_front_field_defaults();
									}
								}
							}
						 else if (CplArray.Contains<int>(cpl_front_cell_locked(grf_dtaptr),_idx))
							{
							// Clicking a cell in cpl_front_cell_locked selects the field whose
							// base cell cpl_front_cell_base returns; an empty result selects
							// nothing.
							_idx = cpl_front_cell_base(grf_dtaptr,field_class,_idx_hor,_idx_ver);
							if (_idx.Length > 0)
								{
								_idx_hor = _idx[0];
								_idx_ver = _idx[1];
								act_field_idx = cpl_front_field_act(grf_dtaptr,field_class,_idx_hor,_idx_ver);
								args = new object[2] {"*FRONT*","ACT_FIELD"};
								Main.cfgSet(args, act_field_idx);
								ath_front_field_defaults();
								}
							}
						 else if (cpl_front_cell_islocked(grf_dtaptr,act_cells,_cell,ref _locked))
							{
							// Placing the field at the click would overlap, so growing is offered
							// instead. _dest is the span one larger both ways, _hor_dest is one
							// column wider and _ver_dest is one row taller. Each clipped set keeps
							// only the cells that are not already in act_cells.
							_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor + 1,act_field_ver + 1);
							_dest_clip = CplArray.SetDiff<int>(_dest,act_cells);
							_hor_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor + 1,act_field_ver);
							_hor_dest_clip = CplArray.SetDiff<int>(_hor_dest,act_cells);
							// prev means the click lies in the added column and none of its cells
							// is in _locked or in cpl_front_cell_locked.
							if (_hor_dest_clip.Length > 0 && CplArray.Contains<int>(_hor_dest_clip,new int[2] {_idx_hor,_idx_ver}))
								{
								prev = CplArray.SetSect<int>(_hor_dest_clip,_locked).Length == 0;
								if (CplArray.SetSect<int>(_hor_dest_clip,cpl_front_cell_locked(grf_dtaptr)).Length > 0)
									{
									prev = false;
									}
								}
							_ver_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor,act_field_ver + 1);
							_ver_dest_clip = CplArray.SetDiff<int>(_ver_dest,act_cells);
							// next means the click lies in the added row under the same two
							// locking tests.
							if (_ver_dest_clip.Length > 0 && CplArray.Contains<int>(_ver_dest_clip,new int[2] {_idx_hor,_idx_ver}))
								{
								next = CplArray.SetSect<int>(_ver_dest_clip,_locked).Length == 0;
								if (CplArray.SetSect<int>(_ver_dest_clip,cpl_front_cell_locked(grf_dtaptr)).Length > 0)
									{
									next = false;
									}
								}
							// diag needs the click on the corner just beyond the field. For
							// example, a field at (2,1) spanning 2 by 1 has its corner at (4,2).
							// The added cells must also avoid _locked.
							if (_idx_hor == act_field_redir1 + act_field_hor && _idx_ver == act_field_redir2 + act_field_ver)
								{
								diag = CplArray.SetSect<int>(_dest_clip,_locked).Length == 0;
								}
							_opt_redundant = false;
							// Redundancy is tested for the first applicable growth in the order
							// diag, next, prev, using the enlarged span at the same position.
							if (diag)
								{
								_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"FIELD",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor + 1),new Nullable<int>(act_field_ver + 1));
								}
							 else if (next)
								{
								_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"FIELD",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor),new Nullable<int>(act_field_ver + 1));
								}
							 else if (prev)
								{
								_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"FIELD",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor + 1),new Nullable<int>(act_field_ver));
								}
							// new_field_redo is built from flag values: 1 alone, or 3 when the
							// chosen growth passes the redundancy test. InputBox receives it and
							// sets field_msg.
							if (prev || next || diag)
								{
								new_field_redo = _opt_redundant ? 3 : 1;
								}
							 else
								{
								new_field_redo = 1;
								}
							// Without an infill or frame group, delBits is called with 1 on the
							// value before it is shown.
							if (!act_field_has_group)
								{
								Main.delBits(ref new_field_redo,1);
								}
							field_msg = -1;
							// field_msg is reset to -1 before each dialog. Only OK sets can_redo,
							// so a cancel writes nothing.
							if (InputBox("ATHENA", ref field_msg, new_field_redo) == DialogResult.OK)
								{
								can_redo = true;
								}
							}
						 else
							{
							// The click overlaps nothing. If it lies in the one-larger span,
							// growing is offered, with moving as an extra choice when the moved
							// field would be valid. Otherwise an existing field may be moved
							// there, and without an active field a new 1 by 1 field is created
							// directly.
							_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor + 1,act_field_ver + 1);
							_dest_clip = CplArray.SetDiff<int>(_dest,act_cells);
							if (_dest_clip.Length > 0 && CplArray.Contains<int>(_dest_clip,new int[2] {_idx_hor,_idx_ver}))
								{
								// _diag_locked is set when any cell of the one-larger span is in
								// cpl_front_cell_locked; it only selects which of the two value
								// formulas below applies.
								_cells_locked = cpl_front_cell_locked(grf_dtaptr);
								bool _diag_locked = false;
								for (int i_1=0; i_1<_dest_clip.Length; i_1++)
									{
									if (CplArray.Contains<int>(_cells_locked,_dest_clip[i_1]))
										{
										_diag_locked = true;
										break;
										}
									}
								_hor_locked = false;
								_ver_locked = false;
								_hor_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor + 1,act_field_ver);
								_hor_dest_clip = CplArray.SetDiff<int>(_hor_dest,act_cells);
								for (int i_1=0; i_1<_hor_dest_clip.Length; i_1++)
									{
									if (CplArray.Contains<int>(_cells_locked,_hor_dest_clip[i_1]))
										{
										_hor_locked = true;
										break;
										}
									}
								if (_hor_dest_clip.Length > 0 && CplArray.Contains<int>(_hor_dest_clip,new int[2] {_idx_hor,_idx_ver}) && !_hor_locked)
									{
									prev = true;
									}
								_ver_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor,act_field_ver + 1);
								_ver_dest_clip = CplArray.SetDiff<int>(_ver_dest,act_cells);
								for (int i_1=0; i_1<_ver_dest_clip.Length; i_1++)
									{
									if (CplArray.Contains<int>(_cells_locked,_ver_dest_clip[i_1]))
										{
										_ver_locked = true;
										break;
										}
									}
								if (_ver_dest_clip.Length > 0 && CplArray.Contains<int>(_ver_dest_clip,new int[2] {_idx_hor,_idx_ver}) && !_ver_locked)
									{
									next = true;
									}
								if (_idx_hor == act_field_redir1 + act_field_hor && _idx_ver == act_field_redir2 + act_field_ver)
									{
									diag = CplArray.SetSect<int>(_dest_clip,_cells_locked).Length == 0;
									}
								// _field_ok requires cpl_front_field_chk to report no problems for
								// the current span placed at the click. _bar_redundant checks the
								// active field at the clicked position with its span unchanged.
								// Together they decide whether moving is offered.
								_field_ok = cpl_front_field_chk(grf_dtaptr,_idx_hor,_idx_ver,act_field_hor,act_field_ver).Length == 0;
								_bar_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"FIELD",act_field_redir1,act_field_redir2,new Nullable<int>(_idx_hor),new Nullable<int>(_idx_ver),new Nullable<int>(),new Nullable<int>());
								_opt_redundant = false;
								if (diag)
									{
									_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"FIELD",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor + 1),new Nullable<int>(act_field_ver + 1));
									}
								 else if (next)
									{
									_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"FIELD",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor),new Nullable<int>(act_field_ver + 1));
									}
								 else if (prev)
									{
									_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"FIELD",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor + 1),new Nullable<int>(act_field_ver));
									}
								if (_diag_locked)
									{
									if (prev || next || diag)
										{
										// Moving adds 4 to the value. For example, a valid move
										// and a redundant growth give 7, a valid move alone gives
										// 5, and without a valid move the values are 3 or 1.
										new_field_redo = (_field_ok && _bar_redundant) ? (_opt_redundant ? 7 : 5) : (_opt_redundant ? 3 : 1);
										}
									 else if (!CplArray.Contains<int>(cpl_front_cell_locked(grf_dtaptr),_idx))
										{
										// A click that is not in cpl_front_cell_locked and allows
										// no growth still offers the move (5) or only the base
										// choice (1). A click in that list leaves new_field_redo
										// at 0.
										new_field_redo = (_field_ok && _bar_redundant) ? 5 : 1;
										}
									if (!act_field_has_group)
										{
										Main.delBits(ref new_field_redo,1);
										}
									field_msg = -1;
									if (InputBox("ATHENA", ref field_msg, new_field_redo) == DialogResult.OK)
										{
										can_redo = true;
										}
									}
								 else
									{
									if (_field_ok && _bar_redundant)
										{
										new_field_redo = _opt_redundant ? 7 : 5;
										}
									 else
										{
										new_field_redo = _opt_redundant ? 3 : 1;
										}
									if (!act_field_has_group)
										{
										Main.delBits(ref new_field_redo,1);
										}
									field_msg = -1;
									if (InputBox("ATHENA", ref field_msg, new_field_redo) == DialogResult.OK)
										{
										can_redo = true;
										}
									}
								}
							 else
								{
								// A click outside the growth area with an active field offers
								// moving it there when the moved field is valid and not redundant.
								// The value is 5 then, otherwise 1.
								if (_tmp_field_obj!=null)
									{
									_field_ok = cpl_front_field_chk(grf_dtaptr,_idx_hor,_idx_ver,act_field_hor,act_field_ver).Length == 0;
									_bar_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"FIELD",act_field_redir1,act_field_redir2,new Nullable<int>(_idx_hor),new Nullable<int>(_idx_ver),new Nullable<int>(),new Nullable<int>());
									new_field_redo = (_field_ok && _bar_redundant) ? 5 : 1;
									if (!act_field_has_group)
										{
										Main.delBits(ref new_field_redo,1);
										}
									field_msg = -1;
									if (InputBox("ATHENA", ref field_msg, new_field_redo) == DialogResult.OK)
										{
										can_redo = true;
										}
									}
								 else
									{
									// With no active field, nothing is asked: field_msg 0 creates
									// a new field at the click.
									can_redo = true;
									field_msg = 0;
									}
								}
							}
						}
					// field_msg 0 creates a new field at the click, 1 grows the active field in
					// the detected direction and 2 moves it. Any other value writes nothing.
					if (can_redo)
						{
						if (field_msg == 0)
							{
							// A new FIELD starts as 1 by 1 with the IS_SILL, IS_HEAD,
							// IS_EXTEND_FULL and IS_TRANSOM_CONT flags all set to 1. It then
							// becomes the active field.
							args = new object[4] {"FIELD",_idx_hor,_idx_ver,"HOR"};
							grf_dtaptr.lobjSet(args,1);
							args = new object[4] {"FIELD",_idx_hor,_idx_ver,"VER"};
							grf_dtaptr.lobjSet(args,1);
							args = new object[4] {"FIELD",_idx_hor,_idx_ver,"IS_SILL"};
							grf_dtaptr.lobjSet(args,1);
							args = new object[4] {"FIELD",_idx_hor,_idx_ver,"IS_HEAD"};
							grf_dtaptr.lobjSet(args,1);
							args = new object[4] {"FIELD",_idx_hor,_idx_ver,"IS_EXTEND_FULL"};
							grf_dtaptr.lobjSet(args,1);
							args = new object[4] {"FIELD",_idx_hor,_idx_ver,"IS_TRANSOM_CONT"};
							grf_dtaptr.lobjSet(args,1);
							act_field_idx = cpl_front_field_act(grf_dtaptr,field_class,_idx_hor,_idx_ver);
							args = new object[2] {"*FRONT*","ACT_FIELD"};
							Main.cfgSet(args, act_field_idx);
							ath_front_field_defaults();
							}
						 else if (field_msg == 1)
							{
							// Growth follows the precedence diag, prev, next, and only one
							// direction is applied; diag enlarges both HOR and VER by one.
							if (diag)
								{
								args = new object[4] {field_class,act_field_redir1,act_field_redir2,"HOR"};
								grf_dtaptr.lobjSet(args,act_field_hor + 1);
								args = new object[4] {field_class,act_field_redir1,act_field_redir2,"VER"};
								grf_dtaptr.lobjSet(args,act_field_ver + 1);
								}
							 else if (prev)
								{
								args = new object[4] {field_class,act_field_redir1,act_field_redir2,"HOR"};
								grf_dtaptr.lobjSet(args,act_field_hor + 1);
								}
							 else if (next)
								{
								args = new object[4] {field_class,act_field_redir1,act_field_redir2,"VER"};
								grf_dtaptr.lobjSet(args,act_field_ver + 1);
								}
							ath_front_field_defaults();
							}
						 else if (field_msg == 2)
							{
							// A move deletes the old entry and copies the saved field item to the
							// clicked position. It then makes the field at that position active.
							args = new object[3] {"FIELD",act_field_redir1,act_field_redir2};
							grf_dtaptr.lobjSet(args,null);
							DataKey field_key_obj;
							field_key_obj = new DataKey();
							field_key_obj.set(new object[3] {"FIELD",_idx_hor,_idx_ver});
							if (_tmp_field_obj!=null)
								{
								grf_dtaptr.set(field_key_obj,_tmp_field_obj);
								}
							act_field_idx = cpl_front_field_act(grf_dtaptr,field_class,_idx_hor,_idx_ver);
							args = new object[2] {"*FRONT*","ACT_FIELD"};
							Main.cfgSet(args, act_field_idx);
							ath_front_field_defaults();
							}
						}
					}
				 else if (field_class=="KNEWALL")
					{//KNEWALL
					// KNEWALL class. Moving and creating are allowed only in row 0. Clicks in
					// higher rows can only grow the active knee wall, and no knee wall may sit
					// directly under a HEADWALL cell.
					can_redo = false;
					field_msg = -1;
					prev = false;
					next = false;
					diag = false;
					field_idx = null;
					if ((act_field_redir1!=int.MaxValue) && (act_field_redir2!=int.MaxValue))
						{
						field_idx = new int[2] {act_field_redir1,act_field_redir2};
						}
					if (_tmp_field_obj!=null)
						{
						_new_cells = cpl_front_cell_own(grf_dtaptr,field_class,_idx_hor,_idx_ver,act_field_hor,act_field_ver);
						}
					 else
						{
						_new_cells = cpl_front_cell_own(grf_dtaptr,field_class,_idx_hor,_idx_ver,1,1);
						}
					can_place = true;
					// Unless the click is on a cell in cpl_front_cell_locked, every cell the knee
					// wall would cover is tested one row up against the HEADWALL cells; a hit
					// clears can_place.
					_cell_walls = cpl_front_elem_lst(grf_dtaptr,"HEADWALL");
					if (!CplArray.Contains<int>(cpl_front_cell_locked(grf_dtaptr),_idx))
						{
						for (int i_1=0; i_1<_new_cells.Length; i_1++)
							{
							idx = _new_cells[i_1];
							idx[1] = idx[1] + 1;
							if (CplArray.Contains<int>(_cell_walls,idx))
								{
								can_place = false;
								}
							}
						}
					if (!can_place)
						{
						// A blocked placement is still offered in row 0 when the cell right above
						// the click is free of head walls. Any other blocked click is refused with
						// a message.
						if (_idx_ver == 0 && !CplArray.Contains<int>(_cell_walls,new int[2] {_idx_hor,_idx_ver + 1}))
							{
							new_field_redo = 1;
							field_msg = -1;
							if (InputBox("ATHENA", ref field_msg, new_field_redo) == DialogResult.OK)
								{
								can_redo = true;
								}
							}
						 else
							{
							MessageBox.Show(Main.getMsg("ATH_FRONT_CS_005","Unzulässig"),"ATHENA",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
							}
						}
					 else if (!CplArray.Equals<int>(_idx,field_idx))
						{
						if (CplArray.Contains<int>(act_cells,_idx))
							{
							bool _is_locked = cpl_front_cell_islocked(grf_dtaptr,act_cells,cpl_front_cell_own(grf_dtaptr,field_class,_idx_hor,_idx_ver,act_field_hor,act_field_ver),ref _locked);
							// Knee walls move only along row 0. A click inside the active knee
							// wall but in a higher row does nothing.
							if (_idx_ver == 0 && !_is_locked)
								{
								string msg;
								msg = Main.getMsg("ATH_FRONT_151","Bruestung schieben");
								DialogResult answer;
								answer = MessageBox.Show(msg,"ATHENA",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
								if (answer==DialogResult.Yes)
									{
									args = new object[3] {field_class,act_field_redir1,act_field_redir2};
									grf_dtaptr.lobjSet(args,null);
									DataKey field_key_obj;
									field_key_obj = new DataKey();
									field_key_obj.set(new object[3] {field_class,_idx_hor,_idx_ver});
									if (_tmp_field_obj!=null)
										{
										grf_dtaptr.set(field_key_obj,_tmp_field_obj);
										}
									act_field_idx = cpl_front_field_act(grf_dtaptr,field_class,_idx_hor,_idx_ver);
									args = new object[2] {"*FRONT*","ACT_FIELD"};
									Main.cfgSet(args, act_field_idx);
									ath_front_field_defaults();
									}
								}
							}
						 else if (CplArray.Contains<int>(cpl_front_cell_locked(grf_dtaptr),_idx))
							{
							_idx = cpl_front_cell_base(grf_dtaptr,field_class,_idx_hor,_idx_ver);
							if (_idx.Length > 0)
								{
								_idx_hor = _idx[0];
								_idx_ver = _idx[1];
								act_field_idx = cpl_front_field_act(grf_dtaptr,field_class,_idx_hor,_idx_ver);
								args = new object[2] {"*FRONT*","ACT_FIELD"};
								Main.cfgSet(args, act_field_idx);
								ath_front_field_defaults();
								}
							}
						 else if (cpl_front_cell_islocked(grf_dtaptr,act_cells,_cell,ref _locked))
							{
							// Same prev/next/diag detection as for FIELD, with redundancy checked
							// for the KNEWALL class.
							_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor + 1,act_field_ver + 1);
							_dest_clip = CplArray.SetDiff<int>(_dest,act_cells);
							_hor_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor + 1,act_field_ver);
							_hor_dest_clip = CplArray.SetDiff<int>(_hor_dest,act_cells);
							if (_hor_dest_clip.Length > 0 && CplArray.Contains<int>(_hor_dest_clip,new int[2] {_idx_hor,_idx_ver}))
								{
								prev = CplArray.SetSect<int>(_hor_dest_clip,_locked).Length == 0;
								if (CplArray.SetSect<int>(_hor_dest_clip,cpl_front_cell_locked(grf_dtaptr)).Length > 0)
									{
									prev = false;
									}
								}
							_ver_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor,act_field_ver + 1);
							_ver_dest_clip = CplArray.SetDiff<int>(_ver_dest,act_cells);
							if (_ver_dest_clip.Length > 0 && CplArray.Contains<int>(_ver_dest_clip,new int[2] {_idx_hor,_idx_ver}))
								{
								next = CplArray.SetSect<int>(_ver_dest_clip,_locked).Length == 0;
								if (CplArray.SetSect<int>(_ver_dest_clip,cpl_front_cell_locked(grf_dtaptr)).Length > 0)
									{
									next = false;
									}
								}
							if (_idx_hor == act_field_redir1 + act_field_hor && _idx_ver == act_field_redir2 + act_field_ver)
								{
								diag = CplArray.SetSect<int>(_dest_clip,_locked).Length == 0;
								}
							_opt_redundant = false;
							if (diag)
								{
								_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"KNEWALL",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor + 1),new Nullable<int>(act_field_ver + 1));
								}
							 else if (next)
								{
								_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"KNEWALL",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor),new Nullable<int>(act_field_ver + 1));
								}
							 else if (prev)
								{
								_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"KNEWALL",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor + 1),new Nullable<int>(act_field_ver));
								}
							// _opt_own checks the clicked position as it stands with no span
							// given; it decides whether the base option is offered.
							_opt_own = cpl_front_chk_bar_redundant(grf_dtaptr,field_class,_idx_hor,_idx_ver,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(),new Nullable<int>());
							if (prev || next || diag)
								{
								// Growth values combine a redundant growth (2) with the
								// own-position option (1). For example, both give 3, growth alone
								// gives 2 and neither gives -1.
								new_field_redo = _opt_redundant ? (_opt_own ? 3 : 2) : (_opt_own ? 1 : -1);
								field_msg = -1;
								if (InputBox("ATHENA", ref field_msg, new_field_redo) == DialogResult.OK)
									{
									can_redo = true;
									}
								}
							 else if (_idx_ver == 0 && _opt_own)
								{
								field_msg = -1;
								if (InputBox("ATHENA", ref field_msg, 1) == DialogResult.OK)
									{
									can_redo = true;
									}
								}
							}
						 else if (_idx_ver == 0)
							{
							// A free click in row 0 is checked with cpl_front_knewall_chk for the
							// current span placed there, and for redundancy both at the click and
							// at the active position.
							_field_ok = cpl_front_knewall_chk(grf_dtaptr,_idx_hor,_idx_ver,act_field_hor,act_field_ver).Length == 0;
							_bar_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"KNEWALL",act_field_redir1,act_field_redir2,new Nullable<int>(_idx_hor),new Nullable<int>(_idx_ver),new Nullable<int>(),new Nullable<int>());
							_opt_own = cpl_front_chk_bar_redundant(grf_dtaptr,field_class,_idx_hor,_idx_ver,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(),new Nullable<int>());
							_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor + 1,act_field_ver);
							_dest_clip = CplArray.SetDiff<int>(_dest,act_cells);
							// Only the one-column-wider span counts here. The click must be in its
							// added cells in row 0 for growth to be offered.
							if (_dest_clip.Length > 0 && CplArray.Contains<int>(_dest_clip,new int[2] {_idx_hor,0}))
								{
								_cells_locked = cpl_front_cell_locked(grf_dtaptr);
								_hor_locked = false;
								_ver_locked = false;
								_hor_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor + 1,act_field_ver);
								_hor_dest_clip = CplArray.SetDiff<int>(_hor_dest,act_cells);
								for (int i_1=0; i_1<_hor_dest_clip.Length; i_1++)
									{
									if (CplArray.Contains<int>(_cells_locked,_hor_dest_clip[i_1]))
										{
										_hor_locked = true;
										break;
										}
									}
								if (_hor_dest_clip.Length > 0 && CplArray.Contains<int>(_hor_dest_clip,new int[2] {_idx_hor,_idx_ver}) && !_hor_locked)
									{
									prev = true;
									}
								_ver_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor,act_field_ver + 1);
								_ver_dest_clip = CplArray.SetDiff<int>(_ver_dest,act_cells);
								for (int i_1=0; i_1<_ver_dest_clip.Length; i_1++)
									{
									if (CplArray.Contains<int>(_cells_locked,_ver_dest_clip[i_1]))
										{
										_ver_locked = true;
										break;
										}
									}
								if (_ver_dest_clip.Length > 0 && CplArray.Contains<int>(_ver_dest_clip,new int[2] {_idx_hor,_idx_ver}) && !_ver_locked)
									{
									next = true;
									}
								if (_idx_hor == act_field_redir1 + act_field_hor && _idx_ver == act_field_redir2 + act_field_ver)
									{
									diag = CplArray.SetSect<int>(_dest_clip,_cells_locked).Length == 0;
									}
								_opt_redundant = false;
								// Growth redundancy is tested only when the added column has no
								// cells in _locked.
								if (CplArray.SetSect<int>(_dest_clip,_locked).Length == 0)
									{
									_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"KNEWALL",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor + 1),new Nullable<int>(act_field_ver));
									}
								if (_field_ok && _bar_redundant)
									{
									// The values run from 7 down to -1: 4 for a valid move, 2 for
									// a redundant growth and 1 for the own-position option. For
									// example, a valid move without the other two gives 4.
									new_field_redo = _opt_redundant ? (_opt_own ? 7 : 6) : (_opt_own ? 5 : 4);
									}
								 else
									{
									new_field_redo = _opt_redundant ? (_opt_own ? 3 : 2) : (_opt_own ? 1 : -1);
									}
								field_msg = -1;
								if (InputBox("ATHENA", ref field_msg, new_field_redo) == DialogResult.OK)
									{
									can_redo = true;
									}
								}
							 else
								{
								if (_tmp_field_obj!=null)
									{
									// A row-0 click outside the growth span with an active knee
									// wall offers moving (5) or only the base option (1). Without
									// an active knee wall, a new one is created directly.
									new_field_redo = (_field_ok && _bar_redundant) ? 5 : 1;
									field_msg = -1;
									if (InputBox("ATHENA", ref field_msg, new_field_redo) == DialogResult.OK)
										{
										can_redo = true;
										}
									}
								 else
									{
									can_redo = true;
									field_msg = 0;
									}
								}
							}
						 else if (_idx_ver > 0)
							{
							// Clicks above row 0 can only extend the active knee wall, and only
							// when the click lies in the one-larger span. Any other such click is
							// refused.
							_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor + 1,act_field_ver + 1);
							_dest_clip = CplArray.SetDiff<int>(_dest,act_cells);
							if (_dest_clip.Length > 0 && CplArray.Contains<int>(_dest_clip,new int[2] {_idx_hor,_idx_ver}))
								{
								act_field_idx = int.MaxValue;
								args = new object[2] {"*FRONT*","ACT_FIELD"};
								if (Main.cfgGet(args, ref act_field_idx))
									{
									// The extended span reaches from the knee wall's position to
									// the click. For example, LEFT 1, SILL 0 and a click at (3,2)
									// give 3 columns by 3 rows. Each of those cells is checked
									// against the head walls above it.
									_new_cells = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,_idx_hor - act_field_redir1 + 1,_idx_ver - act_field_redir2 + 1);
									can_place = true;
									_cell_walls = cpl_front_elem_lst(grf_dtaptr,"HEADWALL");
									for (int i_1=0; i_1<_new_cells.Length; i_1++)
										{
										idx = _new_cells[i_1];
										idx[1] = idx[1] + 1;
										if (CplArray.Contains<int>(_cell_walls,idx))
											{
											can_place = false;
											}
										}
									if (!can_place)
										{
										MessageBox.Show(Main.getMsg("ATH_FRONT_CS_005","Unzulässig"),"ATHENA",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
										}
									 else
										{
										_cells_locked = cpl_front_cell_locked(grf_dtaptr);
										_hor_locked = false;
										_ver_locked = false;
										_hor_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor + 1,act_field_ver);
										_hor_dest_clip = CplArray.SetDiff<int>(_hor_dest,act_cells);
										for (int i_1=0; i_1<_hor_dest_clip.Length; i_1++)
											{
											if (CplArray.Contains<int>(_cells_locked,_hor_dest_clip[i_1]))
												{
												_hor_locked = true;
												break;
												}
											}
										if (_hor_dest_clip.Length > 0 && CplArray.Contains<int>(_hor_dest_clip,new int[2] {_idx_hor,_idx_ver}) && !_hor_locked)
											{
											prev = true;
											}
										_ver_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor,act_field_ver + 1);
										_ver_dest_clip = CplArray.SetDiff<int>(_ver_dest,act_cells);
										for (int i_1=0; i_1<_ver_dest_clip.Length; i_1++)
											{
											if (CplArray.Contains<int>(_cells_locked,_ver_dest_clip[i_1]))
												{
												_ver_locked = true;
												break;
												}
											}
										if (_ver_dest_clip.Length > 0 && CplArray.Contains<int>(_ver_dest_clip,new int[2] {_idx_hor,_idx_ver}) && !_ver_locked)
											{
											next = true;
											}
										if (_idx_hor == act_field_redir1 + act_field_hor && _idx_ver == act_field_redir2 + act_field_ver)
											{
											diag = CplArray.SetSect<int>(_dest_clip,_cells_locked).Length == 0;
											}
										_opt_redundant = false;
										if (diag)
											{
											_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"KNEWALL",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor + 1),new Nullable<int>(act_field_ver + 1));
											}
										 else if (next)
											{
											_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"KNEWALL",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor),new Nullable<int>(act_field_ver + 1));
											}
										 else if (prev)
											{
											_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"KNEWALL",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor + 1),new Nullable<int>(act_field_ver));
											}
										if (prev || next || diag)
											{
											mullions_nbr = 0;
											transoms_nbr = 0;
											grf_dtaptr.lobjGet(new object[3] {"MULLION","INT","NBR"}, ref mullions_nbr);
											grf_dtaptr.lobjGet(new object[3] {"TRANSOM","INT","NBR"}, ref transoms_nbr);
											// Growth may not pass the grid's edge. Widening fails
											// when HOR already equals MULLION INT NBR, heightening
											// fails when VER equals TRANSOM INT NBR, and diag
											// needs both limits clear. For example, with 4
											// mullions and HOR 4, prev growth is refused.
											bool end_ok = (act_field_hor != mullions_nbr || !prev) && (act_field_ver != transoms_nbr || !next) && (!diag || (act_field_hor != mullions_nbr && act_field_ver != transoms_nbr));
											if (!end_ok)
												{
												can_place = false;
												}
											if (!can_place)
												{
												MessageBox.Show(Main.getMsg("ATH_FRONT_CS_005","Unzulässig"),"ATHENA",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
												}
											 else if (_opt_redundant)
												{
												field_msg = -1;
												if (InputBox("ATHENA", ref field_msg, 2) == DialogResult.OK)
													{
													can_redo = true;
													}
												}
											}
										 else
											{
											MessageBox.Show(Main.getMsg("ATH_FRONT_CS_005","Unzulässig"),"ATHENA",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
											}
										}
									}
								}
							 else
								{
								MessageBox.Show(Main.getMsg("ATH_FRONT_CS_005","Unzulässig"),"ATHENA",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
								}
							}
						}
					if (can_redo)
						{
						if (field_msg == 0)
							{
							// A new knee wall gets only HOR and VER set to 1; no flags are written
							// for this class.
							args = new object[4] {"KNEWALL",_idx_hor,_idx_ver,"HOR"};
							grf_dtaptr.lobjSet(args,1);
							args = new object[4] {"KNEWALL",_idx_hor,_idx_ver,"VER"};
							grf_dtaptr.lobjSet(args,1);
							act_field_idx = cpl_front_field_act(grf_dtaptr,field_class,_idx_hor,_idx_ver);
							args = new object[2] {"*FRONT*","ACT_FIELD"};
							Main.cfgSet(args, act_field_idx);
							ath_front_field_defaults();
							}
						 else if (field_msg == 1)
							{
							if (diag)
								{
								args = new object[4] {field_class,act_field_redir1,act_field_redir2,"HOR"};
								grf_dtaptr.lobjSet(args,act_field_hor + 1);
								args = new object[4] {field_class,act_field_redir1,act_field_redir2,"VER"};
								grf_dtaptr.lobjSet(args,act_field_ver + 1);
								}
							 else if (prev)
								{
								args = new object[4] {field_class,act_field_redir1,act_field_redir2,"HOR"};
								grf_dtaptr.lobjSet(args,act_field_hor + 1);
								}
							 else if (next)
								{
								args = new object[4] {field_class,act_field_redir1,act_field_redir2,"VER"};
								grf_dtaptr.lobjSet(args,act_field_ver + 1);
								}
							ath_front_field_defaults();
							}
						 else if (field_msg == 2)
							{
							args = new object[3] {"KNEWALL",act_field_redir1,act_field_redir2};
							grf_dtaptr.lobjSet(args,null);
							DataKey field_key_obj;
							field_key_obj = new DataKey();
							field_key_obj.set(new object[3] {"KNEWALL",_idx_hor,_idx_ver});
							if (_tmp_field_obj!=null)
								{
								grf_dtaptr.set(field_key_obj,_tmp_field_obj);
								}
							act_field_idx = cpl_front_field_act(grf_dtaptr,field_class,_idx_hor,_idx_ver);
							args = new object[2] {"*FRONT*","ACT_FIELD"};
							Main.cfgSet(args, act_field_idx);
							ath_front_field_defaults();
							}
						}
					}
				 else if (field_class=="HEADWALL")
					{//HEADWALL
					can_redo = false;
					field_msg = -1;
					prev = false;
					next = false;
					diag = false;
					// HEADWALL class. Head walls are stored with second index 0, but on the image
					// they sit in row TRANSOM INT NBR. The click row is therefore compared with
					// transoms_nbr, and new or moved head walls are written at row 0.
					transoms_nbr = 0;
					args = new object[3] {"TRANSOM","INT","NBR"};
					grf_dtaptr.lobjGet(args, ref transoms_nbr);
					field_idx = null;
					if ((act_field_redir1!=int.MaxValue) && (act_field_redir2!=int.MaxValue))
						{
						// The active head wall's image position uses transoms_nbr as its row, so a
						// click on its own cell matches even though SILL is stored as 0.
						field_idx = new int[2] {act_field_redir1,transoms_nbr};
						}
					if (_tmp_field_obj!=null)
						{
						_new_cells = cpl_front_cell_own(grf_dtaptr,field_class,_idx_hor,_idx_ver,act_field_hor,act_field_ver);
						}
					 else
						{
						_new_cells = cpl_front_cell_own(grf_dtaptr,field_class,_idx_hor,_idx_ver,1,1);
						}
					can_place = true;
					// Mirrors the knee-wall test: each cell the head wall would cover is tested
					// one row down against the KNEWALL cells.
					_cell_walls = cpl_front_elem_lst(grf_dtaptr,"KNEWALL");
					if (!CplArray.Contains<int>(cpl_front_cell_locked(grf_dtaptr),_idx))
						{
						for (int i_1=0; i_1<_new_cells.Length; i_1++)
							{
							idx = _new_cells[i_1];
							idx[1] = idx[1] - 1;
							if (CplArray.Contains<int>(_cell_walls,idx))
								{
								can_place = false;
								}
							}
						}
					if (!can_place)
						{
						// A blocked placement is still offered in the top row when the cell right
						// below the click is free of knee walls.
						if (_idx_ver == transoms_nbr && !CplArray.Contains<int>(_cell_walls,new int[2] {_idx_hor,_idx_ver - 1}))
							{
							new_field_redo = 1;
							field_msg = -1;
							if (InputBox("ATHENA", ref field_msg, new_field_redo) == DialogResult.OK)
								{
								can_redo = true;
								}
							}
						 else
							{
							MessageBox.Show(Main.getMsg("ATH_FRONT_CS_005","Unzulässig"),"ATHENA",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
							}
						}
					 else if (!CplArray.Equals<int>(_idx,field_idx))
						{
						if (CplArray.Contains<int>(act_cells,_idx))
							{
							bool _is_locked = cpl_front_cell_islocked(grf_dtaptr,act_cells,cpl_front_cell_own(grf_dtaptr,field_class,_idx_hor,_idx_ver,act_field_hor,act_field_ver),ref _locked);
							// Head walls move only along the top row. The new key uses row 0,
							// whatever row the click had.
							if (transoms_nbr == _idx_ver && !_is_locked)
								{
								string msg;
								msg = Main.getMsg("ATH_FRONT_153","Mauerwerk schieben");
								DialogResult answer;
								answer = MessageBox.Show(msg,"ATHENA",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
								if (answer==DialogResult.Yes)
									{
									args = new object[3] {field_class,act_field_redir1,act_field_redir2};
									grf_dtaptr.lobjSet(args,null);
									DataKey field_key_obj;
									field_key_obj = new DataKey();
									field_key_obj.set(new object[3] {field_class,_idx_hor,0});
									if (_tmp_field_obj!=null)
										{
										grf_dtaptr.set(field_key_obj,_tmp_field_obj);
										}
									act_field_idx = cpl_front_field_act(grf_dtaptr,field_class,_idx_hor,0);
									args = new object[2] {"*FRONT*","ACT_FIELD"};
									Main.cfgSet(args, act_field_idx);
									ath_front_field_defaults();
									}
								}
							}
						 else if (CplArray.Contains<int>(cpl_front_cell_locked(grf_dtaptr),_idx))
							{
							_idx = cpl_front_cell_base(grf_dtaptr,field_class,_idx_hor,_idx_ver);
							if (_idx.Length > 0)
								{
								_idx_hor = _idx[0];
								_idx_ver = _idx[1];
								act_field_idx = cpl_front_field_act(grf_dtaptr,field_class,_idx_hor,_idx_ver);
								args = new object[2] {"*FRONT*","ACT_FIELD"};
								Main.cfgSet(args, act_field_idx);
								ath_front_field_defaults();
								}
							}
						 else if (transoms_nbr == _idx_ver && cpl_front_cell_islocked(grf_dtaptr,act_cells,_cell,ref _locked))
							{
							_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor + 1,act_field_ver + 1);
							_dest_clip = CplArray.SetDiff<int>(_dest,act_cells);
							_hor_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor + 1,act_field_ver);
							_hor_dest_clip = CplArray.SetDiff<int>(_hor_dest,act_cells);
							if (_hor_dest_clip.Length > 0 && CplArray.Contains<int>(_hor_dest_clip,new int[2] {_idx_hor,_idx_ver}))
								{
								prev = CplArray.SetSect<int>(_hor_dest_clip,_locked).Length == 0;
								if (CplArray.SetSect<int>(_hor_dest_clip,cpl_front_cell_locked(grf_dtaptr)).Length > 0)
									{
									prev = false;
									}
								}
							_ver_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor,act_field_ver + 1);
							_ver_dest_clip = CplArray.SetDiff<int>(_ver_dest,act_cells);
							if (_ver_dest_clip.Length > 0 && CplArray.Contains<int>(_ver_dest_clip,new int[2] {_idx_hor,_idx_ver}))
								{
								next = CplArray.SetSect<int>(_ver_dest_clip,_locked).Length == 0;
								if (CplArray.SetSect<int>(_ver_dest_clip,cpl_front_cell_locked(grf_dtaptr)).Length > 0)
									{
									next = false;
									}
								}
							if (_idx_hor == act_field_redir1 + act_field_hor && _idx_ver == act_field_redir2 + act_field_ver)
								{
								diag = CplArray.SetSect<int>(_dest_clip,_locked).Length == 0;
								}
							_opt_redundant = false;
							if (diag)
								{
								_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"HEADWALL",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor + 1),new Nullable<int>(act_field_ver + 1));
								}
							 else if (next)
								{
								_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"HEADWALL",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor),new Nullable<int>(act_field_ver + 1));
								}
							 else if (prev)
								{
								_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"HEADWALL",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor + 1),new Nullable<int>(act_field_ver));
								}
							_opt_own = cpl_front_chk_bar_redundant(grf_dtaptr,field_class,_idx_hor,_idx_ver,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(),new Nullable<int>());
							if (prev || next || diag)
								{
								new_field_redo = _opt_redundant ? (_opt_own ? 3 : 2) : (_opt_own ? 1 : -1);
								field_msg = -1;
								if (InputBox("ATHENA", ref field_msg, new_field_redo) == DialogResult.OK)
									{
									can_redo = true;
									}
								}
							 else if (transoms_nbr == _idx_ver && _opt_own)
								{
								field_msg = -1;
								if (InputBox("ATHENA", ref field_msg, 1) == DialogResult.OK)
									{
									can_redo = true;
									}
								}
							}
						 else if (transoms_nbr == _idx_ver)
							{
							// cpl_front_headwall_chk and the move redundancy test both use row 0,
							// the stored row, rather than the clicked image row.
							_field_ok = cpl_front_headwall_chk(grf_dtaptr,_idx_hor,0,act_field_hor,act_field_ver).Length == 0;
							_bar_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,new Nullable<int>(_idx_hor),new Nullable<int>(0),new Nullable<int>(),new Nullable<int>());
							_opt_own = cpl_front_chk_bar_redundant(grf_dtaptr,field_class,_idx_hor,_idx_ver,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(),new Nullable<int>());
							_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor + 1,act_field_ver);
							_dest_clip = CplArray.SetDiff<int>(_dest,act_cells);
							_opt_redundant = false;
							if (_dest_clip.Length > 0 && CplArray.Contains<int>(_dest_clip,new int[2] {_idx_hor,_idx_ver}))
								{
								_cells_locked = cpl_front_cell_locked(grf_dtaptr);
								_hor_locked = false;
								_ver_locked = false;
								_hor_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor + 1,act_field_ver);
								_hor_dest_clip = CplArray.SetDiff<int>(_hor_dest,act_cells);
								for (int i_1=0; i_1<_hor_dest_clip.Length; i_1++)
									{
									if (CplArray.Contains<int>(_cells_locked,_hor_dest_clip[i_1]))
										{
										_hor_locked = true;
										break;
										}
									}
								if (_hor_dest_clip.Length > 0 && CplArray.Contains<int>(_hor_dest_clip,new int[2] {_idx_hor,_idx_ver}) && !_hor_locked)
									{
									prev = true;
									}
								_ver_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor,act_field_ver + 1);
								_ver_dest_clip = CplArray.SetDiff<int>(_ver_dest,act_cells);
								for (int i_1=0; i_1<_ver_dest_clip.Length; i_1++)
									{
									if (CplArray.Contains<int>(_cells_locked,_ver_dest_clip[i_1]))
										{
										_ver_locked = true;
										break;
										}
									}
								if (_ver_dest_clip.Length > 0 && CplArray.Contains<int>(_ver_dest_clip,new int[2] {_idx_hor,_idx_ver}) && !_ver_locked)
									{
									next = true;
									}
								if (_idx_hor == act_field_redir1 + act_field_hor && _idx_ver == act_field_redir2 + act_field_ver)
									{
									diag = CplArray.SetSect<int>(_dest_clip,_cells_locked).Length == 0;
									}
								if (CplArray.SetSect<int>(_dest_clip,_locked).Length == 0)
									{
									_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor + 1),new Nullable<int>(act_field_ver));
									}
								if (_field_ok && _bar_redundant)
									{
									new_field_redo = _opt_redundant ? (_opt_own ? 7 : 6) : (_opt_own ? 5 : 4);
									}
								 else
									{
									new_field_redo = _opt_redundant ? (_opt_own ? 3 : 2) : (_opt_own ? 1 : -1);
									}
								field_msg = -1;
								if (InputBox("ATHENA", ref field_msg, new_field_redo) == DialogResult.OK)
									{
									can_redo = true;
									}
								}
							 else
								{
								if (_tmp_field_obj!=null)
									{
									// Here the base option also depends on _opt_own. For example,
									// a valid move with _opt_own false gives 4, and an invalid
									// move without it gives -1.
									new_field_redo = (_field_ok && _bar_redundant) ? (_opt_own ? 5 : 4) : (_opt_own ? 1 : -1);
									field_msg = -1;
									if (InputBox("ATHENA", ref field_msg, new_field_redo) == DialogResult.OK)
										{
										can_redo = true;
										}
									}
								 else
									{
									can_redo = true;
									field_msg = 0;
									}
								}
							}
						 else if (transoms_nbr > _idx_ver)
							{
							// Clicks below the top row can only extend the active head wall
							// downward, and only inside the one-larger span.
							_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor + 1,act_field_ver + 1);
							_dest_clip = CplArray.SetDiff<int>(_dest,act_cells);
							if (_dest_clip.Length > 0 && CplArray.Contains<int>(_dest_clip,new int[2] {_idx_hor,_idx_ver}))
								{
								act_field_idx = int.MaxValue;
								args = new object[2] {"*FRONT*","ACT_FIELD"};
								if (Main.cfgGet(args, ref act_field_idx))
									{
									int transoms_cnt = 0;
									mullions_nbr = 0;
									grf_dtaptr.lobjGet(new object[3] {"MULLION","INT","NBR"}, ref mullions_nbr);
									grf_dtaptr.lobjGet(new object[3] {"TRANSOM","INT","NBR"}, ref transoms_cnt);
									// The height counts from the clicked row up to the top row.
									// For example, with TRANSOM INT NBR 3 and a click in row 1,
									// the span is 3 - 1 + 1 = 3 rows.
									_new_cells = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,_idx_hor - act_field_redir1 + 1,transoms_cnt - _idx_ver + 1);
									can_place = true;
									_cell_walls = cpl_front_elem_lst(grf_dtaptr,"KNEWALL");
									for (int i_1=0; i_1<_new_cells.Length; i_1++)
										{
										idx = _new_cells[i_1];
										idx[1] = idx[1] - 1;
										if (CplArray.Contains<int>(_cell_walls,idx))
											{
											can_place = false;
											}
										}
									if (!can_place)
										{
										MessageBox.Show(Main.getMsg("ATH_FRONT_CS_005","Unzulässig"),"ATHENA",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
										}
									 else
										{
										_cells_locked = cpl_front_cell_locked(grf_dtaptr);
										_hor_locked = false;
										_ver_locked = false;
										_hor_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor + 1,act_field_ver);
										_hor_dest_clip = CplArray.SetDiff<int>(_hor_dest,act_cells);
										for (int i_1=0; i_1<_hor_dest_clip.Length; i_1++)
											{
											if (CplArray.Contains<int>(_cells_locked,_hor_dest_clip[i_1]))
												{
												_hor_locked = true;
												break;
												}
											}
										if (_hor_dest_clip.Length > 0 && CplArray.Contains<int>(_hor_dest_clip,new int[2] {_idx_hor,_idx_ver}) && !_hor_locked)
											{
											prev = true;
											}
										_ver_dest = cpl_front_cell_own(grf_dtaptr,field_class,act_field_redir1,act_field_redir2,act_field_hor,act_field_ver + 1);
										_ver_dest_clip = CplArray.SetDiff<int>(_ver_dest,act_cells);
										for (int i_1=0; i_1<_ver_dest_clip.Length; i_1++)
											{
											if (CplArray.Contains<int>(_cells_locked,_ver_dest_clip[i_1]))
												{
												_ver_locked = true;
												break;
												}
											}
										if (_ver_dest_clip.Length > 0 && CplArray.Contains<int>(_ver_dest_clip,new int[2] {_idx_hor,_idx_ver}) && !_ver_locked)
											{
											next = true;
											}
										// The diagonal corner is matched in stored coordinates.
										// The image row is converted with transoms_cnt - _idx_ver
										// before it is compared with SILL + VER.
										if (_idx_hor == act_field_redir1 + act_field_hor && transoms_cnt - _idx_ver == act_field_redir2 + act_field_ver)
											{
											diag = CplArray.SetSect<int>(_dest_clip,_cells_locked).Length == 0;
											}
										_opt_redundant = false;
										if (diag)
											{
											_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"HEADWALL",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor + 1),new Nullable<int>(act_field_ver + 1));
											}
										 else if (next)
											{
											_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"HEADWALL",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor),new Nullable<int>(act_field_ver + 1));
											}
										 else if (prev)
											{
											_opt_redundant = cpl_front_chk_bar_redundant(grf_dtaptr,"HEADWALL",act_field_redir1,act_field_redir2,new Nullable<int>(),new Nullable<int>(),new Nullable<int>(act_field_hor + 1),new Nullable<int>(act_field_ver));
											}
										if (prev || next || diag)
											{
											bool end_ok = (act_field_hor != mullions_nbr || !prev) && (act_field_ver != transoms_cnt || !next) && (!diag || (act_field_hor != mullions_nbr && act_field_ver != transoms_cnt));
											if (!end_ok)
												{
												can_place = false;
												}
											if (!can_place)
												{
												MessageBox.Show(Main.getMsg("ATH_FRONT_CS_005","Unzulässig"),"ATHENA",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
												}
											 else if (_opt_redundant)
												{
												field_msg = -1;
												if (InputBox("ATHENA", ref field_msg, 2) == DialogResult.OK)
													{
													can_redo = true;
													}
												}
											}
										 else
											{
											MessageBox.Show(Main.getMsg("ATH_FRONT_CS_005","Unzulässig"),"ATHENA",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
											}
										}
									}
								}
							 else
								{
								MessageBox.Show(Main.getMsg("ATH_FRONT_CS_005","Unzulässig"),"ATHENA",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
								}
							}
						}
					if (can_redo)
						{
						if (field_msg == 0)
							{
							// A new head wall is written at row 0 with HOR and VER 1, and then
							// made active.
							args = new object[4] {field_class,_idx_hor,0,"HOR"};
							grf_dtaptr.lobjSet(args,1);
							args = new object[4] {field_class,_idx_hor,0,"VER"};
							grf_dtaptr.lobjSet(args,1);
							act_field_idx = cpl_front_field_act(grf_dtaptr,field_class,_idx_hor,0);
							args = new object[2] {"*FRONT*","ACT_FIELD"};
							Main.cfgSet(args, act_field_idx);
							ath_front_field_defaults();
							}
						 else if (field_msg == 1)
							{
							if (diag)
								{
								args = new object[4] {field_class,act_field_redir1,act_field_redir2,"HOR"};
								grf_dtaptr.lobjSet(args,act_field_hor + 1);
								args = new object[4] {field_class,act_field_redir1,act_field_redir2,"VER"};
								grf_dtaptr.lobjSet(args,act_field_ver + 1);
								}
							 else if (prev)
								{
								args = new object[4] {field_class,act_field_redir1,act_field_redir2,"HOR"};
								grf_dtaptr.lobjSet(args,act_field_hor + 1);
								}
							 else if (next)
								{
								args = new object[4] {field_class,act_field_redir1,act_field_redir2,"VER"};
								grf_dtaptr.lobjSet(args,act_field_ver + 1);
								}
							ath_front_field_defaults();
							}
						 else if (field_msg == 2)
							{
							args = new object[3] {"HEADWALL",act_field_redir1,act_field_redir2};
							grf_dtaptr.lobjSet(args,null);
							DataKey field_key_obj;
							field_key_obj = new DataKey();
							// A moved head wall is also keyed at row 0, whatever row the click
							// had.
							field_key_obj.set(new object[3] {"HEADWALL",_idx_hor,0});
							if (_tmp_field_obj!=null)
								{
								grf_dtaptr.set(field_key_obj,_tmp_field_obj);
								}
							act_field_idx = cpl_front_field_act(grf_dtaptr,field_class,_idx_hor,0);
							args = new object[2] {"*FRONT*","ACT_FIELD"};
							Main.cfgSet(args, act_field_idx);
							ath_front_field_defaults();
							}
						}
					}
				}
			// Focus returns to the preview after every click, whether or not anything changed.
			displayImage1.Focus();
			}
		// Closes the FRONT pointer for every key that gets past the initial guard, after any
		// refresh calls made while it was still open.
		DtaFilePointer.close(ref grf_dtaptr);
	}


}


}
