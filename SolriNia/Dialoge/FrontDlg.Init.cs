/*
 * Sets up the front-element dialog when it opens. It applies input rules to the text boxes, builds
 * the columns of the splice, head, sill, type and distribution grids, and then loads stored
 * defaults. All text boxes share one cplEditProp, and all grid columns share one CplColumnProp;
 * each is edited in place between calls, so every setting carries over until it is reassigned.
 * Before the defaults load, the "*ELEM*" configuration is parked, an element is initialized to
 * fill m_infill_gen, and the parked value is put back. The "*FRONT*" configuration values MODE and
 * a per-mode sub-key then choose the tab and which defaults and popup open, and a DtaFilePointer
 * for the edited object is passed to image drawing and closed before the view is zoomed to
 * extents.
 */
using Cpl_Net;
using SolriNia.Basics;
using SolriNia.Controls;
using System.Windows.Forms;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : CplForm
    {
/// <summary>
/// Runs in a fixed order: control rules first, then the element init, then general defaults, then
/// mode-specific defaults, so the mode branches run only after every control has its edit flags and
/// columns.
/// </summary>
public override  void DlgInit()
 { 
            // The button's enabled state follows Main.dlAuthorized for the FrontPlus product
            // alone; nothing else in this method changes it.
            frontPlusBtn.Enabled = Main.dlAuthorized(AthenaProducts.FrontPlus);
         
      // One property object serves every text box below, and only fields reassigned before a call
      // differ from the previous call. So baseUnits DIM_DEZIMAL, set once here, also applies to
      // the integer and string boxes.
      cplEditProp prop = new cplEditProp();
      prop.baseUnits = lUnit.DIM_DEZIMAL;
      prop.type      = cplTextBox.type.kFloat;
      // Flags are passed to setEditFlags as plain numbers; the rough width, height, left and right
      // boxes get 71, while the arch box right after them gets 69.
      prop.flag      = 71;
      prop.prec      = 1;
      // getFormat's result is cast to lFormat, and because format is never reassigned it stays in
      // place for every later setEditFlags call in this method.
      prop.format    = (lFormat)getFormat();
         
      tb_rough_width .setEditFlags(prop);
      tb_rough_height.setEditFlags(prop);
      tb_rough_left  .setEditFlags(prop);
      tb_rough_right .setEditFlags(prop);

      // Only the flag changes here, so the arch box keeps type kFloat and precision 1 from the
      // rough-size boxes.
      prop.flag      = 69;
      tb_rough_arch  .setEditFlags(prop);
         
      // Switches to kInt with precision 0 for the horizontal and vertical count boxes; baseUnits
      // and format still hold the values set for the float boxes.
      prop.type   = cplTextBox.type.kInt;
      prop.flag   = 7;
      prop.prec   = 0;
      
      tb_hor_nbr   .setEditFlags(prop);
      tb_ver_nbr   .setEditFlags(prop);
      
      prop.type   = cplTextBox.type.kFloat;
      prop.flag   = 69; 
      prop.prec   = 1;
      
      tb_head_inset .setEditFlags(prop);
      tb_sill_inset .setEditFlags(prop);
         
      // This block, like those before the second mullion group, the transom and fifth groups, the
      // knee-wall and head-wall boxes and the tag and label boxes, assigns exactly the values
      // already in place, so each group reads on its own without changing the result.
      prop.type   = cplTextBox.type.kFloat;
      prop.flag   = 69; 
      prop.prec   = 1;
      
      tb_gap_head  .setEditFlags(prop);
      tb_gap_sill  .setEditFlags(prop);
      tb_gap_left  .setEditFlags(prop);
      tb_gap_right .setEditFlags(prop);

      prop.type   = cplTextBox.type.kFloat;
      prop.flag   = 71; 
      prop.prec   = 1;

      tb_width     .setEditFlags(prop);
      tb_depth     .setEditFlags(prop);
      
      // The deduction box differs from width and depth only in its flag, 69 instead of 71.
      prop.flag   = 69;
      tb_deduction .setEditFlags(prop);
      
      // The over box gets flag 65 while keeping kFloat and precision 1. The block before the
      // mullion boxes must set flag 71 again, or those boxes would inherit 65.
      prop.flag   = 65;
      tb_over      .setEditFlags(prop);
      

      prop.type   = cplTextBox.type.kFloat;
      prop.flag   = 71; 
      prop.prec   = 1;
      
      tb_mullion_width .setEditFlags(prop);
      tb_mullion_depth .setEditFlags(prop);
      tb_mullion_gap   .setEditFlags(prop);
      tb_mullion_stock .setEditFlags(prop);
      
      prop.type   = cplTextBox.type.kFloat;
      prop.flag   = 71; 
      prop.prec   = 1;
      
      tb_width4 .setEditFlags(prop);
      tb_depth4 .setEditFlags(prop);
      tb_gap4   .setEditFlags(prop);
      tb_stock4 .setEditFlags(prop);
      
      prop.type   = cplTextBox.type.kFloat;
      prop.flag   = 71; 
      prop.prec   = 1;
      
      tb_transom_width .setEditFlags(prop);
      tb_transom_depth .setEditFlags(prop);
      tb_transom_gap   .setEditFlags(prop);
      tb_transom_stock .setEditFlags(prop);
      
      
      prop.type   = cplTextBox.type.kFloat;
      prop.flag   = 71;
      prop.prec   = 1;
      
      tb_width5 .setEditFlags(prop);
      tb_depth5 .setEditFlags(prop);
      tb_gap5   .setEditFlags(prop);
      tb_stock5 .setEditFlags(prop);
      
      // The field, knee-wall and head-wall count boxes all use integer input with flag 7 and
      // precision 0, the same as the horizontal and vertical number boxes.
      prop.type   = cplTextBox.type.kInt;
      prop.flag   = 7;
      prop.prec   = 0;
      
      tb_hor_field .setEditFlags(prop);
      tb_ver_field .setEditFlags(prop);
      
      prop.type   = cplTextBox.type.kInt;
      prop.flag   = 7;
      prop.prec   = 0;

      tb_hor_knewall .setEditFlags(prop);
      tb_ver_knewall .setEditFlags(prop);
         
      prop.type   = cplTextBox.type.kInt;
      prop.flag   = 7;
      prop.prec   = 0;
      
      tb_hor_headwall .setEditFlags(prop);
      tb_ver_headwall .setEditFlags(prop);
      
      // tb_dx and tb_cover are the only text boxes given precision 2 and flag 64.
      prop.type   = cplTextBox.type.kFloat;
      prop.flag   = 64;
      prop.prec   = 2;
      
      tb_dx .setEditFlags(prop);
      tb_cover .setEditFlags(prop);

      // Precision drops back to 1 for the two splice boxes, and flag 65 matches tb_over.
      prop.type   = cplTextBox.type.kFloat;
      prop.flag   = 65;
      prop.prec   = 1;
      
      tb_transom_splice2   .setEditFlags(prop);
      tb_mullion_splice2   .setEditFlags(prop);
      
      // For kString boxes, prec is set to 20 and flag to 0; setEditFlags decides what prec means
      // for a string box. The suffix, tag, label and order boxes all share these settings.
      prop.type = cplTextBox.type.kString;
      prop.flag = 0;
      prop.prec = 20;
      
      tb_suff_axis .setEditFlags(prop);
      tb_suff_width .setEditFlags(prop);
      tb_suff_dlo .setEditFlags(prop);
      tb_suff_ro .setEditFlags(prop);
      tb_suff_frame .setEditFlags(prop);
      tb_suff_axro .setEditFlags(prop);
      
      
      prop.type = cplTextBox.type.kString;
      prop.flag = 0;
      prop.prec = 20;

      tb_tag .setEditFlags(prop);

      prop.type = cplTextBox.type.kString;
      prop.flag = 0;
      prop.prec = 20;
      
      tb_label .setEditFlags(prop);
      tb_order .setEditFlags(prop);

        //configure datagridView columnProperty for floating values
        CplColumnProp colProp = new CplColumnProp();
        // colProp serves every grid column below, and fields not reassigned before an InsertColumn
        // carry over. So baseUnits DIM_DEZIMAL and this format also reach the integer, string,
        // bool and image columns.
        colProp.type = CplDataGridView.DataType.kFloat;
        colProp.format = (lFormat)this.getFormat();
        colProp.flag = 79;
        colProp.prec = 2;
        colProp.baseUnits = lUnit.DIM_DEZIMAL;

        // Clearing before inserting limits the column list to what follows. The splice, head and
        // sill grids each get a single float column with flag 79 and precision 2.
        dgv_splice_lst.Clear();
        // Header texts come from Main.getMsg with a message key and a literal text; the head and
        // sill grids reuse the same key, ATH_FRONT_034.
        dgv_splice_lst.InsertColumn(Main.getMsg("ATH_FRONT_017", "Höhe"),
                                    new object[] { DataGridViewAutoSizeColumnMode.Fill, 70, 50 },
                                    CplDataGridView.ColumnType.kTextbox,
                                    null,
                                    colProp);

        dgv_head_lst.Clear();
        dgv_head_lst.InsertColumn(Main.getMsg("ATH_FRONT_034", "Abstand"),
                                    new object[] { DataGridViewAutoSizeColumnMode.Fill, 70, 50 },
                                    CplDataGridView.ColumnType.kTextbox,
                                    null,
                                    colProp);

        dgv_sill_lst.Clear();
        dgv_sill_lst.InsertColumn(Main.getMsg("ATH_FRONT_034", "Abstand"),
                                    new object[] { DataGridViewAutoSizeColumnMode.Fill, 70, 50 },
                                    CplDataGridView.ColumnType.kTextbox,
                                    null,
                                    colProp);
        // dgv_types gets a string column with flag 0 and then a checkbox column with flag 8; prec
        // stays 2 from the float columns.
        colProp.type = CplDataGridView.DataType.kString;
        colProp.flag = 0;
        dgv_types.InsertColumn("",
                               new object[] { DataGridViewAutoSizeColumnMode.Fill, 70, 30 },
                               CplDataGridView.ColumnType.kTextbox,
                               null,
                               colProp);
        
        colProp.type = CplDataGridView.DataType.kBool;
        colProp.flag = 8;
        
        dgv_types.InsertColumn("",
                               new object[] { DataGridViewAutoSizeColumnMode.Fill, 70, 30 },
                               CplDataGridView.ColumnType.kCheckbox,
                               null,
                               colProp);
        // Alignment is set by index, so Columns[0] and Columns[1] must be the string and checkbox
        // columns inserted just above; adding a column in between would shift these styles onto
        // the wrong column.
        dgv_types.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dgv_types.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

        // Feldliste

        colProp.type = CplDataGridView.DataType.kInt;
        // Integer grid columns use precision 1 here, while the integer text boxes use 0.
        colProp.flag = 7;
        colProp.prec = 1;

        // Each distribution grid follows one pattern: an integer column given 50, a float column
        // given 80 with flag 79 and precision 2, then image columns, the last with
        // DataGridViewAutoSizeColumnMode.Fill so it takes up the remaining width.
        dgv_dist_lst_dist.Clear();
        dgv_dist_lst_dist.InsertColumn(Main.getMsg("ATH_FRONT_117", "Feld"),
                                    50,
                                    CplDataGridView.ColumnType.kTextbox,
                                    null,
                                    colProp);


        colProp.type = CplDataGridView.DataType.kFloat;
        colProp.flag = 79;
        colProp.prec = 2;
        
        dgv_dist_lst_dist.InsertColumn(Main.getMsg("ATH_FRONT_090", "Achsmaß"),
                                    80,
                                    CplDataGridView.ColumnType.kTextbox,
                                    null,
                                    colProp);


        colProp.type = CplDataGridView.DataType.kImage;
        colProp.flag = 8;

        dgv_dist_lst_dist.InsertColumn("",
                                    new object[] { DataGridViewAutoSizeColumnMode.Fill, 70, 50},
                                    CplDataGridView.ColumnType.kImage,
                                    null,
                                    colProp);
        // These indices follow insertion order: 0 is the number column, 1 the measure column and 2
        // the image column.
        dgv_dist_lst_dist.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dgv_dist_lst_dist.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        dgv_dist_lst_dist.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;


        colProp.type = CplDataGridView.DataType.kInt;
        colProp.flag = 7;
        colProp.prec = 1;

        dgv_dist_lst_dlo.Clear();
        dgv_dist_lst_dlo.InsertColumn(Main.getMsg("ATH_FRONT_117", "Feld"),
                                    50,
                                    CplDataGridView.ColumnType.kTextbox,
                                    null,
                                    colProp);


        colProp.type = CplDataGridView.DataType.kFloat;
        colProp.flag = 79;
        colProp.prec = 2;
        
        dgv_dist_lst_dlo.InsertColumn(Main.getMsg("ATH_FRONT_091", "Lichtmaß"),
                                    80,
                                    CplDataGridView.ColumnType.kTextbox,
                                    null,
                                    colProp);


        colProp.type = CplDataGridView.DataType.kImage;
        // This grid's image column gets flag 72, while every other image column in this method
        // gets 8.
        colProp.flag = 72;

        dgv_dist_lst_dlo.InsertColumn("",
                                    new object[] { DataGridViewAutoSizeColumnMode.Fill, 70, 50 },
                                    CplDataGridView.ColumnType.kImage,
                                    null,
                                    colProp);
        dgv_dist_lst_dlo.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dgv_dist_lst_dlo.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        dgv_dist_lst_dlo.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;


        colProp.type = CplDataGridView.DataType.kInt;
        colProp.flag = 7;
        colProp.prec = 1;

        dgv_dist_lst_axis.Clear();
        dgv_dist_lst_axis.InsertColumn(
                                    Main.getMsg("ATH_FRONT_118", "Pfosten"),
                                    50,
                                    CplDataGridView.ColumnType.kTextbox,
                                    null,
                                    colProp);


        colProp.type = CplDataGridView.DataType.kFloat;
        colProp.flag = 79;
        colProp.prec = 2;
        dgv_dist_lst_axis.InsertColumn(Main.getMsg("ATH_FRONT_092", "Achsmaß"),
                                    80,
                                    CplDataGridView.ColumnType.kTextbox,
                                    null,
                                    colProp);
        // The axis grid gets two image columns, one given 30 and one filling, both with the same
        // colProp. That makes four columns, aligned by indices 0 to 3 below.
        colProp.type = CplDataGridView.DataType.kImage;
        colProp.flag = 8;

        dgv_dist_lst_axis.InsertColumn("",
                                    30,
                                    CplDataGridView.ColumnType.kImage,
                                    null,
                                    colProp);

        
        dgv_dist_lst_axis.InsertColumn("",
                                    new object [] { DataGridViewAutoSizeColumnMode.Fill, 70, 50 },
                                    CplDataGridView.ColumnType.kImage,
                                    null,
                                    colProp);
        dgv_dist_lst_axis.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dgv_dist_lst_axis.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        dgv_dist_lst_axis.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        dgv_dist_lst_axis.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

        // Feldliste

        colProp.type = CplDataGridView.DataType.kInt;
        colProp.flag = 7;
        colProp.prec = 1;

        // The second set of distribution grids repeats the first set's layout with other header
        // keys, such as ATH_FRONT_116 instead of ATH_FRONT_117, and "Riegel" for the axis grid
        // where the first set has "Pfosten".
        dgv_dist_lst_dist2.Clear();
        dgv_dist_lst_dist2.InsertColumn(
                                    Main.getMsg("ATH_FRONT_116", "Feld"),
                                    50,
                                    CplDataGridView.ColumnType.kTextbox,
                                    null,
                                    colProp);
                                    

        colProp.type = CplDataGridView.DataType.kFloat;
        colProp.flag = 79;
        colProp.prec = 2;
        dgv_dist_lst_dist2.InsertColumn(
                                    Main.getMsg("ATH_FRONT_090", "Achsmaß"),
                                    80,
                                    CplDataGridView.ColumnType.kTextbox,
                                    null,
                                    colProp);
                                    
        colProp.type = CplDataGridView.DataType.kImage;
        colProp.flag = 8;

        dgv_dist_lst_dist2.InsertColumn("",
                                    new object[] { DataGridViewAutoSizeColumnMode.Fill, 70, 50},
                                    CplDataGridView.ColumnType.kImage,
                                    null,
                                    colProp);
                                    
        dgv_dist_lst_dist2.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dgv_dist_lst_dist2.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        dgv_dist_lst_dist2.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;


        colProp.type = CplDataGridView.DataType.kInt;
        colProp.flag = 7;
        colProp.prec = 1;

        dgv_dist_lst_dlo2.Clear();
        dgv_dist_lst_dlo2.InsertColumn(
                                    Main.getMsg("ATH_FRONT_116", "Feld"),
                                    50,
                                    CplDataGridView.ColumnType.kTextbox,
                                    null,
                                    colProp);
                                    

        colProp.type = CplDataGridView.DataType.kFloat;
        colProp.flag = 79;
        colProp.prec = 2;
        dgv_dist_lst_dlo2.InsertColumn(
                                    Main.getMsg("ATH_FRONT_091", "Lichtmaß"),
                                    80,
                                    CplDataGridView.ColumnType.kTextbox,
                                    null,
                                    colProp);

                                    
        colProp.type = CplDataGridView.DataType.kImage;
        colProp.flag = 8;

        dgv_dist_lst_dlo2.InsertColumn("",
                                    new object[]{DataGridViewAutoSizeColumnMode.Fill, 70, 50},
                                    CplDataGridView.ColumnType.kImage,
                                    null,
                                    colProp);

        dgv_dist_lst_dlo2.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dgv_dist_lst_dlo2.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        dgv_dist_lst_dlo2.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;


        colProp.type = CplDataGridView.DataType.kInt;
        colProp.flag = 7;
        colProp.prec = 1;

        dgv_dist_lst_axis2.Clear();
        dgv_dist_lst_axis2.InsertColumn(
                                    Main.getMsg("ATH_FRONT_115", "Riegel"),
                                    50,
                                    CplDataGridView.ColumnType.kTextbox,
                                    null,
                                    colProp);
                                    

        colProp.type = CplDataGridView.DataType.kFloat;
        colProp.flag = 79;
        colProp.prec = 2;
        
        dgv_dist_lst_axis2.InsertColumn(
                                    Main.getMsg("ATH_FRONT_092", "Achsmaß"),
                                    80,
                                    CplDataGridView.ColumnType.kTextbox,
                                    null,
                                    colProp);
                                    
        colProp.type = CplDataGridView.DataType.kImage;
        colProp.flag = 8;

        dgv_dist_lst_axis2.InsertColumn("",
                                    30,
                                    CplDataGridView.ColumnType.kImage,
                                    null,
                                    colProp);
        
        dgv_dist_lst_axis2.InsertColumn("",
                                    new object[]{DataGridViewAutoSizeColumnMode.Fill, 70, 50},
                                    CplDataGridView.ColumnType.kImage,
                                    null,
                                    colProp);

        dgv_dist_lst_axis2.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dgv_dist_lst_axis2.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        dgv_dist_lst_axis2.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        dgv_dist_lst_axis2.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
         
      // Form title, help topic and m_bez are set right before setRscMAP and setHelpMAP run.
      setFormText("ATH_FRONT_CS_034", "Fassadenelement");
      m_helpTopic = "ath_front";
      m_bez = "FRONT";

      setRscMAP();
      setHelpMAP();      
      
      // memorize possible configuration and override
      // elem settings temporarily
      object o_elem = Main.cfgGet("*ELEM*");
      Main.cfgSet("*ELEM*", null);
      // elemInit runs while "*ELEM*" is null. cpl_elem_field_set is then called with {"0"},
      // {"IS_FRAME"} and 0, so that setting is in place when cpl_elem_init_field produces
      // m_infill_gen.
      Main.elemInit();

      ElemDlg.cpl_elem_field_set(new string []{"0"}, new string[]{"IS_FRAME"}, 0);

      // fill section data
      m_infill_gen  =  ElemDlg.cpl_elem_init_field(new string[]{"0","0"}, "FV", "", "");      

      // memorize elem settings and restore possible configuration
      Main.cfgSet("*ELEM*", o_elem);
       
      // Both default routines run for every mode, before MODE is read. The MULLION, TRANSOM,
      // FIELD, SETTING and ADMIN branches call ath_front_defaults0 a second time after choosing
      // their tab.
      ath_front_defaults0();
      ath_front_main_defaults0();

        string mode = "";
        // mode starts empty and is compared only against the literals below. A value matching none
        // of them leaves the tab unchanged and the dialog with just the general defaults, without
        // drawing the image.
        Main.cfgGet(new object[] { "*FRONT*", "MODE" }, ref mode);

        string main_mode = ""; 
        Main.cfgGet(new object[] { "*FRONT*", "MAIN_MODE" }, ref main_mode);
        
        Ename ename = new Cpl_Net.Ename();
        DtaFilePointer fp = new Cpl_Net.DtaFilePointer();
        
        // fp is opened read-write on DB_INFO only when Main.editObj returns true for "FRONT";
        // otherwise it stays the newly constructed pointer. In both cases it is handed to
        // cpl_dcl_image_front1 and closed at the end.
        if (Main.editObj(ref ename, "FRONT")) 
            fp = DtaFilePointer.open(DtaType.DB_INFO, DtaFilePointer.kReadWrite, ename);

      // MAIN mode does not change the tab. An empty MAIN_MODE draws the front image from fp and
      // the "*FRONT*" configuration, each named value loads its own defaults and expands one
      // popup, and an unmatched value does nothing further.
      if (mode == "MAIN")
      {
            if (main_mode == "")
            {
                cpl_dcl_image_front1(fp, Main.cfgGet("*FRONT*"));
            }
            else 
            if (main_mode == "ROUGH")
            {
                ath_front_main_rough_defaults();
                athModalPopup2.Expand();
            }
            else
            if (main_mode == "DIV")
            {
                ath_front_main_div_defaults();
                athModalPopup1.Expand();               
            }
            else
            if (main_mode == "GAP")
            {
                ath_front_main_gap_defaults();
                athModalPopup_Check1.Expand();
            }
            else
            if (main_mode == "RECEPTOR")
            {
                ath_front_main_receptor_defaults();
                athModalPopup_Check8.Expand();
            }
            else
            if (main_mode == "SPLICE")
            {
                ath_front_main_splice_defaults();
                athModalPopup_Check2.Expand();     
            }
      }
      else
      if (mode == "MULLION")
      {
         // The tab is selected before the defaults, and ath_front_defaults0 runs again before the
         // mullion defaults; the transom branch follows the same order.
         TabCtrl.SelectedTab = tab_mullion;
         ath_front_defaults0();
         ath_front_mullion_defaults();
      }
      else
      if (mode == "TRANSOM")
      {
         TabCtrl.SelectedTab = tab_transom;
         ath_front_defaults0();
         ath_front_transom_defaults();
      }
      else
      if (mode == "FIELD")
      {
         TabCtrl.SelectedTab = tab_field;
         ath_front_defaults0();
         ath_front_field_defaults();
        
        // FIELD mode has already loaded the field defaults once, and each named FIELD_CLASS branch
        // loads them a second time before expanding its popup. An empty FIELD_CLASS draws the
        // image instead, like an empty MAIN_MODE.
        string field_class = "";
        Main.cfgGet(new object[] { "*FRONT*", "FIELD_CLASS" }, ref field_class);
        if (field_class == "") 
        {
            cpl_dcl_image_front1 (fp, Main.cfgGet("*FRONT*"));
        }
         else
        if (field_class == "FIELD" )    
        {
            ath_front_field_defaults();
            athModalPopup_Check5.Expand();
        }
         else
        if (field_class == "KNEWALL" )    
        {
            ath_front_field_defaults();
            athModalPopup_Check7.Expand();
        }
         else
        if (field_class == "HEADWALL" )    
        {
            ath_front_field_defaults();
            athModalPopup_Check6.Expand();
        }
        
      }
      else
      if (mode == "SETTING")
      {
         TabCtrl.SelectedTab = tab_setting;
         ath_front_defaults0();
         ath_front_setting_defaults0();

        string setting_mode = "";
        // SETTING_MODE works the same way. An empty value draws the image, CALC, DRAW, DIM and LDR
        // each load their own defaults and expand one popup, and any other value leaves only the
        // general setting defaults applied.
        Main.cfgGet(new object[] { "*FRONT*", "SETTING_MODE" }, ref setting_mode);
        if (setting_mode == "") 
        {
            cpl_dcl_image_front1 (fp, Main.cfgGet("*FRONT*"));
        }
        else
        if (setting_mode == "CALC" )    
        {
            ath_front_setting_calc_defaults();
            athModalPopup6.Expand();
        }
        else
        if (setting_mode == "DRAW" )    
        {
            ath_front_setting_draw_defaults();
            athModalPopup3.Expand();
        }
        else
        if (setting_mode == "DIM" )    
        {
            ath_front_setting_dim_defaults();
            athModalPopup_Check4.Expand();
        }
        else
        if (setting_mode == "LDR" )    
        {
            ath_front_setting_ldr_defaults();
            athModalPopup_Check3.Expand();
        }
      }
      else
      if (mode == "ADMIN")
      {
         // ADMIN mode reads no sub-key; it only selects the tab and loads the general and admin
         // defaults.
         TabCtrl.SelectedTab = tab_admin;
         ath_front_defaults0();
         ath_front_admin_defaults();
      }

      // The close runs on every path, including when editObj returned false and fp was never
      // opened.
      DtaFilePointer.close(ref fp); 

      // Runs last so the view fits whatever displayImage1 holds after all the branches above.
      displayImage1.zoomExtents();
      
   }
    }
}
