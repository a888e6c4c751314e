/*
 * Shows a preview of a library object in a CplDisplayImage and lets the user choose a view
 * direction or display mode with radio buttons. Load uses libtype to decide which button panels
 * show, sets the tooltips and sets the mode-button icons. Each click goes through setView, which
 * reads and writes the *OBJ_LIB* settings for libtype and reads the "BGR" entries of the *RESTORE*
 * file to decide which JOIN mode buttons work. setView then syncs the buttons and calls image to
 * redraw. The owner must set libtype and isValidTreeObject first, because Load and every click
 * handler read them. The static libViewDefaults supplies per-type default views.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolriNia;
using SolriNia.Properties;


namespace SolriNia.Controls
{
    public class LobjViewControl : UserControl
    {
        /// <summary>
        /// Outer column holding viewPanel plus the two mode buttons, project_FULL and
        /// project_SWITCH. Because it is a separate container from viewPanel, checking a mode
        /// button does not uncheck a direction button.
        /// </summary>
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.RadioButton project_SWITCH;
        /// <summary>
        /// Holds the ten direction buttons, which form one mutually exclusive radio group.
        /// </summary>
        private System.Windows.Forms.Panel viewPanel;
        private System.Windows.Forms.RadioButton project_NW;
        private System.Windows.Forms.RadioButton project_NE;
        private System.Windows.Forms.RadioButton project_SE;
        private System.Windows.Forms.RadioButton project_SW;
        private System.Windows.Forms.RadioButton project_E;
        private System.Windows.Forms.RadioButton project_S;
        private System.Windows.Forms.RadioButton project_N;
        private System.Windows.Forms.RadioButton project_U;
        private System.Windows.Forms.RadioButton project_W;
        private System.Windows.Forms.RadioButton project_0;
        /// <summary>
        /// Preview surface that image clears and refills. It starts hidden and disabled from
        /// InitializeComponent.
        /// </summary>
        public CplDisplayImage imgDp;
        public GroupBox gb1;
        /// <summary>
        /// Library type code that selects the visible buttons, the icons, the branches in setView
        /// and the *OBJ_LIB* settings key. The empty default matches none of the types in Load, so
        /// both button panels stay hidden.
        /// </summary>
        public string _libtype = "";
        /// <summary>
        /// Passed by every click handler to setView. When false, a click unchecks all buttons and
        /// hides the preview instead of drawing.
        /// </summary>
        public bool _isValidTreeObject = false;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton project_FULL;
        private ToolTip toolTip1;
        public string libtype { get { return _libtype; } set { this._libtype = value; } }
        public bool isValidTreeObject { get { return _isValidTreeObject; } set { this._isValidTreeObject = value; } }

        /// <summary>
        /// InitializeComponent builds the child controls and wires the Load and Click handlers, so
        /// it must run before any other member touches them.
        /// </summary>
        public LobjViewControl()
        {
            InitializeComponent();
        }
        private void LobjViewControl_Load(object sender, EventArgs e)
        {
            // Resource lookups and Cpl_Net message calls run only at run time, not in the forms
            // designer.
            if (this.DesignMode == false)
            {
                // InitializeComponent leaves the preview hidden. Here it is shown at run time
                // before any setView call.
                imgDp.Visible = true;
                String[] att4 = { "SCORD", "ESHEET", "BGR", "RASTER", "JOIN", "RAIL", "STAIR", "WORK", "REGION" };
                // The view and mode buttons appear only for these library types. For any other
                // type the preview grows to fill the group box: with gb1 at 493x426 and location
                // (3,0), imgDp goes to (13,15) at 463x391.
                this.panel6.Visible = this.viewPanel.Visible = CplArray.Contains(att4, libtype);
                if (this.viewPanel.Visible == false)
                {
                    imgDp.Location = new Point(gb1.Location.X + 10, gb1.Location.Y + 15);
                    imgDp.Width = gb1.Width - 30;
                    imgDp.Height = gb1.Height - 35;
                }
                // Each tooltip text comes from Cpl_Net.Main.getMsg with a message key and a
                // default text. Only the ten direction buttons get tooltips; the mode buttons get
                // none.
                this.toolTip1.SetToolTip(this.project_0, Cpl_Net.Main.getMsg("ATH_MFC_VIEW_001", "2D Draufsicht"));
                this.toolTip1.SetToolTip(this.project_U, Cpl_Net.Main.getMsg("ATH_MFC_VIEW_002", "2D Untersicht"));
                this.toolTip1.SetToolTip(this.project_W, Cpl_Net.Main.getMsg("ATH_MFC_VIEW_003", "2D Seitenansicht von links"));
                this.toolTip1.SetToolTip(this.project_E, Cpl_Net.Main.getMsg("ATH_MFC_VIEW_004", "2D Seitenansicht von rechts"));
                this.toolTip1.SetToolTip(this.project_S, Cpl_Net.Main.getMsg("ATH_MFC_VIEW_005", "2D Vorderansicht"));
                this.toolTip1.SetToolTip(this.project_N, Cpl_Net.Main.getMsg("ATH_MFC_VIEW_006", "2D Rückansicht"));
                this.toolTip1.SetToolTip(this.project_SW, Cpl_Net.Main.getMsg("ATH_CS_STAIR_008", "ISO-Ansicht SW"));
                this.toolTip1.SetToolTip(this.project_SE, Cpl_Net.Main.getMsg("ATH_CS_STAIR_009", "ISO-Ansicht SO"));
                this.toolTip1.SetToolTip(this.project_NE, Cpl_Net.Main.getMsg("ATH_CS_STAIR_010", "ISO-Ansicht NO"));
                this.toolTip1.SetToolTip(this.project_NW, Cpl_Net.Main.getMsg("ATH_CS_STAIR_011", "ISO-Ansicht NW"));

                // Only JOIN uses both mode buttons. RASTER, BGR and ESHEET show only project_FULL,
                // each with its own icon. Other types keep both buttons hidden, as set in
                // InitializeComponent.
                if (libtype == "JOIN")
                {
                    project_FULL.Visible = true;
                    // The mode icons are resources converted with ToBitmap at load time. The
                    // direction buttons get their images directly in InitializeComponent.
                    project_FULL.BackgroundImage = global::SolriNia.Properties.Resources.c3d_join_edit_01.ToBitmap();
                    project_SWITCH.Visible = true;
                    project_SWITCH.BackgroundImage = global::SolriNia.Properties.Resources.c3d_join_edit_02.ToBitmap();
                }
                else if (libtype == "RASTER")
                {
                    project_FULL.Visible = true;
                    project_FULL.BackgroundImage = global::SolriNia.Properties.Resources.raster_edit.ToBitmap();
                    project_SWITCH.Visible = false;
                }
                else if (libtype == "BGR")
                {
                    project_FULL.Visible = true;
                    project_FULL.BackgroundImage = global::SolriNia.Properties.Resources.bgr_edit.ToBitmap();
                    project_SWITCH.Visible = false;
                }
                else if (libtype == "ESHEET")
                {
                    project_FULL.Visible = true;
                    project_FULL.BackgroundImage = global::SolriNia.Properties.Resources.abwicklung2.ToBitmap();
                    project_SWITCH.Visible = false;
                }
            }
        }
        /// <summary>
        /// Stores the requested view or display mode in the *OBJ_LIB* settings for libtype, syncs
        /// the radio buttons and redraws the preview. newView is either a direction code ("0", "U",
        /// "W", "E", "S", "N", "SW", "SE", "NE", "NW") or one of the mode codes "FULL" and
        /// "SWITCH".
        /// </summary>
        public void setView(bool validTreeObject, Object newView)
        {
            // Filled by the *RESTORE* "BGR" lookup. It names the file opened below and is also the
            // object passed to image for drawing.
            Cpl_Net.Ename uebErsteSeite = new Cpl_Net.Ename();
            bool uebLoeschen = Cpl_Net.Main.cfgGet(new Object[] { "*RESTORE*", "BGR" }, ref uebErsteSeite);
            Object libView = null;
            // Stored direction for this library type. It starts as null and is the value newView
            // falls back to when a mode code is chosen.
            Cpl_Net.Main.cfgGet(new Object[] { "*OBJ_LIB*", this.libtype, "VIEW" }, ref libView);
            int libView_mode = -1;
            // Stored display mode: 1 for FULL, 2 for SWITCH, -1 when none has been read. This
            // value is handed to the renderer.
            Cpl_Net.Main.cfgGet(new Object[] { "*OBJ_LIB*", this.libtype, "VIEW_MODE" }, ref libView_mode);

            Cpl_Net.DtaFilePointer uebFp = new Cpl_Net.DtaFilePointer();
            // The file is opened only when the *RESTORE* lookup succeeded. The results of the two
            // "BGR" reads decide which JOIN mode buttons can be used.
            if (uebLoeschen)
                uebFp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DTA_FILTER, Cpl_Net.DtaFilePointer.kReadWrite, uebErsteSeite, null);
            Cpl_Net.Ename uebEname1 = new Cpl_Net.Ename();
            bool uebEname1Ok = uebFp.get(new Object[] { "1", "BGR" }, ref uebEname1);
            Cpl_Net.Ename uebEname2 = new Cpl_Net.Ename();
            bool uebEname2Ok = uebFp.get(new Object[] { "2", "BGR" }, ref uebEname2);
            // The file is closed right after the two reads, before any settings are written or the
            // preview is redrawn.
            Cpl_Net.DtaFilePointer.close(ref uebFp);

            // FULL and SWITCH are display modes, not directions. They go to VIEW_MODE (1 or 2),
            // and newView falls back to the stored VIEW, so the chosen direction is kept.
            if (this.libtype == "JOIN" && (String)newView == "FULL")
            {
                Cpl_Net.Main.cfgSet(new Object[] { "*OBJ_LIB*", this.libtype, "VIEW_MODE" }, 1);
                libView_mode = 1;
                newView = libView;
                this.project_FULL.Checked = true;
            }
            else if (this.libtype == "JOIN" && (String)newView == "SWITCH")
            {
                Cpl_Net.Main.cfgSet(new Object[] { "*OBJ_LIB*", this.libtype, "VIEW_MODE" }, 2);
                libView_mode = 2;
                newView = libView;
                this.project_SWITCH.Checked = true;
            }
            else if (this.libtype == "BGR" && (String)newView == "FULL")
            {
                Cpl_Net.Main.cfgSet(new Object[] { "*OBJ_LIB*", this.libtype, "VIEW_MODE" }, 1);
                libView_mode = 1;
                newView = libView;
                this.project_FULL.Checked = true;
            }
            else
            {
                // Any other value is saved as the direction. For BGR, picking a direction clears
                // VIEW_MODE and sends -1 to the renderer.
                Cpl_Net.Main.cfgSet(new Object[] { "*OBJ_LIB*", this.libtype, "VIEW" }, newView);
                if (this.libtype == "BGR")
                {
                    Cpl_Net.Main.cfgSet(new Object[] { "*OBJ_LIB*", this.libtype, "VIEW_MODE" }, null);
                    libView_mode = -1;
                }
            }

            // The panels may have been disabled by an earlier call with no valid object, so they
            // are re-enabled here before the JOIN checks.
            if (validTreeObject)
            {
                this.viewPanel.Enabled = true;

                if (libtype == "JOIN")
                {
                    // A JOIN object with neither entry present gets no buttons, and its stored
                    // mode is cleared.
                    if (uebEname1Ok == false && uebEname2Ok == false)
                    {
                        this.viewPanel.Enabled = false;
                        this.panel6.Enabled = false;
                        Cpl_Net.Main.cfgSet(new Object[] { "*OBJ_LIB*", this.libtype, "VIEW_MODE" }, null);
                        libView_mode = -1;
                    }
                    else if (uebEname1Ok || uebEname2Ok)
                    {
                        this.viewPanel.Enabled = true;
                        this.panel6.Enabled = true;
                        // Each mode button is enabled only if its entry (1 for FULL, 2 for SWITCH)
                        // was read.
                        this.project_FULL.Enabled = uebEname1Ok;
                        this.project_SWITCH.Enabled = uebEname2Ok;
                        // With no stored mode, FULL becomes the default, and it is saved so later
                        // calls see mode 1.
                        if (libView_mode == 1)
                            this.project_FULL.Checked = true;
                        else if (libView_mode == 2)
                            this.project_SWITCH.Checked = true;
                        else
                        {
                            this.project_FULL.Checked = true;
                            Cpl_Net.Main.cfgSet(new Object[] { "*OBJ_LIB*", this.libtype, "VIEW_MODE" }, 1);
                            libView_mode = 1;
                        }
                        // A mode code must not reach the renderer as a direction.
                        if ((String)newView == "FULL" || (String)newView == "SWITCH")
                            newView = libView;
                    }
                }

                this.imgDp.Visible = true;
                // Draws with the possibly corrected direction and the mode held in libView_mode,
                // which may be -1.
                this.image(uebErsteSeite, newView, libView_mode);
            }
            else
            {
                // When no valid object is selected, every button is unchecked and the preview is
                // hidden. The method returns before the direction sync below.
                this.viewPanel.Enabled = false;
                this.panel6.Enabled = false;
                RadioButton[] radioArray = { this.project_0, this.project_U, this.project_W, this.project_E, this.project_S, this.project_N, this.project_SW, this.project_SE, this.project_NE, this.project_NW, this.project_FULL, this.project_SWITCH };
                foreach (RadioButton button in radioArray)
                    button.Checked = false;
                this.imgDp.Visible = false;
                return;
            }
            // attValsV and radioArrayV are parallel arrays: the index of a view code picks its
            // button, so their order must match. A value not in the list, such as a mode code or a
            // non-string default, checks no direction button.
            Object[] attValsV = { "0", "U", "W", "E", "S", "N", "SW", "SE", "NE", "NW" };
            RadioButton[] radioArrayV = { this.project_0, this.project_U, this.project_W, this.project_E, this.project_S, this.project_N, this.project_SW, this.project_SE, this.project_NE, this.project_NW };
            // Example: newView "SW" is at index 6 in attValsV, so project_SW is checked.
            if (CplArray.Contains(attValsV, newView))
            {
                int idx = CplArray.IndexOf(attValsV, newView);
                radioArrayV[idx].Checked = true;
            }
        }

        /// <summary>
        /// For REGION, the first seven direction handlers write a fixed code string to *REGION_USE*
        /// VIEW instead of calling setView. This path neither redraws the preview nor syncs the
        /// buttons.
        /// </summary>
        private void project_0_Click(object sender, EventArgs e)
        {
            if (this.libtype == "REGION") Cpl_Net.Main.cfgSet(new Object[] { "*REGION_USE*", "VIEW" }, "1");
            else setView(this.isValidTreeObject, "0");
        }

        private void project_U_Click(object sender, EventArgs e)
        {
            if (this.libtype == "REGION") Cpl_Net.Main.cfgSet(new Object[] { "*REGION_USE*", "VIEW" }, "33");
            else setView(this.isValidTreeObject, "U");
        }

        private void project_W_Click(object sender, EventArgs e)
        {
            if (this.libtype == "REGION") Cpl_Net.Main.cfgSet(new Object[] { "*REGION_USE*", "VIEW" }, "0");
            else setView(this.isValidTreeObject, "W");
        }

        private void project_E_Click(object sender, EventArgs e)
        {
            if (this.libtype == "REGION") Cpl_Net.Main.cfgSet(new Object[] { "*REGION_USE*", "VIEW" }, "32");
            else setView(this.isValidTreeObject, "E");
        }

        private void project_S_Click(object sender, EventArgs e)
        {
            if (this.libtype == "REGION") Cpl_Net.Main.cfgSet(new Object[] { "*REGION_USE*", "VIEW" }, "2");
            else setView(this.isValidTreeObject, "S");
        }

        private void project_N_Click(object sender, EventArgs e)
        {
            if (this.libtype == "REGION") Cpl_Net.Main.cfgSet(new Object[] { "*REGION_USE*", "VIEW" }, "34");
            else setView(this.isValidTreeObject, "N");
        }

        private void project_SW_Click(object sender, EventArgs e)
        {
            if (this.libtype == "REGION") Cpl_Net.Main.cfgSet(new Object[] { "*REGION_USE*", "VIEW" }, "3");
            else setView(this.isValidTreeObject, "SW");
        }

        /// <summary>
        /// SE, NE and NW have no REGION branch and always go through setView, even when libtype is
        /// REGION.
        /// </summary>
        private void project_SE_Click(object sender, EventArgs e)
        {
            setView(this.isValidTreeObject, "SE");
        }

        private void project_NE_Click(object sender, EventArgs e)
        {
            setView(this.isValidTreeObject, "NE");
        }

        private void project_NW_Click(object sender, EventArgs e)
        {
            setView(this.isValidTreeObject, "NW");
        }

        /// <summary>
        /// Passes a mode code rather than a direction. setView decides from libtype whether it
        /// becomes VIEW_MODE.
        /// </summary>
        private void project_FULL_Click(object sender, EventArgs e)
        {
            setView(this.isValidTreeObject, "FULL");
        }

        private void project_SWITCH_Click(object sender, EventArgs e)
        {
            setView(this.isValidTreeObject, "SWITCH");
        }

        /// <summary>
        /// Fills in a default view per library type. BAR (3) and PIPE ("0") always replace the
        /// given view. JOIN, RASTER, STAIR, BGR, SCORD, WORK and ESHEET keep a non-null view and
        /// only fill in null. Unlisted types return view unchanged. The defaults mix int and string
        /// values, so callers must not assume one type.
        /// </summary>
        public static Object libViewDefaults(String typ, Object view)
        {
            // Comparisons are exact string equality, so the case of typ matters. Examples:
            // ("JOIN", null) returns the int 1, ("JOIN", "SE") returns "SE", ("BAR", "SE") returns
            // the int 3, and ("PIPE", null) returns "0".
            if ("BAR" == typ)
                view = 3;
            else if ("PIPE" == typ)
                view = "0";
            else if ("JOIN" == typ)
                view = view != null ? view : 1;
            else if ("RASTER" == typ || "STAIR" == typ ||
                      "BGR" == typ)
                view = view != null ? view : "0";
            else if ("SCORD" == typ ||
                     "WORK" == typ)
                view = view != null ? view : 0;
            else if ("ESHEET" == typ)
                view = view != null ? view : "SE";
            // For any typ not matched above, including null, view comes back as passed.
            return view;
        }

        /// <summary>
        /// The old display list is cleared before the new one is added so images do not pile up.
        /// Zooming last fits the new content.
        /// </summary>
        public void image(Object obj, Object view, int viewMode)
        {
            imgDp.gdx().clear();
            // Cpl_Net.Main.libObjGdxImage builds the display list from the object, libtype, the
            // view and the mode. Only one list is held at a time because clear runs first.
            imgDp.gdx().AddDisplayList(Cpl_Net.Main.libObjGdxImage(obj, this.libtype, view, viewMode));
            imgDp.zoomExtents();
        }

        /// <summary>
        /// components owns toolTip1, so disposing it also releases the tooltip before the base
        /// control disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region private void InitializeComponent()
        /// <summary>
        /// Lays out a 499x426 control with gb1 filling it. panel6 sits at (9,17) and imgDp at
        /// (51,17) with a size of 436x393. In viewPanel the ten direction buttons are 30x30 and
        /// stacked in 32 px steps from y=0 to y=288. In panel6, project_FULL sits at y=325 and
        /// project_SWITCH at y=357; both are hidden until Load shows them. Appearance.Button draws
        /// each radio button as a toggle button. Each Click event is wired to its handler here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel6 = new System.Windows.Forms.Panel();
            this.project_SWITCH = new System.Windows.Forms.RadioButton();
            this.viewPanel = new System.Windows.Forms.Panel();
            this.project_NW = new System.Windows.Forms.RadioButton();
            this.project_NE = new System.Windows.Forms.RadioButton();
            this.project_SE = new System.Windows.Forms.RadioButton();
            this.project_SW = new System.Windows.Forms.RadioButton();
            this.project_E = new System.Windows.Forms.RadioButton();
            this.project_S = new System.Windows.Forms.RadioButton();
            this.project_N = new System.Windows.Forms.RadioButton();
            this.project_U = new System.Windows.Forms.RadioButton();
            this.project_W = new System.Windows.Forms.RadioButton();
            this.project_0 = new System.Windows.Forms.RadioButton();
            this.project_FULL = new System.Windows.Forms.RadioButton();
            this.imgDp = new CplDisplayImage();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel6.SuspendLayout();
            this.viewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
            this.gb1.SuspendLayout();
            this.SuspendLayout();
            this.panel6.Controls.Add(this.project_SWITCH);
            this.panel6.Controls.Add(this.viewPanel);
            this.panel6.Controls.Add(this.project_FULL);
            this.panel6.Location = new System.Drawing.Point(9, 17);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(35, 393);
            this.panel6.TabIndex = 4;
            this.project_SWITCH.Appearance = System.Windows.Forms.Appearance.Button;
            this.project_SWITCH.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.project_SWITCH.Location = new System.Drawing.Point(3, 357);
            this.project_SWITCH.Margin = new System.Windows.Forms.Padding(1);
            this.project_SWITCH.Name = "project_SWITCH";
            this.project_SWITCH.Size = new System.Drawing.Size(30, 30);
            this.project_SWITCH.TabIndex = 11;
            this.project_SWITCH.UseVisualStyleBackColor = true;
            this.project_SWITCH.Visible = false;
            this.project_SWITCH.Click += new System.EventHandler(this.project_SWITCH_Click);
            this.viewPanel.Controls.Add(this.project_NW);
            this.viewPanel.Controls.Add(this.project_NE);
            this.viewPanel.Controls.Add(this.project_SE);
            this.viewPanel.Controls.Add(this.project_SW);
            this.viewPanel.Controls.Add(this.project_E);
            this.viewPanel.Controls.Add(this.project_S);
            this.viewPanel.Controls.Add(this.project_N);
            this.viewPanel.Controls.Add(this.project_U);
            this.viewPanel.Controls.Add(this.project_W);
            this.viewPanel.Controls.Add(this.project_0);
            this.viewPanel.Location = new System.Drawing.Point(3, 4);
            this.viewPanel.Name = "viewPanel";
            this.viewPanel.Size = new System.Drawing.Size(33, 322);
            this.viewPanel.TabIndex = 3;
            this.project_NW.Appearance = System.Windows.Forms.Appearance.Button;
            this.project_NW.BackgroundImage = global::SolriNia.Properties.Resources.iso_nw_b_3d;
            this.project_NW.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.project_NW.Location = new System.Drawing.Point(0, 288);
            this.project_NW.Margin = new System.Windows.Forms.Padding(1);
            this.project_NW.Name = "project_NW";
            this.project_NW.Size = new System.Drawing.Size(30, 30);
            this.project_NW.TabIndex = 9;
            this.project_NW.UseVisualStyleBackColor = true;
            this.project_NW.Click += new System.EventHandler(this.project_NW_Click);
            this.project_NE.Appearance = System.Windows.Forms.Appearance.Button;
            this.project_NE.BackgroundImage = global::SolriNia.Properties.Resources.iso_ne_b_3d;
            this.project_NE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.project_NE.Location = new System.Drawing.Point(0, 256);
            this.project_NE.Margin = new System.Windows.Forms.Padding(1);
            this.project_NE.Name = "project_NE";
            this.project_NE.Size = new System.Drawing.Size(30, 30);
            this.project_NE.TabIndex = 8;
            this.project_NE.UseVisualStyleBackColor = true;
            this.project_NE.Click += new System.EventHandler(this.project_NE_Click);
            this.project_SE.Appearance = System.Windows.Forms.Appearance.Button;
            this.project_SE.BackgroundImage = global::SolriNia.Properties.Resources.iso_es_b_3d;
            this.project_SE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.project_SE.Location = new System.Drawing.Point(0, 224);
            this.project_SE.Margin = new System.Windows.Forms.Padding(1);
            this.project_SE.Name = "project_SE";
            this.project_SE.Size = new System.Drawing.Size(30, 30);
            this.project_SE.TabIndex = 7;
            this.project_SE.UseVisualStyleBackColor = true;
            this.project_SE.Click += new System.EventHandler(this.project_SE_Click);
            this.project_SW.Appearance = System.Windows.Forms.Appearance.Button;
            this.project_SW.BackgroundImage = global::SolriNia.Properties.Resources.iso_sw_b_3d;
            this.project_SW.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.project_SW.Location = new System.Drawing.Point(1, 192);
            this.project_SW.Margin = new System.Windows.Forms.Padding(1);
            this.project_SW.Name = "project_SW";
            this.project_SW.Size = new System.Drawing.Size(30, 30);
            this.project_SW.TabIndex = 6;
            this.project_SW.UseVisualStyleBackColor = true;
            this.project_SW.Click += new System.EventHandler(this.project_SW_Click);
            this.project_E.Appearance = System.Windows.Forms.Appearance.Button;
            this.project_E.BackgroundImage = global::SolriNia.Properties.Resources.right_b_2d;
            this.project_E.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.project_E.Location = new System.Drawing.Point(1, 96);
            this.project_E.Margin = new System.Windows.Forms.Padding(1);
            this.project_E.Name = "project_E";
            this.project_E.Size = new System.Drawing.Size(30, 30);
            this.project_E.TabIndex = 3;
            this.project_E.Tag = global::SolriNia.Properties.Resources.String1;
            this.project_E.UseVisualStyleBackColor = true;
            this.project_E.Click += new System.EventHandler(this.project_E_Click);
            this.project_S.Appearance = System.Windows.Forms.Appearance.Button;
            this.project_S.BackgroundImage = global::SolriNia.Properties.Resources.front_b_2d;
            this.project_S.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.project_S.Location = new System.Drawing.Point(1, 128);
            this.project_S.Margin = new System.Windows.Forms.Padding(1);
            this.project_S.Name = "project_S";
            this.project_S.Size = new System.Drawing.Size(30, 30);
            this.project_S.TabIndex = 4;
            this.project_S.Tag = global::SolriNia.Properties.Resources.String1;
            this.project_S.UseVisualStyleBackColor = true;
            this.project_S.Click += new System.EventHandler(this.project_S_Click);
            this.project_N.Appearance = System.Windows.Forms.Appearance.Button;
            this.project_N.BackgroundImage = global::SolriNia.Properties.Resources.back_b_2d;
            this.project_N.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.project_N.Location = new System.Drawing.Point(1, 160);
            this.project_N.Margin = new System.Windows.Forms.Padding(1);
            this.project_N.Name = "project_N";
            this.project_N.Size = new System.Drawing.Size(30, 30);
            this.project_N.TabIndex = 5;
            this.project_N.Tag = global::SolriNia.Properties.Resources.String1;
            this.project_N.UseVisualStyleBackColor = true;
            this.project_N.Click += new System.EventHandler(this.project_N_Click);
            this.project_U.Appearance = System.Windows.Forms.Appearance.Button;
            this.project_U.BackgroundImage = global::SolriNia.Properties.Resources.bottom_b_2d;
            this.project_U.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.project_U.Location = new System.Drawing.Point(1, 32);
            this.project_U.Margin = new System.Windows.Forms.Padding(1);
            this.project_U.Name = "project_U";
            this.project_U.Size = new System.Drawing.Size(30, 30);
            this.project_U.TabIndex = 1;
            this.project_U.Tag = global::SolriNia.Properties.Resources.String1;
            this.project_U.UseVisualStyleBackColor = true;
            this.project_U.Click += new System.EventHandler(this.project_U_Click);
            this.project_W.Appearance = System.Windows.Forms.Appearance.Button;
            this.project_W.BackgroundImage = global::SolriNia.Properties.Resources.left_b_2d;
            this.project_W.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.project_W.Location = new System.Drawing.Point(1, 64);
            this.project_W.Margin = new System.Windows.Forms.Padding(1);
            this.project_W.Name = "project_W";
            this.project_W.Size = new System.Drawing.Size(30, 30);
            this.project_W.TabIndex = 2;
            this.project_W.Tag = global::SolriNia.Properties.Resources.String1;
            this.project_W.UseVisualStyleBackColor = true;
            this.project_W.Click += new System.EventHandler(this.project_W_Click);
            this.project_0.Appearance = System.Windows.Forms.Appearance.Button;
            this.project_0.BackgroundImage = global::SolriNia.Properties.Resources.top_b_2d;
            this.project_0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.project_0.Location = new System.Drawing.Point(1, 0);
            this.project_0.Margin = new System.Windows.Forms.Padding(1);
            this.project_0.Name = "project_0";
            this.project_0.Size = new System.Drawing.Size(30, 30);
            this.project_0.TabIndex = 0;
            this.project_0.Tag = global::SolriNia.Properties.Resources.String1;
            this.project_0.UseVisualStyleBackColor = true;
            this.project_0.Click += new System.EventHandler(this.project_0_Click);
            this.project_FULL.Appearance = System.Windows.Forms.Appearance.Button;
            this.project_FULL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.project_FULL.Location = new System.Drawing.Point(3, 325);
            this.project_FULL.Margin = new System.Windows.Forms.Padding(1);
            this.project_FULL.Name = "project_FULL";
            this.project_FULL.Size = new System.Drawing.Size(30, 30);
            this.project_FULL.TabIndex = 10;
            this.project_FULL.UseVisualStyleBackColor = true;
            this.project_FULL.Visible = false;
            this.project_FULL.Click += new System.EventHandler(this.project_FULL_Click);
            this.imgDp.BackColor = System.Drawing.SystemColors.Control;
            this.imgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgDp.Enabled = false;
            this.imgDp.Location = new System.Drawing.Point(51, 17);
            this.imgDp.Name = "imgDp";
            this.imgDp.Size = new System.Drawing.Size(436, 393);
            this.imgDp.TabIndex = 1;
            this.imgDp.TabStop = false;
            this.imgDp.Visible = false;
            this.gb1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb1.Controls.Add(this.panel6);
            this.gb1.Controls.Add(this.imgDp);
            this.gb1.Location = new System.Drawing.Point(3, 0);
            this.gb1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.gb1.Name = "gb1";
            this.gb1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.gb1.Size = new System.Drawing.Size(493, 426);
            this.gb1.TabIndex = 4;
            this.gb1.TabStop = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.gb1);
            this.Name = "LobjViewControl";
            this.Size = new System.Drawing.Size(499, 426);
            this.Load += new System.EventHandler(this.LobjViewControl_Load);
            this.panel6.ResumeLayout(false);
            this.viewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
            this.gb1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
