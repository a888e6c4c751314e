using System;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
	/// <summary>
	/// The restore side of ObjSaveDlg: chooses a library object of the drawing (the tree CPL_OBJ) of
	/// the type in "*RESTORE*" TYPE and, on OK, gives the object being edited ("*RESTORE*" EDIT_OBJ)
	/// its data. The choice is kept in "*RESTORE*" OBJ; without the dialog (useDialog false) a kept
	/// choice is restored at once.
	/// </summary>
	public class ObjRestoreDlg : CplForm
	{
		public bool useDialog = false;

		private AthObjectsTreeControl objTv;

		public ObjRestoreDlg()
		{
			InitializeComponent();
			btn_OK.Click += (s, e) => restore();
			m_isInitialized = true;
		}

		public override void DlgInit()
		{
			setFormText("ATH_OBJ_135", "Holen");
			m_helpTopic = "ath_obj_restore";
			m_bez = "OBJ_RESTORE";
			RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
			RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
			upd("RSC", Controls);

			if (!useDialog && restore())
			{
				m_ret = (int)eRet.ok;
				DialogResult = DialogResult.OK;
				return;
			}

			m_defaults_is_running = true;
			string type = "";
			Main.cfgGet(new object[] { "*RESTORE*", "TYPE" }, ref type);
			objTv.LibType = type;
			Ename obj = null;
			Main.cfgGet(new object[] { "*RESTORE*", "OBJ" }, ref obj);
			objTv.SelectNodeByEname(obj);
			m_defaults_is_running = false;
			objTv_NodeClick();
		}

		/// <summary>A chosen object of the type is kept; OK is offered only while one is.</summary>
		private void objTv_NodeClick()
		{
			if (m_defaults_is_running) return;
			AthDrwLibTreeObject n = objTv.SelectedNode as AthDrwLibTreeObject;
			bool isObj = n != null && n.Type == objTv.LibType && !Ename.isNullOrEmpty(n.GetEname());
			if (isObj) Main.cfgSet(new object[] { "*RESTORE*", "OBJ" }, n.GetEname());
			btn_OK.Enabled = isObj;
		}

		/// <summary>
		/// Gives the edited object the header and the lists of the kept library object's data (its
		/// directory entries), the header naming the library object under OBJ; false where no library
		/// object of the type is kept.
		/// </summary>
		private bool restore()
		{
			Ename obj = null, edit = null;
			string type = "", objType = "";
			Main.cfgGet(new object[] { "*RESTORE*", "TYPE" }, ref type);
			DtaFilePointer src = Main.cfgGet(new object[] { "*RESTORE*", "OBJ" }, ref obj) ? DtaFilePointer.lobjOpen(obj) : null;
			if (src == null || !src.get(new object[] { "", "TYPE" }, ref objType) || objType != type) return false;
			if (Main.cfgGet(new object[] { "*RESTORE*", "EDIT_OBJ" }, ref edit))
			{
				DtaFilePointer dst = DtaFilePointer.open(DtaType.BAUTEIL, DtaFilePointer.kReadWrite, edit);
				object[] keys = new object[0];
				src.dir(null, ref keys);
				foreach (object key in keys)
					if (src.get(new object[] { key }).isDir()) dst?.set(new object[] { key }, src.get(new object[] { key }));
				dst?.set(new object[] { "", "OBJ" }, obj);
				DtaFilePointer.close(ref dst);
			}
			DtaFilePointer.close(ref src);
			return true;
		}

		private void InitializeComponent()
		{
			this.objTv = new SolriNia.Controls.AthObjectsTreeControl();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			this.panel4.Location = new System.Drawing.Point(85, 448);
			this.objTv.Location = new System.Drawing.Point(12, 12);
			this.objTv.Name = "objTv";
			this.objTv.ShowReferenceCount = true;
			this.objTv.ShowSelectedNodePath = true;
			this.objTv.Size = new System.Drawing.Size(310, 427);
			this.objTv.TabIndex = 1;
			this.objTv.NodeClick += new SolriNia.Controls.AthNodeClickEventHandler(this.objTv_NodeClick);
			this.ClientSize = new System.Drawing.Size(334, 484);
			this.Controls.Add(this.objTv);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "AthObjRestoreDlg";
			this.Text = "Holen";
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
