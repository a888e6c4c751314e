/*
 * Derives the walking line and the handrail geometry of stair course c from its left and right
 * edge polylines and from settings read through a DtaFilePointer. cpl_stair_calc_course_walkline
 * either shifts one edge by the walk distance or builds a midline between both edges. Where a
 * segment carries a handrail on the chosen side, that segment's shift grows by the rail clearance.
 * cpl_stair_calc_course_handrail shifts each edge per handrail segment and joins neighbouring
 * handrail segments at their intersection. It then stores an axis line set and a thickened line
 * set for each side. Both methods read the segment keys under C/c/SEGM in sorted order.
 */
using System;
using System.Windows.Forms;
using SolriNia.Basics;
using Cpl_Net;
using System.Windows.Forms.Design;

using SolriNia;

namespace SolriNia.Dialoge {
	public partial class StairDlg : CplForm {

		/// <summary>
		/// side chooses the LEFT or RIGHT edge. Any other value leads to one of the midline
		/// branches.
		/// </summary>
		public static VertexArray cpl_stair_calc_course_walkline ( DtaFilePointer obj, int c, string side, VertexArray vl_left, VertexArray vl_right ) {
			// A null obj yields an empty VertexArray instead of a line.
			if ( obj == null ) {
				return new VertexArray ();
			}

			VertexArray vl;

			double walk_d = 0.0;
			string walk_rel = "";
			bool walip_hr = false;

			obj.lobjGet ( new string[] { "DEFAULT", "COURSE", "WALK_D" } , ref walk_d );
			obj.lobjGet ( new string[] { "DEFAULT", "COURSE", "WALK_REL" } , ref walk_rel );
			obj.lobjGet ( new string[] { "DEFAULT", "COURSE", "WALK_HR" } , ref walip_hr );

			string rside = side;

			// Any WALK_REL other than "I" swaps LEFT and RIGHT, including an empty or missing
			// value. Other side strings pass through unchanged.
			if ( walk_rel != "I" ) {
				if ( side == "LEFT" )
					rside = "RIGHT";
				else if ( side == "RIGHT" )
					rside = "LEFT";
			}

			// With WALK_HR set, the shift is worked out per segment. tragwerk_d stays 0 unless the
			// course's beam mount is STRING or LADDER.
			if ( walip_hr ) {
				// Nach außen verschieben, wenn ein Handlauf vorhanden ist
				double tragwerk_d = 0.0;

				string beam_mount = "";

				obj.lobjGet ( new object[] { "C", c, "BEAM", "MOUNT" } , ref beam_mount );

				if ( beam_mount == "STRING" || beam_mount == "LADDER" ) {
					obj.lobjGet ( new string[] { "DEFAULT", "BEAM", beam_mount, "WIDTH" } , ref tragwerk_d );
				}

				// Geländer
				double rail_d = 0.0;
				double rail_d_hrd_free = 0.0;
				double rail_d_hrd_wall = 0.0;

				string rail_d_rel = "";

				obj.lobjGet ( new string[] { "DEFAULT", "RAIL", "D" } , ref rail_d );
				obj.lobjGet ( new string[] { "DEFAULT", "RAIL", "REL" } , ref rail_d_rel );
				obj.lobjGet ( new string[] { "DEFAULT", "RAIL", "HRD_FREE" } , ref rail_d_hrd_free );
				obj.lobjGet ( new string[] { "DEFAULT", "RAIL", "HRD_WALL" } , ref rail_d_hrd_wall );

				if ( rside == "RIGHT" || rside == "LEFT" ) {
					double str_width = cpl_stair_string_width ( obj, c, rside );

					// Segmentnummern holen
					object[] seg = new object[ 0 ];

					DataItem segm = obj.get ( new object[] { "C", c, "SEGM" } );

					if ( segm != null && segm.isDir () ) {
						segm.getKeyList ( ref seg );
						Array.Sort ( seg );
					}

					// Ortskoordinate
					double[] pos = new double[seg.Length ];

					// Each segment starts at walk_d. A handrail segment adds its clearance plus
					// half the rail width. Example: walk_d 300, HRD_WALL 50, D 40, type WALL gives
					// 300+50+20=370, stored as -370 on RIGHT.
					for ( int i = 0; i < seg.Length; i++ ) {
						double pos_one = walk_d;

						bool hr = false;

						segm.get ( new object[] { seg[i], "RAIL", rside, "IS_HR" } , ref hr );

						if ( hr ) {
							string type = "";

							segm.get ( new object[] { seg[i], "RAIL", rside, "TYPE" } , ref type );

							// A non-WALL rail whose REL is none of STAIR, STEP or STRING adds
							// nothing to walk_d, unless the string width is zero.
							if ( type == "WALL" ) {
								pos_one += rail_d_hrd_wall + 0.5 * rail_d;
							}
							else if ( str_width == 0.0 || rail_d_rel == "STAIR" ) {
								pos_one += rail_d_hrd_free + 0.5 * rail_d;
							}
							else if ( rail_d_rel == "STEP" ) {
								// STEP additionally counts the full string width of this side.
								pos_one += str_width + rail_d_hrd_free + 0.5 * rail_d;
							}
							else if ( rail_d_rel == "STRING" ) {
								// Example: beam width 60, HRD_FREE 40, D 40 gives 30+40+20=90 on
								// top of walk_d.
								pos_one += ( str_width == 0.0 ? 0.0 : 0.5 * tragwerk_d ) + rail_d_hrd_free + 0.5 * rail_d;
							}
						}

						// The right side takes the negated value, so both sides share the same
						// magnitude rule.
						pos[i] = ( rside == "RIGHT" ? -pos_one : pos_one );
					}

					// Ortskoordinaten An VertexArray rannehmen
					vl = new VertexArray ( rside == "RIGHT" ? vl_right : vl_left );
					vl.offset ( pos );
				}
				else {
					// Links- und Rechts berechnen
					rside = "LEFT";

					// For the midline, the same per-segment shift is computed twice: first for the
					// left edge, then for the right. seg and segm are reused by the second pass.
					double str_width = cpl_stair_string_width ( obj, c, rside );

					// Segmentzahl holen
					object[] seg = new object[0];

					DataItem segm = obj.get ( new object[] { "C", c, "SEGM" } );

					if ( segm != null && segm.isDir () ) {
						segm.getKeyList ( ref seg );
						Array.Sort ( seg );
					}

					double[] pos1 = new double[ seg.Length ];

					for ( int i = 0; i < seg.Length; i++ ) {
						double pos_one = walk_d;

						bool hr = false;

						segm.get ( new object[] { seg[i], "RAIL", rside, "IS_HR" }, ref hr );

						if ( hr ) {
							string type = "";

							segm.get ( new object[] { seg[i], "RAIL", rside, "TYPE" }, ref type );

							if ( type == "WALL" ) {
								pos_one += rail_d_hrd_wall + 0.5 * rail_d;
							}
							else if ( str_width == 0.0 || rail_d_rel == "STAIR" ) {
								pos_one += rail_d_hrd_free + 0.5 * rail_d;
							}
							else if ( rail_d_rel == "STEP" ) {
								pos_one += str_width + rail_d_hrd_free + 0.5 * rail_d;
							}
							else if ( rail_d_rel == "STRING" ) {
								pos_one += ( str_width == 0.0 ? 0.0 : 0.5 * tragwerk_d ) + rail_d_hrd_free + 0.5 * rail_d;
							}
						}

						pos1[i] = ( rside == "RIGHT" ? -pos_one : pos_one );
					}

					// Ortskoordinaten An VertexArray rannehmen
					VertexArray vl_left1 = new VertexArray ( rside == "RIGHT" ? vl_right : vl_left );
					vl_left1.offset ( pos1 );
					
					// Switching rside before the second pass makes it read the RIGHT rail data and
					// the right string width, and negate its offsets.
					rside = "RIGHT";

					str_width = cpl_stair_string_width ( obj, c, rside );

					double[] pos2 = new double[ seg.Length ];

					for ( int i = 0; i < seg.Length; i++ ) {
						double pos_one = walk_d;

						bool hr = false;

						segm.get ( new object[] { seg[i], "RAIL", rside, "IS_HR" }, ref hr );

						if ( hr ) {
							string type = "";

							segm.get ( new object[] { seg[i], "RAIL", rside, "TYPE" }, ref type );

							if ( type == "WALL" ) {
								pos_one += rail_d_hrd_wall + 0.5 * rail_d;
							}
							else if ( str_width == 0.0 || rail_d_rel == "STAIR" ) {
								pos_one += rail_d_hrd_free + 0.5 * rail_d;
							}
							else if ( rail_d_rel == "STEP" ) {
								pos_one += str_width + rail_d_hrd_free + 0.5 * rail_d;
							}
							else if ( rail_d_rel == "STRING" ) {
								pos_one += ( str_width == 0.0 ? 0.0 : 0.5 * tragwerk_d ) + rail_d_hrd_free + 0.5 * rail_d;
							}
						}

						pos2[i] = ( rside == "RIGHT" ? -pos_one : pos_one );
					}

					// Ortskoordinaten An VertexArray rannehmen
					VertexArray vl_right1 = new VertexArray ( rside == "RIGHT" ? vl_right : vl_left );
					vl_right1.offset ( pos2 );

					// Mittelwege
					Point3dArray p3dl = new Point3dArray ();

					// The midline takes the midpoint of the first vertex's start points, then the
					// midpoint of each vertex's end points, so n left vertices give n+1 points.
					// Both arrays need at least one vertex, and the right one at least as many as
					// the left.
					p3dl.append ( new Vertex ( vl_left1.getVertex ( 0 ) .p1, vl_right1.getVertex ( 0 ) .p1 ).mid () );

					for ( int i = 0; i < vl_left1.len (); i++ ) {
						p3dl.append ( new Vertex ( vl_left1.getVertex ( i ) .p2, vl_right1.getVertex ( i ) .p2 ).mid () );
					}

					// Ortskoordinaten An VertexArray rannehmen
					vl = new VertexArray ();
					vl.fromPoints ( p3dl );
				}
			}
			else {
				if ( rside == "RIGHT" || rside == "LEFT" ) {
					vl = new VertexArray ( rside == "RIGHT" ? vl_right : vl_left );
					// Without the handrail setting, the whole edge gets the single offset walk_d,
					// negated on the right.
					vl.offset ( rside == "RIGHT" ? -walk_d : walk_d );
				}
				else {
					// Mittelwege
					Point3dArray p3dl = new Point3dArray ();

					// Same midline construction on the unshifted edges. walk_d plays no part here.
					p3dl.append ( new Vertex ( vl_left.getVertex ( 0 ) .p1, vl_right.getVertex ( 0 ) .p1 ).mid () );

					for ( int i = 0; i < vl_left.len (); i++ ) {
						p3dl.append ( new Vertex ( vl_left.getVertex ( i ) .p2, vl_right.getVertex ( i ) .p2 ).mid () );
					}

					// Ortskoordinaten An VertexArray rannehmen
					vl = new VertexArray ();
					vl.fromPoints ( p3dl );
				}
			}

			return vl;
		}

