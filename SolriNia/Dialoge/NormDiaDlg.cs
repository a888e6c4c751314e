/*
 * Lets the user walk a tree of folders and norm parts level by level, showing each level both as a
 * text list and as a panel of preview pictures. It closes with an ok result when a norm entry is
 * opened. _curStack holds the path of the selected entry, and getStackLst turns a path into the
 * paths of its siblings or children. defaults rebuilds or re-syncs both views from these fields.
 * DlgInit restores the last path from the configuration before any handler runs; the click,
 * double-click, key and back handlers change _curStack and the indexes and then call defaults.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Controls;
using SolriNia.Basics;
using NetBase;
using LanlaVo;

namespace SolriNia.Dialoge
{
  /// <summary>
  /// Zusammenfassung für NormDiaDlg.
  /// </summary>
  public class NormDiaDlg : CplForm
  {
    /// <summary>The folders and parts the dialog walks; the caller may set another tree before ShowDialog.</summary>
    public DataItem _treeData = Main.normTree();
    /// <summary>
    /// Path of keys from the tree root to the selected entry; the last key names the entry, the
    /// keys before it name its folders.
    /// </summary>
    public string[] _curStack;
    /// <summary>
    /// One preview per entry of _stackLst, in the same order; each picture's Tag holds its
    /// position.
    /// </summary>
    private CplDiaImage[] _picLst;
    /// <summary>
    /// Translated list texts, parallel to _stackLst.
    /// </summary>
    private string[] _labelLst;

    /// <summary>
    /// Full paths of the entries currently listed, as built by getStackLst; index p matches list
    /// item p and picture p.
    /// </summary>
    private string[][] _stackLst = new string[0][];
    /// <summary>
    /// Position of the selected entry in _stackLst; defaults takes _curStack from it when it is
    /// nonzero.
    /// </summary>
    private int _curIndex = 0;
    /// <summary>
    /// Previously selected position, whose picture defaults deselects.
    /// </summary>
    private int _lastIndex = 0;

    private FlowLayoutPanel picsFlowLayout;
    private ListView txtLv;
    private CplScrollLabel pathLbl;
    private ImageList symbolImageList;
    private Button backBtn;
    private System.ComponentModel.IContainer components = null;

    public NormDiaDlg()
    {
      InitializeComponent();
      m_isInitialized = true;
    }

    /// <summary>
    /// When the stored entry is a folder, the dialog opens on the folder's contents (nextLevel
    /// true); a norm entry opens among its siblings.
    /// </summary>
    public override void DlgInit()
    {
      m_helpTopic = "ath_din";
      m_bez = "DIN_DIA";
      setRscMAP();
      setHelpMAP();

      _curStack = new string[0];

      Main.cfgGet(new object[] { "*NM*", "STACK" }, ref _curStack);
      DataItem item = Main.normGet(CFG.Path(new object[] { _curStack, "" }));
      string val = "";
      item.get("TYPE", ref val);
      bool isNorm = val == "NORM";

      defaults(true,!isNorm);

      setDlgTitel(_curStack);
    }

    private void setRscMAP()
    {
      RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
      RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

      upd("RSC", this.Controls);
    }

    private void setHelpMAP()
    {
      HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
      HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
      HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
    }

    /// <summary>
    /// With refresh true, the lists and pictures are rebuilt from _curStack; with refresh false,
    /// only the selection moves to _curIndex. nextLevel true lists the children of _curStack, false
    /// its siblings. m_defaults_is_running stays set while the controls change, so the guarded
    /// handlers ignore the events this raises.
    /// </summary>
    private void defaults(bool refresh, bool nextLevel)
    {
      m_defaults_is_running = true;

      if (refresh)
      {
        object[] stackItem = new object[] {};

        _stackLst = getStackLst(_curStack,false);

        // A stored path that is not among its own siblings is not in the tree, so the selection
        // falls back to the first top-level key.
        if ( ! CplArray.Contains<string>( _stackLst , _curStack ))
        {
          if ( _treeData.getKeyList(ref stackItem))
            _curStack = new string[] { (string)stackItem[0] };
        }

        _stackLst = getStackLst(_curStack,nextLevel);

        int zk = _stackLst.Length;

        // An empty level leaves the old pictures and selection indexes untouched and keeps the
        // entries of the level still shown.
        if (zk == 0)
        {
          _stackLst = getStackLst(_curStack, false);
          m_defaults_is_running = false;
          backBtn.Enabled = _curStack.Length >= 2;
          pathLbl.Text = "";
          
          picsFlowLayout.Enabled = false;
          
          return;
        }

        string dsp = "";
        Main.cfgGet(new object[] {"*NM*", "DSP"}, ref dsp);

        txtLv.Items.Clear();
        _labelLst = new string[zk];

        picsFlowLayout.Controls.Clear();
        _picLst = new CplDiaImage[zk];

        DataItem mgd = new DataItem();
        mgd.set("BACK_CLR", BackColor.ToArgb());

        for (int p = 0; p < zk; p++)
        {
          string[] stack = _stackLst[p];
          string dText = Main.normObjDsp(stack, dsp);
          DataItem item = Main.normGet(CFG.Path(new object[] { stack, "" }));
          string labelKey = "";
          item.get("LABEL", ref labelKey);
          // The label resource is translated and, when a display text exists, prefixed with it and
          // two spaces: display text D and label L give "D  L".
          if (labelKey.Length > 0)
          {
            labelKey = Main.getMsg(labelKey, labelKey);
            if (dText.Length > 0) labelKey = dText + "  " + labelKey;
          }
          string val = "";
          item.get("TYPE", ref val);
          bool isNorm = val == "NORM";
          int style = 0;
          // Style is the symbolImageList icon index: 2 for labels starting with "[", 1 for norm
          // entries, 0 for folders; the bracket test is checked before the type.
          if (labelKey.StartsWith("[")) style = 2;
          else if (isNorm)             style = 1;

          _labelLst[p] = labelKey;
          txtLv.Items.Add(labelKey, style);

          CplDiaImage si = new CplDiaImage();
          si.Size = new Size(110, 100);
          si.Click += new System.EventHandler(picClick);
          si.DoubleClick += new EventHandler(picDoubleClick);
          // The Tag carries position p so the picture handlers can map a picture back to its entry
          // in _stackLst.
          si.Tag = (object)p;

          string prototype = "";
          item.get("PROTOTYPE", ref prototype);
          
          mgd.set("FOLDER", isNorm ? 0 : 2);         
          mgd.set("X", si.Size.Width);
          mgd.set("Y", si.Size.Height);
          si.gdx().AddDisplayList(LanlaVo.Ath.gdx_image_norm_prototype(prototype, mgd));

          _picLst[p] = si;
          picsFlowLayout.Controls.Add(si);
          si.zoomExtents();
        }
      }
      // Der default index muss auch abgesichert werden
      if (_picLst.Length < _curIndex)      _curIndex = 0;
      else if (_curIndex != 0)             _curStack = _stackLst[_curIndex];
      else if (CplArray.Contains<string>(_stackLst, _curStack)) _curIndex = CplArray.IndexOf<string>(_stackLst, _curStack);
      else if (_stackLst.Length > 0)      _curStack = _stackLst[0];

      // At this point _curStack is synced to the selection: a nonzero _curIndex picks its entry,
      // otherwise the entry matching _curStack or the first one is used. After a descent,
      // _curStack is the opened folder, which is not among its children, so for example [A,B]
      // becomes [A,B,x]. Back is offered only at depth 2 or more.
      backBtn.Enabled = _curStack.Length >= 2 ? true : false;
      
      txtLv.View = View.Details;
      txtLv.HeaderStyle = ColumnHeaderStyle.None;
      ColumnHeader header = new ColumnHeader();
      txtLv.Columns.Add(header);
      // Details view with a hidden header shows a single column, sized here to the longest label.
      txtLv.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);

      // Only the previously selected picture is cleared, so handlers must save _lastIndex before
      // they change _curIndex.
      if (_picLst.Length > _lastIndex) _picLst[_lastIndex].Selected = false;

      _picLst[_curIndex].Select();
      _picLst[_curIndex].Selected = true;
      // The path label shows the folders above the selected entry, not the entry itself.
      if ( _curStack.Length > 0)
        pathLbl.Text = getPathFromStack(CplArray.RemoveAt<string>(_curStack, _curStack.Length - 1));

      txtLv.Select();
      txtLv.Items[_curIndex].Selected = true;
      txtLv.Items[_curIndex].EnsureVisible();
      m_defaults_is_running = false;
    }

    /// <summary>
    /// Pops the last key so _curStack names the folder that was open, then shows that folder among
    /// its siblings with it selected. For example, [A,B,x] becomes [A,B], listed with the other
    /// entries under A at the position of B.
    /// </summary>
    private void backBtn_Click(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;

      if (_curStack.Length > 1)
      {
        _curStack = CplArray.RemoveAt<string>(_curStack, _curStack.Length - 1);
        string[] currentStack = _curStack;

        string[][] stackLst = getStackLst(_curStack, false);
        if (CplArray.Contains<string>(stackLst, currentStack))
        {
          _curIndex = CplArray.IndexOf<string>(stackLst, currentStack);
          setDlgTitel(currentStack);
          txtLv.Select();
          defaults(true, false);
        }
      }
    }

    /// <summary>
    /// A single click only moves the selection; defaults(false, false) reuses the lists and
    /// pictures already built.
    /// </summary>
    private void txtLv_Click(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;

      _lastIndex = _curIndex;

      _curIndex = txtLv.SelectedIndices[0];
      if (_stackLst.Length > 0)
        _curStack = _stackLst[_curIndex];

      _picLst[_curIndex].Select();

      defaults(false, false);

      txtLv.Focus();

    }

    /// <summary>
    /// Opening a norm entry ends the dialog with an ok result. A folder entry becomes _curStack,
    /// and defaults(true, true) lists its children with the first one selected.
    /// </summary>
    private void txtLv_DoubleClick(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;

      _lastIndex = _curIndex;

      _curIndex = txtLv.SelectedIndices[0];

      DataItem item = Main.normGet(CFG.Path(new object[] { _curStack, "" }));
      string val = "";
      item.get("TYPE", ref val);
      bool isNorm = val == "NORM";

      if (isNorm)
      {
        m_ret = (int)eRet.ok;
        this.Close();
      }

      if (_stackLst.Length > 0)
        _curStack = _stackLst[_curIndex];

      // Both indexes return to 0 because the old positions belong to the previous level.
      _curIndex = _lastIndex = 0;
      _picLst[_curIndex].Select();

      defaults(true, true);

      txtLv.Focus();
    }

    private void picClick(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;

      _lastIndex = _curIndex;

      // The position comes from the Tag that defaults gave the picture.
      _curIndex = (int)((CplDisplayImage)sender).Tag;
      
      if ( _stackLst.Length > 0)
        _curStack = _stackLst[_curIndex];

      defaults(false, false);

      _picLst[_curIndex].Focus();
    }

    /// <summary>
    /// Right-button double clicks are ignored. The type check reads _curStack as the preceding
    /// single click on the picture left it.
    /// </summary>
    private void picDoubleClick(object sender, EventArgs e)
    {
      if (m_defaults_is_running || ((MouseEventArgs)e).Button == MouseButtons.Right) return;

      _lastIndex = _curIndex;

      _curIndex = (int)((CplDisplayImage)sender).Tag;

      DataItem item = Main.normGet(CFG.Path(new object[] { _curStack, "" }));
      string val = "";
      item.get("TYPE", ref val);
      bool isNorm = val == "NORM";
      if (isNorm)
      {
        m_ret = (int)eRet.ok; 
        this.Close();
      }

      if (_stackLst.Length > 0) 
        _curStack = _stackLst[_curIndex];

      _curIndex = _lastIndex = 0;
      defaults(true, true);

      _picLst[_curIndex].Focus();
    }

    /// <summary>
    /// Enter (character 13) opens the entry selected in the list, the same way a double click does;
    /// unlike the other handlers, it does not check m_defaults_is_running.
    /// </summary>
    private void NormDiaDlg_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == (char)13)
      {
        _lastIndex = _curIndex;

        _curIndex = txtLv.SelectedIndices[0];
        if (_stackLst.Length > 0)
          _curStack = _stackLst[_curIndex];

        DataItem item = Main.normGet(CFG.Path(new object[] { _curStack, "" }));
        string val = "";
        item.get("TYPE", ref val);
        bool isNorm = val == "NORM";

        if (isNorm)
        {
          m_ret = (int)eRet.ok;
          this.Close();
        }

        if (_stackLst.Length > 0)
          _curStack = _stackLst[_curIndex];

        _curIndex = _lastIndex = 0;
        _picLst[_curIndex].Select();

        defaults(true, true);

        txtLv.Focus();
      }
    }

    /// <summary>
    /// Each segment is the tree text of the growing key prefix, joined by backslashes: [A,B] gives
    /// text(A) + "\" + text(A,B). A null or empty path gives an empty string.
    /// </summary>
    private string getPathFromStack(string[] curStack)
    {
      if (curStack == null || curStack.Length == 0) return "";

      string[] curstack = new string[] {curStack[0] };
      string path = Main.normTreeTxt(curstack);
      for (int i = 1; i < curStack.Length; i++)
      {
        curstack = CplArray.Append<string>(curstack, curStack[i]);
        path = path + "\\" + Main.normTreeTxt(curstack);
      }
      return path;
    }

    /// <summary>
    /// Builds full paths for one level. With nextLevel false, the last key is dropped first, so the
    /// entry's siblings are returned; with true, its children are returned. Subfolder keys come
    /// first, excluding the LEAFS key itself, followed by the leaf names stored under LEAFS. When
    /// the tree has no node at the path, the result is empty.
    /// </summary>
    private string[][] getStackLst(string[] stack, bool nextLevel)
    {
      string[][] caseList = new string[0][];
      string[] item = new string[0];
      object[] kLst = new object[0];
      object[] subs = new object[0];

      if ( ! nextLevel)
      {
        if (stack.Length > 0) stack = CplArray.RemoveAt<string>(stack, stack.Length - 1);
      }

      DataItem items = _treeData.get(stack);

      if (items != null)
      {
        items.getKeyList(ref kLst);
        if (CplArray.Contains<object>(kLst,"LEAFS")) kLst = CplArray.Remove<object>(kLst, "LEAFS");
        items.get("LEAFS", ref item);
        subs = CplArray.Append<object>(subs, kLst);
        subs = CplArray.Append<object>(subs, item);
      }

      for (int i = 0; i < subs.Length; i++)
      {
        string[] nst = CplArray.Append<string>(stack, (string)subs[i]);
        caseList = CplArray.Append<string>(caseList, nst);
      }
      return caseList;
    }

    /// <summary>
    /// A one-key path gets the fixed parts title. Otherwise the title is the folder's label: the
    /// entry itself, or its parent when the entry is a norm. Without a label, the CPL030 selection
    /// text is used.
    /// </summary>
    private void setDlgTitel(string[] stack)
    {
      if (stack.Length == 1)
      {
        setFormText("ath_dcl_0000_001", "Normteile");
        return;
      }

      DataItem item = Main.normGet(CFG.Path(new object[] { stack, "" }));
      string val = "";
      item.get("TYPE", ref val);
      bool isNorm = val == "NORM";

      if (isNorm)
        item = Main.normGet(CFG.Path(new object[] { CplArray.RemoveAt<string>(stack, stack.Length-1), "" }));

      string label = "";
      item.get("LABEL", ref label);
      label = label.Length == 0 ? Main.getMsg("CPL030","Auswahl"): Main.getMsg(label,label);

      setFormText("", label);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code
    /// <summary>
    /// The symbolImageList images are stored in the order of the list styles that defaults uses: 0
    /// folder, 1 object, 2 object reference.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NormDiaDlg));
      this.picsFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
      this.txtLv = new System.Windows.Forms.ListView();
      this.symbolImageList = new System.Windows.Forms.ImageList(this.components);
      this.pathLbl = new SolriNia.Controls.CplScrollLabel();
      this.backBtn = new System.Windows.Forms.Button();
      this.panel4.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel4
      // 
      this.panel4.Location = new System.Drawing.Point(573, 505);
      // 
      // picsFlowLayout
      // 
      this.picsFlowLayout.AutoScroll = true;
      this.picsFlowLayout.Location = new System.Drawing.Point(242, 34);
      this.picsFlowLayout.Name = "picsFlowLayout";
      this.picsFlowLayout.Size = new System.Drawing.Size(561, 460);
      this.picsFlowLayout.TabIndex = 38;
      // 
      // txtLv
      // 
      this.txtLv.HideSelection = false;
      this.txtLv.Location = new System.Drawing.Point(11, 34);
      this.txtLv.MultiSelect = false;
      this.txtLv.Name = "txtLv";
      this.txtLv.ShowItemToolTips = true;
      this.txtLv.Size = new System.Drawing.Size(218, 460);
      this.txtLv.SmallImageList = this.symbolImageList;
      this.txtLv.TabIndex = 39;
      this.txtLv.UseCompatibleStateImageBehavior = false;
      this.txtLv.View = System.Windows.Forms.View.List;
      this.txtLv.Click += new System.EventHandler(this.txtLv_Click);
      this.txtLv.DoubleClick += new System.EventHandler(this.txtLv_DoubleClick);
      // 
      // symbolImageList
      // 
      this.symbolImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("symbolImageList.ImageStream")));
      this.symbolImageList.TransparentColor = System.Drawing.Color.Transparent;
      this.symbolImageList.Images.SetKeyName(0, "AI_Folder.ico");
      this.symbolImageList.Images.SetKeyName(1, "AI_Object.ico");
      this.symbolImageList.Images.SetKeyName(2, "AI_ObjectRef.ico");
      // 
      // pathLbl
      // 
      this.pathLbl.BackColor = System.Drawing.SystemColors.Control;
      this.pathLbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.pathLbl.Location = new System.Drawing.Point(56, 12);
      this.pathLbl.Name = "pathLbl";
      this.pathLbl.ReadOnly = true;
      this.pathLbl.Size = new System.Drawing.Size(747, 13);
      this.pathLbl.TabIndex = 40;
      this.pathLbl.Text = "path";
      // 
      // backBtn
      // 
      this.backBtn.Location = new System.Drawing.Point(12, 7);
      this.backBtn.Name = "backBtn";
      this.backBtn.Size = new System.Drawing.Size(38, 23);
      this.backBtn.TabIndex = 41;
      this.backBtn.Text = "<--";
      this.backBtn.UseVisualStyleBackColor = true;
      this.backBtn.Click += new System.EventHandler(this.backBtn_Click);
      // 
      // NormDiaDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.ClientSize = new System.Drawing.Size(815, 541);
      this.Controls.Add(this.backBtn);
      this.Controls.Add(this.txtLv);
      this.Controls.Add(this.pathLbl);
      this.Controls.Add(this.picsFlowLayout);
      this.Cursor = System.Windows.Forms.Cursors.Default;
      
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.Name = "NormDiaDlg";
      this.Text = "TestForm";
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NormDiaDlg_KeyPress);
      this.Controls.SetChildIndex(this.panel4, 0);
      this.Controls.SetChildIndex(this.picsFlowLayout, 0);
      this.Controls.SetChildIndex(this.pathLbl, 0);
      this.Controls.SetChildIndex(this.txtLv, 0);
      this.Controls.SetChildIndex(this.backBtn, 0);
      this.panel4.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }

}
