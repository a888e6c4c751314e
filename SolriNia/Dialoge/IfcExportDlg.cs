/*
 * A dialog for setting up an IFC export. It keeps all its settings in the "*IFC_EXPORT*"
 * configuration section: MODE, ORDER, ORDERS, TYPE, TARGET and BUILD. Every event handler passes a
 * string key to action, which writes the configuration and then usually calls defaults. defaults
 * rebuilds the whole view from the configuration: the selectable order list, the object count,
 * project, offer and lot labels, the target file, and the label grid of the open popup. The
 * m_defaults_is_running flag makes action ignore events raised while defaults is rewriting
 * controls. DlgInit must create the grid columns before defaults fills any rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Cpl_Net;
using SolriNia.Controls;
using SolriNia.Basics;
using NetBase.Ifc;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// Apart from the designer controls, the only state the form keeps itself is
    /// m_defaults_is_running; all other state is read back from the configuration on each action or
    /// defaults call.
    /// </summary>
    public class IfcExportDlg : CplForm
    {
        public IfcExportDlg()
        {
            InitializeComponent();

            // m_isInitialized is set only after InitializeComponent has returned, so the flag is
            // true only once every control exists.
            m_isInitialized = true;
        }

        /// <summary>
        /// Sets the caption, help topic and m_bez, and registers the resource, tooltip and help
        /// maps. It then gives each of the six grids two text columns and finally calls defaults to
        /// load the data.
        /// </summary>
        public override void DlgInit()
        {
            setFormText("ATH_C3D_172","Export IFC");
            m_helpTopic = "ATH_IFC_EXPORT";
            m_bez = "EXPORT_IFC";

            setRscMAP();
            setTooltipMAP();
            setHelpMAP();

            // One column description is shared by all twelve columns: string type, the form's
            // number format, and flag 0.
            CplColumnProp formatGrid = new CplColumnProp();
            formatGrid.type   = CplDataGridView.DataType.kString;
            formatGrid.format = (lFormat)getFormat();
            formatGrid.flag   = 0;

            // solidDGV
            solidDgv.Clear();
            // The solid grid's first column receives the order's short name and the second its
            // LABEL value; defaults writes both per row.
            solidDgv.InsertColumn(Main.getMsg("ATH_","-"),new object[]{ DataGridViewAutoSizeColumnMode.Fill,70,50 },
                                  CplDataGridView.ColumnType.kTextbox,null,formatGrid);
            solidDgv.InsertColumn(Main.getMsg("ATH_","-"),new object[]{ DataGridViewAutoSizeColumnMode.Fill,70,50 },
                                  CplDataGridView.ColumnType.kTextbox,null,formatGrid);
            // buildDGV
            buildLabelDgv.Clear();
            // Each label grid's two columns are filled from the rows IfcTools.labelTab returns in
            // defaults.
            buildLabelDgv.InsertColumn(Main.getMsg("ATH_","-"),new object[]{ DataGridViewAutoSizeColumnMode.Fill,70,50 },
                                       CplDataGridView.ColumnType.kTextbox,null,formatGrid);
            buildLabelDgv.InsertColumn(Main.getMsg("ATH_","-"),new object[]{ DataGridViewAutoSizeColumnMode.Fill,70,50 },
                                       CplDataGridView.ColumnType.kTextbox,null,formatGrid);
            // frontDGV
            frontLabelDgv.Clear();
            frontLabelDgv.InsertColumn(Main.getMsg("ATH_","-"),new object[]{ DataGridViewAutoSizeColumnMode.Fill,70,50 },
                                       CplDataGridView.ColumnType.kTextbox,null,formatGrid);
            frontLabelDgv.InsertColumn(Main.getMsg("ATH_","-"),new object[]{ DataGridViewAutoSizeColumnMode.Fill,70,50 },
                                       CplDataGridView.ColumnType.kTextbox,null,formatGrid);
            // frameDGV
            frameLabelDgv.Clear();
            frameLabelDgv.InsertColumn(Main.getMsg("ATH_","-"),new object[]{ DataGridViewAutoSizeColumnMode.Fill,70,50 },
                                       CplDataGridView.ColumnType.kTextbox,null,formatGrid);
            frameLabelDgv.InsertColumn(Main.getMsg("ATH_","-"),new object[]{ DataGridViewAutoSizeColumnMode.Fill,70,50 },
                                       CplDataGridView.ColumnType.kTextbox,null,formatGrid);
            // barDGV
            barLabelDgv.Clear();
            barLabelDgv.InsertColumn(Main.getMsg("ATH_","-"),new object[]{ DataGridViewAutoSizeColumnMode.Fill,70,50 },
                                     CplDataGridView.ColumnType.kTextbox,null,formatGrid);
            barLabelDgv.InsertColumn(Main.getMsg("ATH_","-"),new object[]{ DataGridViewAutoSizeColumnMode.Fill,70,50 },
                                     CplDataGridView.ColumnType.kTextbox,null,formatGrid);
            // panelDGV
            panelLabelDgv.Clear();
            panelLabelDgv.InsertColumn(Main.getMsg("ATH_","-"),new object[]{ DataGridViewAutoSizeColumnMode.Fill,70,50 },
                                       CplDataGridView.ColumnType.kTextbox,null,formatGrid);
            panelLabelDgv.InsertColumn(Main.getMsg("ATH_","-"),new object[]{ DataGridViewAutoSizeColumnMode.Fill,70,50 },
                                       CplDataGridView.ColumnType.kTextbox,null,formatGrid);

            // This must stay last, because UpdateLine in defaults writes into columns that only
            // exist after the InsertColumn calls above.
            defaults();
        }

        /// <summary>
        /// Registers resource keys with fallback texts for the controls, then applies them through
        /// upd("RSC", Controls).
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name,"ATH_DCL_ST3D_314","Artikel"));
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name,"DLG_001","Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name,"DLG_002","Abbrechen"));

            RSC_MAP.Add(new CtrlResourceItem(mainTab.Name,"ATH_C3D_101","Ausgabe"));
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name,"ATH_C3D_101","Ausgabe"));
            RSC_MAP.Add(new CtrlResourceItem(lbl1.Name,"ATH_DCL_ST3D_181","Auftrag"));
            RSC_MAP.Add(new CtrlResourceItem(lbl2.Name,"ATH_C3D_082","Angebot"));
            RSC_MAP.Add(new CtrlResourceItem(lbl3.Name,"ATH_C3D_083","Teilauftrag/Los"));
            RSC_MAP.Add(new CtrlResourceItem(gb3.Name,"ATH_JOB_020","Datei"));

            RSC_MAP.Add(new CtrlResourceItem(labelingTab.Name,"ATH_C3D_102","Beschriftung"));
            // The five popup headers are given by literal names that match the Tag values of their
            // InternalButton, because every InternalButton has the same Name, "InternalButton".
            RSC_MAP.Add(new CtrlResourceItem("buildBtn","ATH_DCL_ST3D_532","Auftrag/Teilauftrag"));
            RSC_MAP.Add(new CtrlResourceItem("frontBtn","ATH_BUILD_048","Fassadenansichten"));
            RSC_MAP.Add(new CtrlResourceItem("frameBtn","ATH_BUILD_045","Einsatzelemente"));
            RSC_MAP.Add(new CtrlResourceItem("barBtn","ATH_C3D_103","Stäbe"));
            RSC_MAP.Add(new CtrlResourceItem("panelBtn","ATH_C3D_104","Füllungen"));

            upd("RSC",Controls);
        }

        /// <summary>
        /// All five label generator buttons share one tooltip key; upd("TT", Controls) applies
        /// them.
        /// </summary>
        private void setTooltipMAP()
        {
            TT_MAP.Add(new CtrlResourceItem(buildTxtgenBtn.Name,"ATH_C3D_102","Beschriftung"));
            TT_MAP.Add(new CtrlResourceItem(frontTxtgenBtn.Name,"ATH_C3D_102","Beschriftung"));
            TT_MAP.Add(new CtrlResourceItem(frameTxtgenBtn.Name,"ATH_C3D_102","Beschriftung"));
            TT_MAP.Add(new CtrlResourceItem(barTxtgenBtn.Name,"ATH_C3D_102","Beschriftung"));
            TT_MAP.Add(new CtrlResourceItem(panelTxtgenBtn.Name,"ATH_C3D_102","Beschriftung"));

            upd("TT",Controls);
        }

        /// <summary>
        /// Registers help texts for the OK, Cancel and Help buttons.
        /// </summary>
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name,"ATH_ES_H_0017","Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name,"ATH_ES_H_0019","Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name,"ATH_ES_H_0020","Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        /// <summary>
        /// Any click on the solid grid stores the current row selection as the selected orders.
        /// </summary>
        private void solidDgv_Click(object sender,EventArgs e)
        {
            action("solid");
        }

        /// <summary>
        /// Switching tabs changes MODE, which decides which label grid defaults fills.
        /// </summary>
        private void tabCtrl_SelectedIndexChanged(object sender,EventArgs e)
        {
            action("tabChange");
        }

        private void getfiledBtn_Click(object sender,EventArgs e)
        {
            action("getfiled");
        }

        /// <summary>
        /// The popup header clicks pass upper-case type keys that action checks against its modes
        /// list.
        /// </summary>
        private void buildMP_InternalButton_Click(object sender,EventArgs e)
        {
            action("BUILD");
        }

        /// <summary>
        /// All five generator buttons send the same key; action chooses the type from the stored
        /// MODE, not from which button was clicked.
        /// </summary>
        private void buildTxtgenBtn_Click(object sender,EventArgs e)
        {
            action("txtgen");
        }

        private void frontMP_InternalButton_Click(object sender,EventArgs e)
        {
            action("FRONT");
        }

        private void frontTxtgenBtn_Click(object sender,EventArgs e)
        {
            action("txtgen");
        }

        private void frameMP_InternalButton_Click(object sender,EventArgs e)
        {
            action("FRAME");
        }

        private void frameTxtgenBtn_Click(object sender,EventArgs e)
        {
            action("txtgen");
        }

        private void barMP_InternalButton_Click(object sender,EventArgs e)
        {
            action("BAR");
        }

        private void barTxtgenBtn_Click(object sender,EventArgs e)
        {
            action("txtgen");
        }

        private void panelMP_InternalButton_Click(object sender,EventArgs e)
        {
            action("PANEL");
        }

        private void panelTxtgenBtn_Click(object sender,EventArgs e)
        {
            action("txtgen");
        }

        /// <summary>
        /// Central dispatcher. It first reads MODE, the sorted ORDER names, the TYPE entries and
        /// TARGET, then acts on the key. Every branch except file selection, and generator edits
        /// whose dialog returns false, ends by calling defaults to redraw.
        /// </summary>
        private void action(string key)
        {
            // defaults sets row selection and collapses popups, which can raise the click and
            // change events above; returning here keeps those programmatic changes from being
            // written back into the configuration.
            if (m_defaults_is_running) { return; } // return if defaults is running

            string mode = "";
            Main.cfgGet(new object[]{ "*IFC_EXPORT*","MODE" },ref mode);

            // Mode
            string[] modes = {"BUILD","FRONT","FRAME","BAR","PANEL"};

            // Order
            object[] orders = new object[0];
            Main.cfgDir(new object[]{ "*IFC_EXPORT*","ORDER" },ref orders);
            string[] orders2 = new string[orders.Length];
            for(int i=0;i<orders.Length;i++) orders2[i] = (string)orders[i];
            // This sort must match the one in defaults: row i of solidDgv was filled from the i-th
            // name of the same sorted list, so index lookups below rely on both using orderSort.
            Array.Sort(orders2,orderSort);

            // Type
            object[] types = new object[0];
            Main.cfgDir(new object[]{ "*IFC_EXPORT*","TYPE" },ref types);

            // Target
            string target = "";
            Main.cfgGet(new object[]{ "*IFC_EXPORT*","TARGET" },ref target);

            if (key == "solid")
            {
                string[] orders3 = new string[0];
                int[] indices = new int[solidDgv.SelectedRows.Count];
                for(int i=0;i<solidDgv.SelectedRows.Count;i++) indices[i] = solidDgv.SelectedRows[i].Index;
                // The selected rows' indices are mapped to order names. For example, with sorted
                // orders [A, B, C] and rows 0 and 2 selected, orders3 is [A, C], in SelectedRows
                // order.
                for (int i=0;i<indices.Length;i++) orders3 = CplArray.Append(orders3,orders2[indices[i]]);

                // An empty selection is stored as null; defaults then falls back to treating all
                // orders as selected.
                Main.cfgSet(new object[]{ "*IFC_EXPORT*","ORDERS" },orders3.Length > 0 ? orders3 : null);

                defaults();
            }
            else if (key == "tabChange")
            {
                // "MAIN" matches none of the popup modes, so defaults fills no label grid while
                // the output tab is shown.
                if (tabCtrl.SelectedTab == mainTab)
                {
                    Main.cfgSet(new object[]{ "*IFC_EXPORT*","MODE" },"MAIN");
                }
                else if (tabCtrl.SelectedTab == labelingTab)
                {
                    // On the labeling tab, BAR is preferred when it is a configured type;
                    // otherwise the first TYPE entry is used, and null when there are none.
                    Main.cfgSet(new object[]{ "*IFC_EXPORT*","MODE" },CplArray.Contains(types,"BAR") ? "BAR" : (types.Length > 0 ? types[0] : null));
                }

                defaults();
            }
            else if (key == "getfiled")
            {
                // The form is disabled while the file dialog is open, then re-enabled and focused
                // again.
                Enabled = false;
                string[] r = Main.dlFileSelect(Main.getMsg("","Speichern"),"ifc",target,1729);
                Enabled = true;
                Focus();

                // An empty result array leaves TARGET and the shown path unchanged.
                if (r.Length > 0)
                {
                    Main.cfgSet(new object[]{ "*IFC_EXPORT*","TARGET" },r[0]);
                    fileLbl.Text = r[0];
                }
            }
            else if (CplArray.Contains(modes,key.ToUpper()))
            {
                // Clicking a popup header toggles it. With MODE "BAR", a BAR click compares equal,
                // so MODE becomes null and CloseAll closes all popups. With MODE "FRONT", a BAR
                // click stores "BAR" and opens barMP.
                key = key.ToUpper();
                key = mode != key ? key : null;
                Main.cfgSet(new object[]{ "*IFC_EXPORT*","MODE" },key);

                switch (key)
                {
                    case "BUILD": { cplFlowLayoutForPopup1.UpdateView(buildMP); } break;
                    case "FRONT": { cplFlowLayoutForPopup1.UpdateView(frontMP); } break;
                    case "FRAME": { cplFlowLayoutForPopup1.UpdateView(frameMP); } break;
                    case "BAR"  : { cplFlowLayoutForPopup1.UpdateView(barMP);   } break;
                    case "PANEL": { cplFlowLayoutForPopup1.UpdateView(panelMP); } break;
                    default: { cplFlowLayoutForPopup1.CloseAll(); } break;
                }

                defaults();
            }
            else if (key == "txtgen")
            {
                // FRAME is stored under the type LOGI_ELEM in the configuration. The
                // TYPE\<type>\GEN list is opened read-write and closed by the using block. The
                // editor is always opened through buildTxtgenBtn, with the type passed in as mode,
                // and a true result triggers a redraw.
                var p = new object[]{ "*IFC_EXPORT*","TYPE",mode.ToUpper() == "FRAME" ? "LOGI_ELEM" : mode.ToUpper(),"GEN" };
                using (var gen = DtaFilePointer.open(DtaType.kList,DtaFilePointer.kReadWrite,p))
                {
                    if (buildTxtgenBtn.openDlg(mode.ToUpper(),gen)) defaults();
                }
            }
        }

        /// <summary>
        /// Rebuilds the view from the configuration. It also writes back TARGET and a cleaned
        /// ORDERS list, so that later reads in action see the normalized values. The guard flag is
        /// set for the whole run.
        /// </summary>
        private void defaults()
        {
            m_defaults_is_running = true;

            // mode
            string mode = "";
            Main.cfgGet(new object[]{ "*IFC_EXPORT*","MODE" },ref mode);

            // type
            object[] types = new object[0];
            Main.cfgDir(new object[]{ "*IFC_EXPORT*","TYPE" },ref types);

            // build tabelle
            Ename build = new Ename();
            Main.cfgGet(new object[]{ "*IFC_EXPORT*","BUILD" },ref build);
            DtaFilePointer buildDfp = new DtaFilePointer();

            // The build pointer is opened only for a non-empty BUILD entity; otherwise it stays a
            // fresh DtaFilePointer.
            if (!Ename.isNullOrEmpty(build)) buildDfp = DtaFilePointer.open(DtaType.kEntity,DtaFilePointer.kReadWrite,build,null);

            // project tabelle
            Ename project = Main.buildObjProject(build);
            DtaFilePointer projectDfp = new DtaFilePointer();

            // The project entity is derived from the build entity and opened the same way when it
            // is non-empty.
            if (!Ename.isNullOrEmpty(project)) projectDfp = DtaFilePointer.open(DtaType.kEntity,DtaFilePointer.kReadWrite,project,null);

            // target
            string target = "";
            // When no TARGET is stored yet, the AutoCAD system variable dwgprefix, the current
            // drawing's folder, is used. It is then saved, so this default is taken only once.
            if (!Main.cfgGet(new object[]{ "*IFC_EXPORT*","TARGET" },ref target))
            {
                target = (string)Main.acadGetVar("dwgprefix");
            }
            Main.cfgSet(new object[]{ "*IFC_EXPORT*","TARGET" },target);

            // orders
            object[] o = new object[0];
            Main.cfgDir(new object[]{ "*IFC_EXPORT*","ORDER" },ref o);
            string[] o2 = new string[o.Length];
            for(int i=0;i<o.Length;i++) o2[i] = (string)o[i];
            // Sorted with orderSort so the row indices here match those used in action.
            Array.Sort(o2,orderSort);

            string[] p = new string[0];
            Main.cfgGet(new object[]{ "*IFC_EXPORT*","ORDERS" },ref p);

            // delete not don't exist entries
            foreach (string i in p) if (!CplArray.Contains(o2,i)) p = CplArray.Remove(p,i);
            // An empty selection means all orders. For example, with orders [A, B] and stored
            // ORDERS [C], C is dropped, the list is empty, and all of [A, B] is selected and
            // saved.
            if (p.Length == 0) p = o2;

            Main.cfgSet(new object[]{ "*IFC_EXPORT*","ORDERS" },p);

            int[] tab = new int[0];
            for (int i=0;i<p.Length;i++)
            {
                if (CplArray.Contains(o2,p[i])) tab = CplArray.Append(tab,CplArray.IndexOf(o2,p[i]));
            }

            for (int i=0;i<o2.Length;i++)
            {
                string s = o2[i];
                // The shown name is the last backslash-separated segment: "X\Y\Z@1" is shown as
                // "Z@1".
                string[] s2 = s.Split("\\".ToCharArray());
                string s3 = s2.Length > 0 ? s2[s2.Length-1] : "";
                string s4 = "";

                Main.cfgGet(new object[]{ "*IFC_EXPORT*","ORDER",s,"LABEL" },ref s4);

                solidDgv.UpdateLine(i,new string[]{ s3,s4 });
                // Row selection mirrors the cleaned ORDERS list; any events this raises are
                // ignored by the guard in action.
                solidDgv.Rows[i].Selected = CplArray.Contains(p,s);
            }
            // Drops rows left over from a longer earlier list.
            solidDgv.RemoveLinesFrom(o2.Length);

            // Counts the SOLIDS entries over the selected orders only. For example, two selected
            // orders with 3 and 5 solids give "8 Objekt(e)".
            int r = 0;
            foreach (string i in p)
            {
                Ename[] j = new Ename[0];
                Main.cfgGet(new object[]{ "*IFC_EXPORT*","ORDER",i,"SOLIDS" },ref j);
                r += j.Length;
            }

            refsLbl.Text = r+" "+Main.getMsg("","Objekt(e)");

            string projectName = "";
            projectDfp.lobjGet("NAME",ref projectName);
            projectLbl.Text = projectName;

            string projectLabel = "";
            projectDfp.lobjGet("LABEL",ref projectLabel);
            projectLabelLbl.Text = Main.bezGet(projectLabel);

            string offerName = "";
            projectDfp.lobjGet("OFFER",ref offerName);
            offerLbl.Text = offerName;

            // When the build entity is the project itself, there is no separate lot and its fields
            // are blanked; otherwise the lot name and label come from the build pointer.
            if (build.Equals(project))
            {
                lotLbl.Text = "";
                lotLabelLbl.Text = "";
            }
            else
            {
                string lotName = "";
                buildDfp.lobjGet("NAME",ref lotName);
                lotLbl.Text = lotName;

                string lotLabel = "";
                buildDfp.lobjGet("LABEL",ref lotLabel);
                lotLabelLbl.Text = Main.bezGet(lotLabel);
            }

            fileLbl.Text = target;

            // The whole popup area is disabled when no TYPE entries exist. Each popup below is
            // collapsed and disabled when its type is missing; buildMP has no such type check
            // here.
            cplFlowLayoutForPopup1.Enabled = types.Length > 0;

            if (!CplArray.Contains(types,"BAR"))
            {
                barMP.Collapse();
                barMP.Enabled = false;
            }

            if (!CplArray.Contains(types,"PANEL"))
            {
                panelMP.Collapse();
                panelMP.Enabled = false;
            }

            // The frame popup depends on the LOGI_ELEM type, the same name the FRAME mode maps to
            // in action.
            if (!CplArray.Contains(types,"LOGI_ELEM"))
            {
                frameMP.Collapse();
                frameMP.Enabled = false;
            }

            if (!CplArray.Contains(types,"FRONT"))
            {
                frontMP.Collapse();
                frontMP.Enabled = false;
            }

            // Only the grid of the current MODE is refilled with the rows IfcTools.labelTab builds
            // from TYPE\<type>\GEN, and trailing rows beyond that count are removed.
            if (mode == "BAR")
            {
                DataItem r2 = Main.cfgGet(new object[]{ "*IFC_EXPORT*","TYPE","BAR","GEN" });
                string[][] r3 = IfcTools.labelTab(r2,false);
                for (int i=0;i<r3.Length;i++) barLabelDgv.UpdateLine(i,r3[i]);
                barLabelDgv.RemoveLinesFrom(r3.Length);
            }
            else if (mode == "PANEL")
            {
                DataItem r2 = Main.cfgGet(new object[]{ "*IFC_EXPORT*","TYPE","PANEL","GEN" });
                string[][] r3 = IfcTools.labelTab(r2,false);
                for (int i=0;i<r3.Length;i++) panelLabelDgv.UpdateLine(i,r3[i]);
                panelLabelDgv.RemoveLinesFrom(r3.Length);
            }
            else if (mode == "BUILD")
            {
                DataItem r2 = Main.cfgGet(new object[]{ "*IFC_EXPORT*","TYPE","BUILD","GEN" });
                string[][] r3 = IfcTools.labelTab(r2,false);
                for (int i=0;i<r3.Length;i++) buildLabelDgv.UpdateLine(i,r3[i]);
                buildLabelDgv.RemoveLinesFrom(r3.Length);
            }
            else if (mode == "FRONT")
            {
                DataItem r2 = Main.cfgGet(new object[]{ "*IFC_EXPORT*","TYPE","FRONT","GEN" });
                string[][] r3 = IfcTools.labelTab(r2,false);
                for (int i=0;i<r3.Length;i++) frontLabelDgv.UpdateLine(i,r3[i]);
                frontLabelDgv.RemoveLinesFrom(r3.Length);
            }
            else if (mode == "FRAME")
            {
                // FRAME reads its generator settings from LOGI_ELEM, matching the path action
                // opens for editing.
                DataItem r2 = Main.cfgGet(new object[]{ "*IFC_EXPORT*","TYPE","LOGI_ELEM","GEN" });
                string[][] r3 = IfcTools.labelTab(r2,false);
                for (int i=0;i<r3.Length;i++) frameLabelDgv.UpdateLine(i,r3[i]);
                frameLabelDgv.RemoveLinesFrom(r3.Length);
            }

            // Both pointers are closed before the guard is cleared.
            DtaFilePointer.close(ref buildDfp);
            DtaFilePointer.close(ref projectDfp);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Comparison used to sort order names. The primary key is the text after the first "@",
        /// which is empty if there is none. The secondary key is the last backslash segment, which
        /// includes any "@" suffix. For example, "a\x@2" and "b\y@1" give keys "2" and "1", so
        /// "b\y@1" sorts first. A name without "@" sorts before any name with a non-empty suffix.
        /// </summary>
        private int orderSort(string a,string b)
        {
            string[] a1 = a.Split("@".ToCharArray());
            string a2 = a1.Length > 1 ? a1[1] : "";
            string[] a3 = a.Split("\\".ToCharArray());
            string a4 = a3.Length > 0 ? a3[a3.Length-1] : "";

            string[] b1 = b.Split("@".ToCharArray());
            string b2 = b1.Length > 1 ? b1[1] : "";
            string[] b3 = b.Split("\\".ToCharArray());
            string b4 = b3.Length > 0 ? b3[b3.Length-1] : "";

            return a2 == b2 ? a4.CompareTo(b4) : a2.CompareTo(b2);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code generated by the Windows Form Designer
        /// <summary>
        /// The designer variable used by the Windows Form designer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Method required for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IfcExportDlg));
                this.gb1 = new System.Windows.Forms.GroupBox();
                this.solidDgv = new SolriNia.Controls.CplDataGridView();
                this.refsLbl = new System.Windows.Forms.Label();
                this.tabCtrl = new System.Windows.Forms.TabControl();
                this.mainTab = new System.Windows.Forms.TabPage();
                this.gb3 = new System.Windows.Forms.GroupBox();
                this.fileLbl = new System.Windows.Forms.TextBox();
                this.getfiledBtn = new System.Windows.Forms.Button();
                this.gb2 = new System.Windows.Forms.GroupBox();
                this.projectLabelLbl = new System.Windows.Forms.Label();
                this.lotLabelLbl = new System.Windows.Forms.Label();
                this.lbl1 = new System.Windows.Forms.Label();
                this.projectLbl = new System.Windows.Forms.Label();
                this.lbl2 = new System.Windows.Forms.Label();
                this.offerLbl = new System.Windows.Forms.Label();
                this.lbl3 = new System.Windows.Forms.Label();
                this.lotLbl = new System.Windows.Forms.Label();
                this.labelingTab = new System.Windows.Forms.TabPage();
                this.cplFlowLayoutForPopup1 = new SolriNia.Controls.CplFlowLayoutForPopup();
                this.buildMP = new SolriNia.Controls.CplModalPopup();
                this.buildLabelDgv = new SolriNia.Controls.CplDataGridView();
                this.buildTxtgenBtn = new SolriNia.Controls.CplTxtgenButton();
                this.frontMP = new SolriNia.Controls.CplModalPopup();
                this.frontLabelDgv = new SolriNia.Controls.CplDataGridView();
                this.frontTxtgenBtn = new SolriNia.Controls.CplTxtgenButton();
                this.frameMP = new SolriNia.Controls.CplModalPopup();
                this.frameLabelDgv = new SolriNia.Controls.CplDataGridView();
                this.frameTxtgenBtn = new SolriNia.Controls.CplTxtgenButton();
                this.barMP = new SolriNia.Controls.CplModalPopup();
                this.barLabelDgv = new SolriNia.Controls.CplDataGridView();
                this.barTxtgenBtn = new SolriNia.Controls.CplTxtgenButton();
                this.panelMP = new SolriNia.Controls.CplModalPopup();
                this.panelLabelDgv = new SolriNia.Controls.CplDataGridView();
                this.panelTxtgenBtn = new SolriNia.Controls.CplTxtgenButton();
                this.panel4.SuspendLayout();
                this.gb1.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.solidDgv)).BeginInit();
                this.tabCtrl.SuspendLayout();
                this.mainTab.SuspendLayout();
                this.gb3.SuspendLayout();
                this.gb2.SuspendLayout();
                this.labelingTab.SuspendLayout();
                this.cplFlowLayoutForPopup1.SuspendLayout();
                this.buildMP.InternalGroupBox.SuspendLayout();
                this.buildMP.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.buildLabelDgv)).BeginInit();
                this.frontMP.InternalGroupBox.SuspendLayout();
                this.frontMP.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.frontLabelDgv)).BeginInit();
                this.frameMP.InternalGroupBox.SuspendLayout();
                this.frameMP.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.frameLabelDgv)).BeginInit();
                this.barMP.InternalGroupBox.SuspendLayout();
                this.barMP.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.barLabelDgv)).BeginInit();
                this.panelMP.InternalGroupBox.SuspendLayout();
                this.panelMP.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.panelLabelDgv)).BeginInit();
                this.SuspendLayout();
                // 
                // panel4
                // 
                this.panel4.Location = new System.Drawing.Point(599, 491);
                this.panel4.Margin = new System.Windows.Forms.Padding(5);
                this.panel4.TabIndex = 0;
                // 
                // gb1
                // 
                this.gb1.Controls.Add(this.solidDgv);
                this.gb1.Controls.Add(this.refsLbl);
                this.gb1.Location = new System.Drawing.Point(16, 42);
                this.gb1.Margin = new System.Windows.Forms.Padding(4);
                this.gb1.Name = "gb1";
                this.gb1.Padding = new System.Windows.Forms.Padding(4);
                this.gb1.Size = new System.Drawing.Size(371, 437);
                this.gb1.TabIndex = 1;
                this.gb1.TabStop = false;
                this.gb1.Text = "Artikel";
                // 
                // solidDgv
                // 
                this.solidDgv.AllowUserToAddRows = false;
                this.solidDgv.AllowUserToDeleteRows = false;
                this.solidDgv.AllowUserToResizeRows = false;
                this.solidDgv.BackgroundColor = System.Drawing.SystemColors.Window;
                this.solidDgv.ColumnHeadersVisible = false;
                this.solidDgv.Location = new System.Drawing.Point(17, 25);
                this.solidDgv.Margin = new System.Windows.Forms.Padding(4);
                this.solidDgv.Name = "solidDgv";
                this.solidDgv.ReadOnly = true;
                this.solidDgv.RowTemplate.Height = 24;
                this.solidDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                this.solidDgv.Size = new System.Drawing.Size(339, 363);
                this.solidDgv.TabIndex = 0;
                this.solidDgv.Click += new System.EventHandler(this.solidDgv_Click);
                // 
                // refsLbl
                // 
                this.refsLbl.AutoSize = true;
                this.refsLbl.Location = new System.Drawing.Point(23, 405);
                this.refsLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                this.refsLbl.Name = "refsLbl";
                this.refsLbl.Size = new System.Drawing.Size(32, 17);
                this.refsLbl.TabIndex = 1;
                this.refsLbl.Text = "refs";
                // 
                // tabCtrl
                // 
                this.tabCtrl.Controls.Add(this.mainTab);
                this.tabCtrl.Controls.Add(this.labelingTab);
                this.tabCtrl.Location = new System.Drawing.Point(407, 15);
                this.tabCtrl.Margin = new System.Windows.Forms.Padding(4);
                this.tabCtrl.Name = "tabCtrl";
                this.tabCtrl.SelectedIndex = 0;
                this.tabCtrl.Size = new System.Drawing.Size(500, 469);
                this.tabCtrl.TabIndex = 2;
                this.tabCtrl.SelectedIndexChanged += new System.EventHandler(this.tabCtrl_SelectedIndexChanged);
                // 
                // mainTab
                // 
                this.mainTab.Controls.Add(this.gb3);
                this.mainTab.Controls.Add(this.gb2);
                this.mainTab.Location = new System.Drawing.Point(4, 25);
                this.mainTab.Margin = new System.Windows.Forms.Padding(4);
                this.mainTab.Name = "mainTab";
                this.mainTab.Padding = new System.Windows.Forms.Padding(4);
                this.mainTab.Size = new System.Drawing.Size(492, 440);
                this.mainTab.TabIndex = 0;
                this.mainTab.Text = "Ausgabe";
                this.mainTab.UseVisualStyleBackColor = true;
                // 
                // gb3
                // 
                this.gb3.Controls.Add(this.fileLbl);
                this.gb3.Controls.Add(this.getfiledBtn);
                this.gb3.Location = new System.Drawing.Point(16, 149);
                this.gb3.Margin = new System.Windows.Forms.Padding(4);
                this.gb3.Name = "gb3";
                this.gb3.Padding = new System.Windows.Forms.Padding(4);
                this.gb3.Size = new System.Drawing.Size(455, 63);
                this.gb3.TabIndex = 1;
                this.gb3.TabStop = false;
                this.gb3.Text = "Datei";
                // 
                // fileLbl
                // 
                this.fileLbl.BackColor = System.Drawing.SystemColors.Window;
                this.fileLbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.fileLbl.Location = new System.Drawing.Point(31, 29);
                this.fileLbl.Name = "fileLbl";
                this.fileLbl.ReadOnly = true;
                this.fileLbl.Size = new System.Drawing.Size(361, 15);
                this.fileLbl.TabIndex = 2;
                this.fileLbl.Text = "file";
                // 
                // getfiledBtn
                // 
                this.getfiledBtn.Location = new System.Drawing.Point(399, 23);
                this.getfiledBtn.Margin = new System.Windows.Forms.Padding(4);
                this.getfiledBtn.Name = "getfiledBtn";
                this.getfiledBtn.Size = new System.Drawing.Size(48, 28);
                this.getfiledBtn.TabIndex = 12;
                this.getfiledBtn.Text = "...";
                this.getfiledBtn.UseVisualStyleBackColor = true;
                this.getfiledBtn.Click += new System.EventHandler(this.getfiledBtn_Click);
                // 
                // gb2
                // 
                this.gb2.Controls.Add(this.projectLabelLbl);
                this.gb2.Controls.Add(this.lotLabelLbl);
                this.gb2.Controls.Add(this.lbl1);
                this.gb2.Controls.Add(this.projectLbl);
                this.gb2.Controls.Add(this.lbl2);
                this.gb2.Controls.Add(this.offerLbl);
                this.gb2.Controls.Add(this.lbl3);
                this.gb2.Controls.Add(this.lotLbl);
                this.gb2.Location = new System.Drawing.Point(16, 15);
                this.gb2.Margin = new System.Windows.Forms.Padding(4);
                this.gb2.Name = "gb2";
                this.gb2.Padding = new System.Windows.Forms.Padding(4);
                this.gb2.Size = new System.Drawing.Size(455, 119);
                this.gb2.TabIndex = 0;
                this.gb2.TabStop = false;
                this.gb2.Text = "Ausgabe";
                // 
                // projectLabelLbl
                // 
                this.projectLabelLbl.AutoSize = true;
                this.projectLabelLbl.Location = new System.Drawing.Point(315, 32);
                this.projectLabelLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                this.projectLabelLbl.Name = "projectLabelLbl";
                this.projectLabelLbl.Size = new System.Drawing.Size(35, 17);
                this.projectLabelLbl.TabIndex = 12;
                this.projectLabelLbl.Text = "XXX";
                // 
                // lotLabelLbl
                // 
                this.lotLabelLbl.AutoSize = true;
                this.lotLabelLbl.Location = new System.Drawing.Point(315, 81);
                this.lotLabelLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                this.lotLabelLbl.Name = "lotLabelLbl";
                this.lotLabelLbl.Size = new System.Drawing.Size(35, 17);
                this.lotLabelLbl.TabIndex = 13;
                this.lotLabelLbl.Text = "XXX";
                // 
                // lbl1
                // 
                this.lbl1.AutoSize = true;
                this.lbl1.Location = new System.Drawing.Point(28, 32);
                this.lbl1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                this.lbl1.Name = "lbl1";
                this.lbl1.Size = new System.Drawing.Size(54, 17);
                this.lbl1.TabIndex = 6;
                this.lbl1.Text = "Auftrag";
                // 
                // projectLbl
                // 
                this.projectLbl.AutoSize = true;
                this.projectLbl.Location = new System.Drawing.Point(169, 32);
                this.projectLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                this.projectLbl.Name = "projectLbl";
                this.projectLbl.Size = new System.Drawing.Size(35, 17);
                this.projectLbl.TabIndex = 7;
                this.projectLbl.Text = "XXX";
                // 
                // lbl2
                // 
                this.lbl2.AutoSize = true;
                this.lbl2.Location = new System.Drawing.Point(28, 57);
                this.lbl2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                this.lbl2.Name = "lbl2";
                this.lbl2.Size = new System.Drawing.Size(61, 17);
                this.lbl2.TabIndex = 8;
                this.lbl2.Text = "Angebot";
                // 
                // offerLbl
                // 
                this.offerLbl.AutoSize = true;
                this.offerLbl.Location = new System.Drawing.Point(169, 57);
                this.offerLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                this.offerLbl.Name = "offerLbl";
                this.offerLbl.Size = new System.Drawing.Size(35, 17);
                this.offerLbl.TabIndex = 9;
                this.offerLbl.Text = "XXX";
                // 
                // lbl3
                // 
                this.lbl3.AutoSize = true;
                this.lbl3.Location = new System.Drawing.Point(28, 81);
                this.lbl3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                this.lbl3.Name = "lbl3";
                this.lbl3.Size = new System.Drawing.Size(103, 17);
                this.lbl3.TabIndex = 10;
                this.lbl3.Text = "Teilauftrag/Los";
                // 
                // lotLbl
                // 
                this.lotLbl.AutoSize = true;
                this.lotLbl.Location = new System.Drawing.Point(169, 81);
                this.lotLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                this.lotLbl.Name = "lotLbl";
                this.lotLbl.Size = new System.Drawing.Size(35, 17);
                this.lotLbl.TabIndex = 11;
                this.lotLbl.Text = "XXX";
                // 
                // labelingTab
                // 
                this.labelingTab.Controls.Add(this.cplFlowLayoutForPopup1);
                this.labelingTab.Location = new System.Drawing.Point(4, 25);
                this.labelingTab.Margin = new System.Windows.Forms.Padding(4);
                this.labelingTab.Name = "labelingTab";
                this.labelingTab.Padding = new System.Windows.Forms.Padding(4);
                this.labelingTab.Size = new System.Drawing.Size(492, 440);
                this.labelingTab.TabIndex = 1;
                this.labelingTab.Text = "Beschriftung";
                this.labelingTab.UseVisualStyleBackColor = true;
                // 
                // cplFlowLayoutForPopup1
                // 
                this.cplFlowLayoutForPopup1.Controls.Add(this.buildMP);
                this.cplFlowLayoutForPopup1.Controls.Add(this.frontMP);
                this.cplFlowLayoutForPopup1.Controls.Add(this.frameMP);
                this.cplFlowLayoutForPopup1.Controls.Add(this.barMP);
                this.cplFlowLayoutForPopup1.Controls.Add(this.panelMP);
                this.cplFlowLayoutForPopup1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
                this.cplFlowLayoutForPopup1.Location = new System.Drawing.Point(8, 7);
                this.cplFlowLayoutForPopup1.Margin = new System.Windows.Forms.Padding(4);
                this.cplFlowLayoutForPopup1.Name = "cplFlowLayoutForPopup1";
                this.cplFlowLayoutForPopup1.Size = new System.Drawing.Size(1387, 545);
                this.cplFlowLayoutForPopup1.TabIndex = 1;
                // 
                // buildMP
                // 
                this.buildMP.AutoSize = true;
                this.buildMP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                this.buildMP.BackColor = System.Drawing.Color.Transparent;
                this.buildMP.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
                this.buildMP.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("buildMP.InternalButton.Image")));
                this.buildMP.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
                this.buildMP.InternalButton.Location = new System.Drawing.Point(3, 0);
                this.buildMP.InternalButton.Margin = new System.Windows.Forms.Padding(4);
                this.buildMP.InternalButton.Name = "InternalButton";
                this.buildMP.InternalButton.Size = new System.Drawing.Size(344, 23);
                this.buildMP.InternalButton.TabIndex = 0;
                this.buildMP.InternalButton.Tag = "buildBtn";
                this.buildMP.InternalButton.Text = "Auftrag/Teilauftrag";
                this.buildMP.InternalButton.UseVisualStyleBackColor = true;
                this.buildMP.InternalButton.Click += new System.EventHandler(this.buildMP_InternalButton_Click);
                // 
                // buildMP.InternalGroupBox
                // 
                this.buildMP.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
                this.buildMP.InternalGroupBox.Controls.Add(this.buildLabelDgv);
                this.buildMP.InternalGroupBox.Controls.Add(this.buildTxtgenBtn);
                this.buildMP.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
                this.buildMP.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
                this.buildMP.InternalGroupBox.Name = "InternalGroupBox";
                this.buildMP.InternalGroupBox.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
                this.buildMP.InternalGroupBox.Size = new System.Drawing.Size(344, 178);
                this.buildMP.InternalGroupBox.TabIndex = 1;
                this.buildMP.InternalGroupBox.TabStop = false;
                this.buildMP.InternalGroupBox.Visible = false;
                this.buildMP.Location = new System.Drawing.Point(5, 5);
                this.buildMP.Margin = new System.Windows.Forms.Padding(5);
                this.buildMP.Name = "buildMP";
                this.buildMP.Size = new System.Drawing.Size(468, 207);
                this.buildMP.TabIndex = 4;
                // 
                // buildLabelDgv
                // 
                this.buildLabelDgv.AllowUserToAddRows = false;
                this.buildLabelDgv.AllowUserToResizeRows = false;
                this.buildLabelDgv.BackgroundColor = System.Drawing.SystemColors.Window;
                this.buildLabelDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                this.buildLabelDgv.ColumnHeadersVisible = false;
                this.buildLabelDgv.Location = new System.Drawing.Point(10, 16);
                this.buildLabelDgv.Name = "buildLabelDgv";
                this.buildLabelDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                this.buildLabelDgv.Size = new System.Drawing.Size(323, 107);
                this.buildLabelDgv.TabIndex = 13;
                // 
                // buildTxtgenBtn
                // 
                this.buildTxtgenBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
                this.buildTxtgenBtn.Image = global::SolriNia.Properties.Resources.label_settings;
                this.buildTxtgenBtn.Location = new System.Drawing.Point(293, 127);
                this.buildTxtgenBtn.Margin = new System.Windows.Forms.Padding(1);
                this.buildTxtgenBtn.Name = "buildTxtgenBtn";
                this.buildTxtgenBtn.Size = new System.Drawing.Size(40, 40);
                this.buildTxtgenBtn.TabIndex = 12;
                this.buildTxtgenBtn.Tag = "btn_txtgen";
                this.buildTxtgenBtn.UseVisualStyleBackColor = true;
                this.buildTxtgenBtn.Click += new System.EventHandler(this.buildTxtgenBtn_Click);
                // 
                // frontMP
                // 
                this.frontMP.AutoSize = true;
                this.frontMP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                this.frontMP.BackColor = System.Drawing.Color.Transparent;
                this.frontMP.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
                this.frontMP.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("frontMP.InternalButton.Image")));
                this.frontMP.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
                this.frontMP.InternalButton.Location = new System.Drawing.Point(3, 0);
                this.frontMP.InternalButton.Margin = new System.Windows.Forms.Padding(4);
                this.frontMP.InternalButton.Name = "InternalButton";
                this.frontMP.InternalButton.Size = new System.Drawing.Size(344, 23);
                this.frontMP.InternalButton.TabIndex = 0;
                this.frontMP.InternalButton.Tag = "frontBtn";
                this.frontMP.InternalButton.Text = "Fassadenansichten";
                this.frontMP.InternalButton.UseVisualStyleBackColor = true;
                this.frontMP.InternalButton.Click += new System.EventHandler(this.frontMP_InternalButton_Click);
                // 
                // frontMP.InternalGroupBox
                // 
                this.frontMP.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
                this.frontMP.InternalGroupBox.Controls.Add(this.frontLabelDgv);
                this.frontMP.InternalGroupBox.Controls.Add(this.frontTxtgenBtn);
                this.frontMP.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
                this.frontMP.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
                this.frontMP.InternalGroupBox.Name = "InternalGroupBox";
                this.frontMP.InternalGroupBox.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
                this.frontMP.InternalGroupBox.Size = new System.Drawing.Size(344, 178);
                this.frontMP.InternalGroupBox.TabIndex = 1;
                this.frontMP.InternalGroupBox.TabStop = false;
                this.frontMP.InternalGroupBox.Visible = false;
                this.frontMP.Location = new System.Drawing.Point(5, 222);
                this.frontMP.Margin = new System.Windows.Forms.Padding(5);
                this.frontMP.Name = "frontMP";
                this.frontMP.Size = new System.Drawing.Size(468, 207);
                this.frontMP.TabIndex = 3;
                // 
                // frontLabelDgv
                // 
                this.frontLabelDgv.AllowUserToAddRows = false;
                this.frontLabelDgv.AllowUserToResizeRows = false;
                this.frontLabelDgv.BackgroundColor = System.Drawing.SystemColors.Window;
                this.frontLabelDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                this.frontLabelDgv.ColumnHeadersVisible = false;
                this.frontLabelDgv.Location = new System.Drawing.Point(10, 16);
                this.frontLabelDgv.Name = "frontLabelDgv";
                this.frontLabelDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                this.frontLabelDgv.Size = new System.Drawing.Size(323, 107);
                this.frontLabelDgv.TabIndex = 13;
                // 
                // frontTxtgenBtn
                // 
                this.frontTxtgenBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
                this.frontTxtgenBtn.Image = global::SolriNia.Properties.Resources.label_settings;
                this.frontTxtgenBtn.Location = new System.Drawing.Point(293, 127);
                this.frontTxtgenBtn.Margin = new System.Windows.Forms.Padding(1);
                this.frontTxtgenBtn.Name = "frontTxtgenBtn";
                this.frontTxtgenBtn.Size = new System.Drawing.Size(40, 40);
                this.frontTxtgenBtn.TabIndex = 12;
                this.frontTxtgenBtn.Tag = "btn_txtgen";
                this.frontTxtgenBtn.UseVisualStyleBackColor = true;
                this.frontTxtgenBtn.Click += new System.EventHandler(this.frontTxtgenBtn_Click);
                // 
                // frameMP
                // 
                this.frameMP.AutoSize = true;
                this.frameMP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                this.frameMP.BackColor = System.Drawing.Color.Transparent;
                this.frameMP.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
                this.frameMP.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("frameMP.InternalButton.Image")));
                this.frameMP.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
                this.frameMP.InternalButton.Location = new System.Drawing.Point(3, 0);
                this.frameMP.InternalButton.Margin = new System.Windows.Forms.Padding(4);
                this.frameMP.InternalButton.Name = "InternalButton";
                this.frameMP.InternalButton.Size = new System.Drawing.Size(344, 23);
                this.frameMP.InternalButton.TabIndex = 0;
                this.frameMP.InternalButton.Tag = "frameBtn";
                this.frameMP.InternalButton.Text = "Einsatzelemente";
                this.frameMP.InternalButton.UseVisualStyleBackColor = true;
                this.frameMP.InternalButton.Click += new System.EventHandler(this.frameMP_InternalButton_Click);
                // 
                // frameMP.InternalGroupBox
                // 
                this.frameMP.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
                this.frameMP.InternalGroupBox.Controls.Add(this.frameLabelDgv);
                this.frameMP.InternalGroupBox.Controls.Add(this.frameTxtgenBtn);
                this.frameMP.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
                this.frameMP.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
                this.frameMP.InternalGroupBox.Name = "InternalGroupBox";
                this.frameMP.InternalGroupBox.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
                this.frameMP.InternalGroupBox.Size = new System.Drawing.Size(344, 178);
                this.frameMP.InternalGroupBox.TabIndex = 1;
                this.frameMP.InternalGroupBox.TabStop = false;
                this.frameMP.InternalGroupBox.Visible = false;
                this.frameMP.Location = new System.Drawing.Point(483, 5);
                this.frameMP.Margin = new System.Windows.Forms.Padding(5);
                this.frameMP.Name = "frameMP";
                this.frameMP.Size = new System.Drawing.Size(468, 207);
                this.frameMP.TabIndex = 2;
                // 
                // frameLabelDgv
                // 
                this.frameLabelDgv.AllowUserToAddRows = false;
                this.frameLabelDgv.AllowUserToResizeRows = false;
                this.frameLabelDgv.BackgroundColor = System.Drawing.SystemColors.Window;
                this.frameLabelDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                this.frameLabelDgv.ColumnHeadersVisible = false;
                this.frameLabelDgv.Location = new System.Drawing.Point(10, 16);
                this.frameLabelDgv.Name = "frameLabelDgv";
                this.frameLabelDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                this.frameLabelDgv.Size = new System.Drawing.Size(323, 107);
                this.frameLabelDgv.TabIndex = 13;
                // 
                // frameTxtgenBtn
                // 
                this.frameTxtgenBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
                this.frameTxtgenBtn.Image = global::SolriNia.Properties.Resources.label_settings;
                this.frameTxtgenBtn.Location = new System.Drawing.Point(293, 127);
                this.frameTxtgenBtn.Margin = new System.Windows.Forms.Padding(1);
                this.frameTxtgenBtn.Name = "frameTxtgenBtn";
                this.frameTxtgenBtn.Size = new System.Drawing.Size(40, 40);
                this.frameTxtgenBtn.TabIndex = 12;
                this.frameTxtgenBtn.Tag = "btn_txtgen";
                this.frameTxtgenBtn.UseVisualStyleBackColor = true;
                this.frameTxtgenBtn.Click += new System.EventHandler(this.frameTxtgenBtn_Click);
                // 
                // barMP
                // 
                this.barMP.AutoSize = true;
                this.barMP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                this.barMP.BackColor = System.Drawing.Color.Transparent;
                this.barMP.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
                this.barMP.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("barMP.InternalButton.Image")));
                this.barMP.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
                this.barMP.InternalButton.Location = new System.Drawing.Point(3, 0);
                this.barMP.InternalButton.Margin = new System.Windows.Forms.Padding(4);
                this.barMP.InternalButton.Name = "InternalButton";
                this.barMP.InternalButton.Size = new System.Drawing.Size(344, 23);
                this.barMP.InternalButton.TabIndex = 0;
                this.barMP.InternalButton.Tag = "barBtn";
                this.barMP.InternalButton.Text = "Stäbe";
                this.barMP.InternalButton.UseVisualStyleBackColor = true;
                this.barMP.InternalButton.Click += new System.EventHandler(this.barMP_InternalButton_Click);
                // 
                // barMP.InternalGroupBox
                // 
                this.barMP.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
                this.barMP.InternalGroupBox.Controls.Add(this.barLabelDgv);
                this.barMP.InternalGroupBox.Controls.Add(this.barTxtgenBtn);
                this.barMP.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
                this.barMP.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
                this.barMP.InternalGroupBox.Name = "InternalGroupBox";
                this.barMP.InternalGroupBox.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
                this.barMP.InternalGroupBox.Size = new System.Drawing.Size(344, 178);
                this.barMP.InternalGroupBox.TabIndex = 1;
                this.barMP.InternalGroupBox.TabStop = false;
                this.barMP.InternalGroupBox.Visible = false;
                this.barMP.Location = new System.Drawing.Point(483, 222);
                this.barMP.Margin = new System.Windows.Forms.Padding(5);
                this.barMP.Name = "barMP";
                this.barMP.Size = new System.Drawing.Size(468, 207);
                this.barMP.TabIndex = 1;
                // 
                // barLabelDgv
                // 
                this.barLabelDgv.AllowUserToAddRows = false;
                this.barLabelDgv.AllowUserToResizeRows = false;
                this.barLabelDgv.BackgroundColor = System.Drawing.SystemColors.Window;
                this.barLabelDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                this.barLabelDgv.ColumnHeadersVisible = false;
                this.barLabelDgv.Location = new System.Drawing.Point(10, 16);
                this.barLabelDgv.Name = "barLabelDgv";
                this.barLabelDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                this.barLabelDgv.Size = new System.Drawing.Size(323, 107);
                this.barLabelDgv.TabIndex = 13;
                // 
                // barTxtgenBtn
                // 
                this.barTxtgenBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
                this.barTxtgenBtn.Image = global::SolriNia.Properties.Resources.label_settings;
                this.barTxtgenBtn.Location = new System.Drawing.Point(293, 127);
                this.barTxtgenBtn.Margin = new System.Windows.Forms.Padding(1);
                this.barTxtgenBtn.Name = "barTxtgenBtn";
                this.barTxtgenBtn.Size = new System.Drawing.Size(40, 40);
                this.barTxtgenBtn.TabIndex = 12;
                this.barTxtgenBtn.Tag = "btn_txtgen";
                this.barTxtgenBtn.UseVisualStyleBackColor = true;
                this.barTxtgenBtn.Click += new System.EventHandler(this.barTxtgenBtn_Click);
                // 
                // panelMP
                // 
                this.panelMP.AutoSize = true;
                this.panelMP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                this.panelMP.BackColor = System.Drawing.Color.Transparent;
                this.panelMP.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
                this.panelMP.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("panelMP.InternalButton.Image")));
                this.panelMP.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
                this.panelMP.InternalButton.Location = new System.Drawing.Point(3, 0);
                this.panelMP.InternalButton.Margin = new System.Windows.Forms.Padding(4);
                this.panelMP.InternalButton.Name = "InternalButton";
                this.panelMP.InternalButton.Size = new System.Drawing.Size(344, 23);
                this.panelMP.InternalButton.TabIndex = 0;
                this.panelMP.InternalButton.Tag = "panelBtn";
                this.panelMP.InternalButton.Text = "Füllungen";
                this.panelMP.InternalButton.UseVisualStyleBackColor = true;
                this.panelMP.InternalButton.Click += new System.EventHandler(this.panelMP_InternalButton_Click);
                // 
                // panelMP.InternalGroupBox
                // 
                this.panelMP.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
                this.panelMP.InternalGroupBox.Controls.Add(this.panelLabelDgv);
                this.panelMP.InternalGroupBox.Controls.Add(this.panelTxtgenBtn);
                this.panelMP.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
                this.panelMP.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
                this.panelMP.InternalGroupBox.Name = "InternalGroupBox";
                this.panelMP.InternalGroupBox.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
                this.panelMP.InternalGroupBox.Size = new System.Drawing.Size(344, 178);
                this.panelMP.InternalGroupBox.TabIndex = 1;
                this.panelMP.InternalGroupBox.TabStop = false;
                this.panelMP.InternalGroupBox.Visible = false;
                this.panelMP.Location = new System.Drawing.Point(961, 5);
                this.panelMP.Margin = new System.Windows.Forms.Padding(5);
                this.panelMP.Name = "panelMP";
                this.panelMP.Size = new System.Drawing.Size(468, 207);
                this.panelMP.TabIndex = 0;
                // 
                // panelLabelDgv
                // 
                this.panelLabelDgv.AllowUserToAddRows = false;
                this.panelLabelDgv.AllowUserToResizeRows = false;
                this.panelLabelDgv.BackgroundColor = System.Drawing.SystemColors.Window;
                this.panelLabelDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                this.panelLabelDgv.ColumnHeadersVisible = false;
                this.panelLabelDgv.Location = new System.Drawing.Point(10, 16);
                this.panelLabelDgv.Name = "panelLabelDgv";
                this.panelLabelDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                this.panelLabelDgv.Size = new System.Drawing.Size(323, 107);
                this.panelLabelDgv.TabIndex = 13;
                // 
                // panelTxtgenBtn
                // 
                this.panelTxtgenBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
                this.panelTxtgenBtn.Image = global::SolriNia.Properties.Resources.label_settings;
                this.panelTxtgenBtn.Location = new System.Drawing.Point(293, 127);
                this.panelTxtgenBtn.Margin = new System.Windows.Forms.Padding(1);
                this.panelTxtgenBtn.Name = "panelTxtgenBtn";
                this.panelTxtgenBtn.Size = new System.Drawing.Size(40, 40);
                this.panelTxtgenBtn.TabIndex = 12;
                this.panelTxtgenBtn.Tag = "btn_txtgen";
                this.panelTxtgenBtn.UseVisualStyleBackColor = true;
                this.panelTxtgenBtn.Click += new System.EventHandler(this.panelTxtgenBtn_Click);
                // 
                // IfcExportDlg
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(915, 530);
                this.Controls.Add(this.tabCtrl);
                this.Controls.Add(this.gb1);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.Margin = new System.Windows.Forms.Padding(5);
                this.Name = "AthIfcExportDlg";
                this.Text = "Export IFC";
                this.Controls.SetChildIndex(this.gb1, 0);
                this.Controls.SetChildIndex(this.tabCtrl, 0);
                this.Controls.SetChildIndex(this.panel4, 0);
                this.panel4.ResumeLayout(false);
                this.gb1.ResumeLayout(false);
                this.gb1.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.solidDgv)).EndInit();
                this.tabCtrl.ResumeLayout(false);
                this.mainTab.ResumeLayout(false);
                this.gb3.ResumeLayout(false);
                this.gb3.PerformLayout();
                this.gb2.ResumeLayout(false);
                this.gb2.PerformLayout();
                this.labelingTab.ResumeLayout(false);
                this.cplFlowLayoutForPopup1.ResumeLayout(false);
                this.cplFlowLayoutForPopup1.PerformLayout();
                this.buildMP.InternalGroupBox.ResumeLayout(false);
                this.buildMP.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.buildLabelDgv)).EndInit();
                this.frontMP.InternalGroupBox.ResumeLayout(false);
                this.frontMP.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.frontLabelDgv)).EndInit();
                this.frameMP.InternalGroupBox.ResumeLayout(false);
                this.frameMP.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.frameLabelDgv)).EndInit();
                this.barMP.InternalGroupBox.ResumeLayout(false);
                this.barMP.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.barLabelDgv)).EndInit();
                this.panelMP.InternalGroupBox.ResumeLayout(false);
                this.panelMP.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.panelLabelDgv)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();

        }
        #endregion
        private GroupBox gb1;
        private Label refsLbl;
        private TabControl tabCtrl;
        private TabPage mainTab;
        private GroupBox gb3;
        private GroupBox gb2;
        private TabPage labelingTab;
        private Label lbl1;
        private Label projectLbl;
        private Label lbl2;
        private Label offerLbl;
        private Label lbl3;
        private Label lotLbl;
        /// <summary>
        /// Opens the file dialog through action and stores the chosen path as TARGET.
        /// </summary>
        private Button getfiledBtn;
        private CplModalPopup panelMP;
        private CplDataGridView panelLabelDgv;
        private CplTxtgenButton panelTxtgenBtn;
        /// <summary>
        /// Hosts the five popups; action opens one with UpdateView or closes all with CloseAll.
        /// </summary>
        private CplFlowLayoutForPopup cplFlowLayoutForPopup1;
        private CplModalPopup buildMP;
        private CplDataGridView buildLabelDgv;
        private CplTxtgenButton buildTxtgenBtn;
        private CplModalPopup frontMP;
        private CplDataGridView frontLabelDgv;
        private CplTxtgenButton frontTxtgenBtn;
        private CplModalPopup frameMP;
        private CplDataGridView frameLabelDgv;
        private CplTxtgenButton frameTxtgenBtn;
        private CplModalPopup barMP;
        private CplDataGridView barLabelDgv;
        private CplTxtgenButton barTxtgenBtn;
        /// <summary>
        /// Rows appear in orderSort order, and both action and defaults use row indices as
        /// positions in that sorted list.
        /// </summary>
        private CplDataGridView solidDgv;
        private Label projectLabelLbl;
        private Label lotLabelLbl;
        /// <summary>
        /// A read-only text box showing the stored TARGET path.
        /// </summary>
        private TextBox fileLbl;
    }
}
