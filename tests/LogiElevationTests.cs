/*
 * Tests the elevation dialogs of the Lisp commands through the user's input. Each test runs inside
 * With, which loads the example drawing (with any appended records), puts the listed configuration
 * sections back to the shipped state and restores the earlier sections afterwards, even when an
 * assertion fails. Inside TestEnv.Run the tests read control texts and drive the dialog with Type,
 * ClickItem and button clicks. Afterwards they check what was written, reading settings with Cfg
 * and entity data with Dwg.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Controls;
using SolriNia.Dialoge;
using Xunit;

namespace NetCommands.Tests
{
	/// <summary>The elevation dialogs of the Lisp commands, on config/elevation.dwg and the shipped configuration's block for it.</summary>
	public class LogiElevationTests
	{
		/// <summary>
		/// These sections are the ones replaced from the shipped configuration for each test and
		/// restored afterwards; a section a dialog writes to but missing here would carry over into
		/// the next test.
		/// </summary>
		static readonly string[] Sections = { "*LOGI_ELEM*", "*LOGI_INPUT*", "_COUNTRY", "C3D", "*ELEVATION*", "*BUILD_MAP*", "*LOGI_ELEM_IMPORT*", "*ATH_OBJ_PROP*" };

		/// <summary>Runs the test on the example drawing (with <paramref name="more"/> added) and the configuration's sections as shipped, and sets them back after it.</summary>
		static void With(Action test, string more = "")
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// The extra text is appended after the file's own records, so a test can add entities
			// or records without a drawing file of its own.
			TestEnv.OpenDrawing(File.ReadAllText(Path.Combine(dir, "..", "..", "config", "elevation.dwg")) + more);
			DataItem shipped = Main.dwgInfo(Path.Combine(dir, "cpl.cfg"));
			// Each section is saved before it is overwritten, with null kept where the section was
			// not set.
			DataItem[] saved = Array.ConvertAll(Sections, s => Main.cfgGet(s) == null ? null : new DataItem(Main.cfgGet(s)));
			foreach (string s in Sections) Main.cfgSet(s, shipped.get(s));
			try { test(); }
			finally { for (int i = 0; i < Sections.Length; i++) Main.cfgSet(Sections[i], saved[i]); }
		}

		/// <summary>
		/// The texts are joined with "|" in the order of the names, so one string assertion checks
		/// several controls at once.
		/// </summary>
		static string Texts(Form dlg, params string[] names) { return string.Join("|", Array.ConvertAll(names, n => TestEnv.Ctl<Control>(dlg, n).Text)); }

		/// <summary>Types into the box and leaves it, as the user does.</summary>
		static void Type(Form dlg, string box, string text, string next)
		{
			var tb = TestEnv.Ctl<TextBox>(dlg, box);
			// Focus is given first and then moved to the next control, so the box is left the way
			// a user leaves it; setting Text alone would not leave it.
			tb.Focus();
			tb.Text = text;
			// Marks the text as changed by the user, as typing would.
			tb.Modified = true;
			TestEnv.Ctl<Control>(dlg, next).Focus();
		}

		/// <summary>A click on the list's item, as the mouse gives it (selects that item alone).</summary>
		static void ClickItem(ListBox lb, int i)
		{
			var r = lb.GetItemRectangle(i);
			// The point 5 right and 2 down from the item's corner lies inside its rectangle, so
			// the list takes the press as a click on that item.
			var m = new MouseEventArgs(MouseButtons.Left, 1, r.X + 5, r.Y + 2, 0);
			foreach (string ev in new[] { "OnMouseDown", "OnMouseUp" })
				typeof(ListBox).GetMethod(ev, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(lb, new object[] { m });
		}

		/// <summary>
		/// The default is passed by ref to cfgGet and returned afterwards; its type sets the type
		/// read.
		/// </summary>
		static T Cfg<T>(T def, params object[] path) { Main.cfgGet(path, ref def); return def; }

		/// <summary>
		/// A read-only pointer is opened on the entity for each call.
		/// </summary>
		static T Dwg<T>(Ename e, T def, params object[] path) { DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kRead, e, null).get(path, ref def); return def; }

		/// <summary>
		/// Looked up in the CPL_BIM dictionary again on each access, so it follows a drawing
		/// reopened within the test.
		/// </summary>
		static Ename Elevation => Main.dictObj("CPL_BIM", "E1");

		/// <summary>
		/// The first of all logi elements that passes SolriNia.ath.logiElemType.
		/// </summary>
		static Ename W1 => Array.Find(Main.LogiElemAll(), SolriNia.ath.logiElemType);

		[Fact]
		public void LogiElemShowsTheElementAndWritesANewPositionToDrawingAndSettings() => With(() =>
		{
			var dlg = new LogiElemDlg_Elevation();
			string shown = null;
			Assert.Equal(DialogResult.OK, TestEnv.Run(dlg, () =>
			{
				shown = Texts(dlg, "project_lbl", "lot_lbl", "lot_label_lbl", "tb_tag", "tb_position", "lbl_dim", "lbl_serie", "tb_label");
				// The new position is typed and the box is left for tb_nbr, before the dialog
				// closes with OK.
				Type(dlg, "tb_position", "2", "tb_nbr");
			}));
			// The order of the parts follows the names passed to Texts above.
			Assert.Equal("P-100|Los 1|Nordseite|W1|1|1270 x 2540|FW 50 Fenster|Fenster", shown);
			// 2 to 4 are the offer's other positions; the offer's entry of the element is renamed
			Assert.Equal("5", Cfg("", "*LOGI_ELEM*", "CPOS"));
			Assert.Equal("5", Dwg(W1, "", "CPOS"));
			// Checks the name of entry 1 in the ELEVATION list of offer A-7.
			Assert.Equal("5", Dwg(Main.dictObj("LOGI_OFFER", "A-7"), "", "ELEVATION", 1, "NAME"));
		});

		[Fact]
		public void LogiElemPresetRemovedLeavesTheSettingsFileToo() => With(() =>
		{
			var (saved, removed) = TestEnv.SaveAndRemovePreset(new LogiElemDlg_Elevation());
			Assert.Contains("*LOGI_ELEM*", saved);
			// Removing the preset drops the *LOGI_ELEM* section from the settings text but keeps
			// other sections such as *BAR*.
			Assert.DoesNotContain("*LOGI_ELEM*", removed);
			Assert.Contains("*BAR*", removed);
		});

		[Fact]
		public void LogiElemWarnsOfATagThatOtherElementsShareWithTheirTotal() => With(() =>
		{
			// Takes the first drawn object and the first BIM object of the elevation and gives
			// them counts of 2 and 3.
			Ename draw = Dwg(Elevation, new Ename[0], "DRAW")[0], bim = Dwg(Elevation, new Ename[0], "BIM")[0];
			DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kReadWrite, draw, null).set("NBR", 2);
			DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kReadWrite, bim, null).set("NBR", 3);
			// Maps the tag W1 in the project's build map to three entities: the element and the
			// two objects above.
			Main.cfgSet(new object[] { "*BUILD_MAP*", Dwg<Ename>(Elevation, null, "PROJECT"), "TAG", "ELEM", "W1" }, new[] { W1, draw, bim });
			var dlg = new LogiElemDlg_Elevation();
			string msg = null;
			TestEnv.Run(dlg, () => msg = Texts(dlg, "lbl_msg"));
			Assert.Equal("W1: 3 Objekte - Anzahl gesamt:6", msg);
		});

		[Fact]
		public void LogiElemInputShowsTheProjectAndOffsetsTheWholeContour() => With(() =>
		{
			var dlg = new LogiElemInputDlg_Elevation();
			string shown = null;
			Assert.Equal(DialogResult.OK, TestEnv.Run(dlg, () =>
			{
				shown = Texts(dlg, "project_lbl", "offer_lbl", "lot_lbl", "tb_tag", "tb_de");
				Type(dlg, "tb_de", "80", "tb_tag");
				shown += "|" + Texts(dlg, "tb_label");
			}));
			Assert.Equal("P-100|A-7|Los 1|W1|50|Fenster", shown);
			// With a contour that is not variable, the one depth typed goes to all three segments.
			Assert.Equal(new[] { 80.0, 80.0, 80.0 }, Cfg(new double[0], "*LOGI_INPUT*", "DL"));
			Assert.Equal("49\\Fenster", Cfg("", "*LOGI_ELEM*", "LABEL"));
		});

		[Fact]
		public void LogiElemInputWithVariableContourSetsTheChosenSegmentAndStepsRound() => With(() =>
		{
			// With a variable contour and segment 1 active, only segment 1 takes the typed 80.
			Main.cfgSet(new object[] { "*LOGI_INPUT*", "IS_VAR" }, 1);
			Main.cfgSet(new object[] { "*LOGI_INPUT*", "IDX" }, 1);
			var dlg = new LogiElemInputDlg_Elevation();
			TestEnv.Run(dlg, () =>
			{
				Type(dlg, "tb_de", "80", "tb_tag");
				// From segment 1, next goes to 2, next goes round to 0, and prev goes back round
				// to 2, the IDX checked below.
				TestEnv.Ctl<Button>(dlg, "btn_next").PerformClick();
				TestEnv.Ctl<Button>(dlg, "btn_next").PerformClick();
				TestEnv.Ctl<Button>(dlg, "btn_prev").PerformClick();
			});
			Assert.Equal(new[] { 50.0, 80.0, 50.0 }, Cfg(new double[0], "*LOGI_INPUT*", "DL"));
			Assert.Equal(2, Cfg(-1, "*LOGI_INPUT*", "IDX"));
		});

		[Fact]
		public void LogiObjImportListsThePositionsByStateAndKeepsTheChosenOnes() => With(() =>
		{
			// Two positions, 1 and 4, are stored as chosen before the dialog opens.
			Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ELEV" }, new[] { 1, 4 });
			var dlg = new LogiObjImportDlg_Elevation(new IntPtr(new DlgEnv().hWndParent));
			string lists = null;
			int[] sel = null;
			Assert.Equal(DialogResult.OK, TestEnv.Run(dlg, () =>
			{
				foreach (string n in new[] { "lb_object", "lb_elevation", "lb_used", "lb_unusable" })
					foreach (object i in TestEnv.Ctl<ListBox>(dlg, n).Items) lists += i + ";";
				// Read while the dialog is open: of the stored 1 and 4, only 4 is still chosen.
				sel = Cfg(new int[0], "*LOGI_ELEM_IMPORT*", "ELEV");
				// A click on the first elevation item replaces the choice with position 2 alone.
				ClickItem(TestEnv.Ctl<ListBox>(dlg, "lb_elevation"), 0);
				TestEnv.Ctl<RadioButton>(dlg, "radio_hor").PerformClick();
			}));
			Assert.Equal("J-12\tA-7\tBuerohaus;1x\t2\tTuer;3x\t4\tFestfeld;2x\t1\tFenster;4x\t3\tOberlicht;", lists);
			Assert.Equal(new[] { 4 }, sel);
			Assert.Equal(new[] { 2 }, Cfg(new int[0], "*LOGI_ELEM_IMPORT*", "ELEV"));
			Assert.Equal("HOR", Cfg("", "*LOGI_ELEM_IMPORT*", "ARRANGE"));
			Assert.Equal(1, dlg.m_ret);
		});

		[Fact]
		public void LogiObjImportOpensOnADrawingWithoutOffers() => With(() =>
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// Reloads the drawing without its LOGI_OFFER dictionary entry, so the drawing has no
			// offers.
			TestEnv.OpenDrawing(File.ReadAllText(Path.Combine(dir, "..", "..", "config", "elevation.dwg")).Replace("(\"LOGI_OFFER\" . #e11)", ""));
			var dlg = new LogiObjImportDlg_Elevation(new IntPtr(new DlgEnv().hWndParent));
			bool listed = true;
			TestEnv.Run(dlg, () => listed = TestEnv.Ctl<ListBox>(dlg, "lb_object").Enabled, "btn_Cancel");
			Assert.False(listed);
		});

		[Fact]
		public void ElevationShowsTheInsertedObjectsAndOnInsertKeepsViewAndCount() => With(() =>
		{
			Main.cfgSet(new object[] { "*ELEVATION*", "ACT" }, 1);
			var dlg = new ElevationDlg();
			string shown = null;
			Assert.Equal(DialogResult.OK, TestEnv.Run(dlg, () =>
			{
				shown = Texts(dlg, "drawObjectsLbl", "bimObjectsLbl", "errorMsg");
				TestEnv.Ctl<RadioButton>(dlg, "view1Radio").PerformClick();
				TestEnv.Ctl<Button>(dlg, "nbrBtn").PerformClick();
			}));
			Assert.Equal("1 Objekt(e)|1 Objekt(e) von 2|2 Objekte gesamt", shown);
			Assert.Equal(1, dlg.m_ret);
			// After OK, the elevation is the one entity in the INSERT list, with the view of
			// view1Radio and the count set by nbrBtn.
			Assert.Equal(new[] { Elevation }, Cfg(new Ename[0], "*ELEVATION*", "INSERT"));
			Assert.Equal(1, Dwg(Elevation, 0, "VIEW"));
			Assert.Equal(1, Dwg(Elevation, 0, "NBR"));
		});

		[Fact]
		public void ElevationProjectBumpsATakenPositionAndCountsNoLessThanThePlaced() => With(() =>
		{
			Main.cfgSet(new object[] { "*ELEVATION*", "ACT" }, 1);
			Ename lot = Dwg<Ename>(W1, null, "BUILD");
			// Gives W1 position 5, so the 5 typed below is already taken.
			DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kReadWrite, W1, null).set("CPOS", "5");
			var dlg = new ElevationDlg();
			TestEnv.Run(dlg, () =>
			{
				TestEnv.Ctl<TabControl>(dlg, "tabControl1").SelectedIndex = 1;
				Type(dlg, "positionTb", "5", "nbrTb");
				Type(dlg, "nbrTb", "1", "positionTb");
			}, "btn_Cancel");
			// The taken 5 is moved on to 6; the typed count of 1 is stored as 2, both for the lot
			// and for the elevation. The appended record gives the elevation a count of 3, a BUILD
			// entry with position 1 and count 3, and two BIM objects.
			Assert.Equal("6", Dwg(Elevation, "", "BUILD", lot, "CPOS"));
			Assert.Equal(2, Dwg(Elevation, 0, "BUILD", lot, "NBR"));
			Assert.Equal(2, Dwg(Elevation, 0, "NBR"));
		}, "(6 (\"\" (\"TYPE\" . \"ELEVATION\") (\"SUBTYPE\" . \"LOGI_ELEM\")) (\"PROJECT\" . #e1) (\"TAG\" . \"E1\") (\"NBR\" . 3) (\"BUILD\" (#e2 (\"CPOS\" . \"1\") (\"NBR\" . 3))) (\"BIM\" . #(#e3 #e17)))\n" +
			"(17 (\"ENTITY\" . \"CPL_ELEVATION\") (\"TYPE\" . \"LOGI_ELEM\") (\"SUBTYPE\" . \"BIM\") (\"BUILD\" . #e2))\n");

		[Fact]
		public void ElevationPurgesOnlyElevationsWithNothingInserted() => With(() =>
		{
			// 7 is stored as the active entry; while open, the dialog shows entry 2 as active.
			Main.cfgSet(new object[] { "*ELEVATION*", "ACT" }, 7);
			var dlg = new ElevationDlg();
			bool offered = false;
			int act = -1;
			TestEnv.Run(dlg, () =>
			{
				act = Cfg(-1, "*ELEVATION*", "ACT");
				offered = TestEnv.Ctl<Button>(dlg, "purgeBtn").Enabled;
				TestEnv.Ctl<Button>(dlg, "purgeBtn").PerformClick();
			}, "btn_Cancel");
			Assert.Equal(2, act);
			Assert.True(offered);
			// The appended records add a second elevation, E2, with nothing inserted, and a
			// dictionary list with E1 and E2; purging leaves E1 alone.
			Assert.Equal(new[] { "E1" }, Main.dictDir("CPL_BIM"));
		}, "(16 (\"ENTITY\" . \"XRECORD\") (\"\" (\"TYPE\" . \"ELEVATION\") (\"SUBTYPE\" . \"LOGI_ELEM\")) (\"PROJECT\" . #e1) (\"TAG\" . \"E2\"))\n(\"DICTS\" (0 (\"CPL_BIM\" . #e10) (\"LOGI_OFFER\" . #e11)) (10 (\"E1\" . #e6) (\"E2\" . #e16)) (11 (\"A-7\" . #e9)))\n");

		[Fact]
		public void ElevationOfAnElementOffersNoPanelOutputWithoutLicence() => With(() =>
		{
			// Turns the elevation into one of an element and opens the panel evaluation, where
			// both panel buttons stay disabled and only the label option is offered.
			DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kReadWrite, Elevation, null).set(new object[] { "", "SUBTYPE" }, "ELEM");
			Main.cfgSet(new object[] { "*ELEVATION*", "ACT" }, 1);
			Main.cfgSet(new object[] { "*ELEVATION*", "MODE" }, "EVALUATION");
			Main.cfgSet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, "PANEL");
			var dlg = new ElevationDlg();
			bool output = true, list = true, label = false;
			TestEnv.Run(dlg, () =>
			{
				output = TestEnv.Ctl<Button>(dlg, "panelOutputBtn").Enabled;
				list = TestEnv.Ctl<Button>(dlg, "panelListBtn").Enabled;
				label = TestEnv.Ctl<CheckBox>(dlg, "isLabelChk").Enabled;
			}, "btn_Cancel");
			Assert.True(label);
			Assert.False(output);
			Assert.False(list);
		});
	}
}
