/*
 * Prepares the stored settings of the grid command and returns the generation record the grid
 * generator works from. ath_grid_init opens the configuration file chosen through Main.editObj.
 * For each setting in the GRID, POS, OUTL and LIST groups it reads the stored value and writes a
 * default back when that read fails. It merges file values into the GRID/GEN record and passes it
 * through Main.objGen. The line-ID and outline generator settings make a round trip through the
 * shared configuration, under source names taken from Main.ldrSubtypes, with their initialisers
 * running between load and save; the OK and Cancel handlers both set the shared *GRID* mode back
 * to MAIN.
 */
using System;
using System.Windows.Forms;
using SolriNia.Basics;
using Cpl_Net;

namespace SolriNia.Dialoge
{
    public partial class GridDlg : CplForm
    {
        public static DataItem ath_grid_init()
        {
            Ename inp = new Ename();
            // fdb starts as an unopened pointer rather than null, so the later calls on it still
            // have an object when editObj returns false and nothing is opened.
            DtaFilePointer fdb = new DtaFilePointer();
            if (Main.editObj(ref (inp), "GRID"))
                fdb = DtaFilePointer.open(DtaType.CFG_FILE,
                    DtaFilePointer.kReadWrite, inp, null);

            // When X is absent, Main.acad_unit4_scale computes a default from 500.0 and 1.0, and
            // that default is stored only if the call reports success; otherwise X stays unset in
            // the file.
            double x = 0.0;
            /*  Startpunkt X-Koordinate*/
            if (!fdb.lobjGet(new object[] { "GRID", "X" }, ref (x)))
                if (Main.acad_unit4_scale(500.0, 1.0, out (x)))
                    fdb.lobjSet(new object[] { "GRID", "X" }, x);

            double y = 0.0;
            /*   Startpunkt Y-Koordinate*/
            if (!fdb.lobjGet(new object[] { "GRID", "Y" }, ref (y)))
                if (Main.acad_unit4_scale(500.0, 1.0, out (y)))
                    fdb.lobjSet(new object[] { "GRID", "Y" }, y);

            // DX, DY, W, OFFSET, MOVX and MOVY follow one rule: an absent key is stored as 0.0.
            double dx = 0.0;
            /*   Abstand der Raster-Linien */
            if (!fdb.lobjGet(new object[] { "GRID", "DX" }, ref (dx)))
                fdb.lobjSet(new object[] { "GRID", "DX" }, 0.0);

            double dy = 0.0;
            if (!fdb.lobjGet(new object[] { "GRID", "DY" }, ref (dy)))
                fdb.lobjSet(new object[] { "GRID", "DY" }, 0.0);

            double w = 0.0;
            if (!fdb.lobjGet(new object[] { "GRID", "W" }, ref (w)))
                fdb.lobjSet(new object[] { "GRID", "W" }, 0.0);

            double offset = 0.0;
            if (!fdb.lobjGet(new object[] { "GRID", "OFFSET" }, ref (offset)))
                fdb.lobjSet(new object[] { "GRID", "OFFSET" }, 0.0);

            double movx = 0.0;
            if (!fdb.lobjGet(new object[] { "GRID", "MOVX" }, ref (movx)))
                fdb.lobjSet(new object[] { "GRID", "MOVX" }, 0.0);

            double movy = 0.0;
            if (!fdb.lobjGet(new object[] { "GRID", "MOVY" }, ref (movy)))
                fdb.lobjSet(new object[] { "GRID", "MOVY" }, 0.0);

            /*   Werkstoff des Linien-ID-Textes */
            string mat = "";
            // MAT defaults to SYSTEM, and the later copy into gen reads the file again, so it
            // picks up this stored or defaulted value.
            if (!fdb.lobjGet(new object[] { "GRID", "MAT" }, ref (mat)))
                fdb.lobjSet(new object[] { "GRID", "MAT" }, "SYSTEM");

            bool isTxt = false;
            if (!fdb.lobjGet(new object[] { "GRID", "IS_TXT" }, ref (isTxt)))
                fdb.lobjSet(new object[] { "GRID", "IS_TXT" }, 1);

            /*   Generierungs-Parameter */
            DataItem gen = new DataItem();
            DataKey key = new DataKey();
            key.set(new object[] { "GRID", "GEN" });
            // gen starts from the stored GRID/GEN record, so fields kept there, such as TXTGEN,
            // HATCH or TXTSEQU, carry over between runs; an absent record gives a fresh empty
            // item.
            if (fdb != null) gen = fdb.get(key);
            if (gen == null) gen = new DataItem();

            // TYPE is forced to GRID on every call. The following copies overwrite gen fields only
            // when each file read succeeds, so a failed read leaves the previously stored field in
            // gen as it was.
            gen.set("TYPE", "GRID");
            if (fdb.lobjGet(new object[] { "GRID", "MAT" }, ref (mat))) gen.set("MAT", mat);

            string ord = "";
            // ORDER, PROD, SYS, LABEL and NAME are read with an empty first key, a group separate
            // from GRID.
            if (fdb.lobjGet(new object[] { "", "ORDER" }, ref (ord))) gen.set("ORDER", ord);

            string prod = "";
            if (fdb.lobjGet(new object[] { "", "PROD" }, ref (prod))) gen.set("PROD", prod);

            string sys = "";
            if (fdb.lobjGet(new object[] { "", "SYS" }, ref (sys))) gen.set("SYS", sys);

            /*   Startpunkt X-Koordinate*/
            if (fdb.lobjGet(new object[] { "GRID", "X" }, ref (x))) gen.set("X", x);

            /*   Startpunkt Y-Koordinate*/
            if (fdb.lobjGet(new object[] { "GRID", "Y" }, ref (y))) gen.set("Y", y);

            string xlabel = "";
            if (fdb.lobjGet(new object[] { "", "LABEL" }, ref (xlabel))) gen.set("LABEL", xlabel);

            string name = "";
            if (fdb.lobjGet(new object[] { "", "NAME" }, ref (name))) gen.set("NAME", name);

            // 64 is the fallback: if gen already holds TXTGEN, say 32, the get replaces the local
            // value and 32 is written back; otherwise 64 is written, so gen carries TXTGEN before
            // Main.objGen sees it.
            int txtgen = 64;
            gen.get("TXTGEN", ref (txtgen));
            gen.set("TXTGEN", txtgen);
            // Main.objGen takes gen by reference, and HATCH is checked on what it leaves there;
            // that record is stored under GRID/GEN and returned.
            Main.objGen(ref (gen));

            int hatch = 0;
            if (!gen.get("HATCH", ref (hatch))) gen.set("HATCH", 0);
            fdb.lobjSet(new object[] { "GRID", "GEN" }, gen);

            /*  Generator fuer die Linien-Id's */
            DataItem ldr = Main.ldrSubtypes();
            if (ldr == null) ldr = new DataItem();
            string src = "";
            // src names the configuration entry holding the line-ID generator settings; it stays
            // empty if the subtype table has no GRID/SOURCE entry.
            ldr.get(new object[] { "GRID", "SOURCE" }, ref (src));

            /*   Generierungs-Parameter */
            ldr = null;
            key = new DataKey();
            key.set(new object[] { "GRID", "LDR" });
            if (fdb != null) ldr = fdb.get(key);
            // A stored GRID/LDR record is loaded into the configuration before ath_grid_ldr_init
            // runs, and the configuration under src is saved back afterwards, so the file copy
            // holds whatever that initialiser left. Reordering these steps would drop either the
            // stored values or the initialiser's changes.
            if (ldr != null) Main.cfgSet(src, ldr);

            ath_grid_ldr_init();
            fdb.lobjSet(new object[] { "GRID", "LDR" }, Main.cfgGet(src));
            /*   Positionierung der Linien-Id's */
            string prefix = "";
            if (!fdb.lobjGet(new object[] { "POS", "PREFIX" }, ref (prefix)))
                fdb.lobjSet(new object[] { "POS", "PREFIX" }, "");

            string start = "";
            // START is kept as the string "1" by default, while INCR is an integer defaulting to
            // 1.
            if (!fdb.lobjGet(new object[] { "POS", "START" }, ref (start)))
                fdb.lobjSet(new object[] { "POS", "START" }, "1");

            int incr = 1;
            if (!fdb.lobjGet(new object[] { "POS", "INCR" }, ref (incr)))
                fdb.lobjSet(new object[] { "POS", "INCR" }, 1);

            int orient = 0;
            if (!fdb.lobjGet(new object[] { "POS", "ORIENT" }, ref (orient)))
                fdb.lobjSet(new object[] { "POS", "ORIENT" }, 0);

            /*  Umrandung des Rasters */
            string outl = "";
            if (!fdb.lobjGet(new object[] { "OUTL", "INS" }, ref (outl)))
                fdb.lobjSet(new object[] { "OUTL", "INS" }, "HOR");

            int isFull = 1;
            if (!fdb.lobjGet(new object[] { "OUTL", "FULL" }, ref (isFull)))
                fdb.lobjSet(new object[] { "OUTL", "FULL" }, 1);

            // isTxt, isFull and txtgen are reused as read targets here; gen was already stored, so
            // reading OUTL/TXTGEN, which defaults to 108 rather than 64, does not touch GRID/GEN.
            if (!fdb.lobjGet(new object[] { "OUTL", "IS_TXT" }, ref (isTxt)))
                fdb.lobjSet(new object[] { "OUTL", "IS_TXT" }, 1);

            int isDim = 1;
            if (!fdb.lobjGet(new object[] { "OUTL", "IS_DIM" }, ref (isDim)))
                fdb.lobjSet(new object[] { "OUTL", "IS_DIM" }, 1);

            if (!fdb.lobjGet(new object[] { "OUTL", "TXTGEN" }, ref (txtgen)))
                fdb.lobjSet(new object[] { "OUTL", "TXTGEN" }, 108);

            // TXTLINE defaults to the two-element array {0, 64} when absent.
            int[] txtLine = new int[] {0, 64};
            if (!fdb.lobjGet(new object[] { "OUTL", "TXTLINE" }, ref (txtLine)))
                fdb.lobjSet(new object[] { "OUTL", "TXTLINE" }, txtLine);

            int[] txtSequ = new int[0];
            // TXTSEQU has no fixed default: when the file lacks it, it is copied from gen only if
            // gen holds one, otherwise the key stays absent.
            if (!fdb.lobjGet(new object[] { "OUTL", "TXTSEQU" }, ref (txtSequ)))
                if (gen.get("TXTSEQU", ref (txtSequ)))
                    fdb.lobjSet(new object[] { "OUTL", "TXTSEQU" }, txtSequ);

            /*  Generator fuer die Umrandung */
            ldr = Main.ldrSubtypes();
            // Guards against a null subtype table, as the GRID lookup above does.
            if (ldr == null) ldr = new DataItem();

            src = "";
            ldr.get(new object[] { "GRID_OUTL", "SOURCE" }, ref (src));

            /*   Generierungs-Parameter */
            DataItem ldr2 = null;
            key = new DataKey();
            key.set(new object[] { "OUTL", "LDR" });
            if (fdb != null) ldr2 = fdb.get(key);

            object[] names = new object[0];
            // The stored OUTL/LDR record is loaded into the configuration only if it has at least
            // one key with a non-empty name; a record whose sole key is "" leaves names empty
            // after the removal, and the configuration under src is left as it was.
            if (ldr2 != null) ldr2.getKeyList(ref (names));
            names = CplArray.Remove<object>(names, "");
            if (names.Length > 0) {
                DataItem ldr3 = null;
                key = new DataKey();
                key.set(new object[] { "OUTL", "LDR" });
                if (fdb != null) ldr3 = fdb.get(key);
                Main.cfgSet(src, ldr3);
            }

            // As with the line IDs, ath_grid_ldr_outl_init runs between load and save, and the
            // configuration under src is then written to OUTL/LDR.
            ath_grid_ldr_outl_init();
            fdb.lobjSet(new object[] { "OUTL", "LDR" }, Main.cfgGet(src));

            /*   Listing */
            if (!fdb.lobjGet(new object[] { "LIST", "FULL" }, ref (isFull)))
                fdb.lobjSet(new object[] { "LIST", "FULL" }, 1);

            int tab = 2;
            if (!fdb.lobjGet(new object[] { "LIST", "TAB" }, ref (tab)))
                fdb.lobjSet(new object[] { "LIST", "TAB" }, 2);

            string idRect = "";
            if (!fdb.lobjGet(new object[] { "LIST", "ID_RECT" }, ref (idRect)))
                fdb.lobjSet(new object[] { "LIST", "ID_RECT" }, "");

            // ID_RECT, ID_SLANT, ID_ARC and ID_NOTCH default to "", "/", ")" and "<" respectively.
            string idSlant = "/";
            if (!fdb.lobjGet(new object[] { "LIST", "ID_SLANT" }, ref (idSlant)))
                fdb.lobjSet(new object[] { "LIST", "ID_SLANT" }, "/");

            string idArc = ")";
            if (!fdb.lobjGet(new object[] { "LIST", "ID_ARC" }, ref (idArc)))
                fdb.lobjSet(new object[] { "LIST", "ID_ARC" }, ")");

            string idNotch = "<";
            if (!fdb.lobjGet(new object[] { "LIST", "ID_NOTCH" }, ref (idNotch)))
                fdb.lobjSet(new object[] { "LIST", "ID_NOTCH" }, "<");

            string country = "";
            if (!Main.cfgGet(new object[] { "*GRID*", "COUNTRY" }, ref (country))) {
                string defCountry = "";
                Main.cfgGet("_COUNTRY", ref (defCountry));
                Main.cfgSet(new object[] { "*GRID*", "COUNTRY" }, defCountry);
            }

            // The file is closed only after all reads and writes.
            DtaFilePointer.close(ref (fdb));
            return gen;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            Main.cfgSet(new object[] { "*GRID*", "MODE" }, "MAIN");
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            Main.cfgSet(new object[] { "*GRID*", "MODE" }, "MAIN");
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, before the base form releases
            // its own resources.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    };
}
