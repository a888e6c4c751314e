using Cpl_Net;

namespace LanlaVo
{
	/// <summary>
	/// The CAD side's dialogs that the elevation dialogs open: picking a building object or a panel,
	/// the tag dialog and the lists of an elevation. The CAD side is not here: nothing is picked or
	/// changed, and the lists are not shown.
	/// </summary>
	public partial class LspDlg
	{
		/// <summary>The building object (project, lot) picked in the CAD side's building menu; null where none was picked.</summary>
		public static Ename buildSelectMenu() { return null; }

		/// <summary>The object of the type picked in the CAD side's library (<paramref name="act"/> preselected); null where none was picked.</summary>
		public static Ename ObjSelect(string type, Ename act, int intPtr) { return null; }

		/// <summary>The CAD side's tag dialog on the configuration's ("*ELEVATION*" "TAG"); true where the tag was changed.</summary>
		public static bool elevationTag(int intPtr) { return false; }

		/// <summary>The CAD side's list of the tagged bars of the elevation.</summary>
		public static void elevationBarTaggingList(Ename elevation, long intPtr) { }

		/// <summary>The CAD side's list of the panels of the elevation.</summary>
		public static void elevationPanelList(Ename elevation, long intPtr) { }

		/// <summary>The CAD side's list of the elevations of the project, by tag, position or both (<paramref name="mode"/>).</summary>
		public static void elevationList(Ename project, string mode, long intPtr) { }
	}

	public partial class LspFcn
	{
		/// <summary>The panels of the logical element or elevation object <paramref name="e"/> (its PANEL list) that the drawing holds.</summary>
		public static Ename[] LogiElemPanelLst(Ename e)
		{
			Ename[] l = new Ename[0];
			DtaFilePointer fp = DtaFilePointer.open(DtaType.kLogi, DtaFilePointer.kRead, e, null);
			fp?.get("PANEL", ref l);
			return System.Array.FindAll(l, p => DtaFilePointer.open(DtaType.kInsert, DtaFilePointer.kRead, p, null) != null);
		}
	}

	public partial class Ath
	{
		/// <summary>Brings the tagging label of <paramref name="e"/> up to date with its tag; false where the drawing holds no such object.</summary>
		public static bool taggingLabelUpd(Ename e) { return Main.objUpd(e); }
	}
}
