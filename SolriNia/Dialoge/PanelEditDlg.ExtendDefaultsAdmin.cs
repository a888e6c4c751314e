/*
 * Fills the panel-edit dialog's controls from the panel being edited and carries out its
 * administration commands. extend_defaults opens the panel and its batch data and picks the
 * current SN entry: the one stored in the config under SNR, or else the lowest key. It reads that
 * entry's seal, resin, edge, chamfer, fill, coat, material and layer values and sets the grid,
 * combo boxes, check boxes and buttons from them. admin_action runs one command per key, writes
 * the result into the panel data and refills through defaults0 and admin_defaults, which sets the
 * label, order and country controls. Both fill methods raise m_defaults_is_running while they run,
 * so admin_action called in that window does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows.Forms;



using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    public partial class PanelEditDlg : SolriNia.Basics.CplForm
    {
        //==============================================================================================================
        private void extend_defaults()
        {
            // Raised before any control is touched and cleared only at the very end, so
            // admin_action ignores calls made while the controls are being filled.
            m_defaults_is_running = true;
            Cpl_Net.DataItem data;

            data = null;
            bool ok;

            //--------------------------------------------------------------------------------------------------------
            // Initialisieren des aktuellen Panels
            //--------------------------------------------------------------------------------------------------------
            Cpl_Net.Ename obj = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer panel = new Cpl_Net.DtaFilePointer();

            // If editObj returns false, panel stays a freshly constructed pointer that was never
            // opened, and the reads below run against it.
            if (Cpl_Net.Main.editObj(ref obj, "PANEL"))
            {
                panel = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kPanel_3D_0, Cpl_Net.DtaFilePointer.kReadWrite, obj, null);
            }

            Cpl_Net.lUnit units = Cpl_Net.lUnit.kUnitless;

            // INSUNIT is read from the panel's root entry (empty first key); when the panel does
            // not carry it, the current drawing unit is used instead. The result becomes the base
            // unit of grid column 0.
            if (!panel.lobjGet(new object[2] { "", "INSUNIT" }, ref units))
            {
                units = Cpl_Net.Main.acadUnitGet();
            }


            //--------------------------------------------------------------------------------------------------------
            // Initialisieren der Panelbatches
            //--------------------------------------------------------------------------------------------------------
            Cpl_Net.DtaFilePointer batches = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kBatch_3D_0, Cpl_Net.DtaFilePointer.kReadWrite, obj);

            //-------------------------------------------------
            // SNN-Referenzen sammeln und Sortieren
            //-------------------------------------------------
            object[] snn_keys = new object[0];

            // Collects the SN keys of the batch data. Sorting matters: the position of the chosen
            // SN in this array is used later as the grid row to select.
            batches.dir("SN", ref snn_keys);

            Array.Sort(snn_keys);

            //-------------------------------------------------
            // Aktuelle SNN
            //-------------------------------------------------
            int snn = -1;
            Cpl_Net.Main.cfgGet(new object[2] { "*PANEL_EDIT*", "SNR" }, ref snn);

            // A stored number that no longer exists falls back to the lowest key, e.g. keys
            // {1,2,3} and stored 7 gives 1. With no keys at all, snn keeps the stored value or -1.
            // The cast assumes the keys are ints.
            if (snn_keys.Length > 0 && !CplArray.Contains<object>(snn_keys, snn))
            {
                snn = (int)snn_keys[0];
            }

            //-------------------------------------------------
            // Daten
            //-------------------------------------------------
            Cpl_Net.DataItem snn_o = null;

            // The empty DataItem fallbacks here and below let every later get simply fail and keep
            // its default, instead of dereferencing null.
            if ((object)(batches) != null)
            {
                snn_o = batches.get("SN");
            }

            if ((object)(snn_o) == null)
            {
                snn_o = new Cpl_Net.DataItem();
            }

            Cpl_Net.DataKey seal_o = new Cpl_Net.DataKey();
            // Path {snn, "SEAL"} selects the seal sub-entry of the current SN.
            seal_o.set(new object[2] { snn, "SEAL" });

            Cpl_Net.DataItem seal_o2 = new Cpl_Net.DataItem();

            if ((object)(snn_o) != null)
            {
                seal_o2 = snn_o.get(seal_o);
            }

            if ((object)(seal_o2) == null)
            {
                seal_o2 = new Cpl_Net.DataItem();
            }

            string seal = "";
            seal_o2.get("TYPE", ref seal);
            // A seal TYPE of "NUL" is treated exactly like a missing seal: an empty string, which
            // disables the seal controls.
            seal = (seal != "NUL") ? seal : "";

            // batches_o is the same object as snn_o; every read below addresses a field under the
            // current SN as {snn, field}.
            Cpl_Net.DataItem batches_o = snn_o;

            string resin = "";
            batches_o.get(new object[2] { snn, "RESIN" }, ref resin);

            string edge = "";
            // The success flag of this read, not the value, decides whether the edge controls are
            // active. An EDGE entry that exists but is an empty string still enables them.
            bool isAdhesEnable = batches_o.get(new object[2] { snn, "EDGE" }, ref edge);

            // A right angle (π/2) is kept as the edge angle when the SN has no EDGE_ANG.
            double edge_ang = Math.PI / 2;
            data = batches_o;
            ok = data.get(new object[2] { snn, "EDGE_ANG" }, ref edge_ang);

            // -1.0 marks "no chamfer"; the chamfer section tests exactly this value.
            double chamfer = -1.0;
            data = batches_o;
            ok = data.get(new object[2] { snn, "CHAMFER" }, ref chamfer);

            string fill = "";
            data = batches_o;
            ok = data.get(new object[2] { snn, "FILL" }, ref fill);

            string coat_w = "";
            data = batches_o;
            ok = data.get(new object[2] { snn, "COAT_W" }, ref coat_w);

            string coat_r = "";
            data = batches_o;
            ok = data.get(new object[2] { snn, "COAT_R" }, ref coat_r);

            string mat = "";
            data = batches_o;
            ok = data.get(new object[2] { snn, "MAT" }, ref mat);

            // Stores the SN actually chosen, so the next fill starts from it even after a
            // fallback.
            Cpl_Net.Main.cfgSet(new object[2] { "*PANEL_EDIT*", "SNR" }, snn);

            ath_panel_sn_gen(panel);


            // Column 0 shows floats in the panel's units with the drawing's unit format and two
            // decimals.
            CplColumnProp colprop = new CplColumnProp();
            colprop.baseUnits = units;
            colprop.format = Cpl_Net.Main.lunits();
            colprop.type = CplDataGridView.DataType.kFloat;
            colprop.prec = 2;
            colprop.flag = 1 | 4 | 2 | 64;
            colprop.align = CplColumnProp.ColumnAlign.A_MiddleCenter;
            sn_lst2_dgv.setColProp(0, colprop);

            ArrayList lst = new ArrayList();

            if ((object)(panel) != null)
            {
                // Builds one object[] row per list entry from the whole panel data. Without a
                // panel the list stays empty, and the grid is cleared.
                lst = ath_panel_sn_lst(panel.get(null), false, 0);
            }

            for (int i = 0; i < lst.Count; i++)
            {
                // Existing rows are updated in place. The next call drops surplus rows, e.g. 5 old
                // rows and 3 entries leaves rows 0–2.
                sn_lst2_dgv.UpdateLine(i, (object[])lst[i]);
            }

            sn_lst2_dgv.RemoveLinesFrom(lst.Count);

            // n is the index of snn in the sorted keys and is used as the grid row. The grid must
            // therefore have more than n rows, or Rows[n] throws.
            int n = CplArray.Contains<object>(snn_keys, snn) ? CplArray.IndexOf<object>(snn_keys, snn) : -1;

            if (n != -1 && !rowChanged)
            {
                sn_lst2_dgv.CurrentCell = sn_lst2_dgv.Rows[n].Cells[0];
                sn_lst2_dgv.Rows[n].Selected = true;
            }

            // The grid is disabled when no SN could be chosen.
            sn_lst2_dgv.Enabled = snn != -1;

            // Columns 0 and 1 are made read-only on every row after each refill.
            for (int j = 0; j < sn_lst2_dgv.RowCount; j++)
            {
                sn_lst2_dgv.setReadOnly(j, 0, true);
                sn_lst2_dgv.setReadOnly(j, 1, true);
            }

            //--------------------------------------------------------
            // SEAL-Objekt
            //--------------------------------------------------------
            seal_cb.Items.Clear();

            if (seal.Length > 0)
            {
                data = Cpl_Net.Main.cfgGet(new object[3] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "SEAL" });

                object[] sealtypes = new object[0];

                if ((object)(data) != null)
                {
                    data.getKeyList(ref sealtypes);
                }

                // The seal type named "SEAL" itself is offered only for material SPACE.
                if (mat != "SPACE" && CplArray.Contains<object>(sealtypes, "SEAL"))
                {
                    sealtypes = CplArray.Remove<object>(sealtypes, "SEAL");
                }

                // Each key must be a string. The combo shows the translated LABEL when the config
                // has a non-empty one, otherwise the raw key, one item per key in key order.
                foreach (string type in sealtypes)
                {
                    string label = "";

                    if (Cpl_Net.Main.cfgGet(new object[5] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "SEAL", type, "LABEL" }, ref label) && label != "")
                    {
                        seal_cb.Items.Add(Cpl_Net.Main.dLabel(label));
                    }
                    else
                    {
                        seal_cb.Items.Add(type);
                    }
                }

                // Because items were added one per key in the same order, the key's index is also
                // the combo index. The count check stops a mismatch from throwing.
                if (sealtypes.Length > 0 && CplArray.Contains<object>(sealtypes, seal))
                {
                    int index = CplArray.IndexOf<object>(sealtypes, seal);

                    if (seal_cb.Items.Count > index)
                    {
                        seal_cb.SelectedIndex = index;
                    }
                }
            }

            seal_cb.Enabled = seal.Length > 0;
            is_seal_chk.Checked = seal.Length > 0;
            // The seal check box cannot be changed while the SN has resin.
            is_seal_chk.Enabled = resin.Length == 0;
            seal_edit_btn.Enabled = seal.Length > 0;

            //--------------------------------------------------------
            // RESIN-Objekt
            //--------------------------------------------------------
            resin_cb.Items.Clear();

            // Resin choices are listed only when the SN has resin, but the key lookup below runs
            // in every case. With an empty combo, the count check prevents any selection.
            if (resin.Length > 0)
            {
                data = Cpl_Net.Main.cfgGet(new object[3] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "RESIN" });

                object[] resintypes = new object[0];

                if ((object)(data) != null)
                {
                    data.getKeyList(ref resintypes);
                }

                foreach (string type in resintypes)
                {
                    string label = "";

                    if (Cpl_Net.Main.cfgGet(new object[5] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "RESIN", type, "LABEL" }, ref label) && label != "")
                    {
                        resin_cb.Items.Add(Cpl_Net.Main.dLabel(label));
                    }
                    else
                    {
                        resin_cb.Items.Add(type);
                    }
                }
            }

            // The same config node is read again for selecting the item; the keys are in the same
            // order as the items added above.
            data = Cpl_Net.Main.cfgGet(new object[3] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "RESIN" });

            object[] resinkeys = new object[0];

            if ((object)(data) != null)
            {
                data.getKeyList(ref resinkeys);
            }

            if (resinkeys.Length > 0 && CplArray.Contains<object>(resinkeys, resin))
            {
                int index = CplArray.IndexOf<object>(resinkeys, resin);

                if (resin_cb.Items.Count > index)
                {
                    resin_cb.SelectedIndex = index;
                }
            }

            resin_cb.Enabled = resin.Length > 0;
            is_resin_chk.Checked = resin.Length > 0;
            is_resin_chk.Enabled = ath_panel_resin_enable(snn, snn_o);
            resin_edit_btn.Enabled = resin.Length > 0;

            //--------------------------------------------------------
            // EDGE-Objekt
            //--------------------------------------------------------
            edge_cb.Items.Clear();

            // Edge choices are listed only when the SN has an EDGE entry.
            if (isAdhesEnable)
            {
                data = Cpl_Net.Main.cfgGet(new object[3] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "EDGE" });

                object[] edgetypes = new object[0];

                if ((object)(data) != null)
                {
                    data.getKeyList(ref edgetypes);
                }

                foreach (string type in edgetypes)
                {
                    string label = "";

                    if (Cpl_Net.Main.cfgGet(new object[5] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "EDGE", type, "LABEL" }, ref label) && label != "")
                    {
                        edge_cb.Items.Add(Cpl_Net.Main.dLabel(label));
                    }
                    else
                    {
                        edge_cb.Items.Add(type);
                    }
                }
            }

            // The second read of the EDGE keys serves only to find the index of the stored edge
            // type.
            if (isAdhesEnable)
            {
                data = Cpl_Net.Main.cfgGet(new object[3] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "EDGE" });

                object[] edgetypes = new object[0];

                if ((object)(data) != null)
                {
                    data.getKeyList(ref edgetypes);
                }

                if (edgetypes.Length > 0 && CplArray.Contains<object>(edgetypes, edge))
                {
                    int index = CplArray.IndexOf<object>(edgetypes, edge);

                    if (edge_cb.Items.Count > index)
                    {
                        edge_cb.SelectedIndex = index;
                    }
                }
            }

            edge_cb.Enabled = isAdhesEnable;
            is_edge_chk.Checked = isAdhesEnable;

            string gen_type = "";
            data = snn_o;
            data.get(new object[3] { snn, "GEN", "TYPE" }, ref gen_type);

            // The edge check box is editable only when the SN has neither seal nor resin and its
            // GEN/TYPE is "FOLIE".
            is_edge_chk.Enabled = !(seal.Length > 0 || resin.Length > 0 || gen_type != "FOLIE");
            edge_edit_btn.Enabled = isAdhesEnable;

            // The angle is shown only while the edge box is checked, which here means an EDGE
            // entry exists. Otherwise the field is blanked.
            if (is_edge_chk.Checked)
            {
                edge_ang_tb.setVal(edge_ang);
            }
            else
            {
                edge_ang_tb.Text = "";
            }

            edge_ang_tb.Enabled = isAdhesEnable;

            //--------------------------------------------------------
            // CHAMFER-Objekt
            //--------------------------------------------------------
            if (chamfer != -1.0)
            {
                // CHAMFER_FLAG defaults to 3 (both bits), so both chamfer boxes start checked when
                // the SN has no flag.
                int flag = 3;
                snn_o.get(new object[2] { snn, "CHAMFER_FLAG" }, ref flag);

                // The flag read from the batch is written into the panel's own SN entry. The else
                // branch removes it by setting null.
                panel.lobjSet(new object[3] { "SN", snn, "CHAMFER_FLAG" }, flag);
                chamfer_tb.setVal(chamfer);
                chamfer_tb.Enabled = true;

                // Bit 1 drives the first chamfer box and bit 2 the second, e.g. flag 2 gives first
                // unchecked, second checked.
                is_chamfer1_chk.Checked = (1 == (1 & flag));
                is_chamfer1_chk.Enabled = true;

                is_chamfer2_chk.Checked = (2 == (2 & flag));
                is_chamfer2_chk.Enabled = true;
            }
            else
            {
                panel.lobjSet(new object[3] { "SN", snn, "CHAMFER_FLAG" }, null);
                chamfer_tb.Text = "";
                chamfer_tb.Enabled = false;

                is_chamfer1_chk.Checked = false;
                // Without a chamfer value, the boxes can be ticked only when the SN has an edge
                // and no seal or resin.
                is_chamfer1_chk.Enabled = (seal.Length > 0 || resin.Length > 0 ? false : edge.Length > 0);

                is_chamfer2_chk.Checked = false;
                is_chamfer2_chk.Enabled = (seal.Length > 0 || resin.Length > 0 ? false : edge.Length > 0);
            }

            fill_cb.Items.Clear();

            // Fill choices come from config FILL and are listed only when the SN has a fill;
            // selection follows the same index rule as the other lists.
            if (fill.Length > 0)
            {
                data = Cpl_Net.Main.cfgGet(new object[3] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "FILL" });

                object[] filltypes = new object[0];

                if ((object)(data) != null)
                {
                    data.getKeyList(ref filltypes);
                }

                foreach (string type in filltypes)
                {
                    string label = "";

                    if (Cpl_Net.Main.cfgGet(new object[5] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "FILL", type, "LABEL" }, ref label) && label != "")
                    {
                        fill_cb.Items.Add(Cpl_Net.Main.dLabel(label));
                    }
                    else
                    {
                        fill_cb.Items.Add(type);
                    }
                }
            }

            data = Cpl_Net.Main.cfgGet(new object[3] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "FILL" });

            object[] fillkeys = new object[0];

            if ((object)(data) != null)
            {
                data.getKeyList(ref fillkeys);
            }

            if (fillkeys.Length > 0 && CplArray.Contains<object>(fillkeys, fill))
            {
                int index = CplArray.IndexOf<object>(fillkeys, fill);

                if (fill_cb.Items.Count > index)
                {
                    fill_cb.SelectedIndex = index;
                }
            }

            fill_cb.Enabled = fill.Length > 0;
            is_fill_chk.Checked = fill.Length > 0;
            // Fill can be switched only for material SPACE and when there is no resin.
            is_fill_chk.Enabled = (resin.Length > 0 || mat != "SPACE" ? false : true);
            fill_edit_btn.Enabled = fill.Length > 0;

            coat_w_cb.Items.Clear();

            // Both coat lists, W and R, use the same COAT node of the config, so their indices
            // line up with the same keys.
            if (coat_w.Length > 0)
            {
                data = Cpl_Net.Main.cfgGet(new object[3] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT" });

                object[] coattypes = new object[0];

                if ((object)(data) != null)
                {
                    data.getKeyList(ref coattypes);
                }

                foreach (string type in coattypes)
                {
                    string label = "";

                    if (Cpl_Net.Main.cfgGet(new object[5] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT", type, "LABEL" }, ref label) && label != "")
                    {
                        coat_w_cb.Items.Add(Cpl_Net.Main.dLabel(label));
                    }
                    else
                    {
                        coat_w_cb.Items.Add(type);
                    }
                }
            }

            data = Cpl_Net.Main.cfgGet(new object[3] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT" });

            object[] coat_w_keys = new object[0];

            if ((object)(data) != null)
            {
                data.getKeyList(ref coat_w_keys);
            }

            if (coat_w_keys.Length > 0 && CplArray.Contains<object>(coat_w_keys, coat_w))
            {
                int index = CplArray.IndexOf<object>(coat_w_keys, coat_w);

                if (coat_w_cb.Items.Count > index)
                {
                    coat_w_cb.SelectedIndex = index;
                }
            }

            coat_w_cb.Enabled = coat_w.Length > 0;
            is_coat_w_chk.Checked = coat_w.Length > 0;
            // Coats can be switched only when there is no resin and the material is not SPACE;
            // this is the opposite material rule from fill.
            is_coat_w_chk.Enabled = (resin.Length > 0 || mat == "SPACE" ? false : true);
            coat_w_edit_btn.Enabled = coat_w.Length > 0;

            coat_r_cb.Items.Clear();

            if (coat_r.Length > 0)
            {
                data = Cpl_Net.Main.cfgGet(new object[3] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT" });

                object[] coattypes = new object[0];

                if ((object)(data) != null)
                {
                    data.getKeyList(ref coattypes);
                }

                foreach (string type in coattypes)
                {
                    string label = "";

                    if (Cpl_Net.Main.cfgGet(new object[5] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT", type, "LABEL" }, ref label) && label != "")
                    {
                        coat_r_cb.Items.Add(Cpl_Net.Main.dLabel(label));
                    }
                    else
                    {
                        coat_r_cb.Items.Add(type);
                    }
                }
            }

            data = Cpl_Net.Main.cfgGet(new object[3] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT" });

            object[] coat_r_keys = new object[0];

            if ((object)(data) != null)
            {
                data.getKeyList(ref coat_r_keys);
            }

            if (coat_r_keys.Length > 0 && CplArray.Contains<object>(coat_r_keys, coat_r))
            {
                int index = CplArray.IndexOf<object>(coat_r_keys, coat_r);

                if (coat_r_cb.Items.Count > index)
                {
                    coat_r_cb.SelectedIndex = index;
                }
            }

            coat_r_cb.Enabled = coat_r.Length > 0;
            is_coat_r_chk.Checked = coat_r.Length > 0;
            is_coat_r_chk.Enabled = (resin.Length > 0 || mat == "SPACE" ? false : true);
            coat_r_edit_btn.Enabled = coat_r.Length > 0;


            // Insulation-Button
            string layer_type = "";
            data = snn_o;
            data.get(new object[3] { snn, "GEN", "TYPE" }, ref layer_type);

            // A layer GEN/TYPE of "DM" marks insulation: the box is checked and the insulation
            // button enabled.
            if (layer_type == "DM")
            {
                is_ins_chk.Checked = true;
                insulation_btn.Enabled = true;
            }
            else
            {
                is_ins_chk.Checked = false;
                insulation_btn.Enabled = false;
            }

            // Insulation can be toggled only with no resin, no fill, and material SPACE or SYSTEM.
            is_ins_chk.Enabled = resin.Length == 0 && fill.Length == 0 && CplArray.Contains<string>(new string[] { "SPACE", "SYSTEM" }, mat);

            //----------------------------------------------
            // EASY
            //----------------------------------------------
            is_easy_chk.Enabled = Cpl_Net.Main.matEdgeEnable(mat);

            // EASY counts as set when the panel has any entry at SN/snn/EASY, whatever its
            // content.
            bool is_easy = (panel.get(new object[3] { "SN", snn, "EASY" }) != null);

            is_easy_chk.Checked = is_easy;
            easy_obj_btn.Enabled = is_easy;

            // inner_keys is the sorted SN list without its first and last entries, e.g. {1,2,3,4}
            // gives {2,3}. With one or two keys it ends up empty.
            object[] inner_keys = new object[snn_keys.Length];

            if (snn_keys.Length > 0)
            {
                snn_keys.CopyTo(inner_keys, 0);
                inner_keys = CplArray.RemoveAt<object>(inner_keys, 0);

                if (inner_keys.Length > 0)
                {
                    inner_keys = CplArray.RemoveAt<object>(inner_keys, inner_keys.Length - 1);
                }
            }

            // The side box is enabled only for an SN with EASY set that is neither the lowest nor
            // the highest key.
            easy_side_chk.Enabled = (snn != -1 && is_easy != false && CplArray.Contains<object>(inner_keys, snn));

            int side = 0;
            // SIDE defaults to 0, so the side box is checked only when SIDE is explicitly 1.
            panel.lobjGet(new object[4] { "SN", snn, "EASY", "SIDE" }, ref side);

            easy_side_chk.Checked = (is_easy && side == 1);

            image();

            // Both pointers are closed only after image() has run, so the pointers stay open
            // through the whole fill.
            Cpl_Net.DtaFilePointer.close(ref batches);
            Cpl_Net.DtaFilePointer.close(ref panel);

            m_defaults_is_running = false;
        }

        //==============================================================================================================
        private void admin_action(string key)
        {
            // Calls made while a fill method is running are ignored, so control changes made by
            // the code do not write back into the panel.
            if (m_defaults_is_running)
            {
                return;
            }

            Cpl_Net.Ename id = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer fp = new Cpl_Net.DtaFilePointer();

            if (Cpl_Net.Main.editObj(ref id, "PANEL"))
            {
                fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kPanel_3D_0, Cpl_Net.DtaFilePointer.kReadWrite, id, null);
            }


            //---------------------------------------------------------------------------
            // COUNTRY
            //---------------------------------------------------------------------------
            string country = "";

            // The country from the dialog's own config entry wins; the global _COUNTRY is only the
            // fallback.
            if (!Cpl_Net.Main.cfgGet(new object[2] { "*PANEL_EDIT*", "COUNTRY" }, ref country))
            {
                Cpl_Net.Main.cfgGet("_COUNTRY", ref country);
            }

            string name = "";

            // NAME is looked up at the root entry first, then as a top-level key.
            if (!fp.lobjGet(new object[2] { "", "NAME" }, ref name))
            {
                fp.lobjGet("NAME", ref name);
            }

            string label = "";
            fp.lobjGet(new object[2] { "", "LABEL" }, ref label);

            string order = "";
            fp.lobjGet(new object[2] { "", "ORDER" }, ref order);

            Cpl_Net.DataItem data = fp.get("SN");

            object[] snn_keys = new object[0];

            if ((object)(data) != null)
            {
                data.getKeyList(ref snn_keys);
            }

            // An empty key is removed before sorting, so it cannot be chosen as the first SN.
            snn_keys = CplArray.Remove<object>(snn_keys, "");

            Array.Sort(snn_keys);

            int snn = -1;

            Cpl_Net.Main.cfgGet(new object[2] { "*PANEL_EDIT*", "SNR" }, ref snn);

            // Same fallback as in extend_defaults: an unknown stored SN becomes the lowest key.
            if (snn_keys.Length > 0 && !CplArray.Contains<object>(snn_keys, snn))
            {
                snn = (int)snn_keys[0];
            }

            if (key == "restore")
            {
                int restr = 0;

                // The restore dialog is given this window's handle. Result 1 means the data was
                // restored and the whole dialog is rebuilt; result 2 closes the dialog with Yes.
                restr = LanlaVo.LspDlg.ObjRestore("PANEL", 1, this.Handle.ToInt32());

                if (restr == 1)
                {
                    init();
                    defaults0();
                    admin_defaults();
                }
                else if (restr == 2)
                {
                    m_ret = (int)DialogResult.Yes;
                    Close();
                }
            }
            else if (key == "save")
            {
                // The controls are refilled only when the save reports success.
                if (LanlaVo.LspDlg.ObjSave("PANEL"))
                {
                    defaults0();
                    admin_defaults();
                }
            }
            else if (key == "object")
            {
                m_ret = (int)DialogResult.Yes;
                Close();
            }
            else if (key == "reset")
            {
                // Reset replaces the whole panel data with a new item holding only the root TYPE
                // "PANEL".
                data = new Cpl_Net.DataItem();
                data.set(new object[2] { "", "TYPE" }, "PANEL");
                fp.set(null, data);

                defaults0();
                admin_defaults();
            }
            else if (key == "country")
            {
                // The label is shown in the newly chosen country, and that choice is stored for
                // later fills. Other commands still use the country read above.
                string country2 = country_cb.getCountryCode(country_cb.SelectedIndex);

                label_tb.Text = Cpl_Net.Main.bezGet(label, country2);
                Cpl_Net.Main.cfgSet(new object[2] { "*PANEL_EDIT*", "COUNTRY" }, country2);
            }
            else if (key == "label_edit")
            {
                // An empty result leaves the label unchanged. Otherwise the new label is stored
                // and the object header rebuilt from the panel's generated data.
                string label2 = label_edit_btn.Clicked(label, country);

                if (label2.Length > 0)
                {
                    label_tb.Text = Cpl_Net.Main.bezGet(label2, country);
                    label_edit_btn.Enabled = label2 != "";

                    fp.set(new object[2] { "", "LABEL" }, label2);

                    obj_label.Text = Cpl_Net.Main.objLabelHeader(Cpl_Net.Main.panelGen(id));
                }
            }
            else if (key == "label")
            {
                // Validate may rewrite label through ref; the value after validation is what gets
                // stored.
                label_tb.Validate(ref label, country);
                label_edit_btn.Enabled = label != "";

                fp.set(new object[2] { "", "LABEL" }, label);
                obj_label.Text = Cpl_Net.Main.objLabelHeader(Cpl_Net.Main.panelGen(id));
            }
            else if (key == "order")
            {
                // The trimmed text is written back into the box so that it matches what is stored.
                string order2 = order_tb.Text.Trim();
                order_tb.Text = order2;

                fp.set(new object[2] { "", "ORDER" }, order2);
                obj_label.Text = Cpl_Net.Main.objLabelHeader(Cpl_Net.Main.panelGen(id));
            }
            else if (key == "txtgen")
            {
                // Merges the panel's current data into the freshly generated panel data and writes
                // the merged result back, before the text dialog opens.
                Cpl_Net.DataItem gen_d1 = fp.get(null);

                if ((object)(gen_d1) != null)
                {
                    Cpl_Net.DataItem gen = Cpl_Net.Main.panelGen(id);
                    gen.mergeFrom(gen_d1, true);
                    fp.set(null, gen);
                }

                // A separate pointer opened with an empty last argument is used for the text
                // dialog and is released by the using block. Fields are refilled only when the
                // dialog returns true.
                using (Cpl_Net.DtaFilePointer txt_fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kPanel_3D_0, Cpl_Net.DtaFilePointer.kReadWrite, id, ""))
                {
                    if (txtgen_btn.openDlg("PANEL", txt_fp))
                    {
                        defaults0();
                    }
                }
            }

            // fp is closed on every path, including keys that match no command.
            Cpl_Net.DtaFilePointer.close(ref fp);
        }

        //==============================================================================================================
        private void admin_defaults()
        {
            // Raised for the same reason as in extend_defaults: admin_action stays inactive while
            // these controls are being set.
            m_defaults_is_running = true;

            Cpl_Net.Ename id = new Cpl_Net.Ename();

            Cpl_Net.DtaFilePointer fp = new Cpl_Net.DtaFilePointer();

            if (Cpl_Net.Main.editObj(ref id, "PANEL"))
            {
                fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kPanel_3D_0, Cpl_Net.DtaFilePointer.kReadWrite, id, null);
            }

            string country = "";

            // Same country lookup as in admin_action: dialog config first, then _COUNTRY.
            if (!Cpl_Net.Main.cfgGet(new object[2] { "*PANEL_EDIT*", "COUNTRY" }, ref country))
            {
                Cpl_Net.Main.cfgGet("_COUNTRY", ref country);
            }

            string lbl = "";

            fp.lobjGet(new object[2] { "", "LABEL" }, ref lbl);

            string order = "";

            fp.lobjGet(new object[2] { "", "ORDER" }, ref order);

            country_cb.selectCountry(country);

            name_lbl.setTxt(fp);
            prodsys_lbl.setTxt(fp);

            label_tb.Text = Cpl_Net.Main.bezGet(lbl, country);
            // This enable state is overridden right below by the SN-based switch, which decides in
            // the end.
            label_edit_btn.Enabled = lbl.Length > 0;

            order_tb.Text = order;

            object[] keys = new object[0];

            if ((object)(fp) != null)
            {
                fp.dir("SN", ref keys);
            }

            // Label, order, country and text-generation controls are usable only when the panel
            // has at least one SN entry.
            if (keys.Length > 0)
            {
                country_cb.Enabled = label_tb.Enabled = label_edit_btn.Enabled = order_tb.Enabled = txtgen_btn.Enabled = true;
            }
            else
            {
                country_cb.Enabled = label_tb.Enabled = label_edit_btn.Enabled = order_tb.Enabled = txtgen_btn.Enabled = false;
            }

            // The object button is disabled when the dialog runs as a sub-dialog.
            object_btn.Enabled = !isSubDlg();

            image();

            Cpl_Net.DtaFilePointer.close(ref fp);

            m_defaults_is_running = false;
        }

    }
}
