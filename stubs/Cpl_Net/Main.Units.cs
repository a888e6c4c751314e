// Replacement of the core library's drawing units and number formats: the drawing's unit, read from
// the CAD variables INSUNITS and LUNITS (see Main.Acad.cs), conversion between units, and reals and
// strings as text.
using System;
using System.Globalization;

namespace Cpl_Net
{
	/// <summary>
	/// Units of a drawing; FEET_INCH is inches shown as feet and inches; ANGLE the unit of an angle.
	/// kUnitless (the drawing's unit) and kAlign (a value kept in the drawing's unit) are NONE as the
	/// callers name it, kNoUnit too; the other k… and mm names are the same units under the names the dialogs use;
	/// XUNIT_M_S is the drawing's own unit (kAUTO, kDisplayDist: shown in it), the other XUNIT_ and U_ names are older names.
	/// </summary>
	public enum lUnit { NONE, INCH, FEET, FEET_INCH, MM, CM, METER, ANGLE, ANGSTROM, kUnitless = NONE, kNoUnit = NONE, kAlign = NONE, kInch = INCH, kMilimeter = MM,
		kDistUnspecified = NONE, kMillimeter = MM, kDistMillimeter = MM, mm = MM, kCentimeter = CM, kDistAngstrom = ANGSTROM,
		XUNIT_M_S, kUnknown = NONE, XUNIT_MM = MM, XUNIT_M = METER, U_FR_DECIMAL_FEET = FEET, U_NONE = NONE,
		kMMI = MM, kMM = MM, Millimeter = MM, LUNIT_CENTIMETER = CM, Inch = INCH, kFT = FEET, Fuss = FEET, kNONE = NONE, kAUTO = XUNIT_M_S, kDisplayDist = XUNIT_M_S,
		lUnitNULL = NONE, UndefinedUnits = NONE, lUnitMM = MM, Millimeters = MM, lUnitDecimal = MM, lUnitScientific = CM, lUnitArchitectural = FEET_INCH,
		lUnit_m = METER, DIM_DEZIMAL = MM, LTY_MILLI = MM, kDecimal = NONE }

	/// <summary>
	/// Forms of a real as text, as the CAD system's LUNITS: decimal, feet and decimal inches, feet and
	/// fractional inches, fractional; then scientific and Angstrom; kLblLdr: the form of the lines of an
	/// object's label; the other k… names are the same forms under the names the dialogs use (kV, kD,
	/// kE, kS: the object library's lists; kBOTH: a share, the same in metric and imperial drawings).
	/// </summary>
	public enum lFormat { DECIMAL, ENGINEERING, ARCHITECTURAL, FRACTIONAL, SCIENTIFIC, ANGSTROM, LF_DECIMAL = DECIMAL, kLblLdr = 16,
		kDecimal = DECIMAL, kPrec = DECIMAL, kEngU = ENGINEERING, kEngA = ARCHITECTURAL, kScientific = SCIENTIFIC, kAngstrom = ANGSTROM,
		kV = DECIMAL, kD = ENGINEERING, kE = ARCHITECTURAL, kS = FRACTIONAL, kBOTH = DECIMAL, kSemicolon = DECIMAL }

	public static partial class Main
	{
		/// <summary>The drawing's insertion unit (INSUNITS 1 inch, 2 feet, 4 mm, 5 cm, 6 m; any other none).</summary>
		public static lUnit acad_insunit()
		{
			switch (Convert.ToInt32(acadGetVar("INSUNITS")))
			{
				case 1: return lUnit.INCH;
				case 2: return lUnit.FEET;
				case 4: return lUnit.MM;
				case 5: return lUnit.CM;
				case 6: return lUnit.METER;
				default: return lUnit.NONE;
			}
		}

		/// <summary>The drawing's unit: its insertion unit, where inches shown as feet and inches (LUNITS 3 or 4) give FEET_INCH.</summary>
		public static lUnit acadUnitGet()
		{
			lUnit u = acad_insunit();
			int lunits = Convert.ToInt32(acadGetVar("LUNITS"));
			return u == lUnit.INCH && (lunits == 3 || lunits == 4) ? lUnit.FEET_INCH : u;
		}

		/// <summary>The length of one <paramref name="u"/> in millimetres; 0 for none.</summary>
		static double UnitMM(lUnit u)
		{
			switch (u)
			{
				case lUnit.INCH: case lUnit.FEET_INCH: return 25.4;
				case lUnit.FEET: return 304.8;
				case lUnit.MM: return 1;
				case lUnit.CM: return 10;
				case lUnit.METER: return 1000;
				case lUnit.ANGSTROM: return 1e-7;
				case lUnit.XUNIT_M_S: return UnitMM(acadUnitGet());
				default: return 0;
			}
		}

		/// <summary>Converts <paramref name="val"/> from unit <paramref name="from"/> to <paramref name="to"/>; false, and val unchanged, where either has no length.</summary>
		public static bool acad_unit_cv(ref double val, lUnit from, lUnit to)
		{
			double f = UnitMM(from), t = UnitMM(to);
			if (f == 0 || t == 0) return false;
			val = val * f / t;
			return true;
		}

		/// <summary>
		/// Writes <paramref name="r"/> into <paramref name="s"/> with <paramref name="prec"/> decimals
		/// and a decimal point, dropping zeros as the CAD variable DIMZIN says (4: leading, 8:
		/// trailing), as the CAD system's rtos does.
		/// </summary>
		public static bool cplRtoS(ref string s, double r, lFormat format, int prec)
		{
			string t = r.ToString("F" + Math.Max(0, prec), CultureInfo.InvariantCulture);
			int zin = Convert.ToInt32(acadGetVar("DIMZIN") ?? 0);
			if ((zin & 8) != 0 && t.IndexOf('.') >= 0) t = t.TrimEnd('0').TrimEnd('.');
			if ((zin & 4) != 0 && (t.StartsWith("0.") || t.StartsWith("-0."))) t = t.Replace("0.", ".");
			s = t;
			return true;
		}

		/// <summary>Fills <paramref name="s"/> on the left with <paramref name="fill"/> up to <paramref name="len"/> characters.</summary>
		public static string strLFill(string s, int len, string fill)
		{
			if (string.IsNullOrEmpty(fill)) return s;
			while (s.Length < len) s = fill + s;
			return s;
		}
	}
}
