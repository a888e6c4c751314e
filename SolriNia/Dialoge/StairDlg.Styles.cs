/*
 * Builds a fixed catalogue of stair connection styles as one nested DataItem tree and returns it
 * to whoever asks for it. Each entry sits under a five-part path made of a style id, a part kind,
 * a sub-kind, DEPART or ARRIVE, and WALL, LANDING or PLATFORM. Below that path the entry always
 * holds a display LABEL and may hold a PARM subtree that describes its editable fields. Every
 * field records its tile, type, label and starting value. The method keeps no state between calls
 * and needs no setup first, so it can be called at any time.
 */
using Cpl_Net;
using System.Windows.Forms;
using LanlaVo;


namespace SolriNia
{
    namespace Dialoge
    {
        public partial class StairDlg : SolriNia.Basics.CplForm
        {
#region Daten
            /// <summary>
            /// Each call builds the whole catalogue again from literals and message lookups, and
            /// nothing outside the method is read or changed. Every entry follows the same pattern:
            /// set a five-segment prefix in key, write LABEL under it, then write each parameter as
            /// PARM/name/field. For example, the first label goes to
            /// STYLE_01/STRING/0/DEPART/WALL/LABEL. Keep this order when adding a style: set key
            /// first, then write its paths, because every following set uses whatever key currently
            /// holds.
            /// </summary>
            public static DataItem cpl_stair_styles()
            {
                // All entries of all styles go into this one tree, which is returned at the end.
                // Nothing is removed or reset along the way, so the returned tree holds the union
                // of every path written below.
                DataItem item = new DataItem();

                // Starting from an empty array lets the first prefix be built with the same Append
                // call that later builds full paths. Every later entry assigns key a fresh literal
                // array instead, so this empty start matters only for the first entry.
                object[] key = {};

                // Appending five segments to the empty key gives the same prefix shape that later
                // entries write as a literal: style id, part kind, sub-kind, DEPART or ARRIVE,
                // then the end type. The STRING entries use "0" as the sub-kind, while GIRDER
                // entries use LIN, TRAV or STEP in that position.
                key = CplArray.Append(key, "STYLE_01", "STRING", "0", "DEPART", "WALL");
                // Every entry in this method writes LABEL before any PARM path. The label value
                // comes from Main.getMsg, called with a message key and a literal text. Several
                // entries share one message key, for example the Standard label, so their labels
                // come from the same lookup.
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_029", "Standard"));
                // The PARM/name/field layout groups all fields of one parameter under a shared
                // path. In this method every numeric parameter has TYPE F and DEC 1, and they
                // differ mainly in TILE, VALID, LABEL and VALUE. This DTOP takes tile parm1, the
                // first numeric slot in the entry.
                item.set(CplArray.Append(key, "PARM", "DTOP", "TILE"), 
                         "parm1");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TYPE"), 
                         "F");
                // VALID is 5 for DTOP here and 1 for DTOP in some other entries, such as STRING
                // ARRIVE PLATFORM and all of STYLE_03. This method only stores these numbers and
                // never reads them, so copy the value from a matching entry instead of assuming
                // what it means.
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALID"), 
                         5);
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DTOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_014", "Abstand von Stufe"));
                // VALUE is the marker string FROMSTRING rather than a number. Every parameter here
                // that stores FROMSTRING also has a path-like field next to it, which is
                // DEFAULT_PATH in every case except DCEIL. Parameters whose VALUE is the number
                // 0.0 have no such field.
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALUE"), 
                         "FROMSTRING");
                // A numeric parameter's TOGGLE field holds a message text, which is a different
                // thing from TYPE TOGGLE on the IS_ flags. In STYLE_01 the DTOP toggle text uses
                // ATH_CS_STAIR_033, while STYLE_02 uses ATH_CS_STAIR_034 for the same parameter.
                item.set(CplArray.Append(key, "PARM", "DTOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_033", "von Wange"));
                // DEFAULT_PATH is stored as a four-element string array rather than a single
                // value. DTOP and L_TOP paths here end in TOP. Only L_BOT paths end in BOT, as in
                // STRING ARRIVE PLATFORM and both STYLE_03 DEPART entries.
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                // Flag parameters take the toggle tiles, numbered from toggle10 upward within each
                // entry, and are kept apart from the parm tiles used by numeric fields. This entry
                // has only one flag, so IS_FLOOR gets toggle10.
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_021", "Aufbau Fussboden"));
                // Every flag parameter in this method starts with VALUE 1. Flag entries have no
                // VALID, DEC or DEFAULT_PATH fields, only TILE, TYPE, LABEL and VALUE.
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "VALUE"), 
                         1);

                // Both LANDING ends of STRING write only a LABEL and no PARM subtree at all. So an
                // entry with no editable fields is still present, with its five-segment prefix and
                // a label.
                key = new object[] { "STYLE_01", "STRING", "0", "DEPART", "LANDING" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_029", "Standard"));


                // DEPART PLATFORM is the fullest STRING entry: three numeric parameters fill parm1
                // to parm3, and three flags fill toggle10 to toggle12. Its DTOP group matches the
                // DEPART WALL one field for field.
                key = new object[] { "STYLE_01", "STRING", "0", "DEPART", "PLATFORM" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_029", "Standard"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "TILE"), 
                         "parm1");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALID"), 
                         5);
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DTOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_014", "Abstand von Stufe"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_033", "von Wange"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                // DBOT has no TOGGLE and no DEFAULT_PATH, and its VALUE is the number 0.0 rather
                // than FROMSTRING. Here it takes parm2 because it is the second numeric parameter
                // in this entry.
                item.set(CplArray.Append(key, "PARM", "DBOT", "TILE"), 
                         "parm2");
                item.set(CplArray.Append(key, "PARM", "DBOT", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "DBOT", "VALID"), 
                         5);
                item.set(CplArray.Append(key, "PARM", "DBOT", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DBOT", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_015", "Abstand von Podest"));
                item.set(CplArray.Append(key, "PARM", "DBOT", "VALUE"), 
                         0.0);
                // DCEIL differs from DTOP in two ways: VALID is 1, and next to the FROMSTRING
                // value it stores a DEFAULT of 0.0 instead of a DEFAULT_PATH array. Any change to
                // DCEIL must keep the field named DEFAULT, because this entry writes no
                // DEFAULT_PATH for it.
                item.set(CplArray.Append(key, "PARM", "DCEIL", "TILE"), 
                         "parm3");
                item.set(CplArray.Append(key, "PARM", "DCEIL", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "DCEIL", "VALID"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DCEIL", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DCEIL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_016", "Abstand von Decke"));
                item.set(CplArray.Append(key, "PARM", "DCEIL", "VALUE"), 
                         "FROMSTRING");
                // This TOGGLE text uses ATH_CS_STAIR_034, unlike the DTOP toggle in the same
                // entry, which uses ATH_CS_STAIR_033.
                item.set(CplArray.Append(key, "PARM", "DCEIL", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_034", "Variabel"));
                item.set(CplArray.Append(key, "PARM", "DCEIL", "DEFAULT"), 
                         0.0);
                // The three flags take toggle10, toggle11 and toggle12 in the order they are
                // written, the same order the numeric parameters use with parm1 to parm3.
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_021", "Aufbau Fussboden"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "VALUE"), 
                         1);
                // IS_WALL gets toggle11 here because IS_FLOOR already holds toggle10 in this
                // entry. In entries without IS_FLOOR, IS_WALL moves down to toggle10.
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle11");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);
                // IS_CEIL takes the third toggle tile. It appears only on PLATFORM ends in
                // STYLE_01, never on WALL or LANDING ends.
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "TILE"), 
                         "toggle12");
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_023", "Aufbau Decke"));
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "VALUE"), 
                         1);

                // STRING ARRIVE WALL has three numeric parameters, DTOP, L_TOP and DBOT, and two
                // flags. DTOP keeps parm1 as on the DEPART side, but its label comes from a
                // different message key.
                key = new object[] { "STYLE_01", "STRING", "0", "ARRIVE", "WALL" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_029", "Standard"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "TILE"), 
                         "parm1");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALID"), 
                         5);
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DTOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_017", "Abstand zu Austritt"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_033", "von Wange"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                // L_TOP is built just like DTOP, with FROMSTRING, a toggle text and the same
                // TOP-ending DEFAULT_PATH, and it takes the next numeric tile, parm2.
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TILE"), 
                         "parm2");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "VALID"), 
                         5);
                item.set(CplArray.Append(key, "PARM", "L_TOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "L_TOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_035", "Wangenhöhe"));
                item.set(CplArray.Append(key, "PARM", "L_TOP", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_033", "von Wange"));
                item.set(CplArray.Append(key, "PARM", "L_TOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                // DBOT moves to parm3 here, while in DEPART PLATFORM it used parm2. This shows
                // that tiles go by position in the entry, not by parameter name. When adding a
                // parameter, give it the next free tile of its kind in that same entry.
                item.set(CplArray.Append(key, "PARM", "DBOT", "TILE"), 
                         "parm3");
                item.set(CplArray.Append(key, "PARM", "DBOT", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "DBOT", "VALID"), 
                         5);
                item.set(CplArray.Append(key, "PARM", "DBOT", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DBOT", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_018", "Abstand zur Wand"));
                item.set(CplArray.Append(key, "PARM", "DBOT", "VALUE"), 
                         0.0);
                // These flags follow the same two-toggle layout as in the other entries: IS_FLOOR
                // gets toggle10 and IS_WALL gets toggle11.
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_021", "Aufbau Fussboden"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "VALUE"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle11");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);

                // Like the DEPART LANDING entry, ARRIVE LANDING writes only the Standard label and
                // no parameters.
                key = new object[] { "STYLE_01", "STRING", "0", "ARRIVE", "LANDING" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_029", "Standard"));


                // This is the only STRING entry whose label uses ATH_CS_STAIR_024. All three of
                // its numeric parameters have VALID 1, unlike the value 5 used on DTOP and L_TOP
                // in ARRIVE WALL.
                key = new object[] { "STYLE_01", "STRING", "0", "ARRIVE", "PLATFORM" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_024", "Geklinkt"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "TILE"), 
                         "parm1");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALID"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DTOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_017", "Abstand zu Austritt"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_033", "von Wange"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TILE"), 
                         "parm2");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "VALID"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "L_TOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "L_TOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_037", "Wangenhoehe ueber Podest"));
                item.set(CplArray.Append(key, "PARM", "L_TOP", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_033", "von Wange"));
                item.set(CplArray.Append(key, "PARM", "L_TOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                // L_BOT is the third numeric field here. It is the only parameter in STYLE_01
                // whose DEFAULT_PATH ends in BOT instead of TOP.
                item.set(CplArray.Append(key, "PARM", "L_BOT", "TILE"), 
                         "parm3");
                item.set(CplArray.Append(key, "PARM", "L_BOT", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "L_BOT", "VALID"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "L_BOT", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "L_BOT", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_038", "Tiefe unter Podest"));
                item.set(CplArray.Append(key, "PARM", "L_BOT", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "L_BOT", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_033", "von Wange"));
                item.set(CplArray.Append(key, "PARM", "L_BOT", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "BOT" });
                // All three flags appear here in the same order and on the same tiles as in STRING
                // DEPART PLATFORM.
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_021", "Aufbau Fussboden"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "VALUE"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle11");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "TILE"), 
                         "toggle12");
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_023", "Aufbau Decke"));
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "VALUE"), 
                         1);

                // LADDER entries use "0" as the sub-kind, as STRING does, but carry no numeric
                // parameters at all, only flags. This DEPART WALL end has a single IS_FLOOR flag
                // on toggle10.
                key = new object[] { "STYLE_01", "LADDER", "0", "DEPART", "WALL" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_025", "Gestossen"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_021", "Aufbau Fussboden"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "VALUE"), 
                         1);

                // LADDER DEPART PLATFORM has two flags, IS_FLOOR then IS_WALL, on toggle10 and
                // toggle11.
                key = new object[] { "STYLE_01", "LADDER", "0", "DEPART", "PLATFORM" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_025", "Gestossen"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_021", "Aufbau Fussboden"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "VALUE"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle11");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);


                // Both LANDING ends of LADDER use the ATH_CS_STAIR_026 label and write no
                // parameters.
                key = new object[] { "STYLE_01", "LADDER", "0", "DEPART", "LANDING" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_026", "Gehrung"));


                // On the ARRIVE side there is no IS_FLOOR, so IS_WALL is the first flag and takes
                // toggle10. In the STRING entries, IS_WALL sits on toggle11. Any code that finds
                // flags by tile would therefore see a different tile for IS_WALL depending on the
                // entry.
                key = new object[] { "STYLE_01", "LADDER", "0", "ARRIVE", "WALL" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_025", "Gestossen"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);

                // Here IS_WALL and IS_CEIL take toggle10 and toggle11, one slot lower than in
                // STRING ARRIVE PLATFORM, because this entry has no IS_FLOOR.
                key = new object[] { "STYLE_01", "LADDER", "0", "ARRIVE", "PLATFORM" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_025", "Gestossen"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "TILE"), 
                         "toggle11");
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_023", "Aufbau Decke"));
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "VALUE"), 
                         1);


                // This LANDING end matches its DEPART counterpart: the same label and no PARM
                // subtree.
                key = new object[] { "STYLE_01", "LADDER", "0", "ARRIVE", "LANDING" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_026", "Gehrung"));


                // GIRDER entries put LIN, TRAV or STEP in the third segment where STRING and
                // LADDER use "0". LIN uses the same flag layout as LADDER, but its LANDING ends
                // use the Standard label instead of ATH_CS_STAIR_026.
                key = new object[] { "STYLE_01", "GIRDER", "LIN", "DEPART", "WALL" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_025", "Gestossen"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_021", "Aufbau Fussboden"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "VALUE"), 
                         1);

                // This entry is identical to LADDER DEPART PLATFORM except for its prefix:
                // IS_FLOOR on toggle10 and IS_WALL on toggle11.
                key = new object[] { "STYLE_01", "GIRDER", "LIN", "DEPART", "PLATFORM" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_025", "Gestossen"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_021", "Aufbau Fussboden"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "VALUE"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle11");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);


                // LIN DEPART LANDING writes only a label, like every LANDING entry in this method.
                key = new object[] { "STYLE_01", "GIRDER", "LIN", "DEPART", "LANDING" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_029", "Standard"));


                // With only one flag on this end, IS_WALL takes toggle10.
                key = new object[] { "STYLE_01", "GIRDER", "LIN", "ARRIVE", "WALL" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_025", "Gestossen"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);

                // Two flags here, IS_WALL then IS_CEIL, on toggle10 and toggle11, the same layout
                // as LADDER ARRIVE PLATFORM.
                key = new object[] { "STYLE_01", "GIRDER", "LIN", "ARRIVE", "PLATFORM" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_025", "Gestossen"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "TILE"), 
                         "toggle11");
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_023", "Aufbau Decke"));
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "VALUE"), 
                         1);


                // This closes the LIN group: six entries, and only the WALL and PLATFORM ends
                // carry flags.
                key = new object[] { "STYLE_01", "GIRDER", "LIN", "ARRIVE", "LANDING" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_029", "Standard"));


                // Unlike LIN and STEP, the TRAV DEPART WALL and DEPART PLATFORM entries write only
                // a label, with no IS_FLOOR or IS_WALL flags. So for TRAV, only the ARRIVE side
                // has any PARM subtree.
                key = new object[] { "STYLE_01", "GIRDER", "TRAV", "DEPART", "WALL" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_025", "Gestossen"));


                // TRAV DEPART PLATFORM writes only a label, like TRAV DEPART WALL.
                key = new object[] { "STYLE_01", "GIRDER", "TRAV", "DEPART", "PLATFORM" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_025", "Gestossen"));


                // The Standard label is used here, as on every other GIRDER LANDING entry.
                key = new object[] { "STYLE_01", "GIRDER", "TRAV", "DEPART", "LANDING" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_029", "Standard"));


                // TRAV ARRIVE WALL has the same single IS_WALL flag on toggle10 as the LIN and
                // STEP ARRIVE WALL entries.
                key = new object[] { "STYLE_01", "GIRDER", "TRAV", "ARRIVE", "WALL" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_025", "Gestossen"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);

                // TRAV ARRIVE PLATFORM matches the LIN and STEP layout: IS_WALL on toggle10 and
                // IS_CEIL on toggle11.
                key = new object[] { "STYLE_01", "GIRDER", "TRAV", "ARRIVE", "PLATFORM" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_025", "Gestossen"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "TILE"), 
                         "toggle11");
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_023", "Aufbau Decke"));
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "VALUE"), 
                         1);


                // TRAV ARRIVE LANDING writes only a label, like the other LANDING entries.
                key = new object[] { "STYLE_01", "GIRDER", "TRAV", "ARRIVE", "LANDING" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_029", "Standard"));

                // The STEP group repeats the LIN group exactly, entry for entry, with only the
                // sub-kind segment changed.
                key = new object[] { "STYLE_01", "GIRDER", "STEP", "DEPART", "WALL" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_025", "Gestossen"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_021", "Aufbau Fussboden"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "VALUE"), 
                         1);

                // Two DEPART flags, IS_FLOOR on toggle10 and IS_WALL on toggle11, as in LIN DEPART
                // PLATFORM.
                key = new object[] { "STYLE_01", "GIRDER", "STEP", "DEPART", "PLATFORM" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_025", "Gestossen"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_021", "Aufbau Fussboden"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "VALUE"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle11");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);


                // STEP DEPART LANDING writes only a label.
                key = new object[] { "STYLE_01", "GIRDER", "STEP", "DEPART", "LANDING" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_029", "Standard"));


                // This entry has a single IS_WALL flag on toggle10.
                key = new object[] { "STYLE_01", "GIRDER", "STEP", "ARRIVE", "WALL" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_025", "Gestossen"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);

                // Two ARRIVE flags, IS_WALL on toggle10 and IS_CEIL on toggle11.
                key = new object[] { "STYLE_01", "GIRDER", "STEP", "ARRIVE", "PLATFORM" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_025", "Gestossen"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "TILE"), 
                         "toggle11");
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_023", "Aufbau Decke"));
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "VALUE"), 
                         1);


                // This is the last STYLE_01 entry, and it writes only a label.
                key = new object[] { "STYLE_01", "GIRDER", "STEP", "ARRIVE", "LANDING" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_CS_STAIR_029", "Standard"));


                // STYLE_02 defines only STRING entries with WALL and PLATFORM ends, and no
                // LANDING. Its labels use the ATH_STAIR_ key prefix rather than ATH_CS_STAIR_. Its
                // DTOP keeps VALID 5 and the TOP path, but its TOGGLE text uses ATH_CS_STAIR_034.
                key = new object[] { "STYLE_02", "STRING", "0", "DEPART", "WALL" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_STAIR_220", "Horizontal"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "TILE"), 
                         "parm1");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALID"), 
                         5);
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DTOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_014", "Abstand von Stufe"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_034", "Variabel"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                // DX follows the DBOT pattern: VALID 1, a numeric VALUE of 0.0, and no TOGGLE or
                // DEFAULT_PATH. It fills parm2 after DTOP.
                item.set(CplArray.Append(key, "PARM", "DX", "TILE"), 
                         "parm2");
                item.set(CplArray.Append(key, "PARM", "DX", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "DX", "VALID"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DX", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DX", "LABEL"), 
                         Main.getMsg("ATH_STAIR_172", "Abstand"));
                item.set(CplArray.Append(key, "PARM", "DX", "VALUE"), 
                         0.0);
                // This single flag takes toggle10. The numeric parameters in the same entry occupy
                // parm1 and parm2.
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_021", "Aufbau Fussboden"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "VALUE"), 
                         1);

                // This entry repeats the DEPART WALL parameters and adds an IS_WALL flag on
                // toggle11.
                key = new object[] { "STYLE_02", "STRING", "0", "DEPART", "PLATFORM" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_STAIR_220", "Horizontal"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "TILE"), 
                         "parm1");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALID"), 
                         5);
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DTOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_014", "Abstand von Stufe"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_034", "Variabel"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                item.set(CplArray.Append(key, "PARM", "DX", "TILE"), 
                         "parm2");
                item.set(CplArray.Append(key, "PARM", "DX", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "DX", "VALID"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DX", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DX", "LABEL"), 
                         Main.getMsg("ATH_STAIR_172", "Abstand"));
                item.set(CplArray.Append(key, "PARM", "DX", "VALUE"), 
                         0.0);
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_021", "Aufbau Fussboden"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "VALUE"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle11");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);

                // On the ARRIVE side of STYLE_02, L_TOP comes first on parm1 and DTOP second on
                // parm2, the reverse of STYLE_01 ARRIVE WALL. Code that reads the PARM subtree by
                // name is not affected by this order, but code that reads it by tile is.
                key = new object[] { "STYLE_02", "STRING", "0", "ARRIVE", "WALL" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_STAIR_220", "Horizontal"));
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TILE"), 
                         "parm1");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "VALID"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "L_TOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "L_TOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_039", "Höhe ueber Podest"));
                item.set(CplArray.Append(key, "PARM", "L_TOP", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_033", "von Wange"));
                item.set(CplArray.Append(key, "PARM", "L_TOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                // This DTOP keeps VALID 5 and the TOP path but uses a different label key,
                // ATH_CS_STAIR_019.
                item.set(CplArray.Append(key, "PARM", "DTOP", "TILE"), 
                         "parm2");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALID"), 
                         5);
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DTOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_019", "Abstand von Austritt"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_034", "Variabel"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                // These two flags take toggle10 and toggle11, so this entry has two numeric
                // parameters and two flags.
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_021", "Aufbau Fussboden"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "VALUE"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle11");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);

                // ARRIVE PLATFORM in STYLE_02 matches its ARRIVE WALL entry field for field, and
                // unlike STYLE_01 it adds no IS_CEIL flag.
                key = new object[] { "STYLE_02", "STRING", "0", "ARRIVE", "PLATFORM" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_STAIR_220", "Horizontal"));
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TILE"), 
                         "parm1");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "VALID"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "L_TOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "L_TOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_039", "Höhe ueber Podest"));
                item.set(CplArray.Append(key, "PARM", "L_TOP", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_033", "von Wange"));
                item.set(CplArray.Append(key, "PARM", "L_TOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                item.set(CplArray.Append(key, "PARM", "DTOP", "TILE"), 
                         "parm2");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALID"), 
                         5);
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DTOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_019", "Abstand von Austritt"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_034", "Variabel"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_021", "Aufbau Fussboden"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "VALUE"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle11");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);

                // STYLE_03 also covers only STRING WALL and PLATFORM ends, and uses the
                // ATH_STAIR_221 label. On the DEPART side it pairs DTOP (VALID 1) with L_BOT
                // (VALID 5), which reverses the VALID values seen on STYLE_01 ARRIVE PLATFORM.
                key = new object[] { "STYLE_03", "STRING", "0", "DEPART", "WALL" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_STAIR_221", "Vertikal"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "TILE"), 
                         "parm1");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALID"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DTOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_020", "Abstand von Antritt"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_033", "von Wange"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                // L_BOT takes parm2 and, unlike DTOP, its DEFAULT_PATH ends in BOT. Its TOGGLE
                // text uses ATH_CS_STAIR_034, while DTOP in this entry uses ATH_CS_STAIR_033.
                item.set(CplArray.Append(key, "PARM", "L_BOT", "TILE"), 
                         "parm2");
                item.set(CplArray.Append(key, "PARM", "L_BOT", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "L_BOT", "VALID"), 
                         5);
                item.set(CplArray.Append(key, "PARM", "L_BOT", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "L_BOT", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_027", "Hoehe unter Fussboden"));
                item.set(CplArray.Append(key, "PARM", "L_BOT", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "L_BOT", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_034", "Variabel"));
                item.set(CplArray.Append(key, "PARM", "L_BOT", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "BOT" });
                // Only one flag here, IS_FLOOR on toggle10.
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_021", "Aufbau Fussboden"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "VALUE"), 
                         1);

                // The PLATFORM end has the same two numeric parameters, but L_BOT gets a different
                // label key. Its single flag is IS_CEIL on toggle10 instead of IS_FLOOR.
                key = new object[] { "STYLE_03", "STRING", "0", "DEPART", "PLATFORM" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_STAIR_221", "Vertikal"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "TILE"), 
                         "parm1");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALID"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DTOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_020", "Abstand von Antritt"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_033", "von Wange"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                item.set(CplArray.Append(key, "PARM", "L_BOT", "TILE"), 
                         "parm2");
                item.set(CplArray.Append(key, "PARM", "L_BOT", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "L_BOT", "VALID"), 
                         5);
                item.set(CplArray.Append(key, "PARM", "L_BOT", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "L_BOT", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_016", "Hoehe unter Decke"));
                item.set(CplArray.Append(key, "PARM", "L_BOT", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "L_BOT", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_034", "Variabel"));
                item.set(CplArray.Append(key, "PARM", "L_BOT", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "BOT" });
                // IS_CEIL takes toggle10 because it is the only flag in this entry.
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_023", "Aufbau Decke"));
                item.set(CplArray.Append(key, "PARM", "IS_CEIL", "VALUE"), 
                         1);

                // STYLE_03 ARRIVE WALL keeps DTOP on parm1 and adds L_TOP on parm2. Both paths end
                // in TOP, and the two parameters have different VALID values.
                key = new object[] { "STYLE_03", "STRING", "0", "ARRIVE", "WALL" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_STAIR_221", "Vertikal"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "TILE"), 
                         "parm1");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALID"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DTOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_019", "Abstand von Austritt"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_033", "von Wange"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                // L_TOP here has VALID 5 and uses ATH_CS_STAIR_034 for its toggle text, while DTOP
                // in the same entry uses ATH_CS_STAIR_033.
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TILE"), 
                         "parm2");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "VALID"), 
                         5);
                item.set(CplArray.Append(key, "PARM", "L_TOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "L_TOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_028", "Hoehe ueber Fussboden"));
                item.set(CplArray.Append(key, "PARM", "L_TOP", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_034", "Variabel"));
                item.set(CplArray.Append(key, "PARM", "L_TOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                // Two flags follow, IS_FLOOR on toggle10 and IS_WALL on toggle11.
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_021", "Aufbau Fussboden"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "VALUE"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TILE"), 
                         "toggle11");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_022", "Aufbau Wand"));
                item.set(CplArray.Append(key, "PARM", "IS_WALL", "VALUE"), 
                         1);

                // The last entry repeats ARRIVE WALL except for its prefix: the same two numeric
                // parameters on parm1 and parm2, and the same two flags.
                key = new object[] { "STYLE_03", "STRING", "0", "ARRIVE", "PLATFORM" };
                item.set(CplArray.Append(key, "LABEL"),
                         Main.getMsg("ATH_STAIR_221", "Vertikal"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "TILE"), 
                         "parm1");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALID"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "DTOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_019", "Abstand von Austritt"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "DTOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_033", "von Wange"));
                item.set(CplArray.Append(key, "PARM", "DTOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TILE"), 
                         "parm2");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TYPE"), 
                         "F");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "VALID"), 
                         5);
                item.set(CplArray.Append(key, "PARM", "L_TOP", "DEC"), 
                         1);
                item.set(CplArray.Append(key, "PARM", "L_TOP", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_028", "Hoehe ueber Fussboden"));
                item.set(CplArray.Append(key, "PARM", "L_TOP", "VALUE"), 
                         "FROMSTRING");
                item.set(CplArray.Append(key, "PARM", "L_TOP", "TOGGLE"), 
                         Main.getMsg("ATH_CS_STAIR_034", "Variabel"));
                item.set(CplArray.Append(key, "PARM", "L_TOP", "DEFAULT_PATH"), 
                        new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
                // IS_FLOOR and IS_WALL close the last entry, on toggle10 and toggle11.
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TILE"), 
                         "toggle10");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "TYPE"), 
                         "TOGGLE");
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "LABEL"), 
                         Main.getMsg("ATH_CS_STAIR_021", "Aufbau Fussboden"));
                item.set(CplArray.Append(key, "PARM", "IS_FLOOR", "VALUE"), 
                         1);
                // The caller gets the single tree that holds every entry written above.
                return item;
            }
#endregion
        }
    }
}
