/*
 * Builds the parameter item for a cut section through a bar profile from the element data and the
 * *ELEM* profile configuration. cpl_elem_cs_bar_data reads size, profile type and neighbour
 * information, starts from a w by d rectangle and then, depending on PTYPE, cuts rebate notches
 * out of it with regl_diff or adds a fixing strip with regl_fixing. Both helpers replace the
 * region held by reference with a result built from its first contour, and they leave it unchanged
 * when the geometry call fails. The reshaped region and the outline are stored under BT/1 in a new
 * DataItem with identity placement values.
 */
namespace SolriNia.Dialoge
{
    using System;
    using System.Windows.Forms;
    using SolriNia.Basics;
    using Cpl_Net;

    /// <summary>
    /// Dialog class definition.
    /// </summary>
    public partial class ElemDlg : CplForm
    {
        /// <summary>
        /// Creates Cut par data.
        /// </summary>
        public static DataItem cpl_elem_cs_bar_data(DataItem data)
        {
            // Returns null for a missing item or for one that is not a directory, so callers must
            // handle a null result; every later read treats data as a directory of keys.
            if (data == null || !data.isDir()) return null;

            // The initial values act as the defaults for any key that is not read, so a missing
            // WIDTH or DEPTH gives a zero-size outline.
            double w = 0.0, d = 0.0;
            data.get("WIDTH", ref w);
            data.get("DEPTH", ref d);

            String ptype = "";
            data.get("PTYPE", ref ptype);

            int oktant = 0;
            data.get("OKTANT", ref oktant);

            // OVER and VT0 are nullable so the SASH and FRAME branches can tell an absent value
            // from zero; their height-dependent notches are cut only when these values are
            // present.
            double? over = null, vt0 = null;
            data.get("OVER", ref over);
            data.get("VT0", ref vt0);

            double pan = 0.0;
            // pan is the panel VT offset; notches placed at y = -d with height d - pan end pan
            // below the y = 0 edge, leaving that band of the profile uncut.
            Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "VT" }, ref pan);

            bool fix_fl = false;
            Main.cfgGet(
                new object[] {
                "*ELEM*",
                "PROFILE",
                "FRAME",
                "FIXING",
                "IS_FIXING"
                },
                ref fix_fl
                );
            // With OKTANT 0 the SILL_FIXING setting replaces IS_FIXING, but only when IS_FIXING is
            // on; if IS_FIXING is off, fixing stays off.
            if (oktant == 0 && fix_fl)
            {
                bool fix2 = false;
                Main.cfgGet(
                    new object[] {
                    "*ELEM*",
                    "PROFILE",
                    "FRAME",
                    "FIXING",
                    "SILL_FIXING"
                    },
                    ref fix2
                    );
                fix_fl = fix2;
            }


            // Outline:

            VertexArray ol = Main.gOutline(
                1,
                new Vector3d((ptype == "FRAME" ||
                    ptype == "SASH" ?
                    0.0 : -0.5 * w),
                    -d),
                new double[] { w, d }
                );
            // FRAME and SASH outlines start at x = 0, while other types are centred by starting at
            // -0.5 * w, for example x = -30 for w = 60. regl is the working region that the
            // branches below reshape, while ol keeps the plain rectangle unless the GASKET branch
            // replaces it.
            Vertex3Array regl = new Vertex3Array(new Vertex2Array(ol));

            // Calculation of region:

            double rebate = 0.0;

