/*
 * Drives the export, scale, workshop attribute and test dialogs on a two-object drawing, using the
 * configuration sections as shipped. With opens the drawing, reads cpl.cfg as a data file and
 * saves the named sections. It then overwrites _RNDL and those sections with the shipped values,
 * runs the test and writes the saved sections back. The tests set controls inside TestEnv.Run and
 * read what was written with cfgGet; the IFC test also runs the export command and parses the file
 * it writes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Controls;
using SolriNia.Dialoge;
using Xunit;

namespace NetCommands.Tests
{
	/// <summary>The export, annotation and test commands' dialogs, on the shipped configuration's example block.</summary>
	public class ExportTests
	{
		/// <summary>
		/// Two BUILD objects: P-100 with offer AN-17, and L-1, whose TOP refers to object 1.
		/// </summary>
		const string Dwg = "(1 (\"TYPE\" . \"BUILD\") (\"NAME\" . \"P-100\") (\"OFFER\" . \"AN-17\"))\n(2 (\"TYPE\" . \"BUILD\") (\"NAME\" . \"L-1\") (\"TOP\" . #e1))";

		/// <summary>
		/// Runs the test on the drawing above with the configuration's sections as shipped (cpl.cfg
		/// beside the tests, read as the DataText file it is) and sets them back after it.
		/// </summary>
		static void With(Action test, params string[] sections)
		{
			TestEnv.OpenDrawing(Dwg);
			// cpl.cfg is read as drawing data text, so all its sections come back in one DataItem.
			DataItem shipped = Main.dwgInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cpl.cfg"));
			DataItem[] saved = Array.ConvertAll(sections, s => Main.cfgGet(s) == null ? null : new DataItem(Main.cfgGet(s)));
			// _RNDL is overwritten but not saved, so it keeps the shipped value after the test.
			foreach (string s in new[] { "_RNDL" }.Concat(sections)) Main.cfgSet(s, shipped.get(s));
			try { test(); }
			finally { for (int i = 0; i < sections.Length; i++) Main.cfgSet(sections[i], saved[i]); }
		}

		static string Text(Form dlg, string name) { return TestEnv.Ctl<Control>(dlg, name).Text; }

		/// <summary>A click on the control, as the mouse gives it.</summary>
		static void Click(Control c) { typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty }); }

		[Fact]
		public void SatExportShowsTheOrdersAndKeepsTagsAndJobName() => With(() =>
		{
			var dlg = new BarSatExportDlg();
			string before = null, after = null;
			Assert.Equal(DialogResult.OK, TestEnv.Run(dlg, () =>
			{
				before = Text(dlg, "axisLbl") + " " + Text(dlg, "projectLbl") + " " + Text(dlg, "lotLbl") + " " + Text(dlg, "fullLbl");
				// Switching to tags recounts the parts and the order rows.
				TestEnv.Ctl<RadioButton>(dlg, "tagRadio").PerformClick();
				after = Text(dlg, "axisLbl") + " " + TestEnv.Ctl<DataGridView>(dlg, "orderDgv").RowCount;
				var job = TestEnv.Ctl<TextBox>(dlg, "jobTb");
				// Focus goes into the job box and then on to the label box, so the job box handles
				// being left. The stored J9 shows the slash and the trailing space taken out of
				// the typed text.
				job.Focus();
				job.Text = "J/9 ";
				TestEnv.Ctl<TextBox>(dlg, "labelTb").Focus();
			}));
			Assert.Equal("4 Teil(e) P-100 L-1 /tmp/J-7.ncw", before);
			Assert.Equal("3 Teil(e) 1", after);
			string job9 = "";
			Assert.True(Main.cfgGet(new object[] { "*SAT_EXPORT*", "JOB" }, ref job9));
			Assert.Equal("J9", job9);
			// The active order list as the dialog left it.
			Assert.Equal(new[] { "A-100" }, GetStrings("*SAT_EXPORT*", "ORDER_ACT"));
		}, "*SAT_EXPORT*");

		[Fact]
		public void SatExportKeepsTheFoundIniAndToolFilesWhenTheirFieldsAreLeft() => With(() =>
		{
			// A fresh directory, so the two files exist only for this test.
			string dir = Path.Combine(Path.GetTempPath(), "sat-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string ini = Path.Combine(dir, "maschine.ini"), nct = Path.Combine(dir, "werkzeug.nct");
			File.WriteAllText(ini, "");
			File.WriteAllText(nct, "");
			Main.cfgSet(new object[] { "*SAT_EXPORT*", "INI" }, ini);
			Main.cfgSet(new object[] { "*SAT_EXPORT*", "TOOLDEF" }, nct);
			var dlg = new BarSatExportDlg();
			TestEnv.Run(dlg, () =>
			{
				TestEnv.Ctl<TabControl>(dlg, "tabControl1").SelectedIndex = 1;
				// Each box gets focus in turn with nothing typed, so leaving iniTb and tooldefTb
				// must keep the files set above.
				foreach (string box in new[] { "iniTb", "tooldefTb", "barlengthTb" }) TestEnv.Ctl<Control>(dlg, box).Focus();
			});
			string iniAfter = "", nctAfter = "";
			Main.cfgGet(new object[] { "*SAT_EXPORT*", "INI" }, ref iniAfter);
			Main.cfgGet(new object[] { "*SAT_EXPORT*", "TOOLDEF" }, ref nctAfter);
			// The directory is deleted before the assertion, so a failing check leaves nothing
			// behind.
			Directory.Delete(dir, true);
			Assert.Equal(new[] { ini, nct }, new[] { iniAfter, nctAfter });
		}, "*SAT_EXPORT*");

		/// <summary>
		/// Starts from an empty array, so a missing key gives no strings.
		/// </summary>
		static string[] GetStrings(params object[] path) { string[] s = new string[0]; Main.cfgGet(path, ref s); return s; }

		[Fact]
		public void IfcExportCountsTheChosenOrdersSolidsShowsTheBarLabelAndExportsOnlyThatOrder() => With(() =>
		{
			// The example export drawing replaces the one With opened; its returned path also
			// gives the location of the .ifc file.
			string dwg = TestEnv.OpenDrawing(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../config/exp.dwg")));
			Main.cfgSet(new object[] { "*IFC_EXPORT*", "TARGET" }, Path.GetTempPath());
			var dlg = new IfcExportDlg();
			string all = null, one = null;
			string label = null;
			TestEnv.Run(dlg, () =>
			{
				all = Text(dlg, "refsLbl");
				var grid = TestEnv.Ctl<DataGridView>(dlg, "solidDgv");
				grid.ClearSelection();
				// Only the second row is selected, and Click makes the grid handle the choice as a
				// mouse click.
				grid.Rows[1].Selected = true;
				Click(grid);
				one = Text(dlg, "refsLbl");
				TestEnv.Ctl<TabControl>(dlg, "tabCtrl").SelectedIndex = 1;
				var rows = TestEnv.Ctl<DataGridView>(dlg, "barLabelDgv").Rows;
				// Each label row is collected as name=value; so the whole table can be compared as
				// one string.
				foreach (DataGridViewRow r in rows) label += r.Cells[0].Value + "=" + r.Cells[1].Value + ";";
			});
			Assert.Equal("3 Objekt(e)", all);
			Assert.Equal("1 Objekt(e)", one);
			Assert.Equal(new[] { "P-100\\A-200" }, GetStrings("*IFC_EXPORT*", "ORDERS"));
			string mode = "";
			Main.cfgGet(new object[] { "*IFC_EXPORT*", "MODE" }, ref mode);
			Assert.Equal("BAR", mode);
			Assert.Equal("TXTGEN=3;TXTSEQU=1 2;TXTLINE=0 1;PREFIX=S-;", label);
			// The command exports with the configuration the dialog wrote, so only the chosen
			// order's members are expected.
			new NetCommands.AthCommands().ExportIfc(null);
			string ifc = File.ReadAllText(Path.ChangeExtension(dwg, ".ifc"));
			// The third field of each IFCMEMBER entry is its name; only B3 must appear.
			Assert.Equal(new[] { "B3" }, Regex.Matches(ifc, @"IFCMEMBER\('[^']*',#\d+,'([^']*)'").Cast<Match>().Select(m => m.Groups[1].Value));
		}, "*IFC_EXPORT*");

		[Fact]
		public void LdrScalesAddsTheChosenDrawingScale() => With(() =>
		{
			var dlg = new LdrScalesDlg();
			TestEnv.Run(dlg, () =>
			{
				// The scale at index 5 is selected and added to the drawing scales.
				TestEnv.Ctl<ListBox>(dlg, "lb_scales").SelectedIndex = 5;
				TestEnv.Ctl<Button>(dlg, "btn_add").PerformClick();
			});
			double[] ldr = new double[0];
			Main.cfgGet(new object[] { "*LDR_SCALES*", "LDR" }, ref ldr);
			Assert.Equal(new[] { 10.0, 20.0, 50.0 }, ldr);
			Assert.Equal(3, TestEnv.Ctl<ListBox>(dlg, "lb_ldr").Items.Count);
		}, "*LDR_SCALES*");

		[Fact]
		public void LdrAnnoSetRemovesTheActiveScaleAndIgnoresScalability() => With(() =>
		{
			var dlg = new LdrAnnoSetDlg();
			TestEnv.Run(dlg, () =>
			{
				// remBtn removes the active scale, so ACT_LDR falls to the remaining 20.
				TestEnv.Ctl<Button>(dlg, "remBtn").PerformClick();
				TestEnv.Ctl<CheckBox>(dlg, "ignScaleChk").Checked = true;
			});
			double[] ldr = new double[0];
			double act = 0;
			int ign = 0;
			Main.cfgGet(new object[] { "*LDR_ANNO*", "LDR" }, ref ldr);
			Main.cfgGet(new object[] { "*LDR_ANNO*", "ACT_LDR" }, ref act);
			Main.cfgGet(new object[] { "*LDR_ANNO*", "IGN_SCALE" }, ref ign);
			Assert.Equal(new[] { 20.0 }, ldr);
			Assert.Equal(20.0, act);
			Assert.Equal(1, ign);
		}, "*LDR_ANNO*");

		[Fact]
		public void WorkshopAttributeGetsBoundToTheChosenField() => With(() =>
		{
			var dlg = new BarWorkshopAttDlg();
			string shown = null;
			TestEnv.Run(dlg, () =>
			{
				var grid = TestEnv.Ctl<DataGridView>(dlg, "dgv_att_lst");
				// Setting CurrentCell selects the third attribute row for binding.
				grid.CurrentCell = grid.Rows[2].Cells[0];
				var binds = TestEnv.Ctl<ListBox>(dlg, "lb_bind_lst");
				// The source is chosen by its shown name Bearbeiter, which the configuration
				// stores as USER.
				binds.SelectedIndex = binds.Items.IndexOf("Bearbeiter");
				TestEnv.Ctl<Button>(dlg, "btn_attach").PerformClick();
				shown = Convert.ToString(grid.Rows[2].Cells[1].Value);
			});
			string bind = "";
			Main.cfgGet(new object[] { "*BAR_EXT*", "BIND", "CAPTION", "GEZ" }, ref bind);
			Assert.Equal("USER", bind);
			// The bound cell shows its binding in brackets.
			Assert.StartsWith("[", shown);
		}, "*BAR_EXT*", "*WORKSHOP*", "*DWT*");

		[Fact]
		public void AttBindsLinksByNameOnceAndDropsStaleBindings() => With(() =>
		{
			// GONE names no template attribute, so the binding call drops it.
			Main.cfgSet(new object[] { "*BAR_EXT*", "BIND", "CAPTION", "GONE" }, "FILE");
			// The result holds the sources still free: FILE stays free, while CCOM and USER are
			// taken by the name matches.
			DataItem free = BarWorkshopAttDlg.ath_bar_workshop_att_binds("CAPTION", true);
			string s = "";
			Assert.True(Main.cfgGet(new object[] { "*BAR_EXT*", "BIND", "CAPTION", "AUFTR" }, ref s) && s == "CCOM");
			Assert.True(Main.cfgGet(new object[] { "*BAR_EXT*", "BIND", "CAPTION", "OBJEKT" }, ref s) && s == "PROJECT");
			Assert.True(Main.cfgGet(new object[] { "*BAR_EXT*", "BIND", "CAPTION", "GEZ" }, ref s) && s == "USER");
			Assert.Null(Main.cfgGet(new object[] { "*BAR_EXT*", "BIND", "CAPTION", "GONE" }));
			Assert.Null(free.get("CCOM"));
			Assert.Null(free.get("USER"));
			Assert.NotNull(free.get("FILE"));
			// Modes are keys as stored: a lower-case mode finds no template attributes, so nothing is bound.
			BarWorkshopAttDlg.ath_bar_workshop_att_binds("caption", true);
			object[] keys = new object[0];
			Main.cfgDir(new object[] { "*BAR_EXT*", "BIND", "caption" }, ref keys);
			Assert.Equal(new object[] { "***" }, keys);
		}, "*BAR_EXT*", "*WORKSHOP*", "*DWT*");

		[Fact]
		public void AiTestShowsTheMessagesThenAMessageBoxWithTheAnswer()
		{
			// The test text followed by two messages looked up with their fallback texts.
			string msg = "Test...123!\n" + Main.getMsg("ATH_OBJ024", "Name vorhanden") + "\n" + Main.getMsg("ATH_OBJ019", "Daten ueberschreiben");
			string shown = null, answer = null;
			// Runs on each idle pass during the modal command. It first answers the yes/no/all box
			// with Nein and records its title and message, then closes the next visible form and
			// records that form's title.
			EventHandler press = (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
					if (f is CplYesNoAllMsgBox box && box.Visible && shown == null)
					{
						shown = box.Text + "|" + box.Message;
						// The buttons sit in the box's second child control.
						foreach (Control c in box.Controls[1].Controls) if (c.Text == "Nein") ((Button)c).PerformClick();
						return;
					}
					else if (!(f is CplYesNoAllMsgBox) && f.Visible && shown != null)
					{
						answer = f.Text;
						f.Close();
						return;
					}
			};
			Application.Idle += press;
			// The handler is removed in finally, so later tests do not get their forms answered or
			// closed.
			try { new NetCommands.AthCommands().TestDlg(null); }
			finally { Application.Idle -= press; }
			Assert.Equal(Main.getMsg("CPL_DCL_154", "Bestätigen") + "|" + msg, shown);
			Assert.NotNull(answer);
		}

		[Fact]
		public void DisposingADialogWritesNothingBack() => With(() =>
		{
			Main.cfgSet(new object[] { "*SAT_EXPORT*", "ORDER_ACT" }, new[] { "A-100" });
			var dlg = new BarSatExportDlg();
			// Disposing after the run must leave ORDER_ACT as it was set above.
			TestEnv.Run(dlg);
			dlg.Dispose();
			Assert.Equal(new[] { "A-100" }, GetStrings("*SAT_EXPORT*", "ORDER_ACT"));
		}, "*SAT_EXPORT*");
	}
}
