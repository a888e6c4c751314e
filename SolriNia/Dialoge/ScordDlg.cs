/*
 * Edits the assembly data of a SCORD object: a list of parts and clamping lengths stored under its
 * BT key, plus the object's label, article number, country and text settings, with a drawn preview
 * and seven view buttons. Each control event passes a short key to action(). action() opens the
 * object found by Main.editObj, reads the active part index from the *SCORD* ACT_BT setting,
 * applies one change and closes the pointer again. defaults() then rereads everything, normalises
 * the list and settings, writes them back and refills the controls. The *SCORD* settings VIEW,
 * MODE, ACT_BT, COUNTRY and ORIG are shared by DlgInit, action, defaults and the context menu.
 * Several actions set m_ret and close the form so that the caller can continue with another step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolriNia.Basics;
using SolriNia.Controls;
using SolriNia.Properties;
using LanlaVo;
using Cpl_Net;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// Dialog for a SCORD object. The "Baugruppe" tab edits the list of parts and clamping lengths
    /// under the object's BT key. The "Verwaltung" tab edits the label, article number, country and
    /// text settings. Every control event goes through action(), and defaults() then rebuilds the
    /// whole display from the stored data.
    /// </summary>
    public class ScordDlg : CplForm
    {
        /// <summary>
        /// Owns components created with it, such as the context menu; Dispose releases them.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Its page index decides the MODE setting: page 0 stores BGR, page 1 stores ADMIN.
        /// </summary>
        private TabControl TabCtrl;
        private TabPage tab_bgr;
        /// <summary>
        /// Rows are added in the sorted key order of the BT list, so the "bt" action can map a row
        /// index back to a part key.
        /// </summary>
        private ListBox lb_bt;
        private TabPage tab_admin;
        /// <summary>
        /// Only mirrors the stored CLAMP flag; defaults() keeps it disabled.
        /// </summary>
        private CheckBox chk_clamp;
        private CheckBox chk_hide;
        private GroupBox gb_Eigenschaften;
        private GroupBox gb_Teile;
        private Button btn_edit;
        private ComboBox cb_type;
        private Label lbl_type;
        /// <summary>
        /// Shows the clamping length of the active part, or the Y value of a drill that is not
        /// marked ISLEN.
        /// </summary>
        private cplTextBox tb_dx;
        private Button btn_dist;
        private Label lbl_dx;
        /// <summary>
        /// Visible only for drill parts, and checked when ISLEN is absent.
        /// </summary>
        private CheckBox chk_islen;
        private CheckBox chk_xrot;
        private CheckBox chk_xmir;
        private Button btn_reset1;
        private Label lbl100;
        private Button btn_object;
        private Button btn_save;
        private Button btn_restore;
        private GroupBox gb_Eigenschaften2;
        private CplLabelEditButton btn_label_edit;
        private CplCountryComboBox cb_country;
        private Label lbl_Bezeichnung;
        private Button btn_reset;
        private CplTxtgenButton btn_txtgen;
        private CplLabelTextBox tb_label;
        private cplTextBox tb_order;
        private Label lbl_order;
        private Button btn_explode;
        private Label lbl_ndx;
        /// <summary>
        /// Filled from the opened object in the ADMIN half of defaults().
        /// </summary>
        private CplProdSysLabel lbl_prodsys;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem hinzuToolStripMenuItem;
        private ToolStripMenuItem entfToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem nachObenToolStripMenuItem;
        private ToolStripMenuItem nachuntenToolStripMenuItem;
        private Label lbl_nenngroesze;
        /// <summary>
        /// Preview area; defaults() redraws it from a copy of the object whenever part 0 has norm
        /// data.
        /// </summary>
        private CplDisplayImage pb_img;
        private Label lbl_msg;
        private PictureBox pb_attention;
        private Label lbl_folder;
        private CplNameLabel lbl_name;
        /// <summary>
        /// The number in each view button's name is the view code it stores in VIEW, for example
        /// btn_view32 stores 32.
        /// </summary>
        private RadioButton btn_view32;
        private RadioButton btn_view2;
        private RadioButton btn_view34;
        private RadioButton btn_view3;
        private RadioButton btn_view33;
        private RadioButton btn_view0;
        private RadioButton btn_view1;
        private GroupBox gb1;
        /// <summary>
        /// Header text rebuilt by Main.objLabelHeader after every label, order or full refresh.
        /// </summary>
        private CplScrollLabel obj_label;
        /// <summary>
        /// Its save button is enabled only while part 0 has norm data; its restore button triggers
        /// a redraw.
        /// </summary>
        private AthFavoritCtrl athFavoritCtrl1;

        /// <summary>
        /// InitializeComponent must run first, because it creates every control the later calls
        /// touch.
        /// </summary>
        public ScordDlg()
        {
            InitializeComponent();
            // Marks the form as built for the base class; DlgInit is what loads the data.
            m_isInitialized = true;
        }

        /// <summary>
        /// Sets the input formats and resources, restores the last view and tab from the *SCORD*
        /// settings, then fills the controls.
        /// </summary>
        public override void DlgInit()
        {
            // Clamping lengths are entered as floating-point values in millimetres with 2 decimal
            // places.
            var prop = new cplEditProp {format = (lFormat) getFormat(), type = cplTextBox.type.kFloat, flag = 69, prec = 2, baseUnits = lUnit.mm};
            // tb_dx gets the float settings before prop is switched to string mode below.
            tb_dx.setEditFlags(prop);

            // The same prop object is reused for the two text boxes, switched to string type with
            // flag 0; format, prec and baseUnits carry over unchanged.
            prop.type = cplTextBox.type.kString;
            prop.flag = 0;
            tb_label.setEditFlags(prop);
            tb_order.setEditFlags(prop);

            // The title comes from a resource key, with the German text as fallback when the key
            // is not found.
            setFormText("ATH_DCL_0000_032", "Verschraubung");
            m_helpTopic = "ath_scord";
            // m_bez names the object type this form handles, the same name used in the config keys
            // and in Main.editObj.
            m_bez = "SCORD";

            // The three maps are filled before defaults() runs, so texts, tooltips and help topics
            // are in place on the first display.
            setRscMAP();
            setTooltipMAP();
            setHelpMAP();

            //hole letzte Ansicht
            var key = new DataKey();
            key.set(new object[] { "*SCORD*", "VIEW" });
            // An unset or unknown VIEW setting is replaced by 0 and stored, so later reads get a
            // valid view.
            var lastView = int.MaxValue;
            // lastView starts at int.MaxValue, which is not in vwOk, so a missing setting ends up
            // in the replacement branch below.
            Main.cfgGet(key, ref lastView);
            // These are the seven view codes that have a radio button.
            var vwOk = new[] { 0, 1, 2, 3, 32, 33, 34 };
            if (Array.IndexOf(vwOk, lastView) == -1)
            {
                lastView = vwOk[0];
                key.set(new object[] { "*SCORD*", "VIEW" });
                Main.cfgSet(key, lastView);
            }

            //setze radiobutton images
            btn_view1.Image = Resources.top_b_2d;
            // All seven buttons first get their b-variant image.
            btn_view33.Image = Resources.bottom_b_2d;
            btn_view0.Image = Resources.left_b_2d;
            btn_view32.Image = Resources.right_b_2d;
            btn_view2.Image = Resources.front_b_2d;
            btn_view34.Image = Resources.back_b_2d;
            btn_view3.Image = Resources.iso_sw_b_3d;

            // ORIG is the stored original drawing; the same key makes defaults() treat the object
            // as projected.
            key.set(new object[] { "*SCORD*", "ORIG" });
            // With an original drawing stored and at least one projection, btn_view1 gets the
            // g-variant image of the last view.
            if (Main.cfgGet(key) != null && m_projects > 0)
            {
                // Example: a last view of 33 with an original and m_projects 2 puts bottom_g_2d on
                // btn_view1; a view not in the list keeps top_b_2d.
                if (lastView == 1)
                    btn_view1.Image = Resources.top_g_2d;
                else if (lastView == 33)
                    btn_view1.Image = Resources.bottom_g_2d;
                else if (lastView == 0)
                    btn_view1.Image = Resources.left_g_2d;
                else if (lastView == 32)
                    btn_view1.Image = Resources.right_g_2d;
                else if (lastView == 2)
                    btn_view1.Image = Resources.front_g_2d;
                else if (lastView == 34)
                    btn_view1.Image = Resources.back_g_2d;
                else if (lastView == 3)
                    btn_view1.Image = Resources.iso_sw_g_3d;
            }

            // mode stays empty when cfgGet finds nothing, and the false return then stores BGR.
            var mode = "";
            key.set(new object[] { "*SCORD*", "MODE" });
            if (!Main.cfgGet(key, ref mode))
            {
                mode = "BGR";
                Main.cfgSet(key, mode);
            }

            // BGR maps to page 0 and ADMIN to page 1, the same mapping
            // TabCtrl_SelectedIndexChanged writes back.
            if (mode == "BGR")
                m_lastSel = 0;
            else if (mode == "ADMIN")
                m_lastSel = 1;

            // Only BGR and ADMIN select a tab. Any other mode keeps m_lastSel as it was.
            TabCtrl.SelectedIndex = m_lastSel;

            // Runs last, after formats, resources and the tab are set, so the first refresh fills
            // the right half of the controls.
            defaults();
        }

        /// <summary>
        /// Each entry pairs a control name with a resource key and the German fallback text used
        /// when the key is not found.
        /// </summary>
        private void setRscMAP()
        {
            //GroupBoxes
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_0000_050", "Darstellung"));

            //Checkboxes
            RSC_MAP.Add(new CtrlResourceItem(chk_hide.Name, "ATH_DCL_0000_054", "Verdeckt"));
            // chk_clamp gets a label here although it stays disabled.
            RSC_MAP.Add(new CtrlResourceItem(chk_clamp.Name, "ATH_DCL_0000_055", "Einspannung verdeckt"));

            //Buttons
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            // btn_explode sits in panel4 next to OK, Cancel and Help.
            RSC_MAP.Add(new CtrlResourceItem(btn_explode.Name, "ATH_DCL_0000_056", "Auflösen"));
            //Tabs
            RSC_MAP.Add(new CtrlResourceItem(tab_bgr.Name, "ATH_DCL_0000_101", "Baugruppe"));
            RSC_MAP.Add(new CtrlResourceItem(gb_Teile.Name, "ATH_DCL_0000_112", "Teile"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_nenngroesze.Name, "ATH_DCL_0000_040", "Nenngröße"));

            RSC_MAP.Add(new CtrlResourceItem(gb_Eigenschaften.Name, "ATH_DCL_0000_045", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_type.Name, "ATH_DCL_0000_46", "Typ"));
            RSC_MAP.Add(new CtrlResourceItem(btn_reset1.Name, "ATH_DCL_0000_113\\ <", "Norm <"));
            RSC_MAP.Add(new CtrlResourceItem(chk_xrot.Name, "ATH_DCL_ST3D_376", "Drehen"));
            RSC_MAP.Add(new CtrlResourceItem(chk_xmir.Name, "ATH_DCL_0000_156", "Spiegeln"));
            RSC_MAP.Add(new CtrlResourceItem(chk_islen.Name, "ATH_DCL_0000_048", "Als Einspannung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_dx.Name, "ATH_DCL_0000_049", "Einspannung"));

            RSC_MAP.Add(new CtrlResourceItem(tab_admin.Name, "ATH_NORM_131", "Verwaltung"));

            RSC_MAP.Add(new CtrlResourceItem(gb_Eigenschaften2.Name, "ATH_DCL_0000_108", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(lbl100.Name, "ATH_DCL_BGR_002", "Name"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_Bezeichnung.Name, "ATH_DCL_0000_109", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_order.Name, "ATH_DCL_0000_110", "Artikel"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_folder.Name, "ATH_DCL_0000_111", "Ordner"));
            RSC_MAP.Add(new CtrlResourceItem(btn_restore.Name, "ATH_DCL_0000_103\\...", "Holen"));
            RSC_MAP.Add(new CtrlResourceItem(btn_save.Name, "ATH_DCL_0000_104\\...", "Speichern"));
            RSC_MAP.Add(new CtrlResourceItem(btn_object.Name, "ATH_DCL_BGR_297\\ <", "Objekt <"));
            RSC_MAP.Add(new CtrlResourceItem(btn_reset.Name, "ATH_DCL_0000_107", "Reset"));

            // Applies the map to the whole control tree of the form.
            upd("RSC", Controls);
        }

        /// <summary>
        /// Only the seven view buttons get tooltips.
        /// </summary>
        private void setTooltipMAP()
        {
            TT_MAP.Add(new CtrlResourceItem(btn_view32.Name, "ATH_MFC_VIEW_004", "2D Seitenansicht von rechts"));
            TT_MAP.Add(new CtrlResourceItem(btn_view2.Name, "ATH_MFC_VIEW_005", "2D Vorderansicht"));
            TT_MAP.Add(new CtrlResourceItem(btn_view34.Name, "ATH_MFC_VIEW_006", "2D Rückansicht"));
            TT_MAP.Add(new CtrlResourceItem(btn_view3.Name, "ATH_MFC_VIEW_007", "3D Volumenkörper"));
            TT_MAP.Add(new CtrlResourceItem(btn_view33.Name, "ATH_MFC_VIEW_002", "2D Untersicht"));
            TT_MAP.Add(new CtrlResourceItem(btn_view0.Name, "ATH_MFC_VIEW_003", "2D Seitenansicht von links"));
            TT_MAP.Add(new CtrlResourceItem(btn_view1.Name, "ATH_MFC_VIEW_001", "2D Draufsicht"));
            // Applies the tooltip map to all controls of the form.
            upd("TT", Controls);
        }

        /// <summary>
        /// Help texts are set for the three base buttons only, and this map is not passed to upd
        /// here.
        /// </summary>
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        /// <summary>
        /// Every handler below only forwards a fixed key to action(); all logic and all writes live
        /// there.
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

        /// <summary>
        /// CheckedChanged also fires when defaults() sets Checked; the m_defaults_is_running guard
        /// in action() absorbs those calls.
        /// </summary>
        private void chk_clamp_CheckedChanged(object sender, EventArgs e)
        {
            action("clamp");
        }

        private void chk_hide_CheckedChanged(object sender, EventArgs e)
        {
            action("hide");
        }

        /// <summary>
        /// Closing with m_ret 4 hands the dissolve step to the caller.
        /// </summary>
        private void btn_explode_Click(object sender, EventArgs e)
        {
            action("explode");
        }

        /// <summary>
        /// Also fires when defaults() clears or selects rows; action() returns at once in that
        /// case.
        /// </summary>
        private void lb_bt_SelectedIndexChanged(object sender, EventArgs e)
        {
            action("bt");
        }

        /// <summary>
        /// miAdd, miRem, miUp and miDown forward the same keys as the context menu items.
        /// </summary>
        private void miAdd_Click(object sender, EventArgs e)
        {
            action("add");
        }

        private void miRem_Click(object sender, EventArgs e)
        {
            action("rem");
        }

        private void miUp_Click(object sender, EventArgs e)
        {
            action("up");
        }

        private void miDown_Click(object sender, EventArgs e)
        {
            action("down");
        }

        /// <summary>
        /// Fires during Items.Clear and SelectedIndex assignment in defaults(), which the guard in
        /// action() ignores.
        /// </summary>
        private void cb_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            action("type");
        }

        private void btn_edit_Click(object sender, EventArgs e)
        {
            action("edit");
        }

        private void btn_reset1_Click(object sender, EventArgs e)
        {
            action("reset1");
        }

        private void chk_xrot_CheckedChanged(object sender, EventArgs e)
        {
            action("xrot");
        }

        private void chk_xmir_CheckedChanged(object sender, EventArgs e)
        {
            action("xmir");
        }

        private void chk_islen_CheckedChanged(object sender, EventArgs e)
        {
            action("islen");
        }

        /// <summary>
        /// Validating runs when focus leaves the box, so a value is written once per edit and not
        /// per keystroke.
        /// </summary>
        private void tb_dx_Validating(object sender, CancelEventArgs e)
        {
            // Validating also fires when focus leaves without an edit. Only a modified text
            // triggers a write.
            if (((cplTextBox) sender).Modified)
                action("dx");
        }

        /// <summary>
        /// Closing with m_ret 2 lets the caller pick the distance in the drawing.
        /// </summary>
        private void btn_dist_Click(object sender, EventArgs e)
        {
            action("dist");
        }

        private void btn_restore_Click(object sender, EventArgs e)
        {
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

        private void btn_reset_Click(object sender, EventArgs e)
        {
            action("reset");
        }

        /// <summary>
        /// Also fires when defaults() calls selectCountry on the ADMIN page.
        /// </summary>
        private void cb_country_SelectedIndexChanged(object sender, EventArgs e)
        {
            action("country");
        }

        private void btn_label_edit_Click(object sender, EventArgs e)
        {
            action("label_edit");
        }

        /// <summary>
        /// Leave fires on every focus loss, so the label is validated and written even when it was
        /// not changed.
        /// </summary>
        private void tb_label_Leave(object sender, EventArgs e)
        {
            action("label");
        }

        /// <summary>
        /// Same as the label: every focus loss writes the trimmed article number.
        /// </summary>
        private void tb_order_Leave(object sender, EventArgs e)
        {
            action("order");
        }

        private void btn_txtgen_Click(object sender, EventArgs e)
        {
            action("txtgen");
        }

        #region Action

        /// <summary>
        /// Central handler for all control events, keyed by a short action name. It opens the
        /// edited SCORD object, reads the active part, its type, length, country, label and view,
        /// then applies the named change. Most branches end in defaults() to redraw.
        /// </summary>
        private void action(string key)
        {
            // defaults() sets Checked, SelectedIndex and Text on controls whose change events call
            // back into action(). Returning here stops each refresh from writing the same values
            // back and starting another refresh.
            if (m_defaults_is_running)
                return;

            // One key object is reused for every read and write, so each step sets it again right
            // before use.
            var key0 = new DataKey();
            object[] keys0;
            // obj carries a copied or generated part between the steps of the add, type and edit
            // branches.
            DataItem obj = null;
            var ename = new Ename();
            // Every branch reads and writes through fp, and the last line of action() closes it
            // whatever branch ran.
            DtaFilePointer fp = new DtaFilePointer();
            // If no SCORD object is being edited, fp stays an unopened pointer. All reads and
            // writes below then go through that pointer.
            if (Main.editObj(ref ename, "SCORD"))
                fp = DtaFilePointer.open(DtaType.kObj, DtaFilePointer.kReadWrite, ename, null);

            //Baugruppeninfos
            DataItem norm = Ath.scordScources();
            // BT holds the part list; its integer keys are the part indexes.
            key0.set("BT");
            // bgr is the part list as stored; the view, type and rem branches read keys from it,
            // so they see the list as it was when action() started.
            var bgr = fp.get(key0);
            // An empty list keeps the later getKeyList and get calls from working on null.
            if (bgr == null)
                bgr = new DataItem();

            // ACT_BT lives in the settings and not in the object, so the active part survives
            // between refreshes.
            key0.set(new object[] { "*SCORD*", "ACT_BT" });
            int actBt = int.MaxValue;
            Main.cfgGet(key0, ref actBt);
            string type = "";
            // int.MaxValue marks "not set" for ACT_BT throughout this class. With no active part,
            // type stays empty and falls back to DX.
            if (actBt != int.MaxValue)
            {
                // Paths that start with "BT" go through the object; paths that start with the part
                // index go through bgr. Both reach the same entry.
                key0.set(new object[] { "BT", actBt, "BT", "TYPE" });
                fp.get(key0, ref type);
            }
            //Type nicht gesetzt? dx setzen
            if (type.Length == 0)
                type = "DX";

            // islen stays false for the DX and DIN cases and whenever no part is active.
            var islen = false;
            // ISLEN is stored inside the part's BT sub-item, next to its TYPE.
            key0.set(new object[] { actBt, "BT", "ISLEN" });
            if (actBt != int.MaxValue && bgr != null && bgr.get(key0) != null)
                islen = true;
            // For a DRILL part that is not marked ISLEN, the editable length is its Y value rather
            // than DX. The "dx" branch makes the same choice when writing back.
            if (actBt != int.MaxValue && type == "DRILL" && !islen)
                key0.set(new object[] { "BT", actBt, "BT", "Y" });
            else
                key0.set(new object[] { "BT", actBt, "BT", "DX" });

            //hole dx
            double dx = double.MaxValue;
            // dx stays double.MaxValue when nothing is stored.
            fp.get(key0, ref dx);

            //hole Land
            key0.set(new object[] { "*SCORD*", "COUNTRY" });
            // cty ends up as the dialog's country when set, otherwise the global one, and it is
            // compared with the new code in the "country" branch.
            string cty = "";
            Main.cfgGet(key0, ref cty);
            // The dialog's own country setting wins. The global _COUNTRY is used only when that
            // setting is empty.
            if (cty.Length == 0)
                Main.cfgGet("_COUNTRY", ref cty);

            //hole Überschrift
            var label = "";
            // LABEL is read as raw text and turned into a display text per country by Main.bezGet.
            key0.set(new object[] { "", "LABEL" });
            fp.get(key0, ref label);

            //hole Ansicht
            key0.set(new object[] { "*SCORD*", "VIEW" });
            // actView is the stored dialog view; the DIN and DRILL branches stamp it on a newly
            // generated part.
            int actView = int.MaxValue;
            Main.cfgGet(key0, ref actView);

            // Example: with parts 0, 1 and 2, where part 1 only holds a clamping length, VIEW 1 is
            // written to BT/0/BT/VIEW and BT/2/BT/VIEW, and part 1 is skipped because it has no BT
            // sub-item.
            if (key == "view1")
            {
                key0.set(new object[] { "*SCORD*", "VIEW" });
                Main.cfgSet(key0, 1);
                keys0 = new object[0];
                bgr.getKeyList(ref keys0);
                // The part is addressed by the loop position i, not by the key value. This relies
                // on the integer keys of BT being 0..n-1 in order, which add and rem keep by
                // renumbering.
                for (var i = 0; i < keys0.Length; i++)
                {
                    if (keys0[i].GetType() != typeof(int))
                        continue;
                    key0.set(new object[] { i, "BT" });
                    if (bgr != null && bgr.get(key0) != null)
                    {
                        key0.set(new object[] { "BT", i, "BT", "VIEW" });
                        fp.set(key0, 1);
                    }
                }
                // defaults() takes the view from part 0's VIEW, so the radio button follows the
                // value just stored on the parts.
                defaults();
            }
            else if (key == "view33")
            {
                key0.set(new object[] { "*SCORD*", "VIEW" });
                Main.cfgSet(key0, 33);
                keys0 = new object[0];
                bgr.getKeyList(ref keys0);
                for (var i = 0; i < keys0.Length; i++)
                {
                    if (keys0[i].GetType() != typeof(int))
                        continue;
                    // In this branch a part is updated only when its BT sub-item has a TYPE, a
                    // stricter test than the bare BT check in view1 and view0.
                    key0.set(new object[] { i, "BT", "TYPE" });
                    if (bgr != null && bgr.get(key0) != null)
                    {
                        bgr.get(key0, ref type);
                        key0.set(new object[] { "BT", i, "BT", "VIEW" });
                        fp.set(key0, 33);
                    }
                }
                defaults();
            }
            else if (key == "view0")
            {
                key0.set(new object[] { "*SCORD*", "VIEW" });
                Main.cfgSet(key0, 0);
                keys0 = new object[0];
                bgr.getKeyList(ref keys0);
                for (var i = 0; i < keys0.Length; i++)
                {
                    if (keys0[i].GetType() != typeof(int))
                        continue;
                    key0.set(new object[] { i, "BT" });
                    if (bgr != null && bgr.get(key0) != null)
                    {
                        key0.set(new object[] { "BT", i, "BT", "VIEW" });
                        fp.set(key0, 0);
                    }
                }
                defaults();
            }
            else if (key == "view32")
            {
                key0.set(new object[] { "*SCORD*", "VIEW" });
                Main.cfgSet(key0, 32);
                keys0 = new object[0];
                bgr.getKeyList(ref keys0);
                for (var i = 0; i < keys0.Length; i++)
                {
                    if (keys0[i].GetType() != typeof(int))
                        continue;
                    key0.set(new object[] { i, "BT", "TYPE" });
                    if (bgr != null && bgr.get(key0) != null)
                    {
                        bgr.get(key0, ref type);
                        key0.set(new object[] { "BT", i, "BT", "VIEW" });
                        fp.set(key0, 32);
                    }
                }
                defaults();
            }
            else if (key == "view2")
            {
                key0.set(new object[] { "*SCORD*", "VIEW" });
                Main.cfgSet(key0, 2);
                keys0 = new object[0];
                bgr.getKeyList(ref keys0);
                for (var i = 0; i < keys0.Length; i++)
                {
                    if (keys0[i].GetType() != typeof(int))
                        continue;
                    key0.set(new object[] { i, "BT", "TYPE" });
                    if (bgr != null && bgr.get(key0) != null)
                    {
                        bgr.get(key0, ref type);
                        key0.set(new object[] { "BT", i, "BT", "VIEW" });
                        fp.set(key0, 2);
                    }
                }
                defaults();
            }
            else if (key == "view34")
            {
                key0.set(new object[] { "*SCORD*", "VIEW" });
                Main.cfgSet(key0, 34);
                keys0 = new object[0];
                bgr.getKeyList(ref keys0);
                for (var i = 0; i < keys0.Length; i++)
                {
                    if (keys0[i].GetType() != typeof(int))
                        continue;
                    key0.set(new object[] { i, "BT", "TYPE" });
                    if (bgr != null && bgr.get(key0) != null)
                    {
                        bgr.get(key0, ref type);
                        key0.set(new object[] { "BT", i, "BT", "VIEW" });
                        fp.set(key0, 34);
                    }
                }
                defaults();
            }
            else if (key == "view3")
            {
                key0.set(new object[] { "*SCORD*", "VIEW" });
                Main.cfgSet(key0, 3);
                keys0 = new object[0];
                bgr.getKeyList(ref keys0);
                for (var i = 0; i < keys0.Length; i++)
                {
                    if (keys0[i].GetType() != typeof(int))
                        continue;
                    key0.set(new object[] { i, "BT", "TYPE" });
                    if (bgr != null && bgr.get(key0) != null)
                    {
                        bgr.get(key0, ref type);
                        key0.set(new object[] { "BT", i, "BT", "VIEW" });
                        fp.set(key0, 3);
                    }
                }
                defaults();
            }
            else if (key == "clamp")
            {
                // The empty first key element addresses the object itself rather than a part;
                // storing null clears the flag, which defaults() shows as unchecked.
                key0.set(new object[] { "", "CLAMP" });
                if (chk_clamp.Checked)
                    fp.set(key0, 1);
                else
                    fp.set(key0, null);
                defaults();
            }
            else if (key == "hide")
            {
                // Same pattern as CLAMP: 1 sets the hide flag and null clears it.
                key0.set(new object[] { "", "HIDE" });
                if (chk_hide.Checked)
                    fp.set(key0, 1);
                else
                    fp.set(key0, null);
                defaults();
            }
            else if (key == "explode")
            {
                // No data is changed here; fp is still closed by the last line of action() before
                // the form is gone.
                m_ret = 4;
                Close();
            }
            else if (key == "bt")
            {
                // The keys are read from the stored list, which defaults() last wrote back in
                // sorted order.
                keys0 = new object[0];
                bgr.getKeyList(ref keys0);
                // List rows are inserted in the key order of BT, so a row index maps directly to a
                // part key. The cast requires that key to be an int.
                var selBt = (int) keys0[lb_bt.SelectedIndex];
                // The new part is stored before the comparison, so ACT_BT is current even when no
                // redraw follows.
                key0.set(new object[] { "*SCORD*", "ACT_BT" });
                Main.cfgSet(key0, selBt);
                // defaults() runs only when the selection really moved, because the refresh sets
                // lb_bt.SelectedIndex again itself.
                if (selBt != int.MaxValue && selBt != actBt)
                    defaults();
            }
            else if (key == "add")
            {
                //neuen Eintrag hinter dem aktuellen einfügen
                var newBgr = new DataItem();
                // cnt is the next key in the rebuilt list; each copied part and the inserted entry
                // take one number in turn.
                var cnt = 0;
                // newIdx records where the inserted entry landed, so it can become the active
                // part.
                var newIdx = 0;
                keys0 = new object[0];
                bgr.getKeyList(ref keys0);
                // Example: keys 0, 1, 2 with part 1 active give 0, 1, a copy of 1 at key 2, and
                // the old part 2 at key 3; newIdx is 2. With part 0 active the new key 1 holds
                // only DX 0.0.
                for (var i = 0; i < keys0.Length; i++)
                {
                    if (keys0[i].GetType() != typeof(int))
                        continue;
                    obj = null;
                    // The whole part entry is read from the object, so the copy carries its DX, BT
                    // and flags.
                    key0.set(new object[] { "BT", (int) keys0[i] });
                    if (fp != null && fp.get(key0) != null)
                    {
                        obj = fp.get(key0);
                        key0.set(cnt);
                        newBgr.set(key0, obj);
                        cnt++;
                    }
                    if ((int) keys0[i] == actBt)
                    {
                        if (actBt == 0)
                        {
                            key0.set(new object[] { cnt, "DX" });
                            newBgr.set(key0, 0.0);
                        }
                        else
                        {
                            key0.set(cnt);
                            newBgr.set(key0, obj);
                        }
                        newIdx = cnt;
                        cnt++;
                    }
                }
                // The rebuilt list replaces the stored one as a whole, which also renumbers every
                // part after the insertion point.
                if (fp != null)
                {
                    key0.set("BT");
                    fp.set(key0, newBgr);
                    // The new entry starts without a BT0 value, even when it was copied from a
                    // part that had one.
                    key0.set(new object[] { "BT", newIdx, "BT0" });
                    fp.set(key0, null);
                }
                // The inserted entry becomes active, so the next redraw selects its row.
                key0.set(new object[] { "*SCORD*", "ACT_BT" });
                Main.cfgSet(key0, newIdx);
                defaults();
            }
            else if (key == "rem")
            {
                // Entry 0 can never be removed. The context menu also disables "Entf" while entry
                // 0 is active.
                if (actBt != 0)
                {
                    // The remaining parts are renumbered 0..n-1, so the keys stay contiguous after
                    // removal.
                    var newBgr = new DataItem();
                    // Only the kept parts are counted, so the new keys run 0..n-1 without a gap.
                    var cnt = 0;
                    // remIdx is the loop position of the removed part, which equals its key while
                    // the keys are 0..n-1.
                    var remIdx = 0;
                    keys0 = new object[0];
                    bgr.getKeyList(ref keys0);
                    for (var i = 0; i < keys0.Length; i++)
                    {
                        if (keys0[i].GetType() != typeof(int))
                            continue;
                        if ((int) keys0[i] != actBt)
                        {
                            key0.set(new object[] { "BT", (int) keys0[i] });
                            if (fp != null && fp.get(key0) != null)
                            {
                                var item = fp.get(key0);
                                key0.set(cnt);
                                newBgr.set(key0, item);
                                cnt++;
                            }
                        }
                        else
                        {
                            remIdx = i;
                        }
                    }

                    //letztes Element ermitteln
                    var lastBt = int.MaxValue;
                    keys0 = new object[0];
                    newBgr.getKeyList(ref keys0);
                    for (var i = 0; i < keys0.Length - 1; i++)
                        if (keys0[i].GetType() == typeof(int))
                            lastBt = Math.Max((int) keys0[i], (int) keys0[i + 1]);
                    // Example: removing part 3 of 0..3 gives remIdx 3 and lastBt 2, so part 2
                    // becomes active; removing part 1 keeps index 1, now the former part 2.
                    remIdx = Math.Min(remIdx, lastBt);

                    // The rebuilt list replaces BT as a whole, so the removed entry is gone from
                    // the object.
                    if (fp != null)
                    {
                        key0.set("BT");
                        fp.set(key0, newBgr);
                    }
                    key0.set(new object[] { "*SCORD*", "ACT_BT" });
                    // When the stored index no longer exists, defaults() falls back to the first
                    // key.
                    Main.cfgSet(key0, remIdx);
                    defaults();
                }
            }
            else if (key == "up")
            {
                // Swaps the active part with its predecessor, and the selection follows the moved
                // part. The menu enables this only for actBt > 1, so entry 0 always stays first. A
                // missing predecessor leaves the active slot set to null.
                var prevBt = actBt - 1;
                // prevItem stays null when the predecessor is missing, and that null is then
                // written into the active slot.
                DataItem prevItem = null;
                key0.set(new object[] { "BT", prevBt });
                if (fp != null && fp.get(key0) != null)
                    prevItem = new DataItem(fp.get(key0));
                // Both entries are read before either is written, so neither overwrites the other
                // during the swap.
                key0.set(new object[] { "BT", actBt });
                if (fp != null && fp.get(key0) != null)
                {
                    var actItem = new DataItem(fp.get(key0));
                    key0.set(new object[] { "BT", prevBt });
                    fp.set(key0, actItem);
                    key0.set(new object[] { "BT", actBt });
                    fp.set(key0, prevItem);
                }
                key0.set(new object[] { "*SCORD*", "ACT_BT" });
                // ACT_BT follows the part to its new slot even when no swap took place.
                Main.cfgSet(key0, prevBt);
                defaults();
            }
            else if (key == "down")
            {
                // Swaps the active part with its successor and moves the selection along. The menu
                // enables this only while the active part is above 0 and below the highest index.
                var nextBt = actBt + 1;
                // nextItem stays null when the successor is missing.
                DataItem nextItem = null;
                key0.set(new object[] { "BT", nextBt });
                if (fp != null && fp.get(key0) != null)
                    nextItem = new DataItem(fp.get(key0));
                // Without an entry at actBt the swap is skipped, but the selection still moves
                // down by one.
                key0.set(new object[] { "BT", actBt });
                if (fp != null && fp.get(key0) != null)
                {
                    var actItem = new DataItem(fp.get(key0));
                    key0.set(new object[] { "BT", nextBt });
                    fp.set(key0, actItem);
                    key0.set(new object[] { "BT", actBt });
                    fp.set(key0, nextItem);
                }
                key0.set(new object[] { "*SCORD*", "ACT_BT" });
                // The selection follows the moved part.
                Main.cfgSet(key0, nextBt);
                defaults();
            }
            else if (key == "type")
            {
                // newType stays empty if no type is selected, and the later comparisons then match
                // no branch.
                var newType = "";
                keys0 = new object[0];
                // The key list of norm gives the type codes, such as DX, DIN and DRILL, in the
                // same order as the combo box items.
                norm.getKeyList(ref keys0);
                // cb_type items were inserted in the key order of norm, so the selected index maps
                // back to a norm key.
                var sel = cb_type.SelectedIndex;
                if (sel != int.MaxValue)
                    newType = keys0[sel].ToString();

                //bisherige Länge merken
                var len = double.MaxValue;
                // A DRILL part keeps its length in Y inside the BT sub-item and a DX entry keeps
                // it in DX on the entry; a DIN part leaves len at double.MaxValue.
                if (type == "DRILL")
                {
                    key0.set(new object[] { actBt, "BT", "Y" });
                    bgr.get(key0, ref len);
                }
                else if (type == "DX")
                {
                    key0.set(new object[] { actBt, "DX" });
                    bgr.get(key0, ref len);
                }

                // Choosing the type that is already set changes nothing and skips the redraw.
                if (newType != type)
                {
                    // These paths go through bgr, so they are relative to the BT list.
                    if (newType == "DX")
                    {
                        // Storing null at the part index drops the whole entry, including any norm
                        // part, before the new DX value goes in.
                        key0.set(actBt);
                        bgr.set(key0, null);
                        key0.set(new object[] { actBt, "DX" });
                        // A fresh DX entry gets 0.0 when no earlier length was stored.
                        if (len != double.MaxValue)
                            bgr.set(key0, len);
                        else
                            bgr.set(key0, 0.0);
                        // The local list is written back only when the object already has a BT
                        // list.
                        key0.set("BT");
                        if (fp != null && fp.get(key0) != null)
                            fp.set(key0, bgr);
                        defaults();
                    }
                    else if (newType == "DIN")
                    {
                        // The norm dialog offers only BAR entries while it is open. The filter is
                        // cleared afterwards whatever the dialog returned.
                        var filter = new[] { "BAR" };
                        key0.set(new object[] { "*NORM_PARM*", "FILTER" });
                        Main.cfgSet(key0, filter);
                        // A result of 1 from the norm dialog counts as accepted; any other value
                        // leaves the part as it was.
                        if (MfcDlg.Din() == 1)
                        {
                            // normGen builds the part from the choices made in the norm dialog; it
                            // may return null.
                            obj = Main.normGen();
                            if (obj != null)
                            {
                                // For the generated norm part, view 2 is stored as 0. All other
                                // views are passed through unchanged.
                                if (actView == 2)
                                    obj.set("VIEW", 0);
                                else
                                    obj.set("VIEW", actView);
                            }
                            // The old entry is cleared first, so no DX, XROT or XMIR value from
                            // the earlier type remains next to the new norm part.
                            key0.set(new object[] { "BT", actBt });
                            if (fp != null)
                                fp.set(key0, null);
                            // The generated part goes into the entry's BT sub-item, where TYPE, ND
                            // and VIEW are read.
                            key0.set(new object[] { "BT", actBt, "BT" });
                            fp.set(key0, obj);
                        }
                        key0.set(new object[] { "*NORM_PARM*", "FILTER" });
                        Main.cfgSet(key0, null);
                        defaults();
                    }
                    else if (newType == "DRILL")
                    {
                        // nd stays empty when part 0 has no ND, and then no drill preset is
                        // searched.
                        var nd = "";
                        // The drill is looked up by the nominal size of part 0, so a new drill
                        // matches the assembly's main part.
                        key0.set(new object[] { "BT", 0, "BT", "ND" });
                        fp.get(key0, ref nd);
                        if (nd.Length > 0)
                        {
                            var drill = Main.drillNdSearch(nd);
                            // The drill dialog and drillGen both work through the *HZ_DRILL*
                            // setting, so the preset is stored there before the dialog opens.
                            Main.cfgSet("*HZ_DRILL*", drill);
                        }
                        // A zero or unset length is not passed on, which leaves the drill dialog's
                        // own Y value in place.
                        if (len != double.MaxValue && len != 0.0)
                        {
                            key0.set(new object[] { "*HZ_DRILL*", "Y" });
                            Main.cfgSet(key0, len);
                        }
                        // Prepares the drill settings before the dialog reads them.
                        Main.drillInit();
                        var dlg = new DrillDlg();
                        dlg.ShowDialog(this);
                        // Only an OK result replaces the part; a cancel keeps the old entry and
                        // still redraws.
                        if (dlg.m_ret == (int)eRet.ok)
                        {
                            // The part is generated from *HZ_DRILL* as the dialog left it.
                            obj = Main.drillGen(Main.cfgGet("*HZ_DRILL*"));
                            if (obj != null)
                                obj.set("VIEW", actView);
                            // As for DIN, the entry is cleared before the drill goes into its BT
                            // sub-item.
                            key0.set(new object[] { "BT", actBt });
                            if (fp != null)
                                fp.set(key0, null);
                            key0.set(new object[] { "BT", actBt, "BT" });
                            fp.set(key0, obj);
                        }
                        defaults();
                    }
                }
            }
            else if (key == "edit")
            {
                // editType is read from the object, separately from the type read at the top,
                // before the part is fetched below.
                var editType = "";
                key0.set(new object[] { "BT", actBt, "BT", "TYPE" });
                fp.get(key0, ref editType);
                // For a DIN part, its norm preset is released first, before the part is edited
                // below.
                if (editType == "DIN")
                {
                    // The DIN part is handed to normObjRelease through the preset that
                    // FCN_LST.normVorgabe builds from it.
                    key0.set(new object[] { "BT", actBt, "BT" });
                    var din = fp.get(key0);
                    if (din != null)
                        Main.normObjRelease(FCN_LST.normVorgabe(din));
                }

                // A missing part becomes an empty item, so the TYPE read below yields an empty
                // string and no dialog opens.
                key0.set(new object[] { "BT", actBt, "BT" });
                var part = fp.get(key0);
                if (part == null)
                    part = new DataItem();
                // ORIG = 1 is set on the data handed to the edit dialogs. It is cleared again on
                // the generated result before that result is stored.
                part.set("ORIG", 1);
                // The branch is chosen by the part's own TYPE; an empty or other type opens no
                // dialog and result stays null.
                var partType = "";
                part.get("TYPE", ref partType);
                DataItem result = null;
                if (partType == "DIN")
                {
                    // The part is passed to normVorgabe before the norm dialog opens, so the
                    // dialog starts from this part's values.
                    FCN_LST.normVorgabe(part);
                    var stack = new string[0];
                    // The *NM* STACK setting decides the filter below; a missing or empty stack
                    // gives PIECE.
                    key0.set(new object[] { "*NM*", "STACK" });
                    Main.cfgGet(key0, ref stack);
                    key0.set(new object[] { "*NORM_PARM*", "FILTER" });
                    var filter = new string[1];
                    // The filter is the opposite of the stack's first entry: PIECE gives BAR, and
                    // anything else gives PIECE.
                    if (stack != null && stack.Length > 0 && stack[0] == "PIECE")
                    {
                        filter[0] = "BAR";
                        Main.cfgSet(key0, filter);
                    }
                    else
                    {
                        filter[0] = "PIECE";
                        Main.cfgSet(key0, filter);
                    }
                    // An accepted dialog yields a new part; a null from normGen is still wrapped
                    // into a DataItem and stored.
                    if (MfcDlg.Din() == 1)
                    {
                        obj = Main.normGen();
                        if (obj != null)
                            obj.set("ORIG", null);
                        key0.set(new object[] { "*NORM_PARM*", "FILTER" });
                        Main.cfgSet(key0, null);
                        // Both cancel and success paths clear the FILTER setting, so later norm
                        // dialogs are not limited.
                        result = new DataItem(obj);
                    }
                    else
                    {
                        key0.set(new object[] { "*NORM_PARM*", "FILTER" });
                        Main.cfgSet(key0, null);
                    }
                }
                else if (partType == "DRILL")
                {
                    // An existing drill setting takes the part's values through mergeFrom; with no
                    // setting yet the part itself is stored.
                    var drill = Main.cfgGet("*HZ_DRILL*");
                    if (drill != null)
                    {
                        drill.mergeFrom(part, true);
                        Main.cfgSet("*HZ_DRILL*", drill);
                    }
                    else
                    {
                        Main.cfgSet("*HZ_DRILL*", part);
                    }
                    // The drill settings are prepared after *HZ_DRILL* holds the part's values, so
                    // the dialog opens on this part.
                    Main.drillInit();
                    new AthDlgEnv();
                    var dlg = new DrillDlg();
                    dlg.ShowDialog();
                    // Only OK generates a new drill from the edited settings; a cancel leaves
                    // result null and skips the write and the redraw.
                    if (dlg.m_ret == (int)eRet.ok)
                    {
                        obj = Main.drillGen(Main.cfgGet("*HZ_DRILL*"));
                        if (obj != null)
                            obj.set("ORIG", null);
                        result = obj;
                    }
                }

                // No redraw happens when nothing was edited.
                if (result != null)
                {
                    // The result replaces only the BT sub-item, so the entry's DX, XROT and XMIR
                    // values remain.
                    key0.set(new object[] { "BT", actBt, "BT" });
                    if (fp != null)
                        fp.set(key0, result);
                    // scordp lists presets for the new part; it gates the axis update below.
                    var scordp = new string[0];
                    Main.normScordp(result, ref scordp);
                    // Only when part 0 is edited and normScordp returns entries is the AXIS passed
                    // on. It goes to every other part whose STACK is among the stacks of the new
                    // part 0.
                    if (actBt == 0 && scordp != null && scordp.Length > 0)
                    {
                        // stacks holds the stack lists that belong to the new part 0.
                        var stacks = new string[0][];
                        Main.normScordStacks(result, ref stacks);
                        // axis stays int.MaxValue when nothing is read, and then no part is
                        // changed.
                        var axis = int.MaxValue;
                        if (result != null)
                            result.get(key0, ref axis);
                        // The loop reads the list as it is stored now, after the edited part was
                        // written.
                        key0.set("BT");
                        var allBt = fp.get(key0);
                        keys0 = new object[0];
                        if (allBt != null)
                            allBt.getKeyList(ref keys0);
                        // The STACK read uses the loop position i and the AXIS write uses the key
                        // itself; both agree while the keys are 0..n-1.
                        for (var i = 0; i < keys0.Length; i++)
                        {
                            if (keys0[i].GetType() != typeof(int))
                                continue;
                            key0.set(new object[] { "BT", i, "BT", "STACK" });
                            var btStack = new string[0];
                            fp.get(key0, ref btStack);
                            if (stacks.Length > 0 && Array.IndexOf(stacks, btStack) != -1 && axis != int.MaxValue)
                            {
                                key0.set(new object[] { "BT", keys0[i], "BT", "AXIS" });
                                fp.set(key0, axis);
                            }
                        }
                    }
                    defaults();
                }
            }
            else if (key == "reset1")
            {
                // fp.get(null) reads the whole object, and fp.set(null, data) replaces it as a
                // whole.
                if (fp != null)
                {
                    // scordReset changes the whole object data in place. The data is written back
                    // only when the call returns true.
                    var data = fp.get(null);
                    if (FCN_LST.scordReset(ref data))
                        fp.set(null, data);
                }
                // The redraw runs even when scordReset made no change.
                defaults();
            }
            else if (key == "xrot")
            {
                // XROT lives on the part entry and not inside its BT sub-item; defaults() reads it
                // at the same place.
                key0.set(new object[] { "BT", actBt, "XROT" });
                if (chk_xrot.Checked)
                    fp.set(key0, 1);
                else
                    fp.set(key0, null);
                defaults();
            }
            else if (key == "xmir")
            {
                // XMIR is stored on the entry like XROT.
                key0.set(new object[] { "BT", actBt, "XMIR" });
                if (chk_xmir.Checked)
                    fp.set(key0, 1);
                else
                    fp.set(key0, null);
                defaults();
            }
            else if (key == "islen")
            {
                // The write is inverted because the box shows "not ISLEN": unchecking stores 1 and
                // checking removes it.
                key0.set(new object[] { "BT", actBt, "BT", "ISLEN" });
                if (!chk_islen.Checked)
                    fp.set(key0, 1);
                else
                    fp.set(key0, null);
                defaults();
            }
            else if (key == "dx")
            {
                // val starts as the stored value. If the text cannot be read, val compares equal
                // and nothing is written.
                var val = dx;
                // getVal overwrites val only when the box holds a readable number.
                tb_dx.getVal(ref val);
                if (val != dx)
                {
                    // Example: a drill without ISLEN and an entry of 12 writes BT/actBt/BT/Y = 12;
                    // every other part writes BT/actBt/DX.
                    if (type == "DRILL" && !islen)
                    {
                        key0.set(new object[] { "BT", actBt, "BT", "Y" });
                        fp.set(key0, val);
                    }
                    else
                    {
                        // DX sits on the part entry, which is where defaults() looks for a
                        // clamping length.
                        key0.set(new object[] { "BT", actBt, "DX" });
                        fp.set(key0, val);
                    }
                    // The redraw only follows an actual change, since an unchanged value wrote
                    // nothing.
                    defaults();
                }
            }
            else if (key == "dist")
            {
                // Closing with m_ret 2 hands the distance pick to the caller, as btn_dist
                // promises.
                m_ret = 2;
                Close();
            }
            else if (key == "restore")
            {
                // ent and mtx are only put back when the reads above found them.
                var ent = new Ename();
                // E and MTX of part 0 are saved before the restore. They are put back afterwards
                // so the restored data keeps its entity and placement. When the restore returns 2,
                // the dialog closes with 103 and they are not put back.
                var hasEnt = fp.get(new object[] { "BT", 0, "E" }, ref ent);
                var mtx = new Matrix3d();
                var hasMtx = fp.get(new object[] { "BT", 0, "MTX" }, ref mtx);
                // ObjRestore gets the form's window handle so its dialog can belong to this form.
                var ret = LspDlg.ObjRestore("SCORD", 1, Handle.ToInt32());
                if (ret == 2)
                {
                    m_ret = 103;
                    Close();
                }
                else
                {
                    if (hasEnt)
                        fp.set(new object[] { "BT", 0, "E" }, ent);
                    if (hasMtx)
                        fp.set(new object[] { "BT", 0, "MTX" }, mtx);
                    defaults();
                }
            }
            else if (key == "save")
            {
                // Redraws only when saving succeeds; a failed save leaves the display as it is.
                if (LspDlg.ObjSave("SCORD"))
                    defaults();
            }
            else if (key == "object")
            {
                // Closing with m_ret 3 lets the caller pick another object; defaults() disables
                // this button once part 0 has an entity or BT0.
                m_ret = 3;
                Close();
            }
            else if (key == "reset")
            {
                // The object is replaced by data holding only TYPE = SCORD. scordInit then fills
                // in the defaults.
                var data = new DataItem();
                // TYPE is written at the object's top level, the same place LABEL and ORDER are
                // kept.
                key0.set(new object[] { "", "TYPE" });
                data.set(key0, "SCORD");
                fp.set(null, data);
                // scordInit must run after the reset data is stored, because it fills the defaults
                // in through fp.
                Main.scordInit(fp);
                defaults();
            }
            else if (key == "country")
            {
                // The code is taken from the combo's own list at the selected index.
                var code = cb_country.getCountryCode(cb_country.SelectedIndex);
                key0.set(new object[] { "*SCORD*", "COUNTRY" });
                // The code is stored before defaults() runs, so the refresh shows the label in the
                // new country.
                Main.cfgSet(key0, code);
                // The label text is derived again only when the country actually changed.
                if (code != cty)
                    tb_label.Text = Main.bezGet(label, code);
                defaults();
            }
            else if (key == "label_edit")
            {
                // The label editor gets the current raw label and country and returns the new raw
                // label.
                var newLabel = btn_label_edit.Clicked(label, cty);
                // An empty result from the label editor means nothing is written.
                if (newLabel.Length > 0)
                {
                    key0.set(new object[] { "", "LABEL" });
                    fp.set(key0, newLabel);
                    // Only the box and the header are updated here; there is no full redraw.
                    tb_label.Text = Main.bezGet(newLabel, cty);
                    obj_label.Text = Main.objLabelHeader(fp.get(""));
                }
            }
            else if (key == "label")
            {
                // Validate turns the box text back into a raw label for country cty and returns it
                // through label.
                tb_label.Validate(ref label, cty);
                key0.set(new object[] { "", "LABEL" });
                fp.set(key0, label);
                // The header is rebuilt from the object right after the write, so it shows the new
                // label.
                obj_label.Text = Main.objLabelHeader(fp.get(""));
            }
            else if (key == "order")
            {
                // The article number is stored as plain text without any format check.
                var order = tb_order.Text;
                // Surrounding blanks are removed, and the trimmed text is written back into the
                // box so it shows exactly what is stored.
                order = order.TrimStart();
                order = order.TrimEnd();
                tb_order.Text = order;
                key0.set(new object[] { "", "ORDER" });
                fp.set(key0, order);
                obj_label.Text = Main.objLabelHeader(fp.get(""));
            }
            else if (key == "txtgen" && Main.editObj(ref ename, "SCORD"))
            {
                // The text settings use a pointer of their own, opened with "" instead of null.
                // The using block disposes it; fp is closed separately below.
                using (var fpTxt = DtaFilePointer.open(DtaType.kObj, DtaFilePointer.kReadWrite, ename, ""))
                {
                    // The text dialog works on fpTxt; a redraw follows only when openDlg returns
                    // true.
                    if (btn_txtgen.openDlg("SCORD", fpTxt))
                        defaults();
                }
            }
            // fp is closed on every path, including the branches that call Close().
            DtaFilePointer.close(ref fp);
        }
        #endregion

        /// <summary>
        /// Rebuilds every control from the stored object and the *SCORD* settings. It also
        /// normalises the data: it picks a valid active part and view, aligns ND values with part
        /// 0, and writes BT, ACT_BT, VIEW and COUNTRY back.
        /// </summary>
        private void defaults()
        {
            // This flag must be set before any control is touched, so that handlers fired by the
            // refresh return at once. It is cleared only at the very end. An exception in between
            // leaves it set, and every later action() call is then ignored.
            m_defaults_is_running = true;

            // A fresh key object and key list are used for the refresh; nothing is shared with
            // action().
            var key0 = new DataKey();
            object[] keys0;

            //hole Land
            string cty = "";
            // Same country rule as in action(): the dialog setting, else the global _COUNTRY.
            Main.cfgGet(new object[] { "*SCORD*", "COUNTRY" }, ref cty);
            if (cty.Length == 0)
                Main.cfgGet("_COUNTRY", ref cty);

            // Without an object in edit, fp stays unopened and every read below works on it as is.
            var ename = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            if (Main.editObj(ref ename, "SCORD"))
                fp = DtaFilePointer.open(DtaType.kObj, DtaFilePointer.kReadWrite, ename, null);

            // MODE decides whether the BGR or the ADMIN controls are filled; an empty MODE counts
            // as BGR.
            var mode = "";
            Main.cfgGet(new object[] { "*SCORD*", "MODE" }, ref mode);

            // These three flags look at part 0 only: whether it has an entity, a BT0 value and a
            // norm part.
            var hasEntity = fp != null && fp.get(new object[] { "BT", 0, "E" }) != null;
            var hasBt0 = fp != null && fp.get(new object[] { "BT", 0, "BT0" }) != null;
            var hasNorm = fp != null && fp.get(new object[] { "BT", 0, "BT" }) != null;

            //Baugruppeninfos
            var norm = Ath.scordScources();
            // An empty norm item keeps the combo loop below working when no type list is
            // available.
            if (norm == null)
                norm = new DataItem();
            var bgr = new DataItem();
            // Without a stored BT list, the dialog works on a single entry 0 with clamping length
            // 0.0. That entry is written to the object below.
            if (fp.get("BT") != null)
            {
                // The list is read twice; the null check covers a second read that returns
                // nothing.
                bgr = fp.get("BT");
                if (bgr == null)
                    bgr = new DataItem();
            }
            else
            {
                // This single default entry is stored by fp.set("BT", bgr) further down.
                bgr.set(new object[] { 0, "DX" }, 0.0);
            }
            // Sorting before reading the keys makes the list-box row order equal the key order,
            // which the "bt" action relies on.
            bgr.sort(true);

            // actBt is int.MaxValue when ACT_BT is not set, which the check below treats as "no
            // active part".
            int actBt = int.MaxValue;
            Main.cfgGet(new object[] { "*SCORD*", "ACT_BT" }, ref actBt);
            // A bare integer key looks up the part entry with that index in bgr.
            key0.set(actBt);
            // If the stored active part is unset or no longer exists, the first key becomes
            // active.
            if (actBt == int.MaxValue || bgr.get(key0) == null)
            {
                keys0 = new object[0];
                bgr.getKeyList(ref keys0);
                if (keys0.Length > 0)
                    actBt = (int) keys0[0];
            }

            //hole BT handle
            var bt0 = bgr.get(new object[] { 0, "BT" });
            // normNd is the nominal size of part 0, or empty without a norm part; the ND label and
            // the ND alignment below use it.
            var normNd = "";
            if (bt0 != null)
                normNd = Main.normNdNdx(bt0);

            // type comes from the active part's BT sub-item; a clamping-length entry has none and
            // becomes DX.
            string type = "";
            bgr.get(new object[] { actBt, "BT", "TYPE" }, ref type);
            //Type nicht gesetzt? dx setzen
            if (type.Length == 0)
                type = "DX";

            // Same ISLEN rule as in action(): the flag is set when the entry exists at all.
            var islen = false;
            if (actBt != int.MaxValue && bgr != null && bgr.get(new object[] { actBt, "BT", "ISLEN" }) != null)
                islen = true;

            //hole Überschrift
            var label = "";
            // label stays the raw stored text; the ADMIN part turns it into display text.
            fp.get(new object[] { "", "LABEL" }, ref label);

            //hole Artikel
            var order = "";
            // order is shown unchanged on the ADMIN page.
            fp.get(new object[] { "", "ORDER" }, ref order);

            //hole Länge
            lUnit ulen = lUnit.mm;
            // The drawing unit replaces the mm default.
            ulen = Main.acadUnitGet();
            // lfac starts at 1.0 and is set by acad_unit_cv to the factor from mm into the drawing
            // unit.
            double lfac = 1.0;
            Main.acad_unit_cv(ref lfac, lUnit.mm, ulen);

            //hole Ansicht
            int actView = int.MaxValue;
            // The view of part 0 comes first; the other parts are only a fallback.
            if (bt0 != null)
                bt0.get("VIEW", ref actView);

            //hole Originalzeichnung
            var orig = new Ename();
            // isProjected is true when an original drawing is recorded; it gates the warning and
            // the space check for OK.
            var isProjected = Main.cfgGet(new object[] { "*SCORD*", "ORIG" }, ref orig);

            //lese projektierte bt's
            keys0 = new object[0];
            // keys0 is in sorted order here, because bgr.sort(true) ran above.
            bgr.getKeyList(ref keys0);
            // bts stays empty with a single part, and the loop below is skipped.
            var bts = new object[0];
            // bts skips the first key, part 0. For the other parts, the first stored VIEW is used
            // when part 0 has none. Each ND is then aligned with the nominal size of part 0 when
            // normNdSearch finds a match.
            if (keys0.Length > 1)
            {
                // Example: keys 0, 1, 2 give bts = {1, 2}.
                bts = new object[keys0.Length - 1];
                if (keys0.Length > 0)
                    for (var i = 1; i < keys0.Length; i++)
                        bts[i - 1] = keys0[i];

                // Each key in bts is cast to int here, so a non-integer key would throw.
                foreach (int bt in bts)
                {
                    // iView stays int.MaxValue when a part stores no VIEW.
                    var iView = int.MaxValue;
                    bgr.get(new object[] { bt, "BT", "VIEW" }, ref iView);
                    // Only the first part with a VIEW can supply it, and only when part 0 had
                    // none.
                    if (iView != int.MaxValue && actView == int.MaxValue)
                        actView = iView;
                    // Entries without a BT sub-item, such as clamping lengths, are skipped.
                    var normX = bgr.get(new object[] { bt, "BT" });
                    if (normX != null)
                    {
                        var bt_nd = "";
                        if (normX != null)
                            normX.get("ND", ref bt_nd);
                        var nd = "";
                        // Example: part 0 has ND 20 and part 2 has ND 16; when normNdSearch finds
                        // an ND 20 variant of part 2, that ND is stored on it. Parts already at 20
                        // are left alone.
                        if (bt_nd != normNd && Main.normNdSearch(ref nd, normX, normNd))
                            bgr.set(new object[] { bt, "BT", "ND" }, nd);
                    }
                }
            }
            // With no view found anywhere, view 0 is used.
            if (actView == int.MaxValue)
                actView = 0;

            //setze Land
            Main.cfgSet(new object[] { "*SCORD*", "COUNTRY" }, cty);

            //setze BT
            Main.cfgSet(new object[] { "*SCORD*", "ACT_BT" }, actBt);
            // VIEW is stored before the check against the seven button views, which may overwrite
            // it below.
            Main.cfgSet(new object[] { "*SCORD*", "VIEW" }, actView);
            // BT is written back so that ND updates, and the default entry for a new object, are
            // stored.
            fp.set("BT", bgr);

            // The header reflects the object after the BT write just above.
            obj_label.Text = Main.objLabelHeader(fp.get(""));

            //setze Icon
            if (hasNorm)
            {
                // The preview and the favorite save both need a norm part 0.
                athFavoritCtrl1.SaveBtn.Enabled = true;
                pb_img.Enabled = true;
                // Two temporary records feed the preview, one holding a copy of the object and one
                // the display options. Both are closed right after drawing.
                var projKey = DtaFilePointer.open(DtaType.kRecord, DtaFilePointer.kReadWrite);
                var dispKey = DtaFilePointer.open(DtaType.kRecord, DtaFilePointer.kReadWrite);
                // The preview draws a copy of the whole object, so drawing does not touch the
                // edited object.
                projKey.set(null, fp.get(null));
                // COORD 1 and the view are display options read by gdx_image_scord.
                dispKey.set("COORD", 1);
                dispKey.set("VIEW", actView);
                // iAct is the ACT_BT value stored a few lines above; passed as ACT it tells the
                // preview which part is active.
                int iAct = int.MaxValue;
                if (Main.cfgGet(new object[] { "*SCORD*", "ACT_BT" }, ref iAct))
                    dispKey.set("ACT", iAct);
                // The old display list is cleared first so views do not stack on top of each
                // other.
                pb_img.gdx().clear();
                pb_img.gdx().AddDisplayList(Main.gdx_image_scord(projKey, dispKey));
                // Zooming to extents fits the new drawing into the box.
                pb_img.zoomExtents();
                // The two temporary records are closed right after drawing.
                DtaFilePointer.close(ref projKey);
                DtaFilePointer.close(ref dispKey);
            }
            else
            {
                // Without a norm part the preview stays disabled and is not redrawn.
                athFavoritCtrl1.SaveBtn.Enabled = false;
                pb_img.Enabled = false;
            }

            //setze Radiobuttons
            var viewOk = new[] { 0, 1, 2, 3, 32, 33, 34 };
            // Keeps VIEW within the seven views that have buttons, falling back to 0.
            if (Array.IndexOf(viewOk, actView) == -1)
            {
                // VIEW is written again only when the value had to be replaced.
                actView = viewOk[0];
                Main.cfgSet(new object[] { "*SCORD*", "VIEW" }, actView);
            }
            // The same seven buttons as in DlgInit; each view code maps to the button with that
            // suffix.
            var radios = new[] { btn_view1, btn_view33, btn_view0, btn_view32, btn_view2, btn_view34, btn_view3 };
            // All buttons are unchecked first, so at most one is checked afterwards.
            foreach (var r in radios)
                r.Checked = false;
            // Without a norm part all view buttons are disabled and none is checked.
            if (hasNorm)
            {
                foreach (var r in radios)
                    r.Enabled = true;
                // Example: actView 32 checks btn_view32; actView is already limited to the seven
                // codes.
                if (actView == 0)
                    btn_view0.Checked = true;
                else if (actView == 1)
                    btn_view1.Checked = true;
                else if (actView == 2)
                    btn_view2.Checked = true;
                else if (actView == 3)
                    btn_view3.Checked = true;
                else if (actView == 32)
                    btn_view32.Checked = true;
                else if (actView == 33)
                    btn_view33.Checked = true;
                else if (actView == 34)
                    btn_view34.Checked = true;
            }
            else
            {
                foreach (var r in radios)
                    r.Enabled = false;
            }

            //setze clamp und hide-flag
            chk_hide.Checked = fp != null && fp.get(new object[] { "", "HIDE" }) != null;
            // Hiding is offered only when part 0 has norm data.
            chk_hide.Enabled = hasNorm;
            chk_clamp.Checked = fp != null && fp.get(new object[] { "", "CLAMP" }) != null;
            // The clamp box only shows the stored CLAMP flag; it is never editable here.
            chk_clamp.Enabled = false;

            //hole fehlerhinweis
            if (isProjected && m_projects > 0)
            {
                // The warning needs both an original drawing and at least one projection.
                pb_attention.Visible = true;
                lbl_msg.Visible = true;
                var msg = "";
                // Example: m_projects 3 gives "3 " followed by the plural text.
                if (m_projects > 0) msg += m_projects + " ";
                // Chooses the singular text for exactly one projection and the plural text for
                // more.
                if (m_projects == 1) msg += Main.getMsg("ATH_MFC_VIEW_008", "Projektion");
                else if (m_projects > 1) msg += Main.getMsg("ATH_MFC_VIEW_009", "Projektionen");
                // The count and word are shown next to the yellow warning box.
                lbl_msg.Text = msg;
            }
            else
            {
                // The text is cleared as well as hidden, so no old count remains.
                lbl_msg.Text = "";
                pb_attention.Visible = false;
                lbl_msg.Visible = false;
            }

            //hole status der explodieren-Funktion
            btn_explode.Enabled = hasEntity || hasBt0;

            //ok-button
            var stack = "";
            // stack holds the TYPE of part 0 here, not a stack list.
            if (fp != null)
                fp.get(new object[] { "BT", 0, "BT", "TYPE" }, ref stack);
            // OK is enabled only when part 0 is a DIN part.
            var btnok = stack == "DIN";
            // This is the final state unless the object is projected.
            btn_OK.Enabled = btnok;

            //setze ok wenn mspace != pspace
            if (isProjected)
            {
                // For a projected object, OK also needs the original drawing and the chosen view
                // to share a space. An original VIEW of 3 means 3D, and a chosen view of 3 means
                // 3D; every other value counts as 2D.
                var iSpace = -1;
                // An unopened pointer is the starting value; it is replaced only when an original
                // exists.
                var orignl_fp = new DtaFilePointer();
                // With no original, iSpace stays -1, which counts as 2D.
                if (!Ename.isNullOrEmpty(orig))
                {
                    // The original is opened as a kLobj only to read its VIEW, then closed again.
                    orignl_fp = DtaFilePointer.open(DtaType.kLobj, DtaFilePointer.kReadWrite, orig, null);
                    orignl_fp.lobjGet("VIEW", ref iSpace);
                    DtaFilePointer.close(ref orignl_fp);
                }

                // Space of the original drawing.
                var vSpace = "2D";
                if (iSpace == 3)
                    vSpace = "3D";

                // Space of the view chosen in this dialog.
                var pSpace = "2D";
                if (actView == 3)
                    pSpace = "3D";

                // Example: an original VIEW of 3 with actView 1 gives 3D against 2D and disables
                // OK; an original VIEW of 0 with actView 34 keeps OK enabled when part 0 is DIN.
                btn_OK.Enabled = btnok && vSpace == pSpace;
            }

            // gDist is reused for each row and later for the active part's length.
            var gDist = double.MaxValue;
            // norms receives the generated text lines for each norm row.
            var norms = new string[0];

            //setze Einträge in Teileliste
            if (mode == "BGR" || mode == "")
            {
                // Rows are built from the sorted keys in the same order the "bt" action uses.
                keys0 = new object[0];
                bgr.getKeyList(ref keys0);
                // Clearing the list raises a selection change, which action() ignores during the
                // refresh.
                lb_bt.Items.Clear();
                gDist = double.MaxValue;
                // Each part gives at most one row: a text for a norm part, else a clamping length,
                // else none.
                for (var i = 0; i < keys0.Length; i++)
                {
                    // A part can have both a norm part and a DX; the norm text wins.
                    var isNorm = false;
                    var isDx = false;

                    // keys0[i] must be an int here, or the cast throws.
                    key0.set(new object[] { (int) keys0[i], "BT" });
                    // normX is the part's BT sub-item, where norm or drill data lives.
                    var normX = bgr.get(key0);
                    if (normX != null)
                        isNorm = true;
                    // An empty item keeps the calls below from working on null.
                    if (normX == null)
                        normX = new DataItem();

                    //lese Abstände zwischen den BT
                    gDist = double.MaxValue;
                    // The distance is read by row position i, which equals the key only while the
                    // keys are 0..n-1.
                    bgr.get(new object[] { i, "DX" }, ref gDist);
                    // isDx marks a row that shows a clamping length.
                    if (gDist != double.MaxValue)
                        isDx = true;

                    // Norm rows get a text built by the text generator.
                    if (isNorm)
                    {
                        //Normteile anzeigen
                        var txtbit = 0;
                        // ntyp1 picks the base bits for the text.
                        var ntyp1 = "";
                        normX.get("TYPE", ref ntyp1);
                        //Norm- Durchzug oder Bohrung
                        if (ntyp1 == "DRILL")
                            txtbit = 0x1010 | Main.objTxtBit(normX);
                        else
                            txtbit = 0x1000 | Main.objTxtBit(normX);

                        // The TXTGEN value is set on ogen and not on normX, so the stored part
                        // keeps its own settings.
                        var ogen = new DataItem(normX);
                        ogen.set("TXTGEN", txtbit);
                        // norms is reset for each row, so text from the previous part cannot leak
                        // in.
                        norms = new string[0];
                        var txt = new string[0];
                        // The text is generated in decimal format for the current country;
                        // ldrTxtNrm turns it into lines and only the first is shown.
                        if (Main.objTxtGen(ref norms, ogen, lFormat.kDecimal, false, cty))
                            txt = Main.ldrTxtNrm(norms);

                        // A part whose text generation yields nothing gets no row, which shifts
                        // the rows after it.
                        if (txt != null && txt.Length > 0)
                            lb_bt.Items.Insert(i, txt[0]);
                    }
                    else if (isDx)
                    {
                        //Abstand anzeigen
                        var ef = Main.getMsg("ATH_OBJ013", "Einspannung");
                        // lfac converts 1 mm into the drawing unit, so the stored mm value is
                        // shown in drawing units. For example, with centimetres as the unit, 25 mm
                        // is shown as 2.5.
                        var len = gDist * lfac;
                        // zValue gets the plain ToString text first; cplRtoS replaces it with the
                        // formatted value.
                        var zValue = len.ToString();
                        // fmt is the dialog's unit format and may be switched for very small
                        // values below.
                        var fmt = (lFormat) getFormat();
                        // Two decimal places are asked for; Main.precision may change this for the
                        // format.
                        var prec = Main.precision(2, (lUnit) (-1), fmt);
                        //rad - Bereich auf 8 Stellen begrenzen
                        switch (fmt)
                        {
                            // Only the two kEng formats are capped; decimal and other formats use
                            // prec as it is.
                            case lFormat.kEngU:
                                // Precision is capped at 8 fractional digits. Below 1/(1<<prec),
                                // for example 1/256 = 0.00390625 at prec 8, a nonzero length would
                                // print as zero, so another format is used.
                                prec = Math.Min(8, prec);
                                if (Math.Abs(len) > 0.0 && Math.Abs(len) < 1.0 / (1 << prec))
                                    fmt = lFormat.kScientific;
                                break;
                            // kEngA falls back to decimal instead of scientific for the same tiny
                            // range.
                            case lFormat.kEngA:
                                prec = Math.Min(8, prec);
                                if (Math.Abs(len) > 0.0 && Math.Abs(len) < 1.0 / (1 << prec))
                                    fmt = lFormat.kDecimal;
                                break;
                        }
                        // Example: 25 mm in mm units with prec 2 in decimal format gives "25.00"
                        // when cplRtoS keeps two places.
                        Main.cplRtoS(ref zValue, len, fmt, prec);
                        ef += " " + zValue;
                        // The row is inserted at position i, the part's place in the key list.
                        lb_bt.Items.Insert(i, ef);
                    }
                }
                // j is the row position of the active part, or int.MaxValue when no key matches.
                var j = int.MaxValue;
                if (bgr != null)
                {
                    keys0 = new object[0];
                    bgr.getKeyList(ref keys0);
                    for (var i = 0; i < keys0.Length; i++)
                        if (keys0[i].GetType() == typeof(int) && (int) keys0[i] == actBt)
                            j = i;
                    // Setting SelectedIndex raises the list event, which the guard ignores.
                    if (j != int.MaxValue)
                        lb_bt.SelectedIndex = j;
                }

                //setze Norm-Combobox
                cb_type.Items.Clear();
                // The type combo is rebuilt on every refresh in the key order of norm.
                keys0 = new object[0];
                norm.getKeyList(ref keys0);
                // idx stays int.MaxValue when no key equals the active type, and then no item is
                // selected.
                var idx = int.MaxValue;
                // An entry with empty text gets no item, but the key index i is still used for
                // insertion and matching.
                for (var i = 0; i < keys0.Length; i++)
                {
                    var data = "";
                    norm.get(keys0[i], ref data);
                    if (data.Length > 0)
                        cb_type.Items.Insert(i, data);
                    // Example: type "DX" matches the key "DX" at position i and selects that item.
                    if (keys0[i].GetType() == typeof(string) && (string) keys0[i] == type)
                        idx = i;
                }
                if (idx != int.MaxValue)
                    cb_type.SelectedIndex = idx;

                //setze nd-nummer
                if (normNd.Length > 0)
                    lbl_ndx.Text = normNd;
                else
                    lbl_ndx.Text = "";

                //setze Distanz
                gDist = double.MaxValue;
                // The clamping length is read from the active part's entry; a norm or drill part
                // usually has none.
                bgr.get(new object[] { actBt, "DX" }, ref gDist);
                if (gDist != double.MaxValue)
                {
                    // A clamping-length entry can be typed in but has no part to edit.
                    tb_dx.setVal(gDist);
                    tb_dx.Enabled = true;
                    // The "..." button edits norm or drill parts, so it is off for a length entry.
                    btn_edit.Enabled = false;

                    // The pick button is disabled whenever isSubDlg() is true.
                    btn_dist.Enabled = !isSubDlg();
                }
                else
                {
                    // With no DX the box is emptied and locked, and editing the part is offered
                    // instead.
                    tb_dx.Text = "";
                    tb_dx.Enabled = false;
                    btn_edit.Enabled = true;
                    btn_dist.Enabled = false;
                }

                //Drill speziale
                if (actBt != int.MaxValue && type == "DRILL")
                {
                    // The drill gets its own box that decides whether its length counts as
                    // clamping.
                    chk_islen.Visible = true;
                    // The box shows the inverse of the stored ISLEN flag. The "islen" action
                    // writes it inversely as well: unchecked stores 1, checked removes it.
                    if (islen)
                        chk_islen.Checked = false;
                    else
                        chk_islen.Checked = true;

                    //Durchzugtiefe 
                    if (!islen)
                    {
                        // For a drill without ISLEN, the text box shows Y instead of DX, matching
                        // what "dx" writes.
                        gDist = double.MaxValue;
                        // The Y value replaces the DX shown above only when the read succeeds.
                        if (bgr.get(new object[] { actBt, "BT", "Y" }, ref gDist))
                            tb_dx.setVal(gDist);
                        tb_dx.Enabled = true;
                        // The pick button is enabled here for the drill depth as well.
                        btn_dist.Enabled = true;
                    }
                }
                else
                {
                    chk_islen.Visible = false;
                    chk_islen.Checked = false;
                }
                //Norm-vorgaben priofen
                norms = new string[0];
                // The presets are looked up for part 0, the same source as the "reset1" action.
                Main.normScordp(bgr.get(new object[] { 0, "BT" }), ref norms);
                // "Norm <" is shown only when part 0 has norm presets to reset to.
                btn_reset1.Visible = norms != null && norms.Length > 0;

                //isDx == true
                var dxOk = bgr != null && bgr.get(new object[] { actBt, "DX" }) != null;

                //setze xrot und xmir
                var nTyp = "";
                // nTyp is read again from the active part, without the DX fallback used for type.
                bgr.get(new object[] { actBt, "BT", "TYPE" }, ref nTyp);
                // isDrill uses the raw TYPE, so an entry with no TYPE is not a drill here.
                var isDrill = nTyp == "DRILL";

                // Mirroring is hidden for part 0, for clamping lengths and for drills. Rotating is
                // hidden only for part 0 and for clamping lengths.
                if (actBt == 0 || dxOk  || isDrill)
                    chk_xmir.Visible = false;
                else
                    chk_xmir.Visible = true;
                // Rotation stays available for drills, unlike mirroring.
                if (actBt == 0 || dxOk)
                    chk_xrot.Visible = false;
                else
                    chk_xrot.Visible = true;
                // Both flags are read from the part entry, where the xrot and xmir actions write
                // them.
                chk_xmir.Checked = bgr != null && bgr.get(new object[] { actBt, "XMIR" }) != null;
                chk_xrot.Checked = bgr != null && bgr.get(new object[] { actBt, "XROT" }) != null;
            }

            //setze Adminkomponenten
            if (mode == "ADMIN")
            {
                // The country combo follows the effective country cty.
                cb_country.selectCountry(cty);

                // Picking another object is disabled once the assembly has an entity or a BT0
                // value.
                if (hasEntity || hasBt0)
                    btn_object.Enabled = false;
                else
                    btn_object.Enabled = !isSubDlg();
                // Saving needs a norm part 0, the same rule as the preview.
                btn_save.Enabled = hasNorm;

                //label
                tb_label.Text = Main.bezGet(label, cty);

                //order
                tb_order.Text = order;

                //name
                lbl_name.setTxt(fp);
                // Both labels read their text from the opened object.
                lbl_prodsys.setTxt(fp);
            }
            // fp is closed before the flag is cleared, and handlers stay blocked until the very
            // end.
            DtaFilePointer.close(ref fp);
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Localises the menu texts and enables each item for the active part. Entry 0 can be
        /// neither removed nor moved, and the part at index 1 cannot move up past it.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // The menu texts are localised each time the menu opens.
            hinzuToolStripMenuItem.Text = Main.getMsg("ATH_DCL_0000_043", "Hinzu");
            entfToolStripMenuItem.Text = Main.getMsg("ATH_DCL_0000_044", "Entf");
            nachObenToolStripMenuItem.Text = Main.getMsg("ATH_DCL_BGR_064", "Nach oben");
            nachuntenToolStripMenuItem.Text = Main.getMsg("ATH_DCL_BGR_065", "Nach unten");

            var key = new DataKey();
            key.set(new object[] { "*SCORD*", "ACT_BT" });
            object[] keys0;
            int actBt = int.MaxValue;
            // actBt stays int.MaxValue without a stored active part, which disables the move
            // items.
            Main.cfgGet(key, ref actBt);
            var ename = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            // The object is opened only to read the list and is closed right after.
            if (Main.editObj(ref ename, "SCORD"))
                fp = DtaFilePointer.open(DtaType.kObj, DtaFilePointer.kReadWrite, ename, null);
            DataItem bt = null;
            key.set("BT");
            bt = fp.get(key);
            DtaFilePointer.close(ref fp);
            // Same default as defaults(): one entry 0 with DX 0.0.
            if (bt == null)
            {
                bt = new DataItem();
                key.set(new object[] { 0, "DX" });
                bt.set(key, 0.0);
            }
            // Sorting makes the adjacent-key loop below find the highest key.
            bt.sort(true);
            // actNd ends as the highest part key; with a single part it stays int.MaxValue.
            int actNd = int.MaxValue;
            keys0 = new object[0];
            bt.getKeyList(ref keys0);
            //letztes Element ermitteln, um beim Löschen / Verschieben den aktuellen Index zu prüfen
            for (int i = 0; i < keys0.Length - 1; i++)
                if (keys0[i].GetType() == typeof(int))
                    actNd = Math.Max((int)keys0[i], (int)keys0[i + 1]);

            // Example: with part 0 active "Entf" is disabled; with part 2 active it is enabled.
            if (actBt == 0)
                entfToolStripMenuItem.Enabled = false;
            else
                entfToolStripMenuItem.Enabled = true;

            // "Nach oben" needs actBt of at least 2, so nothing is ever swapped with part 0.
            if (actBt != int.MaxValue && 1 < actBt)
                nachObenToolStripMenuItem.Enabled = true;
            else
                nachObenToolStripMenuItem.Enabled = false;

            // Example: keys 0..3 with part 3 active disable "Nach unten"; with part 2 active it is
            // enabled. With a single part actNd is int.MaxValue, but actBt is then 0 and the item
            // stays off.
            if (actBt != int.MaxValue && actBt < actNd && 0 < actBt)
                nachuntenToolStripMenuItem.Enabled = true;
            else
                nachuntenToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Insert and Delete are shortcut keys for these items.
        /// </summary>
        private void hinzuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The list gets focus before the action runs.
            lb_bt.Focus();
            // The action runs with the list focused, so the focus stays on the part list after the
            // redraw.
            action("add");
        }

        private void entfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // As for add, the list is focused before the removal runs.
            lb_bt.Focus();
            action("rem");
        }

        private void nachObenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The enable rules in contextMenuStrip1_Opening keep part 0 in place.
            action("up");
        }

        private void nachuntenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu enables this only below the highest index.
            action("down");
        }

        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only pages 0 and 1 write MODE; any other index leaves it as it was.
            var keysWrite = new DataKey();
            // The tab index is stored as MODE, which decides which half of defaults() fills its
            // controls.
            m_lastSel = TabCtrl.SelectedIndex;
            // m_lastSel is what DlgInit restores when the stored MODE is not recognised.
            switch (TabCtrl.SelectedIndex)
            {
                case 0:
                    keysWrite.set(new object[] { "*SCORD*", "MODE" });
                    Main.cfgSet(keysWrite, "BGR");
                    break;
                case 1:
                    keysWrite.set(new object[] { "*SCORD*", "MODE" });
                    Main.cfgSet(keysWrite, "ADMIN");
                    break;
            }
            // The refresh fills the controls of the page now shown.
            defaults();
        }

        /// <summary>
        /// The handler only stores MODE; closing and the result are left to the base form.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // OK and Cancel both reset MODE to BGR, so the next opening starts on the parts tab.
            Main.cfgSet(new object[] { "*SCORD*", "MODE" }, "BGR");
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Cancel stores the same MODE as OK.
            Main.cfgSet(new object[] { "*SCORD*", "MODE" }, "BGR");
        }

        /// <summary>
        /// Only redraws; all data is reread from the object and the settings.
        /// </summary>
        private void athFavoritCtrl1_RestoreBtn_Click(object sender, EventArgs e)
        {
            defaults();
        }

        /// <summary>
        /// components holds items such as the context menu, which are released with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds every control and wires each event to the handlers above; panel4, btn_OK,
        /// btn_Cancel and btn_Help are members of the base form and are only placed and wired here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(ScordDlg));
            TabCtrl = new TabControl();
            tab_bgr = new TabPage();
            gb_Eigenschaften = new GroupBox();
            btn_reset1 = new Button();
            tb_dx = new cplTextBox();
            btn_dist = new Button();
            lbl_dx = new Label();
            chk_islen = new CheckBox();
            chk_xrot = new CheckBox();
            chk_xmir = new CheckBox();
            btn_edit = new Button();
            cb_type = new ComboBox();
            lbl_type = new Label();
            gb_Teile = new GroupBox();
            lbl_nenngroesze = new Label();
            lbl_ndx = new Label();
            lb_bt = new ListBox();
            contextMenuStrip1 = new ContextMenuStrip(components);
            hinzuToolStripMenuItem = new ToolStripMenuItem();
            entfToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            nachObenToolStripMenuItem = new ToolStripMenuItem();
            nachuntenToolStripMenuItem = new ToolStripMenuItem();
            tab_admin = new TabPage();
            gb_Eigenschaften2 = new GroupBox();
            lbl_name = new CplNameLabel();
            lbl_folder = new Label();
            lbl_prodsys = new CplProdSysLabel();
            btn_txtgen = new CplTxtgenButton();
            tb_label = new CplLabelTextBox();
            tb_order = new cplTextBox();
            lbl_order = new Label();
            lbl100 = new Label();
            btn_label_edit = new CplLabelEditButton();
            cb_country = new CplCountryComboBox();
            lbl_Bezeichnung = new Label();
            btn_reset = new Button();
            btn_object = new Button();
            btn_save = new Button();
            btn_restore = new Button();
            chk_clamp = new CheckBox();
            chk_hide = new CheckBox();
            btn_explode = new Button();
            pb_img = new CplDisplayImage();
            lbl_msg = new Label();
            pb_attention = new PictureBox();
            btn_view32 = new RadioButton();
            btn_view2 = new RadioButton();
            btn_view34 = new RadioButton();
            btn_view3 = new RadioButton();
            btn_view33 = new RadioButton();
            btn_view0 = new RadioButton();
            btn_view1 = new RadioButton();
            gb1 = new GroupBox();
            obj_label = new CplScrollLabel();
            athFavoritCtrl1 = new AthFavoritCtrl();
            panel4.SuspendLayout();
            TabCtrl.SuspendLayout();
            tab_bgr.SuspendLayout();
            gb_Eigenschaften.SuspendLayout();
            gb_Teile.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            tab_admin.SuspendLayout();
            gb_Eigenschaften2.SuspendLayout();
            ((ISupportInitialize) pb_img).BeginInit();
            ((ISupportInitialize) pb_attention).BeginInit();
            gb1.SuspendLayout();
            athFavoritCtrl1.SuspendLayout();
            SuspendLayout();
            // 
            // panel4
            // 
            panel4.Controls.Add(btn_explode);
            panel4.Location = new Point(439, 469);
            panel4.Size = new Size(340, 24);
            panel4.TabIndex = 0;
            panel4.Controls.SetChildIndex(btn_Help, 0);
            panel4.Controls.SetChildIndex(btn_explode, 0);
            panel4.Controls.SetChildIndex(btn_Cancel, 0);
            panel4.Controls.SetChildIndex(btn_OK, 0);
            // 
            // btn_OK
            // 
            btn_OK.Click += btn_OK_Click;
            // 
            // btn_Cancel
            // 
            btn_Cancel.Location = new Point(177, 1);
            btn_Cancel.TabIndex = 2;
            btn_Cancel.Click += btn_Cancel_Click;
            // 
            // btn_Help
            // 
            btn_Help.Location = new Point(265, 1);
            btn_Help.TabIndex = 3;
            // 
            // TabCtrl
            // 
            TabCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            TabCtrl.Controls.Add(tab_bgr);
            TabCtrl.Controls.Add(tab_admin);
            TabCtrl.Location = new Point(437, 20);
            TabCtrl.Name = "TabCtrl";
            TabCtrl.SelectedIndex = 0;
            TabCtrl.Size = new Size(344, 440);
            TabCtrl.TabIndex = 11;
            TabCtrl.SelectedIndexChanged += TabCtrl_SelectedIndexChanged;
            // 
            // tab_bgr
            // 
            tab_bgr.Controls.Add(gb_Eigenschaften);
            tab_bgr.Controls.Add(gb_Teile);
            tab_bgr.Location = new Point(4, 22);
            tab_bgr.Name = "tab_bgr";
            tab_bgr.Padding = new Padding(3);
            tab_bgr.Size = new Size(336, 414);
            tab_bgr.TabIndex = 0;
            tab_bgr.Tag = "tab_bgr";
            tab_bgr.Text = "Baugruppe";
            tab_bgr.UseVisualStyleBackColor = true;
            // 
            // gb_Eigenschaften
            // 
            gb_Eigenschaften.Controls.Add(btn_reset1);
            gb_Eigenschaften.Controls.Add(tb_dx);
            gb_Eigenschaften.Controls.Add(btn_dist);
            gb_Eigenschaften.Controls.Add(lbl_dx);
            gb_Eigenschaften.Controls.Add(chk_islen);
            gb_Eigenschaften.Controls.Add(chk_xrot);
            gb_Eigenschaften.Controls.Add(chk_xmir);
            gb_Eigenschaften.Controls.Add(btn_edit);
            gb_Eigenschaften.Controls.Add(cb_type);
            gb_Eigenschaften.Controls.Add(lbl_type);
            gb_Eigenschaften.Location = new Point(6, 259);
            gb_Eigenschaften.Name = "gb_Eigenschaften";
            gb_Eigenschaften.Size = new Size(324, 148);
            gb_Eigenschaften.TabIndex = 1;
            gb_Eigenschaften.TabStop = false;
            gb_Eigenschaften.Tag = "gb_Eigenschaften";
            gb_Eigenschaften.Text = "Eigenschaften";
            // 
            // btn_reset1
            // 
            btn_reset1.Location = new Point(51, 55);
            btn_reset1.Margin = new Padding(1);
            btn_reset1.Name = "btn_reset1";
            btn_reset1.Size = new Size(75, 23);
            btn_reset1.TabIndex = 3;
            btn_reset1.Tag = "btn_reset1";
            btn_reset1.Text = "Norm <";
            btn_reset1.UseVisualStyleBackColor = true;
            btn_reset1.Click += btn_reset1_Click;
            // 
            // tb_dx
            // 
            tb_dx.Location = new Point(162, 110);
            tb_dx.Name = "tb_dx";
            tb_dx.Size = new Size(115, 20);
            tb_dx.TabIndex = 8;
            tb_dx.Validating += tb_dx_Validating;
            // 
            // btn_dist
            // 
            btn_dist.Location = new Point(283, 107);
            btn_dist.Name = "btn_dist";
            btn_dist.Size = new Size(36, 23);
            btn_dist.TabIndex = 9;
            btn_dist.Text = "<";
            btn_dist.UseVisualStyleBackColor = true;
            btn_dist.Click += btn_dist_Click;
            // 
            // lbl_dx
            // 
            lbl_dx.AutoSize = true;
            lbl_dx.Location = new Point(54, 113);
            lbl_dx.Name = "lbl_dx";
            lbl_dx.Size = new Size(69, 13);
            lbl_dx.TabIndex = 7;
            lbl_dx.Tag = "lbl_dx";
            lbl_dx.Text = "Einspannung";
            // 
            // chk_islen
            // 
            chk_islen.AutoSize = true;
            chk_islen.Location = new Point(161, 83);
            chk_islen.Name = "chk_islen";
            chk_islen.Size = new Size(105, 17);
            chk_islen.TabIndex = 6;
            chk_islen.Tag = "chk_islen";
            chk_islen.Text = "Als Einspannung";
            chk_islen.UseVisualStyleBackColor = true;
            chk_islen.CheckedChanged += chk_islen_CheckedChanged;
            // 
            // chk_xrot
            // 
            chk_xrot.AutoSize = true;
            chk_xrot.Location = new Point(161, 59);
            chk_xrot.Name = "chk_xrot";
            chk_xrot.Size = new Size(61, 17);
            chk_xrot.TabIndex = 4;
            chk_xrot.Tag = "chk_xrot";
            chk_xrot.Text = "Drehen";
            chk_xrot.UseVisualStyleBackColor = true;
            chk_xrot.CheckedChanged += chk_xrot_CheckedChanged;
            // 
            // chk_xmir
            // 
            chk_xmir.AutoSize = true;
            chk_xmir.Location = new Point(228, 59);
            chk_xmir.Name = "chk_xmir";
            chk_xmir.Size = new Size(67, 17);
            chk_xmir.TabIndex = 5;
            chk_xmir.Tag = "chk_xmir";
            chk_xmir.Text = "Spiegeln";
            chk_xmir.UseVisualStyleBackColor = true;
            chk_xmir.CheckedChanged += chk_xmir_CheckedChanged;
            // 
            // btn_edit
            // 
            btn_edit.Location = new Point(282, 23);
            btn_edit.Name = "btn_edit";
            btn_edit.Size = new Size(36, 23);
            btn_edit.TabIndex = 2;
            btn_edit.Text = "...";
            btn_edit.UseVisualStyleBackColor = true;
            btn_edit.Click += btn_edit_Click;
            // 
            // cb_type
            // 
            cb_type.DropDownStyle = ComboBoxStyle.DropDownList;
            cb_type.FormattingEnabled = true;
            cb_type.Location = new Point(51, 24);
            cb_type.Name = "cb_type";
            cb_type.Size = new Size(225, 21);
            cb_type.TabIndex = 1;
            cb_type.SelectedIndexChanged += cb_type_SelectedIndexChanged;
            // 
            // lbl_type
            // 
            lbl_type.AutoSize = true;
            lbl_type.Location = new Point(20, 28);
            lbl_type.Name = "lbl_type";
            lbl_type.Size = new Size(25, 13);
            lbl_type.TabIndex = 0;
            lbl_type.Tag = "lbl_type";
            lbl_type.Text = "Typ";
            // 
            // gb_Teile
            // 
            gb_Teile.Controls.Add(lbl_nenngroesze);
            gb_Teile.Controls.Add(lbl_ndx);
            gb_Teile.Controls.Add(lb_bt);
            gb_Teile.Location = new Point(6, 6);
            gb_Teile.Name = "gb_Teile";
            gb_Teile.Size = new Size(324, 247);
            gb_Teile.TabIndex = 0;
            gb_Teile.TabStop = false;
            gb_Teile.Tag = "gb_Teile";
            gb_Teile.Text = "Teile";
            // 
            // lbl_nenngroesze
            // 
            lbl_nenngroesze.AutoSize = true;
            lbl_nenngroesze.Location = new Point(10, 23);
            lbl_nenngroesze.Name = "lbl_nenngroesze";
            lbl_nenngroesze.Size = new Size(35, 13);
            lbl_nenngroesze.TabIndex = 0;
            lbl_nenngroesze.Tag = "lbl_nenngroesze";
            lbl_nenngroesze.Text = "label2";
            // 
            // lbl_ndx
            // 
            lbl_ndx.AutoSize = true;
            lbl_ndx.Location = new Point(210, 23);
            lbl_ndx.Name = "lbl_ndx";
            lbl_ndx.Size = new Size(35, 13);
            lbl_ndx.TabIndex = 1;
            lbl_ndx.Tag = "lbl_ndx";
            lbl_ndx.Text = "label2";
            // 
            // lb_bt
            // 
            lb_bt.ContextMenuStrip = contextMenuStrip1;
            lb_bt.FormattingEnabled = true;
            lb_bt.Location = new Point(10, 46);
            lb_bt.Name = "lb_bt";
            lb_bt.Size = new Size(308, 186);
            lb_bt.TabIndex = 2;
            lb_bt.SelectedIndexChanged += lb_bt_SelectedIndexChanged;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { hinzuToolStripMenuItem, entfToolStripMenuItem, toolStripMenuItem1, nachObenToolStripMenuItem, nachuntenToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(137, 98);
            contextMenuStrip1.Opening += contextMenuStrip1_Opening;
            // 
            // hinzuToolStripMenuItem
            // 
            hinzuToolStripMenuItem.Name = "hinzuToolStripMenuItem";
            hinzuToolStripMenuItem.ShortcutKeys = Keys.Insert;
            hinzuToolStripMenuItem.ShowShortcutKeys = false;
            hinzuToolStripMenuItem.Size = new Size(136, 22);
            hinzuToolStripMenuItem.Text = "Hinzu";
            hinzuToolStripMenuItem.Click += hinzuToolStripMenuItem_Click;
            // 
            // entfToolStripMenuItem
            // 
            entfToolStripMenuItem.Name = "entfToolStripMenuItem";
            entfToolStripMenuItem.ShortcutKeys = Keys.Delete;
            entfToolStripMenuItem.ShowShortcutKeys = false;
            entfToolStripMenuItem.Size = new Size(136, 22);
            entfToolStripMenuItem.Text = "Entf";
            entfToolStripMenuItem.Click += entfToolStripMenuItem_Click;
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(133, 6);
            // 
            // nachObenToolStripMenuItem
            // 
            nachObenToolStripMenuItem.Name = "nachObenToolStripMenuItem";
            nachObenToolStripMenuItem.Size = new Size(136, 22);
            nachObenToolStripMenuItem.Text = "Nach oben";
            nachObenToolStripMenuItem.Click += nachObenToolStripMenuItem_Click;
            // 
            // nachuntenToolStripMenuItem
            // 
            nachuntenToolStripMenuItem.Name = "nachuntenToolStripMenuItem";
            nachuntenToolStripMenuItem.Size = new Size(136, 22);
            nachuntenToolStripMenuItem.Text = "Nach unten";
            nachuntenToolStripMenuItem.Click += nachuntenToolStripMenuItem_Click;
            // 
            // tab_admin
            // 
            tab_admin.Controls.Add(gb_Eigenschaften2);
            tab_admin.Controls.Add(btn_reset);
            tab_admin.Controls.Add(btn_object);
            tab_admin.Controls.Add(btn_save);
            tab_admin.Controls.Add(btn_restore);
            tab_admin.Location = new Point(4, 22);
            tab_admin.Name = "tab_admin";
            tab_admin.Padding = new Padding(3);
            tab_admin.Size = new Size(336, 414);
            tab_admin.TabIndex = 1;
            tab_admin.Tag = "tab_admin";
            tab_admin.Text = "Verwaltung";
            tab_admin.UseVisualStyleBackColor = true;
            // 
            // gb_Eigenschaften2
            // 
            gb_Eigenschaften2.Controls.Add(lbl_name);
            gb_Eigenschaften2.Controls.Add(lbl_folder);
            gb_Eigenschaften2.Controls.Add(lbl_prodsys);
            gb_Eigenschaften2.Controls.Add(btn_txtgen);
            gb_Eigenschaften2.Controls.Add(tb_label);
            gb_Eigenschaften2.Controls.Add(tb_order);
            gb_Eigenschaften2.Controls.Add(lbl_order);
            gb_Eigenschaften2.Controls.Add(lbl100);
            gb_Eigenschaften2.Controls.Add(btn_label_edit);
            gb_Eigenschaften2.Controls.Add(cb_country);
            gb_Eigenschaften2.Controls.Add(lbl_Bezeichnung);
            gb_Eigenschaften2.Location = new Point(8, 12);
            gb_Eigenschaften2.Name = "gb_Eigenschaften2";
            gb_Eigenschaften2.Size = new Size(316, 206);
            gb_Eigenschaften2.TabIndex = 9;
            gb_Eigenschaften2.TabStop = false;
            gb_Eigenschaften2.Tag = "gb_Eigenschaften2";
            gb_Eigenschaften2.Text = "Eigenschaften";
            // 
            // lbl_name
            // 
            lbl_name.AutoSize = true;
            lbl_name.Location = new Point(91, 24);
            lbl_name.Name = "lbl_name";
            lbl_name.Size = new Size(35, 13);
            lbl_name.TabIndex = 10;
            lbl_name.Text = "Name";
            // 
            // lbl_folder
            // 
            lbl_folder.AutoSize = true;
            lbl_folder.Location = new Point(16, 52);
            lbl_folder.Name = "lbl_folder";
            lbl_folder.Size = new Size(39, 13);
            lbl_folder.TabIndex = 9;
            lbl_folder.Text = "Ordner";
            // 
            // lbl_prodsys
            // 
            lbl_prodsys.AutoSize = true;
            lbl_prodsys.Location = new Point(91, 52);
            lbl_prodsys.Name = "lbl_prodsys";
            lbl_prodsys.Size = new Size(43, 13);
            lbl_prodsys.TabIndex = 6;
            lbl_prodsys.Text = "prodsys";
            // 
            // btn_txtgen
            // 
            btn_txtgen.BackgroundImageLayout = ImageLayout.Zoom;
            btn_txtgen.Image = Resources.label_settings;
            btn_txtgen.Location = new Point(260, 161);
            btn_txtgen.Margin = new Padding(1);
            btn_txtgen.Name = "btn_txtgen";
            btn_txtgen.Size = new Size(40, 40);
            btn_txtgen.TabIndex = 8;
            btn_txtgen.Tag = "btn_txtgen";
            btn_txtgen.UseVisualStyleBackColor = true;
            btn_txtgen.Click += btn_txtgen_Click;
            // 
            // tb_label
            // 
            tb_label.Location = new Point(91, 109);
            tb_label.Name = "tb_label";
            tb_label.Size = new Size(209, 20);
            tb_label.TabIndex = 3;
            tb_label.Leave += tb_label_Leave;
            // 
            // tb_order
            // 
            tb_order.Location = new Point(91, 135);
            tb_order.Name = "tb_order";
            tb_order.Size = new Size(209, 20);
            tb_order.TabIndex = 5;
            tb_order.Leave += tb_order_Leave;
            // 
            // lbl_order
            // 
            lbl_order.AutoSize = true;
            lbl_order.Location = new Point(16, 138);
            lbl_order.Name = "lbl_order";
            lbl_order.Size = new Size(36, 13);
            lbl_order.TabIndex = 4;
            lbl_order.Tag = "lbl_order";
            lbl_order.Text = "Artikel";
            // 
            // lbl100
            // 
            lbl100.AutoSize = true;
            lbl100.Location = new Point(16, 24);
            lbl100.Name = "lbl100";
            lbl100.Size = new Size(35, 13);
            lbl100.TabIndex = 0;
            lbl100.Text = "Name";
            // 
            // btn_label_edit
            // 
            btn_label_edit.Location = new Point(264, 81);
            btn_label_edit.Name = "btn_label_edit";
            btn_label_edit.Size = new Size(36, 23);
            btn_label_edit.TabIndex = 2;
            btn_label_edit.Text = "...";
            btn_label_edit.UseVisualStyleBackColor = true;
            btn_label_edit.Click += btn_label_edit_Click;
            // 
            // cb_country
            // 
            cb_country.DropDownStyle = ComboBoxStyle.DropDownList;
            cb_country.FormattingEnabled = true;
            cb_country.Location = new Point(91, 80);
            cb_country.Name = "cb_country";
            cb_country.Size = new Size(167, 21);
            cb_country.TabIndex = 1;
            cb_country.SelectedIndexChanged += cb_country_SelectedIndexChanged;
            // 
            // lbl_Bezeichnung
            // 
            lbl_Bezeichnung.AutoSize = true;
            lbl_Bezeichnung.Location = new Point(16, 82);
            lbl_Bezeichnung.Name = "lbl_Bezeichnung";
            lbl_Bezeichnung.Size = new Size(69, 13);
            lbl_Bezeichnung.TabIndex = 0;
            lbl_Bezeichnung.Tag = "lbl_Bezeichnung";
            lbl_Bezeichnung.Text = "Bezeichnung";
            // 
            // btn_reset
            // 
            btn_reset.Location = new Point(204, 311);
            btn_reset.Name = "btn_reset";
            btn_reset.Size = new Size(120, 23);
            btn_reset.TabIndex = 8;
            btn_reset.Tag = "btn_reset";
            btn_reset.Text = "Reset";
            btn_reset.UseVisualStyleBackColor = true;
            btn_reset.Click += btn_reset_Click;
            // 
            // btn_object
            // 
            btn_object.Location = new Point(204, 282);
            btn_object.Name = "btn_object";
            btn_object.Size = new Size(120, 23);
            btn_object.TabIndex = 7;
            btn_object.Tag = "btn_object";
            btn_object.Text = "Objekt";
            btn_object.UseVisualStyleBackColor = true;
            btn_object.Click += btn_object_Click;
            // 
            // btn_save
            // 
            btn_save.Location = new Point(204, 253);
            btn_save.Name = "btn_save";
            btn_save.Size = new Size(120, 23);
            btn_save.TabIndex = 3;
            btn_save.Tag = "btn_save";
            btn_save.Text = "Speichern";
            btn_save.UseVisualStyleBackColor = true;
            btn_save.Click += btn_save_Click;
            // 
            // btn_restore
            // 
            btn_restore.Location = new Point(204, 224);
            btn_restore.Name = "btn_restore";
            btn_restore.Size = new Size(120, 23);
            btn_restore.TabIndex = 2;
            btn_restore.Tag = "btn_restore";
            btn_restore.Text = "Holen";
            btn_restore.UseVisualStyleBackColor = true;
            btn_restore.Click += btn_restore_Click;
            // 
            // chk_clamp
            // 
            chk_clamp.AutoSize = true;
            chk_clamp.Location = new Point(38, 51);
            chk_clamp.Name = "chk_clamp";
            chk_clamp.Size = new Size(133, 17);
            chk_clamp.TabIndex = 1;
            chk_clamp.Tag = "chk_clamp";
            chk_clamp.Text = "Einspannung verdeckt";
            chk_clamp.UseVisualStyleBackColor = true;
            chk_clamp.CheckedChanged += chk_clamp_CheckedChanged;
            // 
            // chk_hide
            // 
            chk_hide.AutoSize = true;
            chk_hide.Location = new Point(38, 28);
            chk_hide.Name = "chk_hide";
            chk_hide.Size = new Size(69, 17);
            chk_hide.TabIndex = 0;
            chk_hide.Tag = "chk_hide";
            chk_hide.Text = "Verdeckt";
            chk_hide.UseVisualStyleBackColor = true;
            chk_hide.CheckedChanged += chk_hide_CheckedChanged;
            // 
            // btn_explode
            // 
            btn_explode.Location = new Point(89, 0);
            btn_explode.Name = "btn_explode";
            btn_explode.Size = new Size(75, 23);
            btn_explode.TabIndex = 1;
            btn_explode.Tag = "btn_explode";
            btn_explode.Text = "Auflösen";
            btn_explode.UseVisualStyleBackColor = true;
            btn_explode.Click += btn_explode_Click;
            // 
            // pb_img
            // 
            pb_img.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pb_img.BackColor = SystemColors.Control;
            pb_img.Cursor = Cursors.Default;
            pb_img.Location = new Point(60, 41);
            pb_img.MinimumSize = new Size(371, 305);
            pb_img.Name = "pb_img";
            pb_img.Size = new Size(371, 305);
            pb_img.TabIndex = 51;
            pb_img.TabStop = false;
            // 
            // lbl_msg
            // 
            lbl_msg.AutoSize = true;
            lbl_msg.Location = new Point(44, 474);
            lbl_msg.Name = "lbl_msg";
            lbl_msg.Size = new Size(54, 13);
            lbl_msg.TabIndex = 10;
            lbl_msg.Text = "Projektion";
            // 
            // pb_attention
            // 
            pb_attention.BackColor = System.Drawing.Color.Yellow;
            pb_attention.BackgroundImageLayout = ImageLayout.Stretch;
            pb_attention.Location = new Point(15, 470);
            pb_attention.Name = "pb_attention";
            pb_attention.Size = new Size(17, 19);
            pb_attention.TabIndex = 50;
            pb_attention.TabStop = false;
            // 
            // btn_view32
            // 
            btn_view32.Appearance = Appearance.Button;
            btn_view32.BackgroundImage = Resources.right_b_2d;
            btn_view32.BackgroundImageLayout = ImageLayout.Center;
            btn_view32.Location = new Point(10, 170);
            btn_view32.Margin = new Padding(1);
            btn_view32.Name = "btn_view32";
            btn_view32.Size = new Size(40, 40);
            btn_view32.TabIndex = 56;
            btn_view32.UseVisualStyleBackColor = true;
            btn_view32.Click += btn_view32_Click;
            // 
            // btn_view2
            // 
            btn_view2.Appearance = Appearance.Button;
            btn_view2.BackgroundImage = Resources.front_b_2d;
            btn_view2.BackgroundImageLayout = ImageLayout.Center;
            btn_view2.Location = new Point(10, 217);
            btn_view2.Margin = new Padding(1);
            btn_view2.Name = "btn_view2";
            btn_view2.Size = new Size(40, 40);
            btn_view2.TabIndex = 57;
            btn_view2.UseVisualStyleBackColor = true;
            btn_view2.Click += btn_view2_Click;
            // 
            // btn_view34
            // 
            btn_view34.Appearance = Appearance.Button;
            btn_view34.BackgroundImage = Resources.back_b_2d;
            btn_view34.BackgroundImageLayout = ImageLayout.Center;
            btn_view34.Location = new Point(10, 262);
            btn_view34.Margin = new Padding(1);
            btn_view34.Name = "btn_view34";
            btn_view34.Size = new Size(40, 40);
            btn_view34.TabIndex = 58;
            btn_view34.UseVisualStyleBackColor = true;
            btn_view34.Click += btn_view34_Click;
            // 
            // btn_view3
            // 
            btn_view3.Appearance = Appearance.Button;
            btn_view3.BackgroundImage = Resources.iso_sw_b_3d;
            btn_view3.BackgroundImageLayout = ImageLayout.Center;
            btn_view3.Location = new Point(10, 306);
            btn_view3.Margin = new Padding(1);
            btn_view3.Name = "btn_view3";
            btn_view3.Size = new Size(40, 40);
            btn_view3.TabIndex = 59;
            btn_view3.UseVisualStyleBackColor = true;
            btn_view3.Click += btn_view3_Click;
            // 
            // btn_view33
            // 
            btn_view33.Appearance = Appearance.Button;
            btn_view33.BackgroundImage = Resources.bottom_b_2d;
            btn_view33.BackgroundImageLayout = ImageLayout.Center;
            btn_view33.Location = new Point(10, 83);
            btn_view33.Margin = new Padding(1);
            btn_view33.Name = "btn_view33";
            btn_view33.Size = new Size(40, 40);
            btn_view33.TabIndex = 54;
            btn_view33.UseVisualStyleBackColor = true;
            btn_view33.Click += btn_view33_Click;
            // 
            // btn_view0
            // 
            btn_view0.Appearance = Appearance.Button;
            btn_view0.BackgroundImage = Resources.left_b_2d;
            btn_view0.BackgroundImageLayout = ImageLayout.Center;
            btn_view0.Location = new Point(10, 127);
            btn_view0.Margin = new Padding(1);
            btn_view0.Name = "btn_view0";
            btn_view0.Size = new Size(40, 40);
            btn_view0.TabIndex = 55;
            btn_view0.UseVisualStyleBackColor = true;
            btn_view0.Click += btn_view0_Click;
            // 
            // btn_view1
            // 
            btn_view1.Appearance = Appearance.Button;
            btn_view1.BackgroundImage = Resources.top_b_2d;
            btn_view1.BackgroundImageLayout = ImageLayout.Center;
            btn_view1.Location = new Point(10, 41);
            btn_view1.Margin = new Padding(1);
            btn_view1.Name = "btn_view1";
            btn_view1.Size = new Size(40, 40);
            btn_view1.TabIndex = 3;
            btn_view1.UseVisualStyleBackColor = true;
            btn_view1.Click += btn_view1_Click;
            // 
            // gb1
            // 
            gb1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gb1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            gb1.Controls.Add(chk_hide);
            gb1.Controls.Add(chk_clamp);
            gb1.Location = new Point(12, 356);
            gb1.Name = "gb1";
            gb1.Size = new Size(419, 93);
            gb1.TabIndex = 60;
            gb1.TabStop = false;
            gb1.Text = "Darstellung";
            // 
            // obj_label
            // 
            obj_label.BackColor = SystemColors.Control;
            obj_label.BorderStyle = BorderStyle.None;
            obj_label.Location = new Point(138, 18);
            obj_label.Name = "obj_label";
            obj_label.ReadOnly = true;
            obj_label.Size = new Size(293, 13);
            obj_label.TabIndex = 62;
            obj_label.Text = "obj_label";
            // 
            // athFavoritCtrl1
            // 
            athFavoritCtrl1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            athFavoritCtrl1.Location = new Point(60, 7);
            athFavoritCtrl1.Margin = new Padding(0);
            athFavoritCtrl1.Name = "athFavoritCtrl1";
            athFavoritCtrl1.ObjType = "SCORD";
            athFavoritCtrl1.RestoreBtn.BackgroundImage = Resources.favour_restore;
            athFavoritCtrl1.RestoreBtn.BackgroundImageLayout = ImageLayout.Center;
            athFavoritCtrl1.RestoreBtn.Location = new Point(36, 0);
            athFavoritCtrl1.RestoreBtn.Name = "favRestoreBtn";
            athFavoritCtrl1.RestoreBtn.Size = new Size(30, 30);
            athFavoritCtrl1.RestoreBtn.TabIndex = 1;
            athFavoritCtrl1.RestoreBtn.UseVisualStyleBackColor = true;
            athFavoritCtrl1.RestoreBtn.Click += athFavoritCtrl1_RestoreBtn_Click;
            athFavoritCtrl1.SaveBtn.BackgroundImage = Resources.favour_save;
            athFavoritCtrl1.SaveBtn.BackgroundImageLayout = ImageLayout.Center;
            athFavoritCtrl1.SaveBtn.Location = new Point(0, 0);
            athFavoritCtrl1.SaveBtn.Name = "favSaveBtn";
            athFavoritCtrl1.SaveBtn.Size = new Size(30, 30);
            athFavoritCtrl1.SaveBtn.TabIndex = 0;
            athFavoritCtrl1.SaveBtn.UseVisualStyleBackColor = true;
            athFavoritCtrl1.Size = new Size(66, 31);
            athFavoritCtrl1.TabIndex = 61;
            // 
            // ScordDlg
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(786, 505);
            Controls.Add(obj_label);
            Controls.Add(athFavoritCtrl1);
            Controls.Add(gb1);
            Controls.Add(btn_view32);
            Controls.Add(btn_view2);
            Controls.Add(btn_view34);
            Controls.Add(btn_view3);
            Controls.Add(btn_view33);
            Controls.Add(btn_view0);
            Controls.Add(btn_view1);
            Controls.Add(lbl_msg);
            Controls.Add(pb_attention);
            Controls.Add(TabCtrl);
            Controls.Add(pb_img);
            Icon = (Icon) resources.GetObject("$this.Icon");
            MinimumSize = new Size(802, 543);
            Name = "ScordDlg";
            Text = "Verschraubung";
            Controls.SetChildIndex(pb_img, 0);
            Controls.SetChildIndex(TabCtrl, 0);
            Controls.SetChildIndex(pb_attention, 0);
            Controls.SetChildIndex(lbl_msg, 0);
            Controls.SetChildIndex(btn_view1, 0);
            Controls.SetChildIndex(btn_view0, 0);
            Controls.SetChildIndex(btn_view33, 0);
            Controls.SetChildIndex(btn_view3, 0);
            Controls.SetChildIndex(btn_view34, 0);
            Controls.SetChildIndex(btn_view2, 0);
            Controls.SetChildIndex(btn_view32, 0);
            Controls.SetChildIndex(panel4, 0);
            Controls.SetChildIndex(gb1, 0);
            Controls.SetChildIndex(athFavoritCtrl1, 0);
            Controls.SetChildIndex(obj_label, 0);
            panel4.ResumeLayout(false);
            TabCtrl.ResumeLayout(false);
            tab_bgr.ResumeLayout(false);
            gb_Eigenschaften.ResumeLayout(false);
            gb_Eigenschaften.PerformLayout();
            gb_Teile.ResumeLayout(false);
            gb_Teile.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            tab_admin.ResumeLayout(false);
            gb_Eigenschaften2.ResumeLayout(false);
            gb_Eigenschaften2.PerformLayout();
            ((ISupportInitialize) pb_img).EndInit();
            ((ISupportInitialize) pb_attention).EndInit();
            gb1.ResumeLayout(false);
            gb1.PerformLayout();
            athFavoritCtrl1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
