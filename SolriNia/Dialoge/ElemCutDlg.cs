/*
 * Dialog for setting the cut at each of the four corners of the active element field. Each corner
 * holds one of the values G, H or V under CUT/TL, TR, BL or BR, and the same cuts can be copied to
 * other field types listed as similar. DlgInit loads the element data, then defaults0 fills the
 * similar-types list and stored selection, and defaults sets the radio buttons from the active
 * field and draws the preview. Every radio click, list change and the take button runs action,
 * which updates the static _elemData and redraws the preview through cpl_dcl_image_elem. Two flags
 * stop control changes made by the code from re-entering action.
 */
using SolriNia.Controls;
using Cpl_Net;
using SolriNia.Basics;
using SolriNia.Dialoge;

namespace SolriNia.Dialoge
{
/// <summary>
/// Description of ElemCutDlg.
/// </summary>
public class ElemCutDlg:CplForm
{
	private System.Windows.Forms.GroupBox gb1;
	private System.Windows.Forms.GroupBox gb3;
	private System.Windows.Forms.RadioButton radio_bl_g;
	private System.Windows.Forms.RadioButton radio_bl_v;
	private System.Windows.Forms.RadioButton radio_bl_h;
	private System.Windows.Forms.GroupBox gb2;
	private System.Windows.Forms.RadioButton radio_tl_g;
	private System.Windows.Forms.RadioButton radio_tl_v;
	private System.Windows.Forms.RadioButton radio_tl_h;
	private CplDisplayImage displayImage1;
	private System.Windows.Forms.GroupBox gb4;
	private System.Windows.Forms.GroupBox gb6;
	private System.Windows.Forms.RadioButton radio_br_g;
	private System.Windows.Forms.RadioButton radio_br_v;
	private System.Windows.Forms.RadioButton radio_br_h;
	private System.Windows.Forms.GroupBox gb5;
	private System.Windows.Forms.RadioButton radio_tr_g;
	private System.Windows.Forms.RadioButton radio_tr_v;
	private System.Windows.Forms.RadioButton radio_tr_h;
	private System.Windows.Forms.Label lbl;
	private System.Windows.Forms.ListBox lb_cogenial;
	private System.Windows.Forms.Button btn_take;
	/// <summary>
	/// Set by action only while it reselects list rows itself, so the SelectedIndexChanged events
	/// this raises do not call action again.
	/// </summary>
	private bool m_cut_action_is_running=false;
	private System.ComponentModel.IContainer components=null;
	/// <summary>
	/// Static, so every instance of this dialog and the static congenial() read and write the same
	/// element attributes (VIEW, TREE, STACK, FIELD, FIELD0, CONGENIAL).
	/// </summary>
	private static AttributeMgr _elemData=new AttributeMgr("ELEM");

	public ElemCutDlg()
	{
		// The InitializeComponent() call is required for Windows Forms designer support.
		InitializeComponent();
		
		m_isInitialized=true;
	}
	
	/// <summary>
	/// Order matters here. defaults0 must run before defaults, because defaults iterates the
	/// CONGENIAL list that defaults0 stores and selects rows in the list box that defaults0 fills.
	/// </summary>
	public override void DlgInit()
	{
		setFormText("ATH_DRAW_CS_001","Zuschnitt");
		m_helpTopic="ath_elem_cut";
		m_bez="ELEM_CUT";
		setRscMAP();
		setHelpMAP();
		
		// The cuts are written through the elevation dialog's field data: read it from the element
		// first, since this dialog is also opened without that dialog.
		ElemDlg_Elevation.readDataItems();
		defaults0();
		defaults();

		// Zooms to the drawing only after defaults has drawn the preview.
		displayImage1.zoomExtents();
	}
	
