/*
 * Drives the hole, banister, weld and section symbol dialogs through TestEnv and checks what they
 * write into the configuration, the attribute managers and the picked drawing objects. Most tests
 * open the shared Drawing, clear the dialog's configuration section so it starts from its own
 * defaults, run the dialog with a callback that works its controls, and then read the results.
 * Where a result must be stored with the drawing, the drawing is saved and reopened before Obj
 * reads it. The system layer's hatch, a weld label and the dimension styles are put back in
 * finally blocks, so later tests see them as before.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Dialoge;
using Xunit;

namespace NetCommands.Tests
{
	/// <summary>The construction dialogs (hole, banister, weld, section symbol) and the rules they rest on.</summary>
	public class ConstructionTests
	{
		/// <summary>A hole of three drills, a banister and a section symbol, all picked.</summary>
		const string Drawing = "(1 (\"TYPE\" . \"HOLE\") (\"\" (\"TYPE\" . \"HOLE\") (\"NAME\" . \"H1\")) (\"BT\"\n"
			+ " (\"1\" (\"GEN\" (\"TYPE\" . \"DRILL\") (\"D\" . 12.0)))\n"
			+ " (\"2\" (\"MOV\" . #p(50 0 0)) (\"GEN\" (\"TYPE\" . \"DRILL\") (\"D\" . 8.0)))\n"
			+ " (\"3\" (\"MOV\" . #p(90 0 0)) (\"GEN\" (\"TYPE\" . \"DRILL\") (\"D\" . 6.0)))))\n"
			+ "(2 (\"TYPE\" . \"BANISTER\") (\"\" (\"NAME\" . \"B1\")))\n(3 (\"TYPE\" . \"CSSYM\") (\"\" (\"NAME\" . \"S1\")))\n"
			+ "(\"SELECTION\" . #(#e1 #e2 #e3))";

		/// <summary>Types the text into the box and leaves it, as the user does, so that it is validated.</summary>
		static void Type(Form dlg, string box, string text)
		{
			// Focusing the box and then btn_Help makes the box lose focus, which raises its
			// Validating as tabbing out does; Modified is set so the box counts as edited.
			var tb = TestEnv.Ctl<TextBox>(dlg, box);
			tb.Focus();
			tb.Text = text;
			tb.Modified = true;
			TestEnv.Ctl<Button>(dlg, "btn_Help").Focus();
		}

		/// <summary>The data of the picked object of that type.</summary>
		static DtaFilePointer Obj(string type)
		{
			// The assertion stops the test when no object of that type is picked. Each call opens
			// a new read-write pointer, so several calls in one assertion each read the object
			// afresh.
			Ename e = new Ename();
			Assert.True(Main.editObj(ref e, type));
			return DtaFilePointer.open(DtaType.kDtaEname, DtaFilePointer.kReadWrite, e);
		}

		/// <summary>The closed polygon through the points x, y, x, y, ….</summary>
		static VertexArray Poly(params double[] xy)
		{
			var vl = new VertexArray();
			// Each step joins one point to the next, and the modulo wraps the last point to the
			// first: for four points (eight values) i = 6 joins xy[6], xy[7] to xy[0], xy[1] and
			// closes the polygon. The values must come in pairs.
			for (int i = 0; i < xy.Length; i += 2)
				vl.append(new Vertex(new Point3d(xy[i], xy[i + 1]), new Point3d(xy[(i + 2) % xy.Length], xy[(i + 3) % xy.Length])));
			return vl;
		}

		/// <summary>
		/// The list names the three drills by diameter in key order. The typed offsets land on
		/// contour 1, both as its MOV point and as an MTX matrix that takes the origin to that
		/// point. Saving and reopening shows both are stored, and the hole keeps its name.
		/// </summary>
		[Fact]
		public void HoleDialogMovesTheChosenContourOfThePickedHole()
		{
			TestEnv.OpenDrawing(Drawing);
			// Clearing *HOLE* drops any contour choice left from an earlier run, so the dialog
			// starts on its default.
			Main.cfgSet("*HOLE*", null);
			var dlg = new HoleDlg();
			Assert.Equal(DialogResult.OK, TestEnv.Run(dlg, () =>
			{
				Assert.Equal(new object[] { "Bohrung 12", "Bohrung 8", "Bohrung 6" }, new System.Collections.ArrayList(TestEnv.Ctl<ListBox>(dlg, "holeLstLb").Items).ToArray());
				Type(dlg, "movxTb", "15");
				Type(dlg, "movyTb", "45");
			}));
			Assert.Equal(1, dlg.m_ret);
			TestEnv.OpenDrawing(TestEnv.SaveDrawing());
			Point3d mov = null;
			Matrix3d mtx = null;
			Assert.True(Obj("HOLE").get(new object[] { "BT", "1", "MOV" }, ref mov) && Obj("HOLE").get(new object[] { "BT", "1", "MTX" }, ref mtx));
			Assert.Equal("(15,45,0)", mov.ToString());
			Assert.Equal("(15,45,0)", new Point3d().transformBy(mtx).ToString());
			Assert.Equal("H1", Obj("HOLE").get(new object[] { "", "NAME" }).Value);
		}

		[Fact]
		public void HoleWithoutAHatchTakesTheSystemLayersHatchAngleAndScale()
		{
			TestEnv.OpenDrawing(Drawing);
			Main.cfgSet("*HOLE*", null);
			// The whole hatch entry is kept and written back in finally, so 0.5 and 2.0 under keys
			// 50 and 40 stay out of later tests; a hole without its own hatch must carry them as
			// HPANG and HPSCALE.
			DataItem hatch = Main.cfgGet(new object[] { "*CPL_LAYER*", "SYSTEM", "*HATCH" });
			Main.cfgSet(new object[] { "*CPL_LAYER*", "SYSTEM", "*HATCH", 50 }, 0.5);
			Main.cfgSet(new object[] { "*CPL_LAYER*", "SYSTEM", "*HATCH", 40 }, 2.0);
			try { TestEnv.Run(new HoleDlg()); }
			finally { Main.cfgSet(new object[] { "*CPL_LAYER*", "SYSTEM", "*HATCH" }, hatch); }
			TestEnv.OpenDrawing(TestEnv.SaveDrawing());
			Assert.Equal(0.5, Obj("HOLE").get(new object[] { "", "HPANG" }).Value);
			Assert.Equal(2.0, Obj("HOLE").get(new object[] { "", "HPSCALE" }).Value);
		}

		/// <summary>
		/// Contour 2 is chosen through *HOLE* BT, and the second context menu item removes it. Keys
		/// 1 and 3 become 1 and 2, so the drill of 6 formerly under key 3 is now found under key 2.
		/// </summary>
		[Fact]
		public void HoleContoursAreNumberedAnewWhenOneIsRemoved()
		{
			TestEnv.OpenDrawing(Drawing);
			Main.cfgSet("*HOLE*", null);
			Main.cfgSet(new object[] { "*HOLE*", "BT" }, "2");
			var dlg = new HoleDlg();
			TestEnv.Run(dlg, () => TestEnv.Ctl<ListBox>(dlg, "holeLstLb").ContextMenuStrip.Items[1].PerformClick());
			string[] keys = new string[0];
			Obj("HOLE").dir("BT", ref keys);
			Assert.Equal(new[] { "1", "2" }, keys);
			Assert.Equal(6.0, Obj("HOLE").get(new object[] { "BT", "2", "GEN", "D" }).Value);
		}

		/// <summary>The banister as the CAD side hands it over: its contour, round bars 20 thick, at most 120 between axes.</summary>
		static AttributeMgr Banister(VertexArray vl0)
		{
			// The paths are set before the manager is created: VL0 and IDX go under GEOM\, the
			// other attributes under DATA\.
			Main.cfgSet("*BANISTER*", null);
			foreach (string a in new[] { "REL", "DMAX", "ANGLE", "ALIGN", "CUT", "BAR", "DIST", "NBR", "VL0", "IDX" })
				Main.cfgSet(new object[] { "*ATH_OBJ_ATT*", "BANISTER", a, "PATH" }, (a == "VL0" || a == "IDX" ? "GEOM\\" : "DATA\\") + a);
			var mgr = new AttributeMgr("BANISTER");
			var init = new DataItem();
			// INIT holds the article keys of the standard and of the bar profile; BAR is the round
			// bar of diameter 20 and wall 2 built from its key.
			init.set("DIN", "DIN|FORM=RO|D=21.3|T=2.6");
			init.set("HLBZ", "HLBZ|FORM=VK|B=16");
			foreach (var a in new object[][] { new object[] { "VL0", vl0 }, new object[] { "MODE", "PROP" }, new object[] { "REL", "AXIS" }, new object[] { "DMAX", 120.0 },
				new object[] { "ANGLE", Math.PI / 2 }, new object[] { "ALIGN", "UCS" }, new object[] { "CUT", "ORTHO" }, new object[] { "IDX", 0 },
				new object[] { "BAR", Main.objKeyToGen("HLBZ|FORM=RO|D=20|T=2") }, new object[] { "INIT", init } })
				mgr.att_set(a[0], a[1]);
			return mgr;
		}

		/// <summary>
		/// On a contour 1000 wide, at most 120 between axes needs 8 bars, since 1000 / 9 ≈ 111.1
		/// fits and 1000 / 8 = 125 does not. A clear gap of at most 80 with bars 20 thick needs 10:
		/// 1000 − 200 leaves 800 / 11 ≈ 72.7, while 9 bars leave 820 / 10 = 82. DIST stores that
		/// clear gap, and the order is stored trimmed.
		/// </summary>
		[Fact]
		public void BanisterDialogSpreadsTheBarsByTheClearDistanceAndKeepsTheArticleOnThePickedBanister()
		{
			TestEnv.OpenDrawing(Drawing);
			var mgr = Banister(Poly(0, 0, 1000, 0, 1000, 900, 0, 900));
			var dlg = new BanisterDlg();
			TestEnv.Run(dlg, () =>
			{
				Assert.Equal("8", TestEnv.Ctl<Label>(dlg, "nbrLbl").Text);
				TestEnv.Ctl<RadioButton>(dlg, "dloRadio").Checked = true;
				Type(dlg, "dmaxTb", "80");
				Assert.Equal("10", TestEnv.Ctl<Label>(dlg, "nbrLbl").Text);
				TestEnv.Ctl<TabControl>(dlg, "tabControl1").SelectedIndex = 1;
				Type(dlg, "orderTb", " A-4711 ");
			});
			string rel = "";
			double dmax = 0, dist = 0;
			Assert.True(mgr.att_get("REL", ref rel) && mgr.att_get("DMAX", ref dmax) && mgr.att_get("DIST", ref dist));
			Assert.Equal("DLO", rel);
			Assert.Equal(80, dmax);
			Assert.Equal((1000 - 10 * 20) / 11.0, dist, 9);
			Assert.Equal("A-4711", Obj("BANISTER").get(new object[] { "", "ORDER" }).Value);
		}

		[Fact]
		public void BanisterWithoutABarTakesTheViewAndTheHiddenLines()
		{
			TestEnv.OpenDrawing(Drawing);
			var mgr = Banister(Poly(0, 0, 1000, 0, 1000, 900, 0, 900));
			// BAR is removed so the dialog must set up a bar itself; picking project0 gives that
			// bar VIEW 1.
			mgr.att_set("BAR", null);
			var dlg = new BanisterDlg();
			TestEnv.Run(dlg, () => TestEnv.Ctl<RadioButton>(dlg, "project0").Checked = true);
			Assert.Equal(1, (int)mgr.att_get("BAR").get("VIEW").Value);

			// BAR is cleared again and a new dialog runs, so the hidden-line check starts without
			// the view set above; flipping hiddenChk gives AXIS 4.
			mgr.att_set("BAR", null);
			dlg = new BanisterDlg();
			TestEnv.Run(dlg, () => TestEnv.Ctl<CheckBox>(dlg, "hiddenChk").Checked = !TestEnv.Ctl<CheckBox>(dlg, "hiddenChk").Checked);
			Assert.Equal(4, (int)mgr.att_get("BAR").get("AXIS").Value);
		}

		/// <summary>
		/// banisterCalc runs without a dialog on a contour whose lower edge rises 400 over 1000, a
		/// slope of 0.4. Nine equal gaps put axis 0 at 1000 / 9 ≈ 111.1. With ORTHO both sides of
		/// the bar end at the edge's height under its right side, x ≈ 121.1, so y = 0.4 × 121.1 ≈
		/// 48.4. With OUTL each side follows the slope, so across the bar's 20 they differ by 0.4 ×
		/// 20 = 8.
		/// </summary>
		[Fact]
		public void BanisterBarsEndSquareOrAlongTheSlopingContour()
		{
			var obj = new DataItem();
			obj.set(new object[] { "GEOM", "VL0" }, Poly(0, 0, 1000, 400, 1000, 1300, 0, 900));
			foreach (var a in new object[][] { new object[] { "REL", "AXIS" }, new object[] { "DMAX", 120.0 }, new object[] { "ANGLE", Math.PI / 2 }, new object[] { "CUT", "ORTHO" } })
				obj.set(new object[] { "DATA", a[0] }, a[1]);
			obj.set(new object[] { "DATA", "BAR" }, Main.objKeyToGen("HLBZ|FORM=RO|D=20|T=2"));
			DataItem calc = Main.banisterCalc(obj, new DataItem());
			Vertex left = null, right = null, axis = null;
			Assert.Equal(8, calc.get("NBR").Value);
			Assert.Equal(1000 / 9.0, (double)calc.get("DIST").Value, 9);
			Assert.True(calc.get(new object[] { "AXIS", 0, "VX" }, ref axis) && calc.get(new object[] { "AXIS", 0, "LEFT" }, ref left) && calc.get(new object[] { "AXIS", 0, "RIGHT" }, ref right));
			Assert.Equal(1000 / 9.0, axis.p1.x, 9);
			Assert.Equal(0.4 * (1000 / 9.0 + 10), left.p1.y, 9);
			Assert.Equal(left.p1.y, right.p1.y, 9);

			obj.set(new object[] { "DATA", "CUT" }, "OUTL");
			calc = Main.banisterCalc(obj, new DataItem());
			Assert.True(calc.get(new object[] { "AXIS", 0, "LEFT" }, ref left) && calc.get(new object[] { "AXIS", 0, "RIGHT" }, ref right));
			Assert.Equal(8, right.p1.y - left.p1.y, 9);
		}

		/// <summary>The weld settings as the CAD side hands them over; a fillet weld (1) takes its size as a or z and may be interrupted.</summary>
		static AttributeMgr Weld(string mode, int id)
		{
			// Weld type 1 is labelled, needs A or Z, allows L and may be broken into L and E; B,
			// S, L and E are declared as float boxes. ID is set only for a positive id, so
			// Weld("SIMPLE", 0) leaves it unset.
			Main.cfgSet("*WELD*", null);
			Main.cfgSet(new object[] { "*WLDS_DATA*", "WELD", "1", "LABEL" }, "Kehlnaht");
			Main.cfgSet(new object[] { "*WLDS_DATA*", "WELD", "1", "REQUIRED" }, new[] { "A", "Z" });
			Main.cfgSet(new object[] { "*WLDS_DATA*", "WELD", "1", "ALLOWED" }, "L");
			Main.cfgSet(new object[] { "*WLDS_DATA*", "WELD", "1", "BREAK" }, new[] { "L", "E" });
			foreach (string a in new[] { "B", "S", "L", "E" })
				Main.cfgSet(new object[] { "*ATH_OBJ_ATT*", "WELD", a, "TYPE" }, (int)SolriNia.Controls.cplTextBox.type.kFloat);
			var mgr = new AttributeMgr("WELD");
			foreach (var a in new object[][] { new object[] { "TYPE", "WELD" }, new object[] { "MODE", mode }, new object[] { "B", 4.0 }, new object[] { "BG", 0.5 },
				new object[] { "A", 1.0 }, new object[] { "D", 1.0 }, new object[] { "DRAW", "A" }, new object[] { "S", 5.0 } })
				mgr.att_set(a[0], a[1]);
			if (id > 0) mgr.att_set("ID", id);
			return mgr;
		}

		/// <summary>
		/// In SIMPLE mode crossRadio must leave aTb enabled and turn DRAW from A into C; the width
		/// typed into bTb replaces B = 4.
		/// </summary>
		[Fact]
		public void WeldDialogTakesCrossesAndTheWidth()
		{
			var mgr = Weld("SIMPLE", 0);
			var dlg = new WeldDlg();
			TestEnv.Run(dlg, () =>
			{
				TestEnv.Ctl<RadioButton>(dlg, "crossRadio").PerformClick();
				Assert.True(TestEnv.Ctl<TextBox>(dlg, "aTb").Enabled);
				Type(dlg, "bTb", "6");
			});
			string draw = "";
			double b = 0;
			Assert.True(mgr.att_get("DRAW", ref draw) && mgr.att_get("B", ref b));
			Assert.Equal("C", draw);
			Assert.Equal(6, b);
		}

		/// <summary>
		/// Fillet weld 1 in QUALIFIED mode labels its size z and starts unbroken. Breaking it gives
		/// pieces L = 10 × S = 10 × 5 = 50, and the distance 3 typed into eTb is raised to S = 5.
		/// </summary>
		[Fact]
		public void AnInterruptedWeldGetsPiecesAndDistancesOfTenTimesItsSizeAndNoDistanceBelowIt()
		{
			var mgr = Weld("QUALIFIED", 1);
			var dlg = new WeldDlg();
			TestEnv.Run(dlg, () =>
			{
				Assert.Equal("z", TestEnv.Ctl<Label>(dlg, "zLbl").Text);
				Assert.False(TestEnv.Ctl<CheckBox>(dlg, "breakChk").Checked);
				TestEnv.Ctl<CheckBox>(dlg, "breakChk").Checked = true;
				Type(dlg, "eTb", "3");
			});
			double l = 0, e = 0;
			Assert.True(mgr.att_get("L", ref l) && mgr.att_get("E", ref e));
			Assert.Equal(50, l);
			Assert.Equal(5, e);
		}

		/// <summary>
		/// The label of weld type 2 is removed for the run and written back in finally. The list
		/// then shows that type by its number between the labelled ones, and the weld with ID 3
		/// shows as the third entry.
		/// </summary>
		[Fact]
		public void AWeldTypeWithoutALabelIsListedByItsNumber()
		{
			var mgr = Weld("QUALIFIED", 3);
			string label = "";
			Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", "2", "LABEL" }, ref label);
			Main.cfgSet(new object[] { "*WLDS_DATA*", "WELD", "2", "LABEL" }, null);
			var dlg = new WeldDlg();
			object[] items = null;
			string chosen = null;
			try
			{
				Assert.Equal(DialogResult.OK, TestEnv.Run(dlg, () =>
				{
					var cb = TestEnv.Ctl<ComboBox>(dlg, "swArtCb");
					items = new System.Collections.ArrayList(cb.Items).ToArray();
					chosen = cb.Text;
				}));
			}
			finally { Main.cfgSet(new object[] { "*WLDS_DATA*", "WELD", "2", "LABEL" }, label); }
			Assert.Equal(new object[] { "Kehlnaht", "2", "Stirnnaht" }, items);
			Assert.Equal("Stirnnaht", chosen);
		}

		/// <summary>
		/// The dialog runs in SYMBOL leader mode with *CSSYM* as source. Frame image 1 is clicked
		/// by invoking Control.OnClick through reflection, as a plain Control has no PerformClick.
		/// Unchecking isEndChk gives DRAW 1. Leaving the third tab and coming back must keep the
		/// country chosen there. The leader mode and country are cleared at the end.
		/// </summary>
		[Fact]
		public void SectionSymbolDialogTakesFrameAndEndsAndKeepsTheArticleOnThePickedSymbol()
		{
			TestEnv.OpenDrawing(Drawing);
			Main.cfgSet("*CSSYM*", null);
			Main.cfgSet(new object[] { "*LDR*", "MODE" }, "SYMBOL");
			Main.cfgSet(new object[] { "*LDR_SUBTYPES*", "CSSYM", "SOURCE" }, "*CSSYM*");
			Main.cfgSet(new object[] { "*LDR_SUBTYPES*", "CSSYM", "LIB_TYPE" }, "CSSYM");
			Main.acadSetVar("DIMTFILL", 0);
			Main.acadSetVar("DIMTXSTY", "Standard");
			var dlg = new DimCssymDlg();
			string country = null;
			TestEnv.Run(dlg, () =>
			{
				Assert.True(TestEnv.Ctl<CheckBox>(dlg, "isEndChk").Checked);
				var frame1 = TestEnv.Ctl<Control>(dlg, "_1Img");
				typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(frame1, new object[] { EventArgs.Empty });
				TestEnv.Ctl<CheckBox>(dlg, "isEndChk").Checked = false;
				TestEnv.Ctl<TabControl>(dlg, "tabCrtl").SelectedIndex = 2;
				Type(dlg, "orderTb", "Q-7 ");
				TestEnv.Ctl<ComboBox>(dlg, "countryCb").SelectedIndex = 1;
				TestEnv.Ctl<TabControl>(dlg, "tabCrtl").SelectedIndex = 0;
				TestEnv.Ctl<TabControl>(dlg, "tabCrtl").SelectedIndex = 2;
				country = TestEnv.Ctl<ComboBox>(dlg, "countryCb").Text;
			});
			Assert.Equal("English", country);
			int frame = 0, draw = 0;
			Assert.True(Main.cfgGet(new object[] { "*CSSYM*", "FRAME" }, ref frame) && Main.cfgGet(new object[] { "*CSSYM*", "DRAW" }, ref draw));
			Assert.Equal(1, frame);
			Assert.Equal(1, draw);
			Assert.Equal("Q-7", Obj("CSSYM").get(new object[] { "", "ORDER" }).Value);
			Main.cfgSet(new object[] { "*LDR*", "MODE" }, null);
			Main.cfgSet(new object[] { "*LDR*", "COUNTRY" }, null);
		}

		/// <summary>
		/// Unchecking isDimstyleChk must replace the symbol's own style with the preset from
		/// *ATH_OBJ_PROP*. The value is read in the callback while the dialog is open, and the run
		/// ends through btn_Cancel; finally clears the styles, the preset and the leader mode.
		/// </summary>
		[Fact]
		public void SectionSymbolWithoutItsOwnDimensionStyleTakesThePresetOne()
		{
			TestEnv.OpenDrawing(Drawing);
			Main.cfgSet(new object[] { "*LDR*", "MODE" }, "SYMBOL");
			Main.cfgSet(new object[] { "*LDR_SUBTYPES*", "CSSYM", "SOURCE" }, "*CSSYM*");
			Main.cfgSet(new object[] { "*LDR_SUBTYPES*", "CSSYM", "LIB_TYPE" }, "CSSYM");
			// the drawing's styles ISO-25 (current), ISO-35 (the section symbols' preset) and ISO-50 (the symbol's own)
			foreach (string st in new[] { "ISO-25", "ISO-35", "ISO-50" })
				foreach (var v in new[] { ("DIMTXT", 2.5), ("DIMASZ", 2.5), ("DIMGAP", 0.625), ("DIMSCALE", 1.0) }) Main.cfgSet(new object[] { "*ACAD*", "DIMSTYLE", st, v.Item1 }, v.Item2);
			// Every style gets the same four values, so only the name tells which one is taken.
			Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*CSSYM*", "DIMSTYLE" }, "ISO-35");
			Main.cfgSet("*CSSYM*", null);
			Main.cfgSet(new object[] { "*CSSYM*", "DIMSTYLE" }, "ISO-50");
			var dlg = new DimCssymDlg();
			string style = null;
			try
			{
				TestEnv.Run(dlg, () =>
				{
					TestEnv.Ctl<CheckBox>(dlg, "isDimstyleChk").Checked = false;
					style = Main.cfgGet(new object[] { "*CSSYM*", "DIMSTYLE" }).Value as string;
				}, "btn_Cancel");
			}
			finally
			{
				Main.cfgSet(new object[] { "*ACAD*", "DIMSTYLE" }, null);
				Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*CSSYM*" }, null);
				Main.cfgSet(new object[] { "*LDR*", "MODE" }, null);
			}
			Assert.Equal("ISO-35", style);
		}
	}
}
