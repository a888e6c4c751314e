using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Controls;
using SolriNia.Dialoge;
using Xunit;

namespace NetCommands.Tests
{
	/// <summary>The front dialogs (FrontDlg, FrontDimControlDlg, FrontInfillDlg) on the example front, and the axis and field rules they rest on.</summary>
	public class FrontTests : IDisposable
	{
		static readonly string Dwg = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../config/front.dwg"));
		static readonly string[] Sections = { "*FRONT*", "*FRONT_CALC*" };
		readonly DataItem[] _saved;
		readonly DtaFilePointer _fp;

		/// <summary>Opens the example drawing with the front picked and the dialog's state of the shipped configuration; Dispose sets it back.</summary>
		public FrontTests()
		{
			TestEnv.OpenDrawing(Dwg);
			_saved = Array.ConvertAll(Sections, s => Main.cfgGet(s));
			Main.cfgSet("*FRONT*", new DataItem());
			Main.cfgSet(new object[] { "*FRONT*", "MODE" }, "MAIN");
			Main.cfgSet(new object[] { "*FRONT*", "MAIN_MODE" }, "DIV");
			var e = new Ename();
			Main.editObj(ref e, "FRONT");
			_fp = DtaFilePointer.open(DtaType.FRONT, DtaFilePointer.kReadWrite, e);
		}

		public void Dispose()
		{
			for (int i = 0; i < Sections.Length; i++) Main.cfgSet(Sections[i], _saved[i]);
		}

