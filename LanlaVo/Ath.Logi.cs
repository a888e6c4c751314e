using System.Collections.Generic;
using Cpl_Net;

namespace LanlaVo
{
	/// <summary>
	/// Logical elements (entities of TYPE LOGI_ELEM) as the CAD side's module for them sees them:
	/// their type, and the groups of elements that stem from one original (ORIG).
	/// </summary>
	public partial class Ath
	{
		/// <summary>The type of a logical element; null for any other entity.</summary>
		public static string LogiElemType(Ename e)
		{
			DtaFilePointer fp = DtaFilePointer.open(DtaType.kLogi, DtaFilePointer.kReadOnly, e);
			string type = "";
			return fp != null && fp.get("TYPE", ref type) && type == "LOGI_ELEM" ? type : null;
		}

		/// <summary>Loads the CAD side's module for logical elements; the CAD side is not here, so there is nothing to load.</summary>
		public static void LogiArxLoad() { }

		/// <summary>The elements grouped by the original they stem from (ORIG; the original itself in its group where it is among them), for groups of two or more.</summary>
		public static Ename[][] LogiElemRef(Ename[] elems)
		{
			var groups = new Dictionary<Ename, List<Ename>>();
			foreach (Ename e in elems)
			{
				DtaFilePointer fp = DtaFilePointer.open(DtaType.kLogi, DtaFilePointer.kReadOnly, e);
				Ename orig = null;
				if (fp == null || !fp.get("ORIG", ref orig)) orig = e;
				if (!groups.ContainsKey(orig)) groups[orig] = new List<Ename>();
				groups[orig].Add(e);
			}
			var l = new List<Ename[]>();
			foreach (var g in groups.Values) if (g.Count > 1) l.Add(g.ToArray());
			return l.ToArray();
		}
	}
}
