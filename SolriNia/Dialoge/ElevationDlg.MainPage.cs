/*
 * Handles the menu, button, radio and list events of the elevation dialog, and rebuilds the
 * dialog's controls from the current selection in mainDefaults. The handlers share state through
 * the configuration store under the "*ELEVATION*" keys OBJ, ACT, INS_MODE, INSERT, TAG and
 * ACT_LOT. Most handlers write one of these keys and then call mainDefaults, which reads ACT back,
 * picks that tree entry, writes normalized values, and enables or fills the controls for that
 * entry. The m_defaults_is_running flag makes every handler return at once while mainDefaults is
 * changing controls. Handlers that end the dialog set m_ret first (1 insert, 3 remove all, 4 edit)
 * and then call Close.
 */
#region . using section .

using System;
using System.Windows.Forms;

using Cpl_Net;

using LanlaVo;

using SolriNia.Basics;
using SolriNia.Controls;

#endregion

namespace SolriNia.Dialoge
{
  /// <summary>
  /// dlg: ELEVATION
  /// </summary>

  public partial class ElevationDlg : CplForm
  {

    /// <summary>
    /// Asks for confirmation with a localized message (German fallback text); only Yes sets m_ret
    /// to 3 and closes, No leaves everything unchanged.
    /// </summary>
    private void remMnu_Click(object sender, EventArgs e)
    {
      // mainDefaults sets this flag while it checks radios and selects tree items, so events
      // raised by those changes are ignored here instead of re-entering.
      if (m_defaults_is_running) return;

      string text = Main.getMsg("ATH_BIM_060", "Alle Objekte löschen");
      DialogResult result = MessageBox.Show(text, "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

      if (result == DialogResult.Yes)
      {
        m_ret = 3;
        this.Close();
      }
    }

    /// <summary>
    /// Lets the user pick a target project, copies the current elevation (OBJ) into it, rebuilds
    /// the tree, selects the returned elevation and stores its position as ACT, so that
    /// mainDefaults shows the copy.
    /// </summary>
    private void copyMnu_Click(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;

      Ename ent = BuildSelectDlg.ath_build_select_menu();
      Ename project = ent;

      Ename elevation = new Ename();
      Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" },
        ref elevation);

      elevation = Main.elevationCopy(elevation, project);

      lstTv.createTree();
      lstTv.selectItem(elevation);

      // The position is taken among the _treeMapInvers keys, while mainDefaults reads ACT as a
      // position among the _treeMap values.
      Ename[] entis = new Ename[lstTv._treeMap.Keys.Count];
      lstTv._treeMapInvers.Keys.CopyTo(entis, 0);
      int index = CplArray.IndexOf(entis, elevation);

      // mainDefaults clamps whatever index is stored here into the range 0 to count-1 before using
      // it.
      Main.cfgSet(new object[] { "*ELEVATION*", "ACT" }, index);

      mainDefaults();
    }

    /// <summary>
    /// Same flow as copyMnu_Click, but elevationMove is used, and its returned entity is the one
    /// that gets selected and stored as ACT.
    /// </summary>
    private void moveMnu_Click(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;

      Ename ent = BuildSelectDlg.ath_build_select_menu();
      Ename project = ent;

      Ename elevation = new Ename();
      Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" },
        ref elevation);

      elevation = Main.elevationMove(elevation, project);

      lstTv.createTree();
      lstTv.selectItem(elevation);

      Ename[] entis = new Ename[lstTv._treeMap.Keys.Count];
      lstTv._treeMapInvers.Keys.CopyTo(entis, 0);
      int index = CplArray.IndexOf(entis, elevation);

      Main.cfgSet(new object[] { "*ELEVATION*", "ACT" }, index);
      mainDefaults();
    }

    /// <summary>
    /// Closes with m_ret 4, the same result as editBtn_Click.
    /// </summary>
    private void editMnu_Click(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;
      m_ret = 4;
      this.Close();
    }

