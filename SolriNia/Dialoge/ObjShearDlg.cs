/*
 * Provides the dialog for editing two shear angles, rotation and tilt in radians, in one of two
 * modes picked by m_is_obj_shear: a drawing object whose settings live under the "*SHEAR*" config
 * node, or a bar cross-section edit stored under "*CS_EDIT*". Text-box validation and clicks route
 * through an action method that checks input and writes config, and then call the matching
 * defaults method. The defaults method rereads config, refills the boxes, redraws the preview in
 * dp_img and the cut sketch in dp_scheme. The base flag m_defaults_is_running stays set while a
 * defaults method runs, and the action methods do nothing while it is set. The file also holds
 * text helpers that collect "<...>" variables from object text and build a TXTGEN bit mask.
 */
namespace SolriNia.Dialoge
{
    using SolriNia.Basics;
    using SolriNia.Controls;
    using Cpl_Net;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public class ObjShearDlg : CplForm
    {
        /// <summary>
        /// Main preview: the object or bar as edited, plus, when a shear applies, a second
        /// unsheared drawing with CMODE 5.
        /// </summary>
        private CplDisplayImage dp_img;
        private GroupBox gb1;
        /// <summary>
        /// Schematic sketch of the sheared cut. Clicking its left, middle or right third picks the
        /// view it is drawn from.
        /// </summary>
        private CplDisplayImage dp_scheme;
        private Label lbl_tilt_txt;
        private SolriNia.Controls.cplTextBox tb_tilt;
        private Label lbl_rot_txt;
        private SolriNia.Controls.cplTextBox tb_rot;
        private Button btn_reset;
        /// <summary>
        /// Paired with pb_error to show the mirrored-object warning. The obj defaults method sets
        /// its text and the bar defaults method toggles its visibility.
        /// </summary>
        private Label lbl_msg;
        private PictureBox pb_error;
        /// <summary>
        /// DlgInit, setRscMAP and every handler read this mode, so it must be set before the dialog
        /// is shown. ath_bar_cs_shear_menu sets it to false between construction and ShowDialog.
        /// </summary>
        public bool m_is_obj_shear = true;
        private IContainer components = null;

        public ObjShearDlg()
        {
            this.InitializeComponent();
            this.m_isInitialized = true;
        }

        /// <summary>
        /// Sets title, help topic and resource maps, gives both angle boxes the same angle edit
        /// flags (precision 1, base form's number format), and then loads the current values. The
        /// mode decides the help topic and which defaults method fills the controls.
        /// </summary>
        public override void DlgInit()
        {
            base.setFormText("ATH_DCL_ST3D_562", "Stabquerschnitt");
            this.m_helpTopic = this.m_is_obj_shear ? "ath_obj_shear" : "ath_bar_cs_shear";
            this.m_bez = "SHEAR";
            this.setRscMAP();
            this.setHelpMAP();
            // One cplEditProp instance configures both boxes, so any change here applies to
            // rotation and tilt alike.
            cplEditProp flags = new cplEditProp();
            flags.format = (lFormat)base.getFormat();
            flags.type = SolriNia.Controls.cplTextBox.type.kAngle;
            flags.flag = 1;
            flags.prec = 1;
            this.tb_rot.setEditFlags(flags);
            this.tb_tilt.setEditFlags(flags);
            // Defaults run last because they write into the boxes through setVal, which needs the
            // edit flags already in place.
            if (this.m_is_obj_shear)
            {
                this.ath_obj_shear_defaults();
            }
            else
            {
                this.ath_bar_cs_shear_defaults();
            }
        }

        /// <summary>
        /// Registers resource keys with German fallback texts for captions, then applies them to
        /// the form's controls through the base upd call.
        /// </summary>
        private void setRscMAP()
        {
            base.RSC_MAP.Add(new CplForm.CtrlResourceItem(base.btn_OK.Name, "DLG_001", "OK"));
            base.RSC_MAP.Add(new CplForm.CtrlResourceItem(base.btn_Cancel.Name, "DLG_002", "Abbrechen"));
            base.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb1.Name, "ATH_BAR_079", "Scheren"));
            base.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl_rot_txt.Name, "ATH_BAR_080", "Sägewinkel"));
            base.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl_tilt_txt.Name, "ATH_BAR_081", "Neigungswinkel"));
            base.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.btn_reset.Name, "ATH_DCL_ST3D_339", "Reset"));
            // In bar mode the mirror label gets a fixed resource text, and its visibility is
            // toggled later. In object mode ath_obj_shear_defaults sets its text directly,
            // clearing it when the object is not mirrored.
            if (!this.m_is_obj_shear)
            {
                base.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl_msg.Name, "ATH_OBJ_111", "Objekt ist gespiegelt"));
            }
            base.upd("RSC", base.Controls);
        }

        /// <summary>
        /// Help texts exist only for the three base buttons. The dialog's own controls have no help
        /// entry.
        /// </summary>
        private void setHelpMAP()
        {
            base.HLP_MAP.Add(new CplForm.CtrlResourceItem(base.btn_OK.Name, "ATH_ES_H_0017", "Diese Funktion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            base.HLP_MAP.Add(new CplForm.CtrlResourceItem(base.btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funktion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            base.HLP_MAP.Add(new CplForm.CtrlResourceItem(base.btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        /// <summary>
        /// Designer layout. It wires btn_reset and dp_scheme to Click handlers and both angle boxes
        /// to Validating handlers, which are the only entry points into the action methods. It also
        /// positions the base form's panel4.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ObjShearDlg));
            this.dp_img = new CplDisplayImage();
            this.gb1 = new GroupBox();
            this.lbl_msg = new Label();
            this.pb_error = new PictureBox();
            this.btn_reset = new Button();
            this.dp_scheme = new CplDisplayImage();
            this.lbl_tilt_txt = new Label();
            this.tb_tilt = new SolriNia.Controls.cplTextBox();
            this.lbl_rot_txt = new Label();
            this.tb_rot = new SolriNia.Controls.cplTextBox();
            this.panel4.SuspendLayout();
            ((ISupportInitialize) this.dp_img).BeginInit();
            this.gb1.SuspendLayout();
            ((ISupportInitialize) this.pb_error).BeginInit();
            ((ISupportInitialize) this.dp_scheme).BeginInit();
            base.SuspendLayout();
            this.panel4.Location = new Point(0x193, 0x169);
            this.panel4.TabIndex = 0;
            this.dp_img.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dp_img.BackColor = SystemColors.Control;
            this.dp_img.Cursor = Cursors.Default;
            this.dp_img.Location = new Point(10, 10);
            this.dp_img.Name = "dp_img";
            this.dp_img.Size = new Size(0x155, 0x155);
            this.dp_img.TabIndex = 1;
            this.dp_img.TabStop = false;
            this.gb1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.gb1.Controls.Add(this.lbl_msg);
            this.gb1.Controls.Add(this.pb_error);
            this.gb1.Controls.Add(this.btn_reset);
            this.gb1.Controls.Add(this.dp_scheme);
            this.gb1.Controls.Add(this.lbl_tilt_txt);
            this.gb1.Controls.Add(this.tb_tilt);
            this.gb1.Controls.Add(this.lbl_rot_txt);
            this.gb1.Controls.Add(this.tb_rot);
            this.gb1.Location = new Point(0x167, 10);
            this.gb1.Name = "gb1";
            this.gb1.Size = new Size(0x112, 0x155);
            this.gb1.TabIndex = 2;
            this.gb1.TabStop = false;
            this.gb1.Text = "Scheren";
            this.lbl_msg.AutoSize = true;
            this.lbl_msg.Location = new Point(0x2e, 0x53);
            this.lbl_msg.Name = "lbl_msg";
            this.lbl_msg.Size = new Size(28, 13);
            this.lbl_msg.TabIndex = 0x13;
            this.lbl_msg.Tag = "";
            this.lbl_msg.Text = "XXX";
            this.pb_error.BackColor = System.Drawing.Color.Transparent;
            this.pb_error.BorderStyle = BorderStyle.None;
            this.pb_error.Location = new Point(0x17, 0x53);
            this.pb_error.Name = "pb_error";
            this.pb_error.Size = new Size(14, 14);
            this.pb_error.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pb_error.TabIndex = 0x12;
            this.pb_error.TabStop = false;
            this.pb_error.Image = SolriNia.Properties.Resources.attention;
            this.btn_reset.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btn_reset.Location = new Point(0x5c, 0x138);
            this.btn_reset.Name = "btn_reset";
            this.btn_reset.Size = new Size(0x69, 0x17);
            this.btn_reset.TabIndex = 9;
            this.btn_reset.Tag = "";
            this.btn_reset.Text = "Reset";
            this.btn_reset.UseVisualStyleBackColor = true;
            this.btn_reset.Click += new EventHandler(this.btn_reset_Click);
            this.dp_scheme.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dp_scheme.BackColor = SystemColors.Control;
            this.dp_scheme.Cursor = Cursors.Default;
            this.dp_scheme.Location = new Point(0x17, 0x69);
            this.dp_scheme.Name = "dp_scheme";
            this.dp_scheme.Size = new Size(0xe0, 0xc9);
            this.dp_scheme.TabIndex = 8;
            this.dp_scheme.TabStop = false;
            this.dp_scheme.Click += new EventHandler(this.dp_scheme_Click);
            this.lbl_tilt_txt.AutoSize = true;
            this.lbl_tilt_txt.Location = new Point(20, 0x37);
            this.lbl_tilt_txt.Name = "lbl_tilt_txt";
            this.lbl_tilt_txt.Size = new Size(0x52, 13);
            this.lbl_tilt_txt.TabIndex = 6;
            this.lbl_tilt_txt.Tag = "";
            this.lbl_tilt_txt.Text = "Neigungswinkel";
            this.tb_tilt.Location = new Point(0xa6, 0x33);
            this.tb_tilt.Name = "tb_tilt";
            this.tb_tilt.Size = new Size(0x51, 20);
            this.tb_tilt.TabIndex = 7;
            this.tb_tilt.TextAlign = HorizontalAlignment.Center;
            this.tb_tilt.Validating += new CancelEventHandler(this.tb_tilt_Validating);
            this.lbl_rot_txt.AutoSize = true;
            this.lbl_rot_txt.Location = new Point(20, 0x1d);
            this.lbl_rot_txt.Name = "lbl_rot_txt";
            this.lbl_rot_txt.Size = new Size(0x3e, 13);
            this.lbl_rot_txt.TabIndex = 4;
            this.lbl_rot_txt.Tag = "";
            this.lbl_rot_txt.Text = "Sägewinkel";
            this.tb_rot.Location = new Point(0xa6, 0x1a);
            this.tb_rot.Name = "tb_rot";
            this.tb_rot.Size = new Size(0x51, 20);
            this.tb_rot.TabIndex = 5;
            this.tb_rot.TextAlign = HorizontalAlignment.Center;
            this.tb_rot.Validating += new CancelEventHandler(this.tb_rot_Validating);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(640, 0x189);
            base.Controls.Add(this.dp_img);
            base.Controls.Add(this.gb1);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MinimumSize = new Size(0x290, 0x1ad);
            base.Name = "AthObjShearDlg";
            this.Text = "Stabquerschnitt";
            base.Controls.SetChildIndex(this.gb1, 0);
            base.Controls.SetChildIndex(this.dp_img, 0);
            base.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            ((ISupportInitialize) this.dp_img).EndInit();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            ((ISupportInitialize) this.pb_error).EndInit();
            ((ISupportInitialize) this.dp_scheme).EndInit();
            base.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Acts only when the box's Modified flag is set, so leaving the box without typing does
        /// not re-run the check and redraw. The Validating event is never cancelled; bad input is
        /// handled inside the action method.
        /// </summary>
        private void tb_rot_Validating(object sender, CancelEventArgs e)
        {
            if (((SolriNia.Controls.cplTextBox) sender).Modified)
            {
                if (this.m_is_obj_shear)
                {
                    this.ath_obj_shear_action("rot");
                }
                else
                {
                    this.ath_bar_cs_shear_action("rot");
                }
            }
        }

        /// <summary>
        /// Same pattern as tb_rot_Validating, but passes the "tilt" key.
        /// </summary>
        private void tb_tilt_Validating(object sender, CancelEventArgs e)
        {
            if (((SolriNia.Controls.cplTextBox) sender).Modified)
            {
                if (this.m_is_obj_shear)
                {
                    this.ath_obj_shear_action("tilt");
                }
                else
                {
                    this.ath_bar_cs_shear_action("tilt");
                }
            }
        }

        /// <summary>
        /// Reset is routed by mode. Object mode zeroes the angles and clears MTX, while bar mode
        /// deletes the whole "*CS_EDIT*"/"SHEAR" node.
        /// </summary>
        private void btn_reset_Click(object sender, EventArgs e)
        {
            if (this.m_is_obj_shear)
            {
                this.ath_obj_shear_action("reset");
            }
            else
            {
                this.ath_bar_cs_shear_action("reset");
            }
        }

        /// <summary>
        /// The action method reads the mouse position itself, so it does not use the event
        /// arguments.
        /// </summary>
        private void dp_scheme_Click(object sender, EventArgs e)
        {
            if (this.m_is_obj_shear)
            {
                this.ath_obj_shear_action("scheme");
            }
            else
            {
                this.ath_bar_cs_shear_action("scheme");
            }
        }

        /// <summary>
        /// Handles one key, "rot", "tilt", "reset" or "scheme", for object mode. Each branch reads
        /// the stored value, validates or derives the new one, stores it under "*SHEAR*", and calls
        /// ath_obj_shear_defaults to redraw when something changed.
        /// </summary>
        private void ath_obj_shear_action(string key)
        {
            // While defaults are writing into the boxes or redrawing, any validation or click that
            // fires is ignored, so defaults and action cannot recurse into each other.
            if (!base.m_defaults_is_running)
            {
                string str;
                // The stored rotation and tilt serve as the comparison point and as the fallback
                // when the entered value is rejected.
                double num = 0.0;
                object[] objArray1 = new object[] { "*SHEAR*", "ROT" };
                Main.cfgGet(objArray1, ref num);
                double num2 = 0.0;
                objArray1 = new object[] { "*SHEAR*", "TILT" };
                Main.cfgGet(objArray1, ref num2);
                string view = "";
                objArray1 = new object[] { "*SHEAR*", "MODE" };
                Main.cfgGet(objArray1, ref view);
                string text2 = "";
                objArray1 = new object[] { "*SHEAR*", "SCHEME" };
                Main.cfgGet(objArray1, ref text2);
                if (key == "rot")
                {
                    // The box value is read into a variable seeded with the stored rotation.
                    double val = num;
                    this.tb_rot.getVal(ref val);
                    // Angles are in radians and must lie strictly within ±π/2. For example, 1.6 is
                    // rejected with the "less than 90°" message and -1.6 with the "greater than
                    // -90°" one. The scheme builder uses sin/cos of these angles, which grows
                    // without bound toward ±90°.
                    if (Math.Abs(val) >= 1.5707963267948966)
                    {
                        if (val > 0.0)
                        {
                            str = Main.getMsg("ATH_BAR_213", "Winkel muss kleiner 90° sein");
                        }
                        else
                        {
                            str = Main.getMsg("ATH_CS_BAR_186", "Winkel muss größer -90° sein");
                        }
                        MessageBox.Show(str, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        val = num;
                    }
                    // The value is always written back to the box and to config, so a rejected
                    // entry is replaced by the old value. A redraw happens only when the stored
                    // value actually changed.
                    this.tb_rot.setVal(val);
                    objArray1 = new object[] { "*SHEAR*", "ROT" };
                    Main.cfgSet(objArray1, val);
                    if (val != num)
                    {
                        this.ath_obj_shear_defaults();
                    }
                }
                else if (key == "tilt")
                {
                    // Same check and store as the rotation branch, applied to "*SHEAR*"/"TILT".
                    double num4 = num2;
                    this.tb_tilt.getVal(ref num4);
                    if (Math.Abs(num4) >= 1.5707963267948966)
                    {
                        if (num4 > 0.0)
                        {
                            str = Main.getMsg("ATH_BAR_213", "Winkel muss kleiner 90° sein");
                        }
                        else
                        {
                            str = Main.getMsg("ATH_CS_BAR_186", "Winkel muss größer -90° sein");
                        }
                        MessageBox.Show(str, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        num4 = num2;
                    }
                    this.tb_tilt.setVal(num4);
                    objArray1 = new object[] { "*SHEAR*", "TILT" };
                    Main.cfgSet(objArray1, num4);
                    if (num4 != num2)
                    {
                        this.ath_obj_shear_defaults();
                    }
                }
                else if (key == "reset")
                {
                    // Both angles go to 0 and MTX is set to null, so the shear settings drop back
                    // to angles-only at zero before the redraw.
                    objArray1 = new object[] { "*SHEAR*", "TILT" };
                    Main.cfgSet(objArray1, 0.0);
                    objArray1 = new object[] { "*SHEAR*", "ROT" };
                    Main.cfgSet(objArray1, 0.0);
                    objArray1 = new object[] { "*SHEAR*", "MTX" };
                    Main.cfgSet(objArray1, null);
                    this.ath_obj_shear_defaults();
                }
                else if (key == "scheme")
                {
                    // The click's x position, in dp_scheme's own coordinates, is split into
                    // thirds. With a width of 300, x below 99 picks "SW", below 198 picks "0" and
                    // anything else picks "SE".
                    int width = this.dp_scheme.Width;
                    Point point = this.dp_scheme.PointToClient(Control.MousePosition);
                    int x = point.X;
                    string str5 = "";
                    if (x < (width * 0.33))
                    {
                        str5 = "SW";
                    }
                    else if (x < (width * 0.66))
                    {
                        str5 = "0";
                    }
                    else
                    {
                        str5 = "SE";
                    }
                    // Clicking the third already selected stores nothing and skips the redraw.
                    if (str5 != text2)
                    {
                        objArray1 = new object[] { "*SHEAR*", "SCHEME" };
                        Main.cfgSet(objArray1, str5);
                        this.ath_obj_shear_defaults();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the object-mode display from config. It refills the boxes from "*SHEAR*" ROT
        /// and TILT, loads the object's data item from the entity in "*SHEAR*"/"OBJ", puts the
        /// angles under its "SHEAR" key, adds type-specific geometry, updates the mirror warning,
        /// and draws the preview and the scheme. The running flag brackets all of it.
        /// </summary>
        private void ath_obj_shear_defaults()
        {
            base.m_defaults_is_running = true;
            double num = 0.0;
            object[] objArray1 = new object[] { "*SHEAR*", "ROT" };
            Main.cfgGet(objArray1, ref num);
            double num2 = 0.0;
            objArray1 = new object[] { "*SHEAR*", "TILT" };
            Main.cfgGet(objArray1, ref num2);
            string view = "";
            objArray1 = new object[] { "*SHEAR*", "MODE" };
            Main.cfgGet(objArray1, ref view);
            int num3 = 0;
            bool flag = false;
            objArray1 = new object[] { "*SHEAR*", "MIRROR" };
            // The object counts as mirrored only when MIRROR is stored and equals 1. A missing
            // value or any other number leaves the warning hidden.
            if (Main.cfgGet(objArray1, ref num3) && (num3 == 1))
            {
                flag = true;
            }
            this.tb_rot.setVal(num);
            this.tb_tilt.setVal(num2);
            Ename ename = new Ename();
            objArray1 = new object[] { "*SHEAR*", "OBJ" };
            Main.cfgGet(objArray1, ref ename);
            Matrix3d d = Main.gEMtx(ename);
            // The object's Lobj item is the base for the preview. An empty item is used when there
            // is none, so the later set calls still have a target.
            DtaFilePointer fp = DtaFilePointer.open(DtaType.kLobj, DtaFilePointer.kReadWrite, ename, null);
            DataItem di = fp.get(null);
            if (di == null)
            {
                di = new DataItem();
            }
            DtaFilePointer.close(ref fp);
            // Inside the data item the angles go under the nested "SHEAR" key without asterisks,
            // which is where cpl_dcl_image_shear looks for them.
            objArray1 = new object[] { "SHEAR", "ROT" };
            di.set(objArray1, num);
            objArray1 = new object[] { "SHEAR", "TILT" };
            di.set(objArray1, num2);
            string scheme = "";
            objArray1 = new object[] { "*SHEAR*", "SCHEME" };
            Main.cfgGet(objArray1, ref scheme);
            string str3 = "";
            di.get("TYPE", ref str3);
            // For BAR and PANEL the item gets the entity's XRecord "XR" data, which
            // cpl_dcl_image_shear prefers over a name lookup. REGION instead copies the nested
            // "XR"/"REG" entry under "REG".
            if (str3 == "BAR")
            {
                fp = new DtaFilePointer();
                fp = DtaFilePointer.open(DtaType.kXRecord, DtaFilePointer.kReadWrite, ename, null);
                if (((fp != null) && (fp.get("XR") != null)))
                {
                    di.set("XR", fp.get("XR"));
                }
                DtaFilePointer.close(ref fp);
            }
            else if (str3 == "PANEL")
            {
                fp = DtaFilePointer.open(DtaType.kXRecord, DtaFilePointer.kReadWrite, ename, null);
                if (((fp != null) && (fp.get("XR") != null)))
                {
                    di.set("XR", fp.get("XR"));
                }
                DtaFilePointer.close(ref fp);
            }
            else if (str3 == "REGION")
            {
                fp = DtaFilePointer.open(DtaType.kXRecord, DtaFilePointer.kReadWrite, ename, null);
                if (((fp != null) && (fp.get(new string[] { "XR", "REG" }) != null)))
                {
                    DataItem item2 = di;
                    string str5 = "REG";
                    DtaFilePointer fp2 = fp;
                    string[] keys = new string[] { "XR", "REG" };
                    item2.set(str5, fp2.get(keys));
                }
                DtaFilePointer.close(ref fp);
            }
            else if (str3 == "DM")
            {
                // For DM the item is replaced entirely, so the angles written above are gone and
                // must be set again on the new item.
                di = LanlaVo.LspFcn.dmVorgabe(ename);
                objArray1 = new object[] { "SHEAR", "ROT" };
                di.set(objArray1, num);
                objArray1 = new object[] { "SHEAR", "TILT" };
                di.set(objArray1, num2);
            }
            if (((str3 == "BLECH") || (str3 == "FOLIE")) || (str3 == "SILIKON"))
            {
                // For these types the item gets the entity's vertex list, moved into the entity's
                // local frame by the inverse of its matrix. They are not handled by the BAR or
                // PANEL branches of the preview and fall to the generic object drawing.
                VertexArray array2 = Main.gEVl(ename, false);
                array2.transformBy(d.inverse());
                di.set("VL", array2);
            }
            if (flag)
            {
                this.pb_error.Visible = true;
                this.lbl_msg.Text = Main.getMsg("ATH_OBJ_111", "Objekt ist gespiegelt");
            }
            else
            {
                this.pb_error.Visible = false;
                this.lbl_msg.Text = "";
            }
            // The item itself is changed by the preview routine, which clears SHEAR and sets CMODE
            // on it for the second drawing.
            this.cpl_dcl_image_shear(di, new DataItem());
            DataItem parm = new DataItem();
            // An empty stored scheme is passed as a null VIEW instead of an empty string. The
            // whole "*SHEAR*" node is handed to the scheme builder, which reads MTX or ROT/TILT
            // from it.
            parm.set("VIEW", (scheme.Length > 0) ? scheme : null);
            this.cpl_dcl_image_bar_shear_scheme(parm, Main.cfgGet("*SHEAR*"));
            base.m_defaults_is_running = false;
        }

        /// <summary>
        /// Bar-mode counterpart of ath_obj_shear_action. Shear data is a directory under
        /// "*CS_EDIT*"/"SHEAR" holding either a matrix MTX or the angles ROT and TILT. After a
        /// change this method calls ath_bar_cs_shear_defaults.
        /// </summary>
        private void ath_bar_cs_shear_action(string key)
        {
            if (!base.m_defaults_is_running)
            {
                object[] objArray1;
                if (key == "reset")
                {
                    // Reset deletes the shear node entirely. The defaults method then shows 0/0
                    // and disables the reset button.
                    objArray1 = new object[] { "*CS_EDIT*", "SHEAR" };
                    Main.cfgSet(objArray1, null);
                    this.ath_bar_cs_shear_defaults();
                }
                else if (key == "rot")
                {
                    // Current angles come from MTX when it is present, converted by
                    // cpl_g_shear_mtx. Otherwise they come from ROT, and TILT is read only when
                    // ROT exists. Anything missing stays 0.
                    bool hasMtx = false;
                    double rot = 0.0;
                    double tilt = 0.0;
                    objArray1 = new object[] { "*CS_EDIT*", "SHEAR" };
                    DataItem shear = Main.cfgGet(objArray1);
                    if ((shear != null) && shear.isDir())
                    {
                        Matrix3d mtx = new Matrix3d();
                        hasMtx = shear.get("MTX", ref mtx);
                        if (hasMtx)
                        {
                            DataItem angles = cpl_g_shear_mtx(mtx);
                            if (angles != null)
                            {
                                angles.get("ROT", ref rot);
                                angles.get("TILT", ref tilt);
                            }
                        }
                        else if (shear.get("ROT", ref rot))
                        {
                            shear.get("TILT", ref tilt);
                        }
                    }
                    double val = rot;
                    this.tb_rot.getVal(ref val);
                    // Out-of-range input gets the same ±90° messages as object mode, and the old
                    // value goes back into the box. Nothing is stored and no redraw happens.
                    if (Math.Abs(val) >= 1.5707963267948966)
                    {
                        string str = (val > 0.0) ? Main.getMsg("ATH_BAR_213", "Winkel muss kleiner 90° sein") : Main.getMsg("ATH_CS_BAR_186", "Winkel muss größer -90° sein");
                        MessageBox.Show(str, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        val = rot;
                        this.tb_rot.setVal(val);
                    }
                    else if (val != rot)
                    {
                        // With a matrix present nothing is stored, and the defaults call writes
                        // the matrix-derived angle back into the box. Without one, both angles are
                        // written together so that neither is lost.
                        if (!hasMtx)
                        {
                            // Zero for both angles removes the node instead of storing zeros. For
                            // example, with tilt 0 and rotation changed from 0.2 to 0, "SHEAR" is
                            // deleted and the reset button becomes disabled.
                            if ((tilt == 0.0) && (val == 0.0))
                            {
                                objArray1 = new object[] { "*CS_EDIT*", "SHEAR" };
                                Main.cfgSet(objArray1, null);
                            }
                            else
                            {
                                objArray1 = new object[] { "*CS_EDIT*", "SHEAR", "ROT" };
                                Main.cfgSet(objArray1, val);
                                objArray1 = new object[] { "*CS_EDIT*", "SHEAR", "TILT" };
                                Main.cfgSet(objArray1, tilt);
                            }
                        }
                        this.ath_bar_cs_shear_defaults();
                    }
                }
                else if (key == "tilt")
                {
                    // Mirror of the rotation branch: the tilt is validated, and the stored
                    // rotation is kept alongside it.
                    bool hasMtx = false;
                    double rot = 0.0;
                    double tilt = 0.0;
                    objArray1 = new object[] { "*CS_EDIT*", "SHEAR" };
                    DataItem shear = Main.cfgGet(objArray1);
                    if ((shear != null) && shear.isDir())
                    {
                        Matrix3d mtx = new Matrix3d();
                        hasMtx = shear.get("MTX", ref mtx);
                        if (hasMtx)
                        {
                            DataItem angles = cpl_g_shear_mtx(mtx);
                            if (angles != null)
                            {
                                angles.get("ROT", ref rot);
                                angles.get("TILT", ref tilt);
                            }
                        }
                        else if (shear.get("ROT", ref rot))
                        {
                            shear.get("TILT", ref tilt);
                        }
                    }
                    double val = tilt;
                    this.tb_tilt.getVal(ref val);
                    if (Math.Abs(val) >= 1.5707963267948966)
                    {
                        string str = (val > 0.0) ? Main.getMsg("ATH_BAR_213", "Winkel muss kleiner 90° sein") : Main.getMsg("ATH_CS_BAR_186", "Winkel muss größer -90° sein");
                        MessageBox.Show(str, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        val = tilt;
                        this.tb_tilt.setVal(val);
                    }
                    else if (val != tilt)
                    {
                        if (!hasMtx)
                        {
                            if ((rot == 0.0) && (val == 0.0))
                            {
                                objArray1 = new object[] { "*CS_EDIT*", "SHEAR" };
                                Main.cfgSet(objArray1, null);
                            }
                            else
                            {
                                objArray1 = new object[] { "*CS_EDIT*", "SHEAR", "TILT" };
                                Main.cfgSet(objArray1, val);
                                objArray1 = new object[] { "*CS_EDIT*", "SHEAR", "ROT" };
                                Main.cfgSet(objArray1, rot);
                            }
                        }
                        this.ath_bar_cs_shear_defaults();
                    }
                }
                else if (key == "scheme")
                {
                    // The bar-mode view choice is kept under "*CS_EDIT*"/"SCHEME", apart from
                    // object mode's "*SHEAR*" scheme. It uses the same split into thirds.
                    string scheme = "";
                    objArray1 = new object[] { "*CS_EDIT*", "SCHEME" };
                    Main.cfgGet(objArray1, ref scheme);
                    int width = this.dp_scheme.Width;
                    Point point = this.dp_scheme.PointToClient(Control.MousePosition);
                    int x = point.X;
                    string str5 = "";
                    if (x < (width * 0.33))
                    {
                        str5 = "SW";
                    }
                    else if (x < (width * 0.66))
                    {
                        str5 = "0";
                    }
                    else
                    {
                        str5 = "SE";
                    }
                    if (str5 != scheme)
                    {
                        objArray1 = new object[] { "*CS_EDIT*", "SCHEME" };
                        Main.cfgSet(objArray1, str5);
                        this.ath_bar_cs_shear_defaults();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the bar-mode display. It derives the angles from "*CS_EDIT*"/"SHEAR", refills
        /// and enables or disables the boxes and the reset button, checks the edited entity for
        /// mirroring, draws the bar preview from the XRecord of "*CS_EDIT*"/"OBJ", then makes sure
        /// a scheme is stored and draws it.
        /// </summary>
        private void ath_bar_cs_shear_defaults()
        {
            base.m_defaults_is_running = true;
            bool hasMtx = false;
            double rot = 0.0;
            double tilt = 0.0;
            object[] objArray1 = new object[] { "*CS_EDIT*", "SHEAR" };
            DataItem shear = Main.cfgGet(objArray1);
            if ((shear != null) && shear.isDir())
            {
                Matrix3d mtx = new Matrix3d();
                hasMtx = shear.get("MTX", ref mtx);
                if (hasMtx)
                {
                    DataItem angles = cpl_g_shear_mtx(mtx);
                    if (angles != null)
                    {
                        angles.get("ROT", ref rot);
                        angles.get("TILT", ref tilt);
                    }
                }
                else if (shear.get("ROT", ref rot))
                {
                    shear.get("TILT", ref tilt);
                }
            }
            this.tb_rot.setVal(rot);
            this.tb_tilt.setVal(tilt);
            objArray1 = new object[] { "*CS_EDIT*", "SHEAR" };
            // Reset is enabled only when a shear node exists, which is exactly the state reset
            // would clear.
            this.btn_reset.Enabled = Main.cfgGet(objArray1) != null;
            // When the shear is given as a matrix, the boxes are read-only views of its derived
            // angles, and typed angles could not be stored anyway.
            this.tb_tilt.Enabled = !hasMtx;
            this.tb_rot.Enabled = !hasMtx;
            Ename ename = new Ename();
            objArray1 = new object[] { "*CS_EDIT*", "E" };
            Main.cfgGet(objArray1, ref ename);
            Matrix3d entMtx = Main.gEMtx(ename);
            // The entity counts as mirrored when its normalized z axis differs from x × y. For
            // example, x = (1,0,0), y = (0,1,0) and z = (0,0,-1) give x × y = (0,0,1), which
            // differs from z, so the warning shows.
            Vector3d zAxis = entMtx.axis(2).normalize();
            Vector3d normal = entMtx.axis(0).multiply(entMtx.axis(1)).normalize();
            bool mirrored = ((zAxis.x != normal.x) || (zAxis.y != normal.y)) || (zAxis.z != normal.z);
            this.lbl_msg.Visible = mirrored;
            this.pb_error.Visible = mirrored;
            Ename obj = new Ename();
            objArray1 = new object[] { "*CS_EDIT*", "OBJ" };
            Main.cfgGet(objArray1, ref obj);
            DtaFilePointer fp = DtaFilePointer.open(DtaType.kXRecord, DtaFilePointer.kReadWrite, obj, null);
            // Bar drawing parameters start from "*BAR_PARM*"/"PARM" when that is a directory, or
            // an empty item otherwise. Then the shear node, which may be null, and the DRAW,
            // IS_LAY and IS_HATCH bar display properties are added.
            objArray1 = new object[] { "*BAR_PARM*", "PARM" };
            DataItem parm = Main.cfgGet(objArray1);
            if ((parm == null) || !parm.isDir())
            {
                parm = new DataItem();
            }
            parm.set("SHEAR", shear);
            foreach (string prop in new string[] { "DRAW", "IS_LAY", "IS_HATCH" })
            {
                objArray1 = new object[] { "*ATH_OBJ_PROP*", "*BAR*", prop };
                parm.set(prop, Main.cfgGet(objArray1));
            }
            this.cpl_dcl_image_bar_shear(fp, parm);
            DtaFilePointer.close(ref fp);
            // Seeded with "SE". When config reports no stored scheme, the value in scheme is
            // stored, so later clicks compare against a real value.
            string scheme = "SE";
            objArray1 = new object[] { "*CS_EDIT*", "SCHEME" };
            if (!Main.cfgGet(objArray1, ref scheme))
            {
                objArray1 = new object[] { "*CS_EDIT*", "SCHEME" };
                Main.cfgSet(objArray1, scheme);
            }
            DataItem view = new DataItem();
            view.set("VIEW", (scheme.Length > 0) ? scheme : null);
            objArray1 = new object[] { "*CS_EDIT*", "SHEAR" };
            this.cpl_dcl_image_bar_shear_scheme(view, Main.cfgGet(objArray1));
            base.m_defaults_is_running = false;
        }

        /// <summary>
        /// Draws a bar from its XRecord pointer with the given parameters through a temporary data
        /// pointer. When parameters carry a shear, it adds a second drawing built from parm with
        /// SHEAR cleared and CMODE 5. A null pointer returns without clearing the old image.
        /// </summary>
        private void cpl_dcl_image_bar_shear(DtaFilePointer lobj, DataItem parm)
        {
            if (lobj == null)
            {
                return;
            }
            this.dp_img.gdx().clear();
            DtaFilePointer fp = DtaFilePointer.open(DtaType.kTemp, DtaFilePointer.kReadWrite);
            fp.set(null, parm);
            this.dp_img.gdx().AddDisplayList(Main.gdx_image_bar(lobj, fp));
            DtaFilePointer.close(ref fp);
            if (parm.get("SHEAR") != null)
            {
                DataItem plain = new DataItem(parm);
                plain.set("SHEAR", null);
                plain.set("CMODE", 5);
                fp = DtaFilePointer.open(DtaType.kTemp, DtaFilePointer.kReadWrite);
                fp.set(null, plain);
                this.dp_img.gdx().AddDisplayList(Main.gdx_image_bar(lobj, fp));
                DtaFilePointer.close(ref fp);
            }
            // A point at the origin is added to the display before zooming to the extents of
            // everything drawn.
            uint flags = 0x400;
            this.dp_img.gdx().imagePt(null, flags, Point3d.kOrigin, new Cpl_Net.Color());
            this.dp_img.zoomExtents();
        }

        /// <summary>
        /// Runs the dialog in bar mode. It snapshots the "*CS_EDIT*" config node first and puts the
        /// snapshot back when m_ret is 0, so those edits do not remain in config. The return value
        /// is true only for the eRet.ok result.
        /// </summary>
        public static bool ath_bar_cs_shear_menu()
        {
            DataItem saved = Main.cfgGet("*CS_EDIT*");
            ObjShearDlg dlg = new ObjShearDlg();
            dlg.m_is_obj_shear = false;
            dlg.ShowDialog();
            if (dlg.m_ret == 0)
            {
                Main.cfgSet("*CS_EDIT*", saved);
            }
            return dlg.m_ret == (int)eRet.ok;
        }

        /// <summary>
        /// Recovers the shear angles and offset from a shear matrix: rot = -atan(x-axis z / x-axis
        /// x), tilt = atan(z-axis y / y-axis y), MOV = translation. For example, an x axis of (1,
        /// 0, -0.5) gives rot = -atan(-0.5) ≈ 0.4636. Because atan is used, results fall inside
        /// (-π/2, π/2), the same range the input checks enforce.
        /// </summary>
        public static DataItem cpl_g_shear_mtx(Matrix3d mtx_s)
        {
            double rot = -Math.Atan(mtx_s.axis(0).z / mtx_s.axis(0).x);
            double tilt = Math.Atan(mtx_s.axis(2).y / mtx_s.axis(1).y);
            Vector3d mov = mtx_s.translation();
            DataItem item = new DataItem();
            item.set("ROT", rot);
            item.set("TILT", tilt);
            item.set("MOV", mov);
            return item;
        }

        /// <summary>
        /// Builds the cut sketch in 3D and projects it for the chosen view. The cut is a
        /// quadrilateral 10 wide and 15 high, sheared by len·tan(angle) in y. Rectangles 15 units
        /// before and beyond it frame a bar box with four connecting edges, two axis lines and four
        /// faces. It returns "SECT", "VLL" and "AXIS", plus "FACES" for views "SW", "SE" and "0".
        /// </summary>
        private DataItem ath_bar_cs_shear_scheme(string view, DataItem parm)
        {
            DataItem shear = (parm != null) ? new DataItem(parm) : new DataItem();
            Matrix3d mtx = new Matrix3d();
            double rot = 0.0;
            double tilt = 0.0;
            Vector3d mov = new Vector3d();
            // Angles come from MTX when present, else from ROT and TILT, else both are zero. MOV
            // is filled only from a matrix and is otherwise the zero vector.
            if (shear.get("MTX", ref mtx))
            {
                DataItem angles = cpl_g_shear_mtx(mtx);
                if (angles != null)
                {
                    angles.get("ROT", ref rot);
                    angles.get("TILT", ref tilt);
                    angles.get("MOV", ref mov);
                }
            }
            else if (shear.get("ROT", ref rot))
            {
                shear.get("ROT", ref rot);
                shear.get("TILT", ref tilt);
                mov = new Vector3d(0.0, 0.0, 0.0);
            }
            else
            {
                rot = 0.0;
                tilt = 0.0;
                mov = new Vector3d(0.0, 0.0, 0.0);
            }
            Matrix3d mtxSW = GdxBasics.cpl_g_mtx_view_dir("SW");
            mtxSW.invert();
            Matrix3d mtxSE = GdxBasics.cpl_g_mtx_view_dir("SE");
            mtxSE.invert();
            double len = 10.0;
            double height = 15.0;
            // The rotation offset shears the cut along x and the tilt offset shears it along z,
            // both in y. For example, rot = 0.1 gives 10·tan(0.1) ≈ 1.003, so p1 = (10, 1.003, 0),
            // and with tilt 0, p3 = (0, 0, 15) and p2 = (10, 1.003, 15).
            double rotOffset = len * (Math.Sin(rot) / Math.Cos(rot));
            double tiltOffset = len * (Math.Sin(tilt) / Math.Cos(tilt));
            Point3d p0 = new Point3d(0.0, 0.0, 0.0);
            Point3d p1 = new Point3d(p0.x + len, p0.y + rotOffset, p0.z);
            Point3d p3 = new Point3d(p0.x, p0.y + tiltOffset, p0.z + height);
            Point3d p2 = new Point3d(p3.x + len, p3.y + rotOffset, p3.z);
            VertexArray sect = new VertexArray();
            Point3dArray pts = new Point3dArray();
            pts.append(p0);
            pts.append(p1);
            pts.append(p2);
            pts.append(p3);
            sect.fromPoints(pts, true);
            Vector3d xDir = new Vector3d(p1.x - p0.x, p1.y - p0.y, p1.z - p0.z);
            xDir.normalize();
            Vector3d yDir = new Vector3d(p3.x - p0.x, p3.y - p0.y, p3.z - p0.z);
            yDir.normalize();
            // The raw edge directions are not perpendicular when both angles are nonzero; their
            // dot product is rotOffset·tiltOffset. So z is taken as x × y, and y is rebuilt as z ×
            // x to give an orthonormal frame for the section plane.
            Vector3d zDir = xDir.multiply(yDir);
            zDir.normalize();
            yDir = zDir.multiply(xDir);
            yDir.normalize();
            Matrix3d viewMtx = new Matrix3d();
            viewMtx.setCoordSystem(p0, xDir, yDir, zDir);
            // Any view other than "SW" or "SE", including "0", keeps the section-plane frame and
            // looks straight at the cut. SW and SE use the inverted standard view-direction
            // matrices.
            if (view == "SW")
            {
                viewMtx = mtxSW;
            }
            else if (view == "SE")
            {
                viewMtx = mtxSE;
            }
            // Every piece is projected with the same matrix along its z axis, so all parts of the
            // sketch share one view.
            Vector3d dir = viewMtx.axis(2);
            VertexArray sectVl = Main.gVlProjeMtx1(sect, viewMtx, dir, 0.1);
            Point3dArray extPts = new Point3dArray();
            extPts.append(p0);
            extPts.append(p1);
            extPts.append(p2);
            extPts.append(p3);
            ArrayList ext = Main.gPlExtmax(extPts);
            // The box extends 1.5·len = 15 past the first and second extent points of the cut.
            // With the rot = 0.1 example, whose y range is 0 to 1.003, the bottom rectangle sits
            // at y = -15 and the top at y = 16.003.
            double yMin = ((Point3d) ext[0]).y - (1.5 * len);
            double yMax = ((Point3d) ext[1]).y + (1.5 * len);
            Point3d b0 = new Point3d(0.0, yMin, 0.0);
            Point3d b1 = new Point3d(b0.x + len, b0.y, b0.z);
            Point3d b2 = new Point3d(b0.x + len, b0.y, b0.z + height);
            Point3d b3 = new Point3d(b0.x, b0.y, b0.z + height);
            VertexArray bottom = new VertexArray();
            pts = new Point3dArray();
            pts.append(b0);
            pts.append(b1);
            pts.append(b2);
            pts.append(b3);
            bottom.fromPoints(pts, true);
            VertexArray bottomVl = Main.gVlProjeMtx1(bottom, viewMtx, dir, 0.1);
            Point3d t0 = new Point3d(0.0, yMax, 0.0);
            Point3d t1 = new Point3d(t0.x + len, t0.y, t0.z);
            Point3d t2 = new Point3d(t0.x + len, t0.y, t0.z + height);
            Point3d t3 = new Point3d(t0.x, t0.y, t0.z + height);
            VertexArray top = new VertexArray();
            pts = new Point3dArray();
            pts.append(t0);
            pts.append(t1);
            pts.append(t2);
            pts.append(t3);
            top.fromPoints(pts, true);
            VertexArray topVl = Main.gVlProjeMtx1(top, viewMtx, dir, 0.1);
            VertexArray edge0 = new VertexArray();
            pts = new Point3dArray();
            pts.append(b0);
            pts.append(t0);
            edge0.fromPoints(pts, true);
            edge0 = Main.gVlProjeMtx1(edge0, viewMtx, dir, 0.1);
            VertexArray edge1 = new VertexArray();
            pts = new Point3dArray();
            pts.append(b1);
            pts.append(t1);
            edge1.fromPoints(pts, true);
            edge1 = Main.gVlProjeMtx1(edge1, viewMtx, dir, 0.1);
            VertexArray edge2 = new VertexArray();
            pts = new Point3dArray();
            pts.append(b2);
            pts.append(t2);
            edge2.fromPoints(pts, true);
            edge2 = Main.gVlProjeMtx1(edge2, viewMtx, dir, 0.1);
            VertexArray edge3 = new VertexArray();
            pts = new Point3dArray();
            pts.append(b3);
            pts.append(t3);
            edge3.fromPoints(pts, true);
            edge3 = Main.gVlProjeMtx1(edge3, viewMtx, dir, 0.1);
            // The axis lines run from p0 along unsheared x and z, so the sketch shows the cut's
            // tilt against the bar's own axes.
            Point3d px = new Point3d(p0.x + len, p0.y, p0.z);
            VertexArray axisX = new VertexArray();
            pts = new Point3dArray();
            pts.append(p0);
            pts.append(px);
            axisX.fromPoints(pts, true);
            axisX = Main.gVlProjeMtx1(axisX, viewMtx, dir, 0.1);
            Point3d pz = new Point3d(p0.x, p0.y, p0.z + height);
            VertexArray axisZ = new VertexArray();
            pts = new Point3dArray();
            pts.append(p0);
            pts.append(pz);
            axisZ.fromPoints(pts, true);
            axisZ = Main.gVlProjeMtx1(axisZ, viewMtx, dir, 0.1);
            // The faces join the cut quadrilateral to the top rectangle and outline the bar
            // segment on the far side of the cut.
            VertexArray face0 = new VertexArray();
            pts = new Point3dArray();
            pts.append(p0);
            pts.append(p3);
            pts.append(t3);
            pts.append(t0);
            face0.fromPoints(pts, true);
            face0 = Main.gVlProjeMtx1(face0, viewMtx, dir, 0.1);
            VertexArray face1 = new VertexArray();
            pts = new Point3dArray();
            pts.append(p3);
            pts.append(p2);
            pts.append(t2);
            pts.append(t3);
            face1.fromPoints(pts, true);
            face1 = Main.gVlProjeMtx1(face1, viewMtx, dir, 0.1);
            VertexArray face2 = new VertexArray();
            pts = new Point3dArray();
            pts.append(p1);
            pts.append(t1);
            pts.append(t2);
            pts.append(p2);
            face2.fromPoints(pts, true);
            face2 = Main.gVlProjeMtx1(face2, viewMtx, dir, 0.1);
            VertexArray face3 = new VertexArray();
            pts = new Point3dArray();
            pts.append(p0);
            pts.append(p1);
            pts.append(t1);
            pts.append(t0);
            face3.fromPoints(pts, true);
            face3 = Main.gVlProjeMtx1(face3, viewMtx, dir, 0.1);
            DataItem result = new DataItem();
            result.set("SECT", sectVl);
            Vertex2Array lines = new Vertex2Array();
            lines.append(bottomVl);
            lines.append(topVl);
            lines.append(edge0);
            lines.append(edge1);
            lines.append(edge2);
            lines.append(edge3);
            result.set("VLL", lines);
            Vertex2Array axes = new Vertex2Array();
            axes.append(axisX);
            axes.append(axisZ);
            result.set("AXIS", axes);
            // With a view outside these three, the result has no "FACES" entry, and the drawing
            // method skips faces.
            if (((view == "SW") || (view == "SE")) || (view == "0"))
            {
                Vertex2Array faces = new Vertex2Array();
                faces.append(face0);
                faces.append(face1);
                faces.append(face2);
                faces.append(face3);
                result.set("FACES", faces);
            }
            return result;
        }

        /// <summary>
        /// Draws the sketch from ath_bar_cs_shear_scheme into dp_scheme. The cut is drawn as an
        /// outline and as a region, followed by the box lines, the axes with their own flag value,
        /// and the faces as regions. A null parm returns before anything is cleared. A missing VIEW
        /// falls back to "SE".
        /// </summary>
        private void cpl_dcl_image_bar_shear_scheme(DataItem parm, DataItem shear)
        {
            if (parm == null)
            {
                return;
            }
            this.dp_scheme.gdx().clear();
            string view = "";
            if (!parm.get("VIEW", ref view))
            {
                view = "SE";
            }
            DataItem scheme = this.ath_bar_cs_shear_scheme(view, shear);
            if (scheme == null)
            {
                return;
            }
            VertexArray sect = new VertexArray();
            uint flags;
            if (scheme.get("SECT", ref sect))
            {
                // Flag words here put a small style value into bits 8–11 through a shift and mask.
                // Region calls also set the lowest bit.
                flags = (1u << 8) & 0xf00u;
                this.dp_scheme.gdx().imageVl(null, flags, sect, new Cpl_Net.Color());
                flags = ((5u << 8) & 0xf00u) | 1u;
                this.dp_scheme.gdx().imageReg(null, flags, new Vertex2Array(sect), new Cpl_Net.Color());
            }
            Vertex2Array lines = new Vertex2Array();
            if (scheme.get("VLL", ref lines))
            {
                for (int i = 0; i < lines.len(); i++)
                {
                    this.dp_scheme.gdx().imageVl(null, 0u, lines.getVertexArray(i), new Cpl_Net.Color());
                }
            }
            Vertex2Array axes = new Vertex2Array();
            if (scheme.get("AXIS", ref axes))
            {
                flags = 0x300;
                for (int i = 0; i < axes.len(); i++)
                {
                    this.dp_scheme.gdx().imageVl(null, flags, axes.getVertexArray(i), new Cpl_Net.Color());
                }
            }
            Vertex2Array faces = new Vertex2Array();
            if (scheme.get("FACES", ref faces))
            {
                flags = ((5u << 8) & 0xf00u) | 1u;
                for (int i = 0; i < faces.len(); i++)
                {
                    this.dp_scheme.gdx().imageReg(null, flags, new Vertex2Array(faces.getVertexArray(i)), new Cpl_Net.Color());
                }
            }
            flags = 0x400;
            this.dp_scheme.gdx().imagePt(null, flags, Point3d.kOrigin, new Cpl_Net.Color());
            this.dp_scheme.zoomExtents();
        }

        /// <summary>
        /// Draws an object preview from its data item. The object counts as sheared when "SHEAR"
        /// has a matrix, or when it has both ROT and TILT and they are not both zero. For example,
        /// ROT 0.2 without TILT counts as not sheared. BAR and PANEL are drawn from their
        /// definition data and anything else by the generic object drawing. When sheared, a second
        /// unsheared drawing with CMODE 5 is added.
        /// </summary>
        private void cpl_dcl_image_shear(DataItem gen, DataItem parm)
        {
            if (gen == null)
            {
                return;
            }
            this.dp_img.gdx().clear();
            string type = "";
            gen.get("TYPE", ref type);
            bool hasMtx = false;
            bool hasAngles = true;
            Matrix3d mtx = new Matrix3d();
            object[] objArray1 = new object[] { "SHEAR", "MTX" };
            if (gen.get(objArray1, ref mtx))
            {
                hasMtx = true;
            }
            double rot = 0.0;
            objArray1 = new object[] { "SHEAR", "ROT" };
            if (!gen.get(objArray1, ref rot))
            {
                hasAngles = false;
            }
            double tilt = 0.0;
            objArray1 = new object[] { "SHEAR", "TILT" };
            if (!gen.get(objArray1, ref tilt))
            {
                hasAngles = false;
            }
            if ((rot == 0.0) && (tilt == 0.0))
            {
                hasAngles = false;
            }
            bool isSheared = hasMtx || hasAngles;
            if (type == "BAR")
            {
                DataItem xr = null;
                DataKey key = new DataKey();
                key.set("XR");
                // The bar definition comes from "XR" when the item carries it. Otherwise NAME is
                // tried as a string key in the "ATH_BAR" dictionary, then as an entity. A
                // parametric bar is recalculated through barCalc with the item as parameters, and
                // any other bar's XRecord is read as is.
                if ((gen != null) && (gen.get(key) != null))
                {
                    xr = gen.get(key);
                }
                else
                {
                    string objType = "";
                    string name = "";
                    Ename nameEnt = new Ename();
                    bool hasName = false;
                    bool hasEnt = false;
                    gen.get("TYPE", ref objType);
                    if (gen.get("NAME", ref name))
                    {
                        hasName = true;
                    }
                    if (gen.get("NAME", ref nameEnt))
                    {
                        hasEnt = true;
                    }
                    if ((objType == "BAR") && (hasName || hasEnt))
                    {
                        Ename barEnt = null;
                        if (hasName && CplArray.Contains<string>(Main.dictDir("ATH_BAR"), name))
                        {
                            barEnt = Main.dictObj(new string[] { "ATH_BAR", name });
                        }
                        else if (hasEnt)
                        {
                            barEnt = nameEnt;
                        }
                        DtaFilePointer barFp = new DtaFilePointer();
                        barFp = DtaFilePointer.open(DtaType.kXRecord, DtaFilePointer.kReadWrite, barEnt, null);
                        if (ath.bar_parmp(barFp))
                        {
                            DtaFilePointer parmFp = new DtaFilePointer();
                            parmFp = DtaFilePointer.open(DtaType.kTemp, DtaFilePointer.kReadWrite);
                            parmFp.set(null, gen);
                            xr = Main.barCalc(barFp, parmFp).get(null);
                            DtaFilePointer.close(ref parmFp);
                        }
                        else
                        {
                            xr = barFp.get(null);
                        }
                        DtaFilePointer.close(ref barFp);
                    }
                }
                // The caller's item is changed in place: VIEW is cleared before the first drawing,
                // then SHEAR is cleared and CMODE is set to 5 for the second.
                gen.set("VIEW", null);
                DtaFilePointer xrFp = DtaFilePointer.open(DtaType.kTemp, DtaFilePointer.kReadWrite);
                xrFp.set(null, xr);
                DtaFilePointer genFp = DtaFilePointer.open(DtaType.kTemp, DtaFilePointer.kReadWrite);
                genFp.set(null, gen);
                this.dp_img.gdx().AddDisplayList(Main.gdx_image_bar(xrFp, genFp));
                DtaFilePointer.close(ref xrFp);
                DtaFilePointer.close(ref genFp);
                gen.set("SHEAR", null);
                gen.set("CMODE", 5);
                if (isSheared)
                {
                    xrFp = DtaFilePointer.open(DtaType.kTemp, DtaFilePointer.kReadWrite);
                    xrFp.set(null, xr);
                    genFp = DtaFilePointer.open(DtaType.kTemp, DtaFilePointer.kReadWrite);
                    genFp.set(null, gen);
                    this.dp_img.gdx().AddDisplayList(Main.gdx_image_bar(xrFp, genFp));
                    DtaFilePointer.close(ref xrFp);
                    DtaFilePointer.close(ref genFp);
                }
            }
            else if (type == "PANEL")
            {
                Ename nameEnt = new Ename();
                string name = "";
                bool hasEnt = false;
                bool hasName = false;
                // NAME is tried as an entity first. The string form is used only when that read
                // fails, so an entity name takes precedence.
                if (!gen.get("NAME", ref nameEnt))
                {
                    if (gen.get("NAME", ref name))
                    {
                        hasName = true;
                    }
                }
                else
                {
                    hasEnt = true;
                }
                Ename panelEnt = new Ename();
                if (hasName && CplArray.Contains<string>(Main.dictDir("ATH_PANEL"), name))
                {
                    panelEnt = Main.dictObj(new string[] { "ATH_PANEL", name });
                }
                else if (hasEnt)
                {
                    panelEnt = nameEnt;
                }
                DataKey key = new DataKey();
                key.set("XR");
                DataItem xr = gen.get(key);
                DataItem panel = new DataItem();
                // An "XR" copy carried by the item wins. Otherwise the panel's XRecord is read,
                // but only when NAME was an entity.
                if (xr != null)
                {
                    panel = new DataItem(xr);
                }
                else if (hasEnt)
                {
                    DtaFilePointer panelDef = new DtaFilePointer();
                    panelDef = DtaFilePointer.open(DtaType.kXRecord, DtaFilePointer.kReadWrite, panelEnt, null);
                    panel = panelDef.get(null);
                    DtaFilePointer.close(ref panelDef);
                }
                // An unsheared panel is drawn once, with SHEAR cleared and COORD set to 1. A
                // sheared one keeps its shear for the first drawing.
                if (!isSheared)
                {
                    gen.set("SHEAR", null);
                    gen.set("COORD", 1);
                }
                DtaFilePointer panelFp = DtaFilePointer.open(DtaType.kTemp, DtaFilePointer.kReadWrite);
                panelFp.set(null, panel);
                DtaFilePointer genFp = DtaFilePointer.open(DtaType.kTemp, DtaFilePointer.kReadWrite);
                genFp.set(null, gen);
                this.dp_img.gdx().AddDisplayList(Main.gdx_image_panel(panelFp, genFp));
                gen.set("SHEAR", null);
                gen.set("CMODE", 5);
                if (isSheared)
                {
                    // The same temporary pointers are refilled for the second, unsheared drawing
                    // and closed once afterwards.
                    panelFp.set(null, panel);
                    genFp.set(null, gen);
                    this.dp_img.gdx().AddDisplayList(Main.gdx_image_panel(panelFp, genFp));
                }
                DtaFilePointer.close(ref panelFp);
                DtaFilePointer.close(ref genFp);
            }
            else
            {
                // Generic objects are drawn first with CMODE 0, then, only when sheared, again
                // with SHEAR cleared and CMODE 5.
                DataItem mode = new DataItem();
                mode.set("CMODE", 0);
                this.dp_img.gdx().AddDisplayList(Main.gdx_image_obj(gen, mode));
                if (isSheared)
                {
                    gen.set("SHEAR", null);
                    mode = new DataItem();
                    mode.set("CMODE", 5);
                    this.dp_img.gdx().AddDisplayList(Main.gdx_image_obj(gen, mode));
                }
            }
            this.dp_img.zoomExtents();
        }

        /// <summary>
        /// Collects text variables of the form key…'&gt;' from a string. It uses the given keys, or
        /// every key from ldrVarAll when the array is empty. Only the first match per key is taken
        /// and then removed from the working text. Each match is inserted at the front, so results
        /// run in reverse key order. For example, "A&lt;D:x&gt;B&lt;D:y&gt;" with key "&lt;D:"
        /// yields just ["&lt;D:x&gt;"].
        /// </summary>
        private string[] cpl_ldr_txt_var(string e, string[] key)
        {
            string text = e;
            string[] keyArray1 = new string[0];
            string[] strArray = (key.Length <= 0) ? Main.ldrVarAll() : key;
            foreach (string str2 in strArray)
            {
                int start = text.IndexOf(str2);
                if (start == -1)
                {
                    continue;
                }
                // A key with no closing '>' after it is skipped and leaves the text unchanged.
                int end = text.IndexOf(">", start);
                if (end == -1)
                {
                    continue;
                }
                keyArray1 = CplArray.InsertAt<string>(keyArray1, 0, text.Substring(start, (end - start) + 1));
                text = text.Remove(start, (end - start) + 1);
            }
            return keyArray1;
        }

        /// <summary>
        /// Joins the entity's "TXT" strings from its Lobj data into one text and then searches it
        /// with the string overload.
        /// </summary>
        private string[] cpl_ldr_txt_var(Ename e, string[] key)
        {
            DtaFilePointer fp = DtaFilePointer.open(DtaType.kLobj, DtaFilePointer.kReadWrite, e, null);
            string str = "";
            string[] keyArray1 = new string[0];
            fp.lobjGet("TXT", ref keyArray1);
            foreach (string str2 in keyArray1)
            {
                str = str + str2;
            }
            DtaFilePointer.close(ref fp);
            return this.cpl_ldr_txt_var(str, key);
        }

        /// <summary>
        /// Builds the text-generation bit mask for an entity. The mask starts from the stored
        /// TXTGEN or from objTxtBit. When the entity's text contains a "&lt;D:" variable,
        /// type-specific bits are ORed in. The item read from the entity is returned with TXTGEN
        /// set, even when no variable is found.
        /// </summary>
        private DataItem ath_obj_txt_upd(Ename e)
        {
            string str;
            bool flag;
            double num;
            bool flag2;
            DtaFilePointer fp = DtaFilePointer.open(DtaType.kLobj, DtaFilePointer.kReadWrite, e, null);
            DataItem lOBJ = fp.get(null);
            if (lOBJ == null)
            {
                lOBJ = new DataItem();
            }
            DtaFilePointer.close(ref fp);
            string type = "";
            lOBJ.get("TYPE", ref type);
            int txtBit = 0;
            if (!lOBJ.get("TXTGEN", ref txtBit))
            {
                txtBit = Main.objTxtBit(lOBJ, false);
            }
            lOBJ.set("TXTGEN", txtBit);
            fp = DtaFilePointer.open(DtaType.kText, DtaFilePointer.kReadWrite, e, null);
            string[] txt = new string[0];
            fp.lobjGet("TXT", ref txt);
            DtaFilePointer.close(ref fp);
            string key = "";
            foreach (string str3 in txt)
            {
                key = key + str3;
            }
            if (this.cpl_ldr_txt_var(key, new string[] { "<D:" }).Length > 0)
            {
                if (type == "DIN")
                {
                    flag = false;
                    num = 0.0;
                    // DIN adds bit 8 only for a positive LEN and bit 0x100 only for a VAR not
                    // starting with "*".
                    if (lOBJ.get("LEN", ref num) && (num > 0.0))
                    {
                        flag = true;
                    }
                    flag2 = false;
                    str = "";
                    if (lOBJ.get("VAR", ref str) && !str.StartsWith("*", StringComparison.Ordinal))
                    {
                        flag2 = true;
                    }
                    txtBit = ((txtBit | 4) | (flag ? 8 : 0)) | (flag2 ? 0x100 : 0);
                    // For DIN, a set bit 2 is swapped for 0x80. For example, start 2 with LEN 5
                    // and VAR "ABC": 2|4|8|0x100 = 0x10E, clearing bit 2 gives 0x10C, and adding
                    // 0x80 gives 0x18C.
                    if ((txtBit & 2) == 2)
                    {
                        txtBit = (txtBit & -3) | 0x80;
                    }
                }
                else if (type == "DM")
                {
                    txtBit = (((txtBit | 4) | 0x100) | 0x200) | 0x1000;
                }
                else if (type == "HLBZ")
                {
                    string str4 = "";
                    lOBJ.get("CONS", ref str4);
                    // For HLBZ, CONS "V" adds 8, "C" adds 0x10 and "W" only 4. Any other value,
                    // including a missing one, adds both 8 and 0x10.
                    if (str4 == "V")
                    {
                        txtBit = (txtBit | 4) | 8;
                    }
                    else if (str4 == "C")
                    {
                        txtBit = (txtBit | 4) | 0x10;
                    }
                    else if (str4 == "W")
                    {
                        txtBit |= 4;
                    }
                    else
                    {
                        txtBit = ((txtBit | 4) | 8) | 0x10;
                    }
                }
                else if (type == "BLECH")
                {
                    txtBit = ((txtBit | 4) | 0x200) | 0x1000;
                }
                else if (type == "KLOTZ")
                {
                    txtBit = ((txtBit | 4) | 8) | 0x1000;
                }
                else if (type == "DICHT")
                {
                    txtBit = ((txtBit | 4) | 8) | 0x1000;
                }
                else if (type == "FOLIE")
                {
                    txtBit = (((txtBit | 4) | 8) | 0x200) | 0x1000;
                }
                else if (type == "SILIKON")
                {
                    txtBit = ((txtBit | 4) | 0x200) | 0x1000;
                }
                else if (type == "WELD")
                {
                    txtBit = (((txtBit | 4) | 0x10) | 0x200) | 0x1000;
                }
                else if (type == "DRILL")
                {
                    // For DRILL the bits come from objTxtBit again, ORed onto the current mask,
                    // instead of a fixed set.
                    txtBit |= Main.objTxtBit(lOBJ, false);
                }
                lOBJ.set("TXTGEN", txtBit);
            }
            return lOBJ;
        }
    }
}
