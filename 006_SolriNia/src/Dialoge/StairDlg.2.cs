/*
 * Builds the geometry of a stair whose segments are stored as numbered directories under "C",
 * visiting them in ascending integer id order and chaining each onto the end frame of the one
 * before. COURSE, SPINDLE and SPIRAL flights are computed by their own helpers; this loop then
 * derives their end frame from the left and right base polylines, adds their HEIGHT to a running
 * height, and gives COURSE an outline and a walking line. PLATFORM segments are built here from
 * the widths, string widths, beam settings and step options of the segments at id-1 and id+1, with
 * one branch per CTYPE. mtx0 and height carry state from one iteration to the next, and every
 * result is stored under "C", id in one item that is cached and returned.
 */
namespace SolriNia.Dialoge
{
	using Cpl_Net;
	using System;

	public partial class StairDlg : SolriNia.Basics.CplForm
	{
		/// <summary>
		/// Berechnung Treppe
		/// </summary>
		public static DataItem cpl_stair_calc(DtaFilePointer obj)
		{
			const double pi = Math.PI;
			const double halfpi = Math.PI / 2.0;

			// Running height at the start of the current segment; only flight segments advance it,
			// so a platform's START and END HEIGHT both equal it.
			double height = 0.0;
			// End frame of the last processed segment, identity before the first; each iteration
			// reads it as end0 and replaces it with its own end frame.
			Matrix3d mtx0 = new Matrix3d();
			DataItem res = new DataItem();
			Point3dTol tol = new Point3dTol(0.00001);

			// If dir fails, ids stays empty, no segment is visited and the returned item holds no
			// "C" entries.
			object[] ids = new object[0];
			if (obj.dir("C", ref ids)) {
				// Non-integer keys are dropped before sorting so the sort compares ints only; keys
				// {3, "A", 1} become {1, 3}, which fixes the chaining order.
				ids = Array.FindAll(ids, x => x is int);
				Array.Sort(ids);
			}

			for (int k = 0; k < ids.Length; k++) {
				DataItem data = null;

				if (ids[k].GetType() != typeof(int)) continue;
				int id = (int)ids[k];
				// Missing or non-directory entries are skipped without any res.set, so they get no
				// entry in the result.
				DataItem item = obj.get(new object[]{"C", id});
				if (item == null || !item.isDir()) continue;

				string type = "";
				// An absent TYPE leaves "", which matches no branch; data then stays null and that
				// null is what res.set receives for this id.
				item.get("TYPE", ref type);

				// end0 keeps this segment's start frame, because mtx0 is rebuilt further down
				// while end0 is still needed to map local points to world space.
				Matrix3d end0 = new Matrix3d(mtx0);

				if (type == "COURSE" || type == "SPINDLE" || type == "SPIRAL") {
					double h = 0.0;
					item.get("HEIGHT", ref h);
					// End height of the flight, e.g. a start height of 1.2 and a HEIGHT of 1.5
					// give 2.7.
					double HEIGHT1 = height + h;

					if (type == "COURSE") {
						data = cpl_stair_calc_course(obj, id);
					} else if (type == "SPINDLE") {
						data = cpl_stair_calc_spindle(obj, id);
					} else {
						data = cpl_stair_calc_spiral(obj, id);
					}

					// A helper returning null skips the segment completely: nothing is stored, and
					// neither mtx0 nor height advances.
					if (data == null) continue;

					VertexArray vl0 = new VertexArray();
					VertexArray vr0 = new VertexArray();

					// VL0 are the flight's left and right base polylines in its local frame; the
					// end frame below comes from their end points.
					data.get(new string[]{"LEFT", "VL0"}, ref vl0);
					data.get(new string[]{"RIGHT", "VL0"}, ref vr0);

					// A spindle flight can end at the midpoint of a first vertex instead of a last
					// end point, depending on the SIDE of its first SEGM.
					bool is_spindle = (type == "SPINDLE");
					bool is_spindleright = false;

					if (is_spindle) {
						string SIDE = "";
						// SIDE stays "" when SEGM 0 has none, which counts as a left spindle.
						if (item.get(new object[]{"SEGM", 0, "SIDE"}, ref SIDE)) {
							is_spindleright = SIDE == "R";
						}
					}

					// Verschieben- & Drehen - Punkt 
					Point3d BMend = (!is_spindle | is_spindleright) ? vl0.getVertex(-1).p2 : vl0.getVertex(0).mid();
					// Pivot and axis points by case: non-spindle uses the last p2 of both VL0
					// lines; right spindle uses the last left p2 and the first right midpoint;
					// left spindle uses the first left midpoint and the last right p2. xAxis runs
					// from the pivot to the right point, both mapped by end0.
					Vector3d xAxis = ((!is_spindle || !is_spindleright) ? vr0.getVertex(-1).p2 : vr0.getVertex(0).mid()).asVector()
						.transformBy(end0).sum(BMend.asVector().transformBy(end0).scale(-1.0)).normalize();
					Vector3d zAxis = new Vector3d(Vector3d.kZAxis);
					// z stays vertical and y is formed from z and x, so the next frame differs
					// from the world only by a turn about z and a shift.
					Vector3d yAxis = zAxis.multiply(xAxis).normalize();

					// The pivot becomes the origin of the next segment's start frame, in world
					// coordinates.
					mtx0.setCoordSystem(BMend.getTransformedCopy(end0), xAxis, yAxis, zAxis);

					// MTX holds the frame the flight was computed in, END MTX the frame the next
					// segment starts from.
					data.set("MTX", end0);
					data.set(new string[]{"END", "MTX"}, mtx0);
					data.set(new string[]{"END", "HEIGHT"}, HEIGHT1);
					data.set(new string[]{"START", "HEIGHT"}, height);

					if (type == "COURSE") {
						VertexArray l = new VertexArray();
						VertexArray r = new VertexArray();

						data.get(new string[]{"LEFT", "VL"}, ref l);
						data.get(new string[]{"RIGHT", "VL"}, ref r);

						// Closed COURSE outline: start edge left to right, the right polyline, a
						// line across to the left end, then the left polyline in reverse back to
						// the start.
						VertexArray outl = new VertexArray(new Vertex(l.getVertex(0).p1, r.getVertex(0).p1));
						outl.append(r);
						outl.append(l.getVertex(-1).p2);
						outl.append(new VertexArray(l).revert());

						data.set("OUTL", outl);

						VertexArray lw = null;

						// A WALK supplied by the helper is kept as is; lw stays null then and
						// nothing is overwritten.
						if (data.get("WALK") == null) {
							double HRD_FREE = 0.0;
							double WALK_R = 0.0;
							double WALK_D = 0.0;
							// Library defaults: handrail clearance, fillet radius and distance of
							// the walking line from the side it follows.
							obj.lobjGet(new string[]{"DEFAULT", "RAIL", "HRD_FREE"}, ref HRD_FREE);
							obj.lobjGet(new string[]{"DEFAULT", "COURSE", "WALK_R"}, ref WALK_R);
							obj.lobjGet(new string[]{"DEFAULT", "COURSE", "WALK_D"}, ref WALK_D);

							// A mount side of "R" or "L" puts the walking line parallel to that
							// side; any other value puts it on the midline.
							string mountSides = cpl_stair_segment_sides(obj, id);
							if (mountSides == "R") {
								lw = new VertexArray(r);
								// With HRD_FREE 0.1 and WALK_D 0.3 the right side is offset by
								// -0.4 and the left side by +0.4.
								lw.offset(-(HRD_FREE + WALK_D));
							} else if (mountSides == "L") {
								lw = new VertexArray(l);
								lw.offset(HRD_FREE + WALK_D);
							} else {
								// Midline points: the middle of the start edge, then the middle
								// between the end points of each left/right vertex pair indexed by
								// the left line, so the right line needs at least as many vertices
								// as the left.
								Point3dArray pta = new Point3dArray();
								pta.append((new Vertex(l.getVertex(0).p1, r.getVertex(0).p1)).mid());
								for (int ii = 0; ii < l.len(); ii++) {
									pta.append((new Vertex(l.getVertex(ii).p2, r.getVertex(ii).p2)).mid());
								}
								lw = new VertexArray();
								lw.fromPoints(pta);
							}

							// Corners of the walking line are rounded with the WALK_R radius.
							lw = Main.gVlFillet(lw, WALK_R);
						}

						// laufbreite speichern
						if (lw != null) {
							data.set("WALK", lw);
						}
					}

					// Only flights move the running height; platforms and unknown types leave it
					// unchanged.
					height = HEIGHT1;
				} else if (type == "PLATFORM") {
					string CTYPE = "";
					string CONS = "";
					string SIDE = "";
					double DEPTH = 0.0;
					double DIR = 0.0;

					item.get("CTYPE", ref CTYPE);
					item.get("CONS", ref CONS);
					// b_LAND switches on the string-width adjustments in every platform branch
					// below.
					bool b_LAND = (CONS == "LANDING");
					item.get("DEPTH", ref DEPTH);
					item.get("SIDE", ref SIDE);
					item.get("DIR", ref DIR);

					// ueberpruefen ob weiterer Segment vorhanden
					bool is_next_seg = (obj.get(new object[]{"C", id + 1}) != null);
					// Breite Treppenlosen untere und obere
					double sw_start_L = cpl_stair_string_width(obj, id - 1, "LEFT");
					// String widths of the previous and next segment per side. is_next_seg above
					// tests only id+1, so a gap in the numbering counts as having no next segment.
					double sw_start_R = cpl_stair_string_width(obj, id - 1, "RIGHT");
					double sw_end_L = cpl_stair_string_width(obj, id + 1, "LEFT");
					double sw_end_R = cpl_stair_string_width(obj, id + 1, "RIGHT");

					// A result of -1.0 for the next segment is replaced by the start width of the
					// same side.
					if (sw_end_L == -1.0) {
						sw_end_L = sw_start_L;
					}

					if (sw_end_R == -1.0) {
						sw_end_R = sw_start_R;
					}

					// sw_WIDTH is the library beam width for the previous segment's mount type;
					// for any mount other than STRING or LADDER it stays 0.
					string mount0 = "";
					obj.lobjGet(new object[]{"C", id - 1, "BEAM", "MOUNT"}, ref mount0);
					double sw_WIDTH = 0.0;
					if (mount0 == "STRING" || mount0 == "LADDER") {
						obj.lobjGet(new string[]{"DEFAULT", "BEAM", mount0, "WIDTH"}, ref sw_WIDTH);
					}

					object seg2_id = null;
					object seg1_id = null;
					object[] ad = new object[0];
					// seg2_id is the highest sorted SEGM key of the previous segment (its last
					// part), seg1_id below the lowest key of the next (its first part); either
					// stays null if its dir fails or is empty.
					if (obj.dir(new object[]{"C", id - 1, "SEGM"}, ref ad) && ad.Length > 0) {
						Array.Sort(ad);
						seg2_id = ad[ad.Length - 1];
					}
					if (obj.dir(new object[]{"C", id + 1, "SEGM"}, ref ad) && ad.Length > 0) {
						Array.Sort(ad);
						seg1_id = ad[0];
					}

					string type0 = "";
					// type0 is reused as a scratch buffer; b_STEP_0 marks a previous spindle
					// flight.
					bool b_STEP_0 = obj.lobjGet(new object[]{"C", id - 1, "TYPE"}, ref type0) && type0 == "SPINDLE";
					bool b_STEP_1 = obj.lobjGet(new object[]{"C", id + 1, "TYPE"}, ref type0) && type0 == "SPINDLE";

					double width2 = 0.0;
					// After a spindle the incoming width is RADIUS minus STEP, e.g. 1.0 - 0.1 =
					// 0.9; otherwise it is the WIDTH of the previous flight's last part.
					if (b_STEP_0) {
						obj.lobjGet(new object[]{"C", id - 1, "SPINDLE", "RADIUS"}, ref width2);
						double st2 = 0.0;
						obj.lobjGet(new object[]{"C", id - 1, "SPINDLE", "STEP"}, ref st2);
						width2 -= st2;
					} else {
						obj.lobjGet(new object[]{"C", id - 1, "SEGM", seg2_id, "WIDTH"}, ref width2);
					}
					// The outgoing width defaults to the incoming one when the next segment has no
					// readable WIDTH.
					double width1 = width2;
					obj.lobjGet(new object[]{"C", id + 1, "SEGM", seg1_id, "WIDTH"}, ref width1);

					// Breite des Segments
					double width_IN = width2;
					// On a landing the string widths are taken off both widths, e.g. 1.2 - (0.05 +
					// 0.05) = 1.1, and pt0 moves right by the left string width so the walkable
					// area starts inside the left string.
					double width_OUT = width1;
					if (b_LAND) {
						width_IN -= (sw_start_R + sw_start_L);
						width_OUT -= (sw_end_R + sw_end_L);
					}
					Point3d pt0 = new Point3d(b_LAND ? sw_start_L : 0.0, 0.0);

					data = new DataItem();

					VertexArray outl = null;
					VertexArray vl0 = null;
					VertexArray vr0 = null;
					VertexArray vl = null;
					VertexArray vr = null;
					VertexArray vl_wall = null;
					VertexArray vr_wall = null;
					VertexArray step1 = null;

					double evl = 0.0;
					double evr = 0.0;

					Point3d end = null;

					double library_step_u = 0.0;
					bool library_landing_step_increase = false;
					// U is the step overhang; with S_INTER the step thickness is added, e.g. 0.03
					// + 0.04 = 0.07. The sum sets how deep an extra strip on the outgoing edge is
					// when the next segment starts with step "S".
					obj.lobjGet(new string[]{"DEFAULT", "STEP", "U"}, ref library_step_u);
					obj.lobjGet(new string[]{"DEFAULT", "STEP", "S_INTER"}, ref library_landing_step_increase);

					double StepTagUst = library_step_u;
					if (library_landing_step_increase) {
						double library_step_thick = 0.0;
						obj.lobjGet(new string[]{"DEFAULT", "STEP", "S_THICK"}, ref library_step_thick);
						StepTagUst += library_step_thick;
					}

					// INPUT platforms take outline, side lines, extents and arrival frame from the
					// INPUT entry of this segment instead of building them.
					if (CTYPE == "INPUT") {
						VertexArray input_outl = new VertexArray();
						// Calls that find nothing leave the empty arrays and the identity frame
						// created just above.
						obj.get(new object[]{"C", id, "INPUT", "OUTL"}, ref input_outl);
						Matrix3d mtx1 = new Matrix3d();
						obj.get(new object[]{"C", id, "INPUT", "ARRIVE", "MTX"}, ref mtx1);

						vl = new VertexArray();
						vr = new VertexArray();
						obj.get(new object[]{"C", id, "INPUT", "LEFT", "VL"}, ref vl);
						obj.get(new object[]{"C", id, "INPUT", "RIGHT", "VL"}, ref vr);
						obj.lobjGet(new object[]{"C", id, "INPUT", "WIDTH"}, ref evl);
						obj.lobjGet(new object[]{"C", id, "INPUT", "DEPTH"}, ref evr);

						// On a landing the whole input shape is shifted right by the left string
						// width, matching pt0 in the other branches.
						if (b_LAND) {
							Vector3d vm = new Vector3d(sw_start_L, 0.0);

							outl = new VertexArray(input_outl);
							outl.move(vm);

							// With a left side line, the arrival origin is moved to the end of
							// that line pushed out by the string width; without one, it moves back
							// along the frame's own x axis by the end string width.
							if (vl.len() > 0) {
								vl.move(vm);
								vl0 = new VertexArray(vl);
								vl0.offset(-sw_start_L);
								mtx1.setTranslation(vl0.getVertex(vl0.len() - 1).p2.asVector());
							} else {
								Vector3d pt = mtx1.translation().sum(mtx1.axis(0).scale(-sw_end_L));
								mtx1.setTranslation(pt);
							}

							if (vr.len() > 0) {
								vr.move(vm);
								vr0 = new VertexArray(vr);
								vr0.offset(sw_start_R);
							}

							if (is_next_seg) {
								string STEP0 = "";
								// The step strip is added only with a non-zero StepTagUst and a
								// next segment whose START STEP reads "S".
								if (StepTagUst != 0.0 && obj.get(new object[]{"C", id + 1, "START", "STEP"}, ref STEP0) && STEP0 == "S") {
									// VA mit der Stiegenausloesung
									VertexArray Tay_vl = new VertexArray();
									obj.get(new object[]{"C", id, "INPUT", "ARRIVE", "VL"}, ref Tay_vl);
									// Bogen der Stiegenausloesung
									Vertex Teilstueck_Bogen_Tay = Tay_vl.getVertex(0);
									// The first arrival edge pushed by -StepTagUst and reversed
									// forms the far side of a closed four-sided strip with the
									// original edge.
									Vertex teilstueck_bogen_eingeg = new Vertex(Teilstueck_Bogen_Tay).offset(-StepTagUst).revert();

									VertexArray step_outl = new VertexArray(Teilstueck_Bogen_Tay);
									step_outl.append(teilstueck_bogen_eingeg.p1);
									step_outl.append(teilstueck_bogen_eingeg);
									step_outl.append(Teilstueck_Bogen_Tay.p1);

									Vertex3Array regin = new Vertex3Array();
									// The union uses the unmoved input outline, so its first loop
									// is shifted by vm afterwards to match outl.
									Main.gRegionUnion(new Vertex2Array(input_outl), new Vertex2Array(step_outl), ref regin);
									step1 = regin.getVertex2Array(0).getVertexArray(0).move(vm);
								} else {
									step1 = new VertexArray(input_outl);
									step1.move(vm);
								}
							}
						} else {
							outl = new VertexArray(input_outl);
							vr0 = new VertexArray(vr);
							vl0 = new VertexArray(vl);
						}

						// The arrival frame is local to this platform; multiplying by end0 turns
						// it into the world frame the next segment starts from.
						mtx0 = end0.multiply(mtx1);

						// Only a last segment gets END POINT, the middle of the first arrival
						// vertex, shifted by the left string width on a landing.
						if (!is_next_seg) {
							VertexArray arrive_vl = new VertexArray();
							if (obj.get(new object[]{"C", id, "INPUT", "ARRIVE", "VL"}, ref arrive_vl)) {
								end = arrive_vl.getVertex(0).mid(); // suchen die Mitte des VA-Segments
							}

							if (CONS == "LANDING" && end != null) {
								end.x += sw_start_L;
							}
						}
					} else if (CTYPE == "LIN") {
						// LIN is a rectangle width_IN wide and DEPTH deep with its lower left
						// corner at pt0.
						outl = Main.gOutline(1, pt0.asVector(), new double[]{width_IN, DEPTH});

						mtx0 = new Matrix3d(end0);
						// Same orientation as the start frame, origin moved DEPTH forward and back
						// to x = 0, e.g. pt0 (0.05, 0) with DEPTH 1.0 gives local (0, 1.0) before
						// end0 maps it.
						mtx0.setTranslation(pt0.move(new Vector3d(b_LAND ? -sw_start_L : 0.0, DEPTH)).transformBy(end0).asVector());

						// Vertex 3 reversed is taken as the left side and vertex 1 as the right
						// side, both running from the start edge forward.
						vl0 = new VertexArray(outl.getVertex(3).revert());
						vr0 = new VertexArray(outl.getVertex(1));
						vl = new VertexArray(vl0);
						vr = new VertexArray(vr0);
						evl = width_IN;
						evr = DEPTH;

						if (b_LAND) {
							step1 = new VertexArray(outl);

							if (is_next_seg) {
								string STEP0 = "";
								if (StepTagUst != 0.0 && obj.get(new object[]{"C", id + 1, "START", "STEP"}, ref STEP0) && STEP0 == "S") {
									// One offset value per rectangle edge; only the third edge
									// moves, by StepTagUst.
									step1.offset(new double[]{0.0, 0.0, StepTagUst, 0.0});
								}
							}
						}

						if (!is_next_seg) {
							// END POINT of a last segment is the middle of vertex 2.
							end = outl.getVertex(2).mid(); // suchen die Mitte des VA-Segments
						}

						// Side lines are pushed out by the string widths; a separate string line
						// is made only when a string width is non-zero and differs from the
						// default beam width, e.g. 0.06 against 0.04.
						if (b_LAND) {
							vl0.offset(-sw_start_L);
							vr0.offset(sw_start_R);

							if (sw_start_L != 0.0 && sw_start_L != sw_WIDTH) {
								vl_wall = new VertexArray(vl0);
								vl_wall.offset(sw_WIDTH);
							}
							if (sw_start_R != 0.0 && sw_start_R != sw_WIDTH) {
								vr_wall = new VertexArray(vr0);
								vr_wall.offset(-sw_WIDTH);
							}
						}
					} else if (CTYPE == "SPINDLE" || CTYPE == "SPIRAL") {
						// Centre radius comes from an adjacent SPIRAL flight's RC, previous first,
						// else from the library default.
						double Rm = 0.0;

						if (obj.lobjGet(new object[]{"C", id - 1, "TYPE"}, ref type0) && type0 == "SPIRAL") {
							obj.lobjGet(new object[]{"C", id - 1, "RC"}, ref Rm);
						} else if (obj.lobjGet(new object[]{"C", id + 1, "TYPE"}, ref type0) && type0 == "SPIRAL") {
							obj.lobjGet(new object[]{"C", id + 1, "RC"}, ref Rm);
						} else {
							obj.lobjGet(new object[]{"DEFAULT", "SPIRAL", "RC"}, ref Rm);
						}

						// A SPINDLE platform takes SPINDLE STEP as its radius when that value is
						// present.
						if (CTYPE == "SPINDLE") {
							item.get(new string[]{"SPINDLE", "STEP"}, ref Rm);
						}

						Point3d p1 = new Point3d(pt0);
						Point3d p2 = new Point3d(pt0);
						p2.x += width_IN;

						Point3d p3 = null;
						Point3d p4 = null;
						double bulge_o = 0.0;
						bool b_R = SIDE == "R";

						// Right turn: the centre lies right of p2 by the radius plus the right
						// string width on a landing; p3 and p4 lie on the ray at pi - DIR, at
						// inner and outer radius.
						if (b_R) {
							Point3d pt = new Point3d(p2);
							pt.x += Rm + (b_LAND ? sw_start_R : 0.0);

							p3 = Main.polar(pt, pi - DIR, Rm + (b_LAND ? sw_start_R : 0.0));
							p4 = Main.polar(pt, pi - DIR, Rm + (b_LAND ? sw_start_R : 0.0) + width_IN);

							// The bulge is negated on the right so the arcs curve the other way
							// than on a left turn.
							bulge_o = -Main.gAngBulg(DIR);
						} else {
							Point3d pt = new Point3d(p1);
							pt.x -= Rm + (b_LAND ? sw_start_L : 0.0);

							p4 = Main.polar(pt, DIR, Rm + (b_LAND ? sw_start_L : 0.0));
							p3 = Main.polar(pt, DIR, Rm + (b_LAND ? sw_start_L : 0.0) + width_IN);

							bulge_o = Main.gAngBulg(DIR);
						}

						// Left and right sides are single arcs from the start edge to the end
						// edge, with the same bulge.
						vl = new VertexArray(new Vertex(p1, p4, bulge_o));
						vr = new VertexArray(new Vertex(p2, p3, bulge_o));
						vl0 = new VertexArray(vl);
						vr0 = new VertexArray(vr);

						// Outline: start edge, right arc, line across to p4, then the left arc
						// reversed.
						outl = new VertexArray(new Vertex(p1, p2));
						outl.append(vr);
						outl.append(p4);
						outl.append(vl.reverse());

						if (b_LAND) {
							step1 = new VertexArray(outl);

							if (is_next_seg) {
								string STEP0 = "";
								if (StepTagUst != 0.0 && obj.get(new object[]{"C", id + 1, "START", "STEP"}, ref STEP0) && STEP0 == "S") {
									// Vertex 2 is the far edge p3 to p4; if the union fails, step1
									// keeps the plain outline.
									Vertex step_edge = outl.getVertex(2).revert();
									Vertex step_edge1 = new Vertex(step_edge).offset(-StepTagUst).revert();

									VertexArray step_outl = new VertexArray(step_edge);
									step_outl.append(step_edge1.p1);
									step_outl.append(step_edge1);
									step_outl.append(step_edge.p1);

									Vertex3Array regin = new Vertex3Array();
									if (Main.gRegionUnion(new Vertex2Array(outl), new Vertex2Array(step_outl), ref regin)) {
										step1 = regin.getVertex2Array(0).getVertexArray(0);
									}
								}
							}
						}

						// suchen die Achsenvektoren
						Vector3d xAxis = p3.asVector().transformBy(end0).sum(p4.asVector().transformBy(end0).scale(-1.0)).normalize();
						Vector3d zAxis = new Vector3d(Vector3d.kZAxis);
						Vector3d yAxis = zAxis.multiply(xAxis).normalize();

						// On a landing the origin moves from p4 along the end ray by the end
						// string width, with the sign depending on the turn side.
						mtx0.setCoordSystem((b_LAND ? Main.polar(p4, b_R ? pi - DIR : DIR, b_R ? sw_end_L : -sw_end_L) : new Point3d(p4)).transformBy(end0), xAxis, yAxis, zAxis);

						Point3d p0 = null;
						Point3d p01 = null;
						// WIDTH and DEPTH are the outline's extents in x and y.
						outl.extents(ref p0, ref p01);
						evl = p01.x - p0.x;
						evr = p01.y - p0.y;

						if (b_LAND) {
							vl0.offset(-sw_start_L);
							vr0.offset(sw_start_R);

							if (sw_start_L != 0.0 && sw_start_L != sw_WIDTH) {
								vl_wall = new VertexArray(vl0);
								vl_wall.offset(sw_WIDTH);
							}
							if (sw_start_R != 0.0 && sw_start_R != sw_WIDTH) {
								vr_wall = new VertexArray(vr0);
								vr_wall.offset(-sw_WIDTH);
							}
						}
					} else if (CTYPE == "P4") {
						// DX values shift the start corner p0 to the left by DX_0.
						double DX_0 = 0.0;
						double DX_1 = 0.0;

						obj.lobjGet(new object[]{"C", id, "DEPART", "DX"}, ref DX_0);
						obj.lobjGet(new object[]{"C", id, "ARRIVE", "DX"}, ref DX_1);

						bool IS_STAIRWELL = false;
						bool IS_ARCH = false;
						double STAIRWELL = 0.0;

						obj.lobjGet(new object[]{"C", id, "IS_STAIRWELL"}, ref IS_STAIRWELL);
						obj.lobjGet(new object[]{"C", id, "STAIRWELL"}, ref STAIRWELL);
						obj.lobjGet(new object[]{"C", id, "IS_ARCH"}, ref IS_ARCH);

						// rechts
						if (SIDE == "R") {
							// Right P4: dir1 is a quarter turn from DDdir and gives the direction
							// of the outgoing edge.
							double DDdir = Main.gAng(halfpi - DIR);
							double dir1 = Main.gAng(halfpi + DDdir);
							Point3d p0 = new Point3d(pt0);
							p0.x -= DX_0;
							Point3d p1 = null;
							Point3d p2 = null;

							// With a stairwell, p1 and p2 lie on the ray from a centre STAIRWELL
							// right of p3, at radius STAIRWELL and STAIRWELL plus width_OUT; the
							// edge p3 to p1 is an arc only with IS_ARCH.
							if (IS_STAIRWELL) {
								double bulge = IS_ARCH ? -Main.gAngBulg(DIR) : 0.0;

								Point3d p3 = new Point3d(p0);
								p3.x += width_IN;

								Point3d pt = new Point3d(p3);
								pt.x += STAIRWELL;

								// A last segment on a landing gets the left string width added to
								// the outgoing width.
								p1 = Main.polar(pt, dir1, STAIRWELL);
								p2 = Main.polar(pt, dir1, width_OUT + STAIRWELL + (b_LAND && !is_next_seg ? sw_start_L : 0.0));

								outl = new VertexArray(new Vertex(p0, p3));
								outl.append(p1, bulge);
							} else {
								p1 = new Point3d(p0);
								p1.x += width_IN;
								p2 = Main.polar(p1, dir1, width_OUT + (b_LAND && !is_next_seg ? sw_start_L : 0.0));
								outl = new VertexArray(new Vertex(p0, p1));
							}

							Point3d p4 = new Point3d();
							// p4 is where the vertical through p0 meets the line through p2 in
							// direction DDdir; it closes the outline back to p0.
							Main.inters(p0, p0.move(Vector3d.kYAxis), p2, Main.polar(p2, DDdir, 1.0), false, ref p4);

							outl.append(p2);
							outl.append(p4);
							outl.append(p0);

							if (b_LAND) {
								step1 = new VertexArray(outl);

								if (is_next_seg) {
									string STEP0 = "";
									if (StepTagUst != 0.0 && obj.get(new object[]{"C", id + 1, "START", "STEP"}, ref STEP0) && STEP0 == "S") {
										// The step edge is always p1 to p2, index 2 with a
										// stairwell and 1 without, because the stairwell adds one
										// edge in front of it.
										Vertex step_edge = outl.getVertex(IS_STAIRWELL ? 2 : 1).revert();
										Vertex step_edge1 = new Vertex(step_edge).offset(-StepTagUst).revert();

										VertexArray step_outl = new VertexArray(step_edge);
										step_outl.append(step_edge1.p1);
										step_outl.append(step_edge1);
										step_outl.append(step_edge.p1);

										Vertex3Array regin = new Vertex3Array();
										if (Main.gRegionUnion(new Vertex2Array(outl), new Vertex2Array(step_outl), ref regin)) {
											step1 = regin.getVertex2Array(0).getVertexArray(0);
										}
									}
								}
							}

							// Next frame: x from p2 to p1, origin p2, moved along dir1 by the end
							// string width on a landing.
							Vector3d xAxis = p1.asVector().transformBy(end0).sum(p2.asVector().transformBy(end0).scale(-1.0)).normalize();
							Vector3d zAxis = new Vector3d(Vector3d.kZAxis);
							Vector3d yAxis = zAxis.multiply(xAxis).normalize();

							mtx0.setCoordSystem((b_LAND ? Main.polar(p2, dir1, sw_end_L) : new Point3d(p2)).transformBy(end0), xAxis, yAxis, zAxis);

							// Extents are measured along DDdir rather than the world axes.
							evl = Main.gVlExtmaxX(outl, DDdir);
							evr = Main.gVlExtmaxY(outl, DDdir);

							// The left side is the two edges p2 to p4 and p4 to p0, reversed so it
							// runs from the start forward.
							vl0 = new VertexArray(outl.getVertex(IS_STAIRWELL ? 3 : 2));
							vl0.append(outl.getVertex(IS_STAIRWELL ? 4 : 3));
							vl0.revert();

							vl = new VertexArray(vl0);
							// A right side exists only with a stairwell and a next segment: the
							// edge from p3 to p1.
							if (IS_STAIRWELL & is_next_seg) {
								vr0 = new VertexArray(outl.getVertex(1));
								vr = new VertexArray(vr0);
							}

							if (!is_next_seg) {
								end = new Vertex(p1, p2).mid(); // suchen die Mitte des VA-Segments
							}

							if (b_LAND) {
								if (IS_STAIRWELL & is_next_seg) {
									vr0.offset(sw_start_R);
								}

								// One offset per left edge; the second is pushed out only when
								// another segment follows.
								vl0.offset(new double[]{-sw_start_L, is_next_seg ? -sw_start_L : 0.0});

								if (sw_start_L != 0.0 && sw_start_L != sw_WIDTH) {
									vl_wall = new VertexArray(vl0);
									// The wall line's second edge is offset only when the end
									// string width is non-zero and differs from the beam width.
									vl_wall.offset(new double[]{sw_WIDTH,
										(sw_end_L != 0.0 && sw_end_L != sw_WIDTH ? sw_WIDTH : 0.0)});
								}

								if ((IS_STAIRWELL & is_next_seg) && sw_start_R != 0.0 && sw_start_R != sw_WIDTH) {
									vr_wall = new VertexArray(vr0);
									vr_wall.offset(-sw_WIDTH);
								}
							}
						} else if (SIDE == "L") {
							// Left P4 mirrors the right case: the stairwell centre is left of p0
							// and the outgoing edge runs along dir1.
							double DDdir = Main.gAng(halfpi + DIR);
							double dir1 = Main.gAng(DDdir - halfpi);
							Point3d p0 = new Point3d(pt0);
							p0.x -= DX_0;

							Point3d p1 = null;
							Point3d p2 = null;
							Point3d p3 = new Point3d(p0);
							p3.x += width_IN;
							double bulge = 0.0;

							if (IS_STAIRWELL) {
								bulge = IS_ARCH ? -Main.gAngBulg(DIR) : 0.0;

								Point3d pc = new Point3d(p0);
								pc.x -= STAIRWELL;

								p1 = Main.polar(pc, dir1, STAIRWELL);
								p2 = Main.polar(pc, dir1, width_OUT + STAIRWELL + (b_LAND && !is_next_seg ? sw_start_R : 0.0));
							} else {
								p2 = Main.polar(p0, dir1, width_OUT + (b_LAND && !is_next_seg ? sw_start_R : 0.0));
							}

							Point3d pt = new Point3d();
							// pt is where the vertical through p3 meets the line through p2 in
							// direction DDdir.
							Main.inters(p3, p3.move(Vector3d.kYAxis), p2, Main.polar(p2, DDdir, 1.0), false, ref pt);

							// Outline p0, p3, pt, p2, then p1 and an optional arc back to p0 with
							// a stairwell, or straight back to p0 without.
							outl = new VertexArray(new Vertex(p0, p3));
							outl.append(pt);
							outl.append(p2);

							if (IS_STAIRWELL) {
								outl.append(p1);
								outl.append(p0, bulge);
							} else {
								outl.append(p0);
							}

							// With a stairwell p0 becomes p1, so the axis, the frame origin and
							// END POINT use the inner end of the outgoing edge.
							if (IS_STAIRWELL) {
								p0 = new Point3d(p1);
							}

							if (b_LAND) {
								step1 = new VertexArray(outl);

								if (is_next_seg) {
									string STEP0 = "";
									if (StepTagUst != 0.0 && obj.get(new object[]{"C", id + 1, "START", "STEP"}, ref STEP0) && STEP0 == "S") {
										// Vertex 3 is the outgoing edge from p2 inward, with or
										// without a stairwell.
										Vertex step_edge = outl.getVertex(3).revert();
										Vertex step_edge1 = new Vertex(step_edge).offset(-StepTagUst).revert();

										VertexArray step_outl = new VertexArray(step_edge);
										step_outl.append(step_edge1.p1);
										step_outl.append(step_edge1);
										step_outl.append(step_edge.p1);

										Vertex3Array regin = new Vertex3Array();
										if (Main.gRegionUnion(new Vertex2Array(outl), new Vertex2Array(step_outl), ref regin)) {
											step1 = regin.getVertex2Array(0).getVertexArray(0);
										}
									}
								}
							}

							// Next frame: x from p0 to p2, origin p0, moved by the end string
							// width on a landing.
							Vector3d xAxis = p2.asVector().transformBy(end0).sum(p0.asVector().transformBy(end0).scale(-1.0)).normalize();
							Vector3d zAxis = new Vector3d(Vector3d.kZAxis);
							Vector3d yAxis = zAxis.multiply(xAxis).normalize();

							mtx0.setCoordSystem((b_LAND ? Main.polar(p0, -Main.gAng(pi - dir1), sw_end_L) : new Point3d(p0)).transformBy(end0), xAxis, yAxis, zAxis);

							evl = Main.gVlExtmaxX(outl, DDdir);
							evr = Main.gVlExtmaxY(outl, DDdir);

							if (IS_STAIRWELL & is_next_seg) {
								// A left side exists only with a stairwell and a next segment: the
								// arc p1 to p0, reversed.
								vl0 = new VertexArray(outl.getVertex(4).revert());
								vl = new VertexArray(vl0);
							}

							// The right side is the two edges p3 to pt and pt to p2.
							vr0 = new VertexArray(outl.getVertex(1));
							vr0.append(outl.getVertex(2));
							vr = new VertexArray(vr0);

							if (!is_next_seg) {
								end = new Vertex(p2, p0).mid(); // suchen die Mitte des VA-Segments
							}

							if (b_LAND) {
								if (IS_STAIRWELL & is_next_seg) {
									vl0.offset(-sw_start_L);
								}

								// The second right edge is pushed out only when another segment
								// follows.
								vr0.offset(new double[]{sw_start_R, is_next_seg ? sw_start_R : 0.0});

								if ((IS_STAIRWELL & is_next_seg) && sw_start_L != 0.0 && sw_start_L != sw_WIDTH) {
									vl_wall = new VertexArray(vl0);
									vl_wall.offset(sw_WIDTH);
								}

								if (sw_start_R != 0.0 && sw_start_R != sw_WIDTH) {
									vr_wall = new VertexArray(vr0);
									vr_wall.offset(new double[]{-sw_WIDTH,
										(sw_end_R != 0.0 && sw_end_R != sw_WIDTH ? -sw_WIDTH : 0.0)});
								}
							}
						}
					} else {
						// Depth is at least the smaller width, e.g. DEPTH 0.8 with widths 1.0 and
						// 1.2 becomes 1.0.
						DEPTH = Math.Max(DEPTH, Math.Min(width_IN, width_OUT));
						bool IS_ARCH = false;
						double STAIRWELL = 0.0;
						obj.lobjGet(new object[]{"C", id, "STAIRWELL"}, ref STAIRWELL);
						obj.lobjGet(new object[]{"C", id, "IS_ARCH"}, ref IS_ARCH);

						// Without an arch only half the stairwell is used; a landing adds half the
						// start plus end string widths of the turning side, e.g. 0.2 gives 0.1,
						// plus (0.05 + 0.05) / 2 = 0.15.
						double STAIRWELL1 = STAIRWELL;

						if (IS_ARCH == false) {
							STAIRWELL1 *= 0.5;
						}
						if (b_LAND) {
							STAIRWELL1 += (SIDE == "R" ? sw_start_R + sw_end_R : sw_start_L + sw_end_L) * 0.5;
						}

						// is_unequal_beam is true when BEAM COUNTER is missing or non-zero; it
						// then shortens the depth and adds a beam-width offset.
						int ia_beam_counter = 1;
						bool is_unequal_beam = !obj.lobjGet(new object[]{"C", id, "BEAM", "COUNTER"}, ref ia_beam_counter)
							|| ia_beam_counter != 0;

						if (SIDE == "R") {
							// DDdir bisects the turn, DA is the outgoing radial direction and dir1
							// the direction of the outer outgoing edge.
							double sign = IS_ARCH ? -Main.gAngBulg(DIR) : 0.0;
							double DDdir = Main.gAng(halfpi - 0.5 * DIR);
							double DA = Main.gAng(pi - DIR);
							double dir1 = Main.gAng(halfpi - DIR);

							Point3d p0 = new Point3d(pt0);
							Point3d p1 = new Point3d(p0);
							p1.x += width_IN;

							Point3d pt = new Point3d(p1);
							pt.x += STAIRWELL1;

							// p2 and p3 lie on ray DA from a centre STAIRWELL1 right of p1, at
							// inner and outer radius.
							Point3d p2 = Main.polar(pt, DA, STAIRWELL1);
							Point3d p3 = Main.polar(pt, DA, width_OUT + STAIRWELL1 + (b_LAND && !is_next_seg ? sw_start_L : 0.0));

							// pt1 fixes how far the diagonal back edge lies from p1, the depth
							// reduced by string and beam widths on a landing.
							Point3d pt1 = Main.polar(p1, DDdir + halfpi, DEPTH - (b_LAND ? sw_start_R : 0.0) - (b_LAND & is_unequal_beam ? sw_WIDTH : 0.0));

							Point3d p4 = new Point3d();
							Point3d p5 = new Point3d();

							// p4 is where the diagonal through pt1 meets the outgoing edge line
							// through p3, p5 where it meets the vertical through p0.
							Main.inters(pt1, Main.polar(pt1, DDdir, 1.0), p3, Main.polar(p3, dir1, 1.0), false, ref p4);
							Main.inters(pt1, Main.polar(pt1, DDdir, 1.0), p0, p0.move(Vector3d.kYAxis), false, ref p5);

							outl = new VertexArray(new Vertex(p0, p1));
							outl.append(p2, sign);
							outl.append(p3);

							// If the outer edges p3-p4 and p0-p5 cross in one point the corner
							// becomes that point and the outline has 5 edges; otherwise p4 and p5
							// both stay and it has 6.
							Point3dArray p6 = (new Vertex(p3, p4)).intersectWith(new Vertex(p0, p5), VertexIntFlag.Extend);
							if (p6.len() == 1) {
								outl.append(p6.getPt(0));
							} else {
								outl.append(p4);
								outl.append(p5);
							}

							outl.append(p0);

							if (b_LAND) {
								step1 = new VertexArray(outl);

								if (is_next_seg) {
									string STEP0 = "";
									if (StepTagUst != 0.0 && obj.get(new object[]{"C", id + 1, "START", "STEP"}, ref STEP0) && STEP0 == "S") {
										// Vertex 2 is the outgoing edge p2 to p3 in both the 5-
										// and 6-edge outline.
										Vertex step_edge = outl.getVertex(2).revert();
										Vertex step_edge1 = new Vertex(step_edge).offset(-StepTagUst).revert();

										VertexArray step_outl = new VertexArray(step_edge);
										step_outl.append(step_edge1.p1);
										step_outl.append(step_edge1);
										step_outl.append(step_edge.p1);

										Vertex3Array regin = new Vertex3Array();
										if (Main.gRegionUnion(new Vertex2Array(outl), new Vertex2Array(step_outl), ref regin)) {
											step1 = regin.getVertex2Array(0).getVertexArray(0);
										}
									}
								}
							}

							// Next frame: x from p3 to p2, origin p3, moved along DA by the end
							// string width on a landing.
							Vector3d xAxis = p2.asVector().transformBy(end0).sum(p3.asVector().transformBy(end0).scale(-1.0)).normalize();
							Vector3d zAxis = new Vector3d(Vector3d.kZAxis);
							Vector3d yAxis = zAxis.multiply(xAxis).normalize();

							mtx0.setCoordSystem((b_LAND ? Main.polar(p3, DA, sw_end_L) : new Point3d(p3)).transformBy(end0), xAxis, yAxis, zAxis);

							evl = Main.gVlExtmaxX(outl, DDdir);
							evr = Main.gVlExtmaxY(outl, DDdir);

							// Right side is the inner arc edge; left side is every edge from p3
							// back to p0, reversed to run from the start.
							vr0 = new VertexArray(outl.getVertex(1));
							vl0 = new VertexArray(outl.getVertex(3));
							vl0.append(outl.getVertex(4));

							// The 6-edge outline has one more outer edge to include.
							if (outl.len() == 6) {
								vl0.append(outl.getVertex(5));
							}

							vl0.revert();

							vl = new VertexArray(vl0);
							vr = new VertexArray(vr0);

							if (!is_next_seg) {
								end = new Vertex(p2, p3).mid(); // suchen die Mitte des VA-Segments
							}

							if (b_LAND) {
								bool is_rside = false;
								string mount_side = "";
								// The right side is pushed out only when the next segment's beam
								// side is BOTH or RIGHT.
								if (obj.lobjGet(new object[]{"C", id + 1, "BEAM", "SIDE"}, ref mount_side)) {
									if (mount_side == "BOTH" || mount_side == "RIGHT") {
										is_rside = true;
									}
								}

								if (is_rside) {
									vr0.offset(sw_start_R);
								}

								// One offset per left edge: start string width, beam width on the
								// middle edge when is_unequal_beam, end string width when another
								// segment follows.
								if (outl.len() == 6) {
									vl0.offset(new double[]{-sw_start_L,
										is_unequal_beam ? -sw_WIDTH : 0.0, is_next_seg ? -sw_end_L : 0.0});
								} else {
									vl0.offset(new double[]{-sw_start_L, is_next_seg ? -sw_end_L : 0.0});
								}

								// The wall line uses the same edge pattern with sw_WIDTH, the last
								// only when the end string width qualifies.
								if (sw_start_L != 0.0 && sw_start_L != sw_WIDTH) {
									vl_wall = new VertexArray(vl0);
									vl_wall.offset(new double[]{sw_WIDTH, is_unequal_beam ? sw_WIDTH : 0.0,
										sw_end_L != 0.0 && sw_end_L != sw_WIDTH ? sw_WIDTH : 0.0});
								}

								if (is_rside && sw_start_R != 0.0 && sw_start_R != sw_WIDTH) {
									vr_wall = new VertexArray(vr0);
									vr_wall.offset(-sw_WIDTH);
								}
							}
						} else {
							double sign = IS_ARCH ? -Main.gAngBulg(DIR) : 0.0;
							// Left turn mirrors the right: the centre is left of p0, DA is DIR,
							// and the outline runs p0, p1, outer corner points, p3, p2 and an arc
							// back to p0.
							double DDdir = Main.gAng(halfpi + 0.5 * DIR);
							double DA = DIR;
							double dir1 = Main.gAng(halfpi + DIR);

							Point3d p0 = new Point3d(pt0);
							Point3d p1 = new Point3d(p0);
							p1.x += width_IN;

							Point3d pt = new Point3d(p0);
							pt.x -= STAIRWELL1;

							Point3d p2 = Main.polar(pt, DA, STAIRWELL1);
							Point3d p3 = Main.polar(pt, DA, width_OUT + STAIRWELL1 + (b_LAND && !is_next_seg ? sw_start_R : 0.0));

							// The depth point is measured from p0 here, reduced by the left string
							// width and the beam width on a landing.
							Point3d pt1 = Main.polar(p0, DDdir - halfpi, DEPTH - (b_LAND ? sw_start_L : 0.0) - (b_LAND & is_unequal_beam ? sw_WIDTH : 0.0));

							Point3d p4 = new Point3d();
							Point3d p5 = new Point3d();
							Main.inters(pt1, Main.polar(pt1, DDdir, 1.0), p3, Main.polar(p3, dir1, 1.0), false, ref p5);
							Main.inters(pt1, Main.polar(pt1, DDdir, 1.0), p1, p1.move(Vector3d.kYAxis), false, ref p4);

							outl = new VertexArray(new Vertex(p0, p1));
							Point3dArray p6 = (new Vertex(p1, p4)).intersectWith(new Vertex(p3, p5), VertexIntFlag.Extend);

							if (p6.len() == 1) {
								outl.append(p6.getPt(0));
							} else {
								outl.append(p4);
								outl.append(p5);
							}

							outl.append(p3);
							outl.append(p2);
							outl.append(p0, sign);

							if (b_LAND) {
								step1 = new VertexArray(outl);

								if (is_next_seg) {
									string STEP0 = "";
									if (StepTagUst != 0.0 && obj.get(new object[]{"C", id + 1, "START", "STEP"}, ref STEP0) && STEP0 == "S") {
										// The outgoing edge p3 to p2 is vertex 4 in the 6-edge
										// outline and 3 in the 5-edge one.
										Vertex step_edge = outl.getVertex(outl.len() == 6 ? 4 : 3).revert();
										Vertex step_edge1 = new Vertex(step_edge).offset(-StepTagUst).revert();

										VertexArray step_outl = new VertexArray(step_edge);
										step_outl.append(step_edge1.p1);
										step_outl.append(step_edge1);
										step_outl.append(step_edge.p1);

										Vertex3Array regin = new Vertex3Array();
										if (Main.gRegionUnion(new Vertex2Array(outl), new Vertex2Array(step_outl), ref regin)) {
											step1 = regin.getVertex2Array(0).getVertexArray(0);
										}
									}
								}
							}

							Vector3d xAxis = p3.asVector().transformBy(end0).sum(p2.asVector().transformBy(end0).scale(-1.0)).normalize();
							Vector3d zAxis = new Vector3d(Vector3d.kZAxis);
							Vector3d yAxis = zAxis.multiply(xAxis).normalize();

							// Next frame: x from p2 to p3, origin p2, moved back along DA by the
							// end string width on a landing.
							mtx0.setCoordSystem((b_LAND ? Main.polar(p2, DA, -sw_end_L) : new Point3d(p2)).transformBy(end0), xAxis, yAxis, zAxis);

							evl = Main.gVlExtmaxX(outl, DDdir);
							evr = Main.gVlExtmaxY(outl, DDdir);
							// The left side is the last edge, the arc p2 to p0, reversed; the
							// right side is edges 1 to 2, or 1 to 3 in the 6-edge outline.
							vl0 = new VertexArray(outl.getVertex(-1).revert());
							vr0 = new VertexArray(outl.getVertex(1));
							vr0.append(outl.getVertex(2));

							if (outl.len() == 6) {
								vr0.append(outl.getVertex(3));
							}

							vl = new VertexArray(vl0);
							vr = new VertexArray(vr0);

							if (!is_next_seg) {
								end = new Vertex(p3, p2).mid(); // suchen die Mitte des VA-Segments
							}

							if (b_LAND) {
								bool is_lside = false;
								string mount_side = "";
								// The left side is pushed out only when the next segment's beam
								// side is BOTH or LEFT.
								if (obj.lobjGet(new object[]{"C", id + 1, "BEAM", "SIDE"}, ref mount_side)) {
									if (mount_side == "BOTH" || mount_side == "LEFT") {
										is_lside = true;
									}
								}

								if (is_lside) {
									vl0.offset(-sw_start_L);
								}

								// One offset per right edge, same pattern as the right-turn left
								// side with signs mirrored.
								if (outl.len() == 6) {
									vr0.offset(new double[]{sw_start_R,
										is_unequal_beam ? sw_WIDTH : 0.0, is_next_seg ? sw_end_R : 0.0});
								} else {
									vr0.offset(new double[]{sw_start_R, is_next_seg ? sw_end_R : 0.0});
								}

								if (is_lside && sw_start_L != 0.0 && sw_start_L != sw_WIDTH) {
									vl_wall = new VertexArray(vl0);
									vl_wall.offset(sw_WIDTH);
								}

								if (sw_start_R != 0.0 && sw_start_R != sw_WIDTH) {
									vr_wall = new VertexArray(vr0);
									vr_wall.offset(new double[]{-sw_WIDTH, is_unequal_beam ? -sw_WIDTH : 0.0,
										sw_end_R != 0.0 && sw_end_R != sw_WIDTH ? -sw_WIDTH : 0.0});
								}
							}
						}
					}

					// Only values a branch produced are stored; for example a LIN platform that is
					// not a landing sets no VL_STRING or STEP entry.
					if (vl_wall != null) {
						data.set(new string[]{"LEFT", "VL_STRING"}, vl_wall);
					}
					if (vr_wall != null) {
						data.set(new string[]{"RIGHT", "VL_STRING"}, vr_wall);
					}
					if (outl != null) {
						data.set("OUTL", outl);
					}
					if (vl0 != null) {
						data.set(new string[]{"LEFT", "VL0"}, vl0);
					}
					if (vl != null) {
						data.set(new string[]{"LEFT", "VL"}, vl);
					}
					if (vr0 != null) {
						data.set(new string[]{"RIGHT", "VL0"}, vr0);
					}
					if (vr != null) {
						data.set(new string[]{"RIGHT", "VL"}, vr);
					}

					// evl and evr are the outline extents of the branch, measured along DDdir
					// where it uses one.
					data.set("WIDTH", evl);
					data.set("DEPTH", evr);
					// Start and end height are equal because a platform is flat.
					data.set(new string[]{"END", "HEIGHT"}, height);
					data.set(new string[]{"START", "HEIGHT"}, height);
					// Same MTX and END MTX pairing as for flights, so the next segment reads this
					// platform's end frame.
					data.set("MTX", end0);
					data.set(new string[]{"END", "MTX"}, mtx0);

					// END POINT is set only for a last platform whose branch found an end.
					if (end != null) {
						data.set(new string[]{"END", "POINT"}, end);
					}
					// STEP 1 VL is the outline with the optional step strip, set on landings only.
					if (step1 != null) {
						data.set(new object[]{"STEP", 1, "VL"}, step1);
					}
				}

				// ein Segment Element der Stiege (beliebiger Typ)
				res.set(new object[]{"C", id}, data);
			}

			// gesamtes Treppenobjekt cachen fuer schnellen Zugriff
			tol.reset();
			// The whole result is stored under "*STAIR_CALC*" before it is returned.
			Main.cfgSet("*STAIR_CALC*", res);
			return res;
		}
	}
}
