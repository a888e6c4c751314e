using System;
using SolriNia.Dialoge;
using Cpl_Net;
using NetBase;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
namespace SolriNia.Logic

{
    class AthObjectHandler
    {
        private string LibType = string.Empty;

        public AthObjectHandler(string libType)
        {
            LibType = libType;
        }

        /// <summary>
        /// Reads olbFileName into *TMP*, merges its objects of this type into the library and
        /// returns how many were found. Both *TMP* and the overwrite answer in OWRITE are cleared
        /// first, so data and yes-to-all answers from an earlier load cannot leak in. The header is
        /// taken over only when the library has none yet, so the first file loaded decides it. The
        /// count includes objects whose overwrite was declined.
        /// </summary>
        internal int LoadLibrary(string olbFileName)
        {
            Main.cfgSet("*TMP*", null);
            Main.cfgSet(CFG.Path("*OBJ_LIB*", "OWRITE"), null);
            Main.cfgBread(olbFileName, "*TMP*");

            object[] chk = { };
            // A file whose root attribute key "" is missing or empty is treated as the old
            // header-less format: a header is built with FORMAT "2003" and the file's creation and
            // write times, and CountLoadedObjects then reads it with the 2003 depth rules.
            if (!Main.cfgDir(CFG.Path("*TMP*", ""), ref chk) || chk == null || chk.Length <= 0)
            {
                DateTime dateTimeCreationTime = File.GetCreationTime(olbFileName);
                DateTime dateTimeLastWriteTime = File.GetLastWriteTime(olbFileName);
                Main.cfgSet(CFG.Path("*TMP*", "", "TYPE"), "LIBRARY");
                Main.cfgSet(CFG.Path("*TMP*", "", "FORMAT"), "2003");
                Main.cfgSet(CFG.Path("*TMP*", "", "CREATE"), dateTimeCreationTime.ToString("yyyyMMdd.hhmm"));
                Main.cfgSet(CFG.Path("*TMP*", "", "CHANGE"), dateTimeLastWriteTime.ToString("yyyyMMdd.hhmm"));
            }

            // A header that is already stored is kept, so loading a second file into the same
            // library does not replace it.
            if (Main.cfgGet(CFG.Path("*OBJ_LIB*", LibType, "HEADER")) == null)
            {
                DataItem dataItem = Main.cfgGet(CFG.Path("*TMP*", ""));
                Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "HEADER"), dataItem);
            }

            int count = CountLoadedObjects(null, 0);
            UpdateLibFolder(null);

            // Cleared again so that a yes- or no-to-all answer given during this load is not
            // reused by the next load.
            Main.cfgSet(CFG.Path("*OBJ_LIB*", "OWRITE"), null);

