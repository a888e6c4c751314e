using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolriNia.Controls;
namespace SolriNia.Dialoge
{
  partial class PanelCsDimDlg
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelCsDimDlg));
      this.gb1 = new System.Windows.Forms.GroupBox();
      this.len_chk = new System.Windows.Forms.CheckBox();
      this.asw_chk = new System.Windows.Forms.CheckBox();
      this.step_chk = new System.Windows.Forms.CheckBox();
      this.gb2 = new System.Windows.Forms.GroupBox();
      this.sn_chk = new System.Windows.Forms.CheckBox();
      this.hsw_chk = new System.Windows.Forms.CheckBox();
      this.gd_chk = new System.Windows.Forms.CheckBox();
      this.panel4.SuspendLayout();
      this.gb1.SuspendLayout();
      this.gb2.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel4
      // 
      this.panel4.Location = new System.Drawing.Point(12, 232);
      this.panel4.TabIndex = 0;
      // 
      // gb1
      // 
      this.gb1.Controls.Add(this.len_chk);
      this.gb1.Controls.Add(this.asw_chk);
      this.gb1.Controls.Add(this.step_chk);
      this.gb1.Location = new System.Drawing.Point(12, 12);
      this.gb1.Name = "gb1";
      this.gb1.Size = new System.Drawing.Size(229, 104);
      this.gb1.TabIndex = 0;
      this.gb1.TabStop = false;
      this.gb1.Text = "Horizontal";
      // 
      // len_chk
      // 
      this.len_chk.AutoSize = true;
      this.len_chk.Location = new System.Drawing.Point(17, 28);
      this.len_chk.Name = "len_chk";
      this.len_chk.Size = new System.Drawing.Size(56, 17);
      this.len_chk.TabIndex = 0;
      this.len_chk.Text = "Länge";
      this.len_chk.UseVisualStyleBackColor = true;
      this.len_chk.CheckedChanged += new System.EventHandler(this.len_chk_CheckedChanged);
      // 
      // asw_chk
      // 
      this.asw_chk.AutoSize = true;
      this.asw_chk.Location = new System.Drawing.Point(17, 74);
      this.asw_chk.Name = "asw_chk";
      this.asw_chk.Size = new System.Drawing.Size(142, 17);
      this.asw_chk.TabIndex = 2;
      this.asw_chk.Text = "Aufnahme Kastenpaneel";
      this.asw_chk.UseVisualStyleBackColor = true;
      this.asw_chk.CheckedChanged += new System.EventHandler(this.asw_chk_CheckedChanged);
      // 
      // step_chk
      // 
      this.step_chk.AutoSize = true;
      this.step_chk.Location = new System.Drawing.Point(17, 51);
      this.step_chk.Name = "step_chk";
      this.step_chk.Size = new System.Drawing.Size(75, 17);
      this.step_chk.TabIndex = 1;
      this.step_chk.Text = "Überstand";
      this.step_chk.UseVisualStyleBackColor = true;
      this.step_chk.CheckedChanged += new System.EventHandler(this.step_chk_CheckedChanged);
      // 
      // gb2
      // 
      this.gb2.Controls.Add(this.sn_chk);
      this.gb2.Controls.Add(this.hsw_chk);
      this.gb2.Controls.Add(this.gd_chk);
      this.gb2.Location = new System.Drawing.Point(12, 122);
      this.gb2.Name = "gb2";
      this.gb2.Size = new System.Drawing.Size(229, 104);
      this.gb2.TabIndex = 1;
      this.gb2.TabStop = false;
      this.gb2.Text = "Vertikal";
      // 
      // sn_chk
      // 
      this.sn_chk.AutoSize = true;
      this.sn_chk.Location = new System.Drawing.Point(17, 28);
      this.sn_chk.Name = "sn_chk";
      this.sn_chk.Size = new System.Drawing.Size(74, 17);
      this.sn_chk.TabIndex = 0;
      this.sn_chk.Text = "Schichten";
      this.sn_chk.UseVisualStyleBackColor = true;
      this.sn_chk.CheckedChanged += new System.EventHandler(this.sn_chk_CheckedChanged);
      // 
      // hsw_chk
      // 
      this.hsw_chk.AutoSize = true;
      this.hsw_chk.Location = new System.Drawing.Point(17, 74);
      this.hsw_chk.Name = "hsw_chk";
      this.hsw_chk.Size = new System.Drawing.Size(120, 17);
      this.hsw_chk.TabIndex = 2;
      this.hsw_chk.Text = "Höhe Kastenpaneel";
      this.hsw_chk.UseVisualStyleBackColor = true;
      this.hsw_chk.CheckedChanged += new System.EventHandler(this.hsw_chk_CheckedChanged);
      // 
      // gd_chk
      // 
      this.gd_chk.AutoSize = true;
      this.gd_chk.Location = new System.Drawing.Point(17, 51);
      this.gd_chk.Name = "gd_chk";
      this.gd_chk.Size = new System.Drawing.Size(88, 17);
      this.gd_chk.TabIndex = 1;
      this.gd_chk.Text = "Einspannung";
      this.gd_chk.UseVisualStyleBackColor = true;
      this.gd_chk.CheckedChanged += new System.EventHandler(this.gd_chk_CheckedChanged);
      // 
      // PanelCsDimDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(248, 262);
      this.Controls.Add(this.gb2);
      this.Controls.Add(this.gb1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximumSize = new System.Drawing.Size(264, 300);
      this.MinimumSize = new System.Drawing.Size(264, 300);
      this.Name = "PanelCsDimDlg";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.Text = "Bemaßungseinstellungen";
      this.Controls.SetChildIndex(this.gb1, 0);
      this.Controls.SetChildIndex(this.panel4, 0);
      this.Controls.SetChildIndex(this.gb2, 0);
      this.panel4.ResumeLayout(false);
      this.gb1.ResumeLayout(false);
      this.gb1.PerformLayout();
      this.gb2.ResumeLayout(false);
      this.gb2.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private GroupBox gb1;
    private CheckBox len_chk;
    private CheckBox asw_chk;
    private CheckBox step_chk;
    private GroupBox gb2;
    private CheckBox sn_chk;
    private CheckBox hsw_chk;
    private CheckBox gd_chk;
  }
  partial class PanelSealSelectDlg
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelSealSelectDlg));
      this.img_dp = new SolriNia.Controls.CplDisplayImage();
      this.name_lb = new System.Windows.Forms.ListBox();
      this.lbl = new System.Windows.Forms.Label();
      this.panel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.img_dp)).BeginInit();
      this.SuspendLayout();
      // 
      // panel4
      // 
      this.panel4.Location = new System.Drawing.Point(163, 273);
      this.panel4.TabIndex = 0;
      // 
      // img_dp
      // 
      this.img_dp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
      | System.Windows.Forms.AnchorStyles.Left) 
      | System.Windows.Forms.AnchorStyles.Right)));
      this.img_dp.BackColor = System.Drawing.SystemColors.Control;
      this.img_dp.Cursor = System.Windows.Forms.Cursors.Default;
      this.img_dp.Location = new System.Drawing.Point(9, 8);
      this.img_dp.Name = "img_dp";
      this.img_dp.Size = new System.Drawing.Size(196, 255);
      this.img_dp.TabIndex = 1;
      this.img_dp.TabStop = false;
      // 
      // name_lb
      // 
      this.name_lb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
      | System.Windows.Forms.AnchorStyles.Right))));
      this.name_lb.FormattingEnabled = true;
      this.name_lb.Location = new System.Drawing.Point(211, 25);
      this.name_lb.Name = "name_lb";
      this.name_lb.Size = new System.Drawing.Size(182, 238);
      this.name_lb.TabIndex = 2;
      this.name_lb.SelectedIndexChanged += new System.EventHandler(name_lb_SelectedIndexChanged);
      // 
      // lbl
      // 
      this.lbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
      | System.Windows.Forms.AnchorStyles.Right))));
      this.lbl.AutoSize = true;
      this.lbl.Location = new System.Drawing.Point(211, 8);
      this.lbl.Name = "lbl";
      this.lbl.Size = new System.Drawing.Size(47, 13);
      this.lbl.TabIndex = 3;
      this.lbl.Text = "Auswahl";
      // 
      // PanelSealSelectDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(403, 304);
      this.Controls.Add(this.lbl);
      this.Controls.Add(this.img_dp);
      this.Controls.Add(this.name_lb);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(419, 340);
      this.Name = "AthPanelSealSelectDlg";
      this.Text = "Randverbund";
      this.Controls.SetChildIndex(this.name_lb, 0);
      this.Controls.SetChildIndex(this.img_dp, 0);
      this.Controls.SetChildIndex(this.panel4, 0);
      this.Controls.SetChildIndex(this.lbl, 0);
      this.panel4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.img_dp)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    private CplDisplayImage img_dp;
    private ListBox name_lb;
    private Label lbl;
  }
}
