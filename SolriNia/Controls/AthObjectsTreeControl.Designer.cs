using System;

namespace SolriNia.Controls
{
   partial class AthObjectsTreeControl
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

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AthObjectsTreeControl));
         this.treeView = new System.Windows.Forms.TreeView();
         this.treeImageList = new System.Windows.Forms.ImageList(this.components);
         this.libObjectPath = new System.Windows.Forms.Label();
         this.objReferencedByCount = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // treeView
         // 
         this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                     | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.treeView.ImageIndex = 0;
         this.treeView.ImageList = this.treeImageList;
         this.treeView.Location = new System.Drawing.Point(0, 2);
         this.treeView.Margin = new System.Windows.Forms.Padding(2);
         this.treeView.Name = "treeView";
         this.treeView.SelectedImageIndex = 0;
         this.treeView.ShowNodeToolTips = true;
         this.treeView.Size = new System.Drawing.Size(309, 392);
         this.treeView.TabIndex = 1;
         this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
         // 
         // treeImageList
         // 
         this.treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeImageList.ImageStream")));
         this.treeImageList.TransparentColor = System.Drawing.Color.Transparent;
         this.treeImageList.Images.SetKeyName(0, "AI_Folder.ico");
         this.treeImageList.Images.SetKeyName(1, "AI_Object.ico");
         this.treeImageList.Images.SetKeyName(2, "AI_ObjectRef.ico");
         this.treeImageList.Images.SetKeyName(3, "AI_ObjectInDrw.ico");
         // 
         // libObjectPath
         // 
         this.libObjectPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.libObjectPath.AutoSize = true;
         this.libObjectPath.Location = new System.Drawing.Point(2, 396);
         this.libObjectPath.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
         this.libObjectPath.Name = "libObjectPath";
         this.libObjectPath.Size = new System.Drawing.Size(38, 13);
         this.libObjectPath.TabIndex = 2;
         this.libObjectPath.Text = "Path...";
         // 
         // objReferencedByCount
         // 
         this.objReferencedByCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.objReferencedByCount.AutoSize = true;
         this.objReferencedByCount.Location = new System.Drawing.Point(2, 410);
         this.objReferencedByCount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
         this.objReferencedByCount.Name = "objReferencedByCount";
         this.objReferencedByCount.Size = new System.Drawing.Size(96, 13);
         this.objReferencedByCount.TabIndex = 3;
         this.objReferencedByCount.Text = "Reference count...";
         // 
         // AthObjectsTreeControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.objReferencedByCount);
         this.Controls.Add(this.libObjectPath);
         this.Controls.Add(this.treeView);
         this.Margin = new System.Windows.Forms.Padding(2);
         this.Name = "AthObjectsTreeControl";
         this.Size = new System.Drawing.Size(310, 427);
         this.Load += new System.EventHandler(this.AthObjectsTreeControl_Load);
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion

      private System.Windows.Forms.TreeView treeView;
      private System.Windows.Forms.Label libObjectPath;
      private System.Windows.Forms.ImageList treeImageList;
      private System.Windows.Forms.Label objReferencedByCount;
   }
}
