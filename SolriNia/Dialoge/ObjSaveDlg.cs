/*
 * Keeps the "*SAVE*" config entries for saving the part in "*SAVE*" EDIT_OBJ as a library object
 * of the type in "*SAVE*" TYPE, and shows and edits them in a form. Every control event passes a
 * key to action(), which writes config values and, for the named, local, name, folder and country
 * keys, calls defaults() to rebuild the form. defaults() reads all entries, the edited part and
 * the library listing, writes back the resolved country, label, folder and source mode, and
 * decides through a final check whether OK is enabled. The m_defaults_is_running flag, shared by
 * both methods, keeps events raised during defaults() from re-entering action(). The form is first
 * filled when DlgInit calls defaults().
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using SolriNia;
using Cpl_Net;
using LanlaVo;
using SolriNia.Dialoge;
using SolriNia.Basics;
using SolriNia.Controls;
using Cpl = Cpl_Net.Main;


namespace SolriNia.Dialoge
{
    /// <summary>
    /// ATHENA/Dialog/ObjSaveDlg
    /// </summary>
    public class ObjSaveDlg : CplForm
    {
        /// <summary>
        /// The constructor only builds the controls and reads no config; the form gets its content
        /// in DlgInit.
        /// </summary>
        public ObjSaveDlg()
            : base()
        {
            InitializeComponent();

            // This is set only after the controls exist. Code that checks the flag can then rely
            // on every control being present.
            m_isInitialized = true;
        }


        /// <summary>
        /// Runs after construction in this order: title and identifiers, the resource and help
        /// maps, the edit flags of the three text boxes, and last the first defaults() pass.
        /// </summary>
        public override void DlgInit()
        {
            // setFormText is called here and again in defaults(). The text set in defaults() is
            // the one that stays.
            setFormText("ATH_DCL_0000_039", "Baugruppe");
            m_helpTopic = "ath_obj_save";
            m_bez = "OBJ_SAVE";

            // The resource map has to be filled before upd() applies it. setRscMAP does both steps
            // in that order.
            setRscMAP();
            // The help map is only filled here; unlike setRscMAP, no upd call follows.
            setHelpMAP();

            // A single edit-property object with string type and flag 0 is handed to the name,
            // label and article boxes, so all three get the same settings.
            cplEditProp editProp = new cplEditProp();
            editProp.type = cplTextBox.type.kString;
            editProp.flag = 0;
            nameTb.setEditFlags(editProp);
            labelTb.setEditFlags(editProp);
            orderTb.setEditFlags(editProp);

            // This fills every control from the stored config once all controls and edit flags are
            // in place.
            defaults();
        }


        /// <summary>
        /// Each entry pairs a control name with a message key and a German text; all entries are
        /// added before the single upd call at the end.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

            RSC_MAP.Add(new CtrlResourceItem(this.gb1.Name, "ATH_DCL_0000_064", "Aktuelle Zeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb2.Name, "ATH_DCL_0000_104", "Speichern"));
            RSC_MAP.Add(new CtrlResourceItem(this.namedRadio.Name, "ATH_DCL_0000_059", "Benannt"));
            RSC_MAP.Add(new CtrlResourceItem(this.localRadio.Name, "ATH_DCL_0000_060", "Lokal"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb3.Name, "ATH_DCL_0000_045", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(this.nameLbl.Name, "ATH_DCL_0000_061", "Name"));
            RSC_MAP.Add(new CtrlResourceItem(this.folderBtn.Name, "ATH_DCL_0000_111\\...", "Ordner..."));
            RSC_MAP.Add(new CtrlResourceItem(this.labelLbl.Name, "ATH_DCL_0000_062", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(this.orderLbl.Name, "ATH_DCL_MAT_129", "Artikel"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb4.Name, "ATH_OBJ_134", "Quelle"));
            RSC_MAP.Add(new CtrlResourceItem(this.holdRadio.Name, "ATH_OBJ_139", "Beibehalten"));
            RSC_MAP.Add(new CtrlResourceItem(this.moveRadio.Name, "ATH_OBJ_133", "Schieben"));


            upd("RSC", this.Controls);
        }


        private void setHelpMAP()
        {
            // The three entries cover the OK, Cancel and Help buttons, each with a message key and
            // a German help text.
            HLP_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "ATH_ES_H_0017",
                                         "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "ATH_ES_H_0019",
                                         "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(this.btn_Help.Name, "ATH_ES_H_0020",
                                         "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }


        //************************************************************************************
        //**                               G_U_I
        //************************************************************************************

        private void bgrLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each handler below only forwards a fixed key to action(); the key has to match one
            // of the string tests there exactly, because a key that matches none of them passes
            // through every branch after the config reads without writing anything.
            action("bgr");
        }


        private void namedRadio_Click(object sender, EventArgs e)
        {
            action("named");
        }

        private void localRadio_Click(object sender, EventArgs e)
        {
            action("local");
        }
        

        /// <summary>
        /// The Validating handlers never set e.Cancel, so focus can always leave the box; the value
        /// is stored on the way out.
        /// </summary>
        private void nameTb_Validating(object sender, CancelEventArgs e)
        {
            action("name");
        }

        private void folderBtn_Click(object sender, EventArgs e)
        {
            action("folder");
        }

        private void countryCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If defaults() changes the selection itself, this event still fires, but action()
            // returns at once because the running flag is set.
            action("country");
        }


        private void labelEditBtn_Click(object sender, EventArgs e)
        {
            action("labelEdit");
        }

        private void labelTb_Validating(object sender, CancelEventArgs e)
        {
            action("label");
        }

        private void orderTb_Validating(object sender, CancelEventArgs e)
        {
            action("order");
        }


        private void holdRadio_Click(object sender, EventArgs e)
        {
            // The hold and move keys store SOURCE_MODE without calling defaults(), so the source
            // and target labels keep what the last pass showed; the next defaults() pass reads the
            // stored mode to set the radios.
            action("hold");
        }

        private void moveRadio_Click(object sender, EventArgs e)
        {
            action("move");
        }


        //************************************************************************************
        //**                               A_C_T_I_O_N
        //************************************************************************************

        /// <param name="key"></param>
        private void action(string key)
        {
            // defaults() sets Checked, Text and SelectedIndex on controls whose events route back
            // here. This flag stops those events from writing to the config and from calling
            // defaults() again in a loop.
            if (m_defaults_is_running) return;
            string TYPE = "";
            Cpl.cfgGet(new object[] { "*SAVE*", "TYPE" }, ref TYPE);

            string COUNTRY = "";
            Cpl.cfgGet(new object[] { "*SAVE*", "COUNTRY" }, ref COUNTRY);
            // If no country has been picked for saving, this falls back to the global _COUNTRY
            // setting.
            if (COUNTRY.Length == 0)
                Cpl.cfgGet("_COUNTRY", ref COUNTRY);

            // "???" stays as the label key when the config has no stored label.
            string LABEL = "???";
            Cpl.cfgGet(new object[] { "*SAVE*", "LABEL" }, ref LABEL);

            string[] PROD_SYS = { };
            // The stored folder list is read once here; the "local" branch tests it for emptiness
            // and the "folder" branch passes it to LspDlg.LibFolderEdit.
            Cpl.cfgGet(new object[] { "*SAVE*", "FOLDER" }, ref PROD_SYS);


            // Each branch writes to the "*SAVE*" entries; named, local, name, folder and country
            // then call defaults() so that the labels, the error text and OK reflect the change,
            // while labelEdit, label, order, hold and move store their value without a rebuild.
            if (key == "named")
            {
                // 1 selects named mode. Storing null selects local mode, and defaults() reads that
                // as 0.
                Cpl.cfgSet(new object[] { "*SAVE*", "NAMED" }, 1);

                defaults();
            }
            else if (key == "local")
            {
                Cpl.cfgSet(new object[] { "*SAVE*", "NAMED" }, null);

                // When switching to local with no folder set, a default folder is stored. This
                // keeps the "no folder" error from blocking a local save.
                if (PROD_SYS.Length == 0)
                {
                    // The folder is stored before defaults() runs, so that pass already reads it
                    // from the config instead of falling back to the part's own folder.
                    Cpl.cfgSet(new object[] { "*SAVE*", "FOLDER" }, new string[] { "NORSADEX", "ATHENA" });
                }

                defaults();
            }
            else if (key == "name")
            {
                string NAME = nameTb.Text;
                // The name is normalized by strName and written back into the box, so the user
                // sees exactly what is stored.
                NAME = Cpl.strName(NAME);
                nameTb.Text = NAME;
                Cpl.cfgSet(new object[] { "*SAVE*", "NAME" }, NAME);

                defaults();
            }
            else if (key == "folder")
            {
                string[] NAME = { };
                // The form's window handle is passed as an int together with the stored folder
                // list.
                NAME = LspDlg.LibFolderEdit(PROD_SYS, this.Handle.ToInt32());

                // An empty result from the folder dialog leaves the stored folder and the form
                // unchanged.
                if (NAME.Length > 0)
                {
                    Cpl.cfgSet(new object[] { "*SAVE*", "FOLDER" }, NAME);

                    defaults();
                }
            }
            else if (key == "country")
            {
                // The code is stored before defaults() runs; that pass reads it back as the
                // country for the label text and the country box, and an empty code falls back to
                // _COUNTRY there just as in action().
                string COUNTRY_CODE = countryCb.getCountryCode(countryCb.SelectedIndex);
                Cpl.cfgSet(new object[] { "*SAVE*", "COUNTRY" }, COUNTRY_CODE);

                defaults();

                // A country change always enables the label box again and gives it focus, even for
                // types where defaults() just disabled it.
                labelTb.Enabled = true;
                labelTb.Focus();
            }
            else if (key == "labelEdit")
            {
                string LABEL_CFG = labelEditBtn.Clicked(LABEL, COUNTRY);
                // Nothing is stored when the edit button returns an empty result.
                if (LABEL_CFG.Length > 0)
                {
                    labelTb.Text = Cpl.bezGet(LABEL, COUNTRY);
                    // The label key is stored without a defaults() pass, so the rest of the form
                    // keeps its current state.
                    Cpl.cfgSet(new object[] { "*SAVE*", "LABEL" }, LABEL_CFG);
                }
            }
            else if (key == "label")
            {
                // Validate may change LABEL through ref, so the value is stored after the call,
                // not before.
                labelTb.Validate(ref LABEL, COUNTRY);
                Cpl.cfgSet(new object[] { "*SAVE*", "LABEL" }, LABEL);
            }
            else if (key == "order")
            {
                // Leading and trailing spaces are removed from the article number, and the trimmed
                // text is put back into the box.
                string ORDER = orderTb.Text.Trim();
                orderTb.Text = ORDER;
                Cpl.cfgSet(new object[] { "*SAVE*", "ORDER" }, ORDER);
            }
            else if (key == "hold")
            {
                Cpl.cfgSet(new object[] { "*SAVE*", "SOURCE_MODE" }, "HOLD");
            }
            else if (key == "move")
            {
                Cpl.cfgSet(new object[] { "*SAVE*", "SOURCE_MODE" }, "MOVE");
            }
            
        }


        /// <summary>
        /// Rebuilds the whole form from the "*SAVE*" entries in stages: it reads the entries, opens
        /// the edited part, finds that part's current folder and name, lists the library objects of
        /// TYPE, writes back the resolved values, fills the controls and the list, and ends with
        /// the check that sets OK. Every pointer it opens is closed again before it returns, so it
        /// can run again after any change.
        /// </summary>
        private void defaults()
        {
            // This must be set before any control is touched, and it must be reset at the end of
            // the method. If an early return skips the reset, action() will ignore every user
            // input after that.
            m_defaults_is_running = true;

            string TYPE = "";
            // TYPE selects the library listing, the label branch and the temporary name; SUBTYPE
            // refines the label branch and decides whether the label, article and edit controls
            // are disabled.
            Cpl.cfgGet(new object[] { "*SAVE*", "TYPE" }, ref TYPE);

            string SUBTYPE = "";
            Cpl.cfgGet(new object[] { "*SAVE*", "SUBTYPE" }, ref SUBTYPE);

            Ename ent = new Ename();
            DtaFilePointer ent_in = new DtaFilePointer();
            // Without a stored EDIT_OBJ, ent_in stays the default-constructed pointer; it is still
            // read through DICT_EDIT_in and closed at the end.
            if (Cpl.cfgGet(new object[] { "*SAVE*", "EDIT_OBJ" }, ref ent))
                ent_in = DtaFilePointer.open(DtaType.BAUTEIL, DtaFilePointer.kReadWrite, ent);

            //BEGIN
            string OBJ_DICT = Cpl.objDict(TYPE);

            //1. APX-Tabelle
            string COUNTRY = "";
            Cpl.cfgGet(new object[] { "*SAVE*", "COUNTRY" }, ref COUNTRY);
            if (COUNTRY.Length == 0)
                Cpl.cfgGet("_COUNTRY", ref COUNTRY);


            //2. Benutzereingaben (LABEL)
            string LABEL = "";
            Cpl.cfgGet(new object[] { "*SAVE*", "LABEL" }, ref LABEL);

            //3. Benutzereingaben (NAMED)
            int NAMED = 0;
            // Only the value 1 counts as named below; any other value, including the 0 left when
            // nothing is stored, shows local mode.
            Cpl.cfgGet(new object[] { "*SAVE*", "NAMED" }, ref NAMED);

            //4. NAME
            string NAME = "";
            Cpl.cfgGet(new object[] { "*SAVE*", "NAME" }, ref NAME);

            //5. ORDER (ARTIKEL)
            string ORDER = "";
            Cpl.cfgGet(new object[] { "*SAVE*", "ORDER" }, ref ORDER);


            //Eigenschaften
            Ename DICT_OBJ = new Ename();
            // This is the same pointer as ent_in, not a second one, so it is closed only once,
            // through ent_in.
            DtaFilePointer DICT_EDIT_in = ent_in;
            // EDIT is true only when the edited part carries an OBJ reference. That marks an
            // existing library part, as opposed to a new one.
            bool EDIT = (DICT_EDIT_in.get(new object[] { "", "OBJ" }, ref DICT_OBJ));

            // The result picks where the folder comes from: in tree mode from the library object's
            // dictionary path, otherwise from its PROD and SYS fields. The listing below is
            // filtered by folder only in tree mode.
            bool IS_OBJ_TREE = cpl.libDwgIsTree();

            string[] ACTIVE_FOLDER = { };
            if(!EDIT)
            {
                // For a new part the current folder is null rather than empty, and FOLDER may
                // inherit that null; the later FOLDER checks therefore test for null as well as
                // for zero length.
                ACTIVE_FOLDER = null;
            }
            else if(IS_OBJ_TREE)
            {
                string[] pathLst = { };
                Cpl.objDictPath(DICT_OBJ, ref pathLst);
                // A path with two or fewer elements gives an empty list here. ACTIVE_FOLDER then
                // gets no elements from this branch.
                pathLst = pathLst.Length > 2 ? cpl.lst_cut(pathLst, 2) : new string[] {};

                foreach (string p in pathLst)
                {
                    // strLibName is applied to each remaining path entry, and entries it turns
                    // into an empty string are skipped, so ACTIVE_FOLDER holds only non-empty
                    // names.
                    string part = Cpl.strLibName(p);
                    if(part.Length > 0)
                        ACTIVE_FOLDER = CplArray.Append(ACTIVE_FOLDER, part);
                }
            }
            else
            {
                string PROD = "";
                string SYS = "";

                // PROD and SYS are read from the library object named by the edited part's OBJ
                // entry, not from the edited part itself; the pointer is closed right after.
                DtaFilePointer OBJ_in = DtaFilePointer.open(DtaType.BAUTEIL, DtaFilePointer.kReadWrite, DICT_OBJ);
                OBJ_in.get(new object[] { "", "PROD" }, ref PROD);
                OBJ_in.get(new object[] { "", "SYS" }, ref SYS);
                DtaFilePointer.close(ref OBJ_in);

                // The PROD/SYS pair is used only when both values are present. If either is
                // missing, ACTIVE_FOLDER stays empty.
                if (PROD.Length > 0 && SYS.Length > 0)
                    ACTIVE_FOLDER = new string[] { PROD, SYS };
            }

            string DICT_NAME = "";
            // DICT_NAME is the library name of the existing part and stays empty for a new one; it
            // is compared with NAME below to decide whether source and target are shown.
            if (EDIT)
            {
                string DATA_NAME = Cpl.objDictName(DICT_OBJ, false);
                DICT_NAME = Cpl.strLibName(DATA_NAME);
            }

            string[] FOLDER = { };
            // A folder already stored in the config takes precedence. The folder of the current
            // part is only a fallback. After the write-back below, the stored folder wins on every
            // later call.
            if (!Cpl.cfgGet(new object[] { "*SAVE*", "FOLDER" }, ref FOLDER))
                FOLDER = ACTIVE_FOLDER;

            // In tree mode the listing is limited to the chosen folder. In compatibility mode it
            // is queried with an empty folder list instead.
            Ename[] DICT_DIGFM = cpl.objDictLst(TYPE, IS_OBJ_TREE ? FOLDER : new string[] { });

            // GROUP_LST keeps the non-empty names of the listed objects for the clash test. For
            // example, if the listing holds P1 and P2 and NAME is P2, IS_NAMED becomes true and
            // the final check reports that the object already exists.
            string[] GROUP_LST = { };
            foreach (Ename DICT in DICT_DIGFM)
            {
                string GROUP = Cpl.strLibName(Cpl.objDictName(DICT, false));
                if(GROUP.Length > 0)
                    GROUP_LST = CplArray.Append(GROUP_LST, GROUP);
            }

            //DEFAULTS
            bool IS_NAMED = NAME != "" && CplArray.Contains(GROUP_LST, NAME);

            //***
            //3. Oberfläche und Eigenschaften
            if(IS_OBJ_TREE)
            {
                compatError.Visible = false;
                compatError.Text = "";
            }
            else
            {
                // The notice is shown whenever the drawing library is not a tree; it does not
                // change whether OK is enabled.
                compatError.Visible = true;
                compatError.Text = Cpl.getMsg("ATH_OBJ_140", "Kompatibilitaetsmodus");
            }

            //4. Dialog
            setFormText("ATH_ES_0002", "Speichern");
            // The resolved country, label and folder are written back. The next action() call then
            // reads the same values this pass used, including the fallbacks.
            Cpl.cfgSet(new object[] { "*SAVE*", "COUNTRY" }, COUNTRY);
            Cpl.cfgSet(new object[] { "*SAVE*", "LABEL" }, LABEL);
            // When no folder was stored and the part is new, FOLDER is null and null is written
            // back.
            Cpl.cfgSet(new object[] { "*SAVE*", "FOLDER" }, FOLDER);

            countryCb.selectCountry(COUNTRY);
            // Each type reads its label and article number from a different place in the part
            // data. Values the user typed are not used for these types.
            if ("PIPE" == TYPE)
            {
                // ORDER is reset first, so a missing entry in the part shows an empty article
                // instead of the stored one.
                ORDER = "";
                DICT_EDIT_in.get(new object[] { 0, "GEN", "ORDER" }, ref ORDER);
                
                labelTb.Text = cpl.lobj_label0(ent_in);
                orderTb.Text = ORDER;
            }
            else if ("SCORD" == TYPE && "PIECE" == SUBTYPE)
            {
                LABEL = Cpl.objLabel(DICT_EDIT_in.get(new object[] { "BT", 0, "BT" }), COUNTRY);
                ORDER = "";
                DICT_EDIT_in.get(new object[] { "BT", 0, "BT", "ORDER" }, ref ORDER);

                // LABEL and ORDER change only locally in these branches; the config already holds
                // the label written above, and ORDER is not written back in this method.
                labelTb.Text = LABEL;
                orderTb.Text = ORDER;
            }
            else if ("HALF" == TYPE)
            {
                LABEL = Cpl.objLabel(DICT_EDIT_in.get(new object[] { "GEN" }), COUNTRY);
                ORDER = "";
                DICT_EDIT_in.get(new object[] { "", "ORDER" }, ref ORDER);

                labelTb.Text = LABEL;
                orderTb.Text = ORDER;
            }
            else if ("WORK" == TYPE && "DRILL" == SUBTYPE)
            {
                // This branch reads the same fields as the HALF branch: the label from the part's
                // GEN data and the article from its top-level ORDER entry.
                LABEL = Cpl.objLabel(DICT_EDIT_in.get(new object[] { "GEN" }), COUNTRY);
                ORDER = "";
                DICT_EDIT_in.get(new object[] { "", "ORDER" }, ref ORDER);

                labelTb.Text = LABEL;
                orderTb.Text = ORDER;
            }
            else
            {
                // For all other types the label box shows the label for the selected country,
                // taken from the stored label.
                labelTb.Text = Cpl.bezGet(LABEL, COUNTRY);
                orderTb.Text = ORDER;
            }

            //5. Lage ACTIVE_FOLDER
            dwgPathLbl.Text = IS_OBJ_TREE && FOLDER != null && FOLDER.Length > 0 ? Cpl.libFolderPath(FOLDER) : "";

            //6. Speichern

            //Verschieben: der Name ist bekannt -> ein Objekt ist aktiv
            string SOURCE_MODE = "";
            bool IS_LIB = false;
            if(!Ename.isNullOrEmpty(DICT_OBJ))
            {
                DtaType LIB_OBJ = DtaType.DICT;
                int READ = DtaFilePointer.kRead;
                // The XREF and REF dictionaries are each opened read-only, the list stored under
                // DICT_OBJ is read out when the root item is not null, and the pointer is closed
                // again.
                DtaFilePointer XREF_in = DtaFilePointer.open(LIB_OBJ, READ, new object[] { "CPL_LOBJ", "XREF" }, null);

                DataItem X1 = XREF_in.get(null);
                Ename[] XREF1 = { };
                if(X1 != null) X1.get(DICT_OBJ, ref XREF1);
                int N1 = XREF1.Length;

                DtaFilePointer.close(ref XREF_in);

                
                DtaFilePointer REF_in = DtaFilePointer.open(LIB_OBJ, READ, new object[] { "CPL_LOBJ", "REF" }, null);

                DataItem X2 = REF_in.get(null);
                Ename[] XREF2 = { };
                if(X2 != null) X2.get(DICT_OBJ, ref XREF2);
                int N2 = XREF2.Length;
                
                DtaFilePointer.close(ref REF_in);


                IS_LIB = true;
                // HOLD is the default source mode whenever the user has not picked one yet.
                SOURCE_MODE = "HOLD";
                Cpl.cfgGet(new object[] { "*SAVE*", "SOURCE_MODE" }, ref SOURCE_MODE);
                SOURCE_MODE = IS_LIB ? SOURCE_MODE : "NEW";
            }
            // This also runs when there is no existing part. SOURCE_MODE is then stored as an
            // empty string.
            Cpl.cfgSet(new object[] { "*SAVE*", "SOURCE_MODE" }, SOURCE_MODE);
            
            // Source and target are shown only for an existing part whose name or folder differs
            // from where it is stored. Otherwise the hold/move choice has no effect and both
            // radios are disabled.
            if (!Ename.isNullOrEmpty(DICT_OBJ) && (DICT_NAME != NAME || !CplArray.Equals(ACTIVE_FOLDER, FOLDER)))
            {
                sourceTxtLbl.Text = Cpl.getMsg("ATH_OBJ_134", "Quelle");
                // Both paths are a folder with a name appended. With ACTIVE_FOLDER {A, B},
                // DICT_NAME P1, FOLDER {A, B} and NAME P2, the source comes from {A, B, P1} and
                // the target from {A, B, P2}, and the group is shown because the names differ.
                sourceLbl.Text = Cpl.libFolderPath(CplArray.Append(ACTIVE_FOLDER, DICT_NAME));
                targetTxtLbl.Text = Cpl.getMsg("ATH_CS_OBJ_001", "Ziel");
                targetLbl.Text = Cpl.libFolderPath(CplArray.Append(FOLDER, NAME));

                // Any stored mode other than HOLD, including MOVE, checks the move radio.
                if ("HOLD" == SOURCE_MODE)
                {
                    holdRadio.Checked = true;
                    moveRadio.Checked = false;
                }
                else
                {
                    holdRadio.Checked = false;
                    moveRadio.Checked = true;
                }
                moveRadio.Enabled = IS_LIB;
                holdRadio.Enabled = true;
            }
            else
            {
                sourceTxtLbl.Text = "";
                sourceLbl.Text = "";
                targetTxtLbl.Text = "";
                targetLbl.Text = "";
                moveRadio.Enabled = false;
                holdRadio.Enabled = false;
            }

            //6. Format
            prodsysLbl.Text = FOLDER != null && FOLDER.Length > 0 ? Cpl.libFolderPath(FOLDER) : "";
            // The folder button is enabled on every pass, in both named and local mode.
            folderBtn.Enabled = true;

            if (NAMED == 1)
            {
                namedRadio.Checked = true;
                nameTb.Enabled = true;
                nameTb.Text = NAME;
                // This value is provisional. The conflict checks further down run after it and
                // always set btn_OK.Enabled last.
                btn_OK.Enabled = (IS_NAMED || nameTb.Text.Trim() == "") ? false : true;
            }
            else
            {
                localRadio.Checked = true;
                nameTb.Enabled = false;
                // A local part gets a generated temporary name. The box is disabled so that this
                // name cannot be edited.
                nameTb.Text = cpl.libTmpName(TYPE, FOLDER, "");
                btn_OK.Enabled = true;
            }


            //9. Eigenschaften zum Teil deaktivieren
            if (TYPE == "PIPE" || "DRILL" == SUBTYPE || CplArray.Contains(Cpl.objHalfTypes(), SUBTYPE) || CplArray.Contains(Cpl.objPieceTypes(), SUBTYPE))
            {
                // Nothing in this method turns these controls on again; only the country branch of
                // action() enables the label box again.
                labelTb.Enabled = orderTb.Enabled = labelEditBtn.Enabled = false;
            }

            //10. Bibliotheken sortieren
            bgrLb.Items.Clear();
            foreach (Ename DICT in DICT_DIGFM)
            {
                string DATA_NAME = Cpl.objDictName(DICT, false);
                string GROUP = Cpl.strLibName(DATA_NAME);

                //Liste
                DtaFilePointer OBJ_in = DtaFilePointer.open(DtaType.BAUTEIL, DtaFilePointer.kReadWrite, DICT);
                // LABEL is reused here as the row label; the stored label was already written to
                // the config earlier, so this overwrite does not reach the config.
                LABEL = cpl.lobj_label0(OBJ_in);
                DtaFilePointer.close(ref OBJ_in);

                DtaType XREF_DTA = DtaType.DICT;
                int READ = DtaFilePointer.kRead;
                // The XREF dictionary is opened and closed once per row to count the entries
                // stored under that row's object.
                DtaFilePointer XREF_in1 = DtaFilePointer.open(XREF_DTA, READ, new object[] { "CPL_LOBJ", "XREF" }, null);
                DataItem XT_in = XREF_in1.get(null);
                Ename[] XT_in_LST = { };
                if(XT_in != null) XT_in.get(DICT, ref XT_in_LST);
                // For an object P1 labelled Rohr with two XREF entries the row reads ".P1 \tRohr";
                // with none it reads "P1 \tRohr".
                int XT_in_LST_No = XT_in_LST.Length;
                DtaFilePointer.close(ref XREF_in1);

                // A leading dot marks entries that have XREF entries. The name is taken from
                // GROUP, so the marker is never part of the name itself.
                string CHAR = (XT_in_LST_No != 0) ? "." : "";

                // Each list row is built as the name, a tab, then the label.
                bgrLb.Items.Add(CHAR + GROUP + " \t" + LABEL);
            }

            //7. Name -> focus setzen
            if (IS_NAMED && NAME.Length > 0)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, which reaches action("bgr")
                // while the running flag is still set, so action() returns at once.
                int KEY = CplArray.IndexOf(GROUP_LST, NAME);
                if (KEY != -1 && KEY < GROUP_LST.Length)
                    bgrLb.SelectedIndex = KEY;
            }

            //8. Namenskonflikt
            if (IS_NAMED)
            {
                // The checks run in a fixed order and only the first match is shown: a name clash
                // wins over a missing folder, which wins over a missing name. In named mode with
                // an empty NAME and no folder, IS_NAMED is false because NAME is empty, so the
                // folder message appears.
                error.Visible = true;
                error.Text = Cpl.getMsg("ATH_OBJ_136", "Objekt bereits vorhanden");
                btn_OK.Enabled = false;
            }
            else if(FOLDER == null || FOLDER.Length == 0)
            {
                error.Visible = true;
                error.Text = Cpl.getMsg("ATH_OBJ_138", "Kein Ordner eingerichtet");
                btn_OK.Enabled = false;
            }
            else if (NAMED == 1 && "" == NAME)
            {
                error.Visible = true;
                error.Text = Cpl.getMsg("ATH_OBJ_137", "Kein Name zugeordnet");
                btn_OK.Enabled = false;
            }
            else
            {
                // OK is enabled only when no check fails, which overrides the provisional value
                // set with the named or local choice.
                error.Visible = false;
                error.Text = "";
                btn_OK.Enabled = true;
            }

            // This closes the pointer opened from EDIT_OBJ. DICT_EDIT_in refers to the same
            // pointer, so nothing reads through it after this line.
            DtaFilePointer.close(ref ent_in);
            // Resetting the flag here lets user events reach action() again.
            m_defaults_is_running = false;
        }


      #region Visual Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The InitializeComponent of this class never assigns components, so only the base
            // class does the remaining disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjSaveDlg));
            this.bgrLb = new System.Windows.Forms.ListBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.localRadio = new System.Windows.Forms.RadioButton();
            this.namedRadio = new System.Windows.Forms.RadioButton();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.dwgPathLbl = new System.Windows.Forms.Label();
            this.compatError = new SolriNia.Controls.CplErrorMsg();
            this.nameTb = new SolriNia.Controls.cplTextBox();
            this.orderTb = new SolriNia.Controls.cplTextBox();
            this.orderLbl = new System.Windows.Forms.Label();
            this.labelTb = new SolriNia.Controls.CplLabelTextBox();
            this.labelEditBtn = new SolriNia.Controls.CplLabelEditButton();
            this.folderBtn = new System.Windows.Forms.Button();
            this.countryCb = new SolriNia.Controls.CplCountryComboBox();
            this.prodsysLbl = new System.Windows.Forms.Label();
            this.labelLbl = new System.Windows.Forms.Label();
            this.error = new SolriNia.Controls.CplErrorMsg();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.nameLbl = new System.Windows.Forms.Label();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.targetLbl = new System.Windows.Forms.Label();
            this.targetTxtLbl = new System.Windows.Forms.Label();
            this.sourceLbl = new System.Windows.Forms.Label();
            this.sourceTxtLbl = new System.Windows.Forms.Label();
            this.moveRadio = new System.Windows.Forms.RadioButton();
            this.holdRadio = new System.Windows.Forms.RadioButton();
            this.panel4.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gb4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(389, 414);
            this.panel4.TabIndex = 0;
            // 
            // bgrLb
            // 
            this.bgrLb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bgrLb.FormattingEnabled = true;
            this.bgrLb.HorizontalScrollbar = true;
            this.bgrLb.Location = new System.Drawing.Point(15, 51);
            this.bgrLb.Name = "bgrLb";
            this.bgrLb.Size = new System.Drawing.Size(243, 290);
            this.bgrLb.TabIndex = 2;
            this.bgrLb.SelectedIndexChanged += new System.EventHandler(this.bgrLb_SelectedIndexChanged);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.localRadio);
            this.gb2.Controls.Add(this.namedRadio);
            this.gb2.Location = new System.Drawing.Point(290, 44);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(326, 48);
            this.gb2.TabIndex = 3;
            this.gb2.TabStop = false;
            this.gb2.Text = "Speichern";
            // 
            // localRadio
            // 
            this.localRadio.AutoSize = true;
            this.localRadio.Location = new System.Drawing.Point(145, 19);
            this.localRadio.Name = "localRadio";
            this.localRadio.Size = new System.Drawing.Size(51, 17);
            this.localRadio.TabIndex = 1;
            this.localRadio.TabStop = true;
            this.localRadio.Text = "Lokal";
            this.localRadio.UseVisualStyleBackColor = true;
            this.localRadio.Click += new System.EventHandler(this.localRadio_Click);
            // 
            // namedRadio
            // 
            this.namedRadio.AutoSize = true;
            this.namedRadio.Location = new System.Drawing.Point(13, 19);
            this.namedRadio.Name = "namedRadio";
            this.namedRadio.Size = new System.Drawing.Size(65, 17);
            this.namedRadio.TabIndex = 0;
            this.namedRadio.TabStop = true;
            this.namedRadio.Text = "Benannt";
            this.namedRadio.UseVisualStyleBackColor = true;
            this.namedRadio.Click += new System.EventHandler(this.namedRadio_Click);
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.dwgPathLbl);
            this.gb1.Controls.Add(this.bgrLb);
            this.gb1.Location = new System.Drawing.Point(12, 44);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(272, 363);
            this.gb1.TabIndex = 6;
            this.gb1.TabStop = false;
            this.gb1.Text = "Aktuelle Zeichnung";
            // 
            // dwgPathLbl
            // 
            this.dwgPathLbl.AutoSize = true;
            this.dwgPathLbl.Location = new System.Drawing.Point(12, 25);
            this.dwgPathLbl.Name = "dwgPathLbl";
            this.dwgPathLbl.Size = new System.Drawing.Size(49, 13);
            this.dwgPathLbl.TabIndex = 3;
            this.dwgPathLbl.Text = "dwgPath";
            // 
            // compatError
            // 
            this.compatError.AutoSize = true;
            this.compatError.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.compatError.Location = new System.Drawing.Point(12, 12);
            this.compatError.Name = "compatError";
            this.compatError.Size = new System.Drawing.Size(32, 26);
            this.compatError.TabIndex = 9;
            // 
            // nameTb
            // 
            this.nameTb.Location = new System.Drawing.Point(131, 25);
            this.nameTb.Name = "nameTb";
            this.nameTb.Size = new System.Drawing.Size(184, 20);
            this.nameTb.TabIndex = 0;
            this.nameTb.Validating += new System.ComponentModel.CancelEventHandler(this.nameTb_Validating);
            // 
            // orderTb
            // 
            this.orderTb.Location = new System.Drawing.Point(131, 135);
            this.orderTb.Name = "orderTb";
            this.orderTb.Size = new System.Drawing.Size(184, 20);
            this.orderTb.TabIndex = 5;
            this.orderTb.Validating += new System.ComponentModel.CancelEventHandler(this.orderTb_Validating);
            // 
            // orderLbl
            // 
            this.orderLbl.AutoSize = true;
            this.orderLbl.Location = new System.Drawing.Point(10, 138);
            this.orderLbl.Name = "orderLbl";
            this.orderLbl.Size = new System.Drawing.Size(36, 13);
            this.orderLbl.TabIndex = 4;
            this.orderLbl.Tag = "";
            this.orderLbl.Text = "Artikel";
            // 
            // labelTb
            // 
            this.labelTb.Location = new System.Drawing.Point(131, 109);
            this.labelTb.Name = "labelTb";
            this.labelTb.Size = new System.Drawing.Size(184, 20);
            this.labelTb.TabIndex = 3;
            this.labelTb.Validating += new System.ComponentModel.CancelEventHandler(this.labelTb_Validating);
            // 
            // labelEditBtn
            // 
            this.labelEditBtn.Location = new System.Drawing.Point(279, 79);
            this.labelEditBtn.Name = "labelEditBtn";
            this.labelEditBtn.Size = new System.Drawing.Size(36, 23);
            this.labelEditBtn.TabIndex = 2;
            this.labelEditBtn.Tag = "";
            this.labelEditBtn.Text = "...";
            this.labelEditBtn.UseVisualStyleBackColor = true;
            this.labelEditBtn.Click += new System.EventHandler(this.labelEditBtn_Click);
            // 
            // folderBtn
            // 
            this.folderBtn.Location = new System.Drawing.Point(13, 51);
            this.folderBtn.Name = "folderBtn";
            this.folderBtn.Size = new System.Drawing.Size(105, 23);
            this.folderBtn.TabIndex = 6;
            this.folderBtn.Tag = "";
            this.folderBtn.Text = "Ordner...";
            this.folderBtn.UseVisualStyleBackColor = true;
            this.folderBtn.Click += new System.EventHandler(this.folderBtn_Click);
            // 
            // countryCb
            // 
            this.countryCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countryCb.FormattingEnabled = true;
            this.countryCb.Location = new System.Drawing.Point(131, 80);
            this.countryCb.Name = "countryCb";
            this.countryCb.Size = new System.Drawing.Size(142, 21);
            this.countryCb.TabIndex = 1;
            this.countryCb.Tag = "";
            this.countryCb.SelectedIndexChanged += new System.EventHandler(this.countryCb_SelectedIndexChanged);
            // 
            // prodsysLbl
            // 
            this.prodsysLbl.AutoSize = true;
            this.prodsysLbl.Location = new System.Drawing.Point(128, 56);
            this.prodsysLbl.Name = "prodsysLbl";
            this.prodsysLbl.Size = new System.Drawing.Size(43, 13);
            this.prodsysLbl.TabIndex = 7;
            this.prodsysLbl.Text = "prodsys";
            // 
            // labelLbl
            // 
            this.labelLbl.AutoSize = true;
            this.labelLbl.Location = new System.Drawing.Point(10, 84);
            this.labelLbl.Name = "labelLbl";
            this.labelLbl.Size = new System.Drawing.Size(69, 13);
            this.labelLbl.TabIndex = 0;
            this.labelLbl.Tag = "";
            this.labelLbl.Text = "Bezeichnung";
            // 
            // error
            // 
            this.error.AutoSize = true;
            this.error.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.error.Location = new System.Drawing.Point(290, 382);
            this.error.Name = "error";
            this.error.Size = new System.Drawing.Size(32, 26);
            this.error.TabIndex = 8;
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.nameLbl);
            this.gb3.Controls.Add(this.nameTb);
            this.gb3.Controls.Add(this.labelLbl);
            this.gb3.Controls.Add(this.prodsysLbl);
            this.gb3.Controls.Add(this.countryCb);
            this.gb3.Controls.Add(this.folderBtn);
            this.gb3.Controls.Add(this.labelEditBtn);
            this.gb3.Controls.Add(this.labelTb);
            this.gb3.Controls.Add(this.orderLbl);
            this.gb3.Controls.Add(this.orderTb);
            this.gb3.Location = new System.Drawing.Point(290, 98);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(326, 168);
            this.gb3.TabIndex = 5;
            this.gb3.TabStop = false;
            this.gb3.Text = "Eigenschaften";
            // 
            // nameLbl
            // 
            this.nameLbl.AutoSize = true;
            this.nameLbl.Location = new System.Drawing.Point(10, 28);
            this.nameLbl.Name = "nameLbl";
            this.nameLbl.Size = new System.Drawing.Size(35, 13);
            this.nameLbl.TabIndex = 9;
            this.nameLbl.Tag = "";
            this.nameLbl.Text = "Name";
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.targetLbl);
            this.gb4.Controls.Add(this.targetTxtLbl);
            this.gb4.Controls.Add(this.sourceLbl);
            this.gb4.Controls.Add(this.sourceTxtLbl);
            this.gb4.Controls.Add(this.moveRadio);
            this.gb4.Controls.Add(this.holdRadio);
            this.gb4.Location = new System.Drawing.Point(290, 272);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(326, 104);
            this.gb4.TabIndex = 10;
            this.gb4.TabStop = false;
            this.gb4.Text = "Quelle";
            // 
            // targetLbl
            // 
            this.targetLbl.AutoSize = true;
            this.targetLbl.Location = new System.Drawing.Point(82, 49);
            this.targetLbl.Name = "targetLbl";
            this.targetLbl.Size = new System.Drawing.Size(24, 13);
            this.targetLbl.TabIndex = 5;
            this.targetLbl.Text = "Ziel";
            // 
            // targetTxtLbl
            // 
            this.targetTxtLbl.AutoSize = true;
            this.targetTxtLbl.Location = new System.Drawing.Point(11, 49);
            this.targetTxtLbl.Name = "targetTxtLbl";
            this.targetTxtLbl.Size = new System.Drawing.Size(24, 13);
            this.targetTxtLbl.TabIndex = 4;
            this.targetTxtLbl.Text = "Ziel";
            // 
            // sourceLbl
            // 
            this.sourceLbl.AutoSize = true;
            this.sourceLbl.Location = new System.Drawing.Point(81, 25);
            this.sourceLbl.Name = "sourceLbl";
            this.sourceLbl.Size = new System.Drawing.Size(37, 13);
            this.sourceLbl.TabIndex = 3;
            this.sourceLbl.Text = "Quelle";
            // 
            // sourceTxtLbl
            // 
            this.sourceTxtLbl.AutoSize = true;
            this.sourceTxtLbl.Location = new System.Drawing.Point(10, 25);
            this.sourceTxtLbl.Name = "sourceTxtLbl";
            this.sourceTxtLbl.Size = new System.Drawing.Size(37, 13);
            this.sourceTxtLbl.TabIndex = 2;
            this.sourceTxtLbl.Text = "Quelle";
            // 
            // moveRadio
            // 
            this.moveRadio.AutoSize = true;
            this.moveRadio.Location = new System.Drawing.Point(216, 75);
            this.moveRadio.Name = "moveRadio";
            this.moveRadio.Size = new System.Drawing.Size(70, 17);
            this.moveRadio.TabIndex = 1;
            this.moveRadio.TabStop = true;
            this.moveRadio.Text = "Schieben";
            this.moveRadio.UseVisualStyleBackColor = true;
            this.moveRadio.Click += new System.EventHandler(this.moveRadio_Click);
            // 
            // holdRadio
            // 
            this.holdRadio.AutoSize = true;
            this.holdRadio.Location = new System.Drawing.Point(84, 75);
            this.holdRadio.Name = "holdRadio";
            this.holdRadio.Size = new System.Drawing.Size(81, 17);
            this.holdRadio.TabIndex = 0;
            this.holdRadio.TabStop = true;
            this.holdRadio.Text = "Beibehalten";
            this.holdRadio.UseVisualStyleBackColor = true;
            this.holdRadio.Click += new System.EventHandler(this.holdRadio_Click);
            // 
            // ObjSaveDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(626, 446);
            this.Controls.Add(this.gb4);
            this.Controls.Add(this.compatError);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.error);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(613, 344);
            this.Name = "AthObjSaveDlg";
            this.Text = "Speichern";
            this.Controls.SetChildIndex(this.gb3, 0);
            this.Controls.SetChildIndex(this.gb2, 0);
            this.Controls.SetChildIndex(this.error, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.compatError, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb4, 0);
            this.panel4.ResumeLayout(false);
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Holds one row per library object of TYPE; the rows are cleared and rebuilt on every
        /// defaults() pass.
        /// </summary>
        private System.Windows.Forms.ListBox bgrLb;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.RadioButton localRadio;
        private System.Windows.Forms.RadioButton namedRadio;
        private System.Windows.Forms.GroupBox gb1;
        /// <summary>
        /// Shows the compatibility notice when the drawing library is not a tree.
        /// </summary>
        private SolriNia.Controls.CplErrorMsg compatError;
        /// <summary>
        /// Shows the chosen folder path, in tree mode only.
        /// </summary>
        private System.Windows.Forms.Label dwgPathLbl;
        /// <summary>
        /// Editable only in named mode; in local mode it shows a generated name.
        /// </summary>
        private SolriNia.Controls.cplTextBox nameTb;
        private SolriNia.Controls.cplTextBox orderTb;
        private System.Windows.Forms.Label orderLbl;
        /// <summary>
        /// Its Validate call may rewrite the label key passed by ref before that key is stored.
        /// </summary>
        private SolriNia.Controls.CplLabelTextBox labelTb;
        /// <summary>
        /// Its Clicked result is checked for length before action() stores the label key.
        /// </summary>
        private SolriNia.Controls.CplLabelEditButton labelEditBtn;
        private System.Windows.Forms.Button folderBtn;
        /// <summary>
        /// Its selected index is turned into a country code by getCountryCode.
        /// </summary>
        private SolriNia.Controls.CplCountryComboBox countryCb;
        /// <summary>
        /// Shows the stored folder path in both modes, and is empty when no folder is set.
        /// </summary>
        private System.Windows.Forms.Label prodsysLbl;
        private System.Windows.Forms.Label labelLbl;
        /// <summary>
        /// Shows the one message chosen by the final check in defaults() and is hidden when no
        /// check fails.
        /// </summary>
        private SolriNia.Controls.CplErrorMsg error;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.Label nameLbl;
        private System.Windows.Forms.GroupBox gb4;
        /// <summary>
        /// The four source and target labels are filled only when an existing part's name or folder
        /// differs from the target; otherwise they are emptied.
        /// </summary>
        private System.Windows.Forms.Label targetLbl;
        private System.Windows.Forms.Label targetTxtLbl;
        private System.Windows.Forms.Label sourceLbl;
        private System.Windows.Forms.Label sourceTxtLbl;
        /// <summary>
        /// Its Enabled state follows IS_LIB, while holdRadio is enabled whenever the source group
        /// is filled.
        /// </summary>
        private System.Windows.Forms.RadioButton moveRadio;
        private System.Windows.Forms.RadioButton holdRadio;
        /// <summary>
        /// This class never assigns it, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
      #endregion
        
    }

}
