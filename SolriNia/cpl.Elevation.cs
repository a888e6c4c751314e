/*
 * Two tests on a drawing entity. elevationType is true only when the object type is CPL_ELEVATION
 * and the entity's xrecord has TYPE FRONT, ELEM or LOGI_ELEM with SUBTYPE BIM or DRAW.
 * elevationModel is true only for an XRECORD whose bar header TYPE is ELEVATION.
 */
using System;
using Cpl_Net;

namespace SolriNia
{
	public partial class cpl
	{

		public static bool elevationType(Ename ex) {
			string type = "";
			Main.objectType(ex, ref type);
			bool is_type = (type == "CPL_ELEVATION");
			DtaFilePointer pctr = DtaFilePointer.open(DtaType.XREC, DtaFilePointer.kReadWrite, ex, null);
			string type_ref = "";
			pctr.get("TYPE", ref type_ref);
			string[] types = new string[]{"FRONT", "ELEM", "LOGI_ELEM"};
			bool is_type_ref = types.Contains(type_ref);
			string subtype = "";
			pctr.get("SUBTYPE", ref subtype);
			string[] t_subtypes = new string[]{"BIM", "DRAW"};
			bool is3d = t_subtypes.Contains(subtype);
			DtaFilePointer.close(ref pctr);
			if (is_type && is_type_ref && is3d) {
				return true;
			}
			return false;
		}

		public static bool elevationModel(Ename ex) {
			string type = "";
			Main.objectType(ex, ref type);
			bool is_type = (type == "XRECORD");
			DtaFilePointer pctr = new DtaFilePointer();
			type = "";
			// A null or empty Ename is never opened, so type stays "" and the result is false.
			if (!Ename.isNullOrEmpty(ex)) {
				pctr = DtaFilePointer.open(DtaType.ATH_BAR, DtaFilePointer.kReadWrite, ex, null);
				pctr.get(new object[]{"", "TYPE"}, ref type);
				DtaFilePointer.close(ref pctr);
			}
			return (is_type && type == "ELEVATION");
		}

	}
}
