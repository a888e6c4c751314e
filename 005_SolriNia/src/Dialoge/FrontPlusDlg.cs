/*
 * Runs the mullion and transom pages of a front dialog. The user picks a type from a list,
 * attaches or removes a bar object and a glazing object for that type, and the page then shows the
 * type's width, depth, object labels and previews. Each handler resolves the current type from the
 * "*FRONT*" configuration and opens the front object and, if configured, the build object. It
 * writes any change under a per-type path in the front data and closes both pointers at the end.
 * mullionDefaults sets m_defaults_is_running while it rebuilds the page, and the action handlers
 * return at once while that flag is set. The type key decides the path: the resolved flag chooses
 * the "MULLION"/"TRANSOM", "DIFFER" branch or the plain "MULLION"/"TRANSOM", type branch.
 */
using Cpl_Net;
using LanlaVo;
using System;
using System.Windows.Forms;

namespace SolriNia.Dialoge
{
    public partial class FrontPlusDlg : Basics.CplForm
    {
        #region Event Handling

        /// <summary>
        /// Handles one user action on the mullion page, selected by key: "mullionType", "isBar",
        /// "barEdit", "isGlazing" or "glazingEdit". Any other key only opens and closes the data
        /// pointers and renumbers through buildRenumberPrefix. Each branch that changes data ends
        /// by calling mullionDefaults, so the controls always show what was just stored.
        /// </summary>
        void mullionAction(string key)
        {
            //====================================
            // 10.01.13 Defaults laufen

            if (m_defaults_is_running) return;

            //====================================
            // Initialisierungen

            Ename obj_front = new Ename();
            // Stays a default pointer when editObj finds no front object, and the reads and writes
            // below then go through that default instance.
            DtaFilePointer fi_front = new DtaFilePointer();

            // editObj fills obj_front by reference and reports through its result whether a front
            // object is being edited; only then is the pointer opened for reading and writing.
            if (Main.editObj(ref obj_front, "FRONT"))
                fi_front = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, obj_front, null);

            Ename obj_build = new Ename();
            // The build object comes from the configuration, and its pointer is opened only when
            // that entry is non-empty.
            Main.cfgGet(new object[] { "*FRONT*", "BUILD" }, ref obj_build);

