/*
 * Tests the array set helpers and CplForm's result codes, using a small CplForm subclass that
 * presses OK or Cancel as soon as it is shown.
 */
using System;
using System.Windows.Forms;
using SolriNia.Basics;
using Xunit;

namespace NetCommands.Tests
{
	public class BasicsTests
	{
		[Fact]
		public void ArraySetOperationsKeepTheOrderOfTheFirstArray()
		{
			int[] fields = { 0, 1, 2, 3, 4 };
			// Order follows the first array: removing {3,1} leaves 0,2,4, the intersection keeps
			// 1,3, and the union only appends the new 7.
			Assert.Equal(new[] { 0, 2, 4 }, fields.SetDiff(new[] { 3, 1 }));
			Assert.Equal(new[] { 1, 3 }, fields.SetSect(new[] { 3, 1, 7 }));
			Assert.Equal(new[] { 0, 1, 2, 3, 4, 7 }, fields.SetUnion(new[] { 3, 7 }));
			Assert.Equal(new[] { "A", "B" }, CplArray.Remove(new[] { "", "A", "", "B" }, ""));
			Assert.Equal(new[] { "A", "B", "C" }, new[] { "A" }.Append(new[] { "B", "C" }));
			int[][] cells = new int[0][];
			cells = cells.Append(new[] { 1, 2 });
			Assert.True(CplArray.Contains(cells, new[] { 1, 2 }));
			Assert.False(CplArray.Contains(cells, new[] { 2, 1 }));
		}

		class Dlg : CplForm
		{
			public int inits;
			readonly Button _press;
			public Dlg(bool ok) { m_isInitialized = true; _press = ok ? btn_OK : btn_Cancel; }
			/// <summary>
			/// The resource key doesn't exist, so the OK button is expected to get the fallback
			/// text Fertig.
			/// </summary>
			public override void DlgInit() { inits++; RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "NO_SUCH_KEY", "Fertig")); upd("RSC", Controls); }
			protected override void OnShown(EventArgs e) { base.OnShown(e); _press?.PerformClick(); }
			public string OkText => btn_OK.Text;
		}

		[Fact]
		public void FormReturnsOneOnOkAndZeroOnCancelAfterItsInit()
		{
			var ok = new Dlg(true);
			Assert.Equal(DialogResult.OK, ok.ShowDialog());
			Assert.Equal((int)CplForm.eRet.ok, ok.m_ret);
			Assert.Equal(1, ok.inits);
			Assert.Equal("Fertig", ok.OkText);
			var cancel = new Dlg(false) { m_ret = 99 };
			cancel.ShowDialog();
			// Cancel is expected to overwrite the preset 99 with the recalc code.
			Assert.Equal((int)CplForm.eRet.recalc, cancel.m_ret);
		}
	}
}