            // PTYPE values outside GASKET, SASH, FRAME and BAR keep the plain rectangle as their
            // region.
            if (ptype == "GASKET")
            {
                double gasket = 0.0;
                Main.cfgGet(
                    new object[] {
                    "*ELEM*",
                    "PROFILE",
                    "INFILL",
                    "PANEL",
                    "THICK"
                    },
                    ref gasket
                    );

                String main = "";
                String bas_type = "";
                data.get("MAIN", ref main);
                data.get("BAS_TYPE", ref bas_type);
                // The rebate key depends on the neighbouring profile: FRAME or SASH selects the
                // section, and BAS_TYPE BAR selects FIX, any other value selects BAR.
                Main.cfgGet(
                    new object[] {
                    "*ELEM*",
                    "PROFILE",
                    (main == "FRAME" ? "FRAME" : "SASH"),
                    "REBATE",
                    (bas_type == "BAR" ? "FIX" : "BAR")
                    },
                    ref rebate
                    );

                // Both outline and region are replaced by a strip rebate wide to the left of x =
                // 0, so VLC later holds this strip too. Example: d = 70, pan = 20, gasket = 24
                // gives a strip of height 26 starting at y = -70.
                ol = Main.gOutline(
                    1,
                    new Vector3d(-rebate, -d),
                    new double[] { rebate, d - pan - gasket }
                    );
                regl = new Vertex3Array(new Vertex2Array(ol));
            }
            else if (ptype == "SASH")
            {
                // The first notch uses the FIX rebate at the right edge, x = w - rebate, and runs
                // from y = -d up to pan below the top.
                Main.cfgGet(
                    new object[] {
                    "*ELEM*",
                    "PROFILE",
                    "SASH",
                    "REBATE",
                    "FIX"
                    },
                    ref rebate
                    );

                regl_diff(ref regl,
                    new Vector3d(w - rebate, -d),
                    new double[] { rebate, d - pan },
                    false
                    );

                double? depth0 = null;
                data.get("DEPTH0", ref depth0);

                bool door_fl = false;
                data.get("DOOR", ref door_fl);
                // rebate is reused: this second lookup picks DOOR, BOTTOM or FRAME from OKTANT and
                // the DOOR flag, and the notches below use it at the left edge x = 0.
                Main.cfgGet(
                    new object[] {
                    "*ELEM*",
                    "PROFILE",
                    "SASH",
                    "REBATE",
                    (oktant == 0 ? (door_fl ? "DOOR" : "BOTTOM") : "FRAME")
                    },
                    ref rebate
                    );

                // Without VT0, DEPTH0 or a positive OVER, only the right-edge notch is cut.
                if (vt0.HasValue && depth0.HasValue &&
                    over.HasValue && over.Value > 0.0
                    )
                {
                    if (vt0.Value < 0.0)
                    {
                        // For negative vt0 the notch lies below vt0: depth0 = 60, vt0 = -10 gives
                        // h = 50, placed from y = -60 up to y = -10.
                        double h = depth0.Value + vt0.Value;
                        regl_diff(ref regl,
                            new Vector3d(0.0, vt0.Value - h),
                            new double[] { rebate, h },
                            false
                            );
                    }
                    else
                    {
                        // For vt0 >= 0 the notch ends at y = 0: depth0 = 60, vt0 = 5 gives h = 55,
                        // spanning y = -55 to 0.
                        double h = depth0.Value - vt0.Value;
                        regl_diff(ref regl,
                            new Vector3d(0.0, -h),
                            new double[] { rebate, h },
                            false
                            );

                        // Only with vt0 exactly zero and a panel offset is a further notch OVER
                        // wide cut across the top pan band.
                        if (vt0.Value == 0.0 && pan > 0.0)
                            regl_diff(ref regl,
                                new Vector3d(0.0, -pan),
                                new double[] { over.Value, pan },
                                false
                                );
                    }
                }
            }
            else if (ptype == "FRAME")
            {
                String nb2 = "";
                String t = "";
                DataItem n2 = null;
                // NB2 is read first as a string naming a FIELD entry in configuration; if that
                // read fails it is fetched as a sub-item, and TYPE and DOOR then come from that
                // item instead.
                if (!data.get("NB2", ref nb2))
                    n2 = data.get("NB2");

                if (nb2.Length > 0) Main.cfgGet(
                    new object[] {
                    "*ELEM*",
                    "FIELD",
                    nb2,
                    "TYPE"
                    },
                    ref t
                    );
                else if (n2 != null) n2.get("TYPE", ref t);

                // Both OVER and VT0 must be present for the sash notch; otherwise a SASH neighbour
                // leaves the rectangle unchanged and no fixing is added.
                if (t == "SASH" && over.HasValue && vt0.HasValue)
                {
                    bool door_fl = false;
                    if (nb2.Length > 0) Main.cfgGet(
                        new object[] {
                        "*ELEM*",
                        "FIELD",
                        nb2,
                        "DOOR"
                        },
                        ref door_fl
                        );
                    else n2.get("DOOR", ref door_fl);

                    bool door2_fl = false;
                    // The element's own DOOR flag is read only when the neighbouring field is a
                    // door, so door2_fl is true only when both are.
                    if (door_fl)
                        data.get("DOOR", ref door2_fl);
                    // OKTANT 0 selects the DOOR or BOTTOM frame rebate, any other OKTANT selects
                    // SASH.
                    Main.cfgGet(
                        new object[] {
                        "*ELEM*",
                        "PROFILE",
                        "FRAME",
                        "REBATE",
                        (oktant == 0 ? door2_fl ? "DOOR" : "BOTTOM" : "SASH")
                        },
                        ref rebate
                        );

                    // These notches pass chk_fl true, so regl_diff skips a rectangle whose fl
                    // result is not positive. Example: d = 70, vt0 = -20 gives h = 50, spanning y
                    // = -50 to 0 at the right edge.
                    if (vt0.Value < 0.0)
                    {
                        double h = d + vt0.Value;
                        regl_diff(ref regl,
                            new Vector3d(w - rebate, -h),
                            new double[] { rebate, h },
                            true
                            );
                    }
                    else
                    {
                        // For vt0 = 0 the pan offset stands in for vt0: d = 70, pan = 20 gives h =
                        // 50, spanning y = -70 to -20.
                        double h = d - (vt0.Value == 0.0 ? pan : vt0.Value);
                        regl_diff(ref regl,
                            new Vector3d(w - rebate, -d),
                            new double[] { rebate, h },
                            true
                            );
                    }

                    // The fixing strip is added after the notch and never on a door frame.
                    if (fix_fl && !door2_fl) regl_fixing(ref regl);
                }
                else if (t == "FIX")
                {
                    // A FIX neighbour takes the FIX frame rebate and the full depth less pan, with
                    // no vt0 dependency.
                    Main.cfgGet(
                        new object[] {
                        "*ELEM*",
                        "PROFILE",
                        "FRAME",
                        "REBATE",
                        "FIX"
                        },
                        ref rebate
                        );

                    regl_diff(ref regl,
                        new Vector3d(w - rebate, -d),
                        new double[] { rebate, d - pan },
                        false
                        );

                    if (fix_fl) regl_fixing(ref regl);
                }
            }
            else if (ptype == "BAR")
            {
                int is_div = 1;
                // div_fl is true when IS_DIV is absent or non-zero; only a present zero suppresses
                // all bar notches.
                bool div_fl = !data.get("IS_DIV", ref is_div) || is_div != 0;

                String main = "";
                // Without MAIN, or with a MAIN other than FRAME, SASH or FIX, the bar keeps its
                // plain rectangle.
                if (div_fl && data.get("MAIN", ref main))
                {
                    if (main == "FRAME")
                    {
                        String t = "";

                        // NB1 controls the notch on the right half, ending at x = 0.5 * w, and NB2
                        // below controls the left one, starting at x = -0.5 * w; each side is cut
                        // only if its TYPE is readable.
                        if (data.get(new object[] { "NB1", "TYPE" }, ref t))
                        {
                            if (t == "FIX")
                            {
                                Main.cfgGet(
                                    new object[] {
                                    "*ELEM*",
                                    "PROFILE",
                                    "FRAME",
                                    "REBATE",
                                    "BAR"
                                    },
                                    ref rebate
                                    );

                                regl_diff(ref regl,
                                    new Vector3d((0.5 * w) - rebate, -d),
                                    new double[] { rebate, d - pan },
                                    false
                                    );
                            }
                            else if (t == "SASH")
                            {
                                // For the NB1 sash side the rebate key depends on OKTANT, and a
                                // zero VT leaves h = d, the full depth.
                                Main.cfgGet(
                                    new object[] {
                                    "*ELEM*",
                                    "PROFILE",
                                    "FRAME",
                                    "REBATE",
                                    (oktant == 0 ? "BOTTOM" : "SASH")
                                    },
                                    ref rebate
                                    );

                                double vt = 0.0;
                                data.get(
                                    new object[] {
                                    "NB1",
                                    "VT"
                                    },
                                    ref vt
                                    );

                                // Negative vt: d = 70, vt = -15 gives h = 55, from y = -55 to 0.
                                if (vt < 0.0)
                                {
                                    double h = d + vt;
                                    regl_diff(ref regl,
                                        new Vector3d((0.5 * w) - rebate, -h),
                                        new double[] { rebate, h },
                                        false
                                        );
                                }
                                else
                                {
                                    double h = d - vt;
                                    regl_diff(ref regl,
                                        new Vector3d((0.5 * w) - rebate, -d),
                                        new double[] { rebate, h },
                                        false
                                        );
                                }
                            }
                        }

                        String t2 = "";

                        if (data.get(new object[] { "NB2", "TYPE" }, ref t2))
                        {
                            if (t2 == "FIX")
                            {
                                Main.cfgGet(
                                    new object[] {
                                    "*ELEM*",
                                    "PROFILE",
                                    "FRAME",
                                    "REBATE",
                                    "BAR"
                                    },
                                    ref rebate
                                    );

                                regl_diff(ref regl,
                                    new Vector3d(-0.5 * w, -d),
                                    new double[] { rebate, d - pan },
                                    false
                                    );
                            }
                            else if (t2 == "SASH")
                            {
                                // For the NB2 sash side the SASH rebate is used whatever OKTANT
                                // is, and a zero VT is replaced by pan when computing h.
                                Main.cfgGet(
                                    new object[] {
                                    "*ELEM*",
                                    "PROFILE",
                                    "FRAME",
                                    "REBATE",
                                    "SASH"
                                    },
                                    ref rebate
                                    );

                                double vt = 0.0;
                                data.get(
                                    new object[] {
                                    "NB2",
                                    "VT"
                                    },
                                    ref vt
                                    );

                                if (vt < 0.0)
                                {
                                    double h = d + vt;
                                    regl_diff(ref regl,
                                        new Vector3d(-0.5 * w, -h),
                                        new double[] { rebate, h },
                                        false
                                        );
                                }
                                else
                                {
                                    double h = d - (vt == 0.0 ? pan : vt);
                                    regl_diff(ref regl,
                                        new Vector3d(-0.5 * w, -d),
                                        new double[] { rebate, h },
                                        false
                                        );
                                }
                            }
                        }
                    }
                    else if (main == "SASH" || main == "FIX")
                    {
                        // A bar inside a sash uses the SASH BAR rebate; a bar in a fixed field
                        // uses the FRAME BAR rebate.
                        Main.cfgGet(
                            new object[] {
                            "*ELEM*",
                            "PROFILE",
                            (main == "SASH" ? "SASH" : "FRAME"),
                            "REBATE",
                            "BAR"
                            },
                            ref rebate
                            );

                        // Keeps the two notches from meeting: w = 20 with rebate 12 gives rebate
                        // 9.5, leaving a 1 unit web in the middle.
                        if (w <= 2.0 * rebate) rebate = 0.5 * (w - 1.0);

                        // Both halves are notched symmetrically, right edge then left edge, each
                        // from y = -d up to pan below the top.
                        regl_diff(ref regl,
                            new Vector3d((0.5 * w) - rebate, -d),
                            new double[] { rebate, d - pan },
                            false
                            );

                        regl_diff(ref regl,
                            new Vector3d(-0.5 * w, -d),
                            new double[] { rebate, d - pan },
                            false
                            );
                    }
                }
            }

