/*
 * Manages one library type's object library, which lives in the shared configuration tree: it
 * imports objects from .olb files, keeps folder labels and cross-reference maps in step, saves
 * back to .olb or .olbx files, and purges or renames library objects. All methods read and write
 * shared keys under "*OBJ_LIB*", "*LIB_FOLDER*" and a scratch area "*TMP*". Loading, saving and
 * conversion each clear and refill that scratch area, so these operations must not be interleaved.
 * Add calls LoadLibrary, which reads a file into "*TMP*", walks it with CountLoadedObjects to copy
 * matching objects into the library, and then refreshes folder labels with UpdateLibFolder. Close,
 * Save and SaveAs write back through libOlbSave or libOlbxSave, which rebuild "*TMP*" from the
 * in-memory library before writing; the "LBR" key holds the current file path and "LBR_CHG" flags
 * unsaved changes.
 */
using System.Collections.Generic;
using Cpl_Net;
using NetBase;
using System.Windows.Forms;
using System;
using System.Linq;
using SolriNia.Dialoge;

namespace SolriNia.Logic
{
    /// <summary>
    /// Each instance is bound to one library type string. Every "*OBJ_LIB*" key used here is
    /// qualified by that type, except "OWRITE", which holds the overwrite answer shared across one
    /// import.
    /// </summary>
    class AthObjectHandler
    {
        #region variables

        /// <summary>
        /// The library type this handler works on. It is compared against each node's TYPE entry to
        /// decide which source objects are imported, purged or written back.
        /// </summary>
        string LibType = string.Empty;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AthObjectHandler"/> class.
        /// </summary>
        /// <param name="libType">Type of the lib.</param>
        public AthObjectHandler(string libType)
        {
            this.LibType = libType;
        }

        #endregion

        #region methods

        /// <summary>
        /// Loads the library.
        /// </summary>
        /// <param name="olbFileName">Name of the olb file.</param>
        /// <returns></returns>
        internal int LoadLibrary(string olbFileName)
        {
            // Clears the scratch area and the stored overwrite answer, so data and any "yes/no to
            // all" choice from a previous import do not carry into this one.
            Cpl_Net.Main.cfgSet("*TMP*", null);
            Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", "OWRITE"), null);
            // Reads the file's data into "*TMP*". Every later step of the import works on this
            // copy, not on the file.
            Cpl_Net.Main.cfgBread(olbFileName, "*TMP*");

            object[] olb_nam = new object[0];
            // When the file has no header entries under the empty key, a header is built from file
            // system times: TYPE "LIBRARY", FORMAT "2003", and creation and change times as
            // yyyyMMdd.hhmm. The hh pattern gives a 12-hour hour, so 14:05 is written as .0205.
            // CountLoadedObjects checks this FORMAT value to choose its name and type handling.
            if (!Cpl_Net.Main.cfgDir(CFG.Path("*TMP*", ""), ref olb_nam) || olb_nam == null || olb_nam.Length <= 0)
            {
                // schreibe die Kenndaten in die libdata
                DateTime t_create = System.IO.File.GetCreationTime(olbFileName);
                DateTime t_change = System.IO.File.GetLastWriteTime(olbFileName);
                Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", "", "TYPE"), "LIBRARY");
                Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", "", "FORMAT"), "2003");
                Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", "", "CREATE"), t_create.ToString("yyyyMMdd.hhmm"));
                Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", "", "CHANGE"), t_change.ToString("yyyyMMdd.hhmm"));
            }
            // Überschrift halten
            if (null == Cpl_Net.Main.cfgGet(CFG.Path("*OBJ_LIB*", LibType, "HEADER")))
            {
                // Only the first import for this type stores the header. Later imports keep the
                // HEADER that is already there.
                DataItem tmpData = Cpl_Net.Main.cfgGet(CFG.Path("*TMP*", ""));
                Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "HEADER"), tmpData);
            }

