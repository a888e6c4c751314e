using SolriNia.Basics;
using Cpl_Net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolriNia.Dialoge {
  public class C3dRenumberListDlg : CplForm {
    private IContainer components;
    private Label      order_lbl;
    private Label      offer_lbl;
    private Label      item_lbl;
    private ListBox    items_lb;
    private Label      msg_lbl;
    private PictureBox error_pb;

    public C3dRenumberListDlg() {
      InitializeComponent();
      m_isInitialized = true;
    }   //end public
    public override void DlgInit() {
      setFormText("ATH_C3D_093", "Übersicht");
      m_helpTopic   = "ath_st3d_renumber";
      m_bez         = "C3D_RENUMBER_LIST";
      setRscMAP();
      setHelpMAP();

      ath_c3d_renumber_list_defaults();
    }   //end sub
    //-------------------------------------------
    private void setRscMAP() {
      RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name,         "ATH_C3D_094", "Übernehmen"));
      RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name,     "DLG_002", "Abbrechen"));
      upd("RSC", Controls);
    }//end sub
    //--------
    private void setHelpMAP() {
      HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name,         "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
      HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name,     "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
      HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name,       "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
    }//end sub
    //---------
    private void lb_items_SelectedIndexChanged(object sender, EventArgs e) {
      ath_c3d_renumber_list_action("items");
    }
    //---------
    private void ath_c3d_renumber_list_action(string key) {
      if (m_defaults_is_running) {
        return;
      }//endif
      //-- 1 --//
      string item = "";
      Main.cfgGet(new object[] { "*RENUMBER_LIST*", "ITEM" }, ref item);
      string order = "";
      Main.cfgGet(new object[] { "*RENUMBER*", "ORDER" }, ref order);
      string offer = "";
      Main.cfgGet(new object[] { "*RENUMBER*", "OFFER" }, ref offer);
      string lot   = "";
      Main.cfgGet(new object[] { "*RENUMBER*", "LOT" }, ref lot);
      //-- 2 --//
      DataItem tRef = Main.cfgGet(new object[] { "*RENUMBER*", "REF" });
      var orderRef = new object[0];
        if (tRef != null) { tRef.getKeyList(ref orderRef); }
      orderRef = CplArray.Remove<object>(orderRef, "");
      System.Array.Sort(orderRef);
      var offerRef = new object[0];
      if (tRef != null && tRef.get(order)!=null) {
        tRef.get(order).getKeyList(ref offerRef);
      }
      offerRef = CplArray.Remove<object>(offerRef, "");
      System.Array.Sort(offerRef);
      var lotRef = new string[0];
      if (tRef != null) {
        tRef.get(new object[] { order, offer, "LOT" }, ref lotRef);
        System.Array.Sort(lotRef);
      }
      //-- 3 --//
      if (key == "items") {
        if (item == "ORDER") {
          int aKey = items_lb.SelectedIndex;
          if (aKey != -1 && aKey < orderRef.Length) {
            string selItem = (string) orderRef[aKey];
            Main.cfgSet(new object[] { "*RENUMBER_LIST*", "ACT" }, selItem);
            ath_c3d_renumber_list_defaults();
          }
        }
        else if (item == "OFFER") {
          int aKey = items_lb.SelectedIndex;
          if (aKey != -1 && aKey < offerRef.Length) {
            string selItem = (string)offerRef[aKey];
            Main.cfgSet(new object[] { "*RENUMBER_LIST*", "ACT" }, selItem);
            ath_c3d_renumber_list_defaults();
          }
        }
        else if (item == "LOT") {
          int aKey = items_lb.SelectedIndex;
          if (aKey != -1 && aKey < lotRef.Length) {
            string selItem = lotRef[aKey];
            Main.cfgSet(new object[] { "*RENUMBER_LIST*", "ACT" }, selItem);
            ath_c3d_renumber_list_defaults();
          }
        }
      }
    }//end sub
    //---------
    private void ath_c3d_renumber_list_defaults() {
      m_defaults_is_running = true;
      //-- 1 --//
      string item = "";
      Main.cfgGet(new object[] { "*RENUMBER_LIST*", "ITEM" }, ref item);
      string order = "";
      Main.cfgGet(new object[] { "*RENUMBER*", "ORDER" }, ref order);
      string offer = "";
      Main.cfgGet(new object[] { "*RENUMBER*", "OFFER" }, ref offer);
      string lot = "";
      Main.cfgGet(new object[] { "*RENUMBER*", "LOT" }, ref lot);
      //-- 2 --//
      
      DataItem tRef = Main.cfgGet(new object[] { "*RENUMBER*", "REF" });
      var orderRef = new object[0];
      if (tRef != null) { tRef.getKeyList(ref orderRef); }
      orderRef = CplArray.Remove<object>(orderRef, "");
      System.Array.Sort(orderRef);
      var offerRef = new object[0];
      if (tRef != null && tRef.get(order) != null) {
        tRef.get(order).getKeyList(ref offerRef);
      }
      offerRef = CplArray.Remove<object>(offerRef, "");
      System.Array.Sort(offerRef);
      var lotRef = new string[0];
      if (tRef != null) {
        tRef.get(new object[] { order, offer, "LOT" }, ref lotRef);
        System.Array.Sort(lotRef);
      }
      //-- 3 --//
      string act = "";
      Main.cfgGet(new object[] { "*RENUMBER_LIST*", "ACT" }, ref act);

      if (item == "ORDER") {
        if (!CplArray.Contains<object>(orderRef, act)) { 
          act = orderRef.Length > 0 ? (string)orderRef[0] : "";
        }
      }
      else if (item == "OFFER") {
        if (!CplArray.Contains<object>(offerRef, act)) { 
          act = offerRef.Length > 0 ? (string)offerRef[0] : "";
        }
      }
      else if (item == "LOT") {
        if (!CplArray.Contains<string>(lotRef, act)) { 
          act = lotRef.Length > 0 ? lotRef[0] : "";
        }
      }
      Main.cfgSet(new object[] { "*RENUMBER_LIST*", "ACT" }, act);
      //-- 4 --//
      if (item == "ORDER") {
        order_lbl.Text = "";
        offer_lbl.Text = "";
        item_lbl.Text = Main.getMsg("ATH_C3D_091", "Auftrag");
        items_lb.Items.Clear();
        foreach (object cItem in orderRef) { items_lb.Items.Add(cItem); }
        if (act.Length > 0) {
          int aKey = CplArray.Contains<object>(orderRef, act) ? CplArray.IndexOf<object>(orderRef, act) : -1;
          if (aKey != -1) { items_lb.SelectedIndex = aKey; }
          items_lb.Enabled =  orderRef.Length > 1;
          btn_OK.Enabled   = (order==act) ? false : true;
        }
        else {
          items_lb.Enabled = false;
          btn_OK.Enabled   = false;
        }
        error_pb.Visible = msg_lbl.Visible = false;
      }
      else if (item == "OFFER") {
        order_lbl.Text = Main.getMsg("ATH_C3D_091", "Auftrag") + ": " + order;
        offer_lbl.Text = "";
        item_lbl.Text = Main.getMsg("ATH_C3D_082", "Angebot");
        items_lb.Items.Clear();
        foreach (object cItem in offerRef) { items_lb.Items.Add(cItem); }
        if (act.Length > 0) {
          int aKey = CplArray.Contains<object>(offerRef, act) ? CplArray.IndexOf<object>(offerRef, act) : -1;
          if (aKey != -1) { items_lb.SelectedIndex = aKey; }
          items_lb.Enabled = offerRef.Length > 1;
          btn_OK.Enabled = (offer == act) ? false : true;
        }
        else {
          items_lb.Enabled = false;
          btn_OK.Enabled = false;
        }
        error_pb.Visible = msg_lbl.Visible = false;
      }
      else if (item == "LOT") {
        order_lbl.Text = Main.getMsg("ATH_C3D_091", "Auftrag") + ": " + order;
        offer_lbl.Text = Main.getMsg("ATH_C3D_082", "Angebot") + ": " + offer;
        item_lbl.Text = Main.getMsg("ATH_C3D_083", "Teilauftrag/Los");
        items_lb.Items.Clear();
        foreach (string cItem in lotRef) { items_lb.Items.Add(cItem); }
        if (act.Length > 0) {
          int aKey = CplArray.Contains<string>(lotRef, act) ? CplArray.IndexOf<string>(lotRef, act) : -1;
          if (aKey != -1) { items_lb.SelectedIndex = aKey; }
          items_lb.Enabled = lotRef.Length > 1;
          btn_OK.Enabled = (lot == act) ? false : true;
        }
        else {
          items_lb.Enabled = false;
          btn_OK.Enabled = false;
        }
        error_pb.Visible = msg_lbl.Visible = false;
      }

      m_defaults_is_running = false;
    }//end sub
    //-----------------------
    public static bool ath_c3d_renumber_list(string item) {
      //preset variables
      Main.cfgSet(new object[] { "*RENUMBER_LIST*", "ITEM" }, item);
      //-------------------//
      var aDlg   = new C3dRenumberListDlg();
      aDlg.m_ret = 99;
      aDlg.ShowDialog();

      if (aDlg.m_ret == (int) enDialogResult.OK) {
        //--- var --//
        string order = "";
        Main.cfgGet(new object[] { "*RENUMBER*", "ORDER" }, ref order);
        string offer = "";
        Main.cfgGet(new object[] { "*RENUMBER*", "OFFER" }, ref offer);
        string lot = "";
        Main.cfgGet(new object[] { "*RENUMBER*", "LOT" }, ref lot);
        //-- 2 --//
        DataItem tRef = Main.cfgGet(new object[] { "*RENUMBER*", "REF" });
        int app = 0;
        Main.cfgGet(new object[] { "*RENUMBER*", "APP" }, ref app);
        //-- 3 --//
        string act = "";
        Main.cfgGet(new object[] { "*RENUMBER_LIST*", "ACT" }, ref act);

        if (item == "ORDER") {
          Main.cfgSet(new object[] { "*RENUMBER*", "ORDER" }, act);
          var offerRef = new object[0];
          if (tRef != null) {
          if (tRef.get(new object[] { act, offer }) != null) { tRef.get(new object[] { act, offer }).getKeyList(ref offerRef); }
          }
          if (app==0 && offerRef.Length > 0) { C3dRenumberDlg.ath_c3d_renumber_recalc(); }
        }
        else if (item == "OFFER") {
          Main.cfgSet(new object[] { "*RENUMBER*", "OFFER" }, act);  
          var lotRef = new object[0];
          if (tRef != null) { 
          if (tRef.get(new object[] { order, act }) != null) { tRef.get(new object[] { order, act }).getKeyList(ref lotRef); }
          }
          if (app==0 && lotRef.Length > 0) { C3dRenumberDlg.ath_c3d_renumber_recalc(); }
        }
        else if (item == "LOT") {
          Main.cfgSet(new object[] { "*RENUMBER*", "LOT" }, act);
        }
      }
      return aDlg.m_ret == (int)enDialogResult.OK;
    }
    //-----------------------
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }//end sub
    //-----------------------
    private void InitializeComponent() {
      var resources = new ComponentResourceManager(typeof(C3dRenumberListDlg));
      order_lbl = new Label();
      offer_lbl = new Label();
      item_lbl  = new Label();
      items_lb  = new ListBox();
      msg_lbl   = new Label();
      error_pb  = new PictureBox();
      panel4.SuspendLayout();
      ((ISupportInitialize)error_pb).BeginInit();
      SuspendLayout();
      //-- panel4 --//
      panel4.Location = new Point(50, 291);
      panel4.Size     = new Size(254, 24);
      panel4.TabIndex = 0;
      //-- btn_OK --//
      btn_OK.Size = new Size(99, 23);
      btn_OK.Text = "Übernehmen";
      //-- btn_Cancel --//
      btn_Cancel.Location = new Point(102, 1);
      //-- btn_Help --//
      btn_Help.Location = new Point(179, 1);
      //-- order_lbl --//
      order_lbl.AutoSize = true;
      order_lbl.Location = new Point(12, 9);
      order_lbl.Name     = "order_lbl";
      order_lbl.Size     = new Size(41, 13);
      order_lbl.TabIndex = 1;
      order_lbl.Text     = "Auftrag";
      //-- offer_lbl --//
      offer_lbl.AutoSize = true;
      offer_lbl.Location = new Point(12, 32);
      offer_lbl.Name     = "offer_lbl";
      offer_lbl.Size     = new Size(47, 13);
      offer_lbl.TabIndex = 2;
      offer_lbl.Text     = "Angebot";
      //-- item_lbl --//
      item_lbl.AutoSize = true;
      item_lbl.Location = new Point(12, 67);
      item_lbl.Name     = "item_lbl";
      item_lbl.Size     = new Size(26, 13);
      item_lbl.TabIndex = 3;
      item_lbl.Text     = "item";
      //-- items_lb --//
      items_lb.FormattingEnabled = true;
      items_lb.Location = new Point(12, 85);
      items_lb.Name     = "items_lb";
      items_lb.Size     = new Size(336, 173);
      items_lb.TabIndex = 4;
      items_lb.SelectedIndexChanged += new EventHandler(lb_items_SelectedIndexChanged);
      //-- msg_lbl --//
      msg_lbl.Anchor   = AnchorStyles.Top | AnchorStyles.Right;
      msg_lbl.AutoSize = true;
      msg_lbl.Location = new Point(35, 264);
      msg_lbl.Name     = "msg_lbl";
      msg_lbl.Size     = new Size(26, 13);
      msg_lbl.TabIndex = 24;
      msg_lbl.Tag      = "";
      msg_lbl.Text     = "msg";
      //-- error_pb --//
      error_pb.Anchor    = AnchorStyles.Top | AnchorStyles.Right;
      error_pb.BackColor = Color.Transparent;
      error_pb.Image     = SolriNia.Properties.Resources.attention;
      error_pb.Location  = new Point(12, 264);
      error_pb.Name      = "error_pb";
      error_pb.Size      = new Size(14, 14);
      error_pb.SizeMode  = PictureBoxSizeMode.StretchImage;
      error_pb.TabIndex  = 25;
      error_pb.TabStop   = false;
      //-- form --//
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode       = AutoScaleMode.Font;
      ClientSize          = new Size(355, 322);
      Controls.Add(msg_lbl);
      Controls.Add(error_pb);
      Controls.Add(items_lb);
      Controls.Add(item_lbl);
      Controls.Add(offer_lbl);
      Controls.Add(order_lbl);
      FormBorderStyle = FormBorderStyle.FixedSingle;
      Icon            = (Icon)resources.GetObject("$this.Icon");
      Name            = "AthC3dRenumberListDlg";
      Text            = "Übersicht";
      Controls.SetChildIndex(order_lbl, 0);
      Controls.SetChildIndex(offer_lbl, 0);
      Controls.SetChildIndex(item_lbl, 0);
      Controls.SetChildIndex(items_lb, 0);
      Controls.SetChildIndex(panel4, 0);
      Controls.SetChildIndex(error_pb, 0);
      Controls.SetChildIndex(msg_lbl, 0);
      panel4.ResumeLayout(false);
      ((ISupportInitialize)error_pb).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }//end sub
  }
}
