/*
 * Fills and handles the outline and admin pages of the grid dialog, and builds the leader
 * configurations for the grid. The parameter and admin fill routines open a DtaFilePointer on the
 * GRID object that Main.editObj selects, read its values into the controls, and close the pointer.
 * While they run, m_defaults_is_running is set, and ath_grid_admin_action returns at once, so
 * calls made during filling write nothing. ath_grid_admin_action dispatches on a key string: it
 * writes label and order back to the object, or closes the dialog with a code in m_ret. The static
 * init routines normalise a leader config, store it under its source name, and pass that name to
 * cpl_dim_init_new, which adds scale and dimstyle entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanlaVo;
using Cpl_Net;
using System.Windows.Forms;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    public partial class GridDlg
    {
        /// <summary>
        /// Shows the OUTL settings of the edited GRID object on the outline page. If Main.editObj
        /// returns false, fp stays a new, unopened pointer and every read below runs on it.
        /// </summary>
        private void ath_grid_outl_parm_defaults()
        {
            // Cleared again at the end, so admin actions triggered by the control changes below
            // are ignored until the page is filled.
            m_defaults_is_running = true;
            Ename obj = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            if (Main.editObj(ref obj, "GRID"))
                fp = DtaFilePointer.open(DtaType.OBJECT, DtaFilePointer.kReadWrite, obj, null);
            string k_type = "";
            // The INS value picks the insert type radio button: SINGLE, HOR, VER or RECT.
            fp.lobjGet(new[] { "OUTL", "INS" }, ref k_type);
            bool k_is_dim = false;
            fp.lobjGet(new[] { "OUTL", "IS_DIM" }, ref k_is_dim);
            bool k_is_txt = false;
            fp.lobjGet(new[] { "OUTL", "IS_TXT" }, ref k_is_txt);
            bool k_full = false;
            fp.lobjGet(new[] { "OUTL", "FULL" }, ref k_full);
            bool k_is_hatch = false;
            fp.lobjGet(new[] { "OUTL", "HATCH" }, ref k_is_hatch);

            // The LDR sub-item holds the leader text settings shown in the text block below.
            DataKey ky = new DataKey();
            ky.set(new[] { "OUTL", "LDR" });
            DataItem i = fp.get(ky);
            // A missing LDR item is replaced by an empty one, so the gets below run on an item and
            // not on null.
            if (i == null)
                i = new DataItem();

            bool ldr_annoscale = false;
            i.get("ANNOSCALE", ref ldr_annoscale);
            string ldr_dimstyle = "";
            i.get("DIMSTYLE", ref ldr_dimstyle);
            string ldr_layer = "";
            i.get("LAYER", ref ldr_layer);
            // With no stored layer, the leader layer comes from Main.ldrLayer, using the stored
            // annoscale flag.
            if (ldr_layer.Length == 0)
                ldr_layer = Main.ldrLayer(false, ldr_annoscale);
            double ldr_heff = cpl.ldrTxtHeff(i);
            // The dimension layer depends on the drawing's dimanno variable, and is annotative
            // only when it equals 1.
            string dim_layer = Main.dimLayer(false, (int)Main.acadGetVar("dimanno") == 1);

            // All four radios are cleared first, so an empty or unknown INS value leaves none
            // checked.
            radio_single.Checked = false;
            radio_hor.Checked = false;
            radio_ver.Checked = false;
            radio_rect.Checked = false;
            if (k_type == "SINGLE")
                radio_single.Checked = true;
            else if (k_type == "HOR")
                radio_hor.Checked = true;
            else if (k_type == "VER")
                radio_ver.Checked = true;
            else if (k_type == "RECT")
                radio_rect.Checked = true;
            chk_full2.Checked = k_full;
            // The dimension block shows the drawing's current dimstyle, dimanno and text height,
            // not values stored in the object.
            if (k_is_dim)
            {
                chk_is_dim.Checked = true;
                btn_dim_mode.Enabled = true;
                lbl_dimstyle2.Text = (string)Main.acadGetVar("dimstyle");
                pb_dim_annoscale.Visible = ((int)Main.acadGetVar("dimanno") == 1);
                lbl_dim_heff.Text = Main.dim_htxt().ToString("0.0");
                // The layer colour is looked up by name and shown as the swatch's background.
                lbl_dim_layertxt.Text = dim_layer; ;
                Color clr = new Color();
                Main.layerColor(ref clr, dim_layer);
                pb_dim_color.Visible = true;
                pb_dim_color.BackColor = clr.asColor();
            }
            else
            {
                chk_is_dim.Checked = false;
                btn_dim_mode.Enabled = false;
                lbl_dimstyle2.Text = "";
                lbl_dim_heff.Text = "";
                lbl_dim_layertxt.Text = "";
                pb_dim_color.Visible = false;
                pb_dim_annoscale.Visible = false;
            }
            // The text block shows the stored LDR values; when text is off, its labels are blanked
            // and its two leader buttons are disabled.
            if (k_is_txt)
            {
                chk_is_txt2.Checked = true;
                lbl_dimstyle3.Text = ldr_dimstyle;
                pb_annoscale2.Visible = ldr_annoscale;
                lbl_layertxt2.Text = ldr_layer;
                lbl_heff2.Text = ldr_heff.ToString("0.0");
                Color clr = new Color();
                Main.layerColor(ref clr, ldr_layer);
                pb_color2.Visible = true;
                pb_color2.BackColor = clr.asColor();
                btn_outl_ldr.Enabled = true;
                btn_outl_txtgen.Enabled = true;
            }
            else
            {
                chk_is_txt2.Checked = false;
                lbl_dimstyle3.Text = "";
                lbl_layertxt2.Text = "";
                lbl_heff2.Text = "";
                pb_color2.Visible = false;
                pb_annoscale2.Visible = false;
                btn_outl_ldr.Enabled = false;
                btn_outl_txtgen.Enabled = false;
            }
            chk_is_hatch.Checked = k_is_hatch;
            // The pointer is closed before the flag is cleared.
            DtaFilePointer.close(ref fp);
            m_defaults_is_running = false;
        }
        /// <summary>
        /// Handles one admin page action, named by key. For "object", "start", "isle_add" and a
        /// confirmed "grid_del", it sets m_ret to 3, 2, 4 or 5 and closes the dialog. Any key not
        /// listed changes nothing except opening and closing the pointer.
        /// </summary>
        private void ath_grid_admin_action(string key)
        {
            // The fill routines set this flag, so control changes made while they fill the page
            // return here.
            if (m_defaults_is_running)
                return;
            Ename obj = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            if (Main.editObj(ref obj, "GRID"))
                fp = DtaFilePointer.open(DtaType.OBJECT, DtaFilePointer.kReadWrite, obj, null);
            // A null result from open is replaced by a new pointer, so the lobjGet and lobjSet
            // calls below never run on null.
            if (fp == null)
                fp = new DtaFilePointer();
            DataItem i = null;
            if (fp != null)
                i = fp.get(new[] { "GRID", "GEN" });  /* gr_src */
            if (i == null)
                i = new DataItem();
            /* gr_do_lsp */
            string obj_name = "";
            fp.lobjGet(new[] { "", "NAME" }, ref obj_name);
            string k_order = "";
            fp.lobjGet(new[] { "", "ORDER" }, ref k_order);
            string k_label = "";
            fp.lobjGet(new[] { "", "LABEL" }, ref k_label);
            string k_country = "";
            // The display country is kept in the *GRID* config, not in the object.
            Main.cfgGet(new[] { "*GRID*", "COUNTRY" }, ref k_country);
            if (key == "restore")
            {
                int ret = 0;
                // The dialog's window handle is passed as an int; a return of 1 means something
                // was restored, and the page is refilled.
                ret = LspDlg.ObjRestore("GRID", 1, Handle.ToInt32());
                if (ret == 1)
                    ath_grid_admin_defaults();
            }
            else if (key == "save")
            {
                if (LspDlg.ObjSave("GRID"))
                {
                    // After a successful save, the grid defaults are rebuilt first, then the admin
                    // page is refilled.
                    ath_grid_defaults0();
                    ath_grid_admin_defaults();
                }
            }
            else if (key == "object")
            {
                m_ret = 3;
                Close();
            }
            else if (key == "reset")
            {
                // Reset: the whole data item is taken before it is overwritten. It is replaced by
                // an item holding only TYPE GRID, reinitialised, and then its REG sub-item is put
                // back, if it had one.
                DataItem i_reg = fp.get(null);		/* store reg-data to restore  */
                DataItem ii = new DataItem();
                ii.set(new[] { "", "TYPE" }, "GRID");
                fp.set(null, ii);
                ath_grid_init();
                // This reads from the item taken before the reset, so REG survives while every
                // other key is rebuilt by ath_grid_init.
                DataItem i_reg2 = i_reg.get("REG");
                if (i_reg2 != null)  /* reg-Werte wieder herstellen */
                    fp.set("REG", i_reg2);
                ath_grid_admin_defaults();
            }
            else if (key == "country")
            {
                // The combo index is mapped to a country code. The label text is shown again for
                // that code, and the code is stored in the config so that ath_grid_admin_defaults
                // selects it next time.
                string country = cb_country.getCountryCode(cb_country.SelectedIndex);
                tb_label.Text = Main.bezGet(k_label, country);
                lbl_obj_label.Text = Main.objLabelHeader(ath_grid_init());
                Main.cfgSet(new[] { "*GRID*", "COUNTRY" }, country);
            }
            else if (key == "label_edit")
            {
                string bez;
                // The label editor receives the current label and country, and returns the new
                // label.
                bez = btn_label_edit.Clicked(k_label, k_country);
                // An empty result means the edit was cancelled, and the label is kept.
                if (bez.Length > 0)
                {
                    tb_label.Text = Main.bezGet(bez, k_country);
                    fp.lobjSet(new[] { "", "LABEL" }, bez);
                    lbl_obj_label.Text = Main.objLabelHeader(ath_grid_init());
                }
            }
            else if (key == "label")
            {
                // Validate may change k_label through ref before it is stored in the object.
                tb_label.Validate(ref k_label, k_country);
                fp.lobjSet(new[] { "", "LABEL" }, k_label);
                lbl_obj_label.Text = Main.objLabelHeader(ath_grid_init());
            }
            else if (key == "order")
            {
                // The trimmed order is also written back to the text box, so the box and the
                // stored value match.
                string k_order2 = tb_order.Text.Trim();
                tb_order.Text = k_order2;
                fp.lobjSet(new[] { "", "ORDER" }, k_order2);
                lbl_obj_label.Text = Main.objLabelHeader(ath_grid_init());
            }
            else if (key == "start")
            {
                m_ret = 2;
                Close();
            }
            else if (key == "isle_add")
            {
                m_ret = 4;
                Close();
            }
            else if (key == "grid_del")
            {
                // Deleting needs a Yes answer; No leaves m_ret unchanged and the dialog open.
                DialogResult s3 = MessageBox.Show(Main.getMsg("ATH_GRID_015", "Rasterplan wirklich loeschen"), "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (s3 == DialogResult.Yes)
                {
                    m_ret = 5;
                    Close();
                }
            }
            // Every branch, including the closing ones, reaches this close.
            DtaFilePointer.close(ref fp);
        }
        /// <summary>
        /// Fills the admin page from the edited GRID object: name, production system, order, label,
        /// country list, delete button and preview. When the object has no GRID GEN item,
        /// ath_grid_init supplies it.
        /// </summary>
        private void ath_grid_admin_defaults()
        {
            m_defaults_is_running = true;
            Ename obj = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            if (Main.editObj(ref obj, "GRID"))
                fp = DtaFilePointer.open(DtaType.OBJECT, DtaFilePointer.kReadWrite, obj, null);
            if (fp == null)
                fp = new DtaFilePointer();
            DataItem i = null;
            DataKey k = new DataKey();
            k.set(new[] { "GRID", "GEN" });
            if (fp != null)
                i = fp.get(k);  /* gr_src */

            if (i == null)  /* new */
                i = ath_grid_init();
            /* gr_do_lsp */
            string obj_name = "";
            fp.lobjGet(new[] { "", "NAME" }, ref obj_name);
            string k_order = "";
            fp.lobjGet(new[] { "", "ORDER" }, ref k_order);
            string k_label = "";
            fp.lobjGet(new[] { "", "LABEL" }, ref k_label);
            string k_country = "";
            Main.cfgGet(new[] { "*GRID*", "COUNTRY" }, ref k_country);

            /* assign */
            lbl_name.setTxt(fp);
            lbl_prodsys.setTxt(fp);
            tb_order.Text = k_order;
            tb_label.Text = Main.bezGet(k_label, k_country);
            /* country */
            int gr_country = System.Int32.MaxValue;
            int gr_germany = System.Int32.MaxValue;
            // Dlg.countrys returns an item whose keys are country codes and whose values are
            // display names.
            DataItem i_grcy = Dlg.countrys();
            object[] countryKeys = null;
            if (i_grcy != null)
                i_grcy.getKeyList(ref countryKeys);
            // Items are cleared and rebuilt each time, so repeated fills do not duplicate entries.
            cb_country.Items.Clear();
            if (countryKeys != null)
            {
                for (int n = 0; n < countryKeys.Length; n++)
                {
                    string country_name = "";
                    i_grcy.get(countryKeys[n], ref country_name);
                    // Every key gets an item, so the combo index stays the key index that
                    // getCountryCode reads.
                    cb_country.Items.Insert(n, country_name);
                    if ((string)countryKeys[n] == k_country)
                        gr_country = n;
                    if ((string)countryKeys[n] == "49")
                        gr_germany = n;
                }
            }
            // The stored country wins, then the key "49", and otherwise nothing is selected. For
            // example, keys "1","49","33" with stored "33" select index 2; with no stored country
            // they select index 1.
            if (gr_country != System.Int32.MaxValue)
                cb_country.SelectedIndex = gr_country;
            else if (gr_germany != System.Int32.MaxValue)
                cb_country.SelectedIndex = gr_germany;
            Ename orig_img = null;
            Main.cfgGet(new[] { "*GRID*", "ORIG" }, ref orig_img);
            // Deleting is offered only when the *GRID* config holds an ORIG entity.
            btn_grid_del.Enabled = (orig_img != null);
            int? preview = null;
            Main.cfgGet(new[] { "*GRID*", "PREVIEW" }, ref preview);
            // The preview is on unless PREVIEW is stored as 0: a missing value or 2 shows it, and
            // 0 disables the image control.
            if (preview.GetValueOrDefault() != 0 || preview.HasValue == false)
            {
                dp_img.Enabled = true;
                // A CATCH pointer with COORD set to 1 is passed as the drawing parameters for the
                // preview, and closed after use.
                DtaFilePointer par = DtaFilePointer.open(DtaType.CATCH, DtaFilePointer.kReadWrite);
                k = new DataKey();
                k.set("COORD");
                par.set(k, 1);
                cpl_dcl_image_grid(fp, par);
                DtaFilePointer.close(ref par);
            }
            else
                dp_img.Enabled = false;
            DtaFilePointer.close(ref fp);
            m_defaults_is_running = false;
        }
        /// <summary>
        /// Recalculates the grid from the object's data, replaces the image control's display list
        /// with the grid drawing built from obj and parm, and zooms to show all of it.
        /// </summary>
        private void cpl_dcl_image_grid(DtaFilePointer obj, DtaFilePointer parm)
        {
            Main.gridCalc(obj);
            dp_img.gdx().clear();
            dp_img.gdx().AddDisplayList(Main.gdx_image_grid(obj, parm));
            dp_img.zoomExtents();
        }
        /// <summary>
        /// Adds scale and dimstyle entries to the config named by source, and returns that config
        /// as read back from the store. With ANNOSCALE 1, the drawing scale is the reciprocal of
        /// cannoscalevalue: 0.01 gives 100. It is combined with the LDR_SCALES list through
        /// cpl.lst_cons_uniq, using tolerance 0.0001, sorted ascending, and stored as SCALES.
        /// Otherwise the drawing's dimscale is stored as DIMSCALE. When ACT_DIMSTYLE is set, a
        /// non-empty current dimstyle is copied in.
        /// </summary>
        public static DataItem cpl_dim_init_new(string source)
        {
            int annoscale = 0;
            if (Main.cfgGet(new[] { source, "ANNOSCALE" }, ref annoscale)
            && annoscale == 1)
            {
                double[] scales = new double[0];
                Main.cfgGet("LDR_SCALES", ref scales);
                double drawScale = 1 / (double)Main.acadGetVar("cannoscalevalue");
                scales = cpl.lst_cons_uniq(drawScale, scales, 0.0001);
                Array.Sort(scales);
                Main.cfgSet(new[] { source, "SCALES" }, scales);
            }
            else
                Main.cfgSet(new[] { source, "DIMSCALE" }, (double)Main.acadGetVar("dimscale"));
            bool set_style = false;  /* Win-lsp liefert nicht gruppierte Liste, GRID-Config liegt aber gruppiert vor */
            Main.cfgGet("ACT_DIMSTYLE", ref set_style);
            if (set_style)
            {
                string dimstyle = (string)Main.acadGetVar("dimstyle");
                if (dimstyle.Length > 0)
                    Main.cfgSet(new[] { source, "DIMSTYLE" }, dimstyle);
            }
            return Main.cfgGet(source);
        }
        /// <summary>
        /// Builds the leader config for the GRID subtype. The source name comes from the leader
        /// subtypes, and the first config found is used: that source, then *ATH_OBJ_PROP*
        /// *DIM_GRID*, then a new item carrying only the global ANNOSCALE. The config is
        /// normalised, stored under the source name, and extended by cpl_dim_init_new.
        /// </summary>
        public static DataItem ath_grid_ldr_init()
        {
            /* erwirbt CFG GRID_LDR:source und gen-default-Werte */
            /* --> OPEN ist ein Objekt, GRID_LDR:source ein Config, CFG-default-Werte */
            /* HIDE */
            bool ldr_hide = false;
            Main.cfgGet("LDR_HIDE", ref ldr_hide);
            /* CFG:LDR */
            DataItem i_ldr = Main.ldrSubtypes();
            if (i_ldr == null)
                i_ldr = new DataItem();
            /* source */
            string source = "";
            DataItem cfg;
            i_ldr.get(new[] { "GRID", "SOURCE" }, ref source);
            cfg = Main.cfgGet(source);
            if (cfg == null)
                cfg = Main.cfgGet(new[] { "*ATH_OBJ_PROP*", "*DIM_GRID*" });
            int ldr_annoscale = 0;
            if (cfg == null)
            {
                cfg = new DataItem();
                if (Main.cfgGet("ANNOSCALE", ref ldr_annoscale))
                    cfg.set("ANNOSCALE", ldr_annoscale);
            }
            string ldr_dimstyle = "";
            cfg.get("DIMSTYLE", ref ldr_dimstyle);
            // A dimstyle that is not in the drawing's list is dropped, and the current dimstyle is
            // used instead.
            if (CplArray.Contains(Main.acad_dimstyles(false), ldr_dimstyle) == false)
                ldr_dimstyle = "";
            if (ldr_dimstyle.Length == 0)
                ldr_dimstyle = (string)Main.acadGetVar("dimstyle");
            int baseline = 0;
            cfg.get("BASELINE", ref baseline);
            int frame = 130;
            cfg.get("FRAME", ref frame);
            int sfillclr = 0;
            // SFILLCLR defaults to 254 only when the key is absent.
            if (!cfg.get("SFILLCLR", ref sfillclr))
                sfillclr = 254;
            int dimclrs = 256;
            cfg.get("DIMCLRS", ref dimclrs);
            string aln = "CC";
            cfg.get("ALIGN", ref aln);
            string[] styles = Main.acad_styles(false);
            string dimtxsty = "";
            cfg.get("DIMTXSTY", ref dimtxsty);
            // Text styles are checked against the drawing's style list; an unknown name becomes
            // empty and is later stored as null.
            if (CplArray.Contains(styles, dimtxsty) == false)
                dimtxsty = "";
            string dimtxsym = "";
            cfg.get("DIMTXSYM", ref dimtxsym);
            if (CplArray.Contains(styles, dimtxsym) == false)
                dimtxsym = "";
            string ldr_layer = "";
            cfg.get("LAYER", ref ldr_layer);
            int dimtfill = 1;
            // With no stored DIMTFILL, the value is the dimtfill variable raised to at least 1: 0
            // or -1 gives 1, and 2 stays 2.
            bool ldr_dimtfill = cfg.get("DIMTFILL", ref dimtfill);
            if (ldr_dimtfill == false)
            {
                /* default values */
                ldr_dimtfill = true;
                dimtfill = System.Math.Max((int)Main.acadGetVar("dimtfill"), 1);  /* -1, -2 dars AutoCAD nicht aus! */
            }
            int sfill = 0;
            bool ldr_sfill = cfg.get("SFILL", ref sfill);
            double ldr_dimscale = 1.0;
            if (cfg.get("DIMSCALE", ref ldr_dimscale) == false)
                ldr_dimscale = (double)Main.acadGetVar("dimscale");  /* OPEN! */
            if (ldr_layer.Length > 0)
                Main.matLayerMake(ldr_layer);
            // Unless LDR_HIDE is set, a DIMTFILL of 1 becomes 0. So with no stored key and
            // dimtfill 0, the value is 1 after the default step and 0 here.
            if (ldr_hide == false
            && (ldr_dimtfill == false
            || dimtfill == 1))
            {
                ldr_dimtfill = true;
                dimtfill = 0;
            }
            // Unless LDR_HIDE is set, a missing SFILL or an SFILL of 1 becomes 0; with LDR_HIDE
            // set and no stored SFILL, SFILL is written as null.
            if (ldr_hide == false
            && (ldr_sfill == false
            || sfill == 1))
            {
                ldr_sfill = true;
                sfill = 0;
            }
            cfg.set("TYPE", "LDR");
            cfg.set("SUBTYPE", "GRID");
            // Empty strings are stored as null here and for ALIGN, DIMTXSTY and DIMTXSYM.
            cfg.set("DIMSTYLE", ldr_dimstyle.Length > 0 ? ldr_dimstyle : null);
            cfg.set("FRAME", frame);
            cfg.set("BASELINE", baseline);
            cfg.set("SFILL", ldr_sfill ? sfill : (object)null);
            // SFILLCLR is written from what cfg holds at this point; when the key is absent, it is
            // set to null.
            if (cfg.get("SFILLCLR", ref sfillclr) == false)
                cfg.set("SFILLCLR", null);
            else
                cfg.set("SFILLCLR", sfillclr);
            cfg.set("DIMCLRS", dimclrs);
            cfg.set("DIMTFILL", ldr_dimtfill ? dimtfill : (object)null);
            cfg.set("ALIGN", aln.Length > 0 ? aln : null);
            cfg.set("DIMTXSTY", dimtxsty.Length > 0 ? dimtxsty : null);
            cfg.set("DIMTXSYM", dimtxsym.Length > 0 ? dimtxsym : null);
            int anno = 0;
            // Annotative configs keep a SCALES list taken from cfg, else from LDR_SCALES, else
            // from the single drawing scale, and drop DIMSCALE. Other configs keep DIMSCALE and
            // drop SCALES.
            if (cfg.get("ANNOSCALE", ref anno) && anno == 1)
            {
                double[] ldr_scales = new double[0];
                if (cfg.get("SCALES", ref ldr_scales) == false)
                    if (Main.cfgGet("LDR_SCALES", ref ldr_scales) == false)
                        ldr_scales = new[] { 1 / (double)Main.acadGetVar("cannoscalevalue") };
                cfg.set("SCALES", ldr_scales);
                cfg.set("DIMSCALE", null);
            }
            else
            {
                cfg.set("SCALES", null);
                cfg.set("DIMSCALE", ldr_dimscale);
            }
            // The config is stored first, because cpl_dim_init_new reads and writes it by source
            // name; the return value is read back after both writes.
            Main.cfgSet(source, cfg);
            cpl_dim_init_new(source);
            return Main.cfgGet(source);
        }
        /// <summary>
        /// Builds the leader config for the GRID_OUTL subtype in the same steps as
        /// ath_grid_ldr_init, with *DIM_GRID_OUTL* as the fallback. It differs in two places: a
        /// missing SFILL starts at 1, and ALIGN is stored even when empty.
        /// </summary>
        public static DataItem ath_grid_ldr_outl_init()
        {
            /* erwirbt CFG GRID_LDR:source und gen-default-Werte */
            /* --> OPEN ist ein Objekt, GRID_LDR:source ein Config, CFG-default-Werte */
            /* HIDE */
            bool ldr_hide = false;
            Main.cfgGet("LDR_HIDE", ref ldr_hide);
            /* CFG:LDR */
            DataItem i_ldr = Main.ldrSubtypes();
            if (i_ldr == null)
                i_ldr = new DataItem();
            /* cfg_name */
            string source = "";
            DataItem cfg;
            i_ldr.get(new[] { "GRID_OUTL", "SOURCE" }, ref source);
            cfg = Main.cfgGet(source);
            if (cfg == null)
                cfg = Main.cfgGet(new[] { "*ATH_OBJ_PROP*", "*DIM_GRID_OUTL*" });
            int ldr_annoscale = 0;
            if (cfg == null)
            {
                cfg = new DataItem();
                if (Main.cfgGet("ANNOSCALE", ref ldr_annoscale))
                    cfg.set("ANNOSCALE", ldr_annoscale);
            }
            string ldr_dimstyle = "";
            cfg.get("DIMSTYLE", ref ldr_dimstyle);
            if (CplArray.Contains(Main.acad_dimstyles(false), ldr_dimstyle) == false)
                ldr_dimstyle = "";
            if (ldr_dimstyle.Length == 0)
                ldr_dimstyle = (string)Main.acadGetVar("dimstyle");
            int baseline = 0;
            cfg.get("BASELINE", ref baseline);
            int frame = 130;
            cfg.get("FRAME", ref frame);
            int sfillclr = 0;  /* Gruppenfarbe */
            if (cfg.get("SFILLCLR", ref sfillclr))
                sfillclr = 254;
            int dimclrs = 256;
            cfg.get("DIMCLRS", ref dimclrs);
            int dimtfill = 1;
            cfg.get("DIMTFILL", ref dimtfill);
            string aln = "CC";
            cfg.get("ALIGN", ref aln);
            string[] styles = Main.acad_styles(false);
            string dimtxsty = "";
            cfg.get("DIMTXSTY", ref dimtxsty);
            if (CplArray.Contains(styles, dimtxsty) == false)
                dimtxsty = "";
            string dimtxsym = "";
            cfg.get("DIMTXSYM", ref dimtxsym);
            if (CplArray.Contains(styles, dimtxsym) == false)
                dimtxsym = "";
            string ldr_layer = "";
            cfg.get("LAYER", ref ldr_layer);
            // DIMTFILL is read a second time, only to record whether the key exists.
            bool ldr_dimtfill = cfg.get("DIMTFILL", ref dimtfill);
            if (ldr_dimtfill == false)
            {
                /* default values */
                ldr_dimtfill = true;
                dimtfill = System.Math.Max((int)Main.acadGetVar("dimtfill"), 1);  /* -1, -2 dars AutoCAD nicht aus! */
            }
            int sfill = 0;
            bool ldr_sfill = cfg.get("SFILL", ref sfill);
            // A missing SFILL becomes 1; it is then turned to 0 below unless LDR_HIDE is set, in
            // which case 1 is stored.
            if (ldr_sfill == false)
            {
                ldr_sfill = true;
                sfill = 1;
            }
            double ldr_dimscale = 1.0;
            if (cfg.get("DIMSCALE", ref ldr_dimscale) == false)
                ldr_dimscale = (double)Main.acadGetVar("dimscale");  /* OPEN! */
            if (ldr_layer.Length > 0)
                Main.matLayerMake(ldr_layer);
            if (ldr_hide == false
            && (ldr_dimtfill == false
            || dimtfill == 1))
            {
                ldr_dimtfill = true;
                dimtfill = 0;  /* kein dimtfill */
            }
            if (ldr_hide == false
            && (ldr_sfill == false
            || sfill == 1))
            {
                ldr_sfill = true;
                sfill = 0;  /* disable */
            }
            cfg.set("TYPE", "LDR");
            cfg.set("SUBTYPE", "GRID_OUTL");
            cfg.set("DIMSTYLE", ldr_dimstyle.Length == 0 ? null : ldr_dimstyle);
            cfg.set("FRAME", frame);
            cfg.set("BASELINE", baseline);
            cfg.set("SFILL", ldr_sfill ? sfill : (object)null);
            if (cfg.get("SFILLCLR", ref sfillclr) == false)
                cfg.set("SFILLCLR", null);
            else
                cfg.set("SFILLCLR", sfillclr);
            cfg.set("DIMCLRS", dimclrs);
            cfg.set("DIMTFILL", ldr_dimtfill ? dimtfill : (object)null);
            // ALIGN is stored as read, defaulting to CC when the key is absent.
            cfg.set("ALIGN", aln);
            cfg.set("DIMTXSTY", dimtxsty.Length == 0 ? null : dimtxsty);
            cfg.set("DIMTXSYM", dimtxsym.Length == 0 ? null : dimtxsym);
            int anno = 0;
            if (cfg.get("ANNOSCALE", ref anno)
            && anno == 1)
            {
                double[] ldr_scales = new double[0];
                if (cfg.get("SCALES", ref ldr_scales) == false)
                    if (Main.cfgGet("LDR_SCALES", ref ldr_scales) == false)
                        ldr_scales = new[] { 1 / (double)Main.acadGetVar("cannoscalevalue") };
                cfg.set("SCALES", ldr_scales);
                cfg.set("DIMSCALE", null);
            }
            else
            {
                cfg.set("SCALES", null);
                cfg.set("DIMSCALE", ldr_dimscale);
            }
            // Storing before cpl_dim_init_new lets it extend this config; the config is then read
            // back and returned.
            Main.cfgSet(source, cfg);
            cpl_dim_init_new(source);
            return Main.cfgGet(source);
        }
    }
}
