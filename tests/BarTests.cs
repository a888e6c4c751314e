/*
 * Runs xUnit tests of the bar dialogs and menus against the example drawing config/bars.dwg, most
 * of them wrapped by With so the listed config sections hold the shipped values during the test
 * and get their earlier values back afterwards. Dialogs opened by static menu functions are driven
 * through Application.Idle handlers (OnShown, CloseBox) that wait until the form is visible, act
 * on it and press a button, so these handlers must be registered before the menu call. Dialogs
 * built directly are handed to TestEnv.Run together with the actions on their controls. Results
 * are read back from the config tree with Get, or from control texts captured inside those
 * actions.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia;
using SolriNia.Dialoge;
using Xunit;

namespace NetCommands.Tests
{
	/// <summary>The bar dialogs and lists on the example drawing config/bars.dwg and the shipped configuration's block of theirs.</summary>
	public class BarTests
	{
		/// <summary>
		/// The config sections that With swaps for the shipped ones; a section a test writes but
		/// that is missing here is not set back, so its change outlives the test.
		/// </summary>
		static readonly string[] Sections = { "*BAR_EXT*", "*CS_EDIT*", "*SHEAR*", "*BAR_PARM*", "*ATH_OBJ_PROP*", "*CPL_MAT*", "*JOB_EXPORT*", "JOB", "DIM_MODE",
			"*DIM_BAR*", "*LDR*", "*BUILD*", "*BAR_TAGGING*", "*PANEL_TAGGING*", "*BAR_TAG*", "*PANEL_TAG*", "*FRONT_TAG*", "*ELEM_TAG*", "*TAGGING*",
			"*BAR_TAGGING_LIST*", "*PANEL_TAGGING_LIST*", "*FRONT_TAGGING_LIST*", "*ELEM_TAGGING_LIST*" };

		/// <summary>Runs the test on config/bars.dwg with the sections as shipped, and sets them back after it.</summary>
		static void With(Action test)
		{
			// BaseDirectory is the test binary's folder: the drawing is read from config two
			// levels up, and cpl.cfg from beside the binary.
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			TestEnv.OpenDrawing(File.ReadAllText(Path.Combine(dir, "..", "..", "config", "bars.dwg")));
			// The shipped configuration is read as one data item whose entries are looked up by
			// section name below.
			DataItem shipped = Main.dwgInfo(Path.Combine(dir, "cpl.cfg"));
			// Current values are saved in the order of Sections, so the restoring loop can pair
			// them by index.
			DataItem[] saved = Array.ConvertAll(Sections, s => Main.cfgGet(s));
			foreach (string s in Sections) Main.cfgSet(s, shipped.get(s));
			// The restore runs in finally, so a failed assert still leaves the sections as they
			// were before the test.
			try { test(); }
			finally { for (int i = 0; i < Sections.Length; i++) Main.cfgSet(Sections[i], saved[i]); }
		}

		/// <summary>Once a dialog of type T shows (opened by a menu), runs the user's part on it and presses the named button.</summary>
		static void OnShown<T>(Action<T> user, string button = "btn_OK") where T : Form
		{
			// h is declared before it is assigned so the lambda can unsubscribe itself by name.
			EventHandler h = null;
			h = (s, e) =>
			{
				// Idle fires repeatedly, and the handler does nothing until a visible form of type
				// T exists, which lets it be registered before the menu that opens the dialog.
				T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (dlg == null) return;
				// Unsubscribing before the user action makes it run once, even though later idle
				// events would still find the dialog open.
				Application.Idle -= h;
				user(dlg);
				// If the user action already closed the dialog, no button is pressed.
				if (dlg.Visible) TestEnv.Ctl<Button>(dlg, button).PerformClick();
			};
			Application.Idle += h;
		}

		/// <summary>Closes the next message box that shows over <paramref name="dlg"/>.</summary>
		static void CloseBox(Form dlg)
		{
			EventHandler h = null;
			h = (s, e) =>
			{
				// A message box is taken to be any visible form other than dlg that is not a
				// CplForm, so CplForm dialogs are passed over.
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f != dlg && !(f is SolriNia.Basics.CplForm));
				if (box == null) return;
				Application.Idle -= h;
				box.Close();
			};
			Application.Idle += h;
		}

		/// <summary>
		/// Reads the config value at path into a T that starts as default(T), for the asserts.
		/// </summary>
		static T Get<T>(params object[] path) { T v = default(T); Main.cfgGet(path, ref v); return v; }

		/// <summary>
		/// Modified is set after Text because assigning Text from code clears it; focus then moves
		/// to next, as a user leaving the box would.
		/// </summary>
		static void Validate(Form dlg, string box, string text, string next)
		{
			var tb = TestEnv.Ctl<TextBox>(dlg, box);
			tb.Focus();
			tb.Text = text;
			tb.Modified = true;
			TestEnv.Ctl<Control>(dlg, next).Focus();
		}

		[Fact]
		public void BarListKeepsTheChosenCutClassesSheetsAndMachining() => With(() =>
		{
			var dlg = new St3dBarListDlg();
			string[] items = null;
			TestEnv.Run(dlg, () =>
			{
				var lb = TestEnv.Ctl<ListBox>(dlg, "lb_bt_lst");
				items = lb.Items.Cast<string>().ToArray();
				// The expected CUT_ACT holds upper-case keys, STAHL for the newly selected item
				// followed by ALU, not the list's display names.
				lb.SetSelected(1, true);
				TestEnv.Ctl<CheckBox>(dlg, "chk_is_sheet").Checked = true;
				TestEnv.Ctl<RadioButton>(dlg, "radio_baz").PerformClick();
			});
			Assert.Equal(new[] { "Aluminium", "Stahl", "KUNST" }, items);
			Assert.Equal(new[] { "STAHL", "ALU" }, Get<string[]>("*BAR_EXT*", "CUT_ACT"));
			Assert.Equal(1, Get<int>("*BAR_EXT*", "IS_SHEET"));
			Assert.Equal("BAZ", Get<string>("*BAR_EXT*", "MACHINING"));
		});

		[Fact]
		public void CsPropKeepsTheChoiceOnOkAndDropsItOnCancel() => With(() =>
		{
			// Registered before ath_bar_cs_prop opens the dialog: it clicks hatched_radio and then
			// OK, and the asserts expect true and DRAW set to S.
			OnShown<BarCsPropDlg>(d => TestEnv.Ctl<RadioButton>(d, "hatched_radio").PerformClick());
			Assert.True(BarCsPropDlg.ath_bar_cs_prop());
			Assert.Equal("S", Get<string>("*ATH_OBJ_PROP*", "*BAR*", "DRAW"));
			// The second round presses Cancel, so the menu is expected to return false and IS_LAY
			// to stay 1 although islay_def_radio was clicked.
			OnShown<BarCsPropDlg>(d => TestEnv.Ctl<RadioButton>(d, "islay_def_radio").PerformClick(), "btn_Cancel");
			Assert.False(BarCsPropDlg.ath_bar_cs_prop());
			Assert.Equal(1, Get<int>("*ATH_OBJ_PROP*", "*BAR*", "IS_LAY"));
		});

		[Fact]
		public void CsPropSavesTheSettingsToTheDrawingsFolderAndResetsFromThere() => With(() =>
		{
			// The settings file lies in the folder given by DWGPREFIX; it is created empty first
			// and deleted in finally.
			string file = Path.Combine((string)Main.acadGetVar("DWGPREFIX"), "ath_obj_prop.dex");
			File.WriteAllText(file, "");
			var dlg = new BarCsPropDlg();
			try
			{
				TestEnv.Run(dlg, () =>
				{
					// CloseBox is armed before the save click so the message box shown over the
					// dialog gets closed and the action can go on.
					CloseBox(dlg);
					TestEnv.Ctl<Button>(dlg, "bar_save_btn").PerformClick();
					// DRAW is changed to S in the config after saving, so reset bringing back K
					// shows the value came from the file.
					Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*BAR*", "DRAW" }, "S");
					TestEnv.Ctl<Button>(dlg, "bar_reset_btn").PerformClick();
				});
				// The saved file holds the *BAR* entry as a parenthesised list of dotted pairs,
				// DRAW K and IS_LAY 1, ending in a newline.
				Assert.Equal("(\"*BAR*\"\n  (\"DRAW\" . \"K\")\n  (\"IS_LAY\" . 1))\n", File.ReadAllText(file));
				Assert.True(TestEnv.Ctl<RadioButton>(dlg, "outl_radio").Checked);
				Assert.Equal("K", Get<string>("*ATH_OBJ_PROP*", "*BAR*", "DRAW"));
			}
			finally { File.Delete(file); }
		});

		[Fact]
		public void JobExportKeepsFormatJobAndFileInTheFolderOfTheOldOne() => With(() =>
		{
			var dlg = new BarJobExportDlg();
			string full = null;
			TestEnv.Run(dlg, () =>
			{
				TestEnv.Ctl<RadioButton>(dlg, "radio_xml").PerformClick();
				TestEnv.Ctl<ListBox>(dlg, "lb_bt_lst").SetSelected(1, true);
				// The job is typed with spaces around it; the asserts expect it stored trimmed as
				// J-9.
				Validate(dlg, "tb_job", " J-9 ", "tb_label");
				// Only a bare name is typed: FILE is expected in the folder of the earlier file,
				// /tmp/jobs/halle5, and lbl_full is expected to add .xml for the chosen XML
				// format.
				Validate(dlg, "tb_file", "halle5", "tb_job");
				full = TestEnv.Ctl<Label>(dlg, "lbl_full").Text;
			});
			Assert.Equal("XML", Get<string>("*JOB_EXPORT*", "TARGET"));
			Assert.Equal("J-9", Get<string>("*JOB_EXPORT*", "JOB"));
			Assert.Equal("/tmp/jobs/halle5", Get<string>("*JOB_EXPORT*", "FILE"));
			Assert.Equal("/tmp/jobs/halle5.xml", full);
			Assert.Equal(new[] { "A-200", "A-100" }, Get<string[]>("*JOB_EXPORT*", "BT"));
		});

		[Fact]
		public void JobExportKeepsAFileChosenWithoutExtension() => With(() =>
		{
			// A fresh name without extension in the temp folder; TARGET and FILE are cleared so
			// the dialog starts with neither value set.
			string file = Path.Combine(Path.GetTempPath(), "job-" + Guid.NewGuid().ToString("N"));
			Main.cfgSet(new object[] { "*JOB_EXPORT*", "TARGET" }, null);
			Main.cfgSet(new object[] { "*JOB_EXPORT*", "FILE" }, null);
			EventHandler h = null;
			h = (s, e) =>
			{
				// The file dialog is found by its visible title, not by its type.
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Text == "Job speichern");
				if (f == null) return;
				Application.Idle -= h;
				// Mono's file dialog lists the folder on a thread of its own: let it finish, as a user would.
				for (var end = DateTime.Now.AddMilliseconds(500); DateTime.Now < end; System.Threading.Thread.Sleep(10)) Application.DoEvents();
				// The path is typed into every combo box under the file dialog whose text is
				// empty.
				foreach (Control c in Controls(f).Where(c => c is ComboBox && c.Text == "")) c.Text = file;
				// The Save button is matched with its & mnemonic marker removed.
				Controls(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
			};
			Application.Idle += h;
			var dlg = new BarJobExportDlg();
			// btn_open opens the file dialog handled above and Cancel then closes the export
			// dialog; FILE is expected to hold the chosen path exactly, without an added
			// extension.
			TestEnv.Run(dlg, () => TestEnv.Ctl<Button>(dlg, "btn_open").PerformClick(), "btn_Cancel");
			Assert.Equal(file, Get<string>("*JOB_EXPORT*", "FILE"));
		});

		/// <summary>
		/// Lists a control's children depth first, each followed by its own descendants, so
		/// controls nested in panels are found too.
		/// </summary>
		static System.Collections.Generic.IEnumerable<Control> Controls(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x))); }

		[Fact]
		public void WorkshopListsTheLotsOrdersAndThePositionsOfTheChosen() => With(() =>
		{
			var dlg = new BarWorkshopDlg();
			string[] tags = null, pos = null;
			string count = null;
			TestEnv.Run(dlg, () =>
			{
				// lb_tag_pos first lists the lots T1 and T2; after position_radio it is expected
				// to list positions, here only 3.
				tags = TestEnv.Ctl<ListBox>(dlg, "lb_tag_pos").Items.Cast<string>().ToArray();
				TestEnv.Ctl<RadioButton>(dlg, "position_radio").PerformClick();
				var lb = TestEnv.Ctl<ListBox>(dlg, "lb_bt_lst");
				// Deselecting index 0 leaves A-200 as the only active order, and the count label
				// is expected to read 1 Teil(e).
				lb.SetSelected(0, false);
				pos = TestEnv.Ctl<ListBox>(dlg, "lb_tag_pos").Items.Cast<string>().ToArray();
				count = TestEnv.Ctl<Label>(dlg, "lbl_class_txt").Text;
				TestEnv.Ctl<CheckBox>(dlg, "chk_sect").Checked = true;
			});
			Assert.Equal(new[] { "T1", "T2" }, tags);
			Assert.Equal(new[] { "3" }, pos);
			Assert.Equal("1 Teil(e)", count);
			Assert.Equal(new[] { "A-200" }, Get<string[]>("*BAR_EXT*", "ACT_ORDER"));
			Assert.Equal(new[] { "3" }, Get<string[]>("*BAR_EXT*", "ACT_POSITION"));
			Assert.Equal(1, Get<int>("*BAR_EXT*", "SECT"));
		});

		[Fact]
		public void WorkshopDropsStaleOrdersAndFallsBackToAll() => With(() =>
		{
			// The unknown order X is expected to be dropped and A-200 kept.
			Main.cfgSet(new object[] { "*BAR_EXT*", "ACT_ORDER" }, new[] { "X", "A-200" });
			TestEnv.Run(new BarWorkshopDlg());
			Assert.Equal(new[] { "A-200" }, Get<string[]>("*BAR_EXT*", "ACT_ORDER"));
			// With no valid order left, ACT_ORDER is expected to fall back to all orders, A-100
			// and A-200.
			Main.cfgSet(new object[] { "*BAR_EXT*", "ACT_ORDER" }, new[] { "X" });
			TestEnv.Run(new BarWorkshopDlg());
			Assert.Equal(new[] { "A-100", "A-200" }, Get<string[]>("*BAR_EXT*", "ACT_ORDER"));
		});

		[Fact]
		public void WorkshopFilesListsTheDrawingsOfThePrefix()
		{
			// A fresh folder with a trailing separator, since paths are built by plain
			// concatenation and the pattern is expected as dir + W_*.dwg.
			string dir = Path.Combine(Path.GetTempPath(), "bars-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(dir);
			foreach (string f in new[] { "W_1.dwg", "W_2.dwg", "X_1.dwg" }) File.WriteAllText(dir + f, "");
			string[] items = null;
			string pattern = null;
			// Items and pattern are captured inside the handler before btn_cancel2 closes the
			// dialog; X_1.dwg must not be listed because it lacks the W_ prefix.
			OnShown<BarWorkshopFilesDlg>(d => { items = TestEnv.Ctl<ListBox>(d, "lb_files").Items.Cast<string>().ToArray(); pattern = TestEnv.Ctl<Label>(d, "lbl_pattern").Text; }, "btn_cancel2");
			BarWorkshopDlg.ath_bar_workshop_files(dir, "W_");
			Directory.Delete(dir, true);
			Assert.Equal(dir + "W_*.dwg", pattern);
			// Items are compared by file name after their spaces are removed, not by their full
			// text.
			Assert.Equal(new[] { "W_1.dwg", "W_2.dwg" }, items.Select(s => Path.GetFileName(s.Replace(" ", ""))));
		}

		[Fact]
		public void WorkshopTextCodeFollowsTheChosenTexts()
		{
			var dlg = new BarWorkshopDlg();
			// This test doesn't use With, so it saves *BAR_EXT* itself and restores it in finally.
			DataItem saved = Main.cfgGet("*BAR_EXT*");
			try
			{
				// Resets *BAR_EXT* to an empty item, sets the four IS_ flags and returns the code
				// the dialog computes from them.
				int Code(int anr, int pos, int order, int label)
				{
					Main.cfgSet("*BAR_EXT*", new DataItem());
					foreach (var kv in new[] { ("IS_ANR", anr), ("IS_POS", pos), ("IS_ORDER", order), ("IS_LABEL", label) }) Main.cfgSet(new object[] { "*BAR_EXT*", kv.Item1 }, kv.Item2);
					return dlg.ath_st3d_bar_ext_code();
				}
				// Expected codes: ORDER alone 1, POS alone 3, ANR with LABEL 7, POS with ORDER
				// also 7, which is not the bitwise OR of 3 and 1.
				Assert.Equal(new[] { 0, 1, 3, 7, 7 }, new[] { Code(0, 0, 0, 0), Code(0, 0, 1, 0), Code(0, 1, 0, 0), Code(1, 0, 0, 1), Code(0, 1, 1, 0) });
			}
			finally { Main.cfgSet("*BAR_EXT*", saved); dlg.Dispose(); }
		}

		[Fact]
		public void ShearMenuKeepsTheAnglesOnOkAndPutsBackTheSectionOnCancel() => With(() =>
		{
			// tb_tilt becomes 10 and ROT is expected to keep 15; stored angles pass through
			// Main.gDeg before being compared with degree values.
			OnShown<ObjShearDlg>(d => Validate(d, "tb_tilt", "10", "tb_rot"));
			Assert.True(ObjShearDlg.ath_bar_cs_shear_menu());
			Assert.Equal(15.0, Main.gDeg(Get<double>("*CS_EDIT*", "SHEAR", "ROT")), 6);
			Assert.Equal(10.0, Main.gDeg(Get<double>("*CS_EDIT*", "SHEAR", "TILT")), 6);
			// btn_reset followed by Cancel must leave TILT at 10 from the first round, and the
			// menu returns false.
			OnShown<ObjShearDlg>(d => TestEnv.Ctl<Button>(d, "btn_reset").PerformClick(), "btn_Cancel");
			Assert.False(ObjShearDlg.ath_bar_cs_shear_menu());
			Assert.Equal(10.0, Main.gDeg(Get<double>("*CS_EDIT*", "SHEAR", "TILT")), 6);
		});

		[Fact]
		public void ShearOfNoAnglesIsDropped() => With(() =>
		{
			// With ROT typed as 0 and OK pressed, the whole SHEAR entry is expected to be removed
			// rather than stored.
			OnShown<ObjShearDlg>(d => Validate(d, "tb_rot", "0", "tb_tilt"));
			ObjShearDlg.ath_bar_cs_shear_menu();
			Assert.Null(Main.cfgGet(new object[] { "*CS_EDIT*", "SHEAR" }));
		});

		[Fact]
		public void ShearAnglesComeBackFromTheShearMatrix()
		{
			// The matrix gets x axis (cos rot, 0, -sin rot) and z axis (0, tan tilt, 1);
			// cpl_g_shear_mtx is expected to return rot 0.3 and tilt -0.2 to nine places.
			double rot = 0.3, tilt = -0.2;
			var m = new Matrix3d().setCoordSystem(Point3d.kOrigin, new Vector3d(Math.Cos(rot), 0, -Math.Sin(rot)), new Vector3d(0, 1, 0), new Vector3d(0, Math.Tan(tilt), 1));
			DataItem a = ObjShearDlg.cpl_g_shear_mtx(m);
			double r = 0, t = 0;
			a.get("ROT", ref r);
			a.get("TILT", ref t);
			Assert.Equal(rot, r, 9);
			Assert.Equal(tilt, t, 9);
		}

		[Fact]
		public void CsEditShowsTheShearAndTheBarsLabel() => With(() =>
		{
			var dlg = new BarCsEditDlg();
			string rot = null, label = null;
			bool attached = true, shear = false;
			TestEnv.Run(dlg, () =>
			{
				// The label may use a decimal comma depending on culture, hence the replace before
				// comparing with 15.0°.
				rot = TestEnv.Ctl<Label>(dlg, "lbl_rot").Text;
				label = TestEnv.Ctl<Label>(dlg, "lbl_label").Text;
				attached = TestEnv.Ctl<CheckBox>(dlg, "chk_is_attach").Checked;
				shear = TestEnv.Ctl<Button>(dlg, "btn_shear").Enabled;
			});
			Assert.Equal("15.0°", rot.Replace(',', '.'));
			Assert.Equal("Riegel", label);
			Assert.False(attached);
			Assert.True(shear);
		});

		[Fact]
		public void DetachMovesTheAssemblysAttributesOntoTheElement() => With(() =>
		{
			// The element is the second item of buildBarAll; the assembly comes from *CS_EDIT* OBJ
			// and the element gets a CPL_BAR hardpointer to it.
			Ename assembly = new Ename(), element = Main.buildBarAll()[1];
			Main.cfgGet(new object[] { "*CS_EDIT*", "OBJ" }, ref assembly);
			Main.dHardpointer(element, "CPL_BAR", assembly);
			// With no assembly, detach returns null; with one it returns it, and the element is
			// then expected to carry order A-100 under XR, no NAME and no CPL_BAR hardpointer.
			Assert.Null(BarCsEditDlg.ath_bar_cs_detach(element, null));
			Assert.Equal(assembly, BarCsEditDlg.ath_bar_cs_detach(element, assembly));
			var fp = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kRead, element);
			string order = "";
			Assert.True(fp.get(new object[] { "XR", "ORDER" }, ref order));
			Assert.Equal("A-100", order);
			Assert.Null(fp.get("NAME"));
			Assert.Null(fp.get(new object[] { "HARDPOINTER", "CPL_BAR" }));
		});

		[Fact]
		public void DetachWithoutAnElementKeepsTheAssembly() => With(() =>
		{
			Ename assembly = Main.buildBarAll()[1];
			// E is cleared so btn_detach has no element to work on, and OBJ must remain the same
			// assembly.
			Main.cfgSet(new object[] { "*CS_EDIT*", "OBJ" }, assembly);
			Main.cfgSet(new object[] { "*CS_EDIT*", "E" }, null);
			var dlg = new BarCsEditDlg();
			TestEnv.Run(dlg, () => TestEnv.Ctl<Button>(dlg, "btn_detach").PerformClick());
			Assert.Equal(assembly, Get<Ename>("*CS_EDIT*", "OBJ"));
		});

		[Theory]
		[InlineData("ath_bar_tagging_list_menu", "*BAR_TAGGING_LIST*", "A-100\tRiegel|A-200\tPfosten")]
		[InlineData("ath_panel_tagging_list_menu", "*PANEL_TAGGING_LIST*", "F-10\tGlas 24|F-20\tGlas 32")]
		[InlineData("ath_front_list_menu", "*FRONT_TAGGING_LIST*", "V1\tAnsicht Nord")]
		[InlineData("ath_elem_list_menu", "*ELEM_TAGGING_LIST*", "E1\tTür")]
		public void ListMenusListTheProjectsOrdersAndKeepTheChosen(string menu, string section, string items) => With(() =>
		{
			string shown = null;
			bool whole = false;
			OnShown<BarTaggingListDlg>(d =>
			{
				var lb = TestEnv.Ctl<ListBox>(d, "order_lst_lb");
				shown = string.Join("|", lb.Items.Cast<string>());
				// The first item is deselected and, if it was the only one, selected again, so
				// ACT_ORDER is expected to hold all keys but the first, or the single key.
				lb.SetSelected(0, false);
				if (lb.Items.Count == 1) lb.SetSelected(0, true);
				whole = TestEnv.Whole(d, "btn_OK") && TestEnv.Whole(d, "btn_Cancel");
			});
			// The menu is looked up by name and invoked as a static method without arguments; each
			// case expects true.
			Assert.True((bool)typeof(BarTaggingListDlg).GetMethod(menu).Invoke(null, null));
			Assert.Equal(items, shown);
			Assert.True(whole);
			// Keys are the text before the tab, e.g. A-100 and A-200 for the bar list, of which
			// only A-200 is expected to stay chosen.
			string[] keys = items.Split('|').Select(s => s.Split('\t')[0]).ToArray();
			Assert.Equal(keys.Skip(keys.Length > 1 ? 1 : 0), Get<string[]>(section, "ACT_ORDER"));
		});

		[Theory]
		[InlineData("ath_bar_tagging_list_menu", "*BAR_TAGGING_LIST*", "A-100\tRiegel")]
		[InlineData("ath_panel_tagging_list_menu", "*PANEL_TAGGING_LIST*", "F-10\tGlas 24")]
		[InlineData("ath_front_list_menu", "*FRONT_TAGGING_LIST*", "V1\tAnsicht Nord")]
		public void ListsInTaggingModeOfferTheTaggedOrdersOnly(string menu, string section, string items) => With(() =>
		{
			// In TAGGING mode each list is expected to offer just one order in these cases, e.g.
			// A-100 alone for the bar list.
			Main.cfgSet(new object[] { section, "MODE" }, "TAGGING");
			string shown = null;
			OnShown<BarTaggingListDlg>(d => shown = string.Join("|", TestEnv.Ctl<ListBox>(d, "order_lst_lb").Items.Cast<string>()), "btn_Cancel");
			typeof(BarTaggingListDlg).GetMethod(menu).Invoke(null, null);
			Assert.Equal(items, shown);
		});

		[Fact]
		public void BarCalcStretchesWithinItsRangeAndExchangesParts() => With(() =>
		{
			// Reads the stored bar R60 and asks barCalc for DB 90 and DD 140; DB is expected to be
			// held to 80 while DD stays 140.
			var bar = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kRead, Main.dictObj("ATH_BAR", "R60"));
			var parm = new DataItem();
			parm.set("DB", 90.0);
			parm.set("DD", 140.0);
			// EXCHG 1 set to NUL is expected to remove part 1 from BT; once EXCHG is cleared, part
			// 1's outline extents are expected to reach 80 by 140.
			parm.set(new object[] { "EXCHG", "1" }, "NUL");
			DataItem r = Main.barCalc(bar, DtaFilePointer.open(DtaType.kTemp, DtaFilePointer.kReadWrite, parm)).get(null);
			double db = 0, dd = 0;
			r.get("DB", ref db);
			r.get("DD", ref dd);
			Assert.Equal(new[] { 80.0, 140.0 }, new[] { db, dd });
			Assert.Null(r.get(new object[] { "BT", "1" }));
			parm.set("EXCHG", null);
			r = Main.barCalc(bar, DtaFilePointer.open(DtaType.kTemp, DtaFilePointer.kReadWrite, parm)).get(null);
			Vertex2Array vl = null;
			r.get(new object[] { "BT", "1", "VL" }, ref vl);
			Point3d a = null, b = null;
			vl.getVertexArray(0).extents(ref a, ref b);
			Assert.Equal(new[] { 80.0, 140.0 }, new[] { b.x, b.y });
		});

		[Fact]
		public void ViewMatricesShowTheCornerTheyAreNamedAfter()
		{
			// Two edges from the origin, one along z and one along x; the SW view is expected to
			// show the z edge straight up and the x edge up and right, SE the x edge down and
			// right.
			var vl = new VertexArray().append(new Vertex(new Point3d(0, 0, 0), new Point3d(0, 0, 10))).append(new Vertex(new Point3d(0, 0, 0), new Point3d(10, 0, 0)));
			Matrix3d sw = GdxBasics.cpl_g_mtx_view_dir("SW").invert();
			VertexArray p = Main.gVlProjeMtx1(vl, sw, sw.axis(2), 0.1);
			Assert.Equal(0.0, p.getVertex(0).p2.x, 9);
			Assert.True(p.getVertex(0).p2.y > 0);
			Assert.True(p.getVertex(1).p2.x > 0 && p.getVertex(1).p2.y > 0);
			Matrix3d se = GdxBasics.cpl_g_mtx_view_dir("SE").invert();
			p = Main.gVlProjeMtx1(vl, se, se.axis(2), 0.1);
			Assert.True(p.getVertex(1).p2.x > 0 && p.getVertex(1).p2.y < 0);
			// With a default Matrix3d and the z axis as direction, the z edge is expected to drop
			// out, leaving one vertex.
			p = Main.gVlProjeMtx1(vl, new Matrix3d(), Vector3d.kZAxis, 0.1);
			Assert.Equal(1, p.len());
		}
	}
}
