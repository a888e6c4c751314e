using Cpl_Net;

namespace LanlaVo
{
	public partial class Ath
	{
		/// <summary>
		/// The sizes of the edge seal of the spacer layer <paramref name="snr"/> of the layers
		/// <paramref name="sn"/>, converted from unit <paramref name="src"/> to <paramref name="trg"/>:
		/// SZR the space (the layer's D), GD1 the middle pane, GE1 its depth in the seal, SZR2 the
		/// second space, and the number of spaces the seal can bridge (2 where the layer after the
		/// next pane is a spacer too: a triple glazing). Without a second space GD1, GE1 and SZR2 are
		/// the seal's own (else 3, 3 and SZR). Empty where the layer is no spacer.
		/// </summary>
		public static double[] panelSealInit(int snr, lUnit src, lUnit trg, DataItem sn)
		{
			string mat = "", next = "";
			double szr = 0, gd1 = 3, ge1 = 3, szr2;
			if (sn == null || !sn.get(snr, "MAT", ref mat) || mat != "SPACE") return new double[0];
			sn.get(snr, "D", ref szr);
			szr2 = szr;
			sn.get(snr, "SEAL", "GD1", ref gd1);
			sn.get(snr, "SEAL", "GE1", ref ge1);
			sn.get(snr, "SEAL", "SZR2", ref szr2);
			bool two = sn.get(snr + 1, "MAT", ref mat) && mat != "SPACE" && sn.get(snr + 2, "MAT", ref next) && next == "SPACE";
			if (two) { sn.get(snr + 1, "D", ref gd1); sn.get(snr + 2, "D", ref szr2); }
			double[] v = { szr, gd1, ge1, szr2 };
			for (int i = 0; i < v.Length; i++) Main.acad_unit_cv(ref v[i], src, trg);
			return new[] { v[0], v[1], v[2], v[3], two ? 2 : 1 };
		}

		/// <summary>The seal sizes of the spacer layer <paramref name="snr"/> in the panel's unit (see above), kept for the seal selection in *PANEL_EDIT* SEAL (SZR, GD1, GE1, SZR2, NBR).</summary>
		public static double[] panelSealInit(int snr, DataItem sn)
		{
			double[] v = panelSealInit(snr, lUnit.NONE, lUnit.NONE, sn);
			string[] keys = { "SZR", "GD1", "GE1", "SZR2", "NBR" };
			for (int i = 0; i < v.Length; i++) Main.cfgSet(new object[] { "*PANEL_EDIT*", "SEAL", keys[i] }, i < 4 ? v[i] : (object)(int)v[i]);
			return v;
		}

		/// <summary>Whether the seal's sizes <paramref name="ge1"/>, <paramref name="gd1"/> and <paramref name="szr2"/> are those of <paramref name="v"/> (GD1, GE1, SZR2 as panelSealInit gives them after SZR; the space <paramref name="szr"/> is compared apart).</summary>
		public static bool panelTestSeal(double[] v, double szr, double ge1, double gd1, double szr2)
		{
			return v.Length >= 3 && v[0] == gd1 && v[1] == ge1 && v[2] == szr2;
		}
	}
}
