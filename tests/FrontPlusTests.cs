/*
 * Tests FrontPlusDlg on the example front drawing: its member, receptor and join pages, its
 * arrangements and its infills. The constructor opens the drawing, saves five configuration
 * sections, clears *FRONT*, picks the front object and opens a read-write pointer to its data;
 * Dispose writes the saved sections back. JoinPath and Join build the data path of the T joint
 * between the front's inner mullion and transom. Tests use that path to seed and read join data
 * around one run of the shared _dlg, and then check through _fp what the dialog wrote.
 */
using System;
using System.ComponentModel;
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
	/// <summary>The front's detail dialog (FrontPlusDlg) on the example front: its members, joins, arrangements and infills.</summary>
	public class FrontPlusTests : IDisposable
	{
		/// <summary>
		/// The drawing text lies two directories above the test output, under config.
		/// </summary>
		static readonly string Dwg = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../config/front.dwg"));
		static readonly string[] Sections = { "*FRONT*", "*FRONT_CALC*", "*FRONT_NODES*", "*RASTER_PARM*", "*C3D_JOIN*" };
		readonly DataItem[] _saved;
		readonly DtaFilePointer _fp;
		/// <summary>
		/// A new dialog for each test, since xUnit creates a new class instance for every test.
		/// </summary>
		readonly FrontPlusDlg _dlg = new FrontPlusDlg();

		/// <summary>Opens the example drawing with the front picked and no page state of the dialog; Dispose sets the configuration back.</summary>
		public FrontPlusTests()
		{
			TestEnv.OpenDrawing(Dwg);
			_saved = Array.ConvertAll(Sections, s => Main.cfgGet(s));
			// An empty *FRONT* makes the dialog open without stored page state.
			Main.cfgSet("*FRONT*", new DataItem());
			var e = new Ename();
			// Picks the front object into e, which the pointer below opens for reading and
			// writing.
			Main.editObj(ref e, "FRONT");
			_fp = DtaFilePointer.open(DtaType.FRONT, DtaFilePointer.kReadWrite, e);
		}

		public void Dispose()
		{
			for (int i = 0; i < Sections.Length; i++) Main.cfgSet(Sections[i], _saved[i]);
		}

		T Ctl<T>(string name) where T : Control { return TestEnv.Ctl<T>(_dlg, name); }

		void Page(int index) { Ctl<TabControl>("TabCtrl").SelectedIndex = index; }

		/// <summary>
		/// The path below the joint to the ALU cut, which is the cut the example joint shows first.
		/// </summary>
		static readonly object[] Adj = { "ADJ", "ALU" };

		/// <summary>The path of the example's T joint of mullion and transom, and below it.</summary>
		object[] JoinPath(params object[] path)
		{
			Ename mullion = new Ename(), transom = new Ename();
			// The bar objects of the inner mullion and transom are the keys under which the T
			// joint is stored, mullion first.
			_fp.get(new object[] { "MULLION", "INT", "BAR", "OBJ" }, ref mullion);
			_fp.get(new object[] { "TRANSOM", "INT", "BAR", "OBJ" }, ref transom);
			return new object[] { "ATTACH", "T_JOIN", "BAR", mullion, transom }.Concat(path).ToArray();
		}

		DataItem Join(params object[] path) { return _fp.get(JoinPath(path)); }

		[Fact]
		public void DialogShowsTheMembersReceptorsAndJoinsAndWritesTheOffsetBack()
		{
			string members = "", receptors = "", join = "";
			TestEnv.Run(_dlg, () =>
			{
				members = Ctl<Label>("barLabelMullionTabLbl").Text + "/" + Ctl<Label>("glazingLabelMullionTabLbl").Text;
				Page(1);
				members += "/" + Ctl<Label>("barLabelTransomTabLbl").Text;
				Page(2);
				receptors = string.Join("|", Ctl<ListBox>("receptorTypeLb").Items.Cast<string>()) + "/" + Ctl<Label>("barLabelReceptorTabLbl").Text;
				Page(3);
				join = Ctl<ComboBox>("contLstCb").Text + "/" + Ctl<ComboBox>("adjLstCb").Text + "/" + Ctl<ListBox>("cutLstLb").Items[0] + "/" + Ctl<RadioButton>("zRadio").Checked;
				// Modified is set with Text. OnValidating is protected, so reflection calls it to
				// make the box handle the value as if focus had left it.
				var tb = Ctl<cplTextBox>("dist0Tb");
				tb.Text = "12"; tb.Modified = true;
				typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tb, new object[] { new CancelEventArgs() });
			});
			Assert.Equal(1, _dlg.m_ret);
			Assert.Equal("P50 Pfosten/GL20 Glasleiste/R50 Riegel", members);
			Assert.Equal("*\tOben/W40 Wandanschluss", receptors);
			Assert.Equal("P50 \tPfosten/R50 \tRiegel/ALU Aluminium/True", join);
			// The offset is stored as a one-element array.
			Assert.Contains("(\"OFF\" . #(12.0))", TestEnv.SaveDrawing());
		}

		[Fact]
		public void AnOffsetEqualToOneOfTheSelectedCutsIsWrittenToAllOfThem()
		{
			Ename transom = new Ename();
			_fp.get(new object[] { "TRANSOM", "INT", "BAR", "OBJ" }, ref transom);
			// The transom's part 2 gets the STAHL cut, and the joint gets STAHL data copied from
			// ALU with an offset of 12, so both selected cuts hold the same offset.
			DtaFilePointer.open(DtaType.ATH_BAR, DtaFilePointer.kReadWrite, transom).set(new object[] { "BT", "2", "CUT" }, "STAHL");
			_fp.set(JoinPath("ADJ", "STAHL"), new DataItem(Join(Adj)));
			_fp.set(JoinPath("ADJ", "STAHL", "OFF"), new[] { 12.0 });
			Main.cfgSet(new object[] { "*FRONT*", "JOIN", "CUT" }, new[] { "ALU", "STAHL" });
			TestEnv.Run(_dlg, () =>
			{
				Page(3);
				var tb = Ctl<cplTextBox>("dist0Tb");
				// Entering 0 in the shared offset box must also write 0 to the STAHL entry, since
				// its offset equalled the value shown.
				tb.Text = "0"; tb.Modified = true;
				typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tb, new object[] { new CancelEventArgs() });
			});
			Assert.Equal(new[] { 0.0 }, (double[])Join("ADJ", "STAHL", "OFF").Value);
		}

		[Fact]
		public void ACutButtonRecutsTheAdjoiningBarOfATJointOnlyWhereTheCutChanges()
		{
			// An ALU offset of 7 that the Z cut keeps and the S cut resets.
			_fp.set(JoinPath("ADJ", "ALU", "OFF"), new[] { 7.0 });
			bool modes = true;
			TestEnv.Run(_dlg, () =>
			{
				Page(3);
				Ctl<RadioButton>("zRadio").PerformClick();
				// zRadio is already checked in the example, so clicking it leaves the offset of 7.
				Assert.Equal(new[] { 7.0 }, (double[])Join(Adj).get("OFF").Value);
				Ctl<RadioButton>("sRadio").PerformClick();
				modes = Ctl<ComboBox>("mode0Cb").Enabled;
			});
			DataItem adj = Join(Adj);
			string cut = "", mode = "";
			adj.get("CUT", ref cut);
			Assert.Equal("S", cut);
			Assert.Equal(new[] { 0.0 }, (double[])adj.get("OFF").Value);
			// The S cut leaves no MODE entry, disables the mode box and removes the joint's CONT
			// entry.
			Assert.False(adj.get("MODE", ref mode));
			Assert.False(modes);
			Assert.Null(Join("CONT"));
		}

		[Fact]
		public void UncheckingTheGlazingTakesItOffTheMullionType()
		{
			string line = "";
			TestEnv.Run(_dlg, () =>
			{
				// Unchecking takes the glazing off the mullion type and leaves its bar.
				Ctl<CheckBox>("isGlazingMullionTabChk").Checked = false;
				line = (string)Ctl<ListBox>("mullionTypeLb").Items[0];
			});
			Assert.Null(_fp.get(new object[] { "MULLION", "INT", "GLAZING", "OBJ" }));
			Assert.NotNull(_fp.get(new object[] { "MULLION", "INT", "BAR", "OBJ" }));
			Assert.Equal("* \tZwischenpfosten", line);
		}

		[Fact]
		public void AMullionAndATransomOfTheirOwnCanBeChosen()
		{
			// Own widths under DIFFER index 1 make a type of their own available in each list; the
			// choices below are stored as type 1 in *FRONT*.
			_fp.set(new object[] { "MULLION", "DIFFER", 1, "WIDTH" }, 80.0);
			_fp.set(new object[] { "TRANSOM", "DIFFER", 1, "WIDTH" }, 80.0);
			var rows = new int[2];
			TestEnv.Run(_dlg, () =>
			{
				Ctl<ListBox>("mullionTypeLb").SelectedIndex = 2;
				rows[0] = Ctl<ListBox>("mullionTypeLb").SelectedIndex;
				Page(1);
				Ctl<ListBox>("transomTypeLb").SelectedIndex = 3;
				rows[1] = Ctl<ListBox>("transomTypeLb").SelectedIndex;
			});
			Assert.Equal(new[] { 2, 3 }, rows);
			Assert.Equal(1, Main.cfgGet(new object[] { "*FRONT*", "MULLION", "TYPE" }).Value);
			Assert.Equal(1, Main.cfgGet(new object[] { "*FRONT*", "TRANSOM", "TYPE" }).Value);
		}

		[Fact]
		public void AnInfillsPanelIsTakenOffEveryFieldThatHasTheInfill()
		{
			// Copies the infill of field 0,1 to field 2,0, so two fields share it.
			_fp.set(new object[] { "FIELD", 2, 0, "INFILL" }, _fp.get(new object[] { "FIELD", 0, 1, "INFILL" }));
			string line = "";
			TestEnv.Run(_dlg, () =>
			{
				Page(5);
				Ctl<ListBox>("infillsLb").SelectedIndex = 0;
				line = (string)Ctl<ListBox>("infillsLb").Items[0];
				Assert.True(Ctl<CheckBox>("isPanelChk").Checked);
				// Unchecking the panel clears OBJ in every field with this infill but keeps the
				// infill's NAME.
				Ctl<CheckBox>("isPanelChk").Checked = false;
			});
			Assert.StartsWith("2\tx\tGlas 8 mm", line);
			Assert.Null(_fp.get(new object[] { "FIELD", 0, 1, "INFILL", "OBJ" }));
			Assert.Null(_fp.get(new object[] { "FIELD", 2, 0, "INFILL", "OBJ" }));
			Assert.NotNull(_fp.get(new object[] { "FIELD", 2, 0, "INFILL", "NAME" }));
		}

		[Fact]
		public void RemovingTheOnlyArrangementOfABarLeavesItWithNone()
		{
			Ename bar = new Ename();
			_fp.get(new object[] { "MULLION", "INT", "BAR", "OBJ" }, ref bar);
			var rst = new DataItem();
			rst.set(new object[] { "", "NAME" }, "A1");
			rst.set("VL", new[] { new Point3d(0, 0), new Point3d(100, 0) });
			_fp.set(new object[] { "ATTACH", "RASTER", bar, "1" }, rst);
			string shown = "", after = "";
			int items = 0;
			TestEnv.Run(_dlg, () =>
			{
				Page(4);
				// Entry 1 of the bar list is the P50 mullion.
				Ctl<ListBox>("barLstLb").SelectedIndex = 1;
				shown = Ctl<ListBox>("barLstLb").Text + "/" + string.Join("|", Ctl<ListBox>("rstLb").Items.Cast<string>());
				// The preview holds one item for the single arrangement.
				items = Ctl<CplDisplayImage>("rstImgDp").gdx().lenGet();
				((ToolStripMenuItem)Ctl<ListBox>("rstLb").ContextMenuStrip.Items[1]).PerformClick();
				// After the context menu's second entry removes the arrangement, the error line
				// reports that none are left.
				after = Ctl<CplErrorMsg>("errMsg").Text;
			});
			Assert.Equal("P50 Pfosten/1\tA1", shown);
			Assert.Equal(1, items);
			Assert.Equal("Keine Anordnungen", after);
			Assert.Null(_fp.get(new object[] { "ATTACH", "RASTER", bar, "1" }));
		}
	}
}
