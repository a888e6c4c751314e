/*
 * A TextBox that edits a string, integer, float or angle. setEditFlags, setFormat, setLUnits and
 * setMinMax configure the box. setVal stores a value in m_Val and writes its formatted text.
 * getVal returns m_Val while the text is unmodified, otherwise it parses the text and undoes the
 * display scaling or angle conversion. Entering the box clears Modified. On Validating, validateMe
 * checks the parsed value against the flag bits; on failure it shows a message, restores the text
 * from m_Val and cancels the focus change.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using System.ComponentModel;

namespace SolriNia.Controls
{
    public class cplTextBox : TextBox
    {
        /// <summary>
        /// For kString the box holds no number: both getVal overloads return false and setVal
        /// leaves the text untouched.
        /// </summary>
        public enum type
        {
            kString,
            kInt,
            kFloat,
            kAngle
        }
        /// <summary>
        /// Bits are combined with OR into m_Flags. validateMe tests NO_EMPTY, NO_ZERO, NO_NEG and
        /// MIN_MAX in that order and reports only the first that fails.
        /// </summary>
        public const int NO_EMPTY = 0x0001;       // Wert darf nicht leer sein
        public const int NO_ZERO = 0x0002;       // Zahlenwert darf nicht null sein
        public const int NO_NEG = 0x0004;       // Zahlenwert darf nicht negativ sein
        public const int MIN_MAX = 0x0008;       // Zahlenwert wird in Grenzen gehalten
        public const int KEYWORD = 0x0010;       // hat nur Wert der in Keyword Liste ist.
        public const int NO_ZERO_TRAIL = 0x0020;       // Zahlen ohne unwesentliche Nullen als Nachkommastellen
        public const int AUTO_PREC = 0x0040;       // Nachkommastellen automatisch ermitteln aus eingestelltem Wert
        public const int ANGLE_IN_DEG = 0x0080;       // Angabe von Winkel bei gewaehlter Einheit Grad

        /// <summary>
        /// The same bits under the names the drill dialog gives them: REQ a value is required, NNEGV
        /// no negative, NPOSV no zero value; POSV and NEGV (such values allowed), INST and NOINCR ask
        /// for nothing the box does not do anyway.
        /// </summary>
        public enum flag { REQ = NO_EMPTY, NNEGV = NO_NEG, NPOSV = NO_ZERO, POSV = 0, NEGV = 0, INST = 0, NOINCR = 0 }

        private type m_Type = type.kString;         // Eingabetyp des textfeldes
        private int m_Prec = 2;                   // Anzahl Nachkommastellen wenn das Feld eine Fliesspunktzahl ist.
        private int m_Flags = 0;                   // Eingabefehlermaske wird von Validateme verwendet um die Eingabe zu testen
        private lFormat m_Format = lFormat.DECIMAL;
        /// <summary>
        /// Factor from base units to display units: displayed number = stored value * m_Scale.
        /// </summary>
        private double m_Scale = 1.0;
        /// <summary>
        /// Last value set or accepted, in base units for floats. getVal returns it while the text
        /// is unmodified, and a failed validation restores the text from it.
        /// </summary>
        private double m_Val = 0;

        /// <summary>
        /// Validating drives the checks, KeyPress remaps Enter and Escape, and Enter (gaining
        /// focus) resets Modified.
        /// </summary>
        public cplTextBox()
        {
            this.Validating +=new CancelEventHandler(validateMe);
            this.KeyPress += new KeyPressEventHandler(keyPress);
            this.Enter += new EventHandler(Focus);
        }

        #region Zugriff
        public type getEditType() { return m_Type; }

        public void setEditFlags(cplEditProp prop)
        {
            m_Type = prop.type;
            m_Prec = prop.prec;
            m_Flags = prop.flag;
            m_Format = prop.format;
            // Start from 1.0 so the conversion does not build on a scale left by an earlier call.
            m_Scale = 1.0;
            Main.acad_unit_cv(ref m_Scale, prop.baseUnits, prop.dispUnits);  // scale ist 1.0 wenn Units sind -1
        }

        /// <summary>
        /// Fetches the settings for clue from the manager. It returns false and changes nothing if
        /// the lookup fails.
        /// </summary>
        public bool setEditFlags(AttributeMgr mgr, string clue)
        {
            int type = 0;
            double min=0, max=0;
            cplEditProp p = new cplEditProp();

            if (!mgr.get_edit_flags(clue, ref type, ref p.prec, ref p.flag, ref p.baseUnits, ref p.dispUnits, ref min, ref max)) return false;

            p.type = (type)type;
            setEditFlags(p);
            // Bounds are taken only with the MIN_MAX bit and, unlike setMinMax, are not reordered.
            if ((p.flag & MIN_MAX) > 0) { _min = min; _max = max; }
            return true;
        }

        /// <summary>
        /// Changes only type, precision and flags; the format and scale stay as they were.
        /// </summary>
        public void setEditFlags(type t, int prec, int flag)
        {
            m_Type = t;
            m_Prec = prec;
            m_Flags = flag;
        }
        public void setFormat(lFormat f)
        {
            m_Format = f;
        }

        /// <summary>
        /// On a failed conversion the previous scale is kept and false is returned.
        /// </summary>
        public bool setLUnits(lUnit baseUnits)
        {
            double scale = 1.0;

            if (Main.acad_unit_cv(ref scale, baseUnits) == false) return false;

            m_Scale = scale;
            return true;
        }

        public bool setLUnits(lUnit baseUnits, lUnit DispUnits)
        {
            double scale = 1.0;

            if (Main.acad_unit_cv(ref scale, baseUnits, DispUnits) == false) return false;

            m_Scale = scale;
            return true;
        }
        private double _min, _max;
        /// <summary>
        /// Bounds are sorted, so setMinMax(10, 2) gives _min 2 and _max 10.
        /// </summary>
        public void setMinMax(double min, double max)
        {
            m_Flags |= MIN_MAX;
            _min = Math.Min(min, max);
            _max = Math.Max(min, max);
        }
        /// <summary>
        /// Example for kFloat with m_Scale 10: text "25" yields 2.5. kInt keeps the parsed double
        /// without truncating it. Angles pass through Main.gRad unless ANGLE_IN_DEG is set.
        /// </summary>
        public bool getVal(ref double val) // Eingabezahl in Echtzahl
        {
            if (m_Type == type.kString) return false;

            if (!this.Modified)
            {
                val = m_Val;
                return true;
            }
            double temp = Main.cplAtoF(this.Text);

            switch (m_Type)
            {
                case type.kInt:
                    val = temp;
                    break;
                case type.kFloat:
                    val = temp/m_Scale;
                    break;
                case type.kAngle:
                    val = ((m_Flags & ANGLE_IN_DEG)!=0) ? temp : Main.gRad(temp);
                    break;
            }
            return true;
        }
        /// <summary>
        /// The cast truncates toward zero, so a stored 3.9 returns 3. No scaling or angle
        /// conversion is applied.
        /// </summary>
        public bool getVal(ref int val)
        {
            if (m_Type == type.kString) return false;

            if (!this.Modified)
            {
                val = (int)m_Val;
                return true;
            }
            val = (int)Main.cplAtoF(this.Text);
            return true;
        }
        /// <summary>
        /// Only floats are multiplied by m_Scale for display; m_Val keeps the unscaled value.
        /// Example: d 2.5 with scale 10 shows "25" and stores 2.5.
        /// </summary>
        public void setVal(double d) // setze Anzeigetext zu einer Zahl.
        {
            string s="";

            switch (m_Type)
            {
                case type.kFloat:
                    formatVal(ref s, d * m_Scale);
                    Text = s;
                    m_Val = d;
                    break;
                case type.kInt:
                case type.kAngle:
                    formatVal(ref s, d);
                    Text = s;
                    m_Val = d;
                    break;
            }
        }

        /// <summary>
        /// Builds the display text for d, which is already scaled. Ints are truncated, floats use
        /// the configured format and looked-up precision, and angles always use decimal with m_Prec
        /// places plus a degree sign.
        /// </summary>
        private void formatVal(ref string s, double d)
        {
            int prec;
            lFormat form;

            switch (m_Type)
            {
                case type.kInt:
                    s = ((int)d).ToString();
                    break;
                case type.kFloat:
                    prec = m_Prec;
                    form = m_Format;
                    // AUTO_PREC passes unit -1 instead of NONE to the precision lookup.
                    if ((m_Flags & AUTO_PREC)!=0)
                        prec = Main.precision(m_Prec, (lUnit)(-1), form);
                    else
                        prec = Main.precision(m_Prec, lUnit.NONE, form);

                    // Architectural and fractional output is capped at 8 places, and a nonzero
                    // value smaller than the finest fraction 1/2^prec falls back to another
                    // format. Example: prec 4 gives 1/16 = 0.0625, so 0.03 is shown as engineering
                    // or decimal instead.
                    switch (form)
                    {
                        case lFormat.ARCHITECTURAL:
                            prec = Math.Min(8, prec);
                            if (Math.Abs(d) > 0 && Math.Abs(d) < 1.0/(1<<prec)) form = lFormat.ENGINEERING;
                            break;
                        case lFormat.FRACTIONAL:
                            prec = Math.Min(8, prec);
                            if (Math.Abs(d) > 0 && Math.Abs(d) < 1.0 / (1 << prec)) form = lFormat.DECIMAL;
                            break;
                    }
                    Main.cplRtoS(ref s, d, form, prec);
                    break;
                case type.kAngle:
                    Main.cplRtoS(ref s, ((m_Flags & ANGLE_IN_DEG) != 0) ? d : Main.gDeg(d), lFormat.DECIMAL, m_Prec);
                    s = s + "°";
                    break;
            }
        }
        #endregion
        #region Ereignissfunktionen
        /// <summary>
        /// Clearing Modified on entry makes getVal return m_Val until the user actually types.
        /// </summary>
        private void Focus(object sender, EventArgs e)
        {
            this.Modified = false;
        }

        /// <summary>
        /// Result of the last validation that ran; it keeps its old value when the text was not
        /// modified.
        /// </summary>
        public bool valid = false;
        public void validateMe(object sender, CancelEventArgs e)
        {
            if (!Modified)
                return;
            valid = true;

            if (m_Type==type.kString)
            {
                if ((m_Flags & NO_EMPTY) != 0 && Text == "")
                {
                    System.Windows.Forms.MessageBox.Show(Main.getMsg("CPL022", "Eintragung notwendig"),
                        Main.getMsg("CPL001", "Fehler"),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Stop);
                    valid = false;
                }
            }
            else // Zahlenwert
            {
                double val=0;
                // Parsed before the checks so every numeric test and the success path use the same
                // value.
                getVal(ref val);
                if ((m_Flags & NO_EMPTY) != 0 && Text == "")
                {
                    System.Windows.Forms.MessageBox.Show(Main.getMsg("CPL022", "Eintragung notwendig"),
                        Main.getMsg("CPL001", "Fehler"),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Stop);
                    valid = false;
                }
                else if ((m_Flags & NO_ZERO) != 0 && val == 0)
                {
                    System.Windows.Forms.MessageBox.Show(Main.getMsg("CPL023", "Wert darf nicht Null sein"),
                        Main.getMsg("CPL001", "Fehler"),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Stop);
                    valid = false;
                }
                else if ((m_Flags & NO_NEG) != 0 && val < 0)
                {
                    System.Windows.Forms.MessageBox.Show(Main.getMsg("CPL024", "Wert darf nicht negativ sein"),
                        Main.getMsg("CPL001", "Fehler"),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Stop);
                    valid = false;
                }
                else if ((m_Flags & MIN_MAX) != 0 && val < _min)
                {
                    string s="";
                    formatVal(ref s, _min);
                    System.Windows.Forms.MessageBox.Show(Main.getMsg("CPL_MFC_0001", "Wert darf nicht kleiner sein als") + " " + s,
                        Main.getMsg("CPL001", "Fehler"),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Stop);
                    valid = false;
                }
                else if ((m_Flags & MIN_MAX) != 0 && val > _max)
                {
                    string s = "";
                    formatVal(ref s, _max);
                    System.Windows.Forms.MessageBox.Show(Main.getMsg("CPL_MFC_0002", "Wert darf nicht größer sein als") + " " + s,
                        Main.getMsg("CPL001", "Fehler"),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Stop);
                    valid = false;
                }
                // Success rewrites the text from the parsed value, normalising its format and
                // updating m_Val. Failure puts back the last accepted value.
                if (valid)
                {
                    setVal(val);
                }
                else
                {
                    setVal(m_Val);
                }
            }
            // Cancel keeps focus in the box. e may be null when validateMe is called directly.
            if (!valid)
            {
                if (e!=null)  e.Cancel = true;
                // Clearing Modified makes getVal return the restored m_Val.
                Modified = false;
            }
            else
            {
                // Marks the box as edited again, so getVal parses the reformatted text.
                Modified = true;
            }
        }
        /// <summary>
        /// Enter is swallowed and replaced by a Tab keystroke, moving focus on and so triggering
        /// validation. Escape is marked handled and otherwise ignored.
        /// </summary>
        private void keyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                System.Windows.Forms.SendKeys.Send("\t");
            }
            else if (e.KeyChar == (char)27)
            {
                e.Handled = true;
            }
        }
        #endregion
    }
    /// <summary>
    /// Settings passed to cplTextBox.setEditFlags. flag carries the cplTextBox bit constants, and
    /// the unit fields default to -1.
    /// </summary>
    public class cplEditProp
    {
        public cplTextBox.type type = cplTextBox.type.kString;
        public lFormat format = lFormat.DECIMAL;
        public lUnit baseUnits = (lUnit)(-1);
        public lUnit dispUnits = (lUnit)(-1);
        public int prec = 2;
        public int flag = 0;
    }
}
