/*
 * Runs a Windows Forms dialog that edits the one "SHELL" object returned by Main.editObj. It has a
 * "SHELL" tab for thickness, material, article and chamfer, an "ADMIN" tab for label, article and
 * country, and a shared display group for hatch, closed thickness, layer and text settings. Each
 * action method reopens the object through DtaFilePointer, reads or writes keys under "GEN" or the
 * root, and closes it again. It then calls a *_defaults method to reload the controls and redraw
 * the preview. The config key "*SHELL_EDIT*"/"MODE" tracks the active tab and decides which
 * defaults method a display change refreshes, while m_defaults_is_running stops change events
 * raised during reloads from writing back.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using LanlaVo;
using SolriNia.Properties;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// btn_OK, btn_Cancel, btn_Help, panel4, RSC_MAP, HLP_MAP, m_helpTopic, m_bez, m_lastSel,
    /// m_isInitialized and m_defaults_is_running are not declared here and come from the base class
    /// chain.
    /// </summary>
    public class ShellDlg : CplForm
    {
        private TabControl TabCtrl;
        private TabPage tab_shell;
        private TabPage tab_admin;
        private GroupBox gb_properties;
        /// <summary>
        /// Despite its prefix this is a Button; its click opens the article dialog through
        /// ath_shell_edit_action("order_def"), and lbl_order next to it shows the resulting article
        /// ID.
        /// </summary>
        private Button lbl_order_def;
        private Label lbl_order;
        /// <summary>
        /// Numeric field configured as a float field in DlgInit; a change reaches the object only
        /// through its Validating handler.
        /// </summary>
        private cplTextBox tb_thick;
        private Label lbl_thick;
        private Label lbl_mat;
        private Button btn_mat_edit;
        private GroupBox gb_chamfer;
        private cplTextBox tb_chamfer;
        private CheckBox chk_is_chamfer;
        private GroupBox gb_darstellung;
        private CplHatchButton btn_hatch;
        private CplTxtgenButton btn_txtgen;
        private CplLayerButton btn_layer;
        private CheckBox chk_is_thick;
        private CheckBox chk_is_hatch;
        private Button btn_reset;
        private Label lbl100;
        private Button btn_save;
        private Button btn_restore;
        private CplProdSysLabel lbl_prodsys;
        private CplLabelTextBox tb_label;
        private cplTextBox tb_order;
        private Label label1;
        private CplLabelEditButton btn_label_edit;
        private CplCountryComboBox cb_country;
        private Label lbl_Bezeichnung;
        /// <summary>
        /// Header text above the preview, rebuilt from Main.objLabelHeader or Main.lobjLabel
        /// whenever label or article change.
        /// </summary>
        private Label bgr_label;
        /// <summary>
        /// Preview redrawn by both ath_shell_edit_defaults and ath_shell_admin_defaults, each
        /// clearing it first and zooming to extents after drawing.
        /// </summary>
        private CplDisplayImage pb_img;
        private GroupBox gb_prop;
        private Label lbl_folder;
        private CplNameLabel lbl_name;
        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// m_isInitialized is set only after every designer control exists.
        /// </summary>
        public ShellDlg()
        {
            InitializeComponent();
            
            m_isInitialized = true;
        }

        /// <summary>
        /// Expected to run after construction: it configures the input fields, registers the text
        /// and help maps, writes MODE and CMDACTIV, then fills the display group and the SHELL tab,
        /// which is the first tab selected by the designer.
        /// </summary>
        public override void DlgInit()
        {
            Ename ent = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            // The object is opened here only to read its INSUNIT value for the numeric fields.
            if (Main.editObj(ref ent, "SHELL")) fp = DtaFilePointer.open(DtaType.ios, DtaFilePointer.kReadWrite,ent);

            lUnit lun = lUnit.mm;
            // int.MaxValue marks a missing value: if INSUNIT is absent lun stays mm, otherwise the
            // stored number is cast straight to lUnit.
            int l_un = int.MaxValue;
            fp.lobjGet(new object[] { "", "INSUNIT" },ref l_un);
            if (l_un != int.MaxValue) lun = (lUnit)l_un;
            // Closed at once, since only lun is needed from it.
            DtaFilePointer.close(ref fp);

            // One property object serves all four fields: the two float fields receive it before
            // type and flag are switched for the two text fields.
            cplEditProp edit_prop = new cplEditProp();
            edit_prop.format = (lFormat)getFormat();
            edit_prop.flag = 71;
            edit_prop.prec = 2;
            edit_prop.type = cplTextBox.type.kFloat;
            edit_prop.baseUnits = (lUnit)lun;
            tb_thick.setEditFlags(edit_prop);
            tb_chamfer.setEditFlags(edit_prop);
            
            // format, prec and baseUnits stay as set for the float fields.
            edit_prop.type = cplTextBox.type.kString;
            edit_prop.flag = 0;
            tb_label.setEditFlags(edit_prop);
            tb_order.setEditFlags(edit_prop);
            
            //Dialog Title setzten
            setFormText("ATH_WALL_014","Wandschale");
            
            // m_helpTopic and m_bez are set before the resource and help maps are built.
            m_helpTopic = "ath_shell";
            m_bez = "SHELL";
            setRscMAP();
            setHelpMAP();
            string mode = "SHELL";
            // MODE starts as "SHELL" to match the initially selected tab_shell.
            Main.cfgSet(new object[]{"*SHELL_EDIT*","MODE"},mode);
            // CMDACTIV is 1 when isSubDlg() is true, otherwise 0.
            Main.cfgSet(new object[]{"*SHELL_EDIT*","CMDACTIV"}, isSubDlg() ? 1 : 0);
            // The display group is loaded first, then the SHELL tab, the same order the tab
            // handler uses.
            ath_shell_defaults0();
            ath_shell_edit_defaults();
        }

        /// <summary>
        /// Ressourcenzeichenkette setzten
        /// </summary>
        private void setRscMAP()
        {
	        // Each entry ties a control name to a resource key and a fallback text.
	        RSC_MAP.Add(new CtrlResourceItem(gb_darstellung.Name,"ATH_DCL_HLBZ_041","Darstellung"));
	        RSC_MAP.Add(new CtrlResourceItem(chk_is_hatch.Name,"ATH_DCL_HLBZ_044","Schraffiert"));
	        RSC_MAP.Add(new CtrlResourceItem(chk_is_thick.Name,"ATH_WALL_013","Wandstärke schließen"));
	        RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name,"DLG_001","Ok"));
	        RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name,"DLG_002","Abbrechen"));
	        RSC_MAP.Add(new CtrlResourceItem(tab_shell.Name,"ATH_WALL_004","Schalen"));
	        RSC_MAP.Add(new CtrlResourceItem(gb_properties.Name,"ATH_DCL_HLBZ_036","Eigenschaften"));
	        RSC_MAP.Add(new CtrlResourceItem(lbl_thick.Name,"ATH_WALL_010","Dicke"));
	        RSC_MAP.Add(new CtrlResourceItem(btn_mat_edit.Name,"ATH_DCL_HLBZ_040\\...","Material..."));
	        RSC_MAP.Add(new CtrlResourceItem(lbl_order_def.Name,"ATH_DCL_HLBZ_048","Artikel..."));
	        RSC_MAP.Add(new CtrlResourceItem(gb_chamfer.Name,"ATH_WALL_011","Fase"));
	        RSC_MAP.Add(new CtrlResourceItem(tab_admin.Name,"ATH_HLBZ_046","Verwaltung"));
	        RSC_MAP.Add(new CtrlResourceItem(gb_prop.Name,"ATH_DCL_ST3D_411","Eigenschaften"));
	        RSC_MAP.Add(new CtrlResourceItem(lbl100.Name,"ATH_DCL_BGR_002","Name"));
	        RSC_MAP.Add(new CtrlResourceItem(lbl_folder.Name,"ATH_DCL_BGR_301","Ordner"));
	        RSC_MAP.Add(new CtrlResourceItem(lbl_Bezeichnung.Name,"ATH_DCL_BGR_007","Bezeichnung"));
	        RSC_MAP.Add(new CtrlResourceItem(lbl_order.Name,"ATH_DCL_BGR_008","Artikel"));
	        RSC_MAP.Add(new CtrlResourceItem(btn_restore.Name,"ATH_DCL_BGR_003\\...","Holen"));
	        RSC_MAP.Add(new CtrlResourceItem(btn_save.Name,"ATH_DCL_BGR_004\\...","Speichern"));
	        RSC_MAP.Add(new CtrlResourceItem(btn_reset.Name,"ATH_DCL_BGR_299","Reset"));
	        // Runs after every entry has been added, so all listed controls get their texts in one
	        // pass.
	        upd("RSC",this.Controls);
        }

        /// <summary>
        /// Hilfezeichenkette setzten
        /// </summary> 
        private void setHelpMAP()
        {
	        // Help texts are registered for the three standard buttons only.
	        HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name,"ATH_ES_H_0017","Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
	        HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name,"ATH_ES_H_0019","Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
	        HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name,"ATH_ES_H_0020","Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        /// <summary>
        /// Display-group events pass a string key to ath_shell_action0, which does the work.
        /// </summary>
        private void chk_is_hatch_CheckedChanged(object sender, EventArgs e) 
        {
            ath_shell_action0("is_hatch");
        }

        private void chk_is_thick_CheckedChanged(object sender, EventArgs e) 
        {
            ath_shell_action0("is_thick");
        }

        private void btn_layer_Click(object sender, EventArgs e) 
        {
            ath_shell_action0("layer");
        }

        private void btn_hatch_Click(object sender, EventArgs e) 
        {
            ath_shell_action0("hatch");
        }

        private void btn_txtgen_Click(object sender, EventArgs e) 
        {
            ath_shell_action0("txtgen");
        }

        /// <summary>
        /// Modified filters out focus changes without an edit, so nothing is written when the user
        /// only tabs through.
        /// </summary>
        private void tb_thick_Validating(object sender, System.ComponentModel.CancelEventArgs e) 
        {
            if (((cplTextBox)sender).Modified) ath_shell_edit_action("thick");
        }

        private void btn_mat_edit_Click(object sender, EventArgs e) 
        {
            ath_shell_edit_action("mat_edit");
        }

        private void lbl_order_def_Click(object sender, EventArgs e) 
        {
            ath_shell_edit_action("order_def");
        }

        /// <summary>
        /// This also fires when ath_shell_edit_defaults sets the box; the m_defaults_is_running
        /// guard in ath_shell_edit_action ignores those calls.
        /// </summary>
        private void chk_is_chamfer_CheckedChanged(object sender, EventArgs e) 
        {
            ath_shell_edit_action("is_chamfer");
        }

        private void tb_chamfer_Validating(object sender, System.ComponentModel.CancelEventArgs e) 
        {
            if (((cplTextBox)sender).Modified) ath_shell_edit_action("chamfer");
        }

        /// <summary>
        /// Admin-tab events pass a string key to ath_shell_admin_action.
        /// </summary>
        private void btn_restore_Click(object sender, EventArgs e) 
        {
            ath_shell_admin_action("restore");
        }

        private void btn_save_Click(object sender, EventArgs e) 
        {
            ath_shell_admin_action("save");
        }

        private void btn_reset_Click(object sender, EventArgs e) 
        {
            ath_shell_admin_action("reset");
        }

        private void cb_country_SelectedIndexChanged(object sender, EventArgs e) 
        {
            ath_shell_admin_action("country");
        }

        private void btn_label_edit_Click(object sender, EventArgs e) 
        {
            ath_shell_admin_action("label_edit");
        }

        /// <summary>
        /// Label and article are committed on Leave rather than on Validating, with no Modified
        /// check.
        /// </summary>
        private void tb_label_Leave(object sender, EventArgs e) 
        {
            ath_shell_admin_action("label");
        }

        private void tb_order_Leave(object sender, EventArgs e) 
        {
            ath_shell_admin_action("order");
        }

        /// <summary>
        /// Fills the display group from GEN/DRAW and GEN/IS_THICK and the header from the root
        /// item.
        /// </summary>
        private void ath_shell_defaults0()
        {
            // Set first so that assigning Checked below does not re-enter ath_shell_action0 and
            // write the same values back.
            m_defaults_is_running = true;
            DataKey key = new DataKey();

            //Schalen Edit oder Verwaltungsdaten
            key.set(new object[]{"*SHELL_EDIT*","MODE"});
            string mode = "";
            Main.cfgGet(key,ref mode);

            //shell lesen
            Ename ent = new Ename();
            DtaFilePointer shell = new DtaFilePointer();
            if (Main.editObj(ref ent, "SHELL")) shell = DtaFilePointer.open(DtaType.ios,DtaFilePointer.kReadWrite,ent);

            key.set(new object[]{"GEN","DRAW"});
            string draw = "";
            shell.get(key,ref draw);

            key.set(new object[]{"GEN","IS_THICK"});
            // int.MaxValue stays when IS_THICK is missing, which leaves the box unchecked.
            int is_thick = int.MaxValue;
            shell.get(key,ref is_thick);

            // An empty key string selects the root item of the object.
            bgr_label.Text = Main.objLabelHeader(shell.get(""));

            // Only "H" counts as hatched; any other value, including "K" or an empty one, unchecks
            // the box and disables btn_hatch.
            if (draw == "H")
            {
                chk_is_hatch.Checked = true;
                btn_hatch.Enabled = true;
            }
            else
            {
                chk_is_hatch.Checked = false;
                btn_hatch.Enabled = false;
            }

	        // Only exactly 1 checks the box; 0, any other number or a missing value unchecks it.
	        if (is_thick == 1) chk_is_thick.Checked = true; else chk_is_thick.Checked = false;
	        
            DtaFilePointer.close(ref shell);
	        // Cleared at the end; defaults methods run in sequence, each setting and clearing the
	        // flag on its own.
	        m_defaults_is_running = false;
        }

        /// <summary>
        /// Applies one display-group change, chosen by key, to the object and then refreshes the
        /// tab named by MODE.
        /// </summary>
        private void ath_shell_action0(string key)
        { 
            // Ignores events raised while a defaults method is filling controls.
            if (m_defaults_is_running) return;
    
            //Schalen Edit oder Verwaltungsdaten
	        DataKey kobj = new DataKey();
            kobj.set(new object[]{"*SHELL_EDIT*","MODE"});
            string mode = "";
            Main.cfgGet(kobj,ref mode);

            //shell lesen
	        Ename ent = new Ename();
            DtaFilePointer shell = new DtaFilePointer();
            if (Main.editObj(ref ent, "SHELL")) shell = DtaFilePointer.open(DtaType.ios, DtaFilePointer.kReadWrite,ent);

	        kobj.set(new object[]{"GEN","LEN"});
	        double len = double.MaxValue;
	        shell.get(kobj,ref len);
             
            // DRAW is written as "H" or "K", then ath_shell_defaults0 runs again so btn_hatch's
            // enabled state follows the box before the active tab reloads.
            if (key == "is_hatch")
            {
                kobj.set(new object[]{"GEN","DRAW"});
		        if (chk_is_hatch.Checked) shell.set(kobj,"H"); else shell.set(kobj,"K");
	            ath_shell_defaults0();
	            if (mode == "SHELL") ath_shell_edit_defaults(); 
                else if (mode == "ADMIN") ath_shell_admin_defaults();
            }
            else if (key == "is_thick")
            {
                // Stores 1 or 0; the display group needs no reload here because the checkbox
                // already shows the new state.
                kobj.set(new object[]{"GEN","IS_THICK"});
		        if (chk_is_thick.Checked) shell.set(kobj,1); else shell.set(kobj,0);
		        
                if (mode == "SHELL") ath_shell_edit_defaults(); 
                else if (mode == "ADMIN") ath_shell_admin_defaults();
            }
            else if (key == "layer")
            {
                // The layer dialog gets a second pointer opened on the "GEN" node, disposed by the
                // using block; the tab reloads only when openDlg returns true.
                if (Main.editObj(ref ent, "SHELL"))
                {
                    using(DtaFilePointer key1 = DtaFilePointer.open(DtaType.ios, DtaFilePointer.kReadWrite,ent,"GEN"))
                    {
			            if (btn_layer.openDlg("SHELL",key1)) 
			            {
			                if (mode == "SHELL") ath_shell_edit_defaults(); 
                            else if (mode == "ADMIN") ath_shell_admin_defaults();
			            }
                    }
                }
            }
            else if (key == "hatch")
            {
                // Same pattern as the layer branch, for the hatch settings dialog.
                if (Main.editObj(ref ent, "SHELL"))
                {
                    using(DtaFilePointer key1 = DtaFilePointer.open(DtaType.ios, DtaFilePointer.kReadWrite,ent,"GEN"))
                    {
			            if (btn_hatch.openDlg("SHELL",key1)) 
			            {
			                if (mode == "SHELL") ath_shell_edit_defaults(); 
                            else if (mode == "ADMIN") ath_shell_admin_defaults();
			            }
                    }
                }
            }
            else if (key == "txtgen")
            {
                // The result of the text dialog is not checked and no reload follows.
                if (Main.editObj(ref ent, "SHELL"))
                {
                    using(DtaFilePointer key1 = DtaFilePointer.open(DtaType.ios, DtaFilePointer.kReadWrite,ent,"GEN"))
                    {
			            btn_txtgen.openDlg("SHELL",key1) ;
                    }
                }
            }
            // Closes the pointer opened at the start, whichever branch ran.
            DtaFilePointer.close(ref shell);
        }

        /// <summary>
        /// Loads the SHELL tab from GEN/THICK, GEN/MAT, the article, GEN/IS_CHAMFER and
        /// GEN/CHAMFER, then redraws the preview.
        /// </summary>
        private void ath_shell_edit_defaults()
        {
            m_defaults_is_running = true;
            DataKey key = new DataKey();

            //Schalen Edit oder Verwaltungsdaten
            key.set(new object[]{"*SHELL_EDIT*","MODE"});
            string mode = "";
            Main.cfgGet(key,ref mode);

            //shell lesen
            Ename ent = new Ename();
            DtaFilePointer shell = new DtaFilePointer();
            if (Main.editObj(ref ent, "SHELL")) shell = DtaFilePointer.open(DtaType.ios,DtaFilePointer.kReadWrite,ent);

            key.set(new object[]{"GEN","THICK"});
            double thick = double.MaxValue;
            // tb_thick keeps its previous text when THICK is missing, because setVal is skipped
            // for the double.MaxValue sentinel.
            shell.get(key,ref thick);
            
            key.set(new object[]{"GEN","MAT"});
            string mat = "";
            shell.get(key,ref mat);

            // The article ID is taken from the GEN item through Main.objKey(obj,4) and
            // Ath.objOrderGet.
            string bid = "";
            DataItem obj = null;
            key.set("GEN");
            obj = shell.get(key);
            Ath.objOrderGet(Main.objKey(obj,4),ref bid);
            // A non-empty ID is written back to GEN/ORDER each time the tab loads; an empty one
            // leaves ORDER as it was.
            if(bid.Length > 0) shell.lobjSet(new object[]{"GEN","ORDER"},bid);

            key.set(new object[]{"GEN","IS_CHAMFER"});
            int is_chamfer = int.MaxValue;
            shell.get(key,ref is_chamfer);

            key.set(new object[]{"GEN","CHAMFER"});
            double chamfer = double.MaxValue;
            shell.get(key,ref chamfer);

            if (thick != double.MaxValue) tb_thick.setVal(thick);
            lbl_mat.Text = Main.matBez(mat);
            // Shows bid even when it is empty, which blanks the label.
            lbl_order.Text = bid;
        
            // Only IS_CHAMFER equal to 1 enables the chamfer field; otherwise its text is cleared
            // and it is disabled.
            if (is_chamfer == 1) 
            {
		        chk_is_chamfer.Checked = true;
		        tb_chamfer.setVal(chamfer);
		        tb_chamfer.Enabled = true;
            }
            else 
            {
		        chk_is_chamfer.Checked = false;
		        tb_chamfer.Text = "";
		        tb_chamfer.Enabled = false;
            }

            // A temporary pointer with COORD set to 1 is passed as the second argument to the
            // preview routine.
            DtaFilePointer rb_cs = DtaFilePointer.open(DtaType.cs,DtaFilePointer.kReadWrite);
            key.set("COORD");
            rb_cs.set(key,1);

            // Clearing before drawing keeps the old picture from staying under the new one;
            // zoomExtents then fits the drawing to the control.
            pb_img.gdx().clear();
            GdxBasics.cpl_gdx_image_shell(pb_img.gdx(),shell,rb_cs);
            pb_img.zoomExtents();

            // Both the temporary pointer and the object are closed before the guard flag is
            // released.
            DtaFilePointer.close(ref rb_cs);
            DtaFilePointer.close(ref shell);
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Applies one SHELL-tab change; current stored values are read first so unchanged input
        /// can be skipped.
        /// </summary>
        private void ath_shell_edit_action(String key)
        {
            if (m_defaults_is_running) return;
    
            //Schalen Edit oder Verwaltungsdaten
            DataKey kobj = new DataKey();
            kobj.set(new object[]{"*SHELL_EDIT*","MODE"});
            string mode = "";
            Main.cfgGet(kobj,ref mode);

	        //shell lesen
	        Ename ent = new Ename();
            DtaFilePointer shell = new DtaFilePointer();
            if (Main.editObj(ref ent, "SHELL")) shell = DtaFilePointer.open(DtaType.ios, DtaFilePointer.kReadWrite, ent);

            kobj.set(new object[]{"GEN","THICK"});
            double thick = double.MaxValue; 
            shell.get(kobj,ref thick);

            kobj.set(new object[]{"GEN","MAT"});
            string mat = ""; 
            shell.get(kobj,ref mat);

            kobj.set(new object[]{"GEN","ORDER"});
            string order = ""; 
            shell.get(kobj,ref order);

            kobj.set(new object[]{"GEN","IS_CHAMFER"});
            int is_chamfer = int.MaxValue; 
            shell.get(kobj,ref is_chamfer);

            kobj.set(new object[]{"GEN","CHAMFER"});
            double chamfer = double.MaxValue; 
            shell.get(kobj,ref chamfer);
             
            // getVal then setVal rewrites the field in its own format; the object is written and
            // reloaded only on a real change, e.g. stored 240 and typed 240 writes nothing.
            if (key == "thick") 
            {
                double thick_edit = double.MaxValue;
                tb_thick.getVal(ref thick_edit);
                tb_thick.setVal(thick_edit);

                if (thick_edit != thick)
                {
                    kobj.set(new object[]{"GEN","THICK"});
                    shell.set(kobj,thick_edit); 
                    ath_shell_edit_defaults();
                }
            }
            else if (key == "is_chamfer") 
            {
                // The checkbox state is stored as 1 or 0 and the reload then enables or clears the
                // chamfer field.
                kobj.set(new object[]{"GEN","IS_CHAMFER"});
                if (chk_is_chamfer.Checked) shell.set(kobj,1); else shell.set(kobj,0);
                ath_shell_edit_defaults();
            }
            else if (key == "chamfer") 
            {
                // Same compare-then-write rule as for the thickness.
                double chamfer_edit = double.MaxValue;
                tb_chamfer.getVal(ref chamfer_edit);
                tb_chamfer.setVal(chamfer_edit);
                if (chamfer_edit != chamfer) 
                {
                    kobj.set(new object[]{"GEN","CHAMFER"});
                    shell.set(kobj,chamfer_edit); 
                    ath_shell_edit_defaults();
                }
            }
            else if (key == "mat_edit") 
            {
                // The material tree opens filtered to "SYSTEM" and uses the help file found by
                // Dlg.helpFind for topic "ath_mat_select".
                DlgEnvMatTree mtree = new DlgEnvMatTree();
                string[] filter = new string[]{"SYSTEM"};
                mtree.filter = filter;
		        mtree.bFull = false;
		        mtree.bAll = true;
		        string help = "";
		        Dlg.helpFind("ATH",ref help);
		        mtree.helpFile = help;
		        mtree.helpTopic = "ath_mat_select";

                string new_mat = mat;
		        // Writes only when the dialog returns cplOk and the choice differs from the stored
		        // material.
		        if (Dlg.MatTree(mtree,ref new_mat) == cpl_return.cplOk && new_mat != mat) 
		        {
                    kobj.set(new object[]{"GEN","MAT"});
			        if (new_mat != null) shell.set(kobj,new_mat);
			        
                    // After MAT is stored, the whole GEN item is read again, passed through
                    // Main.objGen(ref, 2) and written back if that leaves it non-null.
                    kobj.set("GEN");
                    DataItem mat_item = shell.get(kobj);
                    Main.objGen(ref mat_item,2);
			        if (mat_item != null) shell.set(kobj,mat_item);

			        ath_shell_edit_defaults() ;
		        }
            }
            else if (key == "order_def") 
            {
                // A missing GEN item skips the article dialog; only a return of 1 from
                // MfcDlg.Article counts as accepted.
                DataItem item = null;
                kobj.set("GEN");
                item = shell.get(kobj);

                if (item != null && MfcDlg.Article(item) == 1)
                {
                    string new_order = "";
                    // The ID is read the same way as in ath_shell_edit_defaults, then the header
                    // and tab are refreshed.
                    Ath.objOrderGet(Main.objKey(item,4),ref new_order);
                    kobj.set(new object[]{"GEN","ORDER"});
                    shell.set(kobj,new_order);

                    bgr_label.Text = Main.lobjLabel(ent,"-1");
                    ath_shell_edit_defaults();
                }
            }
            // Closes the object for every branch, including those that changed nothing.
            DtaFilePointer.close(ref shell);
        }

        /// <summary>
        /// Loads the ADMIN tab from the root LABEL and ORDER and the configured country, then
        /// redraws the preview.
        /// </summary>
        private void ath_shell_admin_defaults()
        {
            m_defaults_is_running = true;
            DataKey key = new DataKey();

            // shell lesen 
            Ename ent = new Ename();
            DtaFilePointer shell = new DtaFilePointer();
            if (Main.editObj(ref ent, "SHELL")) shell = DtaFilePointer.open(DtaType.ios,DtaFilePointer.kReadWrite,ent);

            //country aus Config holen
            key.set(new object[]{"*SHELL_EDIT*","COUNTRY"});
            string country = "";
            Main.cfgGet(key,ref country);
            // Falls back to the global "_COUNTRY" setting when no dialog-specific country is
            // stored.
            if (country == "") Main.cfgGet("_COUNTRY",ref country);

            // A first key element of "" addresses the root item, not the "GEN" node.
            key.set(new object[]{"","LABEL"});
            string label = "";
            shell.get(key,ref label);

            key.set(new object[]{"","ORDER"});
            string order = "";
            shell.get(key,ref order);

            cb_country.selectCountry(country);
            lbl_name.setTxt(shell);
            lbl_prodsys.setTxt(shell);
            // The label is shown through Main.bezGet for the chosen country, not as stored.
            tb_label.Text  = Main.bezGet(label,country);
            tb_order.Text  = order;

            // The root item is copied into a temporary pointer and the preview draws from that
            // copy, unlike the SHELL tab, which draws from the object itself.
            DtaFilePointer rb_cs = DtaFilePointer.open(DtaType.cs,DtaFilePointer.kReadWrite);
            rb_cs.set(null, shell.get(null));

            pb_img.gdx().clear();
            GdxBasics.cpl_gdx_image_shell(pb_img.gdx(),rb_cs,null);
            pb_img.zoomExtents();

            DtaFilePointer.close(ref rb_cs);
            DtaFilePointer.close(ref shell);
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Applies one ADMIN-tab action; country, label and order are read first for the branches
        /// that need them.
        /// </summary>
        private void ath_shell_admin_action(string key)
        {
            if (m_defaults_is_running) return;
    
            // shell lesen 
            DataKey kobj = new DataKey();
            Ename ent = new Ename();
            DtaFilePointer shell = new DtaFilePointer();
            if (Main.editObj(ref ent, "SHELL")) shell = DtaFilePointer.open(DtaType.ios, DtaFilePointer.kReadWrite, ent);
             
            //country aus Config holen
            kobj.set(new object[]{"*SHELL_EDIT*","COUNTRY"});
            string country = "";
            Main.cfgGet(kobj,ref country);
            if (country == "") Main.cfgGet("_COUNTRY",ref country);

            kobj.set(new object[]{"","NAME"});
            string name = "";
            shell.get(kobj,ref name);

            kobj.set(new object[]{"","LABEL"});
            string label = "";
            shell.get(kobj,ref label);

            kobj.set(new object[]{"","ORDER"});
            string order = "";
            shell.get(kobj,ref order);

            if (key == "restore") 
            {
                int restore = 0;
                // Passes the dialog's window handle; only a result of 1 reloads the tab.
                restore = LspDlg.ObjRestore("SHELL",1,Handle.ToInt32());
                if (restore == 1) ath_shell_admin_defaults();
            }
            else if (key == "save") 
            {
                // After a successful save, LspFcn.surfaceEditDefaults runs before the header and
                // tab are refreshed.
                if (LspDlg.ObjSave("SHELL")) 
                {
                    LspFcn.surfaceEditDefaults();
                    bgr_label.Text = Main.lobjLabel(ent,"-1");
                    ath_shell_admin_defaults();
                }
            }
            else if (key == "reset") 
            {
	            // Replaces the root with a fresh node typed "SHELL" with empty name, label and
	            // order, then sets "GEN" from Main.shellInit(); both the display group and the
	            // ADMIN tab are reloaded afterwards.
	            DataItem shell_node = new DataItem();
                shell_node.set(new object[]{"","TYPE"},"SHELL");
                shell_node.set(new object[]{"","NAME"},"");
                shell_node.set(new object[]{"","LABEL"},"");
                shell_node.set(new object[]{"","ORDER"},"");
                shell_node.set(new object[]{"","OBJ"},null);
                shell.set(null, shell_node);	    
	            DataItem node = Main.shellInit();
                shell.set("GEN", node);

	            ath_shell_defaults0();
	            ath_shell_admin_defaults();
            }
            else if (key == "order")
            {
		        // The trimmed text goes to both root ORDER and GEN/ORDER so both tabs show the
		        // same article; e.g. "  A-12 " becomes "A-12".
		        string new_value = tb_order.Text.Trim();
		        tb_order.Text = new_value;
		        kobj.set(new object[]{"","ORDER"});
                shell.set(kobj, new_value);
		        kobj.set(new object[]{"GEN","ORDER"});
                shell.set(kobj, new_value);

		        bgr_label.Text = Main.objLabelHeader(shell.get(""));
            }
            else if (key == "label")
            {
		        // tb_label.Validate updates label for the current country; the root keeps it even
		        // when empty, while GEN/LABEL is set to null in that case.
		        tb_label.Validate(ref label,country);
                kobj.set(new object[]{"","LABEL"});
                shell.set(kobj, label);
                kobj.set(new object[]{"GEN","LABEL"});
		        if (label != "") shell.set(kobj,label); else shell.set(kobj,null);
		        
                bgr_label.Text = Main.objLabelHeader(shell.get(""));
            }
            else if (key == "label_edit")
            {
		        // An empty return means no choice was made and nothing changes; otherwise the ID
		        // goes to both root and GEN labels.
		        string new_bid = btn_label_edit.Clicked(label,country);
		        if (new_bid.Length > 0) 
		        {
			        tb_label.Text = Main.bezGet(new_bid,country);
                    shell.set(new object[]{"","LABEL"},new_bid);
                    shell.set(new object[]{"GEN","LABEL"},new_bid);
			        bgr_label.Text = Main.objLabelHeader(shell.get(""));
		        }
            }
            else if (key == "country")
            {
		        // The country is kept only in the config, not in the object; the same stored label
		        // is shown again in the new country.
		        string new_country = cb_country.getCountryCode(cb_country.SelectedIndex);
                kobj.set(new object[]{"*SHELL_EDIT*","COUNTRY"});
		        Main.cfgSet(kobj,new_country);
		        tb_label.Text = Main.bezGet(label,new_country);
            }

            // Closes the object for every branch.
            DtaFilePointer.close(ref shell);
        }

        /// <summary>
        /// Reloads the display group, records the index in m_lastSel, and sets MODE before loading
        /// the new tab so later display actions refresh the right one.
        /// </summary>
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e) 
        {
	        //default setzen im shell Registry.
	        ath_shell_defaults0();
	        DataKey key = new DataKey();
	        m_lastSel = TabCtrl.SelectedIndex;
            key.set(new object[]{"*SHELL_EDIT*","MODE"});
	        if (TabCtrl.SelectedTab == tab_shell) 
	        {
		        Main.cfgSet(key,"SHELL");
		        ath_shell_edit_defaults();
	        }
            else if (TabCtrl.SelectedTab == tab_admin) 
	        {
		        Main.cfgSet(key,"ADMIN");
		        ath_shell_admin_defaults();
	        }
        }

        /// <summary>
        /// OK and Cancel both leave MODE at "SHELL", whichever tab was active.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e) 
        {
	        DataKey key = new DataKey();
            key.set(new object[]{"*SHELL_EDIT*","MODE"});
	        Main.cfgSet(key,"SHELL");
        }

        private void btn_Cancel_Click(object sender, EventArgs e) 
        {
	        DataKey key = new DataKey();
            key.set(new object[] { "*SHELL_EDIT*", "MODE" });
	        Main.cfgSet(key,"SHELL");
        }

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit dispose, then lets the base
            // class clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShellDlg));
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.tab_shell = new System.Windows.Forms.TabPage();
            this.gb_chamfer = new System.Windows.Forms.GroupBox();
            this.tb_chamfer = new SolriNia.Controls.cplTextBox();
            this.chk_is_chamfer = new System.Windows.Forms.CheckBox();
            this.gb_properties = new System.Windows.Forms.GroupBox();
            this.lbl_order_def = new System.Windows.Forms.Button();
            this.lbl_order = new System.Windows.Forms.Label();
            this.tb_thick = new SolriNia.Controls.cplTextBox();
            this.lbl_thick = new System.Windows.Forms.Label();
            this.lbl_mat = new System.Windows.Forms.Label();
            this.btn_mat_edit = new System.Windows.Forms.Button();
            this.tab_admin = new System.Windows.Forms.TabPage();
            this.gb_prop = new System.Windows.Forms.GroupBox();
            this.lbl100 = new System.Windows.Forms.Label();
            this.lbl_folder = new System.Windows.Forms.Label();
            this.lbl_Bezeichnung = new System.Windows.Forms.Label();
            this.lbl_name = new SolriNia.Controls.CplNameLabel();
            this.cb_country = new SolriNia.Controls.CplCountryComboBox();
            this.btn_label_edit = new SolriNia.Controls.CplLabelEditButton();
            this.lbl_prodsys = new SolriNia.Controls.CplProdSysLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_label = new SolriNia.Controls.CplLabelTextBox();
            this.tb_order = new SolriNia.Controls.cplTextBox();
            this.btn_reset = new System.Windows.Forms.Button();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_restore = new System.Windows.Forms.Button();
            this.gb_darstellung = new System.Windows.Forms.GroupBox();
            this.chk_is_thick = new System.Windows.Forms.CheckBox();
            this.chk_is_hatch = new System.Windows.Forms.CheckBox();
            this.btn_hatch = new SolriNia.Controls.CplHatchButton();
            this.btn_txtgen = new SolriNia.Controls.CplTxtgenButton();
            this.btn_layer = new SolriNia.Controls.CplLayerButton();
            this.bgr_label = new System.Windows.Forms.Label();
            this.pb_img = new SolriNia.Controls.CplDisplayImage();
            this.panel4.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.tab_shell.SuspendLayout();
            this.gb_chamfer.SuspendLayout();
            this.gb_properties.SuspendLayout();
            this.tab_admin.SuspendLayout();
            this.gb_prop.SuspendLayout();
            this.gb_darstellung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_img)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(497, 489);
            this.panel4.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // TabCtrl
            // 
            this.TabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabCtrl.Controls.Add(this.tab_shell);
            this.TabCtrl.Controls.Add(this.tab_admin);
            this.TabCtrl.Location = new System.Drawing.Point(376, 15);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(351, 471);
            this.TabCtrl.TabIndex = 2;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // tab_shell
            // 
            this.tab_shell.Controls.Add(this.gb_chamfer);
            this.tab_shell.Controls.Add(this.gb_properties);
            this.tab_shell.Location = new System.Drawing.Point(4, 22);
            this.tab_shell.Name = "tab_shell";
            this.tab_shell.Padding = new System.Windows.Forms.Padding(3);
            this.tab_shell.Size = new System.Drawing.Size(343, 445);
            this.tab_shell.TabIndex = 0;
            this.tab_shell.Tag = "tab_shell";
            this.tab_shell.Text = "Schalen";
            this.tab_shell.UseVisualStyleBackColor = true;
            // 
            // gb_chamfer
            // 
            this.gb_chamfer.Controls.Add(this.tb_chamfer);
            this.gb_chamfer.Controls.Add(this.chk_is_chamfer);
            this.gb_chamfer.Location = new System.Drawing.Point(6, 133);
            this.gb_chamfer.Name = "gb_chamfer";
            this.gb_chamfer.Size = new System.Drawing.Size(328, 51);
            this.gb_chamfer.TabIndex = 1;
            this.gb_chamfer.TabStop = false;
            this.gb_chamfer.Tag = global::SolriNia.Properties.Resources.String1;
            this.gb_chamfer.Text = "Fase";
            // 
            // tb_chamfer
            // 
            this.tb_chamfer.Location = new System.Drawing.Point(188, 16);
            this.tb_chamfer.Name = "tb_chamfer";
            this.tb_chamfer.Size = new System.Drawing.Size(86, 20);
            this.tb_chamfer.TabIndex = 1;
            this.tb_chamfer.Tag = global::SolriNia.Properties.Resources.String1;
            this.tb_chamfer.Validating += new System.ComponentModel.CancelEventHandler(this.tb_chamfer_Validating);
            // 
            // chk_is_chamfer
            // 
            this.chk_is_chamfer.AutoSize = true;
            this.chk_is_chamfer.Location = new System.Drawing.Point(9, 19);
            this.chk_is_chamfer.Name = "chk_is_chamfer";
            this.chk_is_chamfer.Size = new System.Drawing.Size(15, 14);
            this.chk_is_chamfer.TabIndex = 0;
            this.chk_is_chamfer.Tag = global::SolriNia.Properties.Resources.String1;
            this.chk_is_chamfer.UseVisualStyleBackColor = true;
            this.chk_is_chamfer.CheckedChanged += new System.EventHandler(this.chk_is_chamfer_CheckedChanged);
            // 
            // gb_properties
            // 
            this.gb_properties.Controls.Add(this.lbl_order_def);
            this.gb_properties.Controls.Add(this.lbl_order);
            this.gb_properties.Controls.Add(this.tb_thick);
            this.gb_properties.Controls.Add(this.lbl_thick);
            this.gb_properties.Controls.Add(this.lbl_mat);
            this.gb_properties.Controls.Add(this.btn_mat_edit);
            this.gb_properties.Location = new System.Drawing.Point(6, 14);
            this.gb_properties.Name = "gb_properties";
            this.gb_properties.Size = new System.Drawing.Size(328, 113);
            this.gb_properties.TabIndex = 0;
            this.gb_properties.TabStop = false;
            this.gb_properties.Tag = global::SolriNia.Properties.Resources.String1;
            this.gb_properties.Text = "Eigenschaften";
            // 
            // lbl_order_def
            // 
            this.lbl_order_def.Location = new System.Drawing.Point(6, 78);
            this.lbl_order_def.Name = "lbl_order_def";
            this.lbl_order_def.Size = new System.Drawing.Size(155, 23);
            this.lbl_order_def.TabIndex = 4;
            this.lbl_order_def.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl_order_def.Text = "Artikel...";
            this.lbl_order_def.UseVisualStyleBackColor = true;
            this.lbl_order_def.Click += new System.EventHandler(this.lbl_order_def_Click);
            // 
            // lbl_order
            // 
            this.lbl_order.AutoSize = true;
            this.lbl_order.Location = new System.Drawing.Point(192, 83);
            this.lbl_order.Name = "lbl_order";
            this.lbl_order.Size = new System.Drawing.Size(28, 13);
            this.lbl_order.TabIndex = 5;
            this.lbl_order.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl_order.Text = "XXX";
            // 
            // tb_thick
            // 
            this.tb_thick.Location = new System.Drawing.Point(188, 22);
            this.tb_thick.Name = "tb_thick";
            this.tb_thick.Size = new System.Drawing.Size(86, 20);
            this.tb_thick.TabIndex = 1;
            this.tb_thick.Validating += new System.ComponentModel.CancelEventHandler(this.tb_thick_Validating);
            // 
            // lbl_thick
            // 
            this.lbl_thick.AutoSize = true;
            this.lbl_thick.Location = new System.Drawing.Point(6, 25);
            this.lbl_thick.Name = "lbl_thick";
            this.lbl_thick.Size = new System.Drawing.Size(35, 13);
            this.lbl_thick.TabIndex = 0;
            this.lbl_thick.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl_thick.Text = "Dicke";
            // 
            // lbl_mat
            // 
            this.lbl_mat.AutoSize = true;
            this.lbl_mat.Location = new System.Drawing.Point(192, 54);
            this.lbl_mat.Name = "lbl_mat";
            this.lbl_mat.Size = new System.Drawing.Size(51, 13);
            this.lbl_mat.TabIndex = 3;
            this.lbl_mat.Text = "SYSTEM";
            // 
            // btn_mat_edit
            // 
            this.btn_mat_edit.Location = new System.Drawing.Point(6, 49);
            this.btn_mat_edit.Name = "btn_mat_edit";
            this.btn_mat_edit.Size = new System.Drawing.Size(155, 23);
            this.btn_mat_edit.TabIndex = 2;
            this.btn_mat_edit.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_mat_edit.Text = "Material...";
            this.btn_mat_edit.UseVisualStyleBackColor = true;
            this.btn_mat_edit.Click += new System.EventHandler(this.btn_mat_edit_Click);
            // 
            // tab_admin
            // 
            this.tab_admin.Controls.Add(this.gb_prop);
            this.tab_admin.Controls.Add(this.btn_reset);
            this.tab_admin.Controls.Add(this.btn_save);
            this.tab_admin.Controls.Add(this.btn_restore);
            this.tab_admin.Location = new System.Drawing.Point(4, 22);
            this.tab_admin.Name = "tab_admin";
            this.tab_admin.Padding = new System.Windows.Forms.Padding(3);
            this.tab_admin.Size = new System.Drawing.Size(343, 445);
            this.tab_admin.TabIndex = 1;
            this.tab_admin.Tag = "tab_admin";
            this.tab_admin.Text = "Verwaltung";
            this.tab_admin.UseVisualStyleBackColor = true;
            // 
            // gb_prop
            // 
            this.gb_prop.Controls.Add(this.lbl100);
            this.gb_prop.Controls.Add(this.lbl_folder);
            this.gb_prop.Controls.Add(this.lbl_Bezeichnung);
            this.gb_prop.Controls.Add(this.lbl_name);
            this.gb_prop.Controls.Add(this.cb_country);
            this.gb_prop.Controls.Add(this.btn_label_edit);
            this.gb_prop.Controls.Add(this.lbl_prodsys);
            this.gb_prop.Controls.Add(this.label1);
            this.gb_prop.Controls.Add(this.tb_label);
            this.gb_prop.Controls.Add(this.tb_order);
            this.gb_prop.Location = new System.Drawing.Point(13, 11);
            this.gb_prop.Name = "gb_prop";
            this.gb_prop.Size = new System.Drawing.Size(319, 159);
            this.gb_prop.TabIndex = 17;
            this.gb_prop.TabStop = false;
            this.gb_prop.Text = "Eigenschaften";
            // 
            // lbl100
            //  
            this.lbl100.AutoSize = true;
            this.lbl100.Location = new System.Drawing.Point(22, 22);
            this.lbl100.Name = "lbl100";
            this.lbl100.Size = new System.Drawing.Size(35, 13);
            this.lbl100.TabIndex = 0;
            this.lbl100.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl100.Text = "Name";
            // 
            // lbl_folder
            // 
            this.lbl_folder.AutoSize = true;
            this.lbl_folder.Location = new System.Drawing.Point(22, 48);
            this.lbl_folder.Name = "lbl_folder";
            this.lbl_folder.Size = new System.Drawing.Size(39, 13);
            this.lbl_folder.TabIndex = 16;
            this.lbl_folder.Text = "Ordner";
            // 
            // lbl_Bezeichnung
            // 
            this.lbl_Bezeichnung.AutoSize = true;
            this.lbl_Bezeichnung.Location = new System.Drawing.Point(22, 75);
            this.lbl_Bezeichnung.Name = "lbl_Bezeichnung";
            this.lbl_Bezeichnung.Size = new System.Drawing.Size(69, 13);
            this.lbl_Bezeichnung.TabIndex = 8;
            this.lbl_Bezeichnung.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl_Bezeichnung.Text = "Bezeichnung";
            // 
            // lbl_name
            // 
            this.lbl_name.AutoSize = true;
            this.lbl_name.Location = new System.Drawing.Point(124, 22);
            this.lbl_name.Name = "lbl_name";
            this.lbl_name.Size = new System.Drawing.Size(35, 13);
            this.lbl_name.TabIndex = 15;
            this.lbl_name.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl_name.Text = "Name";
            // 
            // cb_country
            // 
            this.cb_country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_country.FormattingEnabled = true;
            this.cb_country.Location = new System.Drawing.Point(122, 72);
            this.cb_country.Name = "cb_country";
            this.cb_country.Size = new System.Drawing.Size(142, 21);
            this.cb_country.TabIndex = 9;
            this.cb_country.Tag = global::SolriNia.Properties.Resources.String1;
            this.cb_country.SelectedIndexChanged += new System.EventHandler(this.cb_country_SelectedIndexChanged);
            // 
            // btn_label_edit
            // 
            this.btn_label_edit.Location = new System.Drawing.Point(270, 71);
            this.btn_label_edit.Name = "btn_label_edit";
            this.btn_label_edit.Size = new System.Drawing.Size(36, 23);
            this.btn_label_edit.TabIndex = 10;
            this.btn_label_edit.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_label_edit.Text = "...";
            this.btn_label_edit.UseVisualStyleBackColor = true;
            this.btn_label_edit.Click += new System.EventHandler(this.btn_label_edit_Click);
            // 
            // lbl_prodsys
            // 
            this.lbl_prodsys.AutoSize = true;
            this.lbl_prodsys.Location = new System.Drawing.Point(124, 48);
            this.lbl_prodsys.Name = "lbl_prodsys";
            this.lbl_prodsys.Size = new System.Drawing.Size(43, 13);
            this.lbl_prodsys.TabIndex = 14;
            this.lbl_prodsys.Text = "prodsys";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 130);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 12;
            this.label1.Tag = global::SolriNia.Properties.Resources.String1;
            this.label1.Text = "Artikel";
            // 
            // tb_label
            // 
            this.tb_label.Location = new System.Drawing.Point(122, 101);
            this.tb_label.Name = "tb_label";
            this.tb_label.Size = new System.Drawing.Size(184, 20);
            this.tb_label.TabIndex = 11;
            this.tb_label.Leave += new System.EventHandler(this.tb_label_Leave);
            // 
            // tb_order
            // 
            this.tb_order.Location = new System.Drawing.Point(122, 127);
            this.tb_order.Name = "tb_order";
            this.tb_order.Size = new System.Drawing.Size(184, 20);
            this.tb_order.TabIndex = 13;
            this.tb_order.Leave += new System.EventHandler(this.tb_order_Leave);
            // 
            // btn_reset
            // 
            this.btn_reset.Location = new System.Drawing.Point(212, 305);
            this.btn_reset.Name = "btn_reset";
            this.btn_reset.Size = new System.Drawing.Size(120, 23);
            this.btn_reset.TabIndex = 7;
            this.btn_reset.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_reset.Text = "Reset";
            this.btn_reset.UseVisualStyleBackColor = true;
            this.btn_reset.Click += new System.EventHandler(this.btn_reset_Click);
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(212, 276);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(120, 23);
            this.btn_save.TabIndex = 3;
            this.btn_save.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_save.Text = "Speichern";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_restore
            // 
            this.btn_restore.Location = new System.Drawing.Point(212, 247);
            this.btn_restore.Name = "btn_restore";
            this.btn_restore.Size = new System.Drawing.Size(120, 23);
            this.btn_restore.TabIndex = 2;
            this.btn_restore.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_restore.Text = "Holen";
            this.btn_restore.UseVisualStyleBackColor = true;
            this.btn_restore.Click += new System.EventHandler(this.btn_restore_Click);
            // 
            // gb_darstellung
            // 
            this.gb_darstellung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_darstellung.Controls.Add(this.chk_is_thick);
            this.gb_darstellung.Controls.Add(this.chk_is_hatch);
            this.gb_darstellung.Controls.Add(this.btn_hatch);
            this.gb_darstellung.Controls.Add(this.btn_txtgen);
            this.gb_darstellung.Controls.Add(this.btn_layer);
            this.gb_darstellung.Location = new System.Drawing.Point(12, 336);
            this.gb_darstellung.Name = "gb_darstellung";
            this.gb_darstellung.Size = new System.Drawing.Size(360, 147);
            this.gb_darstellung.TabIndex = 1;
            this.gb_darstellung.TabStop = false;
            this.gb_darstellung.Tag = global::SolriNia.Properties.Resources.String1;
            this.gb_darstellung.Text = "Darstellung";
            // 
            // chk_is_thick
            // 
            this.chk_is_thick.AutoSize = true;
            this.chk_is_thick.Location = new System.Drawing.Point(16, 50);
            this.chk_is_thick.Name = "chk_is_thick";
            this.chk_is_thick.Size = new System.Drawing.Size(132, 17);
            this.chk_is_thick.TabIndex = 1;
            this.chk_is_thick.Tag = global::SolriNia.Properties.Resources.String1;
            this.chk_is_thick.Text = "Wandstärke schließen";
            this.chk_is_thick.UseVisualStyleBackColor = true;
            this.chk_is_thick.CheckedChanged += new System.EventHandler(this.chk_is_thick_CheckedChanged);
            // 
            // chk_is_hatch
            // 
            this.chk_is_hatch.AutoSize = true;
            this.chk_is_hatch.Location = new System.Drawing.Point(16, 27);
            this.chk_is_hatch.Name = "chk_is_hatch";
            this.chk_is_hatch.Size = new System.Drawing.Size(74, 17);
            this.chk_is_hatch.TabIndex = 0;
            this.chk_is_hatch.Tag = global::SolriNia.Properties.Resources.String1;
            this.chk_is_hatch.Text = "Schraffiert";
            this.chk_is_hatch.UseVisualStyleBackColor = true;
            this.chk_is_hatch.CheckedChanged += new System.EventHandler(this.chk_is_hatch_CheckedChanged);
            // 
            // btn_hatch
            // 
            this.btn_hatch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_hatch.Image = ((System.Drawing.Image)(resources.GetObject("btn_hatch.Image")));
            this.btn_hatch.Location = new System.Drawing.Point(307, 56);
            this.btn_hatch.Margin = new System.Windows.Forms.Padding(1);
            this.btn_hatch.Name = "btn_hatch";
            this.btn_hatch.Size = new System.Drawing.Size(40, 40);
            this.btn_hatch.TabIndex = 5;
            this.btn_hatch.UseVisualStyleBackColor = true;
            this.btn_hatch.Click += new System.EventHandler(this.btn_hatch_Click);
            // 
            // btn_txtgen
            // 
            this.btn_txtgen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_txtgen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_txtgen.Image = global::SolriNia.Properties.Resources.label_settings;
            this.btn_txtgen.Location = new System.Drawing.Point(307, 98);
            this.btn_txtgen.Margin = new System.Windows.Forms.Padding(1);
            this.btn_txtgen.Name = "btn_txtgen";
            this.btn_txtgen.Size = new System.Drawing.Size(40, 40);
            this.btn_txtgen.TabIndex = 6;
            this.btn_txtgen.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_txtgen.UseVisualStyleBackColor = true;
            this.btn_txtgen.Click += new System.EventHandler(this.btn_txtgen_Click);
            // 
            // btn_layer
            // 
            this.btn_layer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_layer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_layer.Image = SolriNia.Properties.Resources.layer_settings;
            this.btn_layer.Location = new System.Drawing.Point(307, 14);
            this.btn_layer.Margin = new System.Windows.Forms.Padding(1);
            this.btn_layer.Name = "btn_layer";
            this.btn_layer.Size = new System.Drawing.Size(40, 40);
            this.btn_layer.TabIndex = 4;
            this.btn_layer.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_layer.UseVisualStyleBackColor = true;
            this.btn_layer.Click += new System.EventHandler(this.btn_layer_Click);
            // 
            // bgr_label
            // 
            this.bgr_label.AutoSize = true;
            this.bgr_label.Location = new System.Drawing.Point(12, 12);
            this.bgr_label.Name = "bgr_label";
            this.bgr_label.Size = new System.Drawing.Size(86, 13);
            this.bgr_label.TabIndex = 0;
            this.bgr_label.Text = "test 123 deutsch";
            // 
            // pb_img
            // 
            this.pb_img.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_img.BackColor = System.Drawing.SystemColors.Control;
            this.pb_img.Cursor = System.Windows.Forms.Cursors.Default;
            this.pb_img.Location = new System.Drawing.Point(12, 34);
            this.pb_img.MinimumSize = new System.Drawing.Size(360, 297);
            this.pb_img.Name = "pb_img";
            this.pb_img.Size = new System.Drawing.Size(360, 297);
            this.pb_img.TabIndex = 58;
            this.pb_img.TabStop = false;
            // 
            // ShellDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 521);
            this.Controls.Add(this.bgr_label);
            this.Controls.Add(this.pb_img);
            this.Controls.Add(this.gb_darstellung);
            this.Controls.Add(this.TabCtrl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(750, 557);
            this.Name = "AthShellDlg";
            this.Text = "AthShellDlg";
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.Controls.SetChildIndex(this.gb_darstellung, 0);
            this.Controls.SetChildIndex(this.pb_img, 0);
            this.Controls.SetChildIndex(this.bgr_label, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            this.TabCtrl.ResumeLayout(false);
            this.tab_shell.ResumeLayout(false);
            this.gb_chamfer.ResumeLayout(false);
            this.gb_chamfer.PerformLayout();
            this.gb_properties.ResumeLayout(false);
            this.gb_properties.PerformLayout();
            this.tab_admin.ResumeLayout(false);
            this.gb_prop.ResumeLayout(false);
            this.gb_prop.PerformLayout();
            this.gb_darstellung.ResumeLayout(false);
            this.gb_darstellung.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_img)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
