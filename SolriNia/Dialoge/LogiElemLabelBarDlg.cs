/*
 * A dialog that lets the user choose which bar entries of the origin element get labels, and
 * stores that choice as an ordered key list. menu reads the origin entity from the "LOGI_ELEM"
 * attribute set. It calls init, which copies a stored order from the entity's object data, or from
 * its linked BIM model object for elevation types, into the attribute "LABEL_BAR\\ORDER" and
 * creates default leader settings if none exist. It then shows the form, whose list preselects the
 * stored keys and rewrites that attribute on every selection change. When the dialog returns 1,
 * menu writes the attribute back into the object data.
 */
namespace SolriNia.Dialoge
{
    using SolriNia.Basics;
    using Cpl_Net;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class LogiElemLabelBarDlg : CplForm
    {
        /// <summary>
        /// One row per bar key: the row's own text stays empty, subitem 1 holds the key and subitem
        /// 2 its label; a selected row means the key is in the order.
        /// </summary>
        private ListView orderLv;
        private Label orderLbl;
        private IContainer components = null;

        public LogiElemLabelBarDlg()
        {
            this.InitializeComponent();
            this.m_isInitialized = true;
        }

        public override void DlgInit()
        {
            base.setFormText("ATH_CS_LOGI_002", "Stäbe beschriften");
            this.m_helpTopic = "ath_logi_elem_label_bar";
            this.m_bez = "LOGI_ELEM_LABEL_BAR";
            this.setRscMAP();
            this.setHelpMAP();
            // If Main.logiElemBars returns null, keys stays empty and the list ends up empty.
            AttributeMgr mgr = new AttributeMgr("LOGI_ELEM");
            Ename ent = new Ename();
            mgr.att_get("ORIG", ref ent);
            DataItem tag = Main.logiElemBars(ent);
            object[] keys = new object[0];
            if (tag != null)
                tag.getKeyList(ref keys);
            string[] order = new string[0];
            mgr.att_get("LABEL_BAR\\ORDER", ref order);
            // The loop runs backwards so that RemoveAt does not shift entries not yet checked; it
            // drops stored keys that no longer exist, e.g. keys {A,B} and order {C,A} give {A}.
            for (int i = order.Length - 1; i >= 0; i--)
            {
                if (!CplArray.Contains<object>(keys, order[i]))
                    order = CplArray.RemoveAt<string>(order, i);
            }
            // When no stored key survives, every key is preselected by copying keys into order;
            // Array.Copy casts each element and throws if a key is not a string.
            if (order.Length == 0)
            {
                order = new string[keys.Length];
                if (keys.Length > 0)
                    Array.Copy(keys, order, keys.Length);
            }
            // While this flag is set, the selection handler returns at once, so filling and
            // preselecting rows does not overwrite the stored order.
            this.m_defaults_is_running = true;
            this.orderLv.Clear();
            this.orderLv.Columns.Add("");
            this.orderLv.Columns.Add("");
            this.orderLv.Columns.Add("");
            for (int i = 0; i < keys.Length; i++)
            {
                string key = (string)keys[i];
                string val = "";
                // Only keys that have a LABEL entry get a row; tag cannot be null here because
                // keys is non-empty only when tag was found.
                if (tag.get(new object[] { key, "LABEL" }, ref val))
                {
                    ListViewItem item = new ListViewItem();
                    item.SubItems.Add(key);
                    item.SubItems.Add(val);
                    this.orderLv.Items.Add(item);
                    item.Selected = CplArray.Contains<string>(order, key);
                }
            }
            this.m_defaults_is_running = false;
            this.orderLv.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.orderLv.Select();
        }

        private void setRscMAP()
        {
            base.RSC_MAP.Add(new CtrlResourceItem(this.orderLbl.Name, "ATH_DCL_BGR_008", "Artikel"));
            base.RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            base.RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
            base.upd("RSC", base.Controls);
        }

        private void setHelpMAP()
        {
            base.HLP_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            base.HLP_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            base.HLP_MAP.Add(new CtrlResourceItem(this.btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        /// <summary>
        /// Rebuilds the whole order from the currently selected rows on each change and stores it
        /// in the attribute set.
        /// </summary>
        private void orderLv_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (this.m_defaults_is_running)
                return;
            AttributeMgr mgr = new AttributeMgr("LOGI_ELEM");
            Ename ent = new Ename();
            mgr.att_get("ORIG", ref ent);
            DataItem tag = Main.logiElemBars(ent);
            object[] keys = new object[0];
            if (tag != null)
                tag.getKeyList(ref keys);
            string[] order = null;
            int[] selIndex = new int[this.orderLv.SelectedIndices.Count];
            this.orderLv.SelectedIndices.CopyTo(selIndex, 0);
            // InsertAt at position 0 reverses the selection order: rows 0 and 2 selected give
            // {key2, key0}; with no selection, order stays null and null is stored.
            foreach (int index in selIndex)
                order = CplArray.InsertAt<string>(order, 0, this.orderLv.Items[index].SubItems[1].Text);
            mgr.att_set("LABEL_BAR\\ORDER", order);
        }

        /// <summary>
        /// Moves persisted settings from the drawing object into the attribute set before the
        /// dialog opens.
        /// </summary>
        private static void init()
        {
            AttributeMgr mgr = new AttributeMgr("LOGI_ELEM");
            DtaFilePointer bimHandle = new DtaFilePointer();
            DtaFilePointer file2 = new DtaFilePointer();
            Ename dimEnt = new Ename();
            // flag is true only when the origin entity was read; without it no handle is opened
            // and the default leader block is not created.
            bool flag = mgr.att_get("ORIG", ref dimEnt);
            if (flag)
                bimHandle = DtaFilePointer.open(DtaType.OBJECT, DtaFilePointer.kReadWrite, dimEnt, null);
            Ename bimEnt = new Ename();
            bool flag2 = false;
            object[] keys;
            // For elevation types, the data lives in the object named by the BIM_MODEL entry;
            // flag2 is true only when that link was read, and file2 is then used instead of
            // bimHandle.
            if (cpl.elevationType(dimEnt))
            {
                if (bimHandle != null)
                {
                    keys = new object[1];
                    keys[0]="BIM_MODEL";
					flag2 = bimHandle.get(keys, ref bimEnt);
                }
                if (flag2)
                    file2 = DtaFilePointer.open(DtaType.OBJECT, DtaFilePointer.kReadWrite, bimEnt, null);
            }
            string[] order = new string[0];
            // order stays empty when no handle is open or no ORDER entry exists.
            if ((flag2 ? file2 : bimHandle) != null)
            {
                keys = new object[4]; 
				keys[0]="DIMENSION";
				keys[1]="LABEL";
				keys[2]="BAR";
				keys[3]="ORDER";
				(flag2 ? file2 : bimHandle).get(keys, ref order);
            }
            DataItem obj2 = null;
            if (flag2)
            {
                obj2 = new DataItem();
                keys = new object[4]; 
				keys[0]="DIMENSION";
				keys[1]="LABEL";
				keys[2]="BAR";
				keys[3]="LDR";
				obj2 = file2.get(keys);
            }
            else if (flag)
            {
                obj2 = new DataItem();
                keys = new object[4];
                keys[0]="DIMENSION";
                keys[1]="LABEL";
                keys[2]="BAR";
                keys[3]="LDR";
				obj2 = bimHandle.get(keys);
            }
            // Only a non-empty stored order replaces the attribute, so an older attribute value
            // survives otherwise.
            if (order.Length > 0)
                mgr.att_set("LABEL_BAR\\ORDER", order);
            // A missing LDR block is filled with defaults (direction "H", no frame, no baseline,
            // align "TC") and written to the same object it was read from.
            if (flag && (obj2 == null))
            {
                obj2 = Main.ldrSubtypeInit("BAR", "ATH");
                obj2.set("DIR", "H");
                obj2.set("FRAME", 0);
                obj2.set("BASELINE", 0);
                obj2.set("ALIGN", "TC");
                if (flag2)
                {
                    keys = new object[4]; 
					keys[0]="DIMENSION";
					keys[1]="LABEL";
					keys[2]="BAR";
					keys[3]="LDR";
					file2.set(keys, obj2);
                }
                else
                {
                    keys = new object[4]; 
					keys[0]="DIMENSION";
					keys[1]="LABEL";
					keys[2]="BAR";
					keys[3]="LDR";
					bimHandle.set(keys, obj2);
                }
            }
            // Each handle is closed only when its own open step ran.
            if (flag)
                DtaFilePointer.close(ref bimHandle);
            if (flag2)
                DtaFilePointer.close(ref file2);
        }

        public void menu()
        {
            AttributeMgr mgr = new AttributeMgr("LOGI_ELEM");
            Ename ent = new Ename();
            mgr.att_get("ORIG", ref ent);
            // init must run before ShowDialog so that DlgInit finds the copied order in the
            // attribute set.
            init();
            this.ShowDialog();
            // The target object is chosen as in init: the origin entity's data, or its BIM model
            // object for elevation types.
            if (this.m_ret == 1)
            {
                string[] order = new string[0];
                if (mgr.att_get("LABEL_BAR\\ORDER", ref order))
                {
                    DtaFilePointer barFh = DtaFilePointer.open(DtaType.OBJECT, DtaFilePointer.kReadWrite, ent, null);
                    Ename bimEnt = new Ename();
                    if (cpl.elevationType(ent) && (barFh != null) && barFh.get(new object[] { "BIM_MODEL" }, ref bimEnt))
                    {
                        DtaFilePointer.close(ref barFh);
                        barFh = DtaFilePointer.open(DtaType.OBJECT, DtaFilePointer.kReadWrite, bimEnt, null);
                    }
                    if (barFh != null)
                        barFh.set(new object[] { "DIMENSION", "LABEL", "BAR", "ORDER" }, order);
                    DtaFilePointer.close(ref barFh);
                }
            }
        }

        /// <summary>
        /// Releases designer components before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; panel4 and the OK, Cancel and Help buttons come from the base form and
        /// are only positioned or reordered here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(LogiElemLabelBarDlg));
            this.orderLv = new ListView();
            this.orderLbl = new Label();
            this.panel4.SuspendLayout();
            base.SuspendLayout();
            this.panel4.Location = new Point(0x51, 0xd6);
            this.panel4.TabIndex = 0;
            this.orderLv.FullRowSelect = true;
            this.orderLv.HeaderStyle = ColumnHeaderStyle.None;
            this.orderLv.HideSelection = false;
            this.orderLv.Location = new Point(9, 30);
            this.orderLv.Name = "orderLv";
            this.orderLv.Size = new Size(0x12e, 0xb2);
            this.orderLv.TabIndex = 1;
            this.orderLv.UseCompatibleStateImageBehavior = false;
            this.orderLv.View = View.Details;
            this.orderLv.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.orderLv_ItemSelectionChanged);
            this.orderLbl.AutoSize = true;
            this.orderLbl.Location = new Point(12, 9);
            this.orderLbl.Name = "orderLbl";
            this.orderLbl.Size = new Size(36, 13);
            this.orderLbl.TabIndex = 2;
            this.orderLbl.Text = "Artikel";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x13e, 0xf6);
            base.Controls.Add(this.orderLbl);
            base.Controls.Add(this.orderLv);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)manager.GetObject("$this.Icon");
            base.Name = "AthLogiElemLabelBarDlg";
            this.Text = "Stäbe beschriften";
            base.Controls.SetChildIndex(this.panel4, 0);
            base.Controls.SetChildIndex(this.orderLv, 0);
            base.Controls.SetChildIndex(this.orderLbl, 0);
            this.panel4.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
