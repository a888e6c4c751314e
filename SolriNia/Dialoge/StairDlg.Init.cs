// file: StairDlg.Init.cs
using System;
using System.Collections.Generic;
using Cpl_Net;
using SolriNia.Basics;
using SolriNia;

namespace SolriNia.Dialoge
   {
    public partial class StairDlg:CplForm
      {
       /// <summary>
       /// Prepares a stair entity and the stair dialog's saved settings before the dialog is used.
       /// It opens the entity chosen through Main.editObj for read/write and fills the "DEFAULT"
       /// subtree section by section: COURSE, DISTORT, SPIRAL, SPINDLE, PLATFORM, FLOOR, STEP, RAIL
       /// and BEAM. Each local starts at a fallback, lobjGet may replace it from the entity, and
       /// lobjSet writes the result back, so the values come back from the entity or from the
       /// fallback. Course 0 and its segment 0 are then seeded from their own keys or from those
       /// defaults, and whole subtrees are copied where a course has none. Missing rail entries are
       /// added for every segment of course 0, and the dialog state is stored under "*STAIR*"
       /// before the entity is closed.
       /// </summary>
       private DataItem cpl_stair_init()
           {
            // keylist is shared by the style check here and by every later dir call, so its
            // contents carry from one check to the next unless it is reset.
            object[] keylist = new object[0];
            Ename stair = new Ename();
            DtaFilePointer dfp = new DtaFilePointer();
            // dfp is opened on the chosen entity only when Main.editObj reports success; otherwise
            // the default-constructed pointer from the line above is what every later call uses.
            if(Main.editObj(ref stair, "STAIR")) dfp = DtaFilePointer.open(DtaType.ENTITY, DtaFilePointer.kReadWrite, stair, null);
            // The dialog's own state lives in this config item, not in the entity; a fresh
            // DataItem stands in when none is stored, and it is saved back near the end.
            DataItem d = Main.cfgGet("*STAIR*");
            if(d == null) d = new DataItem();
            DataItem styles = Main.cfgGet("*ATH_STAIR_STYLES*");
            if(styles != null) styles.getKeyList(ref keylist);
            // The style table is stored only when the config holds no keys under that name, so a
            // style list that is already stored is never replaced.
            if(0 == keylist.Length) Main.cfgSet("*ATH_STAIR_STYLES*", cpl_stair_styles());
            // COURSE defaults. Every fallback here is written back right after the reads, so these
            // keys exist under DEFAULT from here on, and the course 0 block below can fall back to
            // them.
            double height = 2880.0;
            dfp.lobjGet(new object[]{"DEFAULT", "COURSE", "HEIGHT"}, ref height);
            double len = 3900.0;
            dfp.lobjGet(new object[]{"DEFAULT", "COURSE", "LEN"}, ref len);
            double width = 1000.0;
            dfp.lobjGet(new object[]{"DEFAULT", "COURSE", "WIDTH"}, ref width);
            double walk_d = 400.0;
            dfp.lobjGet(new object[]{"DEFAULT", "COURSE", "WALK_D"}, ref walk_d);
            double walk_r = 300.0;
            dfp.lobjGet(new object[]{"DEFAULT", "COURSE", "WALK_R"}, ref walk_r);
            string walk_rel = "I";
            dfp.lobjGet(new object[]{"DEFAULT", "COURSE", "WALK_REL"}, ref walk_rel);
            int walk_hr = 0;
            dfp.lobjGet(new object[]{"DEFAULT", "COURSE", "WALK_HR"}, ref walk_hr);
            dfp.lobjSet(new object[]{"DEFAULT", "COURSE", "HEIGHT"}, height);
            dfp.lobjSet(new object[]{"DEFAULT", "COURSE", "LEN"}, len);
            dfp.lobjSet(new object[]{"DEFAULT", "COURSE", "WIDTH"}, width);
            dfp.lobjSet(new object[]{"DEFAULT", "COURSE", "WALK_D"}, walk_d);
            dfp.lobjSet(new object[]{"DEFAULT", "COURSE", "WALK_R"}, walk_r);
            dfp.lobjSet(new object[]{"DEFAULT", "COURSE", "WALK_REL"}, walk_rel);
            dfp.lobjSet(new object[]{"DEFAULT", "COURSE", "WALK_HR"}, walk_hr);
            // DISTORT keeps its own STAIRWELL; the PLATFORM section below uses a separate local,
            // stairwell_01, with a different fallback.
            double stairwell = 150.0;
            dfp.lobjGet(new object[]{"DEFAULT", "DISTORT", "STAIRWELL"}, ref stairwell);
            double a_min = 100.0;
            dfp.lobjGet(new object[]{"DEFAULT", "DISTORT", "A_MIN"}, ref a_min);
            string method = "RADIAL";
            dfp.lobjGet(new object[]{"DEFAULT", "DISTORT", "METHOD"}, ref method);
            double radial = 500.0;
            dfp.lobjGet(new object[]{"DEFAULT", "DISTORT", "RADIAL"}, ref radial);
            dfp.lobjSet(new object[]{"DEFAULT", "DISTORT", "METHOD"}, method);
            dfp.lobjSet(new object[]{"DEFAULT", "DISTORT", "STAIRWELL"}, stairwell);
            dfp.lobjSet(new object[]{"DEFAULT", "DISTORT", "RADIAL"}, radial);
            dfp.lobjSet(new object[]{"DEFAULT", "DISTORT", "A_MIN"}, a_min);
            // SPIRAL defaults. rc, ang and side are read again for course 0 further down, which
            // then falls back to the values written here.
            double rcl = 300.0;
            dfp.lobjGet(new object[]{"DEFAULT", "SPIRAL", "RCL"}, ref rcl);
            double rc = 500.0;
            dfp.lobjGet(new object[]{"DEFAULT", "SPIRAL", "RC"}, ref rc);
            // a_min is reset before the SPIRAL read; without this, a value loaded from DISTORT
            // would become the SPIRAL fallback.
            a_min = 100.0;
            dfp.lobjGet(new object[]{"DEFAULT", "SPIRAL", "A_MIN"}, ref a_min);
            // The angle fallback is passed through Main.gRad; course 0 later falls back to
            // whatever ANG ends up stored here.
            double ang = Main.gRad(270.0);
            dfp.lobjGet(new object[]{"DEFAULT", "SPIRAL", "ANG"}, ref ang);
            string side = "R";
            dfp.lobjGet(new object[]{"DEFAULT", "SPIRAL", "SIDE"}, ref side);
            dfp.lobjSet(new object[]{"DEFAULT", "SPIRAL", "RCL"}, rcl);
            dfp.lobjSet(new object[]{"DEFAULT", "SPIRAL", "RC"}, rc);
            dfp.lobjSet(new object[]{"DEFAULT", "SPIRAL", "A_MIN"}, a_min);
            dfp.lobjSet(new object[]{"DEFAULT", "SPIRAL", "ANG"}, ang);
            dfp.lobjSet(new object[]{"DEFAULT", "SPIRAL", "SIDE"}, side);
            // The empty fallback is never kept: the next line maps "" and any unknown code to
            // "OV", so a stored "XY" is written back as "OV".
            string type = "";
            dfp.lobjGet(new object[]{"DEFAULT", "SPINDLE", "TYPE"}, ref type);
            type = CplArray.Contains(new string[]{"UN", "FIX", "OV"}, type) ? type : "OV";
            double radius = 1000.0;
            dfp.lobjGet(new object[]{"DEFAULT", "SPINDLE", "RADIUS"}, ref radius);
            double kern = 30.0;
            dfp.lobjGet(new object[]{"DEFAULT", "SPINDLE", "KERN"}, ref kern);
            double step = 100.0;
            dfp.lobjGet(new object[]{"DEFAULT", "SPINDLE", "STEP"}, ref step);
            double fill = 100.0;
            dfp.lobjGet(new object[]{"DEFAULT", "SPINDLE", "FILL"}, ref fill);
            // u, depth and inside are derived from step after STEP has been read, so they follow a
            // stored STEP. With the fallback step 100 they become 40, 300 and 100; with a stored
            // STEP of 120 they become 48, 360 and 120.
            double u = 0.4 * step;
            dfp.lobjGet(new object[]{"DEFAULT", "SPINDLE", "U"}, ref u);
            double depth = 3.0 * step;
            dfp.lobjGet(new object[]{"DEFAULT", "SPINDLE", "DEPTH"}, ref depth);
            double inside = step;
            dfp.lobjGet(new object[]{"DEFAULT", "SPINDLE", "INSIDE"}, ref inside);
            dfp.lobjSet(new object[]{"DEFAULT", "SPINDLE", "TYPE"}, type);
            dfp.lobjSet(new object[]{"DEFAULT", "SPINDLE", "RADIUS"}, radius);
            dfp.lobjSet(new object[]{"DEFAULT", "SPINDLE", "KERN"}, kern);
            dfp.lobjSet(new object[]{"DEFAULT", "SPINDLE", "STEP"}, step);
            dfp.lobjSet(new object[]{"DEFAULT", "SPINDLE", "FILL"}, fill);
            dfp.lobjSet(new object[]{"DEFAULT", "SPINDLE", "U"}, u);
            dfp.lobjSet(new object[]{"DEFAULT", "SPINDLE", "DEPTH"}, depth);
            dfp.lobjSet(new object[]{"DEFAULT", "SPINDLE", "INSIDE"}, inside);
            // Same clamp pattern: a missing or unknown CONS ends up as "PLATFORM".
            string cons = "";
            dfp.lobjGet(new object[]{"DEFAULT", "PLATFORM", "CONS"}, ref cons);
            cons = CplArray.Contains(new string[]{"PLATFORM", "LANDING", "WALL"}, cons) ? cons : "PLATFORM";
            double stairwell_01 = 100.0;
            dfp.lobjGet(new object[]{"DEFAULT", "PLATFORM", "STAIRWELL"}, ref stairwell_01);
            double thick = 100.0;
            dfp.lobjGet(new object[]{"DEFAULT", "PLATFORM", "THICK"}, ref thick);
            double dx = 0.0;
            dfp.lobjGet(new object[]{"DEFAULT", "PLATFORM", "DX"}, ref dx);
            double floor = 0.0;
            dfp.lobjGet(new object[]{"DEFAULT", "PLATFORM", "FLOOR"}, ref floor);
            double ceil = 0.0;
            dfp.lobjGet(new object[]{"DEFAULT", "PLATFORM", "CEIL"}, ref ceil);
            double wall = 0.0;
            dfp.lobjGet(new object[]{"DEFAULT", "PLATFORM", "WALL"}, ref wall);
            dfp.lobjSet(new object[]{"DEFAULT", "PLATFORM", "CONS"}, cons);
            dfp.lobjSet(new object[]{"DEFAULT", "PLATFORM", "STAIRWELL"}, stairwell_01);
            dfp.lobjSet(new object[]{"DEFAULT", "PLATFORM", "THICK"}, thick);
            dfp.lobjSet(new object[]{"DEFAULT", "PLATFORM", "DX"}, dx);
            dfp.lobjSet(new object[]{"DEFAULT", "PLATFORM", "FLOOR"}, floor);
            dfp.lobjSet(new object[]{"DEFAULT", "PLATFORM", "CEIL"}, ceil);
            dfp.lobjSet(new object[]{"DEFAULT", "PLATFORM", "WALL"}, wall);
            // The FLOOR section has its own CONS list, in which "FLOOR" is both a valid value and
            // the fallback; the other FLOOR keys default to 0.0.
            string cons_01 = "";
            dfp.lobjGet(new object[]{"DEFAULT", "FLOOR", "CONS"}, ref cons_01);
            cons_01 = CplArray.Contains(new string[]{"FLOOR", "PLATFORM", "LANDING"}, cons_01) ? cons_01 : "FLOOR";
            double thick_01 = 0.0;
            dfp.lobjGet(new object[]{"DEFAULT", "FLOOR", "THICK"}, ref thick_01);
            double dx_01 = 0.0;
            dfp.lobjGet(new object[]{"DEFAULT", "FLOOR", "DX"}, ref dx_01);
            double floor_01 = 0.0;
            dfp.lobjGet(new object[]{"DEFAULT", "FLOOR", "FLOOR"}, ref floor_01);
            double ceil_01 = 0.0;
            dfp.lobjGet(new object[]{"DEFAULT", "FLOOR", "CEIL"}, ref ceil_01);
            double wall_01 = 0.0;
            dfp.lobjGet(new object[]{"DEFAULT", "FLOOR", "WALL"}, ref wall_01);
            dfp.lobjSet(new object[]{"DEFAULT", "FLOOR", "THICK"}, thick_01);
            dfp.lobjSet(new object[]{"DEFAULT", "FLOOR", "DX"}, dx_01);
            dfp.lobjSet(new object[]{"DEFAULT", "FLOOR", "CONS"}, cons_01);
            dfp.lobjSet(new object[]{"DEFAULT", "FLOOR", "FLOOR"}, floor_01);
            dfp.lobjSet(new object[]{"DEFAULT", "FLOOR", "CEIL"}, ceil_01);
            dfp.lobjSet(new object[]{"DEFAULT", "FLOOR", "WALL"}, wall_01);
            // STEP defaults: riser limits S_MIN/S/S_MAX, tread limits A_MIN/A/A_MAX and the VAL
            // range. Course 0 later copies S, START, END, U, A_THICK and S_THICK from this
            // section.
            double s_min = 150.0;
            dfp.lobjGet(new object[]{"DEFAULT", "STEP", "S_MIN"}, ref s_min);
            double s_max = 210.0;
            dfp.lobjGet(new object[]{"DEFAULT", "STEP", "S_MAX"}, ref s_max);
            double s = 180.0;
            dfp.lobjGet(new object[]{"DEFAULT", "STEP", "S"}, ref s);
            double s_thick = 10.0;
            dfp.lobjGet(new object[]{"DEFAULT", "STEP", "S_THICK"}, ref s_thick);
            double a = 260.0;
            dfp.lobjGet(new object[]{"DEFAULT", "STEP", "A"}, ref a);
            // a_min is reset again so that the SPIRAL value does not become the STEP fallback.
            a_min = 220.0;
            dfp.lobjGet(new object[]{"DEFAULT", "STEP", "A_MIN"}, ref a_min);
            double a_max = 300.0;
            dfp.lobjGet(new object[]{"DEFAULT", "STEP", "A_MAX"}, ref a_max);
            double a_thick = 10.0;
            dfp.lobjGet(new object[]{"DEFAULT", "STEP", "A_THICK"}, ref a_thick);
            // A_FIX falls back to the A_MAX just read, not to a constant: a stored A_MAX of 280
            // with no A_FIX gives A_FIX 280.
            double a_fix = a_max;
            dfp.lobjGet(new object[]{"DEFAULT", "STEP", "A_FIX"}, ref a_fix);
            int is_a_fix = 0;
            dfp.lobjGet(new object[]{"DEFAULT", "STEP", "IS_A_FIX"}, ref is_a_fix);
            double u_01 = 0.0;
            dfp.lobjGet(new object[]{"DEFAULT", "STEP", "U"}, ref u_01);
            double val = 620.0;
            dfp.lobjGet(new object[]{"DEFAULT", "STEP", "VAL"}, ref val);
            double val_min = 590.0;
            dfp.lobjGet(new object[]{"DEFAULT", "STEP", "VAL_MIN"}, ref val_min);
            double val_max = 650.0;
            dfp.lobjGet(new object[]{"DEFAULT", "STEP", "VAL_MAX"}, ref val_max);
            string start = "S";
            dfp.lobjGet(new object[]{"DEFAULT", "STEP", "START"}, ref start);
            string end = "S";
            dfp.lobjGet(new object[]{"DEFAULT", "STEP", "END"}, ref end);
            dfp.lobjSet(new object[]{"DEFAULT", "STEP", "S"}, s);
            dfp.lobjSet(new object[]{"DEFAULT", "STEP", "S_MIN"}, s_min);
            dfp.lobjSet(new object[]{"DEFAULT", "STEP", "S_MAX"}, s_max);
            dfp.lobjSet(new object[]{"DEFAULT", "STEP", "S_THICK"}, s_thick);
            dfp.lobjSet(new object[]{"DEFAULT", "STEP", "A"}, a);
            dfp.lobjSet(new object[]{"DEFAULT", "STEP", "A_MIN"}, a_min);
            dfp.lobjSet(new object[]{"DEFAULT", "STEP", "A_MAX"}, a_max);
            dfp.lobjSet(new object[]{"DEFAULT", "STEP", "A_THICK"}, a_thick);
            dfp.lobjSet(new object[]{"DEFAULT", "STEP", "A_FIX"}, a_fix);
            dfp.lobjSet(new object[]{"DEFAULT", "STEP", "IS_A_FIX"}, is_a_fix);
            dfp.lobjSet(new object[]{"DEFAULT", "STEP", "U"}, u_01);
            dfp.lobjSet(new object[]{"DEFAULT", "STEP", "VAL"}, val);
            dfp.lobjSet(new object[]{"DEFAULT", "STEP", "VAL_MIN"}, val_min);
            dfp.lobjSet(new object[]{"DEFAULT", "STEP", "VAL_MAX"}, val_max);
            dfp.lobjSet(new object[]{"DEFAULT", "STEP", "START"}, start);
            dfp.lobjSet(new object[]{"DEFAULT", "STEP", "END"}, end);
            // RAIL defaults; both REL and SIDE are clamped to their allowed codes, falling back to
            // "STRING" and "FREE".
            string rel = "";
            dfp.lobjGet(new object[]{"DEFAULT", "RAIL", "REL"}, ref rel);
            rel = CplArray.Contains(new string[]{"STAIR", "STEP", "STRING"}, rel) ? rel : "STRING";
            double hrd_free = 0.0;
            dfp.lobjGet(new object[]{"DEFAULT", "RAIL", "HRD_FREE"}, ref hrd_free);
            double hrd_wall = 100.0;
            dfp.lobjGet(new object[]{"DEFAULT", "RAIL", "HRD_WALL"}, ref hrd_wall);
            double hr_height = 900.0;
            dfp.lobjGet(new object[]{"DEFAULT", "RAIL", "HR_HEIGHT"}, ref hr_height);
            double rail_d = 40.0;
            dfp.lobjGet(new object[]{"DEFAULT", "RAIL", "D"}, ref rail_d);
            string side_01 = "";
            dfp.lobjGet(new object[]{"DEFAULT", "RAIL", "SIDE"}, ref side_01);
            side_01 = CplArray.Contains(new string[]{"FREE", "WALL"}, side_01) ? side_01 : "FREE";
            dfp.lobjSet(new object[]{"DEFAULT", "RAIL", "REL"}, rel);
            dfp.lobjSet(new object[]{"DEFAULT", "RAIL", "HRD_FREE"}, hrd_free);
            dfp.lobjSet(new object[]{"DEFAULT", "RAIL", "HRD_WALL"}, hrd_wall);
            dfp.lobjSet(new object[]{"DEFAULT", "RAIL", "HR_HEIGHT"}, hr_height);
            dfp.lobjSet(new object[]{"DEFAULT", "RAIL", "SIDE"}, side_01);
            dfp.lobjSet(new object[]{"DEFAULT", "RAIL", "D"}, rail_d);
            // BEAM has one subtree each for STRING, GIRDER and LADDER, plus a MOUNT choice that
            // picks among them or "N".
            double top = 100.0;
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "STRING", "TOP"}, ref top);
            double bot = 100.0;
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "STRING", "BOT"}, ref bot);
            double width_01 = 60.0;
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "STRING", "WIDTH"}, ref width_01);
            double dist = 0.0;
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "STRING", "DIST"}, ref dist);
            double height_01 = 300.0;
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "STRING", "HEIGHT"}, ref height_01);
            int is_bot = 1;
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "STRING", "IS_BOT"}, ref is_bot);
            string type_01 = "S";
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "GIRDER", "TYPE"}, ref type_01);
            // A GIRDER TYPE other than "M" or "S" is written back as "S".
            type_01 = CplArray.Contains(new string[]{"M", "S"}, type_01) ? type_01 : "S";
            double width_02 = 60.0;
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "GIRDER", "WIDTH"}, ref width_02);
            double bot_01 = 100.0;
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "GIRDER", "BOT"}, ref bot_01);
            double height_02 = 60.0;
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "GIRDER", "HEIGHT"}, ref height_02);
            string lead = "";
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "GIRDER", "LEAD"}, ref lead);
            lead = CplArray.Contains(new string[]{"STEP", "LIN", "TRAV"}, lead) ? lead : "LIN";
            double left = 200.0;
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "GIRDER", "LEFT"}, ref left);
            double off = 0.0;
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "GIRDER", "OFF"}, ref off);
            double right = 200.0;
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "GIRDER", "RIGHT"}, ref right);
            // The LADDER sizes chain off the girder: a stored girder WIDTH of 80 with no LADDER
            // WIDTH or HEIGHT gives 80 for both, because height_03 starts from width_03 after
            // width_03 is read.
            double width_03 = width_02;
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "LADDER", "WIDTH"}, ref width_03);
            double height_03 = width_03;
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "LADDER", "HEIGHT"}, ref height_03);
            double dist_01 = 0.0;
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "LADDER", "DIST"}, ref dist_01);
            double off_01 = 0.0;
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "LADDER", "OFF"}, ref off_01);
            string mount = "";
            dfp.lobjGet(new object[]{"DEFAULT", "BEAM", "MOUNT"}, ref mount);
            // MOUNT falls back to "STRING" when it is missing or unknown.
            mount = CplArray.Contains(new string[]{"N", "STRING", "GIRDER", "LADDER"}, mount) ? mount : "STRING";
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "STRING", "TOP"}, top);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "STRING", "BOT"}, bot);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "STRING", "WIDTH"}, width_01);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "STRING", "DIST"}, dist);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "STRING", "HEIGHT"}, height_01);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "STRING", "IS_BOT"}, is_bot);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "GIRDER", "TYPE"}, type_01);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "GIRDER", "WIDTH"}, width_02);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "GIRDER", "BOT"}, bot_01);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "GIRDER", "HEIGHT"}, height_02);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "GIRDER", "LEFT"}, left);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "GIRDER", "RIGHT"}, right);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "GIRDER", "OFF"}, off);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "GIRDER", "LEAD"}, lead);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "LADDER", "WIDTH"}, width_03);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "LADDER", "HEIGHT"}, height_03);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "LADDER", "DIST"}, dist_01);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "LADDER", "OFF"}, off_01);
            dfp.lobjSet(new object[]{"DEFAULT", "BEAM", "MOUNT"}, mount);
            // Only START_DIST is tested: when it exists, none of the four start/end keys of that
            // beam type are written, even if some of the other three are absent.
            foreach(string eType in new string[]{"STRING", "GIRDER", "LADDER"})
               {
                double start_dist = 0.0;
                if(!dfp.lobjGet(new object[]{"DEFAULT", "BEAM", eType, "START_DIST"}, ref start_dist))
                   {
                    dfp.lobjSet(new object[]{"DEFAULT", "BEAM", eType, "START_DIST"}, 0.0);
                    dfp.lobjSet(new object[]{"DEFAULT", "BEAM", eType, "START_DIR"}, "HOR");
                    dfp.lobjSet(new object[]{"DEFAULT", "BEAM", eType, "END_DIST"}, 0.0);
                    dfp.lobjSet(new object[]{"DEFAULT", "BEAM", eType, "END_DIR"}, "VER");
                   }
               }
            // For each beam type, DEPART and ARRIVE get a STYLE of "STYLE_01" when dir lists no
            // non-empty key under them; the empty entries are removed so that they do not count as
            // content.
            foreach(string i in new string[]{"STRING", "LADDER", "GIRDER"})
               {
                if(dfp != null)
                   {
                    dfp.dir(new object[]{"DEFAULT", "BEAM", i, "DEPART"}, ref keylist);
                    keylist = CplArray.Remove(keylist, "");
                   }
                if(0 == keylist.Length)
                   {
                    dfp.lobjSet(new object[]{"DEFAULT", "BEAM", i, "DEPART", "STYLE"}, "STYLE_01");
                   }
                if(dfp != null)
                   {
                    dfp.dir(new object[]{"DEFAULT", "BEAM", i, "ARRIVE"}, ref keylist);
                    keylist = CplArray.Remove(keylist, "");
                   }
                if(0 == keylist.Length)
                   {
                    dfp.lobjSet(new object[]{"DEFAULT", "BEAM", i, "ARRIVE", "STYLE"}, "STYLE_01");
                   }
               }
            // c and s_01 stay 0, so only course 0 and its segment 0 are seeded below; other
            // courses are not touched, apart from the dialog's SEGM value being read into s_01
            // later.
            int c = 0;
            int s_01 = 0;
            string course_type = "COURSE";
            // TYPE has no DEFAULT counterpart; it keeps "COURSE" unless course 0 stores one.
            dfp.lobjGet(new object[]{"C", c, "TYPE"}, ref course_type);
            // Where a course key is absent, the same local is read again from DEFAULT; since that
            // default was written above, the course inherits it. For example, with no C/0/HEIGHT
            // and a stored default of 3000, height becomes 3000.
            if(!dfp.lobjGet(new object[]{"C", c, "HEIGHT"}, ref height)) dfp.lobjGet(new object[]{"DEFAULT", "COURSE", "HEIGHT"}, ref height);
            double len_01 = 0.0;
            // The inner ("I") and outer ("A") lengths of segment 0 both fall back to the same
            // DEFAULT COURSE LEN.
            if(!dfp.lobjGet(new object[]{"C", c, "SEGM", s_01, "LEN", "I"}, ref len_01)) dfp.lobjGet(new object[]{"DEFAULT", "COURSE", "LEN"}, ref len_01);
            double len_02 = 0.0;
            if(!dfp.lobjGet(new object[]{"C", c, "SEGM", s_01, "LEN", "A"}, ref len_02)) dfp.lobjGet(new object[]{"DEFAULT", "COURSE", "LEN"}, ref len_02);
            string len_side = "A";
            dfp.lobjGet(new object[]{"C", c, "SEGM", s_01, "LEN", "SIDE"}, ref len_side);
            if(!dfp.lobjGet(new object[]{"C", c, "SEGM", s_01, "WIDTH"}, ref width)) dfp.lobjGet(new object[]{"DEFAULT", "COURSE", "WIDTH"}, ref width);
            // The segment direction has no DEFAULT entry; a missing DIR is written back as Math.PI
            // / 2.0.
            double angle = Math.PI / 2.0;
            dfp.lobjGet(new object[]{"C", c, "SEGM", s_01, "DIR"}, ref angle);
            // side still holds the SPIRAL value from above, so the segment side falls back to the
            // stored SPIRAL SIDE.
            if(!dfp.lobjGet(new object[]{"C", c, "SEGM", s_01, "SIDE"}, ref side)) dfp.lobjGet(new object[]{"DEFAULT", "SPIRAL", "SIDE"}, ref side);
            if(!dfp.lobjGet(new object[]{"C", c, "RC"}, ref rc)) dfp.lobjGet(new object[]{"DEFAULT", "SPIRAL", "RC"}, ref rc);
            if(!dfp.lobjGet(new object[]{"C", c, "ANG"}, ref ang)) dfp.lobjGet(new object[]{"DEFAULT", "SPIRAL", "ANG"}, ref ang);
            if(!dfp.lobjGet(new object[]{"C", c, "S"}, ref s)) dfp.lobjGet(new object[]{"DEFAULT", "STEP", "S"}, ref s);
            string ctype = "";
            dfp.lobjGet(new object[]{"C", c, "CTYPE"}, ref ctype);
            // CTYPE is clamped to "LIN" or "SP", falling back to "LIN".
            ctype = CplArray.Contains(new string[]{"LIN", "SP"}, ctype) ? ctype : "LIN";
            // The START and END step codes come from the course's own START/END subtrees, else
            // from DEFAULT STEP; the angles fall back to 0.0.
            if(!dfp.lobjGet(new object[]{"C", c, "START", "STEP"}, ref start)) dfp.lobjGet(new object[]{"DEFAULT", "STEP", "START"}, ref start);
            double sangle = 0.0;
            dfp.lobjGet(new object[]{"C", c, "START", "ANGLE"}, ref sangle);
            if(!dfp.lobjGet(new object[]{"C", c, "END", "STEP"}, ref end)) dfp.lobjGet(new object[]{"DEFAULT", "STEP", "END"}, ref end);
            double eangle = 0.0;
            dfp.lobjGet(new object[]{"C", c, "END", "ANGLE"}, ref eangle);
            // All course 0 values read above are written back, so after this block course 0
            // carries every key, whether it was stored or inherited.
            dfp.lobjSet(new object[]{"C", c, "TYPE"}, course_type);
            dfp.lobjSet(new object[]{"C", c, "SEGM", s_01, "LEN", "I"}, len_01);
            dfp.lobjSet(new object[]{"C", c, "SEGM", s_01, "LEN", "A"}, len_02);
            dfp.lobjSet(new object[]{"C", c, "SEGM", s_01, "LEN", "SIDE"}, len_side);
            dfp.lobjSet(new object[]{"C", c, "SEGM", s_01, "SIDE"}, side);
            dfp.lobjSet(new object[]{"C", c, "SEGM", s_01, "WIDTH"}, width);
            dfp.lobjSet(new object[]{"C", c, "SEGM", s_01, "DIR"}, angle);
            dfp.lobjSet(new object[]{"C", c, "HEIGHT"}, height);
            dfp.lobjSet(new object[]{"C", c, "RC"}, rc);
            dfp.lobjSet(new object[]{"C", c, "S"}, s);
            dfp.lobjSet(new object[]{"C", c, "CTYPE"}, ctype);
            dfp.lobjSet(new object[]{"C", c, "ANG"}, ang);
            dfp.lobjSet(new object[]{"C", c, "START", "STEP"}, start);
            dfp.lobjSet(new object[]{"C", c, "END", "STEP"}, end);
            dfp.lobjSet(new object[]{"C", c, "START", "ANGLE"}, sangle);
            dfp.lobjSet(new object[]{"C", c, "END", "ANGLE"}, eangle);
            // keylist is cleared before each dir call so that a result from an earlier check
            // cannot make an empty subtree look filled.
            keylist = new object[0];
            if(dfp != null) dfp.dir(new object[]{"C", c, "BEAM"}, ref keylist);
            if(0 == keylist.Length)
               {
                // A course with no BEAM subtree gets a copy of the whole DEFAULT BEAM subtree,
                // including the MOUNT and the DEPART/ARRIVE styles set above.
                dfp.set(new object[]{"C", c, "BEAM"}, dfp.get(new object[]{"DEFAULT", "BEAM"}));
                dfp.lobjGet(new object[]{"C", c, "BEAM", "MOUNT"}, ref mount);
                bool mount_l = CplArray.Contains(new string[]{"STRING", "LADDER"}, mount);
                // The lobjGet result serves only as a presence test for SIDE; "BOTH" is written
                // only for STRING or LADDER mounts that have no SIDE yet.
                bool side_02 = dfp.lobjGet(new object[]{"C", c, "BEAM", "SIDE"}, ref side);
                if(mount_l && !side_02) dfp.lobjSet(new object[]{"C", c, "BEAM", "SIDE"}, "BOTH");
               }
            keylist = new object[0];
            if(dfp != null) dfp.dir(new object[]{"C", c, "STEP"}, ref keylist);
            // The course STEP subtree is seeded only when it is empty, and only with those of U,
            // A_THICK and S_THICK that DEFAULT STEP returns.
            if(0 == keylist.Length)
                foreach(string step_type in new string[]{"U", "A_THICK", "S_THICK"})
                   {
                    double step_prop = 0.0;
                    if(dfp.lobjGet(new object[]{"DEFAULT", "STEP", step_type}, ref step_prop)) dfp.lobjSet(new object[]{"C", c, "STEP", step_type}, step_prop);
                   }
            // This covers courses whose BEAM subtree already existed but lacks a DEPART or ARRIVE
            // entry for a beam type; such an entry is copied from DEFAULT.
            foreach(string i_01 in new string[]{"STRING", "LADDER", "GIRDER"})
               {
                keylist = new object[0];
                if(dfp != null)
                   {
                    dfp.dir(new object[]{"C", c, "BEAM", i_01, "DEPART"}, ref keylist);
                    keylist = CplArray.Remove(keylist, "");
                   }
                if(0 == keylist.Length)
                   {
                    DataItem depart = dfp.get(new object[]{"DEFAULT", "BEAM", i_01, "DEPART"});
                    dfp.set(new object[]{"C", c, "BEAM", i_01, "DEPART"}, depart);
                   }
                keylist = new object[0];
                if(dfp != null)
                   {
                    dfp.dir(new object[]{"C", c, "BEAM", i_01, "ARRIVE"}, ref keylist);
                    keylist = CplArray.Remove(keylist, "");
                   }
                if(0 == keylist.Length)
                   {
                    DataItem arrive = dfp.get(new object[]{"DEFAULT", "BEAM", i_01, "ARRIVE"});
                    dfp.set(new object[]{"C", c, "BEAM", i_01, "ARRIVE"}, arrive);
                   }
               }
            // A course without SPINDLE keys receives the whole DEFAULT SPINDLE subtree.
            keylist = new object[0];
            if(dfp != null)
               {
                dfp.dir(new object[]{"C", c, "SPINDLE"}, ref keylist);
                keylist = CplArray.Remove(keylist, "");
               }
            if(0 == keylist.Length)
               {
                DataItem spindle = dfp.get(new object[]{"DEFAULT", "SPINDLE"});
                dfp.set(new object[]{"C", c, "SPINDLE"}, spindle);
               }
            // This runs for every segment key listed under course 0, including segment 0 written
            // above. For each of the RIGHT and LEFT rails, TYPE "FREE", IS_HR 0 and OFF 0.0 are
            // each added only where that single key is missing.
            keylist = new object[0];
            dfp.dir(new object[]{"C", c, "SEGM"}, ref keylist);
            for(int i_02 = 0;    i_02 < keylist.Length;    i_02 ++ )
                foreach(string rail in new string[]{"RIGHT", "LEFT"})
                   {
                    string rail_type = "";
                    if(!dfp.lobjGet(new object[]{"C", c, "SEGM", keylist[i_02], "RAIL", rail, "TYPE"}, ref rail_type)) dfp.lobjSet(new object[]{"C", c, "SEGM", keylist[i_02], "RAIL", rail, "TYPE"}, "FREE");
                    int hrail = 0;
                    if(!dfp.lobjGet(new object[]{"C", c, "SEGM", keylist[i_02], "RAIL", rail, "IS_HR"}, ref hrail)) dfp.lobjSet(new object[]{"C", c, "SEGM", keylist[i_02], "RAIL", rail, "IS_HR"}, 0);
                    double off_02 = 0.0;
                    if(!dfp.lobjGet(new object[]{"C", c, "SEGM", keylist[i_02], "RAIL", rail, "OFF"}, ref off_02)) dfp.lobjSet(new object[]{"C", c, "SEGM", keylist[i_02], "RAIL", rail, "OFF"}, 0.0);
                   }
            // The dialog state keys MODE, COURSE_MODE, ACT, SEGM and VIEW are each set only when
            // absent, so a stored state is kept.
            string mode = "COURSE";
            if(!d.get("MODE", ref mode)) d.set("MODE", "COURSE");
            string course_mode = "COURSE";
            if(!d.get("COURSE_MODE", ref course_mode)) d.set("COURSE_MODE", "COURSE");
            int aIndex = 0;
            if(!d.get("ACT", ref aIndex)) d.set("ACT", 0);
            if(!d.get("SEGM", ref s_01)) d.set("SEGM", 0);
            string view = "0";
            if(!d.get("VIEW", ref view)) d.set("VIEW", "0");
            // The dialog state is written back to the config, including when it was created fresh
            // above.
            Main.cfgSet("*STAIR*", d);
            // The entity is closed only after all reads and writes above; every lobjSet and set on
            // dfp happens before this call.
            DtaFilePointer.close(ref dfp);
            // The caller receives a new empty DataItem; the method's effect lies in the entity and
            // config writes above.
            return new DataItem();
           }
      }
   }
