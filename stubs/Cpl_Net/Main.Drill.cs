// Replacement of the core library's drills (object type DRILL: a hole bored into a part, with its
// sinks at top and bottom). The drill dialog works on the configuration's "*HZ_DRILL*": CONS (G blind
// hole, D through hole, L slot), D diameter, D1 thread diameter, B slot length, Y depth, YG thread
// depth, THREAD (0 none, 1/2/4 clearance fine/medium/coarse, 3 inner thread), DIN_TYPE the norm, ND
// the nominal size, TOP_/BOT_ NRM (a sink of the norm, CYL or CON), D, Y, A. The norms are the
// configuration's "*DRILL_NORM*": one entry a norm (M metric, MS metric fine, …) with its LABEL, its
// INSUNIT, SINK (the sinks it offers, objects of the norm group DIN00074 of "*NORM*") and ND, its
// nominal sizes, each with the drill diameters "D" (nominal), "Fein", "Mittel", "GROB" (clearance)
// and "Kern" (core hole of the thread).
namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The drill norms (a copy of "*DRILL_NORM*"; empty where there are none).</summary>
		public static DataItem drillNormData() { return new DataItem(cfgGet("*DRILL_NORM*")); }

		/// <summary>The nominal sizes of norm <paramref name="nrm"/>; null where it has none.</summary>
		public static object[] drillNdLst(string nrm)
		{
			object[] keys = null;
			return cfgDir(new object[] { "*DRILL_NORM*", nrm ?? "", "ND" }, ref keys) ? keys : null;
		}

		/// <summary>The diameter of <paramref name="kind"/> ("Fein", "Mittel", "GROB", "Kern"; "" the nominal D) for size <paramref name="nd"/> of norm <paramref name="nrm"/>; 0 where the norm has none.</summary>
		public static double drillDiameter(string nrm, string nd, string kind)
		{
			double d = 0;
			cfgGet(new object[] { "*DRILL_NORM*", nrm ?? "", "ND", nd ?? "", kind.Length > 0 ? kind : "D" }, ref d);
			return d;
		}

		/// <summary>The drill settings ("*HZ_DRILL*", completed by drillInit) for nominal size <paramref name="nd"/> of the first norm that has it, with a medium clearance where they had no thread; null where no norm has it.</summary>
		public static DataItem drillNdSearch(string nd)
		{
			string[] norms = new string[0];
			cfgDir("*DRILL_NORM*", ref norms);
			foreach (string n in norms)
			{
				if (cfgGet(new object[] { "*DRILL_NORM*", n, "ND", nd }) == null) continue;
				drillInit();
				var d = new DataItem(cfgGet("*HZ_DRILL*"));
				int thread = 0;
				d.get("THREAD", ref thread);
				d.set("DIN_TYPE", n); d.set("ND", nd); d.set(new object[] { "DIN", n }, nd);
				if (thread == 0) d.set("THREAD", 2);
				DrillDerive(d);
				return d;
			}
			return null;
		}

		/// <summary>Sets the derived sizes of a drill: D (and D1) from its norm and size as THREAD asks (3: the core hole, D1 the thread), D1 = D without thread, B at least D.</summary>
		internal static void DrillDerive(DataItem d)
		{
			string nrm = "", nd = "";
			int thread = 0;
			double dia = 0, b = 0;
			d.get("DIN_TYPE", ref nrm); d.get("ND", ref nd); d.get("THREAD", ref thread); d.get("D", ref dia); d.get("B", ref b);
			string kind = thread == 1 ? "Fein" : thread == 2 ? "Mittel" : thread == 4 ? "GROB" : thread == 3 ? "Kern" : null;
			double dn = kind == null ? 0 : drillDiameter(nrm, nd, kind);
			if (dn > 0) dia = dn;
			double d1 = thread == 3 && drillDiameter(nrm, nd, "") > 0 ? drillDiameter(nrm, nd, "") : dia;
			d.set("D", dia); d.set("D1", d1); d.set("B", System.Math.Max(b, dia));
		}

		/// <summary>One part of the drill <paramref name="datc"/> (see drillGen): "DRILL" the hole itself without its sinks and what only the dialog keeps (the last size and sink depth of each norm), "TOP" or "BOT" its sink (TYPE SINK with NRM, D, Y, A, ND and its ORDER).</summary>
		public static DataItem drillGen1(DataItem datc, string part)
		{
			var d = drillGen(datc);
			foreach (string k in new[] { "DIN", "T_TOP", "T_BOT", "TOP", "BOT", "ORIG" }) d.set(k, null);
			if (part == "DRILL")
			{
				foreach (string s in new[] { "TOP", "BOT" }) foreach (string k in new[] { "_NRM", "_D", "_Y", "_A" }) d.set(s + k, null);
				d.set("BST_TOP", null); d.set("BST_BOT", null);
				return d;
			}
			var sink = new DataItem();
			sink.set("TYPE", "SINK");
			foreach (string k in new[] { "NRM", "D", "Y", "A" }) sink.set(k, d.get(part + "_" + k));
			sink.set("ND", d.get("ND"));
			sink.set("ORDER", d.get("BST_" + part));
			return sink;
		}
	}
}
