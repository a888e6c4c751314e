/*
 * Manages the project page of the elevation dialog, where the current elevation object is assigned
 * to building lots and each assignment gets a position code and a count. Each handler reads the
 * object from the "*ELEVATION*"/"OBJ" config entry and the active lot from
 * "*ELEVATION*"/"ACT_LOT". It then edits the object's "BUILD" entries, the lot's "EL" list and the
 * project's "*BUILD_MAP*" position map, and calls projectDefaults to redraw the page.
 * projectDefaults sets m_defaults_is_running while it refills controls, and every handler returns
 * early while that flag is set, so the refill does not write values back into the data. The two
 * prefix text boxes store renumbering prefixes on the object found at the configured ACT index of
 * the tree map.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SolriNia.Dialoge
{
    using ATTRIBDATA = List<Dictionary<string, string>>;
    using CONSTVAL = Dictionary<string, string>;
    using Main = Cpl_Net.Main;

    public partial class ElevationDlg : Basics.CplForm
    {
        /// <summary>
        /// Lets the user pick a lot in BuildSelectDlg and attaches the current object to it. There
        /// are three outcomes: a lot from a project other than the object's PROJECT changes
        /// nothing, a lot the object already has only becomes the active lot, and any other lot
        /// gets a new BUILD entry.
        /// </summary>
        private void addBtn_Click(object sender, EventArgs e) {
            // projectDefaults sets this flag while it fills the controls, so this return keeps a
            // refill from starting a write.
            if (m_defaults_is_running)
                return;

            Cpl_Net.Ename objEn = new Cpl_Net.Ename();
            // cfgGet fills the ref argument from the config key path. When no object is
            // configured, objEn stays empty and obj remains an unopened pointer.
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref objEn);

            Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();
            if (!Cpl_Net.Ename.isNullOrEmpty(objEn))
                obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaObj, Cpl_Net.DtaFilePointer.kReadWrite, objEn, null);

            Cpl_Net.Ename prjEn = new Cpl_Net.Ename();
            obj.get("PROJECT", ref prjEn);

            // building_sites receives the lot enames that are keys under the object's "BUILD"
            // entry.
            object[] building_sites = new object[0];
            if (obj != null)
                obj.dir("BUILD", ref building_sites);

            Cpl_Net.Ename actLot = new Cpl_Net.Ename(); ;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT_LOT" }, ref actLot);

            // Falls back to the first lot when the stored active lot is not one of this object's
            // lots, for example after another object was selected. If the object has no lots, the
            // stored value is kept.
            if (!building_sites.Contains(actLot) && building_sites.Length > 0)
                actLot = (Cpl_Net.Ename)building_sites[0];

            string actPos = "";
            if (!Cpl_Net.Ename.isNullOrEmpty(actLot)) {
                // actPos is the position code the object holds in the active lot. It stays empty
                // when there is no active lot or the lot has no CPOS.
                obj.get(new object[] { "BUILD", actLot, "CPOS" }, ref actPos);
            }

            // Limits the selection dialog to lots of the object's own project. An empty result
            // skips all changes, and only the object handle is closed.
            BuildSelectDlg.projectFilter = prjEn;
            Cpl_Net.Ename newEn = BuildSelectDlg.ath_build_select_menu();
            if (!Cpl_Net.Ename.isNullOrEmpty(newEn)) {
                // actPrjEn is the project that buildObjProject reports for the chosen lot. It is
                // compared with the object's own project just below.
                Cpl_Net.Ename actPrjEn = Cpl_Net.Main.buildObjProject(newEn);
                Cpl_Net.DtaFilePointer actPrj = new Cpl_Net.DtaFilePointer();
                if (!Cpl_Net.Ename.isNullOrEmpty(actPrjEn))
                    actPrj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaObj, Cpl_Net.DtaFilePointer.kReadWrite, actPrjEn, null);
                
                Cpl_Net.Ename targetPrjEn;
                string targetPos;
                // A lot from a different project leaves all data unchanged. An object without a
                // PROJECT entry accepts a lot from any project.
                if (!Cpl_Net.Ename.isNullOrEmpty(prjEn) && !prjEn.Equals(actPrjEn)) {
                } else if (building_sites.Contains(newEn)) {
                    Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "ACT_LOT" }, newEn);
                    projectDefaults();
                } else {                         // new Lot
                    string newGuid = "";
                    obj.get("GUID", ref newGuid);
                    // An empty GUID marks the object as a file, which is the same test
                    // projectDefaults uses to choose the button caption.
                    bool is_file = newGuid.Length == 0;

                    string simPrjSubType = "";
                    obj.get(new object[] { "", "SUBTYPE" }, ref simPrjSubType);

                    // For a LOGI_ELEM object with a GUID, adding works as moving: the object
                    // leaves actLot and joins newEn, keeping its current position. projectDefaults
                    // labels the button "Ändern" for exactly this case.
                    if ((simPrjSubType == "LOGI_ELEM") && !is_file) {

                        targetPrjEn = actPrjEn;
                        targetPos = actPos;
                        // When the object has no position yet, the "C3D"/"OFFER"/"POSITION" config
                        // value provides the first one.
                        if (targetPos.Length == 0)                                      // first position
                        {
                            Cpl_Net.Main.cfgGet(new object[] { "C3D", "OFFER", "POSITION" }, ref targetPos);
                        }
                        obj.set(new object[] { "BUILD", newEn, "CPOS" }, targetPos);
                        obj.set(new object[] { "BUILD", newEn, "NBR" }, 1);
                        // The old lot's CPOS and NBR are set to null, so the object keeps no
                        // position or count in the lot it leaves.
                        obj.set(new object[] { "BUILD", actLot, "CPOS" }, null);
                        obj.set(new object[] { "BUILD", actLot, "NBR" }, null);

                        Cpl_Net.DtaFilePointer bauGrpObjFile = new Cpl_Net.DtaFilePointer();
                        if (!Cpl_Net.Ename.isNullOrEmpty(newEn)) {
                            bauGrpObjFile = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaObj, Cpl_Net.DtaFilePointer.kReadWrite, newEn, null);
                            Cpl_Net.Ename[] data = new Cpl_Net.Ename[0];
                            // A lot's EL list holds the elevation objects assigned to it. objEn is
                            // added to newEn's list here and removed from actLot's list below, so
                            // both lists match the BUILD entries changed above.
                            bauGrpObjFile.get("EL", ref data);

                            // modify
                            data = cpl.lst_cons_uniq(objEn, data);

                            // write back
                            bauGrpObjFile.lobjSet("EL", data);
                            Cpl_Net.DtaFilePointer.close(ref bauGrpObjFile);
                        }
                        if (!Cpl_Net.Ename.isNullOrEmpty(actLot)) {
                            bauGrpObjFile = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaObj, Cpl_Net.DtaFilePointer.kReadWrite, actLot, null);
                            Cpl_Net.Ename[] oldData = new Cpl_Net.Ename[0];
                            bauGrpObjFile.get("EL", ref oldData);
                            oldData = CplArray.Remove(oldData, objEn);
                            bauGrpObjFile.lobjSet("EL", oldData);
                            Cpl_Net.DtaFilePointer.close(ref bauGrpObjFile);
                        }

                        // Maps the project and position to a one-element array holding objEn. That
                        // key is what the free-position search below and positionTb_Validating
                        // read back with cfgDir.
                        Cpl_Net.Main.cfgSet(new object[] { "*BUILD_MAP*", targetPrjEn, "POSITION", targetPos }, new Cpl_Net.Ename[] { objEn });
                        Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "ACT_LOT" }, newEn);
                        // elevationBuildChk runs after each change to the object's lots and before
                        // the page is redrawn.
                        Cpl_Net.Main.elevationBuildChk(objEn);
                        projectDefaults();
                    } else {
                        targetPrjEn = actPrjEn;
                        targetPos = actPos;
                        if (targetPos.Length == 0)                           // first position
                            Cpl_Net.Main.cfgGet(new object[] { "C3D", "OFFER", "POSITION" }, ref targetPos);

                        object[] dataPosPlan = new object[0];
                        // dataPosPlan lists the position codes already used in the project's build
                        // map.
                        Cpl_Net.Main.cfgDir(new object[] { "*BUILD_MAP*", targetPrjEn, "POSITION" }, ref dataPosPlan);

                        // Steps targetPos with strIncrement, one step per pass, until it no longer
                        // matches a used code. If the starting code and its next increment are
                        // both taken, the loop makes two steps.
                        while (dataPosPlan.Contains(targetPos))
                            Cpl_Net.Main.strIncrement(ref targetPos, 1);
                        
                        // Unlike the move branch, the actLot entry is left in place, so the object
                        // gains a second lot. The new lot starts with NBR 1.
                        obj.set(new object[] { "BUILD", newEn, "CPOS" }, targetPos);
                        obj.set(new object[] { "BUILD", newEn, "NBR" }, 1);

                        Cpl_Net.DtaFilePointer mapObjFile = new Cpl_Net.DtaFilePointer();
                        if (!Cpl_Net.Ename.isNullOrEmpty(newEn)) {
                            mapObjFile = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaObj, Cpl_Net.DtaFilePointer.kReadWrite, newEn, null);
                            Cpl_Net.Ename[] data = new Cpl_Net.Ename[0];
                            mapObjFile.get("EL", ref data);

                            // modify
                            data = cpl.lst_cons_uniq(objEn, data);

                            // write back
                            mapObjFile.lobjSet("EL", data);
                            Cpl_Net.DtaFilePointer.close(ref mapObjFile);
                        }

                        Cpl_Net.Main.cfgSet(new object[] { "*BUILD_MAP*", targetPrjEn, "POSITION", targetPos }, new Cpl_Net.Ename[] { objEn });
                        Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "ACT_LOT" }, newEn);
                        Cpl_Net.Main.elevationBuildChk(objEn);
                        projectDefaults();
                    }
                }
                // The chosen lot's project handle is closed here, whichever branch ran.
                Cpl_Net.DtaFilePointer.close(ref actPrj);
            }
            Cpl_Net.DtaFilePointer.close(ref obj);
        }

        /// <summary>
        /// Removes the active lot from the object in three places: the whole BUILD entry, the
        /// object's membership in the lot's EL list, and the lot's position in the project's build
        /// map. projectDefaults enables this button only when no BIM item belongs to the lot and
        /// the object does not have exactly one lot.
        /// </summary>
        private void remBtn2_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            Cpl_Net.Ename objEn = new Cpl_Net.Ename();
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref objEn);

            Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();
            if (!Cpl_Net.Ename.isNullOrEmpty(objEn))
                obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaObj, Cpl_Net.DtaFilePointer.kReadWrite, objEn, null);

            Cpl_Net.Ename prjEn = new Cpl_Net.Ename();
            obj.get("PROJECT", ref prjEn);

            Cpl_Net.Ename actLot = new Cpl_Net.Ename(); ;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT_LOT" }, ref actLot);

            string actPos = "";
            if (!Cpl_Net.Ename.isNullOrEmpty(actLot))
                obj.get(new object[] { "BUILD", actLot, "CPOS" }, ref actPos);

            obj.set(new object[] { "BUILD", actLot }, null);

            Cpl_Net.DtaFilePointer bauGrpObjFile = new Cpl_Net.DtaFilePointer();
            if (!Cpl_Net.Ename.isNullOrEmpty(actLot)) {
                bauGrpObjFile = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaObj, Cpl_Net.DtaFilePointer.kReadWrite, actLot, null);
                Cpl_Net.Ename[] data = new Cpl_Net.Ename[0];
                bauGrpObjFile.get("EL", ref data);

                // modify
                data = CplArray.Remove(data, objEn);

                // write back
                bauGrpObjFile.lobjSet("EL", data);
                Cpl_Net.DtaFilePointer.close(ref bauGrpObjFile);
            }

            // Writing null under the old position key frees that code for later searches in
            // addBtn_Click and positionTb_Validating.
            Cpl_Net.Main.cfgSet(new object[] { "*BUILD_MAP*", prjEn, "POSITION", actPos }, null);
            Cpl_Net.Main.elevationBuildChk(objEn);
            projectDefaults();
            Cpl_Net.DtaFilePointer.close(ref obj);
        }

        /// <summary>
        /// Applies the edited position to the active lot. Blank text keeps the old position, and a
        /// code already used by another entry is stepped forward with strIncrement until it is
        /// free.
        /// </summary>
        private void positionTb_Validating(object sender, CancelEventArgs e) {
            if (m_defaults_is_running)
                return;

            Cpl_Net.Ename objEn = new Cpl_Net.Ename();
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref objEn);

            Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();
            if (!Cpl_Net.Ename.isNullOrEmpty(objEn))
                obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaObj, Cpl_Net.DtaFilePointer.kReadWrite, objEn, null);

            Cpl_Net.Ename prjEn = new Cpl_Net.Ename();
            obj.get("PROJECT", ref prjEn);

            Cpl_Net.Ename actLot = new Cpl_Net.Ename(); ;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT_LOT" }, ref actLot);

            string oldPos = "";
            if (!Cpl_Net.Ename.isNullOrEmpty(actLot))
                obj.get(new object[] { "BUILD", actLot, "CPOS" }, ref oldPos);

            string newPos = positionTb.Text.Trim();
            if (newPos.Length == 0)
                newPos = oldPos;

            object[] dataPosPlan = new object[0];
            Cpl_Net.Main.cfgDir(new object[] { "*BUILD_MAP*", prjEn, "POSITION" }, ref dataPosPlan);
            // The object's own old position is removed from the used list first, so typing the
            // current code again gives newPos == oldPos and nothing is written.
            if (dataPosPlan.Length > 0)
                dataPosPlan = CplArray.Remove(dataPosPlan, oldPos);
            
            // Worked case: with old position "B" and a typed code that another entry uses, the
            // loop increments the code once per taken match. The redraw in projectDefaults then
            // puts the stored result into the text box.
            while (dataPosPlan.Contains(newPos))
                Cpl_Net.Main.strIncrement(ref newPos, 1);
            
            if (newPos != oldPos) {
                // The old map key is freed before the new one is claimed, and both the map and the
                // object's CPOS are updated to the same code.
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD_MAP*", prjEn, "POSITION", oldPos }, null);
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD_MAP*", prjEn, "POSITION", newPos }, new Cpl_Net.Ename[] { objEn });
                obj.set(new object[] { "BUILD", actLot, "CPOS" }, newPos);
                projectDefaults();
            }
            Cpl_Net.DtaFilePointer.close(ref obj);
        }

        /// <summary>
        /// Sets the active lot's NBR count. The count cannot fall below the number of the object's
        /// BIM items whose BUILD value points at that lot.
        /// </summary>
        private void nbrTb_Validating(object sender, CancelEventArgs e) {
            if (m_defaults_is_running)
                return;

            Cpl_Net.Ename objEn = new Cpl_Net.Ename();
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref objEn);

            Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();
            if (!Cpl_Net.Ename.isNullOrEmpty(objEn))
                obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaObj, Cpl_Net.DtaFilePointer.kReadWrite, objEn, null);

            // rdi groups the object's BIM items by the lot ename read from each item's "BUILD"
            // value.
            Cpl_Net.DataItem rdi = new Cpl_Net.DataItem();

            Cpl_Net.Ename[] objLM = new Cpl_Net.Ename[0];
            obj.get("BIM", ref objLM);
            foreach (Cpl_Net.Ename e1 in objLM) {
                // Each BIM item is opened as DtaStairDlgMullion and read only for its BUILD lot.
                Cpl_Net.DtaFilePointer mobjFile = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaStairDlgMullion, Cpl_Net.DtaFilePointer.kReadWrite, e1, null);
                Cpl_Net.Ename projEn = new Cpl_Net.Ename();
                mobjFile.get("BUILD", ref projEn);
                Cpl_Net.Ename[] list = new Cpl_Net.Ename[0];
                rdi.get(projEn, ref list);
                rdi.set(projEn, CplArray.Append(list, e1));
                Cpl_Net.DtaFilePointer.close(ref mobjFile);
            }

            Cpl_Net.Ename actLot = new Cpl_Net.Ename();
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT_LOT" }, ref actLot);

            int old_nbr = 0;
            if (!Cpl_Net.Ename.isNullOrEmpty(actLot))
                obj.get(new object[] { "BUILD", actLot, "NBR" }, ref old_nbr);

            Cpl_Net.Ename[] sameLot_el = new Cpl_Net.Ename[0];
            rdi.get(actLot, ref sameLot_el);
            // Example: if three BIM items reference actLot and the user types 2, new_nbr becomes
            // Max(2, 3) = 3.
            int max_nbr = sameLot_el.Length;
            int new_nbr = old_nbr;
            nbrTb.getVal(ref new_nbr);
            new_nbr = Math.Max(new_nbr, max_nbr);
            // The clamped value is written back, so the box shows what is stored even when nothing
            // changes.
            nbrTb.setVal(new_nbr);
            // The data and the page are updated only when the count really changed.
            if (new_nbr != old_nbr) {
                obj.set(new object[] { "BUILD", actLot, "NBR" }, new_nbr);
                Cpl_Net.Main.elevationBuildChk(objEn);
                projectDefaults();
            }
            Cpl_Net.DtaFilePointer.close(ref obj);
        }

        private void bimPosCb_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_defaults_is_running) {
                return;
            }
        }

        // ---------------------------------------------------------------------
        
        /// <summary>
        /// Liest die Wert des Dialogs ein und setzt den Defaultstatus.
        /// </summary>
        private void projectDefaults() {

            // The flag is set before any control is touched. The list box, text box and combo box
            // changes below would otherwise run handlers that write data.
            m_defaults_is_running = true;

            int act = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref act);

            // The active object is the ACT-th value of lstTv._treeMap, with act clamped to
            // 0..Count-1. ACT 5 with three entries gives 2. With an empty map, Math.Min gives -1,
            // Math.Max turns it into 0, and actEn stays empty.
            Cpl_Net.Ename[] objects = new Cpl_Net.Ename[lstTv._treeMap.Values.Count];
            act = Math.Max(0, Math.Min(act, objects.Length - 1));
            lstTv._treeMap.Values.CopyTo(objects, 0);

            Cpl_Net.Ename actEn = new Cpl_Net.Ename();
            if (objects != null && objects.Length > act)
                actEn = objects[act];

            Cpl_Net.DtaFilePointer act_dtaObj = new Cpl_Net.DtaFilePointer();
            if (!Cpl_Net.Ename.isNullOrEmpty(actEn))
                act_dtaObj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaObj, Cpl_Net.DtaFilePointer.kReadWrite, actEn);

            string act_dtaObj_type = "";
            act_dtaObj.get(new object[] { "", "TYPE" }, ref act_dtaObj_type);

            // textgen is stored as TXTGEN in the GEN data before objLabel builds the description
            // for labelLbl.
            int textgen = 33676;

            string guid = "";
            act_dtaObj.get("GUID", ref guid);
            bool is_file = guid.Length == 0;

            string simPrjSubType = "";
            act_dtaObj.get(new object[] { "", "SUBTYPE" }, ref simPrjSubType);

            // The caption follows the same LOGI_ELEM and GUID test that selects the move branch in
            // addBtn_Click.
            if ((simPrjSubType == "LOGI_ELEM") && !is_file)
                addBtn.Text = Cpl_Net.Main.getMsg("ATH_CS_BIM_008", "Ändern");
            else
                addBtn.Text = Cpl_Net.Main.getMsg("ATH_STAIR_134", "Hinzu");

            // project-defaults
            Cpl_Net.Main.buildMap();

            Cpl_Net.Ename prjEn = new Cpl_Net.Ename();
            string prjName = "";
            string prjLabel = "";
            string prjOffer = "";

            object[] dataBsites = new object[0];

            Cpl_Net.Ename actLot = new Cpl_Net.Ename();
            string actLotName = "";
            string actLotLabel = "";

            Cpl_Net.DataItem dataNbr = new Cpl_Net.DataItem();
            int total = 0;

            // A PROJECT object only supplies its name, label and offer. No lots are read, so
            // dataBsites stays empty and the list box below stays empty.
            if (act_dtaObj_type == "PROJECT") {
                act_dtaObj.get("NAME", ref prjName);
                act_dtaObj.get("LABEL", ref prjLabel);
                act_dtaObj.get("OFFER", ref prjOffer);
            } else {
                Cpl_Net.Ename[] list3 = new Cpl_Net.Ename[0];
                act_dtaObj.get("BIM", ref list3);
                // dataNbr groups BIM items by their BUILD lot the same way nbrTb_Validating does.
                // Its per-lot count sets bim_nbr and the position combo below.
                foreach (Cpl_Net.Ename item in list3) {
                    Cpl_Net.DtaFilePointer stairObj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaStairDlgMullion, Cpl_Net.DtaFilePointer.kReadWrite, item, null);
                    Cpl_Net.Ename e = new Cpl_Net.Ename();
                    stairObj.get("BUILD", ref e);

                    Cpl_Net.Ename[] data2 = new Cpl_Net.Ename[0];
                    dataNbr.get(e, ref data2);
                    dataNbr.set(e, CplArray.Append(data2, item));
                    Cpl_Net.DtaFilePointer.close(ref stairObj);
                }

                Cpl_Net.DtaFilePointer act_dtaObj_actEn = new Cpl_Net.DtaFilePointer();
                if (!Cpl_Net.Ename.isNullOrEmpty(actEn))
                    act_dtaObj_actEn = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaStairDlgMullion, Cpl_Net.DtaFilePointer.kReadWrite, actEn);
                Cpl_Net.DtaFilePointer.close(ref act_dtaObj_actEn);

                // For an object that is not a project, the project's name, label and offer come
                // from the ename stored under "PROJECT".
                act_dtaObj.get("PROJECT", ref prjEn);

                Cpl_Net.DtaFilePointer prjObj = new Cpl_Net.DtaFilePointer();
                if (!Cpl_Net.Ename.isNullOrEmpty(prjEn)) {
                    prjObj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaObj, Cpl_Net.DtaFilePointer.kReadWrite, prjEn);
                    prjObj.get("NAME", ref prjName);
                    prjObj.get("LABEL", ref prjLabel);
                    prjObj.get("OFFER", ref prjOffer);
                    Cpl_Net.DtaFilePointer.close(ref prjObj);
                }

                if (act_dtaObj != null)
                    act_dtaObj.dir("BUILD", ref dataBsites);

                Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT_LOT" }, ref actLot);

                // Uses the same fallback as addBtn_Click, but here the result is written back to
                // ACT_LOT. The other handlers then read a lot this object actually has.
                if (!dataBsites.Contains(actLot) && dataBsites.Length > 0)
                    actLot = (Cpl_Net.Ename)dataBsites[0];

                Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "ACT_LOT" }, actLot);

                // total is the sum of NBR over all the object's lots, for example 2 + 1 = 3 for
                // two lots.
                foreach (object item in dataBsites) {
                    Cpl_Net.Ename entPrj = (Cpl_Net.Ename)item;
                    int nbr = 0;
                    act_dtaObj.get(new object[] { "BUILD", entPrj, "NBR" }, ref nbr);
                    total += nbr;
                }
            }

            bindsLb.Items.Clear();
            // Fill listview with buildingsites.
            foreach (object item in dataBsites) {
                Cpl_Net.Ename entPrj = (Cpl_Net.Ename)item;

                string siteName = "";
                string siteDesc = "";
                // An entry equal to the project itself is not opened, and its row shows an empty
                // site name and label.
                if (!object.Equals(entPrj, prjEn)) {
                    Cpl_Net.DtaFilePointer siteObj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaObj, Cpl_Net.DtaFilePointer.kReadWrite, entPrj, null);
                    siteObj.get("NAME", ref siteName);
                    siteObj.get("LABEL", ref siteDesc);
                    Cpl_Net.DtaFilePointer.close(ref siteObj);
                }

                int nbr = 0;
                act_dtaObj.get(new object[] { "BUILD", entPrj, "NBR" }, ref nbr);

                string pos = "";
                act_dtaObj.get(new object[] { "BUILD", entPrj, "CPOS" }, ref pos);

                // Each row reads as NBR, tab, CPOS, newline, site name, tab, then the label passed
                // through bezGet.
                string s = nbr.ToString() + " \t" + pos + " \n" + siteName + " \t" + Cpl_Net.Main.bezGet(siteDesc);
                bindsLb.Items.Add(s);
            }

            // Assign project-data to controls.
            if (act_dtaObj_type == "PROJECT") {
                remBtn2.Enabled = false;
                bindsLb.Enabled = false;
                positionTb.Text = "";
                positionTb.Enabled = false;
                nbrTb.Text = "";
                bimNbrLbl.Text = "";
                nbrTb.Enabled = false;
                totalLbl.Text = "";
                addBtn.Enabled = false;
                lotNameLbl.Text = "";
                lotLabelLbl.Text = "";
                projectNameLbl.Text = prjName;
                projectLabelLbl.Text = Cpl_Net.Main.bezGet(prjLabel);
                lotNameLbl.Text = actLotName;
                lotLabelLbl.Text = Cpl_Net.Main.bezGet(actLotLabel);
                offerLbl.Text = prjOffer;
                labelLbl.Text = "";
                bimPosCb.Enabled = false;
            } else if (!Cpl_Net.Ename.isNullOrEmpty(actLot)) {
                // Rows were added in dataBsites order, so the lot's index in dataBsites is also
                // its row in the list box.
                int index = dataBsites.Contains(actLot) ? CplArray.IndexOf(dataBsites, actLot) : -1;
                if (index != -1)
                    bindsLb.SelectedIndex = index;

                int nbr = 0;
                act_dtaObj.get(new object[] { "BUILD", actLot, "NBR" }, ref nbr);
                string pos = "";
                act_dtaObj.get(new object[] { "BUILD", actLot, "CPOS" }, ref pos);

                Cpl_Net.Ename[] dataLots = new Cpl_Net.Ename[0];
                dataNbr.get(actLot, ref dataLots);

                // bim_nbr is how many BIM items point at the active lot. It is the lower bound
                // nbrTb_Validating enforces.
                int bim_nbr = dataLots.Length;

                string tag = "";
                act_dtaObj.get("TAG", ref tag);

                // A missing GEN entry is replaced by an empty DataItem so that TXTGEN can still be
                // set.
                Cpl_Net.DataItem gen = (Cpl_Net.DataItem)act_dtaObj.get("GEN");
                if (gen == null)
                    gen = new Cpl_Net.DataItem();

                gen.set("TXTGEN", textgen);

                string desc = Cpl_Net.Main.objLabel(gen, "-1");

                string[] positions = new string[0];
                // Collects CPOS only from BIM items where get reports a value. The sort below puts
                // them in ascending order regardless of insertion order.
                foreach (Cpl_Net.Ename entBim in dataLots) {
                    Cpl_Net.DtaFilePointer bimObj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaStairDlgMullion, Cpl_Net.DtaFilePointer.kReadWrite, entBim, null);
                    string apos = "";
                    if (bimObj.get("CPOS", ref apos))
                        positions = CplArray.InsertAt(positions, 0, apos);
                    Cpl_Net.DtaFilePointer.close(ref bimObj);
                }

                System.Array.Sort(positions);

                bimPosCb.Items.Clear();
                foreach (string item in positions)
                    bimPosCb.Items.Add(item);

                bimPosCb.Enabled = positions.Length > 0;
                // The first position is preselected whenever the list is not empty.
                if (positions.Length > 0)
                    bimPosCb.SelectedIndex = 0;

                labelLbl.Text = tag + " " + desc;
                actLotName = actLotLabel = "";
                // The lot's name and label are read only when the lot is not the project itself,
                // following the same rule as the list rows.
                if (!object.Equals(actLot, prjEn)) {
                    Cpl_Net.DtaFilePointer actLotObj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaObj, Cpl_Net.DtaFilePointer.kReadWrite, actLot);
                    actLotObj.get("NAME", ref actLotName);
                    actLotObj.get("LABEL", ref actLotLabel);
                    Cpl_Net.DtaFilePointer.close(ref actLotObj);
                }

                projectNameLbl.Text = prjName;
                projectLabelLbl.Text = Cpl_Net.Main.bezGet(prjLabel);
                lotNameLbl.Text = actLotName;
                lotLabelLbl.Text = Cpl_Net.Main.bezGet(actLotLabel);
                offerLbl.Text = prjOffer;
                nbrTb.setVal(nbr);
                bimNbrLbl.Text = (bim_nbr == 0) ? "" : bim_nbr.ToString();
                positionTb.Text = pos;
                // The position box is editable only when NBR differs from the BIM count. For
                // example, NBR 3 with three BIM items locks it.
                positionTb.Enabled = nbr != bim_nbr;
                addBtn.Enabled = true;
                // Removal needs a lot with no BIM items and an object whose lot count is not
                // exactly one.
                remBtn2.Enabled = bim_nbr <= 0 && dataBsites.Length != 1;
                bindsLb.Enabled = true;
                nbrTb.Enabled = true;
                totalLbl.Text = total.ToString();
            } else {
                projectNameLbl.Text = "";
                projectLabelLbl.Text = "";
                offerLbl.Text = "";
                lotNameLbl.Text = "";
                lotLabelLbl.Text = "";
                remBtn2.Enabled = false;
                // With no active lot, Add stays available as long as an object is selected, so its
                // first lot can be assigned.
                addBtn.Enabled = !Cpl_Net.Ename.isNullOrEmpty(actEn);
                bindsLb.Enabled = false;
                positionTb.Text = "";
                positionTb.Enabled = false;
                nbrTb.Text = "";
                bimNbrLbl.Text = "";
                nbrTb.Enabled = false;
                totalLbl.Text = "";
                bimPosCb.Enabled = false;
            }
            Cpl_Net.DtaFilePointer.close(ref act_dtaObj);
            // The flag is cleared only after every control is filled and the object is closed.
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Stores the trimmed text as the mullion bar renumbering prefix on the object at the ACT
        /// index, found the same way projectDefaults finds it. The text box then shows the trimmed
        /// value.
        /// </summary>
        private void mullionBarPrefixTb_Validating(object sender, CancelEventArgs e) {
            if (m_defaults_is_running)
                return;

            int act = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref act);

            Cpl_Net.Ename[] objects = new Cpl_Net.Ename[lstTv._treeMap.Values.Count];
            act = Math.Max(0, Math.Min(act, objects.Length - 1));
            lstTv._treeMap.Values.CopyTo(objects, 0);

            Cpl_Net.Ename actEn = new Cpl_Net.Ename();
            if (objects != null && objects.Length > act)
                actEn = objects[act];

            Cpl_Net.DtaFilePointer act_dtaObj = new Cpl_Net.DtaFilePointer();
            if (!Cpl_Net.Ename.isNullOrEmpty(actEn))
                act_dtaObj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaObj, Cpl_Net.DtaFilePointer.kReadWrite, actEn);

            string prefix = mullionBarPrefixTb.Text.Trim();
            act_dtaObj.set(new object[] { "RENUMBER", "MULLION", "BAR", "PREFIX" }, prefix);
            mullionBarPrefixTb.Text = prefix;

            Cpl_Net.DtaFilePointer.close(ref act_dtaObj);
        }

        /// <summary>
        /// Same as the bar prefix handler, but the trimmed text goes under the GLAZING key instead
        /// of BAR.
        /// </summary>
        private void mullionGlazingPrefixTb_Validating(object sender, CancelEventArgs e) {
            if (m_defaults_is_running)
                return;

            int act = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref act);

            Cpl_Net.Ename[] objects = new Cpl_Net.Ename[lstTv._treeMap.Values.Count];
            act = Math.Max(0, Math.Min(act, objects.Length - 1));
            lstTv._treeMap.Values.CopyTo(objects, 0);

            Cpl_Net.Ename actEn = new Cpl_Net.Ename();
            if (objects != null && objects.Length > act)
                actEn = objects[act];

            Cpl_Net.DtaFilePointer act_dtaObj = new Cpl_Net.DtaFilePointer();
            if (!Cpl_Net.Ename.isNullOrEmpty(actEn))
                act_dtaObj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaObj, Cpl_Net.DtaFilePointer.kReadWrite, actEn);

            string prefix = mullionGlazingPrefixTb.Text.Trim();
            act_dtaObj.set(new object[] { "RENUMBER", "MULLION", "GLAZING", "PREFIX" }, prefix);
            mullionGlazingPrefixTb.Text = prefix;

            Cpl_Net.DtaFilePointer.close(ref act_dtaObj);
        }
    }
}
