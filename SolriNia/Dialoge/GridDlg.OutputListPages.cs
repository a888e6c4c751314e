/*
 * Handles control changes on the grid dialog's output, list and outline pages, and fills those
 * pages from the stored grid data. Each action method asks Main.editObj for the GRID object, opens
 * it read-write, writes the changed control value under a section such as GRID, POS, LIST or OUTL,
 * and closes the pointer. Each defaults method reads the same keys back into the controls. While a
 * defaults method fills controls it sets m_defaults_is_running, so action handlers fired by those
 * assignments return without writing. Some actions call a defaults method afterwards so that
 * dependent controls are enabled or disabled to match the new state.
 */
using SolriNia.Basics;
using SolriNia.Controls;
using Cpl_Net;
using System;
using System.Drawing;
using System.Windows.Forms;
using LanlaVo;


namespace SolriNia.Dialoge
{
  public partial class GridDlg : CplForm
  {
    /// <summary>
    /// The key names the control that changed. The method covers the hatch bits, orientation,
    /// prefix, start value, increment, text output, text generation and leader settings.
    /// </summary>
    void ath_grid_output_action(string key)
    {
      // Skips work while a defaults method is assigning control values, so programmatic changes
      // are not written back.
      if (m_defaults_is_running)
        return;

      // If Main.editObj returns false, ptr stays the default-constructed pointer, and every later
      // get and set goes to that instance.
      Ename objName = new Ename();
      DtaFilePointer ptr = new DtaFilePointer();

      // Hole eine GRID-Instanz
      if (Main.editObj(ref objName, "GRID"))
        ptr = DtaFilePointer.open(Cpl_Net.DtaType.OBJ, DtaFilePointer.kReadWrite, objName);

      DataKey key0 = new DataKey();
      key0.set("GRID", "GEN");
      // The GRID/GEN item is read before branching so that both hatch branches change HATCH inside
      // the same item. A missing item becomes an empty DataItem.
      DataItem dat = ptr.get(key0);
      if (dat == null)
        dat = new DataItem();

      int hatch = 0;
      dat.get("HATCH", ref hatch);

      if (key == "hatch_v")
      {
        // Bit 0x01 holds the hatch_v flag. Clearing subtracts only when the bit is set: 3 becomes
        // 2, and 2 stays 2.
        if (chk_hatch_v.Checked)
          hatch |= 0x01;
        else
          hatch = ((0x01 & hatch) == 0x01 ? hatch -= 0x01 : hatch);

        dat.set("HATCH", hatch);
        ptr.lobjSet("GRID", "GEN", dat);

        int? preview = null;
        // An unset PREVIEW counts as on. Only an explicit 0 disables the preview image.
        Main.cfgGet("*GRID*", "PREVIEW", ref preview);

        if (preview == null || (int)preview != 0)
        {
          dp_img.Enabled = true;
          // A DCL image pointer is opened with COORD set to 1, then cpl_dcl_image_grid draws the
          // grid from both pointers. The image pointer is closed straight after drawing.
          DtaFilePointer ptr0 = DtaFilePointer.open(Cpl_Net.DtaType.DCL_IMAGE, DtaFilePointer.kReadWrite);
          key0 = new DataKey();
          key0.set("COORD");
          ptr0.set(key0, 1);

          cpl_dcl_image_grid(ptr, ptr0);

          DtaFilePointer.close(ref ptr0);
        }
        else
          dp_img.Enabled = false;
      }
      else if (key == "hatch_c")
      {
        // Same steps as hatch_v, using bit 0x02. For example, 3 becomes 1 when unchecked.
        if (chk_hatch_c.Checked)
          hatch |= 0x02;
        else
          hatch = ((0x02 & hatch) == 0x02 ? hatch -= 0x02 : hatch);

        dat.set("HATCH", hatch);
        ptr.lobjSet("GRID", "GEN", dat);

        int? preview = null;
        Main.cfgGet("*GRID*", "PREVIEW", ref preview);

        if (preview == null || (int)preview != 0)
        {
          dp_img.Enabled = true;
          DtaFilePointer ptr0 = DtaFilePointer.open(Cpl_Net.DtaType.DCL_IMAGE, DtaFilePointer.kReadWrite);
          key0 = new DataKey();
          key0.set("COORD");
          ptr0.set(key0, 1);

          cpl_dcl_image_grid(ptr, ptr0);

          DtaFilePointer.close(ref ptr0);
        }
        else
          dp_img.Enabled = false;
      }
      else if (key == "orient")
      {
        ptr.lobjSet("POS", "ORIENT", (chk_orient.Checked ? 1 : 0));
      }
      else if (key == "prefix")
      {
        string prefix = tb_prefix.Text;
        // Trims the prefix but keeps one trailing space when the text ended with a space and is
        // not blank. For example, "  A  " becomes "A " and "   " becomes "". The box is updated so
        // it shows the stored form.
        prefix = prefix.EndsWith(" ") && prefix.Trim() != "" ? prefix.Trim() + " " : prefix.Trim();
        tb_prefix.Text = prefix;
        ptr.lobjSet("POS", "PREFIX", prefix);
      }
      else if (key == "incr")
      {
        ptr.lobjSet("POS", "INCR", (chk_incr.Checked ? 1 : 0));
        // Refreshes the page so tb_start is enabled only when increment is on.
        ath_grid_output_defaults();
      }
      else if (key == "start")
      {
        string dummy = "";
        // The stored START value is kept as the fallback for an entry that is rejected.
        ptr.lobjGet("POS", "START", ref dummy);

        string sval = tb_start.Text.Trim();
        tb_start.Text = sval;
        // When Main.strIncrement with 0 returns false, the box gets the old stored value back.
        // Otherwise the entry, as passed back by ref, is kept.
        sval = Main.strIncrement(ref sval, 0) ? sval : dummy;
        tb_start.Text = sval;

        ptr.lobjSet("POS", "START", sval);
      }
      else if (key == "is_txt")
      {
        ptr.lobjSet("GRID", "IS_TXT", (chk_is_txt.Checked ? 1 : 0));
        // Refreshes the page so the leader labels and buttons follow the text-output setting.
        ath_grid_output_defaults();
      }
      else if (key == "txtgen")
      {
        // ath_grid_init runs before a second editObj. A pointer scoped to GRID/GEN is opened for
        // the text-generation dialog and disposed by the using block. The grid defaults reload
        // only when that dialog returns true.
        ath_grid_init();
        if (Main.editObj(ref objName, "GRID"))
        {
          using (var tptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.OBJ, Cpl_Net.DtaFilePointer.kReadWrite, objName, "GRID", "GEN"))
          {
            if (btn_txtgen.openDlg("GRID", tptr))
              ath_grid_defaults0();

          } // using
        } // if
      }
      else if (key == "ldr")
      {
        // The current GRID/LDR item, or null, goes into config *DIM_GRID*. The *LDR* entries
        // describe the request for the leader dialog.
        dat = null;
        key0 = new DataKey();
        key0.set("GRID", "LDR");
        if (ptr != null)
          dat = ptr.get(key0);

        Main.cfgSet("*DIM_GRID*", dat);

        Main.cfgSet("*LDR*","APPL","ATH");
        Main.cfgSet("*LDR*","TYPE","GRID");
        Main.cfgSet("*LDR*","TXTGEN", 0);
        Main.cfgSet("*LDR*","ROWS", 2);
        Main.cfgSet("*LDR*","IS_DIM", 1);
        int[] relarr = new int[] { 2, 3 };
        Main.cfgSet("*LDR*", "RELEASE", relarr);

        bool retval = false;
        // The leader dialog is given this form's window handle.
        retval = LspDlg.Ldr(true, this.Handle.ToInt32());
        
        if (retval)
        {
          // The edited leader item is read back from config and stored under GRID/LDR only when it
          // is not null.
          DataItem ldrite = Main.cfgGet("*DIM_GRID*");
          key0 = new DataKey();
          key0.set("GRID", "LDR");
          if (ldrite != null)
            ptr.set(key0, ldrite);

          // Refreshes the layer, dimension style, height and color shown for the leader.
          ath_grid_output_defaults();
        }
      }

