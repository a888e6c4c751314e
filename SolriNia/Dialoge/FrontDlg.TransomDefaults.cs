/*
 * Fills the transom controls of the front dialog from the current FRONT object's data file and the
 * global config. It opens the file, settles which transom type and position (ACT) to use, and
 * writes both back to config. It then sets the SSG checkboxes, the equal checkbox, the type combo
 * and the size text boxes. The distance defaults are filled before the file is closed.
 */
using System;
using System.Windows.Forms;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        /// <summary>
        /// The running flag stays set for the whole fill and is cleared only after the distance
        /// defaults have run and the file pointer is closed.
        /// </summary>
        private void ath_front_transom_defaults()
        {
            m_defaults_is_running = true;
            Object[] key;
            Cpl_Net.Ename ent = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer fptr = new Cpl_Net.DtaFilePointer();
            // If editObj reports false, fptr stays the unopened pointer from the line above, and
            // all later reads go through it.
            if (Cpl_Net.Main.editObj(ref ent, "FRONT"))
                fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Object_Front, Cpl_Net.DtaFilePointer.kReadWrite,
                    ent, null);
            String cons = "";
            fptr.lobjGet("CONS", ref cons);
            int transom_equal = 0;
            // Only the value 1 counts as equal; any other value read here fails every later "== 1"
            // test.
            if (fptr.lobjGet(key = new Object[] { "TRANSOM", "EQUAL" }, ref transom_equal) && transom_equal == 1)
                transom_equal = 1;
            Cpl_Net.DataItem transom = null;
            transom = cpl_front_transom_types(fptr);

            string default_transom = "";
            Cpl_Net.Main.cfgGet(key = new Object[] { "*FRONT*", "TRANSOM", "TYPE" }, ref default_transom);
            var names = new Object[0];
            if (transom != null)
                transom.getKeyList(ref names);
            // The configured type is kept only if it is one of the file's transom keys; otherwise
            // the first key is used. For example, config "X" with keys ["A","B"] gives "A". With
            // no keys, the config value stands.
            if (names.Length > 0 && (Array.IndexOf(names, default_transom) == -1))
                default_transom = names[0].ToString();
            var transom_dist = new Cpl_Net.DataItem();
            Cpl_Net.DataKey transom_key = new Cpl_Net.DataKey();
            transom_key.set(key = new Object[] { "TRANSOM", "INT", "DIST" });
            if (fptr != null) transom_dist = fptr.get(transom_key);
            transom_key = new Cpl_Net.DataKey();
            transom_key.set(key = new Object[] { "TRANSOM", "INT", "ANGLE" });
            var transom_angle = new Cpl_Net.DataItem();
            if (fptr != null) transom_angle = fptr.get(transom_key);
            int[] act = new int[0];
            var d_act = new double[0];
            // The config stores positions as doubles. Convert.ToInt32 rounds to nearest even, so
            // 2.5 becomes 2 and 3.5 becomes 4.
            if (Cpl_Net.Main.cfgGet(key = new object[] { "*FRONT*", "TRANSOM", "ACT" }, ref d_act))
            {
                for (int i = 0; i < d_act.Length; i++)
                    act = CplArray.Append(act, Convert.ToInt32(d_act[i]));
            }
            // An empty or missing ACT list falls back to position 0, so act[0] is always readable
            // below.
            if (act.Length == 0)
                act = new[] { 0 };
            string transom_mode = "";
            Cpl_Net.Main.cfgGet(key = new object[] { "*FRONT*", "TRANSOM", "MODE" }, ref transom_mode);
            int[] axis_locked = new int[0];
            axis_locked = cpl_front_axis_locked(fptr, "TRANSOM");
            int[] dist_locked = new int[0];
            dist_locked = cpl_front_dist_locked(fptr, "TRANSOM");
            int[] dlo_locked = new int[0];
            dlo_locked = cpl_front_dlo_locked(fptr, "TRANSOM");
            int transom_geo_locked;
            // Any axis, distance or DLO lock on the transom locks its geometry. This later
            // disables the width box and can disable the equal checkbox.
            if (axis_locked.Length > 0 || dist_locked.Length > 0 || dlo_locked.Length > 0)
                transom_geo_locked = 1;
            else
                transom_geo_locked = 0;
            bool transom_is_locked = transom_geo_locked != 0;
            // The settled type and position list go back to config, so the next run starts from
            // valid values.
            Cpl_Net.Main.cfgSet(key = new Object[] { "*FRONT*", "TRANSOM", "TYPE" }, default_transom);
            Cpl_Net.Main.cfgSet(key = new Object[] { "*FRONT*", "TRANSOM", "ACT" }, act);

            string glazing_type = "";

            fptr.lobjGet(key = new Object[] { "GLAZING", "TYPE" }, ref glazing_type);

            // COVER glazing turns both SSG checkboxes off and disables them, whatever the file
            // holds.
            if (glazing_type == "COVER")
            {
                chk_is_ssg2.Enabled = false;
                chk_is_ssg2.Checked = false;

                chk_is_ssg4.Enabled = false;
                chk_is_ssg4.Checked = false;
            }
            else
            {
                chk_is_ssg2.Enabled = true;
                // SSG2 is checked when the selected type has no SSG entry.
                chk_is_ssg2.Checked = fptr.get(new Cpl_Net.DataKey(key = new Object[] { "TRANSOM", default_transom, "SSG" })) == null;

                if (act.Length == 0)
                    act = new[] { 0 };
                // Position 0 is the sill, NBR+1 is the head, and anything between is interior.
                // With NBR = 2, ACT 3 reads HEAD and ACT 1 reads INT. The equal flag forces HEAD.
                int default_transom_act = act[0];
                int last_int_act = 0;
                fptr.lobjGet(key = new Object[] { "TRANSOM", "INT", "NBR" }, ref last_int_act);
                last_int_act++;

                bool is_ssg2 = false;
                bool is_ssg4 = true;
                if (transom_equal == 1)
                {
                    is_ssg4 = true;
                    if (!fptr.lobjGet(key = new Object[] { "TRANSOM", "HEAD", "SSG" }, ref is_ssg4))
                        is_ssg2 = true;
                }
                else if (default_transom_act == 0)
                {
                    is_ssg4 = true;
                    if (!fptr.lobjGet(key = new Object[] { "TRANSOM", "SILL", "SSG" }, ref is_ssg4))
                        is_ssg2 = true;
                }
                else if (default_transom_act == last_int_act)
                {
                    is_ssg4 = true;
                    if (!fptr.lobjGet(key = new Object[] { "TRANSOM", "HEAD", "SSG" }, ref is_ssg4))
                        is_ssg2 = true;
                }
                else
                {
                    is_ssg4 = true;
                    if (!fptr.lobjGet(key = new Object[] { "TRANSOM", "INT", "SSG" }, ref is_ssg4))
                        is_ssg2 = true;
                }
                // is_ssg2 is set when the SSG value for the chosen position could not be read.
                if (is_ssg2)
                {
                    Cpl_Net.DataItem transom_differ = null;
                    transom_key = new Cpl_Net.DataKey();
                    transom_key.set(key = new Object[] { "TRANSOM", "DIFFER", default_transom_act });
                    if (fptr != null)
                        transom_differ = fptr.get(transom_key);
                    // SSG4 can be edited only when a DIFFER entry exists for this position. It is
                    // checked when that entry has no readable SSG value.
                    chk_is_ssg4.Enabled = transom_differ != null;
                    is_ssg4 = true;
                    chk_is_ssg4.Checked = !fptr.lobjGet(key = new Object[] { "TRANSOM", "DIFFER", default_transom_act, "SSG" }, ref is_ssg4);
                }
                else
                {
                    chk_is_ssg4.Enabled = false;
                    chk_is_ssg4.Checked = false;
                }
            }
            chk_transom_equal.Checked = (transom_equal == 1);
            // When the transom is already equal, the checkbox stays enabled even under a lock, so
            // equal can still be switched off.
            chk_transom_equal.Enabled = (transom_equal == 1) || !(transom_is_locked);
            int transom_type_index = -1;
            cb_transom_type.Items.Clear();
            names = new Object[0];
            if (transom != null)
                transom.getKeyList(ref names);
            // Only string keys add entries. The combo shows each key's stored value, and the index
            // of the key matching the default type is remembered.
            for (int i = 0; i < names.Length; i++)
            {
                if (names[i].GetType() == typeof(string))
                {
                    var value = "";
                    transom.get(names[i], ref value);
                    cb_transom_type.Items.Insert(i, value);
                    if (default_transom == names[i].ToString())
                        transom_type_index = i;
                }
            }
            // If no key matched, the combo is left with no selection set.
            if (!(transom_type_index == -1))
                cb_transom_type.SelectedIndex = transom_type_index;

            double val = 0.0d;

            // A text box is updated only when its value is read, so a missing key leaves the
            // previous contents in place.
            if (fptr.lobjGet(key = new Object[] {"TRANSOM", default_transom, "WIDTH"}, ref val))
                tb_transom_width.setVal(val);

            // Only width follows the geometry lock; depth, gap and stock stay editable.
            tb_transom_width.Enabled = (transom_is_locked) ? false : true;

            val = 0.0d;
            if (fptr.lobjGet(key = new Object[] {"TRANSOM", default_transom, "DEPTH"}, ref val))
                tb_transom_depth.setVal(val);

            val = 0.0d;
            if (fptr.lobjGet(key = new Object[] {"TRANSOM", default_transom, "GAP"}, ref val))
                tb_transom_gap.setVal(val);

            val = 0.0d;
            if (fptr.lobjGet(key = new Object[] {"TRANSOM", default_transom, "STOCK"}, ref val))
                tb_transom_stock.setVal(val);

            // This runs while the file is still open and the running flag is still set.
            ath_front_transom_dist_defaults();

            Cpl_Net.DtaFilePointer.close(ref fptr);
            m_defaults_is_running = false;
        }
    }
}
