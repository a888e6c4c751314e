// Replacement of the core library's drawing units and number formats: the drawing's unit, read from
// the CAD variables INSUNITS and LUNITS (see Main.Acad.cs), the units' names, conversion between
// units, reals and strings as text (values as labels show them: Methods.LabelFormatVal), the input
// rules of number and angle boxes, and the date and time of a CAD time stamp (CDATE form).
using System;
using System.Globalization;
using System.Text.RegularExpressions;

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

	/// <summary>Kinds of a unit, each as the unit it is kept in: a distance in millimetres.</summary>
	public enum lUnitType { kDISTANCE = (int)lUnit.MM }

	/// <summary>Input rules of a number box (the bits of cplTextBox): no negative, no zero, without trailing zeros.</summary>
	public enum lNumberFlag { LUNITS_F_NOZERO = 0x2, LUNITS_F_NEGATIVE = 0x4, LUNITS_F_ZERO_SUPPRESS = 0x20 }

	/// <summary>Input rules of an angle box: no zero; the forms in degrees and minutes (and seconds), which the box shows as decimal degrees.</summary>
	public enum lAngleFlag { ANGLE_F_NOZERO = 0x2, ANGLE_F_DEGREES_MINUTES = 0x100, ANGLE_F_DEGREES_MINUTES_SECONDS = 0x200 }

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

		/// <summary>The names of the units, indexed by lUnit (INSUNITS): 1 inches, 4 millimetres, …</summary>
		public static string[] acadUnits()
		{
			return new[] { "Ohne Einheit", "Zoll", "Fuß", "Fuß-Zoll", "Millimeter", "Zentimeter", "Meter", "Winkel", "Angström" };
		}

		/// <summary>The time of a CAD time stamp (CDATE form) in the long time form; false where it is none.</summary>
		public static bool strTime(ref string s, double date)
		{
			if (!Stamp(date, out DateTime t)) return false;
			s = t.ToLongTimeString();
			return true;
		}

		static bool Stamp(double date, out DateTime t)
		{
			t = DateTime.MinValue;
			long d = (long)Math.Floor(date), c = (long)Math.Round((date - d) * 1e6);
			if (d < 10101 || d % 100 < 1 || d % 100 > 31 || d / 100 % 100 < 1 || d / 100 % 100 > 12) return false;
			t = new DateTime((int)(d / 10000), (int)(d / 100 % 100), (int)(d % 100)).AddHours(c / 10000).AddMinutes(c / 100 % 100).AddSeconds(c % 100);
			return true;
		}

		/// <summary>Writes the date <paramref name="date"/>, given as the CAD variable CDATE gives it (yyyymmdd.hhmmss), into <paramref name="s"/> as "dd.MM.yyyy HH:mm"; false where it is no date.</summary>
		public static bool strDate(ref string s, double date)
		{
			string t = (Math.Floor(date * 1e6) / 1e6).ToString("00000000.000000", CultureInfo.InvariantCulture);
			if (!DateTime.TryParseExact(t, "yyyyMMdd.HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d)) return false;
			s = d.ToString("dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture);
			return true;
		}

		/// <summary><paramref name="v"/> rounded to a multiple of <paramref name="step"/> (in the unit <paramref name="unit"/>, which the value is in).</summary>
		public static double gRndUnit(double v, double step, lUnit unit) { return step > 0 ? Math.Round(v / step) * step : v; }

		/// <summary>The form of lengths after the drawing's LUNITS (decimal for any other than 3 to 5), as CplForm.getFormat counts it.</summary>
		public static lFormat lunits()
		{
			int lunits = Convert.ToInt32(acadGetVar("LUNITS"));
			return (lFormat)(lunits >= 3 && lunits <= 5 ? lunits - 2 : 0);
		}

		/// <summary>The short name of a unit ("mm", "cm", "m", "\"", "'", "Å"); "" for none.</summary>
		public static string acad_unit_sh(lUnit u)
		{
			switch (u)
			{
				case lUnit.MM: return "mm";
				case lUnit.CM: return "cm";
				case lUnit.METER: return "m";
				case lUnit.INCH: case lUnit.FEET_INCH: return "\"";
				case lUnit.FEET: return "'";
				case lUnit.ANGSTROM: return "Å";
				default: return "";
			}
		}

		/// <summary>Converts <paramref name="val"/> from unit <paramref name="from"/> to the drawing's unit; false, and val unchanged, where either has no length.</summary>
		public static bool acad_unit_cv(ref double val, lUnit from) { return acad_unit_cv(ref val, from, acadUnitGet()); }

		/// <summary>
		/// The precision to show a value of <paramref name="unit"/> with: <paramref name="prec"/>
		/// decimals (for architectural and fractional forms the smallest fraction is 1/2^prec);
		/// where the unit is -1 (automatic), the drawing's LUPREC where it has one.
		/// </summary>
		public static int precision(int prec, lUnit unit, lFormat format)
		{
			object luprec = (int)unit == -1 ? acadGetVar("LUPREC") : null;
			if (luprec != null) prec = Convert.ToInt32(luprec);
			return Math.Max(0, prec);
		}

		/// <summary>
		/// The number that <paramref name="s"/> begins with, as cplRtoS writes it: a decimal (point or
		/// comma), a fraction "14 1/2", or feet and inches 1'-2 1/2" (in inches); what follows it,
		/// such as a degree sign, is ignored. 0 where it holds none.
		/// </summary>
		public static double cplAtoF(string s)
		{
			Match m = Regex.Match(s ?? "", @"^\s*(-)?\s*(?:(\d+(?:[.,]\d*)?)'\s*-?\s*)?(?:(\d+)/(\d+)|(\d+(?:[.,]\d*)?)(?:\s+(\d+)/(\d+))?)?");
			Func<int, double> num = i => m.Groups[i].Success ? double.Parse(m.Groups[i].Value.Replace(',', '.'), CultureInfo.InvariantCulture) : 0;
			Func<int, double> frac = i => m.Groups[i].Success && num(i + 1) != 0 ? num(i) / num(i + 1) : 0;
			double v = num(2) * 12 + num(5) + frac(3) + frac(6);
			return m.Groups[1].Success ? -v : v;
		}

		/// <summary>Whether <paramref name="u"/> is an imperial unit (inches or feet).</summary>
		public static bool acad_unit_imperial(lUnit u) { return u == lUnit.INCH || u == lUnit.FEET || u == lUnit.FEET_INCH; }

		/// <summary>Reads into <paramref name="v"/> a size that is <paramref name="mm"/> millimetres in a metric drawing and <paramref name="inch"/> inches in one in inches or feet, in the drawing's unit.</summary>
		public static bool acad_unit4_scale(double mm, double inch, out double v)
		{
			lUnit u = acadUnitGet();
			bool imperial = u == lUnit.INCH || u == lUnit.FEET || u == lUnit.FEET_INCH;
			v = imperial ? inch : mm;
			return acad_unit_cv(ref v, imperial ? lUnit.INCH : lUnit.MM, u) || u == lUnit.NONE;
		}
	}

	public static partial class Methods
	{
		/// <summary>
		/// Writes <paramref name="val"/> into <paramref name="s"/> as the labels show it: "kFloat" a
		/// length in the form <paramref name="format"/> with <paramref name="prec"/> decimals, "kAngle"
		/// degrees as they are, "kInt" a whole number; trailing zeros go where DIMZIN says, or always
		/// with <paramref name="trim"/>.
		/// </summary>
		public static bool LabelFormatVal(ref string s, double val, string type, int prec, lFormat format, bool trim = false)
		{
			if (type == "kInt") { s = Math.Round(val).ToString(CultureInfo.InvariantCulture); return true; }
			Main.cplRtoS(ref s, val, format, prec);
			if (trim && s.IndexOf('.') >= 0) s = s.TrimEnd('0').TrimEnd('.');
			return true;
		}

		public static bool LabelFormatVal(ref string s, double val, string type, int prec, int format, bool trim = false) { return LabelFormatVal(ref s, val, type, prec, (lFormat)format, trim); }
	}
}
