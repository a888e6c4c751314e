/*
 * Builds and localizes an element dialog with a large display image on the left and a tab control
 * of five pages (frameTab, barTab, joinTab, rasterTab, panelTab) on the right. The constructor
 * creates every control through InitializeComponent and then sets m_isInitialized. DlgInit sets
 * the window title, help topic and the defaults name m_bez. It then fills RSC_MAP with one entry
 * per control (message key plus fallback text) and applies it through upd, runs a tooltip pass,
 * and adds help entries for the OK, Cancel and Help buttons. The context menu on rstLb reloads its
 * item texts each time it opens, and defaults0 raises m_defaults_is_running, which action0 reads.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Cpl_Net;
using LanlaVo;

namespace SolriNia
{
    namespace Dialoge
    {
        public partial class ElemPlusDlg_Elevation : Basics.CplForm
        {
            /// <summary>
            /// Large display area to the left of TabCtrl; both use AnchorStyles.None, so neither
            /// stretches when the form is resized above its 805x594 minimum.
            /// </summary>
            private Controls.CplDisplayImage dp_img;
            private System.Windows.Forms.Button btn_elem_plus;
            private System.Windows.Forms.TabPage frameTab;
            private System.Windows.Forms.GroupBox gb1;
            private System.Windows.Forms.GroupBox gb2;
            /// <summary>
            /// The eight radio_N buttons ring dp_img_okt1 in a 3x3 grid with an empty centre: top
            /// row radio_5, radio_4, radio_3; middle row radio_6 and radio_2; bottom row radio_7,
            /// radio_0, radio_1. The index therefore runs counter-clockwise from bottom-centre.
            /// They share gb2 as their container, so checking one clears the others.
            /// </summary>
            private System.Windows.Forms.RadioButton radio_7;
            private System.Windows.Forms.RadioButton radio_0;
            private System.Windows.Forms.RadioButton radio_1;
            private System.Windows.Forms.RadioButton radio_5;
            private System.Windows.Forms.RadioButton radio_2;
            private Controls.CplDisplayImage dp_img_okt1;
            private System.Windows.Forms.RadioButton radio_3;
            private System.Windows.Forms.RadioButton radio_4;
            private System.Windows.Forms.RadioButton radio_6;
            /// <summary>
            /// Pages are added in the order frameTab, barTab, joinTab, rasterTab, panelTab, so
            /// SelectedIndex 0 opens frameTab.
            /// </summary>
            private System.Windows.Forms.TabControl TabCtrl;
            /// <summary>
            /// Occupies the top of gb1, above the profile selector gb2, the bar assembly group gb3
            /// and the glazing group gb4.
            /// </summary>
            private System.Windows.Forms.ListBox obj_lb_tab_frame;
            private System.Windows.Forms.GroupBox gb3;
            private System.Windows.Forms.Button barEditBtn;
            private System.Windows.Forms.CheckBox isBarChk;
            private System.Windows.Forms.Label barLabelLbl;
            private System.Windows.Forms.GroupBox gb4;
            private System.Windows.Forms.Button glazingEditBtn;
            private System.Windows.Forms.CheckBox isGlazingChk;
            private System.Windows.Forms.Label glazingLabelLbl;
            private System.Windows.Forms.Button fillBtn;
            private System.Windows.Forms.Button resetBtn;
            private System.Windows.Forms.PictureBox imgBarDp;
            private System.Windows.Forms.Label widthLbl;
            private System.Windows.Forms.CheckBox allEqualChk;
            private System.Windows.Forms.TabPage joinTab;
            private System.Windows.Forms.TabPage rasterTab;
            private System.Windows.Forms.TabPage panelTab;
            private System.Windows.Forms.TabPage barTab;
            private System.Windows.Forms.GroupBox gb5;
            private System.Windows.Forms.GroupBox gb7;
            /// <summary>
            /// barTab repeats the frameTab layout with the same positions and sizes; every control
            /// on it carries the suffix 2.
            /// </summary>
            private System.Windows.Forms.Button barEditBtn2;
            private System.Windows.Forms.CheckBox isBarChk2;
            private System.Windows.Forms.Label barLabelLbl2;
            private System.Windows.Forms.GroupBox gb8;
            private System.Windows.Forms.Button glazingEditBtn2;
            private System.Windows.Forms.CheckBox isGlazingChk2;
            private System.Windows.Forms.Label glazingLabelLbl2;
            private System.Windows.Forms.Button fillBtn2;
            private System.Windows.Forms.Button resetBtn2;
            private System.Windows.Forms.PictureBox imgBarDp2;
            private System.Windows.Forms.ListBox obj_lb_tab_bar;
            private System.Windows.Forms.GroupBox gb6;
            /// <summary>
            /// On barTab this list sits where gb2 holds its eight radios and the small image, so
            /// the profile group here offers a list instead of the ring.
            /// </summary>
            private System.Windows.Forms.ListBox axisLb;
            private System.Windows.Forms.Label widthLbl2;
            private System.Windows.Forms.CheckBox allEqualChk2;
            /// <summary>
            /// Only the glazing group on barTab has this check box, which pushes glazingEditBtn2 to
            /// x=125 where glazingEditBtn sits at x=20.
            /// </summary>
            private System.Windows.Forms.CheckBox isCenterChk;
            private System.Windows.Forms.GroupBox gb9;
            private System.Windows.Forms.Button joinEditBtn;
            /// <summary>
            /// Both combo boxes use DropDownList, so only listed items can be chosen and no free
            /// text can be typed; the same applies to every CplComboBox on the join page.
            /// </summary>
            private Controls.CplComboBox barTypeCb;
            private Controls.CplComboBox joinTypeCb;
            private System.Windows.Forms.GroupBox gb10;
            private System.Windows.Forms.Label label7;
            private Controls.CplComboBox contLstCb;
            private System.Windows.Forms.CheckBox isContBgrChk;
            private System.Windows.Forms.GroupBox gb11;
            private System.Windows.Forms.Label label10;
            private Controls.CplComboBox adjLstCb;
            private System.Windows.Forms.CheckBox isAdjBgrChk;
            private System.Windows.Forms.GroupBox gb13;
            private Controls.CplErrorMsg sfErrorMsg;
            /// <summary>
            /// Each picture box sits at x=193 on the same row as one radio in gb13: img_Z by zRadio
            /// (y 20), img_S by sRadio (43), img_X by xRadio (66), img_0 by _0Radio (89), img_1 by
            /// _1Radio (112), img_G by gRadio (135), img_S2 by s2Radio (158) and img_G2 by g2Radio
            /// (181). nRadio at y 204 has no picture.
            /// </summary>
            private System.Windows.Forms.PictureBox pictureBox8;
            private System.Windows.Forms.PictureBox pictureBox9;
            private System.Windows.Forms.PictureBox pictureBox5;
            private System.Windows.Forms.PictureBox pictureBox6;
            private System.Windows.Forms.PictureBox pictureBox7;
            private System.Windows.Forms.PictureBox pictureBox4;
            private System.Windows.Forms.PictureBox pictureBox3;
            private System.Windows.Forms.PictureBox pictureBox2;
            private System.Windows.Forms.Label label13;
            private Controls.cplTextBox dist0Tb;
            private Controls.CplComboBox mode0Cb;
            private Controls.CplComboBox notch0Cb;
            /// <summary>
            /// These nine radios form one exclusive group inside gb13, separate from the radio_N
            /// group in gb2 because each container groups its own radio buttons.
            /// </summary>
            private System.Windows.Forms.RadioButton nRadio;
            private System.Windows.Forms.RadioButton g2Radio;
            private System.Windows.Forms.RadioButton zRadio;
            private System.Windows.Forms.RadioButton gRadio;
            private System.Windows.Forms.RadioButton s2Radio;
            private System.Windows.Forms.RadioButton sRadio;
            private System.Windows.Forms.RadioButton _0Radio;
            private System.Windows.Forms.RadioButton _1Radio;
            private System.Windows.Forms.RadioButton xRadio;
            private System.Windows.Forms.GroupBox gb12;
            /// <summary>
            /// MultiExtended selection lets several entries be picked with Shift or Ctrl, so code
            /// that reads it must handle zero, one or many selected items.
            /// </summary>
            private System.Windows.Forms.ListBox cutLstLb;
            private System.Windows.Forms.GroupBox gb14;
            private Controls.CplErrorMsg ktErrorMsg;
            /// <summary>
            /// gb14 has no caption and holds a second set of distance, mode and notch inputs that
            /// match dist0Tb, mode0Cb and notch0Cb in gb13.
            /// </summary>
            private System.Windows.Forms.CheckBox wChk;
            private System.Windows.Forms.Label lbl18;
            private Controls.cplTextBox dist1Tb;
            private Controls.CplComboBox mode1Cb;
            private Controls.CplComboBox notch1Cb;
            /// <summary>
            /// The menu is attached only to rstLb. Its add and remove items bind the Insert and
            /// Delete keys without showing those keys.
            /// </summary>
            private System.Windows.Forms.ContextMenuStrip contextMnu;
            private System.Windows.Forms.ToolStripMenuItem addContextMnu;
            private System.Windows.Forms.ToolStripMenuItem remContextMnu;
            private System.Windows.Forms.ToolStripMenuItem editContextMnu;
            private System.Windows.Forms.GroupBox gb15;
            private System.Windows.Forms.Label rstLstLbl;
            private System.Windows.Forms.Label barLstLbl;
            private Controls.CplDisplayImage barImgDp;
            private Controls.CplDisplayImage rstImgDp;
            /// <summary>
            /// Lower list on the raster page; the upper list is barLstLb, with errMsg stretched
            /// across the gap between them.
            /// </summary>
            private System.Windows.Forms.ListBox rstLb;
            private Controls.CplErrorMsg errMsg;
            private System.Windows.Forms.ListBox barLstLb;
            private System.Windows.Forms.GroupBox gb16;
            private System.Windows.Forms.Button fillBtn3;
            private System.Windows.Forms.Button resetBtn3;
            private Controls.CplDisplayImage panImgDp;
            private System.Windows.Forms.Label panelLabelLbl;
            /// <summary>
            /// Top list of the panel page; panImgDp, isPanelChk, panLabelLbl and panEditBtn sit
            /// below it.
            /// </summary>
            private System.Windows.Forms.ListBox cposLb;
            private System.Windows.Forms.CheckBox isPanelChk;
            private System.Windows.Forms.Button panEditBtn;
            private System.Windows.Forms.Label panLabelLbl;
		    
		    
            
         

            /// <summary>
            /// Created per dialog instance with the same "ELEM" string that DlgInit later assigns
            /// to m_bez.
            /// </summary>
            public Cpl_Net.AttributeMgr _elemData = new Cpl_Net.AttributeMgr("ELEM");

            // ---------------------------------------------

            public ElemPlusDlg_Elevation()
            {
                // Creates, nests and lays out every control field declared above; until it returns
                // those fields are null.
                InitializeComponent();

                // Set only after InitializeComponent, so a true flag means the control fields are
                // already populated.
                m_isInitialized = true;
            }
		    
		    

            // -------------------------------        
            public override void DlgInit() 
            // -------------------------------        
            {
                // Message key first, then the text to fall back on; setRscMAP and the help map use
                // the same key-plus-fallback pairing.
                setFormText("ATH_CS_ELEM_034", "Element");

                m_helpTopic = "ath_elem";

                // Bezeichnung fuer die Defaultwerte
                m_bez = "ELEM";

                // Uebersetzungen holen
                // --------------------
                setRscMAP();
                // setRscMAP has already pushed its texts through upd("RSC"); these two calls run
                // the "TT" pass and fill HLP_MAP, in that order.
                setTooltipMAP();
                setHelpMAP();
                
            }



            // -------------------------------        
            private void setRscMAP()
            // -------------------------------        
            {
                // Each entry ties a control by its Name to a message key and a fallback text.
                // Several entries below carry no key and only a fallback.
                RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
                RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

                
                RSC_MAP.Add(new CtrlResourceItem(this.frameTab.Name, "", "Rahmen"));
                RSC_MAP.Add(new CtrlResourceItem(this.gb1.Name, "", "Rahmen"));
                // gb2 and gb6 share the key ATH_OBJ_192. Because entries are looked up by control
                // name, reusing a message key across controls is allowed, as with ATH_DCL_BGR_001,
                // ATH_DCL_ST3D_285 and ATH_BAR_155 below.
                RSC_MAP.Add(new CtrlResourceItem(this.gb2.Name, "ATH_OBJ_192", "Profile"));
                RSC_MAP.Add(new CtrlResourceItem(this.allEqualChk.Name, "", "Alle gleich"));
                RSC_MAP.Add(new CtrlResourceItem(this.gb3.Name, "", "Stabbaugruppe"));

                RSC_MAP.Add(new CtrlResourceItem(this.gb4.Name, "", "Verglasung"));
                RSC_MAP.Add(new CtrlResourceItem(this.fillBtn.Name, "", "Auffuellen"));
                RSC_MAP.Add(new CtrlResourceItem(this.resetBtn.Name, "", "Alle rueckseten"));

                RSC_MAP.Add(new CtrlResourceItem(this.barTab.Name, "", "Sprossen"));
                RSC_MAP.Add(new CtrlResourceItem(this.gb5.Name, "", "Rahmen"));

                RSC_MAP.Add(new CtrlResourceItem(this.gb6.Name, "ATH_OBJ_192", "Profile"));
                RSC_MAP.Add(new CtrlResourceItem(this.allEqualChk2.Name, "", "Alle gleich"));
                RSC_MAP.Add(new CtrlResourceItem(this.gb7.Name, "", "Stabbaugruppe"));

                RSC_MAP.Add(new CtrlResourceItem(this.gb8.Name, "", "Verglasung"));
                RSC_MAP.Add(new CtrlResourceItem(this.isCenterChk.Name, "", "Mittig"));
                RSC_MAP.Add(new CtrlResourceItem(this.fillBtn2.Name, "", "Auffuellen"));

                RSC_MAP.Add(new CtrlResourceItem(this.resetBtn2.Name, "", "Alle rueckseten"));

                RSC_MAP.Add(new CtrlResourceItem(this.joinTab.Name, "", "Verbinder"));
                RSC_MAP.Add(new CtrlResourceItem(this.gb9.Name, "ATH_DCL_ST3D_553", "Stoss"));
                RSC_MAP.Add(new CtrlResourceItem(this.gb10.Name, "ATH_FRONT_301", "Stab 2"));

                RSC_MAP.Add(new CtrlResourceItem(this.label7.Name, "ATH_FRONT_014", "durchlaufend"));
                RSC_MAP.Add(new CtrlResourceItem(this.isContBgrChk.Name, "ATH_DCL_BGR_001", "Baugruppe"));
                RSC_MAP.Add(new CtrlResourceItem(this.gb11.Name, "ATH_FRONT_300", "Stab 1"));
                RSC_MAP.Add(new CtrlResourceItem(this.label10.Name, "ATH_C3D_011", "stossend"));
                RSC_MAP.Add(new CtrlResourceItem(this.isAdjBgrChk.Name, "ATH_DCL_BGR_001", "Baugruppe"));
                RSC_MAP.Add(new CtrlResourceItem(this.gb12.Name, "ATH_FRONT_103", "Klasse"));

                RSC_MAP.Add(new CtrlResourceItem(this.wChk.Name, "ATH_DCL_ST3D_058","Wechselseitig"));
                RSC_MAP.Add(new CtrlResourceItem(this.ktErrorMsg.Name, "ATH_DCL_ST3D_285", "variiert"));
                RSC_MAP.Add(new CtrlResourceItem(this.lbl18.Name, "ATH_BAR_155", "Abstand"));

                RSC_MAP.Add(new CtrlResourceItem(this.gb13.Name, "ATH_DCL_ST3D_059", "Zuschnitt"));
                
                // One entry for each of the nine radios in gb13, listed in their top-to-bottom
                // screen order except nRadio, which closes the list.
                RSC_MAP.Add(new CtrlResourceItem(this.zRadio.Name, "ATH_DCL_ST3D_060", "Stoss profiliert"));
                RSC_MAP.Add(new CtrlResourceItem(this.sRadio.Name, "ATH_DCL_ST3D_061", "Durchlaufend profiliert"));
                RSC_MAP.Add(new CtrlResourceItem(this.xRadio.Name, "ATH_DCL_ST3D_527", "Durchlaufend geklinkt"));
                RSC_MAP.Add(new CtrlResourceItem(this._0Radio.Name, "ATH_DCL_ST3D_062", "Stoss glatt"));
                RSC_MAP.Add(new CtrlResourceItem(this._1Radio.Name, "ATH_DCL_ST3D_063", "Durchlaufend glatt"));
                RSC_MAP.Add(new CtrlResourceItem(this.gRadio.Name, "ATH_DCL_ST3D_064", "Gehrung"));
                RSC_MAP.Add(new CtrlResourceItem(this.s2Radio.Name, "ATH_DCL_ST3D_528", "Schräg"));
                RSC_MAP.Add(new CtrlResourceItem(this.g2Radio.Name, "ATH_BAR_109", "Gehrungsstoss"));
                RSC_MAP.Add(new CtrlResourceItem(this.nRadio.Name, "ATH_DCL_ST3D_065", "Kein"));

                RSC_MAP.Add(new CtrlResourceItem(this.sfErrorMsg.Name, "ATH_DCL_ST3D_285", "variiert"));
                RSC_MAP.Add(new CtrlResourceItem(this.label13.Name, "ATH_BAR_155", "Abstand"));
                RSC_MAP.Add(new CtrlResourceItem(this.joinEditBtn.Name, "ATH_DCL_ST3D_345\\...", "Erweitert..."));




                // Entries for the raster and panel pages cover only their headings, captions and
                // buttons; list boxes and image displays have no entry.
                RSC_MAP.Add(new CtrlResourceItem(this.rasterTab.Name, "", "Baugruppen"));
                RSC_MAP.Add(new CtrlResourceItem(this.gb15.Name, "ATH_DCL_BGR_235", "Anordnung anwenden"));
                RSC_MAP.Add(new CtrlResourceItem(this.barLstLbl.Name, "ATH_BGR_098", "Stabbaugruppe"));
                RSC_MAP.Add(new CtrlResourceItem(this.rstLstLbl.Name, "", "Anordnung"));

                RSC_MAP.Add(new CtrlResourceItem(this.panelTab.Name, "", "Füllungen"));
                RSC_MAP.Add(new CtrlResourceItem(this.gb16.Name, "", "Füllung"));
                RSC_MAP.Add(new CtrlResourceItem(this.fillBtn3.Name, "", "Auffuellen"));
                RSC_MAP.Add(new CtrlResourceItem(this.resetBtn3.Name, "", "Alle rueckseten"));
                
                

                
                
                
                

                // Applies the map to the form's controls in one pass. It must stay after the last
                // RSC_MAP.Add, because an entry added later is not included in this call.
                upd("RSC", this.Controls);


            }


            // -------------------------------        
            private void contextMnu_Opening(object sender, CancelEventArgs e)
            // -------------------------------        
            {
                // The texts are reassigned on every opening, so they come from Main.getMsg at the
                // time the menu is shown rather than from the designer strings.
                addContextMnu.Text = Main.getMsg("ATH_DCL_BGR_236", "Hinzu");
                remContextMnu.Text = Main.getMsg("ATH_DCL_BGR_237", "Entf");
                editContextMnu.Text = Main.getMsg("ATH_DCL_BGR_238\\...", "Ändern...");

            }
	        

            // -------------------------------        
            private void setTooltipMAP()
            // -------------------------------        
            {
                upd("TT", this.Controls);
            }


            // -------------------------------        
            private void setHelpMAP()
            // -------------------------------        
            {
                // Three entries cover the OK, Cancel and Help buttons. Their texts say OK keeps
                // changes temporarily in the drawing and Cancel discards them back to the last
                // save.
                this.HLP_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
                this.HLP_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
                this.HLP_MAP.Add(new CtrlResourceItem(this.btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
            }
            

            // --------------------------
            private void action0(string key)
            // --------------------------
            {
                // Branches on whether defaults0 is currently running, so the same key can be
                // handled differently during default loading than during user input.
                if (m_defaults_is_running)
                {

                }
                else
                {

                }
            }

            

            // --------------------------
            private void defaults0()
            // --------------------------
            {
                // Raised for the span of the default steps and lowered afterward; action0 reads
                // this flag to pick its branch.
                m_defaults_is_running = true;

                m_defaults_is_running = false;
            }

            

            // --------------------------        
            private void btn_elem_plus_Click(System.Object sender, System.EventArgs e)
            // --------------------------        
            {

            }
            
            
            

        }
    }
}
