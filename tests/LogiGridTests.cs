/*
 * Exercises the logical-element, offer, import, grid, dimension, material and norm dialogs, and
 * the calculations beneath them, against the small drawing held in Dwg. Most tests run through
 * With. With opens that drawing, snapshots the configuration sections named in Sections, seeds the
 * element and input state, and writes the snapshot back in a finally block. Dialogs that a static
 * command shows modally are driven by Idle handlers registered beforehand, such as OnOpen, while
 * dialogs built in the test go through TestEnv.Run with a callback. Type simulates editing a box
 * and leaving it, and the assertions read objects through Get and the configuration through Cfg.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Dialoge;
using Xunit;
using Application = System.Windows.Forms.Application;

namespace NetCommands.Tests
{
	/// <summary>The logical-element, grid, dimension, material and norm dialogs, the template forms, and the rules they rest on.</summary>
	public class LogiGridTests
	{
		/// <summary>
		/// Project 1 with lot 2 (element 8 placed in it at position 1), the picked job 3 and grid
		/// 6 (plates of 1000 x 500 over 3000 x 2000 less a window), logical elements 8 and 9 (tag W1),
		/// panels 4 and 5 of element 8, offers 7 (three positions, the first inserted as 8) and 11 in
		/// LOGI_OFFER, drawing data 12-14 of the positions.
		/// </summary>
		const string Dwg = @"
(1 (""ENTITY"" . ""XRECORD"") ("""" (""TYPE"" . ""PROJECT"")) (""NAME"" . ""P-300"") (""OFFER"" . ""AN-30"") (""SUB"" . #(#e2)))
(2 (""ENTITY"" . ""XRECORD"") ("""" (""TYPE"" . ""LOT"")) (""NAME"" . ""Bau 1"") (""TOP"" . #e1) (""PERSONINCHARGE"" . ""Meier"") (""EL"" . #(#e8)))
(3 ("""" (""TYPE"" . ""LOGI_JOB"")) (""JOB"" . ""J-30"") (""OFFER"" . ""A-30""))
(4 (""TYPE"" . ""PANEL"") (""TXT"" . #(""F1"")) (""VL"" . #l(#x(50 50 0 1150 50 0 0) #x(1150 50 0 1150 1150 0 0) #x(1150 1150 0 50 1150 0 0) #x(50 1150 0 50 50 0 0))))
(5 (""TYPE"" . ""PANEL"") (""TXT"" . #(""F2"")) (""VL"" . #l(#x(50 1250 0 1150 1250 0 0) #x(1150 1250 0 1150 2350 0 0) #x(1150 2350 0 50 2350 0 0) #x(50 2350 0 50 1250 0 0))))
(6 ("""" (""TYPE"" . ""GRID"") (""LABEL"" . ""Fassade"")) (""GRID"" (""X"" . 1000.0) (""Y"" . 500.0) (""DX"" . 10.0) (""DY"" . 10.0) (""DISPLACE"" . 250.0))
  (""REG"" . #r(#l(#x(0 0 0 3000 0 0 0) #x(3000 0 0 3000 2000 0 0) #x(3000 2000 0 0 2000 0 0) #x(0 2000 0 0 0 0 0))
    #l(#x(1000 400 0 1800 400 0 0) #x(1800 400 0 1800 1600 0 0) #x(1800 1600 0 1000 1600 0 0) #x(1000 1600 0 1000 400 0 0)))))
(7 (""ENTITY"" . ""XRECORD"") (""JOB"" . ""J-30"") (""OFFER"" . ""A-30"") (""OBJECT"" . ""Schule Nord"")
  (""ELEVATION"" (1 (""NAME"" . ""1"") (""NBR"" . 2) (""LABEL"" . ""Fenster"") (""XREC"" . #e12) (""INSERT"" . #(#e8)))
    (2 (""NAME"" . ""2"") (""NBR"" . 1) (""LABEL"" . ""Tür"") (""XREC"" . #e13)) (3 (""NAME"" . ""3"") (""NBR"" . 4) (""LABEL"" . ""Oberlicht"") (""XREC"" . #e14))))
(8 (""ENTITY"" . ""ATH_POLY"") (""TYPE"" . ""LOGI_ELEM"") (""BUILD"" . #e2) (""TAG"" (1 . ""W1"")) (""CPOS"" . ""1"") (""NBR"" . 2) (""OBJECT"" . #e7) (""PANEL"" . #(#e4 #e5))
  (""OUTL"" . #l(#x(0 0 0 1200 0 0 0) #x(1200 0 0 1200 2400 0 0) #x(1200 2400 0 0 2400 0 0) #x(0 2400 0 0 0 0 0))))
(9 (""ENTITY"" . ""ATH_POLY"") (""TYPE"" . ""LOGI_ELEM"") (""TAG"" (1 . ""W1"")) (""CPOS"" . ""2"") (""NBR"" . 3))
(10 (""ENTITY"" . ""DICTIONARY""))
(11 (""ENTITY"" . ""XRECORD"") (""JOB"" . ""J-31"") (""OFFER"" . ""A-31"") (""OBJECT"" . ""Turnhalle""))
(12 (""ENTITY"" . ""XRECORD"") (""XML"" . ""<E/>"") (""BLOB"" . ""1"") (""BOUNDS"" . #l(#x(0 0 0 1200 0 0 0))))
(13 (""ENTITY"" . ""XRECORD"") (""XML"" . ""<E/>"") (""BLOB"" . ""1"") (""BOUNDS"" . #l(#x(0 0 0 1000 0 0 0))))
(14 (""ENTITY"" . ""XRECORD"") (""XML"" . ""<E/>""))
(""SELECTION"" . #(#e6 #e3))
(""DICTS"" (0 (""LOGI_OFFER"" . #e10)) (10 (""A-30 J-30"" . #e7) (""A-31 J-31"" . #e11)))";

		/// <summary>
		/// The configuration sections a test here may touch. With saves each one before the test
		/// and writes it back afterwards, so changes do not carry into the next test. A key written
		/// to a section outside this list stays after the test.
		/// </summary>
		static readonly string[] Sections = { "*LOGI_ELEM*", "*LOGI_INPUT*", "*LOGI_ELEM_IMPORT*", "*BUILD_MAP*", "*GRID*", "*GRID_CALC*", "*ACAD*",
			"*QUICKSET*", "DIM_MODE", "*CPL_MAT*", "*CPL_LAYER*", "*ATH_MAT*", "*MAT_SYS*", "*NM*", "*NORM*", "*ATH_NORM_LOCK*", "*ATH_OBJ_PROP*" };

		/// <summary>Runs the test on the drawing above with the shipped configuration's sections, and sets them back after it.</summary>
		static void With(Action test)
		{
			// The drawing is opened first so that the handles used below, such as E(8), E(2) and
			// E(7), refer to its objects.
			TestEnv.OpenDrawing(Dwg);
			// The snapshot is taken before any seeding and in the same order as Sections, so the
			// finally block can pair saved[i] with Sections[i]. A section that was absent is saved
			// as null and set back to null.
			DataItem[] saved = Array.ConvertAll(Sections, s => Main.cfgGet(s));
			// what the CAD side leaves of element 8 and of a contour put in (mm)
			Main.cfgSet("*LOGI_ELEM*", null);
			// Each pair becomes one key under *LOGI_ELEM*: element 8 as ORIG, with its lot 2,
			// position 1, count 2 and offer 7 from the drawing. The label, the depth DE 80 and a
			// 1200 x 2400 outline at the origin are added; several tests read these back.
			foreach (var kv in new (string, object)[] { ("ORIG", E(8)), ("BUILD", E(2)), ("CPOS", "1"), ("NBR", 2), ("OBJECT", E(7)), ("LABEL", "Fenster"), ("DE", 80.0), ("OUTL", Rect(0, 0, 1200, 2400)) })
				Main.cfgSet(new object[] { "*LOGI_ELEM*", kv.Item1 }, kv.Item2);
			// The input section is cleared before its only key VL is set, so no contour from an
			// earlier state is mixed in.
			Main.cfgSet("*LOGI_INPUT*", null);
			Main.cfgSet(new object[] { "*LOGI_INPUT*", "VL" }, Rect(0, 0, 1200, 2400));
			// Restoring in finally keeps the sections as they were even when an assertion inside
			// test throws.
			try { test(); }
			finally { for (int i = 0; i < Sections.Length; i++) Main.cfgSet(Sections[i], saved[i]); }
		}

		/// <summary>
		/// Builds the Ename of a fixture handle; tests compare these with Enames read back, e.g.
		/// E(11) against the remembered offer.
		/// </summary>
		static Ename E(int handle) { return new Ename { e0 = handle, e1 = 1 }; }

		static T Get<T>(Ename e, object path) { T v = default(T); DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kRead, e).get(path, ref v); return v; }

		/// <summary>
		/// Same pattern for the configuration: the params array is the nested key path, e.g.
		/// ("*CPL_MAT*", "MAT", "S235", "FORMAT", "DEC").
		/// </summary>
		static T Cfg<T>(params object[] path) { T v = default(T); Main.cfgGet(path, ref v); return v; }

		/// <summary>When the next dialog of type T is up: runs the user's part on it, then presses the button (none: null).</summary>
		static void OnOpen<T>(Action<T> user, string button = "btn_OK") where T : Form
		{
			// h is declared before it is assigned so the lambda can refer to itself when it
			// unsubscribes.
			EventHandler h = null;
			h = (s, e) =>
			{
				// Idle fires again and again while the command's modal loop waits. Until a visible
				// T exists, the handler returns and stays subscribed.
				T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (dlg == null) return;
				// Unsubscribing before the user part runs makes the actions and the button press
				// happen once, even though the click lets Idle fire again.
				Application.Idle -= h;
				user(dlg);
				// The press is skipped when the user part has already closed the dialog, or when
				// button is null and the dialog is left for something else to close.
				if (dlg.Visible && button != null) TestEnv.Ctl<Button>(dlg, button).PerformClick();
			};
			// This must be registered before the call that shows the dialog, because that call
			// only returns once the dialog has closed.
			Application.Idle += h;
		}

		/// <summary>Types into the box and leaves it, as a user does.</summary>
		static void Type(Form dlg, string box, string text)
		{
			var tb = TestEnv.Ctl<TextBox>(dlg, box);
			// Focusing the box first and moving focus to btn_OK at the end lets the handlers tied
			// to entering and leaving the box run as they would for a user.
			tb.Focus();
			tb.Text = text;
			// Assigning Text from code does not leave the box marked as edited, so Modified is set
			// afterwards for handlers that act only on edited boxes.
			tb.Modified = true;
			TestEnv.Ctl<Button>(dlg, "btn_OK").Focus();
		}

		[Fact]
		public void LogiElemDialogShowsTheElementAndMovesItToANewPosition() => With(() =>
		{
			var dlg = new LogiElemDlg();
			string dim = null, msg = null;
			TestEnv.Run(dlg, () =>
			{
				// The expected "1200 x 2400" is the size of the OUTL rectangle seeded in With.
				dim = TestEnv.Ctl<Label>(dlg, "lbl_dim").Text;
				msg = TestEnv.Ctl<Label>(dlg, "lbl_msg").Text;
				// Position 2 is typed while the dialog is open; the checks below read the drawing
				// and configuration after Run returns.
				Type(dlg, "tb_position", "2");
			});
			Assert.Equal("1200 x 2400", dim);
			// The total 5 is NBR 2 of element 8 plus NBR 3 of element 9, the two fixture elements
			// tagged W1.
			Assert.Equal("W1 : 1 Objekte - Anzahl gesamt:5", msg);
			// 2 and 3 are the offer's other positions; the offer's entry of the element is renamed
			Assert.Equal("4", Get<string>(E(8), "CPOS"));
			Assert.Equal("4", Cfg<string>("*LOGI_ELEM*", "CPOS"));
			Assert.Equal("4", Get<string>(E(7), new object[] { "ELEVATION", 1, "NAME" }));
		});

		[Fact]
		public void LogiElemPresetRemovedLeavesTheSettingsFileToo() => With(() =>
		{
			// The preset must list *LOGI_ELEM* when saved. The second list must not name it but
			// must still name *BAR*, and no property entry for it may remain under *ATH_OBJ_PROP*.
			var (saved, removed) = TestEnv.SaveAndRemovePreset(new LogiElemDlg());
			Assert.Contains("*LOGI_ELEM*", saved);
			Assert.DoesNotContain("*LOGI_ELEM*", removed);
			Assert.Contains("*BAR*", removed);
			Assert.Null(Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*LOGI_ELEM*" }));
		});

		[Fact]
		public void LogiElemInputDialogOffsetsTheContourByTheNewDepth() => With(() =>
		{
			var dlg = new LogiElemInputDlg();
			string label = null;
			// The depth goes from the seeded 80 to 100 while the label box is read.
			TestEnv.Run(dlg, () => { Type(dlg, "tb_de", "100"); label = TestEnv.Ctl<TextBox>(dlg, "tb_label").Text; });
			Assert.Equal(100.0, Cfg<double>("*LOGI_ELEM*", "DE"));
			Assert.Equal("Fenster", label);
			// The stored label carries the prefix "49\\" while the box shows only "Fenster".
			Assert.Equal("49\\Fenster", Cfg<string>("*LOGI_ELEM*", "LABEL"));
			// DL gets 100 for each of the four sides of the rectangular contour.
			Assert.Equal(new[] { 100.0, 100, 100, 100 }, Cfg<double[]>("*LOGI_INPUT*", "DL"));
			VertexArray outl = Cfg<VertexArray>("*LOGI_ELEM*", "OUTL");
			// The changed outline is compared by its maximum extents only, 1400 and 2600 against
			// the seeded 1200 and 2400, to six decimals.
			Assert.Equal(1400, Main.gVlExtmaxX(outl), 6);
			Assert.Equal(2600, Main.gVlExtmaxY(outl), 6);
		});

		[Fact]
		public void OfferDialogWritesTheEditedJobBackIntoItsOffer() => With(() =>
		{
			// Points the element at offer 7 ("A-30 J-30"), whose job J-30 the dialog is expected
			// to show in tb_job.
			Main.cfgSet(new object[] { "*LOGI_ELEM*", "OBJECT" }, E(7));
			string job = null;
			OnOpen<LogiElemOfferDlg>(d => { job = TestEnv.Ctl<TextBox>(d, "tb_job").Text; Type(d, "tb_object", "Schule Süd"); });
			Assert.True(LogiElemOfferDlg.ath_logi_elem_offer());
			Assert.Equal("J-30", job);
			Assert.Equal("Schule Süd", Get<string>(E(7), "OBJECT"));
			// Job record 3 is the picked job in SELECTION. Its TYPE under the "" key is checked to
			// still be LOGI_JOB after the command.
			Assert.Equal("LOGI_JOB", Get<string>(E(3), new object[] { "", "TYPE" }));
		});

		[Fact]
		public void OfferDialogMakesTheElementsOfferACopyUnderTheNewJob() => With(() =>
		{
			Main.cfgSet(new object[] { "*LOGI_ELEM*", "OBJECT" }, E(7));
			// Changing the job to J-32 is what leads to the question answered by the Idle handler
			// below.
			OnOpen<LogiElemOfferDlg>(d => Type(d, "tb_job", "J-32"));
			// the question whether to rename the prefix or copy it: No, a copy
			EventHandler h = null;
			h = (s, e) =>
			{
				// The question box is found as the visible form that is not a CplForm, which rules
				// out the offer dialog itself.
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !(f is SolriNia.Basics.CplForm));
				if (box == null) return;
				Application.Idle -= h;
				// Button texts may carry '&' mnemonics, so these are stripped before the
				// comparison with "No".
				box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "No").PerformClick();
			};
			Application.Idle += h;
			Assert.True(LogiElemOfferDlg.ath_logi_elem_offer());
			// The copy is expected in LOGI_OFFER under the key offer then job, "A-30 J-32", built
			// like the existing "A-30 J-30". Element 8 must now point to it.
			Ename copy = Main.dictObj("LOGI_OFFER", "A-30 J-32");
			Assert.Equal("J-32", Get<string>(copy, "JOB"));
			Assert.Equal(copy, Get<Ename>(E(8), "OBJECT"));
		});

		[Fact]
		public void OfferRestoreCopiesTheChosenOfferIntoTheJob() => With(() =>
		{
			Main.cfgSet(new object[] { "*LOGI_ELEM*", "OBJECT" }, E(7));
			string[] items = null;
			OnOpen<LogiOfferRestoreDlg>(d =>
			{
				var lb = TestEnv.Ctl<ListBox>(d, "lb_offers");
				items = lb.Items.Cast<string>().ToArray();
				// Index 1 is the second listed offer; per the expected items that is J-31, so
				// offer 11 is chosen.
				lb.SelectedIndex = 1;
			});
			// The command returns 1 after OK. Job 3 then carries the chosen offer's object name,
			// and the element points at offer 11.
			Assert.Equal(1, LogiOfferRestoreDlg.ath_logi_offer_restore());
			Assert.Equal(new[] { "J-30\tA-30\tSchule Nord", "J-31\tA-31\tTurnhalle" }, items);
			Assert.Equal("Turnhalle", Get<string>(E(3), "OBJECT"));
			Assert.Equal(E(11), Cfg<Ename>("*LOGI_ELEM*", "OBJECT"));
		});

		[Fact]
		public void ImportDialogSortsThePositionsOfTheOfferAndKeepsTheArrangement() => With(() =>
		{
			var dlg = new LogiObjImportDlg(IntPtr.Zero);
			string[][] lists = null;
			TestEnv.Run(dlg, () =>
			{
				// The lists are read before any change. Position 2 is expected in the first list.
				// Position 1, whose entry has an INSERT of element 8, is expected in the used
				// list. Position 3, whose record 14 has no BLOB or BOUNDS, is expected in the
				// unusable list.
				lists = new[] { "lb_elevation", "lb_used", "lb_unusable" }.Select(n => TestEnv.Ctl<ListBox>(dlg, n).Items.Cast<string>().ToArray()).ToArray();
				// Switching to vertical arrangement is expected to be stored as ARRANGE "VER",
				// while ELEV keeps only position 2.
				TestEnv.Ctl<RadioButton>(dlg, "radio_ver").PerformClick();
			});
			Assert.Equal(new[] { "1x\t2\tTür" }, lists[0]);
			Assert.Equal(new[] { "2x\t1\tFenster" }, lists[1]);
			Assert.Equal(new[] { "4x\t3\tOberlicht" }, lists[2]);
			Assert.Equal(E(7), Cfg<Ename>("*LOGI_ELEM_IMPORT*", "OBJECT"));
			Assert.Equal(new[] { 2 }, Cfg<int[]>("*LOGI_ELEM_IMPORT*", "ELEV"));
			Assert.Equal("VER", Cfg<string>("*LOGI_ELEM_IMPORT*", "ARRANGE"));
		});

		[Fact]
		public void ImportDialogOffersAnOfferWithAUsablePositionAndOpensWithoutOffers() => With(() =>
		{
			// position 3, the offer's last, loses its drawing data; 1 and 2 still have theirs
			DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, E(14)).set("XML", null);
			var dlg = new LogiObjImportDlg(IntPtr.Zero);
			string[] offers = null;
			// Cancel closes this first run. Offer 11 has no ELEVATION entries, and only the J-30
			// offer is expected in the list.
			TestEnv.Run(dlg, () => offers = TestEnv.Ctl<ListBox>(dlg, "lb_object").Items.Cast<string>().ToArray(), "btn_Cancel");
			Assert.Equal(1, offers.Length);
			Assert.StartsWith("J-30", offers[0]);
			// Reopens the drawing cut just before the DICTS list, so neither LOGI_OFFER nor any
			// offer key exists. Any import offer left in the configuration is then cleared.
			TestEnv.OpenDrawing(Dwg.Substring(0, Dwg.IndexOf("(\"DICTS\"")));
			Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "OBJECT" }, null);
			dlg = new LogiObjImportDlg(IntPtr.Zero);
			bool listed = true;
			// listed starts true, so the assertion only passes if the dialog really disables the
			// list.
			TestEnv.Run(dlg, () => listed = TestEnv.Ctl<ListBox>(dlg, "lb_object").Enabled, "btn_Cancel");
			Assert.False(listed);
		});

		[Fact]
		public void GridDialogCountsThePlatesAndWritesTheNewWidth() => With(() =>
		{
			var dlg = new GridDlg();
			string full = null, full2 = null;
			TestEnv.Run(dlg, () =>
			{
				full = TestEnv.Ctl<Label>(dlg, "lbl_msg1").Text;
				// Narrowing the plates from 1000 to 800 is expected to raise the full-plate count
				// in the label from 2 to 3 and to write X 800 into grid 6.
				Type(dlg, "tb_x", "800");
				full2 = TestEnv.Ctl<Label>(dlg, "lbl_msg1").Text;
			});
			Assert.Equal("2 Platte voll", full);
			Assert.Equal("3 Platte voll", full2);
			Assert.Equal(800.0, Get<double>(E(6), new object[] { "GRID", "X" }));
			// A START of "1" is also expected under POS, a key the fixture grid does not have.
			Assert.Equal("1", Get<string>(E(6), new object[] { "POS", "START" }));
		});

		[Fact]
		public void GridDialogKeepsTheEditedLabel() => With(() =>
		{
			// The label is read back below for country 49 through bezGet.
			Main.cfgSet(new object[] { "*GRID*", "COUNTRY" }, "49");
			EventHandler edit = null;
			// The label editor opens modally from the button, so its handler is hooked on Idle
			// just before the click.
			edit = (s, e) =>
			{
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Text == "Bezeichnung");
				if (f == null) return;
				Application.Idle -= edit;
				f.Controls.OfType<TextBox>().First().Text = "Fassade Süd";
				// The editor's AcceptButton confirms the edit as Enter would.
				f.AcceptButton.PerformClick();
			};
			var dlg = new GridDlg();
			string shown = null;
			TestEnv.Run(dlg, () =>
			{
				// The fifth tab is selected before the label button is used.
				TestEnv.Ctl<TabControl>(dlg, "TabCtrl").SelectedIndex = 4;
				Application.Idle += edit;
				TestEnv.Ctl<Button>(dlg, "btn_label_edit").PerformClick();
				shown = TestEnv.Ctl<TextBox>(dlg, "tb_label").Text;
			});
			Assert.Equal("Fassade Süd", shown);
			// The raw LABEL is not compared directly but read through bezGet for country 49.
			Assert.Equal("Fassade Süd", Main.bezGet(Get<string>(E(6), new object[] { "", "LABEL" }), "49"));
		});

		[Fact]
		public void QuicksetDialogSetsThePrecisionOfDimensions() => With(() =>
		{
			var dlg = new DimQuicksetDlg();
			TestEnv.Run(dlg, () =>
			{
				TestEnv.Ctl<TabControl>(dlg, "TabCtrl").SelectedIndex = 1;
				// Combo index 3 becomes DIMDEC 3. Run closes with btn_accept here instead of
				// btn_OK.
				TestEnv.Ctl<ComboBox>(dlg, "cb_dimdec").SelectedIndex = 3;
			}, "btn_accept");
			Assert.Equal(1, dlg.m_ret);
			Assert.Equal(3, Main.acadGetVar("DIMDEC"));
			// Using the second tab is expected to leave the quickset mode remembered as UNIT.
			Assert.Equal("UNIT", Cfg<string>("*QUICKSET*", "MODE"));
		});

		[Fact]
		public void QuicksetDialogSuppressesZeroInchesBesideZeroFeet() => With(() =>
		{
			// The drawing variables are set before the dialog opens, so it starts in the imperial
			// state the test name describes.
			Main.acadSetVar("INSUNITS", 1);
			Main.acadSetVar("LUNITS", 4);
			Main.acadSetVar("DIMZIN", 3);
			var dlg = new DimQuicksetDlg();
			bool inchBox = false;
			TestEnv.Run(dlg, () =>
			{
				TestEnv.Ctl<TabControl>(dlg, "TabCtrl").SelectedIndex = 1;
				// The second zero-suppression box must be enabled in this state; checking it is
				// expected to end with DIMZIN 0.
				inchBox = TestEnv.Ctl<CheckBox>(dlg, "chk_dimzin_2").Enabled;
				TestEnv.Ctl<CheckBox>(dlg, "chk_dimzin_2").Checked = true;
			}, "btn_accept");
			Assert.True(inchBox);
			Assert.Equal(0, Main.acadGetVar("DIMZIN"));
		});

		[Fact]
		public void OutlineDimensionOptionsAreKeptOnOkOnly() => With(() =>
		{
			// First run: RA is checked and OK is pressed through OnOpen's default button.
			OnOpen<DlDimsetOutlADlg>(d => TestEnv.Ctl<CheckBox>(d, "chk_RA").Checked = true);
			DlDimsetOutlADlg.cpl_dl_dimset_outl_a(false, "ATH", "");
			// Second run: LE is checked and then Cancel is pressed, so nothing of it may be
			// stored.
			OnOpen<DlDimsetOutlADlg>(d => TestEnv.Ctl<CheckBox>(d, "chk_LE").Checked = true, "btn_Cancel");
			DlDimsetOutlADlg.cpl_dl_dimset_outl_a(true, "ATH", "");
			// RA from the first run stays 1 and RE stays 0. LE is absent, and no *DL_DIM_DATA*
			// section is left behind.
			Assert.Equal(1, Cfg<int>("DIM_MODE", "", "OUTL", "RA"));
			Assert.Equal(0, Cfg<int>("DIM_MODE", "", "OUTL", "RE"));
			Assert.Null(Main.cfgGet(new object[] { "DIM_MODE", "", "OUTL", "LE" }));
			Assert.Null(Main.cfgGet("*DL_DIM_DATA*"));
		});

		[Fact]
		public void MaterialFormatDialogStoresThePrecisionAndTheRoundingInTheMaterial() => With(() =>
		{
			// IS_FORM is 0 here and 2 in the next test; the two tests expect different starting
			// values in the dialog.
			Main.cfgSet(new object[] { "*CPL_MAT*", "MAT", "S235", "IS_FORM" }, 0);
			OnOpen<MatFormatDlg>(d =>
			{
				TestEnv.Ctl<ComboBox>(d, "dec_cb").SelectedIndex = 3;
				// Type ends with focus on btn_OK, which OnOpen then presses.
				Type(d, "rnd_tb", "0.25");
			});
			Assert.True(MatFormatDlg.ath_mat_format());
			// Combo index 3 and the rounding 0.25 are expected in the FORMAT branch of material
			// S235.
			Assert.Equal(3, Cfg<int>("*CPL_MAT*", "MAT", "S235", "FORMAT", "DEC"));
			Assert.Equal(0.25, Cfg<double>("*CPL_MAT*", "MAT", "S235", "FORMAT", "RND"));
		});

		[Fact]
		public void MaterialFormatDialogShowsTheFormatOfAMaterialThatHasItsOwn() => With(() =>
		{
			// S235 stores DEC 1 and DIMZIN 8; the drawing has DIMDEC 2
			Main.cfgSet(new object[] { "*CPL_MAT*", "MAT", "S235", "IS_FORM" }, 2);
			(int, bool) shown = (0, false);
			// Captured while the dialog is open. The expected (1, true) follows the material's own
			// DEC 1 and DIMZIN 8, not the drawing's DIMDEC 2.
			OnOpen<MatFormatDlg>(d => shown = (TestEnv.Ctl<ComboBox>(d, "dec_cb").SelectedIndex, TestEnv.Ctl<CheckBox>(d, "dimzin_chk").Checked));
			Assert.True(MatFormatDlg.ath_mat_format());
			Assert.Equal((1, true), shown);
		});

		[Fact]
		public void MaterialFormatDialogKeepsTheImperialZeroSuppressionOfInchesOnly() => With(() =>
		{
			// feet and inches, DIMZIN 3: zero inches kept, zero feet suppressed (only the second box)
			Main.cfgSet(new object[] { "*CPL_MAT*", "MAT", "S235", "IS_FORM" }, 0);
			// The three drawing variables are set in one loop before the dialog opens.
			foreach (var kv in new (string, int)[] { ("INSUNITS", 1), ("LUNITS", 4), ("DIMZIN", 3) }) Main.acadSetVar(kv.Item1, kv.Item2);
			(bool, bool) boxes = (true, false);
			OnOpen<MatFormatDlg>(d => boxes = (TestEnv.Ctl<CheckBox>(d, "dimzin_chk").Checked, TestEnv.Ctl<CheckBox>(d, "dimzin_v_chk").Checked));
			Assert.True(MatFormatDlg.ath_mat_format());
			// Only the second box is expected to be checked, and DIMZIN 3 is stored unchanged in
			// the material.
			Assert.Equal((false, true), boxes);
			Assert.Equal(3, Cfg<int>("*CPL_MAT*", "MAT", "S235", "FORMAT", "DIMZIN"));
		});

		[Fact]
		public void MaterialHatchDialogTakesTheSystemHatchAndStoresTheChosenPattern() => With(() =>
		{
			string shown = null;
			OnOpen<MatHatchDlg>(d =>
			{
				var cb = TestEnv.Ctl<ComboBox>(d, "h_pat_cb");
				// The combo is expected to open on ANSI31. The choice ANSI32 then lands at index 2
				// of S235's *HATCH entry in *CPL_LAYER*.
				shown = (string)cb.SelectedItem;
				cb.SelectedItem = "ANSI32";
			});
			Assert.True(MatHatchDlg.ath_mat_hatch());
			Assert.Equal("ANSI31", shown);
			Assert.Equal("ANSI32", Cfg<string>("*CPL_LAYER*", "S235", "*HATCH", 2));
		});

		[Fact]
		public void PhysicsDialogStoresTheDensityInMetricUnits() => With(() =>
		{
			var dlg = new MatSysPhysDlg();
			bool whole = false;
			string linaus = null;
			TestEnv.Run(dlg, () =>
			{
				// Switching to US units before typing means the density is entered in US units,
				// while the stored value is checked in metric to three decimals.
				TestEnv.Ctl<RadioButton>(dlg, "radio_inches_us").PerformClick();
				Type(dlg, "tb_dichte", "0.289019");
				linaus = TestEnv.Ctl<TextBox>(dlg, "tb_linaus").Text;
				// Both buttons are checked with TestEnv.Whole while the dialog shows US units.
				whole = TestEnv.Whole(dlg, "btn_OK") && TestEnv.Whole(dlg, "btn_Cancel");
			});
			Assert.True(whole);
			// 12 * 10^-6/K of expansion is 6.6666 * 10^-6/°F
			Assert.Equal("6.6666", linaus);
			Assert.Equal(500.0, Cfg<double>("*CPL_MAT*", "MAT", "S235", "PHYS", "DICHTE"), 3);
			// E-MODUL is not edited and keeps 210.
			Assert.Equal(210.0, Cfg<double>("*CPL_MAT*", "MAT", "S235", "PHYS", "E-MODUL"));
		});

		[Fact]
		public void PhysicsDialogShowsTheOmegaTableOnceInEveryUnit() => With(() =>
		{
			// Three OMEGA values are stored. After the unit switch the grid must still show three
			// data rows, not a repeated set.
			Main.cfgSet(new object[] { "*CPL_MAT*", "MAT", "S235", "OMEGA" }, new[] { 1.0, 0.9, 0.8 });
			var dlg = new MatSysPhysDlg();
			int rows = 0;
			TestEnv.Run(dlg, () =>
			{
				TestEnv.Ctl<RadioButton>(dlg, "radio_inches_us").PerformClick();
				// The grid view's new-row placeholder is not counted.
				rows = TestEnv.Ctl<DataGridView>(dlg, "dgv").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
			});
			Assert.Equal(3, rows);
		});

		[Fact]
		public void NormDialogShowsTheGroupOfTheLastNormAndPicksIt() => With(() =>
		{
			var dlg = new NormDiaDlg();
			string[] items = null;
			// The dialog is expected to open on the DIN 933 group, whose only entry is listed,
			// with the stack ending at that norm.
			TestEnv.Run(dlg, () => items = TestEnv.Ctl<ListView>(dlg, "txtLv").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
			Assert.Equal(new[] { "DIN 933  Sechskantschraube" }, items);
			Assert.Equal(new[] { "PIECE", "DIN00933", "DIN933" }, dlg._curStack);
		});

		[Fact]
		public void NormDialogStaysUsableAfterAnEmptyGroupAndTakesThePartChosenByKeys() => With(() =>
		{
			// an empty group and a part beside the groups of the category
			Main.cfgSet(new object[] { "*NORM*", "PIECE", "DIN00999", "", "TYPE" }, "GROUP");
			Main.cfgSet(new object[] { "*NORM*", "PIECE", "DIN999", "", "TYPE" }, "NORM");
			// The stack holds only PIECE, so the dialog opens at the category level.
			Main.cfgSet(new object[] { "*NM*", "STACK" }, new[] { "PIECE" });
			var dlg = new NormDiaDlg();
			// Selects only item i, then raises the protected Control handler named by on through
			// reflection, as a mouse click or double click would.
			Action<string, int> raise = (on, i) =>
			{
				var lv = TestEnv.Ctl<ListView>(dlg, "txtLv");
				foreach (ListViewItem it in lv.Items) it.Selected = false;
				lv.Items[i].Selected = true;
				typeof(Control).GetMethod(on, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(lv, new object[] { EventArgs.Empty });
			};
			bool back = false;
			string[] stack = null;
			TestEnv.Run(dlg, () =>
			{
				// Item 4 is clicked and double-clicked, then item 1 is clicked. The test expects
				// this to leave the stack at PIECE, DIN00933 with the back button enabled.
				raise("OnClick", 4);
				raise("OnDoubleClick", 4);
				raise("OnClick", 1);
				stack = dlg._curStack;
				back = TestEnv.Ctl<Button>(dlg, "backBtn").Enabled;
				// the part chosen with the arrow keys after a click on a group, then Enter
				TestEnv.Ctl<ListView>(dlg, "txtLv").Items[5].Selected = true;
				TestEnv.Ctl<ListView>(dlg, "txtLv").Items[1].Selected = false;
				// Char 13 is Enter. OnKeyPress is raised on the dialog itself, which is expected
				// to take item 5 and give m_ret 1.
				typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(dlg, new object[] { new KeyPressEventArgs((char)13) });
			}, "btn_Cancel");
			Assert.Equal(new[] { "PIECE", "DIN00933" }, stack);
			Assert.True(back);
			Assert.Equal(1, dlg.m_ret);
			Assert.Equal(new[] { "PIECE", "DIN999" }, dlg._curStack);
		});

		[Fact]
		public void NormLockDialogLocksTheChosenNorm() => With(() =>
		{
			var dlg = new NormLockDlg();
			string msg = null;
			TestEnv.Run(dlg, () =>
			{
				var tv = TestEnv.Ctl<TreeView>(dlg, "obj_tv");
				// The child node shown as DIN 934 is searched for under the first root node.
				tv.SelectedNode = tv.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "DIN 934");
				TestEnv.Ctl<Button>(dlg, "lock_btn").PerformClick();
				msg = TestEnv.Ctl<Label>(dlg, "msg_lbl").Text;
			});
			// The lock is keyed by category, group and norm joined by backslashes.
			Assert.Equal(1, Cfg<int>("*ATH_NORM_LOCK*", "LOCK", "PIECE\\DIN00934\\DIN934"));
			Assert.Equal("1 Objekt(e) gesperrt", msg);
		});

		[Fact]
		public void TemplateAndTestFormsOpenAndCloseWithOk()
		{
			// Both forms are CplForm, so m_ret can be read in one loop. Run without a callback is
			// expected to end with OK.
			foreach (var dlg in new SolriNia.Basics.CplForm[] { new Vorlage(), new TestForm() })
			{
				Assert.Equal(DialogResult.OK, TestEnv.Run(dlg));
				Assert.Equal(1, dlg.m_ret);
			}
		}

		// ---- the rules the dialogs rest on ----

		static VertexArray Rect(double x, double y, double w, double h) { return Main.gOutline(1, new Vector3d(x, y), w, h); }

		/// <summary>
		/// Builds a throwaway data item holding the plate settings and the contours, the outer one
		/// first and then holes. It returns gridCalc's result, which the tests read as {full area,
		/// cut area}. Count reads the FULL and CUT lists from *GRID_CALC* afterwards.
		/// </summary>
		static double[] Grid(DataItem grid, params VertexArray[] reg)
		{
			var d = new DataItem();
			d.set("GRID", grid);
			var r = new Vertex2Array();
			foreach (var vl in reg) r.append(vl);
			d.set("REG", r);
			return Main.gridCalc(DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, d));
		}

		/// <summary>
		/// X and Y are the plate size, OFFSET the distance kept from the border, and W the angle in
		/// radians; the 90° case passes Math.PI / 2.
		/// </summary>
		static DataItem Plates(double x, double y, double off = 0, double w = 0)
		{
			var g = new DataItem();
			g.set("X", x); g.set("Y", y); g.set("OFFSET", off); g.set("W", w);
			return g;
		}

		/// <summary>
		/// A missing list counts as 0.
		/// </summary>
		static int Count(string list) { return Main.cfgGet(new object[] { "*GRID_CALC*", list })?.Count ?? 0; }

		[Fact]
		public void GridPlatesAreWholeInsideTheContourAndCutAtItsBorderAndHoles() => With(() =>
		{
			// A 4000 x 2000 contour in plates of 1000 gives 4 x 2 = 8 full plates: 8e6 of full
			// area and none cut.
			Assert.Equal(new[] { 8e6, 0 }, Grid(Plates(1000, 1000), Rect(0, 0, 4000, 2000)));
			Assert.Equal(8, Count("FULL"));
			// The 1000 x 1000 hole at (1500, 500) touches 4 plates, each losing 250000. That
			// leaves 4 full (4e6) and 4 cut ones keeping 4 x 750000 = 3e6, so the total is 8e6
			// less the hole.
			double[] a = Grid(Plates(1000, 1000), Rect(0, 0, 4000, 2000), Rect(1500, 500, 1000, 1000));
			Assert.Equal(new[] { 4, 4 }, new[] { Count("FULL"), Count("CUT") });
			Assert.Equal(new[] { 4e6, 3e6 }, a);
			// kept 100 away from the border: 3800 x 1800 in plates of 1000
			a = Grid(Plates(1000, 1000, 100), Rect(0, 0, 4000, 2000));
			// Only the sum is compared, 3800 x 1800 = 6.84e6, to three decimals; the split into
			// full and cut is not checked.
			Assert.Equal(a[0] + a[1], 3800 * 1800, 3);
			// turned by 90°, the rows run upwards from the base point
			Grid(Plates(2000, 1000, 0, Math.PI / 2), Rect(-2000, 0, 2000, 4000));
			Assert.Equal(new[] { 4, 0 }, new[] { Count("FULL"), Count("CUT") });
			// A plate width of 0 is expected to give zero areas.
			Assert.Equal(new[] { 0.0, 0 }, Grid(Plates(0, 1000), Rect(0, 0, 4000, 2000)));
		});

		[Fact]
		public void ALogicalElementsPositionIsCountedOnPastThoseInUse() => With(() =>
		{
			var dlg = new LogiElemInputDlg();
			string shown = null;
			// Typing 1, the position element 8 holds, is expected to become 2 both in the box and
			// in POSITION.
			TestEnv.Run(dlg, () => { Type(dlg, "tb_position", "1"); shown = TestEnv.Ctl<TextBox>(dlg, "tb_position").Text; });
			Assert.Equal("2", shown);
			Assert.Equal("2", Cfg<string>("*LOGI_ELEM*", "POSITION"));
		});

		[Fact]
		public void AGridsStartMustEndInACounter() => With(() =>
		{
			Main.cfgSet(new object[] { "*GRID*", "MODE" }, "OUTPUT");
			var dlg = new GridDlg();
			// In OUTPUT mode, A7 is accepted and then "-" is typed; START is expected to stay A7.
			TestEnv.Run(dlg, () => { Type(dlg, "tb_start", "A7"); Type(dlg, "tb_start", "-"); });
			Assert.Equal("A7", Get<string>(E(6), new object[] { "POS", "START" }));
		});

		[Fact]
		public void AMaterialsHatchIsItsOwnOrThatOfTheNearestAbove() => With(() =>
		{
			var lm = new LayerMgr();
			HatchProp hp = null;
			// With the flag true, S235 yields no hatch and angle and scale read -1; with false,
			// the pattern ANSI31 is found.
			Assert.False(lm.matHatchGet("S235", ref hp, true));
			Assert.Equal(new[] { -1.0, -1 }, new[] { hp.angle(), hp.scale() });
			Assert.True(lm.matHatchGet("S235", ref hp, false));
			Assert.Equal("ANSI31", hp.pattern());
			hp.angleSet(0.5);
			// The angle 0.5 set on STAHL is then expected to show through S235.
			Assert.True(lm.matHatchSet("STAHL", hp));
			Assert.True(lm.matHatchGet("S235", ref hp, false));
			Assert.Equal(0.5, hp.angle());
		});

		[Fact]
		public void MaterialPropertiesGoBackToTheMaterialTheyCameFrom() => With(() =>
		{
			var mm = new MatMgr();
			var p = new MatProp();
			Assert.True(mm.propGet("S235", ref p));
			// S235's density reads 7850. An empty omega array is expected to remove the OMEGA key,
			// and dec goes to FORMAT/DEC.
			Assert.Equal(7850.0, p.phys.get("DICHTE").Value);
			p.omega = new double[0];
			p.dec = 4;
			Assert.True(mm.propSet(p));
			Assert.Equal(4, Cfg<int>("*CPL_MAT*", "MAT", "S235", "FORMAT", "DEC"));
			Assert.Null(Main.cfgGet(new object[] { "*CPL_MAT*", "MAT", "S235", "OMEGA" }));
			// A freshly built MatProp is refused by propSet.
			Assert.False(mm.propSet(new MatProp()));
		});

		[Fact]
		public void TheNormTreeHoldsCategoriesAndGroupsWithTheirNormsAsLeafs() => With(() =>
		{
			DataItem t = Main.normTree();
			string[] leafs = null;
			// Groups carry their norms in LEAFS, and group DIN00933 holds only DIN933.
			Assert.True(t.get(new object[] { "PIECE", "DIN00933", "LEAFS" }, ref leafs));
			Assert.Equal(new[] { "DIN933" }, leafs);
			Assert.Equal("Normteile", Main.normTreeTxt(new[] { "PIECE" }));
			// The category has a text while the group's is empty. With DSP set to ISO, the norm is
			// shown by its ISO name.
			Assert.Equal("", Main.normTreeTxt(new[] { "PIECE", "DIN00933" }));
			Main.cfgSet(new object[] { "*NM*", "DSP" }, "ISO");
			Assert.Equal("ISO 4017", Main.normTreeTxt(new[] { "PIECE", "DIN00933", "DIN933" }));
			Assert.Equal("Senkung Form A", Main.normTreeTxt(new[] { "PIECE", "DIN00074", "DIN74-A" }));
			Assert.Equal(new[] { "M10" }, Main.normDir(new[] { "PIECE", "DIN00933", "DIN933" }));
			// normDir for BAR gives null.
			Assert.Null(Main.normDir(new[] { "BAR" }));
		});

		[Fact]
		public void WritingAllOfAnObjectsDataKeepsItsTypeAndAPartCanBeOpened() => With(() =>
		{
			var fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, E(3));
			var d = new DataItem();
			d.set("JOB", "J-9");
			// Writing with a null path replaces all the data: OFFER disappears, yet TYPE under the
			// "" key stays LOGI_JOB.
			Assert.True(fp.set(null, d));
			Assert.Equal("LOGI_JOB", Get<string>(E(3), new object[] { "", "TYPE" }));
			Assert.Null(Get<string>(E(3), "OFFER"));
			// A pointer opened on the GRID/GEN part takes keys relative to it, so HATCH lands at
			// GRID/GEN/HATCH.
			var part = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, E(6), "GRID", "GEN");
			part.set("HATCH", 3);
			Assert.Equal(3, Get<int>(E(6), new object[] { "GRID", "GEN", "HATCH" }));
		});
	}
}