    /// <summary>
    /// Shows the tag dialog for the current elevation. If it reports success and the elevation's
    /// stored TAG differs from the global TAG, the elevation is re-filed in the project's build map
    /// under the global tag. That tag is then written onto the elevation and onto all of its DRAW
    /// and BIM objects.
    /// </summary>
    private void tagMnu_Click(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;

      Ename elevation = new Ename();
      bool found = Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" },
        ref elevation);

      DtaFilePointer elevationDta = new DtaFilePointer();
      // Without an OBJ entry the pointer stays default-constructed; the reads below still go
      // through it.
      if (found) elevationDta = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, elevation, null);

      bool isUpdOk = false;
      // The dialog's window handle is passed as an Int32 parent handle.
      isUpdOk = LspDlg.elevationTag(this.Handle.ToInt32());

      if (isUpdOk)
      {
        // tag is the value stored on the elevation and tagG the global value; a mismatch triggers
        // the re-filing below.
        string tag = "";
        elevationDta.get("TAG", ref tag);
        string tagG = "";
        Main.cfgGet(new object[] { "*ELEVATION*", "TAG" }, ref tagG); //global

        Ename project = new Ename();
        elevationDta.get("PROJECT", ref project);

        if (tag != tagG)
        {
          {// project map reload
            // Removes the elevation from the element list of its old tag in the project's build
            // map; the list is written back even when it did not contain it.
            Ename[] entis0 = new Ename[] { };
            Main.cfgGet(new object[] { "*BUILD_MAP*", project, "TAG", "ELEM", tag }, ref entis0); // reload
            if (CplArray.Contains(entis0, elevation)) entis0 = CplArray.Remove(entis0, elevation);
            Main.cfgSet(new object[] { "*BUILD_MAP*", project, "TAG", "ELEM", tag }, entis0);
          }

          {// project map reload
            // Adds the elevation at the front of the new tag's list, skipping the insert if it is
            // already there, so the list never holds it twice.
            Ename[] entis0 = new Ename[] { };
            Main.cfgGet(new object[] { "*BUILD_MAP*", project, "TAG", "ELEM", tagG }, ref entis0); // reload
            if (!CplArray.Contains(entis0, elevation)) entis0 = CplArray.InsertAt(entis0, 0, elevation);

            Main.cfgSet(new object[] { "*BUILD_MAP*", project, "TAG", "ELEM", tagG }, entis0);
          }

          // The elevation's own TAG is changed only after both map lists have been rewritten.
          elevationDta.set("TAG", tagG); //global

          // projekt dta files are maped multible time
          // for searching and updating:
          {
            // objekte zeichnung
            Ename[] draws = new Ename[] { };
            // For each drawing object: the TAG extended record at index 1 gets the new tag, the
            // OBJ data gets it as CPOS, its label is refreshed, and every object listed under its
            // BOT entry is updated.
            elevationDta.get("DRAW", ref draws);

            foreach (Ename draw in draws)
            {

              DataItem itemx = new DataItem();
              itemx.set(null, tagG);
              Main.xrMod(draw, new object[] { "TAG", 1 }, itemx);


              if (!Ename.isNullOrEmpty(draw))
              {
                // Each pointer opened in the loop is closed before the next step opens another one
                // on the same entity.
                DtaFilePointer elemDta = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, draw, null);
                elemDta.set("CPOS", tagG);
                DtaFilePointer.close(ref elemDta);
              }

              Ath.taggingLabelUpd(draw);

              if (!Ename.isNullOrEmpty(draw))
              {
                DtaFilePointer elemDta = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, draw, null);
                Ename[] bots = new Ename[] { };
                elemDta.get("BOT", ref bots);
                foreach (Ename bot in bots) Main.objUpd(bot);
                DtaFilePointer.close(ref elemDta);
              }
            }

            // bim elemente
            {
              // BIM objects get the same treatment as drawing objects except the CPOS write.
              Ename[] bims = new Ename[] { };
              elevationDta.get("BIM", ref bims);
              foreach (Ename bim in bims)
              {
                DataItem itemx = new DataItem();
                itemx.set(null, tagG);
                Main.xrMod(bim, new object[] { "TAG", 1 }, itemx);
                Ath.taggingLabelUpd(bim);

                if (!Ename.isNullOrEmpty(bim))
                {
                  DtaFilePointer elemDta = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, bim, null);
                  Ename[] bots = new Ename[] { };
                  elemDta.get("BOT", ref bots);
                  foreach (Ename bot in bots) Main.objUpd(bot);
                  DtaFilePointer.close(ref elemDta);
                }

              }
            }
          }

          // Tree and controls are refreshed only when the tag actually changed.
          lstTv.createTree();
          mainDefaults();
        }
      }
      // Reached on every path, so the elevation pointer is closed even when the dialog was
      // cancelled or the tag was unchanged.
      DtaFilePointer.close(ref elevationDta);

    }

    /// <summary>
    /// After the purge, mainDefaults enables purgeBtn again only if some elevation still has no BIM
    /// and no DRAW objects.
    /// </summary>
    private void purgeBtn_Click(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;
      Main.elevationPurge();
      lstTv.createTree();
      mainDefaults();
    }

    private void editBtn_Click(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;
      m_ret = 4;
      this.Close();
    }

    /// <summary>
    /// In DRAW mode, mainDefaults re-enables the view radios and checks the one matching the stored
    /// VIEW.
    /// </summary>
    private void drawRadio_Click(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;
      Main.cfgSet(new object[] { "*ELEVATION*", "INS_MODE" }, "DRAW");
      mainDefaults();
    }

    /// <summary>
    /// BIM mode forces VIEW 1 on the elevation, matching mainDefaults, which locks the view radios
    /// on view1 in BIM mode.
    /// </summary>
    private void bimRadio_Click(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;
      Main.cfgSet(new object[] { "*ELEVATION*", "INS_MODE" }, "BIM");
      Ename elevation = new Ename();
      if (Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref elevation))
      {
        DtaFilePointer elevationDta = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, elevation, null);
        elevationDta.set("VIEW", 1);
        DtaFilePointer.close(ref elevationDta);
      }
      mainDefaults();
    }

    /// <summary>
    /// Resets the build data of the current elevation. Afterwards mainDefaults enables nbrTb only
    /// while 0 &lt; BIM count &lt; NBR.
    /// </summary>
    private void nbrBtn_Click(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;

      Ename elevation = new Ename();
      Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref elevation);
      Main.elevationBuildReset(elevation);
      mainDefaults();
    }

    /// <summary>
    /// Stores VIEW 0 on the elevation's OBJ data; nothing is written when no OBJ is configured.
    /// </summary>
    private void view0Radio_Click(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;
      Ename elevation = new Ename();
      if (Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref elevation))
      {
        DtaFilePointer elevationDta = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, elevation, null);
        elevationDta.set("VIEW", 0);
        DtaFilePointer.close(ref elevationDta);
      }
      mainDefaults();
    }

    /// <summary>
    /// Stores VIEW 1 on the elevation's OBJ data; mainDefaults reads it back to check the matching
    /// radio.
    /// </summary>
    private void view1Radio_Click(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;
      Ename elevation = new Ename();
      if (Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref elevation))
      {
        DtaFilePointer elevationDta = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, elevation, null);
        elevationDta.set("VIEW", 1);
        DtaFilePointer.close(ref elevationDta);
      }
      mainDefaults();
    }

    /// <summary>
    /// Gathers all drawing objects of the elevation's project and gives each one the current
    /// elevation's VIEW, except FRONT subtypes. It stores the list as INSERT and closes with m_ret
    /// 1.
    /// </summary>
    private void mInsertBtn_Click(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;

      Ename elevation = new Ename();
      bool found = Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" },
        ref elevation);

      DtaFilePointer elevationDta = new DtaFilePointer();
      DtaFilePointer objDta = new DtaFilePointer();
      if (found)
      {
        // The same entity is opened twice: as ELEVATION data for PROJECT and as OBJ data for VIEW.
        elevationDta = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, elevation, null);// eh zur info
        objDta = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, elevation, null);// eh zur info
      }

      Ename project = new Ename();
      elevationDta.get("PROJECT", ref project);
      int view = 0;
      objDta.get("VIEW", ref view);

      Ename[] insert = Main.elevationDrawObjects(project);

      foreach (Ename obj2 in insert)
      {
        DtaFilePointer objDta2 = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, obj2, null);

        string val = "";
        objDta2.get(new object[] { "", "SUBTYPE" }, ref val);
        // FRONT elevations keep their own view; mainDefaults always sets VIEW 1 for them.
        if ("FRONT" != val)
        {
          DtaFilePointer viewDta = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, obj2, null);
          viewDta.set("VIEW", view);
          DtaFilePointer.close(ref viewDta);
        }
        DtaFilePointer.close(ref objDta2);
      }

      Main.cfgSet(new object[] { "*ELEVATION*", "INSERT" }, insert);


      DtaFilePointer.close(ref elevationDta);
      DtaFilePointer.close(ref objDta);

      m_ret = 1;
      this.Close();

    }

    /// <summary>
    /// Picks the tree entry at ACT, writes normalized INS_MODE, OBJ and ACT back, and checks
    /// whether any elevation is purgeable. It then sets controls by entry type: PROJECT, ELEVATION
    /// (with FRONT, ELEM or other subtype), or neither.
    /// </summary>
    private void mainDefaults()
    {
      m_defaults_is_running = true;

      int act = 0;
      Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref act);

      Ename[] entis1 = new Ename[lstTv._treeMap.Values.Count];

      // Clamps ACT into the tree: with 3 entries, 7 becomes 2 and -1 becomes 0; with no entries
      // Min gives -1 and Max gives 0, and the Length check below leaves elevation empty.
      act = Math.Max(0, Math.Min(act, entis1.Length - 1));

      string ins_mode = "DRAW";
      Main.cfgGet(new object[] { "*ELEVATION*", "INS_MODE" }, ref ins_mode);

      // Filled from _treeMap values, so ACT indexes this ordering.
      lstTv._treeMap.Values.CopyTo(entis1, 0);

      Ename elevation = new Ename();
      if (entis1 != null && entis1.Length > act) elevation = entis1[act];

      DtaFilePointer elevationDta = new DtaFilePointer();
      if (!Ename.isNullOrEmpty(elevation)) elevationDta = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, elevation, null);

      string type = "";
      elevationDta.get(new object[] { "", "TYPE" }, ref type);

      // Only an entry of TYPE "ELEVATION" has its PROJECT read; a "PROJECT" entry leaves project
      // empty.
      bool found = "ELEVATION" == type;
      Ename project = new Ename();
      if (found) elevationDta.get("PROJECT", ref project);

      Main.cfgSet(new object[] { "*ELEVATION*", "INS_MODE" }, ins_mode);
      Main.cfgSet(new object[] { "*ELEVATION*", "OBJ" }, elevation);
      Main.cfgSet(new object[] { "*ELEVATION*", "ACT" }, act);
      // INSERT is cleared here and only set again, to this single elevation, in the ELEVATION
      // branch.
      Main.cfgSet(new object[] { "*ELEVATION*", "INSERT" }, null);

      this.bimRadio.Checked = ("BIM" == ins_mode);
      this.drawRadio.Checked = ("DRAW" == ins_mode);

      /////////////////////////////////////////////////////////
      // pruefe auf purgebar


      bool has_empty_elevation = false;
      // Opens every tree entry as ELEVATION data; one ELEVATION with no BIM and no DRAW objects is
      // enough to make purging available.
      foreach (Ename v in entis1)
      {
        DtaFilePointer v_dta = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, v, null);
        string v_type = "";
        v_dta.get(new object[] { "", "TYPE" }, ref v_type);
        Ename[] bims = new Ename[] { };
        v_dta.get("BIM", ref bims);
        Ename[] draws = new Ename[] { };
        v_dta.get("DRAW", ref draws);
        if ((v_type == "ELEVATION") && (bims.Length == 0) && (draws.Length == 0)) has_empty_elevation = true;
        DtaFilePointer.close(ref v_dta);
      }

      ///////////////////////////////////////////////////////

      Ename[] insert = new Ename[] { };
      // The project's drawing objects are needed only to decide whether mInsertBtn is enabled.
      if (!Ename.isNullOrEmpty(project)) insert = Main.elevationDrawObjects(project);

      Control[] keep = new Control[] 
      {
        bimRadio, drawRadio, editBtn, this.btn_OK, mInsertBtn, nbrBtn, view0Radio, view1Radio
      };

      // Everything in this set is enabled first, so each branch below only has to disable
      // controls.
      foreach (Control c in keep) c.Enabled = true;


      // A project node keeps the tree usable but disables every option control; purgeBtn depends
      // on the empty-elevation check.
      if (type == "PROJECT")
      {
        lstTv.Enabled = true;
        lstTv.selectItem(act);

        errorMsg.Visible = false;
        errorMsg.Text = "";

        Control[] opts = new Control[] 
        {
          bimRadio, drawRadio, editBtn, this.btn_OK, mInsertBtn, nbrBtn, view0Radio, view1Radio
        };
        foreach (Control c in opts) c.Enabled = false;

        purgeBtn.Enabled = has_empty_elevation;
        bimObjectsLbl.Text = "";
        drawObjectsLbl.Text = "";
        imgDp.Enabled = false;
      }
      else if (type == "ELEVATION")
      {
        // A selected elevation alone becomes the default INSERT list.
        Main.cfgSet(new object[] { "*ELEVATION*", "INSERT" }, new Ename[] { elevation });

        btn_OK.Enabled = true;

        lstTv.Enabled = true;
        bimRadio.Enabled = drawRadio.Enabled = true;
        lstTv.selectItem(act);

        string subtype = "";
        elevationDta.get(new object[] { "", "SUBTYPE" }, ref subtype);

        DtaFilePointer objPointer = new DtaFilePointer();
        if (!Ename.isNullOrEmpty(elevation))
          objPointer = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, elevation, null);

        int pview = 0; objPointer.get("VIEW", ref pview);
        int nbr = 0; objPointer.get("NBR", ref nbr);

        Ename[] bims = new Ename[] { };
        elevationDta.get("BIM", ref bims);
        int bimCount = bims.Length;
        purgeBtn.Enabled = has_empty_elevation;

        // For example, 2 BIM objects with NBR 5 read "2 Objekt(e) von 5" with the fallback texts.
        bimObjectsLbl.Text = bimCount.ToString() + " " + Main.getMsg("ATH_CS_BIM_005", "Objekt(e)") + " " + Main.getMsg("ATH_CS_BIM_006", "von") + " " + nbr.ToString();

        Ename[] draws = new Ename[] { };
        elevationDta.get("DRAW", ref draws);
        int drawCount = draws.Length;

        drawObjectsLbl.Text = drawCount.ToString() + " " + Main.getMsg("ATH_CS_BIM_005", "Objekt(e)");

        // Enabled only in DRAW mode when the project has more than one drawing object; a single
        // one is already in INSERT.
        this.mInsertBtn.Enabled = "DRAW" == ins_mode && insert.Length > 1;

        this.imgDp.Enabled = true;

        // FRONT: the elevation's FRONT data is loaded into a layer pointer and drawn; VIEW is
        // forced to 1 and both view radios are locked.
        if (subtype == "FRONT")
        {
          DtaFilePointer layerDta = DtaFilePointer.open(DtaType.LAYER, DtaFilePointer.kRead);
          layerDta.set(null, elevationDta.get("FRONT"));

          this.imgDp.gdx().clear();
          FrontDlg.cpl_dcl_image_front(this.imgDp.gdx(), layerDta, (DataItem)null, (DataItem)null);
          this.imgDp.zoomExtents();

          DtaFilePointer.close(ref layerDta);

          objPointer.set("VIEW", 1);

          this.view0Radio.Enabled = false;
          this.view1Radio.Enabled = false;
          this.view1Radio.Checked = true;
        }
        else if (subtype == "ELEM")
        {
          // ELEM: BIM mode forces VIEW 1 and locks the radios; DRAW mode unlocks them and checks
          // the radio for the stored view.
          if (ins_mode == "BIM")
          {
            this.view0Radio.Enabled = false;
            this.view1Radio.Enabled = false;
            this.view1Radio.Checked = true;

            objPointer.set("VIEW", 1);
          }
          else
          {
            this.view0Radio.Enabled = true;
            this.view1Radio.Enabled = true;

            if (pview == 0) this.view0Radio.Checked = true;
            else this.view1Radio.Checked = true;
          }

          this.imgDp.gdx().clear();

          // The elevation's data item, with the ELEVATION key set to this entity, is what the
          // element image routine draws.
          DataItem elemDta = elevationDta.get(null);
          elemDta.set("ELEVATION", elevation);

          ElemDlg_Elevation.cpl_dcl_image_elem(this.imgDp, elemDta, new DataItem());
          this.imgDp.zoomExtents();
        }
        else
        {
          // Other subtypes: the radios behave as for ELEM, but BIM mode does not write VIEW here.
          if (ins_mode == "BIM")
          {
            this.view0Radio.Enabled = false;
            this.view1Radio.Enabled = false;
            this.view1Radio.Checked = true;
          }
          else
          {
            this.view0Radio.Enabled = true;
            this.view1Radio.Enabled = true;

            if (pview == 0) this.view0Radio.Checked = true;
            else this.view1Radio.Checked = true;
          }

          DataItem objDta = objPointer.get(null);
          // MTX is cleared in this item before the logical image is built from it.
          objDta.set("MTX", null);

          this.imgDp.gdx().clear();
          this.imgDp.gdx().AddDisplayList(Main.gdx_image_logi(elevation, objDta));
          this.imgDp.zoomExtents();
        }

        // Partial BIM coverage shows a warning: NBR 5 with 2 BIM objects shows "5 Objekte gesamt"
        // and enables nbrTb; 0 objects, or at least NBR, hide it.
        if (0 < bimCount && bimCount < nbr)
        {
          errorMsg.Visible = true;
          errorMsg.Text = nbr.ToString() + " " + Main.getMsg("ATH_CS_BIM_003", "Objekte gesamt");
          nbrTb.Enabled = true;
        }
        else
        {
          errorMsg.Visible = false;
          errorMsg.Text = "";
          nbrTb.Enabled = false;
        }

        DtaFilePointer.close(ref objPointer);
      }

      else
      {
        // Neither a project nor an elevation: all controls including the tree are disabled and
        // "Keine Elemente" is shown.
        imgDp.Enabled = false;

        Control[] opts = new Control[] 
      {
        lstTv, bimRadio, drawRadio, purgeBtn, editBtn, mInsertBtn, btn_OK, nbrBtn, view0Radio, view1Radio
      };

        foreach (Control c in opts) c.Enabled = false;

        bimObjectsLbl.Text = "";
        drawObjectsLbl.Text = "";

        errorMsg.Visible = true;
        errorMsg.Text = Main.getMsg("ATH_CS_BIM_004", "Keine Elemente");
      }

      DtaFilePointer.close(ref elevationDta);

      // Cleared last, so control events raised anywhere above are still ignored by the handlers.
      m_defaults_is_running = false;
    }

    /// <summary>
    /// Maps the list's selected index to an entry of the elevation's BUILD directory. No entries or
    /// an out-of-range index give an empty Ename. Only a change from the stored ACT_LOT is saved
    /// and followed by projectDefaults.
    /// </summary>
    private void bindsLb_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;
      Ename elevation = new Ename();
      Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref elevation);
      DtaFilePointer elevationDta = new DtaFilePointer();
      if (!Ename.isNullOrEmpty(elevation)) elevationDta = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, elevation, null);

      Ename act_lot = new Ename();
      Main.cfgGet(new object[] { "*ELEVATION*", "ACT_LOT" }, ref act_lot);

      object[] lots = new object[] { };
      if (elevationDta != null) elevationDta.dir("BUILD", ref lots);
      if (elevationDta != null) DtaFilePointer.close(ref elevationDta);

      int act = this.bindsLb.SelectedIndex;
      Ename new_lot = new Ename();
      if (lots.Length > 0 && act >= 0 && act < lots.Length) new_lot = (Ename)lots[act];

      if (!object.Equals(new_lot, act_lot))
      {
        Main.cfgSet(new object[] { "*ELEVATION*", "ACT_LOT" }, new_lot);

        this.projectDefaults();
      }
    }


  }



}
