/*
 * Provides WinForms controls for a CAD-style dialog. AthFavoritCtrl offers two buttons that save
 * or restore favorites for its ObjType through Ath, and its designer makes those buttons editable
 * on a design surface. CplListbox turns numbers into display strings by type, precision and
 * format, and CplElemListbox draws entries with an Enabled flag and steps the selection past
 * disabled ones. ElevationTreeView builds a project/storey tree from the "CPL_BIM" dictionary and
 * keeps two maps between nodes and Ename values, in display order. It stores the selection as
 * *ELEVATION* OBJ and ACT config values, so createTree must run before any index-based lookup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using LanlaVo;
using Cpl_Net;
using Cpl_Main = Cpl_Net.Main;
using Color = System.Drawing.Color;

namespace SolriNia.Controls
{
	/// <summary>
	/// The designer gives the two inner buttons their own design-time identity, so they can be
	/// selected and edited inside a form.
	/// </summary>
	[Designer(typeof(AthFavoritCtrlDesigner))]
	public class AthFavoritCtrl : UserControl
	{
		#region Properties

		/// <summary>
		/// Key passed to Ath.FavSave and Ath.FavRestore; it is empty until set, and the setter only
		/// stores the value.
		/// </summary>
		string _objType = string.Empty;
		[System.ComponentModel.Category("ATHENA")]
		public string ObjType
		{
			get { return _objType; }
			set
			{
				if (_objType == value) return;  // if the value hasn't changed, do nothing.
				_objType = value;
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// constructor
		/// </summary>
		public AthFavoritCtrl()
		{
			InitializeComponent();
		}

		#endregion

		#region UserControl Events

		private void favSaveBtn_Click(object sender, EventArgs e)
		{
			// Expects the control to sit inside a parent, because the parent's window handle,
			// converted to int, goes with the request.
			Ath.FavSave(ObjType, this.Parent.Handle.ToInt32());
		}

		private void favRestoreBtn_Click(object sender, EventArgs e)
		{
			Ath.FavRestore(ObjType, this.Parent.Handle.ToInt32());
		}

		private void favSaveBtn_MouseHover(object sender, EventArgs e)
		{
			// The tooltip text is fetched again on every hover by message key and assigned to the
			// save button's own ToolTip.
			toolTip1.SetToolTip(favSaveBtn, Cpl_Main.getMsg("DLG_007", "Favorit speichern"));
		}

		private void favRestoreBtn_MouseHover(object sender, EventArgs e)
		{
			toolTip2.SetToolTip(favRestoreBtn, Cpl_Main.getMsg("DLG_008", "Favorit holen"));
		}

		#endregion

		#region Designer

		/// <summary>
		/// Content visibility lets the designer serialize the button's settings through this
		/// read-only getter.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Button SaveBtn
		{
			get { return favSaveBtn; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Button RestoreBtn
		{
			get { return favRestoreBtn; }
		}

		#endregion

		#region Component Designer generated code

		private Button favSaveBtn;
		private Button favRestoreBtn;
		private ToolTip toolTip1;
		private ToolTip toolTip2;
		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.favSaveBtn = new Button();
			this.favRestoreBtn = new Button();
			this.toolTip1 = new ToolTip(this.components);
			this.toolTip2 = new ToolTip(this.components);
			this.SuspendLayout();
			// 
			// favSaveBtn
			// 
			this.favSaveBtn.BackgroundImage = SolriNia.Properties.Resources.favour_save;
			this.favSaveBtn.BackgroundImageLayout = ImageLayout.Center;
			this.favSaveBtn.Location = new Point(0, 0);
			this.favSaveBtn.Name = "favSaveBtn";
			this.favSaveBtn.Size = new Size(30, 30);
			this.favSaveBtn.TabIndex = 0;
			this.favSaveBtn.UseVisualStyleBackColor = true;
			this.favSaveBtn.Click += new EventHandler(this.favSaveBtn_Click);
			this.favSaveBtn.MouseHover += new EventHandler(this.favSaveBtn_MouseHover);
			// 
			// favRestoreBtn
			// 
			this.favRestoreBtn.BackgroundImage = SolriNia.Properties.Resources.favour_restore;
			this.favRestoreBtn.BackgroundImageLayout = ImageLayout.Center;
			this.favRestoreBtn.Location = new Point(36, 0);
			this.favRestoreBtn.Name = "favRestoreBtn";
			this.favRestoreBtn.Size = new Size(30, 30);
			this.favRestoreBtn.TabIndex = 1;
			this.favRestoreBtn.UseVisualStyleBackColor = true;
			this.favRestoreBtn.Click += new EventHandler(this.favRestoreBtn_Click);
			this.favRestoreBtn.MouseHover += new EventHandler(this.favRestoreBtn_MouseHover);
			// 
			// AthFavoritCtrl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.favRestoreBtn);
			this.Controls.Add(this.favSaveBtn);
			this.Margin = new Padding(0);
			this.Name = "AthFavoritCtrl";
			this.Size = new Size(66, 31);
			this.ResumeLayout(false);
		}

		#endregion
	}

	public class AthFavoritCtrlDesigner : ParentControlDesigner
	{
		public override void Initialize(IComponent component)
		{
			// Each non-null button is registered under its field name, so designer edits to it are
			// saved with the hosting form.
			base.Initialize(component);
			AthFavoritCtrl control = component as AthFavoritCtrl;
			if (control != null)
			{
				Button saveBtn = control.SaveBtn;
				if (saveBtn != null)
					this.EnableDesignMode(saveBtn, "favSaveBtn");

				Button restoreBtn = control.RestoreBtn;
				if (restoreBtn != null)
					this.EnableDesignMode(restoreBtn, "favRestoreBtn");
			}
		}
	}

	public class CplListbox : ListBox
	{
		public enum type { kString, kFloat, kAngle, kInt }

		/// <summary>
		/// Formatting settings read by formatVal and Insert; setEditFlags sets them together.
		/// </summary>
		private int m_Prec = 2;
		private lFormat m_Format = lFormat.kV;
		private type m_Type = type.kString;
		private double m_Scale = 1.0;

		#region Constructor

		/// <summary>
		/// constructor
		/// </summary>
		public CplListbox()
		{
			InitializeComponent();
		}

		#endregion

		#region Events

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		#endregion

		#region Functions

		public void setEditFlags(AthListboxProp prop)
		{ 
			m_Type	= prop.type;
			m_Prec	= prop.prec;
			m_Format	= prop.format;
			// The factor is reset before acad_unit_cv updates it by reference, so repeated calls
			// start from 1.0 instead of building on the previous factor.
			m_Scale	= 1.0;

			Cpl_Main.acad_unit_cv(ref m_Scale, prop.baseUnits, prop.dispUnits);
		}

		public void setFormat(lFormat f)
		{
			m_Format=f;
		}

		/// <summary>
		/// Writes d into s by m_Type; kString leaves s unchanged, and kInt truncates toward zero,
		/// so 2.7 gives "2" and -2.7 gives "-2".
		/// </summary>
		private void formatVal(ref string s, double d)
		{
			switch (m_Type)
			{
				case type.kInt: s = ((int)d).ToString(); break;
				case type.kFloat:
				{
					lFormat format=m_Format;
					int prec=Cpl_Main.precision(m_Prec,lUnit.kNoUnit,format);
					switch(format)
					{
						case lFormat.kE: 
						{
							// The cap keeps the threshold at no less than 1/256; with prec 3 the
							// threshold is 1/8, so 0.1 in kE is written as kD instead.
							prec=Math.Min(8,prec);
							if(Math.Abs(d)>0.0
							&& Math.Abs(d)<1.0/(1<<prec))
								format=lFormat.kD;
						}break;
						case lFormat.kS:
						{
							// Same threshold as kE, but small nonzero values switch to kV.
							prec=Math.Min(8,prec);
							if(Math.Abs(d)>0.0
							&& Math.Abs(d)<1.0/(1<<prec))
								format=lFormat.kV;
						}break;
					}
					Cpl_Main.cplRtoS(ref s,d,format,prec); 
				}break;
				case type.kAngle:
				{
					// The value goes through gDeg, is written in kV with m_Prec, and gets a degree
					// sign appended.
					Cpl_Main.cplRtoS(ref s,Cpl_Main.gDeg(d),lFormat.kV,m_Prec); s+="°"; break;
				}
			}
		}

		public void Insert(int index, object item, bool nullVisible)
		{
			string buf="";

			// For m_Prec 2 this builds "{0:0.##}", or "{0:0.00}" when nullVisible asks for
			// trailing zeros to stay.
			string format="{0:0.";
			for(int i=0; i<m_Prec; ++i) format += nullVisible? "0": "#";
			format +="}";

			// Only the kV format uses the composite string; any other format unboxes item as a
			// double, so it must be a boxed double.
			if(m_Format==lFormat.kV) buf = String.Format(format, item);
			else formatVal(ref buf, (double)item);

			Items.Insert(index, buf);
		}

		#endregion

		#region Component Designer generated code

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}

		#endregion
	}

	public class CplElemListbox : CplListbox
	{
		#region Constructor

		/// <summary>
		/// constructor
		/// </summary>
		public CplElemListbox()
		{
			InitializeComponent();
			// Double buffering cuts flicker when the owner-drawn items are repainted.
			DoubleBuffered = true;
		}

		#endregion

		#region ListBox Events

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// Index is -1 when there is no item to draw, for example in an empty list.
			if (e.Index < 0)
				return;
			// Expects each entry to have been added as a ListBoxItem through Add.
			string buf = Items[e.Index].ToString();
			ListBoxItem item = null;
			if (e.Index >= 0 && e.Index < Items.Count)
				item = Items[e.Index] as ListBoxItem;

			Brush brush = Brushes.Black;

			// Disabled entries skip DrawBackground, so they show no selection highlight.
			if (item.Enabled)
				e.DrawBackground();

			// The selected check comes first: a selected entry is white whether enabled or not,
			// and only unselected disabled entries are light gray.
			if (GetSelected(e.Index))
				brush = Brushes.White;
			else if (!item.Enabled)
				brush = Brushes.LightGray;
			else
				brush = Brushes.Black;

			e.Graphics.DrawString(buf, e.Font, brush, e.Bounds, StringFormat.GenericDefault);
		}

		#endregion

		#region Functions

		public void Add(string text)
		{
			//Lowlevel should move to next line!
			if(text.StartsWith("\t"))
				text = "            " + text;
			Items.Add(new ListBoxItem(text));
		}

		public void Enable(int index, bool val)
		{
			// The entry must be a ListBoxItem in range, or the cast or indexer throws; only the
			// flag is set here and no redraw is requested.
			ListBoxItem item = (ListBoxItem)Items[index];
			item.Enabled = val;
		}

		public void Enable(int[] indexLst, bool val)
		{
			foreach (int index in indexLst)
			{
				ListBoxItem item = (ListBoxItem)Items[index];
				item.Enabled = val;
			}
		}

		/// <summary>
		/// If a disabled entry is selected, the selection moves forward to the next enabled entry,
		/// wrapping to index 0 at the end. If no entry is enabled, the selection is left as it is.
		/// </summary>
		private void CplListbox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ListBoxItem item = null;
			int selectedIndex = this.SelectedIndex;
			// Guards against SelectedIndex -1 when nothing is selected.
			if (selectedIndex >= 0 && Items.Count > 0 && selectedIndex < Items.Count)
				item = Items[this.SelectedIndex] as ListBoxItem;

			if (item != null && !item.Enabled)
			{
				ListBoxItem nextItem = null;
				do
				{
					// Example: with four entries, 2 and 3 disabled, selecting 2 tries 3, wraps to
					// 0 and stops there because 0 is enabled.
					selectedIndex++;
					if (selectedIndex >= Items.Count)
						selectedIndex = 0;

					nextItem = Items[selectedIndex] as ListBoxItem;
				} while (!nextItem.Enabled && selectedIndex != this.SelectedIndex);

				// SetSelected raises this handler again, which then finds an enabled entry and
				// does nothing.
				if (nextItem.Enabled && selectedIndex != this.SelectedIndex)
					SetSelected(selectedIndex, true);
			}
		}

		#endregion

		#region Class ListBoxItem

		/// <summary>
		/// Entry type for CplElemListbox; ToString supplies the text the list box shows and
		/// OnDrawItem paints.
		/// </summary>
		public class ListBoxItem
		{
			#region Properties

			string _text = "";
			public string Text
			{
				get { return _text; }
				set { _text = value; }
			}

			bool _enabled = true;
			public bool Enabled
			{
				get { return _enabled; }
				set { _enabled = value; }
			}

			#endregion

			#region Functions

			public override string ToString()
			{
				return _text;
			}

			#endregion

			#region Constructors

			public ListBoxItem(string text) : this(text, true)
			{
			}

			public ListBoxItem(string text, bool enabled)
			{
				_text = text;
				_enabled = enabled;
			}

			#endregion
		}

		#endregion

		#region Component Designer generated code

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CplElemListbox
			// 
			this.DrawMode = DrawMode.OwnerDrawFixed;
			this.SelectedIndexChanged += new EventHandler(this.CplListbox_SelectedIndexChanged);
			this.ResumeLayout(false);
		}

		#endregion
	}

	public class ElevationTreeView : TreeView
	{
		#region Properties

		/// <summary>
		/// Two-way mapping between tree nodes and elements; index-based methods copy Keys or Values
		/// and take their order as the display order that createTree builds.
		/// </summary>
		public Dictionary<TreeNode, Ename> _treeMap = new Dictionary<TreeNode, Ename>();
		public Dictionary<Ename, TreeNode> _treeMapInvers = new Dictionary<Ename, TreeNode>();

		/// <summary>
		/// Work list that getSortedTreeNodeList fills and createTree reads.
		/// </summary>
		private List<TreeNode> _treeNodeList = new List<TreeNode>();

		/// <summary>
		/// While true, action returns without writing config.
		/// </summary>
		public bool m_defaults_is_running = false;

		#endregion

		#region Constructor

		/// <summary>
		/// constructor
		/// </summary>
		public ElevationTreeView()
		{
			InitializeComponent();
		}

		#endregion

		#region Functions

		public int getSelectedIndex()
		{
			if (this.SelectedNode == null)
				return -1;

			// Returns -1 when nothing is selected and 0 when the selected node is not among the
			// mapped nodes.
			TreeNode[] treeNodeList = new TreeNode[_treeMapInvers.Values.Count];
			_treeMapInvers.Values.CopyTo(treeNodeList, 0);

			int ix = CplArray.IndexOf(treeNodeList, this.SelectedNode);
			return ix == -1 ? 0 : ix;
		}

		public Ename getSelectedItem()
		{
			if (this.SelectedNode == null) 
				return null;
			else if (this.SelectedNode == this.Nodes[0]) 
				return null;
			else 
				return _treeMap[this.SelectedNode];
		}

		public bool selectItem(int index)
		{
			Ename[] elementLst = new Ename[_treeMapInvers.Keys.Count];
			_treeMapInvers.Keys.CopyTo(elementLst, 0);
			// index must lie within the key count, or the array access throws.
			Ename element = elementLst[index];
			return selectItem(element);
		}

		public bool selectItem(Ename e)
		{
			if (e == null)
			{
				// With no element, the stored OBJ is reselected if it is still in the tree;
				// otherwise the first root node is selected. The control takes focus and false is
				// returned.
				Ename lastSelectedElem = new Ename();
				bool ok = Cpl_Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref lastSelectedElem);
				if (ok && _treeMapInvers != null && _treeMapInvers.ContainsKey(lastSelectedElem))
					selectItem(lastSelectedElem);
				else
					this.SelectedNode = this.Nodes.Count > 0 ? this.Nodes[0] : null;

				this.Select();
				return false;
			}

			if(!_treeMapInvers.ContainsKey(e))
			{
				// Unknown elements fall back to the first root node and report false.
				this.SelectedNode = this.Nodes.Count > 0 ? this.Nodes[0] : null;
				return false;
			}

			TreeNode node = _treeMapInvers[e];
			if (node == null)
				return false;

			this.SelectedNode = node;
			return true;
		}

		public void createTree()
		{
			_treeMap = new Dictionary<TreeNode, Ename>();
			_treeMapInvers = new Dictionary<Ename, TreeNode>();

			// Groups storeys by their PROJECT entry: each project Ename maps to an array of storey
			// Enames.
			DataItem elemLst = new DataItem();

			//get all projects
			Ename[] storeys = Cpl_Main.objDictDir("CPL_BIM");
			foreach(Ename storey in storeys)
			{
				DtaFilePointer bDtaPtr = DtaFilePointer.open(DtaType.kBe, DtaFilePointer.kReadWrite, storey, null);
				Ename  pEnt = new Ename();
				// Storeys without a PROJECT entry are left out of the tree.
				if (bDtaPtr.get("PROJECT", ref pEnt) == true)
				{
					Ename[] elementList = new Ename[] {};
					elemLst.get(pEnt, ref elementList);
					elemLst.set(pEnt, CplArray.Append(elementList, storey));
				}
				DtaFilePointer.close(ref bDtaPtr);
			}

			this.Nodes.Clear();

			object[] pEntList = new object[] { };
			elemLst.getKeyList(ref pEntList);
			foreach (Ename pEnt in pEntList)
			{
				DtaFilePointer pDtaPtr = DtaFilePointer.open(DtaType.kBe, DtaFilePointer.kReadWrite, pEnt, null);
				string pName = "";
				// Only projects with a NAME get a root node; only their storeys with a TAG become
				// child nodes.
				if (pDtaPtr.get("NAME", ref pName) == true)
				{
					TreeNode tnProject = this.Nodes.Add(pName);
					_treeMap.Add(tnProject, pEnt);
					_treeMapInvers.Add(pEnt, tnProject);
					Ename[] projectStoreys = new Ename[] {};
					elemLst.get(pEnt, ref projectStoreys);
					foreach (Ename storey in projectStoreys)
					{
						DtaFilePointer bDtaPtr = DtaFilePointer.open(DtaType.kBe, DtaFilePointer.kReadWrite, storey, null);
						string bCode = "";
						if (bDtaPtr.get("TAG", ref bCode) == true)
						{
							//find txtgen or 'Geschoss-TAG';
							DtaFilePointer tDtaPtr = DtaFilePointer.open(DtaType.kT, DtaFilePointer.kReadWrite, storey, null);
							DataItem obj = tDtaPtr.get();
							obj.set("TXTGEN", StdId.kTagActive + StdId.kTagText);/// get only the text from the active 'TAG'!
							string tName = Ath.ObjLabel(obj, "-1");
							DtaFilePointer.close(ref tDtaPtr);

							// Child text is the tag code, four spaces, then the label from the
							// active tag text.
							TreeNode tnStorey = tnProject.Nodes.Add(bCode + "    " + tName);
							_treeMap.Add(tnStorey, storey);
							_treeMapInvers.Add(storey, tnStorey);
						}
						DtaFilePointer.close(ref bDtaPtr);
					}
				}
				DtaFilePointer.close(ref pDtaPtr);
			}

			// Sort reorders nodes by their text, so the maps are rebuilt afterwards to follow the
			// sorted display order.
			this.Sort();

			_treeNodeList.Clear();
			if (this.Nodes.Count > 0)
				getSortedTreeNodeList(this.Nodes[0]);

			// Copied before the maps are replaced; every listed node came from the first pass, so
			// each lookup finds its element.
			Dictionary<TreeNode, Ename> oldTreeMap = new Dictionary<TreeNode, Ename>(_treeMap);
			_treeMap = new Dictionary<TreeNode, Ename>();
			_treeMapInvers = new Dictionary<Ename, TreeNode>();

			foreach (TreeNode n in _treeNodeList)
			{
				Ename e = oldTreeMap[n];
				_treeMap.Add(n, e);
				_treeMapInvers.Add(e, n);
			}
		}

		/// <summary>
		/// Pre-order walk: the node, then its children, then its next sibling; starting at the
		/// first root covers every root.
		/// </summary>
		private void getSortedTreeNodeList(TreeNode node)
		{
			if (_treeNodeList.Contains(node) == false)
				_treeNodeList.Add(node);

			if (node.Nodes.Count != 0)
			{
				foreach (TreeNode n in node.Nodes)
					getSortedTreeNodeList(n);
			}

			if (node.NextNode != null)
				getSortedTreeNodeList(node.NextNode);
		}

		/// <summary>
		/// Flattens *ELEV_TREE* into each key followed by its child keys, e.g. [P1,S1,P2,S2], so
		/// ACT 2 points at P2. If the stored OBJ differs from the element at ACT, OBJ is rewritten
		/// to that element and ACT to its index among the current keys.
		/// </summary>
		public void chkCurrentItem()
		{
			//get old elevation list
			DataItem elevLst = Cpl_Main.cfgGet("*ELEV_TREE*");
			object[] pEntList = new object[] { };
			if (elevLst != null)
				elevLst.getKeyList(ref pEntList);

			Ename[] elevationList = new Ename[] {};
			foreach (Ename pEnt in pEntList)
			{
				elevationList = CplArray.Append(elevationList, pEnt);
				DataItem elevationItem = elevLst.get(pEnt);
				//append children to elevation
				object[] elevList = new object[] { };
				if (elevationItem != null)
					elevationItem.getKeyList(ref elevList);

				foreach (Ename elev in elevList)
					elevationList = CplArray.Append(elevationList, elev);
			}

			//previous selection
			Ename prevObj = new Ename();
			Cpl_Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref prevObj);
			int prevAct = 0;
			Cpl_Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref prevAct);
			Ename prevElev = new Ename();
			// When ACT is out of range, prevElev stays a new empty Ename.
			if(prevAct >= 0 && elevationList.Length > prevAct)
				prevElev = elevationList[prevAct];

			if (object.Equals(prevObj, prevElev) == false)
			{
				Cpl_Main.cfgSet(new object[] { "*ELEVATION*", "OBJ" }, prevElev);
				Ename[] elementLst = new Ename[_treeMap.Keys.Count];
				_treeMapInvers.Keys.CopyTo(elementLst, 0);
				int ix = CplArray.IndexOf(elementLst, prevElev);
				Cpl_Main.cfgSet(new object[] { "*ELEVATION*", "ACT" }, ix);
			}
		}

		#endregion

		#region TreeView Events

		public void action()
		{
			if (m_defaults_is_running)
				return;

			// Stays null for no selection or the first root node, and that null is written to OBJ.
			Ename e = null;
			if(getSelectedItem() != null)
			{
				e = new Ename();
				e = getSelectedItem();
			}

			Cpl_Main.cfgSet(new object[] { "*ELEVATION*", "OBJ" }, e);

			Ename[] elementLst = new Ename[_treeMap.Keys.Count];
			_treeMapInvers.Keys.CopyTo(elementLst, 0);
			int ix = CplArray.IndexOf(elementLst, e);
			Cpl_Main.cfgSet(new object[] { "*ELEVATION*", "ACT" }, ix);
		}

		public void defaults()
		{
			// While the flag is set, a call to action returns at once, so selecting the stored
			// element here leaves OBJ and ACT untouched.
			m_defaults_is_running = true;
			Ename e = new Ename();
			bool ok = Cpl_Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref e);
			if (ok && _treeMapInvers != null && _treeMapInvers.ContainsKey(e))
				selectItem(e);

			m_defaults_is_running = false;
		}

		#endregion

		#region Component Designer generated code

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ElevationTreeView
			// 
			this.HideSelection = false;
			this.LineColor = Color.Black;
			this.ResumeLayout(false);
		}

		#endregion
	}
}