		/// <summary>
		/// The result maps LEFT and RIGHT to AXIS and VLL entries. A side with no handrail segment
		/// gets no entry, and a null obj yields an empty item.
		/// </summary>
		public static DataItem cpl_stair_calc_course_handrail ( DtaFilePointer obj, int c, VertexArray vl_left, VertexArray vl_right ) {
			if ( obj == null ) {
				return new DataItem ();
			}

			// Tragwerksbreite
			double tragwerk_d = 0.0;

			string beam_mount = "";

			obj.lobjGet ( new object[] { "C", c, "BEAM", "MOUNT" } , ref beam_mount );

			if ( beam_mount == "STRING" || beam_mount == "LADDER" ) {
				obj.lobjGet ( new string[] { "DEFAULT", "BEAM", beam_mount, "WIDTH" } , ref tragwerk_d );
			}

			// Geländer
			double rail_d = 0.0;
			double rail_d_hrd_free = 0.0;
			double rail_d_hrd_wall = 0.0;

			string rail_d_rel = "";

			// These rail settings apply to both sides alike.
			obj.lobjGet ( new string[] { "DEFAULT", "RAIL", "D" } , ref rail_d );
			obj.lobjGet ( new string[] { "DEFAULT", "RAIL", "REL" } , ref rail_d_rel );
			obj.lobjGet ( new string[] { "DEFAULT", "RAIL", "HRD_FREE" } , ref rail_d_hrd_free );
			obj.lobjGet ( new string[] { "DEFAULT", "RAIL", "HRD_WALL" } , ref rail_d_hrd_wall );

			// Segmente holen
			object[] seg = new object[ 0 ];

			DataItem segm = obj.get ( new object[] { "C", c, "SEGM" } );

			if ( segm != null && segm.isDir () ) {
				segm.getKeyList ( ref seg );
				Array.Sort ( seg );
			}

			// Geländerstränge LEFT / RIGHT erranehmen ...
			DataItem rail = new DataItem ();

			// Each side is built only from its own edge, string width and rail entries.
			foreach ( string rside in new string[] { "LEFT", "RIGHT" } ) {
				double str_width = cpl_stair_string_width ( obj, c, rside );

				VertexArray vl = new VertexArray ( rside == "RIGHT" ? vl_right : vl_left );

				// Lineare Abfolge der Geländerdurchläufe
				VertexArray vl_lin = new VertexArray ();

				// vl_hr_last holds a copy of the previous handrail vertex. It is appended only
				// when the next handrail segment is met, after its end point may have been
				// trimmed.
				Vertex vl_hr_last = null;

				Vertex vl_hr = null;

				bool vl_hr_last_use = false;

				for ( int i = 0; i < seg.Length; i++ ) {
					bool hr = false;

					segm.get ( new object[] { seg[i], "RAIL", rside, "IS_HR" }, ref hr );

					// kein Geländer, also keine Geländeroffsets nötig
					if ( !hr ) {
						// A gap breaks the chain, so the next handrail segment is not joined to
						// one before the gap. The waiting vl_hr_last is still appended later.
						vl_hr_last_use = false;

						continue;
					}

					string type = "";

					double offset_rel = 0.0;

					segm.get ( new object[] { seg[i], "RAIL", rside, "TYPE" }, ref type );
					segm.get ( new object[] { seg[i], "RAIL", rside, "OFF" }, ref offset_rel );

					double offset = 0.0;

					// The offset targets the rail axis, so half the rail width is not added here.
					// Each case adds the segment's own OFF. Example for STEP: HRD_FREE 40, OFF 10,
					// string width 25 gives 75. An unmatched REL on a non-WALL rail leaves the
					// offset at 0.
					if ( type == "WALL" ) {
						offset = rail_d_hrd_wall + offset_rel;
					}
					else if ( rail_d_rel == "STAIR" ) {
						offset = rail_d_hrd_free + offset_rel;
					}
					else if ( rail_d_rel == "STEP" ) {
						offset = rail_d_hrd_free + offset_rel + str_width;
					}
					else if ( rail_d_rel == "STRING" ) {
						offset = ( str_width == 0.0 ? 0.0 : 0.5 * tragwerk_d ) + rail_d_hrd_free + offset_rel;
					}

					// Segment i is paired with vertex i of the chosen edge.
					vl_hr = vl.getVertex ( i );

					vl_hr.offset ( rside == "RIGHT" ? -offset : offset );

					// Verschneiden, wenn vorheriger Durchlauf existiert
					if ( vl_hr_last_use ) {
						// Two consecutive handrail segments meet at the intersection nearest the
						// previous end, which becomes their shared corner.
						Point3d p3d = Main.gVxIntNear ( vl_hr_last, vl_hr, vl_hr_last.p2 );

						vl_hr_last.setEndPoint ( p3d );
						vl_hr.setStartPoint ( p3d );
					}

					if ( vl_hr_last != null ) {
						vl_lin.append ( vl_hr_last );
					}

					// A separate copy keeps the later setEndPoint trim off vl_hr.
					vl_hr_last = new Vertex ( vl_hr );

					// Die letzte Geländerstrecke war eine vorhandene
					vl_hr_last_use = true;
				}

				// The last handrail vertex never becomes a predecessor, so it is appended here.
				// Every handrail segment thus enters vl_lin once, in segment order.
				if ( vl_hr != null ) {
					vl_lin.append ( vl_hr );
				}

				// A side without any handrail is skipped and leaves no keys in rail.
				if ( vl_lin.len () == 0 ) {
					continue;
				}

				// Zu getrennte Linien umwandeln
				Vertex2Array vdata_axis_vxa = Main.gVlToVll ( vl_lin );

				// AXIS keeps the split lines from gVlToVll.
				rail.set ( new string[] { rside, "AXIS" }, vdata_axis_vxa );

				// Alle Vertices duch Gesamtbreite ergänzen
				Vertex2Array vdata_vll_vxa = new Vertex2Array ();

				// Each axis line is widened by rail_d. VLL therefore lists outlines in the same
				// order as AXIS.
				for ( int ii = 0; ii < vdata_axis_vxa.len (); ii++ ) {
					vdata_vll_vxa.append ( Main.gVlThick ( vdata_axis_vxa.getVertexArray ( ii ) , rail_d ) );
				}

				rail.set ( new string[] { rside, "VLL" }, vdata_vll_vxa );
			}

			// Returns the item even when neither side produced entries.
			return rail;
		}
	}
}
