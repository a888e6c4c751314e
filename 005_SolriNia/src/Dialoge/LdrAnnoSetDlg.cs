/*
 * Edits the leader annotation scale settings kept in the "*LDR_ANNO*" configuration section. The
 * right list shows the drawing's scale list from Main.acad_scale_list, and the left list shows
 * either the stored factor list LDR (scalable mode, ANNOSCALE = 1) or the single DIMSCALE value.
 * Each event handler writes its change into the configuration and then calls defaults(), which
 * rebuilds the controls from the configuration alone. defaults0() rebuilds the right list and
 * resolves ACT_IDX, so it must run before defaults() whenever the mode changes.
 * m_defaults_is_running is set while either rebuild runs, so the handlers ignore the change events
 * those rebuilds raise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CplArray_Net;
using Cpl_Net;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// The form keeps no copy of the settings; every value shown is read back from Main's
    /// configuration, so changes apply even if the dialog is cancelled.
    /// </summary>
    public class LdrAnnoSetDlg : CplForm
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Drawing scales; row i is the entry at position i of the scale list, shown as a marker, a
        /// tab and the scale name.
        /// </summary>
        private System.Windows.Forms.ListBox scalesLb;
        private System.Windows.Forms.Label scaleLbl;
        /// <summary>
        /// Factor box; its value is accepted only when it matches a scale in the drawing's list
        /// exactly.
        /// </summary>
        private SolriNia.Controls.cplTextBox scaleTb;
        private System.Windows.Forms.Button remBtn;
        private System.Windows.Forms.Button addBtn;
        private System.Windows.Forms.Label scalesLbl;
        private System.Windows.Forms.Label ldrLbl;
        /// <summary>
        /// Left list; in scalable mode its rows follow the order of the stored LDR array.
        /// </summary>
        private System.Windows.Forms.ListBox ldrLb;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.CheckBox ignScaleChk;
        private System.Windows.Forms.CheckBox dimannoChk;
        private System.Windows.Forms.PictureBox annoImg;

        public LdrAnnoSetDlg()
        {
		    InitializeComponent();
		    // Set only after the controls exist, presumably so the base form can tell a finished
		    // construction from a partial one.
		    m_isInitialized = true;

	    }
        /// <summary>
        /// Order matters: the resource and help maps use the control names, and defaults0 must
        /// resolve ACT_IDX before defaults reads it.
        /// </summary>
        public override void DlgInit()
        {
            this.setFormText("ATH_DCL_DIM_109", "Massstäbe Beschriftung");
            m_helpTopic = "ath_ldr_scales";
            m_bez       = "LDR_ANNO_SET";

            setRscMAP();
            setHelpMAP();
            
            // The factor box takes floating point values shown with two decimals.
            cplEditProp prop = new cplEditProp();
            prop.type = cplTextBox.type.kFloat;
            prop.prec = 2;
            prop.baseUnits = lUnit.kFloat;
            scaleTb.setEditFlags(prop);

            defaults0();
            defaults();
        }

        private void setRscMAP()
        {
            RSC_MAP.Add(new CplForm.CtrlResourceItem(dimannoChk.Name,"ATH_DCL_DIM_101" , "skalierbar"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(ldrLbl.Name,"ATH_DCL_TYPE_004" , "Beschriftung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(scalesLbl.Name,"CPL_DCL_155" , "Maßstab"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(scaleLbl.Name,"CPL_DCL_096" , "Faktor"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb1.Name,"ATH_DIM_267" , "Anwenden"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(ignScaleChk.Name,"ATH_DIM_445" , "Ignoriere Skalierbarkeit"));


            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_OK.Name,"DLG_001" , "Ok"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_Cancel.Name,"DLG_002" , "Abbrechen"));
            // Applies the RSC_MAP texts to all controls on the form.
            this.upd("RSC", this.Controls);
        }
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CplForm.CtrlResourceItem(btn_OK.Name,"ATH_ES_H_0017" , "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CplForm.CtrlResourceItem(btn_Cancel.Name,"ATH_ES_H_0019" , "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CplForm.CtrlResourceItem(btn_Help.Name,"ATH_ES_H_0020" , "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        /// <summary>
        /// Switching mode clears ACT_IDX, so defaults0 picks the row that matches the host's
        /// cannoscale name in scalable mode, or its dimscale value otherwise.
        /// </summary>
        private void dimannoChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            Main.cfgSet(new object[] { "*LDR_ANNO*", "ANNOSCALE" }, dimannoChk.Checked ? 1 : 0);
            Main.cfgSet(new object[] { "*LDR_ANNO*", "ACT_IDX"}, null);
            defaults0();
            defaults();
        }

        /// <summary>
        /// The selected row is used as a position into the stored LDR array, which relies on
        /// defaults having filled the list from that same array in the same order.
        /// </summary>
        private void ldrLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            double[] lst  = new double[0];
            Main.cfgGet(new object[] { "*LDR_ANNO*", "LDR" }, ref lst);
            int idx       = ldrLb.SelectedIndex;
            double scf    = lst[idx];
            Main.cfgSet(new object[] { "*LDR_ANNO*", "ACT_LDR" },scf);
            defaults();

        }
        /// <summary>
        /// Takes the scale of the active right-list row: in scalable mode it is merged into LDR and
        /// made the active factor, otherwise it becomes the DIMSCALE value.
        /// </summary>
        private void addBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            int dimscale        = 0; Main.cfgGet(new object[] { "*LDR_ANNO*", "ANNOSCALE" }, ref dimscale);
            double[] scaFactors = new double[0];
            Main.cfgGet(new object[] { "*LDR_ANNO*", "LDR" }, ref scaFactors);
            // If ACT_LDR is not in the list, the first entry stands in for it, the same fallback
            // that defaults uses.
            double annoFactor   = -1; Main.cfgGet(new object[] { "*LDR_ANNO*", "ACT_LDR" }, ref annoFactor);
            if (!CplArray.Contains(scaFactors, annoFactor) && scaFactors.Length > 0)
            {
                annoFactor = scaFactors[0];
            }
            DataItem data = Main.acad_scale_list();
            if (data == null)
            {
                data = new DataItem();
            }

            int scaIdx     = -1;
            double scaSize = 0;
            Main.cfgGet(new object[] { "*LDR_ANNO*", "ACT_IDX" }, ref scaIdx);
            data.get(new object[] { scaIdx, "SCALE" }, ref scaSize);
            if (dimscale == 1)
            {
                // cpl.lst_cons_uniq merges the new scale into the list (0.01 is passed as its
                // third argument). Sorting keeps the left list in ascending order, e.g. adding 20
                // to {10, 50} gives {10, 20, 50}.
                scaFactors = cpl.lst_cons_uniq(scaSize, scaFactors, 0.01);
                Array.Sort(scaFactors);
                Main.cfgSet(new object[] { "*LDR_ANNO*", "ACT_LDR" }, scaSize);
                Main.cfgSet(new object[] { "*LDR_ANNO*", "LDR" }, scaFactors);
            }
            else
            {
                Main.cfgSet(new object[] { "*LDR_ANNO*", "DIMSCALE" }, scaSize);
            }

            defaults();

        }

        /// <summary>
        /// Removes the active factor and makes a neighbour active. With LDR {0.5, 1, 2}: active 1
        /// leads to {0.5, 2} with active 2; active 2 (the last) leads to {0.5, 1} with active 1;
        /// with only {1}, the list becomes empty and both keys are cleared.
        /// </summary>
        private void remBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            double[] scaFactors = new double[0];
            Main.cfgGet(new object[] { "*LDR_ANNO*", "LDR" }, ref scaFactors);

            double annoFactor = -1; Main.cfgGet(new object[] { "*LDR_ANNO*", "ACT_LDR" }, ref annoFactor);
            if (!CplArray.Contains(scaFactors, annoFactor) && scaFactors.Length >0)
            {
                annoFactor = scaFactors[0];
            }

            double nextFactor = -1;
            if (CplArray.Contains(scaFactors, annoFactor)
             && scaFactors.Length > (CplArray.IndexOf(scaFactors, annoFactor) + 1))
            {
                nextFactor = scaFactors[CplArray.IndexOf(scaFactors, annoFactor) + 1];
            }
            // No later entry exists, so the factor is removed first and the new last entry becomes
            // active.
            if (nextFactor == -1)
            {
                if (CplArray.Contains(scaFactors, annoFactor))
                {
                    scaFactors = CplArray.Remove(scaFactors, annoFactor);
                }
                if (scaFactors.Length > 0)
                {
                    nextFactor = scaFactors[scaFactors.Length - 1];
                }
            }
            // Covers the case where a later entry was found; after the branch above the factor is
            // already gone and Contains is false.
            if (CplArray.Contains(scaFactors, annoFactor))
            {
                scaFactors = CplArray.Remove(scaFactors, annoFactor);
            }

            // -1 marks "no factor" and is stored as null, as is an empty list.
            Main.cfgSet(new object[] { "*LDR_ANNO*", "ACT_LDR" }, nextFactor == -1 ? null : (object)nextFactor);
            Main.cfgSet(new object[] { "*LDR_ANNO*", "LDR" }, scaFactors.Length == 0 ? null : (object)scaFactors);

            defaults();
        }

        /// <summary>
        /// Maps the selected row to the key at the same position in the scale list and stores that
        /// key as ACT_IDX.
        /// </summary>
        private void scalesLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            DataItem data   = Main.acad_scale_list();
            if (data == null)
            {
                data = new DataItem();
            }
            int scaIdx       = -1;
            object[] lstKeys = new object[0];
            if (data != null)
            {
                data.getKeyList(ref lstKeys);
            }
            if (lstKeys.Length > 0)
            {
                scaIdx = (int)lstKeys[scalesLb.SelectedIndex];
            }
            double scaSize   = 0;
            data.get(new object[] { scaIdx, "SCALE" }, ref scaSize);
            Main.cfgSet(new object[] { "*LDR_ANNO*", "ACT_IDX" }, scaIdx);

            defaults();
        }

        /// <summary>
        /// Looks up the typed factor among the drawing's scales. The event is never cancelled, so
        /// focus moves on even after the warning.
        /// </summary>
        private void scaleTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running) return;

            DataItem data      = Main.acad_scale_list();
            if (data == null)
            {
                data = new DataItem();
            }
            object[] lstNames  = new object[0];
            data.getKeyList(ref lstNames);
            double[] lstScales = new double[0];
            // lstScales holds only the entries that have a SCALE value, collected in key order.
            for (int i = 0; i < lstNames.Length; i++)
            {
                double scaSize = 0;
                if (data.get(new object[] { i, "SCALE" }, ref scaSize))
                {
                    lstScales = CplArray.Append(lstScales, scaSize);
                }
            }


            int scaIdx         = -1;
            Main.cfgGet(new object[] { "*LDR_ANNO*", "ACT_IDX" }, ref scaIdx);
            double scaleOrg    = 0;
            data.get(new object[] { scaIdx, "SCALE" }, ref scaleOrg);
            double newScale    = scaleOrg;
            scaleTb.getVal(ref newScale);

            // The comparison is exact, so 0.5 matches only a stored 0.5 and not 0.50001.
            if (!CplArray.Contains(lstScales, newScale))
            {
                newScale = -1;
            }
            if(newScale != -1)
            {
                // The position within lstScales becomes the new ACT_IDX.
                scaIdx = CplArray.IndexOf(lstScales,newScale);
                Main.cfgSet(new object[] { "*LDR_ANNO*", "ACT_IDX" }, scaIdx);
                defaults();
            }
            else
            {
                string msg = Main.getMsg("ATH_DIM_451", "Kein Maßstab gefunden");
                System.Windows.Forms.MessageBox.Show(msg, "ATHENA", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                // Restores the previous scale; in decimal format it is shown with at most two
                // decimals, e.g. 2.5 as "2.5" and 1 as "1".
                if (this.getFormat() == (int)lFmt.kDecimal)
                {
                    scaleTb.Text = String.Format("{0:0.##}", scaleOrg);
                }
                else
                {
                    scaleTb.setVal(scaleOrg );
                }
             }
        }

        /// <summary>
        /// Only stores the flag; no other control depends on it, so no rebuild follows.
        /// </summary>
        private void ignScaleChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            Main.cfgSet(new object[] { "*LDR_ANNO*", "IGN_SCALE" },ignScaleChk.Checked ? 1 : 0);
        }


        /// <summary>
        /// Rebuilds the right list and marks with "*" the rows that match the host's current scale:
        /// by name against cannoscale in scalable mode, by value against dimscale otherwise. If
        /// ACT_IDX is -1, the first matching row becomes active. The result is written back even
        /// when nothing matched and it is still -1.
        /// </summary>
        private void defaults0()
        {
            m_defaults_is_running = true;
            int dimscale       = 0; Main.cfgGet(new object[] { "*LDR_ANNO*", "ANNOSCALE" }, ref dimscale);
            DataItem data      = Main.acad_scale_list();
            if (data == null)
            {
                data = new DataItem();
            }
            int scaIdx         = -1; Main.cfgGet(new object[] { "*LDR_ANNO*", "ACT_IDX" }, ref scaIdx);
            object[] lstKeys   = new object[0]; data.getKeyList(ref lstKeys);
 
            scalesLb.Items.Clear();
            double scaSize = 0;
            for (int i = 0; i < lstKeys.Length;i++)
            {
                string scaName = "";
                data.get(new object[] { i, "NAME" }, ref scaName);
                data.get(new object[] { i, "SCALE" }, ref scaSize);
                string canoScale = (string)Main.acadGetVar("cannoscale");
                double dimScale  = (double)Main.acadGetVar("dimscale");
                string key       = "";
                if (dimscale == 1)
                {
                    key = scaName == canoScale ? "*" : " ";
                }
                else
                {
                    key = scaSize == dimScale ? "*" : " ";
                }
                key = key + "\t" + scaName;
                // Inserting at i keeps the row position equal to the loop index used for lookups
                // elsewhere.
                scalesLb.Items.Insert(i,key);
                if (dimscale == 1)
                {
                    if (scaIdx == -1 && scaName == canoScale)
                    {
                        scaIdx = i;
                    }
                }
                else
                {
                    if (scaIdx == -1 && scaSize == dimScale)
                    {
                        scaIdx = i;
                    }
                }
            }
            Main.cfgSet(new object[] { "*LDR_ANNO*", "ACT_IDX" }, scaIdx);
            data.get(new object[] { scaIdx, "SCALE" }, ref scaSize);
            scaleTb.setVal(scaSize);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Rebuilds the left list, checkboxes, factor box and button states from the configuration.
        /// The active factor is ACT_LDR in scalable mode, falling back to the first LDR entry, and
        /// DIMSCALE otherwise.
        /// </summary>
        private void defaults()
        {
            m_defaults_is_running = true;

            int dimscale        = 0; Main.cfgGet(new object[] { "*LDR_ANNO*", "ANNOSCALE" }, ref dimscale);
            int ignScale        = 0; Main.cfgGet(new object[] { "*LDR_ANNO*", "IGN_SCALE" }, ref ignScale);
            double dimScale     = 0; Main.cfgGet(new object[] { "*LDR_ANNO*", "DIMSCALE" }, ref dimScale);
            // INIT is read as bit flags, used only for the remove button rules below.
            int value           = 0; Main.cfgGet(new object[] { "*LDR_ANNO*", "INIT" }, ref value);
            double[] scaFactors = new double[0];
            Main.cfgGet(new object[] { "*LDR_ANNO*", "LDR" }, ref scaFactors);

            double annoFactor   = -1;
            Main.cfgGet(new object[] { "*LDR_ANNO*", "ACT_LDR" }, ref annoFactor);
            if (dimscale == 1)
            {
                if (!CplArray.Contains(scaFactors, annoFactor) && scaFactors.Length > 0)
                {
                    annoFactor = scaFactors[0];
                }
            }
            else
            {
                annoFactor = dimScale;
            }
            
            int scaIdx          = -1;
           
            Main.cfgGet(new object[] { "*LDR_ANNO*", "ACT_IDX" }, ref scaIdx);

            DataItem data       = Main.acad_scale_list();
            if (data == null)
            {
                data = new DataItem();
            }
            // Reciprocal of cannoscalevalue, e.g. 0.02 gives 50. It is compared with the active
            // factor for INIT bit 1.
            double modelScale   = 1 / (double)Main.acadGetVar("cannoscalevalue");

            object[] lstNames   = new object[0];
            data.getKeyList(ref lstNames);
            double[] lstScales  = new double[0];
            for (int i = 0; i < lstNames.Length; i++)
            {
                double scaSize = 0;
                if (data.get(new object[] { i, "SCALE" }, ref scaSize))
                {
                    lstScales = CplArray.Append(lstScales, scaSize);
                }
            }

            double scaSize2     = 0;
            // Scale of the active right-list row; it is shown in the factor box and decides
            // whether Add is enabled.
            data.get(new object[] { scaIdx, "SCALE" }, ref scaSize2);

            // Stores the resolved factor back, so a fallback to the first entry becomes the stored
            // ACT_LDR.
            if (annoFactor == -1)
            {
                Main.cfgSet(new object[] { "*LDR_ANNO*", "ACT_LDR" }, null);
            }
            else
            {
                Main.cfgSet(new object[] { "*LDR_ANNO*", "ACT_LDR" }, annoFactor);
            }

            if (dimscale == 1)
            {
                this.dimannoChk.Checked = true;
                annoImg.Visible = true;
            }
            else
            {
                this.dimannoChk.Checked = false;
                annoImg.Visible = false;
            }
            ignScaleChk.Checked = ignScale == 1;
            if (this.getFormat() == (int)lFmt.kDecimal)
            {
                scaleTb.Text = String.Format("{0:0.##}", scaSize2);
            }
            else
            {
                scaleTb.setVal(scaSize2);
            }

            // ACT_IDX holds a key, so its row is found by searching the key list.
            if (CplArray.IndexOf<object>(lstNames, scaIdx) != -1)
            {
                scalesLb.SelectedIndex = CplArray.IndexOf<object>(lstNames, scaIdx);
            }

            this.ldrLb.Items.Clear();
            // In non-scalable mode the list has exactly one row, the DIMSCALE value.
            foreach(double d in dimscale == 1 ? scaFactors : new double[]{dimScale})
            {
                double scl = (double)d;
                // Uses the name of a matching drawing scale if one exists, otherwise
                // cpl.str_fromscale builds a name from the number.
                string sclStr = cpl.acad_scale_search(scl);

                if (sclStr.Length == 0)
                {
                    sclStr = cpl.str_fromscale(scl);
                }
                if (dimscale == 1)
                {
                    string key = sclStr == (string)Main.acadGetVar("cannoscale") ? "*" : " ";
                    key = key + "\t" + sclStr;
                    ldrLb.Items.Add(key);
                }
                else
                {
                    string key = scl == (double)Main.acadGetVar("dimscale") ? "*" : " ";
                    key = key + "\t" + sclStr;
                    ldrLb.Items.Add(key);
                }
            }

            // In non-scalable mode the only row, 0, is selected. With no active factor the list is
            // disabled.
            if (annoFactor != -1)
            {
                if (dimscale == 1)
                {
                    if (CplArray.IndexOf(scaFactors, annoFactor) != -1)
                    {
                        ldrLb.SelectedIndex = CplArray.IndexOf(scaFactors, annoFactor);
                    }
                }
                else
                {
                    ldrLb.SelectedIndex = 0;
                }
                ldrLb.Enabled = true;
            }
            else
            {
                ldrLb.Enabled = false;
            }

            // Remove is offered only in scalable mode with a non-empty list. With INIT bit 2 the
            // last remaining factor is kept. With INIT bit 1 the factor equal to modelScale is
            // kept: INIT 3 with LDR {50} disables it.
            if (dimscale == 0)
            {
                remBtn.Enabled = false;
            }
            else if (scaFactors.Length == 0)
            {
                remBtn.Enabled = false;
            }
            else if (scaFactors.Length == 1 && (2 == (2 & value)))
            {
                remBtn.Enabled = false;
            }
            else if ((1 == (1 & value))
                  && (annoFactor == modelScale))
            {
                remBtn.Enabled = false;
            }
            else
            {
                remBtn.Enabled = true;
            }

            // Add is enabled only when the active scale is new: not yet in LDR, or different from
            // DIMSCALE, e.g. DIMSCALE 50 with a selected 50 disables it.
            if (dimscale == 1)
            {
                addBtn.Enabled = !CplArray.Contains(scaFactors, scaSize2) ? true : false;
            }
            else
            {
                addBtn.Enabled = scaSize2 == dimScale ? false : true;
            }

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Releases the components container if it was created, then lets the base form dispose the
        /// controls.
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
        /// Creates and places the controls and wires their events. annoImg starts hidden and is
        /// shown by defaults in scalable mode. Each SetChildIndex(…, 0) call moves that control to
        /// the front, so the last one, annoImg, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LdrAnnoSetDlg));
            this.scalesLb = new System.Windows.Forms.ListBox();
            this.scaleLbl = new System.Windows.Forms.Label();
            this.scaleTb = new SolriNia.Controls.cplTextBox();
            this.remBtn = new System.Windows.Forms.Button();
            this.addBtn = new System.Windows.Forms.Button();
            this.scalesLbl = new System.Windows.Forms.Label();
            this.ldrLbl = new System.Windows.Forms.Label();
            this.ldrLb = new System.Windows.Forms.ListBox();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.ignScaleChk = new System.Windows.Forms.CheckBox();
            this.dimannoChk = new System.Windows.Forms.CheckBox();
            this.annoImg = new System.Windows.Forms.PictureBox();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.annoImg)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(135, 408);
            this.panel4.TabIndex = 0;
            // 
            // scalesLb
            // 
            this.scalesLb.FormattingEnabled = true;
            this.scalesLb.Location = new System.Drawing.Point(214, 64);
            this.scalesLb.Name = "scalesLb";
            this.scalesLb.Size = new System.Drawing.Size(150, 251);
            this.scalesLb.TabIndex = 18;
            this.scalesLb.SelectedIndexChanged += new System.EventHandler(this.scalesLb_SelectedIndexChanged);
            // 
            // scaleLbl
            // 
            this.scaleLbl.AutoSize = true;
            this.scaleLbl.Location = new System.Drawing.Point(211, 324);
            this.scaleLbl.Name = "scaleLbl";
            this.scaleLbl.Size = new System.Drawing.Size(37, 13);
            this.scaleLbl.TabIndex = 20;
            this.scaleLbl.Tag = "";
            this.scaleLbl.Text = "Faktor";
            // 
            // scaleTb
            // 
            this.scaleTb.Location = new System.Drawing.Point(283, 321);
            this.scaleTb.Name = "scaleTb";
            this.scaleTb.Size = new System.Drawing.Size(81, 20);
            this.scaleTb.TabIndex = 19;
            this.scaleTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.scaleTb.Validating += new System.ComponentModel.CancelEventHandler(this.scaleTb_Validating);
            // 
            // remBtn
            // 
            this.remBtn.Location = new System.Drawing.Point(168, 93);
            this.remBtn.Name = "remBtn";
            this.remBtn.Size = new System.Drawing.Size(40, 23);
            this.remBtn.TabIndex = 16;
            this.remBtn.Text = ">";
            this.remBtn.UseVisualStyleBackColor = true;
            this.remBtn.Click += new System.EventHandler(this.remBtn_Click);
            // 
            // addBtn
            // 
            this.addBtn.Location = new System.Drawing.Point(168, 64);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(40, 23);
            this.addBtn.TabIndex = 15;
            this.addBtn.Text = "<";
            this.addBtn.UseVisualStyleBackColor = true;
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // scalesLbl
            // 
            this.scalesLbl.AutoSize = true;
            this.scalesLbl.Location = new System.Drawing.Point(211, 41);
            this.scalesLbl.Name = "scalesLbl";
            this.scalesLbl.Size = new System.Drawing.Size(48, 13);
            this.scalesLbl.TabIndex = 17;
            this.scalesLbl.Text = "Maßstab";
            // 
            // ldrLbl
            // 
            this.ldrLbl.AutoSize = true;
            this.ldrLbl.Location = new System.Drawing.Point(9, 40);
            this.ldrLbl.Name = "ldrLbl";
            this.ldrLbl.Size = new System.Drawing.Size(66, 13);
            this.ldrLbl.TabIndex = 13;
            this.ldrLbl.Text = "Beschriftung";
            // 
            // ldrLb
            // 
            this.ldrLb.FormattingEnabled = true;
            this.ldrLb.Location = new System.Drawing.Point(12, 64);
            this.ldrLb.Name = "ldrLb";
            this.ldrLb.Size = new System.Drawing.Size(150, 251);
            this.ldrLb.TabIndex = 21;
            this.ldrLb.SelectedIndexChanged += new System.EventHandler(this.ldrLb_SelectedIndexChanged);
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.ignScaleChk);
            this.gb1.Location = new System.Drawing.Point(12, 347);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(353, 52);
            this.gb1.TabIndex = 38;
            this.gb1.TabStop = false;
            this.gb1.Text = "Anwenden";
            // 
            // ignScaleChk
            // 
            this.ignScaleChk.AutoSize = true;
            this.ignScaleChk.Location = new System.Drawing.Point(20, 20);
            this.ignScaleChk.Name = "ignScaleChk";
            this.ignScaleChk.Size = new System.Drawing.Size(134, 17);
            this.ignScaleChk.TabIndex = 0;
            this.ignScaleChk.Text = "Ignoriere Skalierbarkeit";
            this.ignScaleChk.UseVisualStyleBackColor = true;
            this.ignScaleChk.CheckedChanged += new System.EventHandler(this.ignScaleChk_CheckedChanged);
            // 
            // dimannoChk
            // 
            this.dimannoChk.AutoSize = true;
            this.dimannoChk.Location = new System.Drawing.Point(12, 12);
            this.dimannoChk.Name = "dimannoChk";
            this.dimannoChk.Size = new System.Drawing.Size(71, 17);
            this.dimannoChk.TabIndex = 39;
            this.dimannoChk.Text = "skalierbar";
            this.dimannoChk.UseVisualStyleBackColor = true;
            this.dimannoChk.CheckedChanged += new System.EventHandler(this.dimannoChk_CheckedChanged);
            // 
            // annoImg
            // 
            this.annoImg.BackColor = System.Drawing.Color.Transparent;
            this.annoImg.BackgroundImage = global::SolriNia.Properties.Resources.annoscale;
            this.annoImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.annoImg.Location = new System.Drawing.Point(135, 12);
            this.annoImg.Name = "annoImg";
            this.annoImg.Size = new System.Drawing.Size(17, 17);
            this.annoImg.TabIndex = 40;
            this.annoImg.TabStop = false;
            this.annoImg.Visible = false;
            // 
            // LdrAnnoSetDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 440);
            this.Controls.Add(this.annoImg);
            this.Controls.Add(this.dimannoChk);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.ldrLb);
            this.Controls.Add(this.scalesLb);
            this.Controls.Add(this.scaleLbl);
            this.Controls.Add(this.scaleTb);
            this.Controls.Add(this.remBtn);
            this.Controls.Add(this.addBtn);
            this.Controls.Add(this.scalesLbl);
            this.Controls.Add(this.ldrLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(388, 478);
            this.Name = "LdrAnnoSetDlg";
            this.Text = "Beschriftungsmaßstäbe";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.ldrLbl, 0);
            this.Controls.SetChildIndex(this.scalesLbl, 0);
            this.Controls.SetChildIndex(this.addBtn, 0);
            this.Controls.SetChildIndex(this.remBtn, 0);
            this.Controls.SetChildIndex(this.scaleTb, 0);
            this.Controls.SetChildIndex(this.scaleLbl, 0);
            this.Controls.SetChildIndex(this.scalesLb, 0);
            this.Controls.SetChildIndex(this.ldrLb, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.dimannoChk, 0);
            this.Controls.SetChildIndex(this.annoImg, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.annoImg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

}