            return count;
        }

        /// <summary>
        /// Walks the *TMP* subtree below path depth first and returns i plus the number of entries
        /// of this type met there. Each node keeps its own attributes under the child key "", so
        /// TYPE, CREATE and CHANGE are read and written at &lt;entry&gt;/"". Missing types are
        /// filled in first: in a 2003 file a root key "P" becomes FOLDER, "P"/"S" becomes FOLDER,
        /// "P"/"S"/"T" becomes TYPEDIR and "P"/"S"/"T"/"N" gets TYPE "T". The node is then handled
        /// by its type: TYPEDIR recurses, this type is copied into *OBJ_LIB*, FOLDER maps its label
        /// and recurses.
        /// </summary>
        private int CountLoadedObjects(string[] path, int i)
        {

            object[] cfgTmp = CFG.Path("*TMP*");
            object[] cfgObj = CFG.Path("*OBJ_LIB*", LibType, "LIB");

            // The file header decides the format; LoadLibrary has written a 2003 header when the
            // file had none.
            bool bIs2003 = "2003" == CFG.cfgGet<string>(cfgTmp, "", "FORMAT");
            string strCreate = CFG.cfgGet<string>(cfgTmp, "", "CREATE");
            string strChange = CFG.cfgGet<string>(cfgTmp, "", "CHANGE");

            // OWRITE holds the last answer from the overwrite box (a MsgBoxResult). The code lets 2
            // and 3 (yes or no to all) skip the box.
            int iTmp = CFG.cfgGet<int>("*OBJ_LIB*", "OWRITE");

            // The "" key is removed because it holds the node's attributes, not a child entry.
            foreach (object kItem in CplArray.Remove(CFG.cfgDir(cfgTmp, path), ""))
            {
                object kKey = kItem;
                // path holds only folder keys from the root, so a length of 2 marks the third
                // level, which the 2003 layout reserves for type directories.
                if (bIs2003 && path != null && path.Length == 2)

                {
                    Main.cfgSet(CFG.Path(cfgTmp, path, kKey, "", "TYPE"), "TYPEDIR");
                }
                else
                {
                    // At the fourth level the parent key is the type name, so it becomes the
                    // entry's TYPE unless the entry already names one.
                    if (bIs2003 && path != null && path.Length == 3)
                    {
                        if (CFG.cfgGet<string>(cfgTmp, path, kKey, "", "TYPE") == null)
                        {
                            Main.cfgSet(CFG.Path(cfgTmp, path, kKey, "", "TYPE"), path[path.Length - 1]);
                        }
                    }
                    if (CFG.cfgGet<string>(cfgTmp, path, kKey, "", "TYPE") == null)
                    {
                        Main.cfgSet(CFG.Path(cfgTmp, path, kKey, "", "TYPE"), "FOLDER");
                    }
                }
                // Entries without their own time stamps inherit the file header's CREATE and
                // CHANGE values.
                if (CFG.cfgGet<DataItem>(cfgTmp, path, kKey, "", "CREATE") == null)
                {
                    Main.cfgSet(CFG.Path(cfgTmp, path, kKey, "", "CREATE"), strCreate);
                }
                if (CFG.cfgGet<DataItem>(cfgTmp, path, kKey, "", "CHANGE") == null)
                {
                    Main.cfgSet(CFG.Path(cfgTmp, path, kKey, "", "CHANGE"), strChange);
                }
                string sTmp = CFG.cfgGet<string>(cfgTmp, path, kKey, "", "TYPE");
                if (sTmp == "TYPEDIR")
                {
                    Main.cfgSet(CFG.Path(cfgTmp, path, kKey, "", "TYPE"), "TYPEDIR");
                    // The running count is passed down and the returned value replaces it, so
                    // objects in nested type directories are added to the same total.
                    i = CountLoadedObjects(CFG.PathAsStrArr(path, kKey), i);
                }
                else if (sTmp == LibType)
                {
                    // In a 2003 file the destination path is built from path cut by
                    // cpl.lst_cut(path, -1), with each remaining key wrapped by Main.strLib as a
                    // FOLDER key and the object key wrapped with LibType. The destination in
                    // *OBJ_LIB* therefore uses library-style keys, while *TMP* keeps the plain
                    // keys of the file.
                    string[] a = bIs2003 ? cpl.lst_cut(path, -1) : path;
                    if (bIs2003)
                    {
                        string[] s = null;
                        foreach (string xItem in a)
                        {
                            s = CFG.PathAsStrArr(s, Main.strLib("FOLDER", xItem));
                        }
                        a = s;
                        kKey = Main.strLib(LibType, (string)kKey);
                    }
                    // An existing entry is only overwritten when the box is answered with yes or yes
                    // to all. The answer is recorded in OWRITE, and the object is counted either way.
                    bool bCopy = true;
                    // A non-null directory at the destination means the library already holds an
                    // object under that key, which is the only case that asks before writing.
                    if (CFG.cfgDir(cfgObj, a, kKey) != null)
                    {
                        iTmp = iTmp == 3 || iTmp == 2 ? iTmp :
                            (int)MsgBox.Show(Main.libFolderPath(CFG.PathAsStrArr(a, kKey)) + "\n" +
                                            Main.getMsg("ATH_OBJ024", "Name vorhanden") + "\n" +
                                            Main.getMsg("ATH_OBJ019", "Daten ueberschreiben"),
                                            Main.getMsg("CPL_DCL_154", "Bestätigen"),
                                            MsgBoxType.OkCancel);
                        // Writing the answer back lets recursive calls, which read OWRITE on
                        // entry, pick up a yes- or no-to-all answer given here.
                        Main.cfgSet(CFG.Path("*OBJ_LIB*", "OWRITE"), iTmp);
                        bCopy = iTmp == (int)MsgBoxResult.Yes || iTmp == (int)MsgBoxResult.YesToAll;
                    }
                    if (bCopy)
                    {
                        // For 2003 files kKey was rewritten to library form above, so
                        // Main.strLibName is applied to it again to address the source entry under
                        // its *TMP* key.
                        DataItem dataItem = CFG.cfgGet<DataItem>(cfgTmp,
                                path, bIs2003 ? Main.strLibName(Convert.ToString(kKey)) : kKey);
                        // The stored data first passes through libImportedData; libMapAdd then
                        // records the cross references of the newly stored object under its
                        // library reference.
                        Main.cfgSet(CFG.Path(cfgObj, a, kKey), libImportedData(LibType, kKey, dataItem));
                        libMapAdd(LibType, Main.libRef(LibType, CFG.PathAsStrArr(a, kKey)));
                    }
                    // Counted whether or not it was copied, so a load where every overwrite was
                    // declined still returns a non-zero count.
                    i++;
                }
                else if (sTmp == "FOLDER")
                {
                    string[] a = CFG.PathAsStrArr(path, kKey);
                    DataItem rootData = CFG.cfgGet<DataItem>(cfgTmp, a, "");
                    DataItem dataItem = CFG.cfgGet<DataItem>(cfgTmp, a, "");
                    dataItem = libFolderMap(a, rootData, dataItem);
                    Main.cfgSet(CFG.Path(cfgTmp, a, ""), dataItem);
                    i = CountLoadedObjects(CFG.PathAsStrArr(path, kKey), i);
                    rootData = CFG.cfgGet<DataItem>(cfgTmp, a, "");
                    // b is the folder's path in library form: each key is wrapped as a FOLDER key
                    // for 2003 files and used as is otherwise.
                    string[] b = new string[] { };
                    if (bIs2003)
                    {
                        foreach (string xItem in a)
                        {
                            b = CplArray.Append(b, Main.strLib("FOLDER", xItem));
                        }
                    }
                    else
                    {
                        b = a;
                    }
                    // A folder that exists in the library because child objects were copied into
                    // it, but has no "" attribute entry yet, gets the folder attributes from
                    // *TMP*. A folder that already has attributes keeps them.
                    if (CFG.cfgDir(cfgObj, b) != null)
                    {
                        if (CFG.cfgDir(cfgObj, b, "") == null)
                        {
                            object[] dest = CFG.Path(cfgObj, b, "");
                            Main.cfgSet(dest, CFG.cfgGet<DataItem>(cfgTmp, a, ""));
                        }
                    }
                }
            }
            return i;
        }

        private DataItem libFolderMap(string[] path, DataItem root_data, DataItem folder_data)
        {
            path = Methods.MapCar<string, string>(path, item => Main.strLibName(item));
            string str = "";
            folder_data.get("LABEL", ref str);
            // Null is turned into "" here and below, so a missing label and an empty label compare
            // as equal.
            str = String.IsNullOrEmpty(str) ? "" : str;
            // KIND and REFX are removed from the imported folder attributes before they are
            // stored.
            folder_data.set("KIND", null);
            folder_data.set("REFX", null);
            string strTmp = CFG.cfgGet<string>("*LIB_FOLDER*", "TREE", path, "", "LABEL");
            strTmp = String.IsNullOrEmpty(strTmp) ? "" : strTmp;
            if (str != strTmp)
            {
                object[] cntryDir = new object[] { };
                Dlg.countrys().getKeyList(ref cntryDir);
                foreach (object iCntry in cntryDir)
                {
                    if (Main.bezGet(strTmp, Convert.ToString(iCntry)) != "")
                    {
                        Main.bezSet(ref str,
                                Main.bezGet(strTmp, Convert.ToString(iCntry)),
                                Convert.ToString(iCntry));
                    }
                }
            }

            // Checked before the next line writes the label, because that write creates the tree
            // entry; when the entry is new, the *FOLDER_TREE* branch is reset to null.
            bool bTmp = CFG.cfgGet<DataItem>("*LIB_FOLDER*", "TREE", path, "") == null;
            Main.cfgSet(CFG.Path("*LIB_FOLDER*", "TREE", path, "", "LABEL"), str);
            folder_data.set("LABEL", str);
            if (bTmp)
            {
                Main.cfgSet(CFG.Path("*FOLDER_TREE*"), null);
            }
            return folder_data;
        }

        private void libMapAdd(string LibType, string refObj)
        {
            string[] refPath = new string[] { };
            Main.libPath(refObj, ref refPath, true);
            DataItem libDat = Main.cfgGet(refPath);
            // When Main.lobjOpen returns null an empty pointer is used instead, so the reads below
            // and the close at the end still have an object to work on.
            DtaFilePointer dp = DtaFilePointer.lobjOpen(libDat) ?? new DtaFilePointer();

            if (LibType == "BAR")
            {
                // First source: the XREF value of each BT entry, skipped when empty.
                foreach (object dX in (object[])Main.lobjDir(dp, new DataKey("BT")))
                {
                    string strTmp = string.Empty;
                    dp.get(CFG.Path("BT", dX, "XREF"), ref strTmp);
                    if (!String.IsNullOrEmpty(strTmp))
                    {
                        string[] xList = CFG.cfgGet<string[]>("*OBJ_LIB*", LibType, "XREF", strTmp);
                        Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "XREF", strTmp),
                                cpl.lst_cons_uniq(refObj, xList));
                    }
                }

                object[] lobjDir = new object[] { };
                // Second source: XREF values two levels below GLAZING/GD; only entries whose read
                // succeeds are used.
                dp.lobjDir(CFG.Path("GLAZING", "GD"), ref lobjDir);
                foreach (object dX in lobjDir)
                {
                    object[] idObj = new object[] { };
                    dp.lobjDir(CFG.Path("GLAZING", "GD", dX), ref idObj);
                    foreach (object dY in idObj)
                    {
                        string strTmp = string.Empty;
                        if (dp.get(CFG.Path("GLAZING", "GD", dX, dY, "XREF"), ref strTmp))
                        {
                            // The names *GLAS1* and *GLAS2* are left out of the cross reference
                            // map.
                            if (!CplArray.Contains(new[] { "*GLAS1*", "*GLAS2*" }, strTmp))
                            {
                                string[] xList = CFG.cfgGet<string[]>("*OBJ_LIB*", LibType, "XREF", strTmp);
                                Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "XREF", strTmp),
                                        cpl.lst_cons_uniq(refObj, xList));
                            }
                        }
                    }
                }

                object[] lr = { };
                // Third source: XREF values three levels below GLAZING/EXCHG. An entry is used
                // only when Main.libRefp accepts its innermost key and the value is non-empty.
                dp.dir(CFG.Path("GLAZING", "EXCHG"), ref lr);
                foreach (object dX in lr)
                {
                    object[] lSL1 = { };
                    dp.dir(CFG.Path("GLAZING", "EXCHG", dX), ref lSL1);
                    foreach (object dY in lSL1)
                    {
                        object[] lSL2 = { };
                        dp.dir(CFG.Path("GLAZING", "EXCHG", dX, dY), ref lSL2);
                        foreach (object dZ in lSL2)
                        {
                            string strXref = string.Empty;
                            dp.get(CFG.Path("GLAZING", "EXCHG", dX, dY, dZ, "XREF"), ref strXref);
                            if (Main.libRefp((string)dZ) && !String.IsNullOrEmpty(strXref))
                            {
                                string[] fgsXref = CFG.cfgGet<string[]>("*OBJ_LIB*", LibType, "XREF", strXref);
                                Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "XREF", strXref),
                                        cpl.lst_cons_uniq(refObj, fgsXref));
                            }
                        }
                    }
                }

                object[] l01 = { };
                // Fourth source: here the key itself is the referenced name, taken two levels
                // below EXCHG, with the key "NUL" removed first.
                dp.lobjDir("EXCHG", ref l01);
                foreach (object dX in l01)
                {
                    object[] l02 = { };
                    dp.lobjDir(CFG.Path("EXCHG", dX), ref l02);
                    l02 = CplArray.Remove(l02, "NUL");

                    foreach (object dY in l02)
                    {
                        string[] extXref = CFG.cfgGet<string[]>("*OBJ_LIB*", LibType, "XREF", dY);
                        Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "XREF", dY), cpl.lst_cons_uniq(refObj, extXref));
                    }
                }
            }
            // Closed for every type, including the types that read nothing.
            DtaFilePointer.close(ref dp);


        }

        /// <summary>
        /// Builds a parameter item whose root value is the object key when that key is a string and
        /// "" otherwise, then hands it with data to Main.libImportData. The same data object is
        /// returned, so any change must be made on that object.
        /// </summary>
        private DataItem libImportedData(string LibType, object obj, DataItem data)
        {
            string sStr = obj.GetType() == typeof(string) ? (string)obj : string.Empty;
            DataItem dataPar = new DataItem();
            dataPar.set(null, sStr);
            Main.libImportData(LibType, dataPar, data);
            return data;
        }

        private void UpdateLibFolder(string[] path)
        {
            object[] cfgFolder = CFG.Path("*LIB_FOLDER*", "TREE");

            List<object> folders = new List<object>(CFG.cfgDir(cfgFolder, path));
            // The "" key holds the node's attributes, not a subfolder.
            folders.Remove("");

            foreach (object kFolder in folders)
            {
                string strLabel = CFG.cfgGet<string>(cfgFolder, path, kFolder, "", "LABEL");

                if (!string.IsNullOrEmpty(strLabel))
                {
                    string refFolder = Main.ateRef("FOLDER", CFG.PathAsStrArr((object)path ?? "", kFolder));
                    string[] afpFolder = new string[] { };
                    Main.atePath(refFolder, ref afpFolder, true);
                    //folder aids of the parent:
                    List<string> srcKeys = new List<string>(cpl.lst_cut(afpFolder, 1));
                    srcKeys.Insert(0, "CPL_OBJ");
                    //the library folder:
                    string refLib = Main.libRef("FOLDER", CFG.PathAsStrArr(path, kFolder));
                    string[] aflib = new string[] { };
                    Main.libPath(refLib, ref aflib, true);

                    DataItem types = Main.atetypes();
                    object[] aTypes = new object[] { };
                    if (types != null)
                    {
                        types.getKeyList(ref aTypes);
                    }
                    // The type list comes from Main.atetypes(); a null result leaves it empty, so
                    // no type library is updated.
                    foreach (string iType in aTypes)
                    {
                        object[] obj = CFG.cfgDir("*OBJ_LIB*", iType, "LIB");
                        // Only types whose LIB branch is non-empty are updated; Main.libPath then
                        // rewrites aflib with the folder's path in that type's library.
                        if (obj != null && obj.Length>0)
                        {
                            refLib = Main.libRef(iType, CFG.PathAsStrArr(path, kFolder));
                            Main.libPath(refLib, ref aflib, false);
                            string strLib = CFG.cfgGet<string>(aflib, "", "LABEL");
                            if (!string.IsNullOrEmpty(strLib))
                            {
                                DataItem countrys = Dlg.countrys();
                                object[] countryDir = new object[] { };
                                if (countrys != null)
                                {
                                    countrys.getKeyList(ref countryDir);
                                }
                                foreach (string iCountry in countryDir)
                                {
                                    // Each country's text from the tree label is set into the type
                                    // library's label, one country at a time.
                                    Main.bezSet(ref strLib, Main.bezGet(strLabel, iCountry), iCountry);
                                }
                                Main.cfgSet(CFG.Path(aflib, "", "LABEL"), strLib);
                            }
                        }
                    }

                    string strFolder = CFG.cfgGet<string>(afpFolder, "", "LABEL");
                    if (!string.IsNullOrEmpty(strFolder))
                    {
                        DataItem countrys = Dlg.countrys();

                        object[] countryDir = new object[] { };
                        if (countrys != null)
                        {
                            countrys.getKeyList(ref countryDir);
                        }
                        foreach (string iCountry in countryDir)
                        {
                            Main.bezSet(ref strFolder, Main.bezGet(strLabel, iCountry), iCountry);
                        }
                        // This writes the merged label back to the ate folder path.
                        Main.cfgSet(CFG.Path(afpFolder, "", "LABEL"), strFolder);
                    }
                    // The drawing side is updated only when a dictionary exists at CPL_OBJ
                    // followed by the parent folder keys. Its label is read, merged the same way
                    // and written back through a read-write pointer that is closed right after.
                    string[] dict = Main.dictDir(srcKeys.ToArray());
                    if (dict != null && dict.Length > 0)
                    {
                        Ename path1 = Main.dictObj(srcKeys.ToArray());
                        DtaFilePointer dp = DtaFilePointer.open(DtaType.CPL_OBJ, DtaFilePointer.kReadWrite, path1, null);
                        dp.get(CFG.Path("", "LABEL"), ref strFolder);

                        //countrys:
                        DataItem countrys = Dlg.countrys();
                        object[] countryDir = new object[] { };
                        if (countrys != null)
                        {
                            countrys.getKeyList(ref countryDir);
                        }
                        foreach (string iCountry in countryDir)
                        {
                            Main.bezSet(ref strFolder, Main.bezGet(strLabel, iCountry), iCountry);
                        }
                        dp.set(CFG.Path("", "LABEL"), strFolder);
                        DtaFilePointer.close(ref dp);
                    }
                }
                // The root call passes null; an empty array is used instead so that
                // CplArray.Append can build the child path.
                if (path == null)
                {
                    path = new string[] { };
                }
                UpdateLibFolder(CplArray.Append(path, kFolder));
            }
        }




        /// <summary>
        /// Ends work on the library. When LBR_CHG is set the user is asked whether to save; on Yes,
        /// Save is called in every extension branch, and the .olb branch first calls
        /// cpl.libDwgIsTree(). Whatever the answer, the file name, LIB, LBR_NAM, XREF, the
        /// *LIB_TREE* entry and the change flag are then cleared, and true is returned. HEADER is
        /// not among the cleared keys, so a later LoadLibrary keeps the earlier header.
        /// </summary>
        internal bool Close()
        {
            bool chg = CFG.cfgGet<bool>("*OBJ_LIB*", LibType, "LBR_CHG");

            if (chg)
            {
                string strMsg = Main.getMsg("ATH_OBJ022", "Bibliothek wurde geändert") + "\n" +
                                Main.getMsg("ATH_OBJ023", "Speichern");
                DialogResult result = MessageBox.Show(strMsg, "ATHENA", MessageBoxButtons.YesNo,
                                                                        MessageBoxIcon.Question);
                if (chg && result == DialogResult.Yes)
                {
                    string fnam = CFG.cfgGet<string>("*OBJ_LIB*", LibType, "LBR") ?? "";
                    Path.GetFileName(fnam);
                    // Path.GetExtension keeps the letter case, so only the exact lower-case
                    // ".olbx" and ".olb" match their branches; any other name falls through to the
                    // last branch.
                    string olbExt = fnam.Length > 0 ? Path.GetExtension(fnam) : "";
                    if (fnam.Length > 0 && olbExt == ".olbx")
                    {
                        Save();
                        Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
                    }
                    else if (fnam.Length > 0 && olbExt == ".olb")
                    {
                        cpl.libDwgIsTree();
                        Save();
                        Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
                    }

                    else
                    {
                        Save();
                        Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
                    }
                }
            }
            Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR"), null);
            Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LIB"), null);
            Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_NAM"), null);
            Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "XREF"), null);
            Main.cfgSet(CFG.Path("*LIB_TREE*", LibType), null);

            Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
            return true;
        }

        /// <summary>
        /// Writes the library to the file named in LBR, choosing the writer by exact extension:
        /// ".olbx" uses libOlbxSave and ".olb" uses libOlbSave. Any other extension calls neither
        /// writer, but the name is still stored, the change flag cleared and the message shown.
        /// With no file name nothing happens. Always returns true.
        /// </summary>
        internal bool Save()
        {
            string fnam = CFG.cfgGet<string>("*OBJ_LIB*", LibType, "LBR") ?? "";
            if (fnam.Length > 0)
            {
                string olbExt = fnam.Length > 0 ? Path.GetExtension(fnam) : "";
                if (olbExt == ".olbx")
                {
                    libOlbxSave(fnam);
                }
                else if (olbExt == ".olb")
                {
                    libOlbSave(fnam);
                }

                Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR"), fnam);
                Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
                string strMsg = fnam + "\n" +
                                        Main.getMsg("ATH_OBJ030", "Daten gespeichert");
                MessageBox.Show(strMsg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }
            return true;
        }

        /// <summary>
        /// Writes the library in the nested .olb layout of product, system, type and name, keeping
        /// whatever the existing file holds for other types. The existing file is read into *TMP*,
        /// this type's entries are removed where the library no longer has the folder, and emptied
        /// products and systems are dropped. The library's top two folder levels are then written
        /// as product and system, with this type's objects below them.
        /// </summary>
        private void libOlbSave(string fnam)
        {

            // Clears *TMP* and reads the file into it before building the old three-level layout.
            Main.cfgSet("*TMP*", null);

            string str = "";
            if (Main.cpl_file_find(fnam, ref str))
            {
                Main.cfgBread(fnam, "*TMP*");
            }

            object[] folders = new object[] { };
            object[] lobjs = new object[] { };
            object[] dir = new object[] { };

            Main.cfgDir("*TMP*", ref folders);
            foreach (object folder in folders)
            {
                string strFolder = Main.strLib("FOLDER", (string)folder);
                object[] lChgs = { };
                // When Main.cfgDir returns false for the library folder matching this product, the
                // product is gone from the library. Its entries of this type are removed, and each
                // system left empty is deleted.
                if (!Main.cfgDir(CFG.Path("*OBJ_LIB*", LibType, "LIB", strFolder), ref lChgs))
                {
                    Main.cfgDir(CFG.Path("*TMP*", folder), ref lobjs);
                    foreach (string lobj in lobjs)
                    {
                        Main.cfgSet(CFG.Path("*TMP*", folder, lobj, LibType), null);
                        if (!Main.cfgDir(CFG.Path("*TMP*", folder, lobj), ref dir))
                        {
                            Main.cfgSet(CFG.Path("*TMP*", folder, lobj), null);
                        }
                    }
                }
                // Reset before reuse so that a failed lookup cannot leave the previous folder's
                // keys in lobjs.
                lobjs = new object[] { };
                if (!Main.cfgDir(CFG.Path("*TMP*", folder), ref lobjs))
                {
                    Main.cfgSet(CFG.Path("*TMP*", folder), null);
                }
            }

            // Second pass: each top-level library folder becomes a product key, named with
            // Main.strLibName, and its attributes are copied over.
            Main.cfgDir(CFG.Path("*OBJ_LIB*", LibType, "LIB"), ref folders);
            foreach (string kFolder in folders)
            {
                string prod = Main.strLibName(kFolder);
                DataItem dataItem = CFG.cfgGet<DataItem>("*OBJ_LIB*", LibType, "LIB", kFolder, "");
                Main.cfgSet(CFG.Path("*TMP*", prod, ""), dataItem);

                lobjs = new object[] { };
                object[] dir1 = new object[] { };

                Main.cfgDir(CFG.Path("*TMP*", prod), ref lobjs);
                foreach (string lobj in lobjs)
                {
                    // Systems in the file that have no matching library folder lose their entries
                    // of this type.
                    object[] lChgs = { };
                    if (!Main.cfgDir(CFG.Path("*OBJ_LIB*", LibType, "LIB", kFolder, Main.strLib("FOLDER", lobj)),
                                                                                                    ref lChgs))
                    {
                        Main.cfgSet(CFG.Path("*TMP*", prod, lobj, LibType), null);
                    }
                }

                Main.cfgDir(CFG.Path("*OBJ_LIB*", LibType, "LIB", kFolder), ref dir1);
                foreach (string l01 in dir1)
                {
                    string sys = Main.strLibName(l01);
                    // The type subtree is cleared before it is refilled, so objects deleted from
                    // the library do not survive in the file.
                    Main.cfgSet(CFG.Path("*TMP*", prod, sys, LibType), null);
                    dataItem = CFG.cfgGet<DataItem>("*OBJ_LIB*", LibType, "LIB", kFolder, l01, "");
                    Main.cfgSet(CFG.Path("*TMP*", prod, sys, ""), dataItem);

                    lobjs = new object[] { };
                    Main.cfgDir(CFG.Path("*OBJ_LIB*", LibType, "LIB", kFolder, l01), ref lobjs);
                    foreach (string l02 in lobjs)
                    {
                        string lobj = Main.strLibName(l02);
                        dataItem = CFG.cfgGet<DataItem>("*OBJ_LIB*", LibType, "LIB", kFolder, l01, l02);

                        if (dataItem == null)
                        {
                            dataItem = new DataItem();
                        }

                        // Each object records its product and system in its attributes;
                        // libOlbToOlbx removes these two keys again when it converts a file.
                        dataItem.set(new[] { "", "PROD" }, prod);
                        dataItem.set(new[] { "", "SYS" }, sys);

                        Main.cfgSet(CFG.Path("*TMP*", prod, sys, LibType, lobj), dataItem);
                    }
                }
            }
            Main.cfgBwrite(fnam, "*TMP*");
            Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR"), fnam);
            Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);

        }

        /// <summary>
        /// Writes the library in the .olbx layout. The existing file is read into *TMP*, all
        /// entries of this type are purged, and the library is then copied over them, so entries of
        /// other types in the file are kept. The purge must run first, or objects deleted from the
        /// library would stay in the file. The header is then restamped with CHANGE from the cdate
        /// variable, TYPE "LIBRARY" and FORMAT "2014".
        /// </summary>
        private void libOlbxSave(string fnam)
        {
            Main.cfgSet("*TMP*", null);
            Main.cfgBread(fnam, "*TMP*");

            libOlbxTypePurge(null);
            libOlbxObjSave(null);

            //header:
            Main.cfgSet(CFG.Path("*TMP*", "", "CHANGE"), (double)Main.acadGetVar("cdate"));
            Main.cfgSet(CFG.Path("*TMP*", "", "TYPE"), "LIBRARY");
            Main.cfgSet(CFG.Path("*TMP*", "", "FORMAT"), "2014");

            string createDate = CFG.cfgGet<string>("*TMP*", "", "CREATE");
            // CREATE is filled only when it reads as "": from the file's creation time when
            // Main.cpl_file_find finds the file, otherwise from the non-empty CHANGE value.
            if (createDate == "")
            {
                string absNam = "";
                if (Main.cpl_file_find(fnam, ref absNam))
                {
                    DateTime dtCreated = File.GetCreationTime(fnam);
                    Main.cfgSet(CFG.Path("*TMP*", "", "CREATE"), dtCreated.ToString("yyyyMMdd.hhmm"));
                }
                else
                {
                    string chgDate = CFG.cfgGet<string>("*TMP*", "", "CHANGE");
                    if (chgDate.Length > 0)
                    {
                        Main.cfgSet(CFG.Path("*TMP*", "", "CREATE"), chgDate);
                    }
                }
            }
            Main.cfgBwrite(fnam, "*TMP*");
        }

        /// <summary>
        /// Recursively removes every entry of this type from *TMP*. Folders are purged first, then
        /// deleted when nothing but their "" attributes is left. Entries of other types, including
        /// TYPEDIR, are kept.
        /// </summary>
        private void libOlbxTypePurge(object[] path)
        {
            object[] tmpObj = CFG.Path("*TMP*");
            foreach (
                object kFolder in CplArray.Remove(CFG.cfgDir(tmpObj, path), ""))
            {
                string iNam = CFG.cfgGet<string>(tmpObj, path, kFolder, "", "TYPE");

                if ("FOLDER" == iNam)
                {
                    libOlbxTypePurge(CFG.Path(path, kFolder));
                    if (CplArray.Remove(CFG.cfgDir(tmpObj, path, kFolder), "").Length == 0)
                    {
                        Main.cfgSet(CFG.Path(tmpObj, path, kFolder), null);
                    }
                }
                else if (LibType == iNam)
                {
                    Main.cfgSet(CFG.Path(tmpObj, path, kFolder), null);
                }
            }
        }

        /// <summary>
        /// Recursively copies the library tree into *TMP*. A folder takes its full attribute set
        /// only when *TMP* holds nothing besides "" at that place, but its CHANGE and LABEL are
        /// always overwritten from the library before its children are copied. Every other entry
        /// replaces the *TMP* entry at the same path.
        /// </summary>
        private void libOlbxObjSave(object[] path)
        {
            object[] objLIBObj = CFG.Path("*OBJ_LIB*", LibType, "LIB");
            object[] tmpObj = CFG.Path("*TMP*");
            foreach (object kFolder in CplArray.Remove(CFG.cfgDir(objLIBObj, path), ""))
            {
                string iNam = CFG.cfgGet<string>(objLIBObj, path, kFolder, "", "TYPE");
            
                if ("FOLDER" == iNam)
                {
                    if (CplArray.Remove(CFG.cfgDir(tmpObj, path, kFolder), "").Length == 0)
                    {
                        DataItem dataItem = CFG.cfgGet<DataItem>(objLIBObj, path, kFolder, "");
                        object[] objDest = CFG.Path(tmpObj, path, kFolder, "");
                        Main.cfgSet(objDest, dataItem);
                    }
                    string strChange = CFG.cfgGet<string>(CFG.Path(objLIBObj, path, kFolder, "", "CHANGE"));
                    string strLabel = CFG.cfgGet<string>(CFG.Path(objLIBObj, path, kFolder, "", "LABEL"));
                    Main.cfgSet(CFG.Path(tmpObj, path, kFolder, "", "CHANGE"), strChange);
                    Main.cfgSet(CFG.Path(tmpObj, path, kFolder, "", "LABEL"), strLabel);
                    libOlbxObjSave(CFG.Path(path, kFolder));
                }
                else
                {
                    DataItem dataItem = CFG.cfgGet<DataItem>(objLIBObj, path, kFolder);
                    object[] dest = CFG.Path(tmpObj, path, kFolder);
                    Main.cfgSet(dest, dataItem);
                }
            }
        }

        /// <summary>
        /// Asks for a .olbx file name and writes the library there, which then becomes the
        /// library's file, and returns the chosen name or "" on cancel. Before asking, an existing
        /// .olb beside the current name with no .olbx next to it is converted to .olbx in the same
        /// folder. The dialog starts at that .olbx name, or at the drawing folder with backslashes
        /// turned into slashes when no file is set.
        /// </summary>
        internal string SaveAs()
        {
            string fnam = CFG.cfgGet<string>("*OBJ_LIB*", LibType, "LBR") ?? "";
            string olbExt = Path.GetExtension(fnam);
            // The extension is stripped so that both names can be built: "lib.olbx" gives "lib",
            // then "lib.olb" and "lib.olbx".
            fnam = olbExt.Length > 0 ? fnam.Replace(olbExt, "") : fnam;

            string fnamOlb = fnam.Length > 0 ? fnam + ".olb" : "";
            string fnamOlbx = fnamOlb.Length > 0 ? fnam + ".olbx" : "";
            string dummy = "";
            if (fnamOlb.Length > 0 && Main.cpl_file_find(fnamOlb, ref dummy)
                && !Main.cpl_file_find(fnamOlbx, ref dummy))
            {
                libOlbToOlbx(fnamOlb, true);
            }
            string strRef = fnam.Length > 0 ? fnamOlbx : "";
            if (strRef.Length == 0)
            {
                strRef = (string)Main.acadGetVar("DWGPREFIX");
                strRef = strRef.Replace("\\", "/");
            }

            string strReturn = "";
            string[] file = Main.dlFileSelect(Main.getMsg("ATH_OBJ031", "Sichern als"), "olbx", strRef, 1729);
            if (file.Length > 0)
            {
                strReturn = file[0];
                libOlbxSave(strReturn);
                Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR"), strReturn);
                Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
                string strMsg = strReturn + "\n" +
                                Main.getMsg("ATH_OBJ030", "Daten gespeichert");
                MessageBox.Show(strMsg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);


            }
            return strReturn;
        }

        /// <summary>
        /// Turns an old-format tree into the new layout in *TMP*. Plain product and system names
        /// become FOLDER keys, and type/name pairs become library keys. With save set, the result
        /// is written to the file name with its extension changed to ".olbx" and *TMP* is cleared. Returns that name, or ""
        /// when the file was empty.
        /// </summary>
        private string libOlbToOlbx(string fnam, bool save)
        {
            // With an empty file name nam stays "", and Main.cfgBwrite then gets "" when the tree
            // is written.
            string nam = Path.GetFileName(fnam);
            if (nam.Length > 0)
            {
                nam = Path.ChangeExtension(fnam, ".olbx");
            }
            object[] cfgTmp = CFG.Path("*TMP*");

            DateTime dCreated = File.GetCreationTime(fnam);
            // Saving stamps the present time as CHANGE; a conversion without saving uses the
            // creation time for both stamps.
            DateTime dChanged = save ? DateTime.Now : dCreated;
            Main.cfgSet("*TMP*", null);
            Main.cfgBread(fnam, "*TMP*");
            // FORMAT is "2014" when the result is saved and "2006" otherwise.
            Main.cfgSet(CFG.Path("*TMP*", "", "FORMAT"), save ? "2014" : "2006");
            Main.cfgSet(CFG.Path("*TMP*", "", "CREATE"), dCreated.ToString("yyyyMMdd.hhmm"));
            Main.cfgSet(CFG.Path("*TMP*", "", "CHANGE"), dChanged.ToString("yyyyMMdd.hhmm"));

            object[] zDirKeys = new object[] { };
            object[] zDirKeys2 = new object[] { };
            object[] zDirKeys3 = new object[] { };
            object[] zDirKeys4 = new object[] { };

            // Top-level keys are products in the old layout; each one is replaced by a FOLDER
            // library key with full folder attributes.
            Main.cfgDir(cfgTmp, ref zDirKeys);

            foreach (object iFolder in zDirKeys)
            {
                string strLib = Main.strLib("FOLDER", (string)iFolder);
                string strNam = "";
                // A plain string value stored directly on the old key is carried over to the new
                // key before the old key is deleted.
                if (Main.cfgGet(CFG.Path(cfgTmp, iFolder), ref strNam))
                {
                    Main.cfgSet(CFG.Path(cfgTmp, strLib), strNam);
                }

                Main.cfgSet(CFG.Path(cfgTmp, iFolder), null);

                // An existing LABEL is kept; only a missing one is set to "".
                if (!Main.cfgGet(CFG.Path(cfgTmp, strLib, "", "LABEL"), ref strNam))
                {
                    Main.cfgSet(CFG.Path(cfgTmp, strLib, "", "LABEL"), "");
                }
                Main.cfgSet(CFG.Path(cfgTmp, strLib, "", "CREATE"), dCreated.ToString("yyyyMMdd.hhmm"));
                Main.cfgSet(CFG.Path(cfgTmp, strLib, "", "CHANGE"), dChanged.ToString("yyyyMMdd.hhmm"));
                Main.cfgSet(CFG.Path(cfgTmp, strLib, "", "TYPE"), "FOLDER");
                Main.cfgSet(CFG.Path(cfgTmp, strLib, "", "REFX"), null);

                // Second level: systems are converted the same way into FOLDER keys inside their
                // product.
                Main.cfgDir(CFG.Path(cfgTmp, strLib), ref zDirKeys2);
                foreach (object iFolder2 in zDirKeys2)
                {
                    string strSys = Main.strLib("FOLDER", (string)iFolder2);
                    strNam = "";
                    if (Main.cfgGet(CFG.Path(cfgTmp, strLib, iFolder2), ref strNam))
                    {
                        Main.cfgSet(CFG.Path(cfgTmp, strLib, strSys), strNam);
                    }

                    Main.cfgSet(CFG.Path(cfgTmp, strLib, iFolder2), null);

                    if (!Main.cfgGet(CFG.Path(cfgTmp, strLib, strSys, "", "LABEL"), ref strNam))
                    {
                        Main.cfgSet(CFG.Path(cfgTmp, strLib, strSys, "", "LABEL"), "");
                    }
                    Main.cfgSet(CFG.Path(cfgTmp, strLib, strSys, "", "CREATE"), dCreated.ToString("yyyyMMdd.hhmm"));
                    Main.cfgSet(CFG.Path(cfgTmp, strLib, strSys, "", "CHANGE"), dChanged.ToString("yyyyMMdd.hhmm"));
                    Main.cfgSet(CFG.Path(cfgTmp, strLib, strSys, "", "TYPE"), "FOLDER");
                    Main.cfgSet(CFG.Path(cfgTmp, strLib, strSys, "", "REFX"), null);

                    Main.cfgDir(CFG.Path(cfgTmp, strLib, strSys), ref zDirKeys3);
                    // Third and fourth levels: each type key and name pair becomes one library key
                    // directly inside the system. For example, type key T with name N becomes
                    // Main.strLib("T", "N").
                    foreach (object iTypKey in zDirKeys3)
                    {
                        Main.cfgDir(CFG.Path(cfgTmp, strLib, strSys, iTypKey), ref zDirKeys4);
                        foreach (object iNamKey in zDirKeys4)
                        {
                            string strTmp = Main.strLib((string)iTypKey, (string)iNamKey);
                            // dataItem is copied to the library key, and the old type/name keys
                            // are deleted once the type loop ends.
                            DataItem dataItem = Main.cfgGet(CFG.Path(cfgTmp, strLib, strSys, iTypKey, iNamKey));
                            Main.cfgSet(CFG.Path(cfgTmp, strLib, strSys, strTmp), dataItem);

                            string sTmp = "";
                            // An object that already names a TYPE keeps it; otherwise its old type
                            // key becomes the TYPE.
                            if (!Main.cfgGet(CFG.Path(cfgTmp, strLib, strSys, strTmp, "", "TYPE"), ref sTmp))
                            {
                                Main.cfgSet(CFG.Path(cfgTmp, strLib, strSys, strTmp, "", "TYPE"), iTypKey);
                            }
                            Main.cfgSet(CFG.Path(cfgTmp, strLib, strSys, strTmp, "", "CREATE"), dCreated.ToString("yyyyMMdd.hhmm"));
                            Main.cfgSet(CFG.Path(cfgTmp, strLib, strSys, strTmp, "", "CHANGE"), dChanged.ToString("yyyyMMdd.hhmm"));
                            // PROD and SYS, which libOlbSave writes into each object, are removed,
                            // since the position in the tree now holds that information.
                            Main.cfgSet(CFG.Path(cfgTmp, strLib, strSys, strTmp, "", "PROD"), null);
                            Main.cfgSet(CFG.Path(cfgTmp, strLib, strSys, strTmp, "", "SYS"), null);
                        }
                        Main.cfgSet(CFG.Path(cfgTmp, strLib, strSys, iTypKey), null);
                    }
                }
            }

            object[] zDirKeys5 = new object[] { };
            Main.cfgDir( cfgTmp, ref zDirKeys5);
            // An empty tree is neither written nor cleared, and "" is returned; without save the
            // converted tree stays in *TMP*.
            if (zDirKeys5.Length > 0)
            {
                if (save)
                {
                    Main.cfgBwrite(nam, "*TMP*");
                    Main.cfgSet("*TMP*", null);
                }
            }

            return zDirKeys5.Length > 0 ? nam : "";
        }

        /// <summary>
        /// Lets the user pick a library file and merges it into the library. The dialog starts at
        /// the current library file or at the drawing folder. Only a name whose extension is
        /// exactly ".olb" is loaded. A load that finds no objects shows a message and returns
        /// false; otherwise LBR_CHG is set so that Close will offer to save. The library's own file
        /// name in LBR is not changed. A cancelled dialog or another extension returns false.
        /// </summary>
        internal bool Add()
        {
            string fnam = CFG.cfgGet<string>("*OBJ_LIB*", LibType, "LBR");
            if (string.IsNullOrEmpty(fnam))
            {
                fnam = (string)Main.acadGetVar("dwgprefix");
                fnam = fnam.Replace("\\", "/");
            }
            string[] fnams = Main.dlFileSelect(Main.getMsg("ATH_OBJ027", "Öffnen"), "olb", fnam, 1728);
            if (fnams.Length > 0)
            {
                string olb = fnams[0];
                if (Path.GetExtension(olb) == ".olb")
                {
                    Main.cfgSet("*TMP*", null);
                    int rc = 0;
                    rc = LoadLibrary(olb);
                    if (rc == 0)
                    {
                        MessageBox.Show(Main.getMsg("ATH_OBJ028", "Keine Objekte gefunden"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    else
                    {
                        Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), 1);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Asks for confirmation of a removal, depending on the current source stored in CUR_SRC.
        /// For "DWG" the message names the current drawing object by Main.lobjLabel. For "LBR" it
        /// names the selected folder, using the last key of its library path through
        /// Main.strLibName, or shows the generic removal text for an object. After a Yes in the LBR
        /// case, Main.libPath is called again with its flag set only for objects. Other sources do
        /// nothing.
        /// </summary>
        internal void Remove(bool treeNodeIsFolder)
        {
            string strCur = "";
            Main.cfgGet(new object[] { "*OBJ_LIB*", LibType, "CUR_SRC" }, ref strCur);
            
            if ("DWG" == strCur)
            {
                string strMsg = Main.getMsg("ATH_DCL_0000_064", "Aktuelle Zeichnung") + "\n";
                Ename eTmp = new Ename();
                Main.cfgGet(new object[] { "*OBJ_LIB*", LibType, "DWG_OBJ" }, ref eTmp);
                strMsg += Main.lobjLabel( eTmp, (string)null) + "\n";
                strMsg += Main.getMsg("ATH_OBJ025", "Objekt entfernen");
                DialogResult result = MessageBox.Show(strMsg, "ATHENA", MessageBoxButtons.YesNo,
                                                                        MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    return;
                }
            }
            else if ("LBR" == strCur)
            {
                string refLib = "";
                Main.cfgGet(new object[] { "*OBJ_LIB*", LibType, "LBR_NAM" }, ref refLib);
                string[] aflib = new string[] { };
                string strMsg = Main.getMsg("ATH_DCL_0000_074", "Aktuelle Bibliothek") + "\n";
                if (treeNodeIsFolder)
                {
                    Main.libPath(refLib, ref aflib, false);
                    if (aflib.Length > 0)
                    {
                        strMsg += Main.strLibName(aflib[aflib.Length - 1]);
                    }
                }
                else
                {
                    strMsg += Main.getMsg("ATH_OBJ025", "Objekt entfernen");
                }
                DialogResult result = MessageBox.Show(strMsg, "ATHENA", MessageBoxButtons.YesNo,
                                                                        MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    aflib = new string[] { };
                    Main.libPath(refLib, ref aflib, !treeNodeIsFolder);
                }
            }
        }

        /// <summary>
        /// Removes unreferenced library objects from the drawing and always returns true. An object
        /// is unreferenced when both its REF and its XREF lists, read from the CPL_LOBJ XRECORDs
        /// keyed by the object, are empty; such an object is cleared with dp.set(null, null). In
        /// the tree layout, chosen by cpl.libDwgIsTree(), the walk starts at libObj or at the
        /// CPL_OBJ dictionary and recurses into sub-dictionaries. Otherwise it walks the flat
        /// dictionary of each type. An empty libtype means every type.
        /// </summary>
        internal bool Purge(Ename libObj, string libtype)
        {
            string[] dict;
            if (cpl.libDwgIsTree())
            {
                // With no start object given, the CPL_OBJ dictionary is used when it exists;
                // otherwise libObj stays empty and nothing is purged.
                if (Ename.isNullOrEmpty(libObj))
                {
                    dict = Main.dictDir("CPL_OBJ");
                    if (dict.Length > 0)
                    {
                        libObj = Main.dictObj(new[] { "CPL_OBJ" });
                    }

                }
                if (!Ename.isNullOrEmpty(libObj))
                {
                    foreach (Ename kObj in Main.objDictDir(libObj))
                    {
                        DtaFilePointer dp = DtaFilePointer.lobjOpen(kObj);
                        string oTyp = "";
                        Main.objectType(kObj, ref oTyp);
                        string lTyp = "";
                        dp.lobjGet(new object[] { "", "TYPE" }, ref lTyp);
                        Ename[] refObj = new Ename[] { };
                        DtaFilePointer dp2 = DtaFilePointer.open(DtaType.XRECORD,
                                                                DtaFilePointer.kReadWrite,
                                                               new object[] { "CPL_LOBJ", "REF" }, null);
                        dp2.get(kObj, ref refObj);
                        int refObjLength = refObj.Length;
                        DtaFilePointer.close(ref dp2);

                        Ename[] xrefObj = new Ename[] { };
                        DtaFilePointer dp3 = DtaFilePointer.open(DtaType.XRECORD,
                                                                DtaFilePointer.kReadWrite,
                                                               new object[] { "CPL_LOBJ", "XREF" }, null);
                        dp3.get(kObj, ref xrefObj);
                        int xrefObjLength = xrefObj.Length;
                        DtaFilePointer.close(ref dp3);

                        if (oTyp == "DICTIONARY")
                        {
                            // Sub-dictionaries are purged before deciding on them, so objects deep
                            // inside are removed first; depending on Main.objDictDir(libObj), the
                            // child then gets a new CREATE stamp from cdate or is deleted with
                            // Main.entDel.
                            Purge(kObj, libtype);

                            if (Main.objDictDir(libObj).Length > 0)
                            {
                                dp.lobjSet(new object[] { "", "CREATE" }, (double)Main.acadGetVar("cdate"));
                            }
                            else
                            {
                                Main.entDel(kObj);
                            }
                        }
                        else if (libtype.Length == 0 || libtype == lTyp)
                        {
                            if (refObjLength == 0 && xrefObjLength == 0)
                            {
                                dp.set(null, null);
                            }
                        }
                        DtaFilePointer.close(ref dp);
                    }
                }
            }
            else
            {
                object[] liste = new object[] { };
                // A given libtype limits the flat walk to that one type; otherwise all types from
                // Main.atetypes() are walked, and a null result walks none.
                if (libtype.Length > 0)
                {
                    liste = new object[] { libtype };
                }
                else
                {
                    DataItem types = Main.atetypes();
                    if (types != null)
                    {
                        types.getKeyList(ref liste);
                    }
                }
                foreach (string kType in liste)
                {
                    string refType = Main.objDict(kType);

                    foreach (Ename kObj in Main.objDictDir(refType))
                    {
                        DtaFilePointer dp = DtaFilePointer.lobjOpen(kObj);
                        Ename[] refObj = new Ename[] { };
                        DtaFilePointer dp2 = DtaFilePointer.open(DtaType.XRECORD,
                                                                DtaFilePointer.kReadWrite,
                                                               new object[] { "CPL_LOBJ", "REF" }, null);
                        dp2.get(kObj, ref refObj);
                        int refObjLength = refObj.Length;
                        DtaFilePointer.close(ref dp2);

                        Ename[] xrefObj = new Ename[] { };
                        DtaFilePointer dp3 = DtaFilePointer.open(DtaType.XRECORD,
                                                                DtaFilePointer.kReadWrite,
                                                               new object[] { "CPL_LOBJ", "XREF" }, null);
                        dp3.get(kObj, ref xrefObj);
                        int xrefObjLength = xrefObj.Length;
                        DtaFilePointer.close(ref dp3);

                        if (refObjLength == 0 && xrefObjLength == 0)
                        {
                            dp.set(null, null);
                        }
                        DtaFilePointer.close(ref dp);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Renames the current drawing object and reports whether the dictionary rename took place.
        /// newStr is normalized by Main.strName and handed back through the ref parameter, so the
        /// caller sees the name that was actually used; an empty result shows a message and fails.
        /// Only the "DWG" source is handled, and every other source returns false. Both data
        /// pointers are closed on every path that opens them.
        /// </summary>
        internal bool Rename(TreeNode tn, string oldStr, ref string newStr)
        {
            string strCur = "";
            Main.cfgGet(new object[] { "*OBJ_LIB*", LibType, "CUR_SRC" }, ref strCur);
            newStr = Main.strName(newStr);
            if (string.IsNullOrEmpty(newStr))
            {
                MessageBox.Show(Main.getMsg("ATH_OBJ026", "Eintragung ungültig"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if ("DWG" == strCur)
            {
                Ename eList = new Ename();
                bool rc = Main.cfgGet(new object[] { "*OBJ_LIB*", LibType, "DWG_OBJ" }, ref eList);
                DtaFilePointer dp = new DtaFilePointer();
                DtaFilePointer dp2 = new DtaFilePointer();
                // The pointers are opened on the object only when DWG_OBJ could be read; otherwise
                // the empty pointers created above are used and closed.
                if (rc)
                {
                    dp = DtaFilePointer.open(DtaType.XRECORD, DtaFilePointer.kReadWrite, eList, null);
                    dp2 = DtaFilePointer.open(DtaType.LOBJ, DtaFilePointer.kReadWrite, eList, null);
                }

                int refe = 0;
                dp.get("REF", ref refe);
                string lTyp = "";
                Main.objectType(eList, ref lTyp);
                bool isDictionary = lTyp == "DICTIONARY";

                string strNam = Main.objDictName(eList, true);
                string strNew = newStr;
                // In the tree layout the dictionary key is the library form of the new name, with
                // FOLDER for a dictionary and LibType for an object; the NAME attribute still gets
                // the plain name.
                if (cpl.libDwgIsTree())
                {
                    strNew = Main.strLib(isDictionary ? "FOLDER" : LibType, newStr);
                }
                string[] aflist = new string[] { };
                Main.objDictPath(eList, ref aflist);
                // The parent dictionary is found from the object's dictionary path, cut with
                // cpl.lst_cut; a dictionary's path is cut once more with -1. A path of one key or
                // less gives an empty list.
                aflist = aflist.Length > 1 ? cpl.lst_cut(aflist, 1) : new string[] { };
                aflist = isDictionary ? cpl.lst_cut(aflist, -1) : aflist;
                Ename entName = Main.dictObj(aflist);

                // Comparing against the normalized name means that an input which normalizes to
                // the old name counts as no change and returns false.
                if (oldStr == newStr)
                {
                    DtaFilePointer.close(ref dp);
                    DtaFilePointer.close(ref dp2);
                    return false;
                }

                // The NAME attributes are written only after the dictionary rename succeeds, so a
                // failed rename leaves both the key and the stored name as they were;
                // cpl.lobj_rename runs after both pointers are closed.
                if (Main.dictRename(entName, strNam, strNew))
                {
                    dp2.set(new object[] { "", "NAME" }, newStr);
                    dp.set(new object[] { "", "NAME" }, newStr);
                    DtaFilePointer.close(ref dp);
                    DtaFilePointer.close(ref dp2);
                    cpl.lobj_rename(eList);
                    return true;
                }
                DtaFilePointer.close(ref dp);
                DtaFilePointer.close(ref dp2);
            }
            return false;
        }

        /// <summary>
        /// Clears the stored overwrite answer and returns false; the two tree objects are not read.
        /// </summary>
        internal bool Import(Controls.AthTreeObject from, Controls.AthTreeObject to)
        {
            Main.cfgSet(CFG.Path("*OBJ_LIB*", "OWRITE"), null);
            return false;
        }

    }
}
