// Replacement of the core library's calculation of a parametric bar: the bar's data with the
// parameters that BarParmDlg edits applied (DB and DD stretching it, EXCHG exchanging its parts).
namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>
		/// The bar <paramref name="bar"/> calculated with the parameters <paramref name="parm"/>, in
		/// memory: where it can be stretched (STRETCH), DB and DD from the parameters, kept within
		/// XMIN..XMAX and YMIN..YMAX, with its parts' outlines (BT n VL, REGL) stretched alike; each
		/// part named in the parameters' EXCHG refers to the chosen bar (XREF), "NUL" drops it; the
		/// parameters are kept as its PARM.
		/// </summary>
		public static DtaFilePointer barCalc(DtaFilePointer bar, DtaFilePointer parm)
		{
			DataItem b = bar?.get(null) ?? new DataItem(), p = parm?.get(null) ?? new DataItem();
			double db = 0, dd = 0, nb = 0, nd = 0, lo = double.MinValue, hi = double.MaxValue;
			b.get("DB", ref db); b.get("DD", ref dd);
			nb = db; nd = dd;
			if (b.get("STRETCH") != null)
			{
				if (p.get("DB", ref nb)) { b.get(new object[] { "STRETCH", "XMIN" }, ref lo); b.get(new object[] { "STRETCH", "XMAX" }, ref hi); nb = System.Math.Min(hi, System.Math.Max(lo, nb)); }
				lo = double.MinValue; hi = double.MaxValue;
				if (p.get("DD", ref nd)) { b.get(new object[] { "STRETCH", "YMIN" }, ref lo); b.get(new object[] { "STRETCH", "YMAX" }, ref hi); nd = System.Math.Min(hi, System.Math.Max(lo, nd)); }
			}
			object[] parts = new object[0];
			b.get("BT")?.getKeyList(ref parts);
			if (db > 0 && dd > 0 && (nb != db || nd != dd))
			{
				Matrix3d s = new Matrix3d().setCoordSystem(Point3d.kOrigin, new Vector3d(nb / db, 0), new Vector3d(0, nd / dd), Vector3d.kZAxis);
				foreach (object k in parts)
				{
					Vertex2Array vl = null; Vertex3Array regl = null;
					if (b.get(new object[] { "BT", k, "VL" }, ref vl)) b.set(new object[] { "BT", k, "VL" }, vl.getTransformedCopy(s));
					if (b.get(new object[] { "BT", k, "REGL" }, ref regl)) b.set(new object[] { "BT", k, "REGL" }, new Vertex3Array(regl).transformBy(s));
				}
				b.set("DB", nb); b.set("DD", nd);
			}
			object[] ex = new object[0];
			p.get("EXCHG")?.getKeyList(ref ex);
			foreach (object k in ex)
			{
				string sel = "";
				if (!p.get(new object[] { "EXCHG", k }, ref sel)) continue;
				b.set(sel == "NUL" ? new object[] { "BT", k } : new object[] { "BT", k, "XREF" }, sel == "NUL" ? null : sel);
			}
			b.set("PARM", p);
			return DtaFilePointer.open(DtaType.kTemp, DtaFilePointer.kReadWrite, b);
		}
	}
}
