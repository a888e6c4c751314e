namespace SolriNia.Dialoge
{
    using CplForm = SolriNia.Basics.CplForm;

    partial class TestForm : CplForm   
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Bauherr");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Architekt");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Projektdaten", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Außenanlagen");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("KG");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("EG");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("OG");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Zeichnungen", new System.Windows.Forms.TreeNode[] {
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7});
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Stücklisten");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Auswertungen", new System.Windows.Forms.TreeNode[] {
            treeNode9});
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Projekt 1 - Einfamilienhaus", new System.Windows.Forms.TreeNode[] {
            treeNode3,
            treeNode8,
            treeNode10});
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Projektdaten");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Projekt 2 - Industriehalle", new System.Windows.Forms.TreeNode[] {
            treeNode12});
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Projekte", new System.Windows.Forms.TreeNode[] {
            treeNode11,
            treeNode13});
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Projekt 1 - Einfamilienhaus");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Projekt 2 - Industriehalle");
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Projekte", new System.Windows.Forms.TreeNode[] {
            treeNode15,
            treeNode16});
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(371, 439);
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            treeNode1.Name = "Knoten6";
            treeNode1.Text = "Bauherr";
            treeNode2.Name = "Knoten7";
            treeNode2.Text = "Architekt";
            treeNode3.Name = "Knoten3";
            treeNode3.Text = "Projektdaten";
            treeNode4.Name = "Knoten11";
            treeNode4.Text = "Außenanlagen";
            treeNode5.Name = "Knoten8";
            treeNode5.Text = "KG";
            treeNode6.Name = "Knoten9";
            treeNode6.Text = "EG";
            treeNode7.Name = "Knoten10";
            treeNode7.Text = "OG";
            treeNode8.Name = "Knoten4";
            treeNode8.Text = "Zeichnungen";
            treeNode9.Name = "Knoten12";
            treeNode9.Text = "Stücklisten";
            treeNode10.Name = "Knoten5";
            treeNode10.Text = "Auswertungen";
            treeNode11.Name = "Knoten1";
            treeNode11.Text = "Projekt 1 - Einfamilienhaus";
            treeNode12.Name = "Knoten13";
            treeNode12.Text = "Projektdaten";
            treeNode13.Name = "Knoten2";
            treeNode13.Text = "Projekt 2 - Industriehalle";
            treeNode14.Name = "Projekte";
            treeNode14.Text = "Projekte";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode14});
            this.treeView1.Size = new System.Drawing.Size(185, 245);
            this.treeView1.TabIndex = 38;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(191, 284);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(414, 149);
            this.tabControl1.TabIndex = 39;
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(406, 123);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Projektdaten";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(406, 287);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Zeichnungen";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // treeView2
            // 
            this.treeView2.Location = new System.Drawing.Point(0, 284);
            this.treeView2.Name = "treeView2";
            treeNode15.Name = "Knoten1";
            treeNode15.Text = "Projekt 1 - Einfamilienhaus";
            treeNode16.Name = "Knoten2";
            treeNode16.Text = "Projekt 2 - Industriehalle";
            treeNode17.Name = "Projekte";
            treeNode17.Text = "Projekte";
            this.treeView2.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode17});
            this.treeView2.Size = new System.Drawing.Size(185, 149);
            this.treeView2.TabIndex = 40;
            // 
            // tabPage3
            // 
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(406, 123);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Auswertungen";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(195, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(406, 245);
            this.panel1.TabIndex = 41;
            // 
            // TestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(613, 470);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.treeView2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.treeView1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "TestForm";
            this.Text = "Projektmanager";
            this.Controls.SetChildIndex(this.treeView1, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.treeView2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel4.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TreeView treeView2;
        private System.Windows.Forms.Panel panel1;



    }
}
