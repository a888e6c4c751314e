/*
 * Shows a read-only list of the pieces of a library folder or object in a dialog. Each constructor
 * stores the type, the object and the object flag under the "*LIB_PIECES*" config key. DlgInit
 * then calls defaults, which reads those values back and works out a folder label and a metadata
 * mapping. It seeds the "*PIECES*" config entries and calls a type-specific Main routine that
 * fills "*PIECES*"/"LIST". Each tab-separated entry of that list becomes one ListView row.
 * Toggling the "Erweitert" checkbox stores its state in config and runs defaults again.
 */
using System;
using Cpl_Net;
using System.Windows.Forms;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
	public class ObjLibPieces: CplForm
	{
		private System.Windows.Forms.GroupBox gb1;
		private System.Windows.Forms.CheckBox dFullChk;
		private System.Windows.Forms.Label labelLbl;
		private System.Windows.Forms.ListView btLstLv;
		private System.Windows.Forms.RichTextBox createLbl;
		private System.Windows.Forms.RichTextBox changeLbl;
		private System.ComponentModel.IContainer components = null;
		
		public ObjLibPieces(): base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			m_isInitialized = true;
		}
		
		//Constructor for CSC-Objekt (Folder, View)
		public ObjLibPieces(string typ,string obj,bool isObj,string _hlp): base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			m_isInitialized = true;
			
			// An empty type or object is stored as null, not as an empty string; defaults reads
			// these entries back once DlgInit runs.
			Main.cfgSet(new object[]{"*LIB_PIECES*","TYPE"},typ.Length > 0?typ:null);
			Main.cfgSet(new object[]{"*LIB_PIECES*","OBJ"},obj.Length > 0?obj:null);
			Main.cfgSet(new object[]{"*LIB_PIECES*","IS_OBJ"},isObj);
			
			m_helpTopic = _hlp;
		}

		//Constructor for (RefPntList, RefP)
		public ObjLibPieces(string typ,Ename obj,bool isObj,string _hlp): base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			m_isInitialized = true;
			
			Main.cfgSet(new object[]{"*LIB_PIECES*","TYPE"},typ.Length > 0?typ:null);
			// An Ename counts as absent when Ename.isNullOrEmpty reports it, and is then stored as
			// null.
			Main.cfgSet(new object[]{"*LIB_PIECES*","OBJ"},!Ename.isNullOrEmpty(obj) ? obj:null);
			Main.cfgSet(new object[]{"*LIB_PIECES*","IS_OBJ"},isObj);
			
			m_helpTopic = _hlp;
		}


		//Constructor for (Folder, Object)
		public ObjLibPieces(string typ,DataItem obj,bool isObj,string _hlp): base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			m_isInitialized = true;
			
			Main.cfgSet(new object[]{"*LIB_PIECES*","TYPE"},typ.Length > 0?typ:null);
			Main.cfgSet(new object[]{"*LIB_PIECES*","OBJ"},obj!=null ? obj:null);
			Main.cfgSet(new object[]{"*LIB_PIECES*","IS_OBJ"},isObj);
			
			m_helpTopic = _hlp;
		}

		/// <summary>
		/// m_bez is assigned before setRscMAP and defaults run, so both work with this dialog's
		/// identifier.
		/// </summary>
		public override void DlgInit()
		{
			setFormText("ATH_DCL_ST3D_142","Bauteile");
			m_bez = "OBJ_LIB_PIECES";
			
			setRscMAP();
			defaults();
		}

		/// <summary>
		/// Registers resource keys with German fallback texts for the checkbox and the OK button,
		/// then applies them to all controls through upd.
		/// </summary>
		void setRscMAP()
		{
			RSC_MAP.Add(new CtrlResourceItem(dFullChk.Name,"ATH_DCL_ST3D_345","Erweitert"));
			RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name,"ATH_DCL_ST3D_029","Schliessen"));
			
			upd("RSC",this.Controls);
		}
		void dFullChk_CheckedChanged(object sender, System.EventArgs e)
		{
			// defaults itself sets dFullChk.Checked, which raises this event; without the guard
			// the handler would write config and re-enter defaults while it is still running.
			if(m_defaults_is_running) return;
			
			// Stores 1 when checked and null when cleared; defaults reads the entry back into the
			// bool ncpl.
			Main.cfgSet(new object[]{"ATH_MENU","OBJ_LIB_PIECES"},dFullChk.Checked?(object)1:null);
			defaults();
		}
		/// <summary>
		/// Rebuilds the whole dialog from the "*LIB_PIECES*" config: label, dates, checkbox state
		/// and the pieces list.
		/// </summary>
		void defaults()
		{
			m_defaults_is_running = true;
			
			//Init
			DataItem obj            = Main.cfgGet(new object[]{"*LIB_PIECES*","OBJ"});
			Ename     oRef          = new Ename();
			bool      oRef_is_valid = false;
			bool      obj_is_valid  = false;
			string    obj_name      = "";
			if(obj != null){
				// The same DataItem is read twice, once as an Ename and once as a string; the two
				// success flags choose the branch below.
				oRef_is_valid = obj.get(null,ref oRef) ;
				obj_is_valid  = obj.get(null,ref obj_name) ;
			}
			
			string    typ         = ""; Main.cfgGet(new object[]{"*LIB_PIECES*","TYPE"},ref typ);
			bool      isObj       = false; Main.cfgGet(new object[]{"*LIB_PIECES*","IS_OBJ"},ref isObj);
			// A non-object is always shown as a folder; for example, typ "BAR" with isObj false
			// gives folder true.
			bool      folder      = "FOLDER" == typ || !isObj;
			
			string    label   = "";
			string[]  path    = new string[]{};
			if(oRef_is_valid) Main.objDictPath(oRef,ref path);
			// A dictionary path is kept, cut by lst_cut, only when it has more than two entries;
			// otherwise it is empty, which selects the first branch below.
			path = path.Length > 2 ? cpl.lst_cut(path,2): new string[]{};
			
			DtaFilePointer ndbase   = DtaFilePointer.lobjOpen(obj);
			DataItem       mapping  = null;
			string[]      mPath     = new string[]{};
			// The first matching case wins: Ename with a short path, Ename with a longer path, a
			// lib reference string, an ate reference string, or a directory item; if none match,
			// label stays "" and mapping null.
			if(oRef_is_valid && path.Length == 0){
				string name = Main.objDictName(oRef ,false);
				
				string  prod     = "";
				string  sys      = "";
				if(ndbase != null){
					ndbase.get(new object[]{"","PROD"},ref prod);
					ndbase.get(new object[]{"","SYS"} ,ref sys);
				}
				
				// The label stays empty if any of name, PROD or SYS is empty.
				label = name.Length == 0 || prod.Length == 0 || sys.Length == 0 ? "":
					Main.libFolderPath(prod,sys,name);
										
				if(ndbase != null) mapping = ndbase.get(null);
			}else if(oRef_is_valid) {
				mPath = new string[]{};
				Main.objDictPath(oRef,ref mPath);
				mPath = cpl.lst_cut(mPath,2);
				
				if(isObj) mPath = CplArray.Append<string>(mPath, Main.objDictName(oRef ,true));
				
				label = Main.libFolderPath(mPath);
				if(ndbase != null) mapping = ndbase.get(null);
			}else if(obj_is_valid && Main.libRefp(obj_name)){
				mPath = new string[]{};
				if(Main.libPath(obj_name,ref mPath,isObj)) mPath = cpl.lst_cut(mPath,3);
				
				label = Main.libFolderPath(mPath);
				if(isObj && ndbase != null)
					mapping = ndbase.get(null);
				else{
					// Without an object database, the mapping is built from the config value at
					// the lib path plus a trailing "" key. It is wrapped under "" so the
					// {"","LABEL"}-style lookups below find it.
					mPath = new string[]{};
					Main.libPath(obj_name,ref mPath,isObj);
					mPath = CplArray.Append<string>(mPath,"");
					mapping  = new DataItem();
					mapping.set("",Main.cfgGet(mPath));
				}
			}else if(obj_is_valid && Main.ateRefp(obj_name)){
				mPath = new string[]{};
				if(Main.atePath(obj_name,ref mPath,isObj)) mPath = cpl.lst_cut(mPath,1);
				
				label = Main.libFolderPath(mPath);
				if(isObj && ndbase != null)
					mapping = ndbase.get(null);
				else{
					mPath = new string[]{};
					Main.atePath(obj_name,ref mPath,isObj);
					mPath = CplArray.Append<string>(mPath,"");
					mapping  = new DataItem();
					mapping.set("",Main.cfgGet(mPath));
				}
			}
			else if(obj != null && obj.isDir()){
				mapping = new DataItem(obj);
				mPath = new string[]{};
				if(mapping.get(new object[]{"","PATH"},ref mPath))
					label = Main.libFolderPath(mPath);
				else
					label = "";
			}
			
			lUnit     unit      = Main.acadUnitGet();
			if(ndbase!=null){
				int iUnit = -1;
				if(ndbase.get(new object[]{"","INSUNIT"},ref iUnit)) unit = (lUnit)iUnit;
			}
			
			// Mapping
			if(mapping == null) mapping = new DataItem();
			string    vlabel    = "";
			mapping.get(new object[]{"","LABEL"},ref vlabel);
			vlabel = Main.bezGet(vlabel);
			
			// The current dimzin value is saved here, set to 8 while the text is built, and
			// restored near the end.
			int    dimzin   = (int)Main.acadGetVar("dimzin") ; 
			bool   ncpl     = false; Main.cfgGet(new object[]{"ATH_MENU","OBJ_LIB_PIECES"},ref ncpl);
			
			double create    = 0;
			bool   cIsValid  = mapping.get(new object[]{"","CREATE"},ref create);
			string createStr = "";
			
			double change    = 0;
			bool   chIsValid = mapping.get(new object[]{"","CHANGE"},ref change);
			string changeStr = "";
			
			//GUI
			if(folder)
				this.Text = Main.getMsg("ATH_OBJ_132","Ordner");
			else{
				string st = "";
				Main.atetypes().get(typ,ref st);
				this.Text = st;
			}
			
			Main.acadSetVar("dimzin",8);
			// The label, the mapping label and the order text are joined by tabs, and the tabs are
			// then replaced by four spaces each.
			this.labelLbl.Text    = label + "\t"+ vlabel + "\t" + Main.lobjOrder(ndbase) ;
			this.labelLbl.Text    = this.labelLbl.Text.Replace("\t", "    ");
			
			// If CREATE is missing, the box keeps its designer text; the date is appended only
			// when strDate succeeds.
			if(cIsValid) {
				this.createLbl.Text = Main.getMsg("ATH_BUILD_010","Erstellt")+":\t\t";
				if(Main.strDate(ref createStr , create))
					this.createLbl.Text += createStr;
			}
			
			if(chIsValid) {
				this.changeLbl.Text = Main.getMsg("ATH_BUILD_011","Geändert")+":\t\t";
				if(Main.strDate(ref changeStr,change))
					this.changeLbl.Text += changeStr;
			}
			
			this.dFullChk.Checked = ncpl;
			// The checkbox shows the stored state for every type but can only be changed for BAR,
			// BGR and RASTER.
			this.dFullChk.Enabled = CplArray.Contains<string>(new string[]{"BAR","BGR","RASTER"}, typ);
			
			this.btLstLv.Items.Clear();
			
			// *PIECES* ReInit
			if(!folder)
				Main.cfgSet(new object[]{"*PIECES*","OBJ"}, mapping);
			// This entry decides the final OBJ value: the raw object for folders, the mapping
			// otherwise. LIST is reset so the fill routine below starts from nothing.
			Main.cfgSet(new object[]{"*PIECES*","OBJ"} , folder ? obj:mapping);
			Main.cfgSet(new object[]{"*PIECES*","FULL"}, ncpl ? (object)1 : null);
			Main.cfgSet(new object[]{"*PIECES*","TYPE"}, typ);
			Main.cfgSet(new object[]{"*PIECES*","LIST"}, null);

			
			// Fill *PIECES* LIST
			if(folder){
				Main.libFolderPieces();
			}else if("SECTION" == typ){
				Main.scordPieces();
			}else if("EDGE" == typ){
				Main.sheetEdgePieces();
			}else if("SURFACE" == typ){
				Main.surfacePieces();
			}else if("WALL" == typ){
				Main.wallPieces();
			}else if("JOIN" == typ){
				Main.joinPieces();	
			}else if("BGR" == typ){
				Main.bgrPieces();
			}else if("CSHEET" == typ){
				Main.sheetCsPieces();
			}else if("ESHEET" == typ){
				Main.esPieces();
			}else if("SCORD" == typ){
				Main.scordPieces();
			}else if("BAR" == typ){
				Main.barPieces();
			}else if("PANEL" == typ){
				Main.panelPieces();
			}else if("FRAME" == typ){
				Main.framePieces(obj, 0);
			}else if("RASTER" == typ){
				Main.rasterPieces();
			}else if("FRONT" == typ){
				Main.frontPieces();
			}
			
			string[]       pieces    = new string[]{};
			Main.cfgGet(new object[]{"*PIECES*","LIST"}, ref pieces);
			
			string[][] list         = new string[0][];
			foreach(string _s in pieces)
				list = CplArray.Append<string[]>(list, _s.Split(new char[]{'\t'}));
			int maxColumns = 0;
			// maxColumns is the longest row; for example, rows "A\tB" and "C\tD\tE" give 3.
			for(int i=0;i<list.Length;i++) maxColumns = maxColumns < list[i].Length ? list[i].Length : maxColumns ;
			
			// Fill ListView
			this.btLstLv.Clear();
			// The loop adds maxColumns + 1 columns, since each new item's text fills column 0 and
			// its added subitems fill columns 1 to n; for example, 3 gives 4 columns.
			for(int i=0;i<=maxColumns;i++)
				this.btLstLv.Columns.Add("");
			for(int i=0;i<list.GetLength(0);i++){
				ListViewItem item = new ListViewItem();
				
				for(int j=0;j<list[i].Length;j++){
					string str = list[i][j];
					item.SubItems.Add(str);
				}
				this.btLstLv.Items.Add(item);
			}
			this.btLstLv.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
			
			// Restore
			Main.acadSetVar("dimzin",dimzin);
			
			// Clearing the flag lets checkbox events through again.
			m_defaults_is_running = false;
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Code generated by the Windows Form Designer
		/// <summary>
		/// Designer layout: the Cancel and Help buttons are hidden, so OK, relabelled "Schliessen",
		/// is the only button.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjLibPieces));
			gb1 = new System.Windows.Forms.GroupBox();
			createLbl = new System.Windows.Forms.RichTextBox();
			dFullChk = new System.Windows.Forms.CheckBox();
			labelLbl = new System.Windows.Forms.Label();
			btLstLv = new System.Windows.Forms.ListView();
			changeLbl = new System.Windows.Forms.RichTextBox();
			this.panel4.SuspendLayout();
			this.gb1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(431, 381);
			this.panel4.TabIndex = 0;
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Visible = false;
			// 
			// btn_Help
			// 
			this.btn_Help.Visible = false;
			// 
			// gb1
			// 
			this.gb1.Controls.Add(this.changeLbl);
			this.gb1.Controls.Add(this.createLbl);
			this.gb1.Controls.Add(this.dFullChk);
			this.gb1.Controls.Add(this.labelLbl);
			this.gb1.Controls.Add(this.btLstLv);
			this.gb1.Location = new System.Drawing.Point(12, 12);
			this.gb1.Name = "gb1";
			this.gb1.Size = new System.Drawing.Size(495, 363);
			this.gb1.TabIndex = 0;
			this.gb1.TabStop = false;
			// 
			// createLbl
			// 
			this.createLbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.createLbl.Location = new System.Drawing.Point(41, 50);
			this.createLbl.Name = "createLbl";
			this.createLbl.ReadOnly = true;
			this.createLbl.Size = new System.Drawing.Size(357, 25);
			this.createLbl.TabIndex = 5;
			this.createLbl.Text = "create";
			// 
			// dFullChk
			// 
			this.dFullChk.AutoSize = true;
			this.dFullChk.Location = new System.Drawing.Point(389, 338);
			this.dFullChk.Name = "dFullChk";
			this.dFullChk.Size = new System.Drawing.Size(67, 17);
			this.dFullChk.TabIndex = 4;
			this.dFullChk.Text = "Erweitert";
			this.dFullChk.UseVisualStyleBackColor = true;
			this.dFullChk.CheckedChanged += new System.EventHandler(this.dFullChk_CheckedChanged);
			// 
			// labelLbl
			// 
			this.labelLbl.AutoSize = true;
			this.labelLbl.Location = new System.Drawing.Point(17, 25);
			this.labelLbl.Name = "labelLbl";
			this.labelLbl.Size = new System.Drawing.Size(29, 13);
			this.labelLbl.TabIndex = 0;
			this.labelLbl.Text = "label";
			// 
			// btLstLv
			// 
			this.btLstLv.FullRowSelect = true;
			this.btLstLv.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.btLstLv.Location = new System.Drawing.Point(6, 107);
			this.btLstLv.Name = "btLstLv";
			this.btLstLv.Size = new System.Drawing.Size(483, 225);
			this.btLstLv.TabIndex = 3;
			this.btLstLv.UseCompatibleStateImageBehavior = false;
			this.btLstLv.View = System.Windows.Forms.View.Details;
			// 
			// changeLbl
			// 
			this.changeLbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.changeLbl.Location = new System.Drawing.Point(41, 75);
			this.changeLbl.Name = "changeLbl";
			this.changeLbl.ReadOnly = true;
			this.changeLbl.Size = new System.Drawing.Size(357, 25);
			this.changeLbl.TabIndex = 6;
			this.changeLbl.Text = "change";
			// 
			// ObjLibPieces
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(518, 413);
			this.Controls.Add(this.gb1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AthObjLibPieces";
			this.Text = "Bauteile";
			this.Controls.SetChildIndex(this.gb1, 0);
			this.Controls.SetChildIndex(this.panel4, 0);
			this.panel4.ResumeLayout(false);
			this.gb1.ResumeLayout(false);
			this.gb1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
