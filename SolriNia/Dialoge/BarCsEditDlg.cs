/*
 * A Windows Forms dialog that shows and edits the cross-section settings of the bar held in the
 * *CS_EDIT* OBJ configuration entry. Each button passes a key to action, which opens a sub-dialog
 * or detaches the bar and then, where something changed, calls defaults. defaults reads the object
 * through open_obj, merges *BAR_PARM* PARM with the SHEAR entry and the bar drawing settings, sets
 * the angle labels, the attachment group and the button states, and hands the merged data to image
 * for the preview. The m_defaults_is_running flag that defaults sets keeps action from running
 * during a refresh. ath_bar_cs_detach is static and needs no dialog instance.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;
using LanlaVo;
using SolriNia.Controls;


namespace SolriNia.Dialoge
{
	/// <summary>
	/// RSC_MAP, HLP_MAP, upd, the OK, Cancel and Help buttons, panel4, m_helpTopic and m_bez are
	/// not declared here and come from the base form.
	/// </summary>
	public class BarCsEditDlg : SolriNia.Basics.CplForm
	{
		private System.Windows.Forms.Button btn_parm;
		private System.Windows.Forms.Button btn_shear;
		private System.Windows.Forms.Button btn_edit;
		private System.Windows.Forms.Button btn_cs_prop;
		private System.Windows.Forms.Button btn_pieces;
		private System.Windows.Forms.Label lbl_rot_txt;
		private System.Windows.Forms.Label lbl_tilt_txt;
		private System.Windows.Forms.Label lbl_rot;
		private System.Windows.Forms.Label lbl_tilt;
		private System.Windows.Forms.GroupBox gb_attach;
		private System.Windows.Forms.Button btn_detach;
		/// <summary>
		/// Disabled in the designer, so it only displays the attachment state that defaults
		/// computes.
		/// </summary>
		private System.Windows.Forms.CheckBox chk_is_attach;
		private System.Windows.Forms.Label lbl_label;
		private System.Windows.Forms.Label lbl_name;
		/// <summary>
		/// Preview control whose gdx drawing surface is cleared and redrawn on every call to image.
		/// </summary>
		private CplDisplayImage dp_img;
		/// <summary>
		/// Shown together with pb_error only when the shear comes from a stored matrix.
		/// </summary>
		private System.Windows.Forms.Label lbl_msg;
		private System.Windows.Forms.PictureBox pb_error;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The constructor only builds the controls; texts, help entries and object state are
		/// filled in later by DlgInit.
		/// </summary>
		public BarCsEditDlg()
		{
			InitializeComponent();
			
			// Set only after InitializeComponent has finished.
			m_isInitialized = true;
		}
		
		/// <summary>
		/// The order matters: resource texts and help entries are registered before defaults reads
		/// the object and draws the preview.
		/// </summary>
		public override void DlgInit()
		{
			// Like the RSC_MAP entries, this passes a resource key together with a default text.
			setFormText("ATH_DCL_ST3D_566","Stab");
		
			m_helpTopic = "ath_bar_cs_edit";
			m_bez       = "BAR_CS_EDIT";
			
			setRscMAP();
			setHelpMAP();		
			defaults();		
		}
		
		// Controls an Resource-IDs verknuepfen
		private void setRscMAP()
		{
			// Each entry pairs a control name with a resource key and a default text.
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem
				(btn_OK.Name,		"DLG_001",          "OK"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem
				(btn_Cancel.Name,	"DLG_002",          "Abbrechen"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem
				(btn_parm.Name,     "ATH_DCL_ST3D_347\\...",   "Parameter"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem
				(btn_shear.Name,     "ATH_BAR_079\\...",       "Scheren"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem
				(btn_edit.Name,     "ATH_DCL_ST3D_563\\...",   "Bearbeiten"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem
				(btn_cs_prop.Name,     "ATH_DCL_ST3D_422\\...",   "Schnitt"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem
				(btn_pieces.Name,     "ATH_DCL_ST3D_097\\...",   "Info"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem
				(lbl_rot_txt.Name,     "ATH_BAR_080",   "S\u00E4gewinkel"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem
				(lbl_tilt_txt.Name,     "ATH_BAR_081",   "Neigungswinkel"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem
				(lbl_msg.Name,     "ATH_BAR_082",   "Scherung aus Baugruppe"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem
				(gb_attach.Name,     "ATH_DCL_ST3D_564",   "Zuordnung"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem
				(btn_detach.Name,     "ATH_DCL_ST3D_565",   "L\u00F6sen"));
			
			// Runs after every entry has been added to RSC_MAP, so that all controls get their
			// resource texts.
			upd("RSC",this.Controls);
		}
		
		// Controls an HelpC-IDs verknuepfen
		private void setHelpMAP()
		{
			// Each entry pairs a control name with a help ID and a default help text; unlike
			// setRscMAP, no upd call follows here.
			HLP_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem
				(btn_OK.Name,   "ATH_ES_H_0017", "Diese Funktion beendet das Programm. "+
				"Alle \u00C4nderungen werden tempor\u00E4r in der Zeichnung gehalten."));
			HLP_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem
				(btn_Cancel.Name,   "ATH_ES_H_0019", "Diese Funktion beendet das Programm. "+
				"Alle \u00C4nderungen werden bis zur letzten Speicherung verworfen."));
			HLP_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem
				(btn_Help.Name,   "ATH_ES_H_0020", "Mit dieser Funktion \u00F6ffnen sie die themenbezogene Hilfe."));
		}
		
		
		// ********************************************************************
		
		private void btn_parm_Click(Object sender, EventArgs e)
		{
			// Each button handler only forwards a key to action, so all button logic is dispatched
			// in one method.
			action("parm");
		}
		
		private void btn_shear_Click(Object sender, EventArgs e)
		{
			action("shear");
		}
		
		private void btn_edit_Click(Object sender, EventArgs e)
		{
			action("edit");
		}
		
		private void btn_cs_prop_Click(Object sender, EventArgs e)
		{
			action("cs_prop");
		}
		
		private void btn_pieces_Click(Object sender, EventArgs e)
		{
			action("pieces");
		}
		
		private void btn_detach_Click(Object sender, EventArgs e)
		{
			action("detach");
		}
		
		// ********************************************************************
		
		// DisplayImage
		
		private void image(DataItem parm)
		{
			// The preview is cleared first so the image reflects only the current parameters;
			// zoomExtents runs after drawing so it fits the new geometry.
			dp_img.gdx().clear();
			
			// open_obj never returns null, so image_bar always gets a pointer, even when the OBJ
			// entry cannot be opened.
			DtaFilePointer obj  = open_obj();
			DtaFilePointer attr = DtaFilePointer.open(DtaType.ATTR,DtaFilePointer.kRead);
			
			// The parameters from defaults(), including SHEAR and the DRAW, IS_LAY and IS_HATCH
			// settings, are put into a read-only ATTR pointer for image_bar.
			attr.set(null,parm);
			
			// Draws into the same gdx surface that was cleared above.
			BarAttachDlg.image_bar(dp_img.gdx(),obj,attr);
			
			// Both pointers are released before zoomExtents, which works only on the drawn
			// preview.
			DtaFilePointer.close(ref obj);
			DtaFilePointer.close(ref attr);
			
			dp_img.zoomExtents();		
		}
		
		// ********************************************************************

		private void action(string key)
		{
			// defaults() sets this flag while it refreshes the controls, so any action raised
			// during a refresh is ignored instead of re-entering defaults().
			if(m_defaults_is_running)
				return;
		
			// The TYPE pointer is closed before any sub-dialog opens, so no object pointer stays
			// open while that dialog runs.
			if(key == "edit")
			{			
				DtaFilePointer obj  = open_obj();
				
				string type = "";
				obj.get(new object[]{"","TYPE"},ref type);
				
				DtaFilePointer.close(ref obj);
				
				// Editing and parameters apply only to objects of type BAR; other types leave the
				// dialog unchanged.
				if(type=="BAR")
				{
					// The dialog's window handle is passed as an int; defaults then runs whatever
					// BarEdit did.
					LspDlg.BarEdit(true,this.Handle.ToInt32());
					defaults();
				}
			}
			else if(key == "parm")
			{
				DtaFilePointer obj  = open_obj();
				
				string type = "";
				obj.get(new object[]{"","TYPE"},ref type);
				
				DtaFilePointer.close(ref obj);
				
				if(type=="BAR")
				{
					// Abfrage
					
					Ename e = new Ename();
					string h = "";
					
					object m = null;
					// OBJ is read first as an Ename and, failing that, as a string; m stays null
					// when neither read succeeds.
					if(   Main.cfgGet(new string[] {"*CS_EDIT*","OBJ"},ref e)) m = e;
					else if(Main.cfgGet(new string[] {"*CS_EDIT*","OBJ"},ref h)) m = h;

					// m may be null here; the controls are refreshed only when ath_bar_parm
					// returns true.
					if(BarParmDlg.ath_bar_parm(m))
						defaults();
				}
			}
			else if(key == "shear")
			{
				// As with cs_prop below, a false return leaves the dialog as it is.
				if(ObjShearDlg.ath_bar_cs_shear_menu())
					defaults();
			}
			else if(key == "cs_prop")
			{
				if(BarCsPropDlg.ath_bar_cs_prop())
					defaults();
			}
			else if(key == "pieces")
			{
				// Unlike edit and parm, pieces does not check for BAR: the type, possibly empty,
				// goes straight to ObjLibPieces.
				DtaFilePointer obj  = open_obj();
				
				string type = "";
				obj.get(new object[]{"","TYPE"},ref type);
				
				DtaFilePointer.close(ref obj);				

				Ename e = new Ename();
				
				Main.cfgGet(new string[] {"*CS_EDIT*","OBJ"},ref e);
				
				// If the OBJ read fails, e remains a new, unset Ename.
				ObjLibPieces f = new ObjLibPieces(type,e,true,"ATH_BAR_CS_PROP");
				
				// Shown modally, with no refresh afterwards.
				f.ShowDialog();				
			}
			else if(key == "detach")
			{
				// t_master receives OBJ and obj receives E, so the call below passes the E element
				// as the method's e and the OBJ entry as its obj.
				Ename t_master = new Ename();
				Ename obj      = new Ename();

				Main.cfgGet(new string[] {"*CS_EDIT*","OBJ"},ref t_master);
				// OBJ holds the assembly reference and E the bar element; after detaching, OBJ is
				// replaced by the returned element, but only when detaching succeeded.
				Main.cfgGet(new string[] {"*CS_EDIT*","E"  },ref obj);
				
				Ename e = ath_bar_cs_detach(obj,t_master);
				
				if(e!=null)
					Main.cfgSet(new string[] {"*CS_EDIT*","OBJ"},e);
				
				// Runs even when detaching returned null, so the controls show the unchanged state
				// again.
				defaults();
			}
		}
		
		/// <summary>
		/// Rebuilds every control from configuration; it runs at init and after each action that
		/// changed something.
		/// </summary>
		private void defaults()
		{
			m_defaults_is_running = true;
		
			DtaFilePointer obj = open_obj();
			
			string objType = "";
			string objName = "";
			
			obj.get(new object[]{"","TYPE"},ref objType);
			obj.get(new object[]{"","NAME"},ref objName);
			
			// Only bars depend on bar_parmp; any other type always keeps the parameter button
			// enabled.
			btn_parm.Enabled = (objType!="BAR") || ath.bar_parmp(obj);
			
			
			// Base parameters come from *BAR_PARM*; SHEAR and the drawing keys are then set on top
			// of them.
			DataItem dat = Main.cfgGet(new object[] {"*BAR_PARM*","PARM"});

			// A missing or non-directory PARM entry is replaced by an empty DataItem so the SHEAR
			// and drawing keys below can still be set on it.
			if(dat==null || !dat.isDir()) dat = new DataItem();
	
			// SHEAR is set from *CS_EDIT*, replacing any SHEAR key PARM already had.
			dat.set("SHEAR",Main.cfgGet(new object[] {"*CS_EDIT*","SHEAR"}));
			
			string[] objArList = new String[] {"DRAW","IS_LAY","IS_HATCH"};
			
			for(int i=0;i<objArList.Length;i++)
			{
				string s = objArList[i];
				// The keys are read under *ATH_OBJ_PROP* *BAR* and stored in dat under the same
				// names.
				dat.set(s,Main.cfgGet(new object[] {"*ATH_OBJ_PROP*","*BAR*",s}));
			}
			
			// Saegeparameter
			
			Matrix3d m = new Matrix3d();
			
			// Declared outside the branches because the ROT branch fills it directly in its
			// condition.
			double rot = 0.0;
			
			// A stored shear matrix means the shearing comes from the assembly: the angles are
			// derived from the matrix, the message and warning icon are shown, and the shear
			// button is disabled so the shear cannot be edited here.
			if(dat.get(new string[] {"SHEAR","MTX"},ref m)) 
			{
				lbl_rot_txt.Visible     = lbl_tilt.Visible = 
				lbl_rot.Visible         = lbl_tilt_txt.Visible = true;
				lbl_msg.Visible         = pb_error.Visible     = true;
				
				btn_shear.Enabled = false;
				
				DataItem a = ObjShearDlg.cpl_g_shear_mtx(m);
			
				double tilt = 0.0;
				
				// If cpl_g_shear_mtx returns null, both angles show as 0.0°.
				if(a!=null)
				{
					a.get("ROT", ref rot);
					a.get("TILT",ref tilt);
				}
				
				// Format "0.0°" keeps one decimal and appends a literal degree sign; for example,
				// a gDeg result of 12.34 shows as "12.3°".
				lbl_rot.Text  = Main.gDeg(rot).ToString("0.0°");
				lbl_tilt.Text = Main.gDeg(tilt).ToString("0.0°");
			}
			else if(dat.get(new string[] {"SHEAR","ROT"},ref rot)) 
			{
				// ROT without MTX means the shear was set here, so it stays editable and the
				// warning is hidden; a missing TILT shows as 0.0°.
				double tilt = 0.0;
				
				lbl_rot_txt.Visible     = lbl_tilt.Visible     = 
				lbl_rot.Visible         = lbl_tilt_txt.Visible = true;
				lbl_msg.Visible         = pb_error.Visible     = false;
				
				btn_shear.Enabled = true;

				dat.get(new string[] {"SHEAR","TILT"},ref tilt);
				
				lbl_rot.Text  = Main.gDeg(rot).ToString("0.0°");
				lbl_tilt.Text = Main.gDeg(tilt).ToString("0.0°");
			}
			else
			{			
				// With no shear at all, the angle rows and the warning are hidden.
				lbl_rot_txt.Visible     = lbl_tilt.Visible = 
				lbl_rot.Visible         = lbl_tilt_txt.Visible = false;
				lbl_msg.Visible         = pb_error.Visible     = false;
				
				btn_shear.Enabled = true;
			}
			
			// Zuordnung
			
			Ename csEditObj = new Ename();
			Ename e      = new Ename();
			
			Main.cfgGet(new string[] {"*CS_EDIT*","OBJ"},ref csEditObj);
			
			// e is filled by Main.editObj for the object's type and serves as the reference for
			// the comparison below.
			Main.editObj(ref e,objType);
			
			// The bar counts as attached when the *CS_EDIT* OBJ entry differs from the element
			// Main.editObj reports for the edited type; comparing both e0 and e1 means either half
			// differing is enough.
			bool is_attach = (csEditObj.e0!=e.e0 || csEditObj.e1!=e.e1);
			
			// Editing is offered only when not attached; the group, the detach button and the
			// check box follow the attached state.
			btn_edit.Enabled      = !is_attach;
			gb_attach.Enabled     = 
			btn_detach.Enabled    =
			chk_is_attach.Checked = is_attach;
			
			// The name shows only for an attached bar; the label is always read from the
			// still-open pointer.
			lbl_name.Text  = (is_attach)? objName : "";
			lbl_label.Text = cpl.lobj_label0(obj);
			
			// obj stays open until the label is read from it and is closed before the image opens
			// its own pointer.
			DtaFilePointer.close(ref obj);

			// Bild
			
			image(dat);
			
			// Cleared only at the very end, after image has run, so action ignores keys for the
			// whole refresh.
			m_defaults_is_running = false;
		}
		
		private void btn_OK_Click(Object sender, EventArgs e)
		{
		}
		
		private void btn_Cancel_Click(Object sender, EventArgs e)
		{
		}
		
		//*********************************************************************
		
		private DtaFilePointer open_obj()
		{
			// OBJ is read on every call, so after a detach has replaced OBJ the next call opens
			// the new element.
			DataItem j = Main.cfgGet(new object[] {"*CS_EDIT*","OBJ"});
			
			DtaFilePointer obj = DtaFilePointer.lobjOpen(j);
			
			// When lobjOpen returns null, an empty pointer is returned so callers can call get and
			// close without checking for null.
			if(obj==null) obj = new DtaFilePointer();
			
			return obj;
		}
		
		//*********************************************************************
		
		public static Ename ath_bar_cs_detach(Ename e,Ename obj)
		{
			// Both elements must be set, meaning not null and not both halves zero; otherwise
			// nothing is changed and null is returned.
			if(e==null || (e.e0==0 && e.e1==0)) return null;
			if(obj==null || (obj.e0==0 && obj.e1==0)) return null;
			
			string  type = "";
			DataItem attr = null;
			
			// The source object, not e, supplies the type and attributes used for the new element.
			DtaFilePointer obj_dta = DtaFilePointer.open(DtaType.OBJ,
				DtaFilePointer.kReadWrite,obj);
			
			// If the source cannot be opened, type stays empty and attr stays null, and these
			// values are passed on to editObj and the XR entry.
			if(obj_dta!=null)
			{
				obj_dta.get(new object[] {"","TYPE"},ref type);
				// Reads the object's whole attribute set, which is later written to both e and m.
				attr = obj_dta.get(null);
				DtaFilePointer.close(ref obj_dta);
			}

			// neues Element
					
			Ename m = new Ename();
			
			// The new element is created before e is changed, so a failure here returns null and
			// leaves e untouched.
			if(!Main.editObj(ref m,type)) return null;
			
			// Neue Attributwerte
			
			DtaFilePointer obj_neu = DtaFilePointer.open(DtaType.OBJ,
				DtaFilePointer.kReadWrite,e);
			
			// The attributes of obj are stored under XR on e, then e loses its name and its
			// CPL_BAR hardpointer; last, the same attributes are written to the new element m.
			obj_neu.set(new DataKey("XR"),attr);
			DtaFilePointer.close(ref obj_neu);

			// Namen loeschen
			
			DtaFilePointer obj_obj = DtaFilePointer.open(DtaType.LOBJ,
				 DtaFilePointer.kReadWrite,e);
			
			// NAME is cleared through the LOBJ view of e, not through the OBJ view used for XR.
			obj_obj.set("NAME",null);
			DtaFilePointer.close(ref obj_obj);
			
			// Hardpointer loesen
			
			Main.dHardpointer(e,"CPL_BAR",null);

			// Bauteil
			
			DtaFilePointer obj_prt = DtaFilePointer.open(DtaType.OBJ,
				DtaFilePointer.kReadWrite,m);
			
			// The attributes are copied only if the new element can be opened.
			if(obj_prt!=null)
			{
				obj_prt.set(null,attr);
				DtaFilePointer.close(ref obj_prt);
			}
			
			// The new element is returned; action stores it as the new OBJ entry.
			return m;
		}
		
		//*********************************************************************
		
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit dispose, and the base class always runs
			// afterwards.
			if(disposing && (components != null)) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Vom Windows Form-Designer generierter Code
		
		/// <summary>
		/// Designer layout: the buttons and angle labels are anchored top-right, the preview on all
		/// four sides, and the form name is set to "AthBarCsEditDlg", not the class name.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolriNia.Dialoge.BarCsEditDlg));
			this.btn_parm = new System.Windows.Forms.Button();
			this.btn_shear = new System.Windows.Forms.Button();
			this.btn_edit = new System.Windows.Forms.Button();
			this.btn_cs_prop = new System.Windows.Forms.Button();
			this.btn_pieces = new System.Windows.Forms.Button();
			this.lbl_rot_txt = new System.Windows.Forms.Label();
			this.lbl_tilt_txt = new System.Windows.Forms.Label();
			this.lbl_rot = new System.Windows.Forms.Label();
			this.lbl_tilt = new System.Windows.Forms.Label();
			this.gb_attach = new System.Windows.Forms.GroupBox();
			this.btn_detach = new System.Windows.Forms.Button();
			this.chk_is_attach = new System.Windows.Forms.CheckBox();
			this.lbl_label = new System.Windows.Forms.Label();
			this.lbl_name = new System.Windows.Forms.Label();
			this.dp_img = new SolriNia.Controls.CplDisplayImage();
			this.lbl_msg = new System.Windows.Forms.Label();
			this.pb_error = new System.Windows.Forms.PictureBox();
			this.panel4.SuspendLayout();
			this.gb_attach.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dp_img)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_error)).BeginInit();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(377, 363);
			this.panel4.TabIndex = 0;
			// 
			// btn_OK
			// 
			this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
			// 
			// btn_parm
			// 
			this.btn_parm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_parm.Location = new System.Drawing.Point(475, 12);
			this.btn_parm.Name = "btn_parm";
			this.btn_parm.Size = new System.Drawing.Size(125, 23);
			this.btn_parm.TabIndex = 1;
			this.btn_parm.Text = "Parameter...";
			this.btn_parm.UseVisualStyleBackColor = true;
			this.btn_parm.Click += new EventHandler(this.btn_parm_Click);
			// 
			// btn_shear
			// 
			this.btn_shear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_shear.Location = new System.Drawing.Point(475, 41);
			this.btn_shear.Name = "btn_shear";
			this.btn_shear.Size = new System.Drawing.Size(125, 23);
			this.btn_shear.TabIndex = 2;
			this.btn_shear.Text = "Scheren...";
			this.btn_shear.UseVisualStyleBackColor = true;
			this.btn_shear.Click += new EventHandler(this.btn_shear_Click);
			// 
			// btn_edit
			// 
			this.btn_edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_edit.Location = new System.Drawing.Point(475, 70);
			this.btn_edit.Name = "btn_edit";
			this.btn_edit.Size = new System.Drawing.Size(125, 23);
			this.btn_edit.TabIndex = 3;
			this.btn_edit.Text = "Bearbeiten...";
			this.btn_edit.UseVisualStyleBackColor = true;
			this.btn_edit.Click += new EventHandler(this.btn_edit_Click);
			// 
			// btn_cs_prop
			// 
			this.btn_cs_prop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_cs_prop.Location = new System.Drawing.Point(475, 99);
			this.btn_cs_prop.Name = "btn_cs_prop";
			this.btn_cs_prop.Size = new System.Drawing.Size(125, 23);
			this.btn_cs_prop.TabIndex = 4;
			this.btn_cs_prop.Text = "Schnitt...";
			this.btn_cs_prop.UseVisualStyleBackColor = true;
			this.btn_cs_prop.Click += new EventHandler(this.btn_cs_prop_Click);
			// 
			// btn_pieces
			// 
			this.btn_pieces.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_pieces.Location = new System.Drawing.Point(475, 128);
			this.btn_pieces.Name = "btn_pieces";
			this.btn_pieces.Size = new System.Drawing.Size(125, 23);
			this.btn_pieces.TabIndex = 5;
			this.btn_pieces.Text = "Info...";
			this.btn_pieces.UseVisualStyleBackColor = true;
			this.btn_pieces.Click += new EventHandler(this.btn_pieces_Click);
			// 
			// lbl_rot_txt
			// 
			this.lbl_rot_txt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbl_rot_txt.AutoSize = true;
			this.lbl_rot_txt.Location = new System.Drawing.Point(388, 170);
			this.lbl_rot_txt.Name = "lbl_rot_txt";
			this.lbl_rot_txt.Size = new System.Drawing.Size(62, 13);
			this.lbl_rot_txt.TabIndex = 6;
			this.lbl_rot_txt.Text = "Sägewinkel";
			// 
			// lbl_tilt_txt
			// 
			this.lbl_tilt_txt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbl_tilt_txt.AutoSize = true;
			this.lbl_tilt_txt.Location = new System.Drawing.Point(388, 192);
			this.lbl_tilt_txt.Name = "lbl_tilt_txt";
			this.lbl_tilt_txt.Size = new System.Drawing.Size(82, 13);
			this.lbl_tilt_txt.TabIndex = 8;
			this.lbl_tilt_txt.Text = "Neigungswinkel";
			// 
			// lbl_rot
			// 
			this.lbl_rot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbl_rot.Location = new System.Drawing.Point(525, 170);
			this.lbl_rot.Name = "lbl_rot";
			this.lbl_rot.Size = new System.Drawing.Size(70, 13);
			this.lbl_rot.TabIndex = 7;
			this.lbl_rot.Text = "0.0°";
			this.lbl_rot.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbl_tilt
			// 
			this.lbl_tilt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbl_tilt.Location = new System.Drawing.Point(525, 192);
			this.lbl_tilt.Name = "lbl_tilt";
			this.lbl_tilt.Size = new System.Drawing.Size(70, 13);
			this.lbl_tilt.TabIndex = 9;
			this.lbl_tilt.Text = "0.0°";
			this.lbl_tilt.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// gb_attach
			// 
			this.gb_attach.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.gb_attach.Controls.Add(this.btn_detach);
			this.gb_attach.Controls.Add(this.chk_is_attach);
			this.gb_attach.Controls.Add(this.lbl_label);
			this.gb_attach.Controls.Add(this.lbl_name);
			this.gb_attach.Location = new System.Drawing.Point(378, 255);
			this.gb_attach.Name = "gb_attach";
			this.gb_attach.Size = new System.Drawing.Size(229, 96);
			this.gb_attach.TabIndex = 11;
			this.gb_attach.TabStop = false;
			this.gb_attach.Text = "Zuordnung";
			// 
			// btn_detach
			// 
			this.btn_detach.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_detach.Location = new System.Drawing.Point(97, 63);
			this.btn_detach.Name = "btn_detach";
			this.btn_detach.Size = new System.Drawing.Size(125, 23);
			this.btn_detach.TabIndex = 3;
			this.btn_detach.Text = "Lösen";
			this.btn_detach.UseVisualStyleBackColor = true;
			this.btn_detach.Click += new EventHandler(this.btn_detach_Click);
			// 
			// chk_is_attach
			// 
			this.chk_is_attach.AutoSize = true;
			this.chk_is_attach.Enabled = false;
			this.chk_is_attach.Location = new System.Drawing.Point(15, 68);
			this.chk_is_attach.Name = "chk_is_attach";
			this.chk_is_attach.Size = new System.Drawing.Size(15, 14);
			this.chk_is_attach.TabIndex = 2;
			this.chk_is_attach.UseVisualStyleBackColor = true;
			// 
			// lbl_label
			// 
			this.lbl_label.AutoSize = true;
			this.lbl_label.Location = new System.Drawing.Point(10, 44);
			this.lbl_label.Name = "lbl_label";
			this.lbl_label.Size = new System.Drawing.Size(29, 13);
			this.lbl_label.TabIndex = 1;
			this.lbl_label.Text = "label";
			// 
			// lbl_name
			// 
			this.lbl_name.AutoSize = true;
			this.lbl_name.Location = new System.Drawing.Point(10, 22);
			this.lbl_name.Name = "lbl_name";
			this.lbl_name.Size = new System.Drawing.Size(33, 13);
			this.lbl_name.TabIndex = 0;
			this.lbl_name.Text = "name";
			// 
			// dp_img
			// 
			this.dp_img.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)|System.Windows.Forms.AnchorStyles.Left)|System.Windows.Forms.AnchorStyles.Right)));
			this.dp_img.BackColor = System.Drawing.SystemColors.Control;
			this.dp_img.Cursor = System.Windows.Forms.Cursors.Default;
			this.dp_img.Location = new System.Drawing.Point(8, 12);
			this.dp_img.Name = "dp_img";
			this.dp_img.Size = new System.Drawing.Size(358, 339);
			this.dp_img.TabIndex = 11;
			this.dp_img.TabStop = false;
			// 
			// lbl_msg
			// 
			this.lbl_msg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbl_msg.AutoSize = true;
			this.lbl_msg.Location = new System.Drawing.Point(414, 222);
			this.lbl_msg.Name = "lbl_msg";
			this.lbl_msg.Size = new System.Drawing.Size(26, 13);
			this.lbl_msg.TabIndex = 10;
			this.lbl_msg.Tag = "";
			this.lbl_msg.Text = "msg";
			// 
			// pb_error
			// 
			this.pb_error.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pb_error.BackColor = System.Drawing.Color.Transparent;
			this.pb_error.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pb_error.Location = new System.Drawing.Point(391, 222);
			this.pb_error.Name = "pb_error";
			this.pb_error.Size = new System.Drawing.Size(14, 14);
			this.pb_error.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_error.TabIndex = 20;
			this.pb_error.TabStop = false;
			this.pb_error.Image = SolriNia.Properties.Resources.attention;
			// 
			// BarCsEditDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(614, 395);
			this.Controls.Add(this.lbl_msg);
			this.Controls.Add(this.pb_error);
			this.Controls.Add(this.dp_img);
			this.Controls.Add(this.gb_attach);
			this.Controls.Add(this.lbl_tilt);
			this.Controls.Add(this.lbl_rot);
			this.Controls.Add(this.lbl_tilt_txt);
			this.Controls.Add(this.lbl_rot_txt);
			this.Controls.Add(this.btn_pieces);
			this.Controls.Add(this.btn_cs_prop);
			this.Controls.Add(this.btn_edit);
			this.Controls.Add(this.btn_shear);
			this.Controls.Add(this.btn_parm);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(630, 430);
			this.Name = "AthBarCsEditDlg";
			this.Text = "Stab";
			this.Controls.SetChildIndex(this.btn_parm, 0);
			this.Controls.SetChildIndex(this.panel4, 0);
			this.Controls.SetChildIndex(this.btn_shear, 0);
			this.Controls.SetChildIndex(this.btn_edit, 0);
			this.Controls.SetChildIndex(this.btn_cs_prop, 0);
			this.Controls.SetChildIndex(this.btn_pieces, 0);
			this.Controls.SetChildIndex(this.lbl_rot_txt, 0);
			this.Controls.SetChildIndex(this.lbl_tilt_txt, 0);
			this.Controls.SetChildIndex(this.lbl_rot, 0);
			this.Controls.SetChildIndex(this.lbl_tilt, 0);
			this.Controls.SetChildIndex(this.gb_attach, 0);
			this.Controls.SetChildIndex(this.dp_img, 0);
			this.Controls.SetChildIndex(this.pb_error, 0);
			this.Controls.SetChildIndex(this.lbl_msg, 0);
			this.panel4.ResumeLayout(false);
			this.gb_attach.ResumeLayout(false);
			this.gb_attach.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dp_img)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_error)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
