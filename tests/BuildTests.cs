/*
 * Drives the building dialogs and their menu functions against a small drawing held as text, then
 * checks the tree, the records and the configuration they leave. Each test runs through With,
 * which opens a fresh drawing, empties three configuration sections, selects a record and restores
 * the sections afterwards. Modal dialogs are worked through OnOpen, which hooks Application.Idle;
 * it must be called before the call that shows the dialog, since that call does not return until
 * the dialog closes. Type imitates typing, and the two Get helpers read record values back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Controls;
using SolriNia.Dialoge;
using Xunit;

namespace NetCommands.Tests
{
	/// <summary>The building dialogs on a project (P-200) with two buildings (lots), the storeys of the first and their objects.</summary>
	public class BuildTests
	{
		/// <summary>
		/// Project 1 (P-200, offer AN-20) holds lots 2 and 3 in SUB, and lot 2 holds lots 4 and 5.
		/// Their EL lists hold elements 10 and 11, and 12. Element 13 hangs under 12, and element
		/// 14 has no TOP and order P-9. The CPOS values are 1, 2, 5 and 2 again on 13. Dictionary
		/// 20 keys the project by name and offer joined by a space, and dictionary 21 lists the
		/// four lots.
		/// </summary>
		const string Dwg = @"
(1 (""ENTITY"" . ""XRECORD"") ("""" (""TYPE"" . ""PROJECT"") (""CREATE"" . 20240301.1015)) (""NAME"" . ""P-200"") (""OFFER"" . ""AN-20"")
  (""LABEL"" . ""Wohnanlage"") (""ARCHITECT"" . ""Muster"") (""SUB"" . #(#e2 #e3)))
(2 (""ENTITY"" . ""XRECORD"") ("""" (""TYPE"" . ""LOT"")) (""NAME"" . ""Haus A"") (""TOP"" . #e1) (""ARCHITECT"" . """") (""SUB"" . #(#e4 #e5)))
(3 (""ENTITY"" . ""XRECORD"") ("""" (""TYPE"" . ""LOT"")) (""NAME"" . ""Haus B"") (""TOP"" . #e1) (""ARCHITECT"" . ""Nord""))
(4 (""ENTITY"" . ""XRECORD"") ("""" (""TYPE"" . ""LOT"")) (""NAME"" . ""EG"") (""TOP"" . #e2) (""EL"" . #(#e10 #e11)))
(5 (""ENTITY"" . ""XRECORD"") ("""" (""TYPE"" . ""LOT"")) (""NAME"" . ""OG"") (""TOP"" . #e2) (""EL"" . #(#e12)))
(10 (""TYPE"" . ""BAR"") (""NAME"" . ""B1"") (""TOP"" . #e4) (""CCOM"" . ""P-200"") (""COFFER"" . ""AN-20"") (""CPOS"" . ""1""))
(11 (""TYPE"" . ""BAR"") (""NAME"" . ""B2"") (""TOP"" . #e4) (""CCOM"" . ""P-200"") (""COFFER"" . ""AN-20"") (""CPOS"" . ""2""))
(12 (""TYPE"" . ""FRONT"") (""TOP"" . #e5) (""CPOS"" . ""5""))
(13 (""TYPE"" . ""BAR"") (""NAME"" . ""B4"") (""TOP"" . #e12) (""CCOM"" . ""P-200"") (""COFFER"" . ""AN-20"") (""CPOS"" . ""2""))
(14 (""TYPE"" . ""BAR"") (""NAME"" . ""B9"") (""CCOM"" . ""P-9"") (""COFFER"" . ""AN-20"") (""CPOS"" . ""1""))
(20 (""ENTITY"" . ""DICTIONARY""))
(21 (""ENTITY"" . ""DICTIONARY""))
(""DICTS"" (0 (""BUILD_PROJECT"" . #e20) (""BUILD_LOT"" . #e21)) (20 (""P-200 AN-20"" . #e1)) (21 (""*U1"" . #e2) (""*U2"" . #e3) (""*U3"" . #e4) (""*U4"" . #e5)))";

		/// <summary>
		/// The tests write into these sections, so each test starts from them empty and leaves them
		/// as they were.
		/// </summary>
		static readonly string[] Sections = { "*BUILD*", "*RENUMBER*", "*RENUMBER_LIST*" };

		/// <summary>Runs the test on the drawing above, the record <paramref name="obj"/> chosen, and sets the configuration's sections back after it.</summary>
		static void With(int obj, Action test)
		{
			// A new drawing each time, so lots added or renamed by one test do not show in the
			// next.
			TestEnv.OpenDrawing(Dwg);
			// Saved before the reset, so the finally block can put them back even when the test
			// fails.
			DataItem[] saved = Array.ConvertAll(Sections, s => Main.cfgGet(s));
			foreach (string s in Sections) Main.cfgSet(s, null);
			// OBJ is the record the dialogs start from; one test passes 99, a handle the drawing
			// does not have.
			Main.cfgSet(new object[] { "*BUILD*", "OBJ" }, E(obj));
			Main.cfgSet(new object[] { "*BUILD*", "ACT" }, 1);
			try { test(); }
			finally { for (int i = 0; i < Sections.Length; i++) Main.cfgSet(Sections[i], saved[i]); }
		}

		/// <summary>
		/// The entity name of a record from its handle in the drawing text, such as E(4) for the
		/// lot EG.
		/// </summary>
		static Ename E(int handle) { return new Ename { e0 = handle, e1 = 1 }; }

		/// <summary>
		/// The path is a key or an array of keys for a nested entry, as { "", "TYPE" }; v starts at
		/// default(T).
		/// </summary>
		static T Get<T>(Ename e, object path) { T v = default(T); DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kRead, e).get(path, ref v); return v; }

		/// <summary>
		/// Single throws where no record or more than one has that name, so a missing or doubled
		/// name fails the test.
		/// </summary>
		static Ename Record(string dict, string name) { return Main.objDictDir(dict).Single(e => Get<string>(e, "NAME") == name); }

		/// <summary>When the next dialog of type T is up: runs the user's part on it, then presses the button (none: null).</summary>
		static void OnOpen<T>(Action<T> user, string button = "btn_OK", Func<T, bool> which = null) where T : Form
		{
			// Declared before the lambda is assigned, so the lambda can unhook itself.
			EventHandler h = null;
			h = (s, e) =>
			{
				// Idle is raised by the message loop that runs the dialog, so the handler finds it
				// once it is shown; which picks one form where several of type T are visible.
				T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
				if (dlg == null) return;
				// Unhooked before the user part runs, so it acts once, and a dialog that the user
				// part opens is left to another OnOpen.
				Application.Idle -= h;
				user(dlg);
				// The button is pressed only while the dialog is still up; with button null the
				// user part must close it.
				if (dlg.Visible && button != null) TestEnv.Ctl<Button>(dlg, button).PerformClick();
			};
			Application.Idle += h;
		}

		/// <summary>Types into the box and leaves it for <paramref name="next"/>, as a user does.</summary>
		static void Type(Form dlg, string box, string text, string next)
		{
			var tb = TestEnv.Ctl<TextBox>(dlg, box);
			tb.Focus();
			// Setting Text from code clears Modified, so it is set again afterwards, as after real
			// typing.
			tb.Text = text;
			tb.Modified = true;
			// Moving the focus away makes the box lose it, so handlers that run on leaving it see
			// the new text.
			TestEnv.Ctl<Control>(dlg, next).Focus();
		}

		static string[] Nodes(TreeNode n) { return n.Nodes.Cast<TreeNode>().Select(c => c.Text).ToArray(); }

		[Fact]
		public void AddingInTheProjectManagerPutsTheNewLotInTreeAndDrawing() => With(1, () =>
		{
			var dlg = new BuildAdminDlg(IntPtr.Zero);
			string[] lots = null;
			TestEnv.Run(dlg, () =>
			{
				// The project's architect is changed before the add; the lot checks below read it
				// back through inheritance.
				Type(dlg, "architect_tb", "Neu", "floor_tb");
				// Hooked before add_btn, whose click opens the dialog for the new object, named DG
				// here.
				OnOpen<BuildObjNewDlg>(n => Type(n, "name_tb", "DG", "is_copy_chk"));
				TestEnv.Ctl<Button>(dlg, "add_btn").PerformClick();
				// The project's node holds its lots: Haus A, Haus B and the new DG.
				lots = Nodes(TestEnv.Ctl<TreeView>(dlg, "project_tv").Nodes[0].Nodes[0]);
			});
			Assert.Equal(3, lots.Length);
			Assert.StartsWith("DG", lots[0]);
			Ename dg = Record("BUILD_LOT", "DG");
			Assert.Equal(E(1), Get<Ename>(dg, "TOP"));
			Assert.Contains(dg, Get<Ename[]>(E(1), "SUB"));
			Assert.Equal("LOT", Get<string>(dg, new object[] { "", "TYPE" }));
			// the lots' own architects stay empty and inherit the project's
			Assert.Equal(new[] { "", "" }, new[] { Get<string>(E(2), "ARCHITECT"), Get<string>(dg, "ARCHITECT") });
			string architect = "";
			// Lot 2's own ARCHITECT is empty, so buildDataGet returns the project's new value.
			Assert.True(Main.buildDataGet(E(2), "ARCHITECT", ref architect) && architect == "Neu");
			Ename obj = null;
			// The selected record in OBJ has moved to the new lot.
			Assert.True(Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj) && obj.Equals(dg));
			Assert.Contains("\"DG\"", TestEnv.SaveDrawing());
		});

		[Fact]
		public void RenamingAProjectKeepsTheNewNameAndItsDictionaryKey() => With(1, () =>
		{
			bool okAtFirst = true;
			OnOpen<BuildObjRenameDlg>(d =>
			{
				// Read before typing, so it shows whether OK starts disabled while the name is
				// unchanged.
				okAtFirst = TestEnv.Ctl<Button>(d, "btn_OK").Enabled;
				Type(d, "name_tb", "P-201", "offer_tb");
			});
			Assert.True(BuildObjRenameDlg.ath_build_obj_rename_menu());
			Assert.False(okAtFirst);
			// The key follows the rename, and the old key "P-200 AN-20" is gone.
			Assert.Equal(new[] { "P-201 AN-20" }, Main.dictDir("BUILD_PROJECT"));
			Assert.Equal(E(1), Main.dictObj("BUILD_PROJECT", "P-201 AN-20"));
			Assert.Equal("P-201", Get<string>(E(1), "NAME"));
			Assert.Contains("\"P-201 AN-20\"", TestEnv.SaveDrawing());
		});

		[Fact]
		public void RenumberingOpensOnTheShippedProjectOfTheExampleDrawing() => With(1, () =>
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// The example drawing is read from the config folder two levels above the test
			// binaries.
			TestEnv.OpenDrawing(File.ReadAllText(Path.Combine(dir, "..", "..", "config", "build.dwg")));
			// The *BUILD* section comes from cpl.cfg beside the binaries, replacing the one that
			// With emptied.
			Main.cfgSet("*BUILD*", Main.dwgInfo(Path.Combine(dir, "cpl.cfg")).get("*BUILD*"));
			var dlg = new BuildRenumberDlg();
			string order = null, start = null;
			// The fields are read, then Cancel closes the dialog.
			TestEnv.Run(dlg, () => { order = TestEnv.Ctl<Label>(dlg, "order_lbl").Text; start = TestEnv.Ctl<TextBox>(dlg, "position_tb").Text; }, "btn_Cancel");
			Assert.Equal(new[] { "P-200", "3" }, new[] { order, start });
		});

		[Fact]
		public void RenumberingStartsPastTheNumbersInUseAndTakesOneFromTheList() => With(1, () =>
		{
			Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, E(1));
			Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "POSITION" }, "1");
			Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "APP" }, "NEW");
			var dlg = new BuildRenumberDlg();
			string start = null, items = null;
			TestEnv.Run(dlg, () =>
			{
				// Read before any change; it is expected to be 3, though the list below shows 1, 2
				// and 5.
				start = TestEnv.Ctl<TextBox>(dlg, "position_tb").Text;
				TestEnv.Ctl<RadioButton>(dlg, "all_radio").PerformClick();
				OnOpen<BuildRenumberListDlg>(l =>
				{
					var lb = TestEnv.Ctl<ListBox>(l, "items_lb");
					items = string.Join("|", lb.Items.Cast<string>());
					// Index 1 is the entry for 2, which OK writes back as the POSITION setting.
					lb.SelectedIndex = 1;
				});
				TestEnv.Ctl<Button>(dlg, "pos_lst_btn").PerformClick();
			});
			Assert.Equal("3", start);
			Assert.Equal(" \t1| \t2| \t5", items);
			string pos = "";
			Assert.True(Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "POSITION" }, ref pos));
			Assert.Equal("2", pos);
		});

		/// <summary>Sets *RENUMBER* to new mode (APP 0) on order P-200, offer AN-20, whose reference holds positions 2 and 1, and then the given settings.</summary>
		static void NewOfferWithTwoPositions(params object[][] settings)
		{
			// The given settings are written after the three defaults, so one with the same key
			// would replace a default.
			foreach (var kv in new object[][] { new object[] { "ORDER", "P-200" }, new object[] { "OFFER", "AN-20" }, new object[] { "APP", 0 } }.Concat(settings))
				Main.cfgSet(new[] { "*RENUMBER*", kv[0] }, kv[1]);
			Main.cfgSet(new object[] { "*RENUMBER*", "REF", "P-200", "AN-20", "POS" }, new[] { "2", "1" });
		}

		[Fact]
		public void PositioningDuplicatesRenumbersTheRepeatedNumber() => With(1, () =>
		{
			NewOfferWithTwoPositions(new object[] { "OBJ", 3 }, new object[] { "POSITION", "1" });
			// Position 2 is marked as a duplicate in the reference of this order and offer.
			Main.cfgSet(new object[] { "*RENUMBER*", "REF", "P-200", "AN-20", "DUPLICATE" }, new[] { "2" });
			var dlg = new C3dRenumberDlg();
			bool offered = false;
			string start = null;
			TestEnv.Run(dlg, () =>
			{
				// The reorganise button must be enabled before the click and disabled after it;
				// both checks are folded into offered.
				offered = TestEnv.Ctl<Button>(dlg, "reorg_btn").Enabled;
				TestEnv.Ctl<Button>(dlg, "reorg_btn").PerformClick();
				start = TestEnv.Ctl<TextBox>(dlg, "start_tb").Text;
				offered = offered && !TestEnv.Ctl<Button>(dlg, "reorg_btn").Enabled;
			});
			Assert.True(offered);
			// Elements 10 and 11 keep 1 and 2, 13, which repeated 2, gets 3, and 14, of order P-9,
			// keeps 1.
			Assert.Equal(new[] { "1", "2", "3", "1" }, new[] { 10, 11, 13, 14 }.Select(h => Get<string>(E(h), "CPOS")));
			Assert.Equal("4", start);
		});

		[Fact]
		public void LeavingTheUnchangedOfferKeepsTheChosenStart() => With(1, () =>
		{
			NewOfferWithTwoPositions(new object[] { "TASK", "POS" }, new object[] { "POSITION", "7" });
			var dlg = new C3dRenumberDlg();
			// The focus passes from the offer box to the lot box without a change to the offer,
			// then Cancel closes the dialog.
			TestEnv.Run(dlg, () => { TestEnv.Ctl<TextBox>(dlg, "offer_tb").Focus(); TestEnv.Ctl<TextBox>(dlg, "lot_tb").Focus(); }, "btn_Cancel");
			string pos = "";
			Assert.True(Main.cfgGet(new object[] { "*RENUMBER*", "POSITION" }, ref pos));
			Assert.Equal("7", pos);
		});

		[Fact]
		public void ImportReadsTheProjectOfAnotherDrawingWithItsLots()
		{
			// A file name of its own per run, so runs do not read each other's file.
			string other = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N") + ".dwg");
			// The other drawing has project P-300, offer AN-30, with lot Halle holding element 3,
			// and its dictionary key.
			File.WriteAllText(other, "(1 (\"\" (\"TYPE\" . \"PROJECT\")) (\"NAME\" . \"P-300\") (\"OFFER\" . \"AN-30\") (\"SUB\" . #(#e2)))\n" +
				"(2 (\"\" (\"TYPE\" . \"LOT\")) (\"NAME\" . \"Halle\") (\"TOP\" . #e1) (\"EL\" . #(#e3)))\n(3 (\"TYPE\" . \"BAR\") (\"TOP\" . #e2))\n" +
				"(9 (\"ENTITY\" . \"DICTIONARY\"))\n(\"DICTS\" (0 (\"BUILD_PROJECT\" . #e9)) (9 (\"P-300 AN-30\" . #e1)))");
			With(1, () =>
			{
				string listed = null;
				OnOpen<Form>(f =>
				{
					// Mono's file dialog lists the folder on a thread of its own and calls back into the
					// dialog: let it finish, as a user would, before the dialog closes.
					for (var end = DateTime.Now.AddMilliseconds(500); DateTime.Now < end; System.Threading.Thread.Sleep(10)) Application.DoEvents();
					// The empty combo box of the file dialog takes the path of the other drawing.
					foreach (Control c in Controls(f).Where(c => c is ComboBox && c.Text == "")) c.Text = other;
					// Found by its text with the mnemonic ampersand removed.
					Controls(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
				}, null, f => f.Text == "Öffnen");
				OnOpen<BuildImportDlg>(d =>
				{
					TestEnv.Ctl<Button>(d, "select_all_btn").PerformClick();
					listed = string.Join("|", TestEnv.Ctl<ListBox>(d, "import_lb").Items.Cast<string>());
				});
				Assert.True(BuildAdminDlg.ath_dwg_build_import());
				// The import list shows the project's name and offer, separated by a tab.
				Assert.Equal("P-300\tAN-30", listed);
				Ename p = Main.dictObj("BUILD_PROJECT", "P-300 AN-30");
				Ename lot = Get<Ename[]>(p, "SUB").Single();
				Assert.Equal("Halle", Get<string>(lot, "NAME"));
				Assert.Equal(p, Get<Ename>(lot, "TOP"));
				// The imported lot comes without its element list.
				Assert.Null(Get<Ename[]>(lot, "EL"));
				Assert.Null(CplBuildTreeView.m_fileName);
			});
		}

		/// <summary>
		/// Every control below c at any depth, each before its children.
		/// </summary>
		static System.Collections.Generic.IEnumerable<Control> Controls(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x))); }

		[Fact]
		public void SelectingReturnsTheChosenRecord() => With(1, () =>
		{
			OnOpen<BuildSelectDlg>(d =>
			{
				var tv = TestEnv.Ctl<TreeView>(d, "project_tv");
				// Root, then project, then its second lot, Haus B, which has handle 3.
				tv.SelectedNode = tv.Nodes[0].Nodes[0].Nodes[1];
			});
			Assert.Equal(E(3), BuildSelectDlg.ath_build_select_menu());
			OnOpen<BuildSelectDlg>(d => { }, "btn_Cancel");
			// Cancel makes the menu function return null.
			Assert.Null(BuildSelectDlg.ath_build_select_menu());
			// a group of Haus B hangs under it
			Ename g = null;
			Main.dictXRec(ref g, new[] { "BUILD_GROUP", "G1" }, true);
			// TOP makes the new group a child of Haus B, so the tree shows it under that lot.
			DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, g).set("TOP", E(3));
			OnOpen<BuildSelectDlg>(d =>
			{
				TreeNode b = TestEnv.Ctl<TreeView>(d, "project_tv").Nodes[0].Nodes[0].Nodes[1];
				// Guarded so a missing group leaves Haus B selected, and the assert fails on the
				// value rather than the handler throwing.
				if (b.Nodes.Count > 0) b.TreeView.SelectedNode = b.Nodes[0];
			});
			Assert.Equal(g, BuildSelectDlg.ath_build_select_menu());
		});

		[Fact]
		public void LotsGetKeysOfTheirOwnAndAreListedByNameAtEveryDepth() => With(1, () =>
		{
			Ename z = BuildObjNewDlg.cpl_build_lot_new(E(3), "Z"), a = BuildObjNewDlg.cpl_build_lot_new(E(3), "A");
			Assert.NotEqual(z, a);
			// The direct lots of Haus B come sorted by name, A before Z, though Z was made first.
			Assert.Equal(new[] { a, z }, BuildAdminDlg.cpl_build_obj_lots(E(3)));
			// Every lot below the project, at any depth, sorted by name.
			Assert.Equal(new[] { "A", "EG", "Haus A", "Haus B", "OG", "Z" }, BuildAdminDlg.cpl_build_obj_lots_all(E(1)).Select(e => Get<string>(e, "NAME")));
			// Names in tree order, each lot followed by the lots below it.
			Assert.Equal(new[] { "Haus A", "EG", "OG", "Haus B", "A", "Z" }, BuildAdminDlg.cpl_build_project_lot_names(E(1), null));
		});

		[Fact]
		public void ARecordInheritsWhatItLeavesEmptyFromTheRecordsAbove() => With(1, () =>
		{
			DataItem eg = BuildAdminDlg.cpl_build_obj_upd(E(4)), b = BuildAdminDlg.cpl_build_obj_upd(E(3)), p = BuildAdminDlg.cpl_build_obj_upd(E(1));
			// EG takes PROJECT, OFFER and ARCHITECT from the project above, and LOT is its own
			// name.
			Assert.Equal("P-200|AN-20|EG|Muster", string.Join("|", new[] { "PROJECT", "OFFER", "LOT", "ARCHITECT" }.Select(k => Get(eg, k))));
			// Haus B keeps its own architect rather than the project's.
			Assert.Equal("Haus B|Nord", Get(b, "LOT") + "|" + Get(b, "ARCHITECT"));
			Assert.Null(p.get("LOT"));
			Assert.Equal(E(5), Main.buildObjLot(E(12)));
			// Element 13 reaches the project through element 12 and lot 5.
			Assert.Equal(E(1), Main.buildObjProject(E(13)));
		});

		static string Get(DataItem d, string key) { string s = null; d.get(key, ref s); return s; }

		[Fact]
		public void ThePositionListMarksTheProjectsNumbersTheLotLacks() => With(4, () =>
		{
			Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, E(4));
			Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "POSITION" }, "9");
			string items = null;
			OnOpen<BuildRenumberListDlg>(l => items = string.Join("|", TestEnv.Ctl<ListBox>(l, "items_lb").Items.Cast<string>()) + "|" + TestEnv.Ctl<Label>(l, "lot_lbl").Text, "btn_Cancel");
			Assert.False(BuildRenumberListDlg.ath_build_renumber_list());
			// EG holds positions 1 and 2, so 5, used elsewhere in the project, is marked with *;
			// the label shows the lot.
			Assert.Equal(" \t1| \t2|*\t5|EG", items);
			string pos = "";
			Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "POSITION" }, ref pos);
			// Cancel leaves the POSITION setting as it was.
			Assert.Equal("9", pos);
		});

		[Fact]
		public void ThePositionListOfARecordThatIsGoneOffersNothing() => With(99, () =>
		{
			bool ok = true;
			// With no record 99 in the drawing, the dialog keeps OK disabled.
			OnOpen<BuildRenumberListDlg>(l => ok = TestEnv.Ctl<Button>(l, "btn_OK").Enabled, "btn_Cancel");
			Assert.False(BuildRenumberListDlg.ath_build_renumber_list());
			Assert.False(ok);
		});

		[Fact]
		public void ALotCannotTakeTheNameOfAnotherLotOfItsProject() => With(4, () =>
		{
			bool okTaken = true, okFree = false;
			OnOpen<BuildObjRenameDlg>(d =>
			{
				// Haus B is the name of another lot of project 1, so OK must be disabled; the
				// Cancel button only takes the focus.
				Type(d, "name_tb", "Haus B", "btn_Cancel");
				okTaken = TestEnv.Ctl<Button>(d, "btn_OK").Enabled;
				Type(d, "name_tb", "UG", "btn_Cancel");
				okFree = TestEnv.Ctl<Button>(d, "btn_OK").Enabled;
			});
			Assert.True(BuildObjRenameDlg.ath_build_obj_rename_menu());
			Assert.False(okTaken);
			Assert.True(okFree);
			// OK stores the free name on the record.
			Assert.Equal("UG", Get<string>(E(4), "NAME"));
		});
	}
}
