/*
 * Runs the elevation element dialogs and calls Main.elemCalc and the static field rules of
 * ElemDlg_Elevation on the example element of config/elem.dwg. The constructor opens the drawing,
 * keeps the current *ATH_ELEM*, *ELEM* and *ELEM_CALC* sections and loads those of cpl.cfg;
 * Dispose writes the kept ones back. Both first force a collection and wait for finalizers, so
 * write-backs of dialogs from earlier steps land before the sections are kept or restored. Calc
 * and Ext turn a calculation into the extents of named outlines.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Dialoge;
using Xunit;

namespace NetCommands.Tests
{
	/// <summary>The element dialogs of (ath_elem_elevation_dial) and (elem+), and the element calculation they draw.</summary>
	public class ElevationTests : IDisposable
	{
		static readonly string Config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../config/");
		static readonly string[] Sections = { "*ATH_ELEM*", "*ELEM*", "*ELEM_CALC*" };
		readonly DataItem[] _saved;

		/// <summary>Opens the example drawing and puts the example's element library and element into the configuration; Dispose sets them back.</summary>
		public ElevationTests()
		{
			// an element dialog writes its data back to the configuration when it is finalized: let that happen first
			GC.Collect();
			GC.WaitForPendingFinalizers();
			TestEnv.OpenDrawing(File.ReadAllText(Config + "elem.dwg"));
			var cfg = Main.dwgInfo(Config + "cpl.cfg");
			_saved = Array.ConvertAll(Sections, s => Main.cfgGet(s) == null ? null : new DataItem(Main.cfgGet(s)));
			foreach (var key in Sections) Main.cfgSet(key, cfg.get(key));
		}

		public void Dispose()
		{
			// Finalizers of this test's dialogs run before the sections are restored, so their
			// write-back cannot land on the restored configuration.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			for (int i = 0; i < Sections.Length; i++) Main.cfgSet(Sections[i], _saved[i]);
		}

		/// <summary>Raises the control's Validating, as leaving it does.</summary>
		static void Leave(Control c)
		{
			typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new CancelEventArgs() });
		}

		static string Elem(params object[] path)
		{
			string s = "";
			Main.cfgGet(new object[] { "*ELEM*" }.Concat(path).ToArray(), ref s);
			return s;
		}

		/// <summary>
		/// The dialog opens on field Rahmen, variant Zweiteilig and order 4711. Entry 1 of the list
		/// puts sub-field 0\1 in the tree; radio_fld_h sets cut H on 0\1 and on the DFL default
		/// while field 0 keeps G. The last tab holds the order, stored trimmed.
		/// </summary>
		[Fact]
		public void ElementDialogShowsTheElementAndWritesTheFieldsCutAndTheOrderBack()
		{
			var dlg = new ElemDlg_Elevation();
			string field = "", variant = "", order = "";
			TestEnv.Run(dlg, () =>
			{
				field = TestEnv.Ctl<ComboBox>(dlg, "cb_field").Text;
				variant = TestEnv.Ctl<ComboBox>(dlg, "cb_variant").Text;
				TestEnv.Ctl<ListBox>(dlg, "lb_obj_tab_elem").SelectedIndex = 1;
				TestEnv.Ctl<RadioButton>(dlg, "radio_fld_h").PerformClick();
				var tab = TestEnv.Ctl<TabControl>(dlg, "TabCtrl");
				tab.SelectedIndex = tab.TabCount - 1;
				var tb = TestEnv.Ctl<TextBox>(dlg, "tb_order");
				order = tb.Text;
				tb.Text = " 4712 ";
				Leave(tb);
			});
			Assert.Equal(1, dlg.m_ret);
			Assert.Equal(new[] { "Rahmen", "Zweiteilig", "4711" }, new[] { field, variant, order });
			Assert.Equal("0\\1", Elem("TREE", "0", "1", ""));
			Assert.Equal(new[] { "H", "H", "H" }, new[] { Elem("FIELD", "0\\1", "CUT", "TL"), Elem("FIELD", "0\\1", "CUT", "BR"), Elem("FIELD0", "DFL", "CUT", "CUT") });
			Assert.Equal("G", Elem("FIELD", "0", "CUT", "TL"));
			Assert.Contains("(\"ORDER\" . \"4712\")", TestEnv.SaveDrawing());
		}

		[Fact]
		public void ElementListWithEveryEntryGreyedKeepsTheClickedEntry()
		{
			// the parameter list of the element dialog greys every entry where no element is chosen
			var lb = new SolriNia.Controls.CplElemListbox();
			// The selection is set on a background thread joined with a limit of 5000 ms, so a
			// selection that never returns fails the test instead of blocking it.
			lb.Add("Rahmen");
			lb.Add("Flügel");
			lb.Enable(new[] { 0, 1 }, false);
			var click = new System.Threading.Thread(() => lb.SelectedIndex = 1) { IsBackground = true };
			click.Start();
			Assert.True(click.Join(5000));
			Assert.Equal(1, lb.SelectedIndex);
		}

		[Fact]
		public void ElementPlusDialogOpensOnTheElementAndChangesNothing()
		{
			// The element is compared as text before and after, so any write-back would show.
			string before = Main.cfgGet("*ELEM*").ToString();
			var dlg = new ElemPlusDlg_Elevation();
			TestEnv.Run(dlg);
			Assert.Equal(1, dlg.m_ret);
			Assert.Equal("Element", dlg.Text);
			Assert.Equal(before, Main.cfgGet("*ELEM*").ToString());
		}

		static Vertex3ArrayEx Calc(DataItem elem, ref DataItem frgl)
		{
			// elemCalc fills frgl with messages such as ERROR and res with the named outlines.
			var res = new Vertex3ArrayEx();
			Assert.True(Main.elemCalc(elem, ref frgl, ref res));
			return res;
		}

		static Point3d[] Ext(Vertex3ArrayEx res, string str)
		{
			// Only the first group of the result is searched; the first outline whose name matches
			// gives its lower and upper corners, and a name not found gives null.
			var l = res.getVertex2ArrayEx(0);
			for (int i = 0; i < l.len(); i++)
				if (l.getVertexArrayEx(i).getStr() == str)
				{
					Point3d a = null, b = null;
					l.getVertexArrayEx(i).getVl().extents(ref a, ref b);
					return new[] { a, b };
				}
			return null;
		}

		[Fact]
		public void CalculationSplitsTheFrameInsideAtTheBarIntoTheSubFieldsAndMirrorsTheWeatherSide()
		{
			var elem = new DataItem(Main.cfgGet("*ELEM*"));
			DataItem frgl = null;
			var res = Calc(elem, ref frgl);
			// frame 64 wide, bar 84 wide in the middle of the inside (64 .. 1186)
			var left = Ext(res, "FIELD\\0\\1");
			Assert.Equal(new[] { 64.0, 64.0, 583.0, 1436.0 }, new[] { left[0].x, left[0].y, left[1].x, left[1].y }.Select(v => Math.Round(v, 6)));
			Assert.Equal(667.0, Math.Round(Ext(res, "FIELD\\0\\2")[0].x, 6));
			Assert.Equal(625.0, Math.Round(Ext(res, "AXIS\\0")[0].x, 6));
			Assert.NotNull(Ext(res, "SASH\\0\\1"));
			Assert.NotNull(Ext(res, "SYMBOL\\0\\1"));
			Assert.Null(Ext(res, "SASH\\0\\2"));
			Assert.Null(frgl.get("ERROR"));

			// With VIEW 1 the element is mirrored, so field 0\1 ends at 1250 − 64 = 1186.
			elem.set("VIEW", 1);
			res = Calc(elem, ref frgl);
			Assert.Equal(1186.0, Math.Round(Ext(res, "FIELD\\0\\1")[1].x, 6));
		}

		[Fact]
		public void CalculationCutsAFrameTooWideForTheElementAndReportsIt()
		{
			var elem = new DataItem(Main.cfgGet("*ELEM*"));
			// Frames 600 wide on all four sides would overlap in an element 1250 wide; the
			// calculation reports FRAME and the field starts at 1250 / 3. elemCalcSet copies the
			// error into *ELEM_CALC*, and the last call clears it with an empty message set.
			foreach (var okt in new[] { "0", "2", "4", "6" }) elem.set(new object[] { "FIELD", "0", "FRAME", okt, "WIDTH" }, 600.0);
			DataItem frgl = null;
			var res = Calc(elem, ref frgl);
			string err = "";
			frgl.get("ERROR", ref err);
			Assert.Equal("FRAME", err);
			Assert.Equal(1250.0 / 3, Ext(res, "FIELD\\0\\1")[0].x, 6);
			Main.elemCalcSet(frgl, res);
			Assert.Equal("FRAME", Main.cfgGet(new object[] { "*ELEM_CALC*", "ERROR" }).Value);
			Main.elemCalcSet(new DataItem(), res);
		}

		[Fact]
		public void EqualClearWidthsPlaceTheBarsAndColinearAxesFollow()
		{
			// Axes 1 and 3 match in width 40 and position 0.2, so they are colinear; axis 2 is
			// not. elemAxisDloSet spreads the field of 1120 so the clear widths are equal, and
			// axis 3 follows axis 1.
			var gen = new DataItem();
			foreach (var (k, b0, div) in new[] { ("1", 40.0, 0.2), ("2", 80.0, 0.9), ("3", 40.0, 0.2) })
			{
				gen.set(new object[] { "FIELD", "F", "AXIS", k, "B0" }, b0);
				gen.set(new object[] { "FIELD", "F", "AXIS", k, "DIVIDE" }, div);
				gen.set(new object[] { "FIELD", "F", "AXIS", k, "ANGLE" }, Math.PI / 2);
			}
			string[] colin = null;
			Main.elemAxisColinear(ref colin, gen, "F", "1");
			Assert.Equal(new[] { "1", "3" }, colin);
			Main.elemAxisDloSet(gen, "F", 1120, new[] { "1", "2" }, true);
			double d1 = 0, d2 = 0, d3 = 0;
			gen.get(new object[] { "FIELD", "F", "AXIS", "1", "DIVIDE" }, ref d1);
			gen.get(new object[] { "FIELD", "F", "AXIS", "2", "DIVIDE" }, ref d2);
			gen.get(new object[] { "FIELD", "F", "AXIS", "3", "DIVIDE" }, ref d3);
			// clear width (1120 - 120) / 3: bar 1 at 333.3 + 20, bar 2 at 353.3 + 20 + 333.3 + 40
			Assert.Equal(new[] { 353.333, 746.667, 353.333 }, new[] { d1, d2, d3 }.Select(d => Math.Round(d * 1120, 3)));
		}

		[Fact]
		public void ADialogNeverSetUpWritesNothingBackWhenCollected()
		{
			// The first dialog is set up and held by GC.KeepAlive to the end; the second is never
			// set up, and SuppressFinalize keeps the collector from finalizing it later, so only
			// the reflective call runs its finalizer.
			var open = new ElemDlg_Elevation();
			open.DlgInit();
			var dropped = new ElemDlg_Elevation();
			GC.SuppressFinalize(dropped);
			// the element changes while the first dialog is open
			Main.cfgSet(new object[] { "*ELEM*", "FIELD", "0", "CUT", "TL" }, "V");
			// run the finalizer that the collector runs for the never set up dialog, at a known point
			typeof(ElemDlg_Elevation).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dropped, null);
			Assert.Equal("V", Elem("FIELD", "0", "CUT", "TL"));
			GC.KeepAlive(open);
		}

		[Fact]
		public void FieldRulesCompareCutsAndWidthsAndMapVariantsAndTreeOrder()
		{
			// Cuts are equal only when all four corners agree and CUT does not differ; widths B0
			// to B4 must all match. readDataItems loads the library before the tree, variants and
			// cogenial types are read.
			var cut = new DataItem();
			foreach (var k in new[] { "TL", "TR", "BL", "BR" }) cut.set(k, "G");
			Assert.True(ElemDlg_Elevation.ath_elem_cut_equal(cut));
			cut.set("BR", "V");
			Assert.False(ElemDlg_Elevation.ath_elem_cut_equal(cut));
			cut.set("BR", "G");
			cut.set("CUT", "H");
			Assert.False(ElemDlg_Elevation.ath_elem_cut_equal(cut));

			var w = new DataItem();
			foreach (var k in new[] { "B0", "B1", "B2", "B3", "B4" }) w.set(k, 60.0);
			Assert.True(ElemDlg_Elevation.ath_elem_fb_equal("B", w));
			w.set("B3", 61.0);
			Assert.False(ElemDlg_Elevation.ath_elem_fb_equal("B", w));

			ElemDlg_Elevation.readDataItems();
			var tree = ElemDlg_Elevation.cpl_elem_tree_obj(Main.cfgGet(new object[] { "*ELEM*", "TREE" }), new string[0], new CplMap_Unsorted<string[], string>());
			Assert.Equal(new[] { "0", "0\\1", "0\\2" }, tree.Values.ToArray());
			Assert.Equal(new[] { "Zweiteilig", "Einteilig" }, new[] { "1", "2" }.Select(v => { string l = ""; ElemDlg_Elevation.cpl_elem_variants("FRAME1").get(new object[] { v, "LABEL" }, ref l); return l; }));
			Assert.Equal(new[] { "FRAME2" }, ElemDlg_Elevation.cpl_elem_cogenial("FRAME1"));
		}

		[Fact]
		public void CompoundFieldPassesAValueToItsPart()
		{
			// Field C is declared compound, so B0 set on field 0 reaches its part F\1 and the
			// default for type A in FIELD0.
			Main.cfgSet(new object[] { "*ATH_ELEM*", "ELEVATION", "C", "", "COMPOUND" }, 1);
			var elem = new DataItem();
			elem.set(new object[] { "TREE", "0", "" }, "F");
			elem.set(new object[] { "TREE", "0", "1", "" }, "F\\1");
			elem.set(new object[] { "FIELD", "F", "OBJ" }, "C");
			elem.set(new object[] { "FIELD", "F\\1", "OBJ" }, "A");
			Main.cfgSet("*ELEM*", elem);
			ElemDlg_Elevation.readDataItems();
			ElemDlg_Elevation.ath_elem_field_set(new[] { "0" }, new[] { "B0" }, 50.0);
			double part = 0, type = 0;
			Main.cfgGet(new object[] { "*ELEM*", "FIELD", "F\\1", "B0" }, ref part);
			Main.cfgGet(new object[] { "*ELEM*", "FIELD0", "A", "B0" }, ref type);
			Assert.Equal((50.0, 50.0), (part, type));
		}
	}
}
