/*
 * These are two members of the stair dialog. Both open the stair entity chosen through editObj for
 * read-write, pick the active variant index from the "*STAIR*" config, and close the file pointer
 * at the end. ath_stair_main_spiral_defaults reads the spiral course's stored and computed values
 * and loads them into the spiral controls. ath_stair_main_platform_action handles one named GUI
 * key: it reads the current values, writes the changed value or type into the entity data and then
 * usually refreshes through ath_stair_main_platform_defaults. The shared flag
 * m_defaults_is_running makes the action handler return at once while the form is being filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using SolriNia.Basics;
using SolriNia.Controls;
using SolriNia.WinsEvents;

using Cpl_CSharp.Basics;
using Cpl_CSharp.Kernel;

using Cpl_Net;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// Ausgangsansicht [Treppentyp/Wendeltreppe]
    /// </summary>
    public partial class StairDlg : CplForm
    {
        /// <summary>
        /// Fills the spiral page from the active variant. It reads raw values from the entity,
        /// computed values from cpl_stair_calc, and step rise and going from the stored Prop entry,
        /// or from cpl_stair_calc_s when that entry is missing.
        /// </summary>
        void ath_stair_main_spiral_defaults()
        {
            // Set before any control is touched, so that handlers that test this flag ignore the
            // change events raised while values are loaded. It is cleared only at the very end.
            m_defaults_is_running = true;

            // Objekt
            Cpl_Net.Ename ent = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer dta = new Cpl_Net.DtaFilePointer();
            // If editObj returns false, dta keeps the default-constructed pointer rather than an
            // opened one, and every later read in this method goes to that pointer.
            if (Cpl_Net.Main.editObj(ref ent, "STAIR"))
                dta = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kEntity, Cpl_Net.DtaFilePointer.kReadWrite, ent);

            // Liste aller Treppen-Varianten
            object[] all_cidx = new object[0];
            // The variant keys are sorted only when dir reports success.
            if (dta.dir("C", out all_cidx))
                Array.Sort<object>(all_cidx);

            // index
            int cidx = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*STAIR*", Str.Act }, out cidx);
            // The remembered active variant is kept only if it is one of the stored variant keys;
            // otherwise variant 0 is used. For example, a stored 3 with keys {0, 1} gives 0.
            cidx = CplArray.Contains(all_cidx, cidx) ? cidx : 0;

            // Liste aller Segmente
            Object[] all_sidx = new Object[] { };
            if (dta != null)
                dta.dir(new object[] { Str.C, cidx, Str.Segm }, out all_sidx);

            // The segment list is sorted when it is not empty, but sidx stays 0 below, so width
            // and side always come from segment 0.
            if (all_sidx.Length > 0)
                Array.Sort<object>(all_sidx);

            // index
            int sidx = 0;  // erstes Segment

            // PROP berechnen
            Cpl_Net.DataItem prop = cpl_stair_calc(dta);

            // Bauhoehe des gesamte Bauelementes
            double bh = 0;
            // bh is the stored overall height. The exit height bha below comes from the computed
            // properties instead.
            dta.lobjGet(new object[] { Str.C, cidx, Str.Height }, out bh);

            // Gesamte Hoehe bis Austritt
            double bha = 0;
            prop.get(new object[] { Str.C, cidx, Str.End, Str.Height }, out bha);

            // Breite
            double w1 = 0;
            dta.lobjGet(new object[] { Str.C, cidx, Str.Segm, sidx, Str.Width }, out w1);

            // Drehwinkel
            double dir = 0;
            dta.lobjGet(new object[] { Str.C, cidx, Str.Ang }, out dir);

            // Radius
            double rc = 0;
            dta.lobjGet(new object[] { Str.C, cidx, Str.Rc }, out rc);

            // Seite [R,L]
            string wside = "";
            dta.lobjGet(new object[] { Str.C, cidx, Str.Segm, sidx, Str.Side }, out wside);

            // String-/Front-View
            string beam_mount = "";
            dta.lobjGet(new object[] { Str.C, cidx, Str.Beam, Str.Mount }, out beam_mount);

            bool is_string = "STRING" == beam_mount;

            // gesteuerte Startstufe
            string start = "";
            // Start and end step codes decide both the radio buttons further down and the two
            // boolean flags passed to cpl_stair_calc_s.
            dta.lobjGet(new object[] { Str.C, cidx, Str.Start, Str.Step }, out start);
            // gesteuerte Endstufe
            string end = "";
            dta.lobjGet(new object[] { Str.C, cidx, Str.End, Str.Step }, out end);

            // Laufspur, Mittellinie
            Vertex2Array walk = new Vertex2Array();
            prop.get(new object[] { Str.C, cidx, Str.Walk }, out walk);

            // Laufspur, Laenge
            double len = 0.0;
            // The walking line length is the sum of bulgLen over every vertex of every vertex
            // array in walk. For example, arrays with lengths 1.2 and 0.8 plus 2.0 give 3.0 + 1.0
            // ... = 4.0 in total.
            for (int i = 0; i < walk.len(); ++i)
                for (int k = 0; k < walk.getVertexArray(i).len(); ++k)
                    len += walk.getVertexArray(i).getVertex(k).bulgLen();

            // Steuerwerte
            double S_MAX = 0;
            // The six step limits come from the Default section, not from the variant. They are
            // used only if the computed Prop entry has to be rebuilt.
            dta.lobjGet(new object[] { Str.Default, Str.Step, Str.S_MAX }, out S_MAX);

            double S_MIN = 0;
            dta.lobjGet(new object[] { Str.Default, Str.Step, Str.S_MIN }, out S_MIN);

            double A_MAX = 0;
            dta.lobjGet(new object[] { Str.Default, Str.Step, Str.A_MAX }, out A_MAX);

            double A_MIN = 0;
            dta.lobjGet(new object[] { Str.Default, Str.Step, Str.A_MIN }, out A_MIN);

            double VAL_MAX = 0;
            dta.lobjGet(new object[] { Str.Default, Str.Step, Str.VAL_MAX }, out VAL_MAX);

            double VAL_MIN = 0;
            dta.lobjGet(new object[] { Str.Default, Str.Step, Str.VAL_MIN }, out VAL_MIN);

            // Hinterkonstruktion neu berechnen
            Cpl_Net.DataItem prop2 = null;
            // An existing Prop entry in the computed properties is preferred over a new
            // calculation.
            prop2 = prop.get(new object[] { Str.C, cidx, Str.Prop });

            if (prop2 == null)
                prop2 = cpl_stair_calc_s(cidx, bh, len, S_MAX, S_MIN, A_MAX, A_MIN, Str.A == start, Str.A == end);

            // S: Steigung
            // A: Auftritt
            double A = 0; 
            prop2.get(new object[] { Cpl_Net.Str.A }, out A);

            // S and A are step rise and going. The 2S + A value below combines them, for example S
            // = 0.18 and A = 0.26 gives 0.62.
            double S = 0;
            prop2.get(new object[] { Cpl_Net.Str.S }, out S);

            // 2S + A
            double s2a = 2.0 * S + A;

            // Anzahl der Podeste
            object[] r = new object[] { };
            if (dta != null)
                dta.dir(new object[] { Str.C, cidx, Str.Landing }, out r);
            // Empty keys are removed before the landings are counted. once is true if at least one
            // landing remains, and lidx is the first remaining key.
            r = CplArray.Remove(r, "");
            bool once = r.Length > 0;
            // The (int) cast expects the first landing key to be a boxed int. With no landing,
            // lidx is 0 and the reads below still query landing 0.
            int lidx = once ? (int)r[0] : 0;

            // angle
            double angle = 0;
            dta.lobjGet(new object[] { Str.C, cidx, Str.Landing, lidx, Str.Angle }, out angle);
            double ang = 0;
            dta.lobjGet(new object[] { Str.C, cidx, Str.Landing, lidx, Str.Dir }, out ang);

            //--------------------------
            // Gui-Defaults
            //

            // TYPE
            // CTYPE: EASY, SPINDLE, SPIRAL, PXº, LIN
            Cpl_Net.Main.cfgSet(new object[] { "*STAIR*", Str.Act }, cidx);
            ath_stair_main_clst_defaults();
            // The course image is chosen for the SPIRAL type and the side read from segment 0.
            ath_stair_course_type_image("SPIRAL", wside);

            // 0: HEIGHT
            height4_tb.setVal(bh);

            // 1: H_ABS
            string fv = "";
            // The exit height is scaled by m_scale before it is formatted for the label.
            Methods.LabelFormatVal(out fv, bha * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
            h_abs3_lbl.Text = fv;

            // 2: DIR
            dir3_tb.setVal(dir);

            // 3: WIDTH
            width3_tb.setVal(w1);

            // 4: RC
            rc2_tb.setVal(rc);

            // 5: START
            start_is_s4_radio.Checked = Str.S == start ? true : false;
            // Only an exact Str.S selects the S radio. Any other code, including an empty one,
            // selects the A radio. The end pair below follows the same rule.
            start_is_a4_radio.Checked = Str.S == start ? false : true;

            // 6: END
            end_is_s4_radio.Checked = Str.S == end ? true : false;
            end_is_a4_radio.Checked = Str.S == end ? false : true;

            // Refreshes the segment and landing text lists of the active variant from the
            // still-open data.
            ath_stair_segm_txt_lst(dta, cidx);
            ath_stair_landing_txt_lst(dta, cidx);

            // The landing controls are filled and enabled only when a landing exists. The height
            // label then shows the scaled overall height bh.
            if (once)
            {
                main_course_landing_chk_mp.InternalCheckBox.Checked = true;

                landing_angle2_tb.setVal(angle);
                landing_angle2_tb.Enabled = true;

                landing_dir2_tb.setVal(ang);
                landing_dir2_tb.Enabled = true;

                landing_plus2_btn.Enabled = true;
                landing_minus2_btn.Enabled = true;

                string h10 = "";
                Methods.LabelFormatVal(out h10, bh * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                height5_lbl.Text = h10;
            }
            else
            {
                // Without a landing, the landing fields are cleared and disabled so they cannot be
                // edited.
                main_course_landing_chk_mp.InternalCheckBox.Checked = false;

                landing_angle2_tb.Text = "";
                landing_angle2_tb.Enabled = false;

                landing_dir2_tb.Text = "";
                landing_dir2_tb.Enabled = false;

                landing_plus2_btn.Enabled = false;
                landing_minus2_btn.Enabled = false;

                height5_lbl.Text = "";
            }

            // Fehlermeldungen
            error_pb.Visible = false;
            // Any error message from an earlier view is cleared.
            err_msg_lbl.Text = "";

            // The preview image is built from the entity data and the whole "*STAIR*" config
            // entry.
            cpl_dcl_image_stair(dta, Cpl_Net.Main.cfgGet("*STAIR*"));

            // Zuletzt aktives Popup-Menue
            string popup_was = "";
            Cpl_Net.Main.cfgGet(new object[] { "*STAIR*", "SPIRAL_POPUP" }, out popup_was);
            // Reopens the popup stored under SPIRAL_POPUP. Any value other than PROP or LANDING,
            // including empty, closes all popups.
            switch (popup_was)
            {
                case "PROP": cplFlowLayoutForPopup2.UpdateView(main_course_prop_mp); break;
                case "LANDING": cplFlowLayoutForPopup2.UpdateView(main_course_landing_chk_mp); break;
                default: cplFlowLayoutForPopup2.CloseAll(); break;
            } // switch

            // The file pointer is closed before the flag is cleared.
            Cpl_Net.DtaFilePointer.close(ref dta);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Handles one key from the platform page. Each branch changes the stored data of the
        /// active variant, and most then rebuild the page through ath_stair_main_platform_defaults.
        /// </summary>
        void ath_stair_main_platform_action(string key)
        {
            // Returns at once while a defaults method is filling controls, so that loading values
            // causes no writes.
            if (m_defaults_is_running) return;

            // Objekt
            Cpl_Net.Ename ent = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer dta = new Cpl_Net.DtaFilePointer();
            if (Cpl_Net.Main.editObj(ref ent, "STAIR"))
                dta = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kEntity, Cpl_Net.DtaFilePointer.kReadWrite, ent);

            // Liste aller Treppen-Varianten
            object[] all_cidx = new object[0];
            if (dta.dir("C", out all_cidx))
                Array.Sort<object>(all_cidx);

            // index
            int cidx = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*STAIR*", Str.Act }, out cidx);
            cidx = CplArray.Contains(all_cidx, cidx) ? cidx : 0;

            // TYPE: STRING, PLATFORM, LANDING
            string type = "";
            dta.lobjGet(new object[] { Str.C, cidx, "TYPE" }, out type);

            // CTYPE: EASY, SPINDLE, SPIRAL, PXº, LIN
            string ctype = "";
            dta.lobjGet(new object[] { Str.C, cidx, "CTYPE" }, out ctype);

            // THICK
            double thick_was = 0;
            dta.lobjGet(new object[] { Str.C, cidx, "THICK" }, out thick_was);

            // DIR
            double dir_was = 0;
            // dir_valid records whether DIR exists. The type-switch branches use it to choose
            // between the stored angle and a type-specific default.
            bool dir_valid = dta.lobjGet(new object[] { Str.C, cidx, "DIR" }, out dir_was);

            // SIDE
            string side_was = "";
            dta.lobjGet(new object[] { Str.C, cidx, "SIDE" }, out side_was);

            // STAIRWELL: Treppenhaus
            double is_stairwell = 0;
            // The STAIRWELL value is later compared against stairwell_tb to detect a change.
            dta.lobjGet(new object[] { Str.C, cidx, "STAIRWELL" }, out is_stairwell);

            // WIDTH: Breite
            double width_was = 0;
            dta.lobjGet(new object[] { Str.C, cidx, "WIDTH" }, out width_was);

            // DEPTH: Tiefe
            double depth_was = 0;
            dta.lobjGet(new object[] { Str.C, cidx, "DEPTH" }, out depth_was);

            // FLOOR: Oberer Boden
            double floor_was = 0;
            dta.lobjGet(new object[] { Str.C, cidx, "FLOOR" }, out floor_was);

            // CEIL: Unterer Boden
            double ceil_was = 0;
            dta.lobjGet(new object[] { Str.C, cidx, "CEIL" }, out ceil_was);

            // WALL: Seitliches Offset
            double wall_was = 0;
            dta.lobjGet(new object[] { Str.C, cidx, "WALL" }, out wall_was);

            // DEPART-DX
            double dx_d_was = 0;
            dta.lobjGet(new object[] { Str.C, cidx, Str.Depart, Str.Dx }, out dx_d_was);

            // ARRIVE-DX
            double dx_a_was = 0;
            dta.lobjGet(new object[] { Str.C, cidx, Str.Arrive, Str.Dx }, out dx_a_was);

            // The local key constants are matched against key. key_2 holds "sym_p4" and drives the
            // P4 branch, while key_4 holds "sym_p2" and drives the P2 branch.
            string key_t = "sym_lin";
            string key_4 = "sym_p2";
            string key_2 = "sym_p4";
            string key_u = "sym_spindle";
            string key_s = "sym_spiral";
            string key_e = "sym_input";
            string key_w = "is_wall";
            string key_p = "is_platform";
            string key_l = "is_landing";
            string key_wa = "arr_wall";
            string key_pa = "arr_platform";
            string key_dir = "dir";
            string key_wi = "width";
            string key_de = "depth";
            string key_th = "thick";
            string key_xd = "dx_depart";
            string key_xa = "dx_arrive";
            string key_fl = "floor";
            string key_ce = "ceil";
            string key_wl = "wall";
            string key_sw = "is_stairwell";
            string key_li = "is_lin";
            string key_ar = "is_arch";
            string key_sa = "stairwell";

            if (key == key_t)
            {
                // Switching to LIN resets DIR to 0 and writes null to SIDE. If the type is already
                // LIN, nothing is written and no refresh happens.
                if ("LIN" != ctype)
                {
                    dta.lobjSet(new object[] { Str.C, cidx, "CTYPE" }, Str.LIN);
                    dta.lobjSet(new object[] { Str.C, cidx, "DIR" }, 0.0);
                    dta.lobjSet(new object[] { Str.C, cidx, "SIDE" }, null);
                    ath_stair_main_platform_defaults();
                }
            }
            else if (key == key_2)
            {
                // Skip
                if ("P4" == ctype)
                {
                    // Selecting P4 again flips the side: "R" becomes "L", and any other value,
                    // including empty, becomes "R".
                    dta.lobjSet(new object[] { Str.C, cidx, "SIDE" }, "R" == side_was ? "L" : "R");
                }
                else
                {
                    // seite
                    if (side_was == "")
                        dta.lobjSet(new object[] { Str.C, cidx, "SIDE" }, "R");

                    // When DIR is missing, P4 starts at π/2.
                    double dir = dir_valid ? dir_was : Math.PI / 2.0;
                    // P4 keeps a stored angle only within (0, π/2]; otherwise it uses π/2. For
                    // example, a stored π gives π/2.
                    double dir2 = 0 < dir && dir <= Math.PI / 2.0 ? dir : Math.PI / 2.0;
                    dta.lobjSet(new object[] { Str.C, cidx, "CTYPE" }, Str.P4);
                    dta.lobjSet(new object[] { Str.C, cidx, "DIR" }, dir2);
                }
                ath_stair_main_platform_defaults();
            }
            else if (key == key_4)
            {
                // Skip
                if ("P2" == ctype)
                {
                    // Selecting P2 again flips the side the same way. The beam side then moves to
                    // the side opposite the stair side unless it is BOTH: stair side R gives beam
                    // LEFT.
                    string side = "R" == side_was ? "L" : "R";
                    dta.lobjSet(new object[] { Str.C, cidx, "SIDE" }, side);
                    string beam_side = "";
                    dta.lobjGet(new object[] { Str.C, cidx, Str.Beam, Str.Side }, out beam_side);
                    if ("R" == side && "BOTH" != beam_side)
                        dta.lobjSet(new object[] { Str.C, cidx, Str.Beam, Str.Side }, Str.LEFT);
                    if ("L" == side && "BOTH" != beam_side)
                        dta.lobjSet(new object[] { Str.C, cidx, Str.Beam, Str.Side }, Str.RIGHT);
                }
                else
                {
                    // seite
                    if (side_was == "")
                        dta.lobjSet(new object[] { Str.C, cidx, "SIDE" }, "R");

                    // When DIR is missing, P2 starts at π.
                    double dir = dir_valid ? dir_was : Math.PI;
                    // P2 keeps the stored angle only within (π/2, π]; otherwise it becomes π.
                    double dir2 = Math.PI / 2.0 < dir && dir <= Math.PI ? dir : Math.PI;
                    dta.lobjSet(new object[] { Str.C, cidx, "CTYPE" }, Str.P2);
                    dta.lobjSet(new object[] { Str.C, cidx, "DIR" }, dir2);
                }
                ath_stair_main_platform_defaults();
            }
            else if (key == key_u)
            {
                // Skip
                if ("SPINDLE" == ctype)
                {
                    // seite
                    dta.lobjSet(new object[] { Str.C, cidx, "SIDE" }, "R" == side_was ? "L" : "R");
                }
                else
                {
                    // seite
                    if (side_was == "")
                        dta.lobjSet(new object[] { Str.C, cidx, "SIDE" }, "R");

                    // Spindle and spiral both default to π/2 and keep a stored angle only within
                    // (0, π]. For example, a stored 3π/2 gives π/2.
                    double dir = dir_valid ? dir_was : Math.PI / 2.0;
                    double dir2 = 0 < dir && dir <= Math.PI ? dir : Math.PI / 2.0;
                    dta.lobjSet(new object[] { Str.C, cidx, "DIR" }, dir2);
                    // On a repeated click the spindle branch only flips the side; a type change
                    // writes DIR before the new CTYPE.
                    dta.lobjSet(new object[] { Str.C, cidx, "CTYPE" }, Str.SPINDLE);
                }
                ath_stair_main_platform_defaults();
            }
            else if (key == key_s)
            {
                // Skip
                if ("SPIRAL" == ctype)
                {
                    // seite
                    dta.lobjSet(new object[] { Str.C, cidx, "SIDE" }, "R" == side_was ? "L" : "R");
                }
                else
                {
                    // seite
                    if (side_was == "")
                        dta.lobjSet(new object[] { Str.C, cidx, "SIDE" }, "R");

                    // The spiral branch uses the same angle range and default as the spindle
                    // branch.
                    double dir = dir_valid ? dir_was : Math.PI / 2.0;
                    double dir2 = 0 < dir && dir <= Math.PI ? dir : Math.PI / 2.0;
                    dta.lobjSet(new object[] { Str.C, cidx, "DIR" }, dir2);
                    dta.lobjSet(new object[] { Str.C, cidx, "CTYPE" }, Str.SPIRAL);
                }
                ath_stair_main_platform_defaults();
            }
            else if (key == key_e)
            {
                // The dialog is closed with return code 16. Execution continues to the close of
                // the file pointer at the end of this method.
                m_ret = 16;
                Close();
            }
            else if (key == key_w)
            {
                // The WALL construction is written to the course, the depart end and the arrive
                // end together.
                dta.lobjSet(new object[] { Str.C, cidx, "CONS" }, Str.WALL);
                dta.lobjSet(new object[] { Str.C, cidx, Str.Depart, "CONS" }, Str.WALL);
                dta.lobjSet(new object[] { Str.C, cidx, Str.Arrive, "CONS" }, Str.WALL);
                ath_stair_main_platform_defaults();
            }
            else if (key == key_p)
            {
                dta.lobjSet(new object[] { Str.C, cidx, "CONS" }, Str.PLATFORM);
                dta.lobjSet(new object[] { Str.C, cidx, Str.Depart, "CONS" }, Str.PLATFORM);
                dta.lobjSet(new object[] { Str.C, cidx, Str.Arrive, "CONS" }, Str.PLATFORM);
                ath_stair_main_platform_defaults();
            }
            else if (key == key_l)
            {
                // The LANDING construction is written to all three places, like the wall and
                // platform branches.
                dta.lobjSet(new object[] { Str.C, cidx, "CONS" }, Str.LANDING);
                dta.lobjSet(new object[] { Str.C, cidx, Str.Depart, "CONS" }, Str.LANDING);
                dta.lobjSet(new object[] { Str.C, cidx, Str.Arrive, "CONS" }, Str.LANDING);

                // Neuer Verteiler
                ath_stair_course_update(dta, cidx - 1);

                ath_stair_main_platform_defaults();
            }
            else if (key == key_wa)
            {
                // Only the arrive end is changed here; the course and the depart end keep their
                // construction.
                dta.lobjSet(new object[] { Str.C, cidx, Str.Arrive, "CONS" }, Str.WALL);
                ath_stair_main_platform_defaults();
            }
            else if (key == key_pa)
            {
                dta.lobjSet(new object[] { Str.C, cidx, Str.Arrive, "CONS" }, Str.PLATFORM);
                ath_stair_main_platform_defaults();
            }
            else if (key == key_dir)
            {
                // The DIR value starts as the stored angle and is replaced by the text box value.
                double dir = dir_was;
                dir4_tb.getVal(out dir);

                // unzulaessig?
                if ("P2" == ctype && Math.PI / 2.0 < dir && dir <= Math.PI) { }
                else if ("P4" == ctype && dir <= Math.PI / 2.0) { }
                else if ("SPIRAL" == ctype && dir < Math.PI * 3.0 / 2.0) { }
                else if ("SPINDLE" == ctype && dir < Math.PI * 3.0 / 2.0) { }
                else
                {
                    MessageBox.Show(Cpl_Net.Main.getMsg("ATH_STAIR_259", "Winkel unzulaessig"), "ATHENA",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dir = dir_was;
                }

                // The text box is always rewritten, so a rejected entry shows the old angle again.
                dir4_tb.setVal(dir);

                // DIR is written and the page refreshed only when the angle actually changed.
                if (dir != dir_was)
                {
                    dta.lobjSet(new object[] { Str.C, cidx, "DIR" }, dir);
                    ath_stair_main_platform_defaults();
                }
            }
            else if (key == key_wi)
            {
                double width = width_was;
                // Width has no range check. Like DIR, it is stored and refreshed only on a change.
                width4_tb.getVal(out width);
                width4_tb.setVal(width);

                if (width != width_was)
                {
                    dta.lobjSet(new object[] { Str.C, cidx, "WIDTH" }, width);
                    ath_stair_main_platform_defaults();
                }
            }
            else if (key == key_de)
            {
                double depth = depth_was;
                depth4_tb.getVal(out depth);
                // Depth is held at the stored width or more. For example, width 1.0 and input 0.8
                // give depth 1.0. The check uses the stored width, not the width box.
                depth = depth < width_was ? width_was : depth; // min-Wert

                depth4_tb.setVal(depth);

                if (depth != depth_was)
                {
                    dta.lobjSet(new object[] { Str.C, cidx, "DEPTH" }, depth);
                    ath_stair_main_platform_defaults();
                }
            }
            else if (key == key_th)
            {
                double thick = thick_was;
                thick_tb.getVal(out thick);

                thick_tb.setVal(thick);
                // Thickness is written and the page refreshed even when the value is unchanged.
                // The dx, floor, ceil and wall branches below do the same.
                dta.lobjSet(new object[] { Str.C, cidx, "THICK" }, thick);

                ath_stair_main_platform_defaults();
            }
            else if (key == key_xd)
            {
                double dx = dx_d_was;
                dx_depart_tb.getVal(out dx);

                dx_depart_tb.setVal(dx);
                // The depart offset is stored under the Depart sub-entry, not at the course level.
                dta.lobjSet(new object[] { Str.C, cidx, Str.Depart, Str.Dx }, dx);

                ath_stair_main_platform_defaults();
            }
            else if (key == key_xa)
            {
                double dx = dx_a_was;
                dx_arrive_tb.getVal(out dx);

                dx_arrive_tb.setVal(dx);
                // The arrive offset is stored under the Arrive sub-entry.
                dta.lobjSet(new object[] { Str.C, cidx, Str.Arrive, Str.Dx }, dx);

                ath_stair_main_platform_defaults();
            }
            else if (key == key_fl)
            {
                double floor = floor_was;
                floor_tb.getVal(out floor);

                floor_tb.setVal(floor);
                dta.lobjSet(new object[] { Str.C, cidx, "FLOOR" }, floor);

                ath_stair_main_platform_defaults();
            }
            else if (key == key_ce)
            {
                double ceil = ceil_was;
                ceil_tb.getVal(out ceil);

                ceil_tb.setVal(ceil);
                dta.lobjSet(new object[] { Str.C, cidx, "CEIL" }, ceil);

                ath_stair_main_platform_defaults();
            }
            else if (key == key_wl)
            {
                double wall = wall_was;
                wall_tb.getVal(out wall);

                wall_tb.setVal(wall);
                dta.lobjSet(new object[] { Str.C, cidx, "WALL" }, wall);

                ath_stair_main_platform_defaults();
            }
            else if (key == key_sw)
            {
                // The checkbox state is stored as 1 or 0 under IS_STAIRWELL. This key differs from
                // the STAIRWELL value read above.
                dta.lobjSet(new object[] { Str.C, cidx, "IS_STAIRWELL" }, is_stairwell_chk.Checked ? 1 : 0);
                ath_stair_main_platform_defaults();
            }
            else if (key == key_li) // [ok, isLin]
            {
                // The linear choice writes null to IS_ARCH, while the arch choice below writes 1.
                dta.lobjSet(new object[] { Str.C, cidx, "IS_ARCH" }, null);
                ath_stair_main_platform_defaults();
            }
            else if (key == key_ar) // [ok, isArch]
            {
                dta.lobjSet(new object[] { Str.C, cidx, "IS_ARCH" }, 1);
                ath_stair_main_platform_defaults();
            }
            else if (key == key_sa)
            {
                // The text box value is compared with the stored STAIRWELL value and written only
                // when it differs.
                double stairwell = is_stairwell;
                stairwell_tb.getVal(out stairwell);

                stairwell_tb.setVal(stairwell);

                if (stairwell != is_stairwell)
                {
                    dta.lobjSet(new object[] { Str.C, cidx, "STAIRWELL" }, stairwell);
                    ath_stair_main_platform_defaults();
                }
            }

            // The file pointer is closed on every path, including after Close in the input branch
            // and when no key matches.
            Cpl_Net.DtaFilePointer.close(ref dta);
        }
    }
} // end of namespace