            // Create par:

            DataItem par = new DataItem();
            // Entries under the empty key form the item's header, and LABEL carries the profile
            // type.
            par.set(new object[] { "", "TYPE" }, "BAR");
            par.set(new object[] { "", "NAME" }, "");
            par.set(new object[] { "", "ORDER" }, "");
            par.set(new object[] { "", "LABEL" }, ptype);
            par.set(new object[] { "", "INSUNIT" }, 4);

            // Sub-body:

            DataItem sb = new DataItem();
            sb.set("TYPE", "BAR");
            sb.set("MAT", "AL");
            // objGen fills the sub-body description, which is stored as GEN of body 1.
            Main.objGen(ref sb);

            par.set(new object[] { "BT", "1", "GEN" }, sb);
            par.set(new object[] { "BT", "1", "CUT" }, "BASIC");
            par.set(new object[] { "BT", "1", "MAT" }, "AL");
            // VLC holds the outline ol, REGL the reshaped region, and VL the first contour of that
            // region.
            par.set(new object[] { "BT", "1", "VLC" }, new Vertex2Array(ol));
            par.set(new object[] { "BT", "1", "REGL" }, regl);
            par.set(new object[] { "BT", "1", "VL" }, regl.getVertex2Array(0));
            par.set(new object[] { "BT", "1", "ORDER" }, "");
            par.set(new object[] { "BT", "1", "LABEL" }, "");
            // Unit scale, origin, zero rotation and identity matrix place the body without any
            // transformation.
            par.set(new object[] { "BT", "1", "SCAL" }, new Vector3d(1.0, 1.0, 1.0));
            par.set(new object[] { "BT", "1", "MOV" }, Point3d.kOrigin);
            par.set(new object[] { "BT", "1", "ROT" }, 0.0);
            par.set(new object[] { "BT", "1", "MTX" }, Matrix3d.kIdentity);

