/*
 * Assigns numbered tags to the infill panels of a front, grouping panels whose outlines match
 * within each infill region name. A first pass walks every integer field and infill key,
 * normalises each panel outline and either matches it to a shape already stored in a local table
 * or adds a new shape with its area, length, form and count. A second pass numbers the shapes of
 * each region by their area groups, writes the tag for every field/infill pair into erg under
 * TAGGING/FIELD, and copies each shape's data into TAGGING/PANEL keyed by tag. Nothing is written
 * to erg unless at least one panel has both a region name and a non-empty outline.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SolriNia.Basics;
using Cpl_Net;
using LanlaVo;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        public static void cpl_front_panel_tagging(DtaFilePointer obj, ref DataItem erg)
        {
            if (obj == null || erg == null) return;
            // Local table keyed region name, then shape index (int), then VL, A, U, NBR, FORM,
            // PANEL and later TAG; it lives only for this call.
            DataItem vl_mem = new DataItem();
            DataItem field_di = obj.get("FIELD"); object[] field_keys = new object[] { };
            if (field_di != null && field_di.isDir()) field_di.getKeyList(ref field_keys);
            for (int i_field = 0; i_field < field_keys.Length; i_field++)
            {
                // Only integer keys are field indices; any other key under FIELD is skipped.
                if (field_keys[i_field].GetType() != typeof(int)) { continue; }
                int i_field_active = (int)field_keys[i_field];
                DataItem infill_di = field_di.get(i_field_active);
                if (infill_di == null || !infill_di.isDir()) continue;
                object[] infill_keys = new object[] { };
                infill_di.getKeyList(ref infill_keys);
                for (int i_infill = 0; i_infill < infill_keys.Length; i_infill++)
                {
                    if (infill_keys[i_infill].GetType() != typeof(int)) { continue; }
                    int i_infill_active = (int)infill_keys[i_infill];
                    DataItem panel_di = infill_di.get(i_infill_active);
                    if (panel_di == null || !panel_di.isDir()) continue;
                    string active_region_name = "";
                    VertexArray active_panel_vl = new VertexArray();
                    // A panel is tagged only when it has a non-empty infill name and a non-empty
                    // outline in erg; otherwise it gets no TAGGING entry.
                    if (obj.get("FIELD", i_field_active, i_infill_active, "INFILL", "NAME", ref active_region_name)
                        && active_region_name.Length > 0
                        && erg.get("FIELD", i_field_active, i_infill_active, "PANEL", ref active_panel_vl)
                        && active_panel_vl.len() > 0)
                    {
                        /* JUST MOVE ACTIVE PANEL TO ORIGIN TO MAKE TESTS EASIER !!! */
                        Point3d pt1 = new Point3d();
                        Point3d pt2 = new Point3d();
                        // Moving by the lower extent corner puts outlines that differ only by
                        // position onto the same coordinates before they are compared with stored
                        // shapes.
                        if (active_panel_vl.extents(ref pt1, ref pt2)) active_panel_vl.move(pt1.asVector().scale(-1D));
                        /* END OF JUST MOVE ACTIVE PANEL TO ORIGIN */

                        Ename active_panel_obj = new Ename();
                        obj.get("FIELD", i_field_active, i_infill_active, "INFILL", "OBJ", ref active_panel_obj);

                        int? matched_region = null;
                        object[] vl_keys = new object[] { };
                        // Matching is only against shapes stored under the same region name, so
                        // identical outlines in different regions get separate entries.
                        if (vl_mem.get(active_region_name) != null && vl_mem.get(active_region_name).isDir()
                            ) vl_mem.get(active_region_name).getKeyList(ref vl_keys);
                        for (int i_match = 0; i_match < vl_keys.Length; i_match++)
                        {
                            if (vl_keys[i_match].GetType() != typeof(int)) { continue; }
                            VertexArray match_vl = new VertexArray();
                            if (vl_mem.get(active_region_name, vl_keys[i_match], "VL", ref match_vl)
                                && match_vl.len() > 0
                                && Main.gVlEqual(active_panel_vl, match_vl))
                            {
                                matched_region = (int)vl_keys[i_match];
                                break;
                            }
                        }

                        // No match: the new index is one above the largest integer key, e.g. keys
                        // {0, 1} give 2, and an empty region gives -1 + 1 = 0.
                        if (matched_region == null)
                        {
                            matched_region = -1;
                            for (int i_match = 0; i_match < vl_keys.Length; i_match++)
                            {
                                if (vl_keys[i_match].GetType() != typeof(int)) { continue; }
                                if ((int)vl_keys[i_match] > matched_region) matched_region = (int)vl_keys[i_match];
                            }
                            matched_region += 1;
                            // A bulged outline is marked "(" even if it is also slanted; "/" only
                            // applies otherwise, and plain outlines get an empty string.
                            string form = (cpl.g_vl_bulgp(active_panel_vl) ? "(" : (cpl.g_vl_slantp(active_panel_vl) ? "/" : ""));
                            double? area = null;
                            if (active_panel_vl.len() > 0)
                            {
                                Statics statics = new Statics();
                                Point3dArray wPoints = active_panel_vl.pts(true, 0.01);
                                // If the statics call fails, A is stored as null.
                                if (Main.gPlStatics(wPoints, ref statics)) area = statics.fl;
                            }
                            vl_mem.set(active_region_name, matched_region, "VL", active_panel_vl);
                            vl_mem.set(active_region_name, matched_region, "A", area);
                            vl_mem.set(active_region_name, matched_region, "U", active_panel_vl.geomLength());
                            // NBR starts at zero here and is raised just below, so a new shape
                            // ends with a count of 1.
                            vl_mem.set(active_region_name, matched_region, "NBR", (int)0);
                            vl_mem.set(active_region_name, matched_region, "FORM", form);
                            if (!Ename.isNullOrEmpty(active_panel_obj)) vl_mem.set(active_region_name, matched_region, "PANEL", active_panel_obj);
                        }

                        /*regionen speichern*/
                        int nbrPanels = 0;
                        // Runs for new and matched shapes alike, counting how many panels share
                        // this outline.
                        vl_mem.get(active_region_name, matched_region, "NBR", ref nbrPanels);
                        vl_mem.set(active_region_name, matched_region, "NBR", nbrPanels + 1);

                        string this_region_name = "FIELD " + i_field_active + " " + i_infill_active;
                        // The shape index is stored temporarily as IDX; it is replaced by the tag
                        // further down.
                        erg.set(new object[] { "TAGGING", "FIELD", active_region_name, this_region_name, "IDX" }, matched_region);
                    }
                    
                }
            }

            // Nothing in erg has been written so far, so returning here leaves erg without any
            // TAGGING data.
            if (erg.get("TAGGING", "FIELD") == null) return;

            /* get some infos */
            string region_arrangement = "";
            obj.lobjGet("SETTING", "LDR", "PANEL", "RANGE", ref region_arrangement);

            /* and tag regions */
            int i_tag = 1;
            object[] region_keys = new object[] { };
            vl_mem.getKeyList(ref region_keys);
            // Sorting the region names fixes the order in which tags are handed out, which matters
            // when numbering runs on across regions.
            Array.Sort(region_keys);
            for (int i_region = 0; i_region < region_keys.Length; i_region++) /* sort regions acc to coordinates */
            {
                // Shapes of one region are grouped by area so that equal areas receive consecutive
                // tags.
                CplMap<double, List<object>> rect_regions = new CplMap<double, List<object>>();
                object[] matched_regions_keys = new object[] { };
                vl_mem.get(region_keys[i_region]).getKeyList(ref matched_regions_keys);
                for (int i_matched = 0; i_matched < matched_regions_keys.Length; i_matched++)
                {
                    double area = 0d;
                    vl_mem.get(region_keys[i_region], matched_regions_keys[i_matched], "A", ref area);
                    if (!rect_regions.ContainsKey(area)) rect_regions.Add(area, new List<object>());
                    rect_regions[area].Add(matched_regions_keys[i_matched]);
                }

                // With arrangement "INFILL" each region starts again at 1; otherwise numbering
                // continues, e.g. region A with 2 shapes gets 1 and 2, then region B with 3 gets
                // 3, 4 and 5 instead of 1 to 3.
                i_tag = region_arrangement == "INFILL" ? 1 : i_tag;
                for (int i = 0; i < rect_regions.Count; i++)
                {
                    // Area groups are walked from the last map position to the first, and shapes
                    // inside a group in insertion order; each shape gets a distinct tag.
                    for (int j = 0; j < rect_regions.Values[rect_regions.Count - 1 - i].Count; j++)
                        vl_mem.set(region_keys[i_region], rect_regions.Values[rect_regions.Count - 1 - i][j], "TAG", i_tag++);
                }
            }

            region_keys = new object[] { };
            erg.get("TAGGING", "FIELD").getKeyList(ref region_keys);
            for (int i_region = 0; i_region < region_keys.Length; i_region++) /* delete all match idx in tagging */
            {
                object[] matched_regions_keys = new object[] { };
                erg.get("TAGGING", "FIELD", region_keys[i_region]).getKeyList(ref matched_regions_keys);
                for (int i_matched = 0; i_matched < matched_regions_keys.Length; i_matched++)
                {
                    int matched_idx = 0;
                    // Reads back the shape index written as IDX in the first pass.
                    erg.get("TAGGING", "FIELD", region_keys[i_region], matched_regions_keys[i_matched], "IDX", ref matched_idx);
                    int tag = 0;
                    vl_mem.get(region_keys[i_region], matched_idx, "TAG", ref tag);
                    erg.set(new object[] { "TAGGING", "FIELD", region_keys[i_region], matched_regions_keys[i_matched], "TAG" }, tag);
                    // After TAG is written, IDX is overwritten with null, so callers see tags
                    // rather than internal shape indices.
                    erg.set(new object[] { "TAGGING", "FIELD", region_keys[i_region], matched_regions_keys[i_matched], "IDX" }, null);
                }
            }

            region_keys = new object[] { };
            vl_mem.getKeyList(ref region_keys);
            for (int i_region = 0; i_region < region_keys.Length; i_region++) /* reshuffle tags according to idx */
            {
                object[] matched_regions_keys = new object[] { };
                vl_mem.get(region_keys[i_region]).getKeyList(ref matched_regions_keys);
                for (int i_matched = 0; i_matched < matched_regions_keys.Length; i_matched++)
                {
                    int matched_idx = 0;
                    vl_mem.get(region_keys[i_region], matched_regions_keys[i_matched], "TAG", ref matched_idx);
                    // TAG is not copied because it becomes the key of the entry; the six values
                    // describe the shape shared by all panels with that tag.
                    string[] keys = new string[] { "NBR", "FORM", "A", "U", "VL", "PANEL" };
                    for (int i = 0; i < keys.Length; ++i)
                        erg.set(new object[] { "TAGGING", "PANEL", region_keys[i_region], matched_idx, keys[i] },
                            vl_mem.get(region_keys[i_region], matched_regions_keys[i_matched], keys[i]));
                }
            }

            region_keys = new object[] { };
            erg.get("TAGGING", "PANEL").getKeyList(ref region_keys);
            // Entries of each region under TAGGING/PANEL are re-sorted after being added in
            // shape-index order rather than tag order.
            for (int i_region = 0; i_region < region_keys.Length; i_region++)  /* sort by tag */
                erg.get("TAGGING", "PANEL", region_keys[i_region]).sort();
        }
    }
}