		static void Leave(Control c)
		{
			typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new CancelEventArgs() });
		}

		double[] Dist(string typ, string mode = "DIST")
		{
			return Values(mode == "DIST" ? _fp.get(new object[] { typ, "INT", "DIST" }) : FrontDlg.cpl_front_dist_to_mode(_fp, typ, mode));
		}

		static double[] Values(DataItem d)
		{
			object[] keys = new object[0];
			d.getKeyList(ref keys);
			return Array.ConvertAll(keys, k => { double v = 0; d.get(k, ref v); return Math.Round(v, 6); });
		}

		[Fact]
		public void FrontDialogShowsTheDivisionAndWritesMoreMullionsBack()
		{
			var dlg = new FrontDlg();
			string shown = "";
			int items = 0;
			TestEnv.Run(dlg, () =>
			{
				var tb = TestEnv.Ctl<cplTextBox>(dlg, "tb_hor_nbr");
				shown = tb.Text + "/" + TestEnv.Ctl<cplTextBox>(dlg, "tb_ver_nbr").Text;
				items = TestEnv.Ctl<CplDisplayImage>(dlg, "displayImage1").gdx().lenGet();
				tb.Text = "4"; tb.Modified = true;
				Leave(tb);
			});
			Assert.Equal(1, dlg.m_ret);
			Assert.Equal("3/2", shown);
			Assert.True(items > 20);
			string dwg = TestEnv.SaveDrawing();
			Assert.Contains("(\"NBR\" . 3)", dwg);
			Assert.Equal(new[] { 732.5, 732.5, 732.5, 732.5 }, Dist("MULLION"));
		}

		[Fact]
		public void FewerTransomsTakeTheHeadwallsAndParapetsAlong()
		{
			// three rows, a headwall and a parapet in row 2 of column 1; the dialog removes a transom
			FrontDlg.cpl_front_axis_add(_fp, "TRANSOM", "DIST", 1);
			_fp.lobjSet(new object[] { "FIELD" }, null);
			foreach (string wall in new[] { "HEADWALL", "KNEWALL" })
			{
				_fp.lobjSet(new object[] { wall, 1, 2, "HOR" }, 1);
				_fp.lobjSet(new object[] { wall, 1, 2, "VER" }, 1);
			}
			var dlg = new FrontDlg();
			TestEnv.Run(dlg, () =>
			{
				var tb = TestEnv.Ctl<cplTextBox>(dlg, "tb_ver_nbr");
				tb.Text = "2"; tb.Modified = true;
				Leave(tb);
			});
			int nbr = 0;
			_fp.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref nbr);
			Assert.Equal(1, nbr);
			Assert.Null(_fp.get(new object[] { "HEADWALL", 1, 2 }));
			Assert.Null(_fp.get(new object[] { "KNEWALL", 1, 2 }));
		}

		[Fact]
		public void DimensionDialogSwitchesTheProfileWidthsOn()
		{
			FrontDlg.cpl_front_calc(_fp);
			var dlg = new FrontDimControlDlg();
			string eff = "";
			TestEnv.Run(dlg, () =>
			{
				TestEnv.Ctl<CheckBox>(dlg, "chk_is_width").Checked = true;
				eff = TestEnv.Ctl<Label>(dlg, "lbl_eff_right").Text;
			});
			int make = 0;
			Assert.True(_fp.lobjGet(new object[] { "SETTING", "DIM", "WIDTH", "MAKE" }, ref make));
			Assert.Equal(1, make);
			// the first dimension line 1.5 text heights with their gaps (2.5 + 2 x 0.625) off the outline
			Assert.Equal("5.625", eff);
		}

		[Fact]
		public void AxisDimensionsWithoutSillTransomRunFromTheTransomToTheHead()
		{
			_fp.set(new object[] { "TRANSOM", "SILL", "NBR" }, 0);
			FrontDlg.cpl_front_calc(_fp);
			VertexArray outl = FrontDlg.cpl_front_calc_outl(_fp, false);
			Point3dArray[] axis = null;
			Assert.True(FrontDimControlDlg.cpl_front_dim_points(_fp, outl, FrontDlg.cpl_front_calc_frame(_fp, outl)).get(new object[] { "RIGHT", "AXIS" }, ref axis));
			// the transom's axis at 10 + 1240, the head's at 2500 - 10 - 20 (receptor) - 60 / 2
			Assert.Equal(new[] { 1190.0 }, Array.ConvertAll(axis, a => Math.Round(a.getPt(0).distanceTo(a.getPt(1)), 6)));
		}

		[Fact]
		public void ASplicedMullionUnderAnOpenHeadKeepsItsSpliceGap()
		{
			// the field over mullion 0 has no head member, so the mullion's top part is drawn up to the frame
			_fp.lobjSet(new object[] { "ROUGH", "SPLICE", "HOR" }, new[] { 1000.0 });
			_fp.lobjSet(new object[] { "MULLION", "OUT", "SPLICE" }, 10.0);
			FrontDlg.cpl_front_calc(_fp);
			var parts = new Vertex2Array();
			Main.cfgGet("*FRONT_CALC*").get(new object[] { "MULLION", 0, "VLL" }, ref parts);
			Assert.Equal(2, parts.len());
			ArrayList low = Main.gVlExtmax(parts.getVertexArray(0)), high = Main.gVlExtmax(parts.getVertexArray(1));
			Assert.Equal(new[] { 995.0, 1005.0, 2490.0 }, new[] { ((Point3d)low[1]).y, ((Point3d)high[0]).y, ((Point3d)high[1]).y });
		}

		[Fact]
		public void TheHorizontalSectionDrawsEachRailWithItsOwnDepth()
		{
			// two inner transoms, the upper one 200 deep; the section of each bay cuts the lower one, 120 deep
			FrontDlg.cpl_front_axis_add(_fp, "TRANSOM", "DIST", 1);
			_fp.lobjSet(new object[] { "TRANSOM", "DIFFER", 2, "DEPTH" }, 200.0);
			_fp.lobjSet(new object[] { "SETTING", "DRAW", "SECT_HOR" }, 1);
			FrontDlg.cpl_front_calc(_fp);
			var vl = new VertexArray();
			Assert.True(Main.cfgGet("*FRONT_CALC*").get(new object[] { "SECT_HOR", "TRANSOM", 0, "VL" }, ref vl));
			ArrayList ext = Main.gVlExtmax(vl);
			Assert.Equal(120.0, Math.Round(((Point3d)ext[1]).y - ((Point3d)ext[0]).y, 6));
		}

		[Fact]
		public void AReceptorNoWiderThanItsDeductionIsClosedAlongItsInnerLine()
		{
			// the head receptor (over the field without a head member) and a left one, each 20 wide with a deduction of 20
			_fp.lobjSet(new object[] { "RECEPTOR", "HEAD", "WIDTH" }, 20.0);
			_fp.lobjSet(new object[] { "RECEPTOR", "LEFT", "NBR" }, 1);
			_fp.lobjSet(new object[] { "RECEPTOR", "LEFT", "WIDTH" }, 20.0);
			FrontDlg.cpl_front_calc(_fp);
			DataItem calc = Main.cfgGet("*FRONT_CALC*");
			foreach (string side in new[] { "HEAD", "LEFT" })
			{
				var vll = new Vertex2Array();
				Assert.True(calc.get(new object[] { "RECEPTOR", side, "VLL" }, ref vll));
				Assert.True(vll.getVertexArray(0).isClosed());
			}
		}

		[Fact]
		public void InfillDialogGivesTheOtherCellsTheFieldsInfill()
		{
			Main.cfgSet(new object[] { "*FRONT*", "FIELD_CLASS" }, "FIELD");
			var dlg = new FrontInfillDlg();
			TestEnv.Run(dlg);
			string name = "";
			Assert.True(_fp.lobjGet(new object[] { "FIELD", 2, 0, "INFILL", "NAME" }, ref name));
			Assert.Equal("Glas 8 mm", name);
			int hor = 0;
			_fp.lobjGet(new object[] { "FIELD", 0, 1, "HOR" }, ref hor);
			Assert.Equal(2, hor);
		}

		[Fact]
		public void AnAxisAddedSplitsItsFieldAndRemovedJoinsItAgain()
		{
			FrontDlg.cpl_front_axis_add(_fp, "MULLION", "DIST", 1);
			double third = 976.666667, half = 488.333333;
			Assert.Equal(new[] { third, half, half, third }, Dist("MULLION"));
			int nbr = 0;
			_fp.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref nbr);
			Assert.Equal(3, nbr);
			FrontDlg.cpl_front_axis_rem(_fp, "MULLION", 2);
			Assert.Equal(new[] { third, third, third }, Dist("MULLION"));
		}

		[Fact]
		public void ATransomAxisBesideALockedTransomFieldCannotBeRemoved()
		{
			_fp.lobjSet(new object[] { "TRANSOM", "LOCK", "DLO" }, new[] { 1 });
			Assert.False(FrontDlg.cpl_front_chk_axis_removable(_fp, "TRANSOM", 1));
		}

		[Fact]
		public void TheSillOffsetStaysInTheLowestTransomSpacing()
		{
			// splitting the upper field leaves the transom 1240 above the sill gap (the sill's half width included)
			FrontDlg.cpl_front_axis_add(_fp, "TRANSOM", "DIST", 1);
			Assert.Equal(new[] { 1240.0, 595.0 }, Dist("TRANSOM"));
			// a sill without a stored inset sits on the gap: spacing equally, then splitting the lowest field, keeps its 30
			_fp.lobjSet(new object[] { "TRANSOM", "SILL", "INSET" }, null);
			FrontDlg.cpl_front_axis_equal(_fp, "TRANSOM", "DIA", 0);
			Assert.Equal(new[] { 830.0, 800.0 }, Dist("TRANSOM"));
			FrontDlg.cpl_front_axis_add(_fp, "TRANSOM", "DIST", 0);
			Assert.Equal(new[] { 430.0, 400.0, 800.0 }, Dist("TRANSOM"));
		}

		[Fact]
		public void TheLastMullionsOwnWidthMovesWithTheAxes()
		{
			// the right outer mullion (axis 3) has a width of its own
			_fp.lobjSet(new object[] { "MULLION", "DIFFER", 3, "WIDTH" }, 80.0);
			double added = 0, removed = 0;
			FrontDlg.cpl_front_axis_add_differ(_fp, "MULLION", 1, 1).get(new object[] { 4, "WIDTH" }, ref added);
			FrontDlg.cpl_front_axis_rem_differ(_fp, "MULLION", 1, 1).get(new object[] { 2, "WIDTH" }, ref removed);
			Assert.Equal(new[] { 80.0, 80.0 }, new[] { added, removed });
		}

		[Fact]
		public void AWiderBarTakesItsWidthFromTheNearestFreeField()
		{
			// five fields of 580, the two beside mullion 1 locked in their clear width
			_fp.lobjSet(new object[] { "MULLION", "INT", "NBR" }, 4);
			_fp.lobjSet(new object[] { "MULLION", "INT", "DIST" }, null);
			for (int i = 0; i < 5; i++) _fp.lobjSet(new object[] { "MULLION", "INT", "DIST", i }, 580.0);
			_fp.lobjSet(new object[] { "MULLION", "LOCK", "DLO" }, new[] { 0.0, 1.0 });
			FrontDlg.cpl_front_axis_width(_fp, "MULLION", 1, 50.0, 70.0);
			Assert.Equal(new[] { 590.0, 590.0, 560.0, 580.0, 580.0 }, Dist("MULLION"));
		}

		[Fact]
		public void ClearWidthsAndAxesTurnBackIntoTheSameDistances()
		{
			foreach (string typ in new[] { "MULLION", "TRANSOM" })
				foreach (string mode in new[] { "DLO", "AXIS" })
					Assert.Equal(Dist(typ), Values(FrontDlg.cpl_front_dist_from_mode(_fp, typ, mode, FrontDlg.cpl_front_dist_to_mode(_fp, typ, mode))));
			// the clear width of a mullion field: 976.67 less half of each 50 wide bar
			Assert.Equal(926.666667, Dist("MULLION", "DLO")[0]);
		}

		[Fact]
		public void GapsOfSidesTheArchRunsInto()
		{
			// a flat head: unequal gaps stay as they are
			Assert.Equal(-1.0, FrontDlg.cpl_front_chk_gap(_fp, "LEFT"));
			_fp.lobjSet(new object[] { "GAP", "LEFT" }, 20.0);
			_fp.lobjSet(new object[] { "GAP", "RIGHT" }, 30.0);
			Assert.Equal(-1.0, FrontDlg.cpl_front_chk_gap(_fp, "LEFT"));
			// a round arch (sides at half the width below the top) runs into both sides: all take the side's gap
			_fp.lobjSet(new object[] { "ROUGH", "LEFT" }, 1000.0);
			_fp.lobjSet(new object[] { "ROUGH", "RIGHT" }, 1000.0);
			_fp.lobjSet(new object[] { "ROUGH", "HEIGHT" }, 2500.0);
			_fp.lobjSet(new object[] { "ROUGH", "WIDTH" }, 3000.0);
			Assert.Equal(20.0, FrontDlg.cpl_front_chk_gap(_fp, "LEFT"));
			double head = 0, right = 0;
			_fp.lobjGet(new object[] { "GAP", "HEAD" }, ref head);
			_fp.lobjGet(new object[] { "GAP", "RIGHT" }, ref right);
			Assert.Equal(new[] { 20.0, 20.0 }, new[] { head, right });
		}

		[Fact]
		public void InputThatLeavesNoRoomIsRefusedAndNothingWritten()
		{
			Assert.True(FrontDlg.cpl_front_chk_input(_fp, new object[] { "MULLION", "INT", "NBR" }, 5));
			Assert.False(FrontDlg.cpl_front_chk_bar(_fp, new object[] { "MULLION", "INT", "WIDTH" }, 1500.0));
			Assert.True(FrontDlg.cpl_front_chk_bar(_fp, new object[] { "MULLION", "INT", "WIDTH" }, 80.0));
			Assert.False(FrontDlg.cpl_front_chk_dist(_fp, "MULLION", "DIST", 0, 976.67, 2880.0));
			Assert.True(FrontDlg.cpl_front_chk_dist(_fp, "MULLION", "DIST", 0, 976.67, 900.0));
			int nbr = 0;
			_fp.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref nbr);
			double width = 0;
			_fp.lobjGet(new object[] { "MULLION", "INT", "WIDTH" }, ref width);
			Assert.Equal(new[] { 2.0, 50.0 }, new[] { (double)nbr, width });
			Assert.Equal(976.666667, Dist("MULLION")[0]);
		}

		[Fact]
		public void AFieldMayNotRunAcrossABarOverItsWholeLength()
		{
			// the infill field spans mullion 1 in the upper row only, so mullion 1 still bounds the lower cells
			Assert.True(FrontDlg.cpl_front_chk_bar_redundant(_fp, "MULLION", 1, new ArrayList()));
			// growing it down over both rows covers mullion 1 over its whole length
			Assert.False(FrontDlg.cpl_front_chk_bar_redundant(_fp, "FIELD", 0, 1, null, 0, null, 2));
			// growing it right covers mullion 2 in the upper row only
			Assert.True(FrontDlg.cpl_front_chk_bar_redundant(_fp, "FIELD", 0, 1, null, null, 3, null));
		}

		/// <summary>
		/// Opens FrontDlg on the field page for the class, with its first element active, and clicks the preview in
		/// the cell (col, row); message boxes are answered Yes, the choice of new, merge or move with OK.
		/// </summary>
		static void ClickCell(string cls, int col, int row)
		{
			Main.cfgSet(new object[] { "*FRONT*", "MODE" }, "FIELD");
			Main.cfgSet(new object[] { "*FRONT*", "FIELD_CLASS" }, cls);
			Main.cfgSet(new object[] { "*FRONT*", "ACT_FIELD" }, 0);
			var dlg = new FrontDlg();
			EventHandler answer = (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
					if (f != dlg && f.Visible)
					{
						if (f.Controls.Find("btn_OK", false).Length > 0) ((Button)f.Controls.Find("btn_OK", false)[0]).PerformClick();
						else f.DialogResult = DialogResult.Yes;
						return;
					}
			};
			Application.Idle += answer;
			try
			{
				TestEnv.Run(dlg, () =>
				{
					var img = TestEnv.Ctl<CplDisplayImage>(dlg, "displayImage1");
					for (int x = 0; x < img.Width; x += 4)
						for (int y = 0; y < img.Height; y += 4)
						{
							int[] cell = FrontDlg.cpl_front_img_get_field(Main.cfgGet("*FRONT_CALC*"), img.GetPoint(new System.Drawing.Point(x, y)));
							if (cell == null || cell[0] != col || cell[1] != row) continue;
							typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(img, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
							return;
						}
					throw new Exception("cell not shown");
				});
			}
			finally { Application.Idle -= answer; }
		}

		[Fact]
		public void AHeadwallNotInTheFirstColumnGrowsDownBesideAParapet()
		{
			// three rows; a headwall in the top cell of column 1, a parapet two rows high in column 2 beside it
			FrontDlg.cpl_front_axis_add(_fp, "TRANSOM", "DIST", 1);
			_fp.lobjSet(new object[] { "FIELD" }, null);
			_fp.lobjSet(new object[] { "HEADWALL", 1, 0, "HOR" }, 1);
			_fp.lobjSet(new object[] { "HEADWALL", 1, 0, "VER" }, 1);
			_fp.lobjSet(new object[] { "KNEWALL", 2, 0, "HOR" }, 1);
			_fp.lobjSet(new object[] { "KNEWALL", 2, 0, "VER" }, 2);
			// a click on the cell below it grows the headwall one row down
			ClickCell("HEADWALL", 1, 1);
			int ver = 0;
			_fp.lobjGet(new object[] { "HEADWALL", 1, 0, "VER" }, ref ver);
			Assert.Equal(2, ver);
		}

		[Fact]
		public void AParapetNotInTheFirstColumnGrowsUpBesideAHeadwall()
		{
			// four columns and three rows; a parapet in the bottom cell of column 1, a headwall in the top cell of column 3
			FrontDlg.cpl_front_axis_add(_fp, "MULLION", "DIST", 1);
			FrontDlg.cpl_front_axis_add(_fp, "TRANSOM", "DIST", 1);
			_fp.lobjSet(new object[] { "FIELD" }, null);
			_fp.lobjSet(new object[] { "KNEWALL", 1, 0, "HOR" }, 1);
			_fp.lobjSet(new object[] { "KNEWALL", 1, 0, "VER" }, 1);
			_fp.lobjSet(new object[] { "HEADWALL", 3, 0, "HOR" }, 1);
			_fp.lobjSet(new object[] { "HEADWALL", 3, 0, "VER" }, 1);
			// a click on the cell diagonally above it grows the parapet to two by two
			ClickCell("KNEWALL", 2, 1);
			int hor = 0, ver = 0;
			_fp.lobjGet(new object[] { "KNEWALL", 1, 0, "HOR" }, ref hor);
			_fp.lobjGet(new object[] { "KNEWALL", 1, 0, "VER" }, ref ver);
			Assert.Equal(new[] { 2, 2 }, new[] { hor, ver });
		}
	}
}
