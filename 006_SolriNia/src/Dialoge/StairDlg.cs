/*
 * Builds a nested table of stair-connection styles that a stair dialog can read. For each style,
 * stair part, sub-variant, end of the flight and kind of connection, it stores a display label
 * and, for most entries, a set of input parameters. Every entry path starts with a five-part
 * prefix held in loc0, and each set call adds segments to it: LABEL, or PARM followed by a
 * parameter name and an attribute. Parameters are either numeric fields of type F bound to parm
 * tiles, or TOGGLE switches bound to toggle tiles. Numeric fields whose value is FROMSTRING also
 * carry a toggle caption and either a DEFAULT_PATH or a DEFAULT. The method keeps no state of its
 * own and builds a new DataItem on every call.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;
namespace SolriNia.Dialoge
{
	/// <summary>
	/// Derives from CplForm. The style table below is static, so it can be built without creating a
	/// form.
	/// </summary>
	public class StairDlg
		: CplForm
	{

		/// <summary>
		/// Path layout: style (STYLE_01 to STYLE_03), stair part (STRING, LADDER, GIRDER),
		/// sub-variant ("0" for STRING and LADDER; LIN, TRAV or STEP for GIRDER), end (DEPART or
		/// ARRIVE), connection (WALL, LANDING, PLATFORM). STYLE_02 and STYLE_03 define only STRING
		/// entries, and only for WALL and PLATFORM. Numeric fields appear only under STRING; LADDER
		/// and GIRDER entries carry labels and toggles only.
		/// </summary>
		public static DataItem cpl_stair_styles()
		{
			// This is the single container every set call below writes into, and it is the value
			// returned at the end.
			var ret = new DataItem();

			//////////// Style 01
			object[] loc0 = new Object[]{"STYLE_01","STRING","0","DEPART","WALL"};
			// Labels come from Main.getMsg with a message key and a German default text. The same
			// key is reused across entries, so those entries show the same text, for example 029
			// "Standard" here and on the landings.
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_029","Standard"));
			// TILE names the input the field is bound to. Numbering starts again in each entry and
			// follows the order of the numeric fields in that entry, so parm1 is not tied to DTOP
			// everywhere.
			ret.set((loc0  ).Append("PARM","DTOP","TILE"),"parm1");
			// Every parameter of type F in this table also has VALID, DEC, LABEL and VALUE set.
			// Toggles have only TILE, TYPE, LABEL and VALUE.
			ret.set((loc0  ).Append("PARM","DTOP","TYPE"),"F");
			// VALID differs per entry, not per parameter name. DTOP has 5 here but 1 under
			// STYLE_01 STRING ARRIVE PLATFORM, so copy it from the matching entry when adding one.
			ret.set((loc0  ).Append("PARM","DTOP","VALID"),5);
			// DEC is 1 on every numeric field in the table.
			ret.set((loc0  ).Append("PARM","DTOP","DEC"),1);
			ret.set((loc0  ).Append("PARM","DTOP","LABEL"),Main.getMsg("ATH_CS_STAIR_014","Abstand von Stufe"));
			// FROMSTRING is a marker string stored in place of a number. Each parameter that has
			// it is also given a TOGGLE caption and either a DEFAULT_PATH or, for DCEIL only, a
			// DEFAULT.
			ret.set((loc0  ).Append("PARM","DTOP","VALUE"),"FROMSTRING");
			// The toggle caption uses key 033 here. Other fields use 034, including DTOP under
			// STYLE_02, so the caption is chosen per style and parameter.
			ret.set((loc0  ).Append("PARM","DTOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_033","von Wange"));
			// DEFAULT_PATH is a four-segment path built as a new array on each set, so no entry
			// shares an array with another. It ends in TOP for DTOP and L_TOP and in BOT for
			// L_BOT.
			ret.set((loc0  ).Append("PARM","DTOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});

			// Toggle tiles are assigned like parm tiles, by position within the entry. IS_FLOOR,
			// IS_WALL and IS_CEIL get toggle10, toggle11 and toggle12 when all three are present.
			// The first toggle present always takes toggle10.
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","LABEL"),Main.getMsg("ATH_CS_STAIR_021","Aufbau Fussboden"));
			// Every toggle in the table starts with VALUE 1.
			ret.set((loc0  ).Append("PARM","IS_FLOOR","VALUE"),1);
			// loc0 is pointed at a new prefix, so every later set writes into the
			// departure-landing entry until the next reassignment. Landing entries hold only a
			// LABEL and no PARM branch.
			loc0 = (new Object[]{"STYLE_01","STRING","0","DEPART","LANDING"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_029","Standard"));
			// The departure platform of a style 01 string has the largest set in the table: three
			// numeric fields (DTOP, DBOT, DCEIL) and all three toggles.
			loc0 = (new Object[]{"STYLE_01","STRING","0","DEPART","PLATFORM"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_029","Standard"));
			ret.set((loc0  ).Append("PARM","DTOP","TILE"),"parm1");
			ret.set((loc0  ).Append("PARM","DTOP","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","DTOP","VALID"),5);
			ret.set((loc0  ).Append("PARM","DTOP","DEC"),1);
			ret.set((loc0  ).Append("PARM","DTOP","LABEL"),Main.getMsg("ATH_CS_STAIR_014","Abstand von Stufe"));
			ret.set((loc0  ).Append("PARM","DTOP","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","DTOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_033","von Wange"));
			ret.set((loc0  ).Append("PARM","DTOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});

			// DBOT is the second numeric field here and therefore takes parm2.
			ret.set((loc0  ).Append("PARM","DBOT","TILE"),"parm2");
			ret.set((loc0  ).Append("PARM","DBOT","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","DBOT","VALID"),5);
			ret.set((loc0  ).Append("PARM","DBOT","DEC"),1);
			ret.set((loc0  ).Append("PARM","DBOT","LABEL"),Main.getMsg("ATH_CS_STAIR_015","Abstand von Podest"));
			// A plain number as VALUE gets neither TOGGLE nor DEFAULT_PATH. In this table, only
			// FROMSTRING values come with those.
			ret.set((loc0  ).Append("PARM","DBOT","VALUE"),0.0);
			
			ret.set((loc0  ).Append("PARM","DCEIL","TILE"),"parm3");
			ret.set((loc0  ).Append("PARM","DCEIL","TYPE"),"F");
			// VALID is 1 for DCEIL, while DTOP and DBOT in the same entry use 5.
			ret.set((loc0  ).Append("PARM","DCEIL","VALID"),1);
			ret.set((loc0  ).Append("PARM","DCEIL","DEC"),1);
			ret.set((loc0  ).Append("PARM","DCEIL","LABEL"),Main.getMsg("ATH_CS_STAIR_016","Abstand von Decke"));
			// DCEIL is FROMSTRING like DTOP, but it receives a numeric DEFAULT below instead of a
			// DEFAULT_PATH.
			ret.set((loc0  ).Append("PARM","DCEIL","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","DCEIL","TOGGLE"),Main.getMsg("ATH_CS_STAIR_034","Variabel"));
			// This is the only DEFAULT key in the whole table. Every other FROMSTRING field points
			// to a path instead.
			ret.set((loc0  ).Append("PARM","DCEIL","DEFAULT"),0.0);

			// IS_FLOOR takes toggle10 because it is the first toggle in this entry.
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","LABEL"),Main.getMsg("ATH_CS_STAIR_021","Aufbau Fussboden"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","VALUE"),1);

			// IS_WALL follows IS_FLOOR, so it takes toggle11.
			ret.set((loc0  ).Append("PARM","IS_WALL","TILE"),"toggle11");
			ret.set((loc0  ).Append("PARM","IS_WALL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_WALL","LABEL"),Main.getMsg("ATH_CS_STAIR_022","Aufbau Wand"));
			ret.set((loc0  ).Append("PARM","IS_WALL","VALUE"),1);

			// IS_CEIL is third, so it takes toggle12.
			ret.set((loc0  ).Append("PARM","IS_CEIL","TILE"),"toggle12");
			ret.set((loc0  ).Append("PARM","IS_CEIL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_CEIL","LABEL"),Main.getMsg("ATH_CS_STAIR_023","Aufbau Decke"));
			ret.set((loc0  ).Append("PARM","IS_CEIL","VALUE"),1);

			// At the arrival wall, DTOP keeps its name but gets label key 017 instead of 014. The
			// label depends on the end of the flight, not on the parameter name.
			loc0 = (new Object[]{"STYLE_01","STRING","0","ARRIVE","WALL"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_029","Standard"));
			ret.set((loc0  ).Append("PARM","DTOP","TILE"),"parm1");
			ret.set((loc0  ).Append("PARM","DTOP","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","DTOP","VALID"),5);
			ret.set((loc0  ).Append("PARM","DTOP","DEC"),1);
			// Reusing a parameter name across DEPART and ARRIVE means a consumer looking up DTOP
			// gets different captions depending on which prefix it reads.
			ret.set((loc0  ).Append("PARM","DTOP","LABEL"),Main.getMsg("ATH_CS_STAIR_017","Abstand zu Austritt"));
			ret.set((loc0  ).Append("PARM","DTOP","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","DTOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_033","von Wange"));
			ret.set((loc0  ).Append("PARM","DTOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});


			// L_TOP comes second, so it takes parm2. That pushes DBOT to parm3, whereas DBOT was
			// parm2 at the departure platform.
			ret.set((loc0  ).Append("PARM","L_TOP","TILE"),"parm2");
			ret.set((loc0  ).Append("PARM","L_TOP","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","L_TOP","VALID"),5);
			ret.set((loc0  ).Append("PARM","L_TOP","DEC"),1);
			ret.set((loc0  ).Append("PARM","L_TOP","LABEL"),Main.getMsg("ATH_CS_STAIR_035","Wangenhöhe"));
			ret.set((loc0  ).Append("PARM","L_TOP","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","L_TOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_033","von Wange"));
			ret.set((loc0  ).Append("PARM","L_TOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});

			// DBOT keeps VALID 5 and a numeric VALUE here, as at the departure platform, with
			// label 018.
			ret.set((loc0  ).Append("PARM","DBOT","TILE"),"parm3");
			ret.set((loc0  ).Append("PARM","DBOT","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","DBOT","VALID"),5);
			ret.set((loc0  ).Append("PARM","DBOT","DEC"),1);
			ret.set((loc0  ).Append("PARM","DBOT","LABEL"),Main.getMsg("ATH_CS_STAIR_018","Abstand zur Wand"));
			// Like the departure DBOT, this value is a direct 0.0 with no toggle or default path.
			ret.set((loc0  ).Append("PARM","DBOT","VALUE"),0.0);

			ret.set((loc0  ).Append("PARM","IS_FLOOR","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","LABEL"),Main.getMsg("ATH_CS_STAIR_021","Aufbau Fussboden"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","VALUE"),1);

			ret.set((loc0  ).Append("PARM","IS_WALL","TILE"),"toggle11");
			ret.set((loc0  ).Append("PARM","IS_WALL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_WALL","LABEL"),Main.getMsg("ATH_CS_STAIR_022","Aufbau Wand"));
			ret.set((loc0  ).Append("PARM","IS_WALL","VALUE"),1);

			// The arrival landing, like the departure landing, is label only.
			loc0 = (new Object[]{"STYLE_01","STRING","0","ARRIVE","LANDING"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_029","Standard"));

			// The arrival platform is the only style 01 STRING entry whose label uses key 024
			// instead of 029.
			loc0 = (new Object[]{"STYLE_01","STRING","0","ARRIVE","PLATFORM"});
			// The label key differs, but the entry still defines three numeric fields and all
			// three toggles, like the departure platform.
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_024","Geklinkt"));
			ret.set((loc0  ).Append("PARM","DTOP","TILE"),"parm1");
			ret.set((loc0  ).Append("PARM","DTOP","TYPE"),"F");
			// All three numeric fields in this entry use VALID 1, while the arrival wall uses 5
			// for the same names.
			ret.set((loc0  ).Append("PARM","DTOP","VALID"),1);
			ret.set((loc0  ).Append("PARM","DTOP","DEC"),1);
			ret.set((loc0  ).Append("PARM","DTOP","LABEL"),Main.getMsg("ATH_CS_STAIR_017","Abstand zu Austritt"));
			ret.set((loc0  ).Append("PARM","DTOP","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","DTOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_033","von Wange"));
			ret.set((loc0  ).Append("PARM","DTOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});


			// L_TOP has label 037 here instead of the 035 used at the arrival wall.
			ret.set((loc0  ).Append("PARM","L_TOP","TILE"),"parm2");
			ret.set((loc0  ).Append("PARM","L_TOP","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","L_TOP","VALID"),1);
			ret.set((loc0  ).Append("PARM","L_TOP","DEC"),1);
			ret.set((loc0  ).Append("PARM","L_TOP","LABEL"),Main.getMsg("ATH_CS_STAIR_037","Wangenhoehe ueber Podest"));
			ret.set((loc0  ).Append("PARM","L_TOP","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","L_TOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_033","von Wange"));
			ret.set((loc0  ).Append("PARM","L_TOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});

			// L_BOT appears in style 01 only in this entry. As the third numeric field, it takes
			// parm3.
			ret.set((loc0  ).Append("PARM","L_BOT","TILE"),"parm3");
			ret.set((loc0  ).Append("PARM","L_BOT","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","L_BOT","VALID"),1);
			ret.set((loc0  ).Append("PARM","L_BOT","DEC"),1);
			ret.set((loc0  ).Append("PARM","L_BOT","LABEL"),Main.getMsg("ATH_CS_STAIR_038","Tiefe unter Podest"));
			ret.set((loc0  ).Append("PARM","L_BOT","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","L_BOT","TOGGLE"),Main.getMsg("ATH_CS_STAIR_033","von Wange"));
			// Unlike the other default paths in this entry, L_BOT ends in BOT.
			ret.set((loc0  ).Append("PARM","L_BOT","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","BOT"});

			ret.set((loc0  ).Append("PARM","IS_FLOOR","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","LABEL"),Main.getMsg("ATH_CS_STAIR_021","Aufbau Fussboden"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","VALUE"),1);

			ret.set((loc0  ).Append("PARM","IS_WALL","TILE"),"toggle11");
			ret.set((loc0  ).Append("PARM","IS_WALL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_WALL","LABEL"),Main.getMsg("ATH_CS_STAIR_022","Aufbau Wand"));
			ret.set((loc0  ).Append("PARM","IS_WALL","VALUE"),1);

			// All three toggles are present here, so IS_CEIL again lands on toggle12.
			ret.set((loc0  ).Append("PARM","IS_CEIL","TILE"),"toggle12");
			ret.set((loc0  ).Append("PARM","IS_CEIL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_CEIL","LABEL"),Main.getMsg("ATH_CS_STAIR_023","Aufbau Decke"));
			ret.set((loc0  ).Append("PARM","IS_CEIL","VALUE"),1);

			// LADDER entries use sub-variant "0" and labels 025 or 026, and they define toggles
			// only. At the departure wall only IS_FLOOR is offered.
			loc0 = (new Object[]{"STYLE_01","LADDER","0","DEPART","WALL"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_025","Gestossen"));


			// IS_FLOOR is the only toggle here, so it uses toggle10.
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","LABEL"),Main.getMsg("ATH_CS_STAIR_021","Aufbau Fussboden"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","VALUE"),1);

			// The departure platform adds IS_WALL to the departure-wall set.
			loc0 = (new Object[]{"STYLE_01","LADDER","0","DEPART","PLATFORM"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_025","Gestossen"));


			ret.set((loc0  ).Append("PARM","IS_FLOOR","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","LABEL"),Main.getMsg("ATH_CS_STAIR_021","Aufbau Fussboden"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","VALUE"),1);

			ret.set((loc0  ).Append("PARM","IS_WALL","TILE"),"toggle11");
			ret.set((loc0  ).Append("PARM","IS_WALL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_WALL","LABEL"),Main.getMsg("ATH_CS_STAIR_022","Aufbau Wand"));
			ret.set((loc0  ).Append("PARM","IS_WALL","VALUE"),1);

			// The ladder landing uses label 026 and has no parameters.
			loc0 = (new Object[]{"STYLE_01","LADDER","0","DEPART","LANDING"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_026","Gehrung"));

			// The arrival wall offers only IS_WALL.
			loc0 = (new Object[]{"STYLE_01","LADDER","0","ARRIVE","WALL"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_025","Gestossen"));

			// With no IS_FLOOR in this entry, IS_WALL moves to toggle10. This shows the tile
			// follows position, not the parameter name.
			ret.set((loc0  ).Append("PARM","IS_WALL","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_WALL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_WALL","LABEL"),Main.getMsg("ATH_CS_STAIR_022","Aufbau Wand"));
			ret.set((loc0  ).Append("PARM","IS_WALL","VALUE"),1);

			// The arrival platform offers IS_WALL and IS_CEIL but no IS_FLOOR.
			loc0 = (new Object[]{"STYLE_01","LADDER","0","ARRIVE","PLATFORM"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_025","Gestossen"));

			ret.set((loc0  ).Append("PARM","IS_WALL","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_WALL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_WALL","LABEL"),Main.getMsg("ATH_CS_STAIR_022","Aufbau Wand"));
			ret.set((loc0  ).Append("PARM","IS_WALL","VALUE"),1);
			// IS_CEIL takes toggle11 here, not toggle12, because it is only the second toggle in
			// this entry.
			ret.set((loc0  ).Append("PARM","IS_CEIL","TILE"),"toggle11");
			ret.set((loc0  ).Append("PARM","IS_CEIL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_CEIL","LABEL"),Main.getMsg("ATH_CS_STAIR_023","Aufbau Decke"));
			ret.set((loc0  ).Append("PARM","IS_CEIL","VALUE"),1);

			// The ladder arrival landing mirrors the departure landing: label 026, nothing else.
			loc0 = (new Object[]{"STYLE_01","LADDER","0","ARRIVE","LANDING"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_026","Gehrung"));

			// GIRDER with LIN follows the ladder pattern: floor at the departure wall, floor and
			// wall at the departure platform, wall at the arrival wall, wall and ceiling at the
			// arrival platform. Its landings use label 029 instead of 026.
			loc0 = (new Object[]{"STYLE_01","GIRDER","LIN","DEPART","WALL"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_025","Gestossen"));

			ret.set((loc0  ).Append("PARM","IS_FLOOR","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","LABEL"),Main.getMsg("ATH_CS_STAIR_021","Aufbau Fussboden"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","VALUE"),1);
			// As on the ladder, the departure platform carries IS_FLOOR on toggle10 and IS_WALL on
			// toggle11.
			loc0 = (new Object[]{"STYLE_01","GIRDER","LIN","DEPART","PLATFORM"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_025","Gestossen"));

			ret.set((loc0  ).Append("PARM","IS_FLOOR","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","LABEL"),Main.getMsg("ATH_CS_STAIR_021","Aufbau Fussboden"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","VALUE"),1);
			ret.set((loc0  ).Append("PARM","IS_WALL","TILE"),"toggle11");
			ret.set((loc0  ).Append("PARM","IS_WALL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_WALL","LABEL"),Main.getMsg("ATH_CS_STAIR_022","Aufbau Wand"));
			ret.set((loc0  ).Append("PARM","IS_WALL","VALUE"),1);

			// The LIN landings have only a label.
			loc0 = (new Object[]{"STYLE_01","GIRDER","LIN","DEPART","LANDING"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_029","Standard"));

			// Only IS_WALL is offered here, so it sits on toggle10.
			loc0 = (new Object[]{"STYLE_01","GIRDER","LIN","ARRIVE","WALL"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_025","Gestossen"));
			ret.set((loc0  ).Append("PARM","IS_WALL","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_WALL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_WALL","LABEL"),Main.getMsg("ATH_CS_STAIR_022","Aufbau Wand"));
			ret.set((loc0  ).Append("PARM","IS_WALL","VALUE"),1);
			// At the arrival platform, IS_WALL is on toggle10 and IS_CEIL below is on toggle11.
			loc0 = (new Object[]{"STYLE_01","GIRDER","LIN","ARRIVE","PLATFORM"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_025","Gestossen"));
			ret.set((loc0  ).Append("PARM","IS_WALL","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_WALL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_WALL","LABEL"),Main.getMsg("ATH_CS_STAIR_022","Aufbau Wand"));
			ret.set((loc0  ).Append("PARM","IS_WALL","VALUE"),1);


			ret.set((loc0  ).Append("PARM","IS_CEIL","TILE"),"toggle11");
			ret.set((loc0  ).Append("PARM","IS_CEIL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_CEIL","LABEL"),Main.getMsg("ATH_CS_STAIR_023","Aufbau Decke"));
			ret.set((loc0  ).Append("PARM","IS_CEIL","VALUE"),1);
			// The arrival landing has a label only.
			loc0 = (new Object[]{"STYLE_01","GIRDER","LIN","ARRIVE","LANDING"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_029","Standard"));

			// TRAV differs from LIN and STEP: its departure wall and platform get a label and no
			// toggles.
			loc0 = (new Object[]{"STYLE_01","GIRDER","TRAV","DEPART","WALL"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_025","Gestossen"));

			// There is no PARM branch for this departure platform, unlike the LIN and STEP ones.
			loc0 = (new Object[]{"STYLE_01","GIRDER","TRAV","DEPART","PLATFORM"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_025","Gestossen"));
			// The TRAV departure landing uses label 029.
			loc0 = (new Object[]{"STYLE_01","GIRDER","TRAV","DEPART","LANDING"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_029","Standard"));

			// TRAV arrival entries match LIN: IS_WALL alone at the wall.
			loc0 = (new Object[]{"STYLE_01","GIRDER","TRAV","ARRIVE","WALL"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_025","Gestossen"));
			ret.set((loc0  ).Append("PARM","IS_WALL","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_WALL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_WALL","LABEL"),Main.getMsg("ATH_CS_STAIR_022","Aufbau Wand"));
			ret.set((loc0  ).Append("PARM","IS_WALL","VALUE"),1);
			// As with LIN, the arrival platform adds IS_CEIL on toggle11.
			loc0 = (new Object[]{"STYLE_01","GIRDER","TRAV","ARRIVE","PLATFORM"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_025","Gestossen"));
			ret.set((loc0  ).Append("PARM","IS_WALL","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_WALL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_WALL","LABEL"),Main.getMsg("ATH_CS_STAIR_022","Aufbau Wand"));
			ret.set((loc0  ).Append("PARM","IS_WALL","VALUE"),1);
			ret.set((loc0  ).Append("PARM","IS_CEIL","TILE"),"toggle11");
			ret.set((loc0  ).Append("PARM","IS_CEIL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_CEIL","LABEL"),Main.getMsg("ATH_CS_STAIR_023","Aufbau Decke"));
			ret.set((loc0  ).Append("PARM","IS_CEIL","VALUE"),1);

			// The TRAV arrival landing has a label only.
			loc0 = (new Object[]{"STYLE_01","GIRDER","TRAV","ARRIVE","LANDING"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_029","Standard"));

			// STEP repeats the LIN layout exactly, entry for entry.
			loc0 = (new Object[]{"STYLE_01","GIRDER","STEP","DEPART","WALL"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_025","Gestossen"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","LABEL"),Main.getMsg("ATH_CS_STAIR_021","Aufbau Fussboden"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","VALUE"),1);

			// Floor and wall toggles on toggle10 and toggle11, as for LIN.
			loc0 = (new Object[]{"STYLE_01","GIRDER","STEP","DEPART","PLATFORM"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_025","Gestossen"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","LABEL"),Main.getMsg("ATH_CS_STAIR_021","Aufbau Fussboden"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","VALUE"),1);
			ret.set((loc0  ).Append("PARM","IS_WALL","TILE"),"toggle11");
			ret.set((loc0  ).Append("PARM","IS_WALL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_WALL","LABEL"),Main.getMsg("ATH_CS_STAIR_022","Aufbau Wand"));
			ret.set((loc0  ).Append("PARM","IS_WALL","VALUE"),1);
			
			// The STEP departure landing has a label only.
			loc0 = (new Object[]{"STYLE_01","GIRDER","STEP","DEPART","LANDING"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_029","Standard"));

			// Only IS_WALL, so it takes toggle10.
			loc0 = (new Object[]{"STYLE_01","GIRDER","STEP","ARRIVE","WALL"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_025","Gestossen"));
			ret.set((loc0  ).Append("PARM","IS_WALL","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_WALL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_WALL","LABEL"),Main.getMsg("ATH_CS_STAIR_022","Aufbau Wand"));
			ret.set((loc0  ).Append("PARM","IS_WALL","VALUE"),1);
			// Wall and ceiling toggles on toggle10 and toggle11.
			loc0 = (new Object[]{"STYLE_01","GIRDER","STEP","ARRIVE","PLATFORM"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_025","Gestossen"));
			ret.set((loc0  ).Append("PARM","IS_WALL","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_WALL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_WALL","LABEL"),Main.getMsg("ATH_CS_STAIR_022","Aufbau Wand"));
			ret.set((loc0  ).Append("PARM","IS_WALL","VALUE"),1);
			ret.set((loc0  ).Append("PARM","IS_CEIL","TILE"),"toggle11");
			ret.set((loc0  ).Append("PARM","IS_CEIL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_CEIL","LABEL"),Main.getMsg("ATH_CS_STAIR_023","Aufbau Decke"));
			ret.set((loc0  ).Append("PARM","IS_CEIL","VALUE"),1);

			// The STEP arrival landing is the last style 01 entry.
			loc0 = (new Object[]{"STYLE_01","GIRDER","STEP","ARRIVE","LANDING"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_CS_STAIR_029","Standard"));


			
			//////////// Style 02

			loc0 = (new Object[]{"STYLE_02","STRING","0","DEPART","WALL"});
			// Style 02 uses label key ATH_STAIR_220 rather than the ATH_CS_STAIR keys and defines
			// STRING entries for WALL and PLATFORM only.
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_STAIR_220","Horizontal"));
			ret.set((loc0  ).Append("PARM","DTOP","TILE"),"parm1");
			ret.set((loc0  ).Append("PARM","DTOP","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","DTOP","VALID"),5);
			ret.set((loc0  ).Append("PARM","DTOP","DEC"),1);
			ret.set((loc0  ).Append("PARM","DTOP","LABEL"),Main.getMsg("ATH_CS_STAIR_014","Abstand von Stufe"));
			ret.set((loc0  ).Append("PARM","DTOP","VALUE"),"FROMSTRING");
			// This DTOP uses caption 034, while style 01 uses 033 for the same parameter at the
			// same prefix position.
			ret.set((loc0  ).Append("PARM","DTOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_034","Variabel"));
			ret.set((loc0  ).Append("PARM","DTOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});


			// DX appears only in style 02 departure entries. It takes parm2 after DTOP.
			ret.set((loc0  ).Append("PARM","DX","TILE"),"parm2");
			ret.set((loc0  ).Append("PARM","DX","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","DX","VALID"),1);
			ret.set((loc0  ).Append("PARM","DX","DEC"),1);
			ret.set((loc0  ).Append("PARM","DX","LABEL"),Main.getMsg("ATH_STAIR_172","Abstand"));
			// DX starts at 0.0 with no toggle or default path, like the DBOT fields of style 01.
			ret.set((loc0  ).Append("PARM","DX","VALUE"),0.0);

			ret.set((loc0  ).Append("PARM","IS_FLOOR","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","LABEL"),Main.getMsg("ATH_CS_STAIR_021","Aufbau Fussboden"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","VALUE"),1);
			
			// The departure platform repeats the departure-wall fields and adds IS_WALL on
			// toggle11.
			loc0 = (new Object[]{"STYLE_02","STRING","0","DEPART","PLATFORM"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_STAIR_220","Horizontal"));
			ret.set((loc0  ).Append("PARM","DTOP","TILE"),"parm1");
			ret.set((loc0  ).Append("PARM","DTOP","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","DTOP","VALID"),5);
			ret.set((loc0  ).Append("PARM","DTOP","DEC"),1);
			ret.set((loc0  ).Append("PARM","DTOP","LABEL"),Main.getMsg("ATH_CS_STAIR_014","Abstand von Stufe"));
			ret.set((loc0  ).Append("PARM","DTOP","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","DTOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_034","Variabel"));
			ret.set((loc0  ).Append("PARM","DTOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});

			ret.set((loc0  ).Append("PARM","DX","TILE"),"parm2");
			ret.set((loc0  ).Append("PARM","DX","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","DX","VALID"),1);
			ret.set((loc0  ).Append("PARM","DX","DEC"),1);
			ret.set((loc0  ).Append("PARM","DX","LABEL"),Main.getMsg("ATH_STAIR_172","Abstand"));
			ret.set((loc0  ).Append("PARM","DX","VALUE"),0.0);

			ret.set((loc0  ).Append("PARM","IS_FLOOR","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","LABEL"),Main.getMsg("ATH_CS_STAIR_021","Aufbau Fussboden"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","VALUE"),1);
			ret.set((loc0  ).Append("PARM","IS_WALL","TILE"),"toggle11");
			ret.set((loc0  ).Append("PARM","IS_WALL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_WALL","LABEL"),Main.getMsg("ATH_CS_STAIR_022","Aufbau Wand"));
			ret.set((loc0  ).Append("PARM","IS_WALL","VALUE"),1);

			// At the arrival wall, L_TOP is listed first, so it takes parm1 and DTOP takes parm2.
			// This is the reverse of the departure entries.
			loc0 = (new Object[]{"STYLE_02","STRING","0","ARRIVE","WALL"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_STAIR_220","Horizontal"));

			// L_TOP uses VALID 1, while DTOP below in the same entry uses 5.
			ret.set((loc0  ).Append("PARM","L_TOP","TILE"),"parm1");
			ret.set((loc0  ).Append("PARM","L_TOP","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","L_TOP","VALID"),1);
			ret.set((loc0  ).Append("PARM","L_TOP","DEC"),1);
			ret.set((loc0  ).Append("PARM","L_TOP","LABEL"),Main.getMsg("ATH_CS_STAIR_039","Höhe ueber Podest"));
			ret.set((loc0  ).Append("PARM","L_TOP","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","L_TOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_033","von Wange"));
			ret.set((loc0  ).Append("PARM","L_TOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});

			ret.set((loc0  ).Append("PARM","DTOP","TILE"),"parm2");
			ret.set((loc0  ).Append("PARM","DTOP","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","DTOP","VALID"),5);
			ret.set((loc0  ).Append("PARM","DTOP","DEC"),1);
			// The arrival DTOP uses label 019 instead of the 014 used at departure.
			ret.set((loc0  ).Append("PARM","DTOP","LABEL"),Main.getMsg("ATH_CS_STAIR_019","Abstand von Austritt"));
			ret.set((loc0  ).Append("PARM","DTOP","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","DTOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_034","Variabel"));
			ret.set((loc0  ).Append("PARM","DTOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});



			ret.set((loc0  ).Append("PARM","IS_FLOOR","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","LABEL"),Main.getMsg("ATH_CS_STAIR_021","Aufbau Fussboden"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","VALUE"),1);

			ret.set((loc0  ).Append("PARM","IS_WALL","TILE"),"toggle11");
			ret.set((loc0  ).Append("PARM","IS_WALL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_WALL","LABEL"),Main.getMsg("ATH_CS_STAIR_022","Aufbau Wand"));
			ret.set((loc0  ).Append("PARM","IS_WALL","VALUE"),1);

			// The arrival platform defines the same fields, tiles and toggles as the arrival wall.
			loc0 = (new Object[]{"STYLE_02","STRING","0","ARRIVE","PLATFORM"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_STAIR_220","Horizontal"));

			ret.set((loc0  ).Append("PARM","L_TOP","TILE"),"parm1");
			ret.set((loc0  ).Append("PARM","L_TOP","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","L_TOP","VALID"),1);
			ret.set((loc0  ).Append("PARM","L_TOP","DEC"),1);
			ret.set((loc0  ).Append("PARM","L_TOP","LABEL"),Main.getMsg("ATH_CS_STAIR_039","Höhe ueber Podest"));
			ret.set((loc0  ).Append("PARM","L_TOP","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","L_TOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_033","von Wange"));
			ret.set((loc0  ).Append("PARM","L_TOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});

			ret.set((loc0  ).Append("PARM","DTOP","TILE"),"parm2");
			ret.set((loc0  ).Append("PARM","DTOP","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","DTOP","VALID"),5);
			ret.set((loc0  ).Append("PARM","DTOP","DEC"),1);
			ret.set((loc0  ).Append("PARM","DTOP","LABEL"),Main.getMsg("ATH_CS_STAIR_019","Abstand von Austritt"));
			ret.set((loc0  ).Append("PARM","DTOP","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","DTOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_034","Variabel"));
			ret.set((loc0  ).Append("PARM","DTOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});

			ret.set((loc0  ).Append("PARM","IS_FLOOR","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","LABEL"),Main.getMsg("ATH_CS_STAIR_021","Aufbau Fussboden"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","VALUE"),1);

			ret.set((loc0  ).Append("PARM","IS_WALL","TILE"),"toggle11");
			ret.set((loc0  ).Append("PARM","IS_WALL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_WALL","LABEL"),Main.getMsg("ATH_CS_STAIR_022","Aufbau Wand"));
			ret.set((loc0  ).Append("PARM","IS_WALL","VALUE"),1);

			////////////// Style 03

			loc0 = (new Object[]{"STYLE_03","STRING","0","DEPART","WALL"});
			// Style 03 uses label key ATH_STAIR_221. Its DTOP has VALID 1, and L_BOT below has
			// VALID 5.
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_STAIR_221","Vertikal"));
			ret.set((loc0  ).Append("PARM","DTOP","TILE"),"parm1");
			ret.set((loc0  ).Append("PARM","DTOP","TYPE"),"F");
			// In style 03, DTOP always has VALID 1, and the L_TOP or L_BOT field paired with it
			// always has 5.
			ret.set((loc0  ).Append("PARM","DTOP","VALID"),1);
			ret.set((loc0  ).Append("PARM","DTOP","DEC"),1);
			ret.set((loc0  ).Append("PARM","DTOP","LABEL"),Main.getMsg("ATH_CS_STAIR_020","Abstand von Antritt"));
			ret.set((loc0  ).Append("PARM","DTOP","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","DTOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_033","von Wange"));
			ret.set((loc0  ).Append("PARM","DTOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});


			// L_BOT is the second numeric field, so it takes parm2. Its default path ends in BOT.
			ret.set((loc0  ).Append("PARM","L_BOT","TILE"),"parm2");
			ret.set((loc0  ).Append("PARM","L_BOT","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","L_BOT","VALID"),5);
			ret.set((loc0  ).Append("PARM","L_BOT","DEC"),1);
			ret.set((loc0  ).Append("PARM","L_BOT","LABEL"),Main.getMsg("ATH_CS_STAIR_027","Hoehe unter Fussboden"));
			ret.set((loc0  ).Append("PARM","L_BOT","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","L_BOT","TOGGLE"),Main.getMsg("ATH_CS_STAIR_034","Variabel"));
			ret.set((loc0  ).Append("PARM","L_BOT","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","BOT"});

			ret.set((loc0  ).Append("PARM","IS_FLOOR","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","LABEL"),Main.getMsg("ATH_CS_STAIR_021","Aufbau Fussboden"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","VALUE"),1);
			
			// The departure platform has DTOP, L_BOT and a single toggle, IS_CEIL, with no
			// IS_FLOOR.
			loc0 = (new Object[]{"STYLE_03","STRING","0","DEPART","PLATFORM"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_STAIR_221","Vertikal"));
			ret.set((loc0  ).Append("PARM","DTOP","TILE"),"parm1");
			ret.set((loc0  ).Append("PARM","DTOP","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","DTOP","VALID"),1);
			ret.set((loc0  ).Append("PARM","DTOP","DEC"),1);
			ret.set((loc0  ).Append("PARM","DTOP","LABEL"),Main.getMsg("ATH_CS_STAIR_020","Abstand von Antritt"));
			ret.set((loc0  ).Append("PARM","DTOP","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","DTOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_033","von Wange"));

			ret.set((loc0  ).Append("PARM","DTOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});



			// L_BOT repeats the parm2 binding and the BOT default path of the departure wall.
			ret.set((loc0  ).Append("PARM","L_BOT","TILE"),"parm2");
			ret.set((loc0  ).Append("PARM","L_BOT","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","L_BOT","VALID"),5);
			ret.set((loc0  ).Append("PARM","L_BOT","DEC"),1);
			ret.set((loc0  ).Append("PARM","L_BOT","LABEL"),Main.getMsg("ATH_CS_STAIR_016","Hoehe unter Decke"));
			ret.set((loc0  ).Append("PARM","L_BOT","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","L_BOT","TOGGLE"),Main.getMsg("ATH_CS_STAIR_034","Variabel"));
			ret.set((loc0  ).Append("PARM","L_BOT","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","BOT"});


			// IS_CEIL is the only toggle here, so it takes toggle10.
			ret.set((loc0  ).Append("PARM","IS_CEIL","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_CEIL","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_CEIL","LABEL"),Main.getMsg("ATH_CS_STAIR_023","Aufbau Decke"));
			ret.set((loc0  ).Append("PARM","IS_CEIL","VALUE"),1);

			// The arrival wall swaps L_BOT for L_TOP, whose default path ends in TOP.
			loc0 = (new Object[]{"STYLE_03","STRING","0","ARRIVE","WALL"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_STAIR_221","Vertikal"));
			ret.set((loc0  ).Append("PARM","DTOP","TILE"),"parm1");
			ret.set((loc0  ).Append("PARM","DTOP","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","DTOP","VALID"),1);
			ret.set((loc0  ).Append("PARM","DTOP","DEC"),1);
			ret.set((loc0  ).Append("PARM","DTOP","LABEL"),Main.getMsg("ATH_CS_STAIR_019","Abstand von Austritt"));
			ret.set((loc0  ).Append("PARM","DTOP","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","DTOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_033","von Wange"));
			ret.set((loc0  ).Append("PARM","DTOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});


			// L_TOP uses caption 034 and label 028.
			ret.set((loc0  ).Append("PARM","L_TOP","TILE"),"parm2");
			ret.set((loc0  ).Append("PARM","L_TOP","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","L_TOP","VALID"),5);
			ret.set((loc0  ).Append("PARM","L_TOP","DEC"),1);
			ret.set((loc0  ).Append("PARM","L_TOP","LABEL"),Main.getMsg("ATH_CS_STAIR_028","Hoehe ueber Fussboden"));
			ret.set((loc0  ).Append("PARM","L_TOP","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","L_TOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_034","Variabel"));
			ret.set((loc0  ).Append("PARM","L_TOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});


			// The arrival wall offers only IS_FLOOR, on toggle10.
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","LABEL"),Main.getMsg("ATH_CS_STAIR_021","Aufbau Fussboden"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","VALUE"),1);

			// The arrival platform defines the same parameters, tiles and toggle as the arrival
			// wall.
			loc0 = (new Object[]{"STYLE_03","STRING","0","ARRIVE","PLATFORM"});
			ret.set((loc0 ).Append("LABEL"), Main.getMsg("ATH_STAIR_221","Vertikal"));
			ret.set((loc0  ).Append("PARM","DTOP","TILE"),"parm1");
			ret.set((loc0  ).Append("PARM","DTOP","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","DTOP","VALID"),1);
			ret.set((loc0  ).Append("PARM","DTOP","DEC"),1);
			ret.set((loc0  ).Append("PARM","DTOP","LABEL"),Main.getMsg("ATH_CS_STAIR_019","Abstand von Austritt"));
			ret.set((loc0  ).Append("PARM","DTOP","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","DTOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_033","von Wange"));
			ret.set((loc0  ).Append("PARM","DTOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});


			ret.set((loc0  ).Append("PARM","L_TOP","TILE"),"parm2");
			ret.set((loc0  ).Append("PARM","L_TOP","TYPE"),"F");
			ret.set((loc0  ).Append("PARM","L_TOP","VALID"),5);
			ret.set((loc0  ).Append("PARM","L_TOP","DEC"),1);
			ret.set((loc0  ).Append("PARM","L_TOP","LABEL"),Main.getMsg("ATH_CS_STAIR_028","Hoehe ueber Fussboden"));
			ret.set((loc0  ).Append("PARM","L_TOP","VALUE"),"FROMSTRING");
			ret.set((loc0  ).Append("PARM","L_TOP","TOGGLE"),Main.getMsg("ATH_CS_STAIR_034","Variabel"));
			ret.set((loc0  ).Append("PARM","L_TOP","DEFAULT_PATH"),new String[]{"FLIGHT","BEAM","STRING","TOP"});

			// IS_FLOOR is again the only toggle, on toggle10.
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TILE"),"toggle10");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","TYPE"),"TOGGLE");
			ret.set((loc0  ).Append("PARM","IS_FLOOR","LABEL"),Main.getMsg("ATH_CS_STAIR_021","Aufbau Fussboden"));
			ret.set((loc0  ).Append("PARM","IS_FLOOR","VALUE"),1);
			
			// The table is returned as built. Since each call creates a new DataItem and new
			// default-path arrays, changes a caller makes to the result do not reach later calls.
			return ret;
		}
	}
}
