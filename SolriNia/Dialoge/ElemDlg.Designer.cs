namespace SolriNia.Dialoge
{
	using System.Drawing;
	using System.Windows.Forms;
	using SolriNia.Controls;

	public partial class ElemDlg
	{
		/// <summary>Names <paramref name="c"/>, places it in <paramref name="parent"/> and gives it its text; returns it.</summary>
		static T Put<T>(Control parent, T c, string name, int x, int y, int w, int h, string text = null) where T : Control
		{
			c.Name = name;
			c.Location = new Point(x, y);
			c.Size = new Size(w, h);
			if (text != null) c.Text = text;
			parent.Controls.Add(c);
			return c;
		}

		/// <summary>
		/// The dialog's controls: the preview with the side and layer buttons on the left, the tabs
		/// Element, Parameter, Profile, Achsen and Verwaltung on the right, OK, Cancel and Help below.
		/// The profile tab holds the popups of the frame, sash and infill profiles.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			Put(this, displayImage1 = new CplDisplayImage(), "displayImage1", 12, 12, 420, 470);
			Put(this, elemPlusBtn = new Button(), "elemPlusBtn", 396, 18, 30, 30, "+");
			elemPlusBtn.BringToFront();
			Put(this, gb0 = new GroupBox(), "gb0", 12, 486, 420, 70, "Darstellung");
			Put(gb0, gb1 = new GroupBox(), "gb1", 8, 14, 250, 48, "Ansicht");
			Put(gb1, radio_weather = new RadioButton(), "radio_weather", 10, 20, 110, 20, "Wetterseite");
			Put(gb1, radio_room = new RadioButton(), "radio_room", 130, 20, 110, 20, "Raumseite");
			Put(gb0, btn_layer = new CplLayerButton(), "btn_layer", 316, 18, 40, 40);
			Put(gb0, txtgen_btn = new CplTxtgenButton(), "txtgen_btn", 366, 18, 40, 40);
			Put(this, lbl_msg = new Label(), "lbl_msg", 12, 566, 420, 16);

			Put(this, TabCtrl = new TabControl(), "TabCtrl", 440, 12, 365, 566);
			foreach (TabPage t in new[] { tab_main = new TabPage("Element"), tab_param = new TabPage("Parameter"), tab_profile = new TabPage("Profile"), tab_axis = new TabPage("Achsen"), tab_admin = new TabPage("Verwaltung") })
			{
				t.Name = new[] { "tab_main", "tab_param", "tab_profile", "tab_axis", "tab_admin" }[TabCtrl.TabPages.Count];
				TabCtrl.TabPages.Add(t);
			}

			// Element
			Put(tab_main, gb2 = new GroupBox(), "gb2", 6, 6, 342, 272, "Zeichnen");
			Put(gb2, lb_obj = new ListBox(), "lb_obj", 13, 18, 323, 108);
			Put(gb2, chk_mark = new CheckBox(), "chk_mark", 13, 134, 120, 20, "Markieren");
			Put(gb2, gb3 = new GroupBox(), "gb3", 12, 162, 324, 98, "Feld");
			Put(gb3, chk_is_frame = new CheckBox(), "chk_is_frame", 8, 18, 120, 20, "Rahmen");
			Put(gb3, chk_is_symbol = new CheckBox(), "chk_is_symbol", 159, 18, 120, 20, "Symbol");
			Put(gb3, lbl_field = new Label(), "lbl_field", 8, 45, 120, 16, "Typ");
			Put(gb3, cb_field = new ComboBox(), "cb_field", 146, 42, 172, 21);
			Put(gb3, lbl_variant = new Label(), "lbl_variant", 8, 72, 120, 16, "Teilung");
			Put(gb3, cb_variant = new ComboBox(), "cb_variant", 146, 69, 172, 21);
			cb_field.DropDownStyle = cb_variant.DropDownStyle = ComboBoxStyle.DropDownList;
			Put(tab_main, gb4 = new GroupBox(), "gb4", 6, 284, 342, 123, "Zuschnitt");
			Put(gb4, radio_fld_g = new RadioButton(), "radio_fld_g", 20, 20, 200, 20, "Gehrung");
			Put(gb4, radio_fld_h = new RadioButton(), "radio_fld_h", 20, 43, 200, 20, "Horizontal durchlaufend");
			Put(gb4, radio_fld_v = new RadioButton(), "radio_fld_v", 20, 66, 200, 20, "Vertikal durchlaufend");
			Put(gb4, radio_fld_var = new RadioButton(), "radio_fld_var", 20, 89, 200, 20, "Verschieden");
			Put(gb4, btn_fld_cut = new Button(), "btn_fld_cut", 300, 89, 36, 23, "...");

			// Parameter
			Put(tab_param, gb5 = new GroupBox(), "gb5", 6, 6, 345, 72, "Parameter");
			Put(gb5, lbl_depth = new Label(), "lbl_depth", 12, 22, 100, 16, "Tiefe");
			Put(gb5, tb_depth = new cplTextBox(), "tb_depth", 128, 19, 81, 20);
			Put(gb5, lbl_vt = new Label(), "lbl_vt", 12, 47, 100, 16, "Versatz");
			Put(gb5, tb_vt = new cplTextBox(), "tb_vt", 128, 44, 81, 20);
			Put(tab_param, gb6 = new GroupBox(), "gb6", 6, 84, 200, 170, "Rahmenbreite");
			Put(tab_param, gb7 = new GroupBox(), "gb7", 212, 84, 139, 170, "Überschlag");
			Put(gb6, chk_b_var = new CheckBox(), "chk_b_var", 12, 18, 180, 20, "Verschieden");
			Put(gb7, chk_fb_var = new CheckBox(), "chk_fb_var", 12, 18, 120, 20, "Verschieden");
			Label[] lbl = { lbl_b0 = new Label(), lbl_b1 = new Label(), lbl_b2 = new Label(), lbl_b3 = new Label(), lbl_b4 = new Label() };
			cplTextBox[] b = { tb_b0 = new cplTextBox(), tb_b1 = new cplTextBox(), tb_b2 = new cplTextBox(), tb_b3 = new cplTextBox(), tb_b4 = new cplTextBox() };
			cplTextBox[] fb = { tb_fb0 = new cplTextBox(), tb_fb1 = new cplTextBox(), tb_fb2 = new cplTextBox(), tb_fb3 = new cplTextBox(), tb_fb4 = new cplTextBox() };
			string[] side = { "Vorgabe", "Unten", "Rechts", "Oben", "Links" };
			for (int i = 0; i < 5; i++)
			{
				Put(gb6, lbl[i], "lbl_b" + i, 12, 47 + 24 * i, 90, 16, side[i]);
				Put(gb6, b[i], "tb_b" + i, 108, 44 + 24 * i, 81, 20);
				Put(gb7, fb[i], "tb_fb" + i, 12, 44 + 24 * i, 81, 20);
			}
			Put(tab_param, gb8 = new GroupBox(), "gb8", 6, 260, 345, 170, "Gleichartig");
			Put(gb8, lb_cogenial = new ListBox(), "lb_cogenial", 12, 18, 321, 108);
			lb_cogenial.SelectionMode = SelectionMode.MultiSimple;
			Put(gb8, btn_take = new Button(), "btn_take", 233, 134, 100, 23, "Übernehmen");

			// Profile: the frame, sash and infill popups
			Put(tab_profile, athFlowLayoutForPopup1 = new CplFlowLayoutForPopup(), "athFlowLayoutForPopup1", 3, 3, 351, 530);
			athFlowLayoutForPopup1.FlowDirection = FlowDirection.TopDown;
			athFlowLayoutForPopup1.WrapContents = false;
			CplModalPopup[] pop = { athModalPopup1 = new CplModalPopup(), athModalPopup2 = new CplModalPopup(), athModalPopup3 = new CplModalPopup() };
			string[] popText = { "Rahmen", "Flügel", "Füllung" }, popTag = { "btn_frame", "btn_sash", "btn_infill" };
			int[] popH = { 300, 160, 110 };
			for (int i = 0; i < 3; i++)
			{
				pop[i].Name = "athModalPopup" + (i + 1);
				pop[i].Size = new Size(330, 26);
				pop[i].AutoSize = true;
				pop[i].InternalButton.Text = popText[i];
				pop[i].InternalButton.Tag = popTag[i];
				pop[i].InternalGroupBox.Size = new Size(323, popH[i]);
				athFlowLayoutForPopup1.Controls.Add(pop[i]);
			}
			athModalPopup2.InternalGroupBox.Tag = "gb_ig1";
			athModalPopup3.InternalGroupBox.Tag = "gb_ig2";
			GroupBox frame = athModalPopup1.InternalGroupBox, sash = athModalPopup2.InternalGroupBox, infill = athModalPopup3.InternalGroupBox;
			Put(frame, gb12 = new GroupBox(), "gb12", 8, 12, 306, 150, "Falztiefe");
			Put(frame, gb13 = new GroupBox(), "gb13", 8, 166, 306, 124, "Einspannung Fassade");
			int row = 0;
			foreach (var (l, t, n, txt) in new (Label, cplTextBox, string, string)[] { (lbl_frame_sash = new Label(), tb_frame_sash = new cplTextBox(), "sash", "zu Flügel"),
				(lbl_frame_bottom = new Label(), tb_frame_bottom = new cplTextBox(), "bottom", "zu Flügel unten"), (lbl_frame_door = new Label(), tb_frame_door = new cplTextBox(), "door", "zu Türflügel unten"),
				(lbl_frame_fix = new Label(), tb_frame_fix = new cplTextBox(), "fix", "Glasfalz Rahmen"), (lbl_frame_bar = new Label(), tb_frame_bar = new cplTextBox(), "bar", "Glasfalz Rahmensprosse") })
			{
				Put(gb12, l, "lbl_frame_" + n, 12, 22 + 25 * row, 150, 16, txt);
				Put(gb12, t, "tb_frame_" + n, 190, 19 + 25 * row++, 81, 20);
			}
			Put(gb13, chk_is_fixing = new CheckBox(), "chk_is_fixing", 12, 18, 20, 20);
			Put(gb13, chk_sill_fixing = new CheckBox(), "chk_sill_fixing", 80, 18, 120, 20, "Unten");
			row = 0;
			foreach (var (l, t, n, txt) in new (Label, cplTextBox, string, string)[] { (lbl_frame_thick = new Label(), tb_frame_thick = new cplTextBox(), "thick", "Dicke"),
				(lbl_frame_width = new Label(), tb_frame_width = new cplTextBox(), "width", "Breite"), (lbl_frame_vt = new Label(), tb_frame_vt = new cplTextBox(), "vt", "Versatz") })
			{
				Put(gb13, l, "lbl_frame_" + n, 12, 46 + 25 * row, 150, 16, txt);
				Put(gb13, t, "tb_frame_" + n, 190, 43 + 25 * row++, 81, 20);
			}
			row = 0;
			foreach (var (l, t, n, txt) in new (Label, cplTextBox, string, string)[] { (lbl_sash_frame = new Label(), tb_sash_frame = new cplTextBox(), "frame", "zu Rahmen"),
				(lbl_sash_bottom = new Label(), tb_sash_bottom = new cplTextBox(), "bottom", "zu Rahmen unten"), (lbl_sash_door = new Label(), tb_sash_door = new cplTextBox(), "door", "zu Türrahmen unten"),
				(lbl_sash_fix = new Label(), tb_sash_fix = new cplTextBox(), "fix", "Glasfalz Flügel"), (lbl_sash_bar = new Label(), tb_sash_bar = new cplTextBox(), "bar", "Glasfalz Flügelsprosse") })
			{
				Put(sash, l, "lbl_sash_" + n, 20, 24 + 25 * row, 150, 16, txt);
				Put(sash, t, "tb_sash_" + n, 198, 21 + 25 * row++, 81, 20);
			}
			row = 0;
			foreach (var (l, t, n, txt) in new (Label, cplTextBox, string, string)[] { (lbl_infill_thick = new Label(), tb_infill_thick = new cplTextBox(), "thick", "Dicke"),
				(lbl_infill_inset = new Label(), tb_infill_inset = new cplTextBox(), "inset", "Einstand"), (lbl_infill_vt = new Label(), tb_infill_vt = new cplTextBox(), "vt", "Versatz") })
			{
				Put(infill, l, "lbl_infill_" + n, 20, 24 + 25 * row, 150, 16, txt);
				Put(infill, t, "tb_infill_" + n, 198, 21 + 25 * row++, 81, 20);
			}

			// Achsen
			Put(tab_axis, gb9 = new GroupBox(), "gb9", 6, 6, 345, 400, "Achsen");
			Put(gb9, lb_ax_lst = new ListBox(), "lb_ax_lst", 15, 20, 315, 108);
			Put(gb9, chk_colin_equal = new CheckBox(), "chk_colin_equal", 15, 134, 200, 20, "Colinear gleich");
			Put(gb9, gb10 = new GroupBox(), "gb10", 15, 158, 315, 125, "Position");
			Put(gb10, radio_div_mod = new RadioButton(), "radio_div_mod", 8, 19, 130, 20, "Durch Punkt");
			Put(gb10, radio_is_dlo = new RadioButton(), "radio_is_dlo", 142, 19, 150, 20, "Gleiche Lichte");
			Put(gb10, lbl_rel = new Label(), "lbl_rel", 8, 47, 85, 16, "Relativ");
			Put(gb10, tb_rel = new cplTextBox(), "tb_rel", 97, 44, 81, 20);
			Put(gb10, lbl_abs = new Label(), "lbl_abs", 8, 72, 85, 16, "Abstand");
			Put(gb10, tb_abs = new cplTextBox(), "tb_abs", 97, 69, 81, 20);
			Put(gb10, lbl_offset = new Label(), "lbl_offset", 8, 97, 85, 16, "Verschiebung");
			Put(gb10, tb_offset = new cplTextBox(), "tb_offset", 97, 94, 81, 20);
			Put(gb9, gb11 = new GroupBox(), "gb11", 15, 290, 315, 100, "Parameter");
			Put(gb11, lbl_b0_2 = new Label(), "lbl_b0_2", 8, 20, 85, 16, "Breite");
			Put(gb11, tb_b0_2 = new cplTextBox(), "tb_b0_2", 97, 17, 81, 20);
			Put(gb11, lbl_depth_2 = new Label(), "lbl_depth_2", 8, 45, 85, 16, "Tiefe");
			Put(gb11, tb_depth_2 = new cplTextBox(), "tb_depth_2", 97, 42, 81, 20);
			Put(gb11, lbl_vt_2 = new Label(), "lbl_vt_2", 8, 70, 85, 16, "Versatz");
			Put(gb11, tb_vt_2 = new cplTextBox(), "tb_vt_2", 97, 67, 81, 20);
			Put(gb11, chk_all_equal = new CheckBox(), "chk_all_equal", 200, 18, 110, 20, "Alle gleich");

			// Verwaltung
			Put(tab_admin, gb_prop = new GroupBox(), "gb_prop", 8, 15, 338, 174, "Eigenschaften");
			Put(gb_prop, lbl100 = new Label(), "lbl100", 16, 24, 80, 16, "Name");
			Put(gb_prop, lbl_name = new CplNameLabel(), "lbl_name", 100, 24, 218, 16);
			Put(gb_prop, lbl_folder = new Label(), "lbl_folder", 16, 50, 80, 16, "Ordner");
			Put(gb_prop, lbl_prodsys = new CplProdSysLabel(), "lbl_prodsys", 100, 50, 218, 16);
			Put(gb_prop, lbl_label = new Label(), "lbl_label", 16, 77, 80, 16, "Bezeichnung");
			Put(gb_prop, cb_country = new CplCountryComboBox(), "cb_country", 103, 74, 173, 21);
			Put(gb_prop, btn_label_edit = new CplLabelEditButton(), "btn_label_edit", 282, 73, 36, 23, "...");
			Put(gb_prop, tb_label = new CplLabelTextBox(), "tb_label", 103, 103, 215, 20);
			Put(gb_prop, lbl_order = new Label(), "lbl_order", 16, 132, 80, 16, "Artikel");
			Put(gb_prop, tb_order = new cplTextBox(), "tb_order", 103, 129, 215, 20);
			row = 0;
			foreach (var (bt, n, txt) in new (Button, string, string)[] { (btn_restore = new Button(), "btn_restore", "Holen..."), (btn_save = new Button(), "btn_save", "Speichern..."),
				(btn_object = new Button(), "btn_object", "Objekt <"), (btn_preset = new Button(), "btn_preset", "Als Vorgabe"), (btn_preset_rem = new Button(), "btn_preset_rem", "Vorgabe entfernen"), (btn_reset = new Button(), "btn_reset", "Reset") })
				Put(tab_admin, bt, n, 226, 223 + 29 * row++, 120, 23, txt);

			// events
			displayImage1.MouseDown += displayImage1_MouseDown;
			elemPlusBtn.Click += elemPlusBtn_Click;
			btn_layer.Click += btn_layer_Click;
			txtgen_btn.Click += txtgen_btn_Click;
			TabCtrl.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
			radio_weather.Click += radio_weather_Click;
			radio_room.Click += radio_room_Click;
			lb_obj.SelectedIndexChanged += lb_obj_SelectedIndexChanged;
			chk_mark.CheckedChanged += chk_mark_CheckedChanged;
			chk_is_frame.CheckedChanged += chk_is_frame_CheckedChanged;
			chk_is_symbol.CheckedChanged += chk_is_symbol_CheckedChanged;
			cb_field.SelectedIndexChanged += cb_field_SelectedIndexChanged;
			cb_variant.SelectedIndexChanged += cb_variant_SelectedIndexChanged;
			radio_fld_g.Click += radio_fld_g_Click;
			radio_fld_h.Click += radio_fld_h_Click;
			radio_fld_v.Click += radio_fld_v_Click;
			radio_fld_var.Click += radio_fld_var_Click;
			btn_fld_cut.Click += btn_fld_cut_Click;
			tb_depth.Validating += tb_depth_Validating;
			tb_vt.Validating += tb_vt_Validating;
			tb_b0.Validating += tb_b0_Validating;
			tb_b1.Validating += tb_b1_Validating;
			tb_b2.Validating += tb_b2_Validating;
			tb_b3.Validating += tb_b3_Validating;
			tb_b4.Validating += tb_b4_Validating;
			chk_b_var.CheckedChanged += chk_b_var_CheckedChanged;
			tb_fb0.Validating += tb_fb0_Validating;
			tb_fb1.Validating += tb_fb1_Validating;
			tb_fb2.Validating += tb_fb2_Validating;
			tb_fb3.Validating += tb_fb3_Validating;
			tb_fb4.Validating += tb_fb4_Validating;
			chk_fb_var.CheckedChanged += chk_fb_var_CheckedChanged;
			lb_cogenial.SelectedIndexChanged += lb_cogenial_SelectedIndexChanged;
			btn_take.Click += btn_take_Click;
			athModalPopup1.InternalButton.Click += athModalPopup1_InternalButton_Click;
			athModalPopup2.InternalButton.Click += athModalPopup2_InternalButton_Click;
			athModalPopup3.InternalButton.Click += athModalPopup3_InternalButton_Click;
			tb_frame_sash.Validating += tb_frame_sash_Validating;
			tb_frame_bottom.Validating += tb_frame_bottom_Validating;
			tb_frame_door.Validating += tb_frame_door_Validating;
			tb_frame_fix.Validating += tb_frame_fix_Validating;
			tb_frame_bar.Validating += tb_frame_bar_Validating;
			chk_is_fixing.CheckedChanged += chk_is_fixing_CheckedChanged;
			chk_sill_fixing.CheckedChanged += chk_sill_fixing_CheckedChanged;
			tb_frame_thick.Validating += tb_frame_thick_Validating;
			tb_frame_width.Validating += tb_frame_width_Validating;
			tb_frame_vt.Validating += tb_frame_vt_Validating;
			tb_sash_frame.Validating += tb_sash_frame_Validating;
			tb_sash_bottom.Validating += tb_sash_bottom_Validating;
			tb_sash_door.Validating += tb_sash_door_Validating;
			tb_sash_fix.Validating += tb_sash_fix_Validating;
			tb_sash_bar.Validating += tb_sash_bar_Validating;
			tb_infill_thick.Validating += tb_infill_thick_Validating;
			tb_infill_inset.Validating += tb_infill_inset_Validating;
			tb_infill_vt.Validating += tb_infill_vt_Validating;
			lb_ax_lst.SelectedIndexChanged += lb_ax_lst_SelectedIndexChanged;
			chk_colin_equal.CheckedChanged += chk_colin_equal_CheckedChanged;
			radio_div_mod.Click += radio_div_mod_Click;
			radio_is_dlo.Click += radio_is_dlo_Click;
			tb_rel.Validating += tb_rel_Validating;
			tb_abs.Validating += tb_abs_Validating;
			tb_offset.Validating += tb_offset_Validating;
			chk_all_equal.CheckedChanged += chk_all_equal_CheckedChanged;
			tb_b0_2.Validating += tb_b0_2_Validating;
			tb_depth_2.Validating += tb_depth_2_Validating;
			tb_vt_2.Validating += tb_vt_2_Validating;
			btn_restore.Click += btn_restore_Click;
			btn_save.Click += btn_save_Click;
			btn_object.Click += btn_object_Click;
			btn_preset.Click += btn_preset_Click;
			btn_preset_rem.Click += btn_preset_rem_Click;
			btn_reset.Click += btn_reset_Click;
			cb_country.SelectedIndexChanged += cb_country_SelectedIndexChanged;
			btn_label_edit.Click += btn_label_edit_Click;
			tb_label.Validating += tb_label_Validating;
			tb_order.Validating += tb_order_Validating;

			panel4.Location = new Point(575, 585);
			AcceptButton = btn_OK;
			ClientSize = new Size(817, 618);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Name = "ElemDlg";
			Text = "Element";
			ResumeLayout(false);
		}
	}
}
