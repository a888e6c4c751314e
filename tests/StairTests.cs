using System;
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
	/// <summary>The stair dialogs as the CAD side opens them on the example stair, and the stair rules they rest on.</summary>
	public class StairTests : IDisposable
	{
		static readonly string Config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../config/");
		static readonly string[] Sections = { "*STAIR*", "*ATH_STAIR_STYLES*", "*STAIR_STYLE_EDIT*", "*STAIR_CALC*" };
		readonly DataItem[] _saved;
		readonly DtaFilePointer _stair;

		/// <summary>Opens the example drawing and sets the example's stair sections of the configuration; Dispose sets them back.</summary>
		public StairTests()
		{
			TestEnv.OpenDrawing(File.ReadAllText(Config + "stair.dwg"));
			var cfg = Main.dwgInfo(Config + "cpl.cfg");
			_saved = Array.ConvertAll(Sections, s => Main.cfgGet(s));
			foreach (var key in Sections) Main.cfgSet(key, cfg.get(key));
			Ename e = null;
			Main.editObj(ref e, "STAIR");
			_stair = DtaFilePointer.open(DtaType.kList, DtaFilePointer.kReadWrite, e);
		}

		public void Dispose()
		{
			for (int i = 0; i < Sections.Length; i++) Main.cfgSet(Sections[i], _saved[i]);
		}

		/// <summary>Raises the control's Validating, as leaving it does.</summary>
		static void Leave(Control c)
		{
			typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new CancelEventArgs() });
		}

		static void Type(TextBox tb, string text)
		{
			tb.Text = text;
			tb.Modified = true;
			Leave(tb);
		}

		T Get<T>(params object[] path)
		{
			T v = default(T);
			_stair.get(path, ref v);
			return v;
		}

		[Fact]
		public void StairDialogShowsTheCoursesAndWritesTheChangedHeightBack()
		{
			// the last flight starts with a tread: its row shows its own start step
			_stair.set(new object[] { "C", 2, "START", "STEP" }, "A");
			var dlg = new StairDlg();
			string[] types = new string[3], starts = new string[3];
			TestEnv.Run(dlg, () =>
			{
				var grid = TestEnv.Ctl<DataGridView>(dlg, "c_lst_dgv");
				for (int i = 0; i < grid.RowCount; i++) types[i] = grid.Rows[i].Cells[1].Value + " " + grid.Rows[i].Cells[4].Value;
				for (int i = 0; i < grid.RowCount; i++) starts[i] = grid.Rows[i].Cells[6].Value + "";
				TestEnv.Ctl<CplModalPopup>(dlg, "main_course_prop_mp").InternalButton.PerformClick();
				Type(TestEnv.Ctl<TextBox>(dlg, "height2_tb"), "3200");
			});
			Assert.Equal(1, dlg.m_ret);
			Assert.Equal(new[] { "Lauf 3000", "Podest 0", "Lauf 2880" }, types);
			Assert.Equal(new[] { "S", "", "A" }, starts);
			Assert.Contains("(\"HEIGHT\" . 3200.0)", TestEnv.SaveDrawing());
		}

		[Fact]
		public void AStairWithoutEntriesTakesTheFirstOneAdded()
		{
			_stair.set("C", null);
			var dlg = new StairDlg();
			var add = (ToolStripMenuItem)typeof(StairDlg).GetField("add_context_item", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
			TestEnv.Run(dlg, () => add.PerformClick());
			object[] keys = null;
			_stair.dir("C", ref keys);
			Assert.Single(keys);
		}

		[Theory]
		[InlineData("COURSE", "PLATFORM")]
		[InlineData("PLATFORM", "COURSE")]
		public void AnEntryAddedAfterEntriesStoredOutOfOrderTakesTheNextNumber(string last, string added)
		{
			// the entries stored as 2, 0, 1, the last one a flight (a platform is added) or a platform
			foreach (var c in new[] { 0, 1 })
			{
				var entry = _stair.get(new object[] { "C", c });
				_stair.set(new object[] { "C", c }, null);
				_stair.set(new object[] { "C", c }, entry);
			}
			_stair.set(new object[] { "C", 2, "TYPE" }, last);
			var dlg = new StairDlg();
			var add = (ToolStripMenuItem)typeof(StairDlg).GetField("add_context_item", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
			TestEnv.Run(dlg, () => add.PerformClick());
			Assert.Equal(new[] { last, added }, new[] { Get<string>("C", 2, "TYPE"), Get<string>("C", 3, "TYPE") });
		}

		[Fact]
		public void StepPageShowsTheFlightsHeightAndInclinationInDegrees()
		{
			var dlg = new StairDlg();
			string[] shown = null;
			TestEnv.Run(dlg, () =>
			{
				TestEnv.Ctl<TabControl>(dlg, "TabCtrl").SelectedTab = TestEnv.Ctl<TabPage>(dlg, "step_tab");
				shown = Array.ConvertAll(new[] { "y_lbl", "incl0_lbl", "incl_lbl" }, n => TestEnv.Ctl<Label>(dlg, n).Text);
			});
			Assert.Equal(new[] { "3000", "30", "35.8" }, shown);
		}

		[Fact]
		public void StyleDialogKeepsTheEditedParameterInTheConfiguration()
		{
			DataItem parm = null;
			var dlg = new StairStyleEditDlg();
			TestEnv.Run(dlg, () =>
			{
				TestEnv.Ctl<CheckBox>(dlg, "toggle1_chk").Checked = false;
				Type(TestEnv.Ctl<TextBox>(dlg, "parm1_tb"), "40");
			});
			parm = Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" });
			double dtop = 0;
			Assert.True(parm.get("DTOP", ref dtop));
			Assert.Equal(40.0, dtop);
		}

		[Fact]
		public void StepCountTakesTheTreadNearestTheMiddleAndTheStairsCorrection()
		{
			DataItem r = StairDlg.cpl_stair_calc_s(0, 3000, 3900, 210, 150, 300, 220, false, false);
			int n = 0, na = 0;
			double s = 0, a = 0;
			r.get("N", ref n); r.get("S", ref s); r.get("A", ref a); r.get("NA", ref na);
			Assert.Equal(new object[] { 16, 187.5, 260.0, 15 }, new object[] { n, s, a, na });
			// a start that counts as a tread: one step less for the same going
			StairDlg.cpl_stair_calc_s(0, 3000, 3900, 210, 150, 300, 220, true, false).get("N", ref n);
			Assert.Equal(15, n);
			// rise limits that leave one count: that count, whatever the tread
			StairDlg.cpl_stair_calc_s(0, 3000, 3900, 200, 180, 120, 100, false, false).get("N", ref n);
			Assert.Equal(16, n);
			// the step page's correction of the flight
			_stair.set(new object[] { "C", 0, "STEP", "NBR" }, 2);
			StairDlg.cpl_stair_calc_s(0, 3000, 3900, 210, 150, 300, 220, false, false).get("N", ref n);
			Assert.Equal(18, n);
		}

		[Fact]
		public void CoursesFollowOnFromTheEndOfTheOneBefore()
		{
			DataItem erg = StairDlg.cpl_stair_calc(_stair);
			Matrix3d m = null;
			erg.get(new object[] { "C", 1, "END", "MTX" }, ref m);
			Assert.Equal(4900, m.translation().y, 6);
			erg.get(new object[] { "C", 2, "MTX" }, ref m);
			Assert.Equal(4900, m.translation().y, 6);
			double h = 0;
			erg.get(new object[] { "C", 2, "END", "HEIGHT" }, ref h);
			Assert.Equal(5880, h, 6);

			// a quarter turn to the right: the flight ends turned, its treads along the walking line
			_stair.set(new object[] { "C", 0, "SEGM", 1 }, _stair.get(new object[] { "C", 0, "SEGM", 0 }));
			_stair.set(new object[] { "C", 0, "SEGM", 1, "DIR" }, -Math.PI / 2);
			Assert.Equal("P4", StairDlg.cpl_stair_segment_ctype(_stair, 0));
			erg = StairDlg.cpl_stair_calc(_stair);
			erg.get(new object[] { "C", 0, "END", "MTX" }, ref m);
			Vector3d x = m.axis(0);
			Assert.Equal(0, x.x, 6);
			Assert.Equal(1, Math.Abs(x.y), 6);
		}

		[Fact]
		public void ASpindleWithALandingClimbsNoHigherThanItsFlight()
		{
			// flight 0 as an OV spindle of three quarters with a quarter landing halfway: the landing
			// is one of the treads that NA counts, so no tread lies above the flight's height
			_stair.set(new object[] { "C", 0, "TYPE" }, "SPINDLE");
			_stair.set(new object[] { "C", 0, "LANDING", 0, "ANGLE" }, Math.PI / 2);
			_stair.set(new object[] { "C", 0, "LANDING", 0, "DIR" }, Math.PI / 2);
			DataItem erg = StairDlg.cpl_stair_calc_spindle(_stair, 0);
			int na = 0;
			erg.get(new object[] { "PROP", "NA" }, ref na);
			object[] steps = null;
			erg.get("STEP").getKeyList(ref steps);
			double top = 0;
			erg.get(new object[] { "STEP", steps.Length - 1, "HEIGHT" }, ref top);
			Assert.Equal(na, steps.Length);
			Assert.InRange(top, 0, 3000 + 1e-6);
		}

		[Fact]
		public void ALandingIsOneOfTheTreadsOfASpindleOrASpiral()
		{
			// flight 0 as a spindle or a spiral of three quarters with a quarter landing: the top tread
			// lies where it lies without a landing, a riser below the flight's height or, where the
			// flight ends with a tread, at it; the treads and the landing fill the flight's angle
			foreach (var type in new[] { "SPINDLE", "SPIRAL" })
				foreach (var end in new[] { "S", "A" })
				{
					_stair.set(new object[] { "C", 0, "TYPE" }, type);
					_stair.set(new object[] { "C", 0, "RC" }, 1000.0);
					_stair.set(new object[] { "C", 0, "END", "STEP" }, end);
					_stair.set(new object[] { "C", 0, "LANDING", 0, "ANGLE" }, Math.PI / 2);
					_stair.set(new object[] { "C", 0, "LANDING", 0, "DIR" }, Math.PI / 2);
					DataItem erg = type == "SPINDLE" ? StairDlg.cpl_stair_calc_spindle(_stair, 0) : StairDlg.cpl_stair_calc_spiral(_stair, 0);
					double s = 0, ang = 0, top = 0;
					int na = 0;
					erg.get(new object[] { "PROP", "S" }, ref s);
					erg.get(new object[] { "PROP", "ANG" }, ref ang);
					erg.get(new object[] { "PROP", "NA" }, ref na);
					object[] steps = null;
					erg.get("STEP").getKeyList(ref steps);
					foreach (var step in steps)
					{
						double h = 0;
						erg.get(new object[] { "STEP", step, "HEIGHT" }, ref h);
						top = Math.Max(top, h);
					}
					Assert.Equal(end == "A" ? 3000 : 3000 - s, top, 6);
					Assert.Equal(1.5 * Math.PI, (na - 1) * ang + Math.PI / 2, 6);
				}
		}

		[Fact]
		public void CourseTypeAndStringWidthFollowTheCourseData()
		{
			Assert.Equal("LIN", StairDlg.cpl_stair_segment_ctype(_stair, 0));
			Assert.Equal("LIN", StairDlg.cpl_stair_segment_ctype(_stair, 1));
			_stair.set(new object[] { "C", 0, "SEGM", 1 }, _stair.get(new object[] { "C", 0, "SEGM", 0 }));
			_stair.set(new object[] { "C", 0, "SEGM", 2 }, _stair.get(new object[] { "C", 0, "SEGM", 0 }));
			Assert.Equal("P2", StairDlg.cpl_stair_segment_ctype(_stair, 0));
			_stair.set(new object[] { "C", 0, "SEGM", 2, "SIDE" }, "L");
			Assert.Equal("FREE", StairDlg.cpl_stair_segment_ctype(_stair, 0));

			// a string on both sides: its width and distance, whichever side is asked
			Assert.Equal(60, StairDlg.cpl_stair_string_width(_stair, 0, "LEFT"));
			_stair.set(new object[] { "C", 0, "BEAM", "SIDE" }, "RIGHT");
			Assert.Equal(0, StairDlg.cpl_stair_string_width(_stair, 0, "LEFT"));
			Assert.Equal(60, StairDlg.cpl_stair_string_width(_stair, 0, ""));
			Assert.Equal(-1, StairDlg.cpl_stair_string_width(_stair, 1, "LEFT"));
		}

		[Fact]
		public void AnAddedFlightTakesAStringOnBothSidesOfItsOwnWithOrWithoutADefault()
		{
			var dlg = new StairDlg();
			int c = dlg.ath_stair_course_course_add(_stair);
			Assert.Equal(new[] { "BOTH", null }, new[] { Get<string>("C", c, "BEAM", "SIDE"), Get<string>("DEFAULT", "BEAM", "SIDE") });
			_stair.set(new object[] { "DEFAULT", "BEAM" }, null);
			c = dlg.ath_stair_course_course_add(_stair);
			Assert.Equal("BOTH", Get<string>("C", c, "BEAM", "SIDE"));
		}

		[Fact]
		public void AFlightsTurnLeavesOutItsFirstSegmentWhereverItIsStored()
		{
			// segment 1, a quarter turn to the right, stored before segment 0
			var s0 = _stair.get(new object[] { "C", 0, "SEGM", 0 });
			_stair.set(new object[] { "C", 0, "SEGM" }, null);
			_stair.set(new object[] { "C", 0, "SEGM", 1 }, s0);
			_stair.set(new object[] { "C", 0, "SEGM", 1, "DIR" }, -Math.PI / 2);
			_stair.set(new object[] { "C", 0, "SEGM", 0 }, s0);
			Assert.Equal(-Math.PI / 2, new StairDlg().cpl_stair_segment_dir(_stair, 0), 6);
		}

		[Fact]
		public void PresetsPageWritesTheValueToTheOpenSection()
		{
			Main.cfgSet(new object[] { "*STAIR*", "MODE" }, "PRESET");
			var dlg = new StairDlg();
			TestEnv.Run(dlg, () =>
			{
				TestEnv.Ctl<CplModalPopup>(dlg, "preset_spiral_mp").InternalButton.PerformClick();
				Type(TestEnv.Ctl<TextBox>(dlg, "a_min_spiral_tb"), "120");
				TestEnv.Ctl<CplModalPopup>(dlg, "preset_step_mp").InternalButton.PerformClick();
				Type(TestEnv.Ctl<TextBox>(dlg, "a_min_step_tb"), "230");
				TestEnv.Ctl<CplModalPopup_Check>(dlg, "preset_string_chk_mp").InternalCheckBox.Checked = false;
			});
			Assert.Equal(new object[] { 120.0, 230.0, "N" }, new object[] { Get<double>("DEFAULT", "SPIRAL", "A_MIN"), Get<double>("DEFAULT", "STEP", "A_MIN"), Get<string>("DEFAULT", "BEAM", "MOUNT") });
			// the closed section's value is left alone
			Assert.Equal(100.0, Get<double>("DEFAULT", "DISTORT", "A_MIN"));
		}

		[Fact]
		public void PlatformPageLocksWhatItsConstructionLeavesOut()
		{
			Main.cfgSet(new object[] { "*STAIR*", "ACT" }, 1);
			Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, "PLATFORM");
			var dlg = new StairDlg();
			bool[] platform = null, wall = null;
			Func<bool[]> on = () => Array.ConvertAll(new[] { "thick_tb", "floor_tb", "ceil_tb", "wall_tb", "depth4_tb" }, n => TestEnv.Ctl<TextBox>(dlg, n).Enabled);
			TestEnv.Run(dlg, () =>
			{
				platform = on();
				TestEnv.Ctl<RadioButton>(dlg, "is_wall2_radio").PerformClick();
				wall = on();
			});
			Assert.Equal(new[] { true, true, true, true, true }, platform);
			Assert.Equal(new[] { false, true, false, true, true }, wall);
			Assert.Equal("WALL", Get<string>("C", 1, "ARRIVE", "CONS"));
		}

		[Fact]
		public void ALandingAtTheStartKeepsTheFlightsStringAndAddsNoEntry()
		{
			// the stair starts with the platform, then the flight
			_stair.set(new object[] { "C", 0 }, _stair.get(new object[] { "C", 1 }));
			_stair.set(new object[] { "C", 1 }, _stair.get(new object[] { "C", 2 }));
			_stair.set(new object[] { "C", 2 }, null);
			Main.cfgSet(new object[] { "*STAIR*", "ACT" }, 0);
			Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, "PLATFORM");
			var dlg = new StairDlg();
			TestEnv.Run(dlg, () =>
			{
				TestEnv.Ctl<RadioButton>(dlg, "is_landing2_radio").PerformClick();
				// then the flight's stringer page, which spreads its settings over the landing
				Main.cfgSet(new object[] { "*STAIR*", "ACT" }, 1);
				TestEnv.Ctl<TabControl>(dlg, "TabCtrl").SelectedTab = TestEnv.Ctl<TabPage>(dlg, "beam_tab");
				TestEnv.Ctl<Button>(dlg, "prev_btn2").PerformClick();
			});
			Assert.Equal("STRING", Get<string>("C", 1, "BEAM", "MOUNT"));
			object[] keys = null;
			_stair.dir("C", ref keys);
			Assert.Equal(new object[] { 0, 1 }, keys);
		}

		[Fact]
		public void BeamPageShowsAndEditsTheOffsetOfAFlightsMiddleGirder()
		{
			// the flight's girder sits in the middle, the stair's default girders at the sides
			_stair.set(new object[] { "C", 0, "BEAM", "MOUNT" }, "GIRDER");
			_stair.set(new object[] { "C", 0, "BEAM", "GIRDER", "TYPE" }, "M");
			Main.cfgSet(new object[] { "*STAIR*", "BEAM_MODE" }, "GIRDER");
			var dlg = new StairDlg();
			string shown = null;
			TestEnv.Run(dlg, () =>
			{
				TestEnv.Ctl<TabControl>(dlg, "TabCtrl").SelectedTab = TestEnv.Ctl<TabPage>(dlg, "beam_tab");
				shown = TestEnv.Ctl<TextBox>(dlg, "b_left_tb").Text;
				Type(TestEnv.Ctl<TextBox>(dlg, "b_left_tb"), "50");
			});
			Assert.Equal(new object[] { "0", 50.0, 200.0 }, new object[] { shown, Get<double>("C", 0, "BEAM", "GIRDER", "OFF"), Get<double>("C", 0, "BEAM", "GIRDER", "LEFT") });
		}

		[Fact]
		public void ALaterFlightStartingWithATreadStartsAtItsFloor()
		{
			// flight 2 starts with a tread (flight 0 does not), as a spiral and as a quarter turn laid
			// out by evolute: its first tread lies at the flight's floor with no riser before it
			_stair.set(new object[] { "C", 2, "START", "STEP" }, "A");
			_stair.set(new object[] { "DEFAULT", "DISTORT", "METHOD" }, "EVOLUTE");
			_stair.set(new object[] { "C", 2, "SEGM", 1 }, _stair.get(new object[] { "C", 2, "SEGM", 0 }));
			foreach (var type in new[] { "SPIRAL", "COURSE" })
			{
				_stair.set(new object[] { "C", 2, "TYPE" }, type);
				DataItem erg = type == "SPIRAL" ? StairDlg.cpl_stair_calc_spiral(_stair, 2) : StairDlg.cpl_stair_calc_course(_stair, 2);
				double h = -1;
				erg.get(new object[] { "STEP", 1, "HEIGHT" }, ref h);
				Assert.Equal(new object[] { 0.0, false }, new object[] { h, erg.get(new object[] { "STEP", 0 }) != null });
			}
		}
	}
}
