/*
 * Backs the output and admin pages of the stair dialog. Each action handler gets a key from the
 * control that fired and opens the stair object being edited as a DtaFilePointer. It reads and
 * writes settings under the "*STAIR*" config entry or values stored in the object, then calls the
 * matching defaults method to bring the controls back in line with the stored data. The defaults
 * methods set m_defaults_is_running while they fill the controls, and the action handlers return
 * at once while it is set, so changes made while filling are not saved again as user input. Some
 * keys set m_ret and close the form, and every method closes the file pointer it opened before it
 * returns.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using LanlaVo;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    public partial class StairDlg : CplForm
    {

        /// <summary>
        /// Handles a key from the output page. It toggles the output mode, switches the view image,
        /// stores checkbox choices for the current mode, closes the form with a result code, or
        /// steps through the stair's parts.
        /// </summary>
        private void ath_stair_output_action(string key)
        {
            // Control changes made by ath_stair_output_defaults land here as well; this early
            // return keeps them from being written back.
            if (m_defaults_is_running) { return; }

            Ename ename = new Ename();
            DtaFilePointer item = new DtaFilePointer();
            // The object is opened for read and write only when Main.editObj finds a "STAIR"
            // object; otherwise later calls go to the unopened pointer created just above.
            if (Main.editObj(ref ename, "STAIR")) { item = DtaFilePointer.open(DtaType.DTA_TERMINAL, DtaFilePointer.kReadWrite, ename); }
            DataItem data = Main.cfgGet("*STAIR*");
            int act_node = 0;
            // With no "*STAIR*" config entry, the active part index stays 0.
            if (data != null) { data.get("ACT", ref act_node); }
            object[] nodes = new object[0];
            // The keys under "C" are the stair's parts. Sorting them makes nodes[0] and the last
            // element the first and last parts for the navigation keys below.
            if (item.dir("C", ref nodes)) { Array.Sort(nodes); }
            // A stored index that is not among the parts falls back to the first part. For
            // example, with parts {0,1,2} and a stored ACT of 5, act_node becomes 0. The cast
            // expects the keys to be boxed ints.
            if (nodes.Length > 0 && !CplArray.Contains(nodes, act_node)) { act_node = (int)nodes[0]; }

            string output_mode = "";
            // The mode is read before any toggle below. The mode-specific sections further down
            // therefore act on the mode as it was when this call began, not on a mode this call
            // just set.
            Main.cfgGet(new object[] { "*STAIR*", "OUTPUT_MODE" }, ref output_mode);

            // Writes the corrected index back so that the config and the dialog agree on the
            // active part.
            Main.cfgSet(new object[] { "*STAIR*", "ACT" }, act_node);

            if (key == "output_display")
            {
                // Each mode button toggles. If DISPLAY is already set, the setting is cleared with
                // null; otherwise DISPLAY is stored. The same pattern repeats for every mode key
                // below, each followed by a refresh that opens or closes the matching panel.
                Main.cfgSet(new object[] { "*STAIR*", "OUTPUT_MODE" }, (output_mode != "DISPLAY" ? "DISPLAY" : null));
                ath_stair_output_defaults();
            }
            else if (key == "output_ground")
            {
                Main.cfgSet(new object[] { "*STAIR*", "OUTPUT_MODE" }, (output_mode != "GROUND" ? "GROUND" : null));
                ath_stair_output_defaults();
            }
            else if (key == "output_3d")
            {
                Main.cfgSet(new object[] { "*STAIR*", "OUTPUT_MODE" }, (output_mode != "3D" ? "3D" : null));
                ath_stair_output_defaults();
            }
            else if (key == "output_proj")
            {
                Main.cfgSet(new object[] { "*STAIR*", "OUTPUT_MODE" }, (output_mode != "PROJ" ? "PROJ" : null));
                ath_stair_output_defaults();
            }
            else if (key == "output_stepdia")
            {
                Main.cfgSet(new object[] { "*STAIR*", "OUTPUT_MODE" }, (output_mode != "STEPDIA" ? "STEPDIA" : null));
                ath_stair_output_defaults();
            }
            else if (key == "output_steps")
            {
                Main.cfgSet(new object[] { "*STAIR*", "OUTPUT_MODE" }, (output_mode != "STEPS" ? "STEPS" : null));
                ath_stair_output_defaults();
            }
            else if (key == "output_beams")
            {
                Main.cfgSet(new object[] { "*STAIR*", "OUTPUT_MODE" }, (output_mode != "BEAMS" ? "BEAMS" : null));
                ath_stair_output_defaults();
            }

            // The image control picks a view from the point last clicked. The picture is redrawn
            // and the page refreshed only when that view differs from the stored one.
            if (key == "img")
            {
                string view = "";
                string new_view;

                Main.cfgGet(new object[] { "*STAIR*", "VIEW" }, ref view);

                new_view = img_dp.ViewGet(m_clickedPoint);

                if (new_view != view)
                {
                    Main.cfgSet(new object[] { "*STAIR*", "VIEW" }, new_view);
                    ath_stair_view_image("OUTPUT");

                    ath_stair_output_defaults();
                }
            }

            // On every checkbox below, an unchecked box stores 0 and a checked box stores null.
            // The defaults method reads a failed read or any non-zero value as on, so 0 is the
            // only value that switches an option off.
            if ("DISPLAY" == output_mode)
            {
                if (key == "is_course")
                {
                    item.lobjSet(new object[] { "OUTPUT", "DISPLAY", "COURSE" }, !is_course_chk.Checked ? (object)0 : null);
                    // Only the DISPLAY options redraw the image right away. The GROUND options
                    // below only store their value.
                    this.ath_stair_image();
                }
                else if (key == "is_beam")
                {
                    item.lobjSet(new object[] { "OUTPUT", "DISPLAY", "BEAM" }, !is_beam_chk.Checked ? (object)0 : null);
                    this.ath_stair_image();
                }
                else if (key == "is_rail")
                {
                    item.lobjSet(new object[] { "OUTPUT", "DISPLAY", "RAIL" }, !is_rail_chk.Checked ? (object)0 : null);
                    this.ath_stair_image();
                }
            }

            if ("GROUND" == output_mode)
            {
                if (key == "is_course")
                {
                    item.lobjSet(new object[] { "OUTPUT", "GROUND", "COURSE" }, !is_course2_chk.Checked ? (object)0 : null);
                }
                else if (key == "is_beam")
                {
                    item.lobjSet(new object[] { "OUTPUT", "GROUND", "BEAM" }, !is_beam2_chk.Checked ? (object)0 : null);
                }
                else if (key == "is_rail")
                {
                    item.lobjSet(new object[] { "OUTPUT", "GROUND", "RAIL" }, !is_rail2_chk.Checked ? (object)0 : null);
                }
                else if (key == "is_step_label")
                {
                    item.lobjSet(new object[] { "OUTPUT", "GROUND", "LABEL", "STEP" }, !is_step_label_chk.Checked ? (object)0 : null);
                }
                else if (key == "ground")
                {
                    // Closes the dialog with a result code for the chosen output. The other
                    // closing keys use 3, 5, 6, 7, 8, 9 and, on the admin page, 15.
                    m_ret = 2; Close();
                }
            }

            if ("3D" == output_mode)
            {
                if (key == "3d")
                {
                    m_ret = 3; Close();
                }
            }

            if ("PROJ" == output_mode)
            {
                if (key == "proj")
                {
                    m_ret = 5; Close();
                }
            }

            if ("STEPDIA" == output_mode)
            {
                if (key == "stepdia")
                {
                    m_ret = 6; Close();
                }
            }

            if ("STEPS" == output_mode)
            {
                if (key == "is_steps_label")
                {
                    item.lobjSet(new object[] { "OUTPUT", "STEPS", "LABEL", "MAKE" }, !is_steps_label_chk.Checked ? (object)0 : null);
                }
                else if (key == "is_steps_dim")
                {
                    item.lobjSet(new object[] { "OUTPUT", "STEPS", "DIM", "MAKE" }, !is_steps_dim_chk.Checked ? (object)0 : null);
                }
                else if (key == "steps")
                {
                    m_ret = 7; Close();
                }
                else if (key == "riser")
                {
                    m_ret = 8; Close();
                }
            }

            if ("BEAMS" == output_mode)
            {
                if (key == "is_step_label")
                {
                    // In BEAMS mode the step label flag is stored under "STRING" rather than
                    // "BEAMS". The defaults method reads it from the same path.
                    item.lobjSet(new object[] { "OUTPUT", "STRING", "LABEL", "STEP" }, !is_step_label_chk2.Checked ? (object)0 : null);
                }
                else if (key == "beams")
                {
                    m_ret = 9; Close();
                }
            }

            // The navigation keys also clear COURSE_MODE. "first" and "last" jump to the ends of
            // the sorted part list, and do nothing to ACT when there are no parts.
            if (key == "last")
            {
                if (nodes != null && nodes.Length > 0)
                {
                    Main.cfgSet(new object[] { "*STAIR*", "ACT" }, nodes[nodes.Length - 1]);
                }
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
                ath_stair_output_defaults();
            }
            else if (key == "next")
            {
                // Steps by plain arithmetic on the index. If the result is not a part, the
                // fallback in the defaults method picks the first part. For example, with parts
                // {0,1,2}, "next" from 2 stores 3, and the refresh then shows part 0.
                Main.cfgSet(new object[] { "*STAIR*", "ACT" }, act_node + 1);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
                ath_stair_output_defaults();
            }
            else if (key == "first")
            {
                if (nodes != null && nodes.Length > 0)
                {
                    Main.cfgSet(new object[] { "*STAIR*", "ACT" }, nodes[0]);
                }
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
                ath_stair_output_defaults();
            }
            else if (key == "prev")
            {
                Main.cfgSet(new object[] { "*STAIR*", "ACT" }, act_node - 1);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
                ath_stair_output_defaults();
            }

            // Closes the pointer opened at the top, whichever key was handled.
            DtaFilePointer.close(ref item);
        }

        /// <summary>
        /// Fills the output page controls from the stored object and config for the current mode.
        /// It enables buttons by part type and position, redraws the image, and shows the popup
        /// panel that matches the mode.
        /// </summary>
        private void ath_stair_output_defaults()
        {
            // Set for the whole refresh so that setting Checked or Enabled below does not trigger
            // a write through the action handlers.
            m_defaults_is_running = true;

            Ename ename = new Ename();
            DtaFilePointer item = new DtaFilePointer();
            if (Main.editObj(ref ename, "STAIR")) { item = DtaFilePointer.open(DtaType.DTA_TERMINAL, DtaFilePointer.kReadWrite, ename); }
            DataItem data = Main.cfgGet("*STAIR*");
            int act_node = 0;
            if (data != null) { data.get("ACT", ref act_node); }
            object[] nodes = new object[0];
            if (item.dir("C", ref nodes)) { Array.Sort(nodes); }
            // Applies the same fallback as the action handler, so a "next" or "prev" that left the
            // list lands on the first part; the result is then stored again.
            if (nodes.Length > 0 && !CplArray.Contains(nodes, act_node)) { act_node = (int)nodes[0]; }
            int is_yes = 1;
            bool out_ground = !item.lobjGet(new object[] { "OUTPUT", "DISPLAY", "GROUND" }, ref is_yes) || is_yes != 0;
            string output_mode = "";
            Main.cfgGet(new object[] { "*STAIR*", "OUTPUT_MODE" }, ref output_mode);
            string type = "";
            // The type of the active part drives the button states and the caption shown in the
            // STEPDIA and BEAMS modes.
            item.lobjGet(new object[] { "C", act_node, "TYPE" }, ref type);
            bool is_platform = (type == "PLATFORM");
            Main.cfgSet(new object[] { "*STAIR*", "ACT" }, act_node);
            // The step diagram is not offered for a platform part.
            stepdia_btn.Enabled = !is_platform;
            string mount = "STRING";
            // A part with no stored mount counts as "STRING".
            item.lobjGet(new object[] { "C", act_node, "BEAM", "MOUNT" }, ref mount);
            // The beams button is disabled only for a platform whose mount is something other than
            // "STRING".
            beams_btn.Enabled = !is_platform || (is_platform && mount == "STRING");

            // Each flag is on unless a stored value of 0 is read, which matches how the action
            // handler stores 0 for unchecked and null for checked.
            if (output_mode == "DISPLAY")
            {
                out_ground = !item.lobjGet(new object[] { "OUTPUT", "DISPLAY", "GROUND" }, ref is_yes) || is_yes != 0;
                bool out_course = (!item.lobjGet(new object[] { "OUTPUT", "DISPLAY", "COURSE" }, ref is_yes)) || (is_yes != 0);
                bool out_beam = (!item.lobjGet(new object[] { "OUTPUT", "DISPLAY", "BEAM" }, ref is_yes)) || (is_yes != 0);
                bool out_rail = (!item.lobjGet(new object[] { "OUTPUT", "DISPLAY", "RAIL" }, ref is_yes)) || (is_yes != 0);
                is_course_chk.Checked = out_course;
                is_beam_chk.Checked = out_beam;
                is_rail_chk.Checked = out_rail;
            }
            else if (output_mode == "GROUND")
            {
                bool out_course = (!item.lobjGet(new object[] { "OUTPUT", "GROUND", "COURSE" }, ref is_yes)) || (is_yes != 0);
                bool out_beam = (!item.lobjGet(new object[] { "OUTPUT", "GROUND", "BEAM" }, ref is_yes)) || (is_yes != 0);
                bool out_rail = (!item.lobjGet(new object[] { "OUTPUT", "GROUND", "RAIL" }, ref is_yes)) || (is_yes != 0);
                bool out_step_label = (!item.lobjGet(new object[] { "OUTPUT", "GROUND", "LABEL", "STEP" }, ref is_yes)) || (is_yes != 0);
                is_course2_chk.Checked = out_course;
                is_beam2_chk.Checked = out_beam;
                is_rail2_chk.Checked = out_rail;
                is_step_label_chk.Checked = out_step_label;
            }
            else if (output_mode == "STEPDIA")
            {
                // Sets the navigation buttons from the active part's position. With zero or one
                // part all four are off; at the first part only next and last are on; at the last
                // part only first and prev are on; in between all are on. Within the later
                // branches nodes.Length is always above 1, so those ternaries always give true.
                if (nodes.Length <= 1)
                {
                    first3_btn.Enabled = false; prev3_btn.Enabled = false;
                    last3_btn.Enabled = false; next3_btn.Enabled = false;
                }
                else if (nodes.Length > 0 && act_node == (int)nodes[0])
                {
                    first3_btn.Enabled = false; prev3_btn.Enabled = false;
                    next3_btn.Enabled = (nodes.Length > 1 ? true : false);
                    last3_btn.Enabled = (nodes.Length > 1 ? true : false);
                }
                else if (nodes.Length > 0 && act_node == (int)nodes[nodes.Length - 1])
                {
                    last3_btn.Enabled = false; next3_btn.Enabled = false;
                    prev3_btn.Enabled = (nodes.Length > 1 ? true : false);
                    first3_btn.Enabled = (nodes.Length > 1 ? true : false);
                }
                else
                {
                    first3_btn.Enabled = true; prev3_btn.Enabled = true;
                    last3_btn.Enabled = true; next3_btn.Enabled = true;
                }
                // Turns the type into a localized caption through getMsg with a built-in fallback
                // text. Any type other than COURSE, SPIRAL or SPINDLE, including PLATFORM or an
                // empty type, gets the ATH_STAIR_113 text.
                if ("COURSE" == type) type = Main.getMsg("ATH_STAIR_129", "Lauf");
                else if ("SPIRAL" == type) type = Main.getMsg("ATH_STAIR_151", "Wendel");
                else if ("SPINDLE" == type) type = Main.getMsg("ATH_STAIR_152", "Spindel");
                else type = Main.getMsg("ATH_STAIR_113", "Podest");
                // The caption counts from one, so index 0 shows as "1 …".
                label7.Text = (act_node + 1).ToString() + " " + type;
            }
            else if (output_mode == "STEPS")
            {
                bool is_steps_label = (!item.lobjGet(new object[] { "OUTPUT", "STEPS", "LABEL", "MAKE" }, ref is_yes)) || (is_yes != 0);
                is_steps_label_chk.Checked = is_steps_label;
                bool is_steps_dim = (!item.lobjGet(new object[] { "OUTPUT", "STEPS", "DIM", "MAKE" }, ref is_yes)) || (is_yes != 0);
                is_steps_dim_chk.Checked = is_steps_dim;
                double height = 0.0;
                item.lobjGet(new object[] { "DEFAULT", "STEP", "S_THICK" }, ref height);
                // The riser output is offered only when a non-zero S_THICK is stored; a missing
                // value leaves height at 0.0 and the button disabled.
                if (0.0 == height) riser_btn.Enabled = false; else riser_btn.Enabled = true;
            }
            else if (output_mode == "BEAMS")
            {
                bool out_step_label = (!item.lobjGet(new object[] { "OUTPUT", "STRING", "LABEL", "STEP" }, ref is_yes)) || (is_yes != 0);
                is_step_label_chk2.Checked = out_step_label;
                // Uses the same position rule as in STEPDIA, here for the second set of navigation
                // buttons.
                if (nodes.Length <= 1)
                {
                    first4_btn.Enabled = false; prev4_btn.Enabled = false;
                    last4_btn.Enabled = false; next4_btn.Enabled = false;
                }
                else if (nodes.Length > 0 && act_node == (int)nodes[0])
                {
                    first4_btn.Enabled = false; prev4_btn.Enabled = false;
                    next4_btn.Enabled = (nodes.Length > 1 ? true : false);
                    last4_btn.Enabled = (nodes.Length > 1 ? true : false);
                }
                else if (nodes.Length > 0 && act_node == (int)nodes[nodes.Length - 1])
                {
                    last4_btn.Enabled = false; next4_btn.Enabled = false;
                    prev4_btn.Enabled = (nodes.Length > 1 ? true : false);
                    first4_btn.Enabled = (nodes.Length > 1 ? true : false);
                }
                else
                {
                    first4_btn.Enabled = true; prev4_btn.Enabled = true;
                    last4_btn.Enabled = true; next4_btn.Enabled = true;
                }
                if ("COURSE" == type) type = Main.getMsg("ATH_STAIR_129", "Lauf");
                else if ("SPIRAL" == type) type = Main.getMsg("ATH_STAIR_151", "Wendel");
                else if ("SPINDLE" == type) type = Main.getMsg("ATH_STAIR_152", "Spindel");
                else type = Main.getMsg("ATH_STAIR_113", "Podest");
                // Uses the same one-based caption as in STEPDIA, shown in the BEAMS panel.
                label8.Text = (act_node + 1).ToString() + " " + type;
            }

            this.ath_stair_image();

            // Opens the popup panel for the current mode. A cleared or unknown mode closes all
            // panels.
            switch (output_mode)
            {
                case "DISPLAY": cplFlowLayoutForPopup4.UpdateView(output_display_mp); break;
                case "GROUND": cplFlowLayoutForPopup4.UpdateView(output_ground_mp); break;
                case "3D": cplFlowLayoutForPopup4.UpdateView(output_3d_mp); break;
                case "PROJ": cplFlowLayoutForPopup4.UpdateView(output_proj_mp); break;
                case "STEPDIA": cplFlowLayoutForPopup4.UpdateView(output_stepdia_mp); break;
                case "STEPS": cplFlowLayoutForPopup4.UpdateView(output_steps_mp); break;
                case "BEAMS": cplFlowLayoutForPopup4.UpdateView(output_beams_mp); break;
                default: cplFlowLayoutForPopup4.CloseAll(); break;
            }

            DtaFilePointer.close(ref  item);
            // Cleared only after every control has been set, so the action handlers start
            // responding to input again.
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Handles a key from the admin page: view switching, restore, save, leaving to object
        /// selection, reset, and editing the country, label and order.
        /// </summary>
        private void ath_stair_admin_action(string key)
        {
            if (m_defaults_is_running) { return; }

            Ename ename = new Ename();
            DtaFilePointer item = new DtaFilePointer();
            if (Main.editObj(ref ename, "STAIR")) { item = DtaFilePointer.open(DtaType.DTA_TERMINAL, DtaFilePointer.kReadWrite, ename); }
            DataItem data = Main.cfgGet("*STAIR*");
            string order = "";
            // The empty first key addresses the object's top-level properties, where ORDER and
            // LABEL are kept.
            item.lobjGet(new object[] { "", "ORDER" }, ref order);
            string label = "";
            item.lobjGet(new object[] { "", "LABEL" }, ref label);
            string country = "";
            // The country comes from the stair's own config first and falls back to the global
            // "_COUNTRY" setting.
            if (data == null || !data.get("COUNTRY", ref country)) Main.cfgGet("_COUNTRY", ref country);

            if (key == "img")
            {
                string view = "";
                string new_view;

                Main.cfgGet(new object[] { "*STAIR*", "VIEW" }, ref view);

                new_view = img_dp.ViewGet(m_clickedPoint);

                if (new_view != view)
                {
                    Main.cfgSet(new object[] { "*STAIR*", "VIEW" }, new_view);
                    ath_stair_view_image("ADMIN");

                    ath_stair_admin_defaults();
                }
            }
            else if (key == "restore")
            {
                int restore_ret = 0;
                // Passes the dialog's window handle to the restore dialog. Only a result of 1
                // reloads the stair data, refreshes the pages and zooms the image to fit.
                restore_ret = LspDlg.ObjRestore("STAIR", 1, this.Handle.ToInt32());
                if (restore_ret == 1)
                {
                    this.cpl_stair_init();
                    this.ath_stair_defaults0();
                    this.ath_stair_admin_defaults();
                    img_dp.zoomExtents();
                }
            }
            else if (key == "save")
            {
                // After a successful save the object label is read again, and the admin page is
                // refreshed.
                if (LspDlg.ObjSave("STAIR"))
                {
                    obj_label_lbl.Text = Main.lobjLabel(ename, "-1");
                    this.ath_stair_admin_defaults();
                }
            }
            else if (key == "object")
            {
                m_ret = 15; Close();
            }
            else if (key == "reset")
            {
                // Replaces the top-level properties with a fresh set of type, empty name, order
                // and label, plus the current drawing unit. It removes all parts under "C" and the
                // DEFAULT INCISION value, clears COURSE_MODE, and then rebuilds the dialog from
                // that state.
                DataItem prop = new DataItem();
                prop.set("TYPE", "STAIR");
                prop.set("NAME", "");
                prop.set("ORDER", "");
                prop.set("LABEL", "");
                prop.set("INSUNIT", (int)Main.acadUnitGet());
                item.set("", prop);
                item.lobjSet("C", null);
                item.lobjSet(new object[] { "DEFAULT", "INCISION" }, null);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
                this.cpl_stair_init();
                this.ath_stair_defaults0();
                this.ath_stair_admin_defaults();
            }
            else if (key == "stair_country")
            {
                // The combo box's selected index is used as a position in the key list of
                // Dlg.countrys(), so the combo items must be in the same order as those keys.
                DataItem items = Dlg.countrys();
                object[] country_keys = new object[0];
                if (items != null) items.getKeyList(ref country_keys);
                int country_index = int.MaxValue;
                country_index = stair_country_cb.SelectedIndex;
                country = (string)country_keys[country_index];
                // The label text box shows the stored label as resolved for the newly chosen
                // country; the stored label itself is not changed here.
                stair_label_tb.Text = Main.bezGet(label, country);
                Main.cfgSet(new object[] { "*STAIR*", "COUNTRY" }, country);
            }
            else if (key == "stair_label_edit")
            {
                // An empty result from the edit button leaves both the stored label and the text
                // box unchanged.
                string label_new = stair_label_edit_btn.Clicked(label, country);
                if (label_new.Length > 0)
                {
                    stair_label_tb.Text = Main.bezGet(label_new, country);
                    item.lobjSet(new object[] { "", "LABEL" }, label_new);
                }
            }
            else if (key == "stair_label")
            {
                // Validate updates label through its ref argument before the label is stored.
                stair_label_tb.Validate(ref label, country);
                item.lobjSet(new object[] { "", "LABEL" }, label);
                this.ath_stair_defaults0();
            }
            else if (key == "stair_order")
            {
                // Trims leading and trailing whitespace, shows the trimmed text in the box, and
                // stores the trimmed value.
                order = stair_order_tb.Text.Trim();
                stair_order_tb.Text = order;
                item.lobjSet(new object[] { "", "ORDER" }, order);
                this.ath_stair_defaults0();
            }

            DtaFilePointer.close(ref  item);
        }

        /// <summary>
        /// Fills the admin page controls from the stored object and config, runs cpl_stair_calc on
        /// the open object, and redraws the image, all inside the m_defaults_is_running guard.
        /// </summary>
        private void ath_stair_admin_defaults()
        {
            m_defaults_is_running = true;

            Ename ename = new Ename();
            DtaFilePointer item = new DtaFilePointer();
            if (Main.editObj(ref ename, "STAIR")) { item = DtaFilePointer.open(DtaType.DTA_TERMINAL, DtaFilePointer.kReadWrite, ename); }
            DataItem data = Main.cfgGet("*STAIR*");
            int act_node = 0;
            if (data != null) { data.get("ACT", ref act_node); }
            string order = "";
            item.lobjGet(new object[] { "", "ORDER" }, ref order);
            string label = "";
            item.lobjGet(new object[] { "", "LABEL" }, ref label);
            string country = "";
            // Uses the same country lookup as ath_stair_admin_action, so both methods resolve the
            // label for the same country.
            if (data == null || !data.get("COUNTRY", ref country)) Main.cfgGet("_COUNTRY", ref country);

            stair_country_cb.selectCountry(country);
            name_lbl.setTxt(item);
            prodsys_lbl.setTxt(item);
            stair_order_tb.Text = order;
            stair_label_tb.Text = Main.bezGet(label, country);

            object[] platform_list0 = new object[0];
            item.dir("P", ref platform_list0);

            // Runs with the pointer still open; the pointer is closed only after the image has
            // been redrawn.
            cpl_stair_calc(item);

            this.ath_stair_image();

            DtaFilePointer.close(ref  item);

            // Cleared last, after the controls are filled and the pointer is closed, so admin
            // actions are accepted again.
            m_defaults_is_running = false;
        }
    }
}
