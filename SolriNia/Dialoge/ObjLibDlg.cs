/////////////////////////////////////////////////////////////////
//	SolriNia/Dialoge/ObjLibDlg.cs
///////////////////////////////////////////////////////////////////
//	Description:
//	This is the CSharp source code for the ObjLibDlg class.
///////////////////////////////////////////////////////////////////

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using CplArr = CplArray;

using SolriNia.Controls;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// A Windows Forms dialog that shows object trees for the current drawing and for an opened
    /// library file, with a preview control between them. The dialog's state lives in config
    /// entries under "*OBJ_LIB*", keyed by the library type: DWG_OBJ, LBR_NAM, CUR_SRC, LBR, FILTER
    /// and VIEW. Node clicks and most toolbar or menu actions write to these entries or act on
    /// them, and many then call defaults(). defaults() reads the entries back, resolves which tree
    /// is the current source, writes the resolved values again, and sets the enabled flags, labels
    /// and preview. DlgInit must give both trees their LibType before the first defaults() pass,
    /// because nearly every config key includes that type. While defaults() is assigning control
    /// values, the m_defaults_is_running flag makes the guarded handlers return at once.
    /// </summary>
    public class ObjLibDlg : Basics.CplForm
    {
        private GroupBox libGb;
        /// <summary>
        /// The library tree. It shares contextMenu with dwgLstTv, so each menu handler decides
        /// which tree to act on from the CUR_SRC config value rather than from the tree that was
        /// clicked.
        /// </summary>
        private AthObjectsTreeControl lbrLstTv;
        private ToolStrip toolStrip1;
        private ToolStripButton lbrOpenBtn;
        private ToolStripButton lbrCloseBtn;
        private ToolStripButton lbrSaveBtn;
        private ToolStripButton lbrSaveAsBtn;
        private ToolStripButton lbrAddBtn;
        private ToolStripButton importBtn;
        private GroupBox drawingGb;
        private ToolStrip toolStrip2;
        private ToolStripButton exportBtn;
        /// <summary>
        /// The drawing tree. Its LibType is the key for most config reads in this class, including
        /// reads of library-side entries such as LBR_NAM and CUR_SRC.
        /// </summary>
        private AthObjectsTreeControl dwgLstTv;
        private ToolStripButton drawingBtLstInfoBtn;
        private ToolStripButton libBtLstInfoBtn;
        private ToolStripButton purgeBtn;
        private Label subtypeLbl;
        /// <summary>
        /// Mirrors the FILTER config entry. defaults() assigns Checked, which raises CheckedChanged
        /// while the guard flag is set.
        /// </summary>
        private CheckBox filterChk;
        /// <summary>
        /// One context menu attached to both trees. Which items are visible and enabled depends on
        /// the current source that defaults() resolves.
        /// </summary>
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem addLibMenu;
        private ToolStripMenuItem removeMenu;
        private ToolStripMenuItem renameMenu;
        private ToolStripMenuItem infoMenu;
        private ToolStripMenuItem toprefMenu;
        private ToolStripMenuItem testMenu;
        /// <summary>
        /// Shows the library tree's own file name, or a "none" message when the tree has no file.
        /// Only defaults() sets it.
        /// </summary>
        private CplScrollLabel curLabel;
        /// <summary>
        /// The preview area. image() is given either the drawing entity or the library file name,
        /// depending on the current source.
        /// </summary>
        private LobjViewControl lobjViewControl1;

        /// <summary>
        /// The designer container for non-control components such as contextMenu. Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls and marks the form as initialized. No config is read here; DlgInit
        /// does that.
        /// </summary>
        public ObjLibDlg()
        {
            InitializeComponent();

            m_isInitialized = true;
        }

        /// <summary>
        /// Sets the caption and help keys and applies localized texts. It then reads TYPE and
        /// SUBTYPE from config and gives them to both trees before the first defaults() pass. If
        /// cfgGet does not set TYPE, libType stays "" and every later config key uses an empty type
        /// segment.
        /// </summary>
        override public void DlgInit()
        {
            
            setFormText("ath_dcl_0000_063", "Baugruppenbibliothek");
            m_helpTopic = "ATH_OBJ_LIB";
            m_bez = "OBJ_LIB";

            setRscMAP();
            setTooltipMAP();
            setHelpMAP();

            string libType = "";
            // TYPE selects the object family, for example "BAR" or "BGR" as tested elsewhere in
            // this class. Every per-type config path depends on it.
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", "TYPE" }, ref libType);
            string libSubType = "";
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", "SUBTYPE" }, ref libSubType);
            bool isFiltered = false;
            // FILTER may be stored as a bool or as a string. If the bool read fails but any string
            // value is present, the string counts as "filtered on".
            if (!Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", libType, "FILTER" }, ref isFiltered))
            {
                string val = "";
                if (Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", libType, "FILTER" }, ref val))
                    isFiltered = true;
            }

            // Only the drawing tree gets the filter flag. The library tree keeps the Filter value
            // false that the designer assigned.
            dwgLstTv.TreeType = AthTreeTypeEnum.Drawing;
            dwgLstTv.LibType = libType;
            dwgLstTv.LibSubType = libSubType;
            dwgLstTv.Filter = isFiltered;
            // lbrLstTv changes here from the designer's Drawing tree type to ObjectLibrary. Both
            // trees receive identical LibType and LibSubType, which the mixed use of
            // dwgLstTv.LibType and lbrLstTv.LibType in config keys relies on.
            lbrLstTv.TreeType = AthTreeTypeEnum.ObjectLibrary;
            lbrLstTv.LibType = libType;
            lbrLstTv.LibSubType = libSubType;

            // Runs last, so the first refresh sees both trees fully configured.
            defaults();
            

        }

        /// <summary>
        /// Registers pairs of control name, message key and default text. upd("RSC") then applies
        /// them to the form's controls.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(this.drawingGb.Name, "ath_dcl_0000_064", "Aktuelle Zeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(this.filterChk.Name, "ATH_DCL_0000_158", "Filter"));
            RSC_MAP.Add(new CtrlResourceItem(this.libGb.Name, "ath_dcl_0000_074", "Aktuelle Bibliothek"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

            // Must run after the RSC_MAP entries are added, because upd applies only what the map
            // holds at that moment.
            this.upd("RSC", this.Controls);
        }

        /// <summary>
        /// Tooltips are assigned directly from getMsg rather than through a map. upd("TT") then
        /// runs over the controls.
        /// </summary>
        private void setTooltipMAP()
        {
            exportBtn.ToolTipText = Cpl_Net.Main.getMsg("", "Export");
            drawingBtLstInfoBtn.ToolTipText = Cpl_Net.Main.getMsg("ATH_DCL_MAT_072", "Info...") + "...";
            purgeBtn.ToolTipText = Cpl_Net.Main.getMsg("ath_dcl_0000_065", "Bereinigen");
            lbrOpenBtn.ToolTipText = Cpl_Net.Main.getMsg("ath_dcl_0000_078", "Öffnen...");
            lbrCloseBtn.ToolTipText = Cpl_Net.Main.getMsg("ath_dcl_init_115", "Schließen");
            lbrSaveBtn.ToolTipText = Cpl_Net.Main.getMsg("ath_dcl_0000_080", "Speichern");
            lbrSaveAsBtn.ToolTipText = Cpl_Net.Main.getMsg("ath_dcl_0000_081", "Speichern unter ...");
            lbrAddBtn.ToolTipText = Cpl_Net.Main.getMsg("ath_dcl_0000_079", "Hinzufügen...");
            importBtn.ToolTipText = Cpl_Net.Main.getMsg("", "Import");
            libBtLstInfoBtn.ToolTipText = Cpl_Net.Main.getMsg("ATH_DCL_MAT_072\\...", "Info...");

            upd("TT", this.Controls);
        }

        /// <summary>
        /// Registers help texts only for the OK, Cancel and Help buttons. Unlike the other two
        /// setup methods, this one calls no upd afterwards.
        /// </summary>
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        /// <summary>
        /// Reassigns every menu text from getMsg each time the menu opens. Visibility of Add is
        /// then chosen from the stored source.
        /// </summary>
        private void libContextMenu_Opening(object sender, CancelEventArgs e)
        {
            addLibMenu.Text = Cpl_Net.Main.getMsg("ath_dcl_0000_079", "Hinzufügen");
            removeMenu.Text = Cpl_Net.Main.getMsg("ath_dcl_0000_072", "Entfernen");
            renameMenu.Text = Cpl_Net.Main.getMsg("ath_dcl_0000_073", "Umbenennen");
            infoMenu.Text = Cpl_Net.Main.getMsg("ATH_DCL_MAT_072", "Info...") + "...";
            toprefMenu.Text = Cpl_Net.Main.getMsg("", "Ref...");
            testMenu.Text = Cpl_Net.Main.getMsg("ATH_DCL_BGR_094", "Test");

            string curSrc = "";
            // CUR_SRC is read under the drawing tree's LibType; both trees are set to the same
            // LibType in DlgInit, so either key works.
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, ref curSrc);

            // Add is offered in the context menu only while the library tree is the current
            // source. Both trees share this one menu.
            addLibMenu.Visible = curSrc == "LBR";

        }

        /// <summary>
        /// Removes the selected object or folder through AthObjectHandler, with the tree chosen by
        /// CUR_SRC. The handler is built with the drawing tree's LibType for both sources. Neither
        /// tree is rebuilt and defaults() is not called here.
        /// </summary>
        private void removeMenu_Click(object sender, EventArgs e)
        {
            string curSrc = "";
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, ref curSrc);

            // A CUR_SRC value other than "DWG" or "LBR" skips both branches, so the handler is
            // created but not used.
            Logic.AthObjectHandler hdl = new Logic.AthObjectHandler(dwgLstTv.LibType);

            if ("DWG" == curSrc)
            {
                // The argument is true when the selected node has children, meaning a folder
                // rather than a single object. This throws if no node is selected.
                hdl.Remove(dwgLstTv.SelectedNode.FirstNode != null);
            }
            else if ("LBR" == curSrc)
            {
                // The same folder test as in the drawing branch, applied to the library tree's
                // selection.
                hdl.Remove(lbrLstTv.SelectedNode.FirstNode != null);
            }

        }

        /// <summary>
        /// Puts the selected drawing node into label editing. The original name and the display
        /// suffix are kept on the tree control in _tempNodeTxt1 and _tempNodeTxt2. The LBR branch
        /// has no body.
        /// </summary>
        private void renameMenu_Click(object sender, EventArgs e)
        {
            string curSrc = "";
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, ref curSrc);

            if (curSrc == "DWG")
            {
                AthObjectsTreeControl tv = dwgLstTv;
                // Example: for a node named "A1" that is shown as "A1 (3)", _tempNodeTxt1 becomes
                // "A1" and _tempNodeTxt2 becomes " (3)". While the node is being edited it shows
                // "A1".
                tv._tempNodeTxt1 = tv.SelectedNode.Name;
                // The display text is the node name followed by a suffix. The suffix is kept in
                // _tempNodeTxt2 and only the bare name is shown for editing.
                tv._tempNodeTxt2 = tv.SelectedNode.Text.Remove(0, tv.SelectedNode.Name.Length);
                tv.treeViewEditable(true);
                // Must come after treeViewEditable(true) and before BeginEdit, so the editor opens
                // on the bare name and not on the suffixed text.
                tv.SelectedNode.Text = tv._tempNodeTxt1;
                tv.BeginEdit();
            }
            else if (curSrc == "LBR")
            {

            }
        }

        /// <summary>
        /// Forwards to the toolbar info handler of the tree named by CUR_SRC, with the same sender
        /// and args. Any other value does nothing. The forwarded handlers return early while
        /// defaults() runs.
        /// </summary>
        private void infoMenu_Click(object sender, EventArgs e)
        {
            string curSrc = "";
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, ref curSrc);

            if (curSrc == "DWG")
                drawingBtLstInfoBtn_Click(sender, e);
            else if (curSrc == "LBR")
                libBtLstInfoBtn_Click(sender, e);
        }

        /// <summary>
        /// Opens ObjLibTopDlg modally for the current object. That object is the drawing entity
        /// stored in DWG_OBJ or the library file name stored in LBR_NAM, depending on CUR_SRC.
        /// </summary>
        private void toprefMenu_Click(object sender, EventArgs e)
        {
            string curSrc = "";
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, ref curSrc);

            ObjLibTopDlg objLibTopMenu = new ObjLibTopDlg();

            if (curSrc == "DWG")
            {
                Cpl_Net.Ename obj = new Cpl_Net.Ename();
                // The entity comes from config and not from the selected node. dwgLstTv_NodeClick
                // and defaults() keep DWG_OBJ up to date.
                Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "DWG_OBJ" }, ref obj);
                objLibTopMenu.obj = obj;
            }
            else if (curSrc == "LBR")
            {
                string fileName = "";
                // Read under lbrLstTv.LibType. defaults() wrote LBR_NAM under this same key, so a
                // name resolved there is found here.
                Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "LBR_NAM" }, ref fileName);

                // Without a stored library name, the first library node's FullPath is used as the
                // reference target.
                if (fileName.Length == 0 && lbrLstTv.CountNodes() > 0)
                    fileName = lbrLstTv.GetFirstNode().FullPath;

                objLibTopMenu.obj = fileName;
            }

            objLibTopMenu.ShowDialog();
            // An m_ret value of 1 from the reference dialog means something changed, so the state
            // is refreshed.
            if (objLibTopMenu.m_ret == 1)
                defaults();


        }

        /// <summary>
        /// Handler of testMenu. It clears the stored parameter state for BAR or BGR and then calls
        /// BarParmDlg.ath_bar_parm with the current object. For any other LibType nothing is
        /// cleared, but ath_bar_parm is still called.
        /// </summary>
        private void parmMenu_Click(object sender, EventArgs e)
        {

            string curSrc = "";
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, ref curSrc);

            // The previous parameter state for the matching type is cleared before the parameter
            // dialog opens.
            if (dwgLstTv.LibType == "BAR")
                Cpl_Net.Main.cfgSet("*BAR_PARM*", null);
            else if (dwgLstTv.LibType == "BGR")
                Cpl_Net.Main.cfgSet("*BGR_PARM*", null);

            Cpl_Net.Ename obj = new Cpl_Net.Ename();
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "DWG_OBJ" }, ref obj);

            string libfile = "";
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "LBR_NAM" }, ref libfile);

            // A drawing source passes the entity; any other source passes the library file name.
            object obj_name = curSrc == "DWG" ? (object)obj : (object)libfile;
            // No refresh follows the parameter dialog, so the enabled states stay as the last
            // defaults() pass left them.
            BarParmDlg.ath_bar_parm(obj_name);
        }

        private void exportBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            
        }

        /// <summary>
        /// Opens ObjLibPieces for the entity stored in DWG_OBJ, not for the selected node. The
        /// selection only decides whether the dialog opens at all.
        /// </summary>
        private void drawingBtLstInfoBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            Cpl_Net.Ename obj = new Cpl_Net.Ename();
            bool defined = Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "DWG_OBJ" }, ref obj);
            string objType = "";
            // objectType writes the entity's type name into objType. The name "XRECORD" sets the
            // flag passed to ObjLibPieces.
            Cpl_Net.Main.objectType(obj, ref objType);

            bool xrecord = objType == "XRECORD";
            AthTreeObject node = dwgLstTv.SelectedNode;

            if (node != null)
            {
                ObjLibPieces pieces = new ObjLibPieces(dwgLstTv.LibType, obj, xrecord, "");
                pieces.ShowDialog();
            }

            
        }

        /// <summary>
        /// Asks for confirmation and then purges all objects of the drawing tree's LibType from the
        /// drawing. A "No" answer leaves everything unchanged.
        /// </summary>
        private void purgeBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string msg = Cpl_Net.Main.getMsg("ATH_OBJ029", "Alle Baugruppen in Zeichnung entfernen");

            var result = MessageBox.Show(msg, "ATHENA", 
                                                MessageBoxButtons.YesNo, 
                                                MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                // A new handler is created per action. No handler state is kept between clicks.
                Logic.AthObjectHandler athObjHdl = new Logic.AthObjectHandler(dwgLstTv.LibType);
                // The tree is rebuilt only when Purge reports success.
                if (athObjHdl.Purge(null, dwgLstTv.LibType))
                    dwgLstTv.CreateTree();

            }

            
        }

        /// <summary>
        /// The guard matters because defaults() assigns filterChk.Checked. The new value goes only
        /// to the tree, not to the FILTER config entry that defaults() reads back into the
        /// checkbox.
        /// </summary>
        private void filterChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
                        
            dwgLstTv.Filter = filterChk.Checked;
        }

        /// <summary>
        /// Only nodes of type AthDrwLibTreeObject count. A click on any other node type leaves the
        /// config and the controls unchanged.
        /// </summary>
        private void dwgLstTv_NodeClick()
        {
            AthDrwLibTreeObject n = dwgLstTv.SelectedNode as AthDrwLibTreeObject;
            if (n == null)
                return;

            Cpl_Net.Ename obj = n.GetEname();
            // Selecting a drawing node records both the object and the source before refreshing,
            // because defaults() reads them back from config.
            Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "DWG_OBJ" }, obj);
            Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, "DWG");

            defaults();
        }

        /*#### V_Rahmen ######################################################################*/
        private void project_0_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void project_U_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void project_W_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void project_E_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void project_S_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void project_N_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void project_SW_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void project_SE_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void project_NE_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void project_NW_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void project_FULL_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void project_SWITCH_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

        }
        /*####################################### V_Rahmen ###*/

        private void libOpenBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;


            // The file dialog starts at the library tree's current file or, when there is none, in
            // the drawing's folder. The chosen file is loaded, recorded in config, and the tree is
            // rebuilt from it.
            string fileName = lbrLstTv.GetLibraryFileName();

            if (fileName.Length == 0)
            {
                // With no library open, the file dialog starts in the drawing's folder;
                // backslashes are changed to forward slashes for dlFileSelect.
                fileName = (string)Cpl_Net.Main.acadGetVar("DWGPREFIX");
                fileName = fileName.Replace("\\", "/");
            }

            // The olbx format is offered only when libDwgIsTree is true.
            string filter = cpl.libDwgIsTree() ?"olb;olbx"  : "olb";

            string[] selected = Cpl_Net.Main.dlFileSelect(Cpl_Net.Main.getMsg("ATH_OBJ027", "Öffnen"), filter, fileName, 1728);

            // An empty array means the user cancelled, and nothing is changed. Only the first
            // selected path is used.
            if (selected.Length > 0)
            {
                string libName = selected[0];

                // Temporary config and the product, system and library keys of the previous
                // library are cleared before loading, so values from the old file do not carry
                // over.
                Cpl_Net.Main.cfgSet("*TMP*", null);

                string[] keyList = new string[] {"PROD", "SYS", "PROD_LABEL", "SYS_LABEL", "LIB"};
                foreach (var key in keyList)
                    Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, key }, null);

                Logic.AthObjectHandler athObjHdl = new Logic.AthObjectHandler(lbrLstTv.LibType);
                // cnt is the object count that LoadLibrary reports. Only the zero case is handled
                // here.
                int cnt = athObjHdl.LoadLibrary(libName);

                // An empty load still registers the file as the current library; the message box
                // is only a warning.
                if (cnt == 0)
                {
                    MessageBox.Show(Cpl_Net.Main.getMsg("ATH_OBJ028", "Keine Objekte gefunden"),
                                    "ATHENA",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                }

                // LBR holds the path of the opened file, and defaults() prefers it over the tree's
                // own file name. LBR_CHG is cleared at the same time.
                Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "LBR" }, libName);
                Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "LBR_CHG" }, null);

                // The cached library tree is dropped so that CreateTree rebuilds it from the newly
                // loaded file.
                Cpl_Net.Main.cfgSet(new object[] { "*LIB_TREE*", lbrLstTv.LibType }, null);

                // CreateTree runs before defaults(), so defaults() sees the new tree's nodes.
                lbrLstTv.CreateTree();
                defaults();

            }
        }

        /// <summary>
        /// The tree is cleared and the state refreshed only when Close returns true. The LBR and
        /// LBR_NAM config entries are not changed here.
        /// </summary>
        private void libCloseBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            Logic.AthObjectHandler athObjHdl = new Logic.AthObjectHandler(lbrLstTv.LibType);
            if (athObjHdl.Close())
            {
                lbrLstTv.Clear();
                defaults();
            }
        }

        /// <summary>
        /// Saves the open library and refreshes only when Save returns true.
        /// </summary>
        private void libSaveBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            Logic.AthObjectHandler athObjHdl = new Logic.AthObjectHandler(lbrLstTv.LibType);
            if (athObjHdl.Save())
                defaults();

            
        }

        /// <summary>
        /// SaveAs returns a path string. A non-empty result counts as success and triggers the
        /// refresh, and an empty one leaves the controls as they were.
        /// </summary>
        private void libSaveAsBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            Logic.AthObjectHandler athObjHdl = new Logic.AthObjectHandler(lbrLstTv.LibType);
            if (athObjHdl.SaveAs().Length > 0)
                defaults();

        }

        /// <summary>
        /// Also wired to the context menu's Add item, which libContextMenu_Opening shows only while
        /// the library is the current source.
        /// </summary>
        private void libAddBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            Logic.AthObjectHandler athObjHdl = new Logic.AthObjectHandler(lbrLstTv.LibType);
            bool added = athObjHdl.Add();

            // The tree is rebuilt even when Add fails, and before defaults() reads it.
            lbrLstTv.CreateTree();
            if( added )
                defaults();
        }

        private void importBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;


        }

        /// <summary>
        /// Unlike the drawing info button, this uses the selected library node itself.
        /// GetObjectReference turns the node into the reference string that ObjLibPieces receives.
        /// </summary>
        private void libBtLstInfoBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            AthTreeObject node = lbrLstTv.SelectedNode;            
            string obj = lbrLstTv.GetObjectReference(node);

            bool isObj = false;

            if (node != null)
            {
                // A node without children is a single object, not a folder; this is passed to
                // ObjLibPieces as the object flag.
                isObj = lbrLstTv.SelectedNode.FirstNode == null;
                ObjLibPieces pieces = new ObjLibPieces(lbrLstTv.LibType, obj, isObj, "");
                pieces.ShowDialog();
            }

            

        }

        /// <summary>
        /// Only AthLibTreeObject nodes count. A click on any other node type changes nothing.
        /// </summary>
        private void libLstTv_NodeClick()
        {
            AthLibTreeObject n = lbrLstTv.SelectedNode as AthLibTreeObject;
            if (n == null)
                return;

            string fileName = "";

            // LBR_NAM is overwritten only when the folder path resolves to a non-empty library
            // reference. The source is switched to LBR in every case.
            if (lbrLstTv.CountNodes() > 0)
            {
                string[] nodePath = lbrLstTv.GetFolderPath(lbrLstTv.SelectedNode);
                // libRef maps the node's folder path, as an array of folder names, to a library
                // reference string for this type.
                fileName = Cpl_Net.Main.libRef(lbrLstTv.LibType, nodePath);
                if (fileName.Length > 0)
                    Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "LBR_NAM" }, fileName);
            }


            Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, "LBR");
            
            defaults();

        }


        /// <summary>
        /// Recomputes every enablement, label and preview from the stored OBJ_LIB config and the
        /// two trees. m_defaults_is_running is set for the whole pass so that CheckedChanged and
        /// button handlers fired by the assignments below return early instead of re-entering.
        /// </summary>
        private void defaults()
        {
            m_defaults_is_running = true;
             
             // tv usage dependent settings
            bool isFiltered = false;
            // Same bool-or-string reading of FILTER as in DlgInit, repeated here so that the
            // checkbox follows config changes made while the dialog is open.
            if (!Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "FILTER" }, ref isFiltered))
            {
                string val = "";
                if (Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "FILTER" }, ref val))
                    isFiltered = true;
            }

            filterChk.Checked = isFiltered;
            // The checkbox is enabled only when lobjFilterp allows filtering for this LibType,
            // whatever the stored FILTER value is.
            filterChk.Enabled = cpl.lobjFilterp(dwgLstTv.LibType, true);

            // treeType reports whether the tree-capable OLBX format is available. It decides the
            // Save rule further down.
            bool treeType = cpl.libDwgIsTree();

            // get references from last use
            Cpl_Net.Ename obj = new Cpl_Net.Ename();
            // last_eobj is true only when a DWG_OBJ entry exists in config. Most drawing-side
            // enablement depends on it.
            bool last_eobj = Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "DWG_OBJ" }, ref obj);
            Cpl_Net.DtaFilePointer obj_fp = new Cpl_Net.DtaFilePointer();
            if( last_eobj )
                obj_fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.GRAPHICS, Cpl_Net.DtaFilePointer.kReadWrite, obj);

            string valStr = "";
            // obj_fp is still the default-constructed pointer when no DWG_OBJ was stored, so
            // valStr is read from it regardless.
            obj_fp.get(new object[] { "", "TYPE" }, ref valStr);
            // obj_isnull is true when a drawing object was stored but its TYPE entry differs from
            // the dialog's LibType, for example a stored object of another type than "BAR". In
            // that case remove, test and the preview image stay disabled or hidden.
            bool obj_isnull = last_eobj && dwgLstTv.LibType != valStr;

            string lbr_fileName = "";
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "LBR_NAM" }, ref lbr_fileName);

            // Without a stored library name, the library reference of the first node in the
            // library tree is used instead.
            if (lbr_fileName.Length == 0 && lbrLstTv.CountNodes() > 0)
            {
                string[] nodePath = lbrLstTv.GetFolderPath(lbrLstTv.GetFirstNode());
                lbr_fileName = Cpl_Net.Main.libRef(lbrLstTv.LibType, nodePath);
            }
            
            // current source / current tree
            string curSrc = "";

            // Source selection: an empty library tree forces DWG, a filled library with an empty
            // drawing tree forces LBR, and only when both trees have nodes is the stored CUR_SRC
            // honoured. Any other stored value falls back to DWG below.
            if( lbrLstTv.CountNodes() == 0 )
                curSrc = "DWG";
            else if( lbrLstTv.CountNodes() > 0 && dwgLstTv.CountNodes() == 0)
                curSrc = "LBR";
            else
                Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, ref curSrc);

            // Example: when both trees have nodes and the stored CUR_SRC is "" or "XYZ", the
            // source resolves to "DWG".
            if( !CplArr.Contains(new string[]{"DWG", "LBR"}, curSrc ) )
                curSrc = "DWG";

            // The resolved values are written back so that the menu handlers, which read DWG_OBJ,
            // LBR_NAM and CUR_SRC from config, see the same state that this pass used.
            Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "DWG_OBJ" }, obj);
            // LBR_NAM and CUR_SRC are written under lbrLstTv.LibType but read elsewhere under
            // dwgLstTv.LibType. These keys match only because DlgInit gives both trees the same
            // type.
            Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "LBR_NAM" }, lbr_fileName);
            Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "CUR_SRC" }, curSrc);


            // bar / bgr
            string tit = "";
            // atetypes maps the library type to a display name, which is appended to the localized
            // title prefix.
            Cpl_Net.DataItem atetypes = Cpl_Net.Main.atetypes();
            atetypes.get(lbrLstTv.LibType, ref tit);
            // Because the prefix message is always prepended, tit is normally non-empty, so the
            // Length checks that follow are expected to pass.
            tit = Cpl_Net.Main.getMsg("ATH_DCL_0000_063", "Baugruppenbibliothek") + " " + tit;
            if(tit.Length > 0)
                setFormText("", tit);

            // The subtype label is shown only when a distinct subtype exists, filtering is on, and
            // a title was built.
            subtypeLbl.Text = (dwgLstTv.LibSubType.Length > 0 && dwgLstTv.LibType != dwgLstTv.LibSubType && isFiltered && tit.Length > 0) ? tit : "";

            // check last referenced obj
            int refCount = 0, libRefy = 0;

            // refCount is the number of all Ref objects in the drawing, not only the stored
            // entity's references. libRefy becomes 1 when the stored entity is among the xRef
            // objects. Any Ref object in the drawing therefore disables Remove.
            if (curSrc == "DWG")
            {
                if (last_eobj)
                {
                    Logic.AthDrawingObjects objLst = new Logic.AthDrawingObjects();
                    refCount = objLst.GetReferenceObjects(Logic.AthDrawingObjects.ObjRefTypeEnum.Ref).Length;                                                    
                    libRefy = CplArr.Contains(objLst.GetReferenceObjects(Logic.AthDrawingObjects.ObjRefTypeEnum.xRef), obj) ? 1 : 0;
                }
            }
            else if( curSrc == "LBR" )
            {
                // For the library source, libRefy is 1 when the selected node has any ReferencedBy
                // entry. refCount stays 0.
                if (lbrLstTv.SelectedNode != null)
                    libRefy = lbrLstTv.SelectedNode.ReferencedBy.Count > 0 ? 1 : 0;
            }

            // check references
            toprefMenu.Enabled = libRefy > 0 ? true : false ;

            // The tree's own file name is the starting value, and the cfgGet below may replace it.
            string fileName = lbrLstTv.GetLibraryFileName();

            // A stored LBR value overwrites the tree's own file name; if cfgGet leaves the ref
            // untouched, the tree's name remains.
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "LBR" }, ref fileName);


            // Example: "lib/parts.olb" gives ext ".olb", so libFormatOk is true. "lib/parts.OLB"
            // fails the case-sensitive test but still passes the ToUpper comparisons used for
            // Save.
            string baseName = Path.GetFileName(fileName);
            string ext = fileName.Length > 0 ? Path.GetExtension(fileName) : "";

            // The format counts as valid for a non-empty ".olb" path or any ".olbx" path. The
            // extension comparison is case-sensitive here, while the save checks below use
            // ToUpper.
            bool libFormatOk = ( fileName.Length  > 0 && ext == ".olb") || (ext == ".olbx");


            /*#### Drawing ###################################################*/
            if ("DWG" == curSrc)
            {
                // Export requires an empty file name together with a valid format, and validity
                // needs a non-empty name or an ".olbx" extension, so only the ".olbx" case can
                // enable it.
                exportBtn.Enabled = last_eobj && libFormatOk && fileName.Length == 0;
                // Remove needs a stored entity whose TYPE matches LibType, and no references of
                // either kind.
                removeMenu.Enabled = last_eobj && !obj_isnull  && libRefy == 0 && refCount == 0;
                // Rename and Purge both follow whether the drawing tree has nodes. purgeBtn and
                // exportBtn are set only in this branch, so they keep their last state while the
                // source is LBR, as importBtn does in the reverse case.
                renameMenu.Enabled = purgeBtn.Enabled = dwgLstTv.CountNodes() > 0;
                // Info additionally requires objLibPiecesp to accept this library type.
                infoMenu.Enabled = dwgLstTv.CountNodes() > 0 && ath.objLibPiecesp(dwgLstTv.LibType);
            }
            /*#### Library ###################################################*/
            else
            {
                importBtn.Enabled = lbr_fileName.Length > 0;
                renameMenu.Enabled = lbrLstTv.CountNodes() > 0;
                removeMenu.Enabled = lbr_fileName.Length > 0 && libRefy == 0 && refCount == 0;
                AthTreeObject n = lbrLstTv.SelectedNode;
                bool isObj = false;
                
                if (n != null)
                    isObj = lbrLstTv.SelectedNode.FirstNode == null;

                // For a folder node, Info is enabled whenever the tree has nodes. For a single
                // object it also needs objLibPiecesp. With no selection, isObj stays false and the
                // node counts as a folder.
                infoMenu.Enabled = lbrLstTv.CountNodes() > 0 && (!isObj || ath.objLibPiecesp(lbrLstTv.LibType));
            }

            // Open and Add need a valid format or no file name at all. For Save below, a filled
            // tree with treeType false and ext ".olbx" reaches the final else and disables the
            // button.
            lbrOpenBtn.Enabled = lbrAddBtn.Enabled = libFormatOk || fileName.Length == 0;
            
            // Save stays disabled when the library tree is empty and the format is not valid. With
            // tree support, both OLBX and OLB can be saved; without it, only OLB can.
            if (lbrLstTv.CountNodes() == 0 && !libFormatOk)
                lbrSaveBtn.Enabled = false;
            else if (treeType && ext.ToUpper() == ".OLBX")
                lbrSaveBtn.Enabled = true;
            else if (!treeType && ext.ToUpper() == ".OLB")
                lbrSaveBtn.Enabled = true;
            else if (treeType && ext.ToUpper() == ".OLB")
                lbrSaveBtn.Enabled = true;
            else
                lbrSaveBtn.Enabled = false;

            // Save As and Close both need a non-empty library tree, regardless of the file name.
            lbrSaveAsBtn.Enabled =  
            lbrCloseBtn.Enabled = lbrLstTv.CountNodes() > 0 ? true : false;

            // Uses the tree's own file name, not the LBR config value that fileName may have taken
            // above.
            curLabel.Text = lbrLstTv.GetLibraryFileName().Length > 0 ? lbrLstTv.GetLibraryFileName() : Cpl_Net.Main.getMsg("ATH_OBJ020", "keine");

            

            // The test menu starts disabled on each pass. It is enabled only when bar_parmp
            // accepts the opened data for a BAR or BGR type.
            testMenu.Enabled = false;

            if ("DWG" == curSrc)
            {
                // fp stays null when no DWG_OBJ is stored. The last_eobj test sits before
                // bar_parmp in the conditions, so short-circuit evaluation never passes that null
                // in.
                Cpl_Net.DtaFilePointer fp = null;
                if (last_eobj)
                    fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.GRAPHICS, Cpl_Net.DtaFilePointer.kReadWrite, obj);

                if ("BAR" == dwgLstTv.LibType && last_eobj != false && !obj_isnull && ath.bar_parmp(fp))
                    testMenu.Enabled = true;
                else if ("BGR" == dwgLstTv.LibType && last_eobj != false && !obj_isnull && ath.bar_parmp(fp))
                    testMenu.Enabled = true;
            }
            else
            {
                // Opened even when lbr_fileName is empty; the Length check in the condition below
                // keeps the test menu disabled in that case.
                Cpl_Net.DtaFilePointer fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.LIBRARY, Cpl_Net.DtaFilePointer.kReadWrite, lbr_fileName);
                if ("BAR" == lbrLstTv.LibType && lbr_fileName.Length > 0 && ath.bar_parmp(fp))
                    testMenu.Enabled = true;
                else if ("BGR" == lbrLstTv.LibType && lbr_fileName.Length > 0 && ath.bar_parmp(fp))
                    testMenu.Enabled = true;

            }


            // ------------------------------------------------------------------------- ///
            // Letzte Ansicht
            object obj_view = null;
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "VIEW" }, ref obj_view);
            // Prüfung auf gültiges Datenformat unter Berücksichtigung der Erweiterung
            obj_view = LobjViewControl.libViewDefaults(lbrLstTv.LibType, obj_view);

            // view_mode keeps -1 if cfgGet does not set it, and it reaches image() unchanged.
            int view_mode = -1;
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "VIEW_MODE" }, ref view_mode);
            // The view value is normalised by libViewDefaults and then stored back before the
            // preview is drawn, so the next pass reads an already validated value.
            Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "VIEW" }, obj_view);

            // The type is set before image() is called, so the preview is drawn for the current
            // LibType.
            lobjViewControl1.libtype = lbrLstTv.LibType;
            // The preview receives the entity for a drawing source and the library file name
            // otherwise, the same split that parmMenu_Click uses.
            lobjViewControl1.image("DWG" == curSrc ? (object)obj : (object)lbr_fileName, obj_view, view_mode);
            // The preview image is hidden when the stored drawing object does not match LibType.
            lobjViewControl1.imgDp.Visible = !obj_isnull;

            // Clearing the flag lets the guarded handlers respond to user actions again.
            m_defaults_is_running = false;
            
        }




        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds non-control components such as contextMenu. They are released
            // together with the form's controls.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjLibDlg));
            this.libGb = new System.Windows.Forms.GroupBox();
            this.curLabel = new CplScrollLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.lbrOpenBtn = new System.Windows.Forms.ToolStripButton();
            this.lbrCloseBtn = new System.Windows.Forms.ToolStripButton();
            this.lbrSaveBtn = new System.Windows.Forms.ToolStripButton();
            this.lbrSaveAsBtn = new System.Windows.Forms.ToolStripButton();
            this.lbrAddBtn = new System.Windows.Forms.ToolStripButton();
            this.importBtn = new System.Windows.Forms.ToolStripButton();
            this.libBtLstInfoBtn = new System.Windows.Forms.ToolStripButton();
            this.lbrLstTv = new SolriNia.Controls.AthObjectsTreeControl();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addLibMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.removeMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.renameMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.infoMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toprefMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.testMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.drawingGb = new System.Windows.Forms.GroupBox();
            this.subtypeLbl = new System.Windows.Forms.Label();
            this.filterChk = new System.Windows.Forms.CheckBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.exportBtn = new System.Windows.Forms.ToolStripButton();
            this.drawingBtLstInfoBtn = new System.Windows.Forms.ToolStripButton();
            this.purgeBtn = new System.Windows.Forms.ToolStripButton();
            this.dwgLstTv = new SolriNia.Controls.AthObjectsTreeControl();
            this.lobjViewControl1 = new SolriNia.Controls.LobjViewControl();
            this.panel4.SuspendLayout();
            this.libGb.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.drawingGb.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(883, 464);
            this.panel4.TabIndex = 0;
            // 
            // libGb
            // 
            this.libGb.Controls.Add(this.curLabel);
            this.libGb.Controls.Add(this.toolStrip1);
            this.libGb.Controls.Add(this.lbrLstTv);
            this.libGb.Location = new System.Drawing.Point(818, 30);
            this.libGb.Name = "libGb";
            this.libGb.Size = new System.Drawing.Size(295, 426);
            this.libGb.TabIndex = 40;
            this.libGb.TabStop = false;
            this.libGb.Text = "aktuelle Bibliothek";
            // 
            // curLabel
            // 
            this.curLabel.BackColor = System.Drawing.SystemColors.Control;
            this.curLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.curLabel.Location = new System.Drawing.Point(10, 48);
            this.curLabel.Name = "curLabel";
            this.curLabel.ReadOnly = true;
            this.curLabel.Size = new System.Drawing.Size(277, 13);
            this.curLabel.TabIndex = 40;
            this.curLabel.Text = "curLabel";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbrOpenBtn,
            this.lbrCloseBtn,
            this.lbrSaveBtn,
            this.lbrSaveAsBtn,
            this.lbrAddBtn,
            this.importBtn,
            this.libBtLstInfoBtn});
            this.toolStrip1.Location = new System.Drawing.Point(3, 16);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(289, 25);
            this.toolStrip1.TabIndex = 39;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // lbrOpenBtn
            // 
            this.lbrOpenBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lbrOpenBtn.Image = ((System.Drawing.Image)(resources.GetObject("lbrOpenBtn.Image")));
            this.lbrOpenBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lbrOpenBtn.Name = "lbrOpenBtn";
            this.lbrOpenBtn.Size = new System.Drawing.Size(23, 22);
            this.lbrOpenBtn.Click += new System.EventHandler(this.libOpenBtn_Click);
            // 
            // lbrCloseBtn
            // 
            this.lbrCloseBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lbrCloseBtn.Image = ((System.Drawing.Image)(resources.GetObject("lbrCloseBtn.Image")));
            this.lbrCloseBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lbrCloseBtn.Name = "lbrCloseBtn";
            this.lbrCloseBtn.Size = new System.Drawing.Size(23, 22);
            this.lbrCloseBtn.Click += new System.EventHandler(this.libCloseBtn_Click);
            // 
            // lbrSaveBtn
            // 
            this.lbrSaveBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lbrSaveBtn.Image = ((System.Drawing.Image)(resources.GetObject("lbrSaveBtn.Image")));
            this.lbrSaveBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lbrSaveBtn.Name = "lbrSaveBtn";
            this.lbrSaveBtn.Size = new System.Drawing.Size(23, 22);
            this.lbrSaveBtn.Click += new System.EventHandler(this.libSaveBtn_Click);
            // 
            // lbrSaveAsBtn
            // 
            this.lbrSaveAsBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lbrSaveAsBtn.Image = ((System.Drawing.Image)(resources.GetObject("lbrSaveAsBtn.Image")));
            this.lbrSaveAsBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lbrSaveAsBtn.Name = "lbrSaveAsBtn";
            this.lbrSaveAsBtn.Size = new System.Drawing.Size(23, 22);
            this.lbrSaveAsBtn.Click += new System.EventHandler(this.libSaveAsBtn_Click);
            // 
            // lbrAddBtn
            // 
            this.lbrAddBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lbrAddBtn.Image = ((System.Drawing.Image)(resources.GetObject("lbrAddBtn.Image")));
            this.lbrAddBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lbrAddBtn.Name = "lbrAddBtn";
            this.lbrAddBtn.Size = new System.Drawing.Size(23, 22);
            this.lbrAddBtn.Click += new System.EventHandler(this.libAddBtn_Click);
            // 
            // importBtn
            // 
            this.importBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.importBtn.Image = ((System.Drawing.Image)(resources.GetObject("importBtn.Image")));
            this.importBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importBtn.Name = "importBtn";
            this.importBtn.Size = new System.Drawing.Size(23, 22);
            this.importBtn.Click += new System.EventHandler(this.importBtn_Click);
            // 
            // libBtLstInfoBtn
            // 
            this.libBtLstInfoBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.libBtLstInfoBtn.Image = ((System.Drawing.Image)(resources.GetObject("libBtLstInfoBtn.Image")));
            this.libBtLstInfoBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.libBtLstInfoBtn.Name = "libBtLstInfoBtn";
            this.libBtLstInfoBtn.Size = new System.Drawing.Size(23, 22);
            this.libBtLstInfoBtn.Click += new System.EventHandler(this.libBtLstInfoBtn_Click);
            // 
            // lbrLstTv
            // 
            this.lbrLstTv.ContextMenuStrip = this.contextMenu;
            this.lbrLstTv.Filter = false;
            this.lbrLstTv.LibSubType = SolriNia.Properties.Resources.String1;
            this.lbrLstTv.LibType = SolriNia.Properties.Resources.String1;
            this.lbrLstTv.Location = new System.Drawing.Point(10, 71);
            this.lbrLstTv.Margin = new System.Windows.Forms.Padding(2);
            this.lbrLstTv.Name = "lbrLstTv";
            this.lbrLstTv.ShowReferenceCount = true;
            this.lbrLstTv.ShowSelectedNodePath = true;
            this.lbrLstTv.Size = new System.Drawing.Size(277, 341);
            this.lbrLstTv.TabIndex = 38;
            this.lbrLstTv.TreeType = SolriNia.Controls.AthTreeTypeEnum.Drawing;
            this.lbrLstTv.NodeClick += new SolriNia.Controls.AthNodeClickEventHandler(this.libLstTv_NodeClick);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addLibMenu,
            this.removeMenu,
            this.renameMenu,
            this.infoMenu,
            this.toprefMenu,
            this.testMenu});
            this.contextMenu.Name = "libContextMenu";
            this.contextMenu.Size = new System.Drawing.Size(147, 136);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.libContextMenu_Opening);
            // 
            // addLibMenu
            // 
            this.addLibMenu.Name = "addLibMenu";
            this.addLibMenu.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.addLibMenu.ShowShortcutKeys = false;
            this.addLibMenu.Size = new System.Drawing.Size(146, 22);
            this.addLibMenu.Text = "Hinzufügen";
            this.addLibMenu.Click += new System.EventHandler(this.libAddBtn_Click);
            // 
            // removeMenu
            // 
            this.removeMenu.Name = "removeMenu";
            this.removeMenu.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.removeMenu.ShowShortcutKeys = false;
            this.removeMenu.Size = new System.Drawing.Size(146, 22);
            this.removeMenu.Text = "Entfernen";
            this.removeMenu.Click += new System.EventHandler(this.removeMenu_Click);
            // 
            // renameMenu
            // 
            this.renameMenu.Name = "renameMenu";
            this.renameMenu.Size = new System.Drawing.Size(146, 22);
            this.renameMenu.Text = "Umbenennen";
            this.renameMenu.Click += new System.EventHandler(this.renameMenu_Click);
            // 
            // infoMenu
            // 
            this.infoMenu.Name = "infoMenu";
            this.infoMenu.Size = new System.Drawing.Size(146, 22);
            this.infoMenu.Text = "Info...";
            this.infoMenu.Click += new System.EventHandler(this.infoMenu_Click);
            // 
            // toprefMenu
            // 
            this.toprefMenu.Name = "toprefMenu";
            this.toprefMenu.Size = new System.Drawing.Size(146, 22);
            this.toprefMenu.Text = "Ref...";
            this.toprefMenu.Click += new System.EventHandler(this.toprefMenu_Click);
            // 
            // testMenu
            // 
            this.testMenu.Name = "testMenu";
            this.testMenu.Size = new System.Drawing.Size(146, 22);
            this.testMenu.Text = "Test";
            this.testMenu.Click += new System.EventHandler(this.parmMenu_Click);
            // 
            // drawingGb
            // 
            this.drawingGb.Controls.Add(this.subtypeLbl);
            this.drawingGb.Controls.Add(this.filterChk);
            this.drawingGb.Controls.Add(this.toolStrip2);
            this.drawingGb.Controls.Add(this.dwgLstTv);
            this.drawingGb.Location = new System.Drawing.Point(12, 30);
            this.drawingGb.Name = "drawingGb";
            this.drawingGb.Size = new System.Drawing.Size(295, 426);
            this.drawingGb.TabIndex = 42;
            this.drawingGb.TabStop = false;
            this.drawingGb.Text = "Aktuelle Zeichnung";
            // 
            // subtypeLbl
            // 
            this.subtypeLbl.AutoSize = true;
            this.subtypeLbl.Location = new System.Drawing.Point(106, 50);
            this.subtypeLbl.Name = "subtypeLbl";
            this.subtypeLbl.Size = new System.Drawing.Size(44, 13);
            this.subtypeLbl.TabIndex = 1;
            this.subtypeLbl.Text = "subtype";
            // 
            // filterChk
            // 
            this.filterChk.Location = new System.Drawing.Point(10, 48);
            this.filterChk.Name = "filterChk";
            this.filterChk.Size = new System.Drawing.Size(70, 18);
            this.filterChk.TabIndex = 0;
            this.filterChk.Text = "Filter";
            this.filterChk.UseVisualStyleBackColor = true;
            this.filterChk.CheckedChanged += new System.EventHandler(this.filterChk_CheckedChanged);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportBtn,
            this.drawingBtLstInfoBtn,
            this.purgeBtn});
            this.toolStrip2.Location = new System.Drawing.Point(3, 16);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(289, 25);
            this.toolStrip2.TabIndex = 39;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // exportBtn
            // 
            this.exportBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exportBtn.Image = ((System.Drawing.Image)(resources.GetObject("exportBtn.Image")));
            this.exportBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportBtn.Name = "exportBtn";
            this.exportBtn.Size = new System.Drawing.Size(23, 22);
            this.exportBtn.Click += new System.EventHandler(this.exportBtn_Click);
            // 
            // drawingBtLstInfoBtn
            // 
            this.drawingBtLstInfoBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.drawingBtLstInfoBtn.Image = ((System.Drawing.Image)(resources.GetObject("drawingBtLstInfoBtn.Image")));
            this.drawingBtLstInfoBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.drawingBtLstInfoBtn.Name = "drawingBtLstInfoBtn";
            this.drawingBtLstInfoBtn.Size = new System.Drawing.Size(23, 22);
            this.drawingBtLstInfoBtn.Click += new System.EventHandler(this.drawingBtLstInfoBtn_Click);
            // 
            // purgeBtn
            // 
            this.purgeBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.purgeBtn.Image = ((System.Drawing.Image)(resources.GetObject("purgeBtn.Image")));
            this.purgeBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.purgeBtn.Name = "purgeBtn";
            this.purgeBtn.Size = new System.Drawing.Size(23, 22);
            this.purgeBtn.Click += new System.EventHandler(this.purgeBtn_Click);
            // 
            // dwgLstTv
            // 
            this.dwgLstTv.ContextMenuStrip = this.contextMenu;
            this.dwgLstTv.Filter = false;
            this.dwgLstTv.LibSubType = SolriNia.Properties.Resources.String1;
            this.dwgLstTv.LibType = SolriNia.Properties.Resources.String1;
            this.dwgLstTv.Location = new System.Drawing.Point(10, 71);
            this.dwgLstTv.Margin = new System.Windows.Forms.Padding(2);
            this.dwgLstTv.Name = "dwgLstTv";
            this.dwgLstTv.ShowReferenceCount = true;
            this.dwgLstTv.ShowSelectedNodePath = true;
            this.dwgLstTv.Size = new System.Drawing.Size(277, 341);
            this.dwgLstTv.TabIndex = 38;
            this.dwgLstTv.TreeType = SolriNia.Controls.AthTreeTypeEnum.Drawing;
            this.dwgLstTv.NodeClick += new SolriNia.Controls.AthNodeClickEventHandler(this.dwgLstTv_NodeClick);
            // 
            // lobjViewControl1
            // 
            this.lobjViewControl1.AutoSize = true;
            this.lobjViewControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lobjViewControl1.isValidTreeObject = false;
            this.lobjViewControl1.libtype = SolriNia.Properties.Resources.String1;
            this.lobjViewControl1.Location = new System.Drawing.Point(313, 30);
            this.lobjViewControl1.Name = "lobjViewControl1";
            this.lobjViewControl1.Size = new System.Drawing.Size(499, 426);
            this.lobjViewControl1.TabIndex = 43;
            // 
            // ObjLibDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1120, 496);
            this.Controls.Add(this.drawingGb);
            this.Controls.Add(this.lobjViewControl1);
            this.Controls.Add(this.libGb);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AthObjLibDlg";
            this.Text = "Baugruppenbibliothek";
            this.Controls.SetChildIndex(this.libGb, 0);
            this.Controls.SetChildIndex(this.lobjViewControl1, 0);
            this.Controls.SetChildIndex(this.drawingGb, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            this.libGb.ResumeLayout(false);
            this.libGb.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenu.ResumeLayout(false);
            this.drawingGb.ResumeLayout(false);
            this.drawingGb.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }


}
