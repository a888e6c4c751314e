/*
 * Fills the elevation dialog's input-field tree from stored element data, resets an element's
 * settings, and draws a preview image of an element. cpl_elem_init_field reads one source's field
 * values, frame values, variant axes and sub-areas into the shared static stores _fieldData,
 * _field0Data and _treeData, and publishes them on _elemData. It calls itself for nested
 * sub-fields, extending the stack by one level each time. It returns a configuration snapshot of
 * _elemData. cpl_dcl_image_elem may replace the passed object with the stored elevation data, runs
 * the element calculation and draws every resulting outline, axis section and symbol on the
 * image's canvas.
 */
using System;
using System.Windows.Forms;
using SolriNia.Controls;
using SolriNia.Basics;
using d2;
using Cpl_Net;

namespace SolriNia.Dialoge
{
   public partial class ElemDlg_Elevation : CplForm
   {
       /// <summary>
       /// Static attribute store shared by all methods here and by every recursion level of
       /// cpl_elem_init_field. Its TREE, FIELD, FIELD0, VIEW, ORIG and VL attributes are read and
       /// written in place, so a nested call sees the writes of the call that started it.
       /// </summary>
       private static AttributeMgr _elemData;
       /*!
       * \details
       * 		erzeugt die Eingabefelder für den elev Dialog.
       * 5	\param stack IN Die Eingabefelder werden aus dem Dialogtree erzeugt.
       * 6	                Die Datenstruktur field_tree ist zugleich das Array der
       * 7	                Eingabefelder.
       * 8	\param source IN Mit der Quelle für die initialen Elevationsdaten.
       * 9	\param view IN Falls das Element eine Modell-Komponente eines
                          Gesamtelevationssets ist, kann hier die Ansichtsnummer
                          übergeben werden
       */
       public static DataItem cpl_elem_init_field(string[] stack, string source, string cvar, string view)
       {
           // The field key is the stack path, built by cpl.lst_key with a backslash separator,
           // plus the view suffix. For example, a path key "X" with view "1" becomes "X1", so the
           // two views of one sub-field get separate entries.
           string obj_type = "ELEVATION";
           string key = cpl.lst_key(stack, "\\");
           if (view != null && view.Length > 0)
           {
               key += view;
           }
           // Clears any earlier entries under this key, so values from a previous initialisation
           // of the same field cannot survive the reload.
           _fieldData.set(key, null);
           DataKey tKey = new DataKey();
           if (stack != null && stack.Length != 0) tKey.set(stack);
           DataItem tData = null;
           if (_treeData != null)
           {
               tData = _treeData.get(tKey);
           }
           // Before the node is rebuilt, every non-empty child entry of this tree node is cleared
           // and TREE is republished.
           object[] keys = { };
           if (tData != null)
           {
               if (tData != null) tData.getKeyList(ref keys);
               keys = CplArray.Remove(keys, "");
               foreach (string k  in keys)
               {
                   _treeData.set(CplArray.Append(stack, k), null);
                   _elemData.att_set("TREE", _treeData);
               }
           }
           // Only a source listed in the ELEVATION directory is loaded. Any other source takes the
           // final else branch, which marks the tree node with an empty leaf value.
           keys = cpl.elemDir(obj_type);
           if (keys == null) keys = new object[] { };
           if (keys != null && keys.Length > 0 && CplArray.Contains(keys, source))
           {
               keys = new object[] { };
               _fieldData.set(new object[] { key, "OBJ" }, source);
               // Field names come from FIELD\0 of the source. FRAME is removed here because frame
               // groups are read separately below.
               keys = cpl.elemDir(obj_type, source, "FIELD", "0");
               if (keys != null && keys.Length > 0) { keys = CplArray.Remove(keys, "FRAME"); }
               // isT is not reset for each key. After TYPE or SYMBOL has been seen, every later
               // key takes the scalar path until CUT switches it back to the DataItem path. t
               // keeps its last value between keys.
               bool isT = false;
               object t = null;
               DataItem tGen = null;
               foreach (string k in keys)
               {
                   if (k == "TYPE" || k == "SYMBOL")
                   {
                       t = "";
                       isT = true;
                   }
                   else if (k == "DEPTH" || k == "VT" || k == "FB0" || k == "FB1" || k == "FB2" || k == "FB3" || k == "FB4" ||
                   k == "B0" || k == "B1" || k == "B2" || k == "B3" || k == "B4" || k == "LENGTH")
                   {
                       t = 0.0;
                   }
                   else if (k == "CUT") isT = false;
                   // Each value is looked up in two places: first in the per-source cache
                   // _field0Data, then through cpl_elem_init_field_value on FIELD\0\<name>. A
                   // field found in neither place is not written under the key at all.
                   bool istValue = false;
                   if (isT)
                   {
                       istValue = _field0Data.get(new object[] { source, k }, ref t);
                   }
                   else
                   {
                       tGen = _field0Data.get(new object[] { source, k });
                       istValue = tGen != null ? true : false;
                   }
                   if (!istValue)
                   {
                       if (isT)
                       {
                           istValue = cpl_elem_init_field_value(new string[] { source, "FIELD", "0", k }, ref t);
                       }
                       else
                       {
                           istValue = cpl_elem_init_field_value(new string[] { source, "FIELD", "0", k }, ref tGen);
                       }
                   }
                   if (istValue)
                   {
                       if (isT)
                       {
                           _fieldData.set(new object[] { key, k }, t);
                       }
                       else
                       {
                           _fieldData.set(new object[] { key, k }, tGen);
                       }
                   }
               }
               // Frame values are two levels deep (FRAME\<group>\<entry>). Each one is read as a
               // nullable double from the cache, or else from FIELD\0\FRAME and cast to double.
               foreach (string k in cpl.elemDir(obj_type, source, "FIELD", "0", "FRAME") ?? new object[] { })
               {
                   object[] kk = cpl.elemDir(obj_type, source, "FIELD", "0", "FRAME", k);
                   if (kk == null) kk = new object[] { };
                   foreach (string kkk in kk)
                   {
                       double? value = null;
                       if (!_field0Data.get(new object[] { source, "FRAME", k, kkk }, ref value))
                       {
                           object vl = 0.0;
                           if (cpl_elem_init_field_value(new string[] { source, "FIELD", "0", "FRAME", k, kkk }, ref vl))
                           {
                               value = (double)vl;
                           }
                       }
                       // Frame entries are written even when no value was found, so the key exists
                       // with a null value.
                       _fieldData.set(new object[] { key, "FRAME", k, kkk }, value);
                   }
               }
               // TYPE, DUMMY and DOOR read directly from the element's empty sub-path override any
               // value copied from FIELD\0 above, but only when elemGet finds them.
               string dataTYPE = "";
               if (cpl.elemGet(new object[] { "ELEVATION", source, "", "TYPE" }, ref dataTYPE))
               {
                   _fieldData.set(new object[] { key, "TYPE" }, dataTYPE);
               }
               int dataDUMMY = 0;
               if (cpl.elemGet(new object[] { "ELEVATION", source, "", "DUMMY" }, ref dataDUMMY))
               {
                   _fieldData.set(new object[] { key, "DUMMY" }, dataDUMMY);
               }
               int dataDOOR = 0;
               if (cpl.elemGet(new object[] { "ELEVATION", source, "", "DOOR" }, ref dataDOOR))
               {
                   _fieldData.set(new object[] { key, "DOOR" }, dataDOOR);
               }
               // Any cut entry that is missing is filled with the value of CUT\CUT, which defaults
               // to "G". If CUT\CUT is "X" and only TL is set, then CUT, TR, BL and BR become "X".
               // If nothing is set, all five become "G".
               string cutG = "G";
               _fieldData.get(new object[] { key, "CUT", "CUT" }, ref cutG);
               string tt = "";
               foreach (string k in new string[] { "CUT","TL","TR","BL","BR"})
               {
                   if (!_fieldData.get(new object[] { key, "CUT", k }, ref tt))
                   {
                       _fieldData.set(new object[] { key, "CUT", k }, cutG);
                   }
               }
               /*! TREE */
               if (_fieldData.get(source) == null)
               {
                   tGen = null;
                   tGen = _fieldData.get(key);
                   if (tGen != null) _field0Data.set(source, tGen);
               }
               // The empty child key of the stack node holds the field key. It is the leaf marker
               // that links the dialog tree to this field's data.
               _treeData.set(CplArray.Append(stack, ""), key);
               _elemData.att_set("TREE", _treeData);
               /*! VARIANTEN */
               DataItem variants = cpl_elem_variants(source);
               if (variants == null) variants = new DataItem();
               keys = new object[] { };
               if (variants != null) variants.getKeyList(ref keys);
               keys = CplArray.Remove(keys, "");
               if (keys.Length > 0)
               {
                   if (!CplArray.Contains(keys, cvar)) cvar = (string)keys[0];
               }
               bool is_sub = variants != null && variants.get(new object[] { cvar, "SUB" }) != null;
               bool is_sub0 = variants != null && variants.get(new object[] { cvar, "SUB0" }) != null;
               // With no variants and no variant name, variant "0" is created, and the element's
               // whole AXIS and SUB data are copied into it.
               if (cvar == null || cvar.Length == 0)
               {
                   cvar = "0";
                   tGen = cpl.elemGet(new object[] { "ELEVATION", source, "AXIS" });
                   variants.set(new object[] { cvar, "AXIS" }, tGen);
                   tGen = cpl.elemGet(new object[] { "ELEVATION", source, "SUB" });
                   variants.set(new object[] { cvar, "SUB" }, tGen);
               }
               else if (!is_sub && !is_sub0)
               {
                   // A variant that has neither SUB nor SUB0 gets each SUB child of the element
                   // copied in, one by one.
                   keys = cpl.elemDir(new string[]{"ELEVATION", source, "SUB"});
                   if (keys == null) keys = new object[]{};
                   foreach (string k in keys)
                   {
                       tGen = cpl.elemGet(new object[] { "ELEVATION", source, "SUB", k });
                       variants.set(new object[] { cvar, "SUB", k }, tGen);
                   }
               }
               else if (cpl.elemGet(new object[] { "ELEVATION", source, "AXIS" }) != null &&
               cpl.elemGet(new object[] { "ELEVATION", source, "SUB" }) == null)
               {
                   // An element with AXIS data but no SUB data has its axes copied into the
                   // variant child by child.
                   keys = cpl.elemDir(new string[] { "ELEVATION", source, "AXIS" });
                   if (keys == null) keys = new object[] { };
                   foreach (string k in keys)
                   {
                       tGen = cpl.elemGet(new object[] { "ELEVATION", source, "AXIS", k });
                       variants.set(new object[] { cvar, "AXIS", k }, tGen);
                   }
               }
               // This copy runs whatever the branch above did. An element with AXIS but no SUB
               // data therefore always has its axes copied into the chosen variant.
               if (cpl.elemGet(new object[] { "ELEVATION", source, "AXIS" }) != null &&
               cpl.elemGet(new object[] { "ELEVATION", source, "SUB" }) == null)
               {
                   keys = cpl.elemDir(new string[] { "ELEVATION", source, "AXIS" });
                   if (keys == null) keys = new object[] { };
                   foreach (string k in keys)
                   {
                       tGen = cpl.elemGet(new object[] { "ELEVATION", source, "AXIS", k });
                       variants.set(new object[] { cvar, "AXIS", k }, tGen);
                   }
               }
               // The chosen variant name is stored with the field, so the dialog shows the variant
               // that was actually loaded.
               _fieldData.set(new object[] { key, "VARIANT" }, cvar);
               /*! AXIS */
               if (cvar != null && cvar.Length > 0)
               {
                   // For each axis of the variant, nine fixed properties are copied into
                   // FIELD\<key>\AXIS\<axis>.
                   if (variants != null) tGen = variants.get(new object[] { cvar, "AXIS" });
                   keys = new object[] { };
                   if (tGen != null) tGen.getKeyList(ref keys);
                   keys = CplArray.Remove(keys, "");
                   foreach (string k in keys)
                   {
                       string[] c = { "ANGLE", "DIVIDE", "VT", "DEPTH", "B0", "START", "END","OFFSET", "DLO" };
                       foreach (string kk in c)
                       {
                           object val = "";
                           // A property is read first as a string and then as a double. A property
                           // found neither way is stored as null.
                           if (!variants.get(new object[] { cvar, "AXIS", k, kk }, ref val))
                           {
                               val = 0.0;
                               if (!variants.get(new object[] { cvar, "AXIS", k, kk }, ref val))
                               {
                                   val = null;
                               }
                           }
                           if (val != null) {
                               // A double ANGLE is converted with cpl.gRad. Doubles of VT, DEPTH,
                               // B0 and OFFSET go through cpl_elem_init_value. DIVIDE, START, END
                               // and DLO keep the value as read.
                               if (kk == "ANGLE" && val.GetType() == typeof(double)) {
                                    val = cpl.gRad((double)val);
                               }
                               else if (val.GetType() == typeof(double) &&
                               CplArray.Contains<string>(new string[] { "VT", "DEPTH", "B0", "OFFSET" }, kk)) {
                                   val = cpl_elem_init_value((double)val); 
                               }
                           }
                           _fieldData.set(new object[] { key, "AXIS", k, kk }, val);
                           // IS_DIV is copied only when the variant holds an explicit 0. Any other
                           // value leaves no IS_DIV entry under the field key.
                           int ia = 1;
                           if (variants.get(new object[] { cvar, "AXIS", k, "IS_DIV" }, ref ia) &&
                           ia == 0)
                           {
                               _fieldData.set(new object[] { key, "AXIS", k, "IS_DIV" }, 0);
                           }
                       }
                   }
               }
               /*! SUB0 */
               if (cvar != null && cvar.Length > 0)
               {
                   // SUB0 areas are copied in the same way, but every property is taken whatever
                   // its name. Here every double other than ANGLE goes through
                   // cpl_elem_init_value, not only the four names used for axes.
                   if (variants != null) tGen = variants.get(new object[] { cvar, "SUB0" });
                   keys = new object[] { };
                   if (tGen != null) tGen.getKeyList(ref keys);
                   keys = CplArray.Remove(keys, "");
                   foreach (string k in keys)
                   {
                       if (variants != null) tGen = variants.get(new object[] { cvar, "SUB0", k });
                       object[] kk = new object[] { };
                       if (tGen != null) tGen.getKeyList(ref kk);
                       foreach (string kkk in kk)
                       {
                           object val = "";
                           if (!variants.get(new object[] { cvar, "SUB0", k, kkk }, ref val))
                           {
                               val = 0.0;
                               if (!variants.get(new object[] { cvar, "SUB0", k, kkk }, ref val))
                               {
                                   val = null;
                               }
                           }
                           if (val != null) {
                               if (kkk == "ANGLE" && val.GetType() == typeof(double)) {
                                   val = cpl.gRad((double)val);
                               }
                               else if (val.GetType() == typeof(double)) val = cpl_elem_init_value((double)val); 
                           }
                           _fieldData.set(new object[] { key, "SUB0", k, kkk }, val);
                       }
                   }
               }
               /*! SUB */
               if (cvar != null && cvar.Length > 0)
               {
                   // SUB areas are copied like SUB0. After that, each area is checked for a nested
                   // field that needs its own initialisation.
                   if (variants != null) tGen = variants.get(new object[] { cvar, "SUB" });
                   keys = new object[] { };
                   if (tGen != null) tGen.getKeyList(ref keys);
                   keys = CplArray.Remove(keys, "");
                   foreach (string k in keys)
                   {
                       if (variants != null) tGen = variants.get(new object[] { cvar, "SUB", k });
                       object[] kk = new object[] { };
                       if (tGen != null) tGen.getKeyList(ref kk);
                       foreach (string kkk in kk)
                       {
                           object val = "";
                           if (!variants.get(new object[] { cvar, "SUB", k, kkk }, ref val))
                           {
                               val = 0.0;
                               if (!variants.get(new object[] { cvar, "SUB", k, kkk }, ref val))
                               {
                                   val = null;
                               }
                           }
                           if (val != null) {
                               if (kkk == "ANGLE" && val.GetType() == typeof(double)) {
                                   val = cpl.gRad((double)val);
                               }                                   
                               else if (val.GetType() == typeof(double)) val = cpl_elem_init_value((double)val); 
                           }
                           _fieldData.set(new object[] { key, "SUB", k, kkk }, val);
                       }
                       /*! SUBFIELD */
                       is_sub = false;
                       is_sub0 = false;
                       string tx = "";
                       bool is_sf = false;
                       string tp = "";
                       // The area's FIELD entry gives a single sub-field source. FIELD0 and FIELD1
                       // give the sources for the two views.
                       if (_fieldData.get(new object[] { key, "SUB", k, "FIELD" }, ref tp))
                       {
                           is_sf = true;
                       }
                       if (_fieldData.get(new object[] { key, "SUB", k, "FIELD0" }) != null)
                       {
                           is_sub = true;
                       }
                       if (_fieldData.get(new object[] { key, "SUB", k, "FIELD1" }) != null)
                       {
                           is_sub0 = true;
                       }
                       if (is_sub && is_sub0)
                       {
                           // Both views are initialised only when the element has a VIEW
                           // attribute. Otherwise a two-view area gets no nested field at all.
                           int? iView = null;
                           _elemData.att_get("VIEW",ref iView);
                           if (iView != null)
                           {
                               // The other view is loaded first and the current view last. For
                               // example, VIEW 0 loads "FIELD1" with suffix "1", then "FIELD0"
                               // with suffix "0". If a FIELDv entry cannot be read, tp keeps the
                               // source read before it.
                               foreach (int v in new int[]{1-(int)iView,(int)iView})
                               {
                                   tx = "FIELD"+v;
                                   _fieldData.get(new object[] { key, "SUB", k, tx }, ref tp);
                                   cpl_elem_init_field(CplArray.Append(stack, k),tp,"",v.ToString());
                               }
                           }
                       }
                       else if (is_sf && !is_sub && !is_sub0)
                       {
                           // A single sub-field is initialised without a view suffix, one stack
                           // level deeper.
                           cpl_elem_init_field(CplArray.Append(stack, k), tp, "", "");
                       }
                   }
               }
               // tax collects the axes whose DLO is 1 in reverse key order. For example, axes 1, 2
               // and 3 with DLO on 1 and 3 give tax = [3, 1].
               string[] tax = new string[] { };
               keys = new object[]{};
               if (_fieldData != null) _fieldData.getKeyList(ref keys,new object[]{key, "AXIS"});
               foreach (string k in keys)
               {
                   double ip = 0.0;
                   if (_fieldData.get(new object[] { key, "AXIS", k, "DLO" },ref ip) && ip == 1)
                   {
                       tax = CplArray.InsertAt<string>(tax, 0, k);
                   }
               }
               /*Direkt layout orientation von elevations nachführen */
               {
                   // The outline is computed only when at least one axis needs its DLO value
                   // derived from the field's geometry.
                   VertexArray oOutl = null;
                   if (tax.Length > 0 )
                   {
                       DataItem co = new DataItem(); 
                       Vertex3ArrayEx vco = new Vertex3ArrayEx();
                       Ename orig = new Ename();
                       _elemData.att_get("ORIG", ref orig);
                       bool vwFlag = false;
                       // The view flip comes from the original element when one is set. Otherwise
                       // it comes from the ELEVATIONTYPE configuration value being 1.
                       if (!Ename.isNullOrEmpty(orig))
                       {
                           vwFlag = cpl.elevationType(orig) || cpl.elevationModel(orig);
                       }
                       else
                       {
                           int toggle = 0;
                           cpl.cfgGet("ELEVATIONTYPE", ref toggle);
                           vwFlag = toggle == 1 ? true : false;
                       }
                       // An empty view counts as view 0. With the flip set, the view is inverted:
                       // view "1" is calculated as VIEW 0.
                       int v = view == "" ? 0 : Convert.ToInt32(view);
                       int vw = vwFlag ? 1 - v : v;
                       DataItem ob2_par = _elemData.gen_from_cfg(true);
                       ob2_par.set("VIEW", vw);
                       cpl.elemCalc(ob2_par, ref co, ref vco);
                       // The outline is matched by the string "FIELD\" plus the stack path,
                       // without the view suffix. Every view of a field therefore matches the same
                       // outline name.
                       string str = "FIELD" + "\\" + cpl.lst_key(stack, "\\");
                       oOutl = null;
                       for (int i = 0; i < vco.len(); i++)
                       {
                           Vertex2ArrayEx v2 = vco.getVertex2ArrayEx(i);
                           for (int j = 0; j < v2.len(); j++)
                           {
                               // If several outlines carry the same name, the last one found wins.
                               if (v2.getVertexArrayEx(j).getStr() == str)
                               {
                                   oOutl = v2.getVertexArrayEx(j).getVl();
                               }
                           }
                       }
                   }
                   // ANGLE is already in radians here, from the conversion above. An axis without
                   // an angle gets no DLO update, and oOutl stays null when no outline matched.
                   foreach (string k in tax)
                   {
                       var ax = cpl_elem_axis_parallel(_elemData.gen_from_cfg(true), key, k);
                       double? oAngle = null;
                       _fieldData.get(new object[] { key, "AXIS", k, "ANGLE" }, ref oAngle);
                       double? oDlo = null;
                       if (oAngle != null) {
                           oDlo = cpl.gVlExtmaxX(oOutl, (double)oAngle);
                       }
                       if (oDlo != null)
                       {
                           cpl.elemAxisDloSet(_elemData.gen_from_cfg(true),key, (double)oDlo, ax, false);
                       }
                   }
               }
           }
           else
           {
               // The empty leaf value marks a tree node whose source is not an elevation.
               _treeData.set(CplArray.Append(stack, ""), "");
               _elemData.att_set("TREE",_treeData);
           }
           // FIELD and FIELD0 are published only when the stores hold a directory, so empty stores
           // do not overwrite the attributes.
           if (_fieldData.isDir()) _elemData.att_set("FIELD", _fieldData);
           if (_field0Data.isDir()) _elemData.att_set("FIELD0", _field0Data);
           // The caller gets a fresh configuration snapshot that includes the TREE, FIELD and
           // FIELD0 data just set.
           return _elemData.gen_from_cfg(true);
	   }
       /// <summary>
       /// Nothing changes unless the user answers Yes to the confirmation dialog.
       /// </summary>
       public static void ath_elem_reset()
       {
           if (MessageBox.Show(cpl.getMsg("ATH_DRAW_020","Alle Einstellungen zuruecksetzen"),"ATHENA",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
           { 
               VertexArray pl = new VertexArray();
               // The VL outline is saved before the configuration is reset and restored
               // afterwards, so the reset keeps the element's geometry.
               _elemData.att_get("VL", ref pl);
               _elemData.gen_to_cfg(cpl.elemUpd2011(),false);
               _elemData.att_set("VL",pl);
               Ename oo = new Ename();
               DtaFilePointer dp = new DtaFilePointer();
               // The stored element data is changed only when an ELEM object is selected for
               // editing. Its NAME, ORDER and LABEL are blanked and OBJ is cleared.
               if (cpl.editObj(ref oo, "ELEM"))
               {
                   dp = DtaFilePointer.open(DtaType.kDtaTypeElvN, DtaFilePointer.kReadWrite, oo, null);
                   dp.set(new object[] { "", "NAME" }, "");
                   dp.set(new object[] { "", "ORDER" }, "");
                   dp.set(new object[] { "", "LABEL" }, "");
                   dp.set(new object[] { "", "OBJ" }, null);
                   // CREATE and CHANGE both get the current cdate value. The reset entry is
                   // treated as newly created.
                   dp.lobjSet(new object[]{"", "CREATE"}, (double)cpl.acadGetVar("cdate"));
                   dp.lobjSet(new object[]{ "", "CHANGE" }, (double)cpl.acadGetVar("cdate"));
                   DtaFilePointer.close(ref dp);
               }
               // The element state is reinitialised whether or not an object was edited.
               cpl.elemInit();
           }
       }
       /// <summary>
       /// Draws the element preview for the dialog. When an elevation entity is referenced, the
       /// passed obj is replaced by that elevation's stored data. The mirror matrix stored as
       /// MTX_MIR in parm is combined with MTX before drawing.
       /// </summary>
       public static void cpl_dcl_image_elem(CplDisplayImage img, DataItem obj, DataItem parm)
       {
           Ename oElevation = new Ename();
           obj.get("ELEVATION", ref oElevation);
           bool isElevation = false;
           obj.get("IS_ELEV", ref isElevation);
           
           object[] keys = { };
           /*! TRANSFORMATION*/
           Matrix3d m = new Matrix3d();
           VertexArray oOutl;
           /*! ELEVATION*/
           if (!Ename.isNullOrEmpty(oElevation))
           {
               // The Vl record supplies the calculation parameters. The ElvN record replaces the
               // passed obj.
               DtaFilePointer dp = DtaFilePointer.open(DtaType.kDtaTypeVl, DtaFilePointer.kReadWrite, oElevation,null);
               DataItem o2_par = dp.get();
               DtaFilePointer dp2 = DtaFilePointer.open(DtaType.kDtaTypeElvN, DtaFilePointer.kReadWrite, oElevation, null);
               obj = dp2.get();
               DtaFilePointer.close(ref dp2);
               int view = 0;
               o2_par.get("VIEW", ref view);
               int iView0 = 0;
               obj.get("VIEW0", ref iView0);
               oOutl = new VertexArray();
               bool tFlag = false;
               // The stored outline matches VIEW0: OUTL1 for view 1, and OUTL0 otherwise.
               if (iView0 == 1)
               {
                   tFlag = obj.get("OUTL1", ref oOutl);
               }
               else
               {
                   tFlag = obj.get("OUTL0", ref oOutl);
               }
               if (tFlag)
               {
                   obj.set("VL", oOutl);
               }
               o2_par.set("VIEW",1 - iView0);
               // If the parameter view differs from VIEW0, the geometry is mirrored. For example,
               // VIEW 1 with VIEW0 0 uses the inverse matrix of the outline and inverted field
               // data.
               bool isInverse = view == iView0 ? false : true;
               if (isInverse)
               {
                   cpl.elevationOutlInverseMtx(ref m, oOutl);
               }
               else
               {
                   m.setToIdentity();
               }
               DataItem _D = obj.get("FIELD");
               if (isInverse)
               {
                   _D = cpl_elem_field_inverse(_D);
               }
               obj.set("FIELD", _D);
               keys = new object[] { };
               // Every top-level parameter overwrites the entry of the same name in obj, including
               // VIEW, which was set to 1 - VIEW0 above.
               if (o2_par != null && o2_par.get(null) != null) o2_par.get(null).getKeyList(ref keys);
               foreach (string k in keys) {
                   obj.set(k, o2_par.get(k));
               }
               DtaFilePointer.close(ref dp);
           }
           else if (isElevation)
           {
               // For a plain elevation object the view is flipped in place: 0 becomes 1, and 1
               // becomes 0.
               int i = 0;
               obj.get("VIEW", ref i);
               obj.set("VIEW", 1 - i);
               m.setToIdentity();
           }
           else
           {
               m.setToIdentity();
           }
           if (parm == null) parm = new DataItem();
           // parm is created if it is missing, so MTX_MIR is always available to the parameter
           // block below.
           parm.set("MTX_MIR", m);
           /*!Transformation*/
           keys = new object[] { };
           // GEN children are lifted to the top level of obj and overwrite any entries of the same
           // name.
           if (obj.get("GEN") != null) obj.get("GEN").getKeyList(ref keys);
           foreach (string k in keys) {
               obj.set(k, obj.get(new object[]{"GEN",k}));
           }
           VertexArray oL = new VertexArray();
           // When obj has no VL, OUTL is used as VL if present.
           if (!obj.get("VL",ref oL))
           {
               if (obj.get("OUTL", ref oL))
               {
                   obj.set("VL", oL);   
               }
           }
           /*! NACHBEARBEITUNG*/
           img.gdx().clear();
           // The canvas is already cleared, so a failed calculation returns and leaves an empty
           // image.
           if (obj == null) return;
           DataItem subdata = new DataItem();
           Vertex3ArrayEx plSubdata = new Vertex3ArrayEx();
           if (!cpl.elemCalc(obj, ref subdata, ref plSubdata)) { return; }
           cpl.elemCalcSet(subdata, plSubdata);

           /*! Paremeter lesen */
           Matrix3d pm0 = new Matrix3d();
           Matrix3d pm1 = new Matrix3d();
           string[] c2 = { };
           int? pAXIS = null;
           string[] pAXIS_COLIN = { };
           string[] c3 = { };
           Gdx.color pEDIT_COLOR = Gdx.color.COLOR_PARM;
           if (parm != null && parm.isDir())
           {
               // The drawing matrix is MTX followed by the mirror matrix. Both are read from parm,
               // and each keeps its default value if absent.
               parm.get("MTX", ref pm0);
               parm.get("MTX_MIR", ref pm1);
               pm0 = pm0.multiply(pm1);
               parm.get("ACT", ref c2);
               parm.get("AXIS", ref pAXIS);
               parm.get("AXIS_COLIN", ref pAXIS_COLIN);
               parm.get("FIELD", ref c3);
               int _iEDIT_COLOR = 0;
               if (parm.get("CMODE",ref _iEDIT_COLOR)) {
                   pEDIT_COLOR = (Gdx.color)_iEDIT_COLOR;
               }
           }
           // ACT and FIELD paths are joined with backslashes. For example, ["A", "B"] gives "A\B",
           // and an empty array gives "".
           string pACT = c2.Length > 0 ? c2[0] : "";
           for (int i=1; i < c2.Length; i++)
           {
               pACT += "\\"+c2[i];
           }
           string pFIELD = c3.Length > 0 ? c3[0] : "";
           for (int i = 1; i < c3.Length; i++)
           {
               pFIELD += "\\" + c3[i];
           }
           string pMYSELF = "0";
           string pPART_FRAME = "0";
           string pPART_SASH = "0";
           string pSYMBOL = "0";
           Color pc1 = new Color();
           Color pc2 = new Color();
           Color pc3 = new Color();
           Color pc4 = new Color();
           int pc2a = 0;
           // A layer without its own color falls back to the color index under
           // STYLE\LAYER\<name>\62 in parm. The same index variable pc2a is reused for all four
           // colors.
           if (!cpl.layerColor(ref pc1, pMYSELF) && parm != null && parm.isDir() && parm.get(new object[] { "STYLE", "LAYER", pMYSELF, 62 }, ref pc2a)) {
               pc1.setColorIndex(pc2a);
           }
           // Part layer names come from obj first, then from the *ELEM* configuration, and
           // otherwise stay "0".
           if (!obj.get("PART_FRAME", ref pPART_FRAME))
           {
               cpl.cfgGet(new object[] { "*ELEM*", "PART_FRAME" }, ref pPART_FRAME);
           }
           if (!cpl.layerColor(ref pc2, pPART_FRAME) && parm != null && parm.isDir() && parm.get(new object[] { "STYLE", "LAYER", pPART_FRAME, 62 }, ref pc2a)) {
               pc2.setColorIndex(pc2a);
           }
           if (!obj.get("PART_SASH", ref pPART_SASH))
           {
               cpl.cfgGet(new object[] { "*ELEM*", "PART_SASH" }, ref pPART_SASH);
           }
           if (!cpl.layerColor(ref pc3, pPART_SASH) && parm != null && parm.isDir() && parm.get(new object[] { "STYLE", "LAYER", pPART_SASH, 62 }, ref pc2a)) {
               pc3.setColorIndex(pc2a);
           }
           if (!obj.get("PART_SYMBOL", ref pSYMBOL))
           {
               cpl.cfgGet(new object[]{"*ELEM*","PART_SYMBOL"}, ref pSYMBOL);
           }
           if (!cpl.layerColor(ref pc4, pSYMBOL) && parm != null && parm.isDir() && parm.get(new object[] { "STYLE", "LAYER", pSYMBOL, 62 }, ref pc2a))
           {
               pc4.setColorIndex(pc2a);
           }
           /*! VL-Bereich der aktuellen Zeichnung*/
           for (int i1 = 0; i1 < plSubdata.len(); i1++)
           {
               // Each non-empty outline is drawn with its name split at the first backslash. For
               // example, "FIELD\A\B" gives "FIELD" and "A\B". A name without a backslash would
               // make Remove throw.
               Vertex2ArrayEx i2 = plSubdata.getVertex2ArrayEx(i1);
               for (int i3 = 0; i3 < i2.len(); i3++)
               {
                   VertexArrayEx i4 = i2.getVertexArrayEx(i3);
                   oL = new VertexArray();
                   oL = i4.getVl();
                   if (oL.len() > 0)
                   {
                       string str = i4.getStr();
                       int j = str.IndexOf("\\");
                       string s1 = str.Remove(j);
                       string s2 = str.Substring(j + 1);
                       image_elem_vl(img.gdx(), pACT, pFIELD, pAXIS, pEDIT_COLOR, pm0, pc1, pc2, pc3, oL, s1, s2);
                   }
               }
           }
           /*! Besondere Vektoren*/
           {
               keys = new object[] { };
               // Only string-keyed VertexArray entries of the calculation result are drawn. They
               // are passed with an empty second name part.
               if (subdata != null && subdata.isDir()) subdata.getKeyList(ref keys);
               for (int i = 0; i < keys.Length; i++)
               {
                   if (keys[i].GetType() == typeof(string))
                   {
                       oL = new VertexArray();
                       if (subdata.get(keys[i], ref oL) && oL.len() > 0)
                       {
                           string str = (string)keys[i];
                           image_elem_vl(img.gdx(), pACT, pFIELD, pAXIS, pEDIT_COLOR, pm0, pc1, pc2, pc3, oL, str, "");
                       }
                   }
               }
               /*! Bereiche mit Achsen associert*/
               if (pAXIS.HasValue && c2.Length > 0)
               {
                   // Axis sections are drawn only when both an active axis and an active path are
                   // given.
                   DataItem d2 = cpl_elem_axis_filter(plSubdata);
                   keys = new object[] { };
                   if (d2 != null && d2.isDir()) d2.getKeyList(ref keys);
                   for (int i = 0; i < keys.Length; i++)
                   {
                       object i2 = keys[i];
                       DataItem j2 = d2.get(new DataKey(new object[] { keys[i] }));
                       object[] k2 = new object[] { };
                       j2.getKeyList(ref k2);
                       for (int ia = 0; ia < k2.Length; ia++)
                       {
                           object ib = k2[ia];
                           oL = new VertexArray();
                           if (j2.get(ib, ref oL) && oL.len() > 0)
                           {
                               // A lone vertex with zero bulge is skipped. Any other non-empty
                               // outline is drawn.
                               if (oL.len() != 1 || oL.getVertex(0).bulgLen() != 0.0)
                               {
                                   int idx;
                                   // The active axis in the active group is drawn in COLOR_HL.
                                   // Axes listed in AXIS_COLIN for that group use COLOR_HL2, and
                                   // all others use COLOR_SECT.
                                   if (i2.GetType() == typeof(string) && pACT == (string)i2 &&
                                       ib.GetType() == typeof(int) && pAXIS == (int)ib) {
                                       idx = (int)Gdx.color.COLOR_HL;
                                    }
                                   else if (i2.GetType() == typeof(string) && pACT == (string)i2 &&
                                       ib.GetType() == typeof(int) && CplArray.Contains(pAXIS_COLIN,((int)ib).ToString())){
                                       idx=(int)Gdx.color.COLOR_HL2;
                                    }
                                   else {
                                       idx=(int)Gdx.color.COLOR_SECT;
                                    }
                                   Gdx.color idx2 = (Gdx.color)idx;
                                   Color gc = new Color();
                                   gc.setColorIndex(7);
                                   img.gdx().imageVl(null, GdxBasics.flag_make(0, idx2), oL, gc, pm0);
                               }
                           }
                       }
                   }
               }
               /*! Symbol nacharbeiten*/
               {
                   // Symbols are drawn unless SYMBOL is explicitly 0.
                   int iSymbol = 1;
                   obj.get("SYMBOL", ref iSymbol);
                   bool isSymbol = iSymbol == 0 ? false : true;
                   DataItem dsss = cpl_elem_symbol_filter(plSubdata, obj);
                   if (isSymbol)
                   {
                       keys = new object[] { };
                       if (dsss != null && dsss.isDir()) dsss.getKeyList(ref keys);
                       for (int i=0;i<keys.Length;i++)
                       {
                           object x = keys[i];
                           Vertex2Array fu = new Vertex2Array();
                           if (dsss.get(x, ref fu) && fu.len() > 0)
                           {
                               // The symbol of the active path is highlighted only when ACT is not
                               // empty. All other symbols use the edit color.
                               Gdx.color m_c = c2.Length > 0 && x.GetType() == typeof(string) && ((string)x) == pACT ? Gdx.color.COLOR_HL : pEDIT_COLOR;
                               // Symbol outlines are transformed here, before drawing, rather than
                               // being passed the matrix as the other outlines are.
                               fu.transformBy(pm0);
                               for (int i1 = 0; i1 < fu.len(); i1++)
                               {
                                   oL = new VertexArray();
                                   oL = fu.getVertexArray(i1);
                                   if (oL.len() > 0)
                                   {
                                       img.gdx().imageVl(null, GdxBasics.flag_make(0, m_c), oL, pc4);
                                   }
                               }
                           }
                       }
                   }
                   // Zooming to extents runs after all drawing, so the view fits every outline
                   // that was drawn.
                   img.zoomExtents();
               }
           }
       }

   }
}
