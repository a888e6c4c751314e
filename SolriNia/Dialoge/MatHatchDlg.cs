/*
 * Edits the hatch (pattern, angle and scale) of the material whose name is the first entry of the
 * "*ATH_MAT*"/"STACK" config value. The constructor loads that material's properties and hatch,
 * and DlgInit sets up the edit boxes and calls mat_hatch_defaults to fill the controls. Each edit
 * goes through mat_hatch_action, which writes the change with matHatchSet and then calls
 * mat_hatch_defaults to refill every control from the stored data. m_hatchPropMat is shared by all
 * of these and holds what the OK handler stores. ath_mat_hatch is the static entry point that
 * shows the dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Cpl_Net;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    public partial class MatHatchDlg : CplForm
    {
        /// <summary>
        /// Loads and saves m_matProp: propGet in the constructor, propSet in the OK handler.
        /// </summary>
        MatMgr m_matMgr = new Cpl_Net.MatMgr();
        MatProp m_matProp = new Cpl_Net.MatProp();
        LayerMgr m_layMgr = new Cpl_Net.LayerMgr();
        /// <summary>
        /// Working hatch record. Every matHatchGet overwrites it, so after mat_hatch_defaults it
        /// holds the last material-path entry that was read.
        /// </summary>
        HatchProp m_hatchPropMat = new Cpl_Net.HatchProp();

        public MatHatchDlg()
        {
            InitializeComponent();

            this.m_isInitialized = true;

            string mc_mat = "";
            string[] vcstr = new string[0];

            // If the config lookup fails, mc_mat stays empty and the calls below get an empty
            // material name.
            if (Main.cfgGet(new object[] { "*ATH_MAT*", "STACK" }, ref vcstr))
                mc_mat = vcstr[0];

            m_matMgr.propGet(mc_mat, ref m_matProp);

            m_layMgr.matHatchGet(mc_mat, ref m_hatchPropMat, true);
        }

        public override void DlgInit()
        {
            setFormText("ATH_DCL_MAT_082", "Schraffurzuordnung");

            this.m_helpTopic = "ath_mat_hatch";
            this.m_bez = "MAT_HATCH";

            setRscMAP();
            setHelpMAP();

            cplEditProp pro = new cplEditProp();

            // The same cplEditProp is set up for the angle box with one decimal, then changed and
            // passed again for the scale box with two decimals.
            pro.format = (lFormat)getFormat();
            pro.type = cplTextBox.type.kAngle;
            pro.prec = 1;
            pro.flag = 69;
            h_rot_tb.setEditFlags(pro);
            pro.type = cplTextBox.type.kFloat;
            pro.prec = 2;
            pro.flag = 71;
            h_scal_tb.setEditFlags(pro);

            // Fills the controls only after both boxes have their formats, so setVal shows the
            // values in the right format.
            mat_hatch_defaults();
        }
        private void setRscMAP()
        {
            base.RSC_MAP.Add(new CtrlResourceItem(this.gb1.Name, "CPL_DCL_009", "Schraffur"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl3.Name, "CPL_DCL_010", "Muster"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl4.Name, "CPL_DCL_011", "Winkel"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl5.Name, "CPL_DCL_012", "Skalierung"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

            // Each entry pairs a control name with a resource key and fallback text, and the
            // entries are applied to the form's controls here.
            upd("RSC", this.Controls);
        }
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(this.btn_OK.Name,
             "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name,
             "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(this.btn_Help.Name,
             "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }
        private void h_pat_cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            mat_hatch_action("h_pat");
        }

        private void h_rot_tb_Validating(object sender, CancelEventArgs e)
        {
            // Runs only when the text was edited, so tabbing through an unchanged box stores
            // nothing and does not refill the form.
            if (((cplTextBox)sender).Modified)
                mat_hatch_action("h_rot");
        }

        private void h_scal_tb_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
                mat_hatch_action("h_scal");
        }

        private void mat_hatch_action(string key)
        {
            // mat_hatch_defaults sets h_pat_cb.SelectedIndex, which raises SelectedIndexChanged.
            // While that refill runs, this return stops the event from writing back and calling
            // mat_hatch_defaults again.
            if (m_defaults_is_running) return;

            string mc_mat = "";
            string[] vcstr = new string[0];

            if (Main.cfgGet(new object[] { "*ATH_MAT*", "STACK" }, ref vcstr))
                mc_mat = vcstr[0];

            DataItem pchatpat = Main.acadPattern();
            if (pchatpat == null)
                pchatpat = new DataItem();

            string mc_chat = "";
            // PAT_NAM holds the pattern that mat_hatch_defaults last resolved.
            Main.cfgGet(new object[] { "*ATH_MAT*", "PAT_NAM" }, ref mc_chat);

            string mc_bez = "";
            // If that pattern is not in the pattern list, it is added with the not-found message
            // as its description.
            if (!pchatpat.get(mc_chat, ref mc_bez))
                pchatpat.set(mc_chat, Main.getMsg("ATH_MAT045", "nicht gefunden"));

            if (key == "h_pat")
            {
                object[] vckey = new object[0];

                if (pchatpat != null)
                    pchatpat.getKeyList(ref vckey);

                // The combo box was filled from the same kind of key list in mat_hatch_defaults,
                // so its index picks the matching key here.
                if (vckey.Length > 0)
                    mc_chat = (string)vckey[this.h_pat_cb.SelectedIndex];

                m_hatchPropMat.patternSet(mc_chat);
                m_layMgr.matHatchSet(mc_mat, m_hatchPropMat);

                string mc = "";
                pchatpat.get(mc_chat, ref mc);
                this.h_bez_lbl.Text = mc;
                // Refills the controls from the stored data so the label, boxes and preview match
                // the new pattern.
                mat_hatch_defaults();
            }
            else if (key == "h_rot")
            {
                double rot = m_hatchPropMat.angle();

                // Erforderlich , falls Schraffur vorher nicht eingestellt war.
                if (rot == -1)
                {
                    m_layMgr.matHatchGet("SYSTEM", ref m_hatchPropMat, true);
                    rot = m_hatchPropMat.angle();
                }
                // newrot starts at the current angle and is passed by ref, so the angle stays the
                // same if getVal does not assign it. setVal then writes the final value back into
                // the box.
                double newrot = rot;
                this.h_rot_tb.getVal(ref newrot);
                this.h_rot_tb.setVal(newrot);
                m_hatchPropMat.angleSet(newrot);
                m_layMgr.matHatchSet(mc_mat, m_hatchPropMat);
                this.mat_hatch_defaults();
            }
            else if (key == "h_scal")
            {
                // No -1 fallback here, unlike the angle. The scale is taken as it is stored.
                double scale = m_hatchPropMat.scale();
                double newscale = scale;
                this.h_scal_tb.getVal(ref newscale);
                this.h_scal_tb.setVal(newscale);
                m_hatchPropMat.scaleSet(newscale);
                m_layMgr.matHatchSet(mc_mat, m_hatchPropMat);
                this.mat_hatch_defaults();
            }
        }

        private void mat_hatch_defaults()
        {
            // Set for the whole refill so that events raised by the control updates are ignored in
            // mat_hatch_action.
            m_defaults_is_running = true;

            string mc_mat = "";
            string[] vcstr = new string[0];

            if (Main.cfgGet(new object[] { "*ATH_MAT*", "STACK" }, ref vcstr))
                mc_mat = vcstr[0];

            string[] vcstrmatpath = m_matMgr.matPath(mc_mat);
            this.mat_bez_lbl.updateText(mc_mat, "-1");

            string mc_pat = "";
            double pcangle = -1.0;
            double pcscale = -1.0;
            bool lcross = false;

            // Walks the material path from its first entry and drops the head on each pass,
            // stopping at the first entry with a pattern. Example: for a path of A, B, C where A
            // has no pattern and B has "P1", the loop reads A, then B, and stops with B's pattern,
            // angle, scale and cross setting.
            for (; vcstrmatpath != null && vcstrmatpath.Length > 0 && mc_pat.Length == 0; 
				vcstrmatpath = CplArray.RemoveAt(vcstrmatpath, 0))
            {
                m_layMgr.matHatchGet(vcstrmatpath[0], ref m_hatchPropMat, true);
                mc_pat = m_hatchPropMat.pattern();
                pcangle = m_hatchPropMat.angle();
                pcscale = m_hatchPropMat.scale();
                lcross = m_hatchPropMat.cross();
            }

            DataItem pchatpat = Main.acadPattern();
            if (pchatpat == null)
                pchatpat = new DataItem();

            HatchProp pchatpr = new HatchProp();

            // Fallback order for the pattern: the path result, then a new HatchProp's pattern,
            // then "SOLID". After this mc_pat is never empty, so the PAT_NAM write below always
            // runs.
            if (mc_pat.Length == 0)
                mc_pat = pchatpr.pattern();
            if (mc_pat.Length == 0)
                mc_pat = "SOLID";

            // Adds the resolved pattern to the list when it is missing, so it has a description
            // and can be selected in the combo box.
            if (pchatpat.get(mc_pat) == null)
                pchatpat.set(mc_pat, Main.getMsg("ATH_MAT045", "nicht gefunden"));

            string mc_bez = "";
            pchatpat.get(mc_pat, ref mc_bez);

            // -1 marks a value the path did not supply, because the loop never ran or the entry
            // had none. The value then comes from a new HatchProp.
            if (pcangle == -1)
                pcangle = pchatpr.angle();
            if (pcscale == -1)
                pcscale = pchatpr.scale();

            if (mc_pat != "")
                Main.cfgSet(new object[] { "*ATH_MAT*", "PAT_NAM" }, mc_pat);

            this.h_pat_cb.Items.Clear();

            object[] vcstrMuster = new object[0];
            if (pchatpat != null)
                pchatpat.getKeyList(ref  vcstrMuster);


            h_pat_cb.Items.Clear();
            foreach (string pattern in vcstrMuster)
                h_pat_cb.Items.Add(pattern);

            // The selection is set only when the pattern is in the list. Otherwise the combo box
            // is left with no selection.
            if (CplArray.Contains(vcstrMuster, mc_pat))
                h_pat_cb.SelectedIndex = CplArray.IndexOf(vcstrMuster, mc_pat);

            h_bez_lbl.Text = mc_bez;
            h_rot_tb.setVal(pcangle);
            h_scal_tb.setVal(pcscale);
            if (m_matProp.is_hatch != PropMode.ON)
            {
                foreach (System.Windows.Forms.Control ctrl in
                    new System.Windows.Forms.Control[] { h_pat_cb, h_rot_tb, h_scal_tb, img_pb })
                    ctrl.Enabled = false;
            }
            else
            {
                foreach (System.Windows.Forms.Control ctrl in
                    new System.Windows.Forms.Control[] { h_pat_cb, h_rot_tb, h_scal_tb, img_pb })
                    ctrl.Enabled = true;
            }

       	// Runs after the enable step above, so a solid fill always turns off angle and scale, even
       	// when hatching is on.
       	if ("SOLID" == mc_pat) 
		{
			foreach (System.Windows.Forms.Control ctrl in
				new System.Windows.Forms.Control[] { h_rot_tb, h_scal_tb })
				{
	                	ctrl.Enabled = false;
				}
	}
            
            // The preview is built from the same resolved values that the controls show.
            HatchPropGdx hpGDX = new HatchPropGdx(mc_pat, pcangle, pcscale, lcross);

            image(hpGDX);

            m_defaults_is_running = false;
        }
      private void image(HatchPropGdx hpGDX)
        {
            // Clears the previous preview and draws a closed 100 by 100 square from four edges,
            // filled with the given hatch. The background is set to white (0xffffff), and
            // zoomExtents fits the square into the picture box.
            this.img_pb.gdx().clear();
            VertexArray vrtarrImg = new VertexArray();
            vrtarrImg.append(new Vertex(new Point3d(0, 0, 0), new Point3d(100, 0, 0), 0));
            vrtarrImg.append(new Vertex(new Point3d(100, 0, 0), new Point3d(100, 100, 0), 0));
            vrtarrImg.append(new Vertex(new Point3d(100, 100, 0), new Point3d(0, 100, 0), 0));
            vrtarrImg.append(new Vertex(new Point3d(0, 100, 0), new Point3d(0, 0, 0), 0));
            img_pb.gdx().imageReg(null, 18u, new Vertex2Array(vrtarrImg), new Color(), null, null, null, null, new Color(), hpGDX);
            Color clr = new Color();
            clr.setColor(0xffffff);
            img_pb.gdx().backColorSet(clr);
            img_pb.zoomExtents();
        }

        public static bool ath_mat_hatch()
        {
            MatHatchDlg dlg = new MatHatchDlg();
            dlg.m_helpTopic = "ath_mat_hatch";

            // ************************************************************
            // "STACK" aus Config retten, wenn Dialog abgebrochen wird.
            // ************************************************************
            DataItem cp_dcfg = Main.cfgGet("*CPL_LAYER*");

            dlg.ShowDialog();

            // ************************************************************
            // "STACK" wieder herstellen, falls Dialog abgebrochen wurde.
            // ************************************************************
            if (dlg.m_ret == 0)
                Main.cfgSet("*CPL_LAYER*", cp_dcfg);

            // True only when m_ret equals the integer value of DialogResult.OK.
            return dlg.m_ret == (int)DialogResult.OK;
        }
        /***********************************************************
        * Die Funktion sichert die Einstellungen der Benutzung als
        * als Benutzerdatenbank und um neu angelegte Layer etc.
        * zu sichern.
        **********************************************************/
        private void btn_OK_Click_1(object sender, EventArgs e)
        {
            string mc_mat = "";
            string[] vcstr = new string[0];
            if (Main.cfgGet(new object[] { "*ATH_MAT*", "STACK" }, ref vcstr))
                mc_mat = vcstr[0];

            // Stores the material properties read in the constructor, then the working hatch
            // record under the material named in the STACK config.
            m_matMgr.propSet(m_matProp);
            m_layMgr.matHatchSet(mc_mat, m_hatchPropMat);
        }
    }
}
