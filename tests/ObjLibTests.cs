/*
 * Drives the object library's dialogs and handler for bars on the example drawing and library in
 * the config folder beside the build output. Each test opens the drawing through OpenExample and
 * sets the configuration section its dialog reads. It then runs the dialog with TestEnv.Run or a
 * Shown handler and checks the objects through Data or the configuration. Library work is called
 * on the internal handler by reflection, mostly on a temp copy of the library file, so the example
 * file stays unchanged. Modal message and file dialogs are answered by WinForms timers, which tick
 * on the UI thread while those dialogs run their own loops.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Controls;
using SolriNia.Dialoge;
using Xunit;

namespace NetCommands.Tests
{
	/// <summary>The object library's commands and dialogs on the example drawing and library of config/.</summary>
	public class ObjLibTests
	{
		/// <summary>
		/// The config folder two levels above the test assembly's directory; CodeBase is turned
		/// into a local path first.
		/// </summary>
		static readonly string Config = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ObjLibTests).Assembly.CodeBase).LocalPath), "..", "..", "config");
		/// <summary>
		/// Handles in the example drawing: bar 1, objects R60 and Q40, and the logical element 8.
		/// E(3) is used below as a drawing folder.
		/// </summary>
		static readonly Ename Bar = E(1), R60 = E(4), Q40 = E(5), Elem = E(8);

		static Ename E(long h) { return new Ename { e0 = h, e1 = 1 }; }

		/// <summary>Opens the example drawing, with the countries and the bars' type title that the dialogs read from the configuration.</summary>
		static void OpenExample()
		{
			// Reopening from the file's text discards the drawing changes of earlier tests.
			TestEnv.OpenDrawing(File.ReadAllText(Path.Combine(Config, "objlib.dwg")));
			// Country 49 and the type title Profile show up in the dialogs' texts, e.g.
			// "Profile\\R60".
			Main.cfgSet(new object[] { "*COUNTRYS*", "49" }, "Deutsch");
			Main.cfgSet(new object[] { "*ATE_TYPES*", "BAR" }, "Profile");
		}

		/// <summary>
		/// All data of an object, read-only.
		/// </summary>
		static DataItem Data(Ename e) { return DtaFilePointer.open(DtaType.OBJECT, DtaFilePointer.kRead, e).get(); }

		/// <summary>The library handling of the dialogs (SolriNia.Logic.AthObjectHandler) for bars.</summary>
		static object Library(string method, params object[] args)
		{
			// The handler class is not public, so it is looked up in the dialogs' assembly and
			// built with the type "BAR"; a new instance is made on each call.
			object h = Activator.CreateInstance(typeof(ObjLibDlg).Assembly.GetType("SolriNia.Logic.AthObjectHandler"), "BAR");
			// Only non-public instance methods are searched. The result comes back boxed, e.g. the
			// int from LoadLibrary.
			return h.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(h, args);
		}

		/// <summary>Runs <paramref name="f"/>, answering the message boxes it shows with their default button.</summary>
		static void Confirmed(Action f)
		{
			// A WinForms timer ticks on the UI thread, so it keeps running while f blocks in a
			// modal message loop.
			using (var t = new Timer { Interval = 200 })
			{
				// ToList takes a snapshot, since closing forms changes OpenForms during the loop.
				t.Tick += (s, e) => { foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.Modal).ToList()) m.Close(); };
				t.Start();
				f();
			}
		}

		static string CopyOfExampleLibrary()
		{
			// A unique temp name per call keeps tests from sharing or changing config/objlib.olbx.
			string file = Path.Combine(Path.GetTempPath(), "lib-" + Guid.NewGuid().ToString("N") + ".olbx");
			File.Copy(Path.Combine(Config, "objlib.olbx"), file);
			return file;
		}

		[Fact]
		public void ObjLibDialogShowsDrawingAndLibraryAndFollowsTheClickedObject()
		{
			OpenExample();
			Main.cfgSet(new object[] { "*OBJ_LIB*", "TYPE" }, "BAR");
			// No earlier BAR state is left; a fresh library copy is then loaded before the dialog
			// opens.
			Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR" }, null);
			Library("LoadLibrary", CopyOfExampleLibrary());
			var dlg = new ObjLibDlg();
			TestEnv.Run(dlg, () =>
			{
				var lib = TestEnv.Ctl<AthObjectsTreeControl>(dlg, "lbrLstTv");
				Assert.Equal(1, lib.CountNodes());
				((TreeView)lib.Controls.Find("treeView", true)[0]).SelectedNode = lib.GetFirstNode();
				Assert.Equal("LBR", Main.cfgGet(new object[] { "*OBJ_LIB*", "BAR", "CUR_SRC" }).Value);
				// Selecting R60 in the drawing tree is expected to switch the preview to it: a
				// single display item with 8 vertices.
				TestEnv.Ctl<AthObjectsTreeControl>(dlg, "dwgLstTv").SelectNodeByEname(R60);
				var preview = TestEnv.Ctl<LobjViewControl>(dlg, "lobjViewControl1").imgDp.gdx().getDisplayList();
				Assert.Equal(8, preview.Single().geomVl.len());
			});
			Assert.Equal(1, dlg.m_ret);
			// After OK the chosen drawing object and the source DWG are remembered. The BAR state
			// is cleared again afterwards.
			Assert.Equal(R60, Main.cfgGet(new object[] { "*OBJ_LIB*", "BAR", "DWG_OBJ" }).Value);
			Assert.Equal("DWG", Main.cfgGet(new object[] { "*OBJ_LIB*", "BAR", "CUR_SRC" }).Value);
			Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR" }, null);
		}

		[Fact]
		public void ObjLibPiecesListsThePartsOfTheObjectWithTheirValuesWhenExtended()
		{
			OpenExample();
			Main.cfgSet("*LIB_PIECES*", null);
			Main.cfgSet(new object[] { "*LIB_PIECES*", "TYPE" }, "BAR");
			Main.cfgSet(new object[] { "*LIB_PIECES*", "OBJ" }, R60);
			// With OBJ R60 and IS_OBJ true, the dialog is expected to show that one object.
			Main.cfgSet(new object[] { "*LIB_PIECES*", "IS_OBJ" }, true);
			var dlg = new ObjLibPieces { m_helpTopic = "topic" };
			TestEnv.Run(dlg, () =>
			{
				Assert.Equal("Profile\\R60    Rohr 60    A-100", TestEnv.Ctl<Label>(dlg, "labelLbl").Text);
				// Only the end of the creation text is compared.
				Assert.EndsWith("15.01.2024 10:30", TestEnv.Ctl<RichTextBox>(dlg, "createLbl").Text);
				var list = TestEnv.Ctl<ListView>(dlg, "btLstLv");
				// The first subitem is the item's own text, here empty.
				Assert.Equal(new[] { "", "BT 1", "A-101", "ROHR 60x4" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
				TestEnv.Ctl<CheckBox>(dlg, "dFullChk").Checked = true;
				// Checking dFullChk is expected to add values, such as D=60 in column 5.
				Assert.Equal("D=60", list.Items[0].SubItems[5].Text);
			});
			// Clears the OBJ_LIB_PIECES entry under ATH_MENU after the run.
			Main.cfgSet(new object[] { "ATH_MENU", "OBJ_LIB_PIECES" }, null);
		}

		/// <summary>The rows the pieces dialog lists, their fields joined by '|'.</summary>
		static string[] Rows(ObjLibPieces dlg)
		{
			string[] rows = null;
			// Skip(1) drops the item's own text, so each row starts at its second column.
			TestEnv.Run(dlg, () => rows = TestEnv.Ctl<ListView>(dlg, "btLstLv").Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(c => c.Text))).ToArray());
			return rows;
		}

		[Fact]
		public void ObjLibPiecesOfAFolderOfTheLibraryOrTheDrawingListTheObjectsInIt()
		{
			OpenExample();
			Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR" }, null);
			Library("LoadLibrary", CopyOfExampleLibrary());
			// A library folder is given as a string of type, source and folder; a drawing folder
			// is given by its Ename, E(3).
			Assert.Equal(new[] { "R80|B-80|Rohr 80", "R100|B-100|Rohr 100" }, Rows(new ObjLibPieces("BAR", "LIB:BAR:Rohre", false, "")));
			Assert.Equal(new[] { "R60|A-100|Rohr 60", "Q40|A-200|Quadrat 40" }, Rows(new ObjLibPieces("BAR", E(3), false, "")));
			Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR" }, null);
		}

		[Fact]
		public void ObjLibPiecesOpensWithoutAnObject()
		{
			OpenExample();
			// An empty Ename is expected to give no rows and the type title Profile as the window
			// text.
			var dlg = new ObjLibPieces("BAR", new Ename(), true, "");
			Assert.Empty(Rows(dlg));
			Assert.Equal("Profile", dlg.Text);
		}

		[Fact]
		public void ObjRestoreDialogGivesTheEditedObjectTheChosenLibraryObject()
		{
			OpenExample();
			Main.cfgSet("*RESTORE*", null);
			Main.cfgSet(new object[] { "*RESTORE*", "TYPE" }, "BAR");
			Main.cfgSet(new object[] { "*RESTORE*", "EDIT_OBJ" }, Bar);
			// useDialog true shows the tree. Choosing Q40 there and OK writes Q40 into bar 1.
			var dlg = new ObjRestoreDlg { useDialog = true };
			TestEnv.Run(dlg, () => TestEnv.Ctl<AthObjectsTreeControl>(dlg, "objTv").SelectNodeByEname(Q40));
			Assert.Equal(1, dlg.m_ret);
			DataItem bar = Data(Bar);
			Assert.Equal("Q40", bar.get(new object[] { "", "NAME" }).Value);
			Assert.Equal(Q40, bar.get(new object[] { "", "OBJ" }).Value);
			// BT is compared as text with Q40's. The layer becomes "0", and no ENTITY key is
			// written.
			Assert.Equal(Data(Q40).get("BT").ToString(), bar.get("BT").ToString());
			Assert.Equal("0", bar.get("LAYER").Value);
			Assert.Null(bar.get("ENTITY"));
		}

		[Fact]
		public void ObjRestoreWithoutDialogRestoresTheKeptObjectOnlyWhereItIsOfTheType()
		{
			OpenExample();
			Main.cfgSet("*RESTORE*", null);
			Main.cfgSet(new object[] { "*RESTORE*", "TYPE" }, "BAR");
			Main.cfgSet(new object[] { "*RESTORE*", "EDIT_OBJ" }, Bar);
			Main.cfgSet(new object[] { "*RESTORE*", "OBJ" }, R60);
			// Without useDialog and with OBJ set, ShowDialog returns OK and restores R60 with no
			// input from the test.
			Assert.Equal(DialogResult.OK, new ObjRestoreDlg().ShowDialog());
			Assert.Equal(R60, Data(Bar).get(new object[] { "", "OBJ" }).Value);
			// (ath_obj_restore_dial nil) restores the same way, without the dialog.
			Main.cfgSet(new object[] { "*RESTORE*", "OBJ" }, Q40);
			// The command entry point is called with a one-value ResultBuffer; it is expected to
			// return 1 and restore Q40.
			Assert.Equal(1, new NetCommands.AthCommands().adsObjRestore(new Autodesk.AutoCAD.DatabaseServices.ResultBuffer(new Autodesk.AutoCAD.DatabaseServices.TypedValue(5019))));
			Assert.Equal(Q40, Data(Bar).get(new object[] { "", "OBJ" }).Value);

			// With a type the edited bar is not, OK stays disabled and Cancel closes the dialog.
			Main.cfgSet(new object[] { "*RESTORE*", "TYPE" }, "BGR");
			var dlg = new ObjRestoreDlg();
			Assert.Equal(DialogResult.Cancel, TestEnv.Run(dlg, () => Assert.False(TestEnv.Ctl<Button>(dlg, "btn_OK").Enabled), "btn_Cancel"));
			Main.cfgSet("*RESTORE*", null);
		}

		[Fact]
		public void LogiElemLabelBarMenuStartsFromTheElementAndWritesTheChosenBarsOnOk()
		{
			OpenExample();
			Main.cfgSet("*LOGI_ELEM*", null);
			Main.cfgSet(new object[] { "*LOGI_ELEM*", "ORIG" }, Elem);
			Main.cfgSet(new object[] { "*LDR_SUBTYPES*", "BAR", "SOURCE" }, "*BAR_LDR*");
			foreach (bool choose in new[] { false, true })
			{
				var dlg = new LogiElemLabelBarDlg();
				// menu() shows the dialog modally, so the work happens in Shown. Rows 0 and 2 are
				// expected to be preselected from the element.
				dlg.Shown += (s, e) =>
				{
					var list = TestEnv.Ctl<ListView>(dlg, "orderLv");
					Assert.Equal(new[] { 0, 2 }, list.SelectedIndices.Cast<int>());
					list.Items[1].Selected = choose;
					TestEnv.Ctl<Button>(dlg, "btn_OK").PerformClick();
				};
				dlg.menu();
				// An unchanged selection stores the order 1, 3; adding row 1 stores 3, 2, 1.
				Assert.Equal(choose ? new[] { "3", "2", "1" } : new[] { "1", "3" }, (string[])Data(Elem).get(new object[] { "DIMENSION", "LABEL", "BAR", "ORDER" }).Value);
			}
			Assert.Equal("TC", Data(Elem).get(new object[] { "DIMENSION", "LABEL", "BAR", "LDR", "ALIGN" }).Value);
			// A bar without a label is not listed: the rows are the bars 2 and 3.
			DtaFilePointer.open(DtaType.OBJECT, DtaFilePointer.kReadWrite, Elem).set(new object[] { "BAR", "1", "LABEL" }, null);
			var dlg2 = new LogiElemLabelBarDlg();
			dlg2.Shown += (s, e) =>
			{
				TestEnv.Ctl<ListView>(dlg2, "orderLv").Items[0].Selected = false;
				TestEnv.Ctl<Button>(dlg2, "btn_OK").PerformClick();
			};
			// With bar 1 unlabelled and row 0 deselected, only bar 3 is expected in ORDER.
			dlg2.menu();
			Assert.Equal(new[] { "3" }, (string[])Data(Elem).get(new object[] { "DIMENSION", "LABEL", "BAR", "ORDER" }).Value);
			// Both sections are cleared here because no helper restores them.
			Main.cfgSet("*LOGI_ELEM*", null);
			Main.cfgSet(new object[] { "*LDR_SUBTYPES*", "BAR" }, null);
		}

		[Fact]
		public void ObjLibTopDialogListsTheLibraryObjectsThatUseTheObject()
		{
			OpenExample();
			// Q40 is expected to be used by R60 alone. The single row shows its path, and TOP
			// remembers R60.
			var dlg = new ObjLibTopDlg { obj = Q40 };
			TestEnv.Run(dlg, () => Assert.Equal("Profile\\R60", TestEnv.Ctl<ListView>(dlg, "topsLv").Items.Cast<ListViewItem>().Single().Text));
			Assert.Equal(R60, Main.cfgGet(new object[] { "*LIB_TOP*", "TOP" }).Value);
		}

		[Fact]
		public void ObjSaveDialogRefusesANameInUseAndASaveWithoutFolder()
		{
			OpenExample();
			Main.cfgSet("*SAVE*", null);
			Main.cfgSet(new object[] { "*SAVE*", "TYPE" }, "BAR");
			Main.cfgSet(new object[] { "*SAVE*", "EDIT_OBJ" }, Bar);
			Main.cfgSet(new object[] { "*SAVE*", "NAMED" }, 1);
			// The name R60 already exists in folder Profile, so the dialog is expected to show the
			// error and disable OK.
			Main.cfgSet(new object[] { "*SAVE*", "NAME" }, "R60");
			Main.cfgSet(new object[] { "*SAVE*", "FOLDER" }, new[] { "Profile" });
			var dlg = new ObjSaveDlg();
			TestEnv.Run(dlg, () =>
			{
				Assert.Equal(new[] { "R60 \tRohr 60", ".Q40 \tQuadrat 40" }, TestEnv.Ctl<ListBox>(dlg, "bgrLb").Items.Cast<string>());
				Assert.Equal("Objekt bereits vorhanden", TestEnv.Ctl<CplErrorMsg>(dlg, "error").Text);
				Assert.False(TestEnv.Ctl<Button>(dlg, "btn_OK").Enabled);
			}, "btn_Cancel");

			// Second case: no folder and the logical element as the edited object; the error names
			// the missing folder.
			Main.cfgSet(new object[] { "*SAVE*", "FOLDER" }, null);
			Main.cfgSet(new object[] { "*SAVE*", "EDIT_OBJ" }, Elem);
			dlg = new ObjSaveDlg();
			TestEnv.Run(dlg, () => Assert.Equal("Kein Ordner eingerichtet", TestEnv.Ctl<CplErrorMsg>(dlg, "error").Text), "btn_Cancel");
			Main.cfgSet("*SAVE*", null);
		}

		[Fact]
		public void LibrarySavedAndLoadedAgainGivesBackTheSameObjects()
		{
			OpenExample();
			Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR" }, null);
			string file = CopyOfExampleLibrary();
			// The example library is expected to load with 2, and its LIB tree is kept as text for
			// the comparison after the reload.
			Assert.Equal(2, Library("LoadLibrary", file));
			string loaded = Main.cfgGet(new object[] { "*OBJ_LIB*", "BAR", "LIB" }).ToString();
			// LBR points Save at the temp copy, and Confirmed closes the messages that Save shows.
			Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR", "LBR" }, file);
			Confirmed(() => Library("Save"));
			Library("Close");
			// Close drops the LIB tree; the reload below must give back the same text.
			Assert.Null(Main.cfgGet(new object[] { "*OBJ_LIB*", "BAR", "LIB" }));

			Assert.Equal(2, Library("LoadLibrary", file));
			Assert.Equal(loaded, Main.cfgGet(new object[] { "*OBJ_LIB*", "BAR", "LIB" }).ToString());
			Assert.Contains("R100", File.ReadAllText(file));
			Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR" }, null);
		}

		[Fact]
		public void LibraryWithoutFoldersLoadsOnAFreshStart()
		{
			OpenExample();
			Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR" }, null);
			Main.cfgSet("*LIB_FOLDER*", null);
			string file = Path.Combine(Path.GetTempPath(), "lib-" + Guid.NewGuid().ToString("N") + ".olbx");
			// A library file holding only its header and no folders; LoadLibrary is expected to
			// give 0.
			File.WriteAllText(file, "(\"\" (\"TYPE\" . \"LIBRARY\") (\"FORMAT\" . \"2014\"))\n");
			Assert.Equal(0, Library("LoadLibrary", file));
		}

		[Fact]
		public void ClosingAnAddedLibraryWithChangesSavesItUnderTheChosenName()
		{
			OpenExample();
			// The drawing lies in a folder of its own, where the file dialog opens (DWGPREFIX).
			string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "lib-" + Guid.NewGuid().ToString("N"))).FullName, saved = Path.Combine(dir, "saved.olbx");
			File.Copy(Path.Combine(Config, "objlib.dwg"), Path.Combine(dir, "objlib.dwg"));
			Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Open(Path.Combine(dir, "objlib.dwg"));
			Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR" }, null);
			Library("LoadLibrary", CopyOfExampleLibrary());
			// LBR_CHG 1 marks the library as changed, and the test expects Close to save it under
			// the name given below.
			Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR", "LBR_CHG" }, 1);
			// Each modal form is handled once; the set stops later ticks from acting on a form
			// that is still open.
			var answered = new System.Collections.Generic.HashSet<Form>();
			using (var t = new Timer { Interval = 200 })
			{
				// The messages (ATHENA) are answered with their first button (Yes, OK); the file dialog
				// is given the name once Mono has listed its folder.
				t.Tick += (s, e) =>
				{
					foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.Modal && answered.Add(m)).ToList())
					{
						if (m.Text == "ATHENA") { m.Controls.OfType<Button>().First().PerformClick(); continue; }
						for (var end = DateTime.Now.AddMilliseconds(500); DateTime.Now < end; System.Threading.Thread.Sleep(10)) Application.DoEvents();
						// Every empty combo box gets the full target path, and then Save is
						// pressed, with '&' stripped from the button texts.
						foreach (Control c in Controls(m).Where(c => c is ComboBox && c.Text == "")) c.Text = saved;
						Controls(m).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
					}
				};
				t.Start();
				Library("Close");
			}
			// The file saved under the chosen name is expected to hold R100 from the library.
			Assert.Contains("R100", File.ReadAllText(saved));
			Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR" }, null);
		}

		/// <summary>
		/// A depth-first walk over every nested control, used to find the file dialog's boxes and
		/// buttons.
		/// </summary>
		static System.Collections.Generic.IEnumerable<Control> Controls(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x))); }

		/// <summary>Opens the dialog with no library, chooses <paramref name="file"/> by the library button <paramref name="button"/>; whether the library can then be closed.</summary>
		static bool ClosableAfterChoosing(string button, string file)
		{
			OpenExample();
			Main.cfgSet(new object[] { "*OBJ_LIB*", "TYPE" }, "BAR");
			Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR" }, null);
			var dlg = new ObjLibDlg();
			// The toolbar buttons are private fields, so they are read by reflection.
			ToolStripButton Btn(string name) => (ToolStripButton)typeof(ObjLibDlg).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
			bool closable = false;
			TestEnv.Run(dlg, () =>
			{
				using (var t = new Timer { Interval = 200 })
				{
					// the file dialog is given the library once Mono has listed its folder
					t.Tick += (s, e) =>
					{
						// The first modal form other than the library dialog is taken as the file
						// dialog, and the timer stops so it is handled once.
						Form m = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f != dlg);
						if (m == null) return;
						t.Stop();
						for (var end = DateTime.Now.AddMilliseconds(500); DateTime.Now < end; System.Threading.Thread.Sleep(10)) Application.DoEvents();
						foreach (Control c in Controls(m).Where(c => c is ComboBox && c.Text == "")) c.Text = file;
						Controls(m).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
					};
					t.Start();
					// The library button opens the file dialog modally, and the timer fills it in.
					Btn(button).PerformClick();
				}
				// Read after the file dialog has closed and the library has been loaded.
				closable = Btn("lbrCloseBtn").Enabled;
			});
			Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR" }, null);
			return closable;
		}

		[Fact]
		public void LibraryOpenedOrAddedInTheDialogCanBeClosed()
		{
			Assert.True(ClosableAfterChoosing("lbrOpenBtn", CopyOfExampleLibrary()));
			// ChangeExtension only builds a name. The .olbx copy is then renamed to it, so the add
			// button is tried with a .olb file.
			string olb = Path.ChangeExtension(CopyOfExampleLibrary(), ".olb");
			File.Move(Path.ChangeExtension(olb, ".olbx"), olb);
			Assert.True(ClosableAfterChoosing("lbrAddBtn", olb));
		}

		[Fact]
		public void LibraryLoadedAgainOverwritesAnObjectOfTheSameNameOnlyWhereConfirmed()
		{
			OpenExample();
			Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR" }, null);
			string file = CopyOfExampleLibrary();
			Library("LoadLibrary", file);
			// The key of library object R80's ORDER, set to B-81 so a reload shows whether the
			// file's B-80 overwrote it.
			object[] order = { "*OBJ_LIB*", "BAR", "LIB", "FOLDER:Rohre", "BAR:R80", "", "ORDER" };
			Main.cfgSet(order, "B-81");
			foreach (string answer in new[] { "Nein", "Ja" })
				using (var t = new Timer { Interval = 200 })
				{
					// The timer clicks the button carrying the answer's text in every modal form,
					// searching one level of nested controls.
					t.Tick += (s, e) => { foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.Modal).ToList()) m.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Button>()).First(b => b.Text == answer).PerformClick(); };
					t.Start();
					Assert.Equal(2, Library("LoadLibrary", file));
					// "Nein" keeps B-81 and "Ja" brings back B-80; both runs load the same file
					// and expect 2.
					Assert.Equal(answer == "Ja" ? "B-80" : "B-81", Main.cfgGet(order).Value);
				}
			Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR" }, null);
		}
	}
}
