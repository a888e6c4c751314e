using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    public class BarWorkshopAttDlg : SolriNia.Basics.CplForm
    {
        /// <summary>
        /// True only while a RowEnter event is being handled, so the rebuild does not set the row
        /// selection the grid is already moving to.
        /// </summary>
        bool rowChanged = false;

        /// <summary>
        /// Container disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbl_dwt;
        private System.Windows.Forms.Label lbl_layout;
        private System.Windows.Forms.RadioButton radio_caption;
        private System.Windows.Forms.RadioButton radio_frame;
        /// <summary>
        /// Row i shows the attribute whose key is at index i of the template's ATT key list, as
        /// label and value.
        /// </summary>
        private SolriNia.Controls.CplDataGridView dgv_att_lst;
        private System.Windows.Forms.Label lbl_att;
        private System.Windows.Forms.Label lbl_value;
        private System.Windows.Forms.Button btn_attach;
        private System.Windows.Forms.Button btn_detach;
        /// <summary>
        /// Edits the VALUE of the active attribute; it is disabled while that attribute is bound.
        /// </summary>
        private SolriNia.Controls.cplTextBox tb_value;
        private System.Windows.Forms.Label lbl_msg;
        private System.Windows.Forms.PictureBox pb_error;
        /// <summary>
        /// Item i is meant to match key i of the DataItem returned by ath_bar_workshop_att_binds.
        /// </summary>
        private System.Windows.Forms.ListBox lb_bind_lst;

        /// <summary>
        /// Grid row index from the last RowEnter; -1 means no row.
        /// </summary>
        private int m_curRow = -1;
        
        public BarWorkshopAttDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }
        /// <summary>
        /// Stores the cfg name before anything else and, the first time a mode has no BIND node,
        /// seeds default bindings. It does this before the controls are built.
        /// </summary>
        public BarWorkshopAttDlg(string cfg)
        {
            // Must come first: ath_bar_workshop_att_binds and all other methods read the cfg name
            // back from this key.
            Main.cfgSet(new object[] { "*WORKSHOP*", "CFG" }, cfg);
            // CAPTION is the value that remains when the config gives no mode, matching the
            // fallback used elsewhere in this class.
            string mode = "CAPTION";
            Main.cfgGet(new object[] { cfg, "DRAWING", "MODE" }, ref mode);
            // ath_bar_workshop_att_binds always creates cfg/BIND/mode with a placeholder entry, so
            // this seeding runs only once per cfg and mode.
            if (null == Main.cfgGet(new object[] { cfg, "BIND", mode }))
            {
                // init true fills in default bindings from ath_bar_workshop_att_key for attributes
                // that are not yet bound.
                ath_bar_workshop_att_binds(mode, true);
            }
            InitializeComponent();
            m_isInitialized = true;
        }

        /// <summary>
        /// Sets the title, help topic and resources, makes the value box a string field, and builds
        /// the two grid columns. It then fills every control from config.
        /// </summary>
        public override void DlgInit()
        {
            this.setFormText("ATH_CS_BAR_173", "Zuordnung Attribute");
            m_helpTopic = "ath_st3d_bar_draw";
            m_bez = "BAR_WORKSHOP_ATT";

            setRscMAP();
            setHelpMAP();

            cplEditProp edit = new cplEditProp();

            edit.type = cplTextBox.type.kString;
            edit.flag = 0;

            // The value box takes free text; no numeric parsing is applied to typed values.
            this.tb_value.setEditFlags(edit);


            CplColumnProp columnProp = new CplColumnProp();
            columnProp.type = CplDataGridView.DataType.kString;
            columnProp.format = (lFormat)this.getFormat();
            columnProp.flag = 0;

            dgv_att_lst.Clear();
            
            
            // First column holds the attribute label; the next column holds its value or bind
            // preview, in the order ath_bar_workshop_att_defaults passes them to UpdateLine.
            // Headers are hidden by the designer, so the empty fallback text of the message key is
            // never seen.
            dgv_att_lst.InsertColumn(Main.getMsg("ATH_", ""), new object[] { DataGridViewAutoSizeColumnMode.Fill, 70, 50 }, CplDataGridView.ColumnType.kTextbox, null, columnProp); // att
            dgv_att_lst.InsertColumn(Main.getMsg("ATH_", ""), new object[] { DataGridViewAutoSizeColumnMode.Fill, 70, 50 }, CplDataGridView.ColumnType.kTextbox, null, columnProp); // att
            
            // Initial fill; nothing is shown until this runs.
            ath_bar_workshop_att_defaults();

        }

        #region resourc and help
        /// <summary>
        /// Maps control names to message keys with German fallback texts, then passes the form's
        /// controls to upd with "RSC".
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(radio_caption.Name, "ATH_CS_BAR_174", "Plankopf"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(radio_frame.Name, "ATH_CS_BAR_175", "Planrahmen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_att.Name, "ATH_CS_BAR_176", "Attribute")); 
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_value.Name, "ATH_CS_BAR_177", "Werte"));
             
            upd("RSC", this.Controls);
        }

        /// <summary>
        /// Help texts exist only for the OK, Cancel and Help buttons.
        /// </summary>
        private void setHelpMAP()
        {
            HLP_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
            

        }
        #endregion
         
        #region eventhandler
        /// <summary>
        /// Switches to caption mode; the radio states themselves are set again by the rebuild.
        /// </summary>
        private void radio_caption_Click(object sender, EventArgs e)
        {
            ath_bar_workshop_att_action("caption");
        }

        private void radio_frame_Click(object sender, EventArgs e)
        {
            ath_bar_workshop_att_action("frame");
        }
        /// <summary>
        /// Stores the row, then runs the attribute-change action with rowChanged raised, so the
        /// rebuild skips reselecting the row the grid is entering.
        /// </summary>
        private void dgv_att_lst_RowEnter(object sender, DataGridViewCellEventArgs e)
        {            
            m_curRow = -1;
            m_curRow = e.RowIndex;            
            rowChanged = true;
            ath_bar_workshop_att_action("att_lst");
            rowChanged = false;          
        }

        private void dgv_att_lst_SelectionChanged(object sender, EventArgs e)
        {
        }
        private void btn_attach_Click(object sender, EventArgs e)
        {
            ath_bar_workshop_att_action("attach");
        }

        private void btn_detach_Click(object sender, EventArgs e)
        {
            ath_bar_workshop_att_action("detach");
        }

        private void lb_bind_lst_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_bar_workshop_att_action("bind_lst");
        }

        /// <summary>
        /// Writes the value only if the text was edited, so tabbing through the box does not
        /// overwrite VALUE.
        /// </summary>
        private void tb_value_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                ath_bar_workshop_att_action("value");
            }
        }
        #endregion

        /// <summary>
        /// Applies one user action to config and rebuilds the dialog. Every piece of state is read
        /// fresh from config on each call, so nothing cached in fields can go stale.
        /// </summary>
        private void ath_bar_workshop_att_action(string key)
        {
            
            // The rebuild sets selections and indexes, and those changes raise the same events;
            // returning here stops them from writing config while the rebuild runs.
            if (m_defaults_is_running) { return; }

            string cfg = "";
            Cpl_Net.Main.cfgGet(new object[] { "*WORKSHOP*", "CFG" }, ref cfg);

            string mode = "";
            Main.cfgGet(new object[] { cfg, "DRAWING", "MODE" }, ref mode);
            // An unset mode is treated as CAPTION, the same fallback the rebuild uses.
            if (mode.Length == 0) { mode = "CAPTION"; }

            
            string layout = "";
            Main.cfgGet(new object[] { cfg, "DRAWING", "LAYOUT" }, ref layout);

            string dwt = "";
            Main.cfgGet(new object[] { cfg, "DWT" }, ref dwt);
            
            // att_lst
            string[] att_lst = new string[0];
            // Same key list and order the rebuild uses for grid rows, so a row index maps straight
            // to an attribute key.
            DataItem att = Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT", layout, mode, "ATT" });
            object[] keys = new object[0];
            if (null != att) { att.getKeyList(ref keys); }
            if (keys.Length > 0)
            {
                att_lst = new string[keys.Length];
                keys.CopyTo(att_lst,0);
            }
            
            // att
            string act_att = "";
            Main.cfgGet(new object[] { cfg, "DRAWING", "ACT_ATT" }, ref act_att);

                   
            // bindlist
            DataItem binds = ath_bar_workshop_att_binds(mode, false);
           
            
            // bind
            string act_bind = "";
            Main.cfgGet(new object[] { cfg, "DRAWING", "ACT_BIND" }, ref act_bind);

            // Each case changes one config entry and then calls ath_bar_workshop_att_defaults so
            // the controls reflect it.
            switch (key)
            {
                case "frame":
                    // Only the mode is written; the rebuild reloads the attribute list for the new
                    // mode.
                    Main.cfgSet(new object[] { cfg, "DRAWING", "MODE" }, "FRAME");
                    ath_bar_workshop_att_defaults();
                    break;
                case "caption":
                    Main.cfgSet(new object[] { cfg, "DRAWING", "MODE" }, "CAPTION");
                    ath_bar_workshop_att_defaults();
                    break;
                // Maps the entered row to its attribute key, for example row 1 with keys [A, B, C]
                // gives B. It stores and rebuilds only on a real change, which keeps the RowEnter
                // raised during the rebuild from looping.
                case "att_lst":
                    int newRow = -1;
                    newRow = m_curRow;
                    string newAct_att = "";
                    if (newRow != -1)
                    {
                        newAct_att = att_lst[newRow];
                    }
                    if (newAct_att != act_att)
                    {
                        Main.cfgSet(new object[] { cfg, "DRAWING", "ACT_ATT" }, newAct_att);
                        ath_bar_workshop_att_defaults();
                    }                    
                    break;
                // Maps the list box index to the key at the same position in the bind source list
                // and stores it as the active bind when it differs.
                case "bind_lst":
                    int ind = lb_bind_lst.SelectedIndex;                   
                    
                    keys = new object[0];
                    if (null != binds) { binds.getKeyList(ref keys); }

                    string newAct_bind = (string)keys[ind];
                    if (newAct_bind != act_bind)
                    {
                        Main.cfgSet(new object[] { cfg, "DRAWING", "ACT_BIND" }, newAct_bind);
                        ath_bar_workshop_att_defaults();
                    }
                    
                    break;
                case "attach":
                    // Binding is stored per mode and attribute, with the bind source key as the
                    // value.
                    Main.cfgSet(new object[] { cfg, "BIND", mode, act_att }, act_bind);
                    string bind_text = "";
                    if (null != binds)
                    {
                        binds.get(act_bind, ref bind_text);
                    }
                    ath_bar_workshop_att_defaults();
                    break;
                // Reads the current binding, deletes it by writing null, and makes the freed
                // source the active bind so it is preselected in the list after the rebuild.
                case "detach":
                    string old_bind = "";
                    Main.cfgGet(new object[] { cfg, "BIND", mode, act_att }, ref old_bind);
                    Main.cfgSet(new object[] { cfg, "BIND", mode, act_att }, null);
                    Main.cfgSet(new object[] { cfg, "DRAWING", "ACT_BIND" }, old_bind);
                    ath_bar_workshop_att_defaults();
                    break;
                // The typed text is stored in the template's attribute node, not in cfg, so it is
                // shared by every cfg using the same dwt and layout.
                case "value":
                    string val3 =  tb_value.Text;
                    
                    Main.cfgSet(new object[] { "*DWT*", dwt, "LAYOUT", layout, mode, "ATT", act_att, "VALUE" }, val3);
                    ath_bar_workshop_att_defaults();
                    break;
                default:
                    break;
            }

            return;
        }

        /// <summary>
        /// Rebuilds every control from config. The enabled path requires a dwt, a layout and at
        /// least one attribute; otherwise all inputs are cleared and disabled and a red marker with
        /// a message is shown. It holds m_defaults_is_running for its whole run so events raised by
        /// its own control changes are ignored.
        /// </summary>
        private void ath_bar_workshop_att_defaults()
        {
            m_defaults_is_running = true;

            DataItem att = new DataItem();

            string cfg = "";
            Cpl_Net.Main.cfgGet(new object[] { "*WORKSHOP*", "CFG" }, ref cfg);

            string mode = "";
            Main.cfgGet(new object[] { cfg, "DRAWING", "MODE" }, ref mode);
            if (mode.Length == 0) { mode = "CAPTION"; }
            
            string layout = "";
            Main.cfgGet(new object[] { cfg, "DRAWING", "LAYOUT" }, ref layout);
                                      
            string dwt = "";
            Main.cfgGet(new object[] { cfg, "DWT" }, ref dwt);
            
            // att_lst
            string[] att_lst = new string[0];

            object[] keys = new object[0];
                      
            // Attributes are read only when both dwt and layout are set; otherwise att_lst stays
            // empty and the disabled path is taken.
            if (dwt.Length > 0 && layout.Length > 0)
            {
                att = Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT", layout, mode, "ATT" });               
                if (null != att) { att.getKeyList(ref keys); }
                if (keys.Length > 0)
                {
                    att_lst = new string[keys.Length];
                    keys.CopyTo(att_lst, 0);
                }
            }
            
            // att
            string act_att = "";
            // Writes the mode back, so a CAPTION fallback for an empty mode is persisted.
            Main.cfgSet(new object[] { cfg, "DRAWING", "MODE" }, mode);
            lbl_layout.Text = (layout.Length > 0) ? layout : ""; 
            lbl_dwt.Text = (dwt.Length > 0) ? dwt : ""; 

            // Any mode other than CAPTION is shown as frame.
            if (mode == "CAPTION")
            {
                radio_caption.Checked = true;
                radio_frame.Checked = false;
            }else{
                radio_caption.Checked = false;
                radio_frame.Checked = true;
            }

            // All three conditions must hold for the editable state; an empty attribute list alone
            // is enough to disable everything.
            if (dwt.Length > 0 && layout.Length > 0 && att_lst.Length > 0)
            {

                Control[] ctrlList = new Control[] { dgv_att_lst, lb_bind_lst, tb_value, btn_attach, btn_detach };
                foreach (Control ctrl in ctrlList)
                {
                    ctrl.Enabled = true;
                }

                // reset defaults
                att_lst = new string[0];
                att = Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT", layout, mode, "ATT" });
                keys = new object[0];
                if (null != att) { att.getKeyList(ref keys); }
                if (keys.Length > 0)
                {
                    att_lst = new string[keys.Length];
                    keys.CopyTo(att_lst, 0);
                }
                

                act_att = "";
                Main.cfgGet(new object[] { cfg, "DRAWING", "ACT_ATT" }, ref act_att);
                // Keeps ACT_ATT pointing at an existing attribute: with keys [A, B] and stored "X"
                // or "", the first key A is used.
                if (att_lst.Length > 0 && Array.IndexOf(att_lst, act_att) == -1) { act_att = att_lst[0]; }
                Main.cfgSet(new object[] { cfg, "DRAWING", "ACT_ATT" }, act_att);

                // defaults attlist 'attkey + value' / indirekt attach/detach

                for (int i = 0; i < att_lst.Length; i++)
                {

                    // Fills row i from attribute key i. A bound attribute shows the preview from
                    // ath_workshop_att_bind_value instead of its stored VALUE.
                    string label = "";
                    Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT", layout, mode, "ATT", att_lst[i], "LABEL" }, ref label);
                    string val2 = "";
                    Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT", layout, mode, "ATT", att_lst[i], "VALUE" }, ref val2);

                    string bind = "";
                    Main.cfgGet(new object[] { cfg, "BIND", mode, att_lst[i] }, ref bind);
                    if (bind.Length > 0)
                    {
                        dgv_att_lst.UpdateLine(i, new object[] { label, ath_workshop_att_bind_value(bind) });
                    }else {
                        dgv_att_lst.UpdateLine(i, new object[] { label, val2 });
                    }
                }
                // Drops rows left over from a longer previous list, for example 5 old rows and 3
                // attributes keeps rows 0 to 2.
                dgv_att_lst.RemoveLinesFrom(att_lst.Length);

                // atribut binding defaults
                if (act_att.Length > 0)
                {

                    string actAttBind = "";

                    Main.cfgGet(new object[] { cfg, "BIND", mode, act_att }, ref actAttBind);

                    string actAttVal = "";
                    Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT", layout, mode, "ATT", act_att, "VALUE" }, ref actAttVal);

                    // Selects the active attribute's grid row, except when the rebuild was
                    // triggered by the grid entering that row.
                    if (att_lst.Length > 0 && Array.IndexOf(att_lst, act_att) != -1)
                    {
                        int offset0 = -1;
                        offset0 = Array.IndexOf(att_lst, act_att);
                        if (offset0 != -1)
                        {
                            if (!rowChanged)
                            {
                                dgv_att_lst.Rows[offset0].Selected = true;
                            }
                        }
                    }
                    
                    // A bound attribute has no editable value: the text box is cleared and locked
                    // and only detach is offered; an unbound one gets its stored value and only
                    // attach is offered.
                    if (actAttBind.Length > 0)
                    {
                        tb_value.Text = "";
                        tb_value.Enabled = false;                        
                        btn_detach.Enabled = true;
                        btn_attach.Enabled = false;
                    }else{
                        tb_value.Text = actAttVal;
                        tb_value.Enabled = true;                        
                        btn_detach.Enabled = false;
                        btn_attach.Enabled = true;
                    }

                    // bindlist
                    DataItem binds = ath_bar_workshop_att_binds(mode, false);                   
                 
                     // bind
                    string act_bind = "";
                    Main.cfgGet(new object[] { cfg, "DRAWING", "ACT_BIND" }, ref act_bind);
                    
                    keys = new object[0];
                    if (null != binds) { binds.getKeyList(ref keys); }
                    // Keeps ACT_BIND valid: if the stored key is not among the sources, the first
                    // source key is used and written back.
                    if (keys.Length > 0 && Array.IndexOf(keys, act_bind) == -1) { act_bind = (string)keys[0]; }
                    Main.cfgSet(new object[] { cfg, "DRAWING", "ACT_BIND" }, act_bind);

                    lb_bind_lst.Items.Clear();

                    // Only entries with non-empty text are added as list items.
                    foreach (string mkey in keys)
                    {
                        string m_att = "";
                        binds.get(mkey, ref m_att);
                        if (m_att.Length > 0)
                        {
                            lb_bind_lst.Items.Add(m_att);
                        }
                    }

                    // Setting SelectedIndex raises SelectedIndexChanged, which the running flag
                    // turns into a no-op.
                    if (act_bind.Length > 0)
                    {
                        if (keys.Length > 0 && Array.IndexOf(keys, act_bind) != -1)
                        {                            
                            lb_bind_lst.SelectedIndex = Array.IndexOf(keys, act_bind);
                        }
                    }else {
                        // With no bind source available, neither the list nor attach can be used.
                        lb_bind_lst.Enabled = false;
                        btn_attach.Enabled = false;
                    }

                    pb_error.Visible = false;
                    lbl_msg.Text = "";

                } // act_att.Length > 0
                
            }else{
                // Disabled state: no template attributes, so grid and list are emptied and every
                // input is locked.
                dgv_att_lst.RemoveLinesFrom(0);
                lb_bind_lst.Items.Clear();
                tb_value.Text = "";                
                Control[] ctrlList = new Control[] { dgv_att_lst, lb_bind_lst, tb_value, btn_attach, btn_detach };
                foreach (Control ctrl in ctrlList)
                {
                    ctrl.Enabled = false;
                }                
                pb_error.Visible = true;
                pb_error.BackColor = System.Drawing.Color.Red;
                // The message names the missing block for the current mode.
                if (mode == "CAPTION")
                {
                    lbl_msg.Text = Main.getMsg("ATH_CS_BAR_166", "Kein Plankopf im Layout");
                }else{
                    lbl_msg.Text = Main.getMsg("ATH_CS_BAR_167", "Kein Planrahmen im Layout");                    
                }
            }

            // Releases the guard so user events are handled again.
            m_defaults_is_running = false;

        }               
        /// <summary>
        /// Default binding table per mode: for each bind source key, the attribute names that get
        /// bound to it when ath_bar_workshop_att_binds runs with init true. The source key itself
        /// is tried as well, so CAPTION/CPART matches template attributes named CPART, PART or TA.
        /// </summary>
        public static DataItem ath_bar_workshop_att_key()
        {
            DataItem item = new DataItem();
            item.set(new object[] { "FRAME", "PATH" }, new string[] { "ATH_PATH_PL" });
            item.set(new object[] { "CAPTION", "CCOM" }, new string[] { "ORDER", "AUFTR" });
            item.set(new object[] { "CAPTION", "CPART" }, new string[] { "PART", "TA" });
            item.set(new object[] { "CAPTION", "PROJECT" }, new string[] { "OBJECT", "OBJEKT" });
            item.set(new object[] { "CAPTION", "ARCHITECT" }, new string[] { "ARCHITEKT" });
            item.set(new object[] { "CAPTION", "CREAT" }, new string[] { "ERST_DATUM" });
            item.set(new object[] { "CAPTION", "USER" }, new string[] { "DRAW", "GEZ" });
            item.set(new object[] { "CAPTION", "SCALE" }, new string[] { "MASST" });
            item.set(new object[] { "CAPTION", "FILE" }, new string[] { "DATEI" });
            item.set(new object[] { "CAPTION", "DATE_TIME" }, new string[] { "DATUM_ZEIT" });
            item.set(new object[] { "CAPTION", "LAYOUT" }, new string[] { "LAYOUT" });
            item.set(new object[] { "CAPTION", "PATH" }, new string[] { "PATH" });
            item.set(new object[] { "CAPTION", "TIME" }, new string[] { "TIME" });
            item.set(new object[] { "CAPTION", "PAGE" }, new string[] { "SEITE"});

            return item;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="init"></param>
        /// <returns></returns>
        public static DataItem ath_bar_workshop_att_binds(string mode, bool init)
        {
            // Returns the bind sources as key to display label. It also prunes bindings whose
            // attribute no longer exists in the template and, with init, seeds defaults. Sources
            // already bound for this mode are overwritten with null before returning.
            DataItem item = new DataItem();

            string cfg = "";
            Cpl_Net.Main.cfgGet(new object[] { "*WORKSHOP*", "CFG" }, ref cfg);
            
            string dwt = "";
            Cpl_Net.Main.cfgGet(new object[] { cfg, "DWT" }, ref dwt);

            string layout = "";
            Cpl_Net.Main.cfgGet(new object[] { cfg, "DRAWING", "LAYOUT" }, ref layout);

            string nr_type = "";
            Cpl_Net.Main.cfgGet(new object[] { cfg, "TAGGING_MODE" }, ref nr_type);

            // Labels starting with "- " mark combined sources built from several parts.
            item.set("PATH", Main.getMsg("PLKO25", "Zeichnungspfad"));
            item.set("PATH_FULL", "- " + Main.getMsg("ATH_CS_BAR_170", "Zeichnungspfad Datei"));
            item.set("FILE", Main.getMsg("PLKO22", "Datei"));
            item.set("LAYOUT", Main.getMsg("PLKO24", "Layout"));
            item.set("SCALE", Main.getMsg("PLKO20", "Massstab/Format"));
            item.set("CREAT", Main.getMsg("PLKO18", "Erstellungsdatum"));
            item.set("DATE", Main.getMsg("ATH_CS_BAR_165", "Datum"));
            item.set("DATE_TIME", "- " + Main.getMsg("PLKO23", "Datum,Zeit"));
            item.set("TIME", Main.getMsg("PLKO26", "Zeit"));
            item.set("USER", Main.getMsg("ATH_CS_BAR_163", "Bearbeiter"));
            item.set("CCOM", Main.getMsg("PLKO09", "Auftrag"));
            item.set("CCOM_CPART", "- " + Main.getMsg("PLKO09", "Auftrag") + "+" + Main.getMsg("PLKO10", "Teilauftrag"));            
            // The position label depends on the cfg's TAGGING_MODE, and the same rule is used for
            // the preview text.
            string cpos= (nr_type == "TAGGING" ? Main.getMsg("ATH_C3D_105", "Kennung") : Main.getMsg("ATH_CS_BAR_168", "Position"));
            item.set("CCOM_CPART_CPOS", "- " +  Main.getMsg("PLKO09", "Auftrag") + "+" + Main.getMsg("PLKO10", "Teilauftrag")+"+"+cpos);
            item.set("CPART", Main.getMsg("PLKO10", "Teilauftrag"));
            item.set("CPOS", cpos);
            item.set("ORDER", Main.getMsg("ATH_CS_BAR_161", "Artikel"));
            item.set("ORDER_LABEL", "- " +  Main.getMsg("ATH_CS_BAR_161", "Artikel") + "+" + Main.getMsg("ATH_CS_BAR_164", "Bezeichnung"));
            item.set("LABEL", Main.getMsg("ATH_CS_BAR_164", "Bezeichnung"));
            item.set("NBR", Main.getMsg("ATH_C3D_182", "Stückzahl"));
            item.set("PROJECT", Main.getMsg("ATH_C3D_183", "Bezeichnung Auftrag"));
            item.set("LOT", Main.getMsg("ATH_C3D_184", "Bezeichnung Teilauftrag"));
            item.set("BGR", Main.getMsg("ATH_C3D_185", "Baugruppe"));
            item.set("MAT", Main.getMsg("ATH_C3D_186", "Material"));                        
            // The length source is offered only for the *BAR_EXT* cfg.
            if (cfg == "*BAR_EXT*")
            {
                item.set("LEN", Main.getMsg("ATH_C3D_187", "Länge"));
            }

            item.set("ARCHITECT", Main.getMsg("ATH_BUILD_012", "Architekt"));
            item.set("PAGE", Main.getMsg("ATH_C3D_188", "Seite"));

            object[] att_keys = new object[0];
            // Names of the attributes the template defines for this layout and mode, used to prune
            // and to seed bindings.
            Main.cfgDir(new object[] { "*DWT*", dwt, "LAYOUT", layout, mode, "ATT" }, ref att_keys);

            // Default table for the current mode; null when the mode has no entry, in which case
            // no seeding happens.
            DataItem key = ath_bar_workshop_att_key().get( mode );

            // Writes a "***" placeholder so the BIND node for the mode exists; the constructor
            // checks this node to decide whether to seed.
            if (null == Main.cfgGet(new object[] { cfg, "BIND", mode, "***" }))
            {
                Main.cfgSet(new object[] { cfg, "BIND", mode, "***" }, "");
            }
            object[] bind_keys = new object[0];
            if (Main.cfgDir(new object[] { cfg, "BIND", mode }, ref bind_keys))
            {
                // The placeholder is not a real binding and is removed before pruning.
                bind_keys = CplArray.Remove( bind_keys, "***" );
            }

            // wenn nicht im attlist , dann im bind löschen
            foreach (object bind_key in bind_keys)
            {
                if ( ! CplArray.Contains(att_keys, bind_key ) )
                {
                    Main.cfgSet(new object[] { cfg, "BIND", mode, bind_key }, null);
                }
            }
            
            // Seeding only fills attributes that have no binding yet, so choices the user already
            // made are kept.
            if (init)
            {
                object[] item_keys = new object[0];
                if (null != key) { key.getKeyList(ref item_keys); }
                foreach (object item_key in item_keys)
                {
                    string[] item_params = new string[0];
                    key.get(item_key, ref item_params);
                    // Puts the source key in front of its alias names, so an attribute named like
                    // the source also matches.
                    item_params = CplArray.InsertAt(item_params, 0, (string)item_key);

                    foreach (string item_param in item_params)
                    {
                        if (CplArray.Contains(att_keys, item_param))
                        {
                            if (null == Main.cfgGet(new object[] { cfg, "BIND", mode, item_param }))
                            {
                                Main.cfgSet(new object[] { cfg, "BIND", mode, item_param }, item_key);
                            }
                        }
                    }
                }
            }

            // Each attribute that currently has a binding overwrites its bound source's entry with
            // null instead of a label.
            DataItem attKeyVal = Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT", layout, mode, "ATT" });
            object[] attKeys = new object[0];
            if (null != attKeyVal ) { attKeyVal.getKeyList(ref attKeys); }
            
            for (int n = 0; n < attKeys.Length; n++)
            {
                string binding = "";
                if (Main.cfgGet(new object[] { cfg, "BIND", mode, attKeys[n] }, ref binding))
                {
                    item.set(binding, null);
                }
            }

            return item;
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="bind"></param>
        /// <returns></returns>
        public string ath_workshop_att_bind_value(string bind)
        {

            string val = "";
           
            // workshop cfg + drawing
            string cfg = "";
            Cpl_Net.Main.cfgGet(new object[] { "*WORKSHOP*", "CFG" }, ref cfg);
            
            string layout="";
            Cpl_Net.Main.cfgGet(new object[] { cfg, "DRAWING", "LAYOUT" }, ref layout);
            
            string drawingPath="";
            Cpl_Net.Main.cfgGet(new object[] { cfg, "DRAWING", "PATH" }, ref drawingPath);

            string pathPrefix = ""; 
            Cpl_Net.Main.cfgGet(new object[] { cfg, "DRAWING", "PREFIX" }, ref pathPrefix);
            
            string scaleMode = ""; 
            Cpl_Net.Main.cfgGet(new object[] { cfg, "DRAWING", "SCALEMODE" }, ref scaleMode);

            string fixScale = "";
            Cpl_Net.Main.cfgGet(new object[] { cfg, "DRAWING", "CANNOSCALE" }, ref fixScale);

            string nr_type = "";
            Cpl_Net.Main.cfgGet(new object[] { cfg, "TAGGING_MODE" }, ref nr_type);
                         
            // Same TAGGING_MODE rule as the source labels, but with a longer fallback text for the
            // position case.
            string cpos = (nr_type == "TAGGING" ? Main.getMsg("ATH_C3D_105", "Kennung") : Main.getMsg("ATH_CS_BAR_169", "Positionsnummer"));

            // value
            if (bind == "DATE_TIME") {
                // The time is added only when a "tim_dat" config entry exists.
                if (null != Main.cfgGet("tim_dat")) {
                    val = "[" + DateTime.Now.ToShortDateString() + "," + DateTime.Now.ToShortTimeString() + "]"; 
                }else{
                    val = "[" + DateTime.Now.ToShortDateString() + "]"; 
                }
            } else if (bind == "TIME") {
                val = "[" + DateTime.Now.ToLongTimeString() + "]"; 
            } else if (bind == "DATE") {
                val = "[" + DateTime.Now.ToShortDateString() + "]"; 
            } else if (bind == "CREAT") {
                val = "[" + DateTime.Now.ToShortDateString() + "]"; 
            } else if (bind == "PATH_FULL") {
                // Path plus prefix plus a wildcard file name, for example path "X\" and prefix "P"
                // give "[X\P****.dwg]".
                val = "[" + drawingPath + pathPrefix + "****.dwg]";
            } else if (bind == "PATH") {
                val = "[" + drawingPath + "]"; 
            } else if (bind == "FILE") {
                val = "["+ pathPrefix +"****]"; 
            } else if (bind == "SCALE") {
                // A FIX scale mode shows the configured CANNOSCALE value; any other mode shows a
                // generic ratio.
                if (scaleMode == "FIX")
                {
                    val = "[" + fixScale + "]"; 
                }else {
                    val = "[M 1:*]";
                }
            } else if (bind == "LAYOUT") {
                val = "[" + layout + "]"; 
            } else if (bind == "CREATE") {
                val = "[" + DateTime.Now.ToShortDateString() + "]"; 
            } else if (bind == "CCOM") {
                val = "["+ Main.getMsg("PLKO09","Auftrag") +"]";
            } else if (bind == "CCOM_CPART") {
                val = "["+ Main.getMsg("PLKO09", "Auftrag") + "+" + Main.getMsg("PLKO10", "Teilauftrag") +"]";
            } else if (bind == "CCOM_CPART_CPOS") {
                val = "[" + Main.getMsg("PLKO09", "Auftrag") + "+" + Main.getMsg("PLKO10", "Teilauftrag") + "+" + cpos + "]";
            } else if (bind == "CPART") {
                val = "["+ Main.getMsg("PLKO10","Teilauftrag") +"]";
            } else if (bind == "CPOS") {
                val = "["+ cpos+ "]"; 
            } else if (bind == "ORDER") {
                val = "["+ Main.getMsg("ATH_CS_BAR_162","Artikelnummer")+"]";
            } else if (bind == "ORDER_LABEL") {
                val = "["+ Main.getMsg("ATH_CS_BAR_162", "Artikelnummer") + "+" + Main.getMsg("ATH_CS_BAR_164", "Bezeichnung") +"]";
            } else if (bind == "LABEL") {
                val = "["+ Main.getMsg("ATH_CS_BAR_164","Bezeichnung")+"]";
            } else if (bind == "USER") {
                // Shows the login name read from the host's "loginname" variable.
                val = "["+(string) Main.acadGetVar( "loginname" )+"]";
            } else if (bind == "NBR")
            {
                val = "[" + Main.getMsg("ATH_C3D_182", "Stückzahl") + "]";
            }
            else if (bind == "PROJECT")
            {
                val = "[" + Main.getMsg("ATH_C3D_183", "Bezeichnung Auftrag") + "]";
            }
            else if (bind == "LOT")
            {
                val = "[" + Main.getMsg("ATH_C3D_184", "Bezeichnung Teilauftrag") + "]";
            }
            else if (bind == "BGR")
            {
                val = "[" + Main.getMsg("ATH_C3D_185", "Baugruppe") + "]";
            }
            else if (bind == "MAT")
            {
                val = "[" + Main.getMsg("ATH_C3D_186", "Material") + "]";
            }
            else if (bind == "LEN")
            {
                val = "[" + Main.getMsg("ATH_C3D_187", "Länge") + "]";
            }
            else if (bind == "ARCHITECT") {
                val = "[" + Main.getMsg("ATH_BUILD_012", "Architekt") + "]";
            }
            else if (bind == "PAGE")
            {
                val = "[" + Main.getMsg("ATH_C3D_188", "Seite") + "]";
            }
            return val;

        }

        /// <summary>
        /// Disposes the designer's component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires their events: radio Click, grid RowEnter,
        /// button Click, text box Validating and list SelectedIndexChanged. panel4 is not created
        /// here; it is only repositioned.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarWorkshopAttDlg));
            this.lbl_dwt = new System.Windows.Forms.Label();
            this.lbl_layout = new System.Windows.Forms.Label();
            this.radio_caption = new System.Windows.Forms.RadioButton();
            this.radio_frame = new System.Windows.Forms.RadioButton();
            this.dgv_att_lst = new SolriNia.Controls.CplDataGridView();
            this.lbl_att = new System.Windows.Forms.Label();
            this.lbl_value = new System.Windows.Forms.Label();
            this.btn_attach = new System.Windows.Forms.Button();
            this.btn_detach = new System.Windows.Forms.Button();
            this.tb_value = new SolriNia.Controls.cplTextBox();
            this.lbl_msg = new System.Windows.Forms.Label();
            this.pb_error = new System.Windows.Forms.PictureBox();
            this.lb_bind_lst = new System.Windows.Forms.ListBox();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_att_lst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_error)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(397, 509);
            this.panel4.TabIndex = 0;
            // 
            // lbl_dwt
            // 
            this.lbl_dwt.AutoSize = true;
            this.lbl_dwt.Location = new System.Drawing.Point(12, 9);
            this.lbl_dwt.Name = "lbl_dwt";
            this.lbl_dwt.Size = new System.Drawing.Size(40, 13);
            this.lbl_dwt.TabIndex = 1;
            this.lbl_dwt.Text = "lbl_dwt";
            // 
            // lbl_layout
            // 
            this.lbl_layout.AutoSize = true;
            this.lbl_layout.Location = new System.Drawing.Point(12, 31);
            this.lbl_layout.Name = "lbl_layout";
            this.lbl_layout.Size = new System.Drawing.Size(51, 13);
            this.lbl_layout.TabIndex = 2;
            this.lbl_layout.Text = "lbl_layout";
            // 
            // radio_caption
            // 
            this.radio_caption.AutoSize = true;
            this.radio_caption.Location = new System.Drawing.Point(15, 59);
            this.radio_caption.Name = "radio_caption";
            this.radio_caption.Size = new System.Drawing.Size(67, 17);
            this.radio_caption.TabIndex = 3;
            this.radio_caption.TabStop = true;
            this.radio_caption.Text = "Plankopf";
            this.radio_caption.UseVisualStyleBackColor = true;
            this.radio_caption.Click += new System.EventHandler(this.radio_caption_Click);
            // 
            // radio_frame
            // 
            this.radio_frame.AutoSize = true;
            this.radio_frame.Location = new System.Drawing.Point(140, 59);
            this.radio_frame.Name = "radio_frame";
            this.radio_frame.Size = new System.Drawing.Size(81, 17);
            this.radio_frame.TabIndex = 4;
            this.radio_frame.TabStop = true;
            this.radio_frame.Text = "Planrahmen";
            this.radio_frame.UseVisualStyleBackColor = true;
            this.radio_frame.Click += new System.EventHandler(this.radio_frame_Click);
            // 
            // dgv_att_lst
            // 
            this.dgv_att_lst.AllowUserToAddRows = false;
            this.dgv_att_lst.AllowUserToDeleteRows = false;
            this.dgv_att_lst.AllowUserToResizeRows = false;
            this.dgv_att_lst.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_att_lst.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_att_lst.ColumnHeadersVisible = false;
            this.dgv_att_lst.Location = new System.Drawing.Point(15, 114);
            this.dgv_att_lst.MultiSelect = false;
            this.dgv_att_lst.Name = "dgv_att_lst";
            this.dgv_att_lst.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_att_lst.Size = new System.Drawing.Size(378, 384);
            this.dgv_att_lst.TabIndex = 6;
            this.dgv_att_lst.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_att_lst_RowEnter);
            // 
            // lbl_att
            // 
            this.lbl_att.AutoSize = true;
            this.lbl_att.Location = new System.Drawing.Point(12, 90);
            this.lbl_att.Name = "lbl_att";
            this.lbl_att.Size = new System.Drawing.Size(46, 13);
            this.lbl_att.TabIndex = 5;
            this.lbl_att.Text = "Attribute";
            // 
            // lbl_value
            // 
            this.lbl_value.AutoSize = true;
            this.lbl_value.Location = new System.Drawing.Point(442, 90);
            this.lbl_value.Name = "lbl_value";
            this.lbl_value.Size = new System.Drawing.Size(36, 13);
            this.lbl_value.TabIndex = 9;
            this.lbl_value.Text = "Werte";
            // 
            // btn_attach
            // 
            this.btn_attach.Location = new System.Drawing.Point(399, 242);
            this.btn_attach.Name = "btn_attach";
            this.btn_attach.Size = new System.Drawing.Size(40, 23);
            this.btn_attach.TabIndex = 7;
            this.btn_attach.Text = "<";
            this.btn_attach.UseVisualStyleBackColor = true;
            this.btn_attach.Click += new System.EventHandler(this.btn_attach_Click);
            // 
            // btn_detach
            // 
            this.btn_detach.Location = new System.Drawing.Point(399, 271);
            this.btn_detach.Name = "btn_detach";
            this.btn_detach.Size = new System.Drawing.Size(40, 23);
            this.btn_detach.TabIndex = 8;
            this.btn_detach.Text = ">";
            this.btn_detach.UseVisualStyleBackColor = true;
            this.btn_detach.Click += new System.EventHandler(this.btn_detach_Click);
            // 
            // tb_value
            // 
            this.tb_value.Location = new System.Drawing.Point(444, 478);
            this.tb_value.Name = "tb_value";
            this.tb_value.Size = new System.Drawing.Size(172, 20);
            this.tb_value.TabIndex = 11;
            this.tb_value.Validating += new System.ComponentModel.CancelEventHandler(this.tb_value_Validating);
            // 
            // lbl_msg
            // 
            this.lbl_msg.AutoSize = true;
            this.lbl_msg.Location = new System.Drawing.Point(40, 515);
            this.lbl_msg.Name = "lbl_msg";
            this.lbl_msg.Size = new System.Drawing.Size(121, 13);
            this.lbl_msg.TabIndex = 12;
            this.lbl_msg.Tag = "";
            this.lbl_msg.Text = "Kein Plankopf im Layout";
            // 
            // pb_error
            // 
            this.pb_error.BackColor = System.Drawing.Color.Red;
            this.pb_error.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_error.Location = new System.Drawing.Point(17, 515);
            this.pb_error.Name = "pb_error";
            this.pb_error.Size = new System.Drawing.Size(14, 14);
            this.pb_error.TabIndex = 49;
            this.pb_error.TabStop = false;
            // 
            // lb_bind_lst
            // 
            this.lb_bind_lst.FormattingEnabled = true;
            this.lb_bind_lst.Location = new System.Drawing.Point(445, 113);
            this.lb_bind_lst.Name = "lb_bind_lst";
            this.lb_bind_lst.Size = new System.Drawing.Size(171, 355);
            this.lb_bind_lst.TabIndex = 10;
            this.lb_bind_lst.SelectedIndexChanged += new System.EventHandler(this.lb_bind_lst_SelectedIndexChanged);
            // 
            // AthBarWorkshopAttDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(634, 541);
            this.Controls.Add(this.lb_bind_lst);
            this.Controls.Add(this.lbl_msg);
            this.Controls.Add(this.pb_error);
            this.Controls.Add(this.tb_value);
            this.Controls.Add(this.btn_detach);
            this.Controls.Add(this.btn_attach);
            this.Controls.Add(this.lbl_value);
            this.Controls.Add(this.lbl_att);
            this.Controls.Add(this.dgv_att_lst);
            this.Controls.Add(this.radio_frame);
            this.Controls.Add(this.radio_caption);
            this.Controls.Add(this.lbl_layout);
            this.Controls.Add(this.lbl_dwt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AthBarWorkshopAttDlg";
            this.Text = "BAR_WORKSHOP_ATT";
            this.Controls.SetChildIndex(this.lbl_dwt, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.lbl_layout, 0);
            this.Controls.SetChildIndex(this.radio_caption, 0);
            this.Controls.SetChildIndex(this.radio_frame, 0);
            this.Controls.SetChildIndex(this.dgv_att_lst, 0);
            this.Controls.SetChildIndex(this.lbl_att, 0);
            this.Controls.SetChildIndex(this.lbl_value, 0);
            this.Controls.SetChildIndex(this.btn_attach, 0);
            this.Controls.SetChildIndex(this.btn_detach, 0);
            this.Controls.SetChildIndex(this.tb_value, 0);
            this.Controls.SetChildIndex(this.pb_error, 0);
            this.Controls.SetChildIndex(this.lbl_msg, 0);
            this.Controls.SetChildIndex(this.lb_bind_lst, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_att_lst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }        
    }
}