      // Runs after every branch, including when the key matches none of them.
      DtaFilePointer.close(ref ptr);
    }

    void ath_grid_output_defaults()
    {
      // Set first so that control events fired below return early in the action handlers.
      m_defaults_is_running = true;

      Ename objName = new Ename();
      DtaFilePointer ptr = new DtaFilePointer();

      // Hole eine GRID-Instanz
      if (Main.editObj(ref objName, "GRID"))
        ptr = DtaFilePointer.open(Cpl_Net.DtaType.OBJ, DtaFilePointer.kReadWrite, objName);

      bool is_txt = false;
      ptr.lobjGet("GRID", "IS_TXT", ref is_txt);

      bool orient = false;
      ptr.lobjGet("POS", "ORIENT", ref orient);

      DataKey key = new DataKey();
      key.set("GRID", "LDR");
      DataItem dat = ptr.get(key);
      if (dat == null)
        dat = new DataItem();

      bool annoscale = false;
      dat.get("ANNOSCALE", ref annoscale);

      string dimstyle = "";
      dat.get("DIMSTYLE", ref dimstyle);

      string ldr_layer = "";
      dat.get("LAYER", ref ldr_layer);
      // An empty LAYER falls back to Main.ldrLayer(false, annoscale).
      ldr_layer = (ldr_layer.Length == 0 ? Main.ldrLayer(false, annoscale) : ldr_layer);

      // The effective text height comes from the leader item and is shown with one decimal, so
      // 2.46 displays as "2.5".
      double ldrHeight = cpl.ldrTxtHeff(dat);

      int hatch = 0;
      // Reads HATCH from the GRID/GEN item that the hatch actions write.
      ptr.lobjGet("GRID", "GEN", "HATCH", ref hatch);

      chk_hatch_v.Checked = ((0x01 & hatch) == 0x01 ? true : false);
      chk_hatch_c.Checked = ((0x02 & hatch) == 0x02 ? true : false);
      chk_orient.Checked = orient;

      string prefix = "";
      ptr.lobjGet("POS", "PREFIX", ref prefix);
      tb_prefix.Text = prefix;

      string start_val = "";
      ptr.lobjGet("POS", "START", ref start_val);
      tb_start.Text = start_val;

      int incr = 0;
      ptr.lobjGet("POS", "INCR", ref incr);
      // Only an exact 1 counts as on. The start box is editable only while increment is on.
      chk_incr.Checked = (incr == 1 ? true : false);
      tb_start.Enabled = (incr == 1 ? true : false);

      chk_is_txt.Checked = is_txt;
      // Leader details and the leader and text-generation buttons are shown only when text output
      // is on. Otherwise the labels are cleared and the buttons are disabled.
      if (is_txt)
      {
        lbl_layertxt.Text = ldr_layer;
        lbl_dimstyle.Text = dimstyle;
        pb_annoscale.Visible = (annoscale ? true : false);

        lbl_heff.Text = ldrHeight.ToString("0.0");

        Cpl_Net.Color c0 = new Cpl_Net.Color();

        // The layer's color fills the pb_color swatch.
        Main.layerColor(ref c0, ldr_layer);

        pb_color.Visible = true;
        pb_color.BackColor = c0.asColor();

        btn_ldr.Enabled = true;
        btn_txtgen.Enabled = true;
      }
      else
      {
        lbl_layertxt.Text = "";
        lbl_dimstyle.Text = "";
        lbl_heff.Text = "";

        pb_color.Visible = false;
        pb_annoscale.Visible = false;

        btn_ldr.Enabled = false;
        btn_txtgen.Enabled = false;
      }

      DtaFilePointer.close(ref ptr);

      m_defaults_is_running = false;
    }

