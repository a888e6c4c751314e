/*
 * Exposes .NET code to AutoCAD Lisp as LispFunction entry points and runs an optional online
 * update check when the assembly loads. Most Lisp functions open a modal dialog and return its
 * m_ret code to Lisp. Some of them also store a MODE setting when the result is ok or recalc. The
 * RB_ helpers read Lisp arguments by their result-buffer type codes. AthCommandsPlugin registers
 * an assembly resolver when it is constructed; Initialize may then start a worker thread that
 * calls AthUpdatesNotifier.CheckForUpdates and passes the result back through a control created on
 * the loading thread. AthUpdatesNotifier fetches a web page, extracts version pairs, compares them
 * with the running version built from Lisp, config and registry values, and shows a status bar
 * balloon when a newer release exists.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Windows.ToolPalette;

using Autodesk.AutoCAD.EditorInput;

using SolriNia.Dialoge;
using SolriNia.Basics;


//Funktionsweise - Logik von C# < --> C-LISP < --> Lisp 
//autocad muede wenn komplexe typen enthalten sind
namespace NetCommands
{
	/// AUTOCAD ACTIONS
	/// 
    
	public class AthCommands
	{
		
		//RETURN types of lisp
		const int RTNone =  5000;      /* No return value */
		/// <summary>
		/// These codes match AutoCAD result-buffer type codes. They are used both to test incoming
		/// Lisp arguments and to build values returned to Lisp.
		/// </summary>
		const int RTReal =  5001;      /* Real number */
		const int RTPoint =  5002;      /* 2D point */
		const int RTShort =  5003;      /* Short integer */
		const int RTAng =  5004;      /* Angle */
		const int RTStr =  5005;      /* String */
		const int RTEnt =  5006;      /* Entity name */
		const int RTPick =  5007;      /* Pick set name */
		const int RTOrient =  5008;      /* Orientation (angle in radians
		      relative to the current UCS) */
		const int RT3DPoint =  5009;      /* 3D point */
		const int RTLong = 5010;      /* Long integer */
		const int RTVoid =  5014;      /* A null entity */
		const int RTLb =  5016;      /* List begin */
		const int RTLe =  5017;      /* List end */
		const int RTDotE =  5018;      /* Dotted pair end */
		const int RTNil =  5019;      /* nil */
		const int RTDxf0 =  5020;      /* The first code of a DXF block */
		const int RTT =  5021;      /* T */
		const int RTResbuf =  5023;      /* End of result buffer */
		const int RTModeless = 5027;		/* Modeless dialog box (other commands can
          be invoked while active) */

		const int RTNORM = 5100;      /* Normal return from function */
		


		//Chech for updates and show message box
		[LispFunction("ATH_CHECK_FOR_UPDATES", "ATH_CHECK_FOR_UPDATES")]
		public void adsCheckForUpdates(ResultBuffer args)
		{
			// Runs the check synchronously on the calling thread, so the Lisp call waits for the
			// web request before any balloon appears.
			AthUpdatesNotifier.CheckForUpdatesAndShowNotificationMessage();
		}
		
		//LISP-EX-ap
		//Evaluation
		private bool RB_ISBOOL(TypedValue arg)
		{
			// Lisp booleans arrive only as the T or nil type codes, so any other value, including
			// 0, is not treated as a boolean.
			if(arg.TypeCode == AthCommands.RTNil || arg.TypeCode == AthCommands.RTT)
				return true;
			return false;
		}
		private bool RB_BOOL(TypedValue arg)
		{
			// Anything other than T yields false, so callers test RB_ISBOOL first to tell nil
			// apart from an argument of the wrong type.
			if(arg.TypeCode == AthCommands.RTNil)
				return false;
			if(arg.TypeCode == AthCommands.RTT)
				return true;
			return false;
		}
		private bool RB_ISSTR(TypedValue arg)
		{
			if(arg.TypeCode == AthCommands.RTStr)
				return true;
			else
				return false;
		}
		private bool RB_ISENAME(TypedValue arg)
		{
			if(arg.TypeCode == AthCommands.RTEnt)
				return true;
			else
				return false;
		}
		/// <summary>
		/// Only the list-begin marker counts; the list items follow as separate entries up to an
		/// RTLe entry.
		/// </summary>
		private bool RB_ISLIST(TypedValue arg)
		{
			if(arg.TypeCode == AthCommands.RTLb)
				return true;
			else
				return false;
		}
		private bool RB_ISINT(TypedValue arg)
		{
			// Lisp integers may come in either short or long form, so both codes count as
			// integers.
			if(arg.TypeCode == AthCommands.RTShort || arg.TypeCode == AthCommands.RTLong)
				return true;
			else
				return false;
		}
		private int RB_INT(TypedValue arg)
		{
			// Short values are widened through Convert. Non-integer codes give 0, which can only
			// be told apart from a real 0 by checking RB_ISINT first.
			if(arg.TypeCode == AthCommands.RTShort)
				return Convert.ToInt32(arg.Value);
			else if(arg.TypeCode == AthCommands.RTLong)
				return (int)arg.Value;
			else
				return 0;
		}
		private bool RB_ISNUM(TypedValue arg)
		{
			// Reals and both integer forms count as numbers, so RB_NUM can accept any of them.
			if(arg.TypeCode == AthCommands.RTReal)
				return true;
			else if(RB_ISINT(arg))
				return true;
			else
				return false;
		}
		private double RB_NUM(TypedValue arg)
		{
			return Convert.ToDouble(arg.Value);
		}
		//RETVAL
		private TypedValue acedRetT()
		{
			// A TypedValue that carries the T code and no data is what Lisp sees as T.
			return new TypedValue(RTT);
		}
		private TypedValue acedRetNil()
		{
			return new TypedValue(RTNil);
		}



		/// <summary>
		/// Demonstrates reading positional Lisp arguments by type and returning one typed value.
		/// For the call (LispToCSharpToLisp1 T nil "string" 2 2.73), each type check passes and
		/// each value is read into a local inside its if block.
		/// </summary>
		[LispFunction("LispToCSharpToLisp1")]
		public TypedValue LispToCSharpToLisp1(ResultBuffer lispArgs)
		{
			//Lisp aufruf:
			//(LispToCSharpToLisp1 T nil "string" 2 2.73)




			//arguments (if defined)



			if(lispArgs != null)
			{
				
				// Arguments arrive in call order, so index 0 is the first Lisp argument. Indices 0
				// to 4 are read directly.
				TypedValue[] tvs = lispArgs.AsArray();

				if(RB_ISBOOL(tvs[0])) { bool para1 = RB_BOOL(tvs[0]); } //hier para verarbeiten.
				if(RB_ISBOOL(tvs[1])) { bool para2 = RB_BOOL(tvs[1]); }
				if(RB_ISSTR(tvs[2])) { string para3 = (string)tvs[2].Value; }
				if(RB_ISINT(tvs[3])) { int para4 = RB_INT(tvs[3]); }
				if(RB_ISNUM(tvs[4])) { double para5 = RB_NUM(tvs[4]); }
									

			}



			//first test if lisp (c-lisp) supports returnType
			string retType = "T"; //wird nicht als argument übergeben.

			// retType is fixed to "T", so this branch returns T. The other branches show which
			// type code each kind of Lisp result needs, for example RTLong for an integer and
			// RTReal for a double.
			if(retType == "T") { return new TypedValue(RTT); }
			else if(retType == "nil") { return new TypedValue(RTNil); }
			else if(retType == "string") { return new TypedValue(RTStr, "hallo"); }
			else if(retType == "int") { return new TypedValue(RTLong, 2); } //Long == int
			else if(retType == "double") { return new TypedValue(RTReal, 27.0); }
			else { return new TypedValue(RTNORM); }
		}



		/// LISP2. UEbergabe liste 
		[LispFunction("LispToCSharpToLisp2")]
		public static ResultBuffer LispToCSharpToLisp2(ResultBuffer resBufIn)
		{
			// Lisp receives these entries as one list in which RTLb and RTLe bracket a sublist:
			// ("Main List Item 1" ("Nested List Item 1" "Nested List Item 2") "Main List Item 2").
			// The input buffer is not read.
			ResultBuffer rbList = new ResultBuffer();

			rbList.Add(new TypedValue(RTStr, "Main List Item 1"));
			rbList.Add(new TypedValue(RTLb)); //Start of nested list
			rbList.Add(new TypedValue(RTStr, "Nested List Item 1"));
			rbList.Add(new TypedValue(RTStr, "Nested List Item 2"));
			rbList.Add(new TypedValue(RTLe)); //End of nested list
			rbList.Add(new TypedValue(RTStr, "Main List Item 2"));

			return rbList;
		}






		//BANISTER-NEW
		//DIAL
		[LispFunction("ath_dim_cssym_dial")]
		public int adsDimCssymDial(ResultBuffer lispArgs)
		{
			// The dialog runs modally, and its m_ret code is returned to Lisp as an integer once
			// it closes.
			DimCssymDlg dlg = new DimCssymDlg();
			dlg.ShowDialog();
			return dlg.m_ret;
		}




		//BANISTER-NEW
		//DIAL
		[LispFunction("ath_banister_dial")]
		public int adsBanisterDial(ResultBuffer lispArgs)
		{
			// After ok or recalc, the banister data's MODE attribute is set to PROP. Any other
			// result leaves MODE untouched, and the raw code is still returned so Lisp can tell ok
			// from recalc.
			BanisterDlg dlg = new BanisterDlg();
			dlg.ShowDialog();

			//change level is mode is prop
			if(dlg.m_ret == (int)BravatecForm.eRet.ok || dlg.m_ret == (int)BravatecForm.eRet.recalc)
				dlg._banisterData.att_set("MODE", "PROP");

			return dlg.m_ret;
		}



		//HOLE-TUBE
		//DIAL
		[LispFunction("ath_hole_dial")]
		public int adsHoleDial(ResultBuffer lispArgs)
		{
			// Same pattern as the banister dialog: on ok or recalc, the config key MODE under
			// *HOLE* is set to HOLE before the code is returned.
			HoleDlg dlg = new HoleDlg();
			dlg.ShowDialog();

			//change MODE (1) to HOLE
			if(dlg.m_ret == (int)BravatecForm.eRet.ok || dlg.m_ret == (int)BravatecForm.eRet.recalc)
				Bravatec_Net.Main.cfgSet(new object[] { "*HOLE*", "MODE" }, "HOLE");

			return dlg.m_ret;
		}





		//OBJLIB-GUI
		//DIAL
		[LispFunction("ath_obj_lib_dial")]
		public int adsObjLibDial(ResultBuffer lispArgs)
		{
			ObjLibDlg dlg = new ObjLibDlg();
			dlg.ShowDialog();
			return dlg.m_ret;
		}


		[LispFunction("ath_obj_lib_pieces_dial")]
		public int adsObjLibPieces(ResultBuffer lispArgs)
		{
			// An optional first argument becomes the dialog's help topic when it is a string. Any
			// other type leaves the dialog's default.
			ObjLibPieces dlg = new ObjLibPieces();

			if (lispArgs != null)
			{
				TypedValue[] tvs = lispArgs.AsArray();

				// Only the first argument is examined; any further arguments are ignored.
				TypedValue tv = tvs[0];

				if (RB_ISSTR(tv))
					dlg.m_helpTopic = (string)tv.Value;

			}

			dlg.ShowDialog();
			return dlg.m_ret;
		}

		
		[LispFunction("ath_obj_restore_dial")]
		public int adsObjRestore(ResultBuffer lispArgs)
		{
			// A leading T or nil sets useDialog. Other types, or no arguments at all, leave its
			// default.
			ObjRestoreDlg dlg = new ObjRestoreDlg();


			if (lispArgs != null)
			{
				TypedValue[] tvs = lispArgs.AsArray();


				TypedValue tv = tvs[0];		//t
				if (RB_ISBOOL(tv))
					dlg.useDialog = RB_BOOL(tv);
			}
			dlg.ShowDialog();

			return dlg.m_ret;
		}




		//OBJ_TAG-NEW
		//DIAL
		[LispFunction("ath_logi_elem_label_bar_menu")]
		public int adsLogiElemLabelBarMenu(ResultBuffer lispArgs)
		{
			// This dialog is driven through menu() instead of ShowDialog.
			LogiElemLabelBarDlg dlg = new LogiElemLabelBarDlg();
			dlg.menu();
			
			// Returns the type code value itself as an integer: 5021 (RTT) when m_ret is 1,
			// otherwise 5019 (RTNil).
			if (dlg.m_ret == 1)
				return AthCommands.RTT;
            else
				return AthCommands.RTNil;
		}







		//ELEM+-NEW
		//DIAL
		[LispFunction("ath_elem_elevation_dial")]
		public int adsElemElevationDial(ResultBuffer lispArgs)
		{
			// On ok or recalc, the MODE key under *ELEM* is set to MAIN.
			ElemDlg_Elevation dlg = new ElemDlg_Elevation();
			dlg.ShowDialog();

			//change MODE (1) to MAIN
			if(dlg.m_ret == (int)BravatecForm.eRet.ok || dlg.m_ret == (int)BravatecForm.eRet.recalc)
				Bravatec_Net.Main.cfgSet(new object[] { "*ELEM*", "MODE" }, "MAIN");

			return dlg.m_ret;
		}


		//ELEM+-NEW
		//DIAL
		[LispFunction("elem+")]
		public int adsElemPlusElevationDial(ResultBuffer lispArgs)
		{
			// Unlike ath_elem_elevation_dial, this function writes no MODE setting.
			ElemPlusDlg_Elevation dlg = new ElemPlusDlg_Elevation();
			dlg.ShowDialog();
			return dlg.m_ret;
		}

		
		


		//LOGIEL-NEW
		//DIAL
		[LispFunction("ath_logi_elem_elevation_dial")]
		public int adsLogiElemElevationDial(ResultBuffer lispArgs)
		{
			LogiElemDlg_Elevation dlg = new LogiElemDlg_Elevation();
			dlg.ShowDialog();
			return dlg.m_ret;
		}




		//LOGIEL-INPUT-NEW
		//DIAL 
		[LispFunction("ath_logi_elem_input_elevation_dial")]
		public int adsLogiElemInputElevationDial(ResultBuffer lispArgs)
		{
			LogiElemInputDlg_Elevation dlg = new LogiElemInputDlg_Elevation();
			dlg.ShowDialog();
			return dlg.m_ret;
		}




		//LOGi-IMP-NEW
		//DIAL
		[LispFunction("ath_logi_obj_import_elevation_dial")]
		public int adsLogiObjImportElevationDial(ResultBuffer lispArgs)
		{
			//LOGIEL-INPUT-NEW
			Bravatec_Net.DlgEnv env = new Bravatec_Net.DlgEnv();
			// The import dialog is created with the parent window handle taken from DlgEnv, unlike
			// the other dialogs here.
			LogiObjImportDlg_Elevation dlg = new LogiObjImportDlg_Elevation(env.hWndParent);
			dlg.ShowDialog();
			return dlg.m_ret;
		}







		//ELEVATION-MIX-NEW
		//DIAL
		[LispFunction("ath_elevation_dial")]
		public int adsElevationDial(ResultBuffer lispArgs)
		{
			// On ok or recalc, the MODE key under *ELEVATION* is set to MAIN.
			ElevationDlg dlg = new ElevationDlg();
			dlg.ShowDialog();

			//change MODE (1) to MAIN
			if(dlg.m_ret == (int)BravatecForm.eRet.ok || dlg.m_ret == (int)BravatecForm.eRet.recalc)
				Bravatec_Net.Main.cfgSet(new object[] { "*ELEVATION*", "MODE" }, "MAIN");

			return dlg.m_ret;
		}



		//WELD
		//DIAL
		[LispFunction("ath_weld_dial")]
		public int adsWeldDial(ResultBuffer lispArgs)
		{
			WeldDlg dlg = new WeldDlg();
			dlg.ShowDialog();

			
			return dlg.m_ret;
		}


		//REGION
		//DIAL
		[LispFunction("ath_region_dial")]
		public int adsRegionDial(ResultBuffer lispArgs)
		{
			RegionDlg dlg = new RegionDlg();
			dlg.ShowDialog();

			return dlg.m_ret;
		}


		//BAR-SAT-EXPORT
		//DIAL
		[LispFunction("ath_bar_sat_export_dial")]
		public int adsBarSatExportDial(ResultBuffer lispArgs)
		{
			BarSatExportDlg dlg = new BarSatExportDlg();
			dlg.ShowDialog();

			return dlg.m_ret;
		}


		//PIPE
		//DIAL
		[LispFunction("ath_pipe_dial")]
		public int adsPipeDial(ResultBuffer lispArgs)
		{
			PipeDlg dlg = new PipeDlg();
			dlg.ShowDialog();

			return dlg.m_ret;
		}


		//IFC Export
		//DIAL
		[LispFunction("ath_ifc_export_dial")]
		public int adsIfcExportDial(ResultBuffer lispArgs)
		{
			IfcExportDlg dlg = new IfcExportDlg();
			dlg.ShowDialog();

			return dlg.m_ret;
		}



		


		//LdrScales (LDRA2B)
		//DIAL
		[LispFunction("ath_ldr_scales_dial")]
		public int adsLdrScalesDial(ResultBuffer lispArgs)
		{
			LdrScalesDlg dlg = new LdrScalesDlg();
			dlg.ShowDialog();

			return dlg.m_ret;
		}

		//LdrScales (LDRA2B)
		//DIAL
		[LispFunction("ath_ldr_anno_set_dial")]
		public int adsLdrAnnoSetDial(ResultBuffer lispArgs)
		{
			LdrAnnoSetDlg dlg = new LdrAnnoSetDlg();
			dlg.ShowDialog();

			return dlg.m_ret;
		}




		//IFC_Export
		[LispFunction("ATH_EXPORT_IFC")]
		public void ExportIfc(ResultBuffer lispArgs)
		{
			// Runs the exporter directly and returns nothing to Lisp.
			NetBase.Ifc.Exporter exporter = new NetBase.Ifc.Exporter();
			exporter.ExportIfc();
		}




		/// <summary>
		/// Builds a three-line message from a fixed line and two localized texts, where getMsg
		/// falls back to the given German default. It shows the message with the Information and
		/// Cancel flags, then echoes the chosen result in a standard message box.
		/// </summary>
		[LispFunction("ai_test")]
		public void TestDlg(ResultBuffer resBuff)
		{
		  //Flowline
		  string mString = "Test...123!"+
		  "\n"+
		  Bravatec_Net.Main.getMsg("ATH_OBJ024", "Name vorhanden")+
				 "\n"+
		  Bravatec_Net.Main.getMsg("ATH_OBJ019", "Daten ueberschreiben");


		  var res = MsgBox.Show(mString, Bravatec_Net.Main.getMsg("BRAVATEC_DCL_154", "Bestätigen"), MsgBoxType.Information | MsgBoxType.Cancel);

		  MessageBox.Show(res.ToString());

		}



		//BarWorkshopAttBinds
		[LispFunction("ath_bar_workshop_att_binds")]
		public void BarWorkshopAttBinds(ResultBuffer resBuff)
		{
		   // Nothing happens when the function is called without arguments.
		   if (resBuff != null)
			{

				TypedValue[] TvArr = resBuff.AsArray();
				// Default caption, used when no first argument is given.
				string caption = "CAPTION";

				if (TvArr.Length > 0)
				{
					TypedValue typedValue1 = (TypedValue)TvArr.GetValue(0);
					// Convert.ToString accepts any argument type, so a number becomes its text
					// form.
					caption = Convert.ToString(typedValue1.Value);
				}


				bool LockInfo = false;

				// If a second argument is present, it is converted with Convert.ToBoolean;
				// otherwise LockInfo stays false.
				if (TvArr.Length > 1)
					LockInfo = Convert.ToBoolean(((TypedValue)TvArr.GetValue(1)).Value);					
							

				//DIAL
				BarWorkshopAttDlg.ath_bar_workshop_att_binds(caption, LockInfo);
			}

		}


	}









	/// <summary>
	/// AutoCAD creates this class when the assembly loads and calls Initialize and Terminate as the
	/// extension application's lifetime hooks.
	/// </summary>
	public class AthCommandsPlugin: IExtensionApplication
	{

		public AthCommandsPlugin()
		{

			AppDomain currentDomain = AppDomain.CurrentDomain;
			// Attaching the resolver in the constructor puts it in place before Initialize runs.
			currentDomain.AssemblyResolve += new ResolveEventHandler(LoadDLL.MyResolveEventHandler);
		}

		void IExtensionApplication.Initialize() 
		{

			// The control is created on the thread that calls Initialize. CreateControl gives it a
			// handle, so the worker thread can later Invoke back onto this thread.
			syncCtrl = new System.Windows.Forms.Control();
			syncCtrl.CreateControl();

			try
			{
				// -1 is kept if the config value cannot be read. Only a successful read that
				// returns exactly 1 starts the check.
				int useOnlineUpdateCheck = -1;

				if (Bravatec_Net.Main.cfgGet("ONLINE_UPD_MSG", ref useOnlineUpdateCheck) && useOnlineUpdateCheck == 1)
				{
					// Starts the check on a separate thread, so loading does not wait for the web
					// request.
					this.ProcessBackground();
				}
			}

			catch (System.Exception)
			{
			}


		}

		/// <summary>
		/// Nothing is released on shutdown.
		/// </summary>
		void IExtensionApplication.Terminate() { }

		

		/// <summary>
		/// Static so the worker thread reaches the same control; it is null until Initialize runs.
		/// </summary>
		private static System.Windows.Forms.Control syncCtrl = null;

		private void BackgroundProcess()
		{
			try
			{
				// The web request runs here, on the worker thread.
				bool areNewUpdatesAvailable = AthUpdatesNotifier.CheckForUpdates();

				
				
				// InvokeRequired is true when this thread is not the one that created syncCtrl. In
				// that case the balloon code is marshalled onto that thread, and Invoke blocks
				// until it finishes.
				if (syncCtrl.InvokeRequired)
				{
					syncCtrl.Invoke(
					new AthUpdatesNotifier.FinishedProcessingDelegate(
						delegate() { AthUpdatesNotifier.FinishedProcessing(areNewUpdatesAvailable); }),
						new object[] { }
					);
				}
				else
				{
						// Called directly when this code is already on the control's thread.
						AthUpdatesNotifier.FinishedProcessing(areNewUpdatesAvailable);
				}

			}
			catch (System.Exception exception)
			{
				// Errors from marshalling or from the balloon are shown to the user. Errors inside
				// CheckForUpdates are already swallowed there and never reach this handler.
				System.Windows.Forms.MessageBox.Show(exception.Message);
			}
		}

		public void ProcessBackground()
		{

			// A new thread with default settings is started on each call. It is not stored, so
			// each call runs an independent check.
			System.Threading.Thread t = new System.Threading.Thread(
			new System.Threading.ThreadStart(BackgroundProcess));
			t.Start();

		}


	}




	




	public class AthUpdatesNotifier
	{
			
			/// <summary>
			/// Parameterless delegate that wraps the FinishedProcessing call for Control.Invoke.
			/// </summary>
			public delegate void FinishedProcessingDelegate();


			/// <summary>
			/// Evaluated on every access. Both the web request and the balloon hyperlink use the
			/// localized message ATH_CS_INIT_004, with the built-in default as fallback.
			/// </summary>
			public static string ATHDownloadLink
			{

				get
				{
					//Only used if "BRAVATEC_CONFIG_112" Language ATH_CS_INIT_004 is undefined or has unusable value
					string link = Bravatec_Net.Main.getMsg("ATH_CS_INIT_004", "http://www.norsadex.example/cms/front_content.php?idart=60&lang=13");

					return link;
				}

			}

			/// <summary>
			/// Synchronous variant used by the ATH_CHECK_FOR_UPDATES Lisp function: it checks,
			/// shows the balloon if needed, and reports the result.
			/// </summary>
			public static bool CheckForUpdatesAndShowNotificationMessage()
			{
				bool areNewUpdatesAvailable = AthUpdatesNotifier.CheckForUpdates();

				AthUpdatesNotifier.FinishedProcessing(areNewUpdatesAvailable);

				return areNewUpdatesAvailable;
			}


			/// <summary>
			/// Any failure yields false, whether from the network, from parsing, or from an
			/// unusable running version. Callers therefore cannot tell "no update" from "check
			/// failed".
			/// </summary>
			public static bool CheckForUpdates()
			{
				bool areNewUpdatesAvailable = false;

				try
				{
					//url
					System.Net.WebRequest request = System.Net.WebRequest.Create(AthUpdatesNotifier.ATHDownloadLink);
					request.Method = "GET";
					string htmlstring;

					// The whole response body is read into memory before any parsing.
					using (System.IO.StreamReader reader = new System.IO.StreamReader(request.GetResponse().GetResponseStream()))
					{
						htmlstring = reader.ReadToEnd();
					}

					// Requires the three-part [main, middle, release] array; otherwise the check
					// ends early with false.
					string[] athCurrentRunningVersion = GetCurrentRunningVersionOfAthena();

					if (athCurrentRunningVersion == null || athCurrentRunningVersion.Length != 3)
						return false;

					// Only page entries whose main version text equals the running main version
					// exactly are kept.
					List<string> links = GetAllAvailableVersionStringsFromWebPage(htmlstring, athCurrentRunningVersion[0]);

					areNewUpdatesAvailable = AreNewerUpdatesAvailable(athCurrentRunningVersion, links);
				}
				catch (System.Exception)
				{
				}

				return areNewUpdatesAvailable;
			}


			/// <summary>
			/// Adds a temporary tray icon and attaches a bubble whose link text opens
			/// ATHDownloadLink. It then shows the bubble and removes the icon again once the bubble
			/// closes.
			/// </summary>
			public static void ShowAsStatusBarBalloon(string appName, string title, string text, string urlText)
			{
				// wenn leere MdiActiveDocument wird das Balloon nicht dargestellt
				Autodesk.AutoCAD.ApplicationServices.Document acDoc =
               Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

				TrayItem ti = new TrayItem();

				ti.ToolTipText = appName;
				ti.Icon = NetBase.CFG.icon();

				// Bubble Window hinzufügen
				Autodesk.AutoCAD.ApplicationServices.Application.StatusBar.TrayItems.Add(ti);

				// Balloon generieren
				Autodesk.AutoCAD.Windows.TrayItemBubbleWindow BubbleWindow = new TrayItemBubbleWindow();

				BubbleWindow.Title = title;
				BubbleWindow.HyperText = urlText;
				BubbleWindow.HyperLink = AthUpdatesNotifier.ATHDownloadLink;
				BubbleWindow.Text = text;
				BubbleWindow.Text2 = "";
				//Type of the information item
				BubbleWindow.IconType = Autodesk.AutoCAD.Windows.IconType.Information;


				// show the baloon
				ti.ShowBubbleWindow(BubbleWindow);
				// Refreshing the status bar makes the new tray item visible.
				Autodesk.AutoCAD.ApplicationServices.Application.StatusBar.Update();

				// Process when closed,
				// otherwise a object access exception will occur  if the user click on the balloon.

				BubbleWindow.Closed += delegate(object o, TrayItemBubbleWindowClosedEventArgs args)
				{
					try
					{
						// Errors during removal are swallowed, because this handler runs after the
						// method has already returned.
						Autodesk.AutoCAD.ApplicationServices.Application.StatusBar.TrayItems.Remove(ti);
						Autodesk.AutoCAD.ApplicationServices.Application.StatusBar.Update();
					}
					catch
					{
					}
				};
			}


			/// <summary>
			/// Returns true at the first entry that shares the running main version and has a
			/// higher release number.
			/// </summary>
			private static bool AreNewerUpdatesAvailable(string[] athCurrentRunningVersion, List<string> links)
			{
				bool areNewUpdatesAvailable = false;

				// All three running parts must be present, even though only the main and release
				// parts are compared.
				if (athCurrentRunningVersion == null || athCurrentRunningVersion.Length < 3 || string.IsNullOrEmpty(athCurrentRunningVersion[0]) || string.IsNullOrEmpty(athCurrentRunningVersion[1]) || string.IsNullOrEmpty(athCurrentRunningVersion[2]))
					return areNewUpdatesAvailable;


				foreach (string urlValue in links)
				{
					string href = urlValue;

					// Each entry is reduced to its last backslash-separated segment. Entries from
					// the page parser contain no backslash and pass through whole.
					string[] paths = href.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);

					if (paths.Length > 0)
					{
						href = paths[paths.Length - 1];
					}

					string releaseVersion = string.Empty;


					// Picks out tokens that are either a c followed by digits or a plain run of
					// digits. For example, 4100-c7 gives the tokens 4100 and c7.
					MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(href, @"[c][0-9]+|\d+", RegexOptions.IgnoreCase);

					int hrMainVersion = -1;
					int hrReleaseVersion = -1;

					foreach (Match match in matches)
					{
						// A four-character token becomes the main version, so 4100 sets
						// hrMainVersion. A token containing c has the c removed, so c7 gives
						// release 7. A bare 7 is ignored, and a token such as c123 takes the first
						// branch and fails to parse, giving -1. Later tokens overwrite earlier
						// ones.
						if (!string.IsNullOrEmpty(match.Value) && match.Value.Length == 4)
						{
							if (!Int32.TryParse(match.Value, out hrMainVersion))
							{
								hrMainVersion = -1;
							}
						}
						else if (!string.IsNullOrEmpty(match.Value) && match.Value.ToLower().IndexOf('c') >= 0)
						{
							//remove c
							if (!Int32.TryParse(match.Value.ToLower().Replace("c", ""), out hrReleaseVersion))
							{
								hrReleaseVersion = -1;
							}
						}
					}



					// The running version is parsed afresh for each entry, and any unparsable part
					// becomes -1.
					int athCurrentRunningMainVersion = -1;
					int athCurrentRunningReleaseVersion = -1;


					if (!string.IsNullOrEmpty(athCurrentRunningVersion[0]) && !Int32.TryParse(athCurrentRunningVersion[0], out athCurrentRunningMainVersion))
					{
						athCurrentRunningMainVersion = -1;
					}
					if (!string.IsNullOrEmpty(athCurrentRunningVersion[2]) && !Int32.TryParse(athCurrentRunningVersion[2], out athCurrentRunningReleaseVersion))
					{
						athCurrentRunningReleaseVersion = -1;
					}


					//nur bei gleicher Hauptversion wird überprüft
					if (hrMainVersion == athCurrentRunningMainVersion && athCurrentRunningMainVersion > 0 && hrReleaseVersion > athCurrentRunningReleaseVersion && athCurrentRunningReleaseVersion > -1)
					{
						// Set only when the main versions are equal and positive and the page
						// release is strictly greater than a non-negative running release. For
						// example, running [4100, 0, 3] against 4100-c7 gives 7 > 3, so true;
						// against 4100-c3 it stays false.
						areNewUpdatesAvailable = true;
					}

					if (areNewUpdatesAvailable)
						return areNewUpdatesAvailable;
				}
				// False when no entry qualifies, including when the list is empty.
				return areNewUpdatesAvailable;
			}

			/// <summary>
			/// Builds [main, middle, release]. Main and release come from the Lisp function
			/// bravatec_version, expected as "X.Y". The middle part comes from the CURVER config
			/// value, which must have exactly three dot-separated parts. If the registry holds a
			/// Release value, it overrides the release after all 'c' characters are stripped.
			/// Returns null when either source is missing or has the wrong shape.
			/// </summary>
			private static string[] GetCurrentRunningVersionOfAthena()
			{
				//liefert Version.Release  z.B. 2013.0.0
				string athCurrentRunningMainVersion = string.Empty;
				ResultBuffer resultBuffer = new ResultBuffer();
				int type = 0;

				// Calls the Lisp function bravatec_version with no arguments by passing only its
				// name as a string entry (code 5005, RTStr).
				resultBuffer.Add(new TypedValue(5005, "bravatec_version")); // aufruf von '(bravatec_version) mit leeren Parameter None=5000
				ResultBuffer resultBuffer2 = NetBase.LispCaller.InvokeLisp(resultBuffer, ref type);

				// 5100 is RTNORM, the normal-return code. The first string in the result is taken
				// as the version text.
				if (type == 5100 && resultBuffer2 != null)
				{
					foreach (TypedValue typedValue in resultBuffer2)
					{
						if (typedValue.TypeCode == 5005)
						{
							athCurrentRunningMainVersion = Convert.ToString(typedValue.Value);
							break;
						}
					}

					resultBuffer2.Dispose();

				}

				//liefert den Release-Wert aus der Registry
				string regHelpValue = Bravatec_Net.Main.regRead("ATH", "Release");

				string curver = "";
				// CURVER supplies the middle part; it stays empty if the config read fails.
				Bravatec_Net.Main.cfgGet("CURVER", ref curver);

				if (!string.IsNullOrEmpty(curver) && !string.IsNullOrEmpty(athCurrentRunningMainVersion))
				{
					string[] curverReleaseArr = curver.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

					string[] athCurrentRunningVersionArr = athCurrentRunningMainVersion.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

					// Any other shape falls through to null, such as a version text with three
					// parts or a CURVER with two.
					if (curverReleaseArr != null && curverReleaseArr.Length == 3 && athCurrentRunningVersionArr != null && athCurrentRunningVersionArr.Length == 2)
					{
						// For example, bravatec_version 4100.2 and CURVER 9.1.0 give [4100, 1, 2].
						// A registry Release of c5 then turns this into [4100, 1, 5].
						curverReleaseArr[0] = athCurrentRunningVersionArr[0];
						curverReleaseArr[2] = athCurrentRunningVersionArr[1];


						//PATCH c.. mit Wert aus registry hinzufügen
						if (!string.IsNullOrEmpty(regHelpValue))
						{
							// das c wird hier entfernt
							regHelpValue = regHelpValue.ToLower().Replace("c", "");

							// A registry value made only of c characters becomes empty and keeps
							// the release from Lisp.
							if (!string.IsNullOrEmpty(regHelpValue))
							{
								curverReleaseArr[2] = regHelpValue;
							}
						}

						return curverReleaseArr; 
					}

				}

				return null;
			}

			/// <summary>
			/// Scans raw HTML for a mainversion="..." attribute followed by whitespace and a
			/// releaseversion="..." attribute, and returns each matching pair as main-release text.
			/// For example, mainversion="4100" releaseversion="c7" yields 4100-c7 when the running
			/// main version is 4100. An empty release yields 4100-.
			/// </summary>
			private static List<string> GetAllAvailableVersionStringsFromWebPage(string htmlCode, string currentMainVersion)
			{
				List<string> allLinks = new List<string>();

				// Without a running main version, no entry could match, so an empty list is
				// returned.
				if (string.IsNullOrEmpty(currentMainVersion)) return allLinks;

				string matchString = @"mainversion=""([^""]+)""\sreleaseversion=""([^""]*)";

				

				MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(htmlCode, matchString, RegexOptions.IgnoreCase);

				foreach (Match match in matches)
				{
					if (match.Groups.Count >= 3)
					{
						string hrMainVersion = match.Groups[1].ToString();

						// The comparison is ordinal and case-sensitive, so 4100 does not match
						// 04100.
						if (hrMainVersion == currentMainVersion)
						{
							string hrReleaseVersion = match.Groups[2].ToString();
							allLinks.Add(hrMainVersion + "-" + hrReleaseVersion);
						}


					}

				}
				return allLinks;
			}





			/// <summary>
			/// Locks the active document while the balloon is shown and releases the lock in
			/// finally, even if showing the balloon throws. When there are no new updates, it only
			/// takes and releases the lock.
			/// </summary>
			public static void FinishedProcessing(bool areNewUpdatesAvailable)
			{
			
				Autodesk.AutoCAD.ApplicationServices.Document doc =
						Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

				DocumentLock docLock = doc.LockDocument();
				try
				{
					if (areNewUpdatesAvailable)
					{
						// Localized texts with German defaults. The localized app name is passed
						// as the balloon title, while a fixed string becomes the tray tooltip.
						string hrAppName = Bravatec_Net.Main.getMsg("ATH_CS_INIT_001", "NORSADEX"); 		//"NORSADEX";
						string hrText = Bravatec_Net.Main.getMsg("ATH_CS_INIT_002", "Ein ATHENA-Update ist verfügbar."); //"A new version of ATHENA is available.";
						string hrUrlText = Bravatec_Net.Main.getMsg("ATH_CS_INIT_003", "Weitere Informationen..."); //"For more information click here.";

						ShowAsStatusBarBalloon("ATHENA", hrAppName, hrText, hrUrlText);
					}
				}
				finally
				{
					if (docLock != null)
						((IDisposable)docLock).Dispose();

				}

			}
	}

}