            DtaFilePointer fi_build = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(obj_build))
                fi_build = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, obj_build, null);

            // Runs before the type is resolved, on every action that gets past the defaults guard,
            // whichever key was passed.
            buildRenumberPrefix(fi_build);
            // The key list of this DataItem fixes both the set of valid types and their order, and
            // that order matches the rows of mullionTypeLb.
            DataItem mullion_types_di_loc = mullionTypes(fi_front);
            object mullion_type_def = "";
            bool mullion_type_def_diff = false;

            // The stored type may be a string key or an int key, and cfgGet reports whether the
            // entry was found.
            bool mullion_type_def_found = Main.cfgGet(new object[] { "*FRONT*", "MULLION", "TYPE" }, ref mullion_type_def);
            if (!mullion_type_def_found)
            {
                mullion_type_def = 0;
                // When the first read fails, the type starts as the int 0 and is read again; the
                // flag takes the result of this second read, so the DIFFER branch is used only if
                // that read succeeds.
                mullion_type_def_diff = Main.cfgGet(new object[] { "*FRONT*", "MULLION", "TYPE" }, ref mullion_type_def);
            }

            object[] mullion_types = new object[] { };
            if (mullion_types_di_loc != null)
                mullion_types_di_loc.getKeyList(ref mullion_types);

            // Falls back to the first listed type when the stored one is not among the current
            // keys, for example after types were removed. Array.IndexOf compares with Equals, so
            // an int key never matches a string of the same digits.
            if (mullion_types.Length > 0 && Array.IndexOf(mullion_types, mullion_type_def) == -1)
            {
                // An int first key selects the DIFFER branch of the front data and a string key
                // selects the plain branch. For example, keys { "INT", 1, 2 } with an unknown
                // stored type give "INT" with the flag false.
                mullion_type_def = mullion_types.GetValue(0);
                mullion_type_def_diff = mullion_type_def is int;
            }

            Ename obj_bar_mullion = new Ename();
            Ename obj_glazing_mullion = new Ename();

            // Reads the currently assigned bar and glazing objects for the resolved type. The
            // isBar, isGlazing and edit branches use them as the preselection for the picker.
            if (mullion_type_def_diff)
            {
                fi_front.get(new object[] {
                    "MULLION", "DIFFER", mullion_type_def, "BAR",
                    "OBJ"
                }, ref obj_bar_mullion);
                fi_front.get(new object[] {
                    "MULLION", "DIFFER",
                    mullion_type_def, "BAR", "PARM"
                });
                fi_front.get(new object[] {
                    "MULLION", "DIFFER",
                    mullion_type_def, "GLAZING",
                    "OBJ"
                }, ref obj_glazing_mullion);
                fi_front.get(new object[] {
                    "MULLION", "DIFFER", mullion_type_def, "GLAZING",
                    "PARM"
                });
            }
            else
            {
                // Same four reads as above without the "DIFFER" level, for string type keys.
                fi_front.get(new object[] { "MULLION", mullion_type_def, "BAR", "OBJ" }, ref obj_bar_mullion);
                fi_front.get(new object[] {
                    "MULLION", mullion_type_def, "BAR",
                    "PARM"
                });
                fi_front.get(new object[] {
                    "MULLION",
                    mullion_type_def, "GLAZING", "OBJ"
                }, ref obj_glazing_mullion);
                fi_front.get(new object[] {
                    "MULLION", mullion_type_def, "GLAZING",
                    "PARM"
                });
            }

            // A new list selection is written to the configuration and the page is rebuilt for
            // that type.
            if (key == "mullionType")
            {
                int mullion_index = mullionTypeLb.SelectedIndex;

                object[] mullion_types_loc = new object[] { };
                if (mullion_types_di_loc != null)
                    mullion_types_di_loc.getKeyList(ref mullion_types_loc);
                // Needs a selected row: SelectedIndex is used directly as a position in the key
                // list, which mullionDefaults filled in the same order.
                var mullionType = mullion_types_loc[mullion_index];
                if (mullionType != mullion_type_def)
                {
                    // Stores the chosen key so that later calls to this handler and to
                    // mullionDefaults resolve to it.
                    Main.cfgSet(new object[] { "*FRONT*", "MULLION", "TYPE" }, mullionType);

                    mullionDefaults();
                }
            }
            else if (key == "isBar")
            {
                DataItem bar_parm_loc = null;

                // Checking the box opens the bar picker, and unchecking it removes the bar
                // assignment for the current type.
                if (isBarMullionTabChk.Checked)
                {
                    // Without a bar on this type, the last bar picked anywhere on the page is
                    // preselected; transomAction reads and writes this same LAST_OBJ entry.
                    if (Ename.isNullOrEmpty(obj_bar_mullion)) Main.cfgGet(new object[] { "*FRONT*", "LAST_OBJ", "BAR" }, ref obj_bar_mullion);

                    Ename bar_obj_loc = new Ename();

                    // Opens the object picker for category "BAR" with the current or last object
                    // preselected and this form's window handle. An empty result means nothing was
                    // chosen, and then nothing is written.
                    bar_obj_loc = LspDlg.ObjSelect("BAR", obj_bar_mullion, Handle.ToInt32());
                    if (!Ename.isNullOrEmpty(bar_obj_loc))
                    {
                        // The parameters are fetched once at selection time and stored next to the
                        // object, so the page can later draw previews from stored data.
                        bar_parm_loc = ath.barParmGet(bar_obj_loc);

                        // Remembers the pick so the next empty type starts from it.
                        Main.cfgSet(new object[] { "*FRONT*", "LAST_OBJ", "BAR" }, bar_obj_loc);

                        // Object and parameters are always written as a pair under the same type
                        // path, chosen by the resolved flag.
                        if (mullion_type_def_diff)
                        {
                            fi_front.lobjSet(new object[] {
                                "MULLION", "DIFFER", mullion_type_def, "BAR", "OBJ" }, bar_obj_loc);
                            fi_front.lobjSet(new object[] {
                                "MULLION", "DIFFER",
                                mullion_type_def, "BAR", "PARM" }, bar_parm_loc);
                        }
                        else
                        {
                            fi_front.lobjSet(new object[] {
                                "MULLION", mullion_type_def, "BAR",
                                "OBJ"}, bar_obj_loc);
                            fi_front.lobjSet(new object[] {
                                "MULLION",
                                mullion_type_def, "BAR", "PARM" }, bar_parm_loc);
                        }
                    }
                }
                else
                {
                    // Writing null to both entries clears the assignment. mullionDefaults then
                    // sees no bar object, unchecks the box and blanks the label.
                    if (mullion_type_def_diff)
                    {
                        fi_front.lobjSet(new object[] {
                            "MULLION", "DIFFER", mullion_type_def, "BAR", "OBJ" }, null);
                        fi_front.lobjSet(new object[] {
                            "MULLION", "DIFFER",
                            mullion_type_def, "BAR", "PARM" }, null);
                    }
                    else
                    {
                        fi_front.lobjSet(new object[] {
                            "MULLION", mullion_type_def, "BAR",
                            "OBJ"}, null);
                        fi_front.lobjSet(new object[] {
                            "MULLION",
                            mullion_type_def, "BAR", "PARM" }, null);
                    }
                }

                // Runs even when the picker was cancelled, so the checkbox goes back to the stored
                // state, unchecked if no bar is assigned.
                mullionDefaults();
            }
            else if (key == "barEdit")
            {
                DataItem bar_parm_loc = null;

                Ename bar_obj_loc = new Ename();

                // Re-picks the bar of a type without changing the checkbox or the LAST_OBJ entry,
                // and without falling back to the last-used object.
                bar_obj_loc = LspDlg.ObjSelect("BAR", obj_bar_mullion, Handle.ToInt32());
                if (!Ename.isNullOrEmpty(bar_obj_loc))
                {
                    // Parameters are refreshed together with the object, so a changed pick never
                    // keeps the old object's parameters.
                    bar_parm_loc = ath.barParmGet(bar_obj_loc);

                    if (mullion_type_def_diff)
                    {
                        fi_front.lobjSet(new object[] {
                            "MULLION", "DIFFER", mullion_type_def, "BAR", "OBJ" }, bar_obj_loc);
                        fi_front.lobjSet(new object[] {
                                "MULLION", "DIFFER",
                                mullion_type_def, "BAR", "PARM" }, bar_parm_loc);
                    }
                    else
                    {
                        fi_front.lobjSet(new object[] {
                                "MULLION", mullion_type_def, "BAR",
                                "OBJ"}, bar_obj_loc);
                        fi_front.lobjSet(new object[] {
                                "MULLION",
                                mullion_type_def, "BAR", "PARM" }, bar_parm_loc);
                    }

                    // Rebuilds only after a real selection; a cancelled edit leaves data and
                    // controls untouched.
                    mullionDefaults();
                }
            }
            else if (key == "isGlazing")
            {
                DataItem glazing_parm_loc = null;

                if (isGlazingMullionTabChk.Checked)
                {
                    // Uses its own LAST_OBJ entry, separate from the bar entry, but shared with
                    // transomAction.
                    if (Ename.isNullOrEmpty(obj_glazing_mullion)) Main.cfgGet(new object[] { "*FRONT*", "LAST_OBJ", "GLAZING" }, ref obj_glazing_mullion);
                    Ename glazing_obj_loc = new Ename();

                    // Glazing objects are picked from the same "BAR" category, and their
                    // parameters come from the same barParmGet call.
                    glazing_obj_loc = LspDlg.ObjSelect("BAR", obj_glazing_mullion, Handle.ToInt32());

                    if (!Ename.isNullOrEmpty(glazing_obj_loc))
                    {
                        glazing_parm_loc = ath.barParmGet(glazing_obj_loc);

                        Main.cfgSet(new object[] { "*FRONT*", "LAST_OBJ", "GLAZING" }, glazing_obj_loc);

                        if (mullion_type_def_diff)
                        {
                            fi_front.lobjSet(new object[] {
                                "MULLION", "DIFFER", mullion_type_def, "GLAZING", "OBJ" }, glazing_obj_loc);
                            fi_front.lobjSet(new object[] {
                                "MULLION", "DIFFER",
                                mullion_type_def, "GLAZING", "PARM" }, glazing_parm_loc);
                        }
                        else
                        {
                            fi_front.lobjSet(new object[] {
                                "MULLION", mullion_type_def, "GLAZING",
                                "OBJ"}, glazing_obj_loc);
                            fi_front.lobjSet(new object[] {
                                "MULLION",
                                mullion_type_def, "GLAZING", "PARM" }, glazing_parm_loc);
                        }
                    }
                }
                else
                {
                    // Clears both glazing entries of the current type; the bar assignment is left
                    // as it is.
                    if (mullion_type_def_diff)
                    {
                        fi_front.lobjSet(new object[] {
                            "MULLION", "DIFFER", mullion_type_def, "GLAZING", "OBJ" }, null);
                        fi_front.lobjSet(new object[] {
                            "MULLION", "DIFFER",
                            mullion_type_def, "GLAZING", "PARM" }, null);
                    }
                    else
                    {
                        fi_front.lobjSet(new object[] {
                            "MULLION", mullion_type_def, "GLAZING",
                            "OBJ"}, null);
                        fi_front.lobjSet(new object[] {
                            "MULLION",
                            mullion_type_def, "GLAZING", "PARM" }, null);
                    }
                }

                // Runs whether the box was checked, unchecked or the picker was cancelled, so the
                // checkbox follows the stored glazing state.
                mullionDefaults();
            }
            else if (key == "glazingEdit")
            {
                DataItem glazing_parm_loc = null;

                Ename glazing_obj_loc = new Ename();

                // Like barEdit: no LAST_OBJ fallback and no LAST_OBJ update, and the page is
                // rebuilt only when an object was picked.
                glazing_obj_loc = LspDlg.ObjSelect("BAR", obj_glazing_mullion, Handle.ToInt32());

                if (!Ename.isNullOrEmpty(glazing_obj_loc))
                {
                    glazing_parm_loc = ath.barParmGet(glazing_obj_loc);

                    if (mullion_type_def_diff)
                    {
                        fi_front.lobjSet(new object[] {
                                "MULLION", "DIFFER", mullion_type_def, "GLAZING", "OBJ" }, glazing_obj_loc);
                        fi_front.lobjSet(new object[] {
                                "MULLION", "DIFFER",
                                mullion_type_def, "GLAZING", "PARM" }, glazing_parm_loc);
                    }
                    else
                    {
                        fi_front.lobjSet(new object[] {
                                "MULLION", mullion_type_def, "GLAZING",
                                "OBJ"}, glazing_obj_loc);
                        fi_front.lobjSet(new object[] {
                                "MULLION",
                                mullion_type_def, "GLAZING", "PARM" }, glazing_parm_loc);
                    }

                    mullionDefaults();
                }
            }

            // Each call closes both pointers it opened, so nothing stays open between events.
            DtaFilePointer.close(ref fi_build);
            DtaFilePointer.close(ref fi_front);
        }

        /// <summary>
        /// Rebuilds the mullion page from stored data: it resolves and stores the type, refills the
        /// type list, loads width, depth and the bar and glazing objects, and draws both previews.
        /// It sets m_defaults_is_running for its whole run, so the action handlers ignore the
        /// control changes made here, for example the SelectedIndex and Checked assignments. It
        /// resets the flag at the end.
        /// </summary>
        void mullionDefaults()
        {
            //========================================================
            // 09.01.13 Defaults laufen
            m_defaults_is_running = true;

            //========================================================
            // Initialisierungen

            Ename obj_front = new Ename();
            DtaFilePointer fi_front = new DtaFilePointer();

            // Opens the front and build data the same way as mullionAction.
            if (Main.editObj(ref obj_front, "FRONT"))
                fi_front = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, obj_front, null);

            Ename obj_build = new Ename();
            Main.cfgGet(new object[] { "*FRONT*", "BUILD" }, ref obj_build);

            DtaFilePointer fi_build = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(obj_build))
                fi_build = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, obj_build, null);

            bool mullion_eq = false;
            fi_front.lobjGet(new object[] { "MULLION", "EQUAL" }, ref mullion_eq);
            // The same key list drives the rows added to the list box, the type fallback and the
            // selected row, which keeps them aligned.
            DataItem mullion_types_di_loc = mullionTypes(fi_front);
            object mullion_type_def = "";
            bool mullion_type_def_diff = false;

            // Same resolution as in mullionAction, so both methods agree on the current type and
            // on which branch holds its data.
            bool mullion_type_def_found = Main.cfgGet(new object[] { "*FRONT*", "MULLION", "TYPE" }, ref mullion_type_def);
            if (!mullion_type_def_found)
            {
                mullion_type_def = 0;
                mullion_type_def_diff = Main.cfgGet(new object[] { "*FRONT*", "MULLION", "TYPE" }, ref mullion_type_def);
            }

            object[] mullion_types = new object[] { };
            if (mullion_types_di_loc != null)
                mullion_types_di_loc.getKeyList(ref mullion_types);

            // Fallback to the first key, so a page whose stored type has gone still shows data of
            // an existing type.
            if (mullion_types.Length > 0 && Array.IndexOf(mullion_types, mullion_type_def) == -1)
            {
                mullion_type_def = mullion_types.GetValue(0);
                mullion_type_def_diff = mullion_type_def is int;
            }

            // Writes the resolved type back, so mullionAction later finds it on its first read
            // instead of repeating the fallback.
            Main.cfgSet(new object[] { "*FRONT*", "MULLION", "TYPE" }, mullion_type_def);

            // The list is rebuilt from scratch on every refresh, so rows never pile up or survive
            // a removed type.
            mullionTypeLb.Items.Clear();
            {
                object[] mullion_types_loc = new object[] { };
                if (mullion_types_di_loc != null)
                    mullion_types_di_loc.getKeyList(ref mullion_types_loc);
                // An empty or missing key list leaves the list box empty, and the type DataItem is
                // then never read in this loop.
                foreach (var mullion_type in mullion_types_loc)
                {
                    string mullion_type_text = "";
                    // Each row's text is the value stored under its key in the type DataItem.
                    mullion_types_di_loc.get(mullion_type, ref mullion_type_text);

                    bool is_set_bar = false;
                    Ename obj_bar_mullion = new Ename();

                    // Int keys are looked up under "DIFFER" and string keys directly, the same
                    // rule as the flag used for the resolved type.
                    if (mullion_type.GetType() == typeof(int))
                        is_set_bar = fi_front.get(new object[] {
                            "MULLION", "DIFFER", mullion_type, "BAR", "OBJ" }, ref obj_bar_mullion);
                    else
                        is_set_bar = fi_front.get(new object[] {
                            "MULLION", mullion_type, "BAR", "OBJ" }, ref obj_bar_mullion);

                    bool is_set_glazing = false;
                    Ename obj_glazing_mullion = new Ename();

                    if (mullion_type.GetType() == typeof(int))
                        is_set_glazing = fi_front.get(new object[] {
                            "MULLION", "DIFFER", mullion_type, "GLAZING", "OBJ" }, ref obj_glazing_mullion);
                    else
                        is_set_glazing = fi_front.get(new object[] {
                            "MULLION", mullion_type, "GLAZING", "OBJ" }, ref obj_glazing_mullion);

                    // Two marker columns, then a tab: a type with a bar but no glazing gives "*
                    // \t" plus its text, and one with both gives "**\t" plus its text.
                    mullion_type_text = (is_set_bar ? "*" : " ") + (is_set_glazing ? "*" : " ") + "\t" + mullion_type_text;
                    mullionTypeLb.Items.Add(mullion_type_text);
                }
            }

            // Selects the row of the current type, whose row index equals its key position because
            // rows were added in key order. An empty type text or a type not in the list leaves no
            // row selected.
            if (mullion_type_def.ToString().Length > 0 && CplArray.Contains<object>(
                     mullion_types, mullion_type_def))
                mullionTypeLb.SelectedIndex = CplArray.IndexOf<object>(
                    mullion_types, mullion_type_def);

            // The nested blocks only limit the scope of the locals for the resolved type's
            // objects, parameters and sizes.
            Ename obj_bar_mullion_loc = new Ename();
            {
                Ename obj_glazing_mullion_loc = new Ename();
                {
                    DataItem mullion_bar_loc = new DataItem();
                    {
                        DataItem mullion_glazing_loc = new DataItem();
                        {
                            double mullion_width = 0;
                            {
                                double mullion_depth = 0;

                                // Width and depth stay 0 when they are not stored for the type,
                                // and are then shown as 0 in the labels.
                                if (mullion_type_def_diff)
                                {
                                    fi_front.get(new object[] {
                                        "MULLION", "DIFFER", mullion_type_def, "BAR", "OBJ" },
                                        ref obj_bar_mullion_loc);
                                    mullion_bar_loc = fi_front.get(
                                        new object[] {
                                        "MULLION", "DIFFER",
                                        mullion_type_def, "BAR", "PARM" });
                                    fi_front.lobjGet(new object[] {
                                        "MULLION", "DIFFER",
                                        mullion_type_def, "WIDTH" }, ref mullion_width);
                                    fi_front.lobjGet(new object[] {
                                        "MULLION", "DIFFER",
                                        mullion_type_def, "DEPTH" }, ref mullion_depth);
                                    fi_front.get(new object[] {
                                        "MULLION", "DIFFER", mullion_type_def, "GLAZING",
                                        "OBJ" }, ref obj_glazing_mullion_loc);
                                    mullion_glazing_loc = fi_front.get(new object[] {
                                        "MULLION", "DIFFER", mullion_type_def, "GLAZING",
                                        "PARM" });
                                }
                                else
                                {
                                    fi_front.get(new object[] {
                                        "MULLION", mullion_type_def, "BAR", "OBJ" }, ref obj_bar_mullion_loc);
                                    mullion_bar_loc = fi_front.get(new object[] {
                                        "MULLION", mullion_type_def,
                                        "BAR", "PARM" });
                                    fi_front.lobjGet(new object[] {
                                        "MULLION", mullion_type_def,
                                        "WIDTH" }, ref mullion_width);
                                    fi_front.lobjGet(new object[] {
                                        "MULLION",
                                        mullion_type_def, "DEPTH" }, ref mullion_depth);
                                    fi_front.get(new object[] {
                                        "MULLION", mullion_type_def, "GLAZING", "OBJ" },
                                        ref obj_glazing_mullion_loc);
                                    mullion_glazing_loc = fi_front.get(new object[] {
                                        "MULLION", mullion_type_def, "GLAZING",
                                        "PARM" });
                                }

                                string width_glazing_bead_text_loc = "";
                                // Formats the width as a float with the argument 1 and the
                                // dialog's current format from getFormat, and puts the result in
                                // the width label.
                                Methods.LabelFormatVal(ref width_glazing_bead_text_loc, mullion_width, "kFloat", 1, (lFormat)getFormat(), false);
                                widthMullionTabLbl.Text = width_glazing_bead_text_loc;

                                string glazing_bead_depth_text_loc = "";
                                Methods.LabelFormatVal(ref glazing_bead_depth_text_loc, mullion_depth, "kFloat", 1, (lFormat)getFormat(), false);
                                depthMullionTabLbl.Text = glazing_bead_depth_text_loc;

                                // With at least one object assigned, each checkbox and label is
                                // set from its own object, and the preview is shown and redrawn
                                // with both objects and their stored parameters.
                                if (!Ename.isNullOrEmpty(obj_bar_mullion_loc) ||
                                    !Ename.isNullOrEmpty(obj_glazing_mullion_loc))
                                {
                                    if (!Ename.isNullOrEmpty(obj_bar_mullion_loc))
                                    {
                                        // Setting Checked here can raise the checkbox events; the
                                        // running flag keeps mullionAction from acting on them.
                                        isBarMullionTabChk.Checked = true;
                                        // Shows the object's label from Main.lobjLabel, passing
                                        // "-1" as its second argument.
                                        barLabelMullionTabLbl.Text
                                            = Main.lobjLabel(obj_bar_mullion_loc, "-1");
                                    }
                                    else
                                    {
                                        isBarMullionTabChk.Checked = false;
                                        barLabelMullionTabLbl.Text = "";
                                    }

                                    if (!Ename.isNullOrEmpty(obj_glazing_mullion_loc))
                                    {
                                        isGlazingMullionTabChk.Checked = true;
                                        glazingLabelMullionTabLbl.Text =
                                            Main.lobjLabel(obj_glazing_mullion_loc, "-1");
                                    }
                                    else
                                    {
                                        isGlazingMullionTabChk.Checked = false;
                                        glazingLabelMullionTabLbl.Text = "";
                                    }

                                    barImgMullionTabDp.Visible = true;

                                    // Draws the cross-section preview from the stored objects and
                                    // parameters. An unassigned side is passed as an empty object
                                    // and its null or empty parameter item.
                                    imageBarFront(
                                        barImgMullionTabDp,
                                        obj_bar_mullion_loc,
                                        mullion_bar_loc,
                                        obj_glazing_mullion_loc,
                                        mullion_glazing_loc);
                                }
                                else
                                {
                                    // With neither object assigned, both checkboxes are cleared
                                    // and the preview control is hidden rather than drawn empty.
                                    isBarMullionTabChk.Checked =
                                        false;
                                    barLabelMullionTabLbl.Text = "";
                                    isGlazingMullionTabChk.Checked =
                                        false;
                                    glazingLabelMullionTabLbl.Text = "";
                                    barImgMullionTabDp.Visible = false;
                                }

                                //12.11.10...  Leider lassen sich Differenzpfosten anscheinend nicht einfach per DICTNEXT aus
                                //             AutoCAD auslesen, daher versuche ich es hier per Durchlauf i = 1..i < nbr_eq
                                int[] mullion_differ_def = new int[] { };
                                {
                                    int mullion_int_nbr = 0;
                                    // The number of intermediate positions; it stays 0 when not
                                    // stored.
                                    fi_front.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref mullion_int_nbr);
                                    {
                                        // Outer positions are numbered 0 and nbr + 1 around the
                                        // intermediate positions 1..nbr; with nbr = 3 they are 0
                                        // and 4.
                                        int mullion_int_nbr_last = mullion_int_nbr + 1;

                                        // Builds the list of axis positions to highlight in the
                                        // front preview.
                                        if (mullion_type_def_diff)
                                        {
                                            // For a differing type (int key) only that one
                                            // position is highlighted.
                                            mullion_differ_def = new int[] { (int)mullion_type_def };
                                        }
                                        else if ("INT" == mullion_type_def as string)
                                        {
                                            // For the "INT" type every intermediate position
                                            // 1..nbr is highlighted unless it has its own entry
                                            // under "DIFFER". With nbr = 3 and a "DIFFER"
                                            // directory holding 2, the result is { 1, 3 }.
                                            for (int mullion_differ_def_count = 0;
                                                mullion_differ_def_count < mullion_int_nbr; mullion_differ_def_count++)
                                            {
                                                object[] mullion_differ_def_dir = new object[] { };
                                                if (fi_front != null)
                                                    fi_front.dir(new object[] { "MULLION", "DIFFER" }, ref mullion_differ_def_dir);

                                                // The directory is read again on every pass, and a
                                                // position is added only if that directory does not
                                                // list it.
                                                if (!CplArray.Contains<object>(mullion_differ_def_dir, (object)(mullion_differ_def_count + 1)))
                                                    mullion_differ_def = CplArray.Append<int>(mullion_differ_def, mullion_differ_def_count + 1);
                                            }
                                        }
                                        else
                                        {
                                            // Every other string type highlights the two outer
                                            // positions, again skipping any listed under "DIFFER".
                                            // With nbr = 3 and an empty directory the result is {
                                            // 0, 4 }.
                                            foreach (int mullion_differ_def_zero_nbr_eq in new int[] { 0, mullion_int_nbr_last })
                                            {
                                                object[] mullion_differ_def_dir = new object[] { };
                                                if (fi_front != null)
                                                    fi_front.dir(new object[] { "MULLION", "DIFFER" }, ref mullion_differ_def_dir);

                                                if (!CplArray.Contains<object>(mullion_differ_def_dir, (object)mullion_differ_def_zero_nbr_eq))
                                                    mullion_differ_def = CplArray.Append<int>(
                                                        mullion_differ_def, mullion_differ_def_zero_nbr_eq);
                                            }
                                        }

                                        // Describes the highlight for imageFront: mullion mode,
                                        // axis-related display, the positions just collected as
                                        // the active set, and type "INT".
                                        DataItem mullionAxisDi_loc = new DataItem();
                                        mullionAxisDi_loc.set("MODE", "MULLION");
                                        mullionAxisDi_loc.set(new object[] { "MULLION", "REL" }, "AXIS");
                                        // An empty array is passed as is when all candidate
                                        // positions have their own "DIFFER" entry.
                                        mullionAxisDi_loc.set(new object[] { "MULLION", "ACT" }, mullion_differ_def);
                                        mullionAxisDi_loc.set(new object[] { "MULLION", "TYPE" }, "INT");
                                        mullionAxisDi_loc.set(new object[] { "MULLION", "MODE" }, "AXIS");

                                        // Redraws the whole front preview with the active mullion
                                        // positions marked.
                                        imageFront(fi_front, mullionAxisDi_loc);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Closes both pointers before releasing the guard, so actions triggered afterwards
            // open fresh ones.
            DtaFilePointer.close(ref fi_build);
            DtaFilePointer.close(ref fi_front);

            // From here the action handlers react to user input again.
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Transom version of mullionAction with the same keys and flow. It uses "TRANSOM" data
        /// paths, transomTypes, transomTypeLb and the transom checkboxes, and rebuilds the page
        /// through transomDefaults. The LAST_OBJ entries it reads and writes are the same ones the
        /// mullion page uses, so a bar picked on either page is preselected on the other.
        /// </summary>
        void transomAction(string key)
        {
            //====================================
            // 10.01.13 Defaults laufen

            if (m_defaults_is_running) return;

            //====================================
            // Initialisierungen

            Ename obj_front = new Ename();
            DtaFilePointer fi_front = new DtaFilePointer();

            // Same opening sequence as the mullion handlers, on the same front and build objects.
            if (Main.editObj(ref obj_front, "FRONT"))
                fi_front = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, obj_front, null);

            Ename obj_build = new Ename();
            Main.cfgGet(new object[] { "*FRONT*", "BUILD" }, ref obj_build);

            DtaFilePointer fi_build = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(obj_build))
                fi_build = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, obj_build, null);

            // Called here too before type resolution, whatever the key.
            buildRenumberPrefix(fi_build);
            // Its key order must match the rows of transomTypeLb for the index lookup below.
            DataItem transom_types_di_loc = transomTypes(fi_front);
            object transom_type_def = "";
            bool transom_type_def_diff = false;

            // Same two-step read as for mullions: a missing entry is retried with the int 0 as
            // start value, and that read's result sets the flag.
            bool transom_type_def_found = Main.cfgGet(new object[] { "*FRONT*", "TRANSOM", "TYPE" }, ref transom_type_def);
            if (!transom_type_def_found)
            {
                transom_type_def = 0;
                transom_type_def_diff = Main.cfgGet(new object[] { "*FRONT*", "TRANSOM", "TYPE" }, ref transom_type_def);
            }

            object[] transom_types = new object[] { };
            if (transom_types_di_loc != null)
                transom_types_di_loc.getKeyList(ref transom_types);

            // Falls back to the first transom key when the stored one is not among the current
            // keys; an int first key selects the "DIFFER" branch.
            if (transom_types.Length > 0 && Array.IndexOf(transom_types, transom_type_def) == -1)
            {
                transom_type_def = transom_types.GetValue(0);
                transom_type_def_diff = transom_type_def is int;
            }

            Ename obj_bar_transom = new Ename();
            Ename obj_glazing_transom = new Ename();

            // Loads the current bar and glazing transom objects, which serve as the picker
            // preselection below.
            if (transom_type_def_diff)
            {
                fi_front.get(new object[] {
                    "TRANSOM", "DIFFER", transom_type_def, "BAR",
                    "OBJ"}, ref obj_bar_transom);
                fi_front.get(new object[] {
                    "TRANSOM", "DIFFER",
                    transom_type_def, "BAR", "PARM"
                });
                fi_front.get(new object[] {
                    "TRANSOM", "DIFFER",
                    transom_type_def, "GLAZING",
                    "OBJ"}, ref obj_glazing_transom);
                fi_front.get(new object[] {
                    "TRANSOM", "DIFFER", transom_type_def, "GLAZING",
                    "PARM"
                });
            }
            else
            {
                fi_front.get(new object[] {
                    "TRANSOM",
                    transom_type_def, "BAR", "OBJ"}, ref obj_bar_transom);
                fi_front.get(new object[] {
                    "TRANSOM", transom_type_def,
                    "BAR", "PARM"});
                fi_front.get(new object[] {
                    "TRANSOM",
                    transom_type_def, "GLAZING", "OBJ"
                    }, ref obj_glazing_transom);
                fi_front.get(new object[] {
                    "TRANSOM", transom_type_def,
                    "GLAZING", "PARM"
                });
            }

            // Writes a newly selected transom type to the configuration and rebuilds the page
            // through transomDefaults.
            if (key == "transomType")
            {
                int transom_index = transomTypeLb.SelectedIndex;

                object[] transom_types_loc = new object[] { };
                if (transom_types_di_loc != null)
                    transom_types_di_loc.getKeyList(ref transom_types_loc);
                // Needs a selected row, since SelectedIndex is used directly as the position in
                // the key list.
                var transomType = transom_types_loc[transom_index];

                if (transomType != transom_type_def)
                {
                    Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "TYPE" }, transomType);

                    transomDefaults();
                }
            }
            else if (key == "isBar")
            {
                DataItem bar_parm_loc = null;

                // Checked opens the picker; unchecked clears both bar entries of the current
                // transom type.
                if (isBarTransomTabChk.Checked)
                {
                    // The LAST_OBJ "BAR" entry is shared with the mullion page.
                    if (Ename.isNullOrEmpty(obj_bar_transom)) Main.cfgGet(new object[] { "*FRONT*", "LAST_OBJ", "BAR" }, ref obj_bar_transom);

                    Ename bar_obj_loc = new Ename();

                    // A cancelled or empty pick writes nothing, neither the object nor LAST_OBJ.
                    bar_obj_loc = LspDlg.ObjSelect("BAR", obj_bar_transom, Handle.ToInt32());
                    if (!Ename.isNullOrEmpty(bar_obj_loc))
                    {
                        bar_parm_loc = ath.barParmGet(bar_obj_loc);

                        Main.cfgSet(new object[] { "*FRONT*", "LAST_OBJ", "BAR" }, bar_obj_loc);

                        if (transom_type_def_diff)
                        {
                            fi_front.lobjSet(new object[] {
                                "TRANSOM", "DIFFER", transom_type_def, "BAR", "OBJ" }, bar_obj_loc);
                            fi_front.lobjSet(new object[] {
                                "TRANSOM", "DIFFER",
                                transom_type_def, "BAR", "PARM" }, bar_parm_loc);
                        }
                        else
                        {
                            fi_front.lobjSet(new object[] {
                                "TRANSOM", transom_type_def, "BAR",
                                "OBJ" }, bar_obj_loc);
                            fi_front.lobjSet(new object[] {
                                "TRANSOM",
                                transom_type_def, "BAR", "PARM" }, bar_parm_loc);
                        }
                    }
                }
                else
                {
                    // Nulling object and parameters together removes the bar assignment for this
                    // transom type only.
                    if (transom_type_def_diff)
                    {
                        fi_front.lobjSet(new object[] {
                            "TRANSOM", "DIFFER", transom_type_def, "BAR", "OBJ" }, null);
                        fi_front.lobjSet(new object[] {
                            "TRANSOM", "DIFFER",
                            transom_type_def, "BAR", "PARM" }, null);
                    }
                    else
                    {
                        fi_front.lobjSet(new object[] {
                            "TRANSOM", transom_type_def, "BAR",
                            "OBJ" }, null);
                        fi_front.lobjSet(new object[] {
                            "TRANSOM",
                            transom_type_def, "BAR", "PARM" }, null);
                    }
                }

                // Always rebuilds, so the checkbox returns to the stored state after a cancelled
                // pick.
                transomDefaults();
            }
            else if (key == "barEdit")
            {
                DataItem bar_parm_loc = null;

                Ename bar_obj_loc = new Ename();

                // Re-picks without the LAST_OBJ fallback and without updating it.
                bar_obj_loc = LspDlg.ObjSelect("BAR", obj_bar_transom, Handle.ToInt32());
                if (!Ename.isNullOrEmpty(bar_obj_loc))
                {
                    bar_parm_loc = ath.barParmGet(bar_obj_loc);

                    if (transom_type_def_diff)
                    {
                        fi_front.lobjSet(new object[] {
                            "TRANSOM", "DIFFER", transom_type_def, "BAR", "OBJ" }, bar_obj_loc);
                        fi_front.lobjSet(new object[] {
                                "TRANSOM", "DIFFER",
                                transom_type_def, "BAR", "PARM" }, bar_parm_loc);
                    }
                    else
                    {
                        fi_front.lobjSet(new object[] {
                                "TRANSOM", transom_type_def, "BAR",
                                "OBJ" }, bar_obj_loc);
                        fi_front.lobjSet(new object[] {
                                "TRANSOM",
                                transom_type_def, "BAR", "PARM" }, bar_parm_loc);
                    }

                    // Rebuilds only after an object was actually chosen.
                    transomDefaults();
                }
            }
            else if (key == "isGlazing")
            {
                DataItem glazing_parm_loc = null;

                // Same pattern as the bar checkbox, on the two glazing entries.
                if (isGlazingTransomTabChk.Checked)
                {
                    // Uses the glazing LAST_OBJ entry that the mullion page also uses.
                    if (Ename.isNullOrEmpty(obj_glazing_transom)) Main.cfgGet(new object[] { "*FRONT*", "LAST_OBJ", "GLAZING" }, ref obj_glazing_transom);

                    Ename glazing_obj_loc = new Ename();

                    // Glazing is picked from the "BAR" category as well, and its parameters come
                    // from barParmGet.
                    glazing_obj_loc = LspDlg.ObjSelect("BAR", obj_glazing_transom, Handle.ToInt32());

                    if (!Ename.isNullOrEmpty(glazing_obj_loc))
                    {
                        glazing_parm_loc = ath.barParmGet(glazing_obj_loc);

                        Main.cfgSet(new object[] { "*FRONT*", "LAST_OBJ", "GLAZING" }, glazing_obj_loc);

                        if (transom_type_def_diff)
                        {
                            fi_front.lobjSet(new object[] {
                                "TRANSOM", "DIFFER", transom_type_def, "GLAZING", "OBJ" }, glazing_obj_loc);
                            fi_front.lobjSet(new object[] {
                                "TRANSOM", "DIFFER",
                                transom_type_def, "GLAZING", "PARM" }, glazing_parm_loc);
                        }
                        else
                        {
                            fi_front.lobjSet(new object[] {
                                "TRANSOM", transom_type_def, "GLAZING",
                                "OBJ" }, glazing_obj_loc);
                            fi_front.lobjSet(new object[] {
                                "TRANSOM",
                                transom_type_def, "GLAZING", "PARM" }, glazing_parm_loc);
                        }
                    }
                }
                else
                {
                    // Clears only the glazing entries; the bar entries of the type stay as they
                    // are.
                    if (transom_type_def_diff)
                    {
                        fi_front.lobjSet(new object[] {
                            "TRANSOM", "DIFFER", transom_type_def, "GLAZING", "OBJ" }, null);
                        fi_front.lobjSet(new object[] {
                            "TRANSOM", "DIFFER",
                            transom_type_def, "GLAZING", "PARM" }, null);
                    }
                    else
                    {
                        fi_front.lobjSet(new object[] {
                            "TRANSOM", transom_type_def, "GLAZING",
                            "OBJ" }, null);
                        fi_front.lobjSet(new object[] {
                            "TRANSOM",
                            transom_type_def, "GLAZING", "PARM" }, null);
                    }
                }

                // Rebuilds whatever the outcome of the picker.
                transomDefaults();
            }
            else if (key == "glazingEdit")
            {
                DataItem glazing_parm_loc = null;

                Ename glazing_obj_loc = new Ename();

                // Edit without the LAST_OBJ fallback or update; nothing is written when the picker
                // returns empty.
                glazing_obj_loc = LspDlg.ObjSelect("BAR", obj_glazing_transom, Handle.ToInt32());

                if (!Ename.isNullOrEmpty(glazing_obj_loc))
                {
                    glazing_parm_loc = ath.barParmGet(glazing_obj_loc);

                    if (transom_type_def_diff)
                    {
                        fi_front.lobjSet(new object[] {
                                "TRANSOM", "DIFFER", transom_type_def, "GLAZING", "OBJ" }, glazing_obj_loc);
                        fi_front.lobjSet(new object[] {
                                "TRANSOM", "DIFFER",
                                transom_type_def, "GLAZING", "PARM" }, glazing_parm_loc);
                    }
                    else
                    {
                        fi_front.lobjSet(new object[] {
                                "TRANSOM", transom_type_def, "GLAZING",
                                "OBJ" }, glazing_obj_loc);
                        fi_front.lobjSet(new object[] {
                                "TRANSOM",
                                transom_type_def, "GLAZING", "PARM" }, glazing_parm_loc);
                    }

                    // Rebuilds only after a successful pick.
                    transomDefaults();
                }
            }

            // Closes both pointers opened at the start of this call.
            DtaFilePointer.close(ref fi_build);
            DtaFilePointer.close(ref fi_front);
        }

        #region Controls

        /// <summary>
        /// Rows are added by mullionDefaults in the key order of the mullion type list;
        /// mullionAction maps the selected row back to a key by position.
        /// </summary>
        private System.Windows.Forms.ListBox mullionTypeLb;

        private System.Windows.Forms.Label widthMullionTabLbl;
        private System.Windows.Forms.Label depthMullionTabLbl;
        /// <summary>
        /// Shows whether the current type has a bar object. mullionDefaults sets it from stored
        /// data, and a user change goes through mullionAction "isBar".
        /// </summary>
        private System.Windows.Forms.CheckBox isBarMullionTabChk;
        private System.Windows.Forms.Label barLabelMullionTabLbl;
        /// <summary>
        /// Glazing counterpart of the bar checkbox, handled by mullionAction "isGlazing".
        /// </summary>
        private System.Windows.Forms.CheckBox isGlazingMullionTabChk;
        private System.Windows.Forms.Label glazingLabelMullionTabLbl;

        /// <summary>
        /// Row positions must match the transom key order, since transomAction indexes the key list
        /// with SelectedIndex.
        /// </summary>
        private System.Windows.Forms.ListBox transomTypeLb;

        /// <summary>
        /// User changes go through transomAction "isBar" and "isGlazing".
        /// </summary>
        private System.Windows.Forms.CheckBox isBarTransomTabChk;
        private System.Windows.Forms.CheckBox isGlazingTransomTabChk;
        /// <summary>
        /// Hidden by mullionDefaults when the current mullion type has neither a bar nor a glazing
        /// object; otherwise shown and drawn by imageBarFront.
        /// </summary>
        private Controls.CplDisplayImage barImgMullionTabDp;
        #endregion
        #endregion
    }
}
