/*
 * Builds the working description of one field of an element under the "*ELEM*" configuration
 * branch, starting from a source entry listed under "*ATH_ELEM*" and "ELEVATION", and finds which
 * field or axis of a computed element image lies under a point. cpl_elem_init_field clears the old
 * entry for the field key, copies the base values and cut defaults, takes a variant's axis and
 * sub-field data, and calls itself for each nested sub-field. It registers each level in the
 * shared "TREE" entry before those calls, and it ends by running elemCalc to set axis values
 * flagged for parallel handling. All state passes through Cpl.Main.cfgGet and cfgSet, so nested
 * calls read and extend the same "*ELEM*" data the outer call wrote. cpl_elem_img_get_axis and
 * cpl_elem_img_get_field work on an already computed Vertex3ArrayEx and only read from it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cpl_Net;
using Cpl = Cpl_Net;

using SolriNia.Basics;


namespace SolriNia.Dialoge {
	public partial class ElemDlg:CplForm {

        //--------------------------------------------------------------------------
        public static DataItem cpl_elem_init_field(string[] stack, string source, string cvar, string view) {
            // Fixed category under "*ATH_ELEM*"; the source name must be a key of this branch for
            // any field data to be built.
            var sELEM = "ELEVATION";
            //--------------------------------------------------------------------------
            var sKEY = cpl.lst_key(stack, "\\");
            if ((view != null) && (view.Length > 0)) sKEY += view;                
            //
            DataItem		hTREE;
            // The tree records, for each stack path, which field key was built there; a new empty
            // DataItem stands in when none is stored yet.
            hTREE = Cpl.Main.cfgGet(new object[] {"*ELEM*", "TREE"});
            if (hTREE == null) hTREE = new DataItem();
            // Clears any earlier data for this key, so values from a previous source cannot
            // survive into the new build.
            Cpl.Main.cfgSet(new object[] {"*ELEM*", "FIELD", sKEY}, null);
            //
            DataKey hKEY = new DataKey();
            hKEY.set(stack);
            DataItem hL = null;
            if (hTREE != null) hL = hTREE.get(hKEY);
            object[] aFLST = new object[0];
            if (hL != null) hL.getKeyList(ref aFLST);
            aFLST = CplArray.Remove(aFLST, "");
            //
            foreach (string sKEY1 in aFLST) {
                hTREE.set(CplArray.Append(stack, sKEY1), null);
            }   //region  foreach s-key
            //
            hL = null;
            hL = Cpl.Main.cfgGet(new object[] {"*ATH_ELEM*", sELEM});
            aFLST = new object[0];
            if (hL != null) hL.getKeyList(ref aFLST);
            //
            if ((aFLST.Length > 0) && (CplArray.Contains(aFLST, source))) {
                object[] aKLST = new object[0];
                Cpl.Main.cfgSet(new object[] {"*ELEM*", "FIELD", sKEY, "OBJ"}, source);
                //
                hL = null;
                // The keys of the source's "FIELD\0" entry decide which base values are copied; an
                // empty key is removed first.
                hL = Cpl.Main.cfgGet(new object[] {"*ATH_ELEM*", sELEM, source, "FIELD", "0"});
                aKLST = new object[0];
                if (hL != null) hL.getKeyList(ref aKLST);
                aKLST = CplArray.Remove(aKLST, "");
                //
                var bCUT = false;
                object vVAL = null;
                DataItem hVAL = null;
                foreach (string sKEY0 in aKLST) {
                    if ((sKEY0 == "TYPE") || (sKEY0 == "SYMBOL")) {
                        vVAL = "";
                        bCUT = true;
                    } else if (
                        (sKEY0 == "DEPTH") || (sKEY0 == "VT") || 
                        (sKEY0 == "FB0") || (sKEY0 == "FB1") || (sKEY0 == "FB2") || (sKEY0 == "FB3") || (sKEY0 == "FB4") ||
                        (sKEY0 == "B0") || (sKEY0 == "B1") || (sKEY0 == "B2") || (sKEY0 == "B3") || (sKEY0 == "B4") ||
                        (sKEY0 == "LENGTH")) vVAL = 0.0;
                    else if (sKEY0 == "CUT") bCUT = false;
                    //
                    var bDONE = false;
                    // A plain value is read through ref vVAL, whose preset empty string or 0.0 is
                    // the value passed in; any other key is read as a DataItem subtree.
                    if (bCUT) {
                        bDONE = Cpl.Main.cfgGet(new object[] {"*ELEM*", "FIELD0", source, sKEY0}, ref vVAL);
                    } else {
                        bDONE = ((hVAL = Cpl.Main.cfgGet(new object[] {"*ELEM*", "FIELD0", source, sKEY0})) != null);
                    }
                    //
                    if (!bDONE) {
                        if (bCUT) {
                            bDONE = cpl_elem_init_field_value(new string[] {source, "FIELD", "0", sKEY0}, ref vVAL);      
                        } else {
                            bDONE = cpl_elem_init_field_value(new string[] {source, "FIELD", "0", sKEY0}, ref hVAL);             
                        }             
                    }
                    //
                    if (bDONE) {
                        if (bCUT) {
                            Cpl.Main.cfgSet(new object[] {"*ELEM*", "FIELD", sKEY, sKEY0}, vVAL);
                        } else {
                            Cpl.Main.cfgSet(new object[] {"*ELEM*", "FIELD", sKEY, sKEY0}, hVAL);
                        }
                    }
                }   //region  foreach s-key
                //
                string sTYPE = "";
                // TYPE, DUMMY and DOOR come from the source's entry under the empty key, and each
                // is copied only when present.
                if (Cpl.Main.cfgGet(new object[] {"*ATH_ELEM*", sELEM, source, "", "TYPE"}, ref sTYPE)) {
                    Cpl.Main.cfgSet(new object[] {"*ELEM*", "FIELD", sKEY, "TYPE"}, sTYPE);
                }
                //
                int iDUMMY = 0;
                if (Cpl.Main.cfgGet(new object[] {"*ATH_ELEM*", sELEM, source, "", "DUMMY"}, ref iDUMMY)) {
                    Cpl.Main.cfgSet(new object[] {"*ELEM*", "FIELD", sKEY, "DUMMY"}, iDUMMY);
                }
                //
                int iDOOR = 0;
                if (Cpl.Main.cfgGet(new object[] {"*ATH_ELEM*", sELEM, source, "", "DOOR"}, ref iDOOR)) {
                    Cpl.Main.cfgSet(new object[] {"*ELEM*", "FIELD", sKEY, "DOOR"}, iDOOR);
                }
                //
                string sCUT0 = "G";
                // The existing "CUT\CUT" value, or "G" when it is missing, becomes the default for
                // the cut slots; for example, with no CUT data at all, CUT, TL, TR, BL and BR all
                // become "G", and with CUT set to "X" a missing TL becomes "X".
                Cpl.Main.cfgGet(new object[] {"*ELEM*", "FIELD", sKEY, "CUT", "CUT"}, ref sCUT0);
                string[] aCUT = new string[] {"CUT", "TL", "TR", "BL", "BR"};
                string sCUT = "";
                foreach (string sKEY0 in aCUT) {
                    if (!Cpl.Main.cfgGet(new object[] {"*ELEM*", "FIELD", sKEY, "CUT", sKEY0}, ref sCUT)) {
                        Cpl.Main.cfgSet(new object[] {"*ELEM*", "FIELD", sKEY, "CUT", sKEY0}, sCUT0);
                    }
                }   //region  foreach s-key
                //
                hL = null;
                // When the per-source cache "FIELD0" is still empty, the field just built is
                // stored there, so later calls for the same source read their base values from it
                // in the lookup above.
                hL = Cpl.Main.cfgGet(new object[] {"*ELEM*", "FIELD0", source});
                aKLST = new object[0];
                if (hL != null) hL.getKeyList(ref aKLST);
                if (aKLST.Length == 0) {
                    hL = null;
                    hL = Cpl.Main.cfgGet(new object[] {"*ELEM*", "FIELD", sKEY});
                    if (hL != null) {
                        Cpl.Main.cfgSet(new object[] {"*ELEM*", "FIELD0", source}, hL);
                    }
                }
                //
                hTREE.set(CplArray.Append(stack, ""), sKEY);
                Cpl.Main.cfgSet(new object[] {"*ELEM*", "TREE"}, hTREE);
                //
                DataItem hVARS = cpl_elem_variants(source);
                if (hVARS == null) {
                    hVARS= new DataItem();
                }
                aFLST = new object[0];
                if (hVARS != null) hVARS.getKeyList(ref aFLST);
                aFLST = CplArray.Remove(aFLST, "");
                // An unknown variant falls back to the first listed one; for example, with
                // variants "A" and "B" and cvar "C", cvar becomes "A", while with no variants cvar
                // stays as passed.
                if ((aFLST.Length > 0) && (!CplArray.Contains(aFLST, cvar))) cvar = (string)aFLST[0];
                //
                bool bHAS_SUB = false;
                bool bHAS_SUB0 = false;
                //
                DataKey					hKEY0;
                //
                hKEY0 = new DataKey(); hKEY0.set(new object[] {cvar, "SUB"}); if (hVARS != null && hVARS.get(hKEY0) != null) bHAS_SUB = true;
                hKEY0 = new DataKey(); hKEY0.set(new object[] {cvar, "SUB0"}); if (hVARS != null && hVARS.get(hKEY0) != null) bHAS_SUB0 = true;
                //
                if ((cvar == null) || (cvar.Length == 0)) {
                    cvar = "0";
                    //
                    hL = null;
                    hL = Cpl.Main.cfgGet(new object[] {"*ATH_ELEM*", sELEM, source, "AXIS"});
                    hVARS.set(new object[] {cvar, "AXIS"}, hL);
                    //
                    hL = null;
                    hL = Cpl.Main.cfgGet(new object[] {"*ATH_ELEM*", sELEM, source, "SUB"});
                    hVARS.set(new object[] {cvar, "SUB"}, hL);
                    //
                } else {
                    // A variant without "SUB" and "SUB0" receives each "SUB" child of the source
                    // one by one.
                    if (!bHAS_SUB && !bHAS_SUB0) {
                        hL = null;
                        hL = Cpl.Main.cfgGet(new object[] {"*ATH_ELEM*", sELEM, source, "SUB"});
                        aFLST = new object[0];
                        if (hL != null) hL.getKeyList(ref aFLST);
                        foreach (string sFLD in aFLST) {
                            hL = null;
                            hL = Cpl.Main.cfgGet(new object[] {"*ATH_ELEM*", sELEM, source, "SUB", sFLD});
                            hVARS.set(new object[] {cvar, "SUB", sFLD}, hL);
                        }   //region  foreach s-axis
                    } else {                    
                        // A variant that has sub data receives the source's axes only when the
                        // source has "AXIS" but no "SUB".
                        if ((Cpl.Main.cfgGet(new object[] {"*ATH_ELEM*", sELEM, source, "AXIS"}) != null) && (Cpl.Main.cfgGet(new object[] {"*ATH_ELEM*", sELEM, source, "SUB"}) == null)) {
                            hL = null;
                            hL = Cpl.Main.cfgGet(new object[] {"*ATH_ELEM*", sELEM, source, "AXIS"});
                            aFLST = new object[0];
                            if (hL != null) hL.getKeyList(ref aFLST);
                            foreach (string sFLD in aFLST) {
                                hL = null;
                                hL = Cpl.Main.cfgGet(new object[] {"*ATH_ELEM*", sELEM, source, "AXIS", sFLD});
                                hVARS.set(new object[] {cvar, "AXIS", sFLD}, hL);
                            }   //region  foreach s-axis
                        }
                    }

                }
                //
                if ((Cpl.Main.cfgGet(new object[] {"*ATH_ELEM*", sELEM, source, "AXIS"}) != null) && (Cpl.Main.cfgGet(new object[] {"*ATH_ELEM*", sELEM, source, "SUB"}) == null)) {
                    // Whenever the source has "AXIS" and no "SUB", each of its axis children is
                    // written into the chosen variant, including variant "0" filled above.
                    hL = null;
                    hL = Cpl.Main.cfgGet(new object[] {"*ATH_ELEM*", sELEM, source, "AXIS"});
                    aFLST = new object[0];
                    if (hL != null) hL.getKeyList(ref aFLST);
                    foreach (string sFLD in aFLST) {
                        hL = null;
                        hL = Cpl.Main.cfgGet(new object[] {"*ATH_ELEM*", sELEM, source, "AXIS", sFLD});
                        hVARS.set(new object[] {cvar, "AXIS", sFLD}, hL);
                    }   //region  foreach s-axis
                }
                //
                Cpl.Main.cfgSet(new object[] {"*ELEM*", "FIELD", sKEY, "VARIANT"}, cvar);
                //
                object[] aLST;
                object vVAL_;
                int iVAL_;
                // cvar is never empty here, because an empty name was replaced by "0" above.
                if (!String.IsNullOrEmpty(cvar)) {
                    hKEY0 = new DataKey(); hKEY0.set(new object[] {cvar, "AXIS"});
                    hL = null;
                    if (hVARS != null) hL = hVARS.get(hKEY0);
                    aFLST = new object[0];
                    if (hL != null) hL.getKeyList(ref aFLST);
                    aFLST = CplArray.Remove(aFLST, "");
                    //
                    foreach (string sKEY1 in aFLST) {
                        // Nine fixed fields are copied for each axis of the variant; a field is
                        // read as a string first, then as a double, and becomes null when neither
                        // read succeeds, and that null is stored too.
                        string[] aFLD = new string[] {"ANGLE", "DIVIDE", "VT", "DEPTH", "B0", "START", "END", "OFFSET", "DLO"};
                        foreach (string sFLD in aFLD) {
                            vVAL_ = "";
                            if (!hVARS.get(new object[] {cvar, "AXIS", sKEY1, sFLD}, ref vVAL_)) {
                                vVAL_ = 0.0;
                                if (!hVARS.get(new object[] {cvar, "AXIS", sKEY1, sFLD}, ref vVAL_)) vVAL_ = null;
                            }
                            if (vVAL_ != null) {
                                // A double ANGLE goes through Cpl.Main.gRad, and doubles in VT,
                                // DEPTH, B0 and OFFSET go through cpl_elem_init_value; START, END,
                                // DIVIDE and DLO are stored as read.
                                if ((sFLD == "ANGLE") && (vVAL_ is double)) vVAL_ = Cpl.Main.gRad((double)vVAL_);
                                else if (((vVAL_) is double) && (CplArray.Contains(new string[] {"VT", "DEPTH", "B0", "OFFSET"}, sFLD))) vVAL_ = cpl_elem_init_value((double)vVAL_);
                            }
                            Cpl.Main.cfgSet(new object[] {"*ELEM*", "FIELD", sKEY, "AXIS", sKEY1, sFLD}, vVAL_);
                        }   //region  foreach s-fld
                        //
                        iVAL_ = 1;
                        // IS_DIV is written only when the variant sets it to 0; otherwise the
                        // field has no IS_DIV entry.
                        if ((hVARS.get(new object[] {cvar, "AXIS", sKEY1, "IS_DIV"}, ref iVAL_)) && (iVAL_ == 0)) {
                            Cpl.Main.cfgSet(new object[] {"*ELEM*", "FIELD", sKEY, "AXIS", sKEY1, "IS_DIV"}, 0);
                        }
                    }   //region  foreach s-key . 
                }   //region  if .. no context .
                //
                if (cvar != null && cvar.Length > 0) {
                    // Unlike the axes, every field of each "SUB0" entry is copied, and every
                    // double other than ANGLE goes through cpl_elem_init_value.
                    hKEY0 = new DataKey(); hKEY0.set(new object[] {cvar, "SUB0"});
                    hL = null;
                    if (hVARS != null) hL = hVARS.get(hKEY0);
                    aFLST = new object[0];
                    if (hL != null) hL.getKeyList(ref aFLST);
                    aFLST = CplArray.Remove(aFLST, "");
                    //
                    foreach (string sKEY1 in aFLST) {
                        hKEY0 = new DataKey(); hKEY0.set(new object[] {cvar, "SUB0", sKEY1});
                        hL = null;
                        if (hVARS != null) hL = hVARS.get(hKEY0);
                        aLST = new object[0];
                        if (hL != null) hL.getKeyList(ref aLST);
                        foreach (string sFLD in aLST) {
                            vVAL_ = "";
                            if (!hVARS.get(new object[] {cvar, "SUB0", sKEY1, sFLD}, ref vVAL_)) {
                                vVAL_ = 0.0;
                                if (!hVARS.get(new object[] {cvar, "SUB0", sKEY1, sFLD}, ref vVAL_)) vVAL_ = null;
                            }
                            if (vVAL_ != null) {
                                if ((sFLD == "ANGLE") && (vVAL_ is double)) vVAL_ = Cpl.Main.gRad((double)vVAL_);
                                else if (vVAL_ is double) vVAL_ = cpl_elem_init_value((double)vVAL_);
                            }
                            Cpl.Main.cfgSet(new object[] {"*ELEM*", "FIELD", sKEY, "SUB0", sKEY1, sFLD}, vVAL_);
                        }   //region  foreach s-fld
                    }   //region  foreach s-sub0
                }   //region  if .. no context ..
                //
                if (cvar != null && cvar.Length > 0) {
                    // Each "SUB" entry is copied the same way and then may start a nested field
                    // build for the stack extended by the entry's key.
                    hKEY0 = new DataKey(); hKEY0.set(new object[] {cvar, "SUB"});
                    hL = null;
                    if (hVARS != null) hL = hVARS.get(hKEY0);
                    aFLST = new object[0];
                    if (hL != null) hL.getKeyList(ref aFLST);
                    aFLST = CplArray.Remove(aFLST, "");
                    //
                    foreach (string sKEY1 in aFLST) {
                        hKEY0 = new DataKey(); hKEY0.set(new object[] {cvar, "SUB", sKEY1});
                        hL = null;
                        if (hVARS != null) hL = hVARS.get(hKEY0);
                        aLST = new object[0];
                        if (hL != null) hL.getKeyList(ref aLST);
                        foreach (string sFLD in aLST) {
                            vVAL_ = "";
                            if (!hVARS.get(new object[] {cvar, "SUB", sKEY1, sFLD}, ref vVAL_)) {
                                vVAL_ = 0.0;
                                if (!hVARS.get(new object[] {cvar, "SUB", sKEY1, sFLD}, ref vVAL_)) vVAL_ = null;
                            }
                            if (vVAL_ != null) {
                                if ((sFLD == "ANGLE") && (vVAL_ is double)) vVAL_ = Cpl.Main.gRad((double)vVAL_);
                                else if (vVAL_ is double) vVAL_ = cpl_elem_init_value((double)vVAL_);
                            }
                            Cpl.Main.cfgSet(new object[] {"*ELEM*", "FIELD", sKEY, "SUB", sKEY1, sFLD}, vVAL_);
                        }   //region  foreach s-fld
                        //
                        bHAS_SUB = false;
                        bHAS_SUB0 = false;
                        //
                        var bSTACK = false;

                        var sFIELD = "";
                        if (Cpl.Main.cfgGet(new object[] {"*ELEM*", "FIELD", sKEY, "SUB", sKEY1, "FIELD"}, ref sFIELD)) bSTACK = true;
                        if (Cpl.Main.cfgGet(new object[] {"*ELEM*", "FIELD", sKEY, "SUB", sKEY1, "FIELD0"}) != null) bHAS_SUB = true;
                        if (Cpl.Main.cfgGet(new object[] {"*ELEM*", "FIELD", sKEY, "SUB", sKEY1, "FIELD1"}) != null) bHAS_SUB0 = true;
                        //
                        if (bHAS_SUB0 && bHAS_SUB) {
                            // When both views exist, a nested field is built for each view, and
                            // only if "*ELEM*\VIEW" is set.
                            int? iVIEW = null;
                            Cpl.Main.cfgGet(new object[] {"*ELEM*", "VIEW"}, ref iVIEW);
                            if (iVIEW != null) {
                                // The other view is built first and the current one last; for
                                // example, VIEW 1 gives {0, 1}, so "FIELD0" is built with view "0"
                                // and then "FIELD1" with view "1". If a "FIELDn" read fails,
                                // sFIELD keeps its previous value.
                                var aVIEW = new int[] {1 - (int)iVIEW, (int)iVIEW};
                                foreach (int iVIEW0 in aVIEW) {
                                    string sKEY0 = "FIELD" + iVIEW0.ToString();
                                    Cpl.Main.cfgGet(new object[] {"*ELEM*", "FIELD", sKEY, "SUB", sKEY1, sKEY0}, ref sFIELD);
                                    cpl_elem_init_field(CplArray.Append(stack, sKEY1), sFIELD, "", iVIEW0.ToString());
                                }   //region  foreach s-key0
                            }   //region  if .. iVIEW
                        } else if (bSTACK && (!bHAS_SUB0) && (!bHAS_SUB)) {
                            // A single nested source with no per-view entries is built with an
                            // empty view; nested calls always pass an empty variant, so they take
                            // the first variant or "0".
                            cpl_elem_init_field(CplArray.Append(stack, sKEY1), sFIELD, "", "");
                        }
                    }   //region  foreach s-key
                }   //region  if not eof
                //
                string[] aPARAL = new string[] {};
                //
                hL = null;
                hL = Cpl.Main.cfgGet(new object[] {"*ELEM*", "FIELD", sKEY, "AXIS"});
                aFLST = new object[0];
                if (hL != null) hL.getKeyList(ref aFLST);
                foreach (string sKEY1 in aFLST) {
                    double fDLO = 0;
                    // Axes whose DLO equals 1 are collected at the front of the list, so their
                    // order is reversed; for example, flagged axes "0" and "2" give {"2", "0"}.
                    if (Cpl.Main.cfgGet(new object[] {"*ELEM*", "FIELD", sKEY, "AXIS", sKEY1, "DLO"}, ref fDLO) && fDLO == 1) {
                        aPARAL = CplArray.InsertAt(aPARAL, 0, sKEY1);
                    }   //region  if .. tooldirection
                }   //region  foreach s-key
                //
                VertexArray vl1 = null;
                // The whole element is computed only when such an axis exists, to find the outline
                // tagged "FIELD\" plus the stack key; the view suffix is not part of this tag.
                if (aPARAL.Length > 0) {
                    DataItem _hCTX = new DataItem();
                    Vertex3ArrayEx _erg = new Vertex3ArrayEx();
                    Cpl.Main.elemCalc(Cpl.Main.cfgGet("*ELEM*"), ref _hCTX, ref _erg);
                    //
                    string _str = "FIELD\\" + cpl.lst_key(stack, "\\");
                    vl1 = null;
                    for (int _e = 0; _e < _erg.len(); _e++) {
                        Vertex2ArrayEx _l2 = _erg.getVertex2ArrayEx(_e);
                        for (int _l = 0; _l < _l2.len(); _l++) {
                            // The last array whose tag matches wins; if none matches, vl1 stays
                            // null and is passed on as is.
                            if (_l2.getVertexArrayEx(_l).getStr() == _str) vl1 = _l2.getVertexArrayEx(_l).getVl();
                        }   //region  foreach erg-e -l
                    }   //region erg-e
                }   //region  if .. > 0
                //
                foreach (string sAXIS in aPARAL) {
                    // For each flagged axis, the extent from gVlExtmaxX along the axis ANGLE is
                    // handed to elemAxisDloSet with the settings from cpl_elem_axis_parallel; an
                    // axis without an ANGLE is skipped.
                    var aSETTINGS = cpl_elem_axis_parallel(Cpl.Main.cfgGet("*ELEM*"), sKEY, sAXIS);
                    double? fANGLE = null;
                    Cpl.Main.cfgGet(new object[] {"*ELEM*", "FIELD", sKEY, "AXIS", sAXIS, "ANGLE"}, ref fANGLE);
                    double? fDLO = null;
                    if (fANGLE != null) {
                        fDLO = Cpl.Main.gVlExtmaxX(vl1, (double)fANGLE);
                    }   //region  if .. fang
                    //
                    if (fDLO != null) {
                        Cpl.Main.elemAxisDloSet(Cpl.Main.cfgGet("*ELEM*"), sKEY, (double)fDLO, aSETTINGS, false);	
                    }   //region  if .. fdlo
                }   //region  foreach s-paral
            } else {
                // A source not listed under "ELEVATION" leaves an empty key for this stack in the
                // tree; its field entry stays cleared.
                hTREE.set(CplArray.Append(stack, ""), "");
                Cpl.Main.cfgSet(new object[] {"*ELEM*", "TREE"}, hTREE);
            }   //region  if .. aFLST .
            //
            return Cpl.Main.cfgGet("*ELEM*");
        }   //region  cpl_elem_init_field .

        //--------------------------------------------------------------------------
        public static int cpl_elem_img_get_axis(Vertex3ArrayEx erg, Point3d px, string skey0) {
            //--------------------------------------------------------------------------
            var iAXIS = -1;
            // cpl_elem_img_get_axis returns the integer key of the axis under skey0 whose 2-D
            // outline matches the outline nearest to px, or -1 when there is none; a null filter
            // result is treated as having no axes.
            var hAXIS = ElemDlg.cpl_elem_axis_filter(erg);
            //
            if (hAXIS == null) hAXIS = new DataItem();
            var vlALL = new VertexArray();
            //
            DataKey					hKEY0;
            DataItem				hL;
            object[] aFLST;
            //
            hKEY0 = new DataKey(); hKEY0.set(skey0);
            hL = hAXIS.get(hKEY0);
            aFLST = new object[] {};
            if (hL != null) hL.getKeyList(ref aFLST);
            aFLST = CplArray.Remove(aFLST, "");
            //
            VertexArray vl;
            foreach (object vFLD0 in aFLST) {
                // Every axis outline is flattened by g2d and joined into one array, so gVlNear can
                // search all axes at once.
                int iFLD0 = (int)vFLD0;
                vl = new VertexArray();
                if (hAXIS.get(new object[] {skey0, iFLD0}, ref vl)) {
                    Cpl.Main.g2d(ref vl);
                    vlALL.append(vl);
                }   //region  if .. axis
            }   //region  foreach vfld0
            //
            if (vlALL.len() > 0) {
                // gVlNear works on the joined outlines; each axis is then flattened again and
                // compared with that result to find which one it came from.
                var vlPX = Cpl.Main.gVlNear(vlALL, px);
                //
                VertexArray near_vl, axis_vl;
                double fRNDL;
                foreach (object vFLD0 in aFLST) {
                    int iFLD0 = (int)vFLD0;
                    near_vl = new VertexArray(vlPX);
                    axis_vl = new VertexArray();
                    hAXIS.get(new object[] {skey0, iFLD0}, ref axis_vl);
                    Cpl.Main.g2d(ref axis_vl);
                    // The tolerance is read from "_RNDL" and keeps Double.MaxValue when that
                    // setting is absent.
                    fRNDL = Double.MaxValue;
                    Cpl.Main.cfgGet("_RNDL", ref fRNDL);
                    // No loop exit: when several axes match, the last key in the list wins.
                    if (near_vl.Equal(axis_vl, fRNDL)) iAXIS = iFLD0;
                }   //region  foreach vfld0
            }   //region  if .. vl.len .
            //
            return iAXIS;
        }   //region  cpl_elem_img_get_axis .
        
        //--------------------------------------------------------------------------
        public static string[] cpl_elem_img_get_field(Vertex3ArrayEx erg, Point3d px, string[] stack0) {
            //--------------------------------------------------------------------------
            string[] aSTACK = new string[] {};
            //
            if (!cpl_elem_field_compoundp(stack0)) {
                // cpl_elem_img_get_field finds the field one level below stack0 whose outline
                // contains px; for a stack that cpl_elem_field_compoundp accepts, or when nothing
                // matches, it returns an empty array.
                for (int _l2 = 0; _l2 < erg.len(); _l2++) {
                    Vertex2ArrayEx _l = erg.getVertex2ArrayEx(_l2);
                    for (int _l0 = 0; _l0 < _l.len(); _l0++) {
                        if (_l.getVertexArrayEx(_l0).getStr().GetType() == typeof(string)) {
                            // A tag such as "FIELD\A\B" splits into {"FIELD", "A", "B"}, and
                            // removing the first part gives the field stack {"A", "B"}.
                            string[] path_parts = _l.getVertexArrayEx(_l0).getStr().Split('\\');
                            string[] field_stack = CplArray.RemoveAt(path_parts, 0);
                            var vl = _l.getVertexArrayEx(_l0).getVl();
						    bool b0 = ("FIELD" == path_parts[0]);
						    // Only the depth is compared: with stack0 {"A"}, any two-part field
						    // stack qualifies, and its leading names are not checked against
						    // stack0.
						    bool b1 = (field_stack.Length == stack0.Length + 1);
						    bool b2 = Cpl.Main.gVlPtInside(vl, px);
                            // Every match overwrites aSTACK, so when outlines overlap at px the
                            // last one scanned wins.
                            if (((b0 && b1) != false) && b2) {
							    aSTACK = field_stack;
						    }	//region  if .. match
					    }	//region  if .. str
				    }	//region  foreach _erg2 - _erg0
			    }	//region  foreach _erg
            }	//region  if .. compound .
            //
            return aSTACK;
        }   //region  cpl_elem_img_get_field .

    }   //region  class cpl_elem .
}   //region  ns .
