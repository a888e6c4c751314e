/*
 * Handles the mullion tab of the front dialog. mullionAction reacts to the type list, the bar and
 * glazing check boxes and their edit buttons by writing the chosen objects and their parameters
 * into the front's store. mullionDefaults reads that store back to refill the list, labels, check
 * boxes and previews. Both open the front and build stores, work out the current mullion type from
 * the configuration and close the stores at the end. Integer types are read and written under
 * MULLION/DIFFER/<n>, other types under MULLION/<type>. While mullionDefaults sets the controls it
 * raises m_defaults_is_running, and mullionAction returns at once while that flag is set.
 */
using System;
using Cpl_Net;
using LanlaVo;
using SolriNia.Basics;
using SolriNia.Controls;
using System.Windows.Forms;


namespace SolriNia.Dialoge
{
  #region class FrontPlusDlg
  public partial class FrontPlusDlg : CplForm
  {
  #region event method defines
    /// <summary>
    /// Handles one tab event named by key. Every branch that changes the store ends with
    /// mullionDefaults so the tab shows the new state. A key that matches no branch only opens and
    /// closes the stores.
    /// </summary>
    private void mullionAction(string key)
    {
      // mullionDefaults sets the check boxes and the list selection, which raise these events
      // again. Returning here keeps those changes from being written back to the store or from
      // recursing.
      if (m_defaults_is_running)
        return;
      
      Ename  build=new Ename(),frontE=new Ename();
      DtaFilePointer frontP=new DtaFilePointer(), buildP=new DtaFilePointer();        
      // The front store is opened only when an edited front object exists; otherwise frontP stays
      // the unopened pointer created above.
      if (Main.editObj(ref frontE,"FRONT"))
        frontP=DtaFilePointer.open(DtaType.AT_STORE,DtaFilePointer.kReadWrite,frontE);
      // The build object comes from the configuration; an empty name leaves buildP unopened.
      Main.cfgGet(new object[] {"*FRONT*","BUILD"},ref build); 
      buildP=new DtaFilePointer();  
      if (!Ename.isNullOrEmpty(build)) 
        buildP=DtaFilePointer.open(DtaType.AT_STORE,DtaFilePointer.kReadWrite,build);
      
      
      string[] prefix=buildRenumberPrefix(buildP);
      
      // The type list is read from the front store. When it is null, the key list below stays
      // empty and the fallback to the first key does not happen.
      DataItem mullionTypeD=FrontPlusDlg.mullionTypes(frontP);
      
      bool   has_act=false, differ=false;
      object mullion=""; 
      // The type is first read into an empty-string seed, and has_act reports that read. Only when
      // it fails is the type read again from an int 0 seed, and that second result sets differ,
      // which picks the MULLION/DIFFER branch for every access below.
      has_act=Main.cfgGet(new object[] {"*FRONT*","MULLION","TYPE"},ref mullion);
      if (!has_act) 
      {
        mullion=0; 
        differ=Main.cfgGet(new object[] {"*FRONT*","MULLION","TYPE"},ref mullion);
      }
      object[] mullionTypes=new object[]{};
      if (mullionTypeD!=null)
        mullionTypeD.getKeyList(ref mullionTypes);          
      // A stored type that is no longer among the front's types falls back to the first key, so a
      // stale selection never addresses a missing entry.
      if (mullionTypes.Length>0 && Array.IndexOf(mullionTypes,mullion)==-1)
      {
        mullion=mullionTypes[0];
        // After the fallback, differ follows the key's own type. For example, first key 2 gives
        // MULLION/DIFFER/2, and first key "INT" gives MULLION/INT.
        differ=mullion is int;
      }
      
      Ename barE    =new Ename(), glazingE    =new Ename();
      DataItem barD =new DataItem(),glazingD =new DataItem();
      // The current bar and glazing objects are read here so the check box branches can offer them
      // as the picker's starting choice.
      if (differ) 
      {
        frontP.get(new object[] {"MULLION","DIFFER",mullion,"BAR","OBJ"},ref barE);
        barD=frontP.get(new object[] {"MULLION","DIFFER",mullion,"BAR","PARM"});

        frontP.get(new object[] {"MULLION","DIFFER",mullion,"GLAZING","OBJ"},ref glazingE);
        glazingD=frontP.get(new object[] {"MULLION","DIFFER",mullion,"GLAZING","PARM"});
      }
      else 
      {
        frontP.get(new object[] {"MULLION",mullion,"BAR","OBJ"},ref barE);
        barD=frontP.get(new object[] {"MULLION",mullion,"BAR","PARM"});

        frontP.get(new object[] {"MULLION",mullion,"GLAZING","OBJ"},ref glazingE);
        glazingD=frontP.get(new object[] {"MULLION",mullion,"GLAZING","PARM"});
      }
      // ----------------------------------------
      // MULLION TYPE BUTTONS 
      // ----------------------------------------
      if (key=="mullionType")
      {
        // mullionDefaults fills the list rows in the order of this key list, so the selected row
        // index maps straight to the key at that position.
        int index=mullionTypeLb.SelectedIndex;    
        mullionTypes=new object[]{};
        if (mullionTypeD!=null)
          mullionTypeD.getKeyList(ref mullionTypes);
        object type=mullionTypes[index];
        // When the chosen type is the current one, storing it and refreshing the tab are both
        // skipped.
        if (type!=mullion) 
        {
          Main.cfgSet(new object[] {"*FRONT*","MULLION","TYPE"},type);
          mullionDefaults();
        }
      }
      // ----------------------------------
      //          Bar
      // ----------------------------------
      else if (key=="isBar")
      {
        DataItem barDNew=null;
        if (isBarMullionTabChk.Checked)
        {
          // When this type has no bar yet, the last bar picked for any type is offered as the
          // starting choice.
          if (Ename.isNullOrEmpty(barE))
            Main.cfgGet(new object[] {"*FRONT*","LAST_OBJ","BAR"},ref barE);

          // The dialog's window handle is passed so the picker opens over this dialog.
          Ename bar=LspDlg.ObjSelect("BAR",barE,(long) this.Handle.ToInt32());  
          // A cancelled or empty choice stores nothing. The mullionDefaults call below then sets
          // the check box from the store again.
          if (!Ename.isNullOrEmpty(bar))
          {
            barDNew=ath.barParmGet(bar);
            // Only a confirmed pick updates LAST_OBJ, which feeds the starting choice above.
            Main.cfgSet(new object[] {"*FRONT*","LAST_OBJ","BAR"},bar);
            if (differ)
            {
              frontP.lobjSet(new object[] {"MULLION","DIFFER",mullion,"BAR","OBJ"},  bar);
              frontP.lobjSet(new object[] {"MULLION","DIFFER",mullion,"BAR","PARM"}, barDNew);
            }
            else 
            {
              frontP.lobjSet(new object[] {"MULLION",mullion,"BAR","OBJ"},  bar);
              frontP.lobjSet(new object[] {"MULLION",mullion,"BAR","PARM"}, barDNew);            
            }
          }
        }
        else
        {
          // Unchecking clears both the object and its parameters, so the two entries never
          // disagree.
          if (differ)
          {
            frontP.lobjSet(new object[] {"MULLION","DIFFER",mullion,"BAR","OBJ"},(Ename) null);
            frontP.lobjSet(new object[] {"MULLION","DIFFER",mullion,"BAR","PARM"},(DataItem) null);
          }
          else 
          {
            frontP.lobjSet(new object[] {"MULLION",mullion,"BAR","OBJ"},(Ename) null);
            frontP.lobjSet(new object[] {"MULLION",mullion,"BAR","PARM"},(DataItem) null);
          }
        }
        
        // The refresh runs after both the set path and the clear path, including a cancelled pick.
        mullionDefaults();        
      }
      // ----------------------------------
      //          b a r  e d i t 
      // ----------------------------------
      else if (key=="barEdit")
      {
        // Edit replaces the bar of the current type without touching LAST_OBJ. A cancelled pick
        // leaves the store and the tab as they were.
        DataItem barDNew=null;       
        Ename bar=LspDlg.ObjSelect("BAR",barE,(long) this.Handle.ToInt32());
        if (!Ename.isNullOrEmpty(bar))
        {
          barDNew=ath.barParmGet(bar);
          
          if (differ) 
          {
            frontP.lobjSet(new object[] {"MULLION","DIFFER",mullion,"BAR","OBJ"},  bar);
            frontP.lobjSet(new object[] {"MULLION","DIFFER",mullion,"BAR","PARM"}, barDNew);
          }
          else 
          {
            frontP.lobjSet(new object[] {"MULLION",mullion,"BAR","OBJ"},  bar);
            frontP.lobjSet(new object[] {"MULLION",mullion,"BAR","PARM"}, barDNew);
          }
          
          mullionDefaults();        
        }
      }
      // ----------------------------------
      //          Glazing
      // ----------------------------------
      else if (key=="isGlazing")
      {
        DataItem glazingDNew=null;
        if (isGlazingMullionTabChk.Checked==true)
        {
          // Glazing keeps its own LAST_OBJ entry, separate from the bar's.
          if (Ename.isNullOrEmpty(glazingE))
            Main.cfgGet(new object[] {"*FRONT*","LAST_OBJ","GLAZING"},ref glazingE);
            
          // Glazing objects are picked from the same BAR category as bars, and their parameters
          // come from the same barParmGet call.
          Ename glazing=LspDlg.ObjSelect("BAR",glazingE,(long) this.Handle.ToInt32());
          if (!Ename.isNullOrEmpty(glazing))
          {
            glazingDNew=ath.barParmGet(glazing);
            Main.cfgSet(new object[] {"*FRONT*","LAST_OBJ","GLAZING"},glazing);
            if (differ) 
            {
              frontP.lobjSet(new object[] {"MULLION","DIFFER",mullion,"GLAZING","OBJ"}, glazing);
              frontP.lobjSet(new object[] {"MULLION","DIFFER",mullion,"GLAZING","PARM"},glazingDNew);
            }
            else 
            {
              frontP.lobjSet(new object[] {"MULLION",mullion,"GLAZING","OBJ"}, glazing);
              frontP.lobjSet(new object[] {"MULLION",mullion,"GLAZING","PARM"},glazingDNew);
            } 
          }         
        }
        else 
        {
          if (differ) 
          {
            frontP.lobjSet(new object[] {"MULLION","DIFFER",mullion,"GLAZING","OBJ"},(Ename)      null);
            frontP.lobjSet(new object[] {"MULLION","DIFFER",mullion,"GLAZING","PARM"},(DataItem)   null);
          }
          else 
          {
            frontP.lobjSet(new object[] {"MULLION",mullion,"GLAZING","OBJ"},(Ename)      null);
            frontP.lobjSet(new object[] {"MULLION",mullion,"GLAZING","PARM"},(DataItem)   null);
          }
        }
        mullionDefaults();
      } 
      // ----------------------------------------
      //   G l a z i n g   e d i t
      // ----------------------------------------
      else if (key=="glazingEdit")
      {
        DataItem glazingDNew=null;       
        Ename glazing=LspDlg.ObjSelect("BAR",glazingE,(long) this.Handle.ToInt32());
        if (!Ename.isNullOrEmpty(glazing))
        {
          glazingDNew=ath.barParmGet(glazing);
          if (differ) 
          {
            frontP.lobjSet(new object[] {"MULLION","DIFFER",mullion,"GLAZING","OBJ"}, glazing);
            frontP.lobjSet(new object[] {"MULLION","DIFFER",mullion,"GLAZING","PARM"},glazingDNew);
          }
          else 
          {
            frontP.lobjSet(new object[] {"MULLION",mullion,"GLAZING","OBJ"}, glazing);
            frontP.lobjSet(new object[] {"MULLION",mullion,"GLAZING","PARM"},glazingDNew);
          } 

          mullionDefaults();
          
        }
      }

      // The build store is closed before the front store, after all writes to the front are done.
      DtaFilePointer.close(ref buildP);
      DtaFilePointer.close(ref frontP);
    }
  #endregion // event method defines
  #region helper defines
    /// <summary>
    /// Refills the mullion tab from the front store: the type list with its markers and selection,
    /// the width and depth labels, the bar and glazing check boxes, labels and preview, and the
    /// front image with the active axes marked.
    /// </summary>
    private void mullionDefaults()
    {
      // Stays set for the whole refresh, so control events raised while the tab is filled are
      // ignored by mullionAction.
      m_defaults_is_running=true;  
      
      Ename frontE=new Ename(), buildE=new Ename();
      DtaFilePointer frontP=new DtaFilePointer(), buildP=new DtaFilePointer();        
      if (Main.editObj(ref frontE,"FRONT"))
        frontP=DtaFilePointer.open(DtaType.AT_STORE,DtaFilePointer.kReadWrite,frontE);
      Main.cfgGet(new object[] {"*FRONT*","BUILD"},ref buildE);
      buildP=new DtaFilePointer();  
      if (!Ename.isNullOrEmpty(buildE))   
        buildP=DtaFilePointer.open(DtaType.AT_STORE,DtaFilePointer.kReadWrite,buildE);
      
      bool equalMullion=false;
      frontP.lobjGet(new object[] {"MULLION","EQUAL"},ref equalMullion);
      DataItem mullionTypeD=FrontPlusDlg.mullionTypes(frontP);
      
      bool   has_act=false, differ=false;
      object mullion=""; 
      has_act=Main.cfgGet(new object[] {"*FRONT*","MULLION","TYPE"},ref mullion);
      if (!has_act) 
      {
        mullion=0;
        differ=Main.cfgGet(new object[] {"*FRONT*","MULLION","TYPE"},ref mullion);
      }
      object[] mullionTypes=new object[]{};
      if (mullionTypeD!=null)
        mullionTypeD.getKeyList(ref mullionTypes);
      if (mullionTypes.Length>0 && Array.IndexOf(mullionTypes,mullion)==-1)
      {
        mullion=mullionTypes[0];
        differ=mullion is int;
      }

      // The resolved type is written back, including a fallback to the first key, so later
      // mullionAction calls read the same type.
      Main.cfgSet(new object[] {"*FRONT*","MULLION","TYPE"},mullion);       
      mullionTypeLb.Items.Clear();
      object[] mullionKeys=new object[]{};
      if (mullionTypeD!=null)
        mullionTypeD.getKeyList(ref mullionKeys);
      foreach (var key in mullionKeys) 
      {
        string val="";        
        mullionTypeD.get(key,ref val);

        bool isBarDef=false;
        Ename isBarObj=new Ename();
        // Here the path for each key is chosen by the key's runtime type, which matches the
        // integer rule used for differ.
        if (key.GetType()==typeof(int)) 
        {        
          isBarDef=frontP.get(new object[] {"MULLION","DIFFER",key,"BAR","OBJ"},ref isBarObj);
        }
        else
        {
          isBarDef=frontP.get(new object[] {"MULLION",key,"BAR","OBJ"},ref isBarObj);
        }
        bool isGlazingDef=false;
        Ename isGlazingObj=new Ename();
        if (key.GetType()==typeof(int)) 
        {
          isGlazingDef=frontP.get(new object[] {"MULLION","DIFFER",key,"GLAZING","OBJ"},ref isGlazingObj);
        }
        else
        {
          isGlazingDef=frontP.get(new object[] {"MULLION",key,"GLAZING","OBJ"},ref isGlazingObj);
        }
        // Each row starts with two marker columns, bar then glazing, and a tab before the type
        // text. A type with a bar but no glazing shows "* \tText"; one with neither shows "
        // \tText".
        val=(isBarDef ? "*" : " ")+(isGlazingDef ? "*" : " ")+"\t"+val;
        mullionTypeLb.Items.Add(val);
      }
      // The list was just cleared, so an empty type, or one that is not in the key list, leaves no
      // row selected.
      if (mullion.ToString().Length>0 && CplArray.Contains(mullionKeys,mullion))
        mullionTypeLb.SelectedIndex=CplArray.IndexOf(mullionKeys,mullion);
      
      Ename barE    =new Ename(), glazingE=new Ename();
      DataItem barD =new DataItem(),glazingD=new DataItem();
      // Width and depth start at 0 and are read from the same branch as the objects.
      double barWidth=0, barDepth=0;
      if (differ) 
      {
        frontP.get(new object[] {"MULLION","DIFFER",mullion,"BAR","OBJ"},ref barE);
        barD=frontP.get(new object[] {"MULLION","DIFFER",mullion,"BAR","PARM"});
        frontP.lobjGet(new object[] {"MULLION","DIFFER",mullion,"WIDTH"},ref barWidth);
        frontP.lobjGet(new object[] {"MULLION","DIFFER",mullion,"DEPTH"},ref barDepth);        

        frontP.get(new object[] {"MULLION","DIFFER",mullion,"GLAZING","OBJ"},ref glazingE);
        glazingD=frontP.get(new object[] {"MULLION","DIFFER",mullion,"GLAZING","PARM"});
      }
      else 
      {
        frontP.get(new object[] {"MULLION",mullion,"BAR","OBJ"},ref barE);
        barD=frontP.get(new object[] {"MULLION",mullion,"BAR","PARM"});
        frontP.lobjGet(new object[] {"MULLION",mullion,"WIDTH"},ref barWidth);
        frontP.lobjGet(new object[] {"MULLION",mullion,"DEPTH"},ref barDepth);
        
        frontP.get(new object[] {"MULLION",mullion,"GLAZING","OBJ"},ref glazingE);
        glazingD=frontP.get(new object[] {"MULLION",mullion,"GLAZING","PARM"});
      }

            string text="";
            // Width and depth are formatted through LabelFormatVal using the dialog's current
            // format from getFormat.
            Methods.LabelFormatVal(ref text,barWidth,"kFloat",1,(lFormat) getFormat(),false);
            widthMullionTabLbl.Text=text;

            text="";
            Methods.LabelFormatVal(ref text,barDepth,"kFloat",1,(lFormat) getFormat(),false);
            depthMullionTabLbl.Text=text;
            
            // The preview is shown when at least one of bar and glazing is set. Each check box and
            // label follows its own object.
            if (!Ename.isNullOrEmpty(barE) || !Ename.isNullOrEmpty(glazingE))
            {
              if (!Ename.isNullOrEmpty(barE)) 
              { 
                isBarMullionTabChk.Checked=true; 
                barLabelMullionTabLbl.Text=Main.lobjLabel(barE, "-1");
              } 
              else                 
              { 
                isBarMullionTabChk.Checked=false; 
                barLabelMullionTabLbl.Text="";
              }
              
              if (!Ename.isNullOrEmpty(glazingE)) 
              { 
                isGlazingMullionTabChk.Checked=true; 
                glazingLabelMullionTabLbl.Text=Main.lobjLabel(glazingE, "-1");
              }
              else                        
              { 
                isGlazingMullionTabChk.Checked=false;
                glazingLabelMullionTabLbl.Text=""; 
              }
              
              barImgMullionTabDp.Visible=true;
              imageBarFront(barImgMullionTabDp,barE,barD,glazingE,glazingD);              
            }
            else
            {
              // With neither object set, both check boxes and labels are cleared and the preview
              // is hidden.
              isBarMullionTabChk.Checked=false;
              barLabelMullionTabLbl.Text="";
              isGlazingMullionTabChk.Checked=false;
              glazingLabelMullionTabLbl.Text="";
              barImgMullionTabDp.Visible=false;
            }
              

            int [] actAxes=new int[]{};
            int nBars=0;
            // nBars is read from MULLION/INT/NBR. The type "INT" marks axes 1..nBars, while other
            // non-integer types mark axes 0 and nBars+1.
            frontP.lobjGet(new object[] {"MULLION","INT","NBR"},ref nBars);

            int nBars1=nBars+1;
            // Example: with nBars=3 and a DIFFER entry for axis 2, type "INT" marks [1,3], another
            // non-integer type marks [0,4], and integer type 2 marks only [2]. Axes that have
            // their own DIFFER entry are left out of the shared types.
            if (differ)
              actAxes=new int[] {(int) mullion};
            else if ("INT"==mullion as string)
              for (int i=0;i<nBars;i++) 
              {
                object [] locallist=new object[]{};
                if (frontP!=null)
                  frontP.dir(new object[] {"MULLION","DIFFER"},ref locallist);
                if (!CplArray.Contains(locallist,(object) (i+1)))
                  actAxes=CplArray.Append(actAxes,i+1);
              }
            else 
              foreach (var i in new int[] {0,nBars1}) 
              {
                object [] locallist=new object[]{};
                if (frontP!=null)
                  frontP.dir(new object[] {"MULLION","DIFFER"},ref locallist);
                if (!CplArray.Contains(locallist,(object) i))
                  actAxes=CplArray.Append(actAxes,i);
              }   

            // The image item asks imageFront to draw the front in mullion mode, with the axes in
            // actAxes marked.
            DataItem image=new DataItem();
            image.set("MODE","MULLION");
            image.set(new object[] {"MULLION","REL"},"AXIS");
            image.set(new object[] {"MULLION","ACT"},actAxes);
            image.set(new object[] {"MULLION","TYPE"},"INT");
            image.set(new object[] {"MULLION","MODE"},"AXIS");
            imageFront(frontP,image);
              
      // The stores are closed before the flag is cleared.
      DtaFilePointer.close(ref buildP);
      DtaFilePointer.close(ref frontP);

      // Cleared last, so events from the controls set above stay ignored until the refresh is
      // complete.
      m_defaults_is_running=false;      
    }  

  #endregion // helper defines
  }
  #endregion // class FrontPlusDlg
}
