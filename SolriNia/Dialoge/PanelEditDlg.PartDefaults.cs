/*
 * Fills the panel edit dialog from the selected panel's stored data. part_defaults opens the
 * panel's part data and its sheet data, and makes sure the layer item "SN" exists. It picks the
 * current layer from the saved dialog setting and reads that layer's material, thickness and
 * sandwich values. It then rebuilds or refreshes the layer grid, writes the summed layer thickness
 * to the sheet data, sets which controls are enabled and shows the first warning that applies.
 * m_defaults_is_running is raised for the whole call, and both data pointers are closed at the
 * end.
 */
namespace SolriNia.Dialoge {
   using System;
   using System.Collections;
   using System.Windows.Forms;
   using CplStrArr = System.Collections.Generic.List<string>;  // keyList, Proj_Xref_sheetList
   using KeyArr    = System.Collections.Generic.List<int>;
   using Cpl_Net;
   using LanlaVo;
   using SolriNia.Basics;
   using SolriNia.Controls;

   public partial class PanelEditDlg: CplForm {
#region ======================== INITIAL PANEL ================================
      /// <summary>
      /// When dgv_updated is true the grid is cleared and its columns are recreated for the current
      /// overhang method; when false the existing columns stay and only the row contents are
      /// refreshed.
      /// </summary>
      public void part_defaults(bool dgv_updated) {
         // Raised here and lowered only after image() and the pointer closes, so it spans every
         // control change made below.
         m_defaults_is_running = true;
         Ename panel_en = new Ename();
         DtaFilePointer panel_dfp = new DtaFilePointer();
         // If editObj yields no PANEL object, panel_dfp stays the empty pointer created above, and
         // the sheet pointer is opened with the unset panel_en.
         if (Main.editObj(ref panel_en,"PANEL"))
            panel_dfp = DtaFilePointer.open(DtaType.Part,DtaFilePointer.kReadWrite,panel_en,null);
         DtaFilePointer sheet_dfp = DtaFilePointer.open(DtaType.Sheet,DtaFilePointer.kReadWrite,panel_en);

         ath_panel_sn_gen(panel_en);

         // A missing SN item is replaced by an empty one, passed through
         // ath_panel_resin_enable_chk and stored back, so the panel carries an SN entry after this
         // step.
         DataItem layer_di = panel_dfp.get("SN");
         if (layer_di==null)
            layer_di = new DataItem();

         ath_panel_resin_enable_chk(layer_di);

         panel_dfp.set("SN",layer_di);

         // Layer keys are collected, empty keys are removed and the rest sorted; this sorted order
         // decides which layers count as first and last below, and which grid row gets selected.
         object[] ref_arr = new object[0]; if (layer_di!=null) layer_di.getKeyList(ref ref_arr);
         ref_arr = CplArray.Remove<object>(ref_arr,"");
         Array.Sort(ref_arr);
         int ref_sel = -1;

         // The last selected layer comes from the dialog configuration. If it is not among the
         // current keys, the lowest key is used instead: a saved 4 with keys {1,2,3} gives 1. With
         // no keys, the configured value is kept.
         Main.cfgGet(new object[] {"*PANEL_EDIT*","SNR"},ref ref_sel);
         if (ref_arr.Length>0 && !CplArray.Contains<object>(ref_arr,ref_sel))
            ref_sel = (int)ref_arr[0];
         // The material defaults to "AL" unless the selected layer stores its own MAT.
         string ref_mat = "AL";
         if (ref_sel != -1) layer_di.get(new object[] {ref_sel,"MAT"},ref ref_mat);
         double ref_x = 0;
         if (panel_dfp!=null) panel_dfp.get("REF",ref ref_x);

         double ref_dx = 0;
         DataKey di_key;
         if (ref_sel != -1) layer_di.get(new object[] {ref_sel,"DX"},ref ref_dx);
         double ref_dxe = ref_dx;
         if (ref_sel != -1) layer_di.get(new object[] {ref_sel,"DXE"},ref ref_dxe);

         // Thickness comes from the layer's own D value; if D is missing, Main.sheetCsD0 derives
         // it from the layer's GEN sub-item. is_layer_default records whether either source
         // succeeded.
         bool is_layer_default = false;
         double ref_d = 0;
         if (ref_sel != -1 && layer_di!=null) {
            is_layer_default = layer_di.get(new object[] {ref_sel,"D"},ref ref_d);
            if (!is_layer_default) {
               di_key = new DataKey();
               di_key.set(new object[] {ref_sel,"GEN"});
               DataItem gen_di = layer_di.get(di_key);
               is_layer_default = Main.sheetCsD0(ref ref_d,gen_di);
            } }

         bool is_sw = false;
         bool is_sw_t = false;
         bool is_sw_d = false;
         bool is_sw_ang = false;
         double sw_t = 0;
         double sw_d = 0;
         double sw_ang = 0;
         // Sandwich values are read from the panel data under SN, layer, key.
         if (ref_sel != -1) {
            is_sw_t    = panel_dfp.get(new object[] {"SN",ref_sel,"SW_T"},   ref sw_t);
            is_sw_d    = panel_dfp.get(new object[] {"SN",ref_sel,"SW_D"},   ref sw_d);
            is_sw_ang  = panel_dfp.get(new object[] {"SN",ref_sel,"SW_ANG"}, ref sw_ang);
         }
         // The sandwich counts as present only when SW_T, SW_D and SW_ANG were all found.
         is_sw = is_sw_t && is_sw_d  && is_sw_ang;

         // GLPK mode is on when the configuration flag IS_GLPK is set, or when a value E can be
         // read from the configuration as an Ename.
         bool glpk_active = false;
         Main.cfgGet(new object[] {"*PANEL_EDIT*","IS_GLPK"},ref glpk_active);
         Ename glpk_en = new Ename();
         if (Main.cfgGet(new object[] {"*PANEL_EDIT*","E"},ref glpk_en))
            glpk_active = true;

         // A selected layer without an EVAL entry is treated as evaluable (1); with no selected
         // layer, ref_eval stays 0.
         int ref_eval = 0;
         if (ref_sel != -1 && !layer_di.get(new object[] {ref_sel,"EVAL"},ref ref_eval))
            ref_eval = ref_sel==-1 ? 0 : 1;

         // The sandwich option needs a selected layer, a non-empty result from
         // ath_panel_sandwich_enable, a material accepted by Main.matEdgeEnable, and the selected
         // layer being first or last in sorted order. With keys {1,2,3}, layers 1 and 3 qualify
         // but 2 does not. The single & evaluates all three operands.
         bool enable_sandwich = false;
         bool enable_sandwich2 = ref_sel!=-1 &
                                 ath_panel_sandwich_enable(panel_en).Length>0 &
                                 Main.matEdgeEnable(ref_mat);
         bool enable_sandwich3 = false;
         if (ref_arr.Length>0)
            enable_sandwich3 = ref_sel==(int)ref_arr[0] || ref_sel==(int)ref_arr[ref_arr.Length-1];
         enable_sandwich = enable_sandwich2 && enable_sandwich3;

         // Starts as the drawing's unit and may be replaced by lobjUnit with the unit read from
         // the panel data; a difference between the two triggers the unit warning below.
         lUnit file_unit = Main.acadUnitGet();
         Main.lobjUnit(panel_dfp.get(null),ref file_unit);
         // The resolved layer is saved back so the next call starts from it.
         if (ref_sel!=-1) {
            Main.cfgSet(new object[] {"*PANEL_EDIT*","SNR"},ref_sel);
         }
         // The overhang method (V, L or R) selects the row layout requested from ath_panel_sn_lst.
         // The column block below tests the same conditions, so the two must stay in step. Without
         // GLPK mode, or with any other method, the L layout is requested but one plain overhang
         // column is shown.
         string cnsl_method="";
         Main.cfgGet(new object[] {"*PANEL_EDIT*","PARM","CNS"},ref cnsl_method);
         ArrayList sn_lst= new ArrayList();
         if      (glpk_active && cnsl_method=="V") sn_lst = ath_panel_sn_lst(panel_dfp.get(null),false,13);
         else if (glpk_active && cnsl_method=="L") sn_lst = ath_panel_sn_lst(panel_dfp.get(null),false,0x05);

         else if (glpk_active && cnsl_method=="R") sn_lst = ath_panel_sn_lst(panel_dfp.get(null),false,0x09);
         else                                      sn_lst = ath_panel_sn_lst(panel_dfp.get(null),false,0x05);
         // Columns are built in this order: layer, then two overhang columns for V, one left for
         // L, one right for R, or one plain column otherwise, then material. column_prop is
         // reused, so each column inherits every setting not changed before it.
         if (dgv_updated) {
            CplColumnProp column_prop = new CplColumnProp();
            column_prop.baseUnits = file_unit;
            column_prop.format    = Main.lunits();
            column_prop.type      = CplDataGridView.DataType.kFloat;
            column_prop.prec      = 2;
            column_prop.flag      = 0x4f;
            column_prop.align     = CplColumnProp.ColumnAlign.A_MiddleCenter;
            sn_lst_dgv.Clear();
            sn_lst_dgv.InsertColumn(Main.getMsg("ATH_DCL_ST3D_081","Schicht"),
                                     70,CplDataGridView.ColumnType.kTextbox,null,column_prop);

            if      (glpk_active && cnsl_method=="V") {
               column_prop.flag = 0x49;
               sn_lst_dgv.InsertColumn(Main.getMsg("ATH_PANEL_015","Überstand links"),new object[]{DataGridViewAutoSizeColumnMode.Fill,50,70},CplDataGridView.ColumnType.kTextbox,null,column_prop);
               sn_lst_dgv.InsertColumn(Main.getMsg("ATH_PANEL_016","Überstand rechts"),new object[]{DataGridViewAutoSizeColumnMode.Fill,50,70},CplDataGridView.ColumnType.kTextbox,null,column_prop);
            }
            else if (glpk_active && cnsl_method=="L") {
               column_prop.flag = 0x49;
               sn_lst_dgv.InsertColumn(Main.getMsg("ATH_PANEL_015","Überstand links"),new object[]{DataGridViewAutoSizeColumnMode.Fill,50,70},CplDataGridView.ColumnType.kTextbox,null,column_prop);
            }
            else if (glpk_active && cnsl_method=="R") {
               column_prop.flag = 0x49;
               sn_lst_dgv.InsertColumn(Main.getMsg("ATH_PANEL_016","Überstand rechts"),new object[]{DataGridViewAutoSizeColumnMode.Fill,50,70},CplDataGridView.ColumnType.kTextbox,null,column_prop);
            }
            else {
               column_prop.flag = 0x49;
               sn_lst_dgv.InsertColumn(Main.getMsg("ATH_PANEL_017","Überstand"),new object[]{DataGridViewAutoSizeColumnMode.Fill,50,70},CplDataGridView.ColumnType.kTextbox,null,column_prop);
            }
            // Flag, type and alignment are reset because the same column_prop object was set up
            // for the float columns above.
            column_prop.flag      = 0x00;
            column_prop.type      = CplDataGridView.DataType.kString;
            column_prop.align     = CplColumnProp.ColumnAlign.A_MiddleLeft;
            sn_lst_dgv.InsertColumn(Main.getMsg("ATH_DCL_ST3D_036","Material"),new object[]{DataGridViewAutoSizeColumnMode.Fill,50,120},CplDataGridView.ColumnType.kTextbox,null,column_prop);
         }
         // Rows are overwritten in place and any surplus rows beyond the new count are removed,
         // which keeps the columns intact when dgv_updated is false.
         for (int i0=0;i0<sn_lst.Count;i0++)
            sn_lst_dgv.UpdateLine(i0,(object[])sn_lst[i0]);
         sn_lst_dgv.RemoveLinesFrom(sn_lst.Count);
         // The position of the selected key in the sorted key array is used directly as the grid
         // row index; no row is selected when rowChanged is set.
         int ndx= CplArray.Contains<object>(ref_arr,ref_sel) ? CplArray.IndexOf<object> (ref_arr,ref_sel) : -1;
         if (ndx!=-1 && !rowChanged) {//this sets default cell
              sn_lst_dgv.CurrentCell = sn_lst_dgv.Rows[ndx].Cells[0];
              sn_lst_dgv.Rows[ndx].Selected = true;
         }
// file data
         double ref_d_sum = 0.0;
         double ref_ds_sum = 0.0;
         foreach (int i0 in ref_arr) {
            int ref_key = i0;
            double ref_d_val = 0;
            layer_di.get(new object[] {ref_key,"D"},ref ref_d_val);
            ref_d_sum += ref_d_val;
            ref_ds_sum += ref_d_val;
            double ref_d_offset = 0;
            layer_di.get(new object[] {ref_key,"SW_D"},ref ref_d_offset);
            ref_ds_sum += ref_d_offset;
         }
         // Only the plain sum is written to the sheet data as D.
         if (sheet_dfp!=null) sheet_dfp.set("D",ref_d_sum);
         string ref_str = "";
         // Both totals are converted into the file unit and formatted with one decimal. The second
         // label is filled only when the SW_D offsets change the total; otherwise it is cleared.
         double d_in_unit = ref_d_sum;
         Main.acad_unit_cv(ref d_in_unit,file_unit);
         Methods.LabelFormatVal(ref ref_str,d_in_unit,"kFloat",1,Main.lunits(),false);
         gd_lbl.Text = ref_str;
         if (ref_d_sum!=ref_ds_sum) {
            ref_str = "";
            double ds_in_unit = ref_ds_sum;
            Main.acad_unit_cv(ref ds_in_unit,file_unit);
            Methods.LabelFormatVal(ref ref_str,ds_in_unit,"kFloat",1,Main.lunits(),false);
            gds_lbl.Text = ref_str;
         }
         else
            gds_lbl.Text = "";

// enable/disable controls and set state
         if (ref_arr.Length>0) {
            sn_rem_context_item.Enabled = true;
            edit_context_item.Enabled = true;
            mat_tree_context_item.Enabled = true;
            for (int i=0;i<sn_lst_dgv.RowCount;i++)sn_lst_dgv.setReadOnly(i,1,ref_sel==-1);
            eval_chk.Checked = ref_eval==1;
            defaults0();
// sandwich
            is_sandwich_chk.Enabled = enable_sandwich;

            string cons_str = "";
            layer_di.get(new object[] {ref_sel,"GEN","SCONS"},ref cons_str);
            // Column 0 becomes read-only when the selected layer's GEN SCONS value is "BOND".
            for (int i=0;i<sn_lst_dgv.RowCount;i++)sn_lst_dgv.setReadOnly(i,0,ref_sel!=-1 && cons_str=="BOND");

            // The sandwich fields show the stored values only when all three were found; otherwise
            // they are emptied and disabled, while the checkbox may still be enabled.
            if (is_sw) {
               is_sandwich_chk.Checked = true;
               sw_t_tb.setVal(sw_t);
               sw_t_tb.Enabled = true;
               sw_d_tb.setVal(sw_d);
               sw_d_tb.Enabled = true;
               sw_ang_tb.setVal(sw_ang);
               sw_ang_tb.Enabled = true;
            }
            else {
               is_sandwich_chk.Checked = false;
               sw_t_tb.Text = ""; sw_t_tb.Enabled = false;
               sw_d_tb.Text = ""; sw_d_tb.Enabled = false;
               sw_ang_tb.Text = ""; sw_ang_tb.Enabled = false;
            }
            eval_chk.Enabled = true;
         }
         else {
            // Without layers, context items are turned off, columns 0 to 2 are made read-only, and
            // the sandwich and evaluation controls are cleared and disabled.
            sn_rem_context_item.Enabled = false;
            edit_context_item.Enabled = false;
            mat_tree_context_item.Enabled = false;
            for (int i=0;i<sn_lst_dgv.RowCount;i++)sn_lst_dgv.setReadOnly(i,0,true);
            for (int i=0;i<sn_lst_dgv.RowCount;i++)sn_lst_dgv.setReadOnly(i,1,true);
            for (int i=0;i<sn_lst_dgv.RowCount;i++)sn_lst_dgv.setReadOnly(i,2,true);

            is_sandwich_chk.Checked = false;
            is_sandwich_chk.Enabled = false;

            sw_t_tb.Text = ""; sw_t_tb.Enabled = false;
            sw_d_tb.Text = ""; sw_d_tb.Enabled = false;
            sw_ang_tb.Text = ""; sw_ang_tb.Enabled = false;
            eval_chk.Enabled = false;
         }
// message
         bool eval_tp_cp = false;
         // A layer counts as evaluable when its EVAL is anything but 0; a missing entry leaves -1
         // and therefore also counts.
         int acte_spaceSet = ath_panel_space_chk(panel_dfp);
         foreach (int i0 in ref_arr) {
           int eval_sn = -1;
           layer_di.get(new object[] {i0,"EVAL"},ref eval_sn);
           if (eval_sn!=0) eval_tp_cp = true;
         }
         string str = "";
         MatMgr mgr = new MatMgr();
         // Only the first matching condition is reported, in this order: no layers, SPACE as outer
         // layer (bit 0x01 of ath_panel_space_chk), SPACE as adjacent layer (bit 0x02), no
         // evaluable layer, drawing unit differing from the file unit. error_pb is shown for each
         // of these and hidden when none applies.
         if (ref_arr.Length==0) {
           msg_lbl.Text = Main.getMsg("ATH_PANEL_010","Keine Schichten definiert");
           error_pb.Visible = true;
         }
         else if ((acte_spaceSet&0x01)==0x01) {
             str = mgr.matLabel("SPACE")+" "+Main.getMsg("ATH_PANEL_011","als äußere Schicht");
             msg_lbl.Text = str;
             error_pb.Visible = true;
         }
         else if ((acte_spaceSet&0x02)==0x02) {
             str = mgr.matLabel("SPACE")+" "+Main.getMsg("ATH_PANEL_012","als benachbarte Schicht");
             msg_lbl.Text = str;
             error_pb.Visible = true;
         }
         else if (!eval_tp_cp) {
             msg_lbl.Text = Main.getMsg("ATH_PANEL_013","Keine auswertbare Schicht");
             error_pb.Visible = true;
         }
         else if (Main.acadUnitGet()!=file_unit) {
           // The unit name is looked up in Main.acadUnits() by the numeric value of file_unit.
           msg_lbl.Text = Main.getMsg("ATH_PANEL_018","Einheit Baugruppe")+": "+Main.acadUnits()[(int)file_unit];
           error_pb.Visible = true;
         }
         else {
           msg_lbl.Text = "";
           error_pb.Visible = false;
         }
         // image() runs before the pointers are closed and the running flag is lowered.
         image();
         DtaFilePointer.close(ref sheet_dfp);
         DtaFilePointer.close(ref panel_dfp);
         m_defaults_is_running = false;
      }
#endregion
    } // class PanelEditDlg
}// namespace
