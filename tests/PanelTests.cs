/*
 * Tests for the panel dialogs, run against a panel drawing and the shipped configuration. Each
 * dialog test goes through With, which opens a drawing and loads the listed configuration sections
 * from cpl.cfg. The test then drives the dialog's controls inside TestEnv.Run and asserts on what
 * was written to the picked panel's data or to the configuration. Panel and Layer assemble the
 * text of a one-panel drawing, so a test can pass its own layer stack to With in place of
 * config/panel.dwg. The remaining facts call the panel rule methods directly with hand-built
 * DataItem trees and check their results.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using LanlaVo;
using SolriNia.Dialoge;
using Xunit;

namespace NetCommands.Tests
{
	/// <summary>The panel dialogs on config/panel.dwg and the shipped configuration's block of theirs, and the panel rules they rest on.</summary>
	public class PanelTests
	{
		/// <summary>
		/// With overwrites and later restores only these sections, so a configuration value a test
		/// writes anywhere else stays in place for the tests after it.
		/// </summary>
		static readonly string[] Sections = { "*PANEL_EDIT*", "PANEL_CS_DIM", "*PANEL_EXT*", "*BGLA*", "*DIM_BGLA*", "*LDR*", "*LDR_PARM*",
			"*DL_SLD*", "*HZ_KLOTZ*", "*HZ_FOLIE*", "*HZ_BLECH*", "*ACAD*", "*ATH_BAR*" };

		/// <summary>Runs the test on the drawing (config/panel.dwg where none is given) with the sections as shipped, and sets them back after it.</summary>
		static void With(Action test, string drawing = null)
		{
			// The test output directory; config/panel.dwg and cpl.cfg are found relative to it.
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// A given drawing is the drawing's text itself, as Panel builds it, not a path; only
			// the default one is read from a file.
			TestEnv.OpenDrawing(drawing ?? File.ReadAllText(Path.Combine(dir, "..", "..", "config", "panel.dwg")));
			DataItem shipped = Main.dwgInfo(Path.Combine(dir, "cpl.cfg"));
			// Captured before the overwrite, index for index with Sections, so the finally block
			// can put each section back.
			DataItem[] saved = Array.ConvertAll(Sections, s => Main.cfgGet(s));
			// Every listed section is replaced, whether or not the test touches it, so each test
			// starts from the shipped values.
			foreach (string s in Sections) Main.cfgSet(s, shipped.get(s));
			// The restore runs even when an assertion throws, so a failing test does not leave its
			// changes behind for the next one.
			try { test(); }
			finally { for (int i = 0; i < Sections.Length; i++) Main.cfgSet(Sections[i], saved[i]); }
		}

		/// <summary>A picked panel of the layers given as (material, thickness, more entries of the layer).</summary>
		static string Panel(params string[] layers)
		{
			// Each layer is wrapped as (index entries) with indexes from 0 in the order given. For
			// example, two layers give " (0 (\"MAT\" . \"GLASS\") (\"D\" . 6.0)) (1 ...)".
			string sn = string.Concat(layers.Select((l, i) => " (" + i + " " + l + ")"));
			// One entity of type PANEL whose "" entry carries the header (name P, INSUNIT 4) and
			// whose SN entry holds the layers; the second line lists #e1 as the selection.
			return "(1 (\"TYPE\" . \"PANEL\") (\"\" (\"TYPE\" . \"PANEL\") (\"NAME\" . \"P\") (\"INSUNIT\" . 4)) (\"SN\"" + sn + "))\n(\"SELECTION\" . #(#e1))";
		}

		/// <summary>
		/// D is written with one decimal in the invariant culture, so 6 becomes 6.0 with a point
		/// under any locale. The more entries follow inside the same layer.
		/// </summary>
		static string Layer(string mat, double d, string more = "") => "(\"MAT\" . \"" + mat + "\") (\"D\" . " + d.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + ")" + more;

		/// <summary>The picked panel's data at the path.</summary>
		static DataItem PanelData(params object[] path)
		{
			// editObj fills e by reference; the assertion fails the test when no PANEL is picked.
			Ename e = new Ename();
			Assert.True(Main.editObj(ref e, "PANEL"));
			// Opened read-only, so reading a path here never changes the panel.
			return DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kRead, e).get(path);
		}

		/// <summary>The layers of the picked panel.</summary>
		static DataItem Layers() => PanelData("SN");

		/// <summary>
		/// The default stays when cfgGet finds nothing, so a 0 or null result cannot tell an absent
		/// entry from a stored default.
		/// </summary>
		static T Get<T>(params object[] path) { T v = default(T); Main.cfgGet(path, ref v); return v; }

		[Fact]
		public void PanelEditShowsTheLayersAndWritesTheChangedOnesBack() => With(() =>
		{
			var dlg = new PanelEditDlg();
			string[] mats = null;
			// Run returns the dialog's result after the callback has worked on the open dialog.
			Assert.Equal(DialogResult.OK, TestEnv.Run(dlg, () =>
			{
				var grid = TestEnv.Ctl<DataGridView>(dlg, "sn_lst_dgv");
				mats = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value).ToArray();
				// The same label reads 30 once layer 1 is raised from 16 to 18 in
				// ThickerSpaceWidensItsSeal, so it follows the layers' thicknesses.
				Assert.Equal("28", TestEnv.Ctl<Label>(dlg, "gd_lbl").Text);
				TestEnv.Ctl<CheckBox>(dlg, "eval_chk").Checked = false;
				TestEnv.Ctl<TabControl>(dlg, "TabCtrl").SelectedIndex = 2;
				var order = TestEnv.Ctl<TextBox>(dlg, "order_tb");
				order.Text = " G-430 ";
				// Raises validation on the controls so the edited order text is written; the
				// padded " G-430 " is expected back trimmed.
				dlg.ValidateChildren();
			}));
			Assert.Equal(new[] { "* Glas", "* SZR", "* Glas" }, mats);
			// Saving and reopening makes the assertions below read what reached the drawing, not
			// the dialog's memory.
			TestEnv.OpenDrawing(TestEnv.SaveDrawing());
			// Starts at 1 so that reading 0 proves the entry was written.
			int eval = 1;
			Assert.True(Layers().get(0, "EVAL", ref eval));
			Assert.Equal(0, eval);
			// The "" key is the panel's header entry, as in the record Panel builds.
			Assert.Equal("G-430", PanelData("", "ORDER").Value);
		});

		[Fact]
		public void CsDimensionsKeepTheChosenOnes() => With(() =>
		{
			var dlg = new PanelCsDimDlg();
			TestEnv.Run(dlg, () =>
			{
				Assert.True(TestEnv.Ctl<CheckBox>(dlg, "sn_chk").Checked);
				TestEnv.Ctl<CheckBox>(dlg, "step_chk").Checked = true;
				// Unchecking removes the LEN entry, while checking STEP stores 1 and the untouched
				// SN entry stays.
				TestEnv.Ctl<CheckBox>(dlg, "len_chk").Checked = false;
			});
			Assert.Equal(1, Get<int>("PANEL_CS_DIM", "STEP"));
			Assert.Null(Main.cfgGet(new object[] { "PANEL_CS_DIM", "LEN" }));
			Assert.NotNull(Main.cfgGet(new object[] { "PANEL_CS_DIM", "SN" }));
		});

		[Fact]
		public void SealSelectionKeepsTheChosenSealAndItsSection() => With(() =>
		{
			var dlg = new PanelSealSelectDlg();
			string[] names = null;
			TestEnv.Run(dlg, () =>
			{
				var lb = TestEnv.Ctl<ListBox>(dlg, "name_lb");
				names = lb.Items.Cast<string>().ToArray();
				// Selecting the fourth of the listed names is what stores THERMIX below.
				lb.SelectedIndex = 3;
			});
			Assert.Equal(1, dlg.m_ret);
			Assert.Equal(8, names.Length);
			Assert.Equal("THERMIX", Get<string>("*PANEL_EDIT*", "SEAL", "NAME"));
			Vertex2Array vl = new Vertex2Array();
			Assert.True(Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "DATA", "BT", "1", "VL" }, ref vl));
			// The first polyline of the chosen seal's section reaches x = 16.0, checked to 6
			// decimals.
			Assert.Equal(16.0, Main.gVlExtmaxX(vl.getVertexArray(0)), 6);
		});

		[Fact]
		public void WorkshopKeepsViewSheetsAndLabelsOfTheExtraction() => With(() =>
		{
			var dlg = new PanelWorkshopDlg();
			string parts = null;
			TestEnv.Run(dlg, () =>
			{
				parts = TestEnv.Ctl<Label>(dlg, "lbl_parts").Text;
				// PerformClick raises the radio button's click as a user would, which stores VIEW
				// 0.
				TestEnv.Ctl<RadioButton>(dlg, "radio_sr").PerformClick();
				TestEnv.Ctl<CheckBox>(dlg, "chk_sheet").Checked = true;
				TestEnv.Ctl<CheckBox>(dlg, "chk_is_name").Checked = true;
			});
			Assert.Equal("2 Teil(e)", parts);
			Assert.Equal(0, Get<int>("*PANEL_EXT*", "VIEW"));
			Assert.Equal(1, Get<int>("*PANEL_EXT*", "SHEET"));
			Assert.Equal(new[] { "F-10" }, Get<string[]>("*PANEL_EXT*", "ACT_ORDER"));
			Assert.Equal(new[] { "1", "2" }, Get<string[]>("*PANEL_EXT*", "ACT_POSITION"));
		});

		[Fact]
		public void WorkshopLabelKeepsItsDimensionsWhereNoOtherPartIsLeft() => With(() =>
		{
			// With IS_TXT on, the three clicks turn the name on and then leave neither name nor
			// position on, after which IS_DIM must be 1.
			Main.cfgSet(new object[] { "*PANEL_EXT*", "LABEL", "IS_TXT" }, 1);
			var dlg = new PanelWorkshopDlg();
			TestEnv.Run(dlg, () =>
			{
				foreach (var (name, on) in new[] { ("chk_is_name", true), ("chk_is_pos", false), ("chk_is_name", false) })
					TestEnv.Ctl<CheckBox>(dlg, name).Checked = on;
			});
			Assert.Equal(1, Get<int>("*BGLA*", "IS_DIM"));
		});

		[Fact]
		public void SlideSelectionPagesToTheChosenSymbolAndTakesADoubleClickedTile() => With(() =>
		{
			// The fifth argument is the symbol to open on;
			// SlideSelectionOpenedPastItsLastSymbolStandsOnTheLast passes 99 there.
			var dlg = new DlSlide9Dlg("", "*DIM_BGLA*", 0, "PANEL", 0, "");
			string label = null;
			bool prev = false;
			int page = 0;
			int[] items = null;
			double[] sides = null;
			Assert.Equal(DialogResult.OK, TestEnv.Run(dlg, () =>
			{
				// Index 12 is stored as N 13, one above the list index, and its page is PAGE 1
				// with the previous button enabled.
				TestEnv.Ctl<ListBox>(dlg, "lb_txt_lst").SelectedIndex = 12;
				label = TestEnv.Ctl<Label>(dlg, "lbl_text").Text;
				prev = TestEnv.Ctl<Button>(dlg, "btn_prev").Enabled;
				page = Get<int>("*DL_SLD*", "PAGE");
				// The page's frames 37, 21, 2, 18, 3 (a rhombus) and 19: the divided ones with their dividing line.
				items = Enumerable.Range(0, 6).Select(i => TestEnv.Ctl<SolriNia.Controls.CplDisplayImage>(dlg, "img" + i).gdx().lenGet()).ToArray();
				VertexArray rhombus = TestEnv.Ctl<SolriNia.Controls.CplDisplayImage>(dlg, "img4").gdx().getDisplayList()[0].geomVl;
				// Each vertex's bulge length is rounded to 6 decimals before Distinct, so four
				// equal sides collapse to the single value asserted below.
				sides = Enumerable.Range(0, rhombus.len()).Select(i => Math.Round(rhombus.getVertex(i).bulgLen(), 6)).Distinct().ToArray();
				// OnDoubleClick is protected, so reflection raises it; the run returns OK although
				// btn_Cancel is named, because the double-click closes the dialog first.
				typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(TestEnv.Ctl<Control>(dlg, "img4"), new object[] { EventArgs.Empty });
			}, "btn_Cancel"));
			Assert.Equal("Kreis, geteilt", label);
			Assert.True(prev);
			Assert.Equal(1, page);
			Assert.Equal(13, Get<int>("*DL_SLD*", "N"));
			Assert.Equal(new[] { 2, 2, 1, 2, 1, 2 }, items);
			Assert.Single(sides);
			// The symbols kept for the CAD side read back from the configuration as the host writes it on exit.
			string file = Path.GetTempFileName();
			// The section's text goes to a temporary file and is parsed back with dwgInfo; SYM_LST
			// entries are compared by their text.
			File.WriteAllText(file, Main.cfgGet("*DL_SLD*").ToString());
			DataItem[] kept = null, read = null;
			Assert.True(Main.cfgGet(new object[] { "*DL_SLD*", "SYM_LST" }, ref kept) && Main.dwgInfo(file).get("SYM_LST", ref read));
			Assert.Equal(kept.Select(d => d.ToString()), read.Select(d => d.ToString()));
		});

		[Fact]
		public void SlideSelectionOpenedPastItsLastSymbolStandsOnTheLast() => With(() =>
		{
			// 99 lies past the last symbol, and the list is expected to select index count - 1.
			var dlg = new DlSlide9Dlg("", "*DIM_BGLA*", 0, "PANEL", 99, "");
			int count = 0, selected = -1;
			Assert.Equal(DialogResult.Cancel, TestEnv.Run(dlg, () =>
			{
				var lb = TestEnv.Ctl<ListBox>(dlg, "lb_txt_lst");
				count = lb.Items.Count;
				selected = lb.SelectedIndex;
			}, "btn_Cancel"));
			Assert.True(count > 0);
			Assert.Equal(count - 1, selected);
		});

		[Fact]
		public void ThickerSpaceWidensItsSeal() => With(() =>
		{
			var dlg = new PanelEditDlg();
			string total = null;
			TestEnv.Run(dlg, () =>
			{
				var grid = TestEnv.Ctl<SolriNia.Controls.CplDataGridView>(dlg, "sn_lst_dgv");
				// The current cell must be on row 1 before the edit so the end-edit handler works
				// on that row.
				grid.CurrentCell = grid.Rows[1].Cells[0];
				grid.setVal(1, 0, 18.0);
				// OnCellEndEdit is protected; raising it with column 0 and row 1 applies the value
				// setVal put in the cell.
				typeof(DataGridView).GetMethod("OnCellEndEdit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 1) });
				total = TestEnv.Ctl<Label>(dlg, "gd_lbl").Text;
			});
			double d = 0, szr = 0;
			// Both the layer's D and its seal's SZR must follow the new 18.
			Assert.True(Layers().get(1, "D", ref d) && Layers().get(1, "SEAL", "SZR", ref szr));
			Assert.Equal(18.0, d);
			Assert.Equal(18.0, szr);
			Assert.Equal("30", total);
		});

		[Fact]
		public void DoubleSealOfASingleSpaceBecomesItsSingleSeal() => With(() =>
		{
			// SNR is set to 1, the index of the space layer in the panel passed below.
			Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, 1);
			var dlg = new PanelEditDlg();
			TestEnv.Run(dlg, () =>
			{
				var grid = TestEnv.Ctl<SolriNia.Controls.CplDataGridView>(dlg, "sn_lst_dgv");
				grid.CurrentCell = grid.Rows[1].Cells[0];
				grid.setVal(1, 0, 18.0);
				typeof(DataGridView).GetMethod("OnCellEndEdit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 1) });
			});
			double szr = 0;
			Assert.True(Layers().get(1, "SEAL", "SZR", ref szr));
			Assert.Equal(18.0, szr);
			// The ITS_3 seal with SZR 16 is replaced by ITS. In
			// SealsOfTwoSpacesOfferTheirSingleSeal, each _3 seal has ASSOC naming its single seal.
			Assert.Equal("ITS", Layers().get(new object[] { 1, "SEAL", "NAME" }).Value);
		}, Panel(Layer("GLASS", 6), Layer("SPACE", 16, " (\"SEAL\" (\"TYPE\" . \"SEAL\") (\"NAME\" . \"ITS_3\") (\"SZR\" . 16.0))"), Layer("GLASS", 6)));

		[Theory]
		[InlineData("SPACE", "GLASS", "GLASS", "SZR als äußere Schicht")]
		[InlineData("GLASS", "SPACE", "SPACE", "SZR als äußere Schicht")]
		[InlineData("GLASS", "SPACE", "GLASS", "")]
		public void SpacersOutsideOrSideBySideAreReported(string a, string b, string c, string msg) => With(() =>
		{
			var dlg = new PanelEditDlg();
			string shown = null;
			TestEnv.Run(dlg, () => shown = TestEnv.Ctl<Label>(dlg, "msg_lbl").Text);
			Assert.Equal(msg, shown);
		}, Panel(Layer(a, 6), Layer(b, 16), Layer(c, 6)));

		[Fact]
		public void SpacersSideBySideInsideAreReported() => With(() =>
		{
			var dlg = new PanelEditDlg();
			string shown = null;
			TestEnv.Run(dlg, () => shown = TestEnv.Ctl<Label>(dlg, "msg_lbl").Text);
			Assert.Equal("SZR als benachbarte Schicht", shown);
		}, Panel(Layer("GLASS", 6), Layer("SPACE", 8), Layer("SPACE", 8), Layer("GLASS", 6)));

		[Fact]
		public void ResinStaysOnlyBetweenTwoSheets() => With(() =>
		{
			TestEnv.Run(new PanelEditDlg());
			string resin = "";
			Assert.True(Layers().get(1, "RESIN", ref resin));
			// Layer 1 lies between sheets 0 and 2 and keeps its resin, but layer 2 is the last
			// layer and loses it.
			Assert.False(Layers().get(2, "RESIN", ref resin));
		}, Panel(Layer("GLASS", 4), Layer("GLASS", 4, " (\"RESIN\" . \"GH\")"), Layer("GLASS", 4, " (\"RESIN\" . \"GH\")")));

		[Fact]
		public void RestoredOlderPanelMovesItsLabelIntoItsSection() => With(() =>
		{
			// init() runs where the CAD side's library restores the panel (LspDlg.ObjRestore gives 1), which it is not here.
			typeof(PanelEditDlg).GetMethod("init", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(new PanelEditDlg(), null);
			// The label that sat beside SN in the record must now be read from the "" header
			// entry.
			Assert.Equal("Süd", PanelData("", "LABEL").Value);
		}, Panel(Layer("GLASS", 6), Layer("SPACE", 16), Layer("GLASS", 6)).Replace("(\"SN\"", "(\"LABEL\" . \"Süd\") (\"SN\""));

		[Fact]
		public void GlassEdgeComesWithItsAngleAndGoesWithItsChamfer() => With(() =>
		{
			Main.cfgSet(new object[] { "*PANEL_EDIT*", "MODE" }, "EXTEND");
			var dlg = new PanelEditDlg();
			TestEnv.Run(dlg, () => TestEnv.Ctl<CheckBox>(dlg, "is_edge_chk").Checked = true);
			string edge = ""; double ang = 0;
			Assert.True(Layers().get(0, "EDGE", ref edge) && Layers().get(0, "EDGE_ANG", ref ang));
			Assert.Equal("K90", edge);
			// K90 comes with an angle of 90 degrees, π/2 in radians.
			Assert.Equal(Math.PI / 2, ang, 9);
			TestEnv.Run(dlg = new PanelEditDlg(), () =>
			{
				TestEnv.Ctl<CheckBox>(dlg, "is_chamfer1_chk").Checked = true;
				TestEnv.Ctl<CheckBox>(dlg, "is_edge_chk").Checked = false;
			});
			// After the chamfer is checked and the edge unchecked, neither the chamfer nor the
			// edge entry is left.
			Assert.Null(Layers().get(0, "CHAMFER"));
			Assert.Null(Layers().get(0, "EDGE"));
		}, Panel(Layer("GLASS", 6), Layer("SPACE", 16), Layer("GLASS", 6)));

		[Fact]
		public void LowestSheetOnASpaceCanBeASandwich() => With(() =>
		{
			Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, 0);
			var dlg = new PanelEditDlg();
			bool enabled = false;
			// Layer 0 is an aluminium sheet over the space at index 1, and with SNR 0 the sandwich
			// box must be enabled.
			TestEnv.Run(dlg, () => enabled = TestEnv.Ctl<CheckBox>(dlg, "is_sandwich_chk").Enabled);
			Assert.True(enabled);
		}, Panel(Layer("AL", 2, " (\"GEN\" (\"TYPE\" . \"BLECH\") (\"MAT\" . \"AL\") (\"D\" . 2.0) (\"R\" . 2.0))"),
			Layer("SPACE", 16), Layer("GLASS", 6), Layer("GLASS", 6)));

		[Fact]
		public void SpaceFilledGetsTheFoilOfItsFilling() => With(() =>
		{
			Main.cfgSet(new object[] { "*PANEL_EDIT*", "MODE" }, "EXTEND");
			Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, 1);
			var dlg = new PanelEditDlg();
			TestEnv.Run(dlg, () => TestEnv.Ctl<CheckBox>(dlg, "is_fill_chk").Checked = true);
			string label = "";
			Assert.True(Layers().get(1, "GEN", "LABEL", ref label));
			// In this C# literal each \\ is a single backslash in the stored label.
			Assert.Equal("49\\Argon|44\\Argon", label);
			Assert.Equal("FOLIE", Layers().get(new object[] { 1, "GEN", "TYPE" }).Value);
		}, Panel(Layer("GLASS", 6), Layer("SPACE", 16), Layer("GLASS", 6)));

		[Fact]
		public void LayersAreCompletedAsTheirMaterialsNeed()
		{
			var sn = new DataItem();
			// The layers sit under the sparse keys 2, 5, 9 and 12, and key 2 has no MAT of its
			// own.
			sn.set(new object[] { 2, "D" }, 3.0);
			sn.set(new object[] { 2, "GEN" }, Main.panelFoGen("GLASS", 3.0));
			sn.set(new object[] { 2, "EDGE" }, "K90");
			sn.set(new object[] { 5, "MAT" }, "GLASS"); sn.set(new object[] { 5, "D" }, 6.0); sn.set(new object[] { 5, "FILL" }, "ARGON");
			sn.set(new object[] { 9, "MAT" }, "SPACE"); sn.set(new object[] { 9, "D" }, 12.0);
			sn.set(new object[] { 12, "MAT" }, "AL"); sn.set(new object[] { 12, "D" }, 2.0);
			DataItem r = PanelEditDlg.ath_panel_sn_gen(sn);
			object[] keys = new object[0];
			r.getKeyList(ref keys);
			// The result is renumbered to the consecutive keys 0 to 3.
			Assert.Equal(new object[] { 0, 1, 2, 3 }, keys);
			Assert.Equal("AL", r.get(new object[] { 0, "MAT" }).Value);
			Assert.Equal("BLECH", r.get(new object[] { 0, "GEN", "TYPE" }).Value);
			Assert.Null(r.get(new object[] { 0, "EDGE" }));
			Assert.Null(r.get(new object[] { 1, "FILL" }));
			Assert.Equal("FOLIE", r.get(new object[] { 1, "GEN", "TYPE" }).Value);
			Assert.Equal("KLOTZ", r.get(new object[] { 2, "SEAL", "TYPE" }).Value);
			Assert.Equal(12.0, r.get(new object[] { 2, "SEAL", "H" }).Value);
			Assert.Equal("FOLIE", r.get(new object[] { 2, "GEN", "TYPE" }).Value);
			Assert.Equal("BLECH", r.get(new object[] { 3, "GEN", "TYPE" }).Value);
		}

		[Fact]
		public void SpacerBlockIsNarrowInFeetAndInchesAndLeavesItsPresetAlone() => With(() =>
		{
			// The preset section is emptied first, and it must still be null at the end, so
			// generating a block writes no preset.
			Main.cfgSet("*HZ_KLOTZ*", null);
			DataItem mm = PanelEditDlg.ath_panel_klotz_gen(12, "B1");
			// In AutoCAD's variables, INSUNITS 1 is inches and LUNITS 4 is architectural units;
			// with them the width 12 becomes 7 while H stays 12.
			Main.acadSetVar("INSUNITS", 1);
			Main.acadSetVar("LUNITS", 4);
			DataItem ft = PanelEditDlg.ath_panel_klotz_gen(12, "");
			Assert.Equal(12.0, mm.get("B").Value);
			Assert.Equal("B1", mm.get("SUFFIX").Value);
			Assert.Equal("KLOTZ", mm.get("TYPE").Value);
			Assert.Equal(7.0, ft.get("B").Value);
			Assert.Equal(12.0, ft.get("H").Value);
			Assert.NotEqual(mm.get("TXTGEN").Value, ft.get("TXTGEN").Value);
			Assert.Null(Main.cfgGet("*HZ_KLOTZ*"));
		});

		[Fact]
		public void SealsOfTwoSpacesOfferTheirSingleSeal()
		{
			// One space offers 8 seals and two spaces offer 16: each of the 8 names gains a _3
			// twin with ASSOC the name and SZR 2.
			Assert.Equal(8, PanelSealSelectDlg.ath_panel_seal_lst(1, "-1").Count);
			DataItem lst = PanelSealSelectDlg.ath_panel_seal_lst(2, "-1");
			Assert.Equal(16, lst.Count);
			foreach (string k in new[] { "ITS", "SWISS", "SWISSV", "THERMIX", "TPS", "STHG", "STEEL", "ALU" })
			{
				Assert.Equal(k, lst.get(new object[] { k + "_3", "ASSOC" }).Value);
				Assert.Equal(2, lst.get(new object[] { k + "_3", "SZR" }).Value);
			}
		}

		[Fact]
		public void SealSizesSpanBothSpacesOfATripleGlazing()
		{
			var sn = new DataItem();
			string[] mats = { "GLASS", "SPACE", "GLASS", "SPACE", "GLASS" };
			double[] d = { 4, 14, 5, 12, 4 };
			for (int i = 0; i < mats.Length; i++) { sn.set(new object[] { i, "MAT" }, mats[i]); sn.set(new object[] { i, "D" }, d[i]); }
			// The first value is the asked space's own thickness: 14 for layer 1 and 12 for layer
			// 3. Layer 2 is glass, so it returns an empty list.
			Assert.Equal(new double[] { 14, 5, 3, 12, 2 }, Ath.panelSealInit(1, sn));
			Assert.Equal(new double[] { 12, 3, 3, 12, 1 }, Ath.panelSealInit(3, sn));
			Assert.Empty(Ath.panelSealInit(2, sn));
			// The two calls differ only in the fourth argument; 5 matches the array's first entry
			// and passes, 4 fails.
			Assert.True(Ath.panelTestSeal(new double[] { 5, 3, 12, 2 }, 14, 3, 5, 12));
			Assert.False(Ath.panelTestSeal(new double[] { 5, 3, 12, 2 }, 14, 3, 4, 12));
		}

		[Theory]
		[InlineData(0, 0, 0, 2)]
		[InlineData(1, 0, 0, 5)]
		[InlineData(0, 0, 1, 8)]
		[InlineData(1, 1, 1, 3)]
		public void WorkshopCountsPanelsBySheetsAndLayers(int sheet, int only, int eval, int parts) => With(() =>
		{
			// PANELS is cleared so only the two panels below are counted. They are told apart by
			// e0 and carry SHEET 1 with EVAL 3 and SHEET 2 with EVAL 2.
			Main.cfgSet(new object[] { "*PANEL_EXT*", "PANELS" }, null);
			Main.cfgSet(new object[] { "*PANEL_EXT*", "PANELS", new Ename { e0 = 1, e1 = 1 }, "SHEET" }, 1);
			Main.cfgSet(new object[] { "*PANEL_EXT*", "PANELS", new Ename { e0 = 1, e1 = 1 }, "EVAL" }, 3);
			Main.cfgSet(new object[] { "*PANEL_EXT*", "PANELS", new Ename { e0 = 2, e1 = 1 }, "SHEET" }, 2);
			Main.cfgSet(new object[] { "*PANEL_EXT*", "PANELS", new Ename { e0 = 2, e1 = 1 }, "EVAL" }, 2);
			Main.cfgSet(new object[] { "*PANEL_EXT*", "SHEET" }, sheet);
			Main.cfgSet(new object[] { "*PANEL_EXT*", "SHEET_ONLY" }, only);
			Main.cfgSet(new object[] { "*PANEL_EXT*", "EVAL" }, eval);
			Assert.Equal(parts, PanelWorkshopDlg.ath_panel_workshop_parts());
		});

		[Theory]
		[InlineData(new string[0], 0, 0)]
		[InlineData(new[] { "IS_LABEL" }, 6, 0)]
		[InlineData(new[] { "IS_ANR" }, 6, 4)]
		[InlineData(new[] { "IS_ANR", "IS_POS" }, 6, 9)]
		public void LabelSymbolsFollowTheChosenParts(string[] parts, int leaders, int symbols) => With(() =>
		{
			// The section is emptied so only the parts listed in the case are on.
			Main.cfgSet("*BGLA*", null);
			foreach (string p in parts) Main.cfgSet(new object[] { "*BGLA*", p }, 1);
			string[] keys = new string[0];
			PanelWorkshopDlg.ath_panel_workshop_sym_lst().getKeyList(ref keys);
			// Leader and symbol entries are counted by their key prefixes; with no part chosen,
			// neither is produced.
			Assert.Equal(leaders, keys.Count(k => k.StartsWith("ATH_LDR")));
			Assert.Equal(symbols, keys.Count(k => k.StartsWith("POS_SYM")));
		});
	}
}
