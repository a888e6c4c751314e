/*
 * Runs the drill-hole dialog. Every control event goes to action or action0, which read the
 * session item "*HZ_DRILL*" and the "*DRILL*" settings through Main.cfgGet, write the changed keys
 * back with Main.cfgSet, and then call defaults. defaults rebuilds the whole dialog from that
 * item: it corrects thread, norm, nominal size, diameters and sink choices, stores the corrected
 * item again, fills and enables the controls, and redraws the preview in pb_img. defaults sets
 * Checked, SelectedIndex and values on controls whose events lead back into action, so the flag
 * m_defaults_is_running makes both action methods return at once while it runs. Buttons that need
 * a pick in the drawing store an rtcode value in m_ret and close the dialog, and the caller does
 * the pick; the open tab and the open sink popup are kept across runs in "*DRILL*" under MODE and
 * SINK_MODE.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SolriNia;
using Cpl_Net;
using LanlaVo;

using SolriNia.Basics;
using SolriNia.Controls;
using SolriNia.Properties;

namespace SolriNia.Dialoge
{
	public partial class DrillDlg : CplForm
	{
		/// <summary>
		/// View code read from "*HZ_DRILL*"/VIEW in DlgInit and forced into the allowed set there;
		/// defaults compares it with the current VIEW to decide whether OK may be pressed.
		/// </summary>
		private int _origView;

		/// <summary>
		/// Codes in m_ret of the buttons that close the dialog so that the caller lets the user pick
		/// in the drawing: diameter, width, depth, thread depth, the top and bottom sink's diameter
		/// and depth, an object.
		/// </summary>
		enum rtcode { ZD = 2, ZB, ZY, GZY, TOPZD, TOPZY, BOTZD, BOTZY, OBJ }


		#region Window Controls

		/// <summary>
		/// Favourites control built in InitializeComponent with ObjType "DRILL"; its restore button
		/// is wired to athFavoritCtrl1_RestoreBtn_Click_1, which only rebuilds the dialog through
		/// defaults.
		/// </summary>
		private AthFavoritCtrl athFavoritCtrl1;
		#endregion
	
		public DrillDlg ()
		{
			InitializeComponent();
			// Set only after InitializeComponent has created every control and attached its
			// handlers.
			m_isInitialized = true;
		}


		/// <summary>
		/// Runs before the dialog is shown. It sets texts, tooltips and edit rules, checks the
		/// stored view, and restores the last tab and sink popup. It ends with defaults, so the
		/// controls show the session item.
		/// </summary>
		public override void DlgInit ()
		/************************************
		 * initialization before launch  
		 ************************************/
		{
			// define topics
			setFormText(                   "ATH_DCL_HLBZ_100",         "Bohrung"                 );
			m_helpTopic = "ath_drill";
			m_bez = "DRILL";

			// Import Text, Tooltip, Helptext
			setRscMAP();
			// Tooltips and help texts are registered after the control texts; each map is keyed by
			// control name.
			setTooltipMAP();
			setHelpMAP();

			// cplTextbox EditProfil
			cplEditProp edp = new cplEditProp();
			// One cplEditProp is reused for every box below. Its flag and type change between the
			// setEditFlags calls, so the order of the calls decides which settings each box gets.
			edp.format = (lFormat)getFormat();
			edp.type = cplTextBox.type.kFloat;
			edp.flag = (int)(
				cplTextBox.flag.REQ                |
				cplTextBox.flag.POSV               |
				cplTextBox.flag.INST               |
				cplTextBox.flag.NPOSV              | 
				cplTextBox.flag.NNEGV              );
			// Two decimals, with millimetres as the base unit the values are held in.
			edp.prec = 2;
			edp.baseUnits = lUnit.kDistMillimeter;
			// Durchmesser
			tb_hz_d.setEditFlags(edp);
			// Breite
			tb_hz_b.setEditFlags(edp);
			// Tiefe
			tb_hz_t.setEditFlags(edp);
			// Gewindetiefe
			tb_hz_g.setEditFlags(edp);

			// Senkung Durchmesser und Tiefe
			edp.flag = 68;
			// The sink diameter and depth boxes keep the format, precision and type set above but
			// get a different flag value. The angle boxes below then keep that flag value and
			// switch to the angle type.
			tb_d_top.setEditFlags(edp);
			tb_t_top.setEditFlags(edp);
			tb_d_bot.setEditFlags(edp);
			tb_t_bot.setEditFlags(edp);

			// Winkel
			edp.type         = cplTextBox.type.kAngle;
			// Winkel top
			tb_a_top.setEditFlags(edp);
			// Winkel bot
			tb_a_bot.setEditFlags(edp);

			// initialize preset
			Main.cfgGet(new object[]{
				"*HZ_DRILL*",
				"VIEW"
			                        }, ref _origView);
			// The seven view codes the dialog has buttons for. By the tooltips, 1 is top, 33
			// bottom, 0 left, 32 right, 2 front, 34 back and 3 the 3D solid.
			int[] allowed_views = new int[7]{
				0,
				1,
				2,
				3,
				32,
				33,
				34
			                            };
			// A stored view outside the list, for example 5, is replaced by 0 and written back.
			// The view buttons and the OK check in defaults then see only known codes.
			if(Array.IndexOf(allowed_views, _origView) == -1)
			{
				_origView = allowed_views[0];
				Main.cfgSet(new object[] {
					"*HZ_DRILL*",
					"VIEW"
				                             }, _origView);
			}
			// An ORIG entry in the session item means an existing object is being edited; only
			// then is the button of its view marked.
			bool isOrigSet = Main.cfgGet(new object[] {
				"*HZ_DRILL*",
				"ORIG"
			                            }) != null;
			if(isOrigSet)
			{
				// Gives the button matching _origView its *_g_* image, while InitializeComponent
				// gives every view button a *_b_* background. A code outside the seven marks
				// nothing.
				switch(_origView)
				{
					case 1:
						btn_view1.Image = Resources.top_g_2d;
						break;
					case 33:
						btn_view33.Image = Resources.bottom_g_2d;
						break;
					case 2:
						btn_view2.Image = Resources.front_g_2d;
						break;
					case 34:
						btn_view34.Image = Resources.back_g_2d;
						break;
					case 0:
						btn_view0.Image = Resources.left_g_2d;
						break;
					case 32:
						btn_view32.Image = Resources.right_g_2d;
						break;
					case 3:
						btn_view3.Image = Resources.iso_sw_g_3d;
						break;
				}
			}

			string local_mode = "";
			// cfgGet returns false when MODE is missing. A first run then starts on the main tab
			// and stores MAIN.
			if(!Main.cfgGet(new object[] {"*DRILL*",
			                              "MODE"
			                             }, ref local_mode ))
			{
				local_mode = "MAIN";
				Main.cfgSet(new object[]{"*DRILL*",
				                         "MODE" }, local_mode);
			}

			string sinkMode = "";
			Main.cfgGet(new object[]{"*DRILL*", "SINK_MODE"}, ref sinkMode);

			// SINK_MODE decides which of the two sink popups is open. TOP and BOT open one of
			// them; any other value, including a missing one, closes both.
			switch (sinkMode)
			{
				case "TOP":
					athFlowLayoutForPopup1.UpdateView(athModalPopup_Check1);
					break;
				case "BOT":
					athFlowLayoutForPopup1.UpdateView(athModalPopup_Check2);
					break;
				default:
					athFlowLayoutForPopup1.CloseAll();
					break;
			}

			// Maps the stored MODE to a tab index. An unknown value leaves m_lastSel as it was.
			if (local_mode == "MAIN")
			{
				m_lastSel = 0;
			} else if (local_mode == "SINK")
			{
				m_lastSel = 1;
			} else if (local_mode == "ADMIN")
			{
				m_lastSel = 2;
			}
			// If this changes the index, TabCtrl_SelectedIndexChanged runs and writes MODE back
			// from it.
			TabCtrl.SelectedIndex = m_lastSel;

			// Dialog aktualisieren
			defaults();
		}

		#region Toolkit

		/// <summary>
		/// Each entry links a control name to a message key and a fallback text; upd then applies
		/// the texts to this.Controls and their children.
		/// </summary>
		private void setRscMAP ()
		/*************************
		 * Set RSC_Items
		 *************************/
		{
			// BUTTONS
			RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name,         "DLG_001",         "OK"                      ));
			RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name,     "DLG_002",         "Abbrechen"               ));

			RSC_MAP.Add(new CtrlResourceItem(gb1.Name,            "ATH_DCL_HLBZ_122","Darstellung"             ));
			RSC_MAP.Add(new CtrlResourceItem(chk_axis.Name,       "ATH_DCL_HLBZ_126","Achsen"                  ));

			RSC_MAP.Add(new CtrlResourceItem(tab_main.Name,       "ATH_DCL_HLBZ_100","Bohrung"                 ));

			RSC_MAP.Add(new CtrlResourceItem(gb_typ.Name,         "ATH_DCL_HLBZ_101","Typ"                     ));
			RSC_MAP.Add(new CtrlResourceItem(radio_ground.Name,   "ATH_DCL_HLBZ_102","Grundbohrung"            ));
			RSC_MAP.Add(new CtrlResourceItem(radio_hole.Name,     "ATH_DCL_HLBZ_103","Durchgangsbohrung"        ));
			RSC_MAP.Add(new CtrlResourceItem(radio_long.Name,     "ATH_DCL_HLBZ_104","Langloch"                 ));

			RSC_MAP.Add(new CtrlResourceItem(gb_thread.Name,      "ATH_DCL_HLBZ_105","Gewinde"                  ));
			RSC_MAP.Add(new CtrlResourceItem(radio_no_thread.Name,"ATH_DCL_HLBZ_106","Kein Bezug"               ));
			RSC_MAP.Add(new CtrlResourceItem(radio_f_thread.Name, "ATH_DCL_HLBZ_107","Durchgang fein"           ));
			RSC_MAP.Add(new CtrlResourceItem(radio_m_thread.Name, "ATH_DCL_HLBZ_108","Durchgang mittel"         ));
			RSC_MAP.Add(new CtrlResourceItem(radio_g_thread.Name, "ATH_HLBZ_025",    "Durchgang grob"            ));
			RSC_MAP.Add(new CtrlResourceItem(radio_i_thread.Name, "ATH_DCL_HLBZ_109","Innengewinde"              ));
			RSC_MAP.Add(new CtrlResourceItem(btn_bst.Name,        "ATH_DCL_HLBZ_113","Artikel..."               ));

			RSC_MAP.Add(new CtrlResourceItem(gb_data.Name,        "ATH_DCL_HLBZ_114","Abmaße"                   ));
			RSC_MAP.Add(new CtrlResourceItem(btn_hz_zd.Name,      "ATH_DCL_HLBZ_115","Durchmesser<"             ));
			RSC_MAP.Add(new CtrlResourceItem(btn_hz_zb.Name,      "ATH_DCL_HLBZ_116","Breite<"                  ));
			RSC_MAP.Add(new CtrlResourceItem(btn_hz_zt.Name,      "ATH_DCL_HLBZ_117","Tiefe<"                   ));
			RSC_MAP.Add(new CtrlResourceItem(btn_hz_zg.Name,      "ATH_DCL_HLBZ_166","Gewindetiefe<"     ));

			RSC_MAP.Add(new CtrlResourceItem(tab_sink.Name,        "ATH_HLBZ_024",   "Senkung"                   ));
			// Both popup header buttons are named InternalButton. These entries use the Tag
			// strings given to them in InitializeComponent, intBtn_top and intBtn_bot, to tell
			// them apart.
			RSC_MAP.Add(new CtrlResourceItem("intBtn_top",       "ATH_DCL_HLBZ_118",   "Senkung oben"              ));
			RSC_MAP.Add(new CtrlResourceItem(radio_top_not.Name,  "ATH_DCL_HLBZ_171","Keine"                     ));
			RSC_MAP.Add(new CtrlResourceItem(radio_top_nrm.Name,  "ATH_DCL_HLBZ_172","Norm"                      ));
			RSC_MAP.Add(new CtrlResourceItem(radio_top_cyl.Name,  "ATH_DCL_HLBZ_173","Zylinder"                  ));
			RSC_MAP.Add(new CtrlResourceItem(radio_top_con.Name,  "ATH_DCL_HLBZ_174","Konisch"                   ));
			RSC_MAP.Add(new CtrlResourceItem(btn_zd_top.Name,     "ATH_DCL_HLBZ_176","Durchmesser <"            ));
			RSC_MAP.Add(new CtrlResourceItem(btn_z_top.Name,      "ATH_DCL_HLBZ_119","Tiefe<"                   ));
			RSC_MAP.Add(new CtrlResourceItem(lbl_atxt_top.Name,   "ATH_DCL_HLBZ_177","Winkel"                    ));
			RSC_MAP.Add(new CtrlResourceItem(btn_bst_top.Name,    "ATH_DCL_HLBZ_121","Artikel..."               ));

			RSC_MAP.Add(new CtrlResourceItem("intBtn_bot",       "ATH_DCL_HLBZ_129",   "Senkung unten"              ));
			RSC_MAP.Add(new CtrlResourceItem(radio_bot_not.Name,  "ATH_DCL_HLBZ_171","Keine"                     ));
			RSC_MAP.Add(new CtrlResourceItem(radio_bot_nrm.Name,  "ATH_DCL_HLBZ_172","Norm"                      ));
			RSC_MAP.Add(new CtrlResourceItem(radio_bot_cyl.Name,  "ATH_DCL_HLBZ_173","Zylinder"                  ));
			RSC_MAP.Add(new CtrlResourceItem(radio_bot_con.Name,  "ATH_DCL_HLBZ_174","Konisch"                   ));
			RSC_MAP.Add(new CtrlResourceItem(btn_zd_bot.Name,     "ATH_DCL_HLBZ_176","Durchmesser <"            ));
			RSC_MAP.Add(new CtrlResourceItem(btn_z_bot.Name,      "ATH_DCL_HLBZ_119","Tiefe<"                   ));
			RSC_MAP.Add(new CtrlResourceItem(lbl_atxt_bot.Name,   "ATH_DCL_HLBZ_177","Winkel"                    ));
			RSC_MAP.Add(new CtrlResourceItem(btn_bst_bot.Name,    "ATH_DCL_HLBZ_121","Artikel..."               ));

			RSC_MAP.Add(new CtrlResourceItem(tab_admin.Name,      "ATH_HLBZ_046",      "Verwaltung"             ));
			RSC_MAP.Add(new CtrlResourceItem(gb_prop.Name,        "ATH_FRONT_062",     "Eigenschaften"          ));
			RSC_MAP.Add(new CtrlResourceItem(lbl100.Name,         "ATH_DCL_BGR_002",   "Name"                   ));
			RSC_MAP.Add(new CtrlResourceItem(lbl_folder.Name,     "ATH_DCL_BGR_301",   "Ordner"                 ));
			RSC_MAP.Add(new CtrlResourceItem(lbl1.Name,           "ATH_DCL_BGR_007",   "Bezeichnung"            ));
			RSC_MAP.Add(new CtrlResourceItem(lbl2.Name,           "ATH_DCL_BGR_008",   "Artikel"                ));
			RSC_MAP.Add(new CtrlResourceItem(btn_restore.Name,    "ATH_DCL_BGR_003\\...","Holen..."             ));
			RSC_MAP.Add(new CtrlResourceItem(btn_save.Name,       "ATH_DCL_BGR_004\\...","Speichern..."         ));
			RSC_MAP.Add(new CtrlResourceItem(btn_object.Name,     "ATH_HLBZ_022\\ <",  "Objekt <"               ));
			RSC_MAP.Add(new CtrlResourceItem(btn_preset.Name,     "ATH_HLBZ_047",      "Als Vorgabe"            ));
			RSC_MAP.Add(new CtrlResourceItem(btn_preset_rem.Name, "ATH_CS_HLBZ_001",   "Vorgabe entfernen"      ));
			RSC_MAP.Add(new CtrlResourceItem(btn_reset.Name,      "ATH_HLBZ_023",      "Reset"                  ));

			// Dialog aktualisieren
			upd("RSC", this.Controls);
		} // setRscMAP


		/// <summary>
		/// Only the seven view buttons get tooltips; they show images and no text.
		/// </summary>
		private void setTooltipMAP ()
		/***********************
		 * Set Tooltips
		 ***********************/
		{
			TT_MAP.Add(new CtrlResourceItem(btn_view1.Name,       "ATH_MFC_VIEW_001","2D Draufsicht"            ));
			TT_MAP.Add(new CtrlResourceItem(btn_view33.Name,      "ATH_MFC_VIEW_002","2D Untersicht"            ));
			TT_MAP.Add(new CtrlResourceItem(btn_view0.Name,       "ATH_MFC_VIEW_003","2D Seitenansicht von links"));
			TT_MAP.Add(new CtrlResourceItem(btn_view32.Name,      "ATH_MFC_VIEW_004","2D Seitenansicht von rechts"));
			TT_MAP.Add(new CtrlResourceItem(btn_view2.Name,       "ATH_MFC_VIEW_005","2D Vorderansicht"         ));
			TT_MAP.Add(new CtrlResourceItem(btn_view34.Name,      "ATH_MFC_VIEW_006","2D Rückansicht"           ));
			TT_MAP.Add(new CtrlResourceItem(btn_view3.Name,       "ATH_MFC_VIEW_007","3D Volumenkörper"         ));

			// Dialog aktualisieren
			upd("TT", this.Controls);
		} // setTooltipMAP


		private void setHelpMAP ()
		/*********************
		 * Set Helptexts
		 *********************/
		{
			// Help texts are registered for the OK, Cancel and Help buttons of the base form only.
			HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name,
			                                 "ATH_ES_H_0017",      "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
			HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name,
			                                 "ATH_ES_H_0019",      "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
			HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name,
			                                 "ATH_ES_H_0020",      "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
		} // setHelpMAP
		#endregion



		#region Local Controls

		/// <summary>
		/// Each handler in this region only forwards a fixed key to action or action0, and the work
		/// happens there; the key strings must match the branches of those methods.
		/// </summary>
		private void btn_view1_Click(object sender, EventArgs e)
		{
			action("view1");
		}

		private void btn_view33_Click(object sender, EventArgs e)
		{
			action("view33");
		}

		private void btn_view0_Click(object sender, EventArgs e)
		{
			action("view0");
		}

		private void btn_view32_Click(object sender, EventArgs e)
		{
			action("view32");
		}

		private void btn_view2_Click(object sender, EventArgs e)
		{
			action("view2");
		}

		private void btn_view34_Click(object sender, EventArgs e)
		{
			action("view34");
		}

		private void btn_view3_Click(object sender, EventArgs e)
		{
			action("view3");
		}

		private void chk_axis_CheckedChanged(object sender, EventArgs e)
		{
			// Fires on every change of Checked, also when defaults sets the box from AXIS; the
			// guard in action ignores those calls.
			action("axis");
		}

		void button_layer_Click(object sender, System.EventArgs e)
		{
			action("layer");
		}

		void button_txtgen_Click(System.Object sender, System.EventArgs e)
		{
			action("txtgen");
		}

		private void radio_ground_Click(object sender, EventArgs e)
		{
			action("ground");
		}

		private void radio_hole_Click(object sender, EventArgs e)
		{
			action("hole");
		}

		private void radio_long_Click(object sender, EventArgs e)
		{
			action("long");
		}

		private void radio_no_thread_Click(object sender, EventArgs e)
		{
			action("no_thread");
		}

		private void radio_f_thread_Click(object sender, EventArgs e)
		{
			action("f_thread");
		}

		private void radio_m_thread_Click(object sender, EventArgs e)
		{
			action("m_thread");
		}

		private void radio_g_thread_Click(object sender, EventArgs e)
		{
			action("g_thread");
		}

		private void radio_i_thread_Click(object sender, EventArgs e)
		{
			action("i_thread");
		}

		private void lb_norm_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Also raised when defaults refills lb_norm and sets SelectedIndex; action returns at
			// once while defaults runs.
			action("norm");
		}

		private void cb_nd_SelectedIndexChanged(object sender, EventArgs e)
		{
			action("nd");
		}

		private void btn_bst_Click(object sender, EventArgs e)
		{
			action("bst");
		}

		private void btn_hz_zd_Click(object sender, EventArgs e)
		{
			action("hz_zd");
		}

		private void btn_hz_zb_Click(object sender, EventArgs e)
		{
			action("hz_zb");
		}

		private void btn_hz_zt_Click(object sender, EventArgs e)
		{
			action("hz_zt");
		}

		private void btn_hz_zg_Click(object sender, EventArgs e)
		{
			action("hz_zg");
		}

		private void tb_hz_d_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Modified keeps a focus change without an edit from rewriting D. The other Validating
			// handlers use the same test; none of them cancels the event.
			if(((cplTextBox) sender).Modified) action("hz_d");
		}

		private void tb_hz_b_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(((cplTextBox) sender).Modified) action("hz_b");
		}

		private void tb_hz_t_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(((cplTextBox) sender).Modified) action("hz_t");
		}

		private void tb_hz_g_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(((cplTextBox) sender).Modified) action("hz_g");
		}

		/********************************
		 * TOP
		 * ******************************/
		private void athModalPopup1_InternalButton_Click(object sender, EventArgs e)
		{
			// The header button toggles the top popup. action0 stores the new SINK_MODE, and its
			// defaults call reopens or closes the popups to match.
			action0("top");
		}

		private void athModalPopup1_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Raised when the user ticks the box and also when defaults sets Checked; action0
			// returns while defaults runs.
			action0("is_top");
		}

		private void radio_top_not_Click(object sender, EventArgs e)
		{
			// InitializeComponent attaches this and the other sink radio handlers to
			// CheckedChanged, so each runs when its button gains or loses the check.
			action("top_not");
		}

		private void radio_top_nrm_Click(object sender, EventArgs e)
		{
			action("top_nrm");
		}

		private void radio_top_cyl_Click(object sender, EventArgs e)
		{
			action("top_cyl");
		}

		private void radio_top_con_Click(object sender, EventArgs e)
		{
			action("top_con");
		}

		private void cb_din_top_SelectedIndexChanged(object sender, EventArgs e)
		{
			action("din_top");
		}

		private void btn_zd_top_Click(object sender, EventArgs e)
		{
			action("zd_top");
		}

		private void btn_z_top_Click(object sender, EventArgs e)
		{
			action("z_top");
		}

		private void btn_bst_top_Click(object sender, EventArgs e)
		{
			action("bst_top");
		}

		private void tb_d_top_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(((cplTextBox) sender).Modified) action("d_top");
		}

		private void tb_t_top_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(((cplTextBox) sender).Modified) action("t_top");
		}

		private void tb_a_top_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(((cplTextBox) sender).Modified) action("a_top");
		}

		/********************************
		 * BOT
		 * ******************************/
		private void athModalPopup2_InternalButton_Click(object sender, EventArgs e)
		{
			// Same toggle for the bottom popup; both popups share SINK_MODE, so opening this one
			// replaces TOP.
			action0("bot");
		}

		private void athModalPopup2_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			action0("is_bot");
		}

		private void radio_bot_not_Click(object sender, EventArgs e)
		{
			action("bot_not");
		}

		private void radio_bot_nrm_Click(object sender, EventArgs e)
		{
			action("bot_nrm");
		}

		private void radio_bot_cyl_Click(object sender, EventArgs e)
		{
			action("bot_cyl");
		}

		private void radio_bot_con_Click(object sender, EventArgs e)
		{
			action("bot_con");
		}

		private void cb_din_bot_SelectedIndexChanged(object sender, EventArgs e)
		{
			action("din_bot");
		}

		private void btn_zd_bot_Click(object sender, EventArgs e)
		{
			action("zd_bot");
		}

		private void btn_z_bot_Click(object sender, EventArgs e)
		{
			action("z_bot");
		}

		private void btn_bst_bot_Click(object sender, EventArgs e)
		{
			action("bst_bot");
		}

		private void tb_d_bot_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(((cplTextBox) sender).Modified) action("d_bot");
		}

		private void tb_t_bot_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(((cplTextBox) sender).Modified) action("t_bot");
		}

		private void tb_a_bot_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(((cplTextBox) sender).Modified) action("a_bot");
		}


		/********************************
		 * ADMIN
		 * ******************************/
		private void btn_restore_Click(object sender, EventArgs e)
		{
			// The admin handlers forward to action like all others; the work happens in its
			// restore, save, object, preset, preset_rem and reset branches.
			action("restore");
		}

		private void btn_save_Click(object sender, EventArgs e)
		{
			action("save");
		}

		private void btn_object_Click(object sender, EventArgs e)
		{
			action("object");
		}

		private void btn_preset_Click(object sender, EventArgs e)
		{
			action("preset");
		}

		private void btn_preset_rem_Click(object sender, EventArgs e)
		{
			action("preset_rem");
		}

		private void btn_reset_Click(object sender, EventArgs e)
		{
			action("reset");
		}
		#endregion

		#region Actions

		/// <summary>
		/// Handles only the popup header buttons and check boxes. Their state lives in
		/// "*DRILL*"/SINK_MODE, not in the session item, and the two popups share that key, so at
		/// most one is open.
		/// </summary>
		private void action0 (string key)
		/**************************************
		 * actions coming only from this dialog
		 * for all other actions use action
		 **************************************/
		{
			// break if local procedure  
			if(m_defaults_is_running) return;
			// current local_mode
			string local_mode = "";
			// Read once before any change; every branch below decides from this old value.
			Main.cfgGet(new object[] { "*DRILL*", "SINK_MODE" }, ref local_mode);

			// update dialog
			if(key == "top")
			{
				// Toggle example: with SINK_MODE unset a click stores TOP and the top popup opens;
				// a second click finds TOP, stores null, and both popups close.
				if(local_mode != "TOP")
				{
					Main.cfgSet(new object[]
					{
						"*DRILL*",
						"SINK_MODE"
					}, "TOP");
				}
				else
				{
					Main.cfgSet(new object[]
					{
						"*DRILL*",
						"SINK_MODE"
					}, (object)null);
				}
			}
			else if(key == "is_top")
			{
				// Checked is the box state after the user's click. Unticking also runs
				// action("top_not"), which clears TOP_NRM and TOP_Y, so the top sink is removed
				// from the item, not only hidden.
				if(this.athModalPopup_Check1.InternalCheckBox.Checked)
				{
					// set global "*DRILL*"."SINK_MODE"
					if(local_mode != "TOP")
					{
						Main.cfgSet(new object[]
						{
							"*DRILL*",
							"SINK_MODE"
						}, "TOP");
					}
					else
					{
						// InternalCheckbox should be unchecked always so that we can switch between states
						this.athModalPopup_Check1.InternalCheckBox.Checked = false;
					}
				}
				else
				{
					// global "SINK_MODE" was already TOP -> set to object_default
					if(local_mode == "TOP")
					{
						Main.cfgSet(new object[]
						{
							"*DRILL*",
							"SINK_MODE"
						}, (object)null);
					}
					// Runs action from within action0. action ends with its own defaults call, and
					// action0 calls defaults once more after it.
					action("top_not");
				}
			}
			else if(key == "bot")
			{
				// Same toggle as for the top popup. Storing BOT overwrites a stored TOP, so the
				// top popup closes on the next layout update.
				if(local_mode != "BOT")
				{
					Main.cfgSet(new object[]
					{
						"*DRILL*",
						"SINK_MODE"
					}, "BOT");
				}
				else
				{
					Main.cfgSet(new object[]
					{
						"*DRILL*",
						"SINK_MODE"
					}, (object)null);
				}
			}
			else if(key == "is_bot")
			{
				// Mirror of the is_top branch; unticking clears BOT_NRM and BOT_Y through
				// action("bot_not").
				if(this.athModalPopup_Check2.InternalCheckBox.Checked)
				{
					// set global "*DRILL*"."SINK_MODE"
					if(local_mode != "BOT")
					{
						Main.cfgSet(new object[]
						{
							"*DRILL*",
							"SINK_MODE"
						}, "BOT");
					}
					else
					{
						// InternalCheckbox should be unchecked always so that we can switch between states
						this.athModalPopup_Check2.InternalCheckBox.Checked = false;
					}
				}
				else
				{
					// global "SINK_MODE" was already BOT -> set to object_default
					if(local_mode == "BOT")
					{
						Main.cfgSet(new object[]
						{
							"*DRILL*",
							"SINK_MODE"
						}, (object)null);
					}
					action("bot_not");
				}
			}

			// Runs for every key, including one no branch handles, so the popup layout always
			// follows the new SINK_MODE.
			defaults();
		}


		/// <summary>
		/// Each call reads "*HZ_DRILL*" and derives norm, size list, thread and dimensions from it.
		/// It then runs the branch for key, which writes keys back or closes the dialog. If the
		/// object label changed, it syncs the object properties. It ends with defaults.
		/// </summary>
		private void action (string key)
		/***********************************
		 * Calling actions defined by key
		 ***********************************/
		{
			// break if local procedure  
			if(m_defaults_is_running) return;

			// old label
			string objects_setting_label = Main.objKey(Main.cfgGet("*HZ_DRILL*"), 3);

			// dtafile
			Ename ent = new Ename();
			// dtaf is opened on the edited object's data only when Main.editObj reports one. The
			// bst and save branches write through it, and it is closed at the end of this method.
			DtaFilePointer dtaf = new DtaFilePointer();
			if(Main.editObj(ref ent, "DRILL"))
				dtaf = DtaFilePointer.open(DtaType.kObjStruct,
				                           DtaFilePointer.kReadWrite,
				                           ent, null);

			lUnit        local_unit  = lUnit.kDistMillimeter;
			// The drawing unit replaces the millimetre default; it decides below whether the sink
			// depth boxes use the Angstrom format.
			local_unit = Main.acadUnitGet();

			DataKey   datk  = new DataKey();
			DataItem  datc  = Main.cfgGet("*HZ_DRILL*");
			// A missing session item is treated as empty, so every following get keeps its
			// starting value.
			if(datc == null) datc = new DataItem();

			// nd,din
			string local_nd = "";
			datc.get("ND", ref  local_nd);

			// din
			string local_din = "";
			// DIN_TYPE names the thread norm; it is empty for a hole without thread reference.
			datc.get("DIN_TYPE", ref  local_din);

			// check das der eingetragene norng die norm gerade möglich ist wenn nicht return zu M
			string nrm = "";
			string[] norkey = new string[0];

			// DIN_TYPE M is split in two. If ND is in the size list Main.drillNdLst("M") returns,
			// the norm used is M; otherwise it is MS. Any other DIN_TYPE is used as it is.
			if(local_din == "M")
			{
				object[] metriclist = new object[0];
				metriclist = Main.drillNdLst("M");
				if(metriclist!=null && metriclist.Length>0)
				{
					norkey = new string[metriclist.Length];
					for(int i=0;i<metriclist.Length;i++)
					{
						// Entries that are not strings leave null in norkey at their index.
						if (metriclist[i].GetType() == typeof(string))
						{
							norkey[i] = (string)metriclist[i];
						}
					}

				}

				if (norkey != null && norkey.Length > 0 && Array.IndexOf(norkey, local_nd) != -1)
				{
					nrm = "M";
				}
				else
				{
					nrm = "MS";
				}
			}
			else
			{
				nrm = local_din;
			}

			// nd list
			object[] din_list = new object[0];
			// norkey is replaced by the size list of nrm only when that list is non-empty;
			// otherwise it keeps the M list from above or stays empty. The nd branch indexes it
			// with the combo position.
			din_list = Main.drillNdLst(nrm);
			if(din_list!=null && din_list.Length>0)
			{
				norkey = new string[din_list.Length];
				for(int i=0;i<din_list.Length;i++)
				{
					if (din_list[i].GetType() == typeof(string))
					{
						norkey[i] = (string)din_list[i];
					}
				}
			}

			// cons code
			string local_lichtstaerke = "";
			// CONS is the hole type G, D or L, as written by the ground, hole and long branches.
			datc.get( "CONS", ref local_lichtstaerke);

			// gewinde
			int local_thread = int.MinValue;
			// THREAD codes, as written below: 0 no reference, 1 fine, 2 medium, 4 coarse, 3 inner
			// thread; int.MinValue stays when missing. A slot (CONS L) with code 3 is then treated
			// as 2.
			datc.get("THREAD", ref local_thread);

			// correct thread with UNSECN
			if(local_lichtstaerke == "L" && local_thread == 3) local_thread = 2;

			// norm data
			DataItem dindat = Main.drillNormData();

			// sink norm
			datk.set( new object[] {local_din,"SINK"});
			string[] sink_keys = new string[0];
			// sink_keys lists the sink norms stored for local_din under SINK in the norm data; it
			// stays empty without norm data.
			if(dindat!=null) dindat.get( datk, ref sink_keys);

			// durchmesser
			double d = 0;
			// D, B, Y and YG start at 0 when missing; hz_b checks a new width against the D read
			// here.
			datc.get( "D", ref  d);

			// breite
			double b = 0;
			datc.get( "B", ref  b);

			// tiefe
			double t = 0;
			datc.get( "Y", ref  t);

			// gt slot
			double g = 0;
			datc.get( "YG", ref  g);

			// sink top
			DataItem dat_sk_top = new DataItem();
			datk.set("DIN");
			datc.get(datk);
			lUnit unit_top = lUnit.kDistUnspecified;
			// The norm unit is read only for a threaded hole. For thread 0 unit_top stays
			// unspecified, which keeps the Angstrom setup in hz_b from running.
			if(local_thread != 0)
			{
				datk.set(new object[]{
					local_din,
					"INSUNIT"
				});
				datc.get( datk, ref  unit_top);
			}

			// AXIS
			if(key == "axis")
			{
				// AXIS is stored as 1 or 0; defaults maps the value back onto chk_axis.
				datk.set( new object[] {
					"*HZ_DRILL*",
					"AXIS"
				});
				if(chk_axis.Checked)
					Main.cfgSet( datk, 1);
				else
					Main.cfgSet( datk, 0);
				// TxtGenButton
			}
			else if(key ==  "txtgen")
			{
				// The text generation and layer dialogs work on the work structure "*HZ_DRILL*";
				// the using block closes the pointer when the dialog returns.
				using(DtaFilePointer dtaf_txtgen = DtaFilePointer.open(DtaType.kWorkStruct, DtaFilePointer.kReadWrite, "*HZ_DRILL*"))
					this.btn_txtgen.openDlg("DRILL",dtaf_txtgen);
				// LayerButton
			}
			else if(key == "layer")
			{
				using(DtaFilePointer dtaf_layer = DtaFilePointer.open(DtaType.kWorkStruct, DtaFilePointer.kReadWrite, "*HZ_DRILL*"))
					this.btn_layer.openDlg("DRILL", dtaf_layer);
				// VIEW
			}
			else if(key == "view1")
			{
				// global settings "VIEW" = 1
				Main.cfgSet( new object[]
				{
					"*HZ_DRILL*",
					"VIEW"
				}, 1);
			}
			else if(key == "view33")
			{
				// global settings "VIEW" = 33
				Main.cfgSet( new object[]
				{
					"*HZ_DRILL*",
					"VIEW"
				}, 33);
			}
			else if(key == "view0")
			{
				// global settings "VIEW" = 0
				Main.cfgSet( new object[]
				{
					"*HZ_DRILL*",
					"VIEW"
				}, 0);
			}
			else if(key == "view32")
			{
				// global settings "VIEW" = 32
				Main.cfgSet( new object[]
				{
					"*HZ_DRILL*",
					"VIEW"
				}, 32);
			}
			else if(key == "view2")
			{
				// global settings "VIEW" = 2
				Main.cfgSet( new object[]
				{
					"*HZ_DRILL*",
					"VIEW"
				}, 2);
			}
			else if(key == "view34")
			{
				// global settings "VIEW" = 34
				Main.cfgSet( new object[]
				{
					"*HZ_DRILL*",
					"VIEW"
				}, 34);
			}
			else if(key == "view3")
			{
				// global settings "VIEW" = 3
				Main.cfgSet( new object[]
				{
					"*HZ_DRILL*",
					"VIEW"
				}, 3);
			}
			// Grundbohrung
			else if(key == "ground")
			{
				// global settings "CONS" = "G"
				datk.set( new object[] {
					"*HZ_DRILL*",
					"CONS"
				});
				// Changing the hole type writes CONS, then lets Main.objGen rework the whole item
				// with option 2, and stores the result unless it is null. hole and long repeat
				// this with D and L.
				Main.cfgSet( datk, "G");
				DataItem hzran = Main.cfgGet("*HZ_DRILL*");
				Main.objGen(ref hzran, 2);
				if(hzran != null)
					Main.cfgSet("*HZ_DRILL*", hzran);
				// Durchgangsbohrung
			}
			else if(key ==  "hole")
			{
				// global settings "CONS" = "D"
				datk.set( new object[] {
					"*HZ_DRILL*",
					"CONS"
				});
				Main.cfgSet( datk, "D");
				DataItem hzran = Main.cfgGet("*HZ_DRILL*");
				Main.objGen(ref hzran, 2);
				if(hzran != null)
					Main.cfgSet("*HZ_DRILL*", hzran);

				// Langloch
			}
			else if(key ==  "long")
			{
				// global settings "CONS" = "L"
				datk.set( new object[] {
					"*HZ_DRILL*",
					"CONS"
				});
				Main.cfgSet( datk, "L");
				DataItem hzran = Main.cfgGet("*HZ_DRILL*");
				Main.objGen(ref hzran, 2);
				if(hzran != null)
					Main.cfgSet("*HZ_DRILL*", hzran);

				// Kein Bezug
			}
			else if(key ==  "no_thread")
			{
				// global settings "THREAD" = 0
				datk.set( new object[] {
					"*HZ_DRILL*",
					"THREAD"
				});
				// No reference also clears ND and DIN_TYPE. defaults then keeps the diameter typed
				// by the user instead of one taken from a norm.
				Main.cfgSet( datk, 0);
				// global settings "ND" = ""
				datk.set( new object[] {
					"*HZ_DRILL*",
					"ND"
				});
				Main.cfgSet( datk, "");
				// global settings "DIN_TYPE" = ""
				datk.set( new object[] {
					"*HZ_DRILL*",
					"DIN_TYPE"
				});
				Main.cfgSet( datk, "");

				DataItem hzran = Main.cfgGet("*HZ_DRILL*");
				Main.objGen(ref hzran, 2);

				if(hzran != null)
					Main.cfgSet("*HZ_DRILL*", hzran);

				// feine Gewindebohrung
			}
			else if(key ==  "f_thread")
			{
				// global settings "THREAD" = 1
				datk.set( new object[] {
					"*HZ_DRILL*",
					"THREAD"
				});
				// Fine thread is code 1; medium is 2, coarse 4 and inner 3 in the branches below.
				Main.cfgSet( datk, 1);

				DataItem hzran = Main.cfgGet("*HZ_DRILL*");
				Main.objGen(ref hzran, 2);

				if(hzran != null)
					Main.cfgSet("*HZ_DRILL*", hzran);

				// keine metrische Norm eingestellt -> f & m
				if(local_din == "")
				{
					// global settings "DIN_TYPE" = "M"
					datk.set( new object[] {
						"*HZ_DRILL*",
						"DIN_TYPE"
					});
					// local_din is the DIN_TYPE read before this branch. When it is empty, M is
					// stored so the threaded hole gets a norm to take its size from.
					Main.cfgSet( datk, "M");

				}
				// mittlere Gewindebohrung
			}
			else if(key ==  "m_thread")
			{
				// global settings "THREAD" = 2
				datk.set( new object[] {
					"*HZ_DRILL*",
					"THREAD"
				});
				Main.cfgSet( datk, 2);

				DataItem hzran = Main.cfgGet("*HZ_DRILL*");
				Main.objGen(ref hzran, 2);

				if(hzran != null)
					Main.cfgSet("*HZ_DRILL*", hzran);

				// keine metrische Norm eingestellt -> f & m
				if(local_din == "")
				{
					// global settings "DIN_TYPE" = "M"
					datk.set( new object[] {
						"*HZ_DRILL*",
						"DIN_TYPE"
					});
					Main.cfgSet( datk, "M");

				}
				// grobe Gewindebohrung
			}
			else if(key ==  "g_thread")
			{

				// global settings "THREAD" = 4
				datk.set( new object[] {
					"*HZ_DRILL*",
					"THREAD"
				});
				Main.cfgSet( datk, 4);

				DataItem hzran = Main.cfgGet("*HZ_DRILL*");
				Main.objGen(ref hzran, 2);

				if(hzran != null)
					Main.cfgSet("*HZ_DRILL*", hzran);

				// keine metrische Norm eingestellt -> m
				if(local_din == "")
				{
					// global settings "DIN_TYPE" = "M"
					datk.set( new object[] {
						"*HZ_DRILL*",
						"DIN_TYPE"
					});
					Main.cfgSet( datk, "M");

				}
				// Innengewinde
			}
			else if(key ==  "i_thread")
			{
				// global settings "THREAD" = 3
				datk.set( new object[] {
					"*HZ_DRILL*",
					"THREAD"
				});
				Main.cfgSet( datk, 3);

				DataItem hzran = Main.cfgGet("*HZ_DRILL*");
				Main.objGen(ref hzran, 2);

				if(hzran != null)
					Main.cfgSet("*HZ_DRILL*", hzran);

				// keine metrische Norm eingestellt -> m
				if(local_din == "")
				{
					// global settings "DIN_TYPE" = "M"
					datk.set( new object[] {
						"*HZ_DRILL*",
						"DIN_TYPE"
					});
					Main.cfgSet( datk, "M");

				}
				// NORM
			}
			else if(key ==  "norm")
			{
				// get new norm

				int new_norm_pos = lb_norm.SelectedIndex;
				// The position is looked up in dindat.getKeyList, the same list and order defaults
				// uses to fill lb_norm.
				string new_norm = "";
				// norm key
				dindat = Main.drillNormData();
				object[] metriclist = new object[0];
				dindat.getKeyList(ref metriclist);
				if (metriclist != null && metriclist.Length > 0 && metriclist[new_norm_pos].GetType() == typeof (string))
				{
					new_norm = metriclist[new_norm_pos].ToString();
				}

				// nrm is the norm the item resolved to above, M or MS for DIN_TYPE M. Picking the
				// norm already in use writes nothing.
				if (new_norm != nrm)
				{
					datk.set(new object[] { "*HZ_DRILL*", "DIN_TYPE" });
					Main.cfgSet(datk, new_norm);



					din_list = Main.drillNdLst(new_norm);

					if(din_list!=null && din_list.Length>0)
					{
						norkey = new string[din_list.Length];
						din_list.CopyTo(norkey,0);
					}


					datk.set( new object[] {
						"*HZ_DRILL*",
						"DIN",
						new_norm
					});

					// Each norm remembers its last size under "*HZ_DRILL*"/DIN/<norm>. A
					// remembered size not in the new norm's list is replaced by the first size,
					// and an empty list gives an empty ND.
					Main.cfgGet( datk, ref local_nd);
					if(norkey.Length > 0 && Array.IndexOf(norkey, local_nd) == -1)
						local_nd = norkey[0];
					else if(norkey.Length == 0)
						local_nd = "";

					datk.set( new object[] {
						"*HZ_DRILL*",
						"DIN",
						new_norm
					});
					// The size is stored both as the norm's remembered size and as the current ND.
					Main.cfgSet( datk, local_nd);

					datk.set( new object[] {
						"*HZ_DRILL*",
						"ND"
					});
					Main.cfgSet( datk, local_nd);

					// defaults runs here and again at the end of action.
					defaults();
				}
				// NORM ND
			}
			else if(key ==  "nd")
			{
				int new_norm_pos = 0;

				new_norm_pos = cb_nd.SelectedIndex;

				// defaults fills cb_nd from Main.drillNdLst of the same resolved norm, so the
				// combo position indexes norkey directly.
				string new_norm = norkey[new_norm_pos];

				if(new_norm != local_nd)
				{
					datk.set( new object[] {
						"*HZ_DRILL*",
						"DIN",
						nrm
					});
					Main.cfgSet( datk, new_norm);

					datk.set( new object[] {
						"*HZ_DRILL*",
						"ND"
					});
					Main.cfgSet( datk, new_norm);

					defaults();
				}
				// Bestellfelder öffnen
			}
			else if(key ==  "bst")
			{
				// Main.drillGen1 builds the article data for the drill itself; the TOP and BOT
				// branches build it for the sinks. Only a return of 1 from MfcDlg.Article counts
				// as accepted.
				DataItem hzran1 = Main.drillGen1(datc, "DRILL");
				if (MfcDlg.Article(hzran1) == 1)
				{
					string order="";

					Ath.objOrderGet(Main.objKey(datc,4),ref order);

					// An empty order is written as null to the session item, while the edited
					// object's data gets the order text as it is through dtaf.
					Main.cfgSet(new object[]{ "*HZ_DRILL*", "ORDER" },order.Length > 0 ? order : null);
					dtaf.lobjSet(new object[]{ "", "ORDER" }, order);

					// The header above the preview is refreshed at once from the updated item.
					obj_label.Text = Main.objLabelHeader(Main.cfgGet("*HZ_DRILL*"));
				}

				// DURCHMESSER
			}
			else if(key ==  "hz_zd")
			{

				// close dialog
				m_ret = (int) rtcode.ZD ;
				// rtcode.ZD is 2, and ZB, ZY and GZY follow as 3, 4 and 5. The method continues
				// after Close, so the label check and defaults at its end still run.
				Close();

				// BREITE
			}
			else if(key ==  "hz_zb")
			{
				// close dialog
				m_ret = (int) rtcode.ZB;
				Close();

				// TIEFE
			}
			else if(key ==  "hz_zt")
			{
				// close dialog
				m_ret = (int) rtcode.ZY;
				Close();

				// GEWINDETIEFE
			}
			else if(key ==  "hz_zg")
			{
				// close dialog
				m_ret = (int) rtcode.GZY;
				Close();

				// Durchmesser
			}
			else if(key ==  "hz_d")
			{
				// D is written only when getVal reports a value; otherwise the item keeps its old
				// diameter.
				if(tb_hz_d.getVal(ref d))
				{
					datk.set( new object[] {
						"*HZ_DRILL*",
						"D"
					});
					Main.cfgSet( datk, d);
				}

				// Breite
			}
			else if(key ==  "hz_b")
			{
				// With no valid input b keeps the width read from the session item before the
				// check below.
				double b_old = b;
				if(!tb_hz_b.getVal(ref b)) b = b_old;

				// A slot is kept at least as wide as its diameter: with d = 8 and a typed width of
				// 6, the width becomes 8 and a message is shown.
				if (b < d)
				{
					b = d;
					string msg = Main.getMsg("ATH_HZ175", "Breite muss groesser als Durchmesser sein");
					MessageBox.Show(msg,"ATHENA");
				}

				// unit_top is Angstrom only for a threaded hole whose norm unit is Angstrom. The
				// box is then switched to four decimals in millimetres before the corrected width
				// is shown.
				if(unit_top==lUnit.kDistAngstrom)
				{
					cplEditProp edp = new cplEditProp();
					edp.type        = cplTextBox.type.kFloat;
					edp.flag        = (int)(
						cplTextBox.flag.POSV        |
						cplTextBox.flag.NEGV        |
						cplTextBox.flag.NOINCR      );
					edp.prec        = 4;
					tb_hz_b.setEditFlags(edp);
					tb_hz_b.setFormat(lFormat.kPrec);
					tb_hz_b.setLUnits(lUnit.kDistMillimeter, lUnit.kDistMillimeter);
					tb_hz_b.setVal(b); // in mm
				}

				datk.set( new object[] {
					"*HZ_DRILL*",
					"B"
				});
				// Within this branch the width is always stored, also when the input was rejected
				// or raised to the diameter.
				Main.cfgSet( datk, b);

				// Tiefe
			}
			else if(key ==  "hz_t")
			{
				if(tb_hz_t.getVal(ref t ))
				{
					datk.set( new object[] {
						"*HZ_DRILL*",
						"Y"
					});
					Main.cfgSet( datk, t);
				}

				// gewindetiefe
			}
			else if(key ==  "hz_g")
			{
				if(tb_hz_g.getVal(ref g))
				{
					datk.set( new object[] {
						"*HZ_DRILL*",
						"YG"
					});
					Main.cfgSet( datk, g);
				}

				// TOP none
			}
			else if(key ==  "top_not")
			{
				datk.set( new object[] {
					"*HZ_DRILL*",
					"TOP_NRM"
				});
				// Clearing TOP_NRM and TOP_Y removes the top sink; defaults then ticks Keine and
				// empties the fields.
				Main.cfgSet( datk, null);

				datk.set( new object[] {
					"*HZ_DRILL*",
					"TOP_Y"
				});
				Main.cfgSet( datk, null);

				// TOP norm
			}
			else if(key ==  "top_nrm")
			{
				// read the default stuff
				datk.set( new object[] {
					"TOP",
					local_din
				});
				// The item keeps the sink chosen for each norm under TOP/<norm>, which din_top
				// writes. A stored name becomes TOP_NRM again.
				string new_sink = "";
				datc.get( datk, ref  new_sink);

				if(new_sink.Length>0)
				{
					datk.set( new object[] {
						"*HZ_DRILL*",
						"TOP_NRM"
					});
					Main.cfgSet( datk, new_sink);
				}

				// The same TOP/<norm> entry is read again as a number. double.MaxValue means none
				// was found, and then TOP_Y is left as it is.
				double new_t = double.MaxValue;
				datk.set(new object[]
				{
					"TOP",
					local_din
				});
				datc.get(datk, ref new_t);
				if(new_t != double.MaxValue)
				{
					datk.set( new object[] {
						"*HZ_DRILL*",
						"TOP_Y"
					});
					Main.cfgSet( datk, new_t);
				}

				// TOP CYL
			}
			else if(key ==  "top_cyl")
			{
				datk.set( new object[] {
					"*HZ_DRILL*",
					"TOP_NRM"
				});
				// CYL and CON are fixed names that defaults keeps whatever the norm and thread;
				// any other TOP_NRM must be a sink key of the norm.
				Main.cfgSet( datk, "CYL");

				// TOP CON
			}
			else if(key ==  "top_con")
			{
				datk.set( new object[] {
					"*HZ_DRILL*",
					"TOP_NRM"
				});
				Main.cfgSet( datk, "CON");

				// TOP NORM - DIN
			}
			else if(key ==  "din_top")
			{
				// SelectedIndex is -1 when nothing is selected; the range test below covers that.
				int sel = int.MaxValue;
				sel = cb_din_top.SelectedIndex;
				string key_din = "";

				datk.set( new object[] {
					local_din,
					"SINK"
				});
				sink_keys = new string[0];
				if(dindat!=null) dindat.get( datk, ref  sink_keys);

				// An index outside the sink list, such as -1 when nothing is selected, falls back
				// to the first sink key. With no sink keys key_din stays empty and nothing is
				// stored.
				if(sink_keys!=null && sel >= 0 && sel < sink_keys.Length)
				{
					key_din = sink_keys[sel];
				}
				else if(sink_keys!=null && sink_keys.Length>0)
				{
					key_din = sink_keys[0];
				}

				if(key_din.Length>0)
				{
					datk.set(new object[]
					{
						"*HZ_DRILL*",
						"TOP_NRM"
					});
					// Stored as the current top sink and as the remembered choice for this norm,
					// which top_nrm reads back as TOP/<norm>.
					Main.cfgSet(datk, key_din);

					datk.set(new object[]
					{
						"*HZ_DRILL*",
						"TOP",
						local_din
					});
					Main.cfgSet(datk, key_din);
				}
				// TOP DENDM
			}
			else if(key == "zd_top")
			{
				// TOPZD is 6 and TOPZY 7: the caller lets the user pick the top sink's diameter or
				// depth.
				m_ret = (int) rtcode.TOPZD ;
				Close();
				// TOP TIEFE
			}
			else if(key == "z_top")
			{
				m_ret = (int) rtcode.TOPZY ;
				Close();
				// TOP DUCHMESSER
			}
			else if(key == "d_top")
			{
				datk.set( new object[]{"*HZ_DRILL*","TOP_D"});
				double new_d = double.MaxValue;
				// Starts from the stored TOP_D, lets getVal take the box value, and shows the
				// result again with setVal.
				Main.cfgGet( datk, ref new_d);
				tb_d_top.getVal(ref new_d);		tb_d_top.setVal(new_d);

				// double.MaxValue still set means neither the item nor the box gave a diameter,
				// and nothing is written.
				if(new_d != double.MaxValue){
					datk.set( new object[]{"*HZ_DRILL*","TOP_D"});
					Main.cfgSet( datk, new_d);
				}
				// TOP TIEFE
			}
			else if(key ==  "t_top")
			{
				// The depth is also kept per norm under T_TOP/<norm>. defaults reads it from there
				// into TOP_Y, so switching norms brings back each norm's own depth.
				datk.set( new object[] {"*HZ_DRILL*","T_TOP",local_din});
				double new_t = double.MaxValue;
				Main.cfgGet( datk, ref new_t);
				tb_t_top.getVal(ref new_t);
				// Angstrom format when the drawing unit is Angstrom, plain precision otherwise.
				tb_t_top.setFormat(local_unit==lUnit.kDistAngstrom?lFormat.kAngstrom:lFormat.kPrec);	tb_t_top.setVal(new_t);

				if(new_t != double.MaxValue){
					datk.set( new object[] {"*HZ_DRILL*","TOP_Y"});
					Main.cfgSet( datk, new_t);

					datk.set( new object[] {"*HZ_DRILL*","T_TOP",local_din});
					Main.cfgSet( datk, new_t);
				}

				// TOP WINKEL
			}
			else if(key ==  "a_top")
			{
				datk.set( new object[] {"*HZ_DRILL*","TOP_A"});
				double new_a = double.MaxValue;
				Main.cfgGet( datk, ref new_a);
				tb_a_top.getVal(ref new_a);
				// The box value passes through Main.gDeg for display and is stored through
				// Main.gRad. defaults uses 0.5 π when TOP_A is missing.
				new_a = Main.gDeg(new_a);	tb_a_top.setVal(new_a);

				if(new_a != double.MaxValue)
				{
					datk.set( new object[] {"*HZ_DRILL*","TOP_A"});
					Main.cfgSet( datk, Main.gRad(new_a));
				}

				// TOP BEST
			}
			else if(key ==  "bst_top")
			{
				// Article data of the top sink. An accepted order goes to BST_TOP in the session
				// item only, not into the edited object's data as in bst.
				dat_sk_top = null;
				dat_sk_top = Main.drillGen1(datc,"TOP");

				if(MfcDlg.Article(dat_sk_top) == 1)
				{
					string order="";

					Ath.objOrderGet(Main.objKey(datc,4),ref order);

					Main.cfgSet(new object[]
					{
						"*HZ_DRILL*",
						"BST_TOP"
					}, order.Length > 0 ? order : null);
					obj_label.Text = Main.objLabelHeader(Main.cfgGet("*HZ_DRILL*"));
				}

				// BOT none
			}

			else if(key ==  "bot_not")
			{

				datk.set( new object[] {
					"*HZ_DRILL*",
					"BOT_NRM"
				});
				// Mirror of top_not: clearing BOT_NRM and BOT_Y removes the bottom sink.
				Main.cfgSet( datk, null);

				datk.set( new object[] {
					"*HZ_DRILL*",
					"BOT_Y"
				});
				Main.cfgSet( datk, null);

				// BOT norm
			}
			else if(key ==  "bot_nrm")
			{
				// Mirror of top_nrm, using the BOT/<norm> entry for both the sink name and the
				// depth.
				datk.set( new object[] {
					"BOT",
					local_din
				});
				string new_sink = "";
				datc.get( datk, ref  new_sink);

				if(new_sink.Length>0)
				{
					datk.set( new object[] {
						"*HZ_DRILL*",
						"BOT_NRM"
					});
					Main.cfgSet( datk, new_sink);
				}

				double new_t = double.MaxValue;
				datk.set( new object[] {"BOT",local_din});
				datc.get( datk, ref  new_t);
				if(new_t != double.MaxValue)
				{
					datk.set( new object[] {
						"*HZ_DRILL*",
						"BOT_Y"
					});
					Main.cfgSet( datk, new_t);
				}
				// BOT CYL
			}
			else if(key ==  "bot_cyl")
			{
				datk.set( new object[] {
					"*HZ_DRILL*",
					"BOT_NRM"
				});
				Main.cfgSet( datk, "CYL");
				// BOT CON
			}
			else if(key ==  "bot_con")
			{
				datk.set( new object[] {
					"*HZ_DRILL*",
					"BOT_NRM"
				});
				Main.cfgSet( datk, "CON");
				// BOT NORM - DIN
			}
			else if(key ==  "din_bot")
			{
				int sel = int.MaxValue;
				sel = cb_din_bot.SelectedIndex;
				string key_din = "";

				// Same fallback as din_top: an index outside the list takes the first sink key,
				// and with no keys nothing is stored.
				datk.set( new object[]{local_din,"SINK"});
				sink_keys = new string[0];
				if(dindat!=null) dindat.get( datk, ref  sink_keys);

				if(sink_keys!=null && sel >= 0 && sel < sink_keys.Length)
				{ key_din = sink_keys[sel];}
				else if(sink_keys!=null && sink_keys.Length>0)
				{ key_din = sink_keys[0];}
				if(key_din.Length>0)
				{
					datk.set( new object[] {"*HZ_DRILL*","BOT_NRM"});
					Main.cfgSet( datk, key_din);

					datk.set( new object[] {"*HZ_DRILL*","BOT",local_din});
					Main.cfgSet( datk, key_din);
				}
				// BOT DENDM
			}
			else if(key ==  "zd_bot")
			{
				// BOTZD is 8 and BOTZY 9: the caller lets the user pick the bottom sink's diameter
				// or depth.
				m_ret = (int) rtcode.BOTZD ;
				Close();
				// BOT TIEFE
			}
			else if(key ==  "z_bot")
			{
				m_ret = (int) rtcode.BOTZY ;
				Close();

				// BOT DURCHMESSER
			}
			else if(key ==  "d_bot")
			{
				// Mirror of d_top for BOT_D.
				datk.set( new object[]{"*HZ_DRILL*","BOT_D"});
				double new_d = double.MaxValue;
				Main.cfgGet( datk, ref new_d);
				tb_d_bot.getVal(ref new_d);		tb_d_bot.setVal(new_d);

				if(new_d != double.MaxValue){
					datk.set( new object[]{"*HZ_DRILL*","BOT_D"});
					Main.cfgSet( datk, new_d);
				}

				// BOT TIEFE
			}
			else if(key ==  "t_bot")
			{
				// The bottom depth is kept per norm under T_BOT/<norm>; defaults reads it into
				// BOT_Y.
				datk.set( new object[] {"*HZ_DRILL*","T_BOT",local_din});
				double new_t = double.MaxValue;
				Main.cfgGet( datk, ref new_t);
				tb_t_bot.getVal(ref new_t);
				tb_t_bot.setFormat(local_unit==lUnit.kDistAngstrom?lFormat.kAngstrom:lFormat.kPrec);	tb_t_bot.setVal(new_t);

				if(new_t != double.MaxValue){
					datk.set( new object[] {"*HZ_DRILL*","BOT_Y"});
					Main.cfgSet( datk, new_t);

					datk.set( new object[] {"*HZ_DRILL*","T_BOT",local_din});
					Main.cfgSet( datk, new_t);
				}

				// BOT WINKEL
			}
			else if(key ==  "a_bot")
			{
				// Mirror of a_top for BOT_A.
				datk.set( new object[] {"*HZ_DRILL*","BOT_A"});
				double new_a = double.MaxValue;
				Main.cfgGet( datk, ref new_a);
				tb_a_bot.getVal(ref new_a);
				new_a = Main.gDeg(new_a);	tb_a_bot.setVal(new_a);

				if(new_a != double.MaxValue)
				{
					datk.set( new object[] {"*HZ_DRILL*","BOT_A"});
					Main.cfgSet( datk, Main.gRad(new_a));
				}

				// BOT BEST
			}
			else if(key ==  "bst_bot")
			{
				DataItem hzran = null;
				// Article data of the bottom sink; an accepted order goes to BST_BOT.
				hzran = Main.drillGen1(datc,"BOT");

				if(MfcDlg.Article(hzran) == 1)
				{
					string order="";

					Ath.objOrderGet(Main.objKey(datc,4),ref order);

					Main.cfgSet(new object[]{
						"*HZ_DRILL*",
						"BST_BOT"
					            }, order.Length > 0 ? order : null);
					obj_label.Text = Main.objLabelHeader(Main.cfgGet("*HZ_DRILL*"));
				}

				// RESTORE OBJ
			}
			else if(  key == "restore" )
			{
				int ret = 0;
				// The restore dialog gets this window's handle. Only RET_OK sets up the session
				// item again through Main.drillInit.
				ret = LspDlg.ObjRestore("DRILL",1, Handle.ToInt32());
				if(ret == LanlaVo.Lsp.RET_OK)
				{
					Main.drillInit();
				}
				// SAVE OBJ
			}
			else if(key ==  "save")
			{
				// drillInit runs first. Then the item built by Main.drillGen is written under GEN
				// into the edited object's data when dtaf is not null, and LspDlg.ObjSave saves
				// the DRILL object.
				Main.drillInit();

				DataKey datk_c = new DataKey();
				datk_c.set("GEN");
				if(dtaf != null)
					dtaf.set(datk_c, Main.drillGen(Main.cfgGet("*HZ_DRILL*")));
				LspDlg.ObjSave("DRILL");
				defaults();
				// OBJECT
			}
			else if(key ==  "object")
			{
				// OBJ is 10: the caller lets the user pick an object.
				m_ret = (int) rtcode.OBJ ;
				Close();

				// PRESET
			}
			else if(key ==  "preset")
			{
				// The preset is taken from the current session item, with ORIG set to null before
				// Ath.ObjPresetSave receives it.
				datc = Main.cfgGet("*HZ_DRILL*");
				if(datc != null) datc.set("ORIG", null);
				Ath.ObjPresetSave("DRILL",datc);

				// PRESET REMOVE
			}
			else if(key ==  "preset_rem")
			{
				// The message is shown only when ObjPresetRem returns 1; defaults then sets
				// btn_preset_rem from the presets that remain.
				if(Ath.ObjPresetRem("DRILL") == 1)
				{
					string msgText="";
					msgText = Main.objTypeLabel("DRILL");
					msgText += "\n" + Main.getMsg("ATH_ELEM_049","Voreinstellungen entfernt");
					MessageBox.Show(msgText,"ATHENA",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				}
				defaults();
				// RESET
			}
			else if(key ==  "reset")
			{
				// Reset drops the session item, lets Main.drillInit build it anew, and makes the
				// next dialog start open the main tab; the open tab is not changed now.
				Main.cfgSet("*HZ_DRILL*",null);
				Main.drillInit();

				// reset mode
				datk.set( new object[] {"*DRILL*","MODE"});
				Main.cfgSet( datk, "MAIN");
			}

			// object von anwendungsdaten auf automatische objektverwaltung updaten

			string objects_setting_label2 = Main.objKey(Main.cfgGet("*HZ_DRILL*"), 3);
			// The label before and after the branch is key 3 of Main.objKey. When both are
			// non-empty and differ, Methods.objGenObjPropSync updates the DRILL object properties;
			// null or empty on either side skips it.
			if (objects_setting_label != null &&
			    objects_setting_label2 != null &&
			    objects_setting_label.Length > 0 &&
			    objects_setting_label2.Length > 0 &&
			    !objects_setting_label.Equals(objects_setting_label2))
			{
				Methods.objGenObjPropSync("DRILL");
			}

			// defaults draws the final item.
			defaults();
			// dtaf is closed after every branch that may write through it.
			DtaFilePointer.close(ref dtaf);
		}
		#endregion



		/******************************************
		 * DEFAULTS
		 * Aktualisiert dialog und Voransicht
		 * ***************************************/
		private void defaults()
		{
			// signalize dialog is running
			m_defaults_is_running = true;

			// display hzeug
			obj_label.Text = Main.objLabelHeader(Main.cfgGet("*HZ_DRILL*"));

			// read settings from "*DRILL*"
			ArrayList tmp = new ArrayList();
			// defaults corrects the session item, stores it back, then fills lists and preview.
			// The running flag set just above makes action and action0 ignore the control events
			// raised here.
			DataItem hzran = new DataItem();
			string local_err = "";
			DataItem datc = Main.cfgGet("*HZ_DRILL*");
			// A missing session item gives an empty one, so all reads below keep their starting
			// values.
			if(datc==null)datc=new DataItem();
			int dummy = int.MaxValue;

			DataKey datk = new DataKey();

			// READ PROFILE ENABLE/DISABLE STUFF

			datk.set( new object[] {"*DRILL*","MODE"});
			string mode = "";
			// mode is reused later for SINK_MODE and is cleared together with the unit labels.
			Main.cfgGet( datk, ref mode);

			// CONS drives which controls are enabled for the hole type further down.
			string cons = "";
			datc.get( "CONS", ref  cons);

			// thread
			int thread = int.MaxValue;
			// int.MaxValue stays when THREAD is missing; that value matches none of the thread
			// branches below.
			datc.get( "THREAD", ref thread);

			// correct thread with UNSECN
			if(cons == "L" && thread == 3) thread = 2;

			// norm data
			DataItem dindat = Main.drillNormData();

			// din
			string nrm = "";
			datc.get( "DIN_TYPE", ref nrm);

			// key range from actual din nrm
			// metrische zu fein/mittel drei muss raus.
			object[] keys = new object[0];
			// keys is the list of norm names. An empty entry is put in front, so DIN_TYPE ""
			// counts as valid.
			dindat.getKeyList(ref keys);
			tmp = new ArrayList(keys);
			if(tmp.Count > 0)
			{
				tmp.Insert(0,"");
			}
			// A DIN_TYPE not among the norms falls back to M. Example: keys {M, X} become {"", M,
			// X}; DIN_TYPE "" or X stays, and Y becomes M. With no keys at all nrm stays as read.
			if(tmp != null && tmp.Count>0 && tmp.IndexOf(nrm)==-1)
			{
				nrm = "M";
			}

			string[] tap = new string[0];
			object[] key = new object[0];
			// tap holds the size list of nrm and stays empty when Main.drillNdLst returns none.
			key = Main.drillNdLst(nrm);
			if(key!=null && key.Length>0)
			{
				tmp = new ArrayList(key);
				tap = new string[tmp.Count];
				tmp.CopyTo(tap,0);
			}

			// D
			double d = 0;
			datc.get( "D", ref  d);

			// B
			double b = 0;
			datc.get( "B", ref  b);
			// The width is kept at least as large as the diameter: B 5 with D 8 becomes 8.
			b = Math.Max(b,d);

			// Y
			double y = 0;
			datc.get( "Y", ref  y);

			// AXIS
			int axis = 0;
			datc.get("AXIS", ref axis);

			// VIEW
			int view = int.MaxValue;
			// VIEW starts at int.MaxValue. An unset VIEW checks no view button and counts as a 2D
			// view in the OK check.
			datc.get("VIEW", ref view);

			// TXTGEN
			int txtgen = int.MaxValue;
			datc.get("TXTGEN", ref txtgen);

			// ND
			datk.set( new object[] {"DIN",nrm});
			string local_nd = "";
			// This is the size remembered for the norm under DIN/<norm>. When it is not in the
			// list it becomes the first size; with an empty list it stays as read.
			datc.get( datk, ref  local_nd);
			if( tap != null && tap.Length > 0 && Array.IndexOf(tap, local_nd)==-1) local_nd = tap[0];

			// TOP
			string sink_top = "";
			datc.get( "TOP_NRM", ref  sink_top);
			// A norm sink is kept only with thread 1 to 4 and a name among the norm's sink keys;
			// with thread 0 or an unknown code only CYL and CON remain.
			int[] allowed_threads = new int[4] { 1, 2, 3, 4 };
			datk.set( new object[] {nrm,"SINK"});
			string[] sink_keys = new string[0];
			if(dindat!=null) dindat.get( datk, ref sink_keys);
			if( sink_top !="CYL" && sink_top!= "CON")
			{
				if(Array.IndexOf(allowed_threads, thread) == -1 ||
				    sink_keys == null || sink_keys.Length <= 0 || Array.IndexOf(sink_keys, sink_top)==-1 )
					sink_top = "";
			}

			// BOT
			string sink_bot = "";
			datc.get( "BOT_NRM", ref  sink_bot);
			// A hole with CONS G gets no bottom sink at all, not even CYL or CON.
			if(cons == "G") sink_bot = "";
			if( sink_bot !="CYL" && sink_bot!= "CON")
			{
				if( allowed_threads.Length <= 0 ||
				    Array.IndexOf(allowed_threads, thread) == -1 ||
				    sink_keys == null || sink_keys.Length <= 0 || Array.IndexOf(sink_keys, sink_bot)==-1 )
					sink_bot = "";
			}

			// units
			lUnit local_unit = lUnit.kDistMillimeter;
			local_unit = Main.acadUnitGet();
			Main.lunits();

			// original object
			Ename ename_orig = new Ename();
			datk.set( new object[] {"*HZ_DRILL*","ORIG"});
			// isOrig tells whether ORIG names an original object; it controls the OK check and the
			// info text below.
			bool isOrig = Main.cfgGet( datk, ref ename_orig);
			int orig_obj_view = int.MaxValue;
			// With projections the original object's data is opened to read its VIEW into
			// orig_obj_view.
			if(m_projects > 0)
			{
				DtaFilePointer dtaf_orig = DtaFilePointer.open(DtaType.kOrigStruct, DtaFilePointer.kReadWrite, ename_orig, null);
				dtaf_orig.lobjGet("VIEW", ref orig_obj_view);
				DtaFilePointer.close(ref dtaf_orig);
			}

			// update item
			datc.set("B", b);
			// Sinks cleared above are written as null and are stored that way when the item is
			// saved back.
			datc.set("TOP_NRM", sink_top.Length>0?sink_top:null);
			datc.set("BOT_NRM", sink_bot.Length>0?sink_bot:null);
			// THREAD
			datc.set("THREAD", thread);

			// BEST read order from configothek item
			string local_order_top = "";
			// Order numbers come from the article data of the drill and of each set sink; a sink
			// that is not set is not looked up and keeps an empty order.
			hzran = Main.drillGen1(datc, "DRILL");
			Ath.objOrderGet(Main.objKey(hzran,4),ref local_order_top);

			string local_order_sink_top = "";
			hzran = Main.drillGen1(datc,"TOP");
			if(sink_top.Length>0)
				Ath.objOrderGet(Main.objKey(hzran,4),ref local_order_sink_top);

			string local_order_sink_bot = "";
			hzran = Main.drillGen1(datc,"BOT");
			if(sink_bot.Length>0)
				Ath.objOrderGet(Main.objKey(hzran,4),ref local_order_sink_bot);

			// Empty orders are stored as null, while the labels show an empty string.
			datc.set("ORDER",  local_order_top.Length> 0? local_order_top:null);
			datc.set("BST_TOP",local_order_sink_top.Length> 0? local_order_sink_top:null);
			datc.set("BST_BOT",local_order_sink_bot.Length> 0? local_order_sink_bot:null);

			this.lbl_order.Text = local_order_top.Length >0? local_order_top:"";
			this.lbl_bst_top.Text = local_order_sink_top.Length >0? local_order_sink_top:"";
			this.lbl_bst_bot.Text = local_order_sink_bot.Length >0? local_order_sink_bot:"";

			// THREAD
			double local_d2 = 0.0;

			// Diameter by thread code. 0 keeps the user's D, copies it to D1 and clears ND. 1, 2
			// and 4 take the fine, medium or coarse diameter of the size. 3 takes the core
			// diameter as D and the thread diameter as D1. Each code then raises the width to the
			// new diameter.
			if(thread==0)           // Kein Bezug                 //0.0 = D2 machen NICHTS
			{
				local_d2 = d;
				b = Math.Max(b,d);
				local_nd = "";
			}
			else if(thread==1)      // Durchgang fein             // 1.0 = D x Feingewindebohrer
			{
				d = Main.drillDiameter(nrm, local_nd, "Fein");
				local_d2 = d;
				b = Math.Max(d,b);
			}
			else if(thread==2)      // Durchgang mittel           // 2.0 = D x Mittelgewindebohrer
			{
				d = Main.drillDiameter(nrm, local_nd, "Mittel");
				local_d2 = d;
				b = Math.Max(d,b);
			}
			else if(thread==4)      // Durchgang grob
			{
				d = Main.drillDiameter(nrm, local_nd, "GROB");
				local_d2 = d;
				b = Math.Max(d,b);
			}
			else if(thread==3)      // Innengewinde               // 3.0 = D x Kernlochbohrer + D2 x Gewindebohrer
			{
				d = Main.drillDiameter(nrm, local_nd, "Kern");
				local_d2 = Main.drillDiameter(nrm, local_nd, "");
				b = Math.Max(d,b);
			}
			// update item
			datc.set("D", d);
			// D1 is the second diameter. For an unknown thread code it stays 0. The sink diameters
			// and the thread depth limit use the larger of D and D1.
			datc.set("D1", local_d2);
			datc.set("B", b);
			datc.set("ND", local_nd);

			// TIEFE GEWINDE und
			double yg = double.MaxValue;
			// YG stays double.MaxValue when missing, which makes the limit computed next become
			// the new value.
			datc.get(   "YG", ref yg);


			// berechne yg max neu
			double yg_max = y - (Math.Max(d,local_d2)*Math.Sin(Main.gRad(180.0/6.0))/(2.0*Math.Cos(Main.gRad(180.0/6.0))));



			// update yg, yg ist gesetzt damit hier nichts falsch ist.
			if(yg == double.MaxValue)
				yg = yg_max; // yg neu berechnen da vorher alles zurückgesetzt wurde

			// yg_max is the depth minus half the larger diameter times the tangent of
			// Main.gRad(30.0). Taking that as 30 degrees, y = 20 and d = 10 give 20 − 10 · 0.577 /
			// 2 ≈ 17.11. YG is then clamped into 0 … yg_max, so 25 becomes 17.11, and a negative
			// yg_max gives 0.
			yg=Math.Max(0,Math.Min(yg,yg_max));
			datc.set("YG", yg);


			// SENKUNG top
			double d_top = 0;
			datc.get( "TOP_D", ref  d_top);
			// The top sink diameter is at least the hole: D 6.8, D1 8 and a stored TOP_D of 0 give
			// 8.
			d_top = Math.Max(Math.Max(d,local_d2),d_top);


			double a_top = 0.5 * Math.PI;
			// A missing angle becomes 0.5 π; get returning false is the test for missing.
			if(!datc.get("TOP_A", ref  a_top ))
				a_top = 0.5 * Math.PI;

			datk.set( new object[] {"T_TOP",nrm});
			double t_top = double.MaxValue;
			// TOP_Y is reloaded from the depth kept under T_TOP/<norm>. With none it is set to
			// double.MaxValue, which the display code treats as no value.
			datc.get( datk, ref  t_top);		datc.set( "TOP_Y", t_top);
			datc.set("TOP_D", d_top);
			datc.set("TOP_A", a_top);

			// SENKUNG bot
			double d_bot = 0;
			datc.get( "BOT_D", ref  d_bot);
			d_bot = Math.Max(Math.Max(d,local_d2),d_bot);

			double a_bot = 0.5 * Math.PI;
			if(!datc.get("BOT_A", ref  a_bot))
				a_bot = 0.5 * Math.PI;

			// Same for the bottom sink with T_BOT/<norm> and BOT_Y.
			datk.set( new object[] {"T_BOT",nrm});
			double t_bot = double.MaxValue;
			datc.get( datk, ref  t_bot);		datc.set( "BOT_Y", t_bot);
			datc.set("BOT_D", d_bot);
			datc.set("BOT_A", a_bot);

			// bottom visible only for Durchgangsbohrung
			btn_hz_zt.Enabled = !isSubDlg();
			// Pick buttons are off whenever isSubDlg is true. Only a slot (L) has an editable
			// width and no inner thread, and a G hole has all bottom sink options off. The Norm
			// options need a thread here, but the top one is set again below from the sink list.
			if(cons == "G")
			{
				radio_ground.Checked = true;
				tb_hz_b.Enabled = false;
				btn_hz_zb.Enabled = false;
				radio_i_thread.Enabled = true;
				if(thread==0)
				{
					radio_top_nrm.Enabled = false;
				}
				else
				{
					radio_top_nrm.Enabled = true;
				}
				radio_bot_not.Enabled = false;
				radio_bot_nrm.Enabled = false;
				radio_bot_cyl.Enabled = false;
				radio_bot_con.Enabled = false;
			}
			else if(cons == "D")
			{
				radio_hole.Checked = true;
				tb_hz_b.Enabled = false;
				btn_hz_zb.Enabled = false;
				radio_i_thread.Enabled = true;
				if(thread==0)
				{
					radio_top_nrm.Enabled = false;
				}
				else
				{
					radio_top_nrm.Enabled = true;
				}
				radio_bot_not.Enabled = true;
				if(thread==0)
				{
					radio_bot_nrm.Enabled = false;
				}
				else
				{
					radio_bot_nrm.Enabled = true;
				}
				radio_bot_cyl.Enabled = true;
				radio_bot_con.Enabled = true;
			}
			else if(cons == "L")
			{
				radio_long.Checked = true;
				tb_hz_b.Enabled = true;
				btn_hz_zb.Enabled = !this.isSubDlg();
				radio_i_thread.Enabled = false;
				if(thread==0)
				{
					radio_top_nrm.Enabled = false;
				}
				else
				{
					radio_top_nrm.Enabled = true;
				}
				radio_bot_not.Enabled = true;
				if(thread==0)
				{
					radio_bot_nrm.Enabled = false;
				}
				else
				{
					radio_bot_nrm.Enabled = true;
				}
				radio_bot_cyl.Enabled = true;
				radio_bot_con.Enabled = true;
			}

			// ok button visible only for objects that are suitable for the pictured view
			bool is_view_mtc_with_obj = true;
			// OK stays enabled for a new object. With projections only the original's view is
			// allowed. Without them, moving between the 3D view 3 and any 2D view is blocked,
			// while 2D views may change among themselves: original 1 with view 33 passes, original
			// 3 with view 1 is blocked.
			if (isOrig == false)
			{
				is_view_mtc_with_obj = true;
			}
			else if (m_projects > 0)
			{
				is_view_mtc_with_obj = _origView == view;
			}
			else if (_origView == 3 && view != 3
			         || _origView != 3 && view == 3
			        )
			{
				is_view_mtc_with_obj = false;
			}
			else
			{
				is_view_mtc_with_obj = true;
			}


			if (is_view_mtc_with_obj)
			{
				btn_OK.Enabled = true;
				infoTxtView.Visible = false;
			}
			else
			{
				btn_OK.Enabled = false;
				infoTxtView.Visible = true;
				infoTxtView.Text = Main.getMsg("ATH_MFC_OBJ_005", "nicht einfügbare Ansicht");
			}

			// preset VIEW
			switch(view)
			{
				// Checks the button of the stored view; a code outside the seven leaves every
				// button as it was.
				case 1:
					btn_view1.Checked = true;
					break;
				case 2:
					btn_view2.Checked = true;
					break;
				case 34:
					btn_view34.Checked = true;
					break;
				case 33:
					btn_view33.Checked = true;
					break;
				case 0:
					btn_view0.Checked = true;
					break;
				case 32:
					btn_view32.Checked = true;
					break;
				case 3:
					btn_view3.Checked = true;
					break;
			}

			// axis
			if(axis==1) chk_axis.Checked = true;
			else if(axis==0) chk_axis.Checked = false;


			// presets thread
			if(thread==0)
			{
				// Only thread 0 allows a typed diameter. For a threaded hole the diameter comes
				// from the norm, so its box and pick button are off.
				radio_no_thread.Checked=true;
				this.tb_hz_d.Enabled = true;
				this.btn_hz_zd.Enabled = !this.isSubDlg();
			}
			else if(thread==1)
			{
				radio_f_thread.Checked=true;
				tb_hz_d.Enabled = false;
				this.btn_hz_zd.Enabled = false;
			}
			else if(thread==2)
			{
				radio_m_thread.Checked=true;
				tb_hz_d.Enabled = false;
				this.btn_hz_zd.Enabled = false;
			}
			else if(thread==4)
			{
				radio_g_thread.Checked=true;
				tb_hz_d.Enabled = false;
				this.btn_hz_zd.Enabled = false;
			}
			else if(thread==3)
			{
				radio_i_thread.Checked=true;
				tb_hz_d.Enabled = false;
				this.btn_hz_zd.Enabled = false;
			}

			// Thread depth applies only to a G hole with inner thread; otherwise the box and its
			// unit label are emptied. In Angstrom units no unit text is shown.
			if(cons=="G"&&thread==3)
			{
				tb_hz_g.Enabled = true;
				tb_hz_g.setVal(yg);
				if(Main.acadUnitGet() != lUnit.kDistAngstrom)
				{
					this.lbl_g_unit.Text = Main.acad_unit_sh(Main.acadUnitGet());
				}
				else
				{
					this.lbl_g_unit.Text = "";
				}
				this.btn_hz_zg.Enabled = !this.isSubDlg();
			}
			else
			{
				tb_hz_g.Enabled = false;
				tb_hz_g.Text="";
				this.lbl_g_unit.Text = "";
				this.btn_hz_zg.Enabled = false;
			}

			// SENKUNG TOP
			// objekt globale dindat
			datk.set( new object[] {nrm,"SINK"});
			// The sink keys of the resolved norm decide whether Norm can be chosen for the top
			// sink.
			sink_keys = new string[0];
			if(dindat!=null) dindat.get( datk, ref  sink_keys);

			this.cb_din_top.Items.Clear();

			if(sink_keys != null && sink_keys.Length>0)
			{
				this.radio_top_nrm.Enabled = true;
			}
			else
			{
				this.radio_top_nrm.Enabled = false;
			}

			// CYL edits depth and diameter, CON edits depth and angle, and a norm sink is chosen
			// from the list; with no sink every field is emptied and off. Each case also ticks or
			// unticks the popup check box to match.
			if(sink_top == "CYL")
			{
				radio_top_cyl.Checked = true;
				this.athModalPopup_Check1.InternalCheckBox.Checked = true;
				this.cb_din_top.Enabled = false;

				// VORGABE?
				this.tb_t_top.Enabled = true;
				this.tb_t_top.setFormat(local_unit==lUnit.kDistAngstrom?lFormat.kAngstrom:lFormat.kPrec);
				this.tb_t_top.setVal(t_top);			//LAST VALUES

				this.btn_z_top.Enabled = !isSubDlg();
				this.lbl_zwk_top.Text = "";
				this.lbl_v_top.Text = "";

				this.tb_d_top.Enabled = true;
				this.tb_d_top.setFormat(local_unit==lUnit.kDistAngstrom?lFormat.kAngstrom:lFormat.kPrec);
				this.tb_d_top.setVal(d_top);			//LAST VALUES

				this.btn_zd_top.Enabled = !isSubDlg();
				this.tb_a_top.Enabled = false;
				this.tb_a_top.Text="";
				this.lbl_atxt_top.Enabled = false;
			}
			else if(sink_top == "CON")
			{
				radio_top_con.Checked = true;
				this.athModalPopup_Check1.InternalCheckBox.Checked = true;
				this.cb_din_top.Enabled = false;

				this.tb_t_top.Enabled = true;
				this.tb_t_top.setFormat(local_unit==lUnit.kDistAngstrom?lFormat.kAngstrom:lFormat.kPrec);
				this.tb_t_top.setVal(t_top);			//LAST VALUES

				this.btn_z_top.Enabled = !isSubDlg();
				this.lbl_zwk_top.Text = "";
				this.lbl_v_top.Text = "";

				this.tb_a_top.Enabled = true;
				this.tb_a_top.setVal(a_top);			//LAST VALUES

				this.btn_zd_top.Enabled = false;
				this.tb_d_top.Enabled = false;
				this.tb_d_top.Text="";
				this.lbl_atxt_top.Enabled = true;
			}
			else if(sink_top.Length>0)
			{
				radio_top_nrm.Checked = true;
				this.athModalPopup_Check1.InternalCheckBox.Checked = true;
				this.cb_din_top.Enabled = true;

				bool tt_top = false;
				// Only sink names matching DIN974* get an editable depth. For the others the depth
				// box is emptied and off, and the norm depth appears in lbl_v_top.
				tt_top = Main.strMatch(sink_top,"DIN974*");

				if(tt_top)
				{
					this.tb_t_top.Enabled = true;
					this.btn_z_top.Enabled = !isSubDlg();
				}
				else
				{
					tb_t_top.Text="";
					this.tb_t_top.Enabled = false;
					this.btn_z_top.Enabled = false;
				}

				datk.set( new object[] {nrm,"SINK"});
				sink_keys = new string[0];
				if(dindat!=null) dindat.get( datk, ref  sink_keys);

				if(sink_top.Length>0)
				{
					// One combo entry per sink key, built as the DIN/ISO text, four spaces, then
					// the label; when both texts are equal the first is left out.
					for(int i=0;i<sink_keys.Length;i++)
					{
						hzran = new DataItem();
						hzran.set("TYPE","DIN");
						hzran.set("GRP","DIN00074");
						hzran.set("NAM",sink_keys[i]);

						string din = "";
						din = Main.normDinIso(hzran);

						string mes = "";
						mes = Main.normMsgTxt(hzran, "LABEL", "-1");

						if(din==mes)
						{
							din = "";
						}
						mes = din + "    " + mes;
						this.cb_din_top.Items.Insert(i,mes);
					}

					hzran = new DataItem();
					dummy = int.MaxValue;
					string[] key_sink  = new string[0];
					datk.set( new object[] {nrm,"SINK"});
					if(dindat!=null) dindat.get( datk, ref  key_sink);
					if(key_sink!=null && key_sink.Length > 0)
						dummy = Array.IndexOf(key_sink, sink_top);
					hzran.set("TYPE","DIN");
					hzran.set("GRP","DIN00074");
					hzran.set("NAM",sink_top);

					string rem = "";
					rem = Main.normMsgTxt(hzran, "REM", "-1");
					string use = "";
					use = Main.normMsgTxt(hzran, "USE", "-1");

					rem = rem + " " + use;

					string[] path = new string[0];
					// The norm data path is the sink's object stack plus the size and DATA. The
					// last number found there becomes the norm depth v, or double.MaxValue when
					// there is none.
					Main.normObjStack(hzran,ref path);
					object[] path_data = new object[path.Length+2];
					path.CopyTo(path_data,0);
					path_data[path_data.Length-2] = local_nd;
					path_data[path_data.Length-1] = "DATA";
					double[] val = new double[0];
					DataItem norm_data = Main.normGet(path_data);
					if(norm_data != null) norm_data.get(null, ref val);

					double v = double.MaxValue;
					if(val!=null && val.Length>0)
						v = val[val.Length-1];

					// A stored depth wins when the depth is editable. Otherwise the norm depth is
					// converted from millimetres to the drawing unit and shown, but only in an
					// enabled box.
					if(t_top != double.MaxValue && tt_top != false)
					{
						tb_t_top.setFormat(local_unit == lUnit.kDistAngstrom ? lFormat.kAngstrom : lFormat.kPrec);
						tb_t_top.setVal(t_top);
					}
					else if(v != double.MaxValue)
					{
						Main.acad_unit_cv(ref v, lUnit.kDistMillimeter, local_unit);
						tb_t_top.setFormat(local_unit == lUnit.kDistAngstrom ? lFormat.kAngstrom : lFormat.kPrec);
						if(tb_t_top.Enabled) tb_t_top.setVal(v);
					}

					if(dummy != -1 && dummy != int.MaxValue) cb_din_top.SelectedIndex = dummy;
					else cb_din_top.SelectedIndex = 0;
					this.lbl_zwk_top.Text = rem;
					local_err = "";
					this.lbl_v_top.Text = "";
					// The hint shows the norm depth with two decimals and the mm text. A
					// fixed-depth sink without data for the size shows the size plus Keine
					// Senkung, and that text also goes to lbl_sink_error.
					if( sink_top.Length > 0 && v != double.MaxValue && tt_top != false )
					{
						string msg_0 = "";
						string msg_1 = "";
						string msg_2 = "";
						msg_0 = Main.getMsg("NRM1020", "Vorgabetiefe");
						Main.cplRtoS(ref msg_1, v, lFormat.kPrec, 2);
						msg_2 = Main.getMsg("NRM1004", "mm");
						this.lbl_v_top.Text = msg_0 + " " + msg_1 + " " + msg_2;
					}
					else if(  sink_top.Length > 0 && v == double.MaxValue && !tt_top)
					{
						local_err = local_nd + " " + Main.getMsg("ATH_HLBZ_044", "Keine Senkung");
						this.lbl_v_top.Text = local_nd + " " + Main.getMsg("ATH_HLBZ_044", "Keine Senkung");
					}
					else
					{
						this.lbl_v_top.Text = "";
					}

					this.tb_a_top.Text="";
					this.tb_a_top.Enabled = false;
					this.lbl_atxt_top.Enabled = false;
					this.tb_d_top.Text="";
					this.tb_d_top.Enabled = false;
					this.btn_zd_top.Enabled = false;
				}
			}
			else
			{
				// No top sink: the check box is unticked and every top field is emptied and
				// disabled.
				radio_top_not.Checked = true;
				this.athModalPopup_Check1.InternalCheckBox.Checked = false;

				this.cb_din_top.Enabled = false;

				this.tb_t_top.Text="";
				this.tb_t_top.Enabled = false;
				this.btn_z_top.Enabled = false;
				this.lbl_zwk_top.Text = "";
				this.lbl_v_top.Text = "";

				this.tb_a_top.Text="";
				this.tb_a_top.Enabled = false;
				this.lbl_atxt_top.Enabled = false;
				this.tb_d_top.Text="";
				this.tb_d_top.Enabled = false;
				this.btn_zd_top.Enabled = false;
			}

			// Best top
			if(sink_top.Length>0)
			{
				// The article button needs a sink to build article data for.
				this.btn_bst_top.Enabled = true;
			}
			else
			{
				this.btn_bst_top.Enabled = false;
			}

			// Norm din sink
			datk.set( new object[] {nrm,"SINK"});
			sink_keys = new string[0];
			if(dindat!=null) dindat.get( datk, ref  sink_keys);
			// A G hole keeps the bottom Norm option off as set above; otherwise it follows whether
			// the norm has sink keys.
			if(cons != "G") this.radio_bot_nrm.Enabled = (sink_keys!=null && sink_keys.Length>0);

			// Senkung bot

			this.cb_din_bot.Items.Clear();

			// The bottom sink block mirrors the top block with the BOT keys and controls.
			if(sink_bot=="CYL")
			{
				this.radio_bot_cyl.Checked = true;
				this.athModalPopup_Check2.InternalCheckBox.Checked = true;

				this.cb_din_bot.Enabled = false;

				// vorgabe tiefe ist letzter wert
				this.tb_t_bot.Enabled = true;
				this.tb_t_bot.setFormat(local_unit==lUnit.kDistAngstrom?lFormat.kAngstrom:lFormat.kPrec);
				this.tb_t_bot.setVal(t_bot);			//LAST VALUES

				this.btn_z_bot.Enabled = !isSubDlg();
				this.lbl_zwk_bot.Text = "";
				this.lbl_v_bot.Text = "";

				this.tb_d_bot.Enabled = true;
				this.tb_d_bot.setFormat(local_unit==lUnit.kDistAngstrom?lFormat.kAngstrom:lFormat.kPrec);
				this.tb_d_bot.setVal(d_bot);			//LAST VALUES

				this.btn_zd_bot.Enabled = !isSubDlg();
				this.tb_a_bot.Enabled = false;
				this.tb_a_bot.Text="";
				this.lbl_atxt_bot.Enabled = false;
			}
			else if(sink_bot=="CON")
			{
				this.radio_bot_con.Checked = true;
				this.athModalPopup_Check2.InternalCheckBox.Checked = true;
				this.cb_din_bot.Enabled = false;

				this.tb_t_bot.Enabled = true;
				this.tb_t_bot.setFormat(local_unit==lUnit.kDistAngstrom?lFormat.kAngstrom:lFormat.kPrec);
				this.tb_t_bot.setVal(t_bot);			//LAST VALUES

				this.btn_z_bot.Enabled = !isSubDlg();
				this.lbl_zwk_bot.Text = "";
				this.lbl_v_bot.Text = "";

				this.tb_a_bot.Enabled = true;
				this.tb_a_bot.setVal(a_bot);			//LAST VALUES

				this.btn_zd_bot.Enabled = false;
				this.tb_d_bot.Enabled = false;
				this.tb_d_bot.Text="";
				this.lbl_atxt_bot.Enabled = true;
			}
			else if(sink_bot.Length>0)
			{
				this.radio_bot_nrm.Checked = true;
				this.athModalPopup_Check2.InternalCheckBox.Checked = true;
				this.cb_din_bot.Enabled = true;

				bool tt_bot;
				tt_bot = false;
				tt_bot = Main.strMatch(sink_bot,"DIN974*");
				if(sink_bot.Length>0 && tt_bot != false)
				{
					this.tb_t_bot.Enabled = true;
					this.btn_z_bot.Enabled = !isSubDlg();
				}
				else
				{
					tb_t_bot.Text="";
					this.tb_t_bot.Enabled = false;
					this.btn_z_bot.Enabled = false;
				}

				datk.set( new object[] {nrm,"SINK"});
				sink_keys = new string[0];
				if(dindat!=null) dindat.get( datk, ref  sink_keys);

				// The bottom list is built only when the norm has sink keys.
				if(sink_bot.Length>0 && sink_keys!=null && sink_keys.Length>0)
				{
					for(int i=0;i<sink_keys.Length;i++)
					{
						hzran = new DataItem();
						hzran.set("TYPE","DIN");
						hzran.set("GRP","DIN00074");
						hzran.set("NAM",sink_keys[i]);

						string din = "";
						din = Main.normDinIso(hzran);

						string mes = "";
						mes = Main.normMsgTxt(hzran, "LABEL", "-1");

						if(din==mes)
						{
							din = "";
						}
						mes = din + "    " + mes;
						this.cb_din_bot.Items.Insert(i,mes);
					}

					hzran = new DataItem();
					dummy = int.MaxValue;
					string[] key_sink = new string[0];
					datk.set( new object[] {nrm,"SINK"});
					if(dindat!=null) dindat.get( datk, ref  key_sink);
					if(key_sink!=null && key_sink.Length > 0)
						dummy = Array.IndexOf(key_sink, sink_bot);
					hzran.set("TYPE","DIN");
					hzran.set("GRP","DIN00074");
					hzran.set("NAM",sink_bot);
					string rem = "";
					rem = Main.normMsgTxt(hzran, "REM", "-1");
					string use = "";
					use = Main.normMsgTxt(hzran, "USE", "-1");
					rem = rem + " " + use;

					string[] path = new string[0];
					Main.normObjStack(hzran,ref path);
					object[] path_data = new object[path.Length+2];
					path.CopyTo(path_data,0);
					path_data[path_data.Length-2] = local_nd;
					path_data[path_data.Length-1] = "DATA";
					double[] val = new double[0];
					DataItem norm_data = Main.normGet(path_data);
					if(norm_data != null) norm_data.get(null, ref val);

					double v = double.MaxValue;
					if(val!=null && val.Length>0)
						v = val[val.Length-1];

					if(sink_bot.Length>0 && tt_bot != false)
					{
						this.tb_t_bot.Enabled = true;
						this.btn_z_bot.Enabled = !isSubDlg();
					}
					else
					{
						tb_t_bot.Text="";
						this.tb_t_bot.Enabled = false;
						this.btn_z_bot.Enabled = false;
					}

					if(t_bot != double.MaxValue && tt_bot != false)
					{
						tb_t_bot.setFormat(local_unit == lUnit.kDistAngstrom ? lFormat.kAngstrom : lFormat.kPrec);
						tb_t_bot.setVal(t_bot);
					}
					else if(v != double.MaxValue)
					{
						Main.acad_unit_cv(ref v, lUnit.kDistMillimeter, local_unit);
						tb_t_bot.setFormat(local_unit == lUnit.kDistAngstrom ? lFormat.kAngstrom : lFormat.kPrec);
						if(tb_t_bot.Enabled) tb_t_bot.setVal(v);
					}

					if(dummy != -1 && dummy != int.MaxValue) cb_din_bot.SelectedIndex = dummy;
					else cb_din_bot.SelectedIndex = 0;
					lbl_zwk_bot.Text = rem;
					local_err = "";
					// The bottom list section resets local_err before its own check. A top error
					// reaches lbl_sink_error only when this section does not run.
					this.lbl_v_bot.Text = "";
					if( sink_bot.Length > 0 && v != double.MaxValue && tt_bot != false )
					{
						string msg_0 = "";
						string msg_1 = "";
						string msg_2 = "";
						msg_0 = Main.getMsg("NRM1020", "Vorgabetiefe");
						Main.cplRtoS(ref msg_1, v, lFormat.kPrec, 2);
						msg_2 = Main.getMsg("NRM1004", "mm");
						this.lbl_v_bot.Text = msg_0 + " " + msg_1 + " " + msg_2;
					}
					else if( sink_bot.Length > 0 && v == double.MaxValue && !tt_bot)
					{
						local_err = local_nd + " " + Main.getMsg("ATH_HLBZ_044", "Keine Senkung");
						this.lbl_v_bot.Text = local_nd + " " + Main.getMsg("ATH_HLBZ_044", "Keine Senkung");
					}
					else
					{
						this.lbl_v_bot.Text = "";
					}
					this.tb_a_bot.Text="";
					this.tb_a_bot.Enabled = false;
					this.lbl_atxt_bot.Enabled = false;

					this.tb_d_bot.Enabled = false;
					this.tb_d_bot.Text="";
					this.btn_zd_bot.Enabled = false;
				}
			}
			else
			{
				this.radio_bot_not.Checked = true;
				this.athModalPopup_Check2.InternalCheckBox.Checked = false;

				this.cb_din_bot.Enabled = false;

				this.tb_t_bot.Text="";
				this.tb_t_bot.Enabled = false;
				this.btn_z_bot.Enabled = false;
				this.lbl_zwk_bot.Text = "";
				this.lbl_v_bot.Text = "";
				this.tb_a_bot.Text="";
				this.tb_a_bot.Enabled = false;
				this.lbl_atxt_bot.Enabled = false;
				this.tb_d_bot.Text="";
				this.tb_d_bot.Enabled = false;
				this.btn_zd_bot.Enabled = false;
			}

			// Best bot
			if(sink_bot.Length>0)
			{
				this.btn_bst_bot.Enabled = true;
			}
			else
			{
				this.btn_bst_bot.Enabled = false;
			}

			// error messages for norm enviroment
			if(local_err != "")
			{
				// lbl_sink_error shows the Keine Senkung text of the norm sink checked last, or
				// nothing.
				lbl_sink_error.Text = local_err;
			}
			else
			{
				lbl_sink_error.Text = "";
			}


			// read from xml
			mode = "";
			// The popup layout follows SINK_MODE, which action0 may just have changed.
			Main.cfgGet(new object[] { "*DRILL*", "SINK_MODE" }, ref mode);

			switch (mode)
			{
				case "TOP":
					athFlowLayoutForPopup1.UpdateView(athModalPopup_Check1);
					break;
				case "BOT":
					athFlowLayoutForPopup1.UpdateView(athModalPopup_Check2);
					break;
				default:
					athFlowLayoutForPopup1.CloseAll();
					break;
			}

			// error messages
			if(isOrig)
			{
				// With an original object the info line reports the number of projections, that
				// the object is sheared, or both. Example: 2 projections of a sheared object show
				// "2 Projektionen, Objekt geschert".
				if (m_projects > 0 && !Main.isSheared("DRILL"))
				{
					this.infoTxt.Visible = true;
					string tmp_m = "";
					if (m_projects > 0) { tmp_m = m_projects.ToString() + " "; }
					if (m_projects == 1) { tmp_m += Main.getMsg("ATH_MFC_VIEW_008", "Projektion"); }
					else if (m_projects > 1) { tmp_m += Main.getMsg("ATH_MFC_VIEW_009", "Projektionen"); }
					this.infoTxt.Text = tmp_m;
				}
				else if (Main.isSheared("DRILL") && m_projects == 0)
				{
					this.infoTxt.Visible = true;
					string tmp_m = Main.getMsg("ATH_MFC_OBJ_001", "Objekt geschert");
					this.infoTxt.Text = tmp_m;
				}
				else if(m_projects > 0 && Main.isSheared("DRILL"))
				{
					this.infoTxt.Visible = true;
					string tmp_m = "";
					if (m_projects > 0) { tmp_m = m_projects.ToString() + " "; }
					if (m_projects == 1) { tmp_m += Main.getMsg("ATH_MFC_VIEW_008", "Projektion"); }
					else if (m_projects > 1) { tmp_m += Main.getMsg("ATH_MFC_VIEW_009", "Projektionen"); }
					tmp_m += ", " + Main.getMsg("ATH_MFC_OBJ_001", "Objekt geschert");
					this.infoTxt.Text = tmp_m;
				}
				else
				{
					this.infoTxt.Visible = false;
				}
			}
			else
			{
				this.infoTxt.Visible = false;
			}

			// Clears the three unit labels, and mode, before they are set again for the current
			// thread case.
			lbl_d_unit.Text =lbl_b_unit.Text =lbl_t_unit.Text = mode="";
			// For thread 0 the boxes take millimetre values shown in the drawing unit. For a
			// threaded hole the diameter and width follow the norm's INSUNIT instead: Angstrom
			// with four decimals, or millimetres with two.
			if(thread==0)
			{
				cplEditProp edp = new cplEditProp();
				edp.format      = (lFormat)getFormat();
				edp.prec        = 2;
				edp.type        = cplTextBox.type.kFloat;
				edp.flag        = (int)(
					cplTextBox.flag.REQ                |
					cplTextBox.flag.POSV               |
					cplTextBox.flag.INST               |
					cplTextBox.flag.NPOSV              |
					cplTextBox.flag.NNEGV              );
				tb_hz_d.setEditFlags(edp);
				tb_hz_d.setLUnits(lUnit.kDistMillimeter, Main.acadUnitGet());
				tb_hz_b.setEditFlags(edp);
				tb_hz_b.setLUnits(lUnit.kDistMillimeter, Main.acadUnitGet());
				tb_hz_t.setEditFlags(edp);
				tb_hz_t.setLUnits(lUnit.kDistMillimeter, Main.acadUnitGet());
				tb_hz_d.setVal(d);
				tb_hz_b.setVal(b);
				tb_hz_t.setVal(y);

				if(Main.acadUnitGet() != lUnit.kDistAngstrom)
				{
					lbl_b_unit.Text = Main.acad_unit_sh(Main.acadUnitGet());
					lbl_d_unit.Text = Main.acad_unit_sh(Main.acadUnitGet());
					lbl_t_unit.Text = Main.acad_unit_sh(Main.acadUnitGet());
				}
			}
			else
			{
				// unit
				datk.set( new object[] {nrm,"INSUNIT"});
				lUnit local_color = lUnit.kDistUnspecified;
				// local_color holds the norm's INSUNIT and stays unspecified without norm data.
				if(dindat!=null) dindat.get( datk, ref  local_color);

				// tb edit properties
				cplEditProp edp = new cplEditProp();
				edp.type        = cplTextBox.type.kFloat;

				if(local_color == lUnit.kDistAngstrom)
				{
					edp.flag        = (int)(
						cplTextBox.flag.POSV        |
						cplTextBox.flag.NEGV        |
						cplTextBox.flag.NOINCR      );
					edp.prec        = 4;
					tb_hz_d.setEditFlags(edp);
					tb_hz_d.setFormat(lFormat.kAngstrom);
					tb_hz_d.setLUnits(lUnit.kDistMillimeter, lUnit.kDistAngstrom);
					tb_hz_d.setVal(d);	// in mm
					tb_hz_b.setEditFlags(edp);
					tb_hz_b.setFormat(lFormat.kAngstrom);
					tb_hz_b.setLUnits(lUnit.kDistMillimeter,lUnit.kDistAngstrom);
					tb_hz_b.setVal(b);	// in mm
				}
				else
				{
					edp.flag        = (int)(
						cplTextBox.flag.POSV        |
						cplTextBox.flag.NEGV        |
						cplTextBox.flag.NOINCR      );
					edp.prec        = 2;
					tb_hz_d.setEditFlags(edp);
					tb_hz_d.setFormat(lFormat.kPrec);
					tb_hz_d.setLUnits(lUnit.kDistMillimeter,lUnit.kDistMillimeter);
					tb_hz_d.setVal(d);
					lbl_d_unit.Text = Main.acad_unit_sh(lUnit.kDistMillimeter);
					tb_hz_b.setEditFlags(edp);
					tb_hz_b.setFormat(lFormat.kPrec);
					tb_hz_b.setLUnits(lUnit.kDistMillimeter,lUnit.kDistMillimeter);
					tb_hz_b.setVal(b);
					lbl_b_unit.Text = Main.acad_unit_sh(lUnit.kDistMillimeter);
				}
				// In the thread case the depth keeps its earlier unit settings. Its label shows
				// the drawing unit unless that unit is Angstrom.
				tb_hz_t.setVal(y);

				if(Main.acadUnitGet() != lUnit.kDistAngstrom)
				{
					lbl_t_unit.Text = Main.acad_unit_sh(Main.acadUnitGet());
				}
			}

			// update session data
			Main.cfgSet("*HZ_DRILL*",datc);


			// The corrected item has just been stored back, so action reads these values next
			// time. Views 0, 32, 2 and 34 get a matrix from setToSRM with (1,1,1) and
			// Main.gRad(270.0); all other views use the identity.
			Matrix3d local_oriantation = new Matrix3d();

			switch(view)
			{
				case 0:
				case 32:
				case 2:
				case 34:
					local_oriantation.setToSRM(new Point3d(1,1,1), Main.gRad(270.0));
					break;
				default:
					local_oriantation.setToIdentity();
					break;
			}

			// The preview takes the item and a profile with COORD 1 and the orientation under MTX
			// in two cache structures. It builds a display list with Main.gdx_image_drill, zooms
			// to fit, and then closes both structures.
			DtaFilePointer dtaf_image = DtaFilePointer.open(DtaType.kCacheStruct, DtaFilePointer.kReadWrite);
			dtaf_image.set(null, datc);

			DtaFilePointer dtaf_image_profile = DtaFilePointer.open(DtaType.kCacheStruct, DtaFilePointer.kReadWrite);
			datk.set("COORD");
			dtaf_image_profile.set( datk, 1);
			datk.set("MTX");
			dtaf_image_profile.set( datk, local_oriantation);

			this.pb_img.gdx().clear();
			this.pb_img.gdx().AddDisplayList(Main.gdx_image_drill(dtaf_image, dtaf_image_profile));
			this.pb_img.zoomExtents();

			DtaFilePointer.close(ref dtaf_image);
			DtaFilePointer.close(ref dtaf_image_profile);

			// Picking an object is off in a sub dialog, like the other pick buttons.
			this.btn_object.Enabled = !isSubDlg();

			// block presets
			DataItem preitem = null;
			// Remove preset is enabled only when "*ATH_OBJ_PROP*"/"*DRILL*" holds at least one
			// key.
			preitem = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*DRILL*" });
			keys = new object[0];

			if(preitem != null) preitem.getKeyList(ref  keys);

			this.btn_preset_rem.Enabled=keys.Length>0?true:false;

			Ename enDb = new Ename();
			DtaFilePointer dtaDb = new DtaFilePointer();
			// The name and product system labels read the edited object's data. The pointer stays
			// unopened when no drill is being edited.
			if(Main.editObj(ref enDb, "DRILL"))
				dtaDb = DtaFilePointer.open(DtaType.kObjStruct,
				                            DtaFilePointer.kReadWrite,
				                            enDb, null);

			lbl_name.setTxt(dtaDb);
			lbl_prodsys.setTxt(dtaDb);

			// The admin tab shows the label of the generated item and the drill's order number.
			hzran = Main.drillGen(datc);
			lbl_label.Text = Main.objLabel(hzran, "-1");

			string local_order = "";
			hzran = Main.drillGen1(datc, "DRILL");
			Ath.objOrderGet(Main.objKey(hzran,4),ref local_order);
			lbl_order2.Text = local_order;

			DtaFilePointer.close(ref dtaDb);

			datk.set( new object[] {"*HZ_DRILL*","ND"});
			string temp_nd = "";
			Main.cfgGet( datk, ref temp_nd);

			datk.set( new object[] {"*HZ_DRILL*","DIN_TYPE"});
			Main.cfgGet( datk, ref nrm);


			string temp = "";
			// Same M/MS split as in action, now from the stored ND and DIN_TYPE, so the list
			// selects the norm actually in use.
			if(nrm == "M")
			{
				string[] metricdinarr = new string[0];
				keys = new object[0];
				keys = Main.drillNdLst("M");
				if(keys != null && keys.Length > 0)
				{
					metricdinarr = new string[keys.Length];
					keys.CopyTo(metricdinarr,0);
				}
				if(metricdinarr!=null && metricdinarr.Length>0 && Array.IndexOf(metricdinarr,temp_nd)!=-1)
				{
					temp="M";
				}
				else
				{
					temp="MS";
				}
			}
			else
			{
				temp=nrm;
			}



			this.lb_norm.Items.Clear();
			int ValueDin = -1;
			keys = new object[0];

			dindat.getKeyList(ref keys);

			// lb_norm gets the Main.bezGet label of every string key; ValueDin is the position of
			// the resolved norm.
			for(int i=0;i<keys.Length;i++)
			{
				if (keys[i].GetType() == typeof (string))
				{
					datk.set(new object[] { keys[i].ToString(), "LABEL" });
					local_order = "";
					if(dindat!=null) dindat.get( datk, ref  local_order);
					local_order = Main.bezGet(local_order,"-1" );
					this.lb_norm.Items.Insert(i,local_order);
					if(temp==keys[i].ToString())
					{
						ValueDin=i;
					}
				}
			}

			int Value_Nd = -1;

			datk.set( temp );

			// The lists are enabled only when the norm data has an entry for the resolved norm.
			// Then cb_nd is filled with its sizes and the stored ND selected, and the events this
			// raises are ignored while the running flag is set.
			if(dindat.get( datk)!=null)
			{
				this.lb_norm.Enabled = true;
				if( ValueDin != -1) this.lb_norm.SelectedIndex = ValueDin;
				this.cb_nd.Enabled = true;
				this.cb_nd.Items.Clear();
				keys = new object[0];
				keys = Main.drillNdLst(temp);
				if(keys!=null && keys.Length>0)
				{
					for(int i=0;i<keys.Length;i++)
					{
						if (keys[i].GetType() == typeof (string))
						{
							this.cb_nd.Items.Insert(i,keys[i].ToString());
							if(temp_nd == keys[i].ToString())
							{
								Value_Nd=i;
							}
						}
					}
				}
				if(Value_Nd!=-1) this.cb_nd.SelectedIndex = Value_Nd;
			}
			else
			{
				this.lb_norm.Enabled = false;
				this.cb_nd.Enabled = false;
				this.cb_nd.Items.Clear();
			}

			// signalize dialog is not active, freeze for procedure
			m_defaults_is_running = false;
		}

		#region rubish
		/*************************
		 * TabControl
		 *************************/
		private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Stores the open tab in "*DRILL*"/MODE so DlgInit reopens it; showing the sink tab
			// also restores the popup named by SINK_MODE.
			m_lastSel = TabCtrl.SelectedIndex;
			switch(TabCtrl.SelectedIndex)
			{
				case 0 :
					Main.cfgSet( new object[] {"*DRILL*","MODE"}, "MAIN");
					break;
				case 1 :
					Main.cfgSet( new object[] {"*DRILL*","MODE"}, "SINK");

					string mode = "";
					Main.cfgGet( new object[]{"*DRILL*", "SINK_MODE"}, ref  mode);

					switch (mode)
					{
						case "TOP":
							athFlowLayoutForPopup1.UpdateView(athModalPopup_Check1);
							break;
						case "BOT":
							athFlowLayoutForPopup1.UpdateView(athModalPopup_Check2);
							break;
						default:
							athFlowLayoutForPopup1.CloseAll();
							break;
					}
					break;
				case 2 :
					Main.cfgSet(new object[] { "*DRILL*", "MODE" }, "ADMIN");
					break;
			}
		} // TabControl


		/*************************
		 * OK Button
		 *************************/
		private void btn_OK_Click(object sender, EventArgs e)
		{
			// OK and Cancel both store MAIN, so the next dialog start opens the main tab.
			Main.cfgSet( new object[] {"*DRILL*","MODE"}, "MAIN");
		} // OK-Button

		/*************************
		 * Cancel Button
		 *************************/
		private void btn_Cancel_Click(object sender, EventArgs e)
		{
			Main.cfgSet( new object[] {"*DRILL*","MODE"}, "MAIN");
		} // Cancel-Button

		private void athFavoritCtrl1_RestoreBtn_Click_1(object sender, EventArgs e)
		{
			// After the favourites control restores a setting, the dialog is rebuilt from the
			// session item.
			defaults();
		}
		#endregion
	} // class Drilldlg
} // namespace SolriNia.Dialoge