    /// <summary>
    /// Reads TAB and HTXT before branching. Each checkbox branch sets or clears one bit of TAB and
    /// writes the whole mask back.
    /// </summary>
    void ath_grid_list_parm_action(string key)
    {
      if (m_defaults_is_running)
        return;

      Ename objName = new Ename();
      DtaFilePointer ptr = new DtaFilePointer();

      // Hole eine GRID-Instanz
      if (Main.editObj(ref objName, "GRID"))
        ptr = DtaFilePointer.open(Cpl_Net.DtaType.OBJ, DtaFilePointer.kReadWrite, objName);

      int tab = 0;
      ptr.lobjGet("LIST", "TAB", ref tab);

      // When LIST/HTXT is absent, the height stays at Main.dim_htxt().
      double htxt = Main.dim_htxt();
      ptr.lobjGet("LIST", "HTXT", ref htxt);

      if (key == "full")
      {
        ptr.lobjSet("LIST", "FULL", (chk_full.Checked ? 1 : 0));
      }
      else if (key == "is_header")
      {
        // TAB bits are: header 0x01, column 0x02, area 0x04, id 0x08, sum 0x10, unit 0x20. For
        // example, unchecking the header with TAB 0x23 stores 0x22.
        int t = 0;

        if (chk_is_header.Checked)
          t = 0x01 | tab;
        else
          t = ((0x01 & tab) == 0x01 ? tab -= 0x01 : tab);

        ptr.lobjSet("LIST", "TAB", t);
      }
      else if (key == "is_column")
      {
        int t = 0;

        if (chk_is_column.Checked)
          t = 0x02 | tab;
        else
          t = ((0x02 & tab) == 0x02 ? tab -= 0x02 : tab);

        ptr.lobjSet("LIST", "TAB", t);
      }
      else if (key == "is_unit")
      {
        int t = 0;

        if (chk_is_unit.Checked)
          t = 0x20 | tab;
        else
          t = ((0x20 & tab) == 0x20 ? tab -= 0x20 : tab);

        ptr.lobjSet("LIST", "TAB", t);
      }
      else if (key == "is_sum")
      {
        int t = 0;

        if (chk_is_sum.Checked)
          t = 0x10 | tab;
        else
          t = ((0x10 & tab) == 0x10 ? tab -= 0x10 : tab);

        ptr.lobjSet("LIST", "TAB", t);
      }
      else if (key == "is_area")
      {
        int t = 0;

        if (chk_is_area.Checked)
          t = 0x04 | tab;
        else
          t = ((0x04 & tab) == 0x04 ? tab -= 0x04 : tab);

        ptr.lobjSet("LIST", "TAB", t);
      }
      else if (key == "is_id")
      {
        int t = 0;

        if (chk_is_id.Checked)
          t = 0x08 | tab;
        else
          t = ((0x08 & tab) == 0x08 ? tab -= 0x08 : tab);

        ptr.lobjSet("LIST", "TAB", t);

        // Refreshes the page so the ID text boxes are enabled or emptied to match the id bit.
        ath_grid_list_parm_defaults();
      }
      else if (key == "id_rect")
      {
        // The trimmed marker is shown in the box and stored under LIST.
        string stmp = tb_id_rect.Text.Trim();
        tb_id_rect.Text = stmp;

        ptr.lobjSet("LIST", "ID_RECT", stmp);
      }
      else if (key == "id_slant")
      {
        string stmp = tb_id_slant.Text.Trim();
        tb_id_slant.Text = stmp;

        ptr.lobjSet("LIST", "ID_SLANT", stmp);
      }
      else if (key == "id_arc")
      {
        string stmp = tb_id_arc.Text.Trim();
        tb_id_arc.Text = stmp;

        ptr.lobjSet("LIST", "ID_ARC", stmp);
      }
      else if (key == "id_notch")
      {
        string stmp = tb_id_notch.Text.Trim();
        tb_id_notch.Text = stmp;

        ptr.lobjSet("LIST", "ID_NOTCH", stmp);
      }
      else if (key == "htxt")
      {
        // dtmp starts at the current height, getVal parses the entry into it, and setVal shows it
        // in normalized form. LIST/HTXT is written only when the value changed and differs from
        // Main.dim_htxt().
        double dtmp = htxt;
        tb_htxt.getVal(ref dtmp);
        tb_htxt.setVal(dtmp);

        if (dtmp != htxt)
        {
          if (dtmp != Main.dim_htxt())
            ptr.lobjSet("LIST", "HTXT", dtmp);

          ath_grid_list_parm_defaults();
        }
      }
      else if (key == "reset")
      {
        // Writes null to LIST/HTXT, then refreshes the page. There btn_reset is disabled when the
        // shown height equals Main.dim_htxt().
        ptr.lobjSet("LIST", "HTXT", null);
        ath_grid_list_parm_defaults();
      }

      DtaFilePointer.close(ref ptr);
    }

