using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cpl_Net;
using SolriNia.Controls;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        //---------------------------------------------------------------------//
        // Symbole einfügen
        //---------------------------------------------------------------------//
        private void ath_front_main_splice_action( string key)
        {
            // Reentry guard: ath_front_main_splice_defaults sets this flag while it refills the
            // grids, so selection and value events raised by that refill stop here instead of
            // editing the lists again.
            if ( m_defaults_is_running) return;
            
            Ename front = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            // If editObj finds no FRONT object, fp stays a default-constructed pointer. Only on
            // success is the object opened for reading and writing as a transom record.
            if (Main.editObj(ref front, "FRONT"))
                fp = DtaFilePointer.open(DtaType.kTransom, DtaFilePointer.kReadWrite, front);

            // Bunkerhöhe
            double global_height = Double.MaxValue;
            // Each read starts from Double.MaxValue or an empty array, so a missing entry leaves a
            // recognizable "not set" value. The height read here later seeds the value read from
            // the HOR grid.
            fp.lobjGet( new object[] { "ROUGH", "HEIGHT" }, ref global_height);

            // Bunkerbreite
            double global_width = Double.MaxValue;
            fp.lobjGet( new object[] { "ROUGH", "WIDTH" }, ref global_width);
            
            // Horizontale Stossstellen [...m]
            double[] splice_lst = new double[0];
            // The HOR list is cleaned of zeros and sorted below, the same way the defaults routine
            // does before filling dgv_splice_lst. Because of that, grid row indices index this
            // array directly.
            fp.lobjGet( new object[] { "ROUGH", "SPLICE", "HOR" }, ref splice_lst);
            if ( splice_lst.Length > 0)
            {
                // Nullen entfernen
                while ( Array.IndexOf( splice_lst, 0.0) != -1)
                {
                    // The loop repeats until IndexOf finds no 0.0, so every zero is dropped
                    // however many Remove takes out per call; for example, [0, 1.5, 0, 3] becomes
                    // [1.5, 3].
                    splice_lst = CplArray.Remove(splice_lst, 0.0);
                }
            }
            // Ascending order, for example [3.0, 1.2, 2.5] to [1.2, 2.5, 3.0], matches the row
            // order shown in dgv_splice_lst.
            Array.Sort(splice_lst);

            // Default-Stossstelle horizontal [m]
            double splice_hor_dist = Double.MaxValue;
            // The configured HOR default stays MaxValue if the configuration holds none. The
            // refill selects the row holding this value, so the remove action treats it as the
            // current entry.
            Main.cfgGet( new object[] { "*FRONT*", "SPLICE", "HOR" }, ref splice_hor_dist);
            
            // Horizontale Stossstellen aus Kopfträger [...m]
            double[] splice_head_lst = new double[0];
            // Unlike HOR, the HEAD list is used in stored order, with no zero removal or sorting.
            // The defaults routine fills dgv_head_lst the same way, so row indices still match.
            fp.lobjGet( new object[] { "ROUGH", "SPLICE", "HEAD" }, ref splice_head_lst);

            // Default-Stossstelle horizontal aus Kopfträger [m]
            double head_dist = Double.MaxValue;
            // The configured HEAD default; it stays MaxValue when unset.
            Main.cfgGet( new object[] { "*FRONT*", "SPLICE", "HEAD" }, ref head_dist);

            // Horizontale Stossstellen aus Beriegelung [...m]
            double[] splice_sill_lst = new double[0];
            // The SILL list is also used in stored order, like HEAD.
            fp.lobjGet( new object[] { "ROUGH", "SPLICE", "SILL" }, ref splice_sill_lst);

            // Default-Stossstelle horizontal aus Beriegelung [m]
            double sill_dist = Double.MaxValue;
            // The configured SILL default; it stays MaxValue when unset.
            Main.cfgGet( new object[] { "*FRONT*", "SPLICE", "SILL" }, ref sill_dist);

            // DefaultStossstelle horizontal Stirnwand
            if ( key == "splice_lst")
            {
                // Stossstelle, die entfernt werden soll
                double remove = Double.MaxValue;
                int id = -1;
                // m_curRow is the current-row index shared by all three grids; -1 means no row.
                id = m_curRow;
                // When id is below the list length, the value at that row is taken; with id -1 the
                // first entry is used. Example: list [1.2, 2.5, 3.0] with m_curRow 1 gives 2.5.
                if ( splice_lst.Length > id)
                {
                    remove = (id != -1) ? splice_lst[id] : splice_lst[0];
                }

                // Only a picked value that differs from the current default is written as the new
                // HOR default; defaults0 then runs so the dialog's other defaults follow it.
                // Example: default 3.0 and row 1 of [1.2, 2.5, 3.0] make 2.5 the default.
                if (remove != Double.MaxValue &
                    remove != splice_hor_dist)
                {
                    Main.cfgSet( new object[] { "*FRONT*", "SPLICE", "HOR" }, remove);
                    ath_front_main_defaults0();
                }

                // An id equal to the list length means the row after the last entry is current,
                // and the HOR default is cleared by writing null.
                if ( id == splice_lst.Length)
                {
                    Main.cfgSet( new object[] { "*FRONT*", "SPLICE", "HOR" }, null);
                }
                // The refill shows the list again and selects the row of whatever default is now
                // configured.
                ath_front_main_splice_defaults();
            }
            else
                // sonstige Stossstellen
                if ( key == "splice_height")
            {
                // von Tasthandy wird eine Cfg-Stossstelle zurückgesetzt
                // Stossstelle, die reseted werden soll
                double reset = global_height;
                // reset is seeded with the stored height. getVal then reads column 0 of
                // dgv_splice_lst's current row into it, which is the value just entered there. If
                // the result is still MaxValue, nothing is changed.
                dgv_splice_lst.getVal( dgv_splice_lst.CurrentRow.Index, 0, ref reset);

                if ( reset != Double.MaxValue)
                {
                    double[] set = new double[0];

                    // spezielle Stossstelle reseten
                    if ( reset != Double.MaxValue)
                    {
                        if ( splice_lst.Length > 0)
                        {
                            int id = int.MaxValue;
                            // This id comes from the grid's current row, not from m_curRow.
                            id = dgv_splice_lst.CurrentRow.Index;
                            // An existing row whose value changed is handled here. A value not yet
                            // in the list replaces the entry at id; a value already present
                            // elsewhere drops the edited row instead, so no duplicate arises.
                            // Example: for [1.0, 2.0, 3.0], row 1 edited to 2.5 gives [1.0, 2.5,
                            // 3.0], and edited to 3.0 gives [1.0, 3.0].
                            if ( id < splice_lst.Length &&
                                 splice_lst[id] != reset)
                            {
                                set = new double[splice_lst.Length];
                                splice_lst.CopyTo(set, 0);
                                if ( Array.IndexOf(splice_lst, reset) == -1)
                                {
                                    set[id] = reset;
                                }
                                else
                                {
                                    set = CplArray.RemoveAt(splice_lst, id);
                                }
                            }
                            else
                                // da wird eine neue Zeile hinzugefügt
                            {
                                // Reached for a row beyond the list or an unchanged value. A value
                                // not yet present is inserted at the front and put in place by the
                                // sort below; a value already present yields a plain copy.
                                // Example: [1.0, 3.0] plus 2.0 gives [2.0, 1.0, 3.0], sorted to
                                // [1.0, 2.0, 3.0].
                                if ( Array.IndexOf(splice_lst, reset) == -1)
                                {
                                    set = new double[splice_lst.Length + 1];
                                    set = CplArray.InsertAt(splice_lst, 0, reset);
                                }
                                else
                                    if ( Array.IndexOf(splice_lst, reset) != -1)
                                {
                                    set = new double[splice_lst.Length];
                                    if ( splice_lst.Length > 0) splice_lst.CopyTo(set, 0);
                                }
                            }
                        }
                        else
                            // wenn Schlauch leer ist
                        {
                            // With an empty list, the entered value becomes the only entry.
                            set = new double[] { reset };
                        }
                    }

                    // The list is kept ascending like the one read above. The following !=
                    // compares array references, not contents, so a set built in a fresh array
                    // counts as changed. In that case the entered value becomes the HOR default
                    // and set is stored as the HOR list.
                    Array.Sort(set);

                    // Stossstellentest positiv
                    if ( set != splice_lst)
                    {
                        // Cfg schreiben
                        if ( reset != Double.MaxValue)
                            Main.cfgSet( new object[] { "*FRONT*", "SPLICE", "HOR" }, reset);

                        // Stossstelle schreiben
                        fp.lobjSet( new object[] { "ROUGH", "SPLICE", "HOR", }, set);

                        // After both writes, defaults0 updates dependent defaults and the refill
                        // selects the row of the new default.
                        ath_front_main_defaults0();
                        ath_front_main_splice_defaults();
                    }
                }
            }
            else
                    if ( key == "splice_rem")
                {
                    // von Tasthandy soll eine Stossstelle entfernt werden
                    int length = dgv_splice_lst.RowCount;
                    int id = m_curRow;

                    // Stossstelle, die entfernt werden soll
                    double remove = Double.MaxValue;
                    // The entry removed is the one equal to the HOR default, which the refill has
                    // selected. The default then moves to the next entry, or to the previous one
                    // if it was last. If the default is not in the list, remove stays MaxValue and
                    // the configuration is left alone. Example: for [1.0, 2.0, 3.0], default 2.0
                    // gives list [1.0, 3.0] with default 3.0, and default 3.0 gives default 2.0.
                    int location = Array.IndexOf(splice_lst, splice_hor_dist);
                    if ( location != -1 && location != (splice_lst.Length - 1))
                        remove = splice_lst[location + 1];
                    else
                    {
                        // Location 0 reaches this branch only when it is also the last index, that
                        // is, in a one-entry list; -1.0 is then written as the default.
                        if ( location == 0) remove = -1.0;
                        else
                            if ( location > 0) remove = splice_lst[location - 1];
                    }
                    // Remove drops the default's value from the list; the result is sorted before
                    // it is stored.
                    double[] set = CplArray.Remove(splice_lst, splice_hor_dist);
                    Array.Sort(set);
                    // Cfg schreiben
                    if ( remove != Double.MaxValue)
                        Main.cfgSet( new object[] { "*FRONT*", "SPLICE", "HOR" }, remove);

                    // Stossstelle schreiben
                    fp.lobjSet( new object[] { "ROUGH", "SPLICE", "HOR", }, set);

                    // As after an edit, dependent defaults are updated before the grid is
                    // refilled.
                    ath_front_main_defaults0();
                    ath_front_main_splice_defaults();
                }
            else
                        if ( key == "head_lst")
                {
                    // Stossstelle, die entfernt werden soll
                    double remove = Double.MaxValue;
                    int id = -1;
                    id = m_curRow;
                    // Same selection rule as for HOR, applied to the unsorted HEAD list. Example:
                    // [2.0, 0.5] with m_curRow 0 gives 2.0.
                    if ( splice_head_lst.Length > id)
                    {
                        remove = (id != -1) ? splice_head_lst[id] : splice_head_lst[0];
                    }

                    // Only the HEAD default is written here; defaults0 is not called for HEAD or
                    // SILL changes.
                    if ( remove != Double.MaxValue &
                        remove != head_dist)
                    {
                        Main.cfgSet( new object[] { "*FRONT*", "SPLICE", "HEAD" }, remove);
                    }

                    // The row after the last HEAD entry being current clears the HEAD default.
                    if ( id == splice_head_lst.Length)
                    {
                        Main.cfgSet( new object[] { "*FRONT*", "SPLICE", "HEAD" }, null);
                    }
                    // The refill selects the HEAD row holding the configured default.
                    ath_front_main_splice_defaults();
                }
            else
                            if ( key == "head_dist")
                {
                    // von Tasthandy wird eine Cfg-Stossstelle zurückgesetzt
                    // Stossstelle, die reseted werden soll
                    double reset = head_dist;
                    // reset is seeded with the current HEAD default rather than the height, then
                    // overwritten from column 0 of dgv_head_lst's current row.
                    dgv_head_lst.getVal( dgv_head_lst.CurrentRow.Index, 0, ref reset);

                    if ( reset != Double.MaxValue)
                    {
                        double[] set = new double[0];

                        // spezielle Stossstelle reseten
                        if ( reset != Double.MaxValue)
                        {
                            if ( splice_head_lst.Length > 0)
                            {
                                int id = int.MaxValue;
                                id = dgv_head_lst.CurrentRow.Index;
                                // Same replace-or-drop rule as for HOR, with id taken from
                                // dgv_head_lst and indexing the list in its stored order.
                                if ( id < splice_head_lst.Length &&
                                     splice_head_lst[id] != reset)
                                {
                                    set = new double[splice_head_lst.Length];
                                    splice_head_lst.CopyTo(set, 0);
                                    if ( Array.IndexOf(splice_head_lst, reset) == -1)
                                    {
                                        set[id] = reset;
                                    }
                                    else
                                    {
                                        set = CplArray.RemoveAt(splice_head_lst, id);
                                    }
                                }
                                else
                                    // da wird eine neue Zeile hinzugefügt
                                {
                                    // A new HEAD value is inserted at the front and then sorted;
                                    // one already present leaves a copy.
                                    if ( Array.IndexOf(splice_head_lst, reset) == -1)
                                    {
                                        set = new double[splice_head_lst.Length + 1];
                                        set = CplArray.InsertAt(splice_head_lst, 0, reset);
                                    }
                                    else
                                        if ( Array.IndexOf(splice_head_lst, reset) != -1)
                                    {
                                        set = new double[splice_head_lst.Length];
                                        if ( splice_head_lst.Length > 0) splice_head_lst.CopyTo(set, 0);
                                    }
                                }
                            }
                            else
                                // wenn Schlauch leer ist
                            {
                                // An empty HEAD list becomes the single entered value.
                                set = new double[] { reset };
                            }
                        }

                        // Sorting here stores the HEAD list ascending from this edit on, even
                        // though it was read unsorted.
                        Array.Sort(set);

                        // Stossstellentest positiv
                        if ( set != splice_head_lst)
                        {
                            // Cfg schreiben
                            if ( reset != Double.MaxValue)
                                Main.cfgSet( new object[] { "*FRONT*", "SPLICE", "HEAD" }, reset);

                            // Stossstelle schreiben
                            fp.lobjSet( new object[] { "ROUGH", "SPLICE", "HEAD", }, set);

                            // After the HEAD default and list are written, only the grid refill
                            // runs.
                            ath_front_main_splice_defaults();
                        }
                    }
                }
            else
                                if ( key == "head_rem")
                {
                    // von Tasthandy soll eine Stossstelle entfernt werden
                    int length = dgv_head_lst.RowCount;
                    int id = m_curRow;

                    // Stossstelle, die entfernt werden soll
                    double remove = Double.MaxValue;
                    // Same neighbour rule as for HOR. Because the HEAD list may be unsorted,
                    // "next" and "previous" mean stored order here.
                    int location = Array.IndexOf(splice_head_lst, head_dist);
                    if ( location != -1 && location != (splice_head_lst.Length - 1))
                        remove = splice_head_lst[location + 1];
                    else
                    {
                        // Here location 0 means a one-entry list, so -1.0 becomes the HEAD
                        // default.
                        if ( location == 0) remove = -1.0;
                        else
                            if ( location > 0) remove = splice_head_lst[location - 1];
                    }
                    // The HEAD entry equal to the default is dropped and the rest is sorted.
                    double[] set = CplArray.Remove(splice_head_lst, head_dist);
                    Array.Sort(set);
                    // Cfg schreiben
                    if ( remove != Double.MaxValue)
                        Main.cfgSet( new object[] { "*FRONT*", "SPLICE", "HEAD" }, remove);

                    // Stossstelle schreiben
                    fp.lobjSet( new object[] { "ROUGH", "SPLICE", "HEAD", }, set);

                    // The refill then selects the row of the moved HEAD default.
                    ath_front_main_splice_defaults();
                }
            else
                                    if ( key == "sill_lst")
                {
                    // Stossstelle, die entfernt werden soll
                    double remove = Double.MaxValue;
                    int id = -1;
                    id = m_curRow;
                    // Same selection rule, applied to the SILL list in stored order.
                    if ( splice_sill_lst.Length > id)
                    {
                        remove = (id != -1) ? splice_sill_lst[id] : splice_sill_lst[0];
                    }

                    // A differing picked value becomes the SILL default; no defaults0 call.
                    if ( remove != Double.MaxValue &
                        remove != sill_dist)
                    {
                        Main.cfgSet( new object[] { "*FRONT*", "SPLICE", "SILL" }, remove);
                    }

                    // The row after the last SILL entry clears the SILL default.
                    if ( id == splice_sill_lst.Length)
                    {
                        Main.cfgSet( new object[] { "*FRONT*", "SPLICE", "SILL" }, null);
                    }
                    ath_front_main_splice_defaults();
                }
            else
                                        if ( key == "sill_dist")
                {
                    // von Tasthandy wird eine Cfg-Stossstelle zurückgesetzt
                    // Stossstelle, die reseted werden soll
                    double reset = sill_dist;
                    // reset is seeded with the SILL default, then read from column 0 of
                    // dgv_sill_lst's current row.
                    dgv_sill_lst.getVal( dgv_sill_lst.CurrentRow.Index, 0, ref reset);

                    if ( reset != Double.MaxValue)
                    {
                        double[] set = new double[0];

                        // spezielle Stossstelle reseten
                        if ( reset != Double.MaxValue)
                        {
                            if ( splice_sill_lst.Length > 0)
                            {
                                int id = int.MaxValue;
                                id = dgv_sill_lst.CurrentRow.Index;
                                // Same replace-or-drop rule, with id taken from dgv_sill_lst.
                                if ( id < splice_sill_lst.Length &&
                                     splice_sill_lst[id] != reset)
                                {
                                    set = new double[splice_sill_lst.Length];
                                    splice_sill_lst.CopyTo(set, 0);
                                    if ( Array.IndexOf(splice_sill_lst, reset) == -1)
                                    {
                                        set[id] = reset;
                                    }
                                    else
                                    {
                                        set = CplArray.RemoveAt(splice_sill_lst, id);
                                    }
                                }
                                else
                                    // da wird eine neue Zeile hinzugefügt
                                {
                                    // A new SILL value is inserted at the front and sorted; one
                                    // already present leaves a copy.
                                    if ( Array.IndexOf(splice_sill_lst, reset) == -1)
                                    {
                                        set = new double[splice_sill_lst.Length + 1];
                                        set = CplArray.InsertAt(splice_sill_lst, 0, reset);
                                    }
                                    else
                                        if ( Array.IndexOf(splice_sill_lst, reset) != -1)
                                    {
                                        set = new double[splice_sill_lst.Length];
                                        if ( splice_sill_lst.Length > 0) splice_sill_lst.CopyTo(set, 0);
                                    }
                                }
                            }
                            else
                                // wenn Schlauch leer ist
                            {
                                // An empty SILL list becomes the single entered value.
                                set = new double[] { reset };
                            }
                        }

                        // The SILL list is stored ascending; the reference comparison that follows
                        // treats a freshly built array as changed.
                        Array.Sort(set);

                        // Stossstellentest positiv
                        if ( set != splice_sill_lst)
                        {
                            // Cfg schreiben
                            if ( reset != Double.MaxValue)
                                Main.cfgSet( new object[] { "*FRONT*", "SPLICE", "SILL" }, reset);

                            // Stossstelle schreiben
                            fp.lobjSet( new object[] { "ROUGH", "SPLICE", "SILL", }, set);

                            // The SILL grid is refilled after the default and list are written.
                            ath_front_main_splice_defaults();
                        }
                    }
                }
            else
                                            if ( key == "sill_rem")
                {
                    // von Tasthandy soll eine Stossstelle entfernt werden
                    int length = dgv_sill_lst.RowCount;
                    int id = m_curRow;

                    // Stossstelle, die entfernt werden soll
                    double remove = Double.MaxValue;
                    // Same neighbour rule for SILL, where a missing default leaves the
                    // configuration untouched.
                    int location = Array.IndexOf(splice_sill_lst, sill_dist);
                    if ( location != -1 && location != (splice_sill_lst.Length - 1))
                        remove = splice_sill_lst[location + 1];
                    else
                    {
                        // Location 0 here means a one-entry list, so -1.0 becomes the SILL
                        // default.
                        if ( location == 0) remove = -1.0;
                        else
                            if ( location > 0) remove = splice_sill_lst[location - 1];
                    }
                    // The SILL entry equal to the default is dropped and the rest is sorted.
                    double[] set = CplArray.Remove(splice_sill_lst, sill_dist);
                    Array.Sort(set);
                    // Cfg schreiben
                    if ( remove != Double.MaxValue)
                        Main.cfgSet( new object[] { "*FRONT*", "SPLICE", "SILL" }, remove);

                    // Stossstelle schreiben
                    fp.lobjSet( new object[] { "ROUGH", "SPLICE", "SILL", }, set);

                    // The refill selects the row of the moved SILL default.
                    ath_front_main_splice_defaults();
                }

            // The file is closed after whichever branch ran. A key matching no branch just reads
            // the values and closes.
            DtaFilePointer.close(ref fp);
        }

        //---------------------------------------------------------------------//
        // Defaultwerte auf dem Formular setzen
        // Gleichzeitig in config.dcl schreiben, um die Parameter
        // bei einer Neuraumdefinition über intern.Config wieder zu holen
        //---------------------------------------------------------------------//
        private void ath_front_main_splice_defaults()
        {
            // Set before any grid is touched, so events triggered by UpdateLine or by CurrentCell
            // changes return early in ath_front_main_splice_action.
            m_defaults_is_running = true;

            Ename front = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            // The object is opened the same way as in the action, read-write, because the
            // configuration and graphic steps below use it.
            if (Main.editObj(ref front, "FRONT"))
                fp = DtaFilePointer.open(DtaType.kTransom, DtaFilePointer.kReadWrite, front);

            // Bunkerhöhe
            double global_height = Double.MaxValue;
            fp.lobjGet(new object[] { "ROUGH", "HEIGHT" }, ref global_height);

            // Bunkerbreite
            double global_width = Double.MaxValue;
            fp.lobjGet(new object[] { "ROUGH", "WIDTH" }, ref global_width);

            // Horizontale Stossstellen [...m]
            double[] splice_lst = new double[0];
            // The HOR list gets the same zero removal and sort as in the action, so grid rows line
            // up with the indices used there.
            fp.lobjGet(new object[] { "ROUGH", "SPLICE", "HOR" }, ref splice_lst);
            if (splice_lst.Length > 0)
            {
                // Nullen entfernen
                while (Array.IndexOf(splice_lst, 0.0) != -1)
                {
                    splice_lst = CplArray.Remove(splice_lst, 0.0);
                }
            }
            Array.Sort(splice_lst);

            // Default-Stossstelle horizontal [m]
            double splice_hor_dist = Double.MaxValue;
            Main.cfgGet(new object[] { "*FRONT*", "SPLICE", "HOR" }, ref splice_hor_dist);

            // Horizontale Stossstellen aus Kopfträger [...m]
            double[] splice_head_lst = new double[0];
            fp.lobjGet(new object[] { "ROUGH", "SPLICE", "HEAD" }, ref splice_head_lst);

            // Default-Stossstelle horizontal aus Kopfträger [m]
            double head_dist = Double.MaxValue;
            Main.cfgGet(new object[] { "*FRONT*", "SPLICE", "HEAD" }, ref head_dist);

            // Horizontale Stossstellen aus Beriegelung [...m]
            double[] splice_sill_lst = new double[0];
            fp.lobjGet(new object[] { "ROUGH", "SPLICE", "SILL" }, ref splice_sill_lst);

            // Default-Stossstelle horizontal aus Beriegelung [m]
            double sill_dist = Double.MaxValue;
            Main.cfgGet(new object[] { "*FRONT*", "SPLICE", "SILL" }, ref sill_dist);

            // Cfg schreiben
            if (splice_hor_dist != Double.MaxValue)
                Main.cfgSet(new object[] { "*FRONT*", "SPLICE", "HOR" }, splice_hor_dist);
            // Defaults found in the configuration are written back unchanged; unset (MaxValue)
            // ones are skipped, so the sentinel is never stored.
            if (head_dist != Double.MaxValue)
                Main.cfgSet(new object[] { "*FRONT*", "SPLICE", "HEAD" }, head_dist);
            if (sill_dist != Double.MaxValue)
                Main.cfgSet(new object[] { "*FRONT*", "SPLICE", "SILL" }, sill_dist);

            // Stossstellenart - text
            string splice_head_insert_method = "";
            fp.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref splice_head_insert_method);
            // The HEAD controls are enabled only when the HEAD STYLE text equals "STORE"; any
            // other text, or an empty one, disables them.
            bool splice_head_insert = (splice_head_insert_method == "STORE");

            // Stossstellenart - text
            string splice_sill_insert_method = "";
            fp.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref splice_sill_insert_method);
            // The same "STORE" test decides whether the SILL controls are enabled.
            bool splice_sill_insert = (splice_sill_insert_method == "STORE");

            // Liste der Stossstellen Stirnwand
            if (splice_lst.Length > 0)
            {
                // Row i is overwritten with entry i, reusing existing grid rows.
                for (int i = 0; i < splice_lst.Length; i++)
                    dgv_splice_lst.UpdateLine(i, new object[] { splice_lst[i] });
                // Rows from the list length on are removed, so the grid holds exactly the list.
                // Example: 5 rows and 3 entries remove rows 3 and 4.
                dgv_splice_lst.RemoveLinesFrom(splice_lst.Length);

                int location = -1;
                // Finds the row of the configured HOR default; -1 if it is unset or absent.
                if (splice_lst.Length > 0 && Array.IndexOf(splice_lst, splice_hor_dist) != -1)
                    location = Array.IndexOf(splice_lst, splice_hor_dist);
                // Unless rowChanged is set, the current cell moves to the default's row. This is
                // why the remove action takes the default as the entry to delete.
                if (location != -1 && !rowChanged)
                {
                    dgv_splice_lst.CurrentCell = dgv_splice_lst.Rows[location].Cells[0];
                    dgv_splice_lst.CurrentCell.Selected = true;
                }
                dgv_splice_lst.Enabled = true;
                // m_curRow is shared by all three grids. The remove entry is enabled only when a
                // row is current and it is not the grid's last row.
                if ( m_curRow != -1 && 
                     m_curRow != (dgv_splice_lst.RowCount - 1))
                    context_splice_rem.Enabled = true;
                else
                    context_splice_rem.Enabled = false;
            }
            else
            {
                // With an empty list, all data rows are removed, any remaining row is deselected,
                // and removal is disabled.
                dgv_splice_lst.RemoveLinesFrom(splice_lst.Length);
                if (dgv_splice_lst.RowCount > 0)
                    dgv_splice_lst.Rows[0].Selected = false;
                context_splice_rem.Enabled = false;
            }

            // Liste der Stossstellen Kopfträger
            if (splice_head_lst.Length > 0)
            {
                // The HEAD grid is filled in stored order, without sorting, matching the action's
                // indices.
                for (int i = 0; i < splice_head_lst.Length; i++)
                    dgv_head_lst.UpdateLine(i, new object[] { splice_head_lst[i] });
                dgv_head_lst.RemoveLinesFrom(splice_head_lst.Length);

                int location = -1;
                if (splice_head_lst.Length > 0 && Array.IndexOf(splice_head_lst, head_dist) != -1)
                    location = Array.IndexOf(splice_head_lst, head_dist);
                // The HEAD default's row becomes current unless rowChanged is set.
                if (location != -1 && !rowChanged)
                {
                    dgv_head_lst.CurrentCell = dgv_head_lst.Rows[location].Cells[0];
                    dgv_head_lst.CurrentCell.Selected = true;
                }
                dgv_head_lst.Enabled = true;
                // The same m_curRow test against this grid's row count gates HEAD removal.
                if (m_curRow != -1 &&
                    m_curRow != (dgv_head_lst.RowCount - 1))
                    context_head_rem.Enabled = true;
                else
                    context_head_rem.Enabled = false;
            }
            else
            {
                // An empty HEAD list clears the grid and disables removal.
                dgv_head_lst.RemoveLinesFrom(splice_head_lst.Length);
                if (dgv_head_lst.RowCount > 0)
                    dgv_head_lst.Rows[0].Selected = false;
                context_head_rem.Enabled = false;
            }
            // This overrides the Enabled = true set above: the HEAD group and grid are usable only
            // with the "STORE" style, and the loop repeats the same assignment.
            gb_splice_head.Enabled = splice_head_insert;
            dgv_head_lst.Enabled = splice_head_insert;
            foreach( Control control in new Control[] { gb_splice_head, dgv_head_lst})
            {
                control.Enabled = splice_head_insert;
            }

            // Liste der Stossstellen Beriegelung
            if (splice_sill_lst.Length > 0)
            {
                // The SILL grid is filled in stored order and then trimmed to the list length.
                for (int i = 0; i < splice_sill_lst.Length; i++)
                    dgv_sill_lst.UpdateLine(i, new object[] { splice_sill_lst[i] });
                dgv_sill_lst.RemoveLinesFrom(splice_sill_lst.Length);

                int location = -1;
                if (splice_sill_lst.Length > 0 && Array.IndexOf(splice_sill_lst, sill_dist) != -1)
                    location = Array.IndexOf(splice_sill_lst, sill_dist);
                // The SILL default's row becomes current unless rowChanged is set.
                if (location != -1 && !rowChanged)
                {
                    dgv_sill_lst.CurrentCell = dgv_sill_lst.Rows[location].Cells[0];
                    dgv_sill_lst.CurrentCell.Selected = true;
                }
                dgv_sill_lst.Enabled = true;
                // The shared m_curRow gates SILL removal against this grid's row count.
                if (m_curRow != -1 &&
                    m_curRow != (dgv_sill_lst.RowCount - 1))
                    context_sill_rem.Enabled = true;
                else
                    context_sill_rem.Enabled = false;
            }
            else
            {
                // An empty SILL list clears the grid and disables removal.
                dgv_sill_lst.RemoveLinesFrom(splice_sill_lst.Length);
                if (dgv_sill_lst.RowCount > 0)
                    dgv_sill_lst.Rows[0].Selected = false;
                context_sill_rem.Enabled = false;
            }
            // As for HEAD, the style setting overrides the earlier Enabled = true for the SILL
            // group and grid.
            gb_splice_sill.Enabled = splice_sill_insert;
            dgv_sill_lst.Enabled = splice_sill_insert;

            // Grafik für Stossstellen
            cpl_dcl_image_front1(fp, Main.cfgGet("*FRONT*"));

            // Datei schliessen
            DtaFilePointer.close(ref fp);

            // Cleared last, after the graphic update and close, so later grid events reach the
            // action again.
            m_defaults_is_running = false;
        }
    }
}
