/*
 * Runs the construction dialogs RegionDlg, PipeDlg, DrillDlg and ScordDlg on a small drawing of a
 * region, a pipe and a bolted connection, and checks the geometry and catalog functions those
 * dialogs use. Each dialog test wraps its configuration section in Keep, opens the drawing text
 * and sets controls inside TestEnv.Run. It then reads the result back from attributes, the
 * configuration or the saved drawing. The other tests call Main and FCN_LST helpers directly:
 * regions built from contours, drill and sink lookups, scord resets and catalog searches.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using LanlaVo;
using SolriNia;
using SolriNia.Controls;
using SolriNia.Dialoge;
using Xunit;

namespace NetCommands.Tests
{
	/// <summary>RegionDlg, PipeDlg, DrillDlg and ScordDlg on the example objects, and the rules they rest on.</summary>
	public class Construction2Tests
	{
		/// <summary>
		/// Objects 1, 2 and 4 are all selected; object 4's BT list gives part 0 a DIN933 M10 screw
		/// and part 1 a DX of 20.
		/// </summary>
		const string Dwg = @"(1 (""TYPE"" . ""REGION"") ("""" (""TYPE"" . ""REGION"")))
(2 (""TYPE"" . ""PIPE"") ("""" (""TYPE"" . ""PIPE"")))
(4 (""TYPE"" . ""SCORD"") ("""" (""TYPE"" . ""SCORD""))
  (""BT"" (0 (""BT"" (""TYPE"" . ""DIN"") (""GRP"" . ""DIN00933"") (""NAM"" . ""DIN933"") (""ND"" . ""M10"") (""D"" . 10.0) (""L"" . 50.0)))
    (1 (""DX"" . 20.0))))
(""SELECTION"" . #(#e1 #e2 #e4))";

		/// <summary>Keeps copies of configuration sections and puts them back when disposed.</summary>
		sealed class Keep : IDisposable
		{
			/// <summary>
			/// Keys and saved copies share indexes; a section that was missing is saved as null and
			/// written back as null.
			/// </summary>
			readonly string[] _keys;
			readonly DataItem[] _saved;
			public Keep(params string[] keys)
			{
				_keys = keys;
				// A copy is taken, so changes the dialog makes to the section do not reach the
				// saved value.
				_saved = Array.ConvertAll(keys, k => Main.cfgGet(k) == null ? null : new DataItem(Main.cfgGet(k)));
			}
			public void Dispose() { for (int i = 0; i < _keys.Length; i++) Main.cfgSet(_keys[i], _saved[i]); }
		}

		/// <summary>
		/// With CONS D the tests treat the generator as a circle of diameter d. With L it is a slot
		/// d wide and b long, as the area check in the region test works out.
		/// </summary>
		static DataItem Drill(string cons, double d, double b = 0)
		{
			var g = new DataItem();
			g.set("TYPE", "DRILL"); g.set("CONS", cons); g.set("D", d); g.set("B", b);
			return g;
		}

		/// <summary>
		/// A contour is its generator plus a move along x.
		/// </summary>
		static DataItem Contour(DataItem gen, double x)
		{
			var c = new DataItem();
			c.set("GEN", gen); c.set("MOV", new Point3d(x, 0));
			return c;
		}

		[Fact]
		public void RegionDialogShowsTheAreaAndWritesTheDrawModeAndItsObject()
		{
			using (new Keep("*REGION*"))
			{
				TestEnv.OpenDrawing(Dwg);
				// K is set first, so the test can see the dialog replace it with F once fRadio is
				// checked.
				Main.cfgSet(new object[] { "*REGION*", "DRAW" }, "K");
				var dlg = new RegionDlg();
				string area = null;
				TestEnv.Run(dlg, () => { area = TestEnv.Ctl<Label>(dlg, "areaLbl").Text; TestEnv.Ctl<RadioButton>(dlg, "fRadio").Checked = true; });
				Assert.Equal(1, dlg.m_ret);
				Assert.Equal("294.52", area);
				Assert.Equal("F", new AttributeMgr("REGION").att_get("DRAW").Value);
				Assert.Contains("(\"X\" . 200.0)", TestEnv.SaveDrawing());
			}
		}

		[Fact]
		public void PipeDialogTakesTheChosenSizeWithItsArticleAndMaterial()
		{
			using (new Keep("*PIPE*"))
			{
				TestEnv.OpenDrawing(Dwg);
				var dlg = new PipeDlg();
				// Picking the first size writes DN, article number and material together.
				TestEnv.Run(dlg, () => TestEnv.Ctl<ListBox>(dlg, "objLb").SelectedIndex = 0);
				var pipe = new AttributeMgr("PIPE");
				string dn = "", order = "", mat = "";
				pipe.att_get("DN", ref dn); pipe.att_get("ORDER", ref order); pipe.att_get("MAT", ref mat);
				Assert.Equal(new[] { "DN40", "2448-48", "S235" }, new[] { dn, order, mat });
			}
		}

		[Fact]
		public void PipeDialogTakesTheChosenLengthOfTheSize()
		{
			using (new Keep("*PIPE*"))
			{
				TestEnv.OpenDrawing(Dwg);
				var dlg = new PipeDlg();
				// The second entry of the length list gives LID 2 and moves the size to DN50.
				TestEnv.Run(dlg, () => TestEnv.Ctl<ComboBox>(dlg, "lenCb").SelectedIndex = 1);
				string dn = "", lid = "";
				new AttributeMgr("PIPE").att_get("DN", ref dn);
				new AttributeMgr("PIPE").att_get("LID", ref lid);
				Assert.Equal(new[] { "DN50", "2" }, new[] { dn, lid });
			}
		}

		[Fact]
		public void DrillDialogGivesAnInnerThreadItsCoreHole()
		{
			using (new Keep("*HZ_DRILL*", "*DRILL*"))
			{
				TestEnv.OpenDrawing(Dwg);
				var dlg = new DrillDlg();
				// An inner thread on the M10 stores the core hole 8.5 as D and the nominal 10 as
				// D1.
				TestEnv.Run(dlg, () => TestEnv.Ctl<RadioButton>(dlg, "radio_i_thread").PerformClick());
				double d = 0, d1 = 0;
				Main.cfgGet(new object[] { "*HZ_DRILL*", "D" }, ref d);
				Main.cfgGet(new object[] { "*HZ_DRILL*", "D1" }, ref d1);
				Assert.Equal(new[] { 8.5, 10.0 }, new[] { d, d1 });
			}
		}

		[Fact]
		public void ScordDialogWritesTheClampingLengthIntoItsObject()
		{
			using (new Keep("*SCORD*"))
			{
				TestEnv.OpenDrawing(Dwg);
				var dlg = new ScordDlg();
				string first = null;
				TestEnv.Run(dlg, () =>
				{
					var lb = TestEnv.Ctl<ListBox>(dlg, "lb_bt");
					first = (string)lb.Items[0];
					lb.SelectedIndex = 1;
					var tb = TestEnv.Ctl<cplTextBox>(dlg, "tb_dx");
					// Modified is set along with Text, as typing would set it, before
					// ValidateChildren runs the box's validation.
					tb.Text = "25"; tb.Modified = true;
					dlg.ValidateChildren();
				});
				// The entries of lb_bt show the screw's size.
				Assert.Contains("M10", first);
				Assert.Contains("(\"DX\" . 25.0)", TestEnv.SaveDrawing());
			}
		}

		[Fact]
		public void RegionsOfContoursTakeOnlyClosedOnesAndSubtractHoles()
		{
			var reg = new DataItem();
			// Keys 1, 10 and 2 are ordered alphanumerically, so the slot under key 2 comes before
			// key 10 and becomes vertex array 1.
			reg.set("1", Contour(Drill("D", 200), 0));
			reg.set("10", Contour(Drill("D", 50), 40));
			reg.set("2", Contour(Drill("L", 20, 60), -50));
			var va = Main.regionVll(reg);
			Assert.Equal(60, Main.gVlExtmaxX(va.getVertexArray(1)), 6);   // "2", the slot of 60 by 20, before "10"
			var valid = Main.gVllRegionsPrepare(ref va);
			var regs = Main.gVllRegions(ref valid);
			Assert.Equal(1, regs.len());
			double a = 0;
			Main.gRegStatik(regs.getVertex2Array(0)).get("A", ref a);
			// One region is left: the circle of radius 100, less the hole of radius 25, less the
			// slot, whose area is a circle of radius 10 plus a 40 by 20 rectangle. That gives
			// π(10000 − 625 − 100) − 800.
			Assert.Equal(Math.PI * (100 * 100 - 25 * 25 - 10 * 10) - 40 * 20, a, 6);

			// An OUTLINE generator gives no contour. regionVll still yields four entries, and the
			// prepared list keeps only the three closed ones.
			reg.set(new object[] { "3", "GEN", "TYPE" }, "OUTLINE");   // gives no contour
			va = Main.regionVll(reg);
			Assert.Equal(3, Main.gVllRegionsPrepare(ref va).len());
			Assert.Equal(4, va.len());
		}

		[Fact]
		public void DrillsOfANormSizeTakeItsDiametersAndSinksAreApart()
		{
			// Kern asks for the core hole, an empty kind for the nominal diameter, and an unknown
			// size gives 0.
			Assert.Equal(new[] { 8.5, 10, 0 }, new[] { Main.drillDiameter("M", "M10", "Kern"), Main.drillDiameter("M", "M10", ""), Main.drillDiameter("M", "M99", "Kern") });
			using (new Keep("*HZ_DRILL*"))
			{
				Main.cfgSet("*HZ_DRILL*", null);
				// The fine thread M10x1 is found under norm MS with D and B of 11; an unknown size
				// gives null.
				var d = Main.drillNdSearch("M10x1");
				string nrm = "";
				double dia = 0, b = 0;
				d.get("DIN_TYPE", ref nrm); d.get("D", ref dia); d.get("B", ref b);
				Assert.Equal("MS", nrm);
				Assert.Equal(new[] { 11.0, 11.0 }, new[] { dia, b });
				Assert.Null(Main.drillNdSearch("M99"));

				// The TOP_ keys become the sink's own keys when the drill is turned into a sink
				// for TOP, and BST_TOP becomes its ORDER.
				d.set("TOP_NRM", "CYL"); d.set("TOP_D", 18.0); d.set("BST_TOP", "S-1");
				var sink = Main.drillGen1(d, "TOP");
				Assert.Equal(new object[] { "SINK", "CYL", 18.0, "S-1" }, new[] { sink.get("TYPE").Value, sink.get("NRM").Value, sink.get("D").Value, sink.get("ORDER").Value });
				var hole = Main.drillGen1(d, "DRILL");
				// A DRILL generator carries none of the sink keys and no DIN.
				Assert.Null(hole.get("TOP_NRM"));
				Assert.Null(hole.get("DIN"));
			}
		}

		[Fact]
		public void ScordPartsAreResetToTheNormsOfItsScrewInItsSize()
		{
			var data = new DataItem();
			// Part 0 holds the screw, part 1 a DX and part 2 an outdated part that the reset
			// replaces.
			data.set(new object[] { "BT", 0, "BT", "GRP" }, "DIN00933");
			data.set(new object[] { "BT", 0, "BT", "NAM" }, "DIN933");
			data.set(new object[] { "BT", 0, "BT", "ND" }, "M10");
			data.set(new object[] { "BT", 1, "DX" }, 20.0);
			data.set(new object[] { "BT", 2, "BT", "NAM" }, "OLD");
			// After the reset, part 2 is a washer of size 10.5 and part 3 a DIN934 nut, while part
			// 1's DX of 20 is kept.
			Assert.True(FCN_LST.scordReset(ref data));
			string washer = "", nut = "";
			data.get(new object[] { "BT", 2, "BT", "ND" }, ref washer);
			data.get(new object[] { "BT", 3, "BT", "NAM" }, ref nut);
			Assert.Equal(new[] { "10.5", "DIN934" }, new[] { washer, nut });
			Assert.Equal(20.0, data.get(new object[] { "BT", 1, "DX" }).Value);

			var noNorm = new DataItem();
			noNorm.set(new object[] { "BT", 0, "DX" }, 0.0);
			// Without a screw norm in part 0 there is nothing to reset from, so the call returns
			// false.
			Assert.False(FCN_LST.scordReset(ref noNorm));
		}

		[Fact]
		public void CatalogsKeysAndFlagsReadAsTheDialogsNeed()
		{
			Assert.Equal("S235", Main.pipePropSearch(new[] { "STEEL", "DIN2448", "DN50" }, "MAT").Value);
			Assert.Null(Main.pipePropSearch(new[] { "STEEL" }, "WEIGHT"));
			Assert.Equal(new object[] { "DN40", "DN50" }, Main.pipeDir(new[] { "STEEL", "DIN2448" }));
			Assert.Equal("", Main.dXlogand("F", ""));
			// An empty second flag gives an empty string; with c, the 8 is kept.
			Assert.Equal("8", Main.dXlogand("8", "c"));
			var keys = new object[] { "10", "2", "1" };
			// Digit runs compare as numbers, so 10 sorts after 2.
			Array.Sort(keys, new AlphanumericComparer());
			Assert.Equal(new object[] { "1", "2", "10" }, keys);
			// The pattern is a comma-separated list of wildcard entries, and matching any one of
			// them is enough.
			Assert.True(Main.strMatch("DIN974-1", "DIN74*,DIN974*"));
			Assert.False(Main.strMatch("DIN74-A", "DIN974*"));
		}
	}
}