    void ath_grid_list_parm_defaults()
    {
      m_defaults_is_running = true;

      Ename objName = new Ename();
      DtaFilePointer ptr = new DtaFilePointer();

      // Hole eine GRID-Instanz
      if (Main.editObj(ref objName, "GRID"))
        ptr = DtaFilePointer.open(Cpl_Net.DtaType.OBJ, DtaFilePointer.kReadWrite, objName);

      bool full = false;
      int iFull = 0;
      // FULL is on only when the key exists and equals 1.
      if (ptr.lobjGet("LIST", "FULL", ref iFull) && iFull == 1)
        full = true;

      int tab = 0;
      ptr.lobjGet("LIST", "TAB", ref tab);

      // Decodes the TAB bits listed in the list action handler.
      bool hdr = ((0x01 == (tab & 0x01)) ? true : false);
      bool col = ((0x02 == (tab & 0x02)) ? true : false);
      bool area = ((0x04 == (tab & 0x04)) ? true : false);
      bool id = ((0x08 == (tab & 0x08)) ? true : false);
      bool sum = ((0x10 == (tab & 0x10)) ? true : false);
      bool unit = ((0x20 == (tab & 0x20)) ? true : false);

      string id_rect = "";
      ptr.lobjGet("LIST", "ID_RECT", ref id_rect);

      // The initial values are the markers used when the key is absent.
      string id_slant = "/";
      ptr.lobjGet("LIST", "ID_SLANT", ref id_slant);

      string id_notch = "<";
      ptr.lobjGet("LIST", "ID_NOTCH", ref id_notch);

      string id_arc = "(";
      ptr.lobjGet("LIST", "ID_ARC", ref id_arc);

      double htxt = Main.dim_htxt();
      ptr.lobjGet("LIST", "HTXT", ref htxt);

      chk_full.Checked = full;
      chk_is_header.Checked = hdr;
      chk_is_column.Checked = col;
      chk_is_sum.Checked = sum;
      chk_is_area.Checked = area;
      chk_is_unit.Checked = unit;

      // The ID marker boxes are filled and enabled only when the id bit is set. Otherwise they are
      // emptied and disabled, and while the flag is set these text changes write nothing.
      if (id)
      {
        chk_is_id.Checked = true;
        tb_id_rect.Text = id_rect;
        tb_id_rect.Enabled = true;
        tb_id_slant.Text = id_slant;
        tb_id_slant.Enabled = true;
        tb_id_notch.Text = id_notch;
        tb_id_notch.Enabled = true;
        tb_id_arc.Text = id_arc;
        tb_id_arc.Enabled = true;
      }
      else
      {
        chk_is_id.Checked = false;
        tb_id_rect.Text = "";
        tb_id_rect.Enabled = false;
        tb_id_slant.Text = "";
        tb_id_slant.Enabled = false;
        tb_id_notch.Text = "";
        tb_id_notch.Enabled = false;
        tb_id_arc.Text = "";
        tb_id_arc.Enabled = false;
      }

      tb_htxt.setVal(htxt);
      // Reset is offered only when the height differs from Main.dim_htxt().
      btn_reset.Enabled = (htxt == Main.dim_htxt() ? false : true);

      DtaFilePointer.close(ref ptr);

      m_defaults_is_running = false;
    }

