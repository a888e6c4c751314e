/*
 * Holds the settings for one CplListbox value: value type, number format, base and display units,
 * and decimal precision. The copy constructor copies all five fields from another instance.
 */
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Controls
{
    public class AthListboxProp
    {
        public CplListbox.type type = CplListbox.type.kString;
        public lFormat format = lFormat.LF_DECIMAL;
        public lUnit baseUnits = (lUnit)(-1);
        public lUnit dispUnits = (lUnit)(-1);
        public int prec = 2;

        public AthListboxProp()
        { }

        public AthListboxProp(AthListboxProp prop)
        {
            type = prop.type;
            format = prop.format;
            baseUnits = prop.baseUnits;
            dispUnits = prop.dispUnits;
            prec = prop.prec;
        }
    }
}
