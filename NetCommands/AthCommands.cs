/*
 * Exposes .NET dialogs and helpers to AutoLISP through methods registered with LispFunction, and
 * checks a web page for newer releases when the plugin loads. Most dialog commands construct a
 * form, show it modally and return its m_ret code to Lisp; some also write a mode value to
 * configuration when that code is 0 or 1. On Initialize the plugin creates a control on the
 * loading thread and, if the ONLINE_UPD_MSG setting is 1, starts a worker thread. That thread runs
 * CheckForUpdates and hands the result back through the control to FinishedProcessing.
 * CheckForUpdates fetches the page, builds the running version triple, extracts the release
 * strings for the same main version and compares them, and a positive result shows a status-bar
 * balloon.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Net;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;

using SolriNia.Dialoge;

using Cpl_Net;
using NetBase;

using container = System.Collections.Generic.Dictionary<object, object>;

// This line is not mandatory, but improves loading performances
[assembly: ExtensionApplication(typeof(NetCommands.AthCommandsPlugin))]

namespace NetCommands
{
    /// <summary>
    /// Each public method carrying LispFunction becomes an AutoLISP function under the attribute's
    /// name, and receives the Lisp arguments as a ResultBuffer that the code treats as absent when
    /// null.
    /// </summary>
    public class AthCommands
    {
        /// <summary>
        /// Result-buffer type codes of the AutoLISP/ObjectARX interface, used to read
        /// TypedValue.TypeCode and to build return values; they must match the host's codes
        /// exactly.
        /// </summary>
        private const int RTNONE = 5000;
        private const int RTREAL = 5001;
        private const int RTPOINT = 5002;
        private const int RTSHORT = 5003;
        private const int RTANG = 5004;
        private const int RTSTR = 5005;
        private const int RTENAME = 5006;
        private const int RTPICKS = 5007;
        private const int RTORINT = 5008;
        private const int RT3DPOINT = 5009;
        private const int RTLONG = 5010;
        private const int RTVOID = 5014;
        private const int RTLB = 5016;
        private const int RTLE = 5017;
        private const int RTDOTE = 5018;
        private const int RTNIL = 5019;
        private const int RTDXF0 = 5020;
        private const int RTT = 5021;
        private const int RTRESBUF = 5023;
        private const int RTMODELESS = 5027;
        private const int RTNORM = 5100;

        [LispFunction("ATH_CHECK_FOR_UPDATES", "ATH_CHECK_FOR_UPDATES")]
        public void adsCheckForUpdates(ResultBuffer args)
        {
            // Runs the check synchronously on the calling thread, so the Lisp call blocks until
            // the page has been fetched and any balloon has been shown.
            AthUpdatesNotifier.CheckForUpdatesAndShowNotificationMessage();
        }

        #region LispToCSharpToLispTest
        /// <summary>
        /// T and nil both count as booleans here, so RB_BOOL can be applied safely after this test.
        /// </summary>
        Boolean RB_ISBOOL(TypedValue arg) { if (arg.TypeCode == RTNIL || arg.TypeCode == RTT) return true; return false; }
        /// <summary>
        /// Only RTT yields true; nil and every non-boolean code yield false.
        /// </summary>
        Boolean RB_BOOL(TypedValue arg) { if (arg.TypeCode == RTNIL) return false; if (arg.TypeCode == RTT) return true; return false; }
        Boolean RB_ISSTR(TypedValue arg) { if (arg.TypeCode == RTSTR) return true; return false; }
        Boolean RB_ISENAME(TypedValue arg) { if (arg.TypeCode == RTENAME) return true; return false; }
        Boolean RB_ISLIST(TypedValue arg) { if (arg.TypeCode == RTLB) return true; return false; }
        Boolean RB_ISINT(TypedValue arg) { if (arg.TypeCode == RTSHORT || arg.TypeCode == RTLONG) return true; return false; }
        Int32 RB_INT(TypedValue arg)
        {
            // A short value arrives boxed as Int16, and unboxing straight to Int32 would throw, so
            // it goes through Convert instead.
            if (arg.TypeCode == RTSHORT) return Convert.ToInt32(arg.Value);
            // The direct cast expects a boxed Int32 under RTLONG.
            if (arg.TypeCode == RTLONG) return (Int32)arg.Value;
            // Any other type code gives 0, so callers test RB_ISINT first.
            return default(Int32);
        }
        Boolean RB_ISNUM(TypedValue arg) { if (arg.TypeCode == RTREAL || RB_ISINT(arg)) return true; return false; }
        Double RB_NUM(TypedValue arg) { return Convert.ToDouble(arg.Value); }

        TypedValue acedRetT() { return new TypedValue(RTT); }

        TypedValue acedRetNil() { return new TypedValue(RTNIL); }

        /// <summary>
        /// src: http://adndevblog.typepad.com/cloud_and_mobile/2016/06/lisp-cs.html
        /// Lisp-to-CSharp-to-Lisp conversion / Evaluated value (T) / Example 1
        /// </summary>
        [LispFunction("LispToCSharpToLisp1")]
        public TypedValue LispToCSharpToLisp1(ResultBuffer lispArgs)
        {
            // Arguments are read by position and each is type-checked before conversion; an
            // argument of the wrong type or a missing one is passed over.
            if (lispArgs != null)
            {
                TypedValue[] args = lispArgs.AsArray();
                if (args.Length > 0 && RB_ISBOOL(args[0])) { var t = RB_BOOL(args[0]); }
                if (args.Length > 1 && RB_ISBOOL(args[1])) { var t = RB_BOOL(args[1]); }
                if (args.Length > 2 && RB_ISSTR(args[2])) { var t = (string)args[2].Value; }
                if (args.Length > 3 && RB_ISINT(args[3])) { var t = RB_INT(args[3]); }
                if (args.Length > 4 && RB_ISNUM(args[4])) { var t = RB_NUM(args[4]); }
            }
            // returnval is fixed to "T", so the method always returns T; the branches below show
            // how each other Lisp type would be returned.
            string returnval = "T";
            if (returnval == "T") return new TypedValue(RTT);
            if (returnval == "nil") return new TypedValue(RTNIL);
            if (returnval == "string") return new TypedValue(RTSTR, "hallo");
            if (returnval == "int") return new TypedValue(RTLONG, 2);
            if (returnval == "double") return new TypedValue(RTREAL , 27.0);

            return new TypedValue(RTNORM);
        }

        /// <summary>
        /// src: http://adndevblog.typepad.com/cloud_and_mobile/2016/06/lisp-cs.html
        /// Lisp-to-CSharp-to-Lisp conversion / Evaluated value / (Main List Item 1 ("Nested List Item 1" "Nested List Item 2") "Main List Item 2") / Example 2
        /// </summary>
        [LispFunction("LispToCSharpToLisp2")]
        public static ResultBuffer LispToCSharpToLisp2(ResultBuffer resBufIn)
        {
            // The nested list is sent flat: RTLB and RTLE bracket the inner items, and Lisp
            // receives ("Main List Item 1" ("Nested List Item 1" "Nested List Item 2") "Main List
            // Item 2"). The input buffer is not read.
            var resBufOut = new ResultBuffer();
            resBufOut.Add(new TypedValue(RTSTR, "Main List Item 1"));
            resBufOut.Add(new TypedValue(RTLB));
            resBufOut.Add(new TypedValue(RTSTR, "Nested List Item 1"));
            resBufOut.Add(new TypedValue(RTSTR, "Nested List Item 2"));
            resBufOut.Add(new TypedValue(RTLE));
            resBufOut.Add(new TypedValue(RTSTR, "Main List Item 2"));

            return resBufOut;
        }
        #endregion

        #region SysMenus
        [LispFunction("ath_dim_cssym_dial")]
        public Int32 adsDimCssymDial(ResultBuffer lispArgs)
        {
            DimCssymDlg dlg = new DimCssymDlg();
            // ShowDialog blocks until the form closes, so m_ret holds the form's final code when
            // it is returned to Lisp.
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_banister_dial")]
        public Int32 adsBanisterDial(ResultBuffer lispArgs)
        {
            BanisterDlg dlg = new BanisterDlg();
            dlg.ShowDialog();
            // Only result codes 0 and 1 store MODE=PROP in the dialog's banister data; any other
            // code leaves it unchanged.
            if (dlg.m_ret == 0 || dlg.m_ret == 1)
                dlg._banisterData.att_set("MODE", "PROP");
            return dlg.m_ret;
        }

        [LispFunction("ath_hole_dial")]
        public Int32 adsHoleDial(ResultBuffer lispArgs)
        {
            HoleDlg dlg = new HoleDlg();
            dlg.ShowDialog();
            if (dlg.m_ret == 0 || dlg.m_ret == 1)
                Main.cfgSet(new object[] { "*HOLE*", "MODE" }, "HOLE");

            return dlg.m_ret;
        }

        [LispFunction("ath_obj_lib_dial")]
        public Int32 adsObjLibDial(ResultBuffer lispArgs)
        {
            ObjLibDlg dlg = new ObjLibDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_obj_lib_pieces_dial")]
        public Int32 adsObjLibPieces(ResultBuffer lispArgs)
        {
            ObjLibPieces dlg = new ObjLibPieces();

            if (lispArgs != null)
            {
                TypedValue[] args = lispArgs.AsArray();
                // The first argument, when it is a string, becomes the dialog's help topic; any
                // other type keeps the dialog's default.
                TypedValue val = args[0];
                if (RB_ISSTR(val))
                    dlg.m_helpTopic = (string)val.Value;
            }
            dlg.ShowDialog();
            return dlg.m_ret;
        }
            
        [LispFunction("ath_obj_restore_dial")]
        public Int32 adsObjRestore(ResultBuffer lispArgs)
        {
            ObjRestoreDlg dlg = new ObjRestoreDlg();

            if (lispArgs != null)
            {
                TypedValue[] args = lispArgs.AsArray();
                TypedValue arg = args[0];
                // A T or nil first argument sets useDialog; other types leave the dialog's own
                // default in place.
                if (RB_ISBOOL(arg))
                    dlg.useDialog = RB_BOOL(arg);
            }

            dlg.ShowDialog();
            return dlg.m_ret;
        }

        #endregion

        [LispFunction("ath_logi_elem_label_bar_menu")]
        public Int32 adsLogiElemLabelBarMenu(ResultBuffer lispArgs)
        {
            LogiElemLabelBarDlg dlg = new LogiElemLabelBarDlg();

            // menu() runs instead of ShowDialog, and its result is mapped to the integer values of
            // RTT or RTNIL (5021 or 5019), not to a Lisp T or nil.
            dlg.menu();
            if(dlg.m_ret == 1)
                { return RTT; }
            else { return RTNIL; }
        }

        #region Elem Dialoges 
        [LispFunction("ath_elem_elevation_dial")]
        public Int32 adsElemElevationDial(ResultBuffer lispArgs)
        {
            ElemDlg_Elevation dlg = new ElemDlg_Elevation();
            dlg.ShowDialog();
            // After result code 0 or 1 the *ELEM* mode is reset to MAIN in configuration.
            if (dlg.m_ret == 0 || dlg.m_ret == 1)
                Main.cfgSet(new object[] { "*ELEM*", "MODE" }, "MAIN");

            return dlg.m_ret;
        }

        [LispFunction("elem+")]
        public Int32 adsElemPlusElevationDial(ResultBuffer lispArgs)
        {
            ElemPlusDlg_Elevation dlg = new ElemPlusDlg_Elevation();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        #endregion

        #region Logi Elem Dialoges 
        [LispFunction("ath_logi_elem_elevation_dial")]
        public Int32 adsLogiElemElevationDial(ResultBuffer lispArgs)
        {
            LogiElemDlg_Elevation dlg = new LogiElemDlg_Elevation();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_logi_elem_input_elevation_dial")]
        public Int32 adsLogiElemInputElevationDial(ResultBuffer lispArgs)
        {
            LogiElemInputDlg_Elevation dlg = new LogiElemInputDlg_Elevation();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_logi_obj_import_elevation_dial")]
        public Int32 adsLogiObjImportElevationDial(ResultBuffer lispArgs)
        {
            // DlgEnv supplies the host's parent window handle, which is wrapped in an IntPtr and
            // passed to the dialog's constructor.
            var parentPointer = new Cpl_Net.DlgEnv();
            LogiObjImportDlg_Elevation dlg = new LogiObjImportDlg_Elevation(new IntPtr(parentPointer.hWndParent));
            dlg.ShowDialog();

            return dlg.m_ret;
        }

        [LispFunction("ath_elevation_dial")]
        public Int32 adsElevationDial(ResultBuffer lispArgs)
        {
            ElevationDlg dlg = new ElevationDlg();
            dlg.ShowDialog();
            // Result codes 0 and 1 reset the *ELEVATION* mode to MAIN.
            if (dlg.m_ret == 0 || dlg.m_ret == 1)
                Main.cfgSet(new object[] { "*ELEVATION*", "MODE" }, "MAIN");
            return dlg.m_ret;
        }

        [LispFunction("ath_weld_dial")]
        public Int32 adsWeldDial(ResultBuffer lispArgs)
        {
            WeldDlg dlg = new WeldDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_region_dial")]
        public Int32 adsRegionDial(ResultBuffer lispArgs)
        {
            RegionDlg dlg = new RegionDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_bar_sat_export_dial")]
        public Int32 adsBarSatExportDial(ResultBuffer lispArgs)
        {
            BarSatExportDlg dlg = new BarSatExportDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_pipe_dial")]
        public Int32 adsPipeDial(ResultBuffer lispArgs)
        {
            PipeDlg dlg = new PipeDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }


        #endregion

        #region IFC

        [LispFunction("ath_ifc_export_dial")]
        public Int32 adsIfcExportDial(ResultBuffer lispArgs)
        {
            IfcExportDlg dlg = new IfcExportDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        #endregion

        #region Ldr

        [LispFunction("ath_ldr_scales_dial")]
        public Int32 adsLdrScalesDial(ResultBuffer lispArgs)
        {
            LdrScalesDlg dlg = new LdrScalesDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_ldr_anno_set_dial")]
        public Int32 adsLdrAnnoSetDial(ResultBuffer lispArgs)
        {
            LdrAnnoSetDlg dlg = new LdrAnnoSetDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        #endregion

        [LispFunction("ATH_EXPORT_IFC")]
        public void ExportIfc(ResultBuffer lispArgs)
        {
            NetBase.Ifc.Exporter ifcExp = new NetBase.Ifc.Exporter();
            // Lisp arguments are ignored; the exporter does all the work, and the function returns
            // nothing to Lisp.
            ifcExp.ExportIfc();
            return;
        }

        [LispFunction("ai_test")]
        public void TestDlg(ResultBuffer resBuff)
        {
                // Shows the custom yes/no/cancel box with localized texts, then shows its returned
                // value as text in a standard MessageBox.
                MessageBox.Show(MsgBox.Show(
                  "Test...123!\n" +
                    Main.getMsg("ATH_OBJ024", "Name vorhanden") + "\n" +
                    Main.getMsg("ATH_OBJ019", "Daten ueberschreiben"), Main.getMsg("CPL_DCL_154", "Bestätigen"),
                  MsgBoxType.MSGBOX_TYPE_YESNOCANCEL).ToString());
        }

        [LispFunction("ath_bar_workshop_att_binds")]
        public void BarWorkshopAttBinds(ResultBuffer resBuff)
        {
            // When no arguments are passed, the binding routine is not called at all, not even
            // with the defaults.
            if (resBuff != null)
            {
                TypedValue[] args = resBuff.AsArray();

                string lownerTag = "CAPTION";
                // The first argument is converted to a string as its owner tag; CAPTION is used
                // only when the buffer holds no items.
                if (args.Length >= 1) lownerTag = Convert.ToString(args[0].Value);

                bool getPreBlockDef = false;
                // The second argument goes through Convert.ToBoolean and stays false when it is
                // missing.
                if (args.Length > 1) getPreBlockDef = Convert.ToBoolean(args[1].Value);

                BarWorkshopAttDlg.ath_bar_workshop_att_binds(lownerTag, getPreBlockDef);
            }
        }
    }

    /// <summary>
    /// AutoCAD loads and initializes this class through the ExtensionApplication attribute at the
    /// top of the file.
    /// </summary>
    public class AthCommandsPlugin : IExtensionApplication
    {
        /// <summary>
        /// Shared with the worker thread: it is created on the thread running Initialize so that a
        /// later Invoke runs code back on that thread.
        /// </summary>
        static System.Windows.Forms.Control syncCtrl;

        public AthCommandsPlugin() : base()
        {
            // Registered in the constructor, before Initialize runs, so assembly-resolution
            // failures in the domain reach this handler from the start.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(SolriNia.Basics.LoadDLL.MyResolveEventHandler);
        }

        #region IExtensionApplication Members

        void IExtensionApplication.Initialize()
        {
            syncCtrl = new System.Windows.Forms.Control();
            // CreateControl forces the window handle to exist; without a handle, InvokeRequired
            // reports false and Invoke cannot marshal to this thread.
            syncCtrl.CreateControl();
            #region check for updates           
            
            // Any exception while reading configuration or starting the thread is swallowed, so
            // loading the plugin carries on without the update check.
            try
            {
                int onlineUpdMsg = -1;
                //wenn ein online-update vorhanden ist, soll der anwender aufmerksam gemacht werden
                if (Main.cfgGet("ONLINE_UPD_MSG", ref onlineUpdMsg))
                {
                    // The check starts only when the setting is found and equals 1; a missing
                    // setting leaves onlineUpdMsg at -1 and skips it.
                    if (onlineUpdMsg == 1)
                    {
                        ProcessBackground();
                    }
                }
            }
            catch (System.Exception)
            {
            }
            #endregion
        }

        void IExtensionApplication.Terminate()
        {
        }
        #endregion
        private void BackgroundProcess()
        {
            try
            {
                // The network request runs here on the worker thread, so the host is not blocked
                // while the page loads.
                bool areNewUpdatesAvailable = AthUpdatesNotifier.CheckForUpdates();
                
                // FinishedProcessing locks the active document and touches the status bar, so it
                // is sent to the control's thread whenever this code runs on another one.
                if (syncCtrl.InvokeRequired)
                {
                    syncCtrl.Invoke(new AthUpdatesNotifier.FinishedProcessingDelegate(() => { AthUpdatesNotifier.FinishedProcessing(areNewUpdatesAvailable); }));
                }
                else
                {
                    AthUpdatesNotifier.FinishedProcessing(areNewUpdatesAvailable);
                }
            }
            catch (System.Exception ex)
            {
                // Errors from the check or from the marshalled call are shown in a message box
                // raised from this worker thread.
                MessageBox.Show(ex.Message);
            }
        }
        
        public void ProcessBackground()
        {
            // The thread is not marked IsBackground, so as a foreground thread it keeps the
            // process alive until the check finishes.
            var bgThread = new System.Threading.Thread(BackgroundProcess);
            bgThread.Start();

        }
        
    }

    public class AthUpdatesNotifier
	{
		#region Fields

        /// <summary>
        /// Parameterless delegate type that wraps the lambda passed to Control.Invoke.
        /// </summary>
        public delegate void FinishedProcessingDelegate();
        
        #endregion Fields 

        #region Properties

        /// <summary>
        /// Resolved through the localized message table with a built-in default; the same address
        /// is both fetched by CheckForUpdates and shown as the balloon's hyperlink.
        /// </summary>
        public static string ATHDownloadLink 
        { 
            get{ 
                return Main.getMsg("ATH_CS_INIT_004", "http://www.downloads.example/cms/front_content.php?idart=60&lang=13"); 
            } 
        }

        #endregion Properties 

        #region Methods

        public static bool CheckForUpdatesAndShowNotificationMessage()
        {
            bool areNewUpdatesAvailable = CheckForUpdates();
            FinishedProcessing(areNewUpdatesAvailable);
            return areNewUpdatesAvailable;
        }
        /// <summary>
        /// Returns false on any failure: network errors, parse errors and a missing version all end
        /// in false, never in an exception.
        /// </summary>
        public static bool CheckForUpdates()
        {
            bool areNewUpdatesAvailable = false;
            try
            {
                WebRequest request = WebRequest.Create(ATHDownloadLink);
                request.Method = "GET";

                String webPageContent;

                // The whole response body is read into memory before parsing.
                using (StreamReader sr = new StreamReader(request.GetResponse().GetResponseStream()))
                {
                    webPageContent = sr.ReadToEnd();
                }

                string[] athCurrentRunningVersionArr = GetCurrentRunningVersionOfAthena(); //{"2017", "04", "000"} oder null
                // Without a three-part version there is nothing to compare, so the check stops
                // here.
                if (athCurrentRunningVersionArr == null || athCurrentRunningVersionArr.Length != 3) return false; //wenn keine Versionszahl, wird das Update abgebrochen.

                // Only entries whose main version string equals the first part of the running
                // version are kept.
                List<string> listOfAvailableReleaseVersions = GetAllAvailableVersionStringsFromWebPage(webPageContent, athCurrentRunningVersionArr[0]);

                areNewUpdatesAvailable = AreNewerUpdatesAvailable(athCurrentRunningVersionArr, listOfAvailableReleaseVersions);
            }
            catch (System.Exception)
            {
            }
            return areNewUpdatesAvailable;
          }

        /// <summary>
        /// Each call adds a new tray item with the configured icon, and that item is removed only
        /// when its balloon is closed.
        /// </summary>
        public static void ShowAsStatusBarBalloon(string appName, string title, string text, string urlText)
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            var trayItem = new Autodesk.AutoCAD.Windows.TrayItem();
            trayItem.ToolTipText = appName;
            trayItem.Icon = NetBase.CFG.icon();
            Autodesk.AutoCAD.ApplicationServices.Application.StatusBar.TrayItems.Add(trayItem);


            var bubbleWindow = new Autodesk.AutoCAD.Windows.TrayItemBubbleWindow();
            bubbleWindow.Title = title;
            bubbleWindow.HyperText = urlText;
            bubbleWindow.HyperLink = ATHDownloadLink;
            bubbleWindow.Text = text;
            // Text2 is cleared so the balloon shows just the title, the text and the link.
            bubbleWindow.Text2 = "";
            bubbleWindow.IconType = Autodesk.AutoCAD.Windows.IconType.Information;

            trayItem.ShowBubbleWindow(bubbleWindow);
            // The status bar is refreshed after adding the item so that it appears immediately.
            Autodesk.AutoCAD.ApplicationServices.Application.StatusBar.Update();

            // Removal happens in the Closed handler, and any error while removing the item or
            // refreshing the bar is ignored.
            bubbleWindow.Closed += delegate (object o, Autodesk.AutoCAD.Windows.TrayItemBubbleWindowClosedEventArgs args)
            {
                {
                    try
                    {
                        Autodesk.AutoCAD.ApplicationServices.Application.StatusBar.TrayItems.Remove(trayItem);
                        Autodesk.AutoCAD.ApplicationServices.Application.StatusBar.Update();
                    }
                    catch
                    { }
                }
            };
        }

        #region Helpers

        /// <summary>
        /// Compares each candidate string with the running version and stops at the first one that
        /// is newer; all three version parts must be non-empty, or the result is false.
        /// </summary>
        static bool AreNewerUpdatesAvailable(string[] athCurrentRunningVersion, List<string> links)
        {
            bool areNewUpdatesAvailable = false;
            if (athCurrentRunningVersion == null || athCurrentRunningVersion.Length < 3
                || string.IsNullOrEmpty(athCurrentRunningVersion[0])
                || string.IsNullOrEmpty(athCurrentRunningVersion[1])
                || string.IsNullOrEmpty(athCurrentRunningVersion[2]))
                    return areNewUpdatesAvailable;


            foreach (var link in links)
            {
                string searchedAthVersionNumber = link;
                // Only the text after the last backslash is examined; a string made only of
                // backslashes splits to nothing and is kept whole.
                string[] linkArray = searchedAthVersionNumber.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);

                if (linkArray != null && linkArray.Length > 0)
                    searchedAthVersionNumber = linkArray[linkArray.Length - 1];

                // Tokens are either a c followed by digits, case-insensitive, or a plain digit
                // run; at a c, the first alternative takes the c and its digits together.
                var items = Regex.Matches(searchedAthVersionNumber, "[c][0-9]+|\\d+", RegexOptions.IgnoreCase);

                int mainVersion = -1;
                int releaseVersion = -1;

                foreach (Match mitem in items)
                {
                    // Only a four-digit token without c sets the main version. Shorter plain digit runs are
                    // ignored.
                    if (!string.IsNullOrEmpty(mitem.Value) && mitem.Value.Length == 4 && mitem.Value.ToLower().IndexOf('c') < 0) //wenn von 2000-2999 z.B. 2017 für AthenaNumeration benutzt wird.
                    { if (!int.TryParse(mitem.Value, out mainVersion)) mainVersion = -1; }
                    else
                    {
                        // A c-token sets the release number with the c removed: c007 gives 7.
                        // Without any c-token the release stays -1 and the entry can never count
                        // as newer.
                        if (!string.IsNullOrEmpty(mitem.Value) && mitem.Value.ToLower().IndexOf('c') >= 0 && !int.TryParse(mitem.Value.ToLower().Replace("c", ""), out releaseVersion)) releaseVersion = -1;
                    }
                }

                int currentVmain = -1;
                int currentVrel = -1;


                // The middle part of the running version is never parsed; only parts 0 and 2 take
                // part in the comparison.
                if (!string.IsNullOrEmpty(athCurrentRunningVersion[0]) && !int.TryParse(athCurrentRunningVersion[0], out currentVmain)) currentVmain = -1;
                if (!string.IsNullOrEmpty(athCurrentRunningVersion[2]) && !int.TryParse(athCurrentRunningVersion[2], out currentVrel)) currentVrel = -1;

                // A newer entry needs the same main version, a positive main and a higher release.
                // Example: entry 2017-c007 gives main 2017 and release 7; against
                // {"2017","04","005"} that is 2017, 2017 and 7 > 5, so the result is true.
                if (mainVersion == currentVmain && currentVmain > 0 && releaseVersion > currentVrel && currentVrel > -1)
                { areNewUpdatesAvailable = true; }

                if (areNewUpdatesAvailable)
                    break;
            }

            return areNewUpdatesAvailable;
          }

        /// <summary>
        /// Builds the version triple from three sources: the host version string returned by the
        /// Lisp function cpl_version, the configured CURVER string and the registry's Release
        /// value. Returns null when any required part is missing or malformed.
        /// </summary>
        static string[] GetCurrentRunningVersionOfAthena()
        {
            string pureAutodeskVersionNumber = string.Empty;
            int callStatus = 0;
            ResultBuffer resBuf = new ResultBuffer();
            resBuf.Add(new TypedValue((int)ResultBufferType.RTSTR, "cpl_version"));
            // callStatus receives the Lisp call's result code and is compared with RTNORM below.
            ResultBuffer resBufOut = NetBase.LispCaller.InvokeLisp(resBuf, ref callStatus);

            // The result is read only when the call status equals RTNORM.
            if (callStatus == (int)ResultBufferType.RTNORM && resBufOut != null)
            {
                var doResultEnumerator = resBufOut.GetEnumerator();
                // The first string item in the result is taken, and any later items are ignored.
                while (doResultEnumerator.MoveNext())
                {
                    TypedValue typedVal = doResultEnumerator.Current;
                    if (typedVal.TypeCode == (int)ResultBufferType.RTSTR)
                    {
                        pureAutodeskVersionNumber = Convert.ToString(typedVal.Value); //"17.0s (LMS Tech)" "20.0s (LMS Tech)"
                        break;
                    }
                }
                // The result buffer is disposed once the string has been taken from it.
                resBufOut.Dispose();
            }
            string releaseAthenaVersionNumber = Main.regRead("ATH", "Release"); //from "c005" -> "005"
            string fullAthenaVersionNumber = "";
            // cfgGet fills the string by reference; it stays empty when no value is found, and the
            // method then returns null.
            Main.cfgGet("CURVER", ref fullAthenaVersionNumber); //from "04.00.000-c000" -> as one string

            if(!string.IsNullOrEmpty(fullAthenaVersionNumber) && !string.IsNullOrEmpty(pureAutodeskVersionNumber))
            {
                // CURVER must split into exactly three dot-separated parts, and the host string
                // into exactly two, or null is returned.
                string[] athenaVersionOld_Arr = fullAthenaVersionNumber.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries); //{"04", "00", "000-c000"};
                string[] pureAutodeskVersionNumberArr = pureAutodeskVersionNumber.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);;

                if(athenaVersionOld_Arr!=null && athenaVersionOld_Arr.Length == 3 && pureAutodeskVersionNumberArr!=null && pureAutodeskVersionNumberArr.Length == 2)
                {
                    // The host's major number replaces the first part, and the text after its dot
                    // replaces the third. Example: 20.0s with CURVER 04.00.000-c000 gives
                    // {"20","00","0s"}.
                    athenaVersionOld_Arr[0] = pureAutodeskVersionNumberArr[0]; //AutodeskVersionNumber 
                    athenaVersionOld_Arr[2] = pureAutodeskVersionNumberArr[1];

                    if (!string.IsNullOrEmpty(releaseAthenaVersionNumber))
                    {
                        // A registry release such as c005 becomes 005 and overrides the third
                        // part, giving {"20","00","005"}; without it, a non-numeric third part
                        // such as 0s later fails to parse and no update is found.
                        releaseAthenaVersionNumber = releaseAthenaVersionNumber.ToLower().Replace("c", "");
                        if (!string.IsNullOrEmpty(releaseAthenaVersionNumber))
                            athenaVersionOld_Arr[2] = releaseAthenaVersionNumber;
                    }

                    return athenaVersionOld_Arr;
                }
            }

            return null;

        }

        static List<string> GetAllAvailableVersionStringsFromWebPage(string htmlCode, string currentMainVersion)
        {
            // Captures the quoted mainversion and releaseversion attribute values, which must be
            // separated by exactly one whitespace character; the release value may be empty.
            string regexPattern = "mainversion=\"([^\"]+)\"\\sreleaseversion=\"([^\"]*)";
            List<string> list = new List<string>();
            // An empty current main version yields an empty list, so no update can be reported.
            if (string.IsNullOrEmpty(currentMainVersion)) return list;

            foreach (Match m in Regex.Matches(htmlCode, regexPattern, RegexOptions.IgnoreCase))
                if (m.Groups.Count >= 3)
                {
                    string mainVersionNumber = m.Groups[1].ToString();
                    // The comparison is on the exact strings, so 20 and 020 count as different
                    // main versions.
                    if (mainVersionNumber != currentMainVersion) continue;
                    string releaseNumber = m.Groups[2].ToString();
                    // Each kept entry is joined as main-release; for example mainversion="2017"
                    // releaseversion="c007" yields 2017-c007.
                    list.Add(mainVersionNumber + "-" + releaseNumber);
                }

            return list;
        }

        public static void FinishedProcessing(bool areNewUpdatesAvailable)
        {
            // An active document is required, and it is locked even when there is nothing to show.
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            using (doc.LockDocument())
            {
                    if (areNewUpdatesAvailable)
                    {
                        // All three texts come from the localized message table, each with a
                        // built-in default.
                        string appName = Main.getMsg("ATH_CS_INIT_001", "NORSADEX");
                        string title = Main.getMsg("ATH_CS_INIT_002", "Ein ATHENA-Update ist verfügbar.");
                        string text = Main.getMsg("ATH_CS_INIT_003", "Weitere Informationen...");
                        ShowAsStatusBarBalloon("ATHENA", appName, title, text);
                    }
            }
        }
        #endregion Helpers 

        #endregion Methods
    }
    
}
