using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SolriNia.Dialoge
{
    public partial class ObjLibTopDlg : SolriNia.Basics.CplForm
    {
        /// <summary>
        /// Starts as a plain object, which is neither a string nor an Ename, so every type test
        /// below fails and toprefs returns an empty array until a caller assigns a real reference.
        /// </summary>
        private object _obj = new object();

        public ObjLibTopDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        //===========================================================

        public object obj
        {
            // Type tests elsewhere compare GetType() for exact equality, so only a value whose
            // runtime type is exactly string or Cpl_Net.Ename is recognized.
            get { return _obj; }
            set { _obj = value; }
        }

        //------------------------------------

        public override void DlgInit()
        {
            setFormText("ATH_OBJ_095", "Referenzen");
            m_bez = "OBJ_LIB_TOP";
            setRscMAP();

            // Saves obj to config so the selection handler can rebuild the same reference list
            // without reading the field.
            Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*LIB_TOP*", "REF"), obj);
            // Clears the previous selection before defaults reads it back.
            Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*LIB_TOP*", "TOP"), null);
            defaults();
        }

        //-----------------------------------------------------------

        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            upd("RSC",this.Controls);
        }

        //-------------------------------------------

        private void defaults()
        {
            // Raised while the list is rebuilt, so that selection events fired by Clear and by the
            // preselection below are ignored by topsLv_SelectedIndexChanged.
            m_defaults_is_running = true;

            bool isRef = (obj.GetType() == typeof(string));
            bool isEname = (obj.GetType() == typeof(Cpl_Net.Ename));

            object[] tops = toprefs(obj);
            string defTop = "";
            Cpl_Net.Ename defEname = new Cpl_Net.Ename();

            if (isRef)
            {
                defTop = NetBase.CFG.cfgGet<string>(new object[2] { "*LIB_TOP*", "TOP" });
            }
            else if (isEname)
            {
                defEname = NetBase.CFG.cfgGet<Cpl_Net.Ename>(new object[2] { "*LIB_TOP*", "TOP" });
            }

            if (tops.Length > 0)
            {
                // A stored selection that is not among the current referencing objects falls back
                // to the first one. For example, with tops = {"A","B"} and a stored "C", defTop
                // becomes "A".
                if (isRef && !CplArray.Contains(tops, defTop)) defTop = (string)tops[0];
                else if (isEname && !CplArray.Contains(tops, defEname)) defEname = (Cpl_Net.Ename)tops[0];
            }


            Cpl_Net.DtaFilePointer me = new Cpl_Net.DtaFilePointer();
            // Opens obj's own data so that its CREATE and CHANGE times and its label can be read.
            if (obj.GetType() == typeof(string)) me = Cpl_Net.DtaFilePointer.lobjOpen((string)obj);
            else if (obj.GetType() == typeof(Cpl_Net.Ename)) me = Cpl_Net.DtaFilePointer.lobjOpen((Cpl_Net.Ename)obj);

            double ttimeCreate = 0;
            bool existsCreate = false;
            // get reports whether the entry exists; only then does the matching text box get
            // rewritten, otherwise it keeps its designer text.
            if (me != null)
                existsCreate = me.get(new object[2] { "", "CREATE" }, ref ttimeCreate);

            string strCreate = "";
            double ttimeChange = 0;
            bool existsChange = false;
            if (me != null)
                existsChange = me.get(new object[2] { "", "CHANGE" }, ref ttimeChange);

            string strChange = "";

            string[] libpath = { };
            // Builds the folder path of obj. Each kind of reference has its own path lookup, and
            // the result goes through cpl.lst_cut with a count of 2, 3 or 1 for Ename, library and
            // ate references.
            if (obj.GetType() == typeof(Cpl_Net.Ename))
            {
                Cpl_Net.Main.objDictPath((Cpl_Net.Ename)obj, ref libpath);
                libpath = cpl.lst_cut(libpath, 2);
                libpath = CplArray.Append(libpath, Cpl_Net.Main.objDictName((Cpl_Net.Ename)obj));
            }
            else if (obj.GetType() == typeof(string) && Cpl_Net.Main.libRefp((string)obj))
            {
                if (Cpl_Net.Main.libPath((string)obj, ref libpath)) libpath = cpl.lst_cut(libpath, 3);
            }
            else if (obj.GetType() == typeof(string) && Cpl_Net.Main.ateRefp((string)obj))
            {
                if (Cpl_Net.Main.atePath((string)obj, ref libpath)) libpath = cpl.lst_cut(libpath, 1);
            }

            if (isRef)
            {
                // Writes the selection fallen back to above, so config matches the row preselected
                // later.
                Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*LIB_TOP*", "TOP"), defTop);
            }
            else if (isEname)
            {
                Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*LIB_TOP*", "TOP"), defEname);
            }

            // The folder path and the label are joined by a space and a tab.
            refLbl.Text = Cpl_Net.Main.libFolderPath(libpath) + " \t";
            refLbl.Text += cpl.lobj_label0(me);

            if (existsCreate)
            {
                createLbl.Text = Cpl_Net.Main.getMsg("ATH_BUILD_010", "Erstellt") + ":\t\t";
                // The date is appended only when strDate reports success, so a failed conversion
                // leaves just the caption.
                if (Cpl_Net.Main.strDate(ref strCreate, ttimeCreate)) createLbl.Text += strCreate;
            }

            if (existsChange)
            {
                changeLbl.Text = Cpl_Net.Main.getMsg("ATH_BUILD_011", "Geändert") + ":\t\t";
                if (Cpl_Net.Main.strDate(ref strChange, ttimeChange)) changeLbl.Text += strChange;
            }

            topsLv.Clear();
            // A width of -2 sizes each column to its header. The columns are resized to their
            // content after the rows are added.
            topsLv.Columns.Add("", -2, HorizontalAlignment.Left);
            topsLv.Columns.Add("", -2, HorizontalAlignment.Left);
            topsLv.Columns.Add("", -2, HorizontalAlignment.Left);
            string[] topsPath = { };
            // One row per entry of tops, in the same order, so row index i matches tops[i]; the
            // selection handler depends on this.
            foreach (object top in tops)
            {
                Cpl_Net.DtaFilePointer dfp = new Cpl_Net.DtaFilePointer();
                if (top.GetType() == typeof(Cpl_Net.Ename))
                {
                    dfp = Cpl_Net.DtaFilePointer.lobjOpen((Cpl_Net.Ename)top);
                    Cpl_Net.Main.objDictPath((Cpl_Net.Ename)top, ref topsPath);
                    topsPath = cpl.lst_cut(topsPath, 2);
                    topsPath = CplArray.Append(topsPath, Cpl_Net.Main.objDictName((Cpl_Net.Ename)top));
                }
                else if (top.GetType() == typeof(string) && Cpl_Net.Main.libRefp((string)obj))
                {
                    dfp = Cpl_Net.DtaFilePointer.lobjOpen((string)top);
                    if (Cpl_Net.Main.libPath((string)top, ref topsPath)) topsPath = cpl.lst_cut(topsPath, 3);
                }
                else if (top.GetType() == typeof(string) && Cpl_Net.Main.ateRefp((string)obj))
                {
                    dfp = Cpl_Net.DtaFilePointer.lobjOpen((string)top);
                    if (Cpl_Net.Main.atePath((string)top, ref topsPath)) topsPath = cpl.lst_cut(topsPath, 1);
                }

                string path = Cpl_Net.Main.libFolderPath(topsPath);
                string lbl = cpl.lobj_label0(dfp);

                topsLv.Items.Add(new ListViewItem(new string[] { path, lbl }));

                // Each pointer is closed in the same pass it was opened in.
                Cpl_Net.DtaFilePointer.close(ref dfp);
            }

            topsLv.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            // Preselects the row of the stored choice, found by its index in tops.
            if (isRef && CplArray.Contains(tops, defTop)) topsLv.Items[CplArray.IndexOf(tops, defTop)].Selected = true;
            else if (isEname && CplArray.Contains(tops, defEname)) topsLv.Items[CplArray.IndexOf(tops, defEname)].Selected = true;

            // me is closed only after its label has been read for refLbl.
            Cpl_Net.DtaFilePointer.close(ref me);

            m_defaults_is_running = false;
        }

        //-------------------------------------------

        private void topsLv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            // Rebuilds the reference list from the REF value saved in DlgInit.
            object cfgRef = NetBase.CFG.cfgGet<object>(new object[2] { "*LIB_TOP*", "REF" });

            bool isRef = (obj.GetType() == typeof(string));
            bool isEname = (obj.GetType() == typeof(Cpl_Net.Ename));

            string defTop = "";
            Cpl_Net.Ename defEname = new Cpl_Net.Ename();
            if (isRef)
            {
                defTop = NetBase.CFG.cfgGet<string>(new object[2] { "*LIB_TOP*", "TOP" });
            }
            else if (isEname)
            {
                defEname = NetBase.CFG.cfgGet<Cpl_Net.Ename>(new object[2] { "*LIB_TOP*", "TOP" });
            }

            object[] tops = toprefs(cfgRef);

            string topRef = "";
            Cpl_Net.Ename topEname = new Cpl_Net.Ename();

            int idx = -1;
            // Only the first selected row counts. With no selection, or an index past the end of
            // tops, an empty string or a new Ename is written instead.
            if (topsLv.SelectedIndices.Count > 0) idx = topsLv.SelectedIndices[0];
            if (tops.Length > 0 && idx != -1 && idx < tops.Length)
            {
                if (isRef) topRef = (string)tops[idx];
                else if (isEname) topEname = (Cpl_Net.Ename)tops[idx];
            }

            if (isRef)
            {
                Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*LIB_TOP*", "TOP"), topRef);
            }
            else if (isEname)
            {
                Cpl_Net.Main.cfgSet(NetBase.CFG.Path("*LIB_TOP*", "TOP"), topEname);
            }
        }
        
        //------------------------------

        private object[] toprefs(object obj)
        {
            object[] res = { };

            // Null and any value that is not an Ename, library reference or ate reference all give
            // an empty array.
            if (obj == null) return res;

            if (obj.GetType() == typeof(Cpl_Net.Ename))
            {
                Cpl_Net.DtaFilePointer dfp = Cpl_Net.DtaFilePointer.lobjOpen((Cpl_Net.Ename)obj);
                Cpl_Net.Ename[] enames = { };
                // Cross-references for Enames are read from the CPL_LOBJ/XREF point data, keyed by
                // obj itself.
                Cpl_Net.DtaFilePointer xrefdfp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kPoint, Cpl_Net.DtaFilePointer.kReadWrite,
                    new object[2] { "CPL_LOBJ", "XREF" });
                xrefdfp.get(obj, ref enames);

                if (enames.Length > 0)
                {
                    res = new object[enames.Length];
                    // Copies into an object array so callers can handle Ename and string results
                    // the same way.
                    enames.CopyTo(res, 0);
                }
                Cpl_Net.DtaFilePointer.close(ref xrefdfp);
                Cpl_Net.DtaFilePointer.close(ref dfp);
            }
            else if (obj.GetType() == typeof(string) && Cpl_Net.Main.libRefp((string)obj))
            {
                string[] libpath = { };
                Cpl_Net.Main.libPath((string)obj, ref libpath);
                // The second element of the library path is used as the library name, so at least
                // two elements are needed.
                if (libpath != null && libpath.Length > 1)
                {
                    string libnam = libpath[1];
                    libpath = new string[0];
                    // Library cross-references live in config under *OBJ_LIB*, the library name,
                    // XREF and the reference.
                    libpath = NetBase.CFG.cfgGet<string[]>(new object[4] { "*OBJ_LIB*", libnam, "XREF", obj });

                    if (libpath != null && libpath.Length > 0)
                    {
                        res = new object[libpath.Length];
                        libpath.CopyTo(res, 0);
                    }
                }
            }
            else if (obj.GetType() == typeof(string) && Cpl_Net.Main.ateRefp((string)obj))
            {
                // Ate cross-references are read directly from config under *ATE_XREF*, keyed by
                // the reference.
                string[] refs = NetBase.CFG.cfgGet<string[]>(new object[2] { "*ATE_XREF*", obj });

                if (refs != null && refs.Length > 0)
                {
                    res = new object[refs.Length];
                    refs.CopyTo(res, 0);
                }
            }
            return res;
        }
    }
}
