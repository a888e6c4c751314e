using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using Cpl_Win;
using SolriNia;
using NetBase;
using SolriNia.Basics;
using SolriNia.Dialoge;

namespace SolriNia.Dialoge
{
  public partial class ObjLibTopDlg : CplForm
   {
    /// <summary>
    /// The default is a plain object, which is neither a string nor an Ename, so toprefs returns an
    /// empty array and no branch in defaults opens a pointer.
    /// </summary>
    private object _obj = new object();

    public ObjLibTopDlg() {
      InitializeComponent();
      m_isInitialized = true;
    }

    public object obj {
      get { return _obj; }
      set { _obj = value; }
    }

    /// <summary>
    /// REF is stored before defaults because the selection handler reads the object back from the
    /// config rather than from obj. TOP is reset to null so that defaults falls back to the first
    /// referencing entry.
    /// </summary>
    public override void DlgInit() {
      setFormText("ATH_OBJ_095", "Referenzen");
      m_bez = "OBJ_LIB_TOP";
      setRscMAP();
        Main.cfgSet(CFG.Path("*LIB_TOP*", "REF"), obj);
        Main.cfgSet(CFG.Path("*LIB_TOP*", "TOP"),null);

      defaults();
    }



    /// <summary>
    /// Setzt die MAP mit den Zuordnungen der resourcings für die einzelnen controls.
    /// </summary>
    private void setRscMAP() {
      RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
      upd("RSC", this.Controls);
    }




    /// <summary>
    /// Setzt die Defaults für das Control.
    /// </summary>
    private void defaults() {
      m_defaults_is_running = true;

      // These are exact type checks, so a subclass of Ename would match neither flag.
      bool ref_is_string = obj.GetType() == typeof(string) ? true : false;
      bool ref_is_ename  = obj.GetType() == typeof(Ename) ? true : false;

      object[] atop = toprefs(obj);
      string  top_name = "";
      Ename top_ename = new Ename();

  // lese cfg-Werte aus
      if (ref_is_string) top_name = CFG.cfgGet<string>("*LIB_TOP*", "TOP");
      else if (ref_is_ename) top_ename = CFG.cfgGet<Ename>("*LIB_TOP*", "TOP");

  // pruefe cfg-Werte, ob ein Topverweis existiert und setze evtl. den ersten vorhandenen Topverweis aus Liste
      if (atop.Length > 0)
       {
        // If the stored TOP is not among the referencing entries, the first one is used. For
        // example, with atop = {"A","B"} and TOP cleared, top_name becomes "A".
        if (ref_is_string && !atop.Contains(top_name)) top_name   = (string)atop[0];
        else if (ref_is_ename && !atop.Contains(top_ename)) top_ename = (Ename)atop[0];
       }

      // lobjOpen may return null, so every later read through ptr is guarded.
      DtaFilePointer ptr = new DtaFilePointer();
      if (obj.GetType() == typeof(string)) ptr = DtaFilePointer.lobjOpen((string)obj);
      else if (obj.GetType() == typeof(Ename)) ptr = DtaFilePointer.lobjOpen((Ename)obj);

      double create = 0;
      bool exits_create = false;
      // get reports whether the key exists. CREATE and CHANGE are stored as doubles that
      // Main.strDate turns into display text.
      if (ptr != null) exits_create = ptr.get(new object[] { "", "CREATE" }, ref create);

      string create_str = "";
      double chg = 0;
      bool exits_chg = false;
      if (ptr != null) exits_chg = ptr.get(new object[] { "", "CHANGE" }, ref chg);

      string chg_str = "";

      // The path depends on the kind of reference: an Ename uses its dictionary path shortened by
      // cpl.lst_cut plus its own dictionary name, a library string uses libPath, and a catalog
      // string uses atePath. Each is shortened by a different count.
      string[] path = new string[0];
      if (obj.GetType() == typeof(Ename))
       {
        Main.objDictPath((Ename)obj, ref path);
        path = cpl.lst_cut(path, 2);
        path = path.Append(Main.objDictName((Ename)obj, true));
       }
      else if (obj.GetType() == typeof(string) && Main.libRefp((string)obj))
       {
        if (Main.libPath((string)obj, ref path, true))
         path = cpl.lst_cut(path, 3);
       }
      else if (obj.GetType() == typeof(string) && Main.ateRefp((string)obj))
       {
        if (Main.atePath((string)obj, ref path, true)) path = cpl.lst_cut(path, 1);
       }

      // The chosen TOP, possibly the fallback, is stored before the list is filled.
      if (ref_is_string) Main.cfgSet(CFG.Path("*LIB_TOP*", "TOP"), top_name);
      else if (ref_is_ename) Main.cfgSet(CFG.Path("*LIB_TOP*", "TOP"), top_ename);
      
        refLbl.Text = Main.libFolderPath(path) + " \t" + cpl.lobj_label0(ptr);
  
      // When CREATE or CHANGE is absent, the placeholder text set in the designer stays visible.
      // When strDate fails, only the caption is shown.
      if (exits_create)
       {
        createLbl.Text = Main.getMsg("ATH_BUILD_010", "Erstellt") + ":\t\t";
        if (Main.strDate(ref create_str, create))
         createLbl.Text += create_str;
       }

      if (exits_chg)
       {
        changeLbl.Text = Main.getMsg("ATH_BUILD_011", "Geändert") + ":\t\t";
        if (Main.strDate(ref chg_str, chg))
         changeLbl.Text += chg_str;
       }

      // Clear removes the columns as well as the items, so the three columns are rebuilt on every
      // call. A width of -2 sizes each column to its header. Rows supply only two subitems, so the
      // third column stays empty.
      topsLv.Clear();
      topsLv.Columns.Add("", -2, HorizontalAlignment.Left);
      topsLv.Columns.Add("", -2, HorizontalAlignment.Left);
      topsLv.Columns.Add("", -2, HorizontalAlignment.Left);

      string[] path_a = new string[0];
      DtaFilePointer ptr_a;
      // Each referencing entry opens its own pointer, which is closed at the end of the same
      // iteration.
      foreach (object a in atop)
       {
        ptr_a = new DtaFilePointer();
        if (a.GetType() == typeof(Ename))
         {
          ptr_a = DtaFilePointer.lobjOpen((Ename)a);
          Main.objDictPath((Ename)a, ref path_a);
          path_a = cpl.lst_cut(path_a, 2);
          path_a = path_a.Append(Main.objDictName((Ename)a, true));
         }
        else if (a.GetType() == typeof(string) && Main.libRefp((string)obj))
         {
          ptr_a = DtaFilePointer.lobjOpen((string)a);

          if (Main.libPath((string)a, ref path_a, true))
           path_a = cpl.lst_cut(path_a, 3);
         }
        else if (a.GetType() == typeof(string) && Main.ateRefp((string)obj))
         {
          ptr_a = DtaFilePointer.lobjOpen((string)a);

          if (Main.atePath((string)a, ref path_a, true)) path_a = cpl.lst_cut(path_a, 1);
         }

        string folder_path = Main.libFolderPath(path_a);
        string tlabel = cpl.lobj_label0(ptr_a);

        // Rows are added in atop order, so a row index equals an atop index. Both the selection
        // below and the handler rely on this.
        topsLv.Items.Add(new ListViewItem(new string[]
                          {folder_path
                          ,tlabel
                          }));

        DtaFilePointer.close(ref ptr_a);
       }

      topsLv.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

      // Setting Selected raises SelectedIndexChanged, which returns at once because the running
      // flag is still set.
      if (ref_is_string && atop.Contains(top_name)) topsLv.Items[atop.IndexOf(top_name)].Selected    = true;
      else if (ref_is_ename && atop.Contains(top_ename)) topsLv.Items[atop.IndexOf(top_ename)].Selected = true;

      DtaFilePointer.close(ref ptr);
      // The flag is cleared last, after the main pointer is closed.
      m_defaults_is_running = false;
     }



