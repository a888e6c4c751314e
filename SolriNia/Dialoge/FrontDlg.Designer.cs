using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : SolriNia.Basics.CplForm
    {
        public static bool m_elemValid = true;

        /// <summary>
        /// Where each control sits: a container, then its rows ('|'), each row's controls from the
        /// left. "name:w" gives a width, "name=Text" a text the catalog does not give. A popup's
        /// rows go into its section; gb_field1..3 are group boxes of their own.
        /// </summary>
        static readonly string[] s_layout = {
            "athFlowLayoutForPopup1: athModalPopup2 | athModalPopup1 | athModalPopup_Check1 | athModalPopup_Check8 | athModalPopup_Check2",
            "athModalPopup2: btn_width_pick tb_rough_width pb3 | btn_height_pick tb_rough_height pb4 | chk_is_left:20 btn_left_pick tb_rough_left"
                + " | chk_is_right:20 btn_right_pick tb_rough_right | chk_is_arch:20 btn_arch_pick tb_rough_arch | chk_is_ortho:200",
            "athModalPopup1: gb_div | gb_head | gb_sill",
            "gb_div: lbl_hor_nbr tb_hor_nbr pb2 | lbl_ver_nbr tb_ver_nbr pb1",
            "gb_head: chk_head_transom:90=Riegel chk_head_continuous:120 pb5 | btn_head_inset_pick tb_head_inset | lbl_head_mitre:70 chk_head_mitre_left:90 chk_head_mitre_right:90",
            "gb_sill: chk_sill_transom:90=Riegel chk_sill_continuous:120 pb6 | btn_sill_inset_pick tb_sill_inset | lbl_sill_mitre:70 chk_sill_mitre_left:90 chk_sill_mitre_right:90",
            "athModalPopup_Check1: chk_gap_equal | btn_head_pick tb_gap_head | btn_sill_pick tb_gap_sill | btn_left_pick2 tb_gap_left | btn_right_pick2 tb_gap_right",
            "athModalPopup_Check8: chk_main_equal | dgv_types:0,110 | gb_prop2",
            "gb_prop2: lbl_width3 tb_width | lbl_deduction tb_deduction | lbl_depth3 tb_depth | lbl_over:160 tb_over",
            "athModalPopup_Check2: gb_splice_splice | gb_splice_head | gb_splice_sill",
            "gb_splice_splice: dgv_splice_lst:0,90", "gb_splice_head: dgv_head_lst:0,70", "gb_splice_sill: dgv_sill_lst:0,70",
            "athFlowLayoutForPopup4: athModalPopup4 | athModalPopup5 | athModalPopup7 | athModalPopup8",
            "athModalPopup4: gb_mullion | gb_mullion2",
            "gb_mullion: cb_mullion_type:170 chk_mullion_equal:120",
            "gb_mullion2: lbl_width tb_mullion_width | lbl_depth tb_mullion_depth | lbl_gap tb_mullion_gap | lbl_stock tb_mullion_stock | chk_is_ssg1:290",
            "athModalPopup5: dgv_dist_lst_axis:0,160 | gb1",
            "gb1: chk_is_differ | lbl_width4 tb_width4 | lbl_depth4 tb_depth4 | lbl_gap4 tb_gap4 | lbl_stock4 tb_stock4 | chk_is_ssg3:290",
            "athModalPopup7: dgv_dist_lst_dlo:0,160", "athModalPopup8: dgv_dist_lst_dist:0,160",
            "athFlowLayoutForPopup5: athModalPopup9 | athModalPopup12 | athModalPopup11 | athModalPopup10",
            "athModalPopup9: gb_transom | gb_transom2",
            "gb_transom: cb_transom_type:170 chk_transom_equal:120",
            "gb_transom2: lbl_width2 tb_transom_width | lbl_depth2 tb_transom_depth | lbl_gap2 tb_transom_gap | lbl_stock2 tb_transom_stock | chk_is_ssg2:290",
            "athModalPopup12: dgv_dist_lst_axis2:0,160 | gb2",
            "gb2: chk_is_differ2 | lbl_width5 tb_width5 | lbl_depth5 tb_depth5 | lbl_gap5 tb_gap5 | lbl_stock5 tb_stock5 | chk_is_ssg4:290",
            "athModalPopup11: dgv_dist_lst_dlo2:0,160", "athModalPopup10: dgv_dist_lst_dist2:0,160",
            "athFlowLayoutForPopup3: athModalPopup_Check5 | athModalPopup_Check7 | athModalPopup_Check6",
            "athModalPopup_Check5: gb_field1 | gb_frame | gb_infill | btn_multiple btn_rem_group",
            "gb_field1: lbl_field_msg_field:200 pb_field | lbl_hor:220 tb_hor_field:50 | lbl_ver:220 tb_ver_field:50 | chk_is_head:20 lbl_head:200"
                + " | chk_is_sill:20 lbl_sill:200 | chk_is_transom_cont:20 lbl_transom:200 | chk_is_extend:20 lbl_mullion:120 chk_is_extend_full:120=ganz | btn_rem_field",
            "gb_frame: chk_is_frame:20 lbl_frame_label:200 btn_frame_edit:36",
            "gb_infill: chk_is_infill:20 cb_infill_txt:200 txtgen_btn:40,40 | lbl_infill_label:200 dp_infill_img",
            "athModalPopup_Check7: gb_field3", "gb_field3: lbl_field_msg_knewall:200 pb_knewall | lbl_hor3:220 tb_hor_knewall:50 | lbl_ver3:220 tb_ver_knewall:50 | btn_rem_knewall",
            "athModalPopup_Check6: gb_field2", "gb_field2: lbl_field_msg_headwall:200 pb_headwall | lbl_hor2:220 tb_hor_headwall:50 | lbl_ver2:220 tb_ver_headwall:50 | btn_rem_headwall",
            "gb_ssg: chk_is_ssglazing:290 | lbl_dx tb_dx | lbl_cover tb_cover",
            "athFlowLayoutForPopup2: athModalPopup6 | athModalPopup3 | athModalPopup_Check4 | athModalPopup_Check3",
            "athModalPopup6: gb_mullion3 | gb_transom4",
            "gb_mullion3: radio_is_mullion_dlo radio_is_mullion_dist", "gb_transom4: radio_is_transom_dlo radio_is_transom_dist",
            "athModalPopup3: gb_draw | gb_mullion4 | gb_transom5",
            "gb_draw: btn_layer | chk_is_axis:140 chk_is_profil:140 | chk_is_field:140 chk_is_symbol:140 | chk_is_rough:140 chk_is_profil_hide:140",
            "gb_mullion4: cb_mullion_type2:170 chk_mullion_equal2:120 | lbl_mullion2 tb_mullion_splice2",
            "gb_transom5: cb_transom_type2:170 chk_transom_equal2:120 | lbl_transom2 tb_transom_splice2",
            "athModalPopup_Check4: lbl_style:100 lbl_suff:80 | chk_dim_axis:130 chk_is_style_axis:20 cb_style_axis:100 tb_suff_axis:50"
                + " | chk_dim_width:130 chk_is_style_width:20 cb_style_width:100 tb_suff_width:50 | chk_dim_dlo:130 chk_is_style_dlo:20 cb_style_dlo:100 tb_suff_dlo:50"
                + " | chk_dim_ro:130 chk_is_style_ro:20 cb_style_ro:100 tb_suff_ro:50 | chk_dim_frame:130 chk_is_style_frame:20 cb_style_frame:100 tb_suff_frame:50"
                + " | chk_dim_axro:130 chk_is_style_axro:20 cb_style_axro:100 tb_suff_axro:50 | lbl_dimtxt:100 lbl_heff:50 pb_annosymbol btn_dim_prop",
            "athModalPopup_Check3: chk_ldr_panel:150 btn_ldr_panel_edit:40,40 | lbl_tag tb_tag | gb_range | chk_ldr_splice:150 btn_ldr_splice_edit pb_splice lbl_splice_heff:50",
            "gb_range: radio_elev radio_infill",
            "tab_admin: gb_prop | btn_restore btn_save | btn_object btn_reset | btn_preset btn_preset_rem",
            "gb_prop: lbl100:80 lbl_name:200 | lbl_folder:280 | lbl_label:80 tb_label:170 btn_label_edit:36 | lbl_order:80 tb_order:170 | cb_country:120 lbl_prodsys:160",
        };

        /// <summary>
        /// Builds the controls: each control field of the dialog is created, placed by s_layout
        /// (the sections' popups in the pages' flow layouts, the preview right of the pages) and
        /// its handlers attached: a method named control_Event (control_Part_Event for a popup's
        /// InternalButton or InternalCheckBox) handles that control's event.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (FieldInfo f in typeof(FrontDlg).GetFields(all | BindingFlags.DeclaredOnly))
                if ((typeof(Control).IsAssignableFrom(f.FieldType) || typeof(ToolStripItem).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(ContextMenuStrip)) && f.GetValue(this) == null)
                {
                    object c = f.FieldType == typeof(ContextMenuStrip) ? new ContextMenuStrip(components) : Activator.CreateInstance(f.FieldType);
                    if (c is Control ctl) ctl.Name = f.Name; else ((ToolStripItem)c).Name = f.Name;
                    f.SetValue(this, c);
                }
            SuspendLayout();
            TabCtrl.SetBounds(3, 3, 370, 600);
            foreach (TabPage p in new[] { tab_main, tab_mullion, tab_transom, tab_field, tab_setting, tab_admin }) TabCtrl.TabPages.Add(p);
            lbl_obj_label.SetBounds(380, 6, 410, 18);
            displayImage1.SetBounds(380, 26, 410, 520);
            displayImage1.BorderStyle = BorderStyle.FixedSingle;
            lbl_error.SetBounds(380, 550, 410, 18);
            lbl_error.ForeColor = Color.Red;
            panel4.Location = new Point(560, 578);
            Controls.AddRange(new Control[] { TabCtrl, lbl_obj_label, displayImage1, lbl_error });
            panel1.Dock = DockStyle.Top; panel1.Height = 22;
            build_txt.Dock = DockStyle.Fill;
            panel1.Controls.Add(build_txt);
            frontPlusBtn.Dock = DockStyle.Bottom; frontPlusBtn.Text = "Erweitert...";
            gb_ssg.Dock = DockStyle.Top;
            foreach (var fl in new[] { athFlowLayoutForPopup1, athFlowLayoutForPopup2, athFlowLayoutForPopup3, athFlowLayoutForPopup4, athFlowLayoutForPopup5 })
            {
                fl.Dock = DockStyle.Fill; fl.FlowDirection = FlowDirection.TopDown; fl.WrapContents = false;
            }
            tab_main.Controls.AddRange(new Control[] { athFlowLayoutForPopup1, panel1, frontPlusBtn });
            tab_mullion.Controls.Add(athFlowLayoutForPopup4);
            tab_transom.Controls.Add(athFlowLayoutForPopup5);
            tab_field.Controls.Add(athFlowLayoutForPopup3);
            tab_setting.Controls.AddRange(new Control[] { athFlowLayoutForPopup2, gb_ssg });
            // The popups' header buttons take their texts through the RSC map by these tags.
            string[] tags = { "athModalPopup2 btn_rough", "athModalPopup1 btn_div", "athModalPopup_Check1 btn_gap", "athModalPopup_Check8 btn_receptor",
                "athModalPopup_Check2 btn_splice", "athModalPopup4 btn_mullion_prop", "athModalPopup5 btn_mullion_axis", "athModalPopup7 btn_mullion_dlo",
                "athModalPopup8 btn_mullion_dist", "athModalPopup9 btn_transom_prop", "athModalPopup12 btn_transom_axis", "athModalPopup11 btn_transom_dlo",
                "athModalPopup10 btn_transom_dist", "athModalPopup_Check5 btn_field", "athModalPopup_Check7 btn_knewall", "athModalPopup_Check6 btn_headwall",
                "athModalPopup6 btn_calc", "athModalPopup3 btn_draw", "athModalPopup_Check4 btn_dim", "athModalPopup_Check3 btn_ldr" };
            foreach (string t in tags)
            {
                var p = (CplModalPopup)Field(t.Split(' ')[0]);
                p.InternalButton.Tag = t.Split(' ')[1];
                p.AutoSize = true; p.Width = 330;
            }
            // Twice: the second pass places the group boxes with the heights the first gave them.
            for (int pass = 0; pass < 2; pass++)
            foreach (string spec in s_layout)
            {
                int i = spec.IndexOf(':');
                Control box = Ctl(spec.Substring(0, i));
                Control into = box is CplModalPopup pop ? pop.InternalGroupBox : box;
                int y = into is GroupBox ? 18 : 3, width = into is FlowLayoutPanel ? 330 : into is TabPage ? 350 : into.Width;
                foreach (string row in spec.Substring(i + 1).Split('|'))
                {
                    int x = 6, h = 0;
                    foreach (string item in row.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] nt = item.Split('=');
                        string[] nw = nt[0].Split(':');
                        Control c = Ctl(nw[0]);
                        if (nt.Length > 1) c.Text = nt[1];
                        if (into is FlowLayoutPanel) { into.Controls.Add(c); continue; }
                        Size s = c is GroupBox ? new Size(width - 12, c.Height) : c is CplDataGridView ? new Size(width - 12, 140) : c is CplDisplayImage ? new Size(64, 64)
                            : c is PictureBox ? new Size(16, 16) : c is cplTextBox ? new Size(70, 20) : c is ComboBox ? new Size(150, 21) : c is CheckBox ? new Size(150, 20)
                            : c is RadioButton ? new Size(130, 20) : c is Button && !(c is CplLabelEditButton) && !(c is CplTxtgenButton) ? new Size(120, 23) : c is Label ? new Size(120, 20) : c.Size;
                        if (nw.Length > 1)
                        {
                            string[] wh = nw[1].Split(',');
                            s = new Size(wh[0] == "0" ? width - 12 : int.Parse(wh[0]), wh.Length > 1 ? int.Parse(wh[1]) : s.Height);
                        }
                        if (c is Label l) l.TextAlign = ContentAlignment.MiddleLeft;
                        if (c is ComboBox cb && c != cb_infill_txt && !(c is CplCountryComboBox)) cb.DropDownStyle = ComboBoxStyle.DropDownList;
                        // The lists' rows come from the front; a row the user deletes is a removed axis or splice.
                        if (c is CplDataGridView dg) dg.AllowUserToAddRows = false;
                        c.SetBounds(x, y, s.Width, s.Height);
                        into.Controls.Add(c);
                        x += s.Width + 4; h = Math.Max(h, s.Height);
                    }
                    y += h + 4;
                }
                if (into is GroupBox) into.Size = new Size(box is CplModalPopup ? 323 : into.Width, y + 4);
            }
            // The lists' menus.
            string[] menus = { "context_axis: is_lock=Sperren dist_pick=Abstand_< axis_rem=Achse_entfernen unlock_all=Alle_entsperren",
                "context_dlo: is_lock=Sperren dist_pick=Abstand_< axis_add=Achse_einfügen equal_all=Alle_gleich unlock_all=Alle_entsperren",
                "context_dist: is_lock=Sperren dist_pick=Abstand_< axis_add=Achse_einfügen equal_all=Alle_gleich unlock_all=Alle_entsperren",
                "context_splice: rem=Entfernen", "context_head: rem=Entfernen", "context_sill: rem=Entfernen" };
            foreach (string m in menus)
                foreach (string suffix in m.StartsWith("context_a") || m.StartsWith("context_d") ? new[] { "", "2" } : new[] { "" })
                {
                    string menu = m.Substring(0, m.IndexOf(':')) + suffix;
                    var strip = (ContextMenuStrip)Field(menu);
                    foreach (string it in m.Substring(m.IndexOf(':') + 1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        var item = (ToolStripMenuItem)FieldObj(menu + "_" + it.Split('=')[0]);
                        item.Text = it.Split('=')[1].Replace('_', ' ');
                        item.CheckOnClick = it.StartsWith("is_lock");
                        strip.Items.Add(item);
                    }
                }
            foreach (string g in new[] { "axis", "dlo", "dist" })
            {
                ((Control)Field("dgv_dist_lst_" + g)).ContextMenuStrip = (ContextMenuStrip)Field("context_" + g);
                ((Control)Field("dgv_dist_lst_" + g + "2")).ContextMenuStrip = (ContextMenuStrip)Field("context_" + g + "2");
            }
            dgv_splice_lst.ContextMenuStrip = context_splice;
            dgv_head_lst.ContextMenuStrip = context_head;
            dgv_sill_lst.ContextMenuStrip = context_sill;
            foreach (var g in new[] { tab_main, tab_mullion, tab_transom, tab_field, tab_setting, tab_admin }) g.UseVisualStyleBackColor = true;
            ClientSize = new Size(796, 610);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            AcceptButton = btn_OK;
            CancelButton = btn_Cancel;
            // The handlers: control_Event, or control_Part_Event for a part of a popup.
            foreach (MethodInfo mi in typeof(FrontDlg).GetMethods(all | BindingFlags.DeclaredOnly))
            {
                ParameterInfo[] ps = mi.GetParameters();
                if (ps.Length != 2 || ps[0].ParameterType != typeof(object) || !typeof(EventArgs).IsAssignableFrom(ps[1].ParameterType)) continue;
                string name = mi.Name, target = null;
                for (int k = name.LastIndexOf('_'); k > 0 && target == null; k = name.LastIndexOf('_', k - 1))
                    if (FieldObj(name.Substring(0, k)) != null) target = name.Substring(0, k);
                if (target == null) continue;
                object o = FieldObj(target);
                string[] rest = name.Substring(target.Length + 1).Split('_');
                for (int k = 0; k < rest.Length - 1; k++) o = o.GetType().GetProperty(rest[k])?.GetValue(o);
                string ev = rest[rest.Length - 1] == "Clicked" ? "Click" : rest[rest.Length - 1];
                EventInfo ei = o?.GetType().GetEvent(ev);
                if (ei != null) ei.AddEventHandler(o, Delegate.CreateDelegate(ei.EventHandlerType, this, mi));
            }
            ResumeLayout(false);
        }

        /// <summary>The control, menu or menu item of the dialog named <paramref name="name"/>; null for none.</summary>
        object FieldObj(string name) { return GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(this); }
        Control Field(string name) { return FieldObj(name) as Control; }
        /// <summary>The control named <paramref name="name"/>, or a group box of that name made once for the layout.</summary>
        Control Ctl(string name)
        {
            Control c = Field(name);
            if (c == null && !m_layoutBoxes.TryGetValue(name, out c)) m_layoutBoxes[name] = c = new GroupBox { Name = name };
            return c;
        }
        readonly System.Collections.Generic.Dictionary<string, Control> m_layoutBoxes = new System.Collections.Generic.Dictionary<string, Control>();
    }
}
