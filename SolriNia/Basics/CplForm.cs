using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolriNia.Basics
{
	/// <summary>
	/// Base of the dialogs. It brings the OK, Cancel and Help buttons in panel4, the result code
	/// m_ret, the maps that give the controls their texts, tooltips and help texts from the message
	/// catalog, and DlgInit, which each dialog overrides and which runs when the dialog loads.
	/// </summary>
	public class CplForm : Form
	{
		/// <summary>
		/// Result codes in m_ret that the buttons of the base set. Dialogs set codes of their own
		/// (2, 3, ... for picking in the drawing and the like) before they close.
		/// </summary>
		public enum eRet
		{
			/// <summary>Cancel: the changes are dropped and the object is calculated anew from the data it had before.</summary>
			recalc = 0,
			/// <summary>OK: the changes are kept.</summary>
			ok = 1
		}

		/// <summary>
		/// One entry of RSC_MAP, TT_MAP or HLP_MAP: the control it is for, the key of its text in
		/// the message catalog and the text used where the catalog has no such key.
		/// </summary>
		public class CtrlResourceItem
		{
			/// <summary>
			/// The control's Name, or the Tag string of a control whose Name is not its own (the
			/// InternalButton of a popup), or "parent.child" for a child control of that name.
			/// </summary>
			public readonly string CtrlName;
			public readonly string Key;
			public readonly string DefaultText;

			public CtrlResourceItem(string ctrlName, string key, string defaultText)
			{
				CtrlName = ctrlName;
				Key = key;
				DefaultText = defaultText;
			}
		}

		/// <summary>
		/// Result code for the caller: OK sets eRet.ok (1), Cancel eRet.recalc (0); dialogs set
		/// codes of their own before they close. Closing the window sets nothing, so a value that
		/// the caller put in before ShowDialog stays; without one it is 0.
		/// </summary>
		public int m_ret = (int)eRet.recalc;

		/// <summary>
		/// Set by the dialog's constructor once InitializeComponent has built the controls; DlgInit
		/// runs only then.
		/// </summary>
		protected bool m_isInitialized = false;

		/// <summary>
		/// Raised by the dialog while it fills its controls, so that the change handlers that this
		/// fires can return at once.
		/// </summary>
		protected bool m_defaults_is_running = false;

		/// <summary>How many projections the edited object has (views of it elsewhere in the drawing); the CAD side sets it before ShowDialog.</summary>
		public int m_projects = 0;

		/// <summary>Index of the tab that was selected last; the dialog selects it again when it opens.</summary>
		protected int m_lastSel = 0;

		/// <summary>Topic of the dialog in the help, e.g. "ath_stair"; a caller may set it before ShowDialog.</summary>
		public string m_helpTopic = "";

		/// <summary>Name of the help that holds m_helpTopic: "ATH", or "ATH_LOGI" for the LOGI dialogs.</summary>
		protected string m_helpFile = "ATH";

		/// <summary>Name of the dialog, e.g. "STAIR"; the name of its section in the configuration.</summary>
		protected string m_bez = "";

		/// <summary>Texts of the controls, applied by upd("RSC", Controls).</summary>
		protected List<CtrlResourceItem> RSC_MAP = new List<CtrlResourceItem>();

		/// <summary>Tooltips of the controls, applied by upd("TT", Controls).</summary>
		protected List<CtrlResourceItem> TT_MAP = new List<CtrlResourceItem>();

		/// <summary>
		/// Help texts of the controls: F1 on a control listed here (or inside one) shows its text
		/// in a message box.
		/// </summary>
		protected List<CtrlResourceItem> HLP_MAP = new List<CtrlResourceItem>();

		protected IContainer components = null;
		protected Panel panel4;
		protected Button btn_OK;
		protected Button btn_Cancel;
		protected Button btn_Help;
		ToolTip m_toolTip;

		/// <summary>Whether another of these dialogs was open when this one was shown.</summary>
		bool m_isSubDlg = false;

		/// <summary>How many of these dialogs are open at the moment.</summary>
		static int s_openDlgs = 0;

		public CplForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets up the dialog: texts, maps, edit rules and the first fill of the controls. Runs
		/// once when the dialog loads, after the caller has set its fields.
		/// </summary>
		public virtual void DlgInit()
		{
		}

		/// <summary>
		/// Sets the caption of the dialog to the catalog's text for key, or to defaultText.
		/// </summary>
		protected void setFormText(string key, string defaultText)
		{
			Text = Cpl_Net.Main.getMsg(key, defaultText);
		}

		/// <summary>
		/// Applies a map to the controls and all controls inside them: "RSC" sets the texts from
		/// RSC_MAP, "TT" the tooltips from TT_MAP. Entries are applied in the order they were
		/// added, so of two entries for one control the later one counts. Entries added later are
		/// applied only by the next call.
		/// </summary>
		protected void upd(string map, Control.ControlCollection controls)
		{
			List<CtrlResourceItem> items = map == "RSC" ? RSC_MAP : TT_MAP;
			foreach (Control ctrl in controls)
			{
				foreach (CtrlResourceItem item in items)
				{
					if (!isCtrl(ctrl, item.CtrlName))
						continue;
					string text = Cpl_Net.Main.getMsg(item.Key, item.DefaultText);
					if (map == "RSC")
						ctrl.Text = text;
					else
						m_toolTip.SetToolTip(ctrl, text);
				}
				upd(map, ctrl.Controls);
			}
		}

		/// <summary>
		/// True if this dialog was opened from another of these dialogs. A dialog opened that way
		/// cannot close to let the user pick in the drawing.
		/// </summary>
		protected bool isSubDlg()
		{
			return m_isSubDlg;
		}

		/// <summary>
		/// The form the drawing shows lengths in, as the number of its lFormat: the CAD variable
		/// LUNITS less 2 (0 decimal, 1 engineering, 2 architectural, 3 fractional); scientific
		/// (LUNITS 1) shows as decimal.
		/// </summary>
		protected int getFormat()
		{
			return Math.Max(0, Convert.ToInt32(Cpl_Net.Main.acadGetVar("LUNITS")) - 2);
		}

		/// <summary>
		/// Whether name stands for ctrl: its Name, its Tag string, or "parent.name" with the Name
		/// of a control that holds it.
		/// </summary>
		static bool isCtrl(Control ctrl, string name)
		{
			if (name == ctrl.Name || name.Equals(ctrl.Tag))
				return true;
			int dot = name.LastIndexOf('.');
			if (dot < 0 || name.Substring(dot + 1) != ctrl.Name)
				return false;
			string parent = name.Substring(0, dot);
			for (Control c = ctrl.Parent; c != null; c = c.Parent)
				if (c.Name == parent)
					return true;
			return false;
		}

		protected override void OnLoad(EventArgs e)
		{
			m_isSubDlg = s_openDlgs > 0;
			s_openDlgs++;
			if (m_isInitialized)
				DlgInit();
			base.OnLoad(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			s_openDlgs--;
			base.OnFormClosed(e);
		}

		/// <summary>
		/// F1 shows the help text from HLP_MAP of the focused control, or of the nearest control
		/// around it that has one, in a message box.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.F1)
			{
				Control ctrl = ActiveControl;
				while (ctrl is ContainerControl && ((ContainerControl)ctrl).ActiveControl != null)
					ctrl = ((ContainerControl)ctrl).ActiveControl;
				for (; ctrl != null && ctrl != this; ctrl = ctrl.Parent)
				{
					CtrlResourceItem item = HLP_MAP.FindLast(i => isCtrl(ctrl, i.CtrlName));
					if (item != null)
					{
						MessageBox.Show(this, Cpl_Net.Main.getMsg(item.Key, item.DefaultText), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return true;
					}
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		void btn_OK_Click(object sender, EventArgs e)
		{
			m_ret = (int)eRet.ok;
		}

		void btn_Cancel_Click(object sender, EventArgs e)
		{
			m_ret = (int)eRet.recalc;
		}

		/// <summary>
		/// Raises m_defaults_is_running first: the controls' change events that their disposal
		/// fires (a grid clears its selection) must not write back.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			m_defaults_is_running = true;
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The buttons: OK (DialogResult.OK), Cancel (DialogResult.Cancel, also on Esc) and Help,
		/// side by side in panel4 at the lower right. Dialogs place panel4 and size or hide the
		/// buttons in their own designer code.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new Container();
			this.m_toolTip = new ToolTip(this.components);
			this.panel4 = new Panel();
			this.btn_OK = new Button();
			this.btn_Cancel = new Button();
			this.btn_Help = new Button();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.btn_OK);
			this.panel4.Controls.Add(this.btn_Cancel);
			this.panel4.Controls.Add(this.btn_Help);
			this.panel4.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.panel4.Location = new System.Drawing.Point(41, 226);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(231, 24);
			this.panel4.TabIndex = 0;
			// 
			// btn_OK
			// 
			this.btn_OK.DialogResult = DialogResult.OK;
			this.btn_OK.Location = new System.Drawing.Point(0, 1);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(75, 23);
			this.btn_OK.TabIndex = 0;
			this.btn_OK.Text = "Ok";
			this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.DialogResult = DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(78, 1);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
			this.btn_Cancel.TabIndex = 1;
			this.btn_Cancel.Text = "Abbrechen";
			this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
			// 
			// btn_Help
			// 
			this.btn_Help.Location = new System.Drawing.Point(155, 1);
			this.btn_Help.Name = "btn_Help";
			this.btn_Help.Size = new System.Drawing.Size(75, 23);
			this.btn_Help.TabIndex = 2;
			this.btn_Help.Text = "Hilfe";
			// 
			// CplForm
			// 
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Controls.Add(this.panel4);
			this.Name = "CplForm";
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