    /// <summary>
    /// Re-reads the stored object from REF, rebuilds its referencing entries and maps the first
    /// selected row back to an atop entry before storing it as TOP.
    /// </summary>
    private void topsLv_SelectedIndexChanged(object sender, EventArgs e) {
      if (m_defaults_is_running) return;

      object  obj_a             = CFG.cfgGet<object>(new string[] { "*LIB_TOP*", "REF" });
      bool ref_is_string = obj.GetType() == typeof(string) ? true : false;
      bool ref_is_ename  = obj.GetType() == typeof(Ename) ? true : false;

      string top_name = "";
      Ename top_ename = new Ename();
      if (ref_is_string) top_name = CFG.cfgGet<string>(new string[] { "*LIB_TOP*", "TOP" });
      else if (ref_is_ename) top_ename = CFG.cfgGet<Ename>(new string[] { "*LIB_TOP*", "TOP" });

      object[] atop      = toprefs(obj_a);

      int index         = -1;
      if (topsLv.SelectedIndices.Count > 0) index = topsLv.SelectedIndices[0];
      // Deselecting also raises the event. The index then stays -1 and the stored TOP is written
      // back unchanged.
      if (atop.Length > 0 && index != -1 && index < atop.Length)
       {
        if (ref_is_string && atop.Contains(top_name)) top_name = (string)atop[index];
        else if (ref_is_ename && atop.Contains(top_ename)) top_ename = (Ename)atop[index];
       }

      if (ref_is_string) Main.cfgSet(CFG.Path("*LIB_TOP*", "TOP"), top_name);
      else if (ref_is_ename) Main.cfgSet(CFG.Path("*LIB_TOP*", "TOP"), top_ename);

     }




    private object[] toprefs(object obj) {
      object[] atop = new object[0];
      if (obj == null) return atop;

      if (obj.GetType() == typeof(Ename))
       {
        DtaFilePointer ptr = DtaFilePointer.lobjOpen((Ename)obj);
        Ename[] top_enames = new Ename[0];
        DtaFilePointer ref_ptr = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, new object[] { "CPL_LOBJ", "XREF" });
        ref_ptr.get(obj, ref top_enames);
        if (top_enames.Length > 0)
         {
          atop = new object[top_enames.Length];
          top_enames.CopyTo(atop, 0);
         }
        DtaFilePointer.close(ref ref_ptr);
        DtaFilePointer.close(ref ptr);
       }
      else if (obj.GetType() == typeof(string) && Main.libRefp((string)obj))
       {
        string[] lib_path = new string[0];

        Main.libPath((string)obj, ref lib_path, true);

        if (lib_path != null && lib_path.Length > 1)
         {
          // The second element of the library path serves as the library name, so the path needs
          // at least two elements.
          string libName = lib_path[1];
          lib_path = new string[0];
          lib_path = CFG.cfgGet<string[]>(new object[] { "*OBJ_LIB*", libName, "XREF", obj });
          if (lib_path != null && lib_path.Length > 0)
           {
            atop = new object[lib_path.Length];
            lib_path.CopyTo(atop, 0);
           }
         }
       }
      else if (obj.GetType() == typeof(string) && Main.ateRefp((string)obj))
       {
        string[] lib_path = CFG.cfgGet<string[]>("*ATE_XREF*", obj);
        if (lib_path != null && lib_path.Length > 0)
         {
          atop = new object[lib_path.Length];
          lib_path.CopyTo(atop, 0);
         }
       }

      return atop;
     }

   }
}