            // Starts the recursive walk at the root of "*TMP*" with a count of zero. The result is
            // the number of objects of this type found, counted whether or not they were copied.
            int cnt = CountLoadedObjects(null, 0);
            // Refreshes folder labels across the whole "*LIB_FOLDER*" tree once all objects are in
            // place.
            UpdateLibFolder(null);
            // Drops the overwrite answer again, so it only applies within this one import.
            Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", "OWRITE"), null);
            return cnt;
        }
        /// <summary>
        /// Counts the loaded objects.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="i">The i.</param>
        /// <returns></returns>
        int CountLoadedObjects(string[] path, int i)
        {
            // Walks one level of the source at path (null means the root). It fills in missing
            // TYPE, CREATE and CHANGE entries, copies objects of this type into the target
            // library, and recurses into folders and type directories. It returns i plus the
            // number of objects of this type at and below this level.
            object[] olbSource = CFG.Path("*TMP*"),
                      olbTarget = CFG.Path("*OBJ_LIB*", LibType, "LIB");
            // isDwgSrcCplFormat is true only when the header FORMAT is "2003", which LoadLibrary
            // writes for files that have no header. In that case names are wrapped with strLib,
            // and a missing type is inferred from the node's depth.
            bool isDwgSrcCplFormat = ("2003" == CFG.cfgGet<string>(olbSource, "", "FORMAT"));
            string timeCreate = CFG.cfgGet<string>(olbSource, "", "CREATE"),
                    timeUpdate = CFG.cfgGet<string>(olbSource, "", "CHANGE");

            // Reloaded on every call, so a "to all" answer given deeper in the recursion is seen
            // by later siblings through the stored key.
            int actOwrite = CFG.cfgGet<int>("*OBJ_LIB*", "OWRITE");

            // The empty key holds a node's own attributes, not a child, so it is removed before
            // iterating.
            foreach (object obj in CplArray.Remove<object>(CFG.cfgDir(olbSource, path), ""))
            {
                // A separate variable, because the foreach variable cannot be reassigned, and in
                // the 2003 layout obj1 is replaced by its wrapped name below.
                object obj1 = obj;

                // In the 2003 layout depth fixes the kind. Children at depth two are type
                // directories. Untyped children at depth three take their parent's name as type.
                // Any other untyped node becomes a FOLDER. For example, under path {A,B} a child C
                // becomes TYPEDIR, and under {A,B,BAR} an untyped child gets TYPE "BAR".
                if (isDwgSrcCplFormat && path != null && path.Length == 2) Cpl_Net.Main.cfgSet(CFG.Path(olbSource, path, obj1, "", "TYPE"), "TYPEDIR");
                else if (isDwgSrcCplFormat && path != null && path.Length == 3 && null == CFG.cfgGet<string>(olbSource, path, obj1, "", "TYPE")) Cpl_Net.Main.cfgSet(CFG.Path(olbSource, path, obj1, "", "TYPE"), path.Last());
                else if (null == CFG.cfgGet<string>(olbSource, path, obj1, "", "TYPE")) Cpl_Net.Main.cfgSet(CFG.Path(olbSource, path, obj1, "", "TYPE"), "FOLDER");

                // Nodes without timestamps inherit the header's CREATE and CHANGE values.
                if (null == CFG.cfgGet<DataItem>(olbSource, path, obj1, "", "CREATE")) Cpl_Net.Main.cfgSet(CFG.Path(olbSource, path, obj1, "", "CREATE"), timeCreate);
                if (null == CFG.cfgGet<DataItem>(olbSource, path, obj1, "", "CHANGE")) Cpl_Net.Main.cfgSet(CFG.Path(olbSource, path, obj1, "", "CHANGE"), timeUpdate);

                string srcLibType = CFG.cfgGet<string>(olbSource, path, obj1, "", "TYPE");
                // A type directory adds nothing to the target itself; only its children are
                // walked.
                if (srcLibType == "TYPEDIR")
                {
                    Cpl_Net.Main.cfgSet(CFG.Path(olbSource, path, obj1, "", "TYPE"), "TYPEDIR");
                    // The running count returned by the recursion replaces i, so objects found
                    // deeper are included in this level's total.
                    i = CountLoadedObjects(CFG.PathAsStrArr(path, obj1), i);
                    continue;
                }
                string[] objName;
                if (srcLibType == LibType) // active objContent
                {
                    // In the 2003 layout the path is shortened with lst_cut, each remaining
                    // element is wrapped as a FOLDER name, and the object name is wrapped with the
                    // library type. The target tree therefore uses wrapped names throughout, while
                    // other layouts keep path and name unchanged.
                    objName = isDwgSrcCplFormat ? cpl.lst_cut(path, -1) : path;
                    if (isDwgSrcCplFormat)
                    {
                        string[] arr = null;

                        foreach (string item in objName)
                            arr = CFG.PathAsStrArr(arr, Cpl_Net.Main.strLib("FOLDER", item));
                        objName = arr;
                        obj1 = Cpl_Net.Main.strLib(LibType, (string)obj1);
                    }
                    // A name that already exists is overwritten only when the prompt is answered
                    // with yes (or yes to all); the object counts toward the returned total either way.
                    bool isNew = null == CFG.cfgDir(olbTarget, objName, obj1);
                    // An existing target entry under the same name means the user must decide
                    // whether to overwrite it.
                    if (!isNew) // Fall B: doppelter Name
                    {
                        MsgBoxResult ret;

                        // With a stored answer of 2 or 3 (yes or no to all) the prompt is skipped
                        // and that answer is reused for each later duplicate.
                        if (3 != actOwrite && 2 != actOwrite)
                        {
                            ret = MsgBox.Show(Cpl_Net.Main.libFolderPath(CFG.PathAsStrArr(objName, obj1))
                                + "\n" + Cpl_Net.Main.getMsg("ATH_OBJ024", "Name vorhanden")
                                + "\n" + Cpl_Net.Main.getMsg("ATH_OBJ019", "Daten ueberschreiben"),
                                 Cpl_Net.Main.getMsg("CPL_DCL_154", "Bestätigen"), MsgBoxType.YESNO | MsgBoxType.IGNORE);
                        }
                        else ret = (MsgBoxResult)actOwrite;
                        // The answer, whether asked or reused, is kept both locally and in
                        // "*OBJ_LIB*" OWRITE. Recursive calls and later siblings read it from
                        // there.
                        actOwrite = (int)ret;

                        Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", "OWRITE"), actOwrite);
                    }
                    // New names, and duplicates answered yes or yes to all, are copied. Any other
                    // answer leaves the existing target entry untouched.
                    if (isNew || MsgBoxResult.Yes == (MsgBoxResult)actOwrite || MsgBoxResult.YesToAll == (MsgBoxResult)actOwrite) // Fall A: neuer Objektname
                    {
                        // Daten laden
                        DataItem libData = CFG.cfgGet<DataItem>(olbSource, path, isDwgSrcCplFormat ? Cpl_Net.Main.strLibName(Convert.ToString(obj1)) : obj1);
                        // In the 2003 layout the source is read under strLibName of the wrapped
                        // obj1, since obj1 was replaced above. libImportedData hands the data to
                        // libImportData before it is stored under the target path.
                        Cpl_Net.Main.cfgSet(CFG.Path(olbTarget, objName, obj1), libImportedData(LibType, obj1, libData));

                        // Map erweitern
                        this.libMapAdd(LibType, Cpl_Net.Main.libRef(LibType, CFG.PathAsStrArr(objName, obj1)));
                    }
                    // Counts every object of this type, including duplicates that were skipped.
                    ++i;
                }
                else if (srcLibType == "FOLDER") // recursive search
                {
                    // For a folder, the attribute node is passed through libFolderMap, which
                    // merges its LABEL with "*LIB_FOLDER*" and drops KIND and REFX. The result is
                    // written back to the source before the recursion, so it is already in place
                    // when copied below.
                    objName = CFG.PathAsStrArr(path, obj1);
                    DataItem folderRoot = CFG.cfgGet<DataItem>(olbSource, objName, "");
                    DataItem folderData = CFG.cfgGet<DataItem>(olbSource, objName, "");
                    folderData = libFolderMap(objName, folderRoot, folderData);
                    Cpl_Net.Main.cfgSet(CFG.Path(olbSource, objName, ""), folderData);

                    // The recursion may create the target folder while copying objects into it.
                    i = CountLoadedObjects(CFG.PathAsStrArr(path, obj1), i);
                    // parent Folder anlegen
                    folderRoot = CFG.cfgGet<DataItem>(olbSource, objName, "");
                    // Builds the target folder path, using wrapped names in the 2003 layout. If
                    // the target folder exists but has no attribute node yet, the source folder's
                    // attributes are copied there.
                    string[] parentFolder = new string[0];
                    if (isDwgSrcCplFormat) foreach (string s in objName) parentFolder = CplArray.Append(parentFolder, Cpl_Net.Main.strLib("FOLDER", s));
                    else parentFolder = objName;
                    if (null != CFG.cfgDir(olbTarget, parentFolder) && null == CFG.cfgDir(olbTarget, parentFolder, ""))
                        Cpl_Net.Main.cfgSet(CFG.Path(olbTarget, parentFolder, ""), CFG.cfgGet<DataItem>(olbSource, objName, ""));
                }
            }
            return i;
        }
        /// <summary>
        /// Libs the folder map.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="root_data">The root_data.</param>
        /// <param name="folder_data">The folder_data.</param>
        /// <returns></returns>
        DataItem libFolderMap(string[] path, DataItem root_data, DataItem folder_data)
        {
            // Returns folder_data with LABEL merged and KIND and REFX removed. The "*LIB_FOLDER*"
            // TREE is keyed by unwrapped names, so path is mapped through strLibName first.
            path = Methods.MapCar<string, string>(path, item => Cpl_Net.Main.strLibName(item)); //item => libName

            string customerLabel_A = "";
            folder_data.get("LABEL", ref customerLabel_A);
            // A missing label is treated as "" so it can be compared with label B.
            customerLabel_A = string.IsNullOrEmpty(customerLabel_A) ? "" : customerLabel_A;
            // KIND and REFX are removed from the folder attributes before they are stored.
            folder_data.set("KIND", null);
            folder_data.set("REFX", null);

            // Label B is the one already held in the folder tree for this path; null also becomes
            // "".
            string customerLabel_B = CFG.cfgGet<string>("*LIB_FOLDER*", "TREE", path, "", "LABEL");
            customerLabel_B = string.IsNullOrEmpty(customerLabel_B) ? "" : customerLabel_B;

            // adapt Label from country file
            if (customerLabel_A != customerLabel_B)
            {
                // When the labels differ, label A is updated per country key from Dlg.countrys.
                // For each key where bezGet on label B is non-empty, that text is written into
                // label A with bezSet. Keys with no text in B leave A's text for that key
                // unchanged.
                object[] keyObjs = new object[0];
                Cpl_Net.Dlg.countrys().getKeyList(ref keyObjs);
                foreach (object obj in keyObjs)
                {
                    if (Cpl_Net.Main.bezGet(customerLabel_B, Convert.ToString(obj)) != "")
                        Cpl_Net.Main.bezSet(ref customerLabel_A,
                            Cpl_Net.Main.bezGet(customerLabel_B, Convert.ToString(obj)), Convert.ToString(obj));
                }
            }
            // lib Tree setzen
            bool folderSelection = (CFG.cfgGet<DataItem>("*LIB_FOLDER*", "TREE", path, "") == null);
            // folderSelection is taken before this write: it is true when the tree had no node for
            // the path. In that case the cached "*FOLDER_TREE*" is cleared after the merged label
            // is stored in both the tree and folder_data.
            Cpl_Net.Main.cfgSet(CFG.Path("*LIB_FOLDER*", "TREE", path, "", "LABEL"), customerLabel_A);
            folder_data.set("LABEL", customerLabel_A);
            if (folderSelection)
                Cpl_Net.Main.cfgSet(CFG.Path("*FOLDER_TREE*"), null);

            return folder_data;
        }
        /// <summary>
        /// Libs the map add.
        /// </summary>
        /// <param name="LibType">Type of the lib.</param>
        /// <param name="refObj">The reference obj.</param>
        void libMapAdd(string LibType, string refObj)
        {
            // Resolves refObj to its data and records every cross-reference key found there under
            // "*OBJ_LIB*" LibType XREF. Each key maps to a list that gains refObj through
            // lst_cons_uniq. Only the "BAR" type is scanned; for other types the pointer is just
            // opened and closed.
            string[] dbPath = new string[0];
            Cpl_Net.Main.libPath(refObj, ref dbPath, true);
            DataItem data_itm = Cpl_Net.Main.cfgGet(dbPath);
            DtaFilePointer dfp = DtaFilePointer.lobjOpen(data_itm);
            // A missing data pointer is replaced by an empty one, so the scans below run over
            // nothing instead of failing on null.
            if (dfp == null) dfp = new DtaFilePointer();

            if (LibType == "BAR") // xref from blocks, glazings, exchanges
            {
                string xrefkey = string.Empty;
                // bartemplates
                object[] keys = Cpl_Net.Main.lobjDir(dfp, new DataKey("BT"));
                // For each bar template under BT, a non-empty XREF string adds refObj to that
                // key's list.
                foreach (object key in keys)
                {
                    xrefkey = string.Empty;
                    dfp.get(CFG.Path("BT", key, "XREF"), ref xrefkey);
                    if (!string.IsNullOrEmpty(xrefkey))
                    {
                        string[] arr_ref = CFG.cfgGet<string[]>("*OBJ_LIB*", LibType, "XREF", xrefkey);
                        Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "XREF", xrefkey), cpl.lst_cons_uniq(refObj, arr_ref));
                    }
                }
                // glazings
                object[] glazings = new object[0];
                dfp.lobjDir(CFG.Path("GLAZING", "GD"), ref glazings);
                foreach (object glaz_key in glazings)
                {
                    object[] keys2 = new object[0];
                    dfp.lobjDir(CFG.Path("GLAZING", "GD", glaz_key), ref keys2);

                    foreach (object key in keys2)
                    {
                        xrefkey = string.Empty;
                        // Glazing entries under GLAZING GD add their XREF key when the get
                        // succeeds, except for the names "*GLAS1*" and "*GLAS2*".
                        if (dfp.get(CFG.Path("GLAZING", "GD", glaz_key, key, "XREF"), ref xrefkey)
                        && !CplArray.Contains(new string[] { "*GLAS1*", "*GLAS2*" }, xrefkey))
                        {
                            string[] arr_ref = CFG.cfgGet<string[]>("*OBJ_LIB*", LibType, "XREF", xrefkey);
                            Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "XREF", xrefkey), cpl.lst_cons_uniq(refObj, arr_ref));
                        }
                    }
                }
                // exchanges
                object[] exchanges = new object[0];
                // Exchange lines, three levels down under GLAZING EXCHG, count only when the line
                // key itself passes libRefp and has a non-empty XREF.
                dfp.dir(CFG.Path("GLAZING", "EXCHG"), ref exchanges);
                foreach (object exchg_key in exchanges)
                {
                    object[] keys2 = new object[0];
                    dfp.dir(CFG.Path("GLAZING", "EXCHG", exchg_key), ref keys2);

                    foreach (object key in keys2)
                    {
                        object[] keys3 = new object[0];
                        dfp.dir(CFG.Path("GLAZING", "EXCHG", exchg_key, key), ref keys3);

                        foreach (object key_line in keys3)
                        {
                            xrefkey = string.Empty;
                            dfp.get(CFG.Path("GLAZING", "EXCHG", exchg_key, key, key_line, "XREF"), ref xrefkey);
                            if (Cpl_Net.Main.libRefp((string)key_line) && !string.IsNullOrEmpty(xrefkey))
                            {
                                string[] arr_ref = CFG.cfgGet<string[]>("*OBJ_LIB*", LibType, "XREF", xrefkey);
                                Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "XREF", xrefkey), cpl.lst_cons_uniq(refObj, arr_ref));
                            }
                        }
                    }
                }
                // exchanges
                object[] exchng_keys = new object[0];
                // Under the top-level EXCHG, the entry keys themselves are the cross-reference
                // keys; no XREF value is read, and "NUL" is skipped.
                dfp.lobjDir("EXCHG", ref exchng_keys);
                foreach (object chng_key in exchng_keys)
                {
                    object[] objs2 = new object[0];
                    dfp.lobjDir(CFG.Path("EXCHG", chng_key), ref objs2);

                    objs2 = CplArray.Remove<object>(objs2, "NUL");
                    foreach (object dbKey in objs2)
                    {
                        string[] arr_ref = CFG.cfgGet<string[]>("*OBJ_LIB*", LibType, "XREF", dbKey);
                        Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "XREF", dbKey), cpl.lst_cons_uniq(refObj, arr_ref));
                    }
                }
            }
            // Closes the pointer opened or created above, on every path through this method.
            DtaFilePointer.close(ref dfp);
        }
        /// <summary>
        /// Libs the imported data.
        /// </summary>
        /// <param name="LibType">Type of the lib.</param>
        /// <param name="obj">The obj.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        DataItem libImportedData(string LibType, object obj, DataItem data)
        {
            // A key that is not a string gives an empty name. The name goes into a fresh item
            // passed with data to libImportData, and the same data reference that came in is
            // returned.
            string objName = obj.GetType() == typeof(string) ? (string)obj : string.Empty;
            DataItem subItm = new DataItem();
            subItm.set(null, objName);
            Cpl_Net.Main.libImportData(LibType, subItm, data);
            return data;
        }
        /// <summary>
        /// Updates the lib folder.
        /// </summary>
        /// <param name="path">The path.</param>
        void UpdateLibFolder(string[] path)
        {
            // Recursively walks the "*LIB_FOLDER*" TREE from path (null for the root). Each folder
            // with a non-empty LABEL has that label's country texts copied into three places: the
            // matching folder node of each loaded library type, the explorer folder entry, and the
            // drawing dictionary under "CPL_OBJ". Every folder is then descended into.
            object[] localLibArr = CFG.Path("*LIB_FOLDER*", "TREE");
            // A level with no entries is treated as an empty list. The "" attribute key is removed
            // because it is not a subfolder.
            List<object> subKeys = new List<object>(CFG.cfgDir(localLibArr, path) ?? new object[0]);
            subKeys.Remove("");
            foreach (object key in subKeys)
            {
                string newLabel = CFG.cfgGet<string>(localLibArr, path, key, "", "LABEL");
                if (!string.IsNullOrEmpty(newLabel))
                {
                    // update customer label
                    string folderPath = Cpl_Net.Main.ateRef("FOLDER", CFG.PathAsStrArr((object)path ?? "", key));
                    string[] arr_folderPath = new string[0];
                    // das allgemeine Folder in der Athena Explorer
                    Cpl_Net.Main.atePath(folderPath, ref arr_folderPath, true);
                    // The drawing dictionary path is built from the explorer path cut with
                    // lst_cut, with "CPL_OBJ" put in front.
                    List<string> arr_CplPath = new List<string>(cpl.lst_cut(arr_folderPath, 1));
                    arr_CplPath.Insert(0, "CPL_OBJ");

                    string localPath = Cpl_Net.Main.libRef("FOLDER", CFG.PathAsStrArr(path, key));
                    string[] arr_locPath = new string[0];
                    Cpl_Net.Main.libPath(localPath, ref arr_locPath, true);
                    // update customer label of Subfolder
                    DataItem data_itm = Cpl_Net.Main.atetypes();
                    object[] arr = new object[0];
                    if (data_itm != null) data_itm.getKeyList(ref arr);
                    foreach (string libType in arr)
                    {
                        object[] libDir = CFG.cfgDir("*OBJ_LIB*", libType, "LIB");
                        if (libDir != null && libDir.Length > 0)
                        {
                            localPath = Cpl_Net.Main.libRef(libType, CFG.PathAsStrArr(path, key));
                            Cpl_Net.Main.libPath(localPath, ref arr_locPath, false);
                            string customerLabel = CFG.cfgGet<string>(arr_locPath, "", "LABEL");
                            if (!string.IsNullOrEmpty(customerLabel))
                            {
                                DataItem countryKeys = Cpl_Net.Dlg.countrys();
                                object[] countryArr = null;
                                if (countryKeys != null) countryKeys.getKeyList(ref countryArr);
                                // For every country key, the text from newLabel replaces that
                                // key's text in the existing label, which is then stored back.
                                foreach (string obj in countryArr)
                                    Cpl_Net.Main.bezSet(ref customerLabel, Cpl_Net.Main.bezGet(newLabel, obj), obj);
                                Cpl_Net.Main.cfgSet(CFG.Path(arr_locPath, "", "LABEL"), customerLabel);
                            }
                        }
                    }
                    // update customer label of official folderlabel
                    string custLabel = CFG.cfgGet<string>(arr_folderPath, "", "LABEL");
                    // The explorer folder entry's label is updated the same way, again only when
                    // it is non-empty.
                    if (!string.IsNullOrEmpty(custLabel))
                    {
                        DataItem countryKeys = Cpl_Net.Dlg.countrys();
                        object[] countryArr = null;
                        if (countryKeys != null) countryKeys.getKeyList(ref countryArr);
                        foreach (string obj in countryArr)
                            Cpl_Net.Main.bezSet(ref custLabel, Cpl_Net.Main.bezGet(newLabel, obj), obj);
                        Cpl_Net.Main.cfgSet(CFG.Path(arr_folderPath, "", "LABEL"), custLabel);
                    }
                    // The dictionary label is only touched when the "CPL_OBJ" path lists entries.
                    // It is read and written through a read-write dictionary pointer on that node
                    // and closed afterwards.
                    string[] libPath = Cpl_Net.Main.dictDir(arr_CplPath.ToArray());
                    if (libPath != null && libPath.Length > 0)
                    {
                        Ename folderNode = Cpl_Net.Main.dictObj(arr_CplPath.ToArray());
                        DtaFilePointer dfp = DtaFilePointer.open(DtaType.DICTIONARY, DtaFilePointer.kReadWrite, folderNode, null);
                        dfp.get(CFG.Path("", "LABEL"), ref custLabel);
                        // change country codes
                        DataItem countryKeys = Cpl_Net.Dlg.countrys();
                        object[] countryArr = null;
                        if (countryKeys != null) countryKeys.getKeyList(ref countryArr);

                        foreach (string obj in countryArr)
                            Cpl_Net.Main.bezSet(ref custLabel, Cpl_Net.Main.bezGet(newLabel, obj), obj);
                        dfp.set(CFG.Path("", "LABEL"), custLabel);
                        DtaFilePointer.close(ref dfp);
                    }
                }
                // The root call starts from an empty array. Each key, labelled or not, is
                // descended into with the key appended.
                if (path == null) path = new string[0];
                UpdateLibFolder(CplArray.Append(path, (string)key));
            }
        }
        /// <summary>
        /// Closes this instance.
        /// </summary>
        /// <returns></returns>
        internal bool Close()
        {
            // Save last
            bool lbr_chg = CFG.cfgGet<bool>("*OBJ_LIB*", LibType, "LBR_CHG");
            // Only a changed library prompts. A No answer skips saving, but the unload below still
            // runs and the changes are discarded.
            if (lbr_chg)
            {
                string msg = Cpl_Net.Main.getMsg("ATH_OBJ022", "Bibliothek wurde geändert") + "\n"
                             + Cpl_Net.Main.getMsg("ATH_OBJ023", "Speichern");
                DialogResult ret = MessageBox.Show(msg, "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Each branch below saves and clears the change flag; a library with no file yet
                // (one only added) is saved under a name the user picks.
                if (lbr_chg && ret == DialogResult.Yes)
                {
                    // Save reads the same LBR path, so the checks here only decide between Save
                    // and SaveAs.
                    string curLib = CFG.cfgGet<string>("*OBJ_LIB*", LibType, "LBR") ?? "";
                    string libFileName = System.IO.Path.GetFileName(curLib);
                    // GetExtension is only called when curLib is not empty.
                    string libExt = curLib.Length > 0 ? System.IO.Path.GetExtension(curLib) : "";
                    // A .olbx file is saved directly, and a .olb file when libDwgIsTree holds.
                    // Otherwise an existing path is saved as is, and an empty path goes through
                    // SaveAs to ask for a file.
                    if (curLib.Length > 0 && libExt == ".olbx")
                    {
                        Save();
                        Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
                    }
                    else if (curLib.Length > 0 && libExt == ".olb" && cpl.libDwgIsTree())
                    {
                        Save();
                        Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
                    }
                    else
                    {
                        if (curLib.Length > 0) Save();
                        else SaveAs();
                        Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
                    }
                }
            }

            // unload file path and name
            Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR"), null);
            // The file path, library data, display name and XREF map are all dropped, so this type
            // has no loaded library afterwards. Close returns true in every case.
            Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LIB"), null);
            Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_NAM"), null);
            Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "XREF"), null);

            Cpl_Net.Main.cfgSet(CFG.Path("*LIB_TREE*", LibType), null);    // clear actual user selection path
            Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
            return true;

        }
        /// <summary>
        /// Saves this instance.
        /// </summary>
        /// <returns></returns>
        internal bool Save()
        {
            string libPath = CFG.cfgGet<string>("*OBJ_LIB*", LibType, "LBR") ?? "";
            // An unset or empty path saves nothing but still returns true.
            if (libPath.Length > 0)
            {
                string libExt = libPath.Length > 0 ? System.IO.Path.GetExtension(libPath) : "";
                // Dispatches on the extension. Any other extension writes no file, but LBR is
                // stored again, the change flag is cleared and the saved message is still shown.
                if (libExt == ".olbx") libOlbxSave(libPath);
                else if (libExt == ".olb") libOlbSave(libPath);

                Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR"), libPath);
                Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
                string msg = libPath + "\n"
                   + Cpl_Net.Main.getMsg("ATH_OBJ030", "Daten gespeichert");
                MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return true;
        }
        /// <summary>
        /// Libs the olb save.
        /// </summary>
        /// <param name="fnam">The fnam.</param>
        void libOlbSave(string fnam)
        {
            // The old file is read first, so the entries of other library types in it are kept;
            // this type's entries are then rebuilt from the in-memory library.
            Cpl_Net.Main.cfgSet("*TMP*", null);
            // cpl_file_find decides whether there is an existing file to merge into. A new file
            // starts from the empty scratch area.
            string libPath = "";
            if (Cpl_Net.Main.cpl_file_find(fnam, ref libPath))
                Cpl_Net.Main.cfgBread(fnam, "*TMP*");
            // convert to OLB format
            object[] areaKeys = new object[0];
            object[] libTypes = new object[0];
            object[] libObjs = new object[0];

            Cpl_Net.Main.cfgDir("*TMP*", ref areaKeys);
            // For each top-level area of the old file whose FOLDER-wrapped name has no entries in
            // the in-memory library, this type's branch is removed under every second-level node.
            // Nodes left empty are dropped, and any area left empty is dropped as well.
            foreach (object area in areaKeys)
            {
                string areaNam = Cpl_Net.Main.strLib("FOLDER", (string)area);
                // wenn main.libdir nicht leer ist, gibt's im tmp file unterverzeichnis?
                object[] subDir = new object[0];
                if (!Cpl_Net.Main.cfgDir(CFG.Path("*OBJ_LIB*", LibType, "LIB", areaNam), ref subDir))
                {
                    Cpl_Net.Main.cfgDir(CFG.Path("*TMP*", area), ref libTypes);
                    foreach (string libTypeStr in libTypes)
                    {
                        Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", area, libTypeStr, LibType), null);
                        if (!Cpl_Net.Main.cfgDir(CFG.Path("*TMP*", area, libTypeStr), ref libObjs))
                            Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", area, libTypeStr), null);
                    }
                }
                libTypes = new object[0];
                if (!Cpl_Net.Main.cfgDir(CFG.Path("*TMP*", area), ref libTypes))
                {
                    Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", area), null);
                }
            }
            // convert to file format
            object[] arr = new object[0];
            // Each in-memory area is then written back under its unwrapped name, attributes first.
            // Under the old area's children, this type's branch is removed where memory has no
            // matching FOLDER. For each in-memory subarea, this type's branch is replaced by its
            // current items.
            Cpl_Net.Main.cfgDir(CFG.Path("*OBJ_LIB*", LibType, "LIB"), ref arr);
            foreach (string area in arr)
            {
                string areaNam = Cpl_Net.Main.strLibName(area);
                Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", areaNam, ""), CFG.cfgGet<DataItem>("*OBJ_LIB*", LibType, "LIB", area, ""));
                libTypes = new object[0];
                Cpl_Net.Main.cfgDir(CFG.Path("*TMP*", areaNam), ref libTypes);
                foreach (string libTypeStr in libTypes)
                {
                    object[] subDir = new object[0];
                    if (!Cpl_Net.Main.cfgDir(CFG.Path("*OBJ_LIB*", LibType, "LIB", area, Cpl_Net.Main.strLib("FOLDER", libTypeStr)), ref subDir))
                        Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", areaNam, libTypeStr, LibType), null);

                }
                // create subarea

                object[] subAreas = new object[0];
                Cpl_Net.Main.cfgDir(CFG.Path("*OBJ_LIB*", LibType, "LIB", area), ref subAreas);
                foreach (string subArea in subAreas)
                {
                    string label = Cpl_Net.Main.strLibName(subArea);
                    Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", areaNam, label, LibType), null);
                    Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", areaNam, label, ""), CFG.cfgGet<DataItem>("*OBJ_LIB*", LibType, "LIB", area, subArea, ""));

                    object[] itemKeys = new object[0];
                    Cpl_Net.Main.cfgDir(CFG.Path("*OBJ_LIB*", LibType, "LIB", area, subArea), ref itemKeys);
                    foreach (string itemKey in itemKeys)
                    {
                        DataItem data_itm = CFG.cfgGet<DataItem>("*OBJ_LIB*", LibType, "LIB", area, subArea, itemKey);
                        if (data_itm == null)
                            data_itm = new DataItem();
                        // Each item gets PROD and SYS set to its area and subarea names. These are
                        // the entries libOlbToOlbx removes when converting to .olbx.
                        data_itm.set(new object[] { "", "PROD" }, areaNam);
                        data_itm.set(new object[] { "", "SYS" }, label);

                        Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", areaNam, label, LibType, Cpl_Net.Main.strLibName(itemKey)), data_itm);
                    }
                }
            }
            // The merged scratch area is written to fnam, which becomes the current file with no
            // pending changes.
            Cpl_Net.Main.cfgBwrite(fnam, "*TMP*");
            Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR"), fnam);
            Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
        }
        /// <summary>
        /// Libs the olbx save.
        /// </summary>
        /// <param name="fnam">The fnam.</param>
        void libOlbxSave(string fnam)
        {
            // Reads the existing file into the scratch area. Every object of this type and every
            // emptied folder is removed, and then the in-memory library is written over it, so
            // other types stored in the file are kept.
            Cpl_Net.Main.cfgSet("*TMP*", null);
            Cpl_Net.Main.cfgBread(fnam, "*TMP*");
            //       . set not valid Objs to null,
            //          delete empty folders
            libOlbxTypePurge(null);

            //       . add missing information of renamed Obj
            libOlbxObjSave(null);

            // add or change FORMAT Information
            Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", "", "CHANGE"), (double)Cpl_Net.Main.acadGetVar("cdate"));
            // The header gets CHANGE from the drawing variable cdate, TYPE "LIBRARY" and FORMAT
            // "2014".
            Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", "", "TYPE"), "LIBRARY");
            Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", "", "FORMAT"), "2014");
            string cdate = CFG.cfgGet<string>("*TMP*", "", "CREATE");
            // CREATE is only filled when it reads as "". It comes from the file's creation time
            // when cpl_file_find finds the file, and otherwise is copied from CHANGE.
            if (cdate == "")
            {
                string libPath = "";
                if (Cpl_Net.Main.cpl_file_find(fnam, ref libPath))
                {
                    DateTime t_create = System.IO.File.GetCreationTime(fnam);
                    Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", "", "CREATE"), t_create.ToString("yyyyMMdd.hhmm"));
                }
                else
                {
                    cdate = CFG.cfgGet<string>("*TMP*", "", "CHANGE");
                    if (cdate.Length > 0)
                        Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", "", "CREATE"), cdate);
                }
            }

            // write
            Cpl_Net.Main.cfgBwrite(fnam, "*TMP*");

        }
        /// <summary>
        /// Libs the olbx type purge.
        /// </summary>
        /// <param name="path">The path.</param>
        void libOlbxTypePurge(object[] path)
        {
            // Recursively deletes from "*TMP*" every node whose TYPE equals this library type.
            // Folders are processed first and removed once they hold nothing but their attribute
            // node. Nodes of any other type are left as they are.
            object[] libPath = CFG.Path("*TMP*");

            foreach (object obj in CplArray.Remove<object>(CFG.cfgDir(libPath, path), ""))
            {
                string libType = CFG.cfgGet<string>(libPath, path, obj, "", "TYPE");

                if ("FOLDER" == libType) // ist Foldername
                {
                    libOlbxTypePurge(CFG.Path(path, obj));
                    // Checked after the recursion, so a folder emptied by purging its children is
                    // removed as well.
                    if (CplArray.Remove<object>(CFG.cfgDir(libPath, path, obj), "").Length == 0)
                        Cpl_Net.Main.cfgSet(CFG.Path(libPath, path, obj), null); //Empty Folder 
                }
                else if (LibType == libType)
                    Cpl_Net.Main.cfgSet(CFG.Path(libPath, path, obj), null);
            }
        }
        /// <summary>
        /// Libs the olbx object save.
        /// </summary>
        /// <param name="path">The path.</param>
        void libOlbxObjSave(object[] path)
        {
            // Copies the in-memory library into "*TMP*" level by level. A folder's attribute node
            // is copied only when the scratch folder has no children, but CHANGE and LABEL always
            // come from memory. Every non-folder node is copied whole, replacing the file's
            // version.
            object[] objPath = CFG.Path("*OBJ_LIB*", LibType, "LIB"),
                      libPath = CFG.Path("*TMP*");

            foreach (object obj in CplArray.Remove<object>(CFG.cfgDir(objPath, path), ""))
            {
                string libType = CFG.cfgGet<string>(objPath, path, obj, "", "TYPE");

                if ("FOLDER" == libType)
                {
                    if (CplArray.Remove<object>(CFG.cfgDir(libPath, path, obj), "").Length == 0)
                        Cpl_Net.Main.cfgSet(
                            CFG.Path(libPath, path, obj, ""),
                            Cpl_Net.Main.cfgGet(CFG.Path(objPath, path, obj, "")));

                    string updateTime = CFG.cfgGet<string>(objPath, path, obj, "", "CHANGE"),
                           customerLabel = CFG.cfgGet<string>(objPath, path, obj, "", "LABEL");

                    Cpl_Net.Main.cfgSet(CFG.Path(libPath, path, obj, "", "CHANGE"), updateTime);
                    Cpl_Net.Main.cfgSet(CFG.Path(libPath, path, obj, "", "LABEL"), customerLabel);
                    libOlbxObjSave(CFG.Path(path, obj));
                }
                else
                    Cpl_Net.Main.cfgSet(CFG.Path(libPath, path, obj), Cpl_Net.Main.cfgGet(CFG.Path(objPath, path, obj)));
            }
        }
        /// <summary>
        /// Saves as.
        /// </summary>
        /// <returns></returns>
        internal string SaveAs()
        {
            // path des akt. bearbeitenden files holen
            string libPath = CFG.cfgGet<string>("*OBJ_LIB*", LibType, "LBR") ?? "",
                   libExt = System.IO.Path.GetExtension(libPath); // .olbx
            // Strips the extension, so "C:/x/lib.olbx" becomes "C:/x/lib". Both the .olb and .olbx
            // names are built from that stem.
            if (!string.IsNullOrEmpty(libExt))
                libPath = libPath.Replace(libExt, "");

            // When only the .olb variant exists, libOlbToOlbx converts it and writes the .olbx
            // before the dialog opens. The default name then points to a file that exists.
            string type1 = libPath.Length > 0 ? libPath + ".olb" : "",
                   type2 = type1.Length > 0 ? libPath + ".olbx" : "",
                   libPathAsk = "";
            // wenn das akt alte format ist selber machen, wenn olb.lb  noch nicht existiert
            if (type1.Length > 0 && Cpl_Net.Main.cpl_file_find(type1, ref libPathAsk) && !Cpl_Net.Main.cpl_file_find(type2, ref libPathAsk))
                libOlbToOlbx(type1, true);

            // File Dialog aufbauen mit default directory oder dem pfad der akt Zeichnung //////////////
            libPathAsk = libPath.Length > 0 ? type2 : "";
            // With no current library, the dialog starts in the drawing's folder, taken from
            // DWGPREFIX with forward slashes.
            if (libPathAsk.Length == 0)
            {
                libPathAsk = (string)Cpl_Net.Main.acadGetVar("DWGPREFIX");
                libPathAsk = libPathAsk.Replace("\\", "/");
            }
            ///////////////////////////////////////////////////////////////////////////////////////////
            string libFileName = "";
            // The first element of the returned array is the chosen file. An empty array saves
            // nothing, and "" is returned.
            string[] extAndfilNam = Cpl_Net.Main.dlFileSelect(Cpl_Net.Main.getMsg("ATH_OBJ031", "Sichern als"),
                "olbx", libPathAsk, 1729);

            if (extAndfilNam.Length > 0)
            {
                libFileName = extAndfilNam[0];

                // The chosen file is always written by libOlbxSave, which then becomes the current
                // library with no pending changes.
                libOlbxSave(libFileName);
                Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR"), libFileName);
                Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
                string msg = libFileName + "\n"
                  + Cpl_Net.Main.getMsg("ATH_OBJ030", "Daten gespeichert");
                MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return libFileName;
        }
        /// <summary>
        /// Libs the olb to olbx.
        /// </summary>
        /// <param name="fnam">The fnam.</param>
        /// <param name="save">if set to <c>true</c> [save].</param>
        /// <returns></returns>
        string libOlbToOlbx(string fnam, bool save)
        {
            // The output is the same file with the extension .olbx, in the same folder.
            string libFileName = System.IO.Path.GetFileName(fnam);
            // The output is the input path with its extension changed. An empty file name part
            // leaves it "".
            if (libFileName.Length > 0) libFileName = System.IO.Path.ChangeExtension(fnam, ".olbx");

            // areasPath is the scratch root. After fnam is read into it, every loop below reshapes
            // the file's data in "*TMP*".
            object[] areasPath = CFG.Path("*TMP*");
            DateTime create_t = System.IO.File.GetCreationTime(fnam);
            // With save set, CHANGE gets the current time and FORMAT "2014". Without it, both
            // timestamps are the file's creation time and FORMAT is "2006".
            DateTime modify_t = save ? DateTime.Now : create_t;

            Cpl_Net.Main.cfgSet("*TMP*", null);
            Cpl_Net.Main.cfgBread(fnam, "*TMP*");
            // add Information to TMP Path
            Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", "", "FORMAT"), save ? "2014" : "2006");
            Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", "", "CREATE"), create_t.ToString("yyyyMMdd.hhmm"));
            Cpl_Net.Main.cfgSet(CFG.Path("*TMP*", "", "CHANGE"), modify_t.ToString("yyyyMMdd.hhmm"));

            // loop to import Data
            object[] arr_keys = new object[0],
                     arrKeys = new object[0],
                     arrKeys2 = new object[0],
                     arrKeys3 = new object[0];

            // Reshapes the nested area/subarea/type/item layout. Area and subarea keys are renamed
            // to FOLDER-wrapped names, and items move up one level under a name wrapped with their
            // type. Each new node gets LABEL, CREATE, CHANGE and TYPE, and REFX, PROD and SYS are
            // removed.
            Cpl_Net.Main.cfgDir(areasPath, ref arr_keys);
            foreach (object area in arr_keys)
            {
                DataItem sData;
                string areaNam = Cpl_Net.Main.strLib("FOLDER", (string)area);

                string areaCustomerLabel = "";
                // A plain value stored on the old area key is carried over to the wrapped key
                // before the old key is removed.
                if (Cpl_Net.Main.cfgGet(CFG.Path(areasPath, area), ref areaCustomerLabel))
                    Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam), areaCustomerLabel);
                Cpl_Net.Main.cfgSet(CFG.Path(areasPath, area), null); // remove booster folder

                string customerLabel = "";
                // LABEL is set to "" only when it is absent; an existing label is kept.
                if (!Cpl_Net.Main.cfgGet(CFG.Path(areasPath, areaNam, "", "LABEL"), ref customerLabel))
                    Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, "", "LABEL"), "");

                Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, "", "CREATE"), create_t.ToString("yyyyMMdd.hhmm"));
                Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, "", "CHANGE"), modify_t.ToString("yyyyMMdd.hhmm"));
                Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, "", "TYPE"), "FOLDER");

                Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, "", "REFX"), null);

                // subarea directory
                Cpl_Net.Main.cfgDir(CFG.Path(areasPath, areaNam), ref arrKeys);
                foreach (object subArea in arrKeys)
                {
                    string subAreaNam = Cpl_Net.Main.strLib("FOLDER", (string)subArea);
                    areaCustomerLabel = "";
                    if (Cpl_Net.Main.cfgGet(CFG.Path(areasPath, areaNam, subArea), ref areaCustomerLabel))
                        Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, subAreaNam), areaCustomerLabel);
                    Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, subArea), null); // remove booster folder
                    customerLabel = "";
                    if (!Cpl_Net.Main.cfgGet(CFG.Path(areasPath, areaNam, subAreaNam, "", "LABEL"), ref customerLabel))
                        Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, subAreaNam, "", "LABEL"), "");
                    Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, subAreaNam, "", "CREATE"), create_t.ToString("yyyyMMdd.hhmm"));
                    Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, subAreaNam, "", "CHANGE"), modify_t.ToString("yyyyMMdd.hhmm"));
                    Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, subAreaNam, "", "TYPE"), "FOLDER");

                    Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, subAreaNam, "", "REFX"), null);
                    // item directory
                    Cpl_Net.Main.cfgDir(CFG.Path(areasPath, areaNam, subAreaNam), ref arrKeys2);
                    foreach (object itemTyp in arrKeys2)
                    {
                        Cpl_Net.Main.cfgDir(CFG.Path(areasPath, areaNam, subAreaNam, itemTyp), ref arrKeys3);
                        foreach (object itemNam in arrKeys3)
                        {
                            string itemNamef = Cpl_Net.Main.strLib((string)itemTyp, (string)itemNam);
                            sData = Cpl_Net.Main.cfgGet(CFG.Path(areasPath, areaNam, subAreaNam, itemTyp, itemNam));
                            Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, subAreaNam, itemNamef), sData);
                            string libType = "";
                            // An item keeps its own TYPE when it has one, and otherwise gets the
                            // name of the type directory it came from.
                            if (!Cpl_Net.Main.cfgGet(CFG.Path(areasPath, areaNam, subAreaNam, itemNamef, "", "TYPE"), ref libType))
                                Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, subAreaNam, itemNamef, "", "TYPE"), itemTyp);
                            Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, subAreaNam, itemNamef, "", "CREATE"), create_t.ToString("yyyyMMdd.hhmm"));
                            Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, subAreaNam, itemNamef, "", "CHANGE"), modify_t.ToString("yyyyMMdd.hhmm"));
                            Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, subAreaNam, itemNamef, "", "PROD"), null);// remove booster folder
                            Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, subAreaNam, itemNamef, "", "SYS"), null);// remove booster folder

                        }

                        // The type directory is removed once all its items have been moved up.
                        Cpl_Net.Main.cfgSet(CFG.Path(areasPath, areaNam, subAreaNam, itemTyp), null); // remove booster folder
                    }
                }
            }
            object[] arr = new object[0];
            Cpl_Net.Main.cfgDir(areasPath, ref arr);
            // The file is written only when saving and some area remains. The returned name is ""
            // whenever the scratch root is empty, whether or not save was requested.
            if (arr.Length > 0 && save)
            {
                Cpl_Net.Main.cfgBwrite(libFileName, "*TMP*");
                Cpl_Net.Main.cfgSet("*TMP*", null);
            }
            return ((arr.Length > 0) ? libFileName : "");
        }
        /// <summary>
        /// Adds this instance.
        /// </summary>
        /// <returns></returns>
        internal bool Add()
        {
            // With no current library, the dialog starts in the drawing's folder, with forward
            // slashes.
            string libPath = CFG.cfgGet<string>("*OBJ_LIB*", LibType, "LBR");
            if (string.IsNullOrEmpty(libPath))
            {
                libPath = (string)Cpl_Net.Main.acadGetVar("dwgprefix");
                libPath = libPath.Replace("\\", "/");
            }
            string[] filNam_libName = Cpl_Net.Main.dlFileSelect(Cpl_Net.Main.getMsg("ATH_OBJ027", "Öffnen"),
                       "olb", libPath, 1728);
            if (filNam_libName.Length > 0)
            {
                // Only a chosen file with the .olb extension is imported; any other choice returns
                // false.
                string libFileName = filNam_libName[0];
                // check Ext ... .olb
                if (System.IO.Path.GetExtension(libFileName) == ".olb")
                {
                    // get lib names
                    Cpl_Net.Main.cfgSet("*TMP*", null);
                    int mlibCount = 0;
                    mlibCount = LoadLibrary(libFileName);
                    // Zero objects found shows a message and returns false without setting
                    // LBR_CHG. Any import marks the library as changed so that Close prompts for
                    // saving.
                    if (mlibCount == 0)
                    {
                        string msg = Cpl_Net.Main.getMsg("ATH_OBJ028", "Keine Objekte gefunden");
                        MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    else Cpl_Net.Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), 1);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Removes the specified tree node is folder.
        /// </summary>
        /// <param name="treeNodeIsFolder">if set to <c>true</c> [tree node is folder].</param>
        internal void Remove(bool treeNodeIsFolder)
        {
            // CUR_SRC says whether the tree shows the drawing ("DWG") or a library file ("LBR").
            // Any other value does nothing.
            string curLayer = "";
            // Active eTree is a DWG spec
            Cpl_Net.Main.cfgGet(CFG.Path("*OBJ_LIB*", LibType, "CUR_SRC"), ref curLayer);
            // In drawing mode the prompt names the stored DWG_OBJ by its label.
            if ("DWG" == curLayer)
            {
                string msg = Cpl_Net.Main.getMsg("ATH_DCL_0000_064", "Aktuelle Zeichnung") + "\n";
                Ename dwgObj = new Ename();
                Cpl_Net.Main.cfgGet(CFG.Path("*OBJ_LIB*", LibType, "DWG_OBJ"), ref dwgObj);
                msg += Cpl_Net.Main.lobjLabel(dwgObj, null) + "\n";
                msg += Cpl_Net.Main.getMsg("ATH_OBJ025", "Objekt entfernen");
                MessageBox.Show(msg, "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            // Active eTree is a LIB spec
            else if ("LBR" == curLayer)
            {
                // get filepath from libfile
                string curFile = "";
                Cpl_Net.Main.cfgGet(CFG.Path("*OBJ_LIB*", LibType, "LBR_NAM"), ref curFile);
                string[] path = new string[0];
                string msg = Cpl_Net.Main.getMsg("ATH_DCL_0000_074", "Aktuelle Bibliothek") + "\n";
                // For a folder, the prompt shows the last element of the resolved path, unwrapped.
                // For an object it shows the removal message.
                if (treeNodeIsFolder)
                {
                    Cpl_Net.Main.libPath(curFile, ref path, false);
                    if (path.Length > 0)
                        msg += Cpl_Net.Main.strLibName(path[path.Length - 1]);
                }
                else msg += Cpl_Net.Main.getMsg("ATH_OBJ025", "Objekt entfernen");
                DialogResult ret = MessageBox.Show(msg, "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // On Yes, the path is resolved again with the flag set to !treeNodeIsFolder.
                if (ret == DialogResult.Yes)
                {
                    path = new string[0];
                    Cpl_Net.Main.libPath(curFile, ref path, !treeNodeIsFolder);
                }
            }
        }
        /// <summary>
        /// Purges the specified LibObject.
        /// </summary>
        /// <param name="libObj">The lib object.</param>
        /// <param name="libtype">The libtype.</param>
        /// <returns></returns>
        internal bool Purge(Ename libObj, string libtype)
        {
            // When libDwgIsTree holds, the "CPL_OBJ" dictionary tree is walked recursively;
            // otherwise each type's object dictionary is walked flat. In both cases an object with
            // empty REF and XREF arrays under CPL_LOBJ is cleared with set(null, null).
            if (cpl.libDwgIsTree())
            {
                // get AthObjRoot Object
                if (Ename.isNullOrEmpty(libObj))
                {
                    // With no root given, the "CPL_OBJ" dictionary is used if the drawing lists
                    // one. If it is still empty, nothing is purged.
                    string[] subdictnam = Cpl_Net.Main.dictDir("CPL_OBJ");
                    if (subdictnam.Length > 0)
                        libObj = Cpl_Net.Main.dictObj(new string[] { "CPL_OBJ" });
                }
                if (!Ename.isNullOrEmpty(libObj))
                {
                    Ename[] objs = Cpl_Net.Main.objDictDir(libObj);
                    for (int i = 0; i < objs.Length; ++i)
                    {
                        Ename obj = objs[i];
                        DtaFilePointer dfp0 = DtaFilePointer.lobjOpen(obj);
                        string sType = "";
                        Cpl_Net.Main.objectType(obj, ref sType); //DICTIONARY or BAR
                        string sLibtype = "";
                        dfp0.lobjGet(CFG.Path("", "TYPE"), ref sLibtype);

                        // check number of ref
                        Ename[] refs = new Ename[0];
                        // n and m are the numbers of references and cross-references recorded for
                        // obj. Each array pointer is closed right after it is read.
                        DtaFilePointer dfp = DtaFilePointer.open(
                                DtaType.ARRAY,
                                DtaFilePointer.kReadWrite,
                                CFG.Path("CPL_LOBJ", "REF"), null);
                        dfp.get(obj, ref refs);
                        int n = refs.Length;
                        DtaFilePointer.close(ref dfp);
                        dfp = DtaFilePointer.open(
                                DtaType.ARRAY,
                                DtaFilePointer.kReadWrite,
                                CFG.Path("CPL_LOBJ", "XREF"), null);
                        dfp.get(obj, ref refs);
                        int m = refs.Length;
                        DtaFilePointer.close(ref dfp);

                        // Sub-dictionaries are purged first. Afterwards, if libObj still lists
                        // entries, obj's CREATE is stamped with the current drawing date;
                        // otherwise obj is deleted.
                        if (sType == "DICTIONARY")
                        {
                            Purge(obj, libtype);

                            if (Cpl_Net.Main.objDictDir(libObj).Length > 0)
                                dfp0.lobjSet(CFG.Path("", "CREATE"), (double)Cpl_Net.Main.acadGetVar("cdate"));
                            else
                                Cpl_Net.Main.entDel(obj);
                        }
                        else if ((libtype.Length == 0 || libtype == sLibtype) && n == 0 && m == 0)
                        {
                            dfp0.set(null, null); // das ist noch der alte Weg, der Pointer wird gelöscht
                        }

                        DtaFilePointer.close(ref dfp0);
                    }
                }
            }
            else
            {
                object[] libtypes = new object[0];
                // An empty libtype means all types listed by atetypes. A non-empty one limits the
                // walk to that type.
                if (libtype.Length > 0) libtypes = new object[] { libtype };
                else
                {
                    DataItem data_itm = Cpl_Net.Main.atetypes();
                    if (data_itm != null) data_itm.getKeyList(ref libtypes);
                }
                foreach (string key in libtypes)
                {
                    string prg_key = Cpl_Net.Main.objDict(key);
                    Ename[] objs = Cpl_Net.Main.objDictDir(prg_key);
                    for (int i = 0; i < objs.Length; ++i)
                    {
                        Ename obj = objs[i];
                        DtaFilePointer dfp0 = DtaFilePointer.lobjOpen(obj);
                        // check number of ref
                        Ename[] refs = new Ename[0];
                        DtaFilePointer dfp = DtaFilePointer.open(
                                DtaType.ARRAY,
                                DtaFilePointer.kReadWrite,
                                CFG.Path("CPL_LOBJ", "REF"), null);
                        dfp.get(obj, ref refs);
                        int n = refs.Length;
                        DtaFilePointer.close(ref dfp);
                        dfp = DtaFilePointer.open(
                                DtaType.ARRAY,
                                DtaFilePointer.kReadWrite,
                                CFG.Path("CPL_LOBJ", "XREF"), null);
                        dfp.get(obj, ref refs);
                        int m = refs.Length;
                        DtaFilePointer.close(ref dfp);
                        if (n == 0 && m == 0) dfp0.set(null, null);
                        // das ist noch der alte Weg, der Pointer wird gelöscht
                        DtaFilePointer.close(ref dfp0);
                    }
                }
            }
            // Purge returns true in every case.
            return true;
        }

        /// <summary>
        /// Renames the specified tn.
        /// </summary>
        /// <param name="tn">The tn.</param>
        /// <param name="oldStr">The old string.</param>
        /// <param name="newStr">The new string.</param>
        /// <returns></returns>
        internal bool Rename(TreeNode tn, string oldStr, ref string newStr)
        {
            // A rename only happens in drawing mode. Library mode and invalid names return false.
            string curLayer = "";
            Cpl_Net.Main.cfgGet(CFG.Path("*OBJ_LIB*", LibType, "CUR_SRC"), ref curLayer);
            // newStr is normalized by strName and passed back through the ref parameter, so the
            // caller sees the normalized name. If it comes back empty, a message is shown and
            // false is returned.
            newStr = Cpl_Net.Main.strName(newStr);
            if (string.IsNullOrEmpty(newStr))
            {
                MessageBox.Show(Cpl_Net.Main.getMsg("ATH_OBJ026", "Eintragung ungültig"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if ("DWG" == curLayer)
            {
                Ename dwgObj = new Ename();
                bool retDwg = Cpl_Net.Main.cfgGet(CFG.Path("*OBJ_LIB*", LibType, "DWG_OBJ"), ref dwgObj);
                DtaFilePointer dfpRel = new DtaFilePointer();
                DtaFilePointer dfpOld = new DtaFilePointer();
                // Without a stored DWG_OBJ, both pointers stay the empty instances created above.
                if (retDwg)
                {
                    dfpRel = DtaFilePointer.open(DtaType.ARRAY, DtaFilePointer.kReadWrite, dwgObj, null);
                    dfpOld = DtaFilePointer.open(DtaType.STRING, DtaFilePointer.kReadWrite, dwgObj, null);
                }
                int rel = 0;
                dfpRel.get("REF", ref rel);
                string test = "";
                Cpl_Net.Main.objectType(dwgObj, ref test);
                bool dictTest = test == "DICTIONARY";
                string objKey = Cpl_Net.Main.objDictName(dwgObj, true);
                string objName = newStr;
                // In the tree layout, dictionary keys are wrapped: folders with FOLDER and objects
                // with this library type.
                if (cpl.libDwgIsTree())
                    objName = Cpl_Net.Main.strLib(dictTest ? "FOLDER" : LibType, newStr);

                string[] path = new string[0];
                Cpl_Net.Main.objDictPath(dwgObj, ref path);


                // The owner's dictionary path is taken from the object's own path via lst_cut, and
                // for a dictionary it is cut once more. dictObj resolves that path to the owner
                // passed to dictRename.
                path = path.Length > 1 ? cpl.lst_cut(path, 1) : new string[0];
                path = dictTest ? cpl.lst_cut(path, -1) : path;

                Ename curOwnerDcl = Cpl_Net.Main.dictObj(path);

                // An unchanged name stops here before the rename.
                bool renamed = oldStr != newStr && Cpl_Net.Main.dictRename(curOwnerDcl, objKey, objName);
                if (renamed)
                {
                    // NAME is written to both pointers only after dictRename succeeded.
                    // lobj_rename then runs once both pointers are closed.
                    dfpOld.set(CFG.Path("", "NAME"), newStr);
                    dfpRel.set(CFG.Path("", "NAME"), newStr);
                }
                DtaFilePointer.close(ref dfpOld);
                DtaFilePointer.close(ref dfpRel);
                if (renamed) cpl.lobj_rename(dwgObj);
                return renamed;
            }
            return false;
        }

        #endregion
    }
}
