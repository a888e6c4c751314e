using System;

namespace SolriNia.Dialoge
{
	partial class DrillDlg
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrillDlg));
			this.TabCtrl = new System.Windows.Forms.TabControl();
			this.tab_main = new System.Windows.Forms.TabPage();
			this.gb_data = new System.Windows.Forms.GroupBox();
			this.lbl_g_unit = new System.Windows.Forms.Label();
			this.lbl_t_unit = new System.Windows.Forms.Label();
			this.lbl_b_unit = new System.Windows.Forms.Label();
			this.lbl_d_unit = new System.Windows.Forms.Label();
			this.tb_hz_g = new SolriNia.Controls.cplTextBox();
			this.tb_hz_t = new SolriNia.Controls.cplTextBox();
			this.tb_hz_b = new SolriNia.Controls.cplTextBox();
			this.tb_hz_d = new SolriNia.Controls.cplTextBox();
			this.btn_hz_zg = new System.Windows.Forms.Button();
			this.btn_hz_zt = new System.Windows.Forms.Button();
			this.btn_hz_zb = new System.Windows.Forms.Button();
			this.btn_hz_zd = new System.Windows.Forms.Button();
			this.gb_bst = new System.Windows.Forms.GroupBox();
			this.lbl_order = new System.Windows.Forms.Label();
			this.btn_bst = new System.Windows.Forms.Button();
			this.gb_thread = new System.Windows.Forms.GroupBox();
			this.lbl_sink_error = new System.Windows.Forms.Label();
			this.cb_nd = new System.Windows.Forms.ComboBox();
			this.lb_norm = new System.Windows.Forms.ListBox();
			this.radio_i_thread = new System.Windows.Forms.RadioButton();
			this.radio_g_thread = new System.Windows.Forms.RadioButton();
			this.radio_m_thread = new System.Windows.Forms.RadioButton();
			this.radio_f_thread = new System.Windows.Forms.RadioButton();
			this.radio_no_thread = new System.Windows.Forms.RadioButton();
			this.gb_typ = new System.Windows.Forms.GroupBox();
			this.radio_long = new System.Windows.Forms.RadioButton();
			this.radio_hole = new System.Windows.Forms.RadioButton();
			this.radio_ground = new System.Windows.Forms.RadioButton();
			this.tab_sink = new System.Windows.Forms.TabPage();
			this.athFlowLayoutForPopup1 = new SolriNia.Controls.CplFlowLayoutForPopup();
			this.athModalPopup_Check1 = new SolriNia.Controls.CplModalPopup_Check();
			this.lbl_v_top = new System.Windows.Forms.Label();
			this.radio_top_not = new System.Windows.Forms.RadioButton();
			this.lbl_bst_top = new System.Windows.Forms.Label();
			this.lbl_atxt_top = new System.Windows.Forms.Label();
			this.tb_a_top = new SolriNia.Controls.cplTextBox();
			this.tb_t_top = new SolriNia.Controls.cplTextBox();
			this.tb_d_top = new SolriNia.Controls.cplTextBox();
			this.btn_bst_top = new System.Windows.Forms.Button();
			this.btn_z_top = new System.Windows.Forms.Button();
			this.btn_zd_top = new System.Windows.Forms.Button();
			this.lbl_zwk_top = new System.Windows.Forms.Label();
			this.cb_din_top = new System.Windows.Forms.ComboBox();
			this.radio_top_con = new System.Windows.Forms.RadioButton();
			this.radio_top_cyl = new System.Windows.Forms.RadioButton();
			this.radio_top_nrm = new System.Windows.Forms.RadioButton();
			this.athModalPopup_Check2 = new SolriNia.Controls.CplModalPopup_Check();
			this.lbl_v_bot = new System.Windows.Forms.Label();
			this.radio_bot_not = new System.Windows.Forms.RadioButton();
			this.lbl_bst_bot = new System.Windows.Forms.Label();
			this.lbl_atxt_bot = new System.Windows.Forms.Label();
			this.tb_a_bot = new SolriNia.Controls.cplTextBox();
			this.tb_t_bot = new SolriNia.Controls.cplTextBox();
			this.tb_d_bot = new SolriNia.Controls.cplTextBox();
			this.btn_bst_bot = new System.Windows.Forms.Button();
			this.btn_z_bot = new System.Windows.Forms.Button();
			this.btn_zd_bot = new System.Windows.Forms.Button();
			this.lbl_zwk_bot = new System.Windows.Forms.Label();
			this.cb_din_bot = new System.Windows.Forms.ComboBox();
			this.radio_bot_con = new System.Windows.Forms.RadioButton();
			this.radio_bot_cyl = new System.Windows.Forms.RadioButton();
			this.radio_bot_nrm = new System.Windows.Forms.RadioButton();
			this.tab_admin = new System.Windows.Forms.TabPage();
			this.btn_preset_rem = new System.Windows.Forms.Button();
			this.btn_reset = new System.Windows.Forms.Button();
			this.gb_prop = new System.Windows.Forms.GroupBox();
			this.lbl_folder = new System.Windows.Forms.Label();
			this.lbl_name = new SolriNia.Controls.CplNameLabel();
			this.lbl_order2 = new System.Windows.Forms.Label();
			this.lbl_label = new System.Windows.Forms.Label();
			this.lbl_prodsys = new SolriNia.Controls.CplProdSysLabel();
			this.lbl2 = new System.Windows.Forms.Label();
			this.lbl1 = new System.Windows.Forms.Label();
			this.lbl100 = new System.Windows.Forms.Label();
			this.btn_preset = new System.Windows.Forms.Button();
			this.btn_object = new System.Windows.Forms.Button();
			this.btn_save = new System.Windows.Forms.Button();
			this.btn_restore = new System.Windows.Forms.Button();
			this.chk_axis = new System.Windows.Forms.CheckBox();
			this.pb_img = new SolriNia.Controls.CplDisplayImage();
			this.btn_txtgen = new SolriNia.Controls.CplTxtgenButton();
			this.btn_layer = new SolriNia.Controls.CplLayerButton();
			this.btn_view32 = new System.Windows.Forms.RadioButton();
			this.btn_view2 = new System.Windows.Forms.RadioButton();
			this.btn_view34 = new System.Windows.Forms.RadioButton();
			this.btn_view3 = new System.Windows.Forms.RadioButton();
			this.btn_view33 = new System.Windows.Forms.RadioButton();
			this.btn_view0 = new System.Windows.Forms.RadioButton();
			this.btn_view1 = new System.Windows.Forms.RadioButton();
			this.gb1 = new System.Windows.Forms.GroupBox();
			this.obj_label = new SolriNia.Controls.CplScrollLabel();
			this.athFavoritCtrl1 = new SolriNia.Controls.AthFavoritCtrl();
			this.infoTxt = new SolriNia.Controls.CplErrorMsg();
			this.infoTxtView = new SolriNia.Controls.CplErrorMsg();
			this.panel4.SuspendLayout();
			this.TabCtrl.SuspendLayout();
			this.tab_main.SuspendLayout();
			this.gb_data.SuspendLayout();
			this.gb_bst.SuspendLayout();
			this.gb_thread.SuspendLayout();
			this.gb_typ.SuspendLayout();
			this.tab_sink.SuspendLayout();
			this.athFlowLayoutForPopup1.SuspendLayout();
			this.athModalPopup_Check1.InternalGroupBox.SuspendLayout();
			this.athModalPopup_Check1.SuspendLayout();
			this.athModalPopup_Check2.InternalGroupBox.SuspendLayout();
			this.athModalPopup_Check2.SuspendLayout();
			this.tab_admin.SuspendLayout();
			this.gb_prop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_img)).BeginInit();
			this.gb1.SuspendLayout();
			this.athFavoritCtrl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(505, 512);
			this.panel4.TabIndex = 0;
			// 
			// btn_OK
			// 
			this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
			// 
			// TabCtrl
			// 
			this.TabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.TabCtrl.Controls.Add(this.tab_main);
			this.TabCtrl.Controls.Add(this.tab_sink);
			this.TabCtrl.Controls.Add(this.tab_admin);
			this.TabCtrl.Location = new System.Drawing.Point(382, 18);
			this.TabCtrl.Name = "TabCtrl";
			this.TabCtrl.SelectedIndex = 0;
			this.TabCtrl.Size = new System.Drawing.Size(353, 491);
			this.TabCtrl.TabIndex = 10;
			this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
			// 
			// tab_main
			// 
			this.tab_main.Controls.Add(this.gb_data);
			this.tab_main.Controls.Add(this.gb_bst);
			this.tab_main.Controls.Add(this.gb_thread);
			this.tab_main.Controls.Add(this.gb_typ);
			this.tab_main.Location = new System.Drawing.Point(4, 22);
			this.tab_main.Name = "tab_main";
			this.tab_main.Padding = new System.Windows.Forms.Padding(3);
			this.tab_main.Size = new System.Drawing.Size(345, 465);
			this.tab_main.TabIndex = 0;
			this.tab_main.Tag = "tab_main";
			this.tab_main.Text = "Bohrung";
			this.tab_main.UseVisualStyleBackColor = true;
			// 
			// gb_data
			// 
			this.gb_data.Controls.Add(this.lbl_g_unit);
			this.gb_data.Controls.Add(this.lbl_t_unit);
			this.gb_data.Controls.Add(this.lbl_b_unit);
			this.gb_data.Controls.Add(this.lbl_d_unit);
			this.gb_data.Controls.Add(this.tb_hz_g);
			this.gb_data.Controls.Add(this.tb_hz_t);
			this.gb_data.Controls.Add(this.tb_hz_b);
			this.gb_data.Controls.Add(this.tb_hz_d);
			this.gb_data.Controls.Add(this.btn_hz_zg);
			this.gb_data.Controls.Add(this.btn_hz_zt);
			this.gb_data.Controls.Add(this.btn_hz_zb);
			this.gb_data.Controls.Add(this.btn_hz_zd);
			this.gb_data.Location = new System.Drawing.Point(11, 324);
			this.gb_data.Name = "gb_data";
			this.gb_data.Size = new System.Drawing.Size(328, 134);
			this.gb_data.TabIndex = 3;
			this.gb_data.TabStop = false;
			this.gb_data.Tag = "gb_data";
			this.gb_data.Text = "Abmaße";
			// 
			// lbl_g_unit
			// 
			this.lbl_g_unit.Location = new System.Drawing.Point(267, 110);
			this.lbl_g_unit.Name = "lbl_g_unit";
			this.lbl_g_unit.Size = new System.Drawing.Size(35, 13);
			this.lbl_g_unit.TabIndex = 11;
			this.lbl_g_unit.Tag = "lbl_g_unit";
			this.lbl_g_unit.Text = "mm";
			// 
			// lbl_t_unit
			// 
			this.lbl_t_unit.Location = new System.Drawing.Point(267, 81);
			this.lbl_t_unit.Name = "lbl_t_unit";
			this.lbl_t_unit.Size = new System.Drawing.Size(35, 13);
			this.lbl_t_unit.TabIndex = 10;
			this.lbl_t_unit.Tag = "lbl_t_unit";
			this.lbl_t_unit.Text = "mm";
			// 
			// lbl_b_unit
			// 
			this.lbl_b_unit.Location = new System.Drawing.Point(267, 53);
			this.lbl_b_unit.Name = "lbl_b_unit";
			this.lbl_b_unit.Size = new System.Drawing.Size(35, 13);
			this.lbl_b_unit.TabIndex = 9;
			this.lbl_b_unit.Tag = "lbl_b_unit";
			this.lbl_b_unit.Text = "mm";
			// 
			// lbl_d_unit
			// 
			this.lbl_d_unit.Location = new System.Drawing.Point(267, 24);
			this.lbl_d_unit.Name = "lbl_d_unit";
			this.lbl_d_unit.Size = new System.Drawing.Size(35, 13);
			this.lbl_d_unit.TabIndex = 8;
			this.lbl_d_unit.Tag = "lbl_d_unit";
			this.lbl_d_unit.Text = "mm";
			// 
			// tb_hz_g
			// 
			this.tb_hz_g.Location = new System.Drawing.Point(146, 107);
			this.tb_hz_g.Name = "tb_hz_g";
			this.tb_hz_g.Size = new System.Drawing.Size(85, 20);
			this.tb_hz_g.TabIndex = 7;
			this.tb_hz_g.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tb_hz_g.Validating += new System.ComponentModel.CancelEventHandler(this.tb_hz_g_Validating);
			// 
			// tb_hz_t
			// 
			this.tb_hz_t.Location = new System.Drawing.Point(146, 79);
			this.tb_hz_t.Name = "tb_hz_t";
			this.tb_hz_t.Size = new System.Drawing.Size(85, 20);
			this.tb_hz_t.TabIndex = 5;
			this.tb_hz_t.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tb_hz_t.Validating += new System.ComponentModel.CancelEventHandler(this.tb_hz_t_Validating);
			// 
			// tb_hz_b
			// 
			this.tb_hz_b.Location = new System.Drawing.Point(146, 50);
			this.tb_hz_b.Name = "tb_hz_b";
			this.tb_hz_b.Size = new System.Drawing.Size(85, 20);
			this.tb_hz_b.TabIndex = 3;
			this.tb_hz_b.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tb_hz_b.Validating += new System.ComponentModel.CancelEventHandler(this.tb_hz_b_Validating);
			// 
			// tb_hz_d
			// 
			this.tb_hz_d.Location = new System.Drawing.Point(146, 21);
			this.tb_hz_d.Name = "tb_hz_d";
			this.tb_hz_d.Size = new System.Drawing.Size(85, 20);
			this.tb_hz_d.TabIndex = 1;
			this.tb_hz_d.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tb_hz_d.Validating += new System.ComponentModel.CancelEventHandler(this.tb_hz_d_Validating);
			// 
			// btn_hz_zg
			// 
			this.btn_hz_zg.Location = new System.Drawing.Point(14, 105);
			this.btn_hz_zg.Name = "btn_hz_zg";
			this.btn_hz_zg.Size = new System.Drawing.Size(105, 23);
			this.btn_hz_zg.TabIndex = 6;
			this.btn_hz_zg.Tag = "btn_hz_zg";
			this.btn_hz_zg.Text = "Gewindetiefe <";
			this.btn_hz_zg.UseVisualStyleBackColor = true;
			this.btn_hz_zg.Click += new System.EventHandler(this.btn_hz_zg_Click);
			// 
			// btn_hz_zt
			// 
			this.btn_hz_zt.Location = new System.Drawing.Point(14, 77);
			this.btn_hz_zt.Name = "btn_hz_zt";
			this.btn_hz_zt.Size = new System.Drawing.Size(105, 23);
			this.btn_hz_zt.TabIndex = 4;
			this.btn_hz_zt.Tag = "btn_hz_zt";
			this.btn_hz_zt.Text = "Tiefe <";
			this.btn_hz_zt.UseVisualStyleBackColor = true;
			this.btn_hz_zt.Click += new System.EventHandler(this.btn_hz_zt_Click);
			// 
			// btn_hz_zb
			// 
			this.btn_hz_zb.Location = new System.Drawing.Point(14, 48);
			this.btn_hz_zb.Name = "btn_hz_zb";
			this.btn_hz_zb.Size = new System.Drawing.Size(105, 23);
			this.btn_hz_zb.TabIndex = 2;
			this.btn_hz_zb.Tag = "btn_hz_zb";
			this.btn_hz_zb.Text = "Breite <";
			this.btn_hz_zb.UseVisualStyleBackColor = true;
			this.btn_hz_zb.Click += new System.EventHandler(this.btn_hz_zb_Click);
			// 
			// btn_hz_zd
			// 
			this.btn_hz_zd.Location = new System.Drawing.Point(14, 19);
			this.btn_hz_zd.Name = "btn_hz_zd";
			this.btn_hz_zd.Size = new System.Drawing.Size(105, 23);
			this.btn_hz_zd.TabIndex = 0;
			this.btn_hz_zd.Tag = "btn_hz_zd";
			this.btn_hz_zd.Text = "Durchmesser <";
			this.btn_hz_zd.UseVisualStyleBackColor = true;
			this.btn_hz_zd.Click += new System.EventHandler(this.btn_hz_zd_Click);
			// 
			// gb_bst
			// 
			this.gb_bst.Controls.Add(this.lbl_order);
			this.gb_bst.Controls.Add(this.btn_bst);
			this.gb_bst.Location = new System.Drawing.Point(10, 271);
			this.gb_bst.Name = "gb_bst";
			this.gb_bst.Size = new System.Drawing.Size(330, 47);
			this.gb_bst.TabIndex = 2;
			this.gb_bst.TabStop = false;
			// 
			// lbl_order
			// 
			this.lbl_order.Location = new System.Drawing.Point(151, 20);
			this.lbl_order.Name = "lbl_order";
			this.lbl_order.Size = new System.Drawing.Size(170, 13);
			this.lbl_order.TabIndex = 1;
			this.lbl_order.Text = "123";
			// 
			// btn_bst
			// 
			this.btn_bst.Location = new System.Drawing.Point(15, 15);
			this.btn_bst.Name = "btn_bst";
			this.btn_bst.Size = new System.Drawing.Size(105, 23);
			this.btn_bst.TabIndex = 0;
			this.btn_bst.Tag = "btn_bst";
			this.btn_bst.Text = "Artikel";
			this.btn_bst.UseVisualStyleBackColor = true;
			this.btn_bst.Click += new System.EventHandler(this.btn_bst_Click);
			// 
			// gb_thread
			// 
			this.gb_thread.Controls.Add(this.lbl_sink_error);
			this.gb_thread.Controls.Add(this.cb_nd);
			this.gb_thread.Controls.Add(this.lb_norm);
			this.gb_thread.Controls.Add(this.radio_i_thread);
			this.gb_thread.Controls.Add(this.radio_g_thread);
			this.gb_thread.Controls.Add(this.radio_m_thread);
			this.gb_thread.Controls.Add(this.radio_f_thread);
			this.gb_thread.Controls.Add(this.radio_no_thread);
			this.gb_thread.Location = new System.Drawing.Point(8, 110);
			this.gb_thread.Name = "gb_thread";
			this.gb_thread.Size = new System.Drawing.Size(330, 155);
			this.gb_thread.TabIndex = 1;
			this.gb_thread.TabStop = false;
			this.gb_thread.Tag = "gb_thread";
			this.gb_thread.Text = "Gewinde";
			// 
			// lbl_sink_error
			// 
			this.lbl_sink_error.Location = new System.Drawing.Point(156, 131);
			this.lbl_sink_error.Name = "lbl_sink_error";
			this.lbl_sink_error.Size = new System.Drawing.Size(167, 13);
			this.lbl_sink_error.TabIndex = 7;
			this.lbl_sink_error.Text = "sink_error";
			// 
			// cb_nd
			// 
			this.cb_nd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_nd.FormattingEnabled = true;
			this.cb_nd.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
			this.cb_nd.Location = new System.Drawing.Point(156, 103);
			this.cb_nd.Name = "cb_nd";
			this.cb_nd.Size = new System.Drawing.Size(167, 21);
			this.cb_nd.TabIndex = 6;
			this.cb_nd.SelectedIndexChanged += new System.EventHandler(this.cb_nd_SelectedIndexChanged);
			// 
			// lb_norm
			// 
			this.lb_norm.FormattingEnabled = true;
			this.lb_norm.Location = new System.Drawing.Point(156, 14);
			this.lb_norm.Name = "lb_norm";
			this.lb_norm.Size = new System.Drawing.Size(168, 82);
			this.lb_norm.TabIndex = 5;
			this.lb_norm.SelectedIndexChanged += new System.EventHandler(this.lb_norm_SelectedIndexChanged);
			// 
			// radio_i_thread
			// 
			this.radio_i_thread.AutoSize = true;
			this.radio_i_thread.Location = new System.Drawing.Point(15, 111);
			this.radio_i_thread.Name = "radio_i_thread";
			this.radio_i_thread.Size = new System.Drawing.Size(92, 17);
			this.radio_i_thread.TabIndex = 4;
			this.radio_i_thread.TabStop = true;
			this.radio_i_thread.Tag = "radio_i_thread";
			this.radio_i_thread.Text = "Innengewinde";
			this.radio_i_thread.UseVisualStyleBackColor = true;
			this.radio_i_thread.Click += new System.EventHandler(this.radio_i_thread_Click);
			// 
			// radio_g_thread
			// 
			this.radio_g_thread.AutoSize = true;
			this.radio_g_thread.Location = new System.Drawing.Point(15, 88);
			this.radio_g_thread.Name = "radio_g_thread";
			this.radio_g_thread.Size = new System.Drawing.Size(105, 17);
			this.radio_g_thread.TabIndex = 3;
			this.radio_g_thread.TabStop = true;
			this.radio_g_thread.Tag = "radio_g_thread";
			this.radio_g_thread.Text = "Durchgang  grob";
			this.radio_g_thread.UseVisualStyleBackColor = true;
			this.radio_g_thread.Click += new System.EventHandler(this.radio_g_thread_Click);
			// 
			// radio_m_thread
			// 
			this.radio_m_thread.AutoSize = true;
			this.radio_m_thread.Location = new System.Drawing.Point(15, 65);
			this.radio_m_thread.Name = "radio_m_thread";
			this.radio_m_thread.Size = new System.Drawing.Size(105, 17);
			this.radio_m_thread.TabIndex = 2;
			this.radio_m_thread.TabStop = true;
			this.radio_m_thread.Tag = "radio_m_thread";
			this.radio_m_thread.Text = "Durchgang mittel";
			this.radio_m_thread.UseVisualStyleBackColor = true;
			this.radio_m_thread.Click += new System.EventHandler(this.radio_m_thread_Click);
			// 
			// radio_f_thread
			// 
			this.radio_f_thread.AutoSize = true;
			this.radio_f_thread.Location = new System.Drawing.Point(15, 42);
			this.radio_f_thread.Name = "radio_f_thread";
			this.radio_f_thread.Size = new System.Drawing.Size(98, 17);
			this.radio_f_thread.TabIndex = 1;
			this.radio_f_thread.TabStop = true;
			this.radio_f_thread.Tag = "radio_f_thread";
			this.radio_f_thread.Text = "Durchgang fein";
			this.radio_f_thread.UseVisualStyleBackColor = true;
			this.radio_f_thread.Click += new System.EventHandler(this.radio_f_thread_Click);
			// 
			// radio_no_thread
			// 
			this.radio_no_thread.AutoSize = true;
			this.radio_no_thread.Location = new System.Drawing.Point(15, 19);
			this.radio_no_thread.Name = "radio_no_thread";
			this.radio_no_thread.Size = new System.Drawing.Size(79, 17);
			this.radio_no_thread.TabIndex = 0;
			this.radio_no_thread.TabStop = true;
			this.radio_no_thread.Tag = "radio_no_thread";
			this.radio_no_thread.Text = "Kein Bezug";
			this.radio_no_thread.UseVisualStyleBackColor = true;
			this.radio_no_thread.Click += new System.EventHandler(this.radio_no_thread_Click);
			// 
			// gb_typ
			// 
			this.gb_typ.Controls.Add(this.radio_long);
			this.gb_typ.Controls.Add(this.radio_hole);
			this.gb_typ.Controls.Add(this.radio_ground);
			this.gb_typ.Location = new System.Drawing.Point(9, 8);
			this.gb_typ.Name = "gb_typ";
			this.gb_typ.Size = new System.Drawing.Size(330, 96);
			this.gb_typ.TabIndex = 0;
			this.gb_typ.TabStop = false;
			this.gb_typ.Tag = "gb_typ";
			this.gb_typ.Text = "Typ";
			// 
			// radio_long
			// 
			this.radio_long.AutoSize = true;
			this.radio_long.Location = new System.Drawing.Point(15, 65);
			this.radio_long.Name = "radio_long";
			this.radio_long.Size = new System.Drawing.Size(69, 17);
			this.radio_long.TabIndex = 2;
			this.radio_long.TabStop = true;
			this.radio_long.Tag = "radio_long";
			this.radio_long.Text = "Langloch";
			this.radio_long.UseVisualStyleBackColor = true;
			this.radio_long.Click += new System.EventHandler(this.radio_long_Click);
			// 
			// radio_hole
			// 
			this.radio_hole.AutoSize = true;
			this.radio_hole.Location = new System.Drawing.Point(15, 42);
			this.radio_hole.Name = "radio_hole";
			this.radio_hole.Size = new System.Drawing.Size(122, 17);
			this.radio_hole.TabIndex = 1;
			this.radio_hole.TabStop = true;
			this.radio_hole.Tag = "radio_hole";
			this.radio_hole.Text = "Durchgangsbohrung";
			this.radio_hole.UseVisualStyleBackColor = true;
			this.radio_hole.Click += new System.EventHandler(this.radio_hole_Click);
			// 
			// radio_ground
			// 
			this.radio_ground.AutoSize = true;
			this.radio_ground.Location = new System.Drawing.Point(15, 19);
			this.radio_ground.Name = "radio_ground";
			this.radio_ground.Size = new System.Drawing.Size(93, 17);
			this.radio_ground.TabIndex = 0;
			this.radio_ground.TabStop = true;
			this.radio_ground.Tag = "radio_ground";
			this.radio_ground.Text = "Grundbohrung";
			this.radio_ground.UseVisualStyleBackColor = true;
			this.radio_ground.Click += new System.EventHandler(this.radio_ground_Click);
			// 
			// tab_sink
			// 
			this.tab_sink.Controls.Add(this.athFlowLayoutForPopup1);
			this.tab_sink.Location = new System.Drawing.Point(4, 22);
			this.tab_sink.Name = "tab_sink";
			this.tab_sink.Padding = new System.Windows.Forms.Padding(3);
			this.tab_sink.Size = new System.Drawing.Size(345, 465);
			this.tab_sink.TabIndex = 1;
			this.tab_sink.Tag = "tab_sink";
			this.tab_sink.Text = "Senkung";
			this.tab_sink.UseVisualStyleBackColor = true;
			// 
			// athFlowLayoutForPopup1
			// 
			this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup_Check1);
			this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup_Check2);
			this.athFlowLayoutForPopup1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.athFlowLayoutForPopup1.Location = new System.Drawing.Point(6, 6);
			this.athFlowLayoutForPopup1.Name = "athFlowLayoutForPopup1";
			this.athFlowLayoutForPopup1.Size = new System.Drawing.Size(334, 491);
			this.athFlowLayoutForPopup1.TabIndex = 0;
			this.athFlowLayoutForPopup1.WrapContents = false;
			// 
			// athModalPopup_Check1
			// 
			this.athModalPopup_Check1.AutoSize = true;
			this.athModalPopup_Check1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.athModalPopup_Check1.BackColor = System.Drawing.Color.Transparent;
			// 
			// athModalPopup_Check1.InternalButton
			// 
			this.athModalPopup_Check1.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.athModalPopup_Check1.InternalButton.Image = global::SolriNia.Properties.Resources.pfeil02;
			this.athModalPopup_Check1.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.athModalPopup_Check1.InternalButton.Location = new System.Drawing.Point(24, 0);
			this.athModalPopup_Check1.InternalButton.Name = "InternalButton";
			this.athModalPopup_Check1.InternalButton.Size = new System.Drawing.Size(292, 23);
			this.athModalPopup_Check1.InternalButton.TabIndex = 0;
			this.athModalPopup_Check1.InternalButton.Tag = "intBtn_top";
			this.athModalPopup_Check1.InternalButton.Text = "Senkung oben";
			this.athModalPopup_Check1.InternalButton.UseVisualStyleBackColor = true;
			this.athModalPopup_Check1.InternalButton.Click += new System.EventHandler(this.athModalPopup1_InternalButton_Click);
			// 
			// athModalPopup_Check1.InternalCheckBox
			// 
			this.athModalPopup_Check1.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
			this.athModalPopup_Check1.InternalCheckBox.Name = "InternalCheckBox";
			this.athModalPopup_Check1.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
			this.athModalPopup_Check1.InternalCheckBox.TabIndex = 2;
			this.athModalPopup_Check1.InternalCheckBox.Tag = "mode3";
			this.athModalPopup_Check1.InternalCheckBox.UseVisualStyleBackColor = true;
			this.athModalPopup_Check1.InternalCheckBox.CheckedChanged += new System.EventHandler(this.athModalPopup1_InternalCheckBox_CheckedChanged);
			// 
			// athModalPopup_Check1.InternalGroupBox
			// 
			this.athModalPopup_Check1.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_v_top);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.radio_top_not);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_bst_top);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_atxt_top);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.tb_a_top);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.tb_t_top);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.tb_d_top);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.btn_bst_top);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.btn_z_top);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.btn_zd_top);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_zwk_top);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.cb_din_top);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.radio_top_con);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.radio_top_cyl);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.radio_top_nrm);
			this.athModalPopup_Check1.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
			this.athModalPopup_Check1.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.athModalPopup_Check1.InternalGroupBox.Name = "InternalGroupBox";
			this.athModalPopup_Check1.InternalGroupBox.Size = new System.Drawing.Size(313, 226);
			this.athModalPopup_Check1.InternalGroupBox.TabIndex = 1;
			this.athModalPopup_Check1.InternalGroupBox.TabStop = false;
			this.athModalPopup_Check1.InternalGroupBox.Visible = false;
			this.athModalPopup_Check1.Location = new System.Drawing.Point(3, 3);
			this.athModalPopup_Check1.Name = "athModalPopup_Check1";
			this.athModalPopup_Check1.Size = new System.Drawing.Size(328, 255);
			this.athModalPopup_Check1.TabIndex = 0;
			// 
			// lbl_v_top
			// 
			this.lbl_v_top.Location = new System.Drawing.Point(210, 134);
			this.lbl_v_top.Name = "lbl_v_top";
			this.lbl_v_top.Size = new System.Drawing.Size(103, 13);
			this.lbl_v_top.TabIndex = 14;
			this.lbl_v_top.Tag = "";
			this.lbl_v_top.Text = "123";
			// 
			// radio_top_not
			// 
			this.radio_top_not.AutoSize = true;
			this.radio_top_not.Checked = true;
			this.radio_top_not.Location = new System.Drawing.Point(9, 15);
			this.radio_top_not.Name = "radio_top_not";
			this.radio_top_not.Size = new System.Drawing.Size(52, 17);
			this.radio_top_not.TabIndex = 0;
			this.radio_top_not.TabStop = true;
			this.radio_top_not.Tag = "radio_top_not";
			this.radio_top_not.Text = "Keine";
			this.radio_top_not.UseVisualStyleBackColor = true;
			this.radio_top_not.CheckedChanged += new System.EventHandler(this.radio_top_not_Click);
			// 
			// lbl_bst_top
			// 
			this.lbl_bst_top.Location = new System.Drawing.Point(117, 191);
			this.lbl_bst_top.Name = "lbl_bst_top";
			this.lbl_bst_top.Size = new System.Drawing.Size(196, 13);
			this.lbl_bst_top.TabIndex = 13;
			this.lbl_bst_top.Tag = "";
			this.lbl_bst_top.Text = "123";
			// 
			// lbl_atxt_top
			// 
			this.lbl_atxt_top.Location = new System.Drawing.Point(34, 162);
			this.lbl_atxt_top.Name = "lbl_atxt_top";
			this.lbl_atxt_top.Size = new System.Drawing.Size(70, 14);
			this.lbl_atxt_top.TabIndex = 10;
			this.lbl_atxt_top.Tag = "lbl_atxt_top";
			this.lbl_atxt_top.Text = "Winkel";
			// 
			// tb_a_top
			// 
			this.tb_a_top.Location = new System.Drawing.Point(120, 160);
			this.tb_a_top.Name = "tb_a_top";
			this.tb_a_top.Size = new System.Drawing.Size(85, 20);
			this.tb_a_top.TabIndex = 11;
			this.tb_a_top.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tb_a_top.Validating += new System.ComponentModel.CancelEventHandler(this.tb_a_top_Validating);
			// 
			// tb_t_top
			// 
			this.tb_t_top.Location = new System.Drawing.Point(120, 131);
			this.tb_t_top.Name = "tb_t_top";
			this.tb_t_top.Size = new System.Drawing.Size(85, 20);
			this.tb_t_top.TabIndex = 9;
			this.tb_t_top.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tb_t_top.Validating += new System.ComponentModel.CancelEventHandler(this.tb_t_top_Validating);
			// 
			// tb_d_top
			// 
			this.tb_d_top.Location = new System.Drawing.Point(120, 102);
			this.tb_d_top.Name = "tb_d_top";
			this.tb_d_top.Size = new System.Drawing.Size(85, 20);
			this.tb_d_top.TabIndex = 7;
			this.tb_d_top.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tb_d_top.Validating += new System.ComponentModel.CancelEventHandler(this.tb_d_top_Validating);
			// 
			// btn_bst_top
			// 
			this.btn_bst_top.Location = new System.Drawing.Point(9, 186);
			this.btn_bst_top.Name = "btn_bst_top";
			this.btn_bst_top.Size = new System.Drawing.Size(105, 23);
			this.btn_bst_top.TabIndex = 12;
			this.btn_bst_top.Tag = "btn_bst_top";
			this.btn_bst_top.Text = "Artikel ...";
			this.btn_bst_top.UseVisualStyleBackColor = true;
			this.btn_bst_top.Click += new System.EventHandler(this.btn_bst_top_Click);
			// 
			// btn_z_top
			// 
			this.btn_z_top.Location = new System.Drawing.Point(9, 129);
			this.btn_z_top.Name = "btn_z_top";
			this.btn_z_top.Size = new System.Drawing.Size(105, 23);
			this.btn_z_top.TabIndex = 8;
			this.btn_z_top.Tag = "btn_z_top";
			this.btn_z_top.Text = "Tiefe <";
			this.btn_z_top.UseVisualStyleBackColor = true;
			this.btn_z_top.Click += new System.EventHandler(this.btn_z_top_Click);
			// 
			// btn_zd_top
			// 
			this.btn_zd_top.Location = new System.Drawing.Point(9, 100);
			this.btn_zd_top.Name = "btn_zd_top";
			this.btn_zd_top.Size = new System.Drawing.Size(105, 23);
			this.btn_zd_top.TabIndex = 6;
			this.btn_zd_top.Tag = "btn_zd_top";
			this.btn_zd_top.Text = "Durchmesser <";
			this.btn_zd_top.UseVisualStyleBackColor = true;
			this.btn_zd_top.Click += new System.EventHandler(this.btn_zd_top_Click);
			// 
			// lbl_zwk_top
			// 
			this.lbl_zwk_top.Location = new System.Drawing.Point(6, 67);
			this.lbl_zwk_top.Name = "lbl_zwk_top";
			this.lbl_zwk_top.Size = new System.Drawing.Size(278, 26);
			this.lbl_zwk_top.TabIndex = 5;
			this.lbl_zwk_top.Tag = "";
			this.lbl_zwk_top.Text = "für Schrauben und Unterlegteile\r\n\r\n";
			// 
			// cb_din_top
			// 
			this.cb_din_top.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_din_top.FormattingEnabled = true;
			this.cb_din_top.Location = new System.Drawing.Point(9, 38);
			this.cb_din_top.Name = "cb_din_top";
			this.cb_din_top.Size = new System.Drawing.Size(295, 21);
			this.cb_din_top.TabIndex = 4;
			this.cb_din_top.Tag = "";
			this.cb_din_top.SelectedIndexChanged += new System.EventHandler(this.cb_din_top_SelectedIndexChanged);
			// 
			// radio_top_con
			// 
			this.radio_top_con.AutoSize = true;
			this.radio_top_con.Location = new System.Drawing.Point(221, 14);
			this.radio_top_con.Name = "radio_top_con";
			this.radio_top_con.Size = new System.Drawing.Size(63, 17);
			this.radio_top_con.TabIndex = 3;
			this.radio_top_con.TabStop = true;
			this.radio_top_con.Tag = "radio_top_con";
			this.radio_top_con.Text = "Konisch";
			this.radio_top_con.UseVisualStyleBackColor = true;
			this.radio_top_con.CheckedChanged += new System.EventHandler(this.radio_top_con_Click);
			// 
			// radio_top_cyl
			// 
			this.radio_top_cyl.AutoSize = true;
			this.radio_top_cyl.Location = new System.Drawing.Point(143, 14);
			this.radio_top_cyl.Name = "radio_top_cyl";
			this.radio_top_cyl.Size = new System.Drawing.Size(62, 17);
			this.radio_top_cyl.TabIndex = 2;
			this.radio_top_cyl.TabStop = true;
			this.radio_top_cyl.Tag = "radio_top_cyl";
			this.radio_top_cyl.Text = "Zylinder";
			this.radio_top_cyl.UseVisualStyleBackColor = true;
			this.radio_top_cyl.CheckedChanged += new System.EventHandler(this.radio_top_cyl_Click);
			// 
			// radio_top_nrm
			// 
			this.radio_top_nrm.AutoSize = true;
			this.radio_top_nrm.Location = new System.Drawing.Point(77, 14);
			this.radio_top_nrm.Name = "radio_top_nrm";
			this.radio_top_nrm.Size = new System.Drawing.Size(50, 17);
			this.radio_top_nrm.TabIndex = 1;
			this.radio_top_nrm.TabStop = true;
			this.radio_top_nrm.Tag = "radio_top_nrm";
			this.radio_top_nrm.Text = "Norm";
			this.radio_top_nrm.UseVisualStyleBackColor = true;
			this.radio_top_nrm.CheckedChanged += new System.EventHandler(this.radio_top_nrm_Click);
			// 
			// athModalPopup_Check2
			// 
			this.athModalPopup_Check2.AutoSize = true;
			this.athModalPopup_Check2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.athModalPopup_Check2.BackColor = System.Drawing.Color.Transparent;
			// 
			// athModalPopup_Check2.InternalButton
			// 
			this.athModalPopup_Check2.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.athModalPopup_Check2.InternalButton.Image = global::SolriNia.Properties.Resources.pfeil02;
			this.athModalPopup_Check2.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.athModalPopup_Check2.InternalButton.Location = new System.Drawing.Point(24, 0);
			this.athModalPopup_Check2.InternalButton.Name = "InternalButton";
			this.athModalPopup_Check2.InternalButton.Size = new System.Drawing.Size(292, 23);
			this.athModalPopup_Check2.InternalButton.TabIndex = 0;
			this.athModalPopup_Check2.InternalButton.Tag = "intBtn_bot";
			this.athModalPopup_Check2.InternalButton.Text = "Senkung oben";
			this.athModalPopup_Check2.InternalButton.UseVisualStyleBackColor = true;
			this.athModalPopup_Check2.InternalButton.Click += new System.EventHandler(this.athModalPopup2_InternalButton_Click);
			// 
			// athModalPopup_Check2.InternalCheckBox
			// 
			this.athModalPopup_Check2.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
			this.athModalPopup_Check2.InternalCheckBox.Name = "InternalCheckBox";
			this.athModalPopup_Check2.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
			this.athModalPopup_Check2.InternalCheckBox.TabIndex = 2;
			this.athModalPopup_Check2.InternalCheckBox.Tag = "mode3";
			this.athModalPopup_Check2.InternalCheckBox.UseVisualStyleBackColor = true;
			this.athModalPopup_Check2.InternalCheckBox.CheckedChanged += new System.EventHandler(this.athModalPopup2_InternalCheckBox_CheckedChanged);
			// 
			// athModalPopup_Check2.InternalGroupBox
			// 
			this.athModalPopup_Check2.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.lbl_v_bot);
			this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.radio_bot_not);
			this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.lbl_bst_bot);
			this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.lbl_atxt_bot);
			this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.tb_a_bot);
			this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.tb_t_bot);
			this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.tb_d_bot);
			this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.btn_bst_bot);
			this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.btn_z_bot);
			this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.btn_zd_bot);
			this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.lbl_zwk_bot);
			this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.cb_din_bot);
			this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.radio_bot_con);
			this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.radio_bot_cyl);
			this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.radio_bot_nrm);
			this.athModalPopup_Check2.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
			this.athModalPopup_Check2.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.athModalPopup_Check2.InternalGroupBox.Name = "InternalGroupBox";
			this.athModalPopup_Check2.InternalGroupBox.Size = new System.Drawing.Size(313, 226);
			this.athModalPopup_Check2.InternalGroupBox.TabIndex = 1;
			this.athModalPopup_Check2.InternalGroupBox.TabStop = false;
			this.athModalPopup_Check2.InternalGroupBox.Visible = false;
			this.athModalPopup_Check2.Location = new System.Drawing.Point(3, 264);
			this.athModalPopup_Check2.Name = "athModalPopup_Check2";
			this.athModalPopup_Check2.Size = new System.Drawing.Size(328, 255);
			this.athModalPopup_Check2.TabIndex = 1;
			// 
			// lbl_v_bot
			// 
			this.lbl_v_bot.Location = new System.Drawing.Point(210, 135);
			this.lbl_v_bot.Name = "lbl_v_bot";
			this.lbl_v_bot.Size = new System.Drawing.Size(103, 13);
			this.lbl_v_bot.TabIndex = 14;
			this.lbl_v_bot.Tag = "";
			this.lbl_v_bot.Text = "123";
			// 
			// radio_bot_not
			// 
			this.radio_bot_not.AutoSize = true;
			this.radio_bot_not.Checked = true;
			this.radio_bot_not.Location = new System.Drawing.Point(9, 15);
			this.radio_bot_not.Name = "radio_bot_not";
			this.radio_bot_not.Size = new System.Drawing.Size(52, 17);
			this.radio_bot_not.TabIndex = 0;
			this.radio_bot_not.TabStop = true;
			this.radio_bot_not.Tag = "radio_bot_not";
			this.radio_bot_not.Text = "Keine";
			this.radio_bot_not.UseVisualStyleBackColor = true;
			this.radio_bot_not.CheckedChanged += new System.EventHandler(this.radio_bot_not_Click);
			// 
			// lbl_bst_bot
			// 
			this.lbl_bst_bot.Location = new System.Drawing.Point(117, 192);
			this.lbl_bst_bot.Name = "lbl_bst_bot";
			this.lbl_bst_bot.Size = new System.Drawing.Size(190, 13);
			this.lbl_bst_bot.TabIndex = 13;
			this.lbl_bst_bot.Tag = "";
			this.lbl_bst_bot.Text = "123";
			// 
			// lbl_atxt_bot
			// 
			this.lbl_atxt_bot.Location = new System.Drawing.Point(34, 163);
			this.lbl_atxt_bot.Name = "lbl_atxt_bot";
			this.lbl_atxt_bot.Size = new System.Drawing.Size(70, 14);
			this.lbl_atxt_bot.TabIndex = 10;
			this.lbl_atxt_bot.Tag = "lbl_atxt_bot";
			this.lbl_atxt_bot.Text = "Winkel";
			// 
			// tb_a_bot
			// 
			this.tb_a_bot.Location = new System.Drawing.Point(120, 161);
			this.tb_a_bot.Name = "tb_a_bot";
			this.tb_a_bot.Size = new System.Drawing.Size(85, 20);
			this.tb_a_bot.TabIndex = 11;
			this.tb_a_bot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tb_a_bot.Validating += new System.ComponentModel.CancelEventHandler(this.tb_a_bot_Validating);
			// 
			// tb_t_bot
			// 
			this.tb_t_bot.Location = new System.Drawing.Point(120, 132);
			this.tb_t_bot.Name = "tb_t_bot";
			this.tb_t_bot.Size = new System.Drawing.Size(85, 20);
			this.tb_t_bot.TabIndex = 9;
			this.tb_t_bot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tb_t_bot.Validating += new System.ComponentModel.CancelEventHandler(this.tb_t_bot_Validating);
			// 
			// tb_d_bot
			// 
			this.tb_d_bot.Location = new System.Drawing.Point(120, 103);
			this.tb_d_bot.Name = "tb_d_bot";
			this.tb_d_bot.Size = new System.Drawing.Size(85, 20);
			this.tb_d_bot.TabIndex = 7;
			this.tb_d_bot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tb_d_bot.Validating += new System.ComponentModel.CancelEventHandler(this.tb_d_bot_Validating);
			// 
			// btn_bst_bot
			// 
			this.btn_bst_bot.Location = new System.Drawing.Point(9, 187);
			this.btn_bst_bot.Name = "btn_bst_bot";
			this.btn_bst_bot.Size = new System.Drawing.Size(105, 23);
			this.btn_bst_bot.TabIndex = 12;
			this.btn_bst_bot.Tag = "btn_bst_bot";
			this.btn_bst_bot.Text = "Artikel ...";
			this.btn_bst_bot.UseVisualStyleBackColor = true;
			this.btn_bst_bot.Click += new System.EventHandler(this.btn_bst_bot_Click);
			// 
			// btn_z_bot
			// 
			this.btn_z_bot.Location = new System.Drawing.Point(9, 130);
			this.btn_z_bot.Name = "btn_z_bot";
			this.btn_z_bot.Size = new System.Drawing.Size(105, 23);
			this.btn_z_bot.TabIndex = 8;
			this.btn_z_bot.Tag = "btn_z_bot";
			this.btn_z_bot.Text = "Tiefe <";
			this.btn_z_bot.UseVisualStyleBackColor = true;
			this.btn_z_bot.Click += new System.EventHandler(this.btn_z_bot_Click);
			// 
			// btn_zd_bot
			// 
			this.btn_zd_bot.Location = new System.Drawing.Point(9, 101);
			this.btn_zd_bot.Name = "btn_zd_bot";
			this.btn_zd_bot.Size = new System.Drawing.Size(105, 23);
			this.btn_zd_bot.TabIndex = 6;
			this.btn_zd_bot.Tag = "btn_zd_bot";
			this.btn_zd_bot.Text = "Durchmesser <";
			this.btn_zd_bot.UseVisualStyleBackColor = true;
			this.btn_zd_bot.Click += new System.EventHandler(this.btn_zd_bot_Click);
			// 
			// lbl_zwk_bot
			// 
			this.lbl_zwk_bot.Location = new System.Drawing.Point(6, 67);
			this.lbl_zwk_bot.Name = "lbl_zwk_bot";
			this.lbl_zwk_bot.Size = new System.Drawing.Size(278, 26);
			this.lbl_zwk_bot.TabIndex = 5;
			this.lbl_zwk_bot.Tag = "";
			this.lbl_zwk_bot.Text = "für Schrauben und Unterlegteile\r\n\r\n";
			// 
			// cb_din_bot
			// 
			this.cb_din_bot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_din_bot.FormattingEnabled = true;
			this.cb_din_bot.Items.AddRange(new object[] {
            "DIN 10",
            "DIN 11",
            "DIN 12"});
			this.cb_din_bot.Location = new System.Drawing.Point(9, 38);
			this.cb_din_bot.Name = "cb_din_bot";
			this.cb_din_bot.Size = new System.Drawing.Size(295, 21);
			this.cb_din_bot.TabIndex = 4;
			this.cb_din_bot.Tag = "";
			this.cb_din_bot.SelectedIndexChanged += new System.EventHandler(this.cb_din_bot_SelectedIndexChanged);
			// 
			// radio_bot_con
			// 
			this.radio_bot_con.AutoSize = true;
			this.radio_bot_con.Location = new System.Drawing.Point(221, 14);
			this.radio_bot_con.Name = "radio_bot_con";
			this.radio_bot_con.Size = new System.Drawing.Size(63, 17);
			this.radio_bot_con.TabIndex = 3;
			this.radio_bot_con.TabStop = true;
			this.radio_bot_con.Tag = "radio_bot_con";
			this.radio_bot_con.Text = "Konisch";
			this.radio_bot_con.UseVisualStyleBackColor = true;
			this.radio_bot_con.CheckedChanged += new System.EventHandler(this.radio_bot_con_Click);
			// 
			// radio_bot_cyl
			// 
			this.radio_bot_cyl.AutoSize = true;
			this.radio_bot_cyl.Location = new System.Drawing.Point(143, 14);
			this.radio_bot_cyl.Name = "radio_bot_cyl";
			this.radio_bot_cyl.Size = new System.Drawing.Size(62, 17);
			this.radio_bot_cyl.TabIndex = 2;
			this.radio_bot_cyl.TabStop = true;
			this.radio_bot_cyl.Tag = "radio_bot_cyl";
			this.radio_bot_cyl.Text = "Zylinder";
			this.radio_bot_cyl.UseVisualStyleBackColor = true;
			this.radio_bot_cyl.CheckedChanged += new System.EventHandler(this.radio_bot_cyl_Click);
			// 
			// radio_bot_nrm
			// 
			this.radio_bot_nrm.AutoSize = true;
			this.radio_bot_nrm.Location = new System.Drawing.Point(77, 14);
			this.radio_bot_nrm.Name = "radio_bot_nrm";
			this.radio_bot_nrm.Size = new System.Drawing.Size(50, 17);
			this.radio_bot_nrm.TabIndex = 1;
			this.radio_bot_nrm.TabStop = true;
			this.radio_bot_nrm.Tag = "radio_bot_nrm";
			this.radio_bot_nrm.Text = "Norm";
			this.radio_bot_nrm.UseVisualStyleBackColor = true;
			this.radio_bot_nrm.CheckedChanged += new System.EventHandler(this.radio_bot_nrm_Click);
			// 
			// tab_admin
			// 
			this.tab_admin.Controls.Add(this.btn_preset_rem);
			this.tab_admin.Controls.Add(this.btn_reset);
			this.tab_admin.Controls.Add(this.gb_prop);
			this.tab_admin.Controls.Add(this.btn_preset);
			this.tab_admin.Controls.Add(this.btn_object);
			this.tab_admin.Controls.Add(this.btn_save);
			this.tab_admin.Controls.Add(this.btn_restore);
			this.tab_admin.Location = new System.Drawing.Point(4, 22);
			this.tab_admin.Name = "tab_admin";
			this.tab_admin.Padding = new System.Windows.Forms.Padding(3);
			this.tab_admin.Size = new System.Drawing.Size(345, 465);
			this.tab_admin.TabIndex = 2;
			this.tab_admin.Tag = "tab_admin";
			this.tab_admin.Text = "Verwaltung";
			this.tab_admin.UseVisualStyleBackColor = true;
			// 
			// btn_preset_rem
			// 
			this.btn_preset_rem.Location = new System.Drawing.Point(214, 337);
			this.btn_preset_rem.Name = "btn_preset_rem";
			this.btn_preset_rem.Size = new System.Drawing.Size(120, 23);
			this.btn_preset_rem.TabIndex = 9;
			this.btn_preset_rem.Tag = "";
			this.btn_preset_rem.Text = "Vorgabe entfernen";
			this.btn_preset_rem.UseVisualStyleBackColor = true;
			this.btn_preset_rem.Click += new System.EventHandler(this.btn_preset_rem_Click);
			// 
			// btn_reset
			// 
			this.btn_reset.Location = new System.Drawing.Point(214, 366);
			this.btn_reset.Name = "btn_reset";
			this.btn_reset.Size = new System.Drawing.Size(120, 23);
			this.btn_reset.TabIndex = 10;
			this.btn_reset.Tag = "";
			this.btn_reset.Text = "Reset";
			this.btn_reset.UseVisualStyleBackColor = true;
			this.btn_reset.Click += new System.EventHandler(this.btn_reset_Click);
			// 
			// gb_prop
			// 
			this.gb_prop.Controls.Add(this.lbl_folder);
			this.gb_prop.Controls.Add(this.lbl_name);
			this.gb_prop.Controls.Add(this.lbl_order2);
			this.gb_prop.Controls.Add(this.lbl_label);
			this.gb_prop.Controls.Add(this.lbl_prodsys);
			this.gb_prop.Controls.Add(this.lbl2);
			this.gb_prop.Controls.Add(this.lbl1);
			this.gb_prop.Controls.Add(this.lbl100);
			this.gb_prop.Location = new System.Drawing.Point(12, 9);
			this.gb_prop.Name = "gb_prop";
			this.gb_prop.Size = new System.Drawing.Size(322, 142);
			this.gb_prop.TabIndex = 11;
			this.gb_prop.TabStop = false;
			this.gb_prop.Tag = "";
			this.gb_prop.Text = "Eigenschaften";
			// 
			// lbl_folder
			// 
			this.lbl_folder.AutoSize = true;
			this.lbl_folder.Location = new System.Drawing.Point(17, 55);
			this.lbl_folder.Name = "lbl_folder";
			this.lbl_folder.Size = new System.Drawing.Size(39, 13);
			this.lbl_folder.TabIndex = 7;
			this.lbl_folder.Tag = "";
			this.lbl_folder.Text = "Ordner";
			// 
			// lbl_name
			// 
			this.lbl_name.AutoSize = true;
			this.lbl_name.Location = new System.Drawing.Point(126, 29);
			this.lbl_name.Name = "lbl_name";
			this.lbl_name.Size = new System.Drawing.Size(35, 13);
			this.lbl_name.TabIndex = 6;
			this.lbl_name.Tag = "";
			this.lbl_name.Text = "Name";
			// 
			// lbl_order2
			// 
			this.lbl_order2.AutoSize = true;
			this.lbl_order2.Location = new System.Drawing.Point(126, 114);
			this.lbl_order2.Name = "lbl_order2";
			this.lbl_order2.Size = new System.Drawing.Size(43, 13);
			this.lbl_order2.TabIndex = 3;
			this.lbl_order2.Text = "prodsys";
			// 
			// lbl_label
			// 
			this.lbl_label.AutoSize = true;
			this.lbl_label.Location = new System.Drawing.Point(126, 88);
			this.lbl_label.Name = "lbl_label";
			this.lbl_label.Size = new System.Drawing.Size(69, 13);
			this.lbl_label.TabIndex = 1;
			this.lbl_label.Tag = "";
			this.lbl_label.Text = "Bezeichnung";
			// 
			// lbl_prodsys
			// 
			this.lbl_prodsys.AutoSize = true;
			this.lbl_prodsys.Location = new System.Drawing.Point(126, 55);
			this.lbl_prodsys.Name = "lbl_prodsys";
			this.lbl_prodsys.Size = new System.Drawing.Size(43, 13);
			this.lbl_prodsys.TabIndex = 5;
			this.lbl_prodsys.Text = "prodsys";
			// 
			// lbl2
			// 
			this.lbl2.AutoSize = true;
			this.lbl2.Location = new System.Drawing.Point(17, 114);
			this.lbl2.Name = "lbl2";
			this.lbl2.Size = new System.Drawing.Size(36, 13);
			this.lbl2.TabIndex = 2;
			this.lbl2.Tag = "";
			this.lbl2.Text = "Artikel";
			// 
			// lbl1
			// 
			this.lbl1.AutoSize = true;
			this.lbl1.Location = new System.Drawing.Point(17, 88);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(69, 13);
			this.lbl1.TabIndex = 0;
			this.lbl1.Tag = "";
			this.lbl1.Text = "Bezeichnung";
			// 
			// lbl100
			// 
			this.lbl100.AutoSize = true;
			this.lbl100.Location = new System.Drawing.Point(17, 29);
			this.lbl100.Name = "lbl100";
			this.lbl100.Size = new System.Drawing.Size(35, 13);
			this.lbl100.TabIndex = 0;
			this.lbl100.Tag = "";
			this.lbl100.Text = "Name";
			// 
			// btn_preset
			// 
			this.btn_preset.Location = new System.Drawing.Point(214, 308);
			this.btn_preset.Name = "btn_preset";
			this.btn_preset.Size = new System.Drawing.Size(120, 23);
			this.btn_preset.TabIndex = 8;
			this.btn_preset.Tag = "";
			this.btn_preset.Text = "Als Vorgabe";
			this.btn_preset.UseVisualStyleBackColor = true;
			this.btn_preset.Click += new System.EventHandler(this.btn_preset_Click);
			// 
			// btn_object
			// 
			this.btn_object.Location = new System.Drawing.Point(214, 279);
			this.btn_object.Name = "btn_object";
			this.btn_object.Size = new System.Drawing.Size(120, 23);
			this.btn_object.TabIndex = 7;
			this.btn_object.Tag = "";
			this.btn_object.Text = "Objekt <";
			this.btn_object.UseVisualStyleBackColor = true;
			this.btn_object.Click += new System.EventHandler(this.btn_object_Click);
			// 
			// btn_save
			// 
			this.btn_save.Location = new System.Drawing.Point(214, 250);
			this.btn_save.Name = "btn_save";
			this.btn_save.Size = new System.Drawing.Size(120, 23);
			this.btn_save.TabIndex = 3;
			this.btn_save.Tag = "";
			this.btn_save.Text = "Speichern...";
			this.btn_save.UseVisualStyleBackColor = true;
			this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
			// 
			// btn_restore
			// 
			this.btn_restore.Location = new System.Drawing.Point(214, 221);
			this.btn_restore.Name = "btn_restore";
			this.btn_restore.Size = new System.Drawing.Size(120, 23);
			this.btn_restore.TabIndex = 2;
			this.btn_restore.Tag = "";
			this.btn_restore.Text = "Holen...";
			this.btn_restore.UseVisualStyleBackColor = true;
			this.btn_restore.Click += new System.EventHandler(this.btn_restore_Click);
			// 
			// chk_axis
			// 
			this.chk_axis.AutoSize = true;
			this.chk_axis.Location = new System.Drawing.Point(33, 30);
			this.chk_axis.Name = "chk_axis";
			this.chk_axis.Size = new System.Drawing.Size(62, 17);
			this.chk_axis.TabIndex = 0;
			this.chk_axis.Tag = "chk_axis";
			this.chk_axis.Text = "Achsen";
			this.chk_axis.UseVisualStyleBackColor = true;
			this.chk_axis.CheckedChanged += new System.EventHandler(this.chk_axis_CheckedChanged);
			// 
			// pb_img
			// 
			this.pb_img.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pb_img.BackColor = System.Drawing.SystemColors.Control;
			this.pb_img.Cursor = System.Windows.Forms.Cursors.Default;
			this.pb_img.Location = new System.Drawing.Point(56, 38);
			this.pb_img.MinimumSize = new System.Drawing.Size(320, 348);
			this.pb_img.Name = "pb_img";
			this.pb_img.Size = new System.Drawing.Size(320, 348);
			this.pb_img.TabIndex = 49;
			this.pb_img.TabStop = false;
			// 
			// btn_txtgen
			// 
			this.btn_txtgen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.btn_txtgen.Image = global::SolriNia.Properties.Resources.label_settings;
			this.btn_txtgen.Location = new System.Drawing.Point(310, 61);
			this.btn_txtgen.Margin = new System.Windows.Forms.Padding(1);
			this.btn_txtgen.Name = "btn_txtgen";
			this.btn_txtgen.Size = new System.Drawing.Size(40, 40);
			this.btn_txtgen.TabIndex = 11;
			this.btn_txtgen.Tag = "btn_txtgen";
			this.btn_txtgen.UseVisualStyleBackColor = true;
			this.btn_txtgen.Click += new System.EventHandler(this.button_txtgen_Click);
			// 
			// btn_layer
			// 
			this.btn_layer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.btn_layer.Image = global::SolriNia.Properties.Resources.layer_settings;
			this.btn_layer.Location = new System.Drawing.Point(310, 17);
			this.btn_layer.Margin = new System.Windows.Forms.Padding(1);
			this.btn_layer.Name = "btn_layer";
			this.btn_layer.Size = new System.Drawing.Size(40, 40);
			this.btn_layer.TabIndex = 10;
			this.btn_layer.Tag = "btn_layer";
			this.btn_layer.UseVisualStyleBackColor = true;
			this.btn_layer.Click += new System.EventHandler(this.button_layer_Click);
			// 
			// btn_view32
			// 
			this.btn_view32.Appearance = System.Windows.Forms.Appearance.Button;
			this.btn_view32.BackgroundImage = global::SolriNia.Properties.Resources.right_b_2d;
			this.btn_view32.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btn_view32.Location = new System.Drawing.Point(10, 165);
			this.btn_view32.Margin = new System.Windows.Forms.Padding(1);
			this.btn_view32.Name = "btn_view32";
			this.btn_view32.Size = new System.Drawing.Size(40, 40);
			this.btn_view32.TabIndex = 5;
			this.btn_view32.Tag = "btn_view32";
			this.btn_view32.UseVisualStyleBackColor = true;
			this.btn_view32.Click += new System.EventHandler(this.btn_view32_Click);
			// 
			// btn_view2
			// 
			this.btn_view2.Appearance = System.Windows.Forms.Appearance.Button;
			this.btn_view2.BackgroundImage = global::SolriNia.Properties.Resources.front_b_2d;
			this.btn_view2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btn_view2.Location = new System.Drawing.Point(10, 210);
			this.btn_view2.Margin = new System.Windows.Forms.Padding(1);
			this.btn_view2.Name = "btn_view2";
			this.btn_view2.Size = new System.Drawing.Size(40, 40);
			this.btn_view2.TabIndex = 6;
			this.btn_view2.Tag = "btn_view2";
			this.btn_view2.UseVisualStyleBackColor = true;
			this.btn_view2.Click += new System.EventHandler(this.btn_view2_Click);
			// 
			// btn_view34
			// 
			this.btn_view34.Appearance = System.Windows.Forms.Appearance.Button;
			this.btn_view34.BackgroundImage = global::SolriNia.Properties.Resources.back_b_2d;
			this.btn_view34.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btn_view34.Location = new System.Drawing.Point(10, 253);
			this.btn_view34.Margin = new System.Windows.Forms.Padding(1);
			this.btn_view34.Name = "btn_view34";
			this.btn_view34.Size = new System.Drawing.Size(40, 40);
			this.btn_view34.TabIndex = 7;
			this.btn_view34.Tag = "btn_view34";
			this.btn_view34.UseVisualStyleBackColor = true;
			this.btn_view34.Click += new System.EventHandler(this.btn_view34_Click);
			// 
			// btn_view3
			// 
			this.btn_view3.Appearance = System.Windows.Forms.Appearance.Button;
			this.btn_view3.BackgroundImage = global::SolriNia.Properties.Resources.iso_sw_b_3d;
			this.btn_view3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btn_view3.Location = new System.Drawing.Point(10, 299);
			this.btn_view3.Margin = new System.Windows.Forms.Padding(1);
			this.btn_view3.Name = "btn_view3";
			this.btn_view3.Size = new System.Drawing.Size(40, 40);
			this.btn_view3.TabIndex = 8;
			this.btn_view3.Tag = "btn_view3";
			this.btn_view3.UseVisualStyleBackColor = true;
			this.btn_view3.Click += new System.EventHandler(this.btn_view3_Click);
			// 
			// btn_view33
			// 
			this.btn_view33.Appearance = System.Windows.Forms.Appearance.Button;
			this.btn_view33.BackgroundImage = global::SolriNia.Properties.Resources.bottom_b_2d;
			this.btn_view33.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btn_view33.Location = new System.Drawing.Point(10, 82);
			this.btn_view33.Margin = new System.Windows.Forms.Padding(1);
			this.btn_view33.Name = "btn_view33";
			this.btn_view33.Size = new System.Drawing.Size(40, 40);
			this.btn_view33.TabIndex = 3;
			this.btn_view33.Tag = "btn_view33";
			this.btn_view33.UseVisualStyleBackColor = true;
			this.btn_view33.Click += new System.EventHandler(this.btn_view33_Click);
			// 
			// btn_view0
			// 
			this.btn_view0.Appearance = System.Windows.Forms.Appearance.Button;
			this.btn_view0.BackgroundImage = global::SolriNia.Properties.Resources.left_b_2d;
			this.btn_view0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btn_view0.Location = new System.Drawing.Point(10, 124);
			this.btn_view0.Margin = new System.Windows.Forms.Padding(1);
			this.btn_view0.Name = "btn_view0";
			this.btn_view0.Size = new System.Drawing.Size(40, 40);
			this.btn_view0.TabIndex = 4;
			this.btn_view0.Tag = "btn_view0";
			this.btn_view0.UseVisualStyleBackColor = true;
			this.btn_view0.Click += new System.EventHandler(this.btn_view0_Click);
			// 
			// btn_view1
			// 
			this.btn_view1.Appearance = System.Windows.Forms.Appearance.Button;
			this.btn_view1.BackgroundImage = global::SolriNia.Properties.Resources.top_b_2d;
			this.btn_view1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btn_view1.Location = new System.Drawing.Point(10, 40);
			this.btn_view1.Margin = new System.Windows.Forms.Padding(1);
			this.btn_view1.Name = "btn_view1";
			this.btn_view1.Size = new System.Drawing.Size(40, 40);
			this.btn_view1.TabIndex = 2;
			this.btn_view1.Tag = "btn_view1";
			this.btn_view1.UseVisualStyleBackColor = true;
			this.btn_view1.Click += new System.EventHandler(this.btn_view1_Click);
			// 
			// gb1
			// 
			this.gb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gb1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gb1.Controls.Add(this.chk_axis);
			this.gb1.Controls.Add(this.btn_layer);
			this.gb1.Controls.Add(this.btn_txtgen);
			this.gb1.Location = new System.Drawing.Point(10, 392);
			this.gb1.Name = "gb1";
			this.gb1.Size = new System.Drawing.Size(366, 117);
			this.gb1.TabIndex = 9;
			this.gb1.TabStop = false;
			this.gb1.Text = "Darstellung";
			// 
			// obj_label
			// 
			this.obj_label.BackColor = System.Drawing.SystemColors.Control;
			this.obj_label.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.obj_label.Location = new System.Drawing.Point(134, 15);
			this.obj_label.Name = "obj_label";
			this.obj_label.ReadOnly = true;
			this.obj_label.Size = new System.Drawing.Size(242, 13);
			this.obj_label.TabIndex = 41;
			this.obj_label.Text = "obj_label";
			// 
			// athFavoritCtrl1
			// 
			this.athFavoritCtrl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.athFavoritCtrl1.Location = new System.Drawing.Point(56, 4);
			this.athFavoritCtrl1.Margin = new System.Windows.Forms.Padding(0);
			this.athFavoritCtrl1.Name = "athFavoritCtrl1";
			this.athFavoritCtrl1.ObjType = "DRILL";
			// 
			// athFavoritCtrl1.RestoreBtn
			// 
			this.athFavoritCtrl1.RestoreBtn.BackgroundImage = global::SolriNia.Properties.Resources.favour_restore;
			this.athFavoritCtrl1.RestoreBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.athFavoritCtrl1.RestoreBtn.Location = new System.Drawing.Point(36, 0);
			this.athFavoritCtrl1.RestoreBtn.Name = "favRestoreBtn";
			this.athFavoritCtrl1.RestoreBtn.Size = new System.Drawing.Size(30, 30);
			this.athFavoritCtrl1.RestoreBtn.TabIndex = 1;
			this.athFavoritCtrl1.RestoreBtn.UseVisualStyleBackColor = true;
			this.athFavoritCtrl1.RestoreBtn.Click += new System.EventHandler(this.athFavoritCtrl1_RestoreBtn_Click_1);
			// 
			// athFavoritCtrl1.SaveBtn
			// 
			this.athFavoritCtrl1.SaveBtn.BackgroundImage = global::SolriNia.Properties.Resources.favour_save;
			this.athFavoritCtrl1.SaveBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.athFavoritCtrl1.SaveBtn.Location = new System.Drawing.Point(0, 0);
			this.athFavoritCtrl1.SaveBtn.Name = "favSaveBtn";
			this.athFavoritCtrl1.SaveBtn.Size = new System.Drawing.Size(30, 30);
			this.athFavoritCtrl1.SaveBtn.TabIndex = 0;
			this.athFavoritCtrl1.SaveBtn.UseVisualStyleBackColor = true;
			this.athFavoritCtrl1.Size = new System.Drawing.Size(66, 31);
			this.athFavoritCtrl1.TabIndex = 40;
			// 
			// infoTxt
			// 
			this.infoTxt.AutoSize = true;
			this.infoTxt.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.infoTxt.Location = new System.Drawing.Point(10, 515);
			this.infoTxt.Name = "infoTxt";
			this.infoTxt.Size = new System.Drawing.Size(32, 26);
			this.infoTxt.TabIndex = 50;
			// 
			// infoTxtView
			// 
			this.infoTxtView.AutoSize = true;
			this.infoTxtView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.infoTxtView.Location = new System.Drawing.Point(271, 515);
			this.infoTxtView.Name = "infoTxtView";
			this.infoTxtView.Size = new System.Drawing.Size(32, 26);
			this.infoTxtView.TabIndex = 51;
			// 
			// DrillDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(742, 544);
			this.Controls.Add(this.infoTxt);
			this.Controls.Add(this.infoTxtView);
			this.Controls.Add(this.obj_label);
			this.Controls.Add(this.athFavoritCtrl1);
			this.Controls.Add(this.gb1);
			this.Controls.Add(this.pb_img);
			this.Controls.Add(this.btn_view32);
			this.Controls.Add(this.btn_view2);
			this.Controls.Add(this.btn_view34);
			this.Controls.Add(this.btn_view3);
			this.Controls.Add(this.btn_view33);
			this.Controls.Add(this.btn_view0);
			this.Controls.Add(this.btn_view1);
			this.Controls.Add(this.TabCtrl);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(758, 582);
			this.Name = "DrillDlg";
			this.Text = "Bohrung";
			this.Controls.SetChildIndex(this.TabCtrl, 0);
			this.Controls.SetChildIndex(this.btn_view1, 0);
			this.Controls.SetChildIndex(this.btn_view0, 0);
			this.Controls.SetChildIndex(this.btn_view33, 0);
			this.Controls.SetChildIndex(this.btn_view3, 0);
			this.Controls.SetChildIndex(this.btn_view34, 0);
			this.Controls.SetChildIndex(this.btn_view2, 0);
			this.Controls.SetChildIndex(this.btn_view32, 0);
			this.Controls.SetChildIndex(this.pb_img, 0);
			this.Controls.SetChildIndex(this.gb1, 0);
			this.Controls.SetChildIndex(this.athFavoritCtrl1, 0);
			this.Controls.SetChildIndex(this.panel4, 0);
			this.Controls.SetChildIndex(this.obj_label, 0);
			this.Controls.SetChildIndex(this.infoTxtView, 0);
			this.Controls.SetChildIndex(this.infoTxt, 0);
			this.panel4.ResumeLayout(false);
			this.TabCtrl.ResumeLayout(false);
			this.tab_main.ResumeLayout(false);
			this.gb_data.ResumeLayout(false);
			this.gb_data.PerformLayout();
			this.gb_bst.ResumeLayout(false);
			this.gb_thread.ResumeLayout(false);
			this.gb_thread.PerformLayout();
			this.gb_typ.ResumeLayout(false);
			this.gb_typ.PerformLayout();
			this.tab_sink.ResumeLayout(false);
			this.athFlowLayoutForPopup1.ResumeLayout(false);
			this.athFlowLayoutForPopup1.PerformLayout();
			this.athModalPopup_Check1.InternalGroupBox.ResumeLayout(false);
			this.athModalPopup_Check1.InternalGroupBox.PerformLayout();
			this.athModalPopup_Check1.ResumeLayout(false);
			this.athModalPopup_Check2.InternalGroupBox.ResumeLayout(false);
			this.athModalPopup_Check2.InternalGroupBox.PerformLayout();
			this.athModalPopup_Check2.ResumeLayout(false);
			this.tab_admin.ResumeLayout(false);
			this.gb_prop.ResumeLayout(false);
			this.gb_prop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_img)).EndInit();
			this.gb1.ResumeLayout(false);
			this.gb1.PerformLayout();
			this.athFavoritCtrl1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.TabControl TabCtrl;
		private System.Windows.Forms.TabPage tab_main;
		private System.Windows.Forms.TabPage tab_sink;
		private System.Windows.Forms.GroupBox gb_data;
		private System.Windows.Forms.Label lbl_g_unit;
		private System.Windows.Forms.Label lbl_t_unit;
		private System.Windows.Forms.Label lbl_b_unit;
		private System.Windows.Forms.Label lbl_d_unit;
		private SolriNia.Controls.cplTextBox tb_hz_g;
		private SolriNia.Controls.cplTextBox tb_hz_t;
		private SolriNia.Controls.cplTextBox tb_hz_b;
		private SolriNia.Controls.cplTextBox tb_hz_d;
		private System.Windows.Forms.Button btn_hz_zg;
		private System.Windows.Forms.Button btn_hz_zt;
		private System.Windows.Forms.Button btn_hz_zb;
		private System.Windows.Forms.Button btn_hz_zd;
		private System.Windows.Forms.GroupBox gb_bst;
		private System.Windows.Forms.Label lbl_order;
		private System.Windows.Forms.Button btn_bst;
		private System.Windows.Forms.GroupBox gb_thread;
		private System.Windows.Forms.ComboBox cb_nd;
		private System.Windows.Forms.ListBox lb_norm;
		private System.Windows.Forms.RadioButton radio_i_thread;
		private System.Windows.Forms.RadioButton radio_g_thread;
		private System.Windows.Forms.RadioButton radio_m_thread;
		private System.Windows.Forms.RadioButton radio_f_thread;
		private System.Windows.Forms.RadioButton radio_no_thread;
		private System.Windows.Forms.GroupBox gb_typ;
		private System.Windows.Forms.RadioButton radio_long;
		private System.Windows.Forms.RadioButton radio_hole;
		private System.Windows.Forms.RadioButton radio_ground;
		private SolriNia.Controls.CplFlowLayoutForPopup athFlowLayoutForPopup1;
		private SolriNia.Controls.CplModalPopup_Check athModalPopup_Check2;
		private System.Windows.Forms.Label lbl_v_bot;
		private System.Windows.Forms.RadioButton radio_bot_not;
		private System.Windows.Forms.Label lbl_bst_bot;
		private System.Windows.Forms.Label lbl_atxt_bot;
		private SolriNia.Controls.cplTextBox tb_a_bot;
		private SolriNia.Controls.cplTextBox tb_t_bot;
		private SolriNia.Controls.cplTextBox tb_d_bot;
		private System.Windows.Forms.Button btn_bst_bot;
		private System.Windows.Forms.Button btn_z_bot;
		private System.Windows.Forms.Button btn_zd_bot;
		private System.Windows.Forms.Label lbl_zwk_bot;
		private System.Windows.Forms.ComboBox cb_din_bot;
		private System.Windows.Forms.RadioButton radio_bot_con;
		private System.Windows.Forms.RadioButton radio_bot_cyl;
		private System.Windows.Forms.RadioButton radio_bot_nrm;
		private SolriNia.Controls.CplModalPopup_Check athModalPopup_Check1;
		private System.Windows.Forms.Label lbl_v_top;
		private System.Windows.Forms.RadioButton radio_top_not;
		private System.Windows.Forms.Label lbl_bst_top;
		private System.Windows.Forms.Label lbl_atxt_top;
		private SolriNia.Controls.cplTextBox tb_a_top;
		private SolriNia.Controls.cplTextBox tb_t_top;
		private SolriNia.Controls.cplTextBox tb_d_top;
		private System.Windows.Forms.Button btn_bst_top;
		private System.Windows.Forms.Button btn_z_top;
		private System.Windows.Forms.Button btn_zd_top;
		private System.Windows.Forms.Label lbl_zwk_top;
		private System.Windows.Forms.ComboBox cb_din_top;
		private System.Windows.Forms.RadioButton radio_top_con;
		private System.Windows.Forms.RadioButton radio_top_cyl;
		private System.Windows.Forms.RadioButton radio_top_nrm;
		private System.Windows.Forms.CheckBox chk_axis;
		private SolriNia.Controls.CplTxtgenButton btn_txtgen;
		private SolriNia.Controls.CplLayerButton btn_layer;
		private System.Windows.Forms.RadioButton btn_view32;
		private System.Windows.Forms.RadioButton btn_view2;
		private System.Windows.Forms.RadioButton btn_view34;
		private System.Windows.Forms.RadioButton btn_view3;
		private System.Windows.Forms.RadioButton btn_view33;
		private System.Windows.Forms.RadioButton btn_view0;
		private System.Windows.Forms.RadioButton btn_view1;
		private System.Windows.Forms.Label lbl_sink_error;
		private System.Windows.Forms.TabPage tab_admin;
		private SolriNia.Controls.CplDisplayImage pb_img;
		private System.Windows.Forms.Button btn_reset;
		private System.Windows.Forms.GroupBox gb_prop;
		private SolriNia.Controls.CplProdSysLabel lbl_prodsys;
		private System.Windows.Forms.Label lbl2;
		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.Button btn_preset;
		private System.Windows.Forms.Label lbl100;
		private System.Windows.Forms.Button btn_object;
		private System.Windows.Forms.Button btn_save;
		private System.Windows.Forms.Button btn_restore;
		private System.Windows.Forms.Label lbl_order2;
		private System.Windows.Forms.Label lbl_label;
		private System.Windows.Forms.Button btn_preset_rem;
		private System.Windows.Forms.Label lbl_folder;
		private SolriNia.Controls.CplNameLabel lbl_name;
		private System.Windows.Forms.GroupBox gb1;
		private SolriNia.Controls.CplScrollLabel obj_label;
		private SolriNia.Controls.CplErrorMsg infoTxt;
		private SolriNia.Controls.CplErrorMsg infoTxtView;
	}
}
