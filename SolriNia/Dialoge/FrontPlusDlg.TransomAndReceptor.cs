/*
 * Drives the transom and receptor tabs of the front dialog. The action handlers react to a control
 * change by writing the chosen bar or glazing object, with its parameters, into the front's
 * catalogue file under the current type, and then call the matching defaults method.
 * transomDefaults rebuilds the transom list, labels, checkboxes and preview from that file. Each
 * method opens the catalogue file returned by Main.editObj and the file named by the configuration
 * entry BUILD, works on them through path arrays, and closes both at the end. Transom types with
 * string keys are stored under TRANSOM/key, and types with integer keys under TRANSOM/DIFFER/n.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Bitmap = System.Drawing.Bitmap;
using Color = System.Drawing.Color;
using DialogResult = System.Windows.Forms.DialogResult;
using DtaType = Cpl_Net.DtaType;
using DtaFilePointer = Cpl_Net.DtaFilePointer;
using DataItem = Cpl_Net.DataItem;
using Ename = Cpl_Net.Ename;
using FormModeless = SolriNia.Basics.CplForm;
using FormModal = SolriNia.Basics.CplForm;
using Main = Cpl_Net.Main;
using Methods = Cpl_Net.Methods;
using Stream = System.IO.Stream;
using SymbolDlg = LanlaVo.LspDlg;

namespace SolriNia.Dialoge
{
	public partial class FrontPlusDlg: SolriNia.Basics.CplForm
	{

    #region TabTransom
    /// <summary>
    /// Handles a transom-tab event named by key: "transomType", "isBar", "barEdit", "isGlazing" or
    /// "glazingEdit". Any other key only opens and closes the files. Each change is written to the
    /// catalogue file under the current transom type, and then the page is redrawn.
    /// </summary>
    void transomAction( string key )
    {
        // transomDefaults raises this flag while it fills the controls, so the events raised by
        // those assignments return here without writing to the file.
        if ( m_defaults_is_running ) return;
        Ename build = new Ename();
        DtaFilePointer fpCat = new DtaFilePointer();
        // If editObj returns false, fpCat stays the new, unopened pointer that every later get and
        // lobjSet call below goes to.
        if ( Main.editObj( ref build, "FRONT" ) )
          fpCat = DtaFilePointer.open( DtaType.FILE, DtaFilePointer.kReadWrite, build, null );

        Ename ent3 = new Ename();
          // The build file named in configuration is opened only when the entry is non-empty, and
          // it is closed together with fpCat at the end.
          Main.cfgGet( new object[] { "*FRONT*", "BUILD" }, ref ent3 );
        DtaFilePointer fpMeasure = new DtaFilePointer() ;
        if ( !ent3.isNullOrEmpty() )
          fpMeasure = DtaFilePointer.open( DtaType.FILE, DtaFilePointer.kReadWrite, ent3, null );
        string[] prefix = buildRenumberPrefix( fpMeasure );
        
        // The key order of types is the order in which transomDefaults fills the list box rows.
        DataItem types = transomTypes( fpCat );

        bool isDefaultTransomType = false, isDefaultTransomDiffer = false;
        Object transomType = "";
        // Type resolution matches transomDefaults. If the first read succeeds, the stored value is
        // used as a non-DIFFER type. If it fails, type is set to the integer 0 and read again, and
        // only a successful second read sets isDefaultTransomDiffer.
        if ( !Main.cfgGet( new object[] { "*FRONT*", "TRANSOM", "TYPE" }, ref transomType ) )
        {
          transomType = 0;
          isDefaultTransomDiffer = Main.cfgGet( new object[] { "*FRONT*", "TRANSOM", "TYPE" }, ref transomType );
        }
        Object[] keyList = new Object[]{};
        if ( types != null ) types.getKeyList( ref keyList );
        // A stored type that is no longer among the keys falls back to the first key. For example,
        // keys {"SILL", 2} give "SILL" and the plain path, while a first key of 2 gives the DIFFER
        // path. Array.IndexOf compares with Equals, so boxed integers match by value.
        if ( keyList.Length > 0 && Array.IndexOf( keyList, transomType ) == -1 ) { transomType = keyList[0]; isDefaultTransomDiffer = transomType is int; }


        Ename barEnt = new Ename(), glazingEnt = new Ename(); DataItem barParm = new DataItem(), glazingParm = new DataItem();
        // The DIFFER flag chooses between two path layouts, TRANSOM/DIFFER/type/... and
        // TRANSOM/type/..., and every read and write below uses the same choice.
        if ( isDefaultTransomDiffer )
        {
          fpCat.get( new Object[] { "TRANSOM", "DIFFER", transomType, "BAR", "OBJ" }, ref barEnt );
          barParm = fpCat.get( new Object[] { "TRANSOM", "DIFFER", transomType, "BAR", "PARM" } );
          fpCat.get( new Object[] { "TRANSOM", "DIFFER", transomType, "GLAZING", "OBJ" }, ref glazingEnt );
          glazingParm = fpCat.get( new Object[] { "TRANSOM", "DIFFER", transomType, "GLAZING", "PARM" } );
        }
        else
        {
          fpCat.get( new Object[] { "TRANSOM", transomType, "BAR", "OBJ" }, ref barEnt );
          barParm = fpCat.get( new Object[] { "TRANSOM", transomType, "BAR", "PARM" } );
          fpCat.get( new Object[] { "TRANSOM", transomType, "GLAZING", "OBJ" }, ref glazingEnt );
          glazingParm = fpCat.get( new Object[] { "TRANSOM", transomType, "GLAZING", "PARM" } );
        }

        if ( key == "transomType" )
        {
          // The list box rows come from the same key list in the same order, so the selected index
          // maps straight to a key.
          int ii = transomTypeLb.SelectedIndex ;
          Object[] values = new Object[]{};
          if( types != null )types.getKeyList( ref values );

          Object newTransomType = values[ ii ] ;
          // The comparison is between two objects. When it finds a change, the new key is stored
          // in configuration and the whole page is rebuilt for it.
          if ( newTransomType != transomType )
          {
            Main.cfgSet( new Object[] { "*FRONT*", "TRANSOM", "TYPE" }, newTransomType );
            transomDefaults( ); // Redraw page after a cfg page change
          }
         
        }
        else if ( key == "isBar" ) 
        {
          DataItem values = null;
          // Checking the box opens the bar selector. Unchecking it clears both the object and its
          // parameters for this type.
          if ( isBarTransomTabChk.Checked )
          {
            // If this type has no bar yet, the selector is seeded with the last bar picked on any
            // transom type, which is kept in configuration.
            if ( barEnt.isNullOrEmpty() )
              Main.cfgGet( new Object[] { "*FRONT*", "LAST_OBJ", "BAR" }, ref barEnt );
            Ename ent = new Ename();
            ent = SymbolDlg.ObjSelect( "BAR", barEnt,(long) Handle.ToInt32() ) ;
            // A cancelled or empty selection writes nothing, and the redraw below then sets the
            // checkbox back from the stored state.
            if ( ! ent.isNullOrEmpty() ) 
            {
              // The parameters are read from the picked object and stored next to it, so the
              // preview can be drawn from the catalogue file alone.
              values = ath.barParmGet( ent );
              Main.cfgSet( new Object[] { "*FRONT*", "LAST_OBJ", "BAR" }, ent );
              if (  isDefaultTransomDiffer )
              {
                fpCat.lobjSet( new Object[] { "TRANSOM", "DIFFER", transomType, "BAR", "OBJ" }, ent );
                fpCat.lobjSet( new Object[] { "TRANSOM", "DIFFER", transomType, "BAR", "PARM" }, values );
              }
              else
              {
                fpCat.lobjSet( new Object[] { "TRANSOM", transomType, "BAR", "OBJ" }, ent );
                fpCat.lobjSet( new Object[] { "TRANSOM", transomType, "BAR", "PARM" }, values );
              }
            }
          } else
          {
              if ( isDefaultTransomDiffer )
              {
                fpCat.lobjSet( new Object[] { "TRANSOM", "DIFFER", transomType, "BAR", "OBJ" }, null );
                fpCat.lobjSet( new Object[] { "TRANSOM", "DIFFER", transomType, "BAR", "PARM" }, null );
              }
              else
              {
                fpCat.lobjSet( new Object[] { "TRANSOM", transomType, "BAR", "OBJ" }, null );
                fpCat.lobjSet( new Object[] { "TRANSOM", transomType, "BAR", "PARM" }, null );
              }
          }
          // Redrawing on both paths keeps the checkbox, label and preview in step with what the
          // file now holds.
          transomDefaults( );

        }
        else if ( key == "barEdit" )
        {
          DataItem values = null;
          Ename ent = new Ename();
          // Unlike "isBar", editing neither reads nor updates LAST_OBJ, and it redraws only when
          // something was picked.
          ent = SymbolDlg.ObjSelect( "BAR", barEnt, (long)Handle.ToInt32() ) ;
          if ( ! ent.isNullOrEmpty() ) 
          {
            values = ath.barParmGet( ent );
            if ( isDefaultTransomDiffer )
            {
              fpCat.lobjSet( new Object[] { "TRANSOM", "DIFFER", transomType, "BAR", "OBJ" }, ent );
              fpCat.lobjSet( new Object[] { "TRANSOM", "DIFFER", transomType, "BAR", "PARM" }, values );
            }
            else
            {
              fpCat.lobjSet( new Object[] { "TRANSOM", transomType, "BAR", "OBJ" }, ent );
              fpCat.lobjSet( new Object[] { "TRANSOM", transomType, "BAR", "PARM" }, values );
            }
            transomDefaults( );
          }  
        } 
        else if ( key == "isGlazing" ) 
        {
          DataItem values = null;
          if ( isGlazingTransomTabChk.Checked )
          {
            if ( glazingEnt.isNullOrEmpty() )
              Main.cfgGet( new Object[] { "*FRONT*", "LAST_OBJ", "GLAZING" }, ref glazingEnt );
            Ename ent = new Ename();
            // Glazing is chosen from the same "BAR" selector category, and its parameters are read
            // with barParmGet just as for the bar.
            ent = SymbolDlg.ObjSelect( "BAR", glazingEnt,(long) Handle.ToInt32() ) ;
            if ( ! ent.isNullOrEmpty() ) 
            {
              values = ath.barParmGet( ent );
              // Remembered separately from the bar, so the next transom type without glazing
              // starts from this choice.
              Main.cfgSet( new Object[] { "*FRONT*", "LAST_OBJ", "GLAZING" }, ent );
              if (isDefaultTransomDiffer )
              {
                fpCat.lobjSet( new Object[] { "TRANSOM", "DIFFER", transomType, "GLAZING", "OBJ" }, ent );
                fpCat.lobjSet( new Object[] { "TRANSOM", "DIFFER", transomType, "GLAZING", "PARM" }, values );
              }
              else
              {
                fpCat.lobjSet( new Object[] { "TRANSOM", transomType, "GLAZING", "OBJ" }, ent );
                fpCat.lobjSet( new Object[] { "TRANSOM", transomType, "GLAZING", "PARM" }, values );
              }
            }
          } else
          {
            if ( isDefaultTransomDiffer )
            {
              fpCat.lobjSet( new Object[] { "TRANSOM", "DIFFER", transomType, "GLAZING", "OBJ" }, null );
              fpCat.lobjSet( new Object[] { "TRANSOM", "DIFFER", transomType, "GLAZING", "PARM" }, null );
            }
            else
            {
              fpCat.lobjSet( new Object[] { "TRANSOM", transomType, "GLAZING", "OBJ" }, null );
              fpCat.lobjSet( new Object[] { "TRANSOM", transomType, "GLAZING", "PARM" }, null );
            }
          }
          transomDefaults( );
        }
        else if ( key == "glazingEdit" )
        {
          DataItem values = null;
          Ename ent = new Ename();
          // Same as "barEdit", but for glazing: it is seeded with the current glazing, writes only
          // on a non-empty pick, and leaves LAST_OBJ unchanged.
          ent = SymbolDlg.ObjSelect( "BAR", glazingEnt, (long)Handle.ToInt32() ) ;
          if ( ! ent.isNullOrEmpty() ) 
          {
            values = ath.barParmGet( ent );
            if ( isDefaultTransomDiffer )
            {
              fpCat.lobjSet( new Object[] { "TRANSOM", "DIFFER", transomType, "GLAZING", "OBJ" }, ent );
              fpCat.lobjSet( new Object[] { "TRANSOM", "DIFFER", transomType, "GLAZING", "PARM" }, values );
            }
            else
            {
              fpCat.lobjSet( new Object[] { "TRANSOM", transomType, "GLAZING", "OBJ" }, ent );
              fpCat.lobjSet( new Object[] { "TRANSOM", transomType, "GLAZING", "PARM" }, values );
            }
            transomDefaults( );
          }  
        } 
        // Reached on every key, so both pointers are closed even when no branch matched.
        DtaFilePointer.close( ref fpMeasure );
        DtaFilePointer.close( ref fpCat );
    }

      /*==================================================
** Panel callback for default display in transom page.
 **================================================== */
    void transomDefaults()
    {
        // The flag is raised before any control is touched, which suppresses transomAction until
        // the flag is lowered at the very end.
        m_defaults_is_running = true;
        Ename build = new Ename();
        DtaFilePointer fpCat = new DtaFilePointer() ;
        if ( Main.editObj( ref build, "FRONT" ))  
          fpCat = DtaFilePointer.open( DtaType.FILE, DtaFilePointer.kReadWrite, build, null );

        Ename ent3 = new Ename();
          Main.cfgGet( new object[] { "*FRONT*", "BUILD" }, ref ent3 );
        DtaFilePointer fpMeasure = new DtaFilePointer() ;
        if ( !ent3.isNullOrEmpty() )
          fpMeasure = DtaFilePointer.open( DtaType.FILE, DtaFilePointer.kReadWrite, ent3, null );

        DataItem types = transomTypes( fpCat );
        bool isDefaultType = false, 
          isDefaultTransomDiffer = false;
        Object type = "";
        if ( ! Main.cfgGet( new Object[] { "*FRONT*", "TRANSOM", "TYPE" }, ref type ) )
        {
          type = 0;
          isDefaultTransomDiffer = Main.cfgGet( new Object[] { "*FRONT*", "TRANSOM", "TYPE" }, ref type );
        }
        Object[] keyList = new Object[]{};
        if ( types != null ) types.getKeyList( ref keyList );
        if ( keyList.Length > 0 && Array.IndexOf( keyList, type ) == -1 ) { type = keyList[0]; isDefaultTransomDiffer = type is int; }
        // Writing the resolved type back means transomAction, which resolves the type the same
        // way, sees a key that exists in the list.
        Main.cfgSet( new Object[] { "*FRONT*", "TRANSOM", "TYPE" }, type );

          transomTypeLb.Items.Clear();
          Object[] values = new Object[]{};
          if ( types != null ) types.getKeyList( ref values );
          // One row per type key, in key order, which is the order transomAction relies on to map
          // SelectedIndex back to a key.
          foreach( Object key in values ) 
          {
            string str = "";
            types.get( key, ref str );
            bool isBar = false; Ename barEnt = new Ename();
            // An integer key is a DIFFER entry, so its bar and glazing are looked up under
            // TRANSOM/DIFFER/key.
            if ( key.GetType() == typeof( System.Int32 ) )
              isBar = fpCat.get( new Object[] { "TRANSOM", "DIFFER", key, "BAR", "OBJ" }, ref barEnt );
            else
              isBar = fpCat.get( new Object[] { "TRANSOM", key, "BAR", "OBJ" }, ref barEnt );
            bool isGlazing = false; Ename glazingEnt = new Ename();
            if ( key.GetType() == typeof( System.Int32 ) )
              isGlazing = fpCat.get( new Object[] { "TRANSOM", "DIFFER", key, "GLAZING", "OBJ" }, ref glazingEnt );
            else
              isGlazing = fpCat.get( new Object[] { "TRANSOM", key, "GLAZING", "OBJ" }, ref glazingEnt );
            // Each row starts with two marker columns, bar then glazing, followed by a tab and the
            // label. For example, a type with a bar but no glazing shows "* \t" before its label.
            str = ( isBar ? "*" : " " ) + ( isGlazing ? "*" : " " ) + "\t" + str;
            transomTypeLb.Items.Add( str );
          }
          // The selection is set only when the type is non-empty and present among the keys;
          // otherwise the list stays unselected after Clear.
          if ( type.ToString().Length>0 && CplArray.Contains( values, type ))
            transomTypeLb.SelectedIndex = CplArray.IndexOf( values, type );

        Ename barEnt2 = new Ename(), glazingEnt2 = new Ename();
        DataItem barParm = new DataItem(), glazingParm = new DataItem();
        double width = 0, depth = 0;
        // Width and depth for the current type come from the same path layout as the bar and
        // glazing, and are used only for the two labels.
        if ( isDefaultTransomDiffer )
        {
          fpCat.get( new Object[] { "TRANSOM", "DIFFER", type, "BAR", "OBJ" }, ref barEnt2 );
          barParm = fpCat.get( new Object[] { "TRANSOM", "DIFFER", type, "BAR", "PARM" });
          fpCat.lobjGet( new Object[] { "TRANSOM", "DIFFER", type, "WIDTH" }, ref width );
          fpCat.lobjGet( new Object[] { "TRANSOM", "DIFFER", type, "DEPTH" }, ref depth );
          fpCat.get( new Object[] { "TRANSOM", "DIFFER", type, "GLAZING", "OBJ" }, ref glazingEnt2 );
          glazingParm = fpCat.get( new Object[] { "TRANSOM", "DIFFER", type, "GLAZING", "PARM" } );
        }
        else
        {
          fpCat.get( new Object[] { "TRANSOM", type, "BAR", "OBJ" }, ref barEnt2 );
          barParm = fpCat.get( new Object[] { "TRANSOM", type, "BAR", "PARM" } );
          fpCat.lobjGet( new Object[] { "TRANSOM", type, "WIDTH" }, ref width );
          fpCat.lobjGet( new Object[] { "TRANSOM", type, "DEPTH" }, ref depth );
          fpCat.get( new Object[] { "TRANSOM", type, "GLAZING", "OBJ" }, ref glazingEnt2 );
          glazingParm = fpCat.get( new Object[] { "TRANSOM", type, "GLAZING", "PARM" } );
        }

        String str2 = "";
        // Both values are formatted with the dialog's current format from getFormat.
        Methods.LabelFormatVal( ref str2, width, "kFloat", 1, (Cpl_Net.lFormat) getFormat(), false );
        widthTransomTabLbl.Text = str2;
        str2 = "";
        Methods.LabelFormatVal( ref str2, depth, "kFloat", 1, (Cpl_Net.lFormat) getFormat(), false );
        depthTransomTabLbl.Text = str2;

        // The preview is shown when at least one of bar or glazing is set, while each checkbox and
        // label follows its own entry.
        if ( ! barEnt2.isNullOrEmpty() || ! glazingEnt2.isNullOrEmpty() )
        {
          if ( ! barEnt2.isNullOrEmpty() ) 
          {
            isBarTransomTabChk.Checked = true;
            barLabelTransomTabLbl.Text = Main.lobjLabel( barEnt2, "-1" );
          }
          else 
          {
            isBarTransomTabChk.Checked = false;
            barLabelTransomTabLbl.Text = "";
          }
          if ( ! glazingEnt2.isNullOrEmpty() ) 
          {
            isGlazingTransomTabChk.Checked = true;
            glazingLabelTransomTabLbl.Text = Main.lobjLabel( glazingEnt2, "-1" );
          }
          else
          {
            isGlazingTransomTabChk.Checked = false;
            glazingLabelTransomTabLbl.Text = "";
          }
          barImgTransomTabDp.Visible = true;
          imageBarFront( barImgTransomTabDp, barEnt2, barParm, glazingEnt2, glazingParm  );
        }
        else
        {
          // With neither part set, both checkboxes are cleared and the preview is hidden.
          isBarTransomTabChk.Checked = false;
          barLabelTransomTabLbl.Text = "";
          isGlazingTransomTabChk.Checked = false;
          glazingLabelTransomTabLbl.Text = "";
          barImgTransomTabDp.Visible = false;
        }
        int[] active = new int[]{ };
        // Active transom indices use 0 for the sill, 1 to nbr for intermediate transoms and nbr+1
        // for the head. An integer type activates only its own index.
        int nbr = 0; fpCat.lobjGet( new Object[] { "TRANSOM", "INT", "NBR" }, ref nbr );
        int bottom = nbr + 1;
        if ( isDefaultTransomDiffer ) {     active = new int[]{ (int)type };}

        else
          if ( "INT" == type as String ) {
            // For "INT", each intermediate index without its own DIFFER entry is active. With nbr
            // 3 and DIFFER holding 2, active becomes {1, 3}. "SILL" gives {0}, "HEAD" with nbr 3
            // gives {4}, and any other type leaves active empty.
            for ( int ii = 0; ii < nbr; ii++ )
            {
              Object[] values2 = new Object[]{};
              if( fpCat != null )fpCat.dir( new Object[] { "TRANSOM", "DIFFER" }, ref values2 );
              if ( ! CplArray.Contains( values2, ii + 1 ) )
                active = CplArray.Append( active, ii + 1 );  
            }
          }
          else
            if ( "SILL" == type as String ) {     active = new int[]{ 0 };}
          else
            if ( "HEAD" == type as String ) {     active = new int[]{ bottom };}

          // The descriptor hands imageFront the active indices under TRANSOM/ACT so that it can
          // draw the front in transom mode.
          DataItem transom = new DataItem();
          transom.set( "MODE", "TRANSOM" );
          transom.set( new Object[] { "TRANSOM", "REL" }, "AXIS" );
          transom.set( new Object[] { "TRANSOM", "ACT" }, active );
          transom.set( new Object[] { "TRANSOM", "TYPE" }, "INT" );
          transom.set( new Object[] { "TRANSOM", "MODE" }, "AXIS" );
          imageFront( fpCat, transom  );
          DtaFilePointer.close( ref fpMeasure );
          DtaFilePointer.close( ref fpCat );
          // Lowered only after both files are closed, so any events raised during drawing are
          // still ignored.
          m_defaults_is_running = false;

    }

    #endregion
    
    #region TabReceptor
    /// <summary>
    /// Handles a receptor-tab event named by key: "receptorType", "isBar" or "barEdit". The
    /// receptor type is a string key, and its bar is stored under RECEPTOR/type/BAR, with no DIFFER
    /// layout.
    /// </summary>
    void receptorAction( string key )
    {
        // Same guard as in transomAction, for events raised while the receptor controls are being
        // filled.
        if ( m_defaults_is_running ) return;
        Ename build = new Ename();
        DtaFilePointer fpCat = new DtaFilePointer();
        if ( Main.editObj( ref build, "FRONT" ) )
          fpCat = DtaFilePointer.open( DtaType.FILE, DtaFilePointer.kReadWrite, build, null );

        Ename ent3 = new Ename();
          Main.cfgGet( new object[] { "*FRONT*", "BUILD" }, ref ent3 );
        DtaFilePointer fpMeasure = new DtaFilePointer() ;
        if ( !ent3.isNullOrEmpty() )
          fpMeasure = DtaFilePointer.open( DtaType.FILE, DtaFilePointer.kReadWrite, ent3, null );
        string[] prefix = buildRenumberPrefix( fpMeasure );

        DataItem map = receptorMap( fpCat );

        DataItem types = FrontDlg.cpl_front_receptor_types();
        string type = "";
        // An empty configuration entry means no receptor type is chosen, and then no bar is read.
        Main.cfgGet( new object[] { "*FRONT*", "RECEPTOR" }, ref type );
        Ename receptorEnt = new Ename();
        if ( type.Length>0)
          fpCat.get( new Object[] { "RECEPTOR", type, "BAR", "OBJ" }, ref receptorEnt );

        Object[] keyList = new Object[]{};
        if ( types != null ) types.getKeyList( ref keyList );
        // Each receptor type with no entry in the map built from the catalogue file is set to null
        // in types. This runs before the key list is read again for the selection lookup below.
        foreach( String key2 in keyList )
        {
          if ( map.get( key2 ) == null ) types.set( key2, null );
        }


        if ( key == "receptorType" )
        {
          int ii = receptorTypeLb.SelectedIndex ;

          Object[] values = new Object[]{};
          if( types != null )types.getKeyList( ref values );
          Object newReceptorType = values[ ii ] ;          
          // Both sides are strings here, so the comparison is by value. A new type is stored in
          // configuration and the page is redrawn.
          if ( (string)newReceptorType != type )
          {
            Main.cfgSet( new Object[] { "*FRONT*", "RECEPTOR" }, newReceptorType );
            receptorDefaults( ); // Redraw page after a cfg page change
          }
         
        }
        else
          if ( key == "isBar" ) 
          {
            DataItem values = null;
            // Unlike the transom tab, the selector is seeded only with the current receptor bar,
            // and no last-used bar is kept.
            if ( isBarReceptorTabChk.Checked )
            {
              Ename ent = new Ename();
              ent = SymbolDlg.ObjSelect( "BAR", receptorEnt,(long) Handle.ToInt32() ) ;
              if ( ! ent.isNullOrEmpty() ) 
              {
                values = ath.barParmGet( ent );
                fpCat.lobjSet( new Object[] { "RECEPTOR", type, "BAR", "OBJ" }, ent );
                fpCat.lobjSet( new Object[] { "RECEPTOR", type, "BAR", "PARM" }, values );
              }
            } else
            {
              // Unchecking clears both the object and the parameters of the current receptor type.
              fpCat.lobjSet( new Object[] { "RECEPTOR", type, "BAR", "OBJ" }, null );
              fpCat.lobjSet( new Object[] { "RECEPTOR", type, "BAR", "PARM" }, null );
            }
            // Always redrawn, so a cancelled pick leaves the checkbox showing the stored state.
            receptorDefaults( );

          }
          else if ( key == "barEdit" )
          {
            DataItem values = null;
            Ename ent = new Ename();
            // Redraws only when a bar was picked, and then replaces both the object and its
            // parameters.
            ent = SymbolDlg.ObjSelect( "BAR", receptorEnt, (long)Handle.ToInt32() ) ;
            if ( ! ent.isNullOrEmpty() ) 
            {
              values = ath.barParmGet( ent );
              fpCat.lobjSet( new Object[] { "RECEPTOR", type, "BAR", "OBJ" }, ent );
              fpCat.lobjSet( new Object[] { "RECEPTOR", type, "BAR", "PARM" }, values );
              receptorDefaults( );
            }  
          }
          // Both pointers are closed after every key, including keys that match no branch.
          DtaFilePointer.close( ref fpMeasure );
          DtaFilePointer.close( ref fpCat );
    }

		#endregion
    

	}
}
