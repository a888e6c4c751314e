using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using Cpl_Net;

using SolriNia.Dialoge;
using SolriNia.Controls;

using Convert = System.Convert;

namespace SolriNia.Logic
{
	/// <summary>
	/// Library tree handler for objects
	/// </summary>
	internal class AthObjectHandler
	{
		/// <summary>
		///	Constructor
		/// </summary>
		/// <param name="libType">Allowed object types for the library handler</param>
		public AthObjectHandler(string libType)
		{
			// LibType is the key under *OBJ_LIB* and the TYPE value that marks the objects this
			// handler imports and saves.
			LibType = libType;
		}

		private string LibType = string.Empty;

		#region KLASSENMETHODEN

		/// <summary>
		/// Load library
		/// </summary>
		/// <param name="olbFileName">Library file name</param>
		/// <returns>Number of loaded objects</returns>
		internal int LoadLibrary(string olbFileName)
		{
			// Tree of temporary library as NET DataItem temporary object.
			Cpl_Net.Main.cfgSet("*TMP*", null);	// delete
			// Reset the overwrite confirmation when importing the library
			Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", "OWRITE"), null);
			// Load library from disk file into temporary data tree
			Cpl_Net.Main.cfgBread(olbFileName, "*TMP*");
			// Check library data
			Object[] keys = new Object[0];
			// When the temporary tree cannot be listed or has no entries, default header fields
			// are written. CountLoadedObjects reads FORMAT, CREATE and CHANGE from them.
			if (!Cpl_Net.Main.cfgDir(NetBase.CFG.Path("*TMP*", ""), ref keys) || keys == null || keys.Length == 0)
			{
				// Read files created date
				DateTime create = File.GetCreationTime(olbFileName);
				// Read files last write date
				DateTime change = File.GetLastWriteTime(olbFileName);
				// AutoCAD library header fields
				Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", "", "TYPE"), "LIBRARY");
				// FORMAT "2003" is the value CountLoadedObjects compares against, so a header
				// written here switches on the strLib key mapping for the import.
				Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", "", "FORMAT"), "2003");
				Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", "", "CREATE"), create.ToString("yyyyMMdd.hhmm"));
				Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", "", "CHANGE"), change.ToString("yyyyMMdd.hhmm"));
			}
			// Only the first import into a library without a header supplies it. Later imports
			// keep the existing header.
			if (Cpl_Net.Main.cfgGet(NetBase.CFG.Path("*OBJ_LIB*", LibType, "HEADER")) == null)
			{
				// Use file header of the imported file,
				//	if the library has no own header
				DataItem lbr_header = Cpl_Net.Main.cfgGet(NetBase.CFG.Path("*TMP*", ""));
				Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", LibType, "HEADER"), lbr_header);
			}

			// Count loaded objects
			int loaded = CountLoadedObjects(null, 0);

			// Complete library folder informations
			UpdateLibFolder(null);
			
			// Reset the overwrite confirmation
			Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", "OWRITE"), null);

			return loaded;
        }

