/*
 * Tests the bar parameter dialog, the label, list and cut helpers of ath, cpl and BarParmDlg, and
 * CplMap lookups. Most tests feed helpers a DataItem tree opened as an in-memory DtaFilePointer.
 * The dialog tests change the global configuration through Main.cfgSet, so WithoutSection clears a
 * section first and restores it afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia;
using SolriNia.Controls;
using SolriNia.Dialoge;
using Xunit;

namespace NetCommands.Tests
{
	public class SharedLayerTests
	{
		/// <summary>Opens the example drawing with the bar R60 and its covers C50 and C65.</summary>
		static void OpenBarDrawing()
		{
			// The path is relative to the test binary's base directory; the file's text, not a
			// path, goes to TestEnv.OpenDrawing.
			TestEnv.OpenDrawing(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../config/bar.dwg")));
		}

		/// <summary>Runs <paramref name="test"/> on the configuration without its section <paramref name="key"/>, then puts the section back.</summary>
		static void WithoutSection(string key, Action test)
		{
			// The section is restored in finally, so a failing assertion still leaves the
			// configuration as later tests expect.
			DataItem saved = Main.cfgGet(key);
			Main.cfgSet(key, null);
			try { test(); }
			finally { Main.cfgSet(key, saved); }
		}

		[Fact]
		public void BarParmDlgShowsTheBarAndKeepsTheChosenVariantAndGlazingDepthOnOk()
		{
			OpenBarDrawing();
			// Clearing *BAR_PARM* first means only OBJ is set, so the dialog's results do not
			// depend on what the section held before.
			WithoutSection("*BAR_PARM*", () =>
			{
				Main.cfgSet(new object[] { "*BAR_PARM*", "OBJ" }, "R60");
				var dlg = new BarParmDlg();
				ListBox parts = null, variants = null;
				string[] shown = null;
				// Inside the run, the variant popup is opened, the list contents are captured,
				// variant 1 is selected, the glazing popup is opened and the third glazing depth
				// entry is chosen.
				TestEnv.Run(dlg, () =>
				{
					TestEnv.Ctl<CplModalPopup>(dlg, "pop_exchg").InternalButton.PerformClick();
					parts = TestEnv.Ctl<ListBox>(dlg, "lb_parts");
					variants = TestEnv.Ctl<ListBox>(dlg, "lb_exchg_lst");
					// Only the variant entry is trimmed; the part entries keep their tab-separated
					// columns.
					shown = new[] { (string)parts.Items[0], (string)parts.Items[1], ((string)variants.Items[1]).Trim() };
					variants.SelectedIndex = 1;
					TestEnv.Ctl<CplModalPopup>(dlg, "pop_glazing").InternalButton.PerformClick();
					TestEnv.Ctl<ComboBox>(dlg, "cb_gd1").SelectedIndex = 2;
				});
				Assert.Equal("R60 Riegel", TestEnv.Ctl<Label>(dlg, "lbl_label").Text);
				// part 1 is no variant part; part 2 is the cover C50 (a reference), part 3 subtracts
				Assert.Equal(new[] { "> Deckschale 50 \t \t", "Dichtung \t \t", "Deckschale 65" }, shown);
				Assert.Equal(1, dlg.m_ret);
				string variant = null, mode = null;
				double gd1 = 0, gd2 = 0;
				// The chosen variant is stored under part key "2"; GD1 and GD2 come from the
				// glazing depth choice.
				Assert.True(Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "EXCHG", "2" }, ref variant));
				Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "GD1" }, ref gd1);
				Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "GD2" }, ref gd2);
				// The last entry is cfgGet's return value, so MODE is expected not to be written.
				Assert.Equal(new object[] { "C65", 32.0, 24.0, false }, new object[] { variant, gd1, gd2, Main.cfgGet(new object[] { "*BAR_PARM*", "MODE" }, ref mode) });
			});
		}

		[Fact]
		public void BarButtonLabelsTakeTopGroupReferenceObjectOrOwnLabelInThatOrder()
		{
			OpenBarDrawing();
			// Labels read "text \tnumber \tmaterial". A points by TOP to B, so it takes B's label
			// and order but not B's ALU, and its own XREF is passed over. G takes the "" header's
			// label and order. X, a reference, shows the cover with no order or material although
			// MAT is set. O takes its GEN label, with BST as the number.
			var data = new DataItem();
			data.set(new object[] { "", "LABEL" }, "Gruppe");
			data.set("ORDER", "7");
			data.set(new object[] { "BT", "A", "", "TOP" }, "B");
			data.set(new object[] { "BT", "A", "XREF" }, "C50");
			data.set(new object[] { "BT", "B", "LABEL" }, "49\\Oben|44\\Top");
			data.set(new object[] { "BT", "B", "ORDER" }, "5");
			data.set(new object[] { "BT", "B", "MAT" }, "ALU");
			data.set(new object[] { "BT", "G", "", "FROMGRP" }, 1);
			data.set(new object[] { "BT", "X", "XREF" }, "C50");
			data.set(new object[] { "BT", "X", "MAT" }, "ALU");
			data.set(new object[] { "BT", "O", "", "FROMOBJ" }, 1);
			data.set(new object[] { "BT", "O", "GEN", "LABEL" }, "Profil");
			data.set(new object[] { "BT", "O", "GEN", "BST" }, "9");
			var obj = DtaFilePointer.open(DtaType.MEM, DtaFilePointer.kReadWrite, data);
			Func<string, string> label = bt => ath.bar_bt_label(obj, "BT", bt, "-1");
			Assert.Equal("Oben \t5 \t", label("A"));
			Assert.Equal("Oben \t5 \tALU", label("B"));
			Assert.Equal("Gruppe \t7 \t", label("G"));
			Assert.Equal("> Deckschale 50 \t \t", label("X"));
			Assert.Equal("Profil \t9 \t", label("O"));
			// A null object gives an empty label rather than failing.
			Assert.Equal("", ath.bar_bt_label(null, "BT", "A", "-1"));
		}

		[Fact]
		public void BarParmListsPutTheReferenceThenNulFirstAndOfferStrutsByConstruction()
		{
			// The variant list puts the asked part first, then NUL, then the other variants in
			// stored order; a part with no variants gives only itself.
			var data = new DataItem();
			data.set(new object[] { "EXCHG", "P", "A" }, 1);
			data.set(new object[] { "EXCHG", "P", "NUL" }, 1);
			data.set(new object[] { "EXCHG", "P", "B" }, 1);
			var obj = DtaFilePointer.open(DtaType.MEM, DtaFilePointer.kReadWrite, data);
			Assert.Equal(new object[] { "P", "NUL", "A", "B" }, BarParmDlg.ath_bar_exchg_lst(obj, "P"));
			Assert.Equal(new object[] { "Q" }, BarParmDlg.ath_bar_exchg_lst(obj, "Q"));
			// Struts for ZT come back as ZZ, ZT, R and for T2 as T, T2, R; null gives an empty
			// map.
			Assert.Equal(new[] { "ZZ", "ZT", "R" }, BarParmDlg.ath_bar_strut_lst("ZT").Keys);
			Assert.Equal(new[] { "T", "T2", "R" }, BarParmDlg.ath_bar_strut_lst("T2").Keys);
			Assert.Empty(BarParmDlg.ath_bar_strut_lst(null));
			// the section that opens first: glazing, plane angle, ..., variants; none without bar parameters
			Assert.Equal("EXCHG", BarParmDlg.ath_bar_prop_parm_mode(obj));
			// Each key added moves the opening section up the precedence: EXCHG, then PLANANG,
			// then GLAZING.
			data.set("PLANANG", 1.0);
			Assert.Equal("PLANANG", BarParmDlg.ath_bar_prop_parm_mode(obj));
			data.set("GLAZING", new DataItem());
			Assert.Equal("GLAZING", BarParmDlg.ath_bar_prop_parm_mode(obj));
			Assert.Null(BarParmDlg.ath_bar_prop_parm_mode(DtaFilePointer.open(DtaType.MEM, DtaFilePointer.kReadWrite, new DataItem())));
			// a label: the text and number of the "" header, the bare name without them
			data.set(new object[] { "", "NAME" }, "R60");
			// With only a name, the label is the name; with LABEL and ORDER, it becomes "Riegel
			// 2".
			Assert.Equal("R60", BarParmDlg.ath_bar_label1(obj, "-1"));
			data.set(new object[] { "", "LABEL" }, "49\\Riegel");
			data.set(new object[] { "", "ORDER" }, "2");
			Assert.Equal("Riegel 2", BarParmDlg.ath_bar_label1(obj, "-1"));
		}

		[Fact]
		public void CplTextHelpersMapNamesScalesPathsAndDimensionModes()
		{
			// Names are mapped without regard to case ("stahl" to STEEL); a name that is not
			// mapped is uppercased, and null becomes "".
			Assert.Equal(new[] { "", "AL", "STEEL", "KUPFER" }, new[] { cpl.mat_subst(null), cpl.mat_subst("Aluminium"), cpl.mat_subst("stahl"), cpl.mat_subst("Kupfer") });
			// DIMZIN is read before str_fromscale and compared after, so formatting a scale must
			// leave it unchanged; 0.5 gives "2:1" and 2.5 gives "1:2.5".
			object dimzin = Main.acadGetVar("DIMZIN");
			Assert.Equal(new[] { "1:1", "1:1", "1:50", "2:1", "1:2.5" }, new[] { cpl.str_fromscale(0), cpl.str_fromscale(1), cpl.str_fromscale(50), cpl.str_fromscale(0.5), cpl.str_fromscale(2.5) });
			Assert.Equal(dimzin, Main.acadGetVar("DIMZIN"));
			// Entry 2 of the decimal list is "0.00"; the list for true gives feet and fractions.
			Assert.Equal("0.00", cpl.dim_dec_lst(false)[2]);
			Assert.Equal("0'-0 1/4\"", cpl.dim_dec_lst(true)[2]);
			// A space is inserted after every backslash or slash.
			Assert.Equal("C:\\ a\\ b/ c", cpl.str_path_display("C:\\a\\b/c"));
			// a dimension mode: the style's, else the global one (asz ""), else the default, kept for the style
			WithoutSection("DIM_MODE", () =>
			{
				double offs = 0;
				// With the section cleared, ISO falls back to the default OFFS of 150.
				cpl.dim_mode_get("ISO", new[] { "OFFS" }).get(null, ref offs);
				Assert.Equal(150.0, offs);
				Main.cfgSet(new object[] { "DIM_MODE", "", "OFFS" }, 200.0);
				cpl.dim_mode_get("DIN", new[] { "OFFS" }).get(null, ref offs);
				Assert.Equal(200.0, offs);
				// The value DIN took from the global entry is written under DIN itself.
				Assert.True(Main.cfgGet(new object[] { "DIM_MODE", "DIN", "OFFS" }, ref offs));
			});
			// "order" and "auftr" both map to ORDER; other names are only uppercased.
			Assert.Equal(new[] { "ORDER", "ORDER", "LAYOUT", "FOO" }, new[] { ath.plan_caption_att_name("order"), ath.plan_caption_att_name("auftr"), ath.plan_caption_att_name("Layout"), ath.plan_caption_att_name("foo") });
			// Keys 3, 7 and 12 are renumbered to 1, 2 and 3, keeping their order.
			var sn = new DataItem();
			sn.set(3, "a");
			sn.set(7, "b");
			sn.set(12, "c");
			object[] keys = null;
			ath.sn_renumber(sn).getKeyList(ref keys);
			Assert.Equal(new object[] { 1, 2, 3 }, keys);
			Assert.Equal(new[] { "ATH_LDR_1", "ATH_LDR_1U", "ATH_LDR_2", "ATH_LDR_2U", "POS_SYM_2M", "POS_SYM_4M", "POS_SYM_6M", "POS_SYM_8M" }, Keys(ath.dim_pos_sym_lst(5, "P")));
			string slide = null;
			ath.dim_pos_sym_lst(5, "P").get(new object[] { "ATH_LDR_1", "SLIDE" }, ref slide);
			Assert.Equal("ATH_POS(ATH_LDR_1)", slide);
		}

		/// <summary>
		/// Returns the DataItem's keys in the order getKeyList gives them.
		/// </summary>
		static string[] Keys(DataItem d)
		{
			string[] keys = null;
			d.getKeyList(ref keys);
			return keys;
		}

		[Fact]
		public void CutDataKeepsWhatTheCutAllowsAndFallsBackToItsFirstMode()
		{
			// Z with true allows three modes and S two; S with false and the unknown X allow none.
			Assert.Equal(new[] { "BASIC", "FACADE", "SPECIFIC" }, cpl.bar_cutline_modes("Z", true).Keys);
			Assert.Equal(new[] { "BASIC", "FACADE" }, cpl.bar_cutline_modes("S", true).Keys);
			Assert.Empty(cpl.bar_cutline_modes("S", false));
			Assert.Equal(new[] { "BASIC", "AXIS", "GLASS" }, cpl.bar_cutline_modes("1", false).Keys);
			Assert.Empty(cpl.bar_cutline_modes("X", true));

			// For cut "0", OFF is cut to its first value, the unallowed SPECIFIC falls back to
			// BASIC, NOTCH and CUTLINE are removed and RECT is kept.
			var data = new DataItem();
			data.set("OFF", new[] { 5.0, 7.0 });
			data.set("NOTCH", 1);
			data.set("RECT", 1);
			data.set("MODE", "SPECIFIC");
			data.set("CUTLINE", 1);
			cpl.bar_cut_data_set(data, "0");
			double[] off = null;
			data.get("OFF", ref off);
			string mode = null;
			data.get("MODE", ref mode);
			Assert.Equal(new[] { 5.0 }, off);
			Assert.Equal("BASIC", mode);
			Assert.Null(data.get("NOTCH"));
			Assert.NotNull(data.get("RECT"));
			Assert.Null(data.get("CUTLINE"));

			// The one-argument form builds fresh data: FACADE with SHADOW 1 for Z, and no MODE for
			// X.
			data = cpl.bar_cut_data_set("Z");
			data.get("MODE", ref mode);
			int shadow = 0;
			data.get("SHADOW", ref shadow);
			Assert.Equal(new object[] { "FACADE", 1 }, new object[] { mode, shadow });
			data = cpl.bar_cut_data_set("X");
			Assert.Null(data.get("MODE"));
		}

		[Fact]
		public void MapsFindKeysByOrderAndTakeNoNullKey()
		{
			// The entries are added as b then a, yet "a" is at index 0, so the map keeps keys
			// sorted; a null key gives null instead of an index.
			var sorted = new CplMap<string, int> { { "b", 2 }, { "a", 1 } };
			Assert.Equal(new int?[] { 0, -1, null }, new[] { sorted.IndexOfKey("a"), sorted.IndexOfKey("c"), sorted.IndexOfKey(null) });
			// The unsorted map keeps insertion order, and a missing key gives -1.
			var map = new CplMap_Unsorted<string, string> { { "ZZ", "Zickzack" }, { "T", "Traverse" } };
			Assert.Equal(new[] { 0, 1, -1 }, new[] { map.IndexOfKey("ZZ"), map.IndexOfKey("T"), map.IndexOfKey("R") });
			Assert.Equal(1, map.IndexOfValue("Traverse"));
			// A null key is answered with false rather than an exception.
			Assert.False(map.ContainsKey(null));
			Assert.True(map.ContainsValue("Zickzack"));
			string v = "none";
			Assert.False(map.TryGetValue("R", ref v));
			Assert.True(map.TryGetValue("T", ref v));
			Assert.Equal("Traverse", v);
		}
	}
}
