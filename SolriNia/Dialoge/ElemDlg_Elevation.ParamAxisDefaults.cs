/*
 * Fills the controls of the elevation element dialog with defaults for three tabs: the parameter
 * tab, the axis vertex list, and the axis tab. Each method brackets its work with
 * m_defaults_is_running, reads the selected tree entry from the STACK attribute, and resolves it
 * through _treeData and _fieldData to a named set and its field data. param_defaults and
 * axis_defaults grey out list rows that cannot be edited, fill text boxes and radio buttons, and
 * write frame, field and axis data back into _elemData. axis_defaults0 stores the vertex list VL0
 * in _axisData, and axis_defaults reads it to measure axis extents. Each method ends by redrawing
 * dp_img.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SolriNia.Basics;
using Cpl_Net;
namespace SolriNia.Dialoge
{
  public partial class ElemDlg_Elevation : CplForm
  {

    void param_defaults()
    {
      // Set while the controls are being filled and cleared again on the last line of the method.
      m_defaults_is_running = true;

      string aBez="ELEVATION";

      // DataItem - ohne Werten zun?chst bereits aus Header erzeugen
      DataItem aDataDef=_elemData.gen_from_cfg(true);
      // gen_from_cfg may return null, so an empty DataItem takes its place and later calls always
      // get an object.
      if(aDataDef==null) aDataDef=new DataItem();

      int? aView=null;
      // VIEW must be present; aView.Value further down throws InvalidOperationException if it
      // stays null.
      _elemData.att_get("VIEW", ref aView);

      // Stack bestimmen
      string[] aStack=new string[0];

      _elemData.att_get("STACK", ref aStack);

      // ausgew?hltes Object bestimmen: named set
      string aNamedSetElem="";
      // The selected element is read from the tree at the stack path extended by an empty key;
      // with an empty stack aNamedSetElem stays "".
      if(aStack!=null && aStack.Length>0) { _treeData.get(CplArray.Append(aStack, ""), ref aNamedSetElem);}

      // ausgew?hlte Identit?t bestimmen 
      string aNamedSet="";
      _fieldData.get(new object[] { aNamedSetElem, "OBJ" }, ref aNamedSet);

      // pr?fen, ob ?berhaupt >FB< oder >B< als Song Bezeichnung vorhanden ist
      bool isFB=false;
      int? aCompound=null;
      Cpl_Net.Main.elemGet(new object[] { aBez, aNamedSet, "", "COMPOUND" }, ref aCompound);
      // COMPOUND equal to 1 marks the selection as FB. A missing value leaves aCompound null, which
      // compares as false.
      isFB=(aCompound==1);
      DataItem aFieldData=ath_elem_field_data(aNamedSetElem);  

      // ?berpr?fen, ob Belag mit oder ohne Frame vorhanden => vorerst nur ?nderung des Inhaltes des 
      // aktuellen Objektes m?glich
      bool isBelagWithoutFrame=ath_elem_fb_equal("B", aFieldData);
      bool isFbWithoutFrame=ath_elem_fb_equal("FB", aFieldData);

      // Element-spezifische Algorithmen bereits bei der Auswahl pr?fen 
      string[] aAthColin=cpl_elem_cogenial(aNamedSet);
      string[] aColinDef=new string[0];
      _elemData.att_get("CONGENIAL", ref aColinDef);          
      // Starts at 1, so an object without a PARM_EDIT entry counts as editable.
      int aParmEdit=1;
      // Parameter editierbar?
      Cpl_Net.Main.elemGet(new object[] { aBez, aNamedSet, "", "PARM_EDIT" }, ref aParmEdit);    
      bool aIsParmEdit=(aParmEdit!=0);

      // pr?fen, ob es sich um eine Absteckung bzw. den Eliste Profil Stoffentnahmen handelt.
      Ename aOrigElem=new Ename();
      bool aDlg=_elemData.att_get("ORIG", ref aOrigElem);
      bool aIsInStoffentnahme=false;
      if(!Ename.isNullOrEmpty(aOrigElem)) {
        // With an original entity the mode follows its elevation type or model; otherwise the
        // ELEVATIONTYPE config value 1 switches it on.
        aIsInStoffentnahme= cpl.elevationType(aOrigElem) || cpl.elevationModel(aOrigElem);
      }
      else {
        int aTest=0;
        Cpl_Net.Main.cfgGet("ELEVATIONTYPE", ref aTest);
        aIsInStoffentnahme=(aTest==1);
      }
         
      // In that mode the view is flipped for the image only: VIEW 0 draws as 1 and 1 as 0, while
      // aView itself stays unchanged for the octant mapping below.
      int aView2=aIsInStoffentnahme? (1-aView.Value): aView.Value;

      // Baumstruktur ermitteln 
      CplMap_Unsorted<string[], string> aStackMap=new CplMap_Unsorted<string[], string>(); 
      aStackMap=cpl_elem_tree_obj(_treeData, new string[0], aStackMap);

      // Listbox "lb_obj_tab_param"
      int[] aNames=new int[0];

      // vorhandene Objekte in Listbox eintragen und Nicht Zugeordnetes 
      // identifizieren und merken
      if(lb_obj_tab_param.Items.Count>0) lb_obj_tab_param.Items.Clear(); 
      string[] aObjsAndDat= cpl_elem_tree_txt(aDataDef, aStackMap);
      for(int i=0; i<aObjsAndDat.Length; i++)  {
        string aObjOrDat=aObjsAndDat[i];
        lb_obj_tab_param.Add(aObjOrDat);

        // grauen von "Nicht zugeordnet"
        if(aObjOrDat.Contains("Nicht zugeordnet"))
        aNames=CplArray.Append(aNames, i);
      }

      // selektierbare Eintr?ge ermitteln => nicht verwendete grauen
      for(int i=0; i<aStackMap.Count; i++)  {      
        // Identit?t des Objektes bestimmen
        string aNamedSet0="";
        // Rows are matched to map entries by position, so index i here must be the same row that
        // cpl_elem_tree_txt produced for entry i.
        _fieldData.get(new object[] { aStackMap.Values[i], "OBJ" }, ref aNamedSet0);

        // ist zus?tzliches Element zu w?hlbar?
        int aParmEditObj=1;
        Cpl_Net.Main.elemGet(new object[] { aBez, aNamedSet0, "", "PARM_EDIT" }, ref aParmEditObj);
        // If no element is selected at all, every row is greyed; the Contains check keeps indices
        // that were already collected as "Nicht zugeordnet" from being added twice.
        if(aParmEditObj==0 || aNamedSetElem=="") {
         if(!CplArray.Contains(aNames, i)) aNames=CplArray.Append(aNames, i);
        }
      }
      if(aNames.Length>0) Array.Sort(aNames);

      // Markierung in der Liste aufheben und ausgrauen von:
      // NamedSets, die nicht editierbar sind
      lb_obj_tab_param.Enable(aNames, false);

      // Achsdefinitionen des ausgew?hlten Objektes
      object[] aAxisGenN=  Cpl_Net.Main.elemDir(new string[] {aBez, aNamedSet ,"AXIS"});
      // Axis names come from the element configuration first; if it lists none, the AXIS keys of
      // the field data are used instead, and the axis tab is enabled only if either source yields
      // any.
      if(aAxisGenN==null || aAxisGenN.Length==0) {
        aAxisGenN=new object[0];
        _fieldData.getKeyList(ref aAxisGenN, new object[] { aNamedSetElem, "AXIS" });
      }
      tab_axis.Enabled= (aAxisGenN!=null && aAxisGenN.Length>0)? true : false ;

      // Fenster neu zeichnen
      TabCtrl.Refresh();

      // aktuell ausgw?hltes Element der Box zuordnen
      // Index von aktuellem Element in Baumstruktur
      int? dim=null; 
      // The position of the current stack among the tree keys is the row to select; -1 means the
      // stack is not in the tree and the selection is left unchanged.
      dim=CplArray.IndexOf(aStackMap.Keys, aStack);
      // listbox aktualisieren
      if(lb_obj_tab_elem.Items.Count>0 && dim.HasValue && dim.Value!=-1 && dim<=lb_obj_tab_param.Items.Count)
        lb_obj_tab_param.SelectedIndex=dim.Value;

      // Oktant-Frame unterlagerten Eintrag bestimmen
      string aOktant="0";
      // ACT_OKTANT keeps its default "0" when _frameData is null or has no entry.
      if(_frameData!=null) _frameData.get(new object[] { aNamedSetElem, "ACT_OKTANT" }, ref aOktant);
      string aOktantX="";
      // For any view other than 0, the octant is mirrored before the frame values are read: 1↔7,
      // 2↔6 and 3↔5, while 0, 4 and other values stay. For example, view 1 with octant "2" reads
      // FRAME\6\WIDTH.
      if(aView==0) aOktantX=aOktant;
      else if("1"==aOktant) aOktantX="7";
      else if("2"==aOktant) aOktantX="6";
      else if("3"==aOktant) aOktantX="5";
      else if("5"==aOktant) aOktantX="3";
      else if("6"==aOktant) aOktantX="2";
      else if("7"==aOktant) aOktantX="1";
      else aOktantX=aOktant;

      double aBreite=0, aOver=0, aTiefe=0, aVT=0;
      _fieldData.get(new object[] { aNamedSetElem, "FRAME", aOktantX, "WIDTH" }, ref aBreite);
      _fieldData.get(new object[] { aNamedSetElem, "FRAME", aOktantX, "OVER" }, ref aOver);
      _fieldData.get(new object[] { aNamedSetElem, "DEPTH" }, ref aTiefe);
      _fieldData.get(new object[] { aNamedSetElem, "VT" }, ref aVT);

      // Prj- Default ermitteln: High-Level-Aufruf kann nicht verwendet werden, weil aktuell
      // die Attribute noch undefiniert sind, aus denen die Defaults erzeugt werden. Deshalb
      // hier ein Zweig, um direkt die Attribute zu pr?fen
      bool aWidthDefEqual=cpl_elem_dlg_frame_param_equal( aNamedSetElem, "WIDTH");// Breite
      bool aOverDefEqual=cpl_elem_dlg_frame_param_equal( aNamedSetElem, "OVER"); // ?berstand

      // Tab Parameter
      _frameData.set(new object[] { aNamedSetElem, "ACT_OKTANT" }, aOktant);
      _elemData.att_set("FRAME", _frameData);

      imageElemOktant(aOktant);

      if(aIsParmEdit) {

        // Parameter
        RadioButton[] aButton=new RadioButton[]{radio_0, radio_1, radio_2, radio_3, radio_4, radio_5, radio_6, radio_7};

        // wegen RadioButton-Eigenschaft: zun?chst alle off
        foreach(RadioButton aI in aButton) aI.Checked=false;

        // dann aktiven verwenden 
        int aButtonIx=Convert.ToInt32(aOktant);
        // The octant string is used as an index into the eight radio buttons, so it must parse to
        // 0–7.
        aButton[aButtonIx].Checked=true;

        // Breite, ?berstand, Tiefe und Vertikale Toleranzbreite vorbelegen
        tb_width.setVal(aBreite);
        tb_over.setVal(aOver);
        tb_depth.setVal(aTiefe);
        tb_vt.setVal(aVT);
        tb_depth.Enabled=tb_vt.Enabled=true;

        btn_width_equal.Enabled=!aWidthDefEqual;
        btn_over_equal.Enabled=!aOverDefEqual;

        // verwandte Elemente in der Listbox selektieren
        foreach(string aColin in aColinDef) 
          if(aAthColin!=null && aAthColin.Length>0 &&
               CplArray.IndexOf(CplArray.InsertAt(aAthColin, 0, aNamedSet),aColin)!=-1) {
            int aIndex=CplArray.IndexOf(CplArray.InsertAt(aAthColin, 0, aNamedSet),aColin);
            // Array und Listbox: Reihenfolge der Eintr?ge muss ?bereinstimmen 
            lb_cogenial.SetSelected(CplArray.IndexOf(CplArray.InsertAt(aAthColin, 0, aNamedSet),aColin), 
                true);
          }  

        if(aAthColin.Length>0) { 
          lb_cogenial.Enabled=(aAthColin!=null && aAthColin.Length>0)? true : false;
          btn_take.Enabled=true;
        }
        else {
          lb_cogenial.Enabled=false;
          btn_take.Enabled=false;
        }
      }
      else {
        // Without parameter editing only depth, tolerance, the congenial list and the take button
        // are cleared or disabled; width and overhang keep their current contents.
        tb_depth.Text=tb_vt.Text="";
        tb_depth.Enabled=tb_vt.Enabled=false;
        lb_cogenial.Enabled=false;
        btn_take.Enabled=false;
      }

      // Ausgabe der Statusmeldung
      lbl_msg.Text="";
      
      // Bildanzeige unten

      // DataItem mit Stack des aktuellen Objektes
      DataItem aHashImageElem=new DataItem();
      aHashImageElem.set("ACT", aStack);

      // A fresh configuration copy gets the possibly flipped view, so the drawing uses aView2
      // without changing VIEW in _elemData.
      DataItem aDataDef2=_elemData.gen_from_cfg(true);
      aDataDef2.set("VIEW", aView2);

      cpl_dcl_image_elem(dp_img, aDataDef2, aHashImageElem);
      
      m_defaults_is_running = false;
    }

    void axis_defaults0()
    {
      m_defaults_is_running = true;

      // ausgew?hlter Eintrag in Baumstruktur 
      string[] aStack=new string[0];
      _elemData.att_get("STACK", ref aStack);

      DataItem aFieldData=new DataItem();

      Vertex3ArrayEx aWP4ArrayEx=new Vertex3ArrayEx();

      Ename aOrigElem=new Ename();
      // The Stoffentnahme test here is the same as in param_defaults, so the flipped view matches
      // the one used for the image.
      bool aDlg=_elemData.att_get("ORIG", ref aOrigElem);
      bool aIsInStoffentnahme=false;
      if(!Ename.isNullOrEmpty(aOrigElem)) {
        aIsInStoffentnahme= cpl.elevationType(aOrigElem) || cpl.elevationModel(aOrigElem);
      }
      else {
        int aTest=0;
        Cpl_Net.Main.cfgGet("ELEVATIONTYPE", ref aTest);
        aIsInStoffentnahme=(aTest==1);
      }

      int? aView=null;
      _elemData.att_get("VIEW", ref aView);

      DataItem aDataDef=_elemData.gen_from_cfg(true);
      aDataDef.set("VIEW", aIsInStoffentnahme? (1-aView.Value): aView.Value);
      // elemCalc computes the element and fills aWP4ArrayEx with nested vertex lists, each tagged
      // with a string that is searched below.
      Cpl_Net.Main.elemCalc(aDataDef, ref aFieldData, ref aWP4ArrayEx);

      // The search key is built by cpl.lst_key from "FIELD" followed by the stack entries, with a
      // backslash passed as separator.
      string aObjectName=cpl.lst_key(CplArray.InsertAt(aStack, 0, "FIELD"),"\\");

      // ausgew?hlter Eintrag in Baumstruktur 
      string aActObj="";
      if(aStack!=null && aStack.Length>0) {  _treeData.get(CplArray.Append(aStack, ""), ref aActObj);}

      string aAxisIde="";
      _fieldData.get(new object[] { aActObj, "OBJ" }, ref aAxisIde);

      string aAthLabel="";
      Cpl_Net.Main.elemGet(new object[] { "ELEVATION", aAxisIde, "", "LABEL" }, ref aAthLabel );

      VertexArray aVertexCl=new VertexArray();

      // Every nested list is scanned and no loop stops early, so if several entries carry the same
      // tag, the last match's vertex list is kept; with no match aVertexCl stays empty.
      for(int j=0; j<aWP4ArrayEx.len(); j++ ) {
        Vertex2ArrayEx aWP=aWP4ArrayEx.getVertex2ArrayEx(j);
        for(int i=0; i<aWP.len(); i++) {

          if(aWP.getVertexArrayEx(i).getStr().GetType()==typeof(string) &&
             aWP.getVertexArrayEx(i).getStr()==aObjectName )
             aVertexCl= aWP.getVertexArrayEx(i).getVl();
        }
      }

      // Display im Tab
      setFormText("",Cpl_Net.Main.getMsg("ATH_ELEM_024","Achsen")+
       " "+ Cpl_Net.Main.getMsg(aAthLabel, aAthLabel));

      // Achs-Struktur
      _axisData.set("VL0", aVertexCl);

      // VL0 stored here is the vertex list that axis_defaults reads back to measure the axis
      // extent.
      _elemData.att_set("AXIS", _axisData );
      m_defaults_is_running = false;
    }

    void axis_defaults()
    {
      m_defaults_is_running = true;
      int? aView=null;
      _elemData.att_get("VIEW", ref aView);

      // ausgew?hlter Eintrag in Baumstruktur 
      string[] aStack=new string[0];
      _elemData.att_get("STACK", ref aStack);
      string aNamedSetElem="";
      if(aStack!=null && aStack.Length>0) { _treeData.get(CplArray.Append(aStack, ""), ref aNamedSetElem);}

      // Baumstruktur ermitteln
      CplMap_Unsorted<string[], string> aStackMap=new CplMap_Unsorted<string[], string>(); 
      aStackMap=cpl_elem_tree_obj(_treeData, new string[0], aStackMap);

      // Achsbl?tter des ausgew?hlten Elementes suchen
      object[] aAxisNameA=new object[0];
      _fieldData.getKeyList(ref aAxisNameA, new object[] { aNamedSetElem, "AXIS" });
      string[] aAxisN=new string[aAxisNameA.Length];
      // CopyTo from object[] into string[] casts each key and throws InvalidCastException if an
      // axis key is not a string.
      if(aAxisNameA.Length>0) aAxisNameA.CopyTo(aAxisN, 0);

      // Name des aktuellen Achsblattes holen
      string aAxisElem="";
      _axisData.get("ACT", ref aAxisElem);

      // ist Achse gelistet?
      if(!CplArray.Contains(aAxisN, aAxisElem) && aAxisN!=null &&aAxisN.Length>0) aAxisElem=aAxisN[0];

      Ename aOrigElem=new Ename();
      bool aDlg=_elemData.att_get("ORIG", ref aOrigElem);
      bool aIsInStoffentnahme=false;
      if(!Ename.isNullOrEmpty(aOrigElem)) {
        aIsInStoffentnahme= cpl.elevationType(aOrigElem) || cpl.elevationModel(aOrigElem);
      }
      else {
        int aTest=0;
        Cpl_Net.Main.cfgGet("ELEVATIONTYPE", ref aTest);
        aIsInStoffentnahme=(aTest==1);
      }

      int aView2=aIsInStoffentnahme? (1-aView.Value): aView.Value;

      // Parameter mit Defaults
      // nur interpretieren, wenn Axis gelistet
      double aAngle=0, aAbs=0, aLenOrg=0, aOffs=0, aRel=0;
      double? aB0=null; double? aCds=null; double? aDlZ=null;
      bool aIsColin=false;
      bool aIsCr=false;
      bool aAllEqual=false;
      bool aCombine=false;
      int aIsDiv=1;
      object[] aDlOA=new object[0];
      object aDiv=""; // Div-Wert der Achse
      ArrayList aExtmax=null;
      VertexArray aFirstSongP=new VertexArray();
      string[] aColinCl=new string[0];
      DataItem aHashImageElem=new DataItem();
      string aObjActive="";

      if(aAxisElem.Length>0) { // Tree ist leer

        DataItem aFieldElem=_fieldData.get(new object[] { aNamedSetElem, "AXIS", aAxisElem });
        if(aFieldElem==null) aFieldElem=new DataItem();

        aFieldElem.get("ANGLE", ref aAngle);
        aFieldElem.get("B0", ref aB0);
        aFieldElem.get("DEPTH", ref aCds);
        aFieldElem.get("VT", ref aDlZ);
        // DIVIDE is first read as any object; if that fails, it is read again with a double
        // default, and if that also fails aDiv becomes null. It therefore ends up as a string key
        // such as "CR" or "CL", a double fraction, or null.
        if(!aFieldElem.get("DIVIDE", ref aDiv)) {
          aDiv=0.0; if(!aFieldElem.get("DIVIDE", ref aDiv)) aDiv=null;
        }
        aFieldElem.get("OFFSET", ref aOffs);

        DataItem aTrafoElem=cpl.dl_vl_base();
        if(aTrafoElem==null) aTrafoElem=new DataItem();
        // The "00" entry is added so that "00" is always among the base keys collected in aDlOA.
        aTrafoElem.set("00", null);
        if(aTrafoElem!=null) aTrafoElem.getKeyList(ref aDlOA);

        // maximale Ausdehnung aus VL-0 ermitteln
        _axisData.get("VL0", ref aFirstSongP);
        aExtmax=Cpl_Net.Main.gVlExtmax(aFirstSongP);
        // aAbs is the total axis extent: the distance between the two extreme points of VL0,
        // measured with the axis angle plus a quarter turn. It stays 0 if gVlExtmax does not
        // return exactly two points.
        if(aExtmax.Count==2)
          aAbs=Cpl_Net.Main.gPDistW((Point3d)aExtmax[0], (Point3d)aExtmax[1], aAngle+Math.PI/2.0);

        // Div-Wert aus der Konfiguration holen
        aObjActive="";
        _fieldData.get(new object[] { aNamedSetElem, "OBJ" }, ref aObjActive);
        double aCdsOther=0;
        Cpl_Net.Main.elemGet(new object[] { "ELEVATION", aObjActive, "AXIS", aAxisElem, "DIVIDE" }, ref aCdsOther);

        bool aCrDefChange=false;
        if(aDiv!=null && aDiv.GetType()==typeof(double))
          aCrDefChange=((double)aDiv!=aCdsOther);

        aIsDiv=1;
        Cpl_Net.Main.elemGet(new object[] { "ELEVATION", aObjActive, "AXIS", aAxisElem, "IS_DIV" }, ref aIsDiv );
        // aIsCr must be taken before the next lines reuse aIsDiv as scratch for the AXIS_COLIN and
        // AXIS_ALL attributes.
        aIsCr=(aIsDiv!=0);

        // kolineare Achsen ermitteln
        Cpl_Net.Main.elemAxisColinear(ref aColinCl, _elemData.gen_from_cfg(true), aNamedSetElem, aAxisElem);

        // 1 : n
        string[] aTrafo=cpl_elem_axis_parallel(_elemData.gen_from_cfg(true), aNamedSetElem, aAxisElem); 
        // aCombine is set from the DLO flag of the first parallel axis found; with no parallel
        // axis it stays false.
        if(aTrafo.Length>0)  _fieldData.get(new object[] { aNamedSetElem, "AXIS", aTrafo[0], "DLO" }, ref aCombine);

        // Both flags default to true and become false only if the attribute exists and is 0.
        aIsColin=!(_elemData.att_get("AXIS_COLIN", ref aIsDiv) && aIsDiv==0);
        aAllEqual=!(_elemData.att_get("AXIS_ALL", ref aIsDiv) && aIsDiv==0);

      }  
      _axisData.set("ACT", aAxisElem);

      // Listbox mit der Baumstruktur f?llen und nicht zugeordnete Elemente ermitteln
      int[] aNames=new int[0];
      if(lb_obj_tab_axis.Items.Count>0) lb_obj_tab_axis.Items.Clear(); 
      string[] aObjsAndDat= cpl_elem_tree_txt(_elemData.gen_from_cfg(true), aStackMap);
      for(int i=0; i<aObjsAndDat.Length; i++)  {
        string aObjOrDat=aObjsAndDat[i];
        lb_obj_tab_axis.Add(aObjOrDat);

        // grauen von "Nicht zugeordnet"
        if(aObjOrDat.Contains("Nicht zugeordnet"))
        aNames=CplArray.Append(aNames, i);
      }

      // Elemente ohne Achsbl?tter ermitteln
      for(int i=0; i<aStackMap.Count; i++)  {      

        string aAxisIde="";
        _fieldData.get(new object[] { aStackMap.Values[i], "OBJ" }, ref aAxisIde);

        // A tree row is greyed if neither the configuration nor the field data lists any axis for
        // its object.
        object[] aDirA=Cpl_Net.Main.elemDir(new string[] { "ELEVATION", aAxisIde,"AXIS"});
        if(aDirA==null || aDirA.Length==0) { 
         aDirA=new object[0];
        _fieldData.getKeyList(ref aDirA, new object[] { aStackMap.Values[i], "AXIS" });
        }
        if(aDirA==null || aDirA.Length==0) {
          if(!CplArray.Contains(aNames, i)) aNames=CplArray.Append(aNames, i); }
      }
      if(aNames.Length>0) Array.Sort(aNames);

      // Markierung in der Liste aufheben und ausgrauen von:
      // NamedSets ohne Achsen
      lb_obj_tab_axis.Enable(aNames, false);

      int aIstKParms=1;
      // aObjActive is filled only inside the axis block, so without an axis the query uses an
      // empty object name. No parameter editing, or no selected element, disables the parameter
      // tab.
      Cpl_Net.Main.elemGet(new object[] { "ELEVATION", aObjActive, "", "PARM_EDIT" }, ref aIstKParms);
      tab_param.Enabled=(aIstKParms==0 || aNamedSetElem=="") ? false : true;

      // Fenster neu zeichnen
      TabCtrl.Refresh();

      // aktuell ausgw?hltes Element der Box zuordnen
      // listbox aktualisieren
      int? dim=null;
      dim=CplArray.IndexOf(aStackMap.Keys, aStack);
      if(lb_obj_tab_elem.Items.Count>0 && dim.HasValue && dim.Value!=-1 && dim<=lb_obj_tab_axis.Items.Count)
        lb_obj_tab_axis.SelectedIndex=dim.Value;

      // GroupBox 
      if(aAxisElem.Length>0 && aAxisN.Length>0) {
          lb_ax_lst.Enabled=true;

          // manuell statt Range, bei der Gelegenheit aus object[] in string[] konvertiert
          lb_ax_lst.Items.Clear();
          // Rows are inserted in the order of aAxisN, so the row index equals the array index used
          // for the selection below.
          for(int i=0; i<aAxisN.Length; i++)
            lb_ax_lst.Items.Insert(i, aAxisN[i]);
          if(CplArray.IndexOf(aAxisN, aAxisElem)!=-1)
            lb_ax_lst.SelectedIndex=CplArray.IndexOf(aAxisN, aAxisElem);

          // Parameter
          if(aCds.HasValue) {
            // Only the setVal calls are conditional; each Enabled assignment on these lines runs
            // whenever aCds has a value. tb_vt_2 is enabled only when IS_DIV is 0.
            if(aB0!=null) tb_b0.setVal(aB0.Value); tb_b0.Enabled=true;
            if(aIsCr) tb_vt_2.Text="";
              else if(aDlZ!=null) tb_vt_2.setVal(aDlZ.Value); tb_vt_2.Enabled=!aIsCr;
               if(aCds!=null) tb_depth_2.setVal(aCds.Value); tb_depth_2.Enabled=true;
          }
          else {

            tb_b0.Text=""; tb_b0.Enabled=false;
            tb_vt_2.Text=""; tb_vt_2.Enabled=false;
            tb_depth_2.Text=""; tb_depth_2.Enabled=false;
          }

          tb_offset.setVal(aOffs);

          aLenOrg=0; aRel=0;

          // Div-Definition als Schl?ssel: L?nge bis zum Div-Punkt, sonst relativer Wert
          if(aDlOA.Length>0 && Array.IndexOf(aDlOA, aDiv)!=-1) {
            Point3d aDivDef=Cpl_Net.Main.gVlPoint(Cpl_Net.Main.gVlExtrect(aFirstSongP, 0.0), (string)aDiv);
            if(aExtmax.Count==2) aLenOrg=Cpl_Net.Main.gPDistW((Point3d)aExtmax[0], aDivDef, aAngle+Math.PI/2.0);
            if(aAbs!=0) aRel=aLenOrg/aAbs;
          }
          else if(aDiv!=null && aDiv.GetType()==typeof(double)) {
            // A numeric DIVIDE is the relative position itself: 0.25 with aAbs 8 gives aLenOrg 2.
            // With a null DIVIDE both values stay 0.
            aRel=(double)aDiv;
            aLenOrg=aRel*aAbs;
          }

          _axisData.set("REL", aRel); 
          _axisData.set("LEN", aLenOrg);
          _axisData.set("LEN0",aAbs);

          tb_rel.setVal(aRel);
          tb_abs.setVal(aLenOrg);

          // Element im Trafo-Stack
          if(aCombine) {
            radio_is_dlo.Checked=true; radio_div_mod.Enabled=true;
            radio_is_dlo.Enabled=true;

            tb_rel.Enabled=false; tb_abs.Enabled=false;
            tb_offset.Enabled=false;
          }
          else if(aDiv is string && ((string)aDiv=="CR" || (string)aDiv=="CL")) {
            radio_div_mod.Checked=true; radio_div_mod.Enabled=false;
            radio_is_dlo.Enabled=false;

            tb_rel.Enabled=false; tb_abs.Enabled=false;
            tb_offset.Enabled=true;
          }
          else {
            radio_div_mod.Checked=true; radio_div_mod.Enabled=true;
            radio_is_dlo.Enabled=true;

            tb_rel.Enabled=true; tb_abs.Enabled=true;
            tb_offset.Enabled=true;

          }

          // ggf. colinear-, all-Bedingung verschieben
          if(aAxisN.Length<2) { chk_colin_equal.Checked=false; chk_colin_equal.Enabled=false; }
          else {
            // The colinear option needs at least two axes on the element and at least two colinear
            // axes.
            if(aColinCl.Length<2) { chk_colin_equal.Checked=false; chk_colin_equal.Enabled=false; }
            else if(aIsColin) { chk_colin_equal.Checked=true; chk_colin_equal.Enabled=true; }
            else { chk_colin_equal.Checked=false; chk_colin_equal.Enabled=true; }
          }
          if(aAxisN.Length<2) { chk_all_equal.Checked=false; chk_all_equal.Enabled=false; }
          else {
            // "All equal" is offered only when IS_DIV is set for this axis.
            if(!aIsCr) { chk_all_equal.Checked=false; chk_all_equal.Enabled=false; }
            else if(aAllEqual) { chk_all_equal.Checked=true; chk_all_equal.Enabled=true; }
            else { chk_all_equal.Checked=false; chk_all_equal.Enabled=true; }
          }
          lbl_msg.Text="";

          // globale KGrafik
          if(aAxisElem!="") aHashImageElem.set("AXIS",System.Convert.ToInt32(aAxisElem));
          aHashImageElem.set("ACT",aStack);

          // kolineare Achsen mitzeichnen
          if(aIsColin) aHashImageElem.set("AXIS_COLIN",aColinCl);
      }
      // ohne Achse => Container leeren, Achsdaten neu zeichnen (leer)
      else {
          lb_ax_lst.Items.Clear();
          lb_ax_lst.Enabled=false;
          chk_all_equal.Checked=chk_colin_equal.Checked=false;
          chk_colin_equal.Enabled=chk_all_equal.Enabled=false;
          radio_div_mod.Enabled=radio_is_dlo.Enabled=false;
          tb_rel.Text=tb_abs.Text=tb_offset.Text=tb_b0.Text=
           tb_vt_2.Text=tb_depth_2.Text="";
          tb_rel.Enabled=tb_abs.Enabled=tb_offset.Enabled=
           tb_b0.Enabled=tb_vt_2.Enabled=tb_depth_2.Enabled=false;
      }

      // Field and axis data are written back before the image is generated from a fresh
      // configuration copy that carries the flipped view.
      _elemData.att_set("FIELD", _fieldData );
      _elemData.att_set("AXIS", _axisData);

      DataItem aDataDef=_elemData.gen_from_cfg(true);
      aDataDef.set("VIEW", aView2);
      cpl_dcl_image_elem(dp_img, aDataDef, aHashImageElem);

      m_defaults_is_running = false;
    }
  }
}
