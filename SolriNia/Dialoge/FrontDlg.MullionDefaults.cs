/*
 * Fills the mullion section of the front dialog from the stored data of the "FRONT" object and
 * from the configuration store. It reads the equal flag, the mullion type, the active mullion
 * indices and the lock state, then sets the two SSG check boxes from SSG entries chosen by glazing
 * type and mullion position. It writes the chosen type and active list back to configuration,
 * fills the type combo and calls the distance defaults method. It then fills the width, depth, gap
 * and stock fields before closing the data pointer, with m_defaults_is_running held true for the
 * whole run.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : Basics.CplForm
    {
        private void ath_front_mullion_defaults()
        {
            m_defaults_is_running = true;
            object[] key;
            Ename ent = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            // When Main.editObj returns true, fp is replaced by a read-write pointer on that
            // entity; otherwise it keeps the default-constructed instance.
            if (Main.editObj(ref ent, "FRONT")) fp = DtaFilePointer.open(DtaType.EXP, DtaFilePointer.kReadWrite, ent, null);

            string mode = "";
            fp.lobjGet("CONS", ref mode);

            bool isEqual = false;

            int set = 0;
            key = new object[] { "MULLION", "EQUAL" };
            if (fp.lobjGet(key, ref set) && set == 1) isEqual = true;

            DataItem MullionType = null;
            MullionType = cpl_front_mullion_types(fp);

            string use = "";
            key = new object[] { "*FRONT*", "MULLION", "TYPE" };
            Main.cfgGet(key, ref use);
            key = new object[0];
            if (MullionType != null) MullionType.getKeyList(ref key);
            // A configured type missing from the available keys falls back to the first key, e.g.
            // "B" with keys {"A","C"} becomes "A"; with no keys the configured value stays.
            if (key.Length > 0 && Array.IndexOf(key, use) == -1) use = key[0].ToString();

            DataItem MullionDefs = new DataItem();
            DataKey c_inner_dist = new DataKey();
            c_inner_dist.set(new object[] { "MULLION", "INT", "DIST" });
            if (fp != null) MullionDefs = fp.get(c_inner_dist);

            int[] active = new int[0];
            key = new object[] { "*FRONT*", "MULLION", "ACT" };
            double[] Value = new double[0];
            // The configuration stores the indices as doubles, so {0.0, 2.0} becomes {0, 2}.
            if (Main.cfgGet(key, ref Value)) { for (int i = 0; i < Value.Length; i++) active = CplArray.Append(active, Convert.ToInt32(Value[i])); }

            // An empty list becomes a single zero entry, so active[0] can always be read further
            // down.
            if (active.Length == 0) active = new int[1];

            string relation = "";
            key = new object[] { "*FRONT*", "MULLION", "REL" };
            Main.cfgGet(key, ref relation);

            int[] usedA = new int[0];
            usedA = cpl_front_axis_locked(fp, "MULLION");

            int[] usedD = new int[0];
            usedD = cpl_front_dist_locked(fp, "MULLION");

            int[] usedDLo = new int[0];
            usedDLo = cpl_front_dlo_locked(fp, "MULLION");

            // True when any axis, distance or DLO lock list is non-empty; this disables the width
            // field, and disables the equal box unless equal is already set.
            bool unlocked = usedA.Length > 0 || usedD.Length > 0 || usedDLo.Length > 0;

            string sMode = "";
            fp.lobjGet(new object[] { "GLAZING", "TYPE" }, ref sMode);
            // Cover glazing clears and disables both SSG boxes.
            if (sMode == "COVER")
            {
                chk_is_ssg1.Enabled = false;
                chk_is_ssg1.Checked = false;
                chk_is_ssg3.Enabled = false;
                chk_is_ssg3.Checked = false;
            }
            else
            {
                chk_is_ssg1.Enabled = true;
                // Checked when the selected type has no SSG entry.
                chk_is_ssg1.Checked = fp.get(new DataKey(new object[] { "MULLION", use, "SSG" })) == null;

                if (active.Length == 0) active = new int[1];
                int first = active[0];

                int last = 0;
                fp.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref last);
                // Index one past the stored inner count, e.g. NBR 3 gives 4, so a first index of 0
                // or 4 reads the outer SSG value and any other reads the inner one.
                last++;

                bool exit = false;
                bool have_ssg = true;
                if (isEqual)
                {
                    have_ssg = true;
                    if (fp.lobjGet(new object[] { "MULLION", "OUT", "SSG" }, ref have_ssg) == false) exit = true;
                }
                else
                {
                    if (first == 0 || first == last)
                    {
                        have_ssg = true;
                        if (fp.lobjGet(new object[] { "MULLION", "OUT", "SSG" }, ref have_ssg) == false) exit = true;
                    }
                    else
                    {
                        have_ssg = true;
                        if (fp.lobjGet(new object[] { "MULLION", "INT", "SSG" }, ref have_ssg) == false) exit = true;
                    }
                }

                // Reached only when the SSG value could not be read; ssg3 is enabled only if a
                // DIFFER entry exists for the first active index, and checked when that entry has
                // no SSG value.
                if (exit)
                {
                    DataItem type = null;
                    c_inner_dist = new DataKey();
                    c_inner_dist.set(new object[] { "MULLION", "DIFFER", first });

                    if (fp != null) type = fp.get(c_inner_dist);
                    chk_is_ssg3.Enabled = type != null;
                    have_ssg = true;
                    key = new object[] { "MULLION", "DIFFER", first, "SSG" };
                    chk_is_ssg3.Checked = !fp.lobjGet(key, ref have_ssg);
                }
                else
                {
                    chk_is_ssg3.Enabled = false;
                    chk_is_ssg3.Checked = false;
                }
            }

            key = new object[] { "*FRONT*", "MULLION", "TYPE" };
            // The fallback type and the padded active list are stored back, so the next run starts
            // from them.
            Main.cfgSet(key, use);

            key = new object[] { "*FRONT*", "MULLION", "ACT" };
            Main.cfgSet(key, active);

            chk_mullion_equal.Checked = isEqual;
            chk_mullion_equal.Enabled = isEqual || !unlocked;

            int typePos = -1;
            cb_mullion_type.Items.Clear();
            key = new object[0];
            if (MullionType != null) MullionType.getKeyList(ref key);

            for (int i = 0; i < key.Length; i++)
            {
                // Only string keys produce entries, each showing the name stored under that key;
                // typePos remembers the entry matching use.
                if (key[i].GetType() == typeof(string))
                {
                    string name = "";
                    MullionType.get(key[i], ref name);
                    cb_mullion_type.Items.Insert(i, name);
                    if (use == key[i].ToString()) typePos = i;
                }
            }
            if (typePos != -1) cb_mullion_type.SelectedIndex = typePos;

            // Runs after the type combo is filled and the configuration is updated, and while fp
            // is still open.
            ath_front_mullion_dist_defaults();

            double dbl_Value = 0.0;
            key = new object[] { "MULLION", use, "WIDTH" };
            // A field changes only when its value is found; otherwise it keeps what it showed
            // before.
            if (fp.lobjGet(key, ref dbl_Value)) tb_mullion_width.setVal(dbl_Value);
            tb_mullion_width.Enabled = !unlocked;

            dbl_Value = 0.0;
            key = new object[] { "MULLION", use, "DEPTH" };
            if (fp.lobjGet(key, ref dbl_Value)) tb_mullion_depth.setVal(dbl_Value);

            dbl_Value = 0.0;
            key = new object[] { "MULLION", use, "GAP" };
            if (fp.lobjGet(key, ref dbl_Value)) tb_mullion_gap.setVal(dbl_Value);

            dbl_Value = 0.0;
            key = new object[] { "MULLION", use, "STOCK" };
            if (fp.lobjGet(key, ref dbl_Value)) tb_mullion_stock.setVal(dbl_Value);

            // The pointer is closed only after every read is done.
            DtaFilePointer.close(ref fp);
            m_defaults_is_running = false;
        }
    }
}