	/// <summary>
	/// Pairs each control name with a resource key and a German fallback text, then upd("RSC",
	/// Controls) applies the texts to the controls.
	/// </summary>
	void setRscMAP()
	{		
		RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name,"DLG_001","Ok"));
		RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name,"DLG_002","Abbrechen"));	
		
		RSC_MAP.Add(new CtrlResourceItem(gb1.Name,"ATH_DCL_DRAW_027","Links")); 
		RSC_MAP.Add(new CtrlResourceItem(gb2.Name,"ATH_DCL_DRAW_026","Oben")); 
		RSC_MAP.Add(new CtrlResourceItem(radio_tl_g.Name,"ATH_DCL_DRAW_017","Gehrung"));
		RSC_MAP.Add(new CtrlResourceItem(radio_tl_h.Name,"ATH_DCL_DRAW_018","Horizontal durchlaufend"));
		RSC_MAP.Add(new CtrlResourceItem(radio_tl_v.Name,"ATH_DCL_DRAW_019","Vertikal durchlaufend"));
		RSC_MAP.Add(new CtrlResourceItem(gb3.Name,"ATH_DCL_DRAW_024","Unten")); 
		RSC_MAP.Add(new CtrlResourceItem(radio_bl_g.Name,"ATH_DCL_DRAW_017","Gehrung"));
		RSC_MAP.Add(new CtrlResourceItem(radio_bl_h.Name,"ATH_DCL_DRAW_018","Horizontal durchlaufend"));
		RSC_MAP.Add(new CtrlResourceItem(radio_bl_v.Name,"ATH_DCL_DRAW_019","Vertikal durchlaufend"));				
		
		RSC_MAP.Add(new CtrlResourceItem(gb4.Name,"ATH_DCL_DRAW_025","Rechts")); 
		RSC_MAP.Add(new CtrlResourceItem(gb5.Name,"ATH_DCL_DRAW_026","Oben")); 
		RSC_MAP.Add(new CtrlResourceItem(radio_tr_g.Name,"ATH_DCL_DRAW_017","Gehrung"));
		RSC_MAP.Add(new CtrlResourceItem(radio_tr_h.Name,"ATH_DCL_DRAW_018","Horizontal durchlaufend"));
		RSC_MAP.Add(new CtrlResourceItem(radio_tr_v.Name,"ATH_DCL_DRAW_019","Vertikal durchlaufend"));
		RSC_MAP.Add(new CtrlResourceItem(gb6.Name,"ATH_DCL_DRAW_024","Unten")); 
		RSC_MAP.Add(new CtrlResourceItem(radio_br_g.Name,"ATH_DCL_DRAW_017","Gehrung"));
		RSC_MAP.Add(new CtrlResourceItem(radio_br_h.Name,"ATH_DCL_DRAW_018","Horizontal durchlaufend"));
		RSC_MAP.Add(new CtrlResourceItem(radio_br_v.Name,"ATH_DCL_DRAW_019","Vertikal durchlaufend"));			
				
     	RSC_MAP.Add(new CtrlResourceItem(lbl.Name,"ATH_ELEM_015","Gleichartig")); 
		upd("RSC",Controls); 
	}
	
	/// <summary>
	/// Help texts are registered only for the inherited OK, Cancel and Help buttons.
	/// </summary>
	void setHelpMAP()
	{
		HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name,"ATH_ES_H_0017","Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
		HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name,"ATH_ES_H_0019","Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
		HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name,"ATH_ES_H_0020","Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
	}
	
	void radio_tl_g_Click(object sender,System.EventArgs e)
	{
		action("tl_g");
	}
	void radio_tl_h_Click(object sender,System.EventArgs e)
	{
		action("tl_h");
	}
	void radio_tl_v_Click(object sender,System.EventArgs e)
	{
		action("tl_v");
	}	
	
	void radio_bl_g_Click(object sender,System.EventArgs e)
	{
		action("bl_g");
	}
	void radio_bl_h_Click(object sender,System.EventArgs e)
	{
		action("bl_h");
	}
	void radio_bl_v_Click(object sender,System.EventArgs e)
	{
		action("bl_v");
	}	
	
	void radio_tr_g_Click(object sender,System.EventArgs e)
	{
		action("tr_g");
	}
	void radio_tr_h_Click(object sender,System.EventArgs e)
	{
		action("tr_h");
	}
	void radio_tr_v_Click(object sender,System.EventArgs e)
	{
		action("tr_v");
	}
	
	void radio_br_g_Click(object sender,System.EventArgs e)
	{
		action("br_g");
	}
	void radio_br_h_Click(object sender,System.EventArgs e)
	{
		action("br_h");
	}
	void radio_br_v_Click(object sender,System.EventArgs e)
	{
		action("br_v");
	}
		
	void lb_cogenial_SelectedIndexChanged(object sender,System.EventArgs e)
	{
		// Skips the selection events raised by action's own SetSelected calls.
		if (!m_cut_action_is_running) action("cogenial");
	}
	void btn_take_Click(object sender,System.EventArgs e)
	{
		action("take");
	}
	
	/// <summary>
	/// Runs with m_defaults_is_running set, so events raised while the list box is filled are
	/// ignored by action.
	/// </summary>
	void defaults0()
	{
		m_defaults_is_running=true;	
		string typ="ELEVATION";
		// A missing configuration gives an empty DataItem, so the lookups below find nothing
		// instead of failing.
		DataItem cfg=_elemData.gen_from_cfg(true);
		if (cfg==null) cfg=new DataItem();
		int? view=null;
		_elemData.att_get("VIEW",ref view);
		DataItem tree=_elemData.att_get("TREE");
		string[] stk=new string[]{};
		_elemData.att_get("STACK",ref stk);
		string act="";
		// The active field key comes from TREE. With an empty STACK it reads the root entry,
		// otherwise it reads the STACK path with an empty key appended; action, defaults and
		// congenial resolve it the same way.
		if (stk.Length==0) tree.get("",ref act); else tree.get(stk.Append(""),ref act);
		
		string typ2="";		
		// Unlike action and defaults, this reads the field's type from the configuration copy
		// rather than from the FIELD attribute.
		cfg.get(new object[]{"FIELD",act,"OBJ"},ref typ2);
		
		string[] lst= ElemDlg.ath_elem_cogenial_lst(typ2);
		
		string bez="";
		Main.elemGet(new object[]{typ,typ2,"","LABEL"},ref bez);
		
		// The stored similar list always starts from the active type. Earlier picks are kept only
		// if they are still in this type's list, so switching to another field type drops picks
		// that do not apply.
		string[] cogenial= new string[]{typ2};
		string[] cog=new string[]{};
		_elemData.att_get("CONGENIAL",ref cog);
		foreach (string g in cog)
		{
			if (lst.Contains(g)) cogenial=cogenial.InsertAt(0,g);
		}
		
		_elemData.att_set("CONGENIAL",cogenial);
		
		setFormText("",Main.getMsg("ATH_DRAW_017","Zuschnitt")+" "+Main.getMsg(bez,bez));
		
		// Row 0 of the list box is the active type and the following rows are lst in order; action
		// and defaults index into lst with typ inserted at 0 to match. Types without a LABEL get
		// no row.
		cog = new string[]{};
		cog = lst.InsertAt(0,typ2);
		lb_cogenial.Items.Clear();
		foreach (string c in cog)
		{
			if (Main.elemGet(new object[]{typ,c,"","LABEL"},ref bez)) lb_cogenial.Items.Add(Main.getMsg(bez,bez));		
		}	
		m_defaults_is_running=false;
	}
	
	/// <summary>
	/// Single handler for all user input. It resolves the active field and its type, applies the
	/// change for key, and then always redraws the preview from a fresh configuration. Calls are
	/// ignored while a defaults method is setting controls.
	/// </summary>
	void action(string key)
	{
		if (m_defaults_is_running) return;
		int? view=null;
		_elemData.att_get("VIEW",ref view);
		DataItem tree=_elemData.att_get("TREE");
		string[] stk=new string[]{};
		_elemData.att_get("STACK",ref stk);
		string act="";
		if (stk.Length==0) tree.get("",ref act); else tree.get(stk.Append(""),ref act);
		
		DataItem field=_elemData.att_get("FIELD");
		string typ="";
		field.get(new object[]{act,"OBJ"},ref typ);
		string[] lst= ElemDlg.ath_elem_cogenial_lst(typ);	
		
		// The key names the corner (tl, bl, tr, br) and the choice (g, h, v). It is written as G,
		// H or V to CUT/corner of the field at path stk.
		if (key == "tl_g") ElemDlg_Elevation.ath_elem_field_set(stk,new string[]{"CUT","TL"},"G"); 
		else if (key == "tl_h") ElemDlg_Elevation.ath_elem_field_set(stk,new string[]{"CUT","TL"},"H"); 
		else if (key == "tl_v") ElemDlg_Elevation.ath_elem_field_set(stk,new string[]{"CUT","TL"},"V"); 
		else if (key == "bl_g") ElemDlg_Elevation.ath_elem_field_set(stk,new string[]{"CUT","BL"},"G"); 
		else if (key == "bl_h") ElemDlg_Elevation.ath_elem_field_set(stk,new string[]{"CUT","BL"},"H"); 
		else if (key == "bl_v") ElemDlg_Elevation.ath_elem_field_set(stk,new string[]{"CUT","BL"},"V"); 
		else if (key == "tr_g") ElemDlg_Elevation.ath_elem_field_set(stk,new string[]{"CUT","TR"},"G"); 
		else if (key == "tr_h") ElemDlg_Elevation.ath_elem_field_set(stk,new string[]{"CUT","TR"},"H"); 
		else if (key == "tr_v") ElemDlg_Elevation.ath_elem_field_set(stk,new string[]{"CUT","TR"},"V"); 
		else if (key == "br_g") ElemDlg_Elevation.ath_elem_field_set(stk,new string[]{"CUT","BR"},"G"); 
		else if (key == "br_h") ElemDlg_Elevation.ath_elem_field_set(stk,new string[]{"CUT","BR"},"H"); 
		else if (key == "br_v") ElemDlg_Elevation.ath_elem_field_set(stk,new string[]{"CUT","BR"},"V");
     	else if (key== "cogenial")
		{
			   int[] selTmp=new int[lb_cogenial.SelectedIndices.Count];
			   lb_cogenial.SelectedIndices.CopyTo(selTmp,0);
			   int[] sel=selTmp;
			   // Row 0, the active type, is always kept selected. Example: with rows X, A, B and
			   // only B picked, sel becomes {0, 2} and CONGENIAL holds X and B.
			   if (!sel.Contains(0)) sel=sel.InsertAt(0,0);
			string[] cogenial=null;		
			// Selection is cleared and rebuilt with the re-entry flag set, so the forced row 0
			// shows as selected without re-running this branch.
			lb_cogenial.SelectedItems.Clear();
			m_cut_action_is_running=true;
			foreach (int s in sel) lb_cogenial.SetSelected(s,true);
			m_cut_action_is_running=false;
			foreach (int s in sel) cogenial=cogenial.InsertAt(0,lst.InsertAt(0,typ)[s]);
		
			_elemData.att_set("CONGENIAL",cogenial);
		} 
		else if (key== "take")
		{
			// Copies the active field's cuts to all fields of the selected similar types.
			congenial();	
		}
		DataItem parm=new DataItem();
		parm.set("ACT",stk);
		cpl_dcl_image_elem(_elemData.gen_from_cfg(true),parm);
	}
	
	/// <summary>
	/// Shows the stored state without writing it. The radios come from the active field's CUT
	/// values, the list box from CONGENIAL, and then the preview is drawn.
	/// </summary>
	void defaults()
	{
		m_defaults_is_running=true;	
		DataItem cfg=_elemData.gen_from_cfg(true);
		if (cfg==null) cfg=new DataItem();
		int? view=null;
		_elemData.att_get("VIEW",ref view);
		DataItem tree=_elemData.att_get("TREE");
		string[] stk=new string[]{};
		_elemData.att_get("STACK",ref stk);
		string act="";
		if (stk.Length==0) tree.get("",ref act); else tree.get(stk.Append(""),ref act);
		
		DataItem field=_elemData.att_get("FIELD");
		string typ="";
		field.get(new object[]{act,"OBJ"},ref typ);	
		string[] lst= ElemDlg.ath_elem_cogenial_lst(typ);
		string[] cogenial=null;	
		_elemData.att_get("CONGENIAL",ref cogenial);	
		DataItem fld=ElemDlg.cpl_elem_field_data(act);
		
		string val="";
		fld.get(new object[]{"CUT","TL"},ref val);
		string val2="";
		fld.get(new object[]{"CUT","TR"},ref val2);
		string val3="";
		fld.get(new object[]{"CUT","BL"},ref val3);
		string val4="";
		fld.get(new object[]{"CUT","BR"},ref val4);
		// A value other than G, H or V leaves that corner's radio buttons as they are.
		switch(val)
		{
			case "G": 	radio_tl_g.Checked=true;
				break;
		    case "H": 	radio_tl_h.Checked=true;
				break;
			case "V": 	radio_tl_v.Checked=true;
				break;	
		}
		switch(val2)
		{
			case "G": 	radio_tr_g.Checked=true;
				break;
		    case "H": 	radio_tr_h.Checked=true;
				break;
			case "V": 	radio_tr_v.Checked=true;
				break;	
		}
		switch(val3)
		{
			case "G": 	radio_bl_g.Checked=true;
				break;
		    case "H": 	radio_bl_h.Checked=true;
				break;
			case "V": 	radio_bl_v.Checked=true;
				break;	
		}
		switch(val4)
		{
			case "G": 	radio_br_g.Checked=true;
				break;
		    case "H": 	radio_br_h.Checked=true;
				break;
			case "V": 	radio_br_v.Checked=true;
				break;	
		}	
		
		foreach (string ct in cogenial)
		{
			// Selects the list row whose type matches each stored type. The SelectedIndexChanged
			// events this raises reach action but return at once, because m_defaults_is_running is
			// set.
			if (lst != null && lst.Length>0 && lst.InsertAt(0,typ).IndexOf(ct)!=-1) lb_cogenial.SetSelected(lst.InsertAt(0,typ).IndexOf(ct),true);
		}
		// The similar list and take button are usable only when the active type has similar types.
		if (lst != null && lst.Length>0)
		{
			lb_cogenial.Enabled=true;
			btn_take.Enabled=true;
		}
		else
		{
			lb_cogenial.Enabled=false;
			btn_take.Enabled=false;
		}		

		DataItem parm=new DataItem();
		parm.set("ACT",stk);
		cpl_dcl_image_elem(cfg,parm);	
		m_defaults_is_running=false;
	}
	
	/// <summary>
	/// Static, working only on _elemData. For each type in CONGENIAL it first creates a FIELD0
	/// entry if that type has none. It then sets the active field's CUT item on every FIELD and
	/// FIELD0 entry whose OBJ is in CONGENIAL.
	/// </summary>
	public static void congenial()
	{
		string typ="ELEVATION";
		DataItem cfg=_elemData.gen_from_cfg(true);
		if (cfg==null) cfg=new DataItem();
		int? view=null;
		_elemData.att_get("VIEW",ref view);
		DataItem tree=_elemData.att_get("TREE");
		string[] stk=new string[]{};
		_elemData.att_get("STACK",ref stk);
		string act="";
		if (stk.Length==0) tree.get("",ref act); else tree.get(stk.Append(""),ref act);
		
		DataItem field=_elemData.att_get("FIELD");
		string typ2="";
		field.get(new object[]{act,"OBJ"},ref typ2);
		
		DataItem act_field=field.get(act);
		string[] lst= ElemDlg.ath_elem_cogenial_lst(typ2);
		string[] cog=null;
		_elemData.att_get("CONGENIAL",ref cog);			

		DataItem f0=_elemData.att_get("FIELD0");
		object[] key2=new object[]{};
		foreach (string ct in cog)
		{
			// A type counts as missing when FIELD0 has no keys under it.
			if (f0!= null)  f0.getKeyList(ref key2,ct);
			if (f0!=null && key2.Length==0)
			{
				f0.set(new object[]{ct,"OBJ"},ct);
				string[] cpg=new string[]{typ,ct,"FIELD","0"};
				// Field names come from the ELEVATION element directory for this type, field 0,
				// with empty names removed.
				key2= Main.elemDir(cpg);
				key2 = key2.Remove("");
				foreach (string f in key2)
				{
					double? wert = null;
					Main.elemGet(new object[]{typ,ct,"FIELD","0",f},ref wert);
					// ANGLE is passed through Main.gRad; every other numeric value through
					// ElemDlg.cpl_elem_init_value. A value that is not found stays null and is
					// stored as null.
					if (f == "ANGLE" && wert.HasValue) wert = Main.gRad(wert.Value);
					else if (wert.HasValue) wert = ElemDlg.cpl_elem_init_value(wert.Value);						
					f0.set(new object[]{ct,f},wert);	
				}
				string g2="";
				// The type's CUT/CUT value is the fallback for every corner not yet set, and "G"
				// is used when that value is absent.
				if (!f0.get(new object[]{ct,"CUT","CUT"},ref g2)) g2="G";
				cpg=new string[]{"CUT","TL","TR","BL","BR"};
				foreach (string cp in cpg)
				{
					string g="";
					if (!f0.get(new object[]{ct,"CUT",cp},ref g)) f0.set(new object[]{ct,"CUT",cp},g2);
				}
			}
		}
		// Fields are matched by their OBJ type, not by key, so every field of a selected type gets
		// the cuts, including the active field itself.
		key2 = new object[]{};
		if (field!=null) field.getKeyList(ref key2);
		string typ3="";
		foreach(string g in key2)
		{
			if (field.get(new object[]{g,"OBJ"},ref typ3))
			{
				if (cog.Contains(typ3))
				{
					DataItem val=act_field.get("CUT");
					field.set(new object[]{g,"CUT"},val);
				}
			}
		}
		key2 = new object[]{};
		if (f0!=null) f0.getKeyList(ref key2);
		foreach(string g in key2)
		{
			if (f0.get(new object[]{g,"OBJ"},ref typ3))
			{
				if (cog.Contains(typ3))
				{
					DataItem val=act_field.get("CUT");
					f0.set(new object[]{g,"CUT"},val);
				}
			}
		}
	}
	
	/// <summary>
	/// A null configuration leaves the preview unchanged. Otherwise the preview is cleared and
	/// redrawn by one of two drawers.
	/// </summary>
	public void cpl_dcl_image_elem(DataItem obj,DataItem parm)
	{
		if (obj==null) return;
		displayImage1.gdx().clear();
		Ename orig=new Ename();
		Main.cfgGet(new object[]{"*ELEM*","ORIG"},ref orig);
		bool isElevation=false;
		// With an ORIG entry set, the elevation drawer is chosen from that entity. Without one,
		// the configuration value ELEVATIONTYPE must equal 1.
		if (!Ename.isNullOrEmpty(orig)) isElevation=cpl.elevationType(orig) || cpl.elevationModel(orig);
		else
		{
			int elevationType=0;
			Main.cfgGet("ELEVATIONTYPE",ref elevationType);
			isElevation=elevationType==1;
		}
		if (!isElevation) ElemDlg.cpl_dcl_image_elem(displayImage1.gdx(),obj,parm); else ElemDlg_Elevation.cpl_dcl_image_elem(displayImage1,obj,parm);
		// Invalidate makes the control repaint with the new drawing.
		displayImage1.Invalidate();
	}
	
	protected override void Dispose(bool disposing)
	{
		if (disposing && components!=null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	/// <summary>
	/// Designer layout. The radios call action through their Click handlers, and the similar-types
	/// list allows extended multi-selection.
	/// </summary>
	void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(ElemCutDlg));
		this.gb1=new System.Windows.Forms.GroupBox();
		this.gb3=new System.Windows.Forms.GroupBox();
		this.radio_bl_g=new System.Windows.Forms.RadioButton();
		this.radio_bl_v=new System.Windows.Forms.RadioButton();
		this.radio_bl_h=new System.Windows.Forms.RadioButton();
		this.gb2=new System.Windows.Forms.GroupBox();
		this.radio_tl_g=new System.Windows.Forms.RadioButton();
		this.radio_tl_v=new System.Windows.Forms.RadioButton();
		this.radio_tl_h=new System.Windows.Forms.RadioButton();
		this.displayImage1=new CplDisplayImage();
		this.gb4=new System.Windows.Forms.GroupBox();
		this.gb6=new System.Windows.Forms.GroupBox();
		this.radio_br_g=new System.Windows.Forms.RadioButton();
		this.radio_br_v=new System.Windows.Forms.RadioButton();
		this.radio_br_h=new System.Windows.Forms.RadioButton();
		this.gb5=new System.Windows.Forms.GroupBox();
		this.radio_tr_g=new System.Windows.Forms.RadioButton();
		this.radio_tr_v=new System.Windows.Forms.RadioButton();
		this.radio_tr_h=new System.Windows.Forms.RadioButton();
		this.lbl=new System.Windows.Forms.Label();
		this.lb_cogenial=new System.Windows.Forms.ListBox();
		this.btn_take=new System.Windows.Forms.Button();
		this.panel4.SuspendLayout();
		this.gb1.SuspendLayout();
		this.gb3.SuspendLayout();
		this.gb2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.displayImage1)).BeginInit();
		this.gb4.SuspendLayout();
		this.gb6.SuspendLayout();
		this.gb5.SuspendLayout();
		this.SuspendLayout();
		// 
		// panel4
		// 
		this.panel4.Location=new System.Drawing.Point(479,462);
		this.panel4.TabIndex=0;
		// 
		// gb1
		// 
		this.gb1.Controls.Add(this.gb3);
		this.gb1.Controls.Add(this.gb2);
		this.gb1.Location=new System.Drawing.Point(12,12);
		this.gb1.Name="gb1";
		this.gb1.Size=new System.Drawing.Size(189,300);
		this.gb1.TabIndex=1;
		this.gb1.TabStop=false;
		this.gb1.Text="Links";
		// 
		// gb3
		// 
		this.gb3.Controls.Add(this.radio_bl_g);
		this.gb3.Controls.Add(this.radio_bl_v);
		this.gb3.Controls.Add(this.radio_bl_h);
		this.gb3.Location=new System.Drawing.Point(16,186);
		this.gb3.Name="gb3";
		this.gb3.Size=new System.Drawing.Size(155,96);
		this.gb3.TabIndex=39;
		this.gb3.TabStop=false;
		this.gb3.Text="Unten";
		// 
		// radio_bl_g
		// 
		this.radio_bl_g.AutoSize=true;
		this.radio_bl_g.Location=new System.Drawing.Point(6,19);
		this.radio_bl_g.Name="radio_bl_g";
		this.radio_bl_g.Size=new System.Drawing.Size(66,17);
		this.radio_bl_g.TabIndex=38;
		this.radio_bl_g.TabStop=true;
		this.radio_bl_g.Text="Gehrung";
		this.radio_bl_g.UseVisualStyleBackColor=true;
		this.radio_bl_g.Click+=new System.EventHandler(this.radio_bl_g_Click);
		// 
		// radio_bl_v
		// 
		this.radio_bl_v.AutoSize=true;
		this.radio_bl_v.Location=new System.Drawing.Point(6,65);
		this.radio_bl_v.Name="radio_bl_v";
		this.radio_bl_v.Size=new System.Drawing.Size(125,17);
		this.radio_bl_v.TabIndex=40;
		this.radio_bl_v.TabStop=true;
		this.radio_bl_v.Text="Vertikal durchlaufend";
		this.radio_bl_v.UseVisualStyleBackColor=true;
		this.radio_bl_v.Click+=new System.EventHandler(this.radio_bl_v_Click);
		// 
		// radio_bl_h
		// 
		this.radio_bl_h.AutoSize=true;
		this.radio_bl_h.Location=new System.Drawing.Point(6,42);
		this.radio_bl_h.Name="radio_bl_h";
		this.radio_bl_h.Size=new System.Drawing.Size(137,17);
		this.radio_bl_h.TabIndex=39;
		this.radio_bl_h.TabStop=true;
		this.radio_bl_h.Text="Horizontal durchlaufend";
		this.radio_bl_h.UseVisualStyleBackColor=true;
		this.radio_bl_h.Click+=new System.EventHandler(this.radio_bl_h_Click);
		// 
		// gb2
		// 
		this.gb2.Controls.Add(this.radio_tl_g);
		this.gb2.Controls.Add(this.radio_tl_v);
		this.gb2.Controls.Add(this.radio_tl_h);
		this.gb2.Location=new System.Drawing.Point(16,19);
		this.gb2.Name="gb2";
		this.gb2.Size=new System.Drawing.Size(155,96);
		this.gb2.TabIndex=38;
		this.gb2.TabStop=false;
		this.gb2.Text="Oben";
		// 
		// radio_tl_g
		// 
		this.radio_tl_g.AutoSize=true;
		this.radio_tl_g.Location=new System.Drawing.Point(6,19);
		this.radio_tl_g.Name="radio_tl_g";
		this.radio_tl_g.Size=new System.Drawing.Size(66,17);
		this.radio_tl_g.TabIndex=38;
		this.radio_tl_g.TabStop=true;
		this.radio_tl_g.Text="Gehrung";
		this.radio_tl_g.UseVisualStyleBackColor=true;
		this.radio_tl_g.Click+=new System.EventHandler(this.radio_tl_g_Click);
		// 
		// radio_tl_v
		// 
		this.radio_tl_v.AutoSize=true;
		this.radio_tl_v.Location=new System.Drawing.Point(6,65);
		this.radio_tl_v.Name="radio_tl_v";
		this.radio_tl_v.Size=new System.Drawing.Size(125,17);
		this.radio_tl_v.TabIndex=40;
		this.radio_tl_v.TabStop=true;
		this.radio_tl_v.Text="Vertikal durchlaufend";
		this.radio_tl_v.UseVisualStyleBackColor=true;
		this.radio_tl_v.Click+=new System.EventHandler(this.radio_tl_v_Click);
		// 
		// radio_tl_h
		// 
		this.radio_tl_h.AutoSize=true;
		this.radio_tl_h.Location=new System.Drawing.Point(6,42);
		this.radio_tl_h.Name="radio_tl_h";
		this.radio_tl_h.Size=new System.Drawing.Size(137,17);
		this.radio_tl_h.TabIndex=39;
		this.radio_tl_h.TabStop=true;
		this.radio_tl_h.Text="Horizontal durchlaufend";
		this.radio_tl_h.UseVisualStyleBackColor=true;
		this.radio_tl_h.Click+=new System.EventHandler(this.radio_tl_h_Click);
		// 
		// displayImage1
		// 
		this.displayImage1.Anchor=((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)|System.Windows.Forms.AnchorStyles.Left)|System.Windows.Forms.AnchorStyles.Right)));
		this.displayImage1.BackColor=System.Drawing.SystemColors.Control;
		this.displayImage1.Cursor=System.Windows.Forms.Cursors.Default;
		this.displayImage1.Location=new System.Drawing.Point(207,12);
		this.displayImage1.Name="displayImage1";
		this.displayImage1.Size=new System.Drawing.Size(300,300);
		this.displayImage1.TabIndex=38;
		this.displayImage1.TabStop=false;
		// 
		// gb4
		// 
		this.gb4.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Right)));
		this.gb4.Controls.Add(this.gb6);
		this.gb4.Controls.Add(this.gb5);
		this.gb4.Location=new System.Drawing.Point(513,12);
		this.gb4.Name="gb4";
		this.gb4.Size=new System.Drawing.Size(189,300);
		this.gb4.TabIndex=2;
		this.gb4.TabStop=false;
		this.gb4.Text="Rechts";
		// 
		// gb6
		// 
		this.gb6.Controls.Add(this.radio_br_g);
		this.gb6.Controls.Add(this.radio_br_v);
		this.gb6.Controls.Add(this.radio_br_h);
		this.gb6.Location=new System.Drawing.Point(16,186);
		this.gb6.Name="gb6";
		this.gb6.Size=new System.Drawing.Size(155,96);
		this.gb6.TabIndex=39;
		this.gb6.TabStop=false;
		this.gb6.Text="Unten";
		// 
		// radio_br_g
		// 
		this.radio_br_g.AutoSize=true;
		this.radio_br_g.Location=new System.Drawing.Point(6,19);
		this.radio_br_g.Name="radio_br_g";
		this.radio_br_g.Size=new System.Drawing.Size(66,17);
		this.radio_br_g.TabIndex=38;
		this.radio_br_g.TabStop=true;
		this.radio_br_g.Text="Gehrung";
		this.radio_br_g.UseVisualStyleBackColor=true;
		this.radio_br_g.Click+=new System.EventHandler(this.radio_br_g_Click);
		// 
		// radio_br_v
		// 
		this.radio_br_v.AutoSize=true;
		this.radio_br_v.Location=new System.Drawing.Point(6,65);
		this.radio_br_v.Name="radio_br_v";
		this.radio_br_v.Size=new System.Drawing.Size(125,17);
		this.radio_br_v.TabIndex=40;
		this.radio_br_v.TabStop=true;
		this.radio_br_v.Text="Vertikal durchlaufend";
		this.radio_br_v.UseVisualStyleBackColor=true;
		this.radio_br_v.Click+=new System.EventHandler(this.radio_br_v_Click);
		// 
		// radio_br_h
		// 
		this.radio_br_h.AutoSize=true;
		this.radio_br_h.Location=new System.Drawing.Point(6,42);
		this.radio_br_h.Name="radio_br_h";
		this.radio_br_h.Size=new System.Drawing.Size(137,17);
		this.radio_br_h.TabIndex=39;
		this.radio_br_h.TabStop=true;
		this.radio_br_h.Text="Horizontal durchlaufend";
		this.radio_br_h.UseVisualStyleBackColor=true;
		this.radio_br_h.Click+=new System.EventHandler(this.radio_br_h_Click);
		// 
		// gb5
		// 
		this.gb5.Controls.Add(this.radio_tr_g);
		this.gb5.Controls.Add(this.radio_tr_v);
		this.gb5.Controls.Add(this.radio_tr_h);
		this.gb5.Location=new System.Drawing.Point(16,19);
		this.gb5.Name="gb5";
		this.gb5.Size=new System.Drawing.Size(155,96);
		this.gb5.TabIndex=38;
		this.gb5.TabStop=false;
		this.gb5.Text="Oben";
		// 
		// radio_tr_g
		// 
		this.radio_tr_g.AutoSize=true;
		this.radio_tr_g.Location=new System.Drawing.Point(6,19);
		this.radio_tr_g.Name="radio_tr_g";
		this.radio_tr_g.Size=new System.Drawing.Size(66,17);
		this.radio_tr_g.TabIndex=38;
		this.radio_tr_g.TabStop=true;
		this.radio_tr_g.Text="Gehrung";
		this.radio_tr_g.UseVisualStyleBackColor=true;
		this.radio_tr_g.Click+=new System.EventHandler(this.radio_tr_g_Click);
		// 
		// radio_tr_v
		// 
		this.radio_tr_v.AutoSize=true;
		this.radio_tr_v.Location=new System.Drawing.Point(6,65);
		this.radio_tr_v.Name="radio_tr_v";
		this.radio_tr_v.Size=new System.Drawing.Size(125,17);
		this.radio_tr_v.TabIndex=40;
		this.radio_tr_v.TabStop=true;
		this.radio_tr_v.Text="Vertikal durchlaufend";
		this.radio_tr_v.UseVisualStyleBackColor=true;
		this.radio_tr_v.Click+=new System.EventHandler(this.radio_tr_v_Click);
		// 
		// radio_tr_h
		// 
		this.radio_tr_h.AutoSize=true;
		this.radio_tr_h.Location=new System.Drawing.Point(6,42);
		this.radio_tr_h.Name="radio_tr_h";
		this.radio_tr_h.Size=new System.Drawing.Size(137,17);
		this.radio_tr_h.TabIndex=39;
		this.radio_tr_h.TabStop=true;
		this.radio_tr_h.Text="Horizontal durchlaufend";
		this.radio_tr_h.UseVisualStyleBackColor=true;
		this.radio_tr_h.Click+=new System.EventHandler(this.radio_tr_h_Click);
		// 
		// lbl
		// 
		this.lbl.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
		this.lbl.AutoSize=true;
		this.lbl.Location=new System.Drawing.Point(204,315);
		this.lbl.Name="lbl";
		this.lbl.Size=new System.Drawing.Size(57,13);
		this.lbl.TabIndex=3;
		this.lbl.Text="Gleichartig";
		// 
		// lb_cogenial
		// 
		this.lb_cogenial.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)|System.Windows.Forms.AnchorStyles.Right)));
		this.lb_cogenial.FormattingEnabled=true;
		this.lb_cogenial.Location=new System.Drawing.Point(207,331);
		this.lb_cogenial.Name="lb_cogenial";
		this.lb_cogenial.SelectionMode=System.Windows.Forms.SelectionMode.MultiExtended;
		this.lb_cogenial.Size=new System.Drawing.Size(300,95);
		this.lb_cogenial.TabIndex=4;
		this.lb_cogenial.SelectedIndexChanged+=new System.EventHandler(this.lb_cogenial_SelectedIndexChanged);
		// 
		// btn_take
		// 
		this.btn_take.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
		this.btn_take.Location=new System.Drawing.Point(407,432);
		this.btn_take.Name="btn_take";
		this.btn_take.Size=new System.Drawing.Size(100,23);
		this.btn_take.TabIndex=42;
		this.btn_take.Tag="";
		this.btn_take.Text="Übernehmen...";
		this.btn_take.UseVisualStyleBackColor=true;
		this.btn_take.Click+=new System.EventHandler(this.btn_take_Click);
		// 
		// ElemCutDlg
		// 
		this.AutoScaleDimensions=new System.Drawing.SizeF(6F,13F);
		this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize=new System.Drawing.Size(716,494);
		this.Controls.Add(this.btn_take);
		this.Controls.Add(this.lb_cogenial);
		this.Controls.Add(this.lbl);
		this.Controls.Add(this.gb4);
		this.Controls.Add(this.displayImage1);
		this.Controls.Add(this.gb1);
		this.Icon=((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.MinimumSize=new System.Drawing.Size(732,530);
		this.Name="AthElemCutDlg";
		this.Text="Zuschnitt Blendrahmen Fenster";
		this.Controls.SetChildIndex(this.gb1,0);
		this.Controls.SetChildIndex(this.displayImage1,0);
		this.Controls.SetChildIndex(this.panel4,0);
		this.Controls.SetChildIndex(this.gb4,0);
		this.Controls.SetChildIndex(this.lbl,0);
		this.Controls.SetChildIndex(this.lb_cogenial,0);
		this.Controls.SetChildIndex(this.btn_take,0);
		this.panel4.ResumeLayout(false);
		this.gb1.ResumeLayout(false);
		this.gb3.ResumeLayout(false);
		this.gb3.PerformLayout();
		this.gb2.ResumeLayout(false);
		this.gb2.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.displayImage1)).EndInit();
		this.gb4.ResumeLayout(false);
		this.gb6.ResumeLayout(false);
		this.gb6.PerformLayout();
		this.gb5.ResumeLayout(false);
		this.gb5.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
}
