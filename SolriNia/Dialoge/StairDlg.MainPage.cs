/*
 * Handles actions on the main page of the stair dialog and then redraws that page. A list
 * selection or symbol key edits the stair object's INI data: the course entries under "C", with
 * their TYPE, SEGM and LANDING sub-keys. It also updates the "*STAIR*" ACT and COURSE_MODE config
 * values. ath_stair_main_defaults0 then shows the panels for the current mode and calls the
 * matching mode defaults. The shared m_defaults_is_running flag makes the action handler ignore
 * calls while those defaults are being written into the controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    public partial class StairDlg : CplForm
    {
        //---------------------------------------------------------------------------
        void ath_stair_main_action0(string key)
        {
            // The flag is true while ath_stair_main_defaults0 fills the controls, so control
            // events raised during that refresh do not re-enter this handler.
            if (m_defaults_is_running)
                return;

            object[] ret_any;
            Ename sar_ename = new Ename();
            DtaFilePointer sar_fph = new DtaFilePointer();
            // If the STAIR object cannot be taken for editing, sar_fph stays the empty pointer
            // created above and the calls below run against it.
            if (Main.editObj(ref sar_ename, "STAIR"))
                sar_fph = DtaFilePointer.open(DtaType.INI,
                    DtaFilePointer.kReadWrite, sar_ename, null);
            object[] STAIR_LST = new object[] { };
            if (sar_fph.dir("C", ref STAIR_LST))
                Array.Sort(STAIR_LST);
            int STAIR_ACT = 0;
            Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref STAIR_ACT);
            // A stored ACT that no longer names an existing course falls back to course 0.
            STAIR_ACT = STAIR_LST.Contains(STAIR_ACT) ? STAIR_ACT : 0;
            string sar_stair_course_type = "";
            sar_fph.lobjGet(new object[] { "C", STAIR_ACT, "TYPE" }, ref sar_stair_course_type);
            object[] sar_stair_segm_lst = new object[] { };
            if (sar_fph != null)
            {
                sar_fph.dir(new object[] { "C", STAIR_ACT, "SEGM" }, ref sar_stair_segm_lst);
                if (sar_stair_segm_lst.Length > 0)
                    Array.Sort(sar_stair_segm_lst);
            }
            string STAIR_COURSE_MODE = "";
            // This is the mode before this action, so the branches below can tell a repeated click
            // on the same kind of symbol from a switch to another kind.
            Main.cfgGet(new object[] { "*STAIR*", "COURSE_MODE" }, ref STAIR_COURSE_MODE);
            if (key == "c_lst")
            {
                object sar_stair_c = null;
                // A row index past the end of the list leaves the selected course as null.
                if (STAIR_LST.Length > 0 && m_curRow < STAIR_LST.Length)
                    sar_stair_c = STAIR_LST[m_curRow];
                string sar_stair_course_modus = "";
                sar_fph.lobjGet(new object[] { "C", sar_stair_c, "TYPE" }, ref sar_stair_course_modus);
                // When the clicked course has the same TYPE as the active one, the panels shown
                // stay valid, and only the values are reloaded, and only if another course was
                // picked.
                if (sar_stair_course_type == sar_stair_course_modus)
                {
                    Main.cfgSet(new object[] { "*STAIR*", "ACT" }, sar_stair_c);
                    c_lst_dgv.Rows[m_curRow].Selected = true;
                    if (!(STAIR_ACT == (int)sar_stair_c))
                    {
                        if ("PLATFORM" == sar_stair_course_type)
                            ath_stair_main_platform_defaults();
                        else if ("SPIRAL" == sar_stair_course_type)
                            ath_stair_main_spiral_defaults();
                        else
                            ath_stair_main_course_defaults();
                    }
                }
                else
                {
                    // A course of a different type needs the whole page rebuilt, so the new mode
                    // is stored before both defaults routines run.
                    Main.cfgSet(new object[] { "*STAIR*", "ACT" }, sar_stair_c);
                    Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, sar_stair_course_modus);
                    ath_stair_defaults0();
                    ath_stair_main_defaults0();
                }
            }
            else if (key == "sym_lin")
            {
                // The segment shape is read before the segments are trimmed below, so it describes
                // the state before this click.
                string sar_stair_segm_ctype = cpl_stair_segment_ctype(sar_fph, STAIR_ACT);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, "COURSE");
                sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "TYPE" }, "COURSE");
                string sar_stair_course_side = "";
                sar_fph.lobjGet(new object[] { "C", STAIR_ACT, "SEGM", 0, "SIDE" }, ref sar_stair_course_side);
                // Segments are removed from the second sorted key onward, so only the first
                // segment remains. With keys 0, 1 and 2, keys 1 and 2 are cleared.
                for (int i = 1; i < sar_stair_segm_lst.Length; i++)
                    sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "SEGM", sar_stair_segm_lst[i] }, null);
                // Coming from another mode, the old landing data is dropped and the page is
                // rebuilt for COURSE.
                if ( STAIR_COURSE_MODE != "COURSE")
                {
                    sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "LANDING" }, null);
                    ath_stair_main_defaults0();
                    ath_stair_main_course_defaults();
                }
                else
                {
                    // Clicking the symbol of the shape that is already set mirrors the stair.
                    // Otherwise only the landing is cleared.
                    if (sar_stair_segm_ctype == "LIN")
                    {
                        ret_any = new object[] { };
                        if (sar_fph != null)
                            sar_fph.dir(new object[] { "C", STAIR_ACT, "SEGM" }, ref ret_any);
                        // Every segment gets the side opposite to segment 0: "R" becomes "L", and
                        // any other value, including an empty one, becomes "R".
                        foreach (int el in ret_any)
                            sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "SEGM", el, "SIDE" }, (sar_stair_course_side == "R") ? "L" : "R");
                    }
                    else
                    {
                        sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "LANDING" }, null);
                    }
                    ath_stair_main_defaults0();
                    ath_stair_main_course_defaults();
                }
            }
            else if (key == "sym_p4")
            {
                string sar_stair_segm_ctype = cpl_stair_segment_ctype(sar_fph, STAIR_ACT);
                string sar_stair_course_side = "";
                sar_fph.lobjGet(new object[] { "C", STAIR_ACT, "SEGM", 0, "SIDE" }, ref sar_stair_course_side);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, "COURSE");
                sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "TYPE" }, "COURSE");
                // Segments from the third sorted key onward are removed, leaving at most two.
                for (int i = 2; i < sar_stair_segm_lst.Length; i++)
                    sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "SEGM", sar_stair_segm_lst[i] }, null);
                ret_any = new object[] { };
                if (sar_fph != null)
                    sar_fph.dir(new object[] { "C", STAIR_ACT, "SEGM", 1 }, ref ret_any);
                // If segment 1 has no sub-keys, it is created as a copy of segment 0, so the shape
                // always has two segments.
                if (ret_any.Length == 0)
                {
                    object ret_d2r = sar_fph.get(new object[] { "C", STAIR_ACT, "SEGM", 0 });
                    sar_fph.set(new object[] { "C", STAIR_ACT, "SEGM", 1 }, ret_d2r);
                }
                if (STAIR_COURSE_MODE != "COURSE")
                {
                    sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "LANDING" }, null);
                    ath_stair_main_defaults0();
                }
                else
                {
                    if (sar_stair_segm_ctype == "P4")
                    {
                        ret_any = new object[] { };
                        if (sar_fph != null)
                            sar_fph.dir(new object[] { "C", STAIR_ACT, "SEGM" }, ref ret_any);
                        foreach (int el in ret_any)
                            sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "SEGM", el, "SIDE" }, (sar_stair_course_side == "R") ? "L" : "R");
                    }
                    else
                    {
                        sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "LANDING" }, null);
                    }
                    ath_stair_main_defaults0();
                    ath_stair_main_course_defaults();
                }
            }
            else if (key == "sym_p2")
            {
                string sar_stair_segm_ctype = cpl_stair_segment_ctype(sar_fph, STAIR_ACT);
                string sar_stair_course_side = "";
                sar_fph.lobjGet(new object[] { "C", STAIR_ACT, "SEGM", 0, "SIDE" }, ref sar_stair_course_side);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, "COURSE");
                sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "TYPE" }, "COURSE");
                // Segments from the fourth sorted key onward are removed, leaving at most three.
                for (int i = 3; i < sar_stair_segm_lst.Length; i++)
                    sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "SEGM", sar_stair_segm_lst[i] }, null);
                object ret_d2r = null;
                ret_any = new object[] { };
                if (sar_fph != null)
                    sar_fph.dir(new object[] { "C", STAIR_ACT, "SEGM", 1 }, ref ret_any);
                if (ret_any.Length == 0)
                {
                    ret_d2r = sar_fph.get(new object[] { "C", STAIR_ACT, "SEGM", 0 });
                    sar_fph.set(new object[] { "C", STAIR_ACT, "SEGM", 1 }, ret_d2r);
                }
                // Segment 2 is always overwritten with a copy of segment 0, even when it already
                // existed.
                ret_d2r = sar_fph.get(new object[] { "C", STAIR_ACT, "SEGM", 0 });
                sar_fph.set(new object[] { "C", STAIR_ACT, "SEGM", 2 }, ret_d2r);
                DataItem ret_err;
                DataItem ret_ecode = null;
                ret_err = null;
                int ix = 0;
                // The course is recalculated until it reports no ERROR item. The counter is only
                // advanced when an error is present, so the error handler runs at most 100 times
                // and the calculation at most 101 times.
                while ((ret_err = cpl_stair_calc_course(sar_fph, STAIR_ACT)) != null && (ret_ecode = ret_err.get("ERROR")) != null && ix++ < 100)
                {
                    cpl_stair_course_error_handle(sar_fph, ret_ecode);
                }
                if (STAIR_COURSE_MODE != "COURSE")
                {
                    sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "LANDING" }, null);
                    ath_stair_main_defaults0();
                }
                else
                {
                    if (sar_stair_segm_ctype == "P2")
                    {
                        ret_any = new object[] { };
                        if (sar_fph != null)
                            sar_fph.dir(new object[] { "C", STAIR_ACT, "SEGM" }, ref ret_any);
                        foreach (int el in ret_any)
                            sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "SEGM", el, "SIDE" }, (sar_stair_course_side == "R") ? "L" : "R");
                    }
                    else
                    {
                        sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "LANDING" }, null);
                    }
                    ath_stair_main_defaults0();
                    ath_stair_main_course_defaults();
                }
            }
            else if (key == "sym_spindle")
            {
                string sar_stair_course_side = "";
                sar_fph.lobjGet(new object[] { "C", STAIR_ACT, "SEGM", 0, "SIDE" }, ref sar_stair_course_side);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, "SPINDLE");
                sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "TYPE" }, "SPINDLE");

                // The spindle keeps its segments. Switching into this mode clears the landing,
                // while a repeated click mirrors the sides.
                if (STAIR_COURSE_MODE != "SPINDLE")
                {
                    sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "LANDING" }, null);
                    ath_stair_main_defaults0();
                }
                else
                {
                    ret_any = new object[] { };
                    if (sar_fph != null)
                        sar_fph.dir(new object[] { "C", STAIR_ACT, "SEGM" }, ref ret_any);
                    foreach (int el in ret_any)
                        sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "SEGM", el, "SIDE" }, (sar_stair_course_side == "R") ? "L" : "R");
                    ath_stair_main_defaults0();
                    ath_stair_main_spindle_defaults();
                }
            }
            else if (key == "sym_spiral")
            {
                string sar_stair_course_side = "";
                sar_fph.lobjGet(new object[] { "C", STAIR_ACT, "SEGM", 0, "SIDE" }, ref sar_stair_course_side);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, "SPIRAL");
                sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "TYPE" }, "SPIRAL");

                // This follows the same pattern as the spindle branch: a switch clears the
                // landing, and a repeat mirrors all segment sides.
                if (STAIR_COURSE_MODE != "SPIRAL")
                {
                    sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "LANDING" }, null);
                    ath_stair_main_defaults0();
                }
                else
                {
                    ret_any = new object[] { };
                    if (sar_fph != null)
                        sar_fph.dir(new object[] { "C", STAIR_ACT, "SEGM" }, ref ret_any);
                    foreach (int el in ret_any)
                        sar_fph.lobjSet(new object[] { "C", STAIR_ACT, "SEGM", el, "SIDE" }, (sar_stair_course_side == "R") ? "L" : "R");
                    ath_stair_main_defaults0();
                    ath_stair_main_spiral_defaults();
                }
            }
            else if (key == "add")
            {
                string sar_stair_course_modus = "";
                // The type of the last sorted entry decides what gets appended. With no entries
                // the type stays empty, so a platform is added.
                if (STAIR_LST.Length > 0)
                    sar_fph.lobjGet(new object[] { "C", STAIR_LST[STAIR_LST.Length - 1], "TYPE" }, ref sar_stair_course_modus);
                // After a platform a course is appended, and after anything else a platform, so
                // the two kinds alternate along the list.
                if ("PLATFORM" == sar_stair_course_modus)
                {
                    int ret_act;
                    ret_act = ath_stair_course_course_add(sar_fph);
                    sar_stair_course_modus = "";
                    sar_fph.lobjGet(new object[] { "C", ret_act, "TYPE" }, ref sar_stair_course_modus);
                    Main.cfgSet(new object[] { "*STAIR*", "ACT" }, ret_act);
                    Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, sar_stair_course_modus);
                    // The entry two keys before the new course is updated. For example, a new
                    // course at key 4 leads to an update of key 2.
                    ath_stair_course_update(sar_fph, ret_act - 2);
                }
                else
                {
                    int ret_act;
                    // The new platform becomes active and its mode is stored directly as PLATFORM,
                    // without reading it back from the file.
                    ret_act = ath_stair_course_platform_add(sar_fph);
                    Main.cfgSet(new object[] { "*STAIR*", "ACT" }, ret_act);
                    Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, "PLATFORM");
                    ath_stair_defaults0();
                }
                ath_stair_main_defaults0();
            }
            else if (key == "rem")
            {
                if (STAIR_LST.Contains(STAIR_ACT))
                {
                    // The entries cleared have keys running from the active entry's position in
                    // the sorted list up to the list length minus one. With keys 0 to 4 and active
                    // 2, entries 2, 3 and 4 are removed.
                    int ix = Array.IndexOf(STAIR_LST, (object)STAIR_ACT);
                    for (; ix < STAIR_LST.Length; ix++)
                        sar_fph.lobjSet(new object[] { "C", ix }, null);
                }
                STAIR_LST = new object[] { };
                if (sar_fph.dir("C", ref STAIR_LST))
                    Array.Sort(STAIR_LST);
                // The last remaining entry becomes active. With none left, ACT is set to -1.
                object ret_act = -1;
                if (STAIR_LST.Length > 0)
                    ret_act = STAIR_LST[STAIR_LST.Length - 1];
                string sar_stair_course_modus = "";
                sar_fph.lobjGet(new object[] { "C", ret_act, "TYPE" }, ref sar_stair_course_modus);
                Main.cfgSet(new object[] { "*STAIR*", "ACT" }, ret_act);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, sar_stair_course_modus);
                ath_stair_defaults0();
                ath_stair_main_defaults0();
            }
            // The file pointer is closed once on every path through this handler, including for
            // keys that match no branch.
            DtaFilePointer.close(ref sar_fph);
        }
        //---------------------------------------------------------------------------
        void ath_stair_main_defaults0()
        {
            // The flag is raised so that control events fired while the panels are filled are
            // ignored by ath_stair_main_action0.
            m_defaults_is_running = true;
            string STAIR_COURSE_MODE = "";
            // Without a stored mode, the TYPE of the active course is read from the STAIR data and
            // cached in the config. If that read fails, the mode stays empty.
            if (!Main.cfgGet(new object[] { "*STAIR*", "COURSE_MODE" }, ref STAIR_COURSE_MODE))
            {
                Ename sar_ename = new Ename();
                DtaFilePointer sar_fph = new DtaFilePointer();
                if (Main.editObj(ref sar_ename, "STAIR"))
                    sar_fph = DtaFilePointer.open(DtaType.INI,
                        DtaFilePointer.kReadWrite, sar_ename, null);
                int STAIR_ACT = 0;
                Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref STAIR_ACT);
                string sar_stair_course_type = "";
                if (sar_fph.lobjGet(new object[] { "C", STAIR_ACT, "TYPE" }, ref sar_stair_course_type))
                {
                    Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, sar_stair_course_type);
                    STAIR_COURSE_MODE = sar_stair_course_type;
                }
                DtaFilePointer.close(ref sar_fph);
            }
            // The positions in this array are the indices used by the visibility tables below, so
            // reordering it changes which panels each mode shows.
            var ret_spefs = new Control[] {
                gb18,
                gb19,
                main_course_prop_mp,
                main_course_prop_panel,
                main_spindle_prop_panel,
                main_spiral_prop_panel,
                main_course_segm_mp,
                main_course_landing_chk_mp,
                main_course_landing_panel,
                main_spindle_landing_panel,
                main_spiral_landing_panel,
                main_platform_panel,
            };
            foreach (Control el in ret_spefs)
                el.Visible = false;
            // Any mode not matched keeps only gb18 visible. COURSE, for example, shows gb18, gb19,
            // main_course_prop_mp, main_course_prop_panel, main_course_segm_mp,
            // main_course_landing_chk_mp and main_course_landing_panel.
            int[] visible = new int[] { 0 };
            if (STAIR_COURSE_MODE == "COURSE")
                visible = new int[] { 0, 1, 2, 3, 6, 7, 8 };
            else if (STAIR_COURSE_MODE == "SPINDLE")
                visible = new int[] { 0, 1, 2, 4, 7, 9 };
            else if (STAIR_COURSE_MODE == "SPIRAL")
                visible = new int[] { 0, 1, 2, 5, 7, 10 };
            else if (STAIR_COURSE_MODE == "PLATFORM")
                visible = new int[] { 0, 11 };
            // All panels are hidden first, so only the listed ones end up visible and nothing from
            // the previous mode stays on screen.
            for (int i = 0; i < visible.Length; i++)
                ret_spefs[visible[i]].Visible = true;
            // The mode-specific routine fills the panels just made visible. An unknown mode fills
            // nothing.
            if (STAIR_COURSE_MODE == "COURSE")
                ath_stair_main_course_defaults();
            else if (STAIR_COURSE_MODE == "SPINDLE")
                ath_stair_main_spindle_defaults();
            else if (STAIR_COURSE_MODE == "SPIRAL")
                ath_stair_main_spiral_defaults();
            else if (STAIR_COURSE_MODE == "PLATFORM")
                ath_stair_main_platform_defaults();
            // The flag is cleared only at the end of the method, after every control has been
            // filled, so user actions are accepted again only after the refresh.
            m_defaults_is_running = false;
        }
    }
}
