/*
 * Lets the user build a sorted list of annotation scale factors, kept in the shared configuration
 * under "*LDR_SCALES*". The static menu method writes the starting LDR list and INIT flags and
 * clears the active values, then shows the dialog. Afterwards it can read the edited list back. In
 * the dialog the left list shows the chosen factors and the right list shows the drawing's scale
 * entries. Every button, list and text-box event goes through action, which reads the config,
 * changes it and calls defaults to rebuild the controls from it. The m_defaults_is_running flag
 * keeps list events fired during that rebuild from re-entering action.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using SolriNia.Basics;
using SolriNia.Controls;

using Cpl_Net;

namespace SolriNia.Dialoge {
   public partial class LdrScalesDlg : CplForm {

      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Holds one line per entry of the drawing's scale list, inserted at position n, so its
      /// SelectedIndex lines up with the entry keys read in action and defaults0.
      /// </summary>
      private ListBox lb_scales;
      private Label lbl_scale;
      private cplTextBox tb_scale;
      private Button btn_rem;
      private Button btn_add;
      private Label lbl_scales;
      private Label lbl_ldr;
      /// <summary>
      /// Shows the chosen factors in the order of the sorted LDR config array, so its SelectedIndex
      /// indexes that array directly.
      /// </summary>
      private ListBox lb_ldr;

      public LdrScalesDlg() {
         InitializeComponent();
         m_isInitialized = true;
      }
      /// <summary>
      /// Makes the factor box a float field with two decimals and no units before any value is
      /// shown. defaults0 must run before defaults: it fills lb_scales and settles ACT_IDX, which
      /// defaults then uses to select the matching entry.
      /// </summary>
      public override void DlgInit() {
         this.setFormText("ATH_DCL_DIM_109", "Beschriftungsmaßstäbe");
            m_helpTopic = "ath_ldr_scales";

         m_bez = "LDR_SCALES";

         setRscMAP();
         setHelpMAP();

         cplEditProp prop = new cplEditProp();
         prop.type = cplTextBox.type.kFloat;
         prop.prec = 2; 
         prop.baseUnits = lUnit.NONE;
         tb_scale.setEditFlags(prop);

         defaults0();

         defaults();
      }
      private void setRscMAP() {
         this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
         this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
         this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl_ldr.Name, "ATH_DCL_TYPE_004", "Beschriftung"));
         this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl_scales.Name, "ATH_DCL_DRAW_115", "Maßstab"));
         this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl_scale.Name, "CPL_DCL_096", "Faktor"));
         upd("RSC", this.Controls);
      }
      private void setHelpMAP() {
         this.HLP_MAP.Add(new CplForm.CtrlResourceItem(this.btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
         this.HLP_MAP.Add(new CplForm.CtrlResourceItem(this.btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
         this.HLP_MAP.Add(new CplForm.CtrlResourceItem(this.btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
      }
      private void lb_ldr_SelectedIndexChanged(object sender, EventArgs e) {
         action("ldr");
      }
      private void btn_add_Click(object sender, EventArgs e) {
         action("add");
      }
      private void btn_rem_Click(object sender, EventArgs e) {
         action("rem");
      }
      private void lb_scales_SelectedIndexChanged(object sender, EventArgs e) {
         action("scales");
      }
      /// <summary>
      /// Runs when focus leaves the factor box; action checks the typed value against the drawing's
      /// scales.
      /// </summary>
      private void tb_scale_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
         action("scale");

         return;
      }
      /// <summary>
      /// Each call reloads the chosen list, the active factor and the drawing's scales from config,
      /// so no state is carried between events apart from the controls themselves.
      /// </summary>
      private void action(string key) {
         // defaults sets SelectedIndex on both lists, which raises SelectedIndexChanged; without
         // this guard that would loop back into action.
         if (m_defaults_is_running) return;
         double[] scales = new double[0];
         Cpl_Net.Main.cfgGet(new object[] { "*LDR_SCALES*", "LDR" }, ref scales);
         double ldr_scale = -1.0;
         Cpl_Net.Main.cfgGet(new object[] { "*LDR_SCALES*", "ACT_LDR" }, ref ldr_scale);
         // A stored active factor that is no longer in the list falls back to the smallest one,
         // since the list is kept sorted.
         if (!CplArray.Contains(scales, ldr_scale) && scales.Length > 0) {
            ldr_scale = scales[0];
         }
         Cpl_Net.DataItem source = Cpl_Net.Main.acad_scale_list();

         if (source == null) source = new Cpl_Net.DataItem();
         object[] keys = new object[0];
         source.getKeyList(ref keys);
         double[] sources = new double[0];
         // Entries are read by position n, and those without a SCALE value are skipped, so sources
         // can hold fewer values than keys.
         for (int n = 0; n < keys.Length; n++) {
            double scale = 0.0;

            if (!source.get(new object[] { n, "SCALE" }, ref scale)) continue;

            sources = CplArray.Append(sources, scale);
         }
         int source_index = -1;
         Cpl_Net.Main.cfgGet(new object[] { "*LDR_SCALES*", "ACT_IDX" }, ref source_index);
         double scalesource = 0.0;
         source.get(new object[] { source_index, "SCALE" }, ref scalesource);
         if (key == "ldr") {
            int idx = lb_ldr.SelectedIndex;

            double val = scales[idx];

            Cpl_Net.Main.cfgSet(new object[] { "*LDR_SCALES*", "ACT_LDR" }, val);

            defaults();

            return;
         } else if (key == "add") {
            // Adds the selected drawing scale unless a value within 0.01 is already present, then
            // re-sorts. For example, {50, 100} plus 20 gives {20, 50, 100}, and 20 becomes the
            // active factor.
            scales = cpl.lst_cons_uniq(scalesource, scales, 1e-2);
            Array.Sort(scales);

            Cpl_Net.Main.cfgSet(new object[] { "*LDR_SCALES*", "ACT_LDR" }, scalesource);
            Cpl_Net.Main.cfgSet(new object[] { "*LDR_SCALES*", "LDR" }, scales);

            defaults();

            return;
         } else if (key == "rem") {
            // Picks the next larger factor as the new active one, or the new largest if the
            // removed one was last. For example, {20, 50, 100} minus 50 leaves {20, 100} with 100
            // active; minus 100 leaves {20, 50} with 50 active.
            double act_ldrscale = -1.0;

            if (CplArray.Contains(scales, ldr_scale) && scales.Length > CplArray.IndexOf(scales, ldr_scale) + 1) {
               act_ldrscale = scales[CplArray.IndexOf(scales, ldr_scale) + 1];
            }

            if (act_ldrscale == -1) {
               if (CplArray.Contains(scales, ldr_scale)) scales = CplArray.Remove(scales, ldr_scale);

               if (scales.Length > 0) {
                  act_ldrscale = scales[scales.Length - 1];
               }
            }
            if (CplArray.Contains(scales, ldr_scale)) {
               scales = CplArray.Remove(scales, ldr_scale);
            }

            // When nothing is left, both keys are written as null rather than as -1 or an empty
            // array.
            Cpl_Net.Main.cfgSet(new object[] { "*LDR_SCALES*", "ACT_LDR" }, act_ldrscale != -1 ? (object)act_ldrscale : null);
            Cpl_Net.Main.cfgSet(new object[] { "*LDR_SCALES*", "LDR" }, scales.Length == 0 ? null : scales);
            defaults();

            return;
         } else if (key == "scales") {
            int selected_val = -1;

            keys = new object[0];

            if (source != null) source.getKeyList(ref keys);

            if (keys.Length > 0) {
               // Maps the list position to the entry key that defaults0 inserted at that position.
               selected_val = (int)keys[lb_scales.SelectedIndex];
            }

            source.get(new object[] { selected_val, "SCALE" }, ref scalesource);

            Cpl_Net.Main.cfgSet(new object[] { "*LDR_SCALES*", "ACT_IDX" }, selected_val);

            // Format 2 writes the text directly with at most two decimals, so 2.5 shows as "2.5"
            // and 4.0 as "4"; other formats go through the box's own unit handling.
            if (this.getFormat() == 2) {
               tb_scale.Text = string.Format("{0:0.##}", scalesource);
            } else {
               tb_scale.setVal(scalesource);
            }

            // A factor that is already in the chosen list cannot be added twice; this path updates
            // the button itself because it does not call defaults.
            btn_add.Enabled = CplArray.Contains(scales, scalesource) ? false : true;

            return;
         } else if (key == "scale") {
            double val = scalesource;

            tb_scale.getVal(ref val);

            // Only an exact match with one of the drawing's scale factors is accepted; any other
            // value is rejected.
            if (!CplArray.Contains(sources, val)) val = -1;

            if (val != -1) {
               source_index = CplArray.IndexOf(sources, val);

               Cpl_Net.Main.cfgSet(new object[] { "*LDR_SCALES*", "ACT_IDX" }, source_index);

               defaults();
            } else {
               // On a miss the message is shown and the box is reset to the factor of the
               // currently selected drawing scale.
               string msg = Cpl_Net.Main.getMsg("ATH_CS_LDR_001", "Kein Maßstab gefunden");

               MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

               if (this.getFormat() == 2) {
                  tb_scale.Text = string.Format("{0:0.##}", scalesource);
               } else {
                  tb_scale.setVal(scalesource);
               }
            }
         }
      }
      /// <summary>
      /// Fills lb_scales once with the drawing's scale names, each prefixed by "*" and a tab when
      /// it is the current annotation scale. It also chooses the starting ACT_IDX.
      /// </summary>
      private void defaults0() {
         m_defaults_is_running = true;
         Cpl_Net.DataItem source = Cpl_Net.Main.acad_scale_list();

         if (source == null) source = new Cpl_Net.DataItem();
         int source_index = -1;

         Cpl_Net.Main.cfgGet(new object[] { "*LDR_SCALES*", "ACT_IDX" }, ref source_index);
         object[] keys = new object[0];
         source.getKeyList(ref keys);
         lb_scales.Items.Clear();
         for (int n = 0; n < keys.Length; n++) {
            string name = "";

            source.get(new object[] { n, "NAME" }, ref name);

            string prefix = name == (string)Cpl_Net.Main.acadGetVar("cannoscale") ? "*" : " ";

            string item = prefix + "\t" + name;

            lb_scales.Items.Insert(n, item);

            // With no stored index, the entry whose name equals the current annotation scale
            // becomes the selected one.
            if (source_index == -1 && name == (string)Cpl_Net.Main.acadGetVar("cannoscale")) {
               source_index = n;
            }
         }

         // The index is written back even when it is still -1, so later reads of ACT_IDX see the
         // same value.
         Cpl_Net.Main.cfgSet(new object[] { "*LDR_SCALES*", "ACT_IDX" }, source_index);
         double scale_source = 1.0;
         source.get(new object[] { source_index, "SCALE" }, ref scale_source);
         if (this.getFormat() == 2) {
            tb_scale.Text = string.Format("{0:0.##}", scale_source);
         } else {
            tb_scale.setVal(scale_source);
         }
         m_defaults_is_running = false;
      }
      /// <summary>
      /// Rebuilds the left list and the button states from config after each change, and re-selects
      /// the stored drawing scale on the right.
      /// </summary>
      private void defaults() {
         m_defaults_is_running = true;
         int init = 0;

         Cpl_Net.Main.cfgGet(new object[] { "*LDR_SCALES*", "INIT" }, ref init);
         double[] scales = new double[0];

         Cpl_Net.Main.cfgGet(new object[] { "*LDR_SCALES*", "LDR" }, ref scales);
         double ldr_scale_act = -1.0;

         Cpl_Net.Main.cfgGet(new object[] { "*LDR_SCALES*", "ACT_LDR" }, ref ldr_scale_act);
         if (!CplArray.Contains(scales, ldr_scale_act) && scales.Length > 0) {
            ldr_scale_act = scales[0];
         }
         int source_index = -1;

         Cpl_Net.Main.cfgGet(new object[] { "*LDR_SCALES*", "ACT_IDX" }, ref source_index);
         Cpl_Net.DataItem source = Cpl_Net.Main.acad_scale_list();

         if (source == null) source = new Cpl_Net.DataItem();

         // cannoscalevalue is stored as a ratio, so it is inverted to the factor form used in the
         // list: a value of 0.01 gives 100.
         double ACAD_ANNO_SCALE = (double)(1.0 / (double)Cpl_Net.Main.acadGetVar("cannoscalevalue"));
         object[] keys = new object[0];
         source.getKeyList(ref keys);
         double[] sources = new double[0];
         for (int n = 0; n < keys.Length; n++) {
            double scale = 0.0;

            if (!source.get(new object[] { n, "SCALE" }, ref scale)) continue;

            sources = CplArray.Append(sources, scale);
         }
         double scale_source = 0.0;
         source.get(new object[] { source_index, "SCALE" }, ref scale_source);
         // Writes back the normalized active factor (possibly the first-entry fallback), or null
         // when the list is empty.
         Cpl_Net.Main.cfgSet(new object[] { "*LDR_SCALES*", "ACT_LDR" }, ldr_scale_act != -1 ? (object)ldr_scale_act : null);
         if (this.getFormat() == 2) {
            tb_scale.Text = string.Format("{0:0.##}", scale_source);
         } else {
            tb_scale.setVal(scale_source);
         }
         // The stored index is looked up among the entry keys; if it is not found, the right-hand
         // selection is left as it is.
         if (CplArray.IndexOf(keys, source_index) != -1) {
            lb_scales.SelectedIndex = CplArray.IndexOf(keys, source_index);
         }
         lb_ldr.Items.Clear();
         for (int n = 0; n < scales.Length; n++) {
            string name = cpl.acad_scale_search(scales[n]);

            // Factors with no matching named drawing scale are shown by a name built from the
            // value.
            if (name.Length == 0) name = cpl.str_fromscale(scales[n]);

            string prefix = name == (string)Cpl_Net.Main.acadGetVar("cannoscale") ? "*" : " ";

            string item = prefix + "\t" + name;

            lb_ldr.Items.Insert(n, item);
         }
         // With no active factor the left list is disabled, because selecting an entry there would
         // have nothing to act on.
         if (ldr_scale_act != -1) {
            if (CplArray.IndexOf(scales, ldr_scale_act) != -1) {
               lb_ldr.SelectedIndex = CplArray.IndexOf(scales, ldr_scale_act);
            }

            lb_ldr.Enabled = true;
         } else {
            lb_ldr.Enabled = false;
         }
         if (scales.Length == 0) {
            btn_rem.Enabled = false;
         } else if (scales.Length == 1 && (2 == (2 & init))) {
            btn_rem.Enabled = false;
         } else if (1 == (1 & init) && ldr_scale_act == ACAD_ANNO_SCALE) {
            btn_rem.Enabled = false;
         } else {
            btn_rem.Enabled = true;
         }
         btn_add.Enabled = CplArray.Contains(scales, scale_source) ? false : true;
         m_defaults_is_running = false;
      }
      /// <summary>
      /// Seeds the config for the dialog from the given factors and the INIT bit flags, then shows
      /// it modally. The result comes from the config entries the dialog wrote.
      /// </summary>
      public static double[] menu(double[] scales, int init, string _hlp) {
         // -1 is treated as "no flags".
         if (init == -1) init = 0;

         double ACAD_ANNO_SCALE = (double)(1.0 / (double)Cpl_Net.Main.acadGetVar("cannoscalevalue"));
         // Bit 1 always adds the drawing's annotation scale, unless a value within 0.0001 is
         // already there. For example, {50} with cannoscalevalue 0.01 becomes {50, 100}.
         if (1 == (1 & init)) {
            scales = cpl.lst_cons_uniq(ACAD_ANNO_SCALE, scales, 1e-4);
         }
         // Bit 2 adds the annotation scale only when the list would otherwise be empty.
         if ((scales.Length == 0) && (2 == (2 & init))) {
            scales = cpl.lst_cons_uniq(ACAD_ANNO_SCALE, scales, 1e-4);
         }
         // The dialog's remove logic picks the next entry by position, so the list must be stored
         // sorted.
         Array.Sort(scales);

         Cpl_Net.Main.cfgSet(new object[] { "*LDR_SCALES*", "LDR" }, scales);

         // Clearing the active keys makes the dialog choose its starting selections afresh from
         // the current drawing.
         Cpl_Net.Main.cfgSet(new object[] { "*LDR_SCALES*", "ACT_SCALE" }, null);
         Cpl_Net.Main.cfgSet(new object[] { "*LDR_SCALES*", "ACT_LDR" }, null);

         Cpl_Net.Main.cfgSet(new object[] { "*LDR_SCALES*", "ACT_IDX" }, null);
         Cpl_Net.Main.cfgSet(new object[] { "*LDR_SCALES*", "INIT" }, init);

         LdrScalesDlg dlg = new LdrScalesDlg();

         // Cleared here, so a cancelled dialog returns null.
         scales = null;

         if (dlg.ShowDialog() == DialogResult.OK) {
            if (init == 0) {
               return scales;
            } else {
               // Reads back the list as the dialog last wrote it; it is null if every factor was
               // removed.
               Cpl_Net.Main.cfgGet(new object[] { "*LDR_SCALES*", "LDR" }, ref scales);
            }
         }

         return scales;
      }
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LdrScalesDlg));
         this.lb_scales = new System.Windows.Forms.ListBox();
         this.lbl_scale = new System.Windows.Forms.Label();
         this.tb_scale = new SolriNia.Controls.cplTextBox();
         this.btn_rem = new System.Windows.Forms.Button();
         this.btn_add = new System.Windows.Forms.Button();
         this.lbl_scales = new System.Windows.Forms.Label();
         this.lbl_ldr = new System.Windows.Forms.Label();
         this.lb_ldr = new System.Windows.Forms.ListBox();
         this.panel4.SuspendLayout();
         this.SuspendLayout();
         // 
         // panel4
         // 
         this.panel4.Location = new System.Drawing.Point(135, 322);
         this.panel4.TabIndex = 0;
         // 
         // lb_scales
         // 
         this.lb_scales.FormattingEnabled = true;
         this.lb_scales.Location = new System.Drawing.Point(214, 35);
         this.lb_scales.Name = "lb_scales";
         this.lb_scales.Size = new System.Drawing.Size(150, 251);
         this.lb_scales.TabIndex = 18;
         this.lb_scales.SelectedIndexChanged += new System.EventHandler(this.lb_scales_SelectedIndexChanged);
         // 
         // lbl_scale
         // 
         this.lbl_scale.AutoSize = true;
         this.lbl_scale.Location = new System.Drawing.Point(211, 295);
         this.lbl_scale.Name = "lbl_scale";
         this.lbl_scale.Size = new System.Drawing.Size(37, 13);
         this.lbl_scale.TabIndex = 20;
         this.lbl_scale.Tag = "";
         this.lbl_scale.Text = "Faktor";
         // 
         // tb_scale
         // 
         this.tb_scale.Location = new System.Drawing.Point(283, 292);
         this.tb_scale.Name = "tb_scale";
         this.tb_scale.Size = new System.Drawing.Size(81, 20);
         this.tb_scale.TabIndex = 19;
         this.tb_scale.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_scale.Validating += new System.ComponentModel.CancelEventHandler(this.tb_scale_Validating);
         // 
         // btn_rem
         // 
         this.btn_rem.Location = new System.Drawing.Point(168, 64);
         this.btn_rem.Name = "btn_rem";
         this.btn_rem.Size = new System.Drawing.Size(40, 23);
         this.btn_rem.TabIndex = 16;
         this.btn_rem.Text = ">";
         this.btn_rem.UseVisualStyleBackColor = true;
         this.btn_rem.Click += new System.EventHandler(this.btn_rem_Click);
         // 
         // btn_add
         // 
         this.btn_add.Location = new System.Drawing.Point(168, 35);
         this.btn_add.Name = "btn_add";
         this.btn_add.Size = new System.Drawing.Size(40, 23);
         this.btn_add.TabIndex = 15;
         this.btn_add.Text = "<";
         this.btn_add.UseVisualStyleBackColor = true;
         this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
         // 
         // lbl_scales
         // 
         this.lbl_scales.AutoSize = true;
         this.lbl_scales.Location = new System.Drawing.Point(211, 12);
         this.lbl_scales.Name = "lbl_scales";
         this.lbl_scales.Size = new System.Drawing.Size(48, 13);
         this.lbl_scales.TabIndex = 17;
         this.lbl_scales.Text = "Maßstab";
         // 
         // lbl_ldr
         // 
         this.lbl_ldr.AutoSize = true;
         this.lbl_ldr.Location = new System.Drawing.Point(9, 11);
         this.lbl_ldr.Name = "lbl_ldr";
         this.lbl_ldr.Size = new System.Drawing.Size(66, 13);
         this.lbl_ldr.TabIndex = 13;
         this.lbl_ldr.Text = "Beschriftung";
         // 
         // lb_ldr
         // 
         this.lb_ldr.FormattingEnabled = true;
         this.lb_ldr.Location = new System.Drawing.Point(12, 35);
         this.lb_ldr.Name = "lb_ldr";
         this.lb_ldr.Size = new System.Drawing.Size(150, 251);
         this.lb_ldr.TabIndex = 21;
         this.lb_ldr.SelectedIndexChanged += new System.EventHandler(this.lb_ldr_SelectedIndexChanged);
         // 
         // AthLdrScalesDlg
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(372, 354);
         this.Controls.Add(this.lb_ldr);
         this.Controls.Add(this.lb_scales);
         this.Controls.Add(this.lbl_scale);
         this.Controls.Add(this.tb_scale);
         this.Controls.Add(this.btn_rem);
         this.Controls.Add(this.btn_add);
         this.Controls.Add(this.lbl_scales);
         this.Controls.Add(this.lbl_ldr);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MinimumSize = new System.Drawing.Size(378, 380);
         this.Name = "AthLdrScalesDlg";
         this.Text = "Beschriftungsmaßstäbe";
         this.Controls.SetChildIndex(this.panel4, 0);
         this.Controls.SetChildIndex(this.lbl_ldr, 0);
         this.Controls.SetChildIndex(this.lbl_scales, 0);
         this.Controls.SetChildIndex(this.btn_add, 0);
         this.Controls.SetChildIndex(this.btn_rem, 0);
         this.Controls.SetChildIndex(this.tb_scale, 0);
         this.Controls.SetChildIndex(this.lbl_scale, 0);
         this.Controls.SetChildIndex(this.lb_scales, 0);
         this.Controls.SetChildIndex(this.lb_ldr, 0);
         this.panel4.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      #endregion
   }
}
