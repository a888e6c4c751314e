using System;
using System.IO;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Dialoge;
using Xunit;

namespace NetCommands.Tests
{
	public class ElevationTests
	{
		static readonly string Config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../config/");

		/// <summary>Opens the example drawing and puts the example's element library and element into the configuration.</summary>
		static void Open()
		{
			TestEnv.OpenDrawing(File.ReadAllText(Config + "elem.dwg"));
			var cfg = Main.dwgInfo(Config + "cpl.cfg");
			foreach (var key in new[] { "*ATH_ELEM*", "*ELEM*", "*ELEM_CALC*" }) Main.cfgSet(key, cfg.get(key));
		}

		[Fact]
		public void Debug()
		{
			Open();
			var dlg = new ElemDlg_Elevation();
			TestEnv.Run(dlg, () =>
			{
				var tab = TestEnv.Ctl<TabControl>(dlg, "TabCtrl");
				for (int i = 0; i < tab.TabCount; i++) tab.SelectedIndex = i;
			});
		}
	}
}
