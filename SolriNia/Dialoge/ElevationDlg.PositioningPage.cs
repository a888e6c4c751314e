/*
 * Reads and writes the renumbering prefixes of the elevation dialog's positioning page, and
 * handles the evaluation and panel output controls. Each prefix box's Validating handler takes the
 * "*ELEVATION*"/"ACT" index, clamps it into the values of lstTv._treeMap, and opens that entry's
 * applicative data read-write. It then writes the trimmed text under a "RENUMBER" key path and
 * closes the pointer. positioningDefaults reads the same key paths back into the boxes and enables
 * or disables them by the entry's TYPE and SUBTYPE. While it runs, m_defaults_is_running makes the
 * Validating handlers return without writing. The remaining handlers write configuration values
 * directly, open list dialogs, or record a code in m_ret and close the form.
 */
using Cpl_Net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SolriNia.Dialoge
{
    public partial class ElevationDlg : SolriNia.Basics.CplForm
    {

        // MARK: event
        private void transomBarPrefixTb_Validating(object sender, CancelEventArgs e)
        {
            // While positioningDefaults is filling the boxes, the flag is true and this handler
            // returns without touching the data, so text set by code is never written back.
            if (m_defaults_is_running)
                return;

            int act = 0;
            Cpl_Net.Ename[] ll;
            Cpl_Net.Ename list;
            Cpl_Net.DtaFilePointer fp;
            string prefix;
            // ACT is the index of the active entry among the values of lstTv._treeMap; it stays 0
            // if cfgGet supplies nothing.
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref act);

            ll = new Cpl_Net.Ename[lstTv._treeMap.Values.Count];
            // The clamp keeps the index inside the array: with 3 entries and ACT 5, Min(5, 2)
            // gives 2, so the third entry is used; ACT -1 becomes 0. With no entries, Min(act, -1)
            // is -1 and Max lifts it to 0.
            act = Math.Max(0, Math.Min(act, ll.Length - 1));                
            lstTv._treeMap.Values.CopyTo(ll, 0);

            list = new Cpl_Net.Ename();
            // With an empty tree map the length check fails, so list stays a new, empty Ename and
            // no data file is opened below.
            if (ll != null && ll.Length > act)
                list = ll[act];

            fp = new Cpl_Net.DtaFilePointer();
            // The applicative data of the chosen entry is opened only when the entry is not null
            // or empty; otherwise fp keeps its default instance.
            if (!Cpl_Net.Ename.isNullOrEmpty(list))
                fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.APPLICATIVE, Cpl_Net.DtaFilePointer.kReadWrite, list);
            
            prefix = transomBarPrefixTb.Text.Trim();
            // This key path must match the one positioningDefaults reads for transomBarPrefixTb,
            // or the saved value will not reappear when the page is refilled.
            fp.set(new object[] { "RENUMBER", "TRANSOM", "BAR", "PREFIX" }, prefix);
            // The trimmed value is written back to the box so it shows exactly what was stored,
            // e.g. " T1 " becomes "T1". The handler never sets e.Cancel, so focus is never held in
            // the box.
            transomBarPrefixTb.Text = prefix;
            
            // Closing after every write keeps the pointer open only for the length of one edit;
            // positioningDefaults and the other handlers open their own.
            Cpl_Net.DtaFilePointer.close(ref fp);
        }

        private void transomGlazingPrefixTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            int act = 0;
            Cpl_Net.Ename[] ll;
            Cpl_Net.Ename list;
            Cpl_Net.DtaFilePointer fp;
            string prefix;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref act);

            ll = new Cpl_Net.Ename[lstTv._treeMap.Values.Count];
            act = Math.Max(0, Math.Min(act, ll.Length - 1));                    
            lstTv._treeMap.Values.CopyTo(ll, 0);

            list = new Cpl_Net.Ename();
            if (ll != null && ll.Length > act)
                list = ll[act];

            fp = new Cpl_Net.DtaFilePointer();
            if (!Cpl_Net.Ename.isNullOrEmpty(list))
                fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.APPLICATIVE, Cpl_Net.DtaFilePointer.kReadWrite, list);
            
            prefix = transomGlazingPrefixTb.Text.Trim();
            // The path is RENUMBER/TRANSOM/GLAZING/PREFIX, the same one positioningDefaults reads
            // for the FRONT subtype.
            fp.set(new object[] { "RENUMBER", "TRANSOM", "GLAZING", "PREFIX" }, prefix);
            transomGlazingPrefixTb.Text = prefix;
            
            Cpl_Net.DtaFilePointer.close(ref fp);
        }

        private void receptorPrefixTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            int act = 0;
            Cpl_Net.Ename[] ll;
            Cpl_Net.Ename list;
            Cpl_Net.DtaFilePointer fp;
            string prefix;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref act);

            ll = new Cpl_Net.Ename[lstTv._treeMap.Values.Count];
            act = Math.Max(0, Math.Min(act, ll.Length - 1));                    
            lstTv._treeMap.Values.CopyTo(ll, 0);

            list = new Cpl_Net.Ename();
            if (ll != null && ll.Length > act)
                list = ll[act];

            fp = new Cpl_Net.DtaFilePointer();
            if (!Cpl_Net.Ename.isNullOrEmpty(list))
                fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.APPLICATIVE, Cpl_Net.DtaFilePointer.kReadWrite, list);
            
            prefix = receptorPrefixTb.Text.Trim();
            // Receptor prefixes are stored under a BAR level as well:
            // RENUMBER/RECEPTOR/BAR/PREFIX.
            fp.set(new object[] { "RENUMBER", "RECEPTOR", "BAR", "PREFIX" }, prefix);
            receptorPrefixTb.Text = prefix;
            
            Cpl_Net.DtaFilePointer.close(ref fp);
        }

        private void panelPrefixTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            int act = 0;
            Cpl_Net.Ename[] ll;
            Cpl_Net.Ename list;
            Cpl_Net.DtaFilePointer fp;
            string prefix;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref act);

            ll = new Cpl_Net.Ename[lstTv._treeMap.Values.Count];
            act = Math.Max(0, Math.Min(act, ll.Length - 1));                    
            lstTv._treeMap.Values.CopyTo(ll, 0);

            list = new Cpl_Net.Ename();
            if (ll != null && ll.Length > act)
                list = ll[act];

            fp = new Cpl_Net.DtaFilePointer();
            if (!Cpl_Net.Ename.isNullOrEmpty(list))
                fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.APPLICATIVE, Cpl_Net.DtaFilePointer.kReadWrite, list);
            
            prefix = panelPrefixTb.Text.Trim();
            // Panel prefixes use a three-part path with no BAR or GLAZING level;
            // positioningDefaults reads it for every ELEVATION subtype.
            fp.set(new object[] { "RENUMBER", "PANEL", "PREFIX" }, prefix);
            panelPrefixTb.Text = prefix;
            
            Cpl_Net.DtaFilePointer.close(ref fp);
        }

        private void framePrefixTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            int act = 0;
            Cpl_Net.Ename[] ll;
            Cpl_Net.Ename list;
            Cpl_Net.DtaFilePointer fp;
            string prefix;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref act);

            ll = new Cpl_Net.Ename[lstTv._treeMap.Values.Count];
            act = Math.Max(0, Math.Min(act, ll.Length - 1));                    
            lstTv._treeMap.Values.CopyTo(ll, 0);

            list = new Cpl_Net.Ename();
            if (ll != null && ll.Length > act)
                list = ll[act];

            fp = new Cpl_Net.DtaFilePointer();
            if (!Cpl_Net.Ename.isNullOrEmpty(list))
                fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.APPLICATIVE, Cpl_Net.DtaFilePointer.kReadWrite, list);
            
            prefix = framePrefixTb.Text.Trim();
            // Frame prefixes use the three-part path RENUMBER/FRAME/PREFIX, read back only for the
            // FRONT subtype.
            fp.set(new object[] { "RENUMBER", "FRAME", "PREFIX" }, prefix);
            framePrefixTb.Text = prefix;
            
            Cpl_Net.DtaFilePointer.close(ref fp);
        }

        private void barPrefixTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            int act = 0;
            Cpl_Net.Ename[] ll;
            Cpl_Net.Ename list;
            Cpl_Net.DtaFilePointer fp;
            string prefix;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref act);

            ll = new Cpl_Net.Ename[lstTv._treeMap.Values.Count];
            act = Math.Max(0, Math.Min(act, ll.Length - 1));                    
            lstTv._treeMap.Values.CopyTo(ll, 0);

            list = new Cpl_Net.Ename();
            if (ll != null && ll.Length > act)
                list = ll[act];

            fp = new Cpl_Net.DtaFilePointer();
            if (!Cpl_Net.Ename.isNullOrEmpty(list))
                fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.APPLICATIVE, Cpl_Net.DtaFilePointer.kReadWrite, list);
            
            prefix = barPrefixTb.Text.Trim();
            // The bar prefix sits under RENUMBER/BAR/BAR/PREFIX, so the BAR level appears twice.
            fp.set(new object[] { "RENUMBER", "BAR", "BAR", "PREFIX" }, prefix);
            barPrefixTb.Text = prefix;
            
            Cpl_Net.DtaFilePointer.close(ref fp);
        }

        private void glazingPrefixTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            int act = 0;
            Cpl_Net.Ename[] ll;
            Cpl_Net.Ename list;
            Cpl_Net.DtaFilePointer fp;
            string prefix;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref act);

            ll = new Cpl_Net.Ename[lstTv._treeMap.Values.Count];
            act = Math.Max(0, Math.Min(act, ll.Length - 1));                    
            lstTv._treeMap.Values.CopyTo(ll, 0);

            list = new Cpl_Net.Ename();
            if (ll != null && ll.Length > act)
                list = ll[act];

            fp = new Cpl_Net.DtaFilePointer();
            if (!Cpl_Net.Ename.isNullOrEmpty(list))
                fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.APPLICATIVE, Cpl_Net.DtaFilePointer.kReadWrite, list);
            
            prefix = glazingPrefixTb.Text.Trim();
            // The glazing prefix shares the RENUMBER/BAR level with the bar prefix, under GLAZING.
            fp.set(new object[] { "RENUMBER", "BAR", "GLAZING", "PREFIX" }, prefix);
            glazingPrefixTb.Text = prefix;
            
            Cpl_Net.DtaFilePointer.close(ref fp);
        }

        private void applyBtn_Click(object sender, EventArgs e)
        {
            // m_ret holds the code of the action that closed the form: 21 here, 41 for panel
            // output and 42 for bar output.
            m_ret = 21;
            Close();
        }

        private void resetBtn_Click(object sender, EventArgs e)
        {
            int act = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref act);

            Cpl_Net.Ename[] ll = new Cpl_Net.Ename[lstTv._treeMap.Values.Count];
            act = Math.Max(0, Math.Min(act, ll.Length - 1));                    
            lstTv._treeMap.Values.CopyTo(ll, 0);

            Cpl_Net.Ename list = new Cpl_Net.Ename();
            if (ll != null && ll.Length > act)
                list = ll[act];

            Cpl_Net.DtaFilePointer fp = new Cpl_Net.DtaFilePointer();
            if (!Cpl_Net.Ename.isNullOrEmpty(list))
            {
                fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.APPLICATIVE, Cpl_Net.DtaFilePointer.kReadWrite, list);
                // Writing null to the whole RENUMBER entry drops every stored prefix at once, not
                // one key at a time. frontBuildRenumberInit then runs on the same entry.
                fp.set("RENUMBER", null);
                Cpl_Net.Main.frontBuildRenumberInit(list);

                // fp is closed before positioningDefaults, which opens the entry again on its own
                // pointer to refill the boxes. When the active entry is empty, the whole reset is
                // skipped and the boxes keep their text.
                Cpl_Net.DtaFilePointer.close(ref fp);

                positioningDefaults();
            }
        }



        // MARK: __________INITIALIZATION METHODS__________
        private void positioningDefaults()
        {
            // The flag is set before any box text changes and cleared at the end, so the
            // Validating handlers ignore everything this method writes.
            m_defaults_is_running = true;

            int act = 0;
            Cpl_Net.Ename[] ll;
            Cpl_Net.Ename list;
            Cpl_Net.DtaFilePointer fp;
            string typ, subType, tag, prefix, nameOrTag, sz, prop;
            Cpl_Net.DtaFilePointer typeFp;
            Cpl_Net.DataItem currPos;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref act);

            ll = new Cpl_Net.Ename[lstTv._treeMap.Values.Count];
            act = Math.Max(0, Math.Min(act, ll.Length - 1));
            lstTv._treeMap.Values.CopyTo(ll, 0);

            list = new Cpl_Net.Ename();
            if (ll != null && ll.Length > act)
                list = ll[act];

            fp = new Cpl_Net.DtaFilePointer();
            if (!Cpl_Net.Ename.isNullOrEmpty(list))
                fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.APPLICATIVE, Cpl_Net.DtaFilePointer.kReadWrite, list);

            
            typ = "";
            // TYPE and SUBTYPE are read under an empty first key; with no entry opened both stay
            // "", which falls through to the final else branch.
            fp.get(new object[] { "", "TYPE" }, ref typ);
            subType = "";
            fp.get(new object[] { "", "SUBTYPE" }, ref subType);
            
            // All boxes and both buttons are enabled first; the PROJECT branch and the final else
            // disable them again, and the ELEVATION branch leaves them enabled.
            transomBarPrefixTb.Enabled = mullionBarPrefixTb.Enabled = 
            mullionGlazingPrefixTb.Enabled = transomGlazingPrefixTb.Enabled = receptorPrefixTb.Enabled = 
            panelPrefixTb.Enabled = framePrefixTb.Enabled = glazingPrefixTb.Enabled = 
            barPrefixTb.Enabled =applyBtn.Enabled =resetBtn.Enabled = true;


            // PROJECT
            if ("PROJECT" == typ)
            {
                // For a project the label shows its NAME, and all prefix boxes are cleared and
                // locked, so no prefix can be edited at project level.
                tag = "";
                fp.get("NAME", ref tag);
                LabelLbl2.Text = tag;

                transomBarPrefixTb.Text = transomGlazingPrefixTb.Text = mullionBarPrefixTb.Text = 
                mullionGlazingPrefixTb.Text =receptorPrefixTb.Text = framePrefixTb.Text = panelPrefixTb.Text =
                glazingPrefixTb.Text = barPrefixTb.Text = "";

                transomBarPrefixTb.Enabled = mullionBarPrefixTb.Enabled = 
                mullionGlazingPrefixTb.Enabled = transomGlazingPrefixTb.Enabled = receptorPrefixTb.Enabled = 
                panelPrefixTb.Enabled = framePrefixTb.Enabled = glazingPrefixTb.Enabled = 
                barPrefixTb.Enabled =applyBtn.Enabled =resetBtn.Enabled = false;
            }

            // ELEVATION
            else if ("ELEVATION" == typ)
            {
                // For an elevation, the same entry is also opened as polyline data; its item gets
                // the entry's TAG as CPOS before objLabel builds the label text with "-1".
                typeFp = new Cpl_Net.DtaFilePointer();
                if (!Cpl_Net.Ename.isNullOrEmpty(list))
                {
                    typeFp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.POLYLINE, Cpl_Net.DtaFilePointer.kReadWrite, list);
                    currPos = typeFp.get(null);
                    tag = "";
                    fp.get("TAG", ref tag);

                    currPos.set("CPOS", tag);

                    LabelLbl2.Text = Cpl_Net.Main.objLabel(currPos, "-1");
                    // frontBuildRenumberInit runs each time an elevation page is filled, as well
                    // as after a reset, before the stored prefixes are read below.
                    Cpl_Net.Main.frontBuildRenumberInit(list);

                    Cpl_Net.DtaFilePointer.close(ref typeFp);
                }

                // BAR
                if ("ELEM" == subType)
                {
                    // ELEM shows only the bar, bar-glazing and panel prefixes. Boxes not assigned
                    // in a branch keep whatever text they held before.
                    prefix = "";
                    fp.get(new object[] { "RENUMBER", "BAR", "BAR", "PREFIX" }, ref prefix);
                    barPrefixTb.Text = prefix;

                    nameOrTag = "";
                    fp.get(new object[] { "RENUMBER", "BAR", "GLAZING", "PREFIX" }, ref nameOrTag);
                    glazingPrefixTb.Text = nameOrTag;

                    sz = "";
                    fp.get(new object[] { "RENUMBER", "PANEL", "PREFIX" }, ref sz);
                    panelPrefixTb.Text = sz;
                }

                // FRONT
                else if ("FRONT" == subType)
                {
                    // FRONT fills the mullion, transom, receptor, panel and frame prefixes. The
                    // same local variables are reused, each reset to "" before its get.
                    prefix = "";
                    fp.get(new object[] { "RENUMBER", "MULLION", "BAR", "PREFIX" }, ref prefix);
                    mullionBarPrefixTb.Text = prefix;
                            
                    nameOrTag = "";
                    fp.get(new object[] { "RENUMBER", "MULLION", "GLAZING", "PREFIX" }, ref nameOrTag);
                    mullionGlazingPrefixTb.Text = nameOrTag;

                    prop = "";
                    fp.get(new object[] { "RENUMBER", "TRANSOM", "BAR", "PREFIX" }, ref prop);
                    transomBarPrefixTb.Text = prop;
                            
                    prefix = "";
                    fp.get(new object[] { "RENUMBER", "TRANSOM", "GLAZING", "PREFIX" }, ref prefix);
                    transomGlazingPrefixTb.Text = prefix; 
 
                    sz = "";
                    fp.get(new object[] { "RENUMBER", "RECEPTOR", "BAR", "PREFIX" }, ref sz);
                    receptorPrefixTb.Text = sz;

                    nameOrTag = "";
                    fp.get(new object[] { "RENUMBER", "PANEL", "PREFIX" }, ref nameOrTag); 
                    panelPrefixTb.Text = nameOrTag;

                    nameOrTag = "";
                    fp.get(new object[] { "RENUMBER", "FRAME", "PREFIX" }, ref nameOrTag);
                    framePrefixTb.Text = nameOrTag;
                }
                else
                {
                    // Any other elevation subtype shows only the panel and bar prefixes.
                    nameOrTag = "";
                    fp.get(new object[] { "RENUMBER", "PANEL", "PREFIX" }, ref nameOrTag);
                    panelPrefixTb.Text = nameOrTag;

                    prefix = "";
                    fp.get(new object[] { "RENUMBER", "BAR", "BAR", "PREFIX" }, ref prefix);
                    barPrefixTb.Text = prefix;
                }                              
            }
            else
            {
                // Any type other than PROJECT or ELEVATION, including the empty case with no
                // entry, clears the label and all boxes and disables them with both buttons.
                LabelLbl2.Text = mullionBarPrefixTb.Text = mullionGlazingPrefixTb.Text = transomBarPrefixTb.Text =
                transomGlazingPrefixTb.Text = framePrefixTb.Text = receptorPrefixTb.Text = panelPrefixTb.Text =
                glazingPrefixTb.Text = barPrefixTb.Text = "";

                transomBarPrefixTb.Enabled = mullionBarPrefixTb.Enabled = 
                mullionGlazingPrefixTb.Enabled = transomGlazingPrefixTb.Enabled = receptorPrefixTb.Enabled = 
                panelPrefixTb.Enabled = framePrefixTb.Enabled = glazingPrefixTb.Enabled = 
                barPrefixTb.Enabled =applyBtn.Enabled =resetBtn.Enabled = false;                
            }

            // fp is closed whether or not it was opened, before the flag is cleared.
            Cpl_Net.DtaFilePointer.close(ref fp);

            m_defaults_is_running = false;
        }
        
        private void cplModalPopup1_InternalButton_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, ref mode);
            // The button toggles the evaluation mode: if it is already "BAR" it is set to null,
            // otherwise to "BAR"; evaluationDefaults then runs with the new value.
            Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, mode == "BAR" ? null : "BAR");

            evaluationDefaults();
        }

        private void barOutputBtn_Click(object sender, EventArgs e)
        {
            // Code 42 marks the bar output action.
            m_ret = 42;
            Close();
        }

        private void barListBtn_Click(object sender, EventArgs e)
        {
            Cpl_Net.Ename list = new Cpl_Net.Ename();
            // The list buttons take their entry from "*ELEVATION*"/"OBJ", not from the ACT index
            // used by the prefix handlers; the result of cfgGet is not checked.
            bool ret = Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref list);
            LanlaVo.LspDlg.elevationBarTaggingList(list, (long)Handle.ToInt32());
        }

        private void cplModalPopup2_InternalButton_Click(object sender, EventArgs e)
        {
            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, ref mode);
            // Same toggle as the bar button, between "PANEL" and null.
            Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, mode == "PANEL" ? null : "PANEL");

            evaluationDefaults();
        }

        private void view0Radio2_Click(object sender, EventArgs e)
        {
            // The two view radios store 0 or 1 under "*PANEL_EXT*"/"VIEW".
            Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "VIEW" }, 0);
        }

        private void view1Radio2_Click(object sender, EventArgs e)
        {
            Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "VIEW" }, 1);
        }

        private void isDimChk_CheckedChanged_1(object sender, EventArgs e)
        {
            object[] name = { "*PANEL_EXT*", "DIM", "IS_DIM" };
            // Check boxes are stored as 1 or 0, not as bool.
            Cpl_Net.Main.cfgSet(name, isDimChk.Checked ? 1 : 0);
        }

        private void dimEditBtn_Click_1(object sender, EventArgs e)
        {
            // The dimension setup dialog is opened with the form's help topic.
            DlDimsetOutlADlg.cpl_dl_dimset_outl_a(true, "ATH", m_helpTopic);
        }

        private void isLabelChk_CheckedChanged_1(object sender, EventArgs e)
        {
            object[] name = { "*PANEL_EXT*", "LABEL", "IS_TXT" };
            Cpl_Net.Main.cfgSet(name, isLabelChk.Checked ? 1 : 0);
        }

        private void singleRadio_Click_1(object sender, EventArgs e)
        {
            // Panel arrangement is stored as one of the strings "SINGLE", "HOR" or "VER" set by
            // the three radios.
            Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "PANEL", "ARRANGE" }, "SINGLE");
        }

        private void horRadio_Click_1(object sender, EventArgs e)
        {
            Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "PANEL", "ARRANGE" }, "HOR");
        }

        private void verRadio_Click_1(object sender, EventArgs e)
        {
            Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "PANEL", "ARRANGE" }, "VER");
        }

        private void panelOutputBtn_Click_1(object sender, EventArgs e)
        {
            // Code 41 marks the panel output action.
            m_ret = 41;
            Close();
        }

        private void panelListBtn_Click_1(object sender, EventArgs e)
        {
            Cpl_Net.Ename list = new Cpl_Net.Ename();
            bool ret = Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref list);
            LanlaVo.LspDlg.elevationPanelList(list, (long)Handle.ToInt32());
        }

        private void cplModalPopup3_InternalButton_Click(object sender, EventArgs e)
        {
            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, ref mode);
            // Same toggle again, between "ELEV" and null.
            Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, mode == "ELEV" ? null : "ELEV");

            evaluationDefaults();
        }

        private void taggingRadio_Click(object sender, EventArgs e)
        {
            object[] name = { "*ELEVATION*", "EVAL", "LIST" };
            // The three list radios store "TAGGING", "POSITION" or "TAG_POSITION" under EVAL/LIST,
            // which elevListBtn_Click reads before opening the list.
            Cpl_Net.Main.cfgSet(name, "TAGGING");
        }

        private void positionRadio_Click(object sender, EventArgs e)
        {
            object[] name = { "*ELEVATION*", "EVAL", "LIST" };
            Cpl_Net.Main.cfgSet(name, "POSITION");
        }

        private void tagPositionRadio_Click(object sender, EventArgs e)
        {
            object[] name = { "*ELEVATION*", "EVAL", "LIST" };
            Cpl_Net.Main.cfgSet(name, "TAG_POSITION");
        }

        private void elevListBtn_Click(object sender, EventArgs e)
        {
            Cpl_Net.Ename list = new Cpl_Net.Ename();
            Cpl_Net.Ename project = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer fp;
            string mode, typ;
            object[] name1 = { "*ELEVATION*", "OBJ" };
            Cpl_Net.Main.cfgGet(name1, ref list);
            
            fp = new Cpl_Net.DtaFilePointer();
            if (!Cpl_Net.Ename.isNullOrEmpty(list))
            {
                // The project passed to elevationList is resolved from the OBJ entry. If the entry
                // is a PROJECT it is used itself; otherwise its PROJECT reference is read. With an
                // empty OBJ, project stays a new, empty Ename.
                fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.APPLICATIVE, Cpl_Net.DtaFilePointer.kReadWrite, list);
                typ = "";
                fp.get(new object[] { "", "TYPE" }, ref typ);

                if ("PROJECT" == typ)
                    project = list;
                else
                    fp.get("PROJECT", ref project); 

                Cpl_Net.DtaFilePointer.close(ref fp);
            }

            mode = "";
            object[] name = { "*ELEVATION*", "EVAL", "LIST" };
            // mode is whatever the list radios last stored, or "" if nothing was set.
            Cpl_Net.Main.cfgGet(name, ref mode);
            LanlaVo.LspDlg.elevationList(project, mode, (long)Handle.ToInt32());
        }
    }
}
