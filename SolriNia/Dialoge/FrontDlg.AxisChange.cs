//
// CSharp Dialog FrontDlg
//

using System;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Dialoge
{

public partial class FrontDlg : SolriNia.Basics.CplForm
{

//-----------------------------------
// Maximale Leistenanschlaggrößen (gap_max)
//

public static double cpl_front_chk_gap_max (DtaFilePointer obj, String side, double _new)
{

// A null pointer gives 0 rather than _new. For any CONS other than "FRAME" the value passes
// through unchanged; only frames are checked against the rough opening.
if (obj == null) return 0;

String     cons = "";
obj.lobjGet ("CONS", ref cons);
bool       equal = false;
Int32      field = 0;

// EQUAL counts only when lobjGet reports success and the stored flag is exactly 1. In that case
// every side takes the new gap, not only the edited one.
if ((obj.lobjGet (new Object[] {"GAP", "EQUAL" }, ref field)) && (field == 1))
  equal = true;

// Both rough sizes start at double.MaxValue, so a missing ROUGH entry makes the limit test at the
// end never fire.
double     rough_width   = double.MaxValue;
obj.lobjGet   (new Object[] { "ROUGH", "WIDTH"}, ref rough_width);

double     rough_height  = double.MaxValue;
obj.lobjGet   (new Object[] { "ROUGH", "HEIGHT"}, ref rough_height);

if (cons == "FRAME")
  {
    //Rahmen: Argument vorliegende Anschläge

    double     gap_head     = double.MaxValue;
    // The edited side, or every side when gaps are equal, uses the proposed value. The other sides
    // read their stored gap, and a missing one stays at double.MaxValue.
    if      (side == "HEAD") gap_head = _new;
    else if (equal) gap_head = _new;
    else    obj.lobjGet   (new Object[] { "GAP", "HEAD"}, ref gap_head);

    double     gap_sill     = double.MaxValue;
    if      (side == "SILL") gap_sill = _new;
    else if (equal) gap_sill = _new;
    else    obj.lobjGet   (new Object[] { "GAP", "SILL"}, ref gap_sill);
                           
    double     gap_right    = double.MaxValue;
    if      (side == "RIGHT") gap_right = _new;
    else if (equal) gap_right = _new;
    else    obj.lobjGet   (new Object[] { "GAP", "RIGHT"}, ref gap_right);

    double     gap_left     = double.MaxValue;
    if      (side == "LEFT") gap_left = _new;
    else if (equal) gap_left = _new;
    else    obj.lobjGet   (new Object[] { "GAP", "LEFT"}, ref gap_left);

    // The interior transom width starts at double.MaxValue, but it only counts through
    // danger_width, which multiplies it by the transom count.
    double     transomInt_width  = double.MaxValue;
    obj.lobjGet   (new Object[] { "TRANSOM", "INT", "WIDTH"}, ref transomInt_width);
    
    double     transomHead_width  = 0;
    obj.lobjGet   (new Object[] {"TRANSOM", "HEAD", "WIDTH"}, ref transomHead_width);

    double     transomHead_inset  = double.MaxValue;
    obj.lobjGet   (new Object[] {"TRANSOM", "HEAD", "INSET"}, ref transomHead_inset);

    double     transomSill_width  = 0;
    obj.lobjGet   (new Object[] {"TRANSOM", "SILL", "WIDTH"}, ref transomSill_width);
      
    double     transomSill_inset  = 0;
    obj.lobjGet   (new Object[] {"TRANSOM", "SILL", "INSET"}, ref transomSill_inset);
                     
    // Minimum height reserved for the head and sill transoms. Example: head width 50, head inset
    // 20, sill width 50, sill inset 0 gives 120.
    double     danger_height      = transomHead_width + transomHead_inset + transomSill_width + transomSill_inset;

    Int32      transom_nbr  = 0;
    obj.lobjGet   (new Object[] { "TRANSOM", "INT", "NBR"}, ref transom_nbr);

    // Math.Max keeps this at least 3 when there are no interior transoms. Example: width 60 and
    // count 2 give 3 * 120 = 360.
    double     danger_width      = 3 * Math.Max (1, transomInt_width*transom_nbr);

    //Rahmen: Berechnung des nötigen Platzes zur Anordnung der vorliegenden Anschläge
    double     frame_height = gap_sill + gap_head;
  	double     frame_width  = gap_left + gap_right;

    // Continuing the example with head and sill gaps of 10 each: 120 + 360 + 20 = 500. A rough
    // height below 500 is then rejected.
    double     frame_height_min  = danger_height + danger_width + frame_height; 
                     
    double     mullionInt_width  = double.MaxValue;
    obj.lobjGet   (new Object[] { "MULLION", "INT", "WIDTH"}, ref mullionInt_width);
    
    double     mullionOut_width  = 0;
    obj.lobjGet   (new Object[] { "MULLION", "OUT", "WIDTH"}, ref mullionOut_width);

    // danger_height and danger_width are reused here for the mullion direction: twice the outer
    // mullion width, plus three times the total interior mullion width.
    danger_height = 2 * mullionOut_width;
    
    Int32      mullion_nbr  = 0;
    obj.lobjGet   (new Object[] { "MULLION", "INT", "NBR"}, ref mullion_nbr);

    danger_width      = 3 * Math.Max (1, mullionInt_width*mullion_nbr);

    frame_height = gap_sill + gap_head;
  	frame_width  = gap_left + gap_right;

  	// Minimum width, built the same way as the height from the mullion values and the left and
  	// right gaps.
  	double     frame_width_min  = danger_height + danger_width + frame_width; 
              
    // Failing either dimension warns the user and returns double.MaxValue instead of the proposed
    // gap, so the caller can tell the value was refused.
    if (rough_height < frame_height_min || rough_width < frame_width_min)
      {
        String     text;
        text    = Main.getMsg ("ATH_FRONT_089", "Wert nicht zulässig");
        MessageBox.Show (text, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        _new = double.MaxValue;
      }

  }
  return _new;
}


//----------------------------------
// Leistenanschlaggrößen (FA_lock_size)
//

public static double cpl_front_lock_size (DtaFilePointer obj)
{

// The result is twice the larger of the interior mullion width and the outer mullion height.
// Missing entries count as 0, and a null pointer returns 0.
if (obj == null) return 0;

double		wlock  = 0;

obj.lobjGet (new Object[] {"MULLION", "INT", "WIDTH"}, ref wlock);
double		hlock  = 0;
obj.lobjGet (new Object[] {"MULLION", "OUT", "HEIGHT"}, ref hlock);

double    size  = Math.Max (wlock, hlock);
return size * 2;
}


//--------------------------------
// Berechnung Achswerte nach Änderung
//

public static void cpl_front_axis_chg
                                    (DtaFilePointer obj,
                                     String         typ,
                                     String         mode,
                                     Int32          act,
                                     double         old,
                                     double         _new)
{
if (obj == null) return;

DataItem   bld;
double     _newTmp;
// valDif is positive when the axis value shrinks. Example: old 500 and new 460 give 40.
double	   valDif   = old - _new;

DataKey    key    = new DataKey ();
// int_itm holds the per-axis entries under typ/INT/DIST, keyed by axis number. An empty item
// stands in when nothing is stored yet.
key.set (new Object[] { typ, "INT", "DIST"});
DataItem   int_itm = obj.get (key);
if (int_itm == null) int_itm = new DataItem ();

Int32 intNbr = 0;
obj.lobjGet ( new Object[] { typ, "INT", "NBR"}, ref intNbr);

if (typ == "MULLION")
  {
    // The PREV and NEXT arrays of bld name the neighbouring axes that may absorb the change.
    bld  = cpl_front_axis_modifiable (obj, typ, act);

    Int32[]  pre_acs = new Int32[0];
    bld.get ("PREV", ref pre_acs);  
        
    // pre_act is the highest PREV axis, the nearest one before. It stays -1 when the array is
    // empty.
    Int32      pre_act = -1;
    if      (pre_acs.Length == 1) pre_act = pre_acs[0];     
    else if (pre_acs.Length == 2) pre_act = Math.Max (pre_acs[0], pre_acs[1]);     
    else if (pre_acs.Length > 2)
      {
        pre_act = pre_acs[0]; 
        for (Int32 i = 1; i < pre_acs.Length; i++)
          pre_act = Math.Max (pre_act, pre_acs [i]);  
      }                

    Int32[]    nxt_acs = new Int32[0];
    bld.get ("NEXT", ref nxt_acs);

    // nxt_act is the lowest NEXT axis, the nearest one after. It stays -1 when the array is empty.
    Int32      nxt_act = -1;
    if      (nxt_acs.Length == 1) nxt_act = nxt_acs[0];    
    else if (nxt_acs.Length == 2) nxt_act = Math.Min (nxt_acs[0], nxt_acs[1]);
    else if (nxt_acs.Length > 0)
      {
        nxt_act = nxt_acs[0];
        for (Int32 i = 1; i < nxt_acs.Length; i++)
          nxt_act = Math.Min (nxt_act, nxt_acs [i]);  
      }             
           
    // With both neighbours, the changed axis loses valDif and each neighbour gains half of it, so
    // the sum of distances is unchanged. Example: valDif 40 turns 500/300/300 into 460/320/320.
    // With one neighbour, that neighbour takes the whole amount.
    if (mode == "DIST" || mode == "DLO")
      {                        
         if      (pre_act != -1 && nxt_act != -1)
           {
             _newTmp = 0;
             // Only entries that already exist in int_itm are changed. A missing entry is skipped,
             // not created.
             if (int_itm.get (act, ref _newTmp))
               {
                 _newTmp -= valDif;
                 int_itm.set (act, _newTmp);
               }
             _newTmp = 0;
             if (int_itm.get (pre_act, ref _newTmp))
               {
                 _newTmp += valDif * 0.5;
                 int_itm.set (pre_act, _newTmp);
               }
             _newTmp = 0;
             if (int_itm.get (nxt_act, ref _newTmp))
               {
                 _newTmp += valDif * 0.5;
                 int_itm.set (nxt_act, _newTmp);
               }
           }
         else if (pre_act != -1 )
           {
             _newTmp = 0;
             if (int_itm.get (act, ref _newTmp))
               {
                 _newTmp -= valDif;
                 int_itm.set (act, _newTmp);
               }
             _newTmp = 0;
             if (int_itm.get (pre_act, ref _newTmp))
               {
                 _newTmp += valDif;
                 int_itm.set (pre_act, _newTmp);
               }
           }
         else if (nxt_act != -1 )
           {
             _newTmp = 0;
             if (int_itm.get (act, ref _newTmp))
               {
                 _newTmp -= valDif;
                  int_itm.set (act, _newTmp);
               }
             _newTmp = 0;
             if (int_itm.get (nxt_act, ref _newTmp))
               {
                 _newTmp += valDif;
                 int_itm.set (nxt_act, _newTmp);
               }
           }
      }
    // For MULLION the item is written back in every mode, even when nothing was changed.
    obj.lobjSet (new Object[] { typ, "INT", "DIST"}, int_itm);
  }  

else if (typ == "TRANSOM")
  {

    /*
		 * Bei Sprossen-Tausch muß zunächst die gesamte int_itm auf DIST/DLO umgestellt und dann die 
		 * entsprechende Achse geändert werden. Dadurch sind alle DIST von axen die statt DLO angezeigt
		 * werden sollen und zwischen den geänderten DLO nicht mehr vohanden.
		 */
    DataItem OrgItm = cpl_front_dist_to_mode (obj, "TRANSOM", "DIST");
    _newTmp = 0;
    // The entry at index intNbr is taken from the DIST-mode conversion and inserted so the
    // neighbour updates can use it. It is removed again before saving.
    if (OrgItm.get (intNbr, ref _newTmp)) int_itm.set (intNbr, _newTmp);

    bld  = cpl_front_axis_modifiable (obj, typ, act);

    Int32[]  pre_acs = new Int32[0];
    bld.get ("PREV", ref pre_acs);  
                        
    Int32      pre_act = -1;
    if      (pre_acs.Length == 1) pre_act = pre_acs[0];     
    else if (pre_acs.Length == 2) pre_act = Math.Max (pre_acs[0], pre_acs[1]);     
    else if (pre_acs.Length > 0)
      {
        pre_act = pre_acs[0];
        for (Int32 i = 1; i < pre_acs.Length; i++)
          pre_act = Math.Max (pre_act, pre_acs [i]);      
      }        

    Int32[]    nxt_acs = new Int32[0];
    bld.get ("NEXT", ref nxt_acs);

    Int32      nxt_act = -1;
    if (nxt_acs.Length == 1) nxt_act = nxt_acs[0];     
    if      (nxt_acs.Length == 2) nxt_act = Math.Min (nxt_acs[0], nxt_acs[1]);     
    else if (nxt_acs.Length > 0)
      {
        nxt_act = nxt_acs[0];      
        for (Int32 i = 1; i < nxt_acs.Length; i++)
          nxt_act = Math.Min (nxt_act, nxt_acs [i]); 
      }     
                       
    // Same redistribution as for mullions: split evenly between two neighbours, or given whole to
    // the only one. Here the next axis is tried before the previous one when only one exists.
    if (mode == "DIST" || mode == "DLO")
      {
         if (pre_act != -1 && nxt_act != -1)
           {
             _newTmp = 0;
             if (int_itm.get (act, ref _newTmp))
               {
                  _newTmp -= valDif;
                  int_itm.set (act, _newTmp);
               }
             _newTmp = 0;
             if (int_itm.get (nxt_act, ref _newTmp))
               {
                 _newTmp += valDif * 0.5;
                 int_itm.set (nxt_act, _newTmp);
               }
             _newTmp = 0;
             if (int_itm.get (pre_act, ref _newTmp))
               {
                 _newTmp += valDif * 0.5;
                 int_itm.set (pre_act, _newTmp);
               }
           }
         else if (nxt_act != -1 )
           {
             _newTmp = 0;
             if (int_itm.get (act, ref _newTmp))
               {
                 _newTmp -= valDif;
                 int_itm.set (act, _newTmp);
               }
             _newTmp = 0;
             if (int_itm.get (nxt_act, ref _newTmp))
               {
                  _newTmp += valDif;
                 int_itm.set (nxt_act, _newTmp);
               }
           }  
         else if (pre_act != -1 )
           {
             _newTmp = 0;
             if (int_itm.get (act, ref _newTmp))
               {
                 _newTmp -= valDif;
                 int_itm.set (act, _newTmp);
               }
             _newTmp = 0;
             if (int_itm.get (pre_act, ref _newTmp))
               {
                 _newTmp += valDif;
                 int_itm.set (pre_act, _newTmp);
               }
           }   
        // The temporary intNbr entry is cleared. For TRANSOM the data is stored only when mode is
        // DIST or DLO.
        int_itm.set (intNbr, null);
        obj.lobjSet (new Object[] {typ, "INT", "DIST"}, int_itm);
      }
  }  
}

//--------------------------------
// Berechnung Achswerte nach Änderung von DIst oder DLO
//

public static Boolean cpl_front_DistDlo_chg
                                    (DtaFilePointer obj,
                                     String         typ,
                                     Int32          act_axis,
                                     double         old,
                                     double         _new)
{

  // Falls auf PRE/NEXT gesnapt wurde, müssen bei den status-werten die errorMins 
  // zunächst ermittelt werden und die Anschläge, die diese verletzen worden sind, abgeändert werden
  DataItem  bld = cpl_front_DistDlo_modifiable (obj, typ, act_axis);
  // Works on absolute axis positions (AXIS mode), so moving an axis shifts a whole block of them.
  DataItem  int_itm = cpl_front_dist_to_mode (obj, typ, "AXIS");

  Int32[]  pre_acs = new Int32[0];
  bld.get ("PREV", ref pre_acs);  
                            
  Int32    pre_act = -1;
  if      (pre_acs.Length == 1) pre_act = pre_acs[0];     
  else if (pre_acs.Length == 2) pre_act = Math.Max (pre_acs[0], pre_acs[1]);     
  else if (pre_acs.Length > 2)
    {
      pre_act = pre_acs[0];  
      for (Int32 i = 1; i < pre_acs.Length; i++)
        pre_act = Math.Max (pre_act, pre_acs [i]); 
    }          
    
  Int32[]    nxt_acs = new Int32[0];
  bld.get ("NEXT", ref nxt_acs);

  Int32      nxt_act = -1;
  if      (nxt_acs.Length == 1) nxt_act = nxt_acs[0];     
  else if (nxt_acs.Length == 2) nxt_act = Math.Min (nxt_acs[0], nxt_acs[1]);
  else if (nxt_acs.Length > 0)
    {
      nxt_act = nxt_acs[0];
      for (Int32 i = 1; i < nxt_acs.Length; i++)
        nxt_act = Math.Min (nxt_act, nxt_acs [i]);  
    }       
          

  // A decrease (diff > 0) needs a previous axis and an increase needs a next one. The block below
  // runs only when both neighbours exist.
  Boolean    do_act = false;
  double     diff = old - _new;

  if (diff > 0)
    {
      if (pre_act != -1) do_act = true;
    }
  else
    {
      if (nxt_act != -1) do_act = true;
    }

  if (do_act && pre_act != -1 && nxt_act != -1)
    {             

      double     msg_dif;

      // Every axis from pre_act+1 through nxt_act moves by _new - old. Example: pre 2, next 5, old
      // 300, new 280 shifts axes 3, 4 and 5 down by 20.
      for (Int32 i = pre_act+1; i <= nxt_act; i++)
        {
          msg_dif = 0;
          if (int_itm.get (i, ref msg_dif))
            {
              msg_dif -= diff;
              int_itm.set (i, msg_dif);
            }
        }
          
      // The positions are converted back into the stored distance form and written to
      // typ/INT/DIST. The true result tells the caller the data changed.
      DataItem   FrmItm = cpl_front_dist_from_mode (obj, typ, "AXIS", int_itm);
      DataKey    key    = new DataKey ();
      key.set (new Object[] { typ, "INT", "DIST"});
      obj.set (key, FrmItm);
      return true;
    } 
  else return false;       
}


//---------------------------------
// Prüft, ob ein MULLION oder TRANSOM entfernt werden kann
// wird diese Achse von einer Bar genutzt so wird false geliefert
//

public static Boolean cpl_front_chk_axis_removable
                                     (DtaFilePointer obj,
                                      String         typ,
                                      Int32          act_axis)
{
  // Locked axes come from both the DIST and DLO lock lists. With a null obj both lists stay empty
  // and every axis counts as removable.
  Int32 [] lock_dist    = new Int32[0];

	if (obj != null)
    obj.lobjGet (new Object[] {typ, "LOCK", "DIST"}, ref lock_dist); 
 
  Int32 [] lock1 = new Int32[0];
  if (obj != null)
    obj.lobjGet (new Object[] {typ, "LOCK", "DLO"}, ref lock1);
   	
  Int32[]	locks = new Int32[0];
  locks = CplArray.Append(locks, lock_dist);
  locks = CplArray.Append(locks, lock1);

  // An axis is refused when it, or the axis just below it, is locked. Example: locks {3} make axis
  // 4 not removable.
  if (!CplArray.Contains(locks, act_axis) && !CplArray.Contains(locks, act_axis - 1))
    return true;

  return false;
}

/// <summary>
/// Searches FIELD/&lt;n&gt;/&lt;m&gt;/INFILL for an infill whose NAME equals name_infill and
/// returns its OBJ entity. It returns null when no match has an OBJ.
/// </summary>
private static Ename find_frontplus_infill (DtaFilePointer ob_fp_xr,
 			                                      String         name_infill)

{
  DataItem	itm_fld = null;

	Object[]	keyList = new Object[0];
	if (ob_fp_xr != null)
		itm_fld= ob_fp_xr.get ("FIELD");
	if (itm_fld != null)
		itm_fld.getKeyList (ref keyList);

	// foreach casts each key to Int32, so the field and subfield keys are expected to be integers.
	foreach (Int32 intKey in keyList)
 		{
			itm_fld = null;
			if (ob_fp_xr != null)
				itm_fld = ob_fp_xr.get (new Object[] {"FIELD", intKey});
		
			Object[] keyListSub = new Object[0];
			if (itm_fld != null)
				itm_fld.getKeyList (ref keyListSub);

			foreach (Int32 intKeySub in keyListSub)
				{
					itm_fld = null;
					if (ob_fp_xr != null)
						itm_fld = ob_fp_xr.get (new Object[] {"FIELD", intKey, intKeySub, "INFILL"});

					if (itm_fld != null)
						{
							String	sName = "";
							itm_fld.get ("NAME", ref sName);

							if (name_infill == sName)
								{
									Ename		obj_iln = new Ename ();
									// A matching name without a readable OBJ does not stop the
									// search; later subfields are still checked.
									if (itm_fld.get ("OBJ", ref obj_iln))
										return obj_iln;
								}
						}
    	  }
		}

	return null;
}


//----------------------------------
// Finalisierung einer FRONT_BUILD
//

public static DataItem cpl_build_front_upd
                                     (Ename obj,
                                      Ename edit_obj)
{

  // An entity counts as usable only when it is non-null and both e0 and e1 are nonzero. The open
  // and open_1 flags decide which files are opened and closed below.
  bool       open    = (obj != null && obj.e0 != 0 && obj.e1 != 0);
  bool       open_1  = (edit_obj != null && edit_obj.e0 != 0 && edit_obj.e1 != 0);

  DataItem    info     = new DataItem();
  DtaFilePointer obFile1 = new DtaFilePointer();
  if (open)
  {
     obFile1 = DtaFilePointer.open (DtaType.DRF, DtaFilePointer.kReadWrite, obj, null);
     // info starts from the existing DRF record, so earlier TXT settings there are kept. Without
     // an open DRF file it starts empty.
     info = obFile1.get(null);

     if (info == null) info = new DataItem ();
  }
  
  DtaFilePointer  obFile2 = new DtaFilePointer();
  if (open)
		obFile2 = DtaFilePointer.open (DtaType.BUILD, DtaFilePointer.kReadWrite, obj, null);

  DtaFilePointer  obFile3 = new DtaFilePointer();
  if (open_1)
	obFile3 = DtaFilePointer.open (DtaType.BUILD, DtaFilePointer.kReadWrite, edit_obj, null);
                     
  
  String name = "";
  String label = "";
  String order = "";

  // Name, label and order come from the edited build's root entry when there is one. Otherwise
  // they come from the FRONT entry of the build named under MAIN.
  if (edit_obj != null && edit_obj.e0 != 0 && edit_obj.e1 != 0)
    {
      obFile3.lobjGet (new Object[] { "", "NAME"}, ref name);
      obFile3.lobjGet (new Object[] { "", "LABEL"}, ref label);
      obFile3.lobjGet (new Object[] { "", "ORDER"}, ref order);
    }
  else
    {
      Ename      pobj  = new Ename ();
      if (obFile2.get ("MAIN", ref pobj))
        {
          DtaFilePointer pfile  = DtaFilePointer.open (DtaType.BUILD, DtaFilePointer.kReadWrite, pobj, null);
          pfile.lobjGet (new Object[] {"FRONT", "", "NAME"}, ref name);
          pfile.lobjGet (new Object[] {"FRONT", "", "LABEL"}, ref label);
          pfile.lobjGet (new Object[] {"FRONT", "", "ORDER"}, ref order);
          DtaFilePointer.close (ref pfile);
        }
    }

  Object[]		buildList = new Object[0];
  if (open)
    obFile2.dir ("BUILD", ref buildList);

  Ename 	     build = new Ename();
  String     cpos = "";
  Int32      nbr = 0;

	// No builds gives count 1 and no build reference.
	if (buildList.Length == 0)
		{
			build = null;
			nbr = 1;
		}
  else if (buildList.Length > 1)
		{
      // Several builds: the reference is the project object of the first one, and NBR is summed.
      // Example: counts 2, 1 and 4 give 7. CPOS stays empty in this case.
      build = buildList.Length > 0 ? Main.buildObjProject ((Ename)buildList[0]) : null;	

			nbr = 0;
			foreach (Ename buildSub in buildList)
  			{
          Int32      nbr_tmp = 0;
  				obFile2.lobjGet (new Object[] { "BUILD", buildSub, "NBR"}, ref nbr_tmp);
  				nbr += nbr_tmp;
  			}
		}
  else
		{
			// Exactly one build: its own NBR and CPOS are used directly.
			build = buildList.Length > 0 ? (Ename)buildList[0] : null;
      obFile2.lobjGet (new Object[] { "BUILD", build, "NBR"}, ref nbr);
      obFile2.lobjGet (new Object[] { "BUILD", build, "CPOS"}, ref cpos);
		}

  info.set ("TYPE" , "FRONT");
  info.set ("NAME" , name);
  info.set ("LABEL", label);
  info.set ("ORDER", order);
  info.set ("NBR"  , nbr);
  // An empty CPOS and an empty build entity are stored as null rather than as empty values.
  info.set ("CPOS"  , (cpos.Length > 0 ? cpos : null));
  info.set ("BUILD", (Ename.isNullOrEmpty (build) ? null : build));

  Int32 compose=0;
  // Text settings already stored in info are kept. Only missing ones are filled from the FRONT
  // defaults.
  if (!info.get ("TXTGEN", ref compose))
    compose = Main.objTxtBit (info);

  Int32[] lines    = new Int32[0]; 
  if (!info.get ("TXTLINE", ref lines))
    lines = Main.objTxtLine ("FRONT");

  Int32[] sequences    = new Int32[0]; 
  if (!info.get ("TXTSEQU", ref sequences))
    sequences = Main.objTxtSequ ("FRONT");

  Int32[] temp_txt = Main.objTxtSequ ("FRONT");
  Int32   sum      = 0;
  Int32   temp_sum  = 0;

  foreach (Int32 intTmp in sequences) sum += intTmp;
  foreach (Int32 intTmp in temp_txt) temp_sum += intTmp;

  // Stored sequences are replaced by the current defaults when their sums differ. Example: a
  // stored {1,2,3} (sum 6) against a default summing to 7 is replaced.
  if (sum != temp_sum)
	 sequences = Main.objTxtSequ ("FRONT");

  info.set ("TXTGEN"  , compose);
  info.set ("TXTLINE" , lines);
  info.set ("TXTSEQU" , sequences);

  String[]    gen   = new String[0];
  // gen receives the generated text lines built from the completed info.
  Main.objTxtGen (ref gen, info);

  // Nothing is written unless obj was usable. The returned info is the same either way.
  if (open)
    {
      obFile1.set(null, info);

      // The generated text goes to the TEXT file of obj, and each entity listed under BOT there is
      // updated afterwards.
      DtaFilePointer  te      = DtaFilePointer.open (DtaType.TEXT, DtaFilePointer.kReadWrite, obj, null);

      te.set ("TXT", gen);

      Ename[]         elements = new Ename[0]; 
                      te.get ("BOT", ref elements);
      foreach (Ename ele in elements) Main.objUpd (ele);

      DtaFilePointer.close(ref te);
      DtaFilePointer.close(ref obFile1);
      DtaFilePointer.close(ref obFile2);
    }
  if (open_1) DtaFilePointer.close(ref obFile3);

  return info;
}

/// <summary>
/// //Zu änderndes Attribut zurücksetzen: Schicht, Art, Zeichnungsfarbe und Linientyp
/// </summary>
/// <param name="objFpXr"></param>
public static void attachReset(DtaFilePointer objFpXr)
{
	// Clears every attachment reference: BAR and GLAZING OBJ/PARM for each profile of MULLION,
	// TRANSOM and RECEPTOR, the DIFFER entries, the infill OBJ of every field, and finally ATTACH.
	string[] StrObjOrDesg = new string[] {"MULLION", "TRANSOM", "RECEPTOR"};

	foreach (string StrObjOrDesgSub in StrObjOrDesg)
	{
		object[] intProfile = new object[0];
		if (objFpXr != null)
			objFpXr.dir(StrObjOrDesgSub, ref intProfile);
		// Profile keys are read as strings here, while DIFFER and FIELD keys are read as integers
		// below.
		foreach (string intProfileSub in intProfile)
		{
			string[] arrLayVis = new string[] {"BAR", "GLAZING"};
			foreach (string strLayVisSub in arrLayVis)
			{
				objFpXr.lobjSet(new Object[] {StrObjOrDesgSub, intProfileSub, strLayVisSub, "OBJ" }, null);
				objFpXr.lobjSet(new Object[] {StrObjOrDesgSub, intProfileSub, strLayVisSub, "PARM" }, null);
			}
		}

		object[] intDiffer = new object[0];
		if (objFpXr != null)
			objFpXr.dir(new Object[] {StrObjOrDesgSub, "DIFFER"}, ref intDiffer);
		foreach (int intDifferSub in intDiffer)
		{
			string[] arrLayVis = new string[] {"BAR", "GLAZING"};
			foreach (string strLayVisSub in arrLayVis)
			{
				// For DIFFER entries, OBJ is cleared directly under the entry, while PARM is
				// cleared per BAR/GLAZING layer.
				objFpXr.lobjSet(new Object[] {StrObjOrDesgSub, "DIFFER", intDifferSub, "OBJ" }, null);
				objFpXr.lobjSet(new Object[] {StrObjOrDesgSub, "DIFFER", intDifferSub, strLayVisSub, "PARM" }, null);
			}
		}
	}

	object[] object_fld = new object[0];
	if (objFpXr != null)
		objFpXr.dir("FIELD", ref object_fld);
	foreach (int object_fldSub in object_fld)
	{
		object[] object_Infill = new object[0];
		if (objFpXr != null)
			objFpXr.dir(new Object[] { "FIELD", object_fldSub }, ref object_Infill);
		foreach (int object_InfillSub in object_Infill)
			objFpXr.lobjSet(new Object[] {"FIELD", object_fldSub, object_InfillSub, "INFILL", "OBJ"}, null);
	}

	// Unlike the dir calls, the lobjSet calls are not guarded against a null objFpXr.
	objFpXr.lobjSet("ATTACH", null);
}

/// <summary>
/// //Prüf ob Attach eingestellt wurde, um die Objekt-Reihenfolge abzurufen
/// </summary>
/// <param name="objFpXr"></param>
/// <returns></returns>
private Boolean hasAttach(DtaFilePointer objFpXr)
{
	// Walks the same MULLION, TRANSOM, RECEPTOR and FIELD paths as attachReset. It returns true at
	// the first non-null OBJ, or when ATTACH is set.
	string[] StrObjOrDesg = new string[] { "MULLION", "TRANSOM", "RECEPTOR" };

	foreach (string StrObjOrDesgSub in StrObjOrDesg)
	{
		object[] intProfile = new object[0];
		if (objFpXr != null)
			objFpXr.dir(StrObjOrDesgSub, ref intProfile);
		foreach (string intProfileSub in intProfile)
		{
			string[] arrLayVis = new string[] { "BAR", "GLAZING" };
			foreach (string strLayVisSub in arrLayVis)
			{
				if (objFpXr.get(new Object[] { StrObjOrDesgSub, intProfileSub, strLayVisSub, "OBJ" }) != null)
					return true;
			}
		}

		object[] intDiffer = new object[0];
		if (objFpXr != null)
			objFpXr.dir(new Object[] { StrObjOrDesgSub, "DIFFER" }, ref intDiffer);
		foreach (int intDifferSub in intDiffer)
		{
			string[] arrLayVis = new string[] {"BAR", "GLAZING"};
			foreach (string strLayVisSub in arrLayVis)
			{
				if (objFpXr.get(new Object[] {StrObjOrDesgSub, "DIFFER", intDifferSub, "OBJ" }) != null)
					return true;
			}
		}
	}

	object[] object_field = new object[0];
	if (objFpXr != null)
		objFpXr.dir("FIELD", ref object_field);
	foreach (int object_fieldSub in object_field)
	{
		object[] object_Infill = new object[0];
		if (objFpXr != null)
			objFpXr.dir(new Object[] { "FIELD", object_fieldSub }, ref object_Infill);
		foreach (int object_InfillSub in object_Infill)
		{
			if (objFpXr.get(new Object[] { "FIELD", object_fieldSub, object_InfillSub, "INFILL", "OBJ" }) != null)
				return true;
		}
	}

	if (objFpXr.get("ATTACH") != null) return true;
	return false;
}

//-----------------------------------------------------------------
//
  void btn_OK_Click (Object sender, EventArgs e)
  {
    // OK and Cancel both put the *FRONT* configuration back into MAIN mode. Neither one stores
    // dialog values here.
    Main.cfgSet (new Object[] { "*FRONT*", "MODE" },  "MAIN");
  }
//-----------------------------------------------------------------
//
  void btn_Cancel_Click (Object sender, EventArgs e)
  {
    Main.cfgSet (new Object[] { "*FRONT*", "MODE" },  "MAIN");
  }

  protected override void Dispose(bool disposing) 
	{
    if( disposing )
    {
      // Only managed disposal releases the designer components. The base class is always called
      // last.
      if (components != null) 
      {
        components.Dispose();
      }
    }
    base.Dispose( disposing );
	}


}

}