            // Finish up:
            return par;
        }

        /// <summary>
        /// Difference of regions.
        /// </summary>
        private static void regl_diff(ref Vertex3Array regl,
            Vector3d p0, double[] size,
            bool chk_fl)
        {
            // Can be subtracted?

            VertexArray ol = Main.gOutline(
                1, p0, size);

            // fl stays 0 when the check is off, when the outline is empty or when gPlStatics
            // fails.
            double fl = 0.0;

            // The outline is turned into points with a 0.01 tolerance before the statics are
            // taken.
            if (chk_fl && ol.len() > 0)
            {
                Statics s = new Statics();
                Point3dArray p3a = ol.pts(true, 0.01);
                if (Main.gPlStatics(p3a, ref s)) fl = s.fl;
            }

            // With chk_fl set, a rectangle with no positive fl, for example from a negative h, is
            // not subtracted and the region stays unchanged.
            if (chk_fl && fl <= 0.0) return;

            // Calculation of difference:

            Vertex3Array regl2 = new Vertex3Array();
            // Only the first contour of regl is used; the result replaces regl only when
            // gRegionDiff succeeds.
            if (Main.gRegionDiff(
                regl.getVertex2Array(0),
                new Vertex2Array(ol),
                ref regl2
                )
                ) regl = regl2;
        }

        /// <summary>
        /// Union with fixing region.
        /// </summary>
        private static void regl_fixing(ref Vertex3Array regl)
        {
            // The three FIXING values from configuration give the strip thickness, width and
            // vertical offset.
            double thk = 0.0;
            double wd = 0.0;
            double vt = 0.0;
            Main.cfgGet(
                new object[] {
                "*ELEM*",
                "PROFILE",
                "FRAME",
                "FIXING",
                "THICK"
                },
                ref thk
                );
            Main.cfgGet(
                new object[] {
                "*ELEM*",
                "PROFILE",
                "FRAME",
                "FIXING",
                "WIDTH"
                },
                ref wd
                );
            Main.cfgGet(
                new object[] {
                "*ELEM*",
                "PROFILE",
                "FRAME",
                "FIXING",
                "VT"
                },
                ref vt
                );

            // The strip lies left of x = 0 and below y = -vt: wd = 10, thk = 5, vt = 2 gives x
            // from -10 to 0 and y from -7 to -2.
            VertexArray ol = Main.gOutline(
                1,
                new Vector3d(-wd, -thk - vt),
                new double[] { wd, thk }
                );

            Vertex3Array regl2 = new Vertex3Array();
            // As in regl_diff, only the first contour is merged, and a failed union leaves regl as
            // it was.
            if (Main.gRegionUnion(
                regl.getVertex2Array(0),
                new Vertex2Array(ol),
                ref regl2
                )
                ) regl = regl2;
        }

        /// <summary>
        /// Clean up resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, and base.Dispose runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