    /// <summary>
    /// Outline options are stored as 1 when on and null when off, not as 0. INS takes one of four
    /// strings depending on the selected button.
    /// </summary>
    void ath_grid_outl_parm_action(string key)
    {
      if (m_defaults_is_running)
        return;

      Ename objName = new Ename();
      DtaFilePointer ptr = new DtaFilePointer();

      // Hole eine GRID-Instanz
      if (Main.editObj(ref objName, "GRID"))
        ptr = DtaFilePointer.open(Cpl_Net.DtaType.OBJ, DtaFilePointer.kReadWrite, objName);

      double htxt = Main.dim_htxt();
      ptr.lobjGet("OUTL", "HTXT", ref htxt);

      if (key == "full")
        ptr.lobjSet("OUTL", "FULL", chk_full2.Checked ? 1 : (int?)null);
      else if (key == "single")
        ptr.lobjSet("OUTL", "INS", "SINGLE");
      else if (key == "hor")
        ptr.lobjSet("OUTL", "INS", "HOR");
      else if (key == "ver")
        ptr.lobjSet("OUTL", "INS", "VER");
      else if (key == "rect")
        ptr.lobjSet("OUTL", "INS", "RECT");
      else if (key == "is_hatch")
        ptr.lobjSet("OUTL", "HATCH", chk_is_hatch.Checked ? 1 : (int?)null);
      else if (key == "is_dim")
      {
        ptr.lobjSet("OUTL", "IS_DIM", chk_is_dim.Checked ? 1 : (int?)null);
         ath_grid_outl_parm_defaults();
      }
      else if (key == "dim_mode")
      {
        // Opens a separate dimension-settings dialog. The grid object is not changed here.
        DlDimsetOutlADlg.cpl_dl_dimset_outl_a(true, "ATH", m_helpTopic);
      }
      else if (key == "is_txt")
      {
        ptr.lobjSet("OUTL", "IS_TXT", chk_is_txt2.Checked ? 1 : (int?)null);
        ath_grid_outl_parm_defaults();
      }
      else if (key == "outl_txtgen")
      {
        // Builds the label dialog's input from ath_grid_init. The OUTL values TXTGEN, TXTSEQU and
        // TXTLINE are copied over it only when each exists.
        DataItem txtgen = ath_grid_init();

        int iTmp = 0;
        if (ptr.lobjGet("OUTL", "TXTGEN", ref iTmp))
          txtgen.set("TXTGEN", iTmp);

        int[] sArr = new int[0];
        if (ptr.lobjGet("OUTL", "TXTSEQU", ref sArr))
          txtgen.set("TXTSEQU", sArr);

        int[] aArr = new int[0];
        if (ptr.lobjGet("OUTL", "TXTLINE", ref aArr))
          txtgen.set("TXTLINE", aArr);

        int ret = MfcDlg.Label(new AthDlgEnv() { typ = "GRID" }, txtgen);

        // On OK, each result is read from config *ATH_OBJ_TXT* GEN and copied to OUTL only when
        // present.
        if (ret == (int)DialogResult.OK)
        {
          iTmp = 0;
          if (Main.cfgGet("*ATH_OBJ_TXT*", "GEN", "TXTGEN", ref iTmp))
            ptr.lobjSet("OUTL", "TXTGEN", iTmp);

          sArr = new int[0];
          if (Main.cfgGet("*ATH_OBJ_TXT*", "GEN", "TXTSEQU", ref sArr))
            ptr.lobjSet("OUTL", "TXTSEQU", sArr);

          aArr = new int[0];
          if (Main.cfgGet("*ATH_OBJ_TXT*", "GEN", "TXTLINE", ref aArr))
            ptr.lobjSet("OUTL", "TXTLINE", aArr);

          // Clears the config entry so later label dialogs start without these results.
          Main.cfgSet("*ATH_OBJ_TXT*", null);
        } // if
      }
      else if (key == "outl_ldr")
      {
        // Works like the grid leader branch but uses *DIM_GRID_OUTL* and type GRID_OUTL. The
        // edited item is stored under OUTL/LDR with no null check.
        DataItem dat4 = null;
        DataKey key0 = new DataKey();
        key0.set("OUTL", "LDR");
        if (ptr != null)
          dat4 = ptr.get(key0);

        Main.cfgSet("*DIM_GRID_OUTL*", dat4);

        Main.cfgSet("*LDR*", "APPL", "ATH");
        Main.cfgSet("*LDR*", "TYPE", "GRID_OUTL");
        Main.cfgSet("*LDR*", "TXTGEN", 0);
        Main.cfgSet("*LDR*", "ROWS", 2);
        Main.cfgSet("*LDR*", "IS_DIM", 1);
        int[] relarr = new int[] { 2, 3 };
        Main.cfgSet("*LDR*", "RELEASE", relarr);

        bool retval = false;
        retval = LspDlg.Ldr(true, this.Handle.ToInt32());

        if (retval)
        {
          DataItem ldrite = null;
          ldrite = Main.cfgGet("*DIM_GRID_OUTL*");

          ptr.lobjSet("OUTL", "LDR", ldrite);

          ath_grid_outl_parm_defaults();
        }
      }

      // Closes the object pointer after every outline action.
      DtaFilePointer.close(ref ptr);
    }
  }
}
