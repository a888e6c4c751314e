/*
 * Checks and applies typed-in values for a front held in a DtaFilePointer tree: rough size and
 * arch, gaps, receptors, mullions and transoms. cpl_front_pick_input and cpl_front_pick_dist
 * reject bad numbers with a message box, then call a check routine before anything is kept.
 * cpl_front_chk_input writes the value tentatively, rebuilds the outline, runs the tangent and sub
 * checks, and then puts the checked entry back, so the caller must write the accepted value
 * itself. Subtree snapshots taken before edits are written back when a check fails. After a
 * successful write, transom recalculation runs before mullion recalculation.
 */
using System;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
	public partial class FrontDlg:CplForm
	{
		/// <summary>
		/// Returns true when the value is accepted or nothing changes, and false after a rejection.
		/// ROUGH values are clamped before checking, so the stored value can be smaller than the
		/// one typed in.
		/// </summary>
		public static bool cpl_front_pick_input(DtaFilePointer obj,string[] key,double val)
		{
			if(obj == null) return false;
			double old = 0;
			// This early exit compares the stored value with the unclamped input, and applies only
			// when a value is already stored.
			if(obj.lobjGet(key,ref old) && old == val) return true;
			string text;
			if(val < 0)
			{
				text = Main.getMsg("CPL024","Wert darf nicht negativ sein");
				System.Windows.Forms.MessageBox.Show(text,"NORSADEX",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			// A zero is refused only for the four rough dimensions; gaps, insets and ARCH may be
			// zero.
			if(val == 0 && key.Length == 2 && key[0] == "ROUGH" && (key[1] == "WIDTH" || key[1] == "HEIGHT" || key[1] == "LEFT" || key[1] == "RIGHT"))
			{
				text = Main.getMsg("CPL023","Wert darf nicht Null sein");
				System.Windows.Forms.MessageBox.Show(text,"NORSADEX",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			DataItem old_del = null;
			if(key.Length == 2 && key[0] == "ROUGH" && (key[1] == "LEFT" || key[1] == "RIGHT"))
			{
				double max_val = 0;
				// A side height is capped at the rough height, e.g. LEFT 2500 with HEIGHT 2000
				// becomes 2000. If no HEIGHT is stored, no cap applies.
				if(obj.lobjGet(new object[]{"ROUGH","HEIGHT"},ref max_val) && val > max_val) val = max_val;
			}
			else if(key.Length == 2 && key[0] == "ROUGH" && key[1] == "ARCH")
			{
				double height = 0,width = 0,left = 0,right = 0,arch = 0;
				obj.lobjGet(new object[]{"ROUGH","HEIGHT"},ref height);
				obj.lobjGet(new object[]{"ROUGH","WIDTH"},ref width);
				// A missing side height counts as the full height, and a larger one is capped to
				// it. This is only for the calculation; the stored values stay unchanged.
				if(!obj.lobjGet(new object[]{"ROUGH","LEFT"},ref left)) left = height;
				else if(left > height) left = height;
				if(!obj.lobjGet(new object[]{"ROUGH","RIGHT"},ref right)) right = height;
				else if(right > height) right = height;
				obj.lobjGet(new object[]{"ROUGH","ARCH"},ref arch);

				bool prio_left = false;
				bool is_left = false;
				bool is_right = false;
				// prio_left is set when exactly one side reaches the full height, which makes the
				// arch one-sided. equal covers the symmetric case.
				if(left == height && right != height) is_right = true;
				if(right == height && left != height) is_left = true;
				if(is_left || is_right) prio_left = true;
				bool equal = right == left;
				// If the sides differ and neither reaches the full height, max_arch stays 0, so
				// any positive arch is cut to 0.
				double max_arch = 0;
				if(prio_left) max_arch = cpl_front_calc_arch(obj,true);
				else if(equal) max_arch = Math.Min(0.5*width,height);
				if(val > max_arch) val = max_arch;

				// This snapshot of the whole ROUGH subtree lets a failed check undo the LEFT,
				// RIGHT, ARCH and ORTHO writes below.
				old_del = obj.get(new DataKey("ROUGH"));
				if(prio_left)
				{
					double old_arch = 0;
					obj.lobjGet(new object[]{"ROUGH","ARCH"},ref old_arch);
					if(val == old_arch) return true;
					obj.lobjSet(new object[]{"ROUGH","ARCH"},val);
					obj.lobjSet(new object[]{"ROUGH","ORTHO"},null);
				}
				else if(equal)
				{
					// In the symmetric case the arch is stored as the side heights. With height
					// 2000 and arch 300, LEFT and RIGHT become 1700. An arch of 0 removes both
					// sides.
					if(val == height-left) return true;
					obj.lobjSet(new object[]{"ROUGH","LEFT"},val != 0.0 ? (object)(height-val) : null);
					obj.lobjSet(new object[]{"ROUGH","RIGHT"},val != 0.0 ? (object)(height-val) : null);
				}
			}
			bool recalc_transom = false;
			bool recalc_mullion = false;
			// cpl_front_chk_input restores only the key it was given, so the ROUGH side edits made
			// above must be rolled back here.
			if(!cpl_front_chk_input(obj,key,val,ref recalc_transom,ref recalc_mullion))
			{
				if(old_del != null) obj.set(new DataKey("ROUGH"),old_del);
				return false;
			}
			// The possibly clamped value is written only now, because cpl_front_chk_input puts its
			// tentative write back.
			obj.set(new DataKey(key),val);
			if(key.Length == 2 && key[0] == "ROUGH" && key[1] == "WIDTH") recalc_mullion = true;
			else if(key.Length == 2 && key[0] == "ROUGH" && key[1] == "HEIGHT") recalc_transom = true;
			else if(key.Length == 3 && key[0] == "TRANSOM" && (key[1] == "HEAD" || key[1] == "SILL") && key[2] == "INSET") recalc_mullion = recalc_transom = false;
			else if(key.Length == 2 && key[0] == "GAP" && key[1] == "HEAD")
			{
				recalc_transom = true;
				bool equal = false;
				// With equal gaps, a head gap is copied to the other three sides, so the mullions
				// need a recalculation too.
				obj.lobjGet(new object[]{"GAP","EQUAL"},ref equal);
				if(equal)
				{
					recalc_mullion = true;
					string[] gap_list = new string[] {"SILL","LEFT","RIGHT"};
					foreach(string gap_side in gap_list) obj.lobjSet(new object[]{"GAP",gap_side},val);
				}
			}
			else if(key.Length == 2 && key[0] == "GAP" && key[1] == "SILL")
			{
				recalc_transom = true;
				recalc_mullion = false;
			}
			else if(key.Length == 2 && key[0] == "GAP" && key[1] == "LEFT") recalc_mullion = true;
			else if(key.Length == 2 && key[0] == "GAP" && key[1] == "RIGHT") recalc_mullion = true;
			// Transoms are recalculated before mullions whenever both are flagged.
			if(recalc_transom) cpl_front_recalc_transom(obj);
			if(recalc_mullion) cpl_front_recalc_mullion(obj);
			return true;
		}
		/// <summary>
		/// Validates a distance edit. Any non-positive value is refused, and obj is not
		/// null-checked here. The result of cpl_front_axis_chg is ignored, so every mode other than
		/// AXIS reports success once cpl_front_chk_dist passes.
		/// </summary>
		public static bool cpl_front_pick_dist(DtaFilePointer obj,string type,string mode,int act,double old,double val)
		{
			if(old == val) return true;
			string text;
			if(val < 0)
			{
				text = Main.getMsg("CPL024","Wert darf nicht negativ sein");
				System.Windows.Forms.MessageBox.Show(text,"NORSADEX",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			if(val == 0)
			{
				text = Main.getMsg("CPL023","Wert darf nicht Null sein");
				System.Windows.Forms.MessageBox.Show(text,"NORSADEX",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			bool success = cpl_front_chk_dist(obj,type,mode,act,old,val);
			if(!success) return success;
			if(mode == "AXIS")
			{
				// Only the AXIS mode can fail after the check; its failure is shown with its own
				// message.
				if(!(success = cpl_front_DistDlo_chg(obj,type,act,old,val)))
					System.Windows.Forms.MessageBox.Show(Main.getMsg("ATH_FRONT_CS_005","Unzulässig"),"ATHENA",
						System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
			else cpl_front_axis_chg(obj,type,mode,act,old,val);
			return success;
		}
		/// <summary>
		/// Fills width with one entry per member, plus the two outer members. It also returns the
		/// largest entry and the total.
		/// </summary>
		public static bool cpl_front_get_width(DtaFilePointer obj,string type,ref double[] width,ref double max,ref double sum)
		{
			if(obj == null) return false;
			sum = 0;
			max = 0;
			int count = 0;
			obj.lobjGet(new object[] {type,"INT","NBR"},ref count);
			// Index 0 and index count+1 are the outer members. For example, 2 inner mullions with
			// INT width 50 and OUT width 60 give [60,50,50,60], sum 220 and max 60.
			width = new double[count+2];
			if(type == "MULLION")
			{
				double width_int = 0,width_out = 0;
				obj.lobjGet(new object[] {"MULLION","INT","WIDTH"},ref width_int);
				obj.lobjGet(new object[] {"MULLION","OUT","WIDTH"},ref width_out);
				for(int i=0; i<count+2; i++)
				{
					double cut_width = 0;
					DataKey cut_key = new DataKey();
					cut_key.set(new object[] {"MULLION","DIFFER",i});
					// A DIFFER entry for an index overrides the default width for that member.
					if(obj.get(cut_key) != null)
						obj.lobjGet(new object[] {"MULLION","DIFFER",i,"WIDTH"},ref cut_width);
					else if(i == 0 || i == count+1) cut_width = width_out;
					else cut_width = width_int;
					width.SetValue(cut_width,i);
					sum += cut_width;
					if(max < cut_width) max = cut_width;
				}
			}
			else if(type == "TRANSOM")
			{
				// The sill and head widths are read only when their NBR flag is set; otherwise
				// those outer entries stay 0.
				bool head = false,sill = false;
				double width_int = 0,width_head = 0,width_sill = 0;
				obj.lobjGet(new object[] {"TRANSOM","INT","WIDTH"},ref width_int);
				obj.lobjGet(new object[] {"TRANSOM","HEAD","NBR"},ref head);
				if(head) obj.lobjGet(new object[] {"TRANSOM","HEAD","WIDTH"},ref width_head);
				obj.lobjGet(new object[] {"TRANSOM","SILL","NBR"},ref sill);
				if(sill) obj.lobjGet(new object[] {"TRANSOM","SILL","WIDTH"},ref width_sill);
				for(int i=0; i<count+2; i++)
				{
					double cut_width = 0;
					DataKey cut_key = new DataKey();
					cut_key.set(new object[] {"TRANSOM","DIFFER",i});
					if(obj.get(cut_key) != null)
						obj.lobjGet(new object[] {"TRANSOM","DIFFER",i,"WIDTH"},ref cut_width);
					else if(i == 0) cut_width = width_sill;
					else if(i == count+1) cut_width = width_head;
					else cut_width = width_int;
					width.SetValue(cut_width,i);
					sum += cut_width;
					if(max < cut_width) max = cut_width;
				}
			}
			// Any other type leaves zeros throughout and still returns true.
			return true;
		}
		/// <summary>
		/// This overload discards the recalculation flags.
		/// </summary>
		public static bool cpl_front_chk_input(DtaFilePointer obj,object[] key,object val)
		{
			bool _tran = false,_mull = false;
			return cpl_front_chk_input(obj,key,val,ref _tran,ref _mull);
		}
		/// <summary>
		/// Writes val tentatively, checks the resulting outline, and then restores the entry. It
		/// only sets the recalc flags; the caller does the recalculation and the final write.
		/// </summary>
		public static bool cpl_front_chk_input(DtaFilePointer obj,object[] key,object val,ref bool needs_recalc_tran,ref bool needs_recalc_mull)
		{
			if(obj == null) return false;
			DataKey save_key = new DataKey();
			save_key.set(key);
			// save_val is the pre-edit entry. The equal-width branches widen it to the whole
			// group, so the group's copies are undone on return.
			DataItem save_val = obj.get(save_key);
			bool equal = false;
			// A null GAP value switches to equal gaps with a head gap of 0. A null RECEPTOR value
			// turns off all four sides.
			if(val == null && key.Length > 0 && key[0].ToString() == "GAP")
			{
				obj.lobjSet(new object[] {"GAP","EQUAL"},1);
				obj.lobjSet(new object[] {"GAP","HEAD"},0.0);
			}
			else if(val == null && key.Length > 0 && key[0].ToString() == "RECEPTOR")
			{
				obj.lobjSet(new object[] {"RECEPTOR","HEAD","NBR"},0);
				obj.lobjSet(new object[] {"RECEPTOR","SILL","NBR"},0);
				obj.lobjSet(new object[] {"RECEPTOR","LEFT","NBR"},0);
				obj.lobjSet(new object[] {"RECEPTOR","RIGHT","NBR"},0);
			}
			else
			{
				// set to/from equal widths
				if(key.Length == 3 && key[0].ToString() == "RECEPTOR" && key[2].ToString() != "NBR" &&
					obj.lobjGet(new object[] {key[0].ToString(),"EQUAL"},ref equal) && equal)
				{
					// While EQUAL is on, one attribute is pushed to every receptor type, and
					// existing equal values are skipped.
					save_key.set(key[0].ToString());
					save_val = obj.get(save_key);
					object[] list = new object[] {};
					DataItem _list = cpl_front_receptor_types();
					_list.getKeyList(ref list);
					foreach(object subentry in list)
					{
						double width = 0;
						if(!obj.lobjGet(new object[] {key[0].ToString(),subentry,key[2].ToString()},ref width) || (double)val != width)
						{
							obj.lobjSet(new object[] {key[0].ToString(),subentry,key[2].ToString()},val);
							bool defined = false;
							// A deduction changes geometry only on sides that are present. LEFT
							// and RIGHT affect mullions, and the other sides affect transoms.
							if(key[2].ToString() == "DEDUCTION" && obj.lobjGet(new object[] {key[0].ToString(),subentry,"NBR"},ref defined) && defined)
							{
								if((string)subentry == "LEFT" || (string)subentry == "RIGHT") needs_recalc_mull = true;
								else needs_recalc_tran = true;
							}
						}
					}
				}
				else if(key.Length == 2 && key[0].ToString() == "RECEPTOR" && key[1].ToString() == "EQUAL")
				{
					save_key.set(key[0].ToString());
					save_val = obj.get(save_key);
					// The configured receptor type is the reference. Its WIDTH, DEDUCTION, DEPTH
					// and OVER are copied to every other type, whatever EQUAL value was given.
					string type = "";
					Main.cfgGet(new object[] {"*FRONT*","RECEPTOR"},ref type);
					object[] list = new object[] {};
					DataItem _list = cpl_front_receptor_types();
					_list.getKeyList(ref list);
					list = CplArray.Remove(list,type);
					foreach(object entry in new object[] {"WIDTH","DEDUCTION","DEPTH","OVER"})
					{
						double val_typ = 0;
						// An attribute missing on the reference type is left alone on all the
						// others.
						if(obj.lobjGet(new object[] {key[0].ToString(),type,entry},ref val_typ))
							foreach(object subentry in list)
							{
								double width = 0;
								if(!obj.lobjGet(new object[] {key[0].ToString(),subentry,entry},ref width) || val_typ != width)
								{
									obj.lobjSet(new object[] {key[0].ToString(),subentry,entry},val_typ);
									bool defined = false;
									if((string)entry == "DEDUCTION" && obj.lobjGet(new object[] {key[0].ToString(),subentry,"NBR"},ref defined) && defined)
									{
										if((string)subentry == "LEFT" || (string)subentry == "RIGHT") needs_recalc_mull = true;
										else needs_recalc_tran = true;
									}
								}
							}
					}
				}
				// set to/from equal widths
				else if(key.Length == 3 && (key[0].ToString() == "MULLION" || key[0].ToString() == "TRANSOM") &&
					(key[2].ToString() == "WIDTH" || key[2].ToString() == "DEPTH" || key[2].ToString() == "GAP") &&
					obj.lobjGet(new object[] {key[0].ToString(),"EQUAL"},ref equal) && equal)
				{
					// For mullions and transoms with EQUAL on, the value is written to every type
					// without comparing it first.
					save_key.set(key[0].ToString());
					save_val = obj.get(save_key);
					object[] list = new object[] {};
					DataItem _list = key[0].ToString() == "MULLION" ? cpl_front_mullion_types(obj) : cpl_front_transom_types(obj);
					_list.getKeyList(ref list);
					foreach(object subentry in list) obj.lobjSet(new object[] {key[0].ToString(),subentry,key[2].ToString()},val);
				}
				// set to/from stock dimensions
				else if(key.Length == 2 && (key[0].ToString() == "MULLION" || key[0].ToString() == "TRANSOM") && key[1].ToString() == "EQUAL")
				{
					save_key.set(key[0].ToString());
					save_val = obj.get(save_key);
					string type = "";
					// The configured type's WIDTH, DEPTH, GAP and STOCK become the values for the
					// other types.
					Main.cfgGet(new object[] {"*FRONT*",key[0].ToString(),"TYPE"},ref type);
					object[] list = new object[] {};
					DataItem _list = key[0].ToString() == "MULLION" ? cpl_front_mullion_types(obj) : cpl_front_transom_types(obj);
					_list.getKeyList(ref list);
					list = CplArray.Remove(list,type);
					foreach(object entry in new object[] {"WIDTH","DEPTH","GAP","STOCK"})
					{
						double val_typ = 0;
						if(obj.lobjGet(new object[] {key[0].ToString(),type,entry},ref val_typ))
							foreach(object subentry in list) obj.lobjSet(new object[] {key[0].ToString(),subentry,entry},val_typ);
					}
				}
				else if(!obj.lobjSet(key,val)) return false;
			}
			// The outline is built after the tentative write, so it reflects the new value.
			VertexArray outl = cpl_front_calc_outl(obj,false);
			// The rough outline must have exactly four vertices. Anything else fails without a
			// message, the entry put back.
			if(outl == null || outl.len() != 4)
			{
				obj.set(save_key,save_val);
				return false;
			}

			bool success = true;
			DataItem gap_del = null, rec_del = null, tran_del = null, mull_del = null;

			// Only an arc at vertex 2 triggers the tangent check. That check may adjust other
			// groups and hand back their prior subtrees.
			if(outl.getVertex(2).bulg != 0) success = cpl_front_chk_tangent(obj,key,val,outl,
				ref gap_del,ref rec_del,ref tran_del,ref mull_del,
				ref needs_recalc_tran,ref needs_recalc_mull);

			// The sub check is skipped once the tangent check has failed.
			success = success && cpl_front_chk_input_sub(obj,key,outl);

			if(!success)
			{
				// On failure, every group the tangent check changed gets its snapshot back. On
				// success, those adjustments are kept and announced.
				DataKey del_key = new DataKey();
				if(gap_del != null)
				{
					del_key.set("GAP");
					obj.set(del_key,gap_del);
				}
				if(rec_del != null)
				{
					del_key.set("RECEPTOR");
					obj.set(del_key,rec_del);
				}
				if(tran_del != null)
				{
					del_key.set("TRANSOM");
					obj.set(del_key,tran_del);
				}
				if(mull_del != null)
				{
					del_key.set("MULLION");
					obj.set(del_key,mull_del);
				}
			}
			else if(gap_del != null || rec_del != null || tran_del != null || mull_del != null)
				System.Windows.Forms.MessageBox.Show(Main.getMsg("ATH_FRONT_184","Aufgrund tangentialer Übergange werden Werte angepaßt."),
					"NORSADEX",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);

			// restore until changes are approved
			obj.set(save_key,save_val);

			// This message is shown after all restores, so the data is already back to its
			// pre-edit state.
			if(!success) System.Windows.Forms.MessageBox.Show(Main.getMsg("ATH_OBJ026","Eintragung ungültig"),
				"NORSADEX",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);

			return success;
		}
	}
}