		/// <summary>
		/// <para>Loop through the temporary library data tree</para><br/>
		/// <para>Creates a type object for each library tree node</para><br/>
		/// <para>Creates an AutoCAD DGN dictionary object for each object data node in the temporary library</para><br/>
		/// <para>Creates an AutoCAD dictionary entry for each dictionary object and map the path and object name in both trees</para><br/>
		/// <para>In AutoCAD the object names are are unique only in the same dictionary, that means multiple customers can use the same object name in the same model</para><br/>
		/// </summary>
		/// <param name="path"></param>
		/// <param name="i"></param>
		/// <returns>Number of the loaded objects</returns>
		private int CountLoadedObjects(string[] path, int i)
		{
			Object[] root_tmp = NetBase.CFG.Path("*TMP*");
			Object[] root_map = NetBase.CFG.Path("*OBJ_LIB*", LibType, "LIB");
			// The 2003 layout is only recognised by this exact FORMAT value. Files written by
			// libOlbxSave ("2014") or libOlbToOlbx ("2014"/"2006") take the plain path without
			// strLib key mapping.
			bool use_file_format_type = "2003" == NetBase.CFG.cfgGet<string>(root_tmp, "", "FORMAT");
			string tmp_create = NetBase.CFG.cfgGet<string>(root_tmp, "", "CREATE");
			string tmp_change = NetBase.CFG.cfgGet<string>(root_tmp, "", "CHANGE");
			// OWRITE holds the last overwrite answer. LoadLibrary clears it before and after the
			// import, so an "Always" answer lasts for one import only. Each recursive call reads
			// it again from config, which is why the answer is stored back below.
			int dialogResult = NetBase.CFG.cfgGet<int>("*OBJ_LIB*", "OWRITE");

            // The "" key holds a node's own header data, not a child, so it is excluded from the
            // walk. A null path means the root.
            foreach (Object entry in CplArray.Remove((Object[])NetBase.CFG.cfgDir(root_tmp, path), ""))
			{
				Object key = entry;
				// Set missing TYPE field
				// (argument: Temporary library tree node)
				if (use_file_format_type && path != null ? path.Length == 2 : false)
				{
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root_tmp, path, key, "", "TYPE"), "TYPEDIR");
				}
				else if (use_file_format_type && path != null ? path.Length == 3 && NetBase.CFG.cfgGet<string>(root_tmp, path, key, "", "TYPE") == null : false)
				{
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root_tmp, path, key, "", "TYPE"), path[path.Length - 1]);
				}
				else if (NetBase.CFG.cfgGet<string>(root_tmp, path, key, "", "TYPE") == null)
				{
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root_tmp, path, key, "", "TYPE"), "FOLDER");
				}

				// Set missing CREATE field
				// (argument: Temporary library tree node)
				if (NetBase.CFG.cfgGet<DataItem>(root_tmp, path, key, "", "CREATE") == null)
				{
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root_tmp, path, key, "", "CREATE"), tmp_create);
				}

				// Set missing CHANGE field
				// (argument: Temporary library tree node)
				if (NetBase.CFG.cfgGet<DataItem>(root_tmp, path, key, "", "CHANGE") == null)
				{
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root_tmp, path, key, "", "CHANGE"), tmp_change);
				}
				
				// Type of the storage
				switch (NetBase.CFG.cfgGet<string>(root_tmp, path, key, "", "TYPE"))
				{
					case "TYPEDIR":
						Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root_tmp, path, key, "", "TYPE"), "TYPEDIR");
						// The running count is passed down and the returned total replaces it, so
						// objects in nested directories are included.
						i = CountLoadedObjects(NetBase.CFG.PathAsStrArr(path, key), i);
						break;
					// Only nodes whose TYPE equals LibType are imported; other types fall to the
					// default case and are skipped.
					case var x when x == LibType:
					{
						string[] map_path = use_file_format_type ? cpl.lst_cut(path, -1) : path;
						// In the 2003 layout each folder name is wrapped with strLib("FOLDER", …)
						// and the object key with strLib(LibType, …). The live tree therefore uses
						// different keys than the temporary tree.
						if (use_file_format_type)
						{
							string[] folder_path = null;
							// Map the file format path to an AutoCAD path
							foreach (string p in map_path)
							{
								folder_path = NetBase.CFG.PathAsStrArr(folder_path, Cpl_Net.Main.strLib("FOLDER", p));
							}
							map_path = folder_path;
							key = Cpl_Net.Main.strLib(LibType, (string)key);
						}
						
						// Ask before overwriting an existing entry
						if (NetBase.CFG.cfgDir(root_map, map_path, key) != null)
						{
							dialogResult = (int)(dialogResult == (int)MsgBoxResult.Always ? MsgBoxResult.Always : MsgBox.Show(
									Cpl_Net.Main.libFolderPath(NetBase.CFG.PathAsStrArr(map_path, key))
									+ "\n" + Cpl_Net.Main.getMsg("ATH_OBJ024", "Name vorhanden")
									+ "\n" + Cpl_Net.Main.getMsg("ATH_OBJ019", "Daten ueberschreiben"),
									Cpl_Net.Main.getMsg("CPL_DCL_154", "Bestätigen"),
									MsgBoxType.YesNo | MsgBoxType.Doubt
								));
							// Stored so the calls for subfolders, which read OWRITE afresh, see an
							// "Always" answer.
							Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", "OWRITE"), dialogResult);
						}
						// Imports when the target is new or the answer was not No. A Yes covers
						// this entry only; just "Always" suppresses further dialogs.
						if (NetBase.CFG.cfgDir(root_map, map_path, key) == null || dialogResult != (int)MsgBoxResult.No)
						{
							// Dwg object for this tree node
							// (Argument: Temporary library tree node)
							DataItem lobj = NetBase.CFG.cfgGet<DataItem>(
								root_tmp,
								path,
								use_file_format_type ? Cpl_Net.Main.strLibName(Convert.ToString(key)) : key
							);
							
							// Copy data from file data object into the AutoCAD objects, set handle and store the map path in the object
							// (argument: Temporary library tree node)
							// (argument: Root of temporary library tree)
							Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root_map, map_path, key), libImportedData(LibType, key, lobj));

							// Add object reference to the library XREF tree.
							// This is used for update of objects from the library in a file.
							libMapAdd(LibType, Cpl_Net.Main.libRef(LibType, NetBase.CFG.PathAsStrArr(map_path, key)));
						}

						// Count
						i++;
						break;
					}
					case "FOLDER":
					{
						// Update the folder informations
						string[] folder_path = NetBase.CFG.PathAsStrArr(path, key);
						// Get default data
						DataItem library_data = NetBase.CFG.cfgGet<DataItem>(root_tmp, folder_path, "");
						DataItem folder_data = NetBase.CFG.cfgGet<DataItem>(root_tmp, folder_path, "");
						folder_data = libFolderMap(folder_path, library_data, folder_data);
						// Store changed data
						Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root_tmp, folder_path, ""), folder_data);
						// Step into the folder tree
						i = CountLoadedObjects(NetBase.CFG.PathAsStrArr(path, key), i);
						folder_data = NetBase.CFG.cfgGet<DataItem>(root_tmp, folder_path, "");
						
						// map folder paths into the live tree
						string[] map_path = new string[0];
						// Folder keys are mapped with strLib like the object path above, but no
						// element is dropped.
						if (use_file_format_type)
						{
							foreach (string p in folder_path)
							{
								map_path = CplArray.Append(map_path, Cpl_Net.Main.strLib("FOLDER", p));
							}
						}
						else
						{
							map_path = folder_path;
						}
						// The header is copied only when the folder already exists in the live
						// tree and has no header yet. An existing folder header is not
						// overwritten.
						if (NetBase.CFG.cfgDir(root_map, map_path) != null 
							&& NetBase.CFG.cfgDir(root_map, map_path, "") == null)
						{
							// set file data to the file map
							Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root_map,map_path, ""), NetBase.CFG.cfgGet<DataItem>(root_tmp, folder_path, ""));
						}
                        break;
					}
					default:
						break;
				}
			}
			// The returned value includes the count passed in by the caller.
			return i;
		}

		// Method for mapping of folder data
		// Read the name of the library customer and set the map object marks
		/// <summary>
		/// Method for mapping of library folder data
		// Read the name of the library customer and set the map object marks
		/// </summary>
		/// <param name="path"></param>
		/// <param name="root_data"></param>
		/// <param name="folder_data"></param>
		/// <returns>Folder data</returns>
		private DataItem libFolderMap(string[] path, DataItem root_data, DataItem folder_data)
		{
			// Remove the library prefix from the path
			path = Methods.MapCar<string, string>(path, item => Cpl_Net.Main.strLibName(item));
			// Read the source label
			string label = "";
			folder_data.get("LABEL", ref label);
			label = string.IsNullOrEmpty(label)? "" : label;
			// Delete the cache marks for the folder
			folder_data.set("KIND", null);
			folder_data.set("REFX", null);
			// Read the label of the folder from the library customer sub tree
			string label_map = NetBase.CFG.cfgGet<string>("*LIB_FOLDER*", "TREE", path, "", "LABEL");
			label_map = string.IsNullOrEmpty(label_map) ? "" : label_map;
			// Adjust the folder label
			if (label != label_map)
			{
				Object[] country_keys = new Object[0];
				Cpl_Net.Dlg.countrys().getKeyList(ref country_keys);
				foreach (Object key in country_keys)
				{
					// Set labels of the customer data
					if (Cpl_Net.Main.bezGet(label_map, Convert.ToString(key)) != "")
					{
						Cpl_Net.Main.bezSet(ref label, Cpl_Net.Main.bezGet(label_map, Convert.ToString(key)), Convert.ToString(key));
					}
				}
			}
			// Find out if the folder is new on the disk
			bool is_new_folder = NetBase.CFG.cfgGet<DataItem>(
				"*LIB_FOLDER*",
				"TREE",
				path,
				"") == null;

			// Store the adjusted label data
			Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*LIB_FOLDER*", "TREE", path, "", "LABEL"), label);
			folder_data.set("LABEL", label);

			if (is_new_folder)
			{
				// *FOLDER_TREE* is cleared only when this folder was not known before.
				Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*FOLDER_TREE*"), null);
			}

			return folder_data;
		}

		/// <summary>
		/// Method for creating references between folders and objects
		/// </summary>
		/// <param name="LibType"></param>
		/// <param name="refObj"></param>
		private void libMapAdd(string LibType, string refObj)
		{
			// Read the main tree from the database
			string[] path = new string[0];
			// The library reference is resolved to its config path and its data opened. Without
			// data, a new pointer is used so the close below still has an object.
			Main.libPath(refObj, ref path, true);
			DtaFilePointer fp = DtaFilePointer.lobjOpen(Main.cfgGet(path));
			if (fp == null)
			{
				fp = new DtaFilePointer();
			}
				// Switch the tree kind
			if (LibType == "BAR")
			{
				// References to the box catalogue data
				foreach (Object k in (Object[])Main.lobjDir(fp, new DataKey("BT")))
				{
					// Key contains the bar type name
					string xref = string.Empty;
					fp.get(NetBase.CFG.Path("BT", k, "XREF"), ref xref);
					if (!string.IsNullOrEmpty(xref))
					{
						// Get reference array to all users
						string[] xref_exchang = NetBase.CFG.cfgGet<string[]>("*OBJ_LIB*", LibType, "XREF", xref);
						// Add the new entry only when it doesn't exist in the list
						Main.cfgSet(
							NetBase.CFG.Path("*OBJ_LIB*", LibType, "XREF", xref),
							cpl.lst_cons_uniq(refObj, xref_exchang));
					}
				}
				// References to the embedded glazing data
				object[] key_gd = new object[0];
				fp.lobjDir(NetBase.CFG.Path("GLAZING", "GD"), ref key_gd);
				foreach (Object k in key_gd)
				{
					object[] key_gl = new object[0];
					fp.lobjDir(NetBase.CFG.Path("GLAZING", "GD", k), ref key_gl);
					foreach (object l in key_gl)
					{
						string xref = string.Empty;
						// References to "*GLAS1*" and "*GLAS2*" are not recorded.
						if (fp.get(NetBase.CFG.Path("GLAZING", "GD", k, l, "XREF"), ref xref)
							&& !CplArray.Contains(new string[] { "*GLAS1*", "*GLAS2*" }, xref))
						{
							// Get reference array to all users
							string[] xref_exchang = NetBase.CFG.cfgGet<string[]>("*OBJ_LIB*", LibType, "XREF", xref);
							// Add the new entry only when it doesn't exist in the list
							Main.cfgSet(
								NetBase.CFG.Path("*OBJ_LIB*", LibType, "XREF", xref),
								cpl.lst_cons_uniq(refObj, xref_exchang));

						}
					}
				}
				// References to the exchangable glazing data
				object[] key_ex = new object[0];
				fp.dir(NetBase.CFG.Path("GLAZING", "EXCHG"), ref key_ex);
				foreach (Object k in key_ex)
				{
					object[] key_hd = new object[0];
					fp.dir(NetBase.CFG.Path("GLAZING", "EXCHG", k), ref key_hd);
					foreach (object l in key_hd)
					{
						// Handles to glazing objects
						object[] key_ob = new object[0];
						fp.dir(NetBase.CFG.Path("GLAZING", "EXCHG", k, l), ref key_ob);
						foreach (object m in key_ob)
						{
							// The(one!) referenced glass type
							string xref = string.Empty;
							fp.get(NetBase.CFG.Path("GLAZING", "EXCHG", k, l, m, "XREF"), ref xref);
							// Only keys accepted by libRefp with a non-empty XREF are recorded.
							if (Main.libRefp((String)m) && !string.IsNullOrEmpty(xref))
							{
								string[] xref_exchang = NetBase.CFG.cfgGet<string[]>("*OBJ_LIB*", LibType, "XREF", xref);
								Main.cfgSet(
									NetBase.CFG.Path("*OBJ_LIB*", LibType, "XREF", xref),
									cpl.lst_cons_uniq(refObj, xref_exchang));
							}
						}
					}
				}

				// Add reference to list XREF of LibType ".OLB_OBJ"
				key_ex = new object[0];
				fp.lobjDir("EXCHG", ref key_ex);
				foreach (Object k in key_ex)
				{
					object[] key_nm = new object[0];
					fp.lobjDir(NetBase.CFG.Path("EXCHG", k), ref key_nm);
					// The "NUL" key is not a reference and is left out.
					key_nm = CplArray.Remove(key_nm, "NUL");
					foreach (Object m in key_nm)
					{
						// Here the key itself names the XREF list the object is added to.
						string[] xref_type = NetBase.CFG.cfgGet<string[]>("*OBJ_LIB*", LibType, "XREF", m);
						Main.cfgSet(
							NetBase.CFG.Path("*OBJ_LIB*", LibType, "XREF", m),
							cpl.lst_cons_uniq(refObj, xref_type));
					}
				}
			}
			DtaFilePointer.close(ref fp);
		}

		/// <summary>
		/// Method for get the sources from dwg objects
		/// </summary>
		/// <param name="LibType"></param>
		/// <param name="obj"></param>
		/// <param name="data"></param>
		private DataItem libImportedData(string LibType, Object obj, DataItem data)
		{
			// A non-string key gives an empty name.
			string name = obj.GetType() == typeof(string) ? (string)obj : string.Empty;
			DataItem path = new DataItem();
			path.set(null, name);

			// Get source data
			Main.libImportData(LibType, path, data);
			// The same data object is returned for the caller to store in the live tree.
			return data;
		}

		/// <summary>
		/// Method for update the label of library folder objects
		/// </summary>
		/// <param name="path"></param>
		private void UpdateLibFolder(string[] path)
		{
			// Folder tree
			Object[] root_map = NetBase.CFG.Path("*LIB_FOLDER*", "TREE");
            // A missing level is treated as empty, and the "" header key is removed so only child
            // folders remain.
            List<Object> keys = new List<Object>((Object[])NetBase.CFG.cfgDir(root_map, path) ?? new Object[0]);
			keys.Remove("");

			foreach (Object key in keys)
			{
				string lab = NetBase.CFG.cfgGet<string>(root_map, path, key, "", "LABEL");
                if (!string.IsNullOrEmpty(lab))
                {
					// Update the labels of the main library tree
					string folder = "FOLDER";
					string[] folder_path = NetBase.CFG.PathAsStrArr(path == null ? (Object)"" : path, key);
					string ref_str = Main.ateRef(folder, folder_path);
					string[] cpl_path = new string[0];
					Main.atePath(ref_str, ref cpl_path, true);
					// The first path element is replaced by "CPL_OBJ" to address the drawing
					// dictionary of this folder.
					List<string> cpl_cut = new List<string>(cpl.lst_cut(cpl_path, 1));
					cpl_cut.Insert(0, "CPL_OBJ");
					// Update the labels of the data tree roots
					string lbr_ref = Main.libRef(folder, NetBase.CFG.PathAsStrArr(path, key));
					string[] lib_path = new string[0];
					Main.libPath(lbr_ref, ref lib_path, true);
					// Create or update the labels of each driver types
					DataItem type_data = Main.atetypes();
					Object[] type_keys = new Object[0];
					if (type_data != null)
					{
						type_data.getKeyList(ref type_keys);
					}
					string path_label = "";
					// A type's label is only touched when that type has library entries.
					foreach (string type in type_keys)
					{
						// Replace the label only when the type data exists
						Object[] exists = NetBase.CFG.cfgDir("*OBJ_LIB*", type, "LIB");
						if (exists != null && exists.Length > 0)
						{
							lbr_ref = Main.libRef(type, NetBase.CFG.PathAsStrArr(path, key));
							Main.libPath(lbr_ref, ref lib_path, false);
							path_label = NetBase.CFG.cfgGet<string>(lib_path, "", "LABEL");
							if  (!string.IsNullOrEmpty(path_label))
							{
								DataItem countries = Cpl_Net.Dlg.countrys();
								Object[] country_keys = null;
								if (countries != null)
								{
									countries.getKeyList(ref country_keys);
								}
								foreach (string skey in country_keys)
								{
									// Set labels of the customer data
									Cpl_Net.Main.bezSet(ref path_label, Cpl_Net.Main.bezGet(lab, skey), skey);
								}
								Cpl_Net.Main.cfgSet(NetBase.CFG.Path(lib_path, "", "LABEL"), path_label);
							}
						}
					}
					// Folder data
					path_label = NetBase.CFG.cfgGet<string>(cpl_path, "", "LABEL");
					if (!string.IsNullOrEmpty(path_label))
                    {
						DataItem countries = Cpl_Net.Dlg.countrys();
						Object[] country_keys = null;
						if (countries != null)
						{
							countries.getKeyList(ref country_keys);
						}
						foreach (string skey in country_keys)
						{
							// Set labels of the customer data
							Cpl_Net.Main.bezSet(ref path_label, Cpl_Net.Main.bezGet(lab, skey), skey);
						}
						Cpl_Net.Main.cfgSet(NetBase.CFG.Path(lib_path, "", "LABEL"), path_label);
					}
					string[] new_keys = Cpl_Net.Main.dictDir(cpl_cut.ToArray());
					// The dictionary label is only updated when the dictionary has entries.
					if (new_keys != null && new_keys.Length > 0) {
						Ename tmp = Cpl_Net.Main.dictObj(cpl_cut.ToArray());
						DtaFilePointer fp = DtaFilePointer.open(DtaType.DICTIONARY, DtaFilePointer.kReadWrite, tmp, null);
						fp.get(NetBase.CFG.Path("", "LABEL"), ref path_label);
						DataItem countries = Cpl_Net.Dlg.countrys();
						Object[] country_keys = null;
						if (countries != null)
						{
							countries.getKeyList(ref country_keys);
						}
						foreach (string skey in country_keys)
						{
							// Set labels of the customer data
							Cpl_Net.Main.bezSet(ref path_label, Cpl_Net.Main.bezGet(lab, skey), skey);
						}
						fp.set(NetBase.CFG.Path("", "LABEL"), path_label);
						DtaFilePointer.close(ref fp);
                    }
				}
				// Step into next library tree level
				if (path == null)
				{
					path = new string[0];
				}
				UpdateLibFolder(CplArray.Append(path, (string)key));
			}
		}

		/// <summary>
		/// Close tree
		/// </summary>
		/// <returns></returns>
		internal bool Close()
		{
			bool changed = NetBase.CFG.cfgGet<bool>("*OBJ_LIB*", LibType, "LBR_CHG");
			if (changed)
			{
				// Save library on leave or save as new
				DialogResult user_click = System.Windows.Forms.MessageBox.Show(Main.getMsg("ATH_OBJ022", "Bibliothek wurde geändert")
					+ "\n" + Main.getMsg("ATH_OBJ023", "Speichern"), "ATHENA",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (changed && user_click == DialogResult.Yes)
				{
					// Library file name
					String fnam = NetBase.CFG.cfgGet<string>("*OBJ_LIB*", LibType, "LBR") ?? "";
					String fext = Path.GetFileName(fnam);
					fext = fnam.Length > 0 ? Path.GetExtension(fnam) : "";
					// .olbx files are saved directly. .olb files run libDwgIsTree first. Anything
					// else goes through SaveAs.
					if (fnam.Length > 0 && fext == ".olbx")
					{
						Save();
						Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
					}
					else if (fnam.Length > 0 && fext == ".olb")
					{
						// Just load with the tree xref counter
						cpl.libDwgIsTree();
						Save();
						Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
					}
					else
					{
						SaveAs();
						Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
					}
				}
			}

			//Reset the tree handler
			Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LBR"), null);
			Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LIB"), null);
			Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LBR_NAM"), null);
			Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", LibType, "XREF"), null);
			Main.cfgSet(NetBase.CFG.Path("*LIB_TREE*", LibType), null);
			Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);

			// Returns true in every case.
			return true;
		}

		/// <summary>
		/// Save method for explicit use
		/// </summary>
		/// <returns></returns>
		internal bool Save()
		{
			// Save existing library in AutoCAD 2003+ file format
			String fnam = NetBase.CFG.cfgGet<string>("*OBJ_LIB*", LibType, "LBR");
			if (fnam.Length > 0)
			{
				String fext = Path.GetFileName(fnam);
				fext = fnam.Length > 0 ? Path.GetExtension(fnam) : "";
				if (fext == ".olbx")
				{
					libOlbxSave(fnam);
				}
				else if (fext == ".olb")
				{
					libOlbSave(fnam);
				}
				Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LBR"), fnam);
				Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
				System.Windows.Forms.MessageBox.Show(fnam + "\n" + Main.getMsg("ATH_OBJ030", "Daten gespeichert"),
					"ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return true;
		}

		// Create an OLB file
		/// <summary>
		/// Method for create an Autocad library file in olb format
		/// </summary>
		/// <param name="fnam"></param>
		private void libOlbSave(String fnam)
		{
			// The existing file is read first, so folders and other types in it are preserved
			// around the live data.
			Cpl_Net.Main.cfgSet("*TMP*", null);
			String file_path = "";
			if (Cpl_Net.Main.cpl_file_find(fnam, ref file_path))
			{
				Cpl_Net.Main.cfgBread(fnam, "*TMP*");
			}
			Object[] prod = new object[0];
			Object[] syst = new object[0];
			Object[] type = new object[0];
			Cpl_Net.Main.cfgDir("*TMP*", ref prod);
			// First-level folders of the file with no live counterpart lose their LibType entries.
			// Type nodes and folders left empty are removed.
			foreach (Object p in prod)
			{
				// Convert the folder key
				Object obj_prod = Cpl_Net.Main.strLib("FOLDER", (string)p);
				Object[] exists_prod = new object[0];
				if (!Cpl_Net.Main.cfgDir(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LIB", obj_prod), ref exists_prod))
				{
					Cpl_Net.Main.cfgDir(NetBase.CFG.Path("*TMP*", p), ref type);
					foreach (String tp in type)
					{
						Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", p, tp, LibType), null);
						if (!Cpl_Net.Main.cfgDir(NetBase.CFG.Path("*TMP*", p, tp), ref syst))
						{
							Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", p, tp), null);
						}
					}
				}
				// Remove empty folders
				type = new Object[0];
				if (!Cpl_Net.Main.cfgDir(NetBase.CFG.Path("*TMP*", p), ref type))
				{
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", p), null);
				}
			}
			Object[] keys = new Object[0];
			Cpl_Net.Main.cfgDir(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LIB"), ref keys);
			// Each live folder then overwrites its header and entries in the file tree, with keys
			// passed through strLibName.
			foreach (Object key in keys) {
				Object key_prod = Cpl_Net.Main.strLibName((string)key);
				DataItem prod_tree = NetBase.CFG.cfgGet<DataItem>("*OBJ_LIB*", LibType, "LIB", key, "");
				Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", key_prod, ""), prod_tree);
				type = new Object[0];
				Cpl_Net.Main.cfgDir(NetBase.CFG.Path("*TMP*", key_prod), ref type);
				foreach (Object tp in type)
				{
					Object[] exists = new Object[0];
					// Type directories with no matching live folder lose their LibType entries.
					if (!Cpl_Net.Main.cfgDir(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LIB", key, Cpl_Net.Main.strLib("FOLDER", (string)tp)), ref exists)) {
						Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", key_prod, tp, LibType), null);
					}
				}
				// List of types
				Object[] key_type = new Object[0];
				Cpl_Net.Main.cfgDir(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LIB", key), ref key_type);
				foreach (Object ktp in key_type)
				{
					Object key_type_prod = Cpl_Net.Main.strLibName((string)ktp);
					// Set type
					Main.cfgSet(NetBase.CFG.Path("*TMP*", key_prod, key_type_prod, LibType), null);
					// Buffer element data from object
					prod_tree = NetBase.CFG.cfgGet<DataItem>("*OBJ_LIB*", LibType, "LIB", key, ktp, "");
					Main.cfgSet(NetBase.CFG.Path("*TMP*", key_prod, key_type_prod, ""), prod_tree);
					// List of objects
					Object[] key_obj = new Object[0];
					Cpl_Net.Main.cfgDir(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LIB", key, ktp), ref key_obj);
					foreach (Object ko in key_obj)
					{
						Object key_obj_prod = Cpl_Net.Main.strLibName((string)ko);
						prod_tree = NetBase.CFG.cfgGet<DataItem>("*OBJ_LIB*", LibType, "LIB", key, ktp, ko);
						if (prod_tree == null) {
							prod_tree = new DataItem();
						}
						// PROD and SYS record the folder and type name in each object header.
						// libOlbToOlbx removes them again when converting.
						prod_tree.set(new Object[] { "", "PROD" }, key_prod);
						prod_tree.set(new Object[] { "", "SYS" }, key_type_prod);
						Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", key_prod, key_type_prod, LibType, key_obj_prod),prod_tree);
					}
				}
			}
			Cpl_Net.Main.cfgBwrite(fnam, "*TMP*");
			Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LBR"), fnam);
			Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
		}

		/// <summary>
		/// Method for create an Autocad library file in olbx format
		/// </summary>
		/// <param name="fnam"></param>
		private void libOlbxSave(String fnam)
		{
			Cpl_Net.Main.cfgSet("*TMP*", null);
			Cpl_Net.Main.cfgBread(fnam, "*TMP*");
			// The purge must run before the copy. Objects of LibType deleted from the live tree
			// would otherwise survive from the file read above, while objects of other types in
			// the file are kept.
			libOlbxTypePurge(null);
			libOlbxObjSave(null);
			// Update the header meta data
			// File format version from	AutoCAD
			Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", "", "CHANGE"), Cpl_Net.Main.acadGetVar("cdate"));
			Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", "", "TYPE"), "LIBRARY");
			// FORMAT "2014" keeps CountLoadedObjects from applying the 2003 key mapping when the
			// file is loaded again.
			Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", "", "FORMAT"), "2014");
			// Creation date
			if (NetBase.CFG.cfgGet<string>("*TMP*", "", "CREATE") == "")
			{
				// May be AutoCAD session alive, no linked file existing
				String file_path = "";
				// The creation time comes from the file system when the file exists. Otherwise the
				// CHANGE value just set is used, if any.
				if (Cpl_Net.Main.cpl_file_find(fnam, ref file_path))
				{
					DateTime create = File.GetCreationTime(fnam);
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", "", "CREATE"), create.ToString("yyyyMMdd.hhmm"));
				}
				// Use modify date if no creation date exists
				else
				{
					String last_modify = NetBase.CFG.cfgGet<string>("*TMP*", "", "CHANGE");
					if (last_modify.Length > 0)
					{
						Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", "", "CREATE"), last_modify);
					}
				}
			}
            // Save to file system.
            Cpl_Net.Main.cfgBwrite(fnam, "*TMP*");
		}

		private void libOlbxTypePurge(Object[] path)
		{
			Object[] root = NetBase.CFG.Path("*TMP*");
			foreach (Object key in CplArray.Remove((Object[])NetBase.CFG.cfgDir(root, path), ""))
			{
				String node_type = NetBase.CFG.cfgGet<string>(root, path, key, "", "TYPE");
				if ("FOLDER" == node_type)
				{
					// Subfolders are purged first, so a folder emptied by the purge is removed as
					// well.
					libOlbxTypePurge(NetBase.CFG.Path(path, key));
					// Remove the folder when no subtree exist
					if (CplArray.Remove((Object[])NetBase.CFG.cfgDir(root, path, key), "").Length == 0)
					{
						Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, path, key), null);
					}
				}
				else if (LibType == node_type)
				{
					// Objects of LibType are removed; nodes of other types are left in the file.
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, path, key), null);
                }
			}
		}

		// Method for adding objects to the OLBX memory tree
		private void libOlbxObjSave(Object[] path)
		{
			// Use the AutoCAD library data tree as data source
			// NOTE: Never write to the source tree
			// The library data stored as file data in the AutoCAD objects
			// Get the tree node of the AutoCAD object
			Object[] olb_tree = NetBase.CFG.Path("*OBJ_LIB*", LibType, "LIB");
			// The root of the file tree 
			Object[] file_tree = NetBase.CFG.Path("*TMP*");
			foreach (Object key in CplArray.Remove((Object[])NetBase.CFG.cfgDir(olb_tree, path), ""))
			{
				// Tree node
				String node_type = NetBase.CFG.cfgGet<string>(olb_tree, path, key, "", "TYPE");
				if ("FOLDER" == node_type)
				{
					// Add the folder when it is an empty folder without subfolders
					if (CplArray.Remove((Object[])NetBase.CFG.cfgDir(file_tree, path, key), "").Length == 0)
					{
						Cpl_Net.Main.cfgSet(NetBase.CFG.Path(file_tree, path, key, ""),
							Cpl_Net.Main.cfgGet(NetBase.CFG.Path(olb_tree, path, key, "")));
					}
					// Update changes of the folder data
					// For the initial load of files where the data is in the AutoCAD objects
					String node_change = NetBase.CFG.cfgGet<string>(NetBase.CFG.Path(olb_tree, path, key, "", "CHANGE"));
					String node_label = NetBase.CFG.cfgGet<string>(NetBase.CFG.Path(olb_tree, path, key, "", "LABEL"));
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path(file_tree, path, key, "", "CHANGE"), node_change);
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path(file_tree, path, key, "", "LABEL"), node_label);
					// Step in the folder
					libOlbxObjSave(NetBase.CFG.Path(path, key));
				}
				else
				{
					// Non-folder nodes are copied whole, replacing the entry in the file tree.
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path(file_tree, path, key),
						Cpl_Net.Main.cfgGet(NetBase.CFG.Path(olb_tree, path, key)));
				}
			}
		}

		/// <summary>
		/// Method for save library with select a file
		/// </summary>
		/// <returns>FileName</returns>
		internal String SaveAs()
		{			
			// Convert an existing AutoCAD *.olb to an AutoCAD *.olbx file
			String fil_noext = NetBase.CFG.cfgGet<string>("*OBJ_LIB*", LibType, "LBR");
			String fext = Path.GetExtension(fil_noext);
			// Example: "C:/x/lib.olb" gives olbFile "C:/x/lib.olb" and olbxFile "C:/x/lib.olbx";
			// with no library name both are empty.
			fil_noext = string.IsNullOrEmpty(fext) ? (fil_noext ?? "") : fil_noext.Replace(fext, "");
			String olbFile = fil_noext.Length > 0 ? fil_noext + ".olb" : "";
			String olbxFile = olbFile.Length > 0 ? fil_noext + ".olbx" : "";
			String file_path = "";
			// The conversion runs only when the .olb exists and no .olbx of that name does yet.
			if (olbFile.Length > 0
				&& Cpl_Net.Main.cpl_file_find(olbFile, ref file_path)
				&& !(Cpl_Net.Main.cpl_file_find(olbxFile, ref file_path)))
			{
				libOlbToOlbx(olbFile, true);
			}
			// Default file selection
			String dir = fil_noext.Length > 0 ? olbxFile : "";
			if (dir.Length == 0)
			{
				dir = (String)Cpl_Net.Main.acadGetVar("DWGPREFIX");
				dir = dir.Replace("\\", "/");
			}
			// File select
			String fil = "";
			String[] fils = Cpl_Net.Main.dlFileSelect(Cpl_Net.Main.getMsg("ATH_OBJ031", "Sichern als"), "olbx", dir, 1 | 64 | 128 | 512 | 1024);
			if (fils.Length != 0)
			{
				fil = fils[0];
				// Update the objects in the new library
				libOlbxSave(fil);
				Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LBR"), fil);
				Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
				System.Windows.Forms.MessageBox.Show(fil + "\n"
					+ Cpl_Net.Main.getMsg("ATH_OBJ030", "Daten gespeichert"),
					"ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return fil;
		}

		/// <summary>
		/// AutoCAD dwg files and object database conversion method
		/// </summary>
		/// <param name="fnam"></param>
		/// <param name="save"></param>
		/// <returns>Converted file name or empty when no object exists</returns>
		private string libOlbToOlbx(string fnam, bool save)
		{
			string filnam = Path.GetFileName(fnam);
			if (filnam.Length > 0)
				filnam = Path.ChangeExtension(fnam, ".olbx");

			// Map cfg paths
			Object[] root = NetBase.CFG.Path("*TMP*");
			// Buffer
			DateTime create = File.GetCreationTime(fnam);
			// When saving, the change date is the current AutoCAD date; otherwise it equals the
			// file creation time.
			DateTime modify = save ? (DateTime)Cpl_Net.Main.acadGetVar("cdate") : create;

			Cpl_Net.Main.cfgSet("*TMP*", null);
			Cpl_Net.Main.cfgBread(fnam, "*TMP*");

			// Neither value is "2003", so the loader does not apply the key mapping to converted
			// files.
			Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", "", "FORMAT"), save ? "2014" : "2006");
			Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", "", "CREATE"), create.ToString("yyyyMMdd.hhmm"));
			Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*TMP*", "", "CHANGE"), modify.ToString("yyyyMMdd.hhmm"));

			Object[] key = new object[0];
			Object[] subkey = new object[0];
			Object[] objkey = new object[0];
			Object[] typekey = new object[0];
			
			Cpl_Net.Main.cfgDir(root, ref key);
			// Each first-level key is moved to its strLib("FOLDER", …) form, and the old key is
			// removed.
			foreach (Object prod in key)
			{
				Object key_prod = Cpl_Net.Main.strLib("FOLDER", (string)prod);
				String cfg_val = "";
				// Rename AutoCAD specific folders beginning with "@"
				if (Cpl_Net.Main.cfgGet(NetBase.CFG.Path(root, prod), ref cfg_val))
				{
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod), cfg_val);
				}
				Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, prod), null);
				// Set library folder data default values
				// Label for new entries
				String label = "";
				if (!Cpl_Net.Main.cfgGet(NetBase.CFG.Path(root, key_prod, "", "LABEL"), ref label))
				{
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, "", "LABEL"), "");
				}
				Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, "", "CREATE"),create.ToString("yyyyMMdd.hhmm"));
				Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, "", "CHANGE"), modify.ToString("yyyyMMdd.hhmm"));
				Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, "", "TYPE"), "FOLDER");
				Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, "", "REFX"), null);
				Cpl_Net.Main.cfgDir(NetBase.CFG.Path(root, key_prod), ref subkey);
				foreach (Object sub in subkey)
				{
					Object key_sub = Cpl_Net.Main.strLib("FOLDER", (string)sub);
					// Rename AutoCAD specific folders beginning with "@"
					cfg_val = "";
					if (Cpl_Net.Main.cfgGet(NetBase.CFG.Path(root, key_prod, sub), ref cfg_val))
					{
						Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, key_sub), cfg_val);
					}
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, sub), null);
					// Set library folder default data values
					// Label for new entries
					label = "";
					if (!Cpl_Net.Main.cfgGet(NetBase.CFG.Path(root, key_prod, key_sub, "", "LABEL"), ref label)) {
						Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, key_sub, "", "LABEL"), "");
					}
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, key_sub, "", "CREATE"), create.ToString("yyyyMMdd.hhmm"));
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, key_sub, "", "CHANGE"), modify.ToString("yyyyMMdd.hhmm"));
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, key_sub, "", "TYPE"), "FOLDER");
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, key_sub, "", "REFX"), null);
					// Object details
					Cpl_Net.Main.cfgDir(NetBase.CFG.Path(root, key_prod, key_sub), ref typekey);
					foreach (Object cat in typekey)
					{
						Cpl_Net.Main.cfgDir(NetBase.CFG.Path(root, key_prod, key_sub, cat), ref objkey);
						foreach (Object obj in objkey)
						{
							// Objects move up out of their category node. Example: prod/sub/BAR/X
							// is stored as the strLib form of prod, then of sub, then
							// strLib("BAR", "X").
							Object key_obj = Cpl_Net.Main.strLib((string)cat, (string)obj);
							Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, key_sub, key_obj), Cpl_Net.Main.cfgGet(NetBase.CFG.Path(root, key_prod, key_sub, cat, obj)));
							// Set library customer data default values
							// AutoCAD type "FOLDER" shows no CAD objects
                            String type = "";
                            // A missing TYPE defaults to the category name, so the object matches
                            // a LibType of the same name.
                            if (!Cpl_Net.Main.cfgGet(NetBase.CFG.Path(root, key_prod, key_sub, key_obj, "", "TYPE"), ref type))
                            {
                                Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, key_sub, key_obj, "", "TYPE"), cat);
                            }
							Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, key_sub, key_obj, "", "CREATE"), create.ToString("yyyyMMdd.hhmm"));
							Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, key_sub, key_obj, "", "CHANGE"), modify.ToString("yyyyMMdd.hhmm"));
							// PROD and SYS written by libOlbSave are removed.
							Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, key_sub, key_obj, "", "PROD"), null);
							Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, key_sub, key_obj, "", "SYS"), null);
						}
						// Create no obj when not a category
						Cpl_Net.Main.cfgSet(NetBase.CFG.Path(root, key_prod, key_sub, cat), null);
					}
				}
			}
			// Terminate if no object exists
			key = new object[0];
			Cpl_Net.Main.cfgDir(root, ref key);
			// The file is written only when saving and entries remain; the temporary tree is
			// cleared afterwards. Without save the result stays in *TMP*.
			if (key.Length != 0 & save)
			{
				// Save as AutoCAD 2014 format
				Cpl_Net.Main.cfgBwrite(filnam, "*TMP*");
				Cpl_Net.Main.cfgSet("*TMP*", null);
			}
			// The .olbx name is returned even when nothing was written.
			if (key.Length != 0)
			{
				return filnam;
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Add library file method
		/// </summary>
		/// <returns>Operation yes/no</returns>
		internal bool Add()
		{
			//for the dialog that appears when user click the Add button
			//(lets the user opens a library)

			//default directory should be the one the current library is in

			String dir = NetBase.CFG.cfgGet<string>("*OBJ_LIB*", LibType, "LBR");
				
			if (string.IsNullOrEmpty(dir))
			{
				dir = (String)Cpl_Net.Main.acadGetVar("dwgprefix");
				dir = dir.Replace("\\", "/");
			}
            
			String[] files = Cpl_Net.Main.dlFileSelect(Cpl_Net.Main.getMsg("ATH_OBJ027", "Öffnen"),
						"olb", dir, 64 | 128 | 512 | 1024);
			if (files.Length != 0)
			{
				String fil = files[0];
				// Only .olb files are imported; other selections return false.
				if (Path.GetExtension(fil) == ".olb")
				{
					Cpl_Net.Main.cfgSet("*TMP*", null);
					// An import with no LibType objects shows a message and does not mark the
					// library as changed.
					if (LoadLibrary(fil) == 0)
					{
						System.Windows.Forms.MessageBox.Show(Cpl_Net.Main.getMsg("ATH_OBJ028", "Keine Objekte gefunden"),
							"ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					// Mark the changed library
					Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), 1);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Remove method
		/// </summary>
		internal void Remove(bool treeNodeIsFolder)
		{
			String source = "";
			Main.cfgGet(new Object[] { "*OBJ_LIB*", LibType, "CUR_SRC" }, ref source);
			if ("DWG" == source)
			{
				string msg = Cpl_Net.Main.getMsg("ATH_DCL_0000_064", "Aktuelle Zeichnung") + "\n";
				Ename lobj = new Ename();
				Main.cfgGet(new Object[] { "*OBJ_LIB*", LibType, "DWG_OBJ" }, ref lobj);
				msg += Main.lobjLabel(lobj, null) + "\n";
				// Question method
				msg += Cpl_Net.Main.getMsg("ATH_OBJ025", "Objekt entfernen");
				System.Windows.Forms.MessageBox.Show(msg, "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			}
			else if ("LBR" == source)
			{
				string targetRef = string.Empty;
				Main.cfgGet(new Object[] { "*OBJ_LIB*", LibType, "LBR_NAM" }, ref targetRef);
				string[] targetPath = new string[0];
				// msg
				string msg = Cpl_Net.Main.getMsg("ATH_DCL_0000_074", "Aktuelle Bibliothek") + "\n";
				if (treeNodeIsFolder)
				{
					Main.libPath(targetRef, ref targetPath, false);
					if (targetPath.Length != 0)
					{
						msg += Cpl_Net.Main.strLibName(targetPath[targetPath.Length - 1]);
					}
				} else {
					msg += Cpl_Net.Main.getMsg("ATH_OBJ025", "Objekt entfernen");
				}
				// Question method
				if ( System.Windows.Forms.MessageBox.Show(msg, "ATHENA",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question)
					== DialogResult.Yes)
				{
					// Remove the element from the tree
					targetPath = new string[0];
					Main.libPath(targetRef, ref targetPath, !treeNodeIsFolder);
				}
			}
		}

		/// <summary>
		/// Tree cleaning method
		/// </summary>
		/// <param name="libObj"></param>
		/// <param name="libtype"></param>
		/// <returns></returns>
		internal bool Purge(Ename libObj, String libtype)
		{
			// Loop through the cpl_lobj dictionary objects
			if (cpl.libDwgIsTree())
			{
				// Without a start object the walk begins at the CPL_OBJ dictionary, if it has
				// entries.
				if (Ename.isNullOrEmpty(libObj) && Main.dictDir("CPL_OBJ").Length > 0)
				{
					libObj = Main.dictObj(new string[] { "CPL_OBJ" });
				}
				if (!Ename.isNullOrEmpty(libObj))
				{
					Ename[] list = Main.objDictDir(libObj);
					foreach (Ename screver in list)
					{
                        // Open file pointer
                        DtaFilePointer fp = DtaFilePointer.lobjOpen(screver);
                        // Get tree node kind from the dwg dictionary
                        String div = "";
						Main.objectType(screver, ref div);
						// buffer
						String lobj_type = "";
						fp.lobjGet(new Object[] { "", "TYPE" }, ref lobj_type);
						// Count linking objects
						Ename[] the_xref = new Ename[0];
						int ref_cnt, xref_cnt;
						// Count objects refering this linking object (cpl_lobj)
						DtaFilePointer fp_ref = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, new Object[] { "CPL_LOBJ", "REF" }, null);
						fp_ref.get(screver, ref the_xref);
						ref_cnt = the_xref.Length;
						DtaFilePointer.close(ref fp_ref);
						// Count objects in external files refered by this cpl_lobj
						DtaFilePointer fp_xref = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, new Object[] { "CPL_LOBJ", "XREF" }, null);
						fp_xref.get(screver, ref the_xref);
						xref_cnt = the_xref.Length;
						DtaFilePointer.close(ref fp_xref);
						if (div == "DICTIONARY")
						{
							// Sub-dictionaries are purged first, so entries removed there are gone
							// before this level is checked.
							Purge(screver, libtype);
							// Dictionaries exist
							if (Main.objDictDir(libObj).Length > 0)
							{
								// Update the creation date
								fp.lobjSet(new Object[] { "", "CREATE" }, Main.acadGetVar("cdate"));
							}
							else
							{
								// Delete empty dictionary
								Main.entDel(screver);
							}
						}
						// Do purge the AutoCAD dictionary entries
						else if ((libtype.Length == 0 || libtype == lobj_type)
							&& ref_cnt == 0
							&& xref_cnt == 0)
						{
							fp.set(null, null);
						}
						DtaFilePointer.close(ref fp);
					}
				}
			}
			else
			{
				// Get a <list> array of types e.g. libtype = "BAR"
				Object[] types = new Object[0];
				// A given libtype limits the purge to that branch; otherwise all types from
				// atetypes are walked.
				if (libtype.Length > 0)
				{
					types = new Object[] { libtype };
				} else {
					DataItem data = Main.atetypes();
					if (data != null)
					{
						data.getKeyList(ref types);
					}
				}
				// Check the keys in every data branch
				foreach (Object type in types)
				{
					// Loop throug the files
					Ename[] list = Main.objDictDir(Main.objDict((String)type));
					foreach (Ename screver in list)
					{
						// Open file pointer
						DtaFilePointer fp = DtaFilePointer.lobjOpen(screver);
						// Count objects refering this linking object (cpl_lobj)
						Ename[] the_xref = new Ename[0];
						// Count linking objects
						int ref_cnt, xref_cnt;
						// Count objects refering this linking object (cpl_lobj)
						DtaFilePointer fp_ref = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, new Object[] { "CPL_LOBJ", "REF" }, null);
						fp_ref.get(screver, ref the_xref);
						ref_cnt = the_xref.Length;
						DtaFilePointer.close(ref fp_ref);
						// Count objects in external files refered by this cpl_lobj
						DtaFilePointer fp_xref = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, new Object[] { "CPL_LOBJ", "XREF" }, null);
						fp_xref.get(screver, ref the_xref);
						xref_cnt = the_xref.Length;
						DtaFilePointer.close(ref fp_xref);
						// Purge my cpl_lobj tree
						if (ref_cnt == 0 && xref_cnt == 0)
						{
							fp.set(null,null);
						}
						DtaFilePointer.close(ref fp);
					}
				}
			}
            // Done
            return true;
        }

        /// <summary>
        /// Rename of library objects
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="oldStr"></param>
        /// <param name="newStr"></param>
        /// <returns></returns>
		internal bool Rename(TreeNode tn, String oldStr, ref String newStr)
        {
        	// Is AutoCAD the source of the tree node
			String source = "";
            Cpl_Net.Main.cfgGet(new Object[] { "*OBJ_LIB*", LibType, "CUR_SRC" }, ref source);
			// The name is normalised first; an empty result is rejected with a message.
			newStr = Cpl_Net.Main.strName(newStr);
			if (String.IsNullOrEmpty(newStr))
			{
				System.Windows.Forms.MessageBox.Show(Cpl_Net.Main.getMsg("ATH_OBJ026", "Eintragung ungültig"),
					"ATHENA", MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return false;
			} else {
				if ("DWG" == source)
				{
					// Linking object of the drawing
					Ename lobj = new Ename();
					bool found = Cpl_Net.Main.cfgGet(new Object[] { "*OBJ_LIB*", LibType, "DWG_OBJ" }, ref lobj);
					DtaFilePointer fp_data = new DtaFilePointer();
					DtaFilePointer fp_lobj = new DtaFilePointer();
					// Without a linking object, new pointers are used so the reads and closes
					// below still have objects.
					if (found)
					{
						fp_data = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, lobj, null);
						fp_lobj = DtaFilePointer.open(DtaType.LOBJ, DtaFilePointer.kReadWrite, lobj, null);
					}
					int ref_cnt = 0;
					fp_data.get("REF", ref ref_cnt);
					// AutoCAD tree kind
					String kind = "";
					Cpl_Net.Main.objectType(lobj, ref kind);
					// AutoCAD dictionaries rule the tree
					bool isDictionary = kind == "DICTIONARY";
					// The tree name this is used as key in the AutoCAD dictionary
					String eKey = Cpl_Net.Main.objDictName(lobj, true);
					String newKey = newStr;
					// In tree mode the dictionary key carries the strLib prefix: "FOLDER" for
					// dictionaries, LibType for objects.
					if (cpl.libDwgIsTree())
					{
						newKey = Cpl_Net.Main.strLib(isDictionary ? "FOLDER" : LibType, newStr);
					}
					// The parent sub tree of the renamed object,
					// this would be changed in case of move not rename
					String[] subtreePath = new string[0];
					Cpl_Net.Main.objDictPath(lobj, ref subtreePath);
					subtreePath = subtreePath.Length > 1 ? cpl.lst_cut(subtreePath, 1) : new string[0];
					subtreePath = isDictionary ? cpl.lst_cut(subtreePath, -1) : subtreePath;
					Ename ediObj = Cpl_Net.Main.dictObj(subtreePath);
					// Dictionary renaming
					if (oldStr == newStr)
					{
						// No change
						DtaFilePointer.close(ref fp_data);
						DtaFilePointer.close(ref fp_lobj);
						return false;
					} else if (Cpl_Net.Main.dictRename(ediObj, eKey, newKey)) {
						fp_lobj.set(new Object[] { "", "NAME" }, newStr);
						fp_data.set(new Object[] { "", "NAME" }, newStr);
						DtaFilePointer.close(ref fp_data);
						DtaFilePointer.close(ref fp_lobj);
						cpl.lobj_rename(lobj);
						return true;
					}
					DtaFilePointer.close(ref fp_data);
					DtaFilePointer.close(ref fp_lobj);
				}
			}
			// Sources other than "DWG" and a failed dictionary rename return false.
			return false;
        }

		#endregion
    }
}
