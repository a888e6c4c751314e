/*
 * Builds a fixed cross-section preview of frame, mullion, sash, gasket and infill profiles, first
 * for a window and then for a door, and returns it as one DataItem of numbered entries. Dimensions
 * come from cpl_elem_profile_data under "WINDOW" or "DOOR", and panel settings come from
 * Main.cfgGet. Each bar or gasket section is built by cpl_elem_cs_bar_data from a small obj_data
 * item and placed with setToSRM at coordinates derived from those widths. Panels reuse the one
 * cs_panel_data and get a length computed from the bars around them. Every entry has OBJ and MTX;
 * bar entries add MODE, panel entries add PARM, and gasket entries have neither.
 */
using System;

using Cpl_Net;

namespace SolriNia
{
	namespace Dialoge
	{
        // ==========

        public partial class ElemDlg : Basics.CplForm
        {

            // ==========

            public static DataItem cpl_elem_profiles_calc()
            {
                // Result keyed by running index nr; each index holds OBJ, MTX and either MODE or
                // PARM, so a reader must check which keys exist for an index.
                DataItem r = new DataItem();

                // Source of all bar widths and depths; when it is null or not a directory, every
                // profile dimension below stays null.
                DataItem profile_data = cpl_elem_profile_data();
                // Only passed to cpl_elem_cs_panel_data as its argument; the panel placement below
                // does not use it.
                double frame_thick = 0.0;
                Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "THICK" }, ref frame_thick);
                // Pulls each panel edge inward by this amount at both ends, which adds 2 *
                // infill_inset to every panel length.
                double infill_inset = 0.0;
                Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "INSET" }, ref infill_inset);
                // Sets the x offset of all panels: -vt for the frame panel and -(vt + sh_vt) for
                // the sash panels.
                double vt = 0.0;
                Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "VT" }, ref vt);

                // Built once and stored as OBJ of all six panel entries; only PARM "L" and MTX
                // differ between them.
                DataItem cs_panel_data = cpl_elem_cs_panel_data(frame_thick);

                // One parms item is reused: each panel entry sets "L" on it and then stores it
                // under PARM.
                DataItem parms = new DataItem();
                parms.set("CNS", "V");
                // Base length unit; positions are fractions of it (0.3, 0.5, 0.6, 1.0).
                double m = 1000.0;

                // Running entry index, incremented after every entry, so both loop passes write to
                // one continuous range of indices.
                int nr = 0;
                // 1.5 * PI, a three-quarter turn, passed to every setToSRM call.
                double rot = 1.5 * Math.PI;
                // x and y differ only in the sign of the first component; frame-side "up" parts
                // and the sash inner bar use y, while lower parts and their gaskets use x.
                Point3d x = new Point3d(+1.0, +1.0, +1.0);
                Point3d y = new Point3d(-1.0, +1.0, +1.0);
                Matrix3d mtx = new Matrix3d();
                // The window pass runs first, then the door pass, which continues the numbering
                // where the window pass stopped.
                foreach (bool is_door in new bool[] { false, true })
                {
                    // The door set is shifted by 0.5 * m = 500 along the first axis, so the two
                    // sets are drawn side by side without overlapping.
                    Vector3d dx = new Vector3d(is_door ? 0.5 * m : 0.0, 0.0);

                    // Nullable, so a size missing from the profile data stays null in obj_data,
                    // while the position formulas replace it with 0.0 through ??.
                    double? fr_depth = null;
                    double? fr_b0 = null, fr_b1 = null;
                    double? fr_bar_depth = null, fr_bar_b0 = null;
                    double? sh_depth = null;
                    double? sh_b0 = null, sh_b1 = null;
                    double? sh_bar_depth = null, sh_bar_b0 = null;
                    double? sh_fb0 = null, sh_fb1 = null;
                    double? sh_vt = null;
                    if (profile_data != null && profile_data.isDir())
                    {
                        // The key depends on the pass, so window and door profiles are read
                        // independently from the same profile_data.
                        DataItem type_data = profile_data.get(is_door ? "DOOR" : "WINDOW");
                        if (type_data != null && type_data.isDir())
                        {
                            type_data.get(new string[] { "FRAME", "B0" }, ref fr_b0);
                            type_data.get(new string[] { "FRAME", "B1" }, ref fr_b1);
                            type_data.get(new string[] { "FRAME", "DEPTH" }, ref fr_depth);
                            type_data.get(new string[] { "FRAME", "BAR", "B0" }, ref fr_bar_b0);
                            type_data.get(new string[] { "FRAME", "BAR", "DEPTH" }, ref fr_bar_depth);

                            type_data.get(new string[] { "SASH", "B0" }, ref sh_b0);
                            type_data.get(new string[] { "SASH", "B1" }, ref sh_b1);
                            type_data.get(new string[] { "SASH", "DEPTH" }, ref sh_depth);
                            type_data.get(new string[] { "SASH", "FB0" }, ref sh_fb0);
                            type_data.get(new string[] { "SASH", "FB1" }, ref sh_fb1);
                            type_data.get(new string[] { "SASH", "VT" }, ref sh_vt);
                            type_data.get(new string[] { "SASH", "BAR", "B0" }, ref sh_bar_b0);
                            type_data.get(new string[] { "SASH", "BAR", "DEPTH" }, ref sh_bar_depth);
                        }
                    }

                    // Upper frame bar at y = 0; its sash neighbour is described by the sash
                    // overlap sh_fb1 and the sash offset sh_vt.
                    DataItem obj_data;
                    obj_data = new DataItem();
                    obj_data.set("PTYPE", "FRAME");
                    obj_data.set("DOOR", is_door);
                    obj_data.set("OKTANT", 0);
                    obj_data.set("WIDTH", fr_b1);
                    obj_data.set("DEPTH", fr_depth);
                    obj_data.set(new string[] { "NB2", "TYPE" }, "SASH");
                    obj_data.set(new string[] { "NB2", "DOOR" }, is_door);
                    obj_data.set("OVER", sh_fb1);
                    obj_data.set("VT0", sh_vt);
                    // Every call gets a freshly built obj_data, so keys set for one part do not
                    // leak into the next.
                    DataItem fr_up_obj_data = cpl_elem_cs_bar_data(obj_data);
                    // The same mtx is set again before each entry and then stored, so the stored
                    // MTX is the value set just above it.
                    mtx.setToSRM(y, rot, dx);
                    r.set(new object[] { nr, "OBJ" }, fr_up_obj_data);
                    r.set(new object[] { nr, "MTX" }, mtx);
                    r.set(new object[] { nr, "MODE" }, "FRAME");
                    nr += 1;

                    // Lower frame bar at y = m with a fixed neighbour: OVER and VT0 are forced to
                    // 0.0 instead of taken from the sash.
                    obj_data = new DataItem();
                    obj_data.set("PTYPE", "FRAME");
                    obj_data.set("DOOR", is_door);
                    obj_data.set("OKTANT", 4);
                    obj_data.set("WIDTH", fr_b0);
                    obj_data.set("DEPTH", fr_depth);
                    obj_data.set(new string[] { "NB2", "TYPE" }, "FIX");
                    obj_data.set(new string[] { "NB2", "DOOR" }, 0);
                    obj_data.set("OVER", 0.0);
                    obj_data.set("VT0", 0.0);
                    DataItem fr_lo_obj_data = cpl_elem_cs_bar_data(obj_data);
                    mtx.setToSRM(x, rot, dx.sum(new Vector3d(0.0, m)));
                    r.set(new object[] { nr, "OBJ" }, fr_lo_obj_data);
                    r.set(new object[] { nr, "MTX" }, mtx);
                    r.set(new object[] { nr, "MODE" }, "FRAME");
                    nr += 1;

                    // Gasket on the inner edge of the lower frame: it sits fr_b0 above that bar,
                    // at y = m - fr_b0 (e.g. 1000 - 60 = 940).
                    obj_data = new DataItem();
                    obj_data.set("PTYPE", "GASKET");
                    obj_data.set("MAIN", "FRAME");
                    obj_data.set("BAS_TYPE", "BAR");
                    obj_data.set("DOOR", is_door);
                    obj_data.set("OKTANT", 4);
                    obj_data.set("WIDTH", fr_b0);
                    obj_data.set("DEPTH", fr_depth);
                    obj_data.set("VT0", 0.0);
                    DataItem fr_lo_gasket_obj_data = cpl_elem_cs_bar_data(obj_data);
                    mtx.setToSRM(x, rot, dx.sum(new Vector3d(0.0, m - (fr_b0 ?? 0.0))));
                    r.set(new object[] { nr, "OBJ" }, fr_lo_gasket_obj_data);
                    r.set(new object[] { nr, "MTX" }, mtx);
                    nr += 1;

                    // Frame mullion at y = 0.6 * m = 600, with a sash on one side (NB2) and a
                    // fixed field on the other (NB1).
                    obj_data = new DataItem();
                    obj_data.set("PTYPE", "BAR");
                    obj_data.set("MAIN", "FRAME");
                    obj_data.set("DOOR", is_door);
                    obj_data.set("OKTANT", 0);
                    obj_data.set("WIDTH", fr_bar_b0);
                    obj_data.set("DEPTH", fr_bar_depth);
                    obj_data.set(new string[] { "NB2", "TYPE" }, "SASH");
                    obj_data.set(new string[] { "NB2", "DOOR" }, is_door);
                    obj_data.set(new string[] { "NB2", "VT" }, sh_vt);
                    obj_data.set(new string[] { "NB1", "TYPE" }, "FIX");
                    obj_data.set(new string[] { "NB1", "DOOR" }, is_door);
                    obj_data.set(new string[] { "NB1", "VT" }, 0.0);
                    DataItem mullion_up_obj_data = cpl_elem_cs_bar_data(obj_data);
                    mtx.setToSRM(y, rot, dx.sum(new Vector3d(0.0, 0.6 * m)));
                    r.set(new object[] { nr, "OBJ" }, mullion_up_obj_data);
                    r.set(new object[] { nr, "MTX" }, mtx);
                    r.set(new object[] { nr, "MODE" }, "FRAME");
                    nr += 1;

                    // Mullion gasket offset by half the bar width, at y = 600 + 0.5 * fr_bar_b0
                    // (e.g. 600 + 40 = 640 for an 80 bar).
                    obj_data = new DataItem();
                    obj_data.set("PTYPE", "GASKET");
                    obj_data.set("MAIN", "FRAME");
                    obj_data.set("BAS_TYPE", "AXIS");
                    obj_data.set("DOOR", is_door);
                    obj_data.set("OKTANT", 0);
                    obj_data.set("WIDTH", fr_bar_b0);
                    obj_data.set("DEPTH", fr_bar_depth);
                    obj_data.set("VT", 0.0);
                    DataItem mullion_up_gasket_obj_data = cpl_elem_cs_bar_data(obj_data);
                    mtx.setToSRM(y, rot, dx.sum(new Vector3d(0.0, 0.6 * m + 0.5 * (fr_bar_b0 ?? 0.0))));
                    r.set(new object[] { nr, "OBJ" }, mullion_up_gasket_obj_data);
                    r.set(new object[] { nr, "MTX" }, mtx);
                    nr += 1;

                    // Fixed-field panel spans from the lower frame's inner edge to the mullion's
                    // lower face, each moved inward by infill_inset. With fr_b0 = 60, fr_bar_b0 =
                    // 80 and inset 10: mx0.y = 1000 - 50 = 950, my0.y = 600 + 30 = 630.
                    Point3d mx0 = new Point3d(-vt, m - ((fr_b0 ?? 0.0) - infill_inset)).move(dx);
                    Point3d my0 = new Point3d(-vt, 0.6 * m + (0.5 * (fr_bar_b0 ?? 0.0) - infill_inset)).move(dx);
                    // Both points share x and the same dx shift, so L is just the difference in y,
                    // 950 - 630 = 320 in the example, i.e. 0.4 * m - fr_b0 - 0.5 * fr_bar_b0 + 2 *
                    // inset.
                    parms.set("L", mx0.distanceTo(my0));
                    // Origin at mx0 with the local x axis along -Y, so the panel runs from mx0
                    // toward the smaller y of my0.
                    mtx.setCoordSystem(mx0, new Vector3d(Vector3d.kYAxis).scale(-1.0), Vector3d.kXAxis, Vector3d.kZAxis);
                    r.set(new object[] { nr, "OBJ" }, cs_panel_data);
                    r.set(new object[] { nr, "MTX" }, mtx);
                    r.set(new object[] { nr, "PARM" }, parms);
                    nr += 1;

                    // Upper sash bar placed at fr_b1 - sh_fb1, overlapping the frame by sh_fb1
                    // (e.g. 60 - 20 = 40), and shifted by -sh_vt in x.
                    obj_data = new DataItem();
                    obj_data.set("PTYPE", "SASH");
                    obj_data.set("DOOR", is_door);
                    obj_data.set("OKTANT", 0);
                    obj_data.set("WIDTH", sh_b1);
                    obj_data.set("DEPTH", sh_depth);
                    obj_data.set("OVER", sh_fb1);
                    obj_data.set("VT", sh_vt);
                    obj_data.set("VT0", sh_vt);
                    obj_data.set("DEPTH0", fr_depth);
                    DataItem sh_up_obj_data = cpl_elem_cs_bar_data(obj_data);
                    mtx.setToSRM(y, rot, dx.sum(new Vector3d(
                        -(sh_vt ?? 0.0),
                        (fr_b1 ?? 0.0) - (sh_fb1 ?? 0.0))));
                    r.set(new object[] { nr, "OBJ" }, sh_up_obj_data);
                    r.set(new object[] { nr, "MTX" }, mtx);
                    r.set(new object[] { nr, "MODE" }, "SASH");
                    nr += 1;

                    // Lower sash bar stops at the mullion: y = 600 - (0.5 * fr_bar_b0 - sh_fb0),
                    // so with 80 and 20 it lands at 580, overlapping the mullion by sh_fb0.
                    obj_data = new DataItem();
                    obj_data.set("PTYPE", "SASH");
                    obj_data.set("DOOR", is_door);
                    obj_data.set("OKTANT", 4);
                    obj_data.set("WIDTH", sh_b0);
                    obj_data.set("DEPTH", sh_depth);
                    obj_data.set("OVER", sh_fb0);
                    obj_data.set("VT", sh_vt);
                    obj_data.set("VT0", sh_vt);
                    // The lower sash neighbours the mullion, so its DEPTH0 is the mullion depth,
                    // while the upper sash uses the frame depth.
                    obj_data.set("DEPTH0", fr_bar_depth);
                    DataItem sh_lo_obj_data = cpl_elem_cs_bar_data(obj_data);
                    mtx.setToSRM(x, rot, dx.sum(new Vector3d(
                        -(sh_vt ?? 0.0),
                        0.6 * m - (0.5 * (fr_bar_b0 ?? 0.0) - (sh_fb0 ?? 0.0)))));
                    r.set(new object[] { nr, "OBJ" }, sh_lo_obj_data);
                    r.set(new object[] { nr, "MTX" }, mtx);
                    r.set(new object[] { nr, "MODE" }, "SASH");
                    nr += 1;

                    // Sash inner bar at y = 0.3 * m = 300, halfway into the sash field, with no
                    // neighbour entries.
                    obj_data = new DataItem();
                    obj_data.set("PTYPE", "BAR");
                    obj_data.set("MAIN", "SASH");
                    obj_data.set("DOOR", is_door);
                    obj_data.set("OKTANT", 0);
                    obj_data.set("WIDTH", sh_bar_b0);
                    obj_data.set("DEPTH", sh_bar_depth);
                    DataItem sh_inv_mullion_up_obj_data = cpl_elem_cs_bar_data(obj_data);
                    mtx.setToSRM(y, rot, dx.sum(new Vector3d(
                        -(sh_vt ?? 0.0),
                        0.3 * m)));
                    r.set(new object[] { nr, "OBJ" }, sh_inv_mullion_up_obj_data);
                    r.set(new object[] { nr, "MTX" }, mtx);
                    r.set(new object[] { nr, "MODE" }, "SASH");
                    nr += 1;

                    // Gasket on the inner edge of the upper sash, at fr_b1 - sh_fb1 + sh_b1 (e.g.
                    // 60 - 20 + 80 = 120).
                    obj_data = new DataItem();
                    obj_data.set("PTYPE", "GASKET");
                    obj_data.set("MAIN", "SASH");
                    obj_data.set("BAS_TYPE", "BAR");
                    obj_data.set("DOOR", is_door);
                    obj_data.set("OKTANT", 0);
                    obj_data.set("WIDTH", sh_b1);
                    obj_data.set("DEPTH", sh_depth);
                    obj_data.set("VT0", 0.0);
                    DataItem sh_up_gasket_obj_data = cpl_elem_cs_bar_data(obj_data);
                    mtx.setToSRM(y, rot, dx.sum(new Vector3d(   -(sh_vt ?? 0.0),
                                                                (fr_b1 ?? 0.0) + ((sh_b1 ?? 0.0) - (sh_fb1 ?? 0.0)))));
                    r.set(new object[] { nr, "OBJ" }, sh_up_gasket_obj_data);
                    r.set(new object[] { nr, "MTX" }, mtx);
                    nr += 1;

                    obj_data = new DataItem();
                    obj_data.set("PTYPE", "GASKET");
                    obj_data.set("MAIN", "SASH");
                    obj_data.set("BAS_TYPE", "BAR");
                    obj_data.set("DOOR", is_door);
                    obj_data.set("OKTANT", 4);
                    obj_data.set("WIDTH", sh_b0);
                    obj_data.set("DEPTH", sh_depth);
                    obj_data.set("VT0", 0.0);
                    DataItem sh_lo_gasket_obj_data = cpl_elem_cs_bar_data(obj_data);
                    // Mirror of the upper sash gasket: from the lower sash start 600 - 0.5 *
                    // fr_bar_b0 + sh_fb0, minus sh_b0 (e.g. 580 - 80 = 500).
                    mtx.setToSRM(x, rot, dx.sum(new Vector3d(   -(sh_vt ?? 0.0),
                                                                0.6 * m - 0.5 * (fr_bar_b0 ?? 0.0) - ((sh_b0 ?? 0.0) - (sh_fb0 ?? 0.0)))));
                    r.set(new object[] { nr, "OBJ" }, sh_lo_gasket_obj_data);
                    r.set(new object[] { nr, "MTX" }, mtx);
                    nr += 1;

                    // Gaskets on both faces of the sash inner bar, at 300 - 0.5 * sh_bar_b0 and
                    // 300 + 0.5 * sh_bar_b0 (e.g. 265 and 335 for a 70 bar).
                    obj_data = new DataItem();
                    obj_data.set("PTYPE", "GASKET");
                    obj_data.set("MAIN", "SASH");
                    obj_data.set("BAS_TYPE", "AXIS");
                    obj_data.set("DOOR", is_door);
                    obj_data.set("OKTANT", 4);
                    obj_data.set("WIDTH", sh_bar_b0);
                    obj_data.set("DEPTH", sh_bar_depth);
                    obj_data.set("VT0", 0.0);
                    DataItem sh_inv_lo_gasket_obj_data = cpl_elem_cs_bar_data(obj_data);
                    mtx.setToSRM(x, rot, dx.sum(new Vector3d(   -(sh_vt ?? 0.0),
                                                                0.3 * m - 0.5 * (sh_bar_b0 ?? 0.0))));
                    r.set(new object[] { nr, "OBJ" }, sh_inv_lo_gasket_obj_data);
                    r.set(new object[] { nr, "MTX" }, mtx);
                    nr += 1;

                    obj_data = new DataItem();
                    obj_data.set("PTYPE", "GASKET");
                    obj_data.set("MAIN", "SASH");
                    obj_data.set("BAS_TYPE", "AXIS");
                    obj_data.set("DOOR", is_door);
                    obj_data.set("OKTANT", 0);
                    obj_data.set("WIDTH", sh_bar_b0);
                    obj_data.set("DEPTH", sh_bar_depth);
                    obj_data.set("VT0", 0.0);
                    DataItem sh_inv_up_gasket_obj_data = cpl_elem_cs_bar_data(obj_data);
                    mtx.setToSRM(y, rot, dx.sum(new Vector3d(   -(sh_vt ?? 0.0),
                                                                0.3 * m + 0.5 * (sh_bar_b0 ?? 0.0))));
                    r.set(new object[] { nr, "OBJ" }, sh_inv_up_gasket_obj_data);
                    r.set(new object[] { nr, "MTX" }, mtx);
                    nr += 1;

                    // Upper sash panel, from the inner bar's face up to the upper sash gasket,
                    // both moved inward by infill_inset. With sh_bar_b0 = 70, fr_b1 = 60, sh_fb1 =
                    // 20, sh_b1 = 80 and inset 10: mx0.y = 300 - 25 = 275, my0.y = 110, so L =
                    // 165.
                    mx0 = new Point3d(-(vt + (sh_vt ?? 0.0)), 0.3 * m - (0.5 * (sh_bar_b0 ?? 0.0) - infill_inset)).move(dx);
                    my0 = new Point3d(-(vt + (sh_vt ?? 0.0)),
                                        (fr_b1 ?? 0.0) - (sh_fb1 ?? 0.0) + (sh_b1 ?? 0.0) - infill_inset).move(dx);
                    parms.set("L", mx0.distanceTo(my0));
                    mtx.setCoordSystem(mx0, new Vector3d(Vector3d.kYAxis).scale(-1.0), Vector3d.kXAxis, Vector3d.kZAxis);
                    r.set(new object[] { nr, "OBJ" }, cs_panel_data);
                    r.set(new object[] { nr, "MTX" }, mtx);
                    r.set(new object[] { nr, "PARM" }, parms);
                    nr += 1;

                    // Lower sash panel, from the lower sash gasket line (minus inset) down to the
                    // inner bar's lower face (plus inset). With fr_bar_b0 = 80, sh_fb0 = 20, sh_b0
                    // = 80, sh_bar_b0 = 70 and inset 10: mx0.y = 580 - 70 = 510, my0.y = 325, so L
                    // = 185.
                    mx0 = new Point3d(-(vt + (sh_vt ?? 0.0)), 0.6 * m - (0.5 * (fr_bar_b0 ?? 0.0) - (sh_fb0 ?? 0.0)) - ((sh_b0 ?? 0.0) - infill_inset)).move(dx);
                    my0 = new Point3d(-(vt + (sh_vt ?? 0.0)), 0.3 * m + (0.5 * (sh_bar_b0 ?? 0.0) - infill_inset)).move(dx);
                    parms.set("L", mx0.distanceTo(my0));
                    mtx.setCoordSystem(mx0, new Vector3d(Vector3d.kYAxis).scale(-1.0), Vector3d.kXAxis, Vector3d.kZAxis);
                    r.set(new object[] { nr, "OBJ" }, cs_panel_data);
                    r.set(new object[] { nr, "MTX" }, mtx);
                    r.set(new object[] { nr, "PARM" }, parms);
                    nr += 1;
                }

                // Holds 15 entries per pass, 30 in all, at indices 0 to 29.
                return r;
            }

            // ==========

        } // class ElemDlg

        // ==========

	} // ns Dialoge
} // ns SolriNia
