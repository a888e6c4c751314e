/*
 * Runs the element, cut, wall, shell, extrusion, outline and coat dialogs on config/elem.dwg or
 * config/wall.dwg, checks what they show and write back, and calls static rules of ElemDlg and the
 * Solid geometry directly. The constructor keeps the current configuration sections and puts those
 * of the shipped cpl.cfg in their place; Dispose writes the kept ones back. xUnit builds a new
 * instance for each test, so each test starts from the shipped sections. Cfg reads the
 * configuration and Obj reads entity data of the opened drawing.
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
	/// <summary>
	/// The element, wall, shell, extrusion, outline and coat dialogs as the CAD side opens them on
	/// config/elem.dwg and config/wall.dwg, and the rules they rest on.
	/// </summary>
	public class ElemTests : IDisposable
	{
		static readonly string Config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../config/");
		static readonly string[] Sections = { "*ATH_ELEM*", "*ELEM*", "*ELEM_CALC*", "*WALL_EDIT*", "*SHELL_EDIT*", "*SHELL*", "*EXTR*", "*COAT*", "*OUTL*", "*ACAD*", "*CPL_OUTLINE*" };
		readonly DataItem[] _saved;

		/// <summary>Puts the shipped configuration's sections of these dialogs in place; Dispose sets them back.</summary>
		public ElemTests()
		{
			// A section the configuration lacks is kept as null, and Dispose writes null back for
			// it; present sections are kept as new DataItems built from them.
			var cfg = Main.dwgInfo(Config + "cpl.cfg");
			_saved = Array.ConvertAll(Sections, s => Main.cfgGet(s) == null ? null : new DataItem(Main.cfgGet(s)));
			foreach (var key in Sections) Main.cfgSet(key, cfg.get(key));
		}

		public void Dispose()
		{
			for (int i = 0; i < Sections.Length; i++) Main.cfgSet(Sections[i], _saved[i]);
		}

		static void Open(string dwg) { TestEnv.OpenDrawing(File.ReadAllText(Config + dwg)); }

		/// <summary>Types <paramref name="text"/> into the box and leaves it.</summary>
		static void Type(TextBox tb, string text)
		{
			tb.Text = text;
			tb.Modified = true;
			// Validating is raised through reflection on Control.OnValidating, so the box is
			// validated without the focus moving.
			typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tb, new object[] { new CancelEventArgs() });
		}

		static T Cfg<T>(params object[] path)
		{
			T v = default(T);
			Main.cfgGet(path, ref v);
			return v;
		}

		/// <summary>The wall's (entity 1) or shell's (entity 2) data at <paramref name="path"/>.</summary>
		static T Obj<T>(int e, params object[] path)
		{
			T v = default(T);
			DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kRead, new Ename { e0 = e, e1 = 1 }).get(path, ref v);
			return v;
		}

		/// <summary>
		/// The dialog shows field Rahmen and the element's objects, which are compared trimmed.
		/// radio_fld_v writes cut V on field 0 and on the FRAME1 default in FIELD0, the mode ends
		/// as ADMIN, and the order is stored trimmed in the drawing.
		/// </summary>
		[Fact]
		public void ElementDialogShowsTheElementAndWritesCutAndOrderBack()
		{
			Open("elem.dwg");
			var dlg = new ElemDlg();
			string field = "", rows = "";
			TestEnv.Run(dlg, () =>
			{
				field = TestEnv.Ctl<ComboBox>(dlg, "cb_field").Text;
				rows = string.Join("|", TestEnv.Ctl<ListBox>(dlg, "lb_obj").Items.Cast<string>().Select(s => s.Trim()));
				TestEnv.Ctl<RadioButton>(dlg, "radio_fld_v").PerformClick();
				TestEnv.Ctl<TabControl>(dlg, "TabCtrl").SelectedIndex = 4;
				Type(TestEnv.Ctl<TextBox>(dlg, "tb_order"), " 4712 ");
			});
			Assert.Equal(1, dlg.m_ret);
			Assert.Equal(("Rahmen", "-Rahmen|Drehflügel|Festverglasung"), (field, rows));
			Assert.Equal(new[] { "V", "V" }, new[] { Cfg<string>("*ELEM*", "FIELD", "0", "CUT", "TL"), Cfg<string>("*ELEM*", "FIELD0", "FRAME1", "CUT", "BR") });
			Assert.Equal("ADMIN", Cfg<string>("*ELEM*", "MODE"));
			Assert.Contains("(\"ORDER\" . \"4712\")", TestEnv.SaveDrawing());
		}

		[Fact]
		public void ElementProfileFixingIsTurnedOffAndStaysOff()
		{
			Open("elem.dwg");
			Main.cfgSet(new object[] { "*ELEM*", "PR_MODE" }, "FRAME");
			var dlg = new ElemDlg();
			bool fixing = true;
			TestEnv.Run(dlg, () =>
			{
				TestEnv.Ctl<TabControl>(dlg, "TabCtrl").SelectedIndex = 2;
				TestEnv.Ctl<CheckBox>(dlg, "chk_is_fixing").Checked = false;
				fixing = TestEnv.Ctl<CheckBox>(dlg, "chk_is_fixing").Checked;
			});
			Assert.False(fixing);
			Assert.Equal(0, Cfg<int>("*ELEM*", "PROFILE", "FRAME", "FIXING", "IS_FIXING"));
		}

		[Fact]
		public void ElementAxisTabShowsTheAxisAndMovesItsColinearAxesAlong()
		{
			Open("elem.dwg");
			// Axis 2 is made a copy of axis 1, so the two are colinear. The tab shows 0.5 relative
			// and 625 absolute, a field 1250 wide, and typing 0.4 moves both axes.
			Main.cfgSet(new object[] { "*ELEM*", "FIELD", "0", "AXIS", "2" }, Main.cfgGet(new object[] { "*ELEM*", "FIELD", "0", "AXIS", "1" }));
			var dlg = new ElemDlg();
			string rel = "", abs = "";
			bool colin = false;
			TestEnv.Run(dlg, () =>
			{
				TestEnv.Ctl<TabControl>(dlg, "TabCtrl").SelectedIndex = 3;
				rel = TestEnv.Ctl<TextBox>(dlg, "tb_rel").Text;
				abs = TestEnv.Ctl<TextBox>(dlg, "tb_abs").Text;
				colin = TestEnv.Ctl<CheckBox>(dlg, "chk_colin_equal").Checked;
				Type(TestEnv.Ctl<TextBox>(dlg, "tb_rel"), "0.4");
			});
			Assert.Equal(("0.5", "625", true), (rel, abs, colin));
			Assert.Equal(new[] { 0.4, 0.4 }, new[] { "1", "2" }.Select(a => Cfg<double>("*ELEM*", "FIELD", "0", "AXIS", a, "DIVIDE")));
		}

		/// <summary>
		/// The dialog opens with a mitre G at top left. After the clicks TL is V and BR is H while
		/// TR keeps G, and the FRAME1 default in FIELD0 takes the new top-left V.
		/// </summary>
		[Fact]
		public void CutDialogWritesTheCornerCutsOfTheField()
		{
			Open("elem.dwg");
			var dlg = new ElemCutDlg();
			bool mitre = false;
			TestEnv.Run(dlg, () =>
			{
				mitre = TestEnv.Ctl<RadioButton>(dlg, "radio_tl_g").Checked;
				TestEnv.Ctl<RadioButton>(dlg, "radio_tl_v").PerformClick();
				TestEnv.Ctl<RadioButton>(dlg, "radio_br_h").PerformClick();
			});
			Assert.True(mitre);
			Assert.Equal(new[] { "V", "G", "H", "V" }, new[] { Cfg<string>("*ELEM*", "FIELD", "0", "CUT", "TL"), Cfg<string>("*ELEM*", "FIELD", "0", "CUT", "TR"),
				Cfg<string>("*ELEM*", "FIELD", "0", "CUT", "BR"), Cfg<string>("*ELEM*", "FIELD0", "FRAME1", "CUT", "TL") });
		}

		[Fact]
		public void CutDialogTakesTheCutOverWhereTheTypesHaveNoDefaultsYet()
		{
			Open("elem.dwg");
			// Without FIELD0 the types have no defaults, and btn_take must still end the dialog
			// with m_ret 1.
			Main.cfgSet(new object[] { "*ELEM*", "FIELD0" }, null);
			var dlg = new ElemCutDlg();
			TestEnv.Run(dlg, () => TestEnv.Ctl<Button>(dlg, "btn_take").PerformClick());
			Assert.Equal(1, dlg.m_ret);
		}

		/// <summary>
		/// The symbol length is read while the dialog is open, before the new thickness is typed.
		/// Thickness 200 goes to layer 1, radio_r_open sets the right border's JOIN to 0, and the
		/// mode left behind is SHELL.
		/// </summary>
		[Fact]
		public void WallDialogShowsTheLayersAndWritesThicknessAndEndBack()
		{
			Open("wall.dwg");
			var dlg = new WallDlg();
			string rows = "", thick = "";
			double len = 0;
			TestEnv.Run(dlg, () =>
			{
				len = Obj<double>(1, "SYMBOL", "LEN");
				rows = string.Join("|", TestEnv.Ctl<ListBox>(dlg, "lb_bt_lst").Items.Cast<string>());
				thick = TestEnv.Ctl<TextBox>(dlg, "tb_thick").Text;
				Type(TestEnv.Ctl<TextBox>(dlg, "tb_thick"), "200");
				TestEnv.Ctl<TabControl>(dlg, "TabCtrl").SelectedIndex = 1;
				TestEnv.Ctl<RadioButton>(dlg, "radio_r_open").PerformClick();
			});
			Assert.Equal(1, dlg.m_ret);
			Assert.Equal(("Mauerwerk|Dämmung|Folie", "175"), (rows, thick));
			// the symbol is at least as long as the layers (175 + 120 + 2) and the stop at the end (100)
			Assert.Equal(397.0, len);
			Assert.Equal((200.0, 0), (Obj<double>(1, "SN", 1, "GEN", "THICK"), Obj<int>(1, "BORDER", "RIGHT", "JOIN")));
			Assert.Equal("SHELL", Cfg<string>("*WALL_EDIT*", "MODE"));
		}

		[Fact]
		public void ShellDialogOpenedFromTheWallEditsTheLayer()
		{
			Open("wall.dwg");
			var dlg = new WallDlg();
			string shown = "";
			TestEnv.Run(dlg, () =>
			{
				// The timer starts before the click so its ticks can find the shell dialog that
				// btn_edit opens; each tick waits until it is visible, then stops the timer, types
				// 150 and presses OK.
				var t = new Timer { Interval = 100 };
				t.Tick += (s, e) =>
				{
					var shell = Application.OpenForms.OfType<ShellDlg>().FirstOrDefault();
					if (shell == null || !shell.Visible) return;
					t.Stop();
					shown = TestEnv.Ctl<TextBox>(shell, "tb_thick").Text;
					Type(TestEnv.Ctl<TextBox>(shell, "tb_thick"), "150");
					TestEnv.Ctl<Button>(shell, "btn_OK").PerformClick();
				};
				t.Start();
				TestEnv.Ctl<Button>(dlg, "btn_edit").PerformClick();
			});
			Assert.Equal("175", shown);
			// Layer 1 of the wall takes thickness 150 with LEFT and RIGHT 1.
			Assert.Equal((150.0, 1, 1), (Obj<double>(1, "SN", 1, "GEN", "THICK"), Obj<int>(1, "SN", 1, "GEN", "LEFT"), Obj<int>(1, "SN", 1, "GEN", "RIGHT")));
			// the separate shell S-01 keeps its own data
			Assert.Equal((115.0, 10.0), (Obj<double>(2, "GEN", "THICK"), Obj<double>(2, "GEN", "CHAMFER")));
		}

		[Fact]
		public void ShellDialogShowsTheShellAndWritesThicknessAndChamferBack()
		{
			// The separate shell, entity 2, shows 115 and 10; the new thickness 90 and the
			// unchecked chamfer come back as THICK 90 and IS_CHAMFER 0.
			Open("wall.dwg");
			var dlg = new ShellDlg();
			string thick = "", chamfer = "";
			TestEnv.Run(dlg, () =>
			{
				thick = TestEnv.Ctl<TextBox>(dlg, "tb_thick").Text;
				chamfer = TestEnv.Ctl<TextBox>(dlg, "tb_chamfer").Text;
				Type(TestEnv.Ctl<TextBox>(dlg, "tb_thick"), "90");
				TestEnv.Ctl<CheckBox>(dlg, "chk_is_chamfer").Checked = false;
			});
			Assert.Equal(1, dlg.m_ret);
			Assert.Equal(("115", "10"), (thick, chamfer));
			Assert.Equal((90.0, 0), (Obj<double>(2, "GEN", "THICK"), Obj<int>(2, "GEN", "IS_CHAMFER")));
		}

		/// <summary>
		/// The area label reads 2085.84, and after the height of 40 the volume label reads 2085.84
		/// × 4 = 8343.36. Entity 3 keeps height 40 and type EXTR, and the mode is MAIN.
		/// </summary>
		[Fact]
		public void ExtrusionDialogShowsTheBodyAndKeepsItInTheObject()
		{
			Open("wall.dwg");
			var dlg = new ExtrDlg();
			string area = "", volume = "";
			TestEnv.Run(dlg, () =>
			{
				area = TestEnv.Ctl<Label>(dlg, "lbl_region").Text;
				Type(TestEnv.Ctl<TextBox>(dlg, "tb_height"), "40");
				volume = TestEnv.Ctl<Label>(dlg, "lbl_volume").Text;
				TestEnv.Ctl<TabControl>(dlg, "TabCtrl").SelectedIndex = 1;
			});
			Assert.Equal(("2085.84", "8343.36"), (area, volume));
			Assert.Equal((40.0, "EXTR"), (Obj<double>(3, "GEN", "HEIGHT"), Obj<string>(3, "GEN", "TYPE")));
			Assert.Equal("MAIN", Cfg<string>("*EXTR*", "MODE"));
		}

		[Fact]
		public void OutlineDialogsSetTheDrawingAndTheFilter()
		{
			Open("elem.dwg");
			var dlg = new OutlineDlg();
			string outl = "";
			TestEnv.Run(dlg, () =>
			{
				outl = TestEnv.Ctl<ComboBox>(dlg, "cb_outl").Text;
				TestEnv.Ctl<RadioButton>(dlg, "radio_f").Checked = true;
			});
			Assert.Equal(("Rechteck", "F"), (outl, Cfg<string>("*OUTL*", "DRAW")));

			// On OutlineCode, deselecting the fourth entry of lb_code leaves CODE 7.
			var code = new OutlineCode();
			TestEnv.Run(code, () => TestEnv.Ctl<ListBox>(code, "lb_code").SetSelected(3, false));
			Assert.Equal(7, Cfg<int>("*OUTL*", "CODE"));
		}

		[Fact]
		public void AnOutlineValueThatIsNoNumberAndNoKeywordKeepsTheOldValue()
		{
			Open("elem.dwg");
			// The keyword MAX is given a value so a keyword could be taken; "80 mm" is neither a
			// number nor a keyword, and VAL 1 keeps 100.
			Main.cfgSet(new object[] { "*CPL_OUTLINE*", 1, "PARM1", "KWORD", "MAX" }, 200.0);
			var dlg = new OutlineDlg();
			TestEnv.Run(dlg, () => Type(TestEnv.Ctl<TextBox>(dlg, "tb_parm1"), "80 mm"));
			Assert.Equal(100.0, Cfg<double>("*CPL_OUTLINE*", 1, "PARM1", "VAL", 1));
		}

		[Fact]
		public void CoatDialogShowsTheLengthsAndWritesTheOffsetBack()
		{
			Open("elem.dwg");
			var dlg = new CoatDlg();
			string len = "", tot = "";
			TestEnv.Run(dlg, () =>
			{
				len = TestEnv.Ctl<Label>(dlg, "lbl_len").Text;
				tot = TestEnv.Ctl<Label>(dlg, "lbl_tot").Text;
				Type(TestEnv.Ctl<TextBox>(dlg, "tb_off"), "3");
			});
			Assert.Equal(("200", "380"), (len, tot));
			Assert.Equal((3.0, "MAIN"), (Cfg<double>("*COAT*", "OFF"), Cfg<string>("*COAT*", "MODE")));
		}

		/// <summary>
		/// The tab rectangle is sampled one pixel inside its edge; the fill colour FromArgb(255,
		/// 192, 128) must appear there together with at least one other colour.
		/// </summary>
		[Fact]
		public void TabDrawnAsAFolderShowsItsCaptionOnTheBronzeFill()
		{
			using (var f = new Form())
			{
				var tc = new SolriNia.Controls.CplTabControl { _tabCtrlAsFolderSymbol = true, Size = new System.Drawing.Size(300, 100) };
				tc.TabPages.Add("Element");
				f.Controls.Add(tc);
				f.Show();
				var bmp = new System.Drawing.Bitmap(tc.Width, tc.Height);
				tc.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, tc.Width, tc.Height));
				System.Drawing.Rectangle r = tc.GetTabRect(0);
				var bronze = System.Drawing.Color.FromArgb(255, 192, 128).ToArgb();
				var shown = Enumerable.Range(r.Left + 1, r.Width - 2).SelectMany(x => Enumerable.Range(r.Top + 1, r.Height - 2).Select(y => bmp.GetPixel(x, y).ToArgb())).ToList();
				Assert.Contains(bronze, shown);
				Assert.Contains(shown, c => c != bronze);
			}
		}

		[Fact]
		public void WallLayersAreAddedAsCopiesAndRemovedToTheirNeighbour()
		{
			// Adding copies a layer and removing goes back to its neighbour; then row 1 is moved
			// up. The keys stay 1 to 3 without gaps, layer 1 is DM, layer 2 SHELL, and BT ends as
			// 1.
			Open("wall.dwg");
			var dlg = new WallDlg();
			TestEnv.Run(dlg, () =>
			{
				dlg.ath_wall_edit_shell_action("add");
				dlg.ath_wall_edit_shell_action("rem");
				TestEnv.Ctl<ListBox>(dlg, "lb_bt_lst").SelectedIndex = 1;
				dlg.ath_wall_edit_shell_action("up");
			});
			object[] sn = new object[0];
			DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kRead, new Ename { e0 = 1, e1 = 1 }).dir("SN", ref sn);
			Assert.Equal(new object[] { 1, 2, 3 }, sn);
			Assert.Equal(("DM", "SHELL", 1), (Obj<string>(1, "SN", 1, "GEN", "TYPE"), Obj<string>(1, "SN", 2, "GEN", "TYPE"), Cfg<int>("*WALL_EDIT*", "BT")));
		}

		/// <summary>The body's edges in the view of <paramref name="view"/>: visible, hidden.</summary>
		static (int, int) Edges(Solid s, string view)
		{
			var vis = new Vertex2ArrayEx();
			var hid = new Vertex2ArrayEx();
			// The view direction matrix is inverted before projecting; the pair counts the visible
			// and the hidden edge arrays.
			Assert.True(s.project(SolriNia.GdxBasics.cpl_g_mtx_view_dir(view).inverse(), true, ref vis, ref hid));
			return (vis.len(), hid.len());
		}

		[Fact]
		public void ExtrudedBodyHidesTheEdgesOfFacesTurnedAwayAndLeansItsSides()
		{
			// An empty outline cannot be extruded; the box from a 100 × 50 outline and height 10
			// has 12 edges.
			var box = new Solid();
			Assert.False(box.extrude(new Vertex2Array(), 10, 0));
			Assert.True(box.extrude(new Vertex2Array(Main.gOutline(1, new Vector3d(), 100, 50)), 10, 0));
			// from above the sides show as the outline, from south-west three edges lie behind
			Assert.Equal((8, 0), Edges(box, "0"));
			Assert.Equal((9, 3), Edges(box, "SW"));

			// Leaning the sides by atan(0.5) over height 10 sets each side in by 10 × 0.5 = 5, so
			// seen from above the x values are 0, 5, 95 and 100.
			var tapered = new Solid();
			tapered.extrude(new Vertex2Array(Main.gOutline(1, new Vector3d(), 100, 100)), 10, Math.Atan(0.5));
			var vis = new Vertex2ArrayEx();
			var hid = new Vertex2ArrayEx();
			tapered.project(new Matrix3d(), true, ref vis, ref hid);
			var xs = Enumerable.Range(0, vis.len()).SelectMany(i => new[] { vis.getVertexArray(i).getVertex(0).p1.x, vis.getVertexArray(i).getVertex(0).p2.x }).Distinct().OrderBy(x => x);
			Assert.Equal(new[] { 0.0, 5.0, 95.0, 100.0 }, xs.Select(x => Math.Round(x, 6)));
		}

		[Fact]
		public void DefaultSizesBecomeInchSizesInImperialDrawings()
		{
			// Before INSUNITS is set to 1, 80 stays 80. After it, 80 becomes 76.2 and 5 becomes
			// 6.35, which are 3 and 1/4 inch in millimetres, while 81 is kept.
			Assert.Equal(80.0, ElemDlg.cpl_elem_init_value(80.0));
			Main.acadSetVar("INSUNITS", 1);
			Assert.Equal(new[] { 76.2, 6.35, 81.0 }, new[] { 80.0, 5.0, 81.0 }.Select(v => Math.Round(ElemDlg.cpl_elem_init_value(v), 6)));
		}

		[Fact]
		public void FieldsFollowTheViewAndCompoundFieldsPassValuesToEditableParts()
		{
			// With VIEW 1, setting the tree with index 1 lists the new sub-field 0\11 before 0\10.
			// Field C is compound, so B0 = 50 reaches its part A and A's default in FIELD0; part B
			// lists B0 as NOT_EDIT and keeps 0.
			var elem = new DataItem();
			elem.set("VIEW", 1);
			elem.set(new object[] { "TREE", "0", "" }, "0");
			elem.set(new object[] { "TREE", "0", "1", "" }, "0\\10");
			Main.cfgSet("*ELEM*", elem);
			ElemDlg.cpl_elem_tree_set(new string[0], 1);
			Assert.Equal(new[] { "0", "0\\11", "0\\10" }, ElemDlg.cpl_elem_fields(new string[0]));

			foreach (var (t, comp, not) in new[] { ("C", 1, ""), ("A", 0, ""), ("B", 0, "B0") })
			{
				Main.cfgSet(new object[] { "*ATH_ELEM*", "ELEVATION", t, "", "COMPOUND" }, comp);
				Main.cfgSet(new object[] { "*ATH_ELEM*", "ELEVATION", t, "", "NOT_EDIT" }, not.Length > 0 ? new[] { not } : null);
			}
			elem = new DataItem();
			foreach (var (path, name, obj) in new[] { (new[] { "0" }, "F", "C"), (new[] { "0", "1" }, "F\\1", "A"), (new[] { "0", "2" }, "F\\2", "B") })
			{
				elem.set(new object[] { "TREE" }.Concat(path).Concat(new[] { "" }).ToArray(), name);
				elem.set(new object[] { "FIELD", name, "OBJ" }, obj);
			}
			Main.cfgSet("*ELEM*", elem);
			ElemDlg.cpl_elem_field_set(new[] { "0" }, new[] { "B0" }, 50.0);
			Assert.Equal((50.0, 0.0, 50.0), (Cfg<double>("*ELEM*", "FIELD", "F\\1", "B0"), Cfg<double>("*ELEM*", "FIELD", "F\\2", "B0"), Cfg<double>("*ELEM*", "FIELD0", "A", "B0")));
		}

		[Fact]
		public void ParallelAxesAreOrderedByTheirPositionAcrossTheField()
		{
			// Axes 1, 2 and 4 share angle 1.5 and axis 3 lies at 0. Axis 3 is not listed, nor is
			// axis 4, given END 2; axis 2 comes before axis 1 with DIVIDE 0.7.
			var gen = new DataItem();
			foreach (var (k, ang, div) in new[] { ("1", 1.5, (object)0.7), ("2", 1.5, "CL"), ("3", 0.0, 0.3), ("4", 1.5, 0.2) })
			{
				gen.set(new object[] { "FIELD", "F", "AXIS", k, "ANGLE" }, ang);
				gen.set(new object[] { "FIELD", "F", "AXIS", k, "DIVIDE" }, div);
			}
			gen.set(new object[] { "FIELD", "F", "AXIS", "4", "END" }, "2");
			Assert.Equal(new[] { "2", "1" }, ElemDlg.cpl_elem_axis_parallel(gen, "F", "1"));
			// an axis at the same position as another keeps its own place beside it
			gen.set(new object[] { "FIELD", "F", "AXIS", "5", "ANGLE" }, 1.5);
			gen.set(new object[] { "FIELD", "F", "AXIS", "5", "DIVIDE" }, 0.0);
			Assert.Equal(new[] { "2", "5", "1" }, ElemDlg.cpl_elem_axis_parallel(gen, "F", "1"));
			// Both dialog classes must give the same order.
			Assert.Equal(new[] { "2", "5", "1" }, ElemDlg_Elevation.cpl_elem_axis_parallel(gen, "F", "1"));
		}

		[Fact]
		public void SashProfileLosesItsGlazingRebate()
		{
			// The SASH profile's cross-section comes from cpl_elem_cs_bar_data, and gRegStatik
			// gives its area A; null data gives null.
			var sash = new DataItem();
			sash.set("PTYPE", "SASH");
			sash.set("WIDTH", 70.0);
			sash.set("DEPTH", 80.0);
			DataItem par = ElemDlg.cpl_elem_cs_bar_data(sash);
			var reg = new Vertex2Array();
			par.get(new object[] { "BT", "1", "VL" }, ref reg);
			double a = 0;
			Main.gRegStatik(reg).get("A", ref a);
			// 70 x 80 less the rebate of 20 up to the panel's set-back of 4 below the face
			Assert.Equal(70 * 80 - 20 * 76, a, 6);
			Assert.Null(ElemDlg.cpl_elem_cs_bar_data(null));
		}
	}
}
