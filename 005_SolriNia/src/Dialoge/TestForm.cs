/*
 * Shows a test form with a project tree, a second flat project list, a three-page tab control and
 * an empty panel, and declares an attribute that ties a property to a configuration path given as
 * an object array. The button handler walks the public properties of CFront by reflection and, for
 * each one marked with CfgMapperAttribute, reads the attribute's path and the property's name.
 * CFront and CPfosten carry such attributes on their string properties, and CFront also holds an
 * array of CPfosten objects.
 */
using SolriNia.Basics;
using Cpl_Net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolriNia.Dialoge {
    public class TestForm : CplForm {

		private IContainer components;
		private TreeView treeView1;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private TabPage tabPage3;
		private TreeView treeView2;
		private Panel panel1;

		public TestForm () {
			InitializeComponent ();
		}

		/// <summary>
		/// Empty: this form sets no resource or help maps of its own.
		/// </summary>
		public override void DlgInit () {}
		
		/// <summary>
		/// GetProperties returns only public properties, so the public field _pfosten is never
		/// visited; the as-cast yields null for every other attribute type, so properties without a
		/// CfgMapperAttribute are passed over.
		/// </summary>
		private void button1_Click ( object sender, EventArgs e ) {
            foreach (var aProperty in typeof(CFront).GetProperties()) {
                var attributes = aProperty.GetCustomAttributes ( true );
                foreach ( var attribute in attributes ) {
                    var configPath = attribute as CfgMapperAttribute;
                    if ( configPath != null ) {
                        var path = configPath.CfgPath;
                        var name = aProperty.Name;
                    }
                }
            }
		}

		/// <summary>
		/// Releases the designer container only when disposing managed resources and only if it was
		/// created, then lets the base form release its own parts.
		/// </summary>
		protected override void Dispose ( bool disposing ) {
			if ( disposing && components != null ) {
				components.Dispose ();
			}
			base.Dispose ( disposing );
		}

		/// <summary>
		/// The child nodes are built first because each parent TreeNode takes its children in its
		/// constructor, so the trees are assembled bottom-up; layout stays suspended on panel4, the
		/// tab control and the form until the single PerformLayout at the end.
		/// </summary>
		private void InitializeComponent () {
			var builderNode      = new TreeNode ( "Bauherr" );
			var architectNode    = new TreeNode ( "Architekt" );
			var projectDataNode  = new TreeNode ( "Projektdaten", new TreeNode[] { builderNode, architectNode } );
			var outdoorNode      = new TreeNode ( "Außenanlagen" );
			var basementNode     = new TreeNode ( "KG" );
			var groundFloorNode  = new TreeNode ( "EG" );
			var upperFloorNode   = new TreeNode ( "OG" );
			var drawingsNode     = new TreeNode ( "Zeichnungen", new TreeNode[] { outdoorNode, basementNode, groundFloorNode, upperFloorNode } );
			var partListsNode    = new TreeNode ( "Stücklisten" );
			var reportsNode      = new TreeNode ( "Auswertungen", new TreeNode[] { partListsNode } );
			var project1Node     = new TreeNode ( "Projekt 1 - Einfamilienhaus", new TreeNode[] { projectDataNode, drawingsNode, reportsNode } );
			var project2DataNode = new TreeNode ( "Projektdaten" );
			var project2Node     = new TreeNode ( "Projekt 2 - Industriehalle", new TreeNode[] { project2DataNode } );
			// The one root of treeView1: Projekte, then two projects, then Projektdaten,
			// Zeichnungen and Auswertungen for the first project, each with its own leaves.
			var projectsNode     = new TreeNode ( "Projekte", new TreeNode[] { project1Node, project2Node } );
			var listProject1Node = new TreeNode ( "Projekt 1 - Einfamilienhaus" );
			var listProject2Node = new TreeNode ( "Projekt 2 - Industriehalle" );
			// Root of treeView2, holding only the two project entries one level deep.
			var listProjectsNode = new TreeNode ( "Projekte", new TreeNode[] { listProject1Node, listProject2Node } );
			treeView1   = new TreeView ();
			tabControl1 = new TabControl ();
			tabPage1    = new TabPage ();
			tabPage2    = new TabPage ();
			treeView2   = new TreeView ();
			tabPage3    = new TabPage ();
			panel1      = new Panel ();
			panel4.SuspendLayout ();
			tabControl1.SuspendLayout ();
			SuspendLayout ();
			// panel4
			panel4.Location = new Point ( 371, 439 );
			// treeView1
			treeView1.Location = new Point ( 0, 0 );
			treeView1.Name = "treeView1";
			// Node names are reused across both trees (Knoten1, Knoten2, Projekte); a lookup by
			// name searches one TreeView's own collection, so a match in one tree is not also
			// found in the other.
			builderNode.Name = "Knoten6";
			builderNode.Text = "Bauherr";
			architectNode.Name = "Knoten7";
			architectNode.Text = "Architekt";
			projectDataNode.Name = "Knoten3";
			projectDataNode.Text = "Projektdaten";
			outdoorNode.Name = "Knoten11";
			outdoorNode.Text = "Außenanlagen";
			basementNode.Name = "Knoten8";
			basementNode.Text = "KG";
			groundFloorNode.Name = "Knoten9";
			groundFloorNode.Text = "EG";
			upperFloorNode.Name = "Knoten10";
			upperFloorNode.Text = "OG";
			drawingsNode.Name = "Knoten4";
			drawingsNode.Text = "Zeichnungen";
			partListsNode.Name = "Knoten12";
			partListsNode.Text = "Stücklisten";
			reportsNode.Name = "Knoten5";
			reportsNode.Text = "Auswertungen";
			project1Node.Name = "Knoten1";
			project1Node.Text = "Projekt 1 - Einfamilienhaus";
			project2DataNode.Name = "Knoten13";
			project2DataNode.Text = "Projektdaten";
			project2Node.Name = "Knoten2";
			project2Node.Text = "Projekt 2 - Industriehalle";
			projectsNode.Name = "Projekte";
			projectsNode.Text = "Projekte";
			treeView1.Nodes.AddRange ( new TreeNode[] { projectsNode } );
			treeView1.Size = new Size ( 185, 245 );
			treeView1.TabIndex = 38;
			// tabControl1
			tabControl1.Controls.Add ( tabPage1 );
			tabControl1.Controls.Add ( tabPage2 );
			tabControl1.Controls.Add ( tabPage3 );
			tabControl1.Location = new Point ( 191, 284 );
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new Size ( 414, 149 );
			tabControl1.TabIndex = 39;
			// tabPage1
			tabPage1.Location = new Point ( 4, 22 );
			tabPage1.Name = "tabPage1";
			tabPage1.Padding = new Padding ( 3 );
			tabPage1.Size = new Size ( 406, 123 );
			tabPage1.TabIndex = 0;
			tabPage1.Text = "Projektdaten";
			tabPage1.UseVisualStyleBackColor = true;
			// tabPage2
			tabPage2.Location = new Point ( 4, 22 );
			tabPage2.Name = "tabPage2";
			tabPage2.Padding = new Padding ( 3 );
			tabPage2.Size = new Size ( 406, 287 );
			tabPage2.TabIndex = 1;
			tabPage2.Text = "Zeichnungen";
			tabPage2.UseVisualStyleBackColor = true;
			// treeView2
			treeView2.Location = new Point ( 0, 284 );
			treeView2.Name = "treeView2";
			listProject1Node.Name = "Knoten1";
			listProject1Node.Text = "Projekt 1 - Einfamilienhaus";
			listProject2Node.Name = "Knoten2";
			listProject2Node.Text = "Projekt 2 - Industriehalle";
			listProjectsNode.Name = "Projekte";
			listProjectsNode.Text = "Projekte";
			treeView2.Nodes.AddRange ( new TreeNode[] { listProjectsNode } );
			treeView2.Size = new Size ( 185, 149 );
			treeView2.TabIndex = 40;
			// tabPage3
			tabPage3.Location = new Point ( 4, 22 );
			tabPage3.Name = "tabPage3";
			tabPage3.Padding = new Padding ( 3 );
			tabPage3.Size = new Size ( 406, 123 );
			tabPage3.TabIndex = 2;
			tabPage3.Text = "Auswertungen";
			tabPage3.UseVisualStyleBackColor = true;
			// panel1
			panel1.Location = new Point ( 195, 0 );
			panel1.Name = "panel1";
			panel1.Size = new Size ( 406, 245 );
			panel1.TabIndex = 41;
			// TestForm
			AutoScaleDimensions = new SizeF ( 6F, 13F );
			ClientSize = new Size ( 613, 470 );
			Controls.Add ( panel1 );
			Controls.Add ( treeView2 );
			Controls.Add ( tabControl1 );
			Controls.Add ( treeView1 );
			Cursor = Cursors.Default;
			Name = "TestForm";
			Text = "Projektmanager";
			// Each SetChildIndex(…, 0) moves that control to the front, so the last call wins:
			// panel1 ends frontmost, then treeView2, panel4, tabControl1 and treeView1 at the
			// back.
			Controls.SetChildIndex ( treeView1, 0 );
			Controls.SetChildIndex ( tabControl1, 0 );
			Controls.SetChildIndex ( panel4, 0 );
			Controls.SetChildIndex ( treeView2, 0 );
			Controls.SetChildIndex ( panel1, 0 );
			panel4.ResumeLayout ( false );
			tabControl1.ResumeLayout ( false );
			ResumeLayout ( false );
			PerformLayout ();
		}
    }

	/// <summary>
	/// Allowed only on properties and at most once on each, so the reflection loop finds at most
	/// one mapping per property.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public class CfgMapperAttribute : Attribute {
		/// <summary>
		/// Path elements mix strings and integers, for example a section name, a key, an index 1
		/// and a field name; they are stored as given.
		/// </summary>
		private object[] _cfgPath;

		public object[] CfgPath {
			get { return _cfgPath; }
			set { _cfgPath = value; }
		}

		/// <summary>
		/// The array must be written as a constant in the attribute declaration, since attribute
		/// arguments are fixed when the code is compiled.
		/// </summary>
		public CfgMapperAttribute ( object[] cfgPath) {
			CfgPath = cfgPath;
		}
	}

	/// <summary>
	/// Both string properties start as empty strings and the post array starts empty rather than
	/// null, so callers can read them without null checks.
	/// </summary>
	public class CFront {
		private string _label = "";
		private string _order = "";

		public CPfosten[] _pfosten = new CPfosten[0];

		[CfgMapper (new object[] { "*FRONT_TEST*", "", "LABEL" } )]
		public string Label {
			get { return _label; }
			set { _label = value; }
		}
		[CfgMapper(new object[] { "*FRONT_TEST*", "", "ORDER" })]
		public string Order {
			get { return _order;}
			set { _order = value;}
		}

	
	}

	/// <summary>
	/// Every CPfosten property's path holds the fixed index 1; because attribute values are the
	/// same for the whole type, all instances report that same index.
	/// </summary>
	public class CPfosten {
		private string _label	= "";
		private string _height	= "";
		private string _width	= "";

#region Properties

		[CfgMapper(new object[] { "*FRONT_TEST*", "MULLION", 1, "LABEL" })]
		public string Label {
			get {return _label;}
			set { _label = value; } }
		[CfgMapper(new object[] { "*FRONT_TEST*", "MULLION", 1, "HEIGHT" })]
		public string Height {
			get {return _height;}
			set { _height = value; } }
		[CfgMapper(new object[] { "*FRONT_TEST*", "MULLION", 1, "WIDTH" })]
		public string Width {
			get { return _width; }
			set { _width = value; } }
#endregion

		/// <summary>
		/// Nothing to set here: the three fields already start as empty strings through their
		/// initialisers.
		/// </summary>
		public CPfosten (){

		}
	}
}
