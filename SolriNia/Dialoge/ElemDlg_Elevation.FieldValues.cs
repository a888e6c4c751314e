/*
 * Static helpers read and rewrite the shared stores _fieldData, _field0Data, _treeData and
 * _elemData for elements of type ELEVATION, using configuration from Main.cfgGet and element
 * definitions from Main.elemGet. Field values are keyed by field name, compound fields reach their
 * parts through names of the form field\sub, and each tree node keeps its field name under the
 * empty key. Defaults taken from configuration or definitions pass through cpl_elem_init_value, or
 * through Main.gRad for ANGLE, before use. cpl_elem_dlg_param_congenial_set first fills missing
 * defaults for congenial objects, then copies the current field's values over them and writes
 * FIELD and FIELD0 back.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
   public partial class ElemDlg_Elevation : CplForm
   {

      /// <summary>
      /// Returns the keys of the axes of field cfield that lie within the _RNDA angle tolerance of
      /// the given axis and share its START and END, ordered by their DIVIDE position. A null obj,
      /// a missing ANGLE on the given axis, or no match gives an empty array. Each candidate must
      /// be the axis itself or have ISDIV non-zero, and a missing ISDIV counts as 1.
      /// </summary>
      public static string[] cpl_elem_axis_parallel(
         DataItem obj,string cfield,string axis
         )
      {
         if(obj==null) return new string[0];

         double? angle=null;
         obj.get(new object[] {"FIELD",cfield,"AXIS",axis,"ANGLE"},ref angle);

         // START and END default to "VL" when absent, so two axes that both lack them compare
         // equal.
         string start="VL";
         obj.get(new object[] {"FIELD",cfield,"AXIS",axis,"START"},ref start);

         string end="VL";
         obj.get(new object[] {"FIELD",cfield,"AXIS",axis,"END"},ref end);

         DataItem data=null;
         DataKey ckey=new DataKey();
         ckey.set(new object[] {"FIELD",cfield,"AXIS"});
         if(obj!=null) data=obj.get(ckey);
         object[] keys=new object[] {};
         if(data!=null) data.getKeyList(ref keys);
         // The empty key is removed so only named axes are visited.
         keys=CplArray.Remove(keys,"");
         string[] sort_keys=null;

         DataItem valData=new DataItem();

         foreach(string key in keys)
         {
            double? key_angle=null;
            obj.get(new object[] {"FIELD",cfield,"AXIS",key,"ANGLE"},ref key_angle);
            string key_start="VL";
            obj.get(new object[] {"FIELD",cfield,"AXIS",key,"START"},ref key_start);
            string key_end="VL";
            obj.get(new object[] {"FIELD",cfield,"AXIS",key,"END"},ref key_end);
            // DIVIDE is read first as any object; if that read fails it is retried with a double
            // default, and pt becomes null when both reads fail.
            object pt="";
            if(!obj.get(new object[] {"FIELD",cfield,"AXIS",key,"DIVIDE"},ref pt))
            {
               pt=0.0;
               if(!obj.get(new object[] {"FIELD",cfield,"AXIS",key,"DIVIDE"},ref pt)) pt=null;
            }
            if(pt!=null)
            {
               // Named positions map to fractions: CC to 0.5, CL to 0.0 and CR to 1.0; any other
               // string or any non-double value falls back to 0.5.
               if(pt.GetType()==typeof(string)&&(string) pt=="CC") pt=0.5;
               else if(pt.GetType()==typeof(string)&&(string) pt=="CL") pt=0.0;
               else if(pt.GetType()==typeof(string)&&(string) pt=="CR") pt=1.0;
               else if(pt.GetType()!=typeof(double)) pt=0.5;
            }

            bool search_check=false;
            int isdiv=1;
            obj.get(new object[] {"FIELD",cfield,"AXIS",key,"ISDIV"},ref isdiv);
            bool axis_check=(isdiv!=0)?true:false;
            if(key==axis||axis_check) search_check=true;

            axis_check=false;
            if(angle!=null&&key_angle!=null)
            {
               double ang_rnd=0.0;
               // When _RNDA is missing the tolerance stays 0.0 and the angles must match exactly.
               // Example: axis angle 0.0, key angle 0.001 and tolerance 0.01 give a match.
               Main.cfgGet("_RNDA",ref ang_rnd);
               if(Math.Abs(key_angle.Value-angle.Value)<=ang_rnd) axis_check=true;

               if(search_check&&axis_check!=false&&start==key_start&&end==key_end)
               {
                  sort_keys=CplArray.InsertAt(sort_keys,0,key);
                  // A null pt is stored too, but it is skipped when the values are collected
                  // below, so such an axis is dropped from the result.
                  valData.set(key,pt);
               }
            }
         }

         // valList is keyed by axis key, so at first it is ordered by name; the copied arrays are
         // then re-sorted by position.
         SortedList<string,double> valList=new SortedList<string,double>();
         keys=new object[0];
         if(valData!=null) valData.getKeyList(ref keys);
         double[][] data_val=new double[][] {};
         if(keys.Length>0)
         {
            for(int kx=0;kx<keys.Length;kx++)
            {
               double? val=null;
               valData.get(keys[kx],ref val);
               // add
               if(val!=null) valList.Add((string) keys[kx],val.Value);
            }
         }

         IList<string> tmp1_keys=valList.Keys;
         string[] tmp2_keys=new string[tmp1_keys.Count];
         tmp1_keys.CopyTo(tmp2_keys,0);
         IList<double> tmp1_vals=valList.Values;
         double[] tmp2_vals=new double[tmp1_vals.Count];
         tmp1_vals.CopyTo(tmp2_vals,0);
         // Array.Sort orders the positions and moves each key along with its value. Example: A at
         // 1.0, B at 0.0 and C at 0.5 give positions 0.0, 0.5, 1.0 and keys B, C, A.
         Array.Sort(tmp2_vals,tmp2_keys);

         sort_keys=new string[] {};
         for(int kx=0;kx<tmp2_vals.Length;kx++)
         {
            // The keys were sorted together with their positions, so each axis keeps its own key,
            // also when two axes share the same divide position.
            sort_keys=CplArray.Append(sort_keys,tmp2_keys[kx]);
         }

         return sort_keys;
      }

      /// <summary>
      /// Returns true when the five values B0 to B4 (key "B") or FB0 to FB4 (any other key) are all
      /// equal, each being compared with the one before it; null data gives false. Two missing
      /// values read as null and compare equal, while null against a number is unequal.
      /// </summary>
      public static bool ath_elem_fb_equal(string key,DataItem data)
      {
         if(data==null) return false;
         string[] keys;
         double? val1,val2;
         int k;
         if(key=="B")
         {
            keys=new string[] {"B0","B1","B2","B3","B4"};
            val1=null;val2=null;
            for(k=0;k<keys.Length;k++)
            {
               if(k==0) data.get(keys[k],ref val1);
               else
               {
                  if(val2!=null) val1=val2;
                  data.get(keys[k],ref val2);
                  if(val1!=val2) return false;
               }
            }
         }
         else
         {
            keys=new string[] {"FB0","FB1","FB2","FB3","FB4"};
            val1=null;val2=null;
            for(k=0;k<keys.Length;k++)
            {
               if(k==0) data.get(keys[k],ref val1);
               else
               {
                  if(val2!=null) val1=val2;
                  data.get(keys[k],ref val2);
                  if(val1!=val2) return false;
               }
            }
         }
         return true;
      }

      /// <summary>
      /// Returns true when TL, TR, BL and BR of data hold the same string; when data has a CUT
      /// entry, the CUT value read from data must match them as well. A null data reads nothing, so
      /// both values stay empty and the result is true.
      /// </summary>
      public static bool ath_elem_cut_equal(DataItem data)
      {
         DataKey ckey=new DataKey();
         ckey.set("CUT");
         DataItem cut=null;
         if(data!=null) cut=data.get(ckey);

         string[] keys;
         string val1,val2;
         int k;
         if(cut!=null)
         {
            keys=new string[] {"CUT","TL","TR","BL","BR"};
            val1="";val2="";
            for(k=0;k<keys.Length;k++)
            {
               if(k==0&&data!=null) data.get(keys[k],ref val1);
               else
               {
                  if(val2.Length>0) val1=val2;
                  if(data!=null) data.get(keys[k],ref val2);
                  if(val1!=val2) return false;
               }
            }
         }
         else
         {
            keys=new string[] {"TL","TR","BL","BR"};
            val1="";val2="";
            for(k=0;k<keys.Length;k++)
            {
               if(k==0&&data!=null) data.get(keys[k],ref val1);
               else
               {
                  if(val2.Length>0) val1=val2;
                  if(data!=null) data.get(keys[k],ref val2);
                  if(val1!=val2) return false;
               }
            }
         }
         return true;
      }

      /// <summary>
      /// Returns the editable values of a field. A plain field returns its _fieldData subtree as
      /// is, which may be null. A compound field, whose definition has COMPOUND 1, merges the
      /// values of every part listed under SUB into a new item. Parts are read from entries named
      /// field\sub, and keys listed in the part object's NOT_EDIT are skipped; when parts share a
      /// key, the part visited last wins.
      /// </summary>
      public static DataItem ath_elem_field_data(string field)
      {
         string type="ELEVATION";
         string obj="";
         _fieldData.get(new object[] {field,"OBJ"},ref obj);

         bool is_compound=false;
         int? mc=null;
         Main.elemGet(new object[] {type,obj,"","COMPOUND"},ref mc);
         // A missing COMPOUND leaves mc null, which counts as not compound.
         if(mc==1) is_compound=true;

         DataItem res=new DataItem();
         if(is_compound)
         {
            object[] subs=new object[] {};
            if(_fieldData!=null) _fieldData.getKeyList(ref subs,new object[] {field,"SUB"});
            foreach(string sub in subs)
            {
               string sf=field+"\\"+sub;
               string obj0="";
               _fieldData.get(new object[] {sf,"OBJ"},ref obj0);

               string[] not_edit=new string[] {};
               Main.elemGet(new object[] {type,obj0,"","NOT_EDIT"},ref not_edit);
               string[] keys=new string[]
               {"VT","DEPTH","B0","B1","B2","B3","B4",
                   "FB0","FB1","FB2","FB3","FB4"};
               foreach(string key in keys)
               {
                  if(!CplArray.Contains(not_edit,key))
                  {
                     double val=0.0;
                     // Only keys that read as a double are copied; the others stay absent from
                     // res.
                     if(_fieldData.get(new object[] {sf,key},ref val))
                        res.set(key,val);
                  }
               }

               // cut
               if(!CplArray.Contains(not_edit,"CUT"))
               {
                  DataItem cut=_fieldData.get(new object[] {sf,"CUT"});
                  if(cut!=null) res.set("CUT",cut);
               }

               // other fields
               if(!CplArray.Contains(not_edit,"IS_SYMBOL"))
               {
                  int? symbol=null;
                  if(_fieldData.get(new object[] {sf,"IS_SYMBOL"},ref symbol))
                     res.set("IS_SYMBOL",symbol);
               }

               if(!CplArray.Contains(not_edit,"SYMBOL"))
               {
                  string symbol="";
                  if(_fieldData.get(new object[] {sf,"SYMBOL"},ref symbol))
                     res.set("SYMBOL",symbol);
               }

               if(!CplArray.Contains(not_edit,"IS_FRAME"))
               {
                  int? frame=null;
                  if(_fieldData.get(new object[] {sf,"IS_FRAME"},ref frame))
                     res.set("IS_FRAME",frame);
               }
            }
         }
         else res=_fieldData.get(field);

         return res;
      }

      /// <summary>
      /// Replaces a value found in a fixed table with a value in metres, converted to the current
      /// drawing unit and then from that unit to XUNIT_M_S. This happens only when the drawing unit
      /// is XUNIT_MM or XUNIT_M; otherwise, and for values outside the table, the input is returned
      /// unchanged. Example: 80.0 becomes 3.0 passed through both conversions. Matching uses exact
      /// equality, and 15.0, 13.0 and 10.0 all give 0.5.
      /// </summary>
      public static double cpl_elem_init_value(double val)
      {
         lUnit unit=Main.acadUnitGet();
         if(unit!=lUnit.XUNIT_MM&&unit!=lUnit.XUNIT_M) return val;

         if(val==80.0)
         {
            val=3.0;Main.acad_unit_cv(ref val,lUnit.XUNIT_M,unit);
            Main.acad_unit_cv(ref val,unit,lUnit.XUNIT_M_S);
         }
         else if(val==70.0)
         {
            val=2.5;Main.acad_unit_cv(ref val,lUnit.XUNIT_M,unit);
            Main.acad_unit_cv(ref val,unit,lUnit.XUNIT_M_S);
         }
         else if(val==60.0)
         {
            val=2.25;Main.acad_unit_cv(ref val,lUnit.XUNIT_M,unit);
            Main.acad_unit_cv(ref val,unit,lUnit.XUNIT_M_S);
         }
         else if(val==50.0)
         {
            val=2.0;Main.acad_unit_cv(ref val,lUnit.XUNIT_M,unit);
            Main.acad_unit_cv(ref val,unit,lUnit.XUNIT_M_S);
         }
         else if(val==40.0)
         {
            val=1.5;Main.acad_unit_cv(ref val,lUnit.XUNIT_M,unit);
            Main.acad_unit_cv(ref val,unit,lUnit.XUNIT_M_S);
         }
         else if(val==30.0)
         {
            val=1.25;Main.acad_unit_cv(ref val,lUnit.XUNIT_M,unit);
            Main.acad_unit_cv(ref val,unit,lUnit.XUNIT_M_S);
         }
         else if(val==26.0)
         {
            val=1.0;Main.acad_unit_cv(ref val,lUnit.XUNIT_M,unit);
            Main.acad_unit_cv(ref val,unit,lUnit.XUNIT_M_S);
         }
         else if(val==20.0)
         {
            val=0.75;Main.acad_unit_cv(ref val,lUnit.XUNIT_M,unit);
            Main.acad_unit_cv(ref val,unit,lUnit.XUNIT_M_S);
         }
         else if(val==15.0)
         {
            val=0.5;Main.acad_unit_cv(ref val,lUnit.XUNIT_M,unit);
            Main.acad_unit_cv(ref val,unit,lUnit.XUNIT_M_S);
         }
         else if(val==13.0)
         {
            val=0.5;Main.acad_unit_cv(ref val,lUnit.XUNIT_M,unit);
            Main.acad_unit_cv(ref val,unit,lUnit.XUNIT_M_S);
         }
         else if(val==10.0)
         {
            val=0.5;Main.acad_unit_cv(ref val,lUnit.XUNIT_M,unit);
            Main.acad_unit_cv(ref val,unit,lUnit.XUNIT_M_S);
         }
         else if(val==5.0)
         {
            val=0.25;Main.acad_unit_cv(ref val,lUnit.XUNIT_M,unit);
            Main.acad_unit_cv(ref val,unit,lUnit.XUNIT_M_S);
         }
         else if(val==-5.0)
         {
            val=-0.25;Main.acad_unit_cv(ref val,lUnit.XUNIT_M,unit);
            Main.acad_unit_cv(ref val,unit,lUnit.XUNIT_M_S);
         }

         return val;
      }

      /// <summary>
      /// Reads the object's CONGENIAL entry as a string list; if that read fails it is read again
      /// as one string and wrapped in a one-item array, and an empty array is returned when both
      /// reads fail.
      /// </summary>
      public static string[] cpl_elem_cogenial(string obj)
      {
         string type="ELEVATION";
         string[] comp=new string[] {};
         if(!Main.elemGet(new object[] {type,obj,"","CONGENIAL"},ref comp))
         {
            string md="";
            if(Main.elemGet(new object[] {type,obj,"","CONGENIAL"},ref md))
               comp=new string[] {md};
         }
         return comp;
      }

      /// <summary>
      /// Copies the numeric values and FRAME values of the field at the current tree node onto the
      /// _field0Data defaults of each object in the CONGENIAL attribute. It also copies them onto
      /// every field in _fieldData whose OBJ is one of those objects.
      /// </summary>
      public static void cpl_elem_dlg_param_congenial_set()
      {
         string type="ELEVATION";
         DataItem data=_elemData.gen_from_cfg(true);
         int? view=null;
         _elemData.att_get("VIEW",ref view);
         string[] stack=new string[] {};
         _elemData.att_get("STACK",ref stack);
         string cfield="";
         // The tree node at STACK keeps its field name under the empty key; with an empty or
         // missing STACK, cfield stays empty.
         if(stack!=null&&stack.Length>0)
            _treeData.get(CplArray.Append(stack,""),ref cfield);
         string cobj="";
         _fieldData.get(new object[] {cfield,"OBJ"},ref cobj);
         DataItem cdata=_fieldData.get(cfield);

         string[] congenial=cpl_elem_cogenial(cobj);
         string[] congenial0=null;
         _elemData.att_get("CONGENIAL",ref congenial0);

         DataItem rval=new DataItem();
         object[] keys=new object[] {};
         if(cdata!=null) cdata.getKeyList(ref keys);
         keys=CplArray.Remove(keys,"");
         // Only top-level entries that read as a double go into rval; the FRAME subtree is copied
         // separately below.
         foreach(string key in keys)
         {
            double? val=null;
            if(cdata.get(key,ref val)) rval.set(key,val);
         }

         foreach(string key in congenial0)
         {
            // if there is no specific data
            if(_field0Data.get(key)==null)
            {
               _field0Data.set(new object[] {key,"OBJ"},key);
               object[] keys1;
               keys1=Main.elemDir(new string[] {type,key,"FIELD","0"});
               if(keys1==null) keys1=new object[] {};
               // FRAME is a subtree that the nested loop below handles, so it is removed from the
               // flat key list.
               if(keys1.Length>0) keys1=CplArray.Remove(keys1,"FRAME");
               foreach(string key0 in keys1)
               {
                  double? val1=null;
                  Main.elemGet(new object[] {type,key,"FIELD","0",key0},ref val1);
                  if(key0=="ANGLE"&&val1!=null) val1=Main.gRad(val1.Value);
                  else if(val1!=null) val1=cpl_elem_init_value(val1.Value);
                  _field0Data.set(new object[] {key,key0},val1);
               }
               keys1=new object[] {};
               keys1=Main.elemDir(new string[] {type,key,"FIELD","0","FRAME"});
               if(keys1==null) keys1=new object[] {};
               foreach(string key0 in keys1)
               {
                  object[] keys2=Main.elemDir(new string[] {type,key,"FIELD","0","FRAME",key0});
                  if(keys2==null) keys2=new object[] {};
                  foreach(string key1 in keys2)
                  {
                     double? val1=null;
                     Main.elemGet(new object[] {type,key,"FIELD","0","FRAME",key0,key1},ref val1);
                     if(key1=="ANGLE"&&val1!=null) val1=Main.gRad(val1.Value);
                     else if(val1!=null) val1=cpl_elem_init_value(val1.Value);
                     _field0Data.set(new object[] {key,"FRAME",key0,key1},val1);
                  }
               }

               string cut="";
               // Every missing cut entry gets the object's own CUT value, or "G" when that is
               // missing as well; entries already present are kept.
               if(!_field0Data.get(new object[] {key,"CUT","CUT"},ref cut))
                  cut="G";
               keys1=new string[] {"CUT","TL","TR","BL","BR"};
               foreach(string key0 in keys1)
               {
                  string val1="";
                  if(!_field0Data.get(new object[] {key,"CUT",key0},ref val1))
                     _field0Data.set(new object[] {key,"CUT",key0},cut);
               }
            }
         }
         // This loop runs after the defaults are in place, so the current field's values overwrite
         // matching default keys while the other defaults remain.
         foreach(string key in congenial0)
         {
            keys=new object[] {};
            if(rval!=null) rval.getKeyList(ref keys);
            foreach(string key0 in keys) _field0Data.set(new object[] {key,key0},rval.get(key0));

            keys=new object[] {};
            if(cdata!=null) cdata.getKeyList(ref keys,"FRAME");
            foreach(string key0 in keys)
            {
               object[] keys1=new object[] {};
               if(cdata!=null) cdata.getKeyList(ref keys1,new object[] {"FRAME",key0});
               foreach(string key1 in keys1)
                  _field0Data.set(new object[] {key,"FRAME",key0,key1},cdata.get(new object[] {"FRAME",key0,key1}));
            }

            keys=new object[] {};
            if(_fieldData!=null) _fieldData.getKeyList(ref keys);
            foreach(string field in keys)
            {
               string fobj="";
               // Each field that uses a congenial object gets the same values, which keeps fields
               // of related objects in step with the field being edited.
               if(_fieldData.get(new object[] {field,"OBJ"},ref fobj)&&fobj==key)
               {
                  object[] keys1=new object[] {};
                  rval.getKeyList(ref keys1);
                  foreach(string key0 in keys1) _fieldData.set(new object[] {field,key0},rval.get(key0));

                  keys1=new object[] {};
                  if(cdata!=null) cdata.getKeyList(ref keys1,"FRAME");
                  foreach(string key0 in keys1)
                  {
                     object[] keys2=new object[] {};
                     cdata.getKeyList(ref keys2,new object[] {"FRAME",key0});
                     foreach(string key1 in keys2)
                        _fieldData.set(new object[] {field,"FRAME",key0,key1},cdata.get(new object[] {"FRAME",key0,key1}));
                  }
               }
            }
         }

         if(_fieldData.isDir()) _elemData.att_set("FIELD",_fieldData);
         if(_field0Data.isDir()) _elemData.att_set("FIELD0",_field0Data);
      }

      /// <summary>
      /// Returns true only when the values of key across the frames of cfield leave exactly one
      /// entry in vals after cpl.lst_cons_uniq. A field without frames, or whose frames lack key,
      /// gives false.
      /// </summary>
      public static bool cpl_elem_dlg_frame_param_equal(string cfield,string key)
      {
         object[] keys=new object[] {};
         _fieldData.getKeyList(ref keys,new object[] {cfield,"FRAME"});
         double[] vals=new double[] {};
         foreach(string frame in keys)
         {
            double tmp=0.0;
            if(_fieldData.get(new object[] {cfield,"FRAME",frame,key},ref tmp))
               vals=cpl.lst_cons_uniq(tmp,vals,0.0);
         }
         return vals.Length==1;
      }

      /// <summary>
      /// Puts a default into val for TYPE, SYMBOL and the numeric keys, then looks the key path up
      /// in configuration. Example: {"FIELD","0","VT"} is looked up as
      /// {"*ATH_ELEM*","ELEVATION","FIELD","0","VT"}. A double that is found goes through Main.gRad
      /// for ANGLE and through cpl_elem_init_value otherwise, and the result is true. Without a
      /// match, val keeps the default and the result is false.
      /// </summary>
      public static bool cpl_elem_init_field_value(string[] key, ref object val)
      {
         lUnit unit=lUnit.XUNIT_M_S;
         unit=Main.acadUnitGet();
         string type="ELEVATION";
         string subk="";
         // The last key element picks the default; an empty key or an unlisted name leaves val as
         // passed in.
         if(key.Length>0) subk=key[key.Length-1];
         if(subk=="TYPE"||subk=="SYMBOL") val="";
         else if(subk=="VT"||subk=="FB0"||subk=="FB1"||subk=="FB2"||
            subk=="FB3"||subk=="FB4"||subk=="B0"||subk=="B1"||subk=="B2"||
            subk=="B3"||subk=="B4"||subk=="LENGTH") val=0.0;

         object[] ckey=new object[] {"*ATH_ELEM*",type};
         object[] tmp=new object[key.Length];
         key.CopyTo(tmp,0);
         ckey=CplArray.Append(ckey,tmp);
         if(Main.cfgGet(ckey,ref val))
         {
            if(subk=="ANGLE"&&val.GetType()==typeof(double))
            {
               val=Main.gRad((double) val);
            }
            else if(val.GetType()==typeof(double))
            {
               val=cpl_elem_init_value((double) val);
            }
            return true;
         }

         return false;
      }

      /// <summary>
      /// Uses the same configuration lookup as the object overload but returns the whole subtree,
      /// with no defaults and no conversion; val is left unchanged when nothing is found.
      /// </summary>
      public static bool cpl_elem_init_field_value(string[] key, ref DataItem val)
      {
         object[] ckey=new object[] {"*ATH_ELEM*","ELEVATION"};
         object[] tmp=new object[key.Length];
         key.CopyTo(tmp,0);
         ckey=CplArray.Append(ckey,tmp);
         object[] tmp1={"*FRONT*","MODE"};
         DataItem mode=Main.cfgGet(tmp1);
         if(Main.cfgGet(ckey)!=null)
         {
            val=Main.cfgGet(ckey);
            return true;
         }
         return false;
      }

      /// <summary>
      /// Walks the tree from stack, depth first. Each node whose empty-key name differs from the
      /// stack joined by cpl.lst_key with a backslash gets that joined path followed by the view
      /// number, and the tree is stored as the TREE attribute after each change. An empty stack
      /// starts at the first top-level key, and nodes with an empty name are left alone.
      /// </summary>
      public static void cpl_elem_tree_set(string[] stack,int view)
      {
         object[] keys=new object[] {};
         if(stack.Length==0)
         {
            keys=new object[] {};
            if(_treeData!=null) _treeData.getKeyList(ref keys);
            if(keys.Length>0) stack=CplArray.Append(stack,(string) keys[0]);
         }
         string obj="";
         _treeData.get(CplArray.Append(stack,""),ref obj);
         if(obj!=""&&obj!=cpl.lst_key(stack,"\\"))
         {
            keys=new object[] {};
            keys=CplArray.Append(keys,stack);
            keys=CplArray.Append(keys,"");
            _treeData.set(keys,cpl.lst_key(stack,"\\")+view.ToString());
            _elemData.att_set("TREE",_treeData);
         }

         DataKey ckey=new DataKey();ckey.set(stack);
         DataItem data=null;
         if(_treeData!=null) data=_treeData.get(ckey);
         keys=new object[] {};
         if(data!=null) data.getKeyList(ref keys);
         // The empty key holds the node's own name rather than a child, so it is removed before
         // recursing.
         keys=CplArray.Remove(keys,"");
         foreach(string key in keys) cpl_elem_tree_set(CplArray.Append(stack,key),view);
      }
   }
}
