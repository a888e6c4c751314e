/*
 * Decides which bars of a front get SSG and splits each such bar's drawing lines into visible and
 * hidden parts. Counts and per-bar flags are read from obj. Panel outlines and line sets are read
 * from, and written back to, erg under keyed paths. Mullions are handled column by column, then
 * the sill, then the intermediate transoms row by row, and last the head. Each pass builds a
 * rectangle around the bar's lines, joins it with the panels on either side, and hides the lines
 * against that region; the vertex3Array1 buffer carries the last collected column or row between
 * steps, so the passes must run in this order.
 */
using System.Windows.Forms;
using System.Collections;

using SolriNia.Basics;
using Cpl_Net;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        /// <summary>
        /// Returns at once if obj or erg is null. Otherwise it writes VIS and HID line sets into
        /// erg under MULLION, SILL, TRANSOM and HEAD keys, but only for bars flagged for SSG whose
        /// VLL entries exist and give a two-point extent; entries for other bars are left as they
        /// were.
        /// </summary>
        public static void cpl_front_calc_ssg(DtaFilePointer obj, ref DataItem erg)
        {
            if (obj == null || erg == null)
            {
                return;
            }
            int anz_mullion = 0, anz_transom = 0;
            obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref anz_mullion);
            // The NBR values count intermediate bars, and adding one turns each count into the
            // number of columns or rows. Example: MULLION INT NBR = 2 gives anz_mullion = 3
            // columns, so bool_vert_ssg gets four slots, 0..3; slots 0 and 3 are the outer
            // mullions and slots 1 and 2 the intermediate ones. If the initial 0 stays in place,
            // there is one column.
            anz_mullion++;
            obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref anz_transom);
            anz_transom++;

            // head and sill start false. Together with the SSG flag of the outermost transom
            // slots, they gate the sill pass and the head pass further down.
            bool sill = false, head = false;
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref head);
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref sill);
            /* vertikale Bereiche bestimmen, die SSG haben sollen */
            bool[] bool_vert_ssg = new bool[anz_mullion + 1];
            /* horizontale Bereiche bestimmen, die SSG haben sollen */
            bool[] bool_hori_ssg = new bool[anz_transom + 1];

            bool bl;
            // anz_i is only a scratch target for the SSG lookups. It starts at 1 and is reused for
            // every flag read below.
            int anz_i = 1;
            int i;

            // Standard-AFl fuer SSG
            bool_vert_ssg[0] = bool_vert_ssg[anz_mullion] = (!(obj.lobjGet(new object[] { "MULLION", "OUT", "SSG" }, ref anz_i) && anz_i == 0));
            // Each SSG flag defaults to true and becomes false only when the lookup succeeds and
            // yields 0, so a missing entry or any non-zero value means SSG. The outer value set
            // just above fills both ends, slot 0 and slot anz_mullion, while this intermediate
            // value fills slots 1..anz_mullion-1.
            bl = (!(obj.lobjGet(new object[] { "MULLION", "INT", "SSG" }, ref anz_i) && anz_i == 0));
            for (i = 1; i < anz_mullion; i++)
            {
                bool_vert_ssg[i] = bl;
            }
            // DIFFER entries override single slots, but only from true to false: a slot already
            // false stays false, and a true slot is switched off when its DIFFER value exists and
            // is 0. The defaults must be set first so this pass can refine them.
            for (int n = 0; n <= anz_mullion; n++)
            {
                if (bool_vert_ssg[n])
                {
                    bool_vert_ssg[n] = !(obj.lobjGet(new object[] { "MULLION", "DIFFER", n, "SSG" }, ref anz_i) && anz_i == 0);
                }
            }

            // Standard-AFl fuer SSG
            bool_hori_ssg[anz_transom] = (!(obj.lobjGet(new object[] { "TRANSOM", "HEAD", "SSG" }, ref anz_i) && anz_i == 0)); ;
            // For transoms, slot 0 is the sill and slot anz_transom is the head, with the
            // intermediate default in between. The same true-unless-0 rule and the same DIFFER
            // pass apply.
            bool_hori_ssg[0] = (!(obj.lobjGet(new object[] { "TRANSOM", "SILL", "SSG" }, ref anz_i) && anz_i == 0));
            bl = (!(obj.lobjGet(new object[] { "TRANSOM", "INT", "SSG" }, ref anz_i) && anz_i == 0));
            for (i = 1; i < anz_transom; i++)
            {
                bool_hori_ssg[i] = bl;
            }
            for (int n = 0; n <= anz_transom; n++)
            {
                if (bool_hori_ssg[n])
                {
                    bool_hori_ssg[n] = !(obj.lobjGet(new object[] { "TRANSOM", "DIFFER", n, "SSG" }, ref anz_i) && anz_i == 0);
                }
            }

            // vertex3Array1 holds the panel outlines of the column being worked on, one
            // Vertex2Array per panel. After the mullion loop it is reused for rows.
            Vertex3Array vertex3Array1 = new Vertex3Array();
            for (i = 0; i <= anz_mullion; i++)
            {
                // A column is collected not only when mullion i has SSG but also when mullion i+1
                // does, because mullion i+1 needs column i's panels as its left neighbour.
                // Example: with flags false, false, true for slots 0..2, slot 1 collects column 1,
                // so slot 2 finds column 1 in its copy. A slot skipped here never reads its copy,
                // since it then has no SSG itself.
                if (bool_vert_ssg[i] || (i != anz_mullion && bool_vert_ssg[i + 1]))
                {
                    /* veruebergehend alle aktuellen Felder patchen */
                    Vertex3Array silberne_kugeln_patch = new Vertex3Array(vertex3Array1);
                    // The copy taken just before keeps the panels of column i-1, which lie left of
                    // mullion i, and the buffer is then emptied to collect column i. For slot 0
                    // the copy is empty.
                    vertex3Array1.setLogicalLength(0);

                    // The last slot, anz_mullion, is the right outer mullion and has no column to
                    // its right, so only its left neighbour's panels take part.
                    if (i < anz_mullion)
                    {
                        for (int j = 0; j < anz_transom; j++)
                        {
                            VertexArray fieldpatch_ij = new VertexArray();
                            // A cell without its own PANEL entry falls back to the panel of the
                            // cell returned by cpl_front_cell_base, but only when that call gives
                            // exactly two indices. The length check below keeps empty outlines out
                            // of the buffer.
                            if (!erg.@get(new object[] { "FIELD", i, j, "PANEL" }, ref fieldpatch_ij))
                            {
                                int[] base_ij = cpl_front_cell_base(obj, "FIELD", i, j);
                                if (base_ij.Length == 2)
                                {
                                    erg.@get(new object[] { "FIELD", base_ij[0], base_ij[1], "PANEL" }, ref fieldpatch_ij);
                                }
                            }
                            if (fieldpatch_ij.len() > 0)
                            {
                                vertex3Array1.append(new Vertex2Array(fieldpatch_ij));
                            }
                        }
                    }

                    // A slot reached only because its right neighbour has SSG collects its column
                    // but computes nothing for itself.
                    if (bool_vert_ssg[i])
                    {
                        /* Aktueller Abschnitt hat SSG */
                        Vertex2Array vll = new Vertex2Array();
                        // Nothing is written for this mullion unless its VLL line set exists and
                        // is non-empty.
                        if (erg.@get(new object[] { "MULLION", i, "VLL" }, ref vll) && vll.len() != 0)
                        {
                            // gVllExtmax gives the extent of the line set, and only a result of
                            // exactly two points is used.
                            ArrayList vll_extmax = Main.gVllExtmax(vll);
                            Point3dArray point3Array = new Point3dArray();
                            if (point3Array.fromArrayList(vll_extmax) && point3Array.len() == 2)
                            {
                                // The two extent points become a four-corner outline. With extent
                                // points (0,0) and (100,50), inserting (100,0) at index 1 and
                                // appending (0,50) gives (0,0), (100,0), (100,50), (0,50), which
                                // fromPoints closes.
                                point3Array.insertAt(1, new Point3d(((Point3d)vll_extmax[1]).x, ((Point3d)vll_extmax[0]).y));
                                point3Array.append(new Point3d(((Point3d)vll_extmax[0]).x, ((Point3d)vll_extmax[1]).y));

                                VertexArray vetexArray1 = new VertexArray();
                                vetexArray1.fromPoints(point3Array, true);
                                // The copy is taken before either offset, so the 10 and 5 offsets
                                // both start from the same rectangle; the two outlines together
                                // form the starting region for this bar.
                                VertexArray vetexArray2 = new VertexArray(vetexArray1);
                                vetexArray2.offset(10d, true);
                                vetexArray1.offset(5d, true);

                                Vertex2Array vertex2Array1 = new Vertex2Array(vetexArray2);
                                vertex2Array1.append(vetexArray1);
                                // vertex3Array2 is reused as the output of every union, and its
                                // first element is read right after each success.
                                Vertex3Array vertex3Array2 = new Vertex3Array();

                                // The region is joined first with the left column's panels, then
                                // with the current column's. After each successful union only the
                                // first piece of the result is kept, so any further pieces are
                                // dropped; a failed union leaves the region unchanged.
                                for (int k = 0; k < silberne_kugeln_patch.len(); k++)
                                {
                                    if (Main.gRegionUnion(vertex2Array1, silberne_kugeln_patch.getVertex2Array(k), ref vertex3Array2))
                                    {
                                        vertex2Array1 = vertex3Array2.getVertex2Array(0);
                                    }
                                }
                                for (int l = 0; l < vertex3Array1.len(); l++)
                                {
                                    if (Main.gRegionUnion(vertex2Array1, vertex3Array1.getVertex2Array(l), ref vertex3Array2))
                                    {
                                        vertex2Array1 = vertex3Array2.getVertex2Array(0);
                                    }
                                }

                                // vertexArray2 collects the visible parts and vertexArray3 the
                                // hidden parts of every line in VLL.
                                VertexArray vertexArray2 = new VertexArray();
                                VertexArray vertexArray3 = new VertexArray();
                                for (int m = 0; m < vll.len(); m++)
                                {
                                    Vertex2Array vertex2Array2 = new Vertex2Array();
                                    Vertex2Array vertex2Array3 = new Vertex2Array();

                                    // gVlHide splits one line of the set against the region into
                                    // two outputs: the first goes to VIS and the second to HID.
                                    // When the call fails, that line adds to neither.
                                    if (Main.gVlHide(vll.getVertexArray(m), vertex2Array1, ref vertex2Array2, ref vertex2Array3))
                                    {
                                        for (int n = 0; n < vertex2Array2.len(); n++)
                                        {
                                            vertexArray2.append(vertex2Array2.getVertexArray(n));
                                        }
                                        for (int m1 = 0; m1 < vertex2Array3.len(); m1++)
                                        {
                                            vertexArray3.append(vertex2Array3.getVertexArray(m1));
                                        }
                                    }
                                }

                                // These stores replace any VIS and HID this mullion already had.
                                // They run even if every gVlHide call failed, and then they write
                                // empty arrays.
                                erg.@set(new object[] { "MULLION", i, "VIS" }, vertexArray2);
                                erg.@set(new object[] { "MULLION", i, "HID" }, vertexArray3);
                            }
                        }
                    }
                }
            }
            // Emptied so the row passes start without column panels.
            vertex3Array1.setLogicalLength(0);

            // Row 0 panels are collected when the sill or the first transom above row 0 has SSG.
            // The sill pass joins with them, and the first intermediate transom (o = 0) later
            // takes them as its lower neighbour.
            if (bool_hori_ssg[0] || bool_hori_ssg[1])
            {
                /* Sprosse am Boden. Alle hier sichtbaren Patches einpflanzen */
                for (int k = 0; k < anz_mullion; k++)
                {
                    VertexArray ball = new VertexArray();
                    // Same fallback as for the columns: a missing PANEL is replaced by the base
                    // cell's panel when cpl_front_cell_base gives two indices.
                    if (!erg.@get(new object[] { "FIELD", k, 0, "PANEL" }, ref ball))
                    {
                        int[] base_k1 = cpl_front_cell_base(obj, "FIELD", k, 0);
                        if (base_k1.Length == 2)
                        {
                            erg.@get(new object[] { "FIELD", base_k1[0], base_k1[1], "PANEL" }, ref ball);
                        }
                    }
                    if (ball.len() > 0)
                    {
                        vertex3Array1.append(new Vertex2Array(ball));
                    }
                }
            }
            // The sill pass runs only when the front has a sill and slot 0 has SSG. The SILL VLL
            // sets of all columns are merged into one set, so a single rectangle spans the whole
            // sill.
            if (sill && bool_hori_ssg[0])
            {
                /* Fensterbank left alle Patches zusammen */
                Vertex2Array allPatches = new Vertex2Array();
                for (int l = 0; l < anz_mullion; l++)
                {
                    Vertex2Array vertex2Array1 = new Vertex2Array();

                    if (erg.@get(new object[] { "SILL", l, "VLL" }, ref vertex2Array1) && vertex2Array1.len() > 0)
                    {
                        allPatches.append(vertex2Array1);
                    }
                }

                ArrayList vll_extmax = Main.gVllExtmax(allPatches);
                Point3dArray point3Array = new Point3dArray();

                // If the merged set gives no two-point extent, no SILL VIS or HID is written for
                // any column.
                if (point3Array.fromArrayList(vll_extmax) && point3Array.len() == 2)
                {
                point3Array.insertAt(1, new Point3d(((Point3d)vll_extmax[1]).x, ((Point3d)vll_extmax[0]).y));
                point3Array.append(new Point3d(((Point3d)vll_extmax[0]).x, ((Point3d)vll_extmax[1]).y));

                VertexArray vertexArray1 = new VertexArray();
                vertexArray1.fromPoints(point3Array, true);
                VertexArray vertexArray2 = new VertexArray(vertexArray1);
                vertexArray2.offset(10d, true);
                vertexArray1.offset(5d, true);

                Vertex2Array vertexArray3 = new Vertex2Array(vertexArray2);
                vertexArray3.append(vertexArray1);
                Vertex3Array vertex3Array2 = new Vertex3Array();

                // Only row 0 panels take part here, because there is no row below the sill.
                for (int m = 0; m < vertex3Array1.len(); m++)
                {
                    if (Main.gRegionUnion(vertexArray3, vertex3Array1.getVertex2Array(m), ref vertex3Array2))
                    {
                        vertexArray3 = vertex3Array2.getVertex2Array(0);
                    }
                }
                // Each column's sill lines are hidden separately against the shared region and
                // stored under that column's index.
                for (int n = 0; n < anz_mullion; n++)
                {
                    Vertex2Array vertex2Array1 = new Vertex2Array();

                    if (erg.@get(new object[] { "SILL", n, "VLL" }, ref vertex2Array1) && vertex2Array1.len() != 0)
                    {
                        VertexArray vertexArray4 = new VertexArray();
                        VertexArray vertexArray5 = new VertexArray();

                        for (int m1 = 0; m1 < vertex2Array1.len(); m1++)
                        {
                            Vertex2Array vertex2Array2 = new Vertex2Array();
                            Vertex2Array vertex2Array3 = new Vertex2Array();

                            if (Main.gVlHide(vertex2Array1.getVertexArray(m1), vertexArray3, ref vertex2Array2, ref vertex2Array3))
                            {
                                for (int n1 = 0; n1 < vertex2Array2.len(); n1++)
                                {
                                    vertexArray4.append(vertex2Array2.getVertexArray(n1));
                                }
                                for (int m2 = 0; m2 < vertex2Array3.len(); m2++)
                                {
                                    vertexArray5.append(vertex2Array3.getVertexArray(m2));
                                }
                            }
                        }

                        erg.@set(new object[] { "SILL", n, "VIS" }, vertexArray4);
                        erg.@set(new object[] { "SILL", n, "HID" }, vertexArray5);
                    }
                }
                }
            }
            /* obere Sprosse mit max anz_transom-1 behandeln */
            /* untere Sprosse ist bereits behandelt */
            for (int o = 0; o < anz_transom - 1; o++)
            {
                // Transom slot o+1 lies between row o and row o+1, and its lines are read and
                // stored under TRANSOM column o, one below the flag slot. With anz_transom = 3,
                // the loop runs for o = 0 and o = 1, covering slots 1 and 2; the head slot 3 is
                // handled afterwards.
                if (bool_hori_ssg[o + 1] || bool_hori_ssg[(o + 1) + 1])
                {
                    /* patche,  die aktuelle Sprosse schneiden, einrechnen */
                    Vertex3Array vertex3Array1_1 = new Vertex3Array(vertex3Array1);
                    // The copy keeps row o's panels, which lie below the transom, and the buffer
                    // is refilled with row o+1 above it. Collecting also when only slot o+2 has
                    // SSG leaves row o+1 ready as the lower neighbour for the next iteration.
                    vertex3Array1.setLogicalLength(0);
                    for (int k = 0; k < anz_mullion; k++)
                    {
                        VertexArray vertexArray1 = new VertexArray();
                        if (!erg.@get(new object[] { "FIELD", k, o + 1, "PANEL" }, ref vertexArray1))
                        {
                            int[] base_k1 = cpl_front_cell_base(obj, "FIELD", k, o + 1);
                            if (base_k1.Length == 2)
                            {
                                erg.@get(new object[] { "FIELD", base_k1[0], base_k1[1], "PANEL" }, ref vertexArray1);
                            }
                        }
                        if (vertexArray1.len() > 0)
                        {
                            vertex3Array1.append(new Vertex2Array(vertexArray1));
                        }
                    }

                    if (bool_hori_ssg[o + 1])
                    {
                        Vertex2Array vertex2Array1 = new Vertex2Array();
                        /* untere Sprosse hat SSG, oberhalb schneidende Felder */
                        /* einbeziehen */
                        for (int l = 0; l < anz_mullion; l++)
                        {
                            Vertex2Array vertex2Array2 = new Vertex2Array();
                            // The VLL sets of all columns for this transom are merged so one
                            // rectangle spans the full width; columns without lines add nothing.
                            if (erg.@get(new object[] { "TRANSOM", l, o, "VLL" }, ref vertex2Array2) && vertex2Array2.len() > 0)
                            {
                                vertex2Array1.append(vertex2Array2);
                            }
                        }

                        ArrayList vll_extmax = Main.gVllExtmax(vertex2Array1);
                        Point3dArray point3Array1 = new Point3dArray();

                        if (point3Array1.fromArrayList(vll_extmax) && point3Array1.len() == 2)
                        {
                            point3Array1.insertAt(1, new Point3d(((Point3d)vll_extmax[1]).x, ((Point3d)vll_extmax[0]).y));
                            point3Array1.append(new Point3d(((Point3d)vll_extmax[0]).x, ((Point3d)vll_extmax[1]).y));

                            VertexArray vertexArray1 = new VertexArray();
                            vertexArray1.fromPoints(point3Array1, true);

                            VertexArray vertexArray2 = new VertexArray(vertexArray1);
                            vertexArray2.offset(10d, true);
                            vertexArray1.offset(5d, true);

                            Vertex2Array vertexArray3 = new Vertex2Array(vertexArray2);
                            vertexArray3.append(vertexArray1);
                            Vertex3Array vertex3Array2 = new Vertex3Array();

                            // The region is joined with the row o panels, then the row o+1 panels,
                            // keeping only the first piece of each result.
                            for (int m = 0; m < vertex3Array1_1.len(); m++)
                            {
                                if (Main.gRegionUnion(vertexArray3, vertex3Array1_1.getVertex2Array(m), ref vertex3Array2))
                                {
                                    vertexArray3 = vertex3Array2.getVertex2Array(0);
                                }
                            }
                            for (int n = 0; n < vertex3Array1.len(); n++)
                            {
                                if (Main.gRegionUnion(vertexArray3, vertex3Array1.getVertex2Array(n), ref vertex3Array2))
                                {
                                    vertexArray3 = vertex3Array2.getVertex2Array(0);
                                }
                            }
                            // The transom's lines are hidden column by column and written to that
                            // column's TRANSOM VIS and HID entries at storage index o.
                            for (int o1 = 0; o1 < anz_mullion; o1++)
                            {
                                Vertex2Array vertex2Array2 = new Vertex2Array();
                                if (erg.@get(new object[] { "TRANSOM", o1, o, "VLL" }, ref vertex2Array2) && vertex2Array2.len() != 0)
                                {
                                    VertexArray vertexArray4 = new VertexArray();
                                    VertexArray vertexArray5 = new VertexArray();

                                    for (int m1 = 0; m1 < vertex2Array2.len(); m1++)
                                    {
                                        Vertex2Array vertex2Array3 = new Vertex2Array();
                                        Vertex2Array vertex2Array4 = new Vertex2Array();

                                        if (Main.gVlHide(vertex2Array2.getVertexArray(m1), vertexArray3, ref vertex2Array3, ref vertex2Array4))
                                        {
                                            for (int n1 = 0; n1 < vertex2Array3.len(); n1++)
                                            {
                                                vertexArray4.append(vertex2Array3.getVertexArray(n1));
                                            }
                                            for (int m2 = 0; m2 < vertex2Array4.len(); m2++)
                                            {
                                                vertexArray5.append(vertex2Array4.getVertexArray(m2));
                                            }
                                        }
                                    }

                                    erg.@set(new object[] { "TRANSOM", o1, o, "VIS" }, vertexArray4);
                                    erg.@set(new object[] { "TRANSOM", o1, o, "HID" }, vertexArray5);
                                }
                            }
                        }
                    }
                }
            }
            // The head pass needs a head and SSG at the top slot, anz_transom.
            // cpl_front_cell_touches_head supplies cells as index pairs, and each pair's PANEL is
            // read with no base-cell fallback.
            if (head && bool_hori_ssg[anz_transom])
            {
                /* obere Sprossen voll SSG */
                int[][] tp = cpl_front_cell_touches_head(obj, erg);

                for (int o = 0; o < tp.Length; o++)
                {
                    VertexArray patch = new VertexArray();
                    erg.@get(new object[] { "FIELD", tp[o][0], tp[o][1], "PANEL" }, ref patch);

                    if (patch.len() > 0)
                    {
                        // The buffer is not emptied first, so any panels still held from the last
                        // row collected above are joined as well, together with the head cells.
                        vertex3Array1.append(new Vertex2Array(patch));
                    }
                }

                Vertex2Array allPatches = new Vertex2Array();
                for (int p = 0; p < anz_mullion; p++)
                {
                    Vertex2Array vertex2Array1 = new Vertex2Array();
                    // The HEAD VLL sets of all columns are merged into one set for a single
                    // rectangle.
                    if (erg.@get(new object[] { "HEAD", p, "VLL" }, ref vertex2Array1) && vertex2Array1.len() > 0)
                    {
                        allPatches.append(vertex2Array1);
                    }
                }

                ArrayList vllExtmax = Main.gVllExtmax(allPatches);
                Point3dArray point3Arr = new Point3dArray();

                // Without a two-point extent, no HEAD VIS or HID is written for any column.
                if (point3Arr.fromArrayList(vllExtmax) && point3Arr.len() == 2)
                {
                point3Arr.insertAt(1, new Point3d(((Point3d)vllExtmax[1]).x, ((Point3d)vllExtmax[0]).y));
                point3Arr.append(new Point3d(((Point3d)vllExtmax[0]).x, ((Point3d)vllExtmax[1]).y));

                VertexArray vertexArray1 = new VertexArray();
                vertexArray1.fromPoints(point3Arr, true);
                VertexArray vertexArray2 = new VertexArray(vertexArray1);
                vertexArray2.offset(10d, true);
                vertexArray1.offset(5d, true);

                Vertex2Array vertexArr = new Vertex2Array(vertexArray2);
                vertexArr.append(vertexArray1);
                Vertex3Array vertexArr3d = new Vertex3Array();
                // The same joining rule applies: only the first piece of each successful union is
                // kept.
                for (int q = 0; q < vertex3Array1.len(); q++)
                {
                    if (Main.gRegionUnion(vertexArr, vertex3Array1.getVertex2Array(q), ref vertexArr3d))
                    {
                        vertexArr = vertexArr3d.getVertex2Array(0);
                    }
                }
                // Each column's head lines are split against the shared region and stored under
                // HEAD r VIS and HID, replacing earlier values.
                for (int r = 0; r < anz_mullion; r++)
                {
                    Vertex2Array vertex2Array1 = new Vertex2Array();
                    if (erg.@get(new object[] { "HEAD", r, "VLL" }, ref vertex2Array1) && vertex2Array1.len() != 0)
                    {
                        VertexArray vdArr1 = new VertexArray();
                        VertexArray vdArr2 = new VertexArray();
                        for (int m = 0; m < vertex2Array1.len(); m++)
                        {
                            Vertex2Array vdArr3 = new Vertex2Array();
                            Vertex2Array vdArr4 = new Vertex2Array();
                            if (Main.gVlHide(vertex2Array1.getVertexArray(m), vertexArr, ref vdArr3, ref vdArr4))
                            {
                                for (int n = 0; n < vdArr3.len(); n++)
                                {
                                    vdArr1.append(vdArr3.getVertexArray(n));
                                }
                                for (int o = 0; o < vdArr4.len(); o++)
                                {
                                    vdArr2.append(vdArr4.getVertexArray(o));
                                }
                            }
                        }
                        erg.@set(new object[] { "HEAD", r, "VIS" }, vdArr1);
                        erg.@set(new object[] { "HEAD", r, "HID" }, vdArr2);
                    }
                }
                }
            }
        }
    }
}
