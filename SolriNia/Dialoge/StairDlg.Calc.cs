/*
 * Turns the numbered items under "C" of a stair data object into a built stair tree with one entry
 * per item number. Course, spindle and spiral items are computed by their own helpers. Platform
 * items are shaped here from their own settings and from the items numbered one below and one
 * above. A running placement matrix and a running height carry each item's end over as the next
 * item's start, so items are handled in ascending numeric order. The finished tree is stored in
 * the configuration under "*STAIR_CALC*" and also returned.
 */
using System;
using System.Windows.Forms;

using Cpl_Net; using LanlaVo;
using IntFlag=Cpl_Net.VertexIntFlag;


namespace SolriNia.Dialoge
{
	/// <summary>
	///********************************************************************
	///                                                                   
	///  STAIR BUILDER                                                    
	///                                                                   
	///********************************************************************
	///</summary>
	public partial class StairDlg : SolriNia.Basics.CplForm
	{
		
		/// <summary>
		///C++: 
		///DataItem* cpl_stair_calc ( DtaFilePointer &amp;obj ) {... }
		///</summary>
		public static Cpl_Net.DataItem cpl_stair_calc ( Cpl_Net.DtaFilePointer obj )
		{
			// mtx is the running placement. It starts as a new matrix, and after each handled item
			// it holds the coordinate system at that item's end, which the next item reads as its
			// start (mtxOld).
			Cpl_Net.Matrix3d mtx = new Cpl_Net.Matrix3d();
			// Running height at the start of the current item. Only course, spindle and spiral
			// items raise it, by their HEIGHT; platforms record it unchanged as both start and
			// end.
			double height = 0.0;
			Cpl_Net.DataItem itBuild = new Cpl_Net.DataItem();
			// tol is created here and reset after the loop, so it brackets the whole calculation.
			Cpl_Net.Point3dTol tol = new Cpl_Net.Point3dTol(1.0E-5);
			object[] ind = {};
			// If dir fails, ind stays empty and the loop below does nothing, leaving itBuild
			// empty.
			if (obj.dir("C", ref ind)) {
				// Integer keys are ordered numerically, and every non-integer key sorts before all
				// integers because false orders below true. For example {3, "X", 1} becomes {"X",
				// 1, 3}. The loop then skips the non-integer keys.
				System.Array.Sort( ind, (a, b) => (((a is int) && (b is int)) 
								? ((int)a).CompareTo((int)b) 
								: (a is int).CompareTo(b is int)) );
			}
			for (int i = 0; (i < ind.Length); ++i) {
				Cpl_Net.DataItem itStep = null;
				if ((ind[i].GetType() != typeof(int))) {
					continue;
				}
				// iStep is also used to address the neighbours iStep-1 and iStep+1 in the platform
				// branch, so item numbers are expected to be consecutive.
				int iStep = ((int)(ind[i]));
				Cpl_Net.DataItem itInput = obj.get(new object[] {
							"C",
							iStep});
				// A missing item, or one that is not a directory, is skipped and gets no entry in
				// itBuild.
				if (( (( itInput  != null ) && itInput.isDir())  == false)) {
					continue;
				}
				string stype = "";
				itInput.get("TYPE", ref stype);
				// mtxOld is a new matrix built from mtx and keeps the placement at this item's
				// start. Geometry below is built in item coordinates and mapped into the stair
				// through mtxOld.
				Cpl_Net.Matrix3d mtxOld = new Cpl_Net.Matrix3d(mtx);
				if ((((stype == "COURSE") 
							|| (stype == "SPINDLE")) 
							|| (stype == "SPIRAL"))) {
					double hdelta = 0.0;
					itInput.get("HEIGHT", ref hdelta);
					// htop is the start height plus this item's HEIGHT. For example, height 1.2
					// and HEIGHT 0.6 give 1.8, which is stored as END HEIGHT and becomes the next
					// item's start height.
					double htop = (height + hdelta);
					if ((stype == "COURSE")) {
						itStep = cpl_stair_calc_course(obj, iStep);
					}
					else {
						if ((stype == "SPINDLE")) {
							itStep = cpl_stair_calc_spindle(obj, iStep);
						}
						else {
							itStep = cpl_stair_calc_spiral(obj, iStep);
						}
					}
					// When a helper returns null, continue skips both the itBuild entry and the
					// height update. The next item then starts from the same mtx and height.
					if (( itStep  == null )) {
						continue;
					}
					Cpl_Net.VertexArray vlLeft = new Cpl_Net.VertexArray();
					Cpl_Net.VertexArray vlRight = new Cpl_Net.VertexArray();
					itStep.get(new string[] {
								"LEFT",
								"VL0"}, ref vlLeft);
					itStep.get(new string[] {
								"RIGHT",
								"VL0"}, ref vlRight);
					// For a spindle, the SIDE of segment 0 decides which string ends at the
					// spindle. bright is true only when it reads "R"; a missing or other value is
					// treated as left.
					bool bspindle = (stype == "SPINDLE");
					bool bright = false;
					if (bspindle) {
						string side = "";
						if ((itInput.get(new object[] {
								"SEGM",
								0,
								"SIDE"}, ref side) != false)) {
							bright = (side == "R");
						}
					}
					// Each side's end point is normally the last point of that side's VL0 string.
					// For a spindle, the string on the spindle side uses the midpoint of its first
					// vertex instead. inOrig comes from the left string, outOrig from the right.
					Cpl_Net.Point3d inOrig = (((!(bspindle && !(bright))) 
									? vlLeft.getVertex(-1).p2 
									: vlLeft.getVertex(0).mid()));
					Cpl_Net.Point3d outOrig = (((!(bspindle && (bright != false))) 
									? vlRight.getVertex(-1).p2 
									: vlRight.getVertex(0).mid()));
					// The new x axis runs from the inner end point to the outer end point, both
					// first mapped through mtxOld, and is normalized. z stays the global Z axis,
					// and y is derived from z and x and normalized, so the next item stands level
					// and faces across this item's end.
					Cpl_Net.Vector3d vx = outOrig.asVector().transformBy(mtxOld).sum(inOrig.asVector().transformBy(mtxOld).scale(-1)).normalize();
					Cpl_Net.Vector3d vz = new Cpl_Net.Vector3d(Cpl_Net.Vector3d.kZAxis);
					Cpl_Net.Vector3d vy = vz.multiply(vx).normalize();
					// The origin is the inner end point in stair coordinates. mtx is changed in
					// place here, while mtxOld still holds the start placement.
					mtx.setCoordSystem(inOrig.getTransformedCopy(mtxOld), vx, vy, vz);
					itStep.set("MTX", mtxOld);
					itStep.set(new string[] {
								"END",
								"MTX"}, mtx);
					itStep.set(new string[] {
								"END",
								"HEIGHT"}, htop);
					itStep.set(new string[] {
								"START",
								"HEIGHT"}, height);
					// Only COURSE items get an outline and a walk line in this branch.
					if ((stype == "COURSE")) {
						Cpl_Net.VertexArray vlInnerSteps = new Cpl_Net.VertexArray();
						Cpl_Net.VertexArray vlOuterSteps = new Cpl_Net.VertexArray();
						itStep.get(new string[] {
									"LEFT",
									"VL"}, ref vlInnerSteps);
						itStep.get(new string[] {
									"RIGHT",
									"VL"}, ref vlOuterSteps);
						// Builds a closed outline: the edge from the inner string's first point to
						// the outer string's first point, then the outer string, then a jump to
						// the inner string's last point, then back along a reversed copy of the
						// inner string. Both strings need at least one vertex.
						Cpl_Net.VertexArray vlOutline = new Cpl_Net.VertexArray(new Cpl_Net.Vertex(vlInnerSteps.getVertex(0).p1, vlOuterSteps.getVertex(0).p1));
						vlOutline.append(vlOuterSteps);
						vlOutline.append(vlInnerSteps.getVertex(-1).p2);
						vlOutline.append(new Cpl_Net.VertexArray(vlInnerSteps).revert());
						itStep.set("OUTL", vlOutline);
						Cpl_Net.VertexArray vlStepWalk = null;
						// A walk line already present under WALK is left unchanged; vlStepWalk
						// then stays null and nothing is written.
						if (( itStep.get("WALK")  == null )) {
							double rail = 0.0;
							double widthNew = 0.0;
							double offset = 0.0;
							obj.lobjGet(new string[] {
										"DEFAULT",
										"RAIL",
										"HRD_FREE"}, ref rail);
							obj.lobjGet(new string[] {
										"DEFAULT",
										"COURSE",
										"WALK_R"}, ref widthNew);
							obj.lobjGet(new string[] {
										"DEFAULT",
										"COURSE",
										"WALK_D"}, ref offset);
							// "R" follows the outer string moved by -(rail + offset). "L" follows
							// the inner string moved by +(rail + offset). Any other side value
							// builds a centre line between the two strings.
							string stepSide = cpl_stair_segment_sides( obj, iStep );
							if ((stepSide == "R")) {
								vlStepWalk = new Cpl_Net.VertexArray(vlOuterSteps);
								vlStepWalk.offset(-(rail + offset));
							}
							else {
								if ((stepSide == "L")) {
									vlStepWalk = new Cpl_Net.VertexArray(vlInnerSteps);
									vlStepWalk.offset(rail + offset);
								}
								else {
									// The centre line starts at the midpoint of the two first
									// start points, then adds the midpoint of the end points of
									// each same-index vertex pair. It indexes the outer string by
									// the inner string's length, so the outer string needs at
									// least as many vertices.
									Cpl_Net.Point3dArray pts = new Cpl_Net.Point3dArray();
									pts.append(new Cpl_Net.Vertex(vlInnerSteps.getVertex(0).p1, vlOuterSteps.getVertex(0).p1).mid());
									for (int k = 0; (k < vlInnerSteps.len()); ++k) {
										pts.append(new Cpl_Net.Vertex(vlInnerSteps.getVertex(k).p2, vlOuterSteps.getVertex(k).p2).mid());
									}
									vlStepWalk = new Cpl_Net.VertexArray();
									vlStepWalk.fromPoints(pts);
								}
							}
							// The default WALK_R value is passed to gVlFillet together with the
							// walk line, and the result replaces the walk line.
							vlStepWalk = Cpl_Net.Main.gVlFillet(vlStepWalk, widthNew);
						}
						if (( vlStepWalk  != null )) {
							itStep.set("WALK", vlStepWalk);
						}
					}
					// Height advances only for course, spindle and spiral items.
					height = htop;
				}
				else if ((stype == "PLATFORM")) {
					string ctype = "";
					string cons = "";
					string side = "";
					double depth = 0.0;
					double dir = 0.0;
					itInput.get("CTYPE", ref ctype);
					itInput.get("CONS", ref cons);
					bool blanding = (cons == "LANDING");
					itInput.get("DEPTH", ref depth);
					itInput.get("SIDE", ref side);
					itInput.get("DIR", ref dir);
					// bStep is true when an item numbered iStep+1 exists, so the stair continues
					// after this platform. When it is false, an END POINT is recorded instead of
					// joining geometry.
					bool bStep = (obj.get(new object[] {
								"C",
								(iStep + 1)}) != null);
					// String widths of the previous and next items on each side. These control the
					// landing offsets throughout the branches below.
					double widthPrevLeft = cpl_stair_string_width( obj, (iStep - 1), "LEFT" );
					double widthPrevRight = cpl_stair_string_width( obj, (iStep - 1), "RIGHT" );
					double widthNextLeft = cpl_stair_string_width( obj, (iStep + 1), "LEFT" );
					double widthNextRight = cpl_stair_string_width( obj, (iStep + 1), "RIGHT" );
					// A width of -1 for the next item is replaced by the previous item's width on
					// the same side. A platform with no usable following item therefore uses the
					// same string widths at both ends.
					if ((widthNextLeft == (-1))) {
						widthNextLeft = widthPrevLeft;
					}
					if ((widthNextRight == (-1))) {
						widthNextRight = widthPrevRight;
					}
					string strMnt = "";
					// beamWidth stays 0 unless the previous item's beam MOUNT is "STRING" or
					// "LADDER". In those cases the default width for that mount is read.
					obj.lobjGet(new object[] {
								"C",
								(iStep - 1),
								"BEAM",
								"MOUNT"}, ref strMnt);
					double beamWidth = 0.0;
					if (((strMnt == "STRING") 
								|| (strMnt == "LADDER"))) {
						obj.lobjGet(new string[] {
									"DEFAULT",
									"BEAM",
									strMnt,
									"WIDTH"}, ref beamWidth);
					}
					object prevSegm = null;
					object nextSegm = null;
					object[] segm = {};
					// prevSegm is the largest key of the previous item's SEGM after the default
					// sort, i.e. its last segment. nextSegm below is the smallest key of the next
					// item's SEGM. Either stays null when its dir call fails or returns no keys.
					if ((obj.dir(new object[] {
								"C",
								(iStep - 1),
								"SEGM"}, ref segm) && (segm.Length > 0))) {
						System.Array.Sort( segm );
						prevSegm = segm[(segm.Length - 1)];
					}
					if ((obj.dir(new object[] {
								"C",
								(iStep + 1),
								"SEGM"}, ref segm) && (segm.Length > 0))) {
						System.Array.Sort( segm );
						nextSegm = segm[0];
					}
					string type = "";
					// The shared string type receives the previous item's TYPE here and the next
					// item's TYPE in the following lookup.
					bool bSpindlePrev = ((obj.lobjGet(new object[] {
								"C",
								(iStep - 1),
								"TYPE"}, ref type) 
								&& (type == "SPINDLE")) != false);
					bool bSpindleNext = ((obj.lobjGet(new object[] {
								"C",
								(iStep + 1),
								"TYPE"}, ref type) 
								&& (type == "SPINDLE")) != false);
					double prevWidth = 0.0;
					// After a spindle, the platform width is that spindle's RADIUS minus its STEP;
					// for example 1.0 and 0.1 give 0.9. Otherwise it is the WIDTH of the previous
					// item's last segment.
					if ((bSpindlePrev != false)) {
						double prevRadius = 0.0;
						double prevOffset;
						obj.lobjGet(new object[] {
									"C",
									(iStep - 1),
									"SPINDLE",
									"RADIUS"}, ref prevRadius);
						prevOffset = 0.0;
						obj.lobjGet(new object[] {
									"C",
									(iStep - 1),
									"SPINDLE",
									"STEP"}, ref prevOffset);
						prevWidth = (prevRadius - prevOffset);
					}
					else {
						obj.lobjGet(new object[] {
									"C",
									(iStep - 1),
									"SEGM",
									prevSegm,
									"WIDTH"}, ref prevWidth);
					}
					// nextWidth starts at prevWidth and is then read from the next item's first
					// segment. The starting value is what remains if that lookup writes nothing.
					double nextWidth = prevWidth;
					obj.lobjGet(new object[] {
								"C",
								(iStep + 1),
								"SEGM",
								nextSegm,
								"WIDTH"}, ref nextWidth);
					double platformWidth = prevWidth;
					double platformWidthNext = nextWidth;
					// On a landing, the string widths come off each end. For example, prevWidth
					// 1.0 with strings of 0.05 on both sides gives platformWidth 0.9.
					if ((blanding != false)) {
						platformWidth -= (widthPrevRight + widthPrevLeft);
						platformWidthNext -= (widthNextRight + widthNextLeft);
					}
					// step00 is the platform's local start corner. On a landing it sits at x =
					// widthPrevLeft, inside the left string; otherwise it is the origin.
					Cpl_Net.Point3d step00 = new Cpl_Net.Point3d(((blanding) 
									? widthPrevLeft 
									: 0.0), 0.0);
					itStep = new Cpl_Net.DataItem();
					Cpl_Net.VertexArray outl = null;
					Cpl_Net.VertexArray vlLeft = null;
					Cpl_Net.VertexArray vlRight = null;
					Cpl_Net.VertexArray vlInnerArrive = null;
					Cpl_Net.VertexArray vlOuterArrive = null;
					Cpl_Net.VertexArray vlInnerSteps = null;
					Cpl_Net.VertexArray vlOuterSteps = null;
					Cpl_Net.VertexArray vlOutlineStep = null;
					double partWidth = 0.0;
					double partDepth = 0.0;
					Cpl_Net.Point3d pt = null;
					double stepOfStep = 0.0;
					bool isInter = false;
					// d99 is the default step U, plus S_THICK when S_INTER is set. A zero d99
					// turns off the extra strip added to landing outlines when the next item's
					// START STEP is "S".
					obj.lobjGet(new string[] {
								"DEFAULT",
								"STEP",
								"U"}, ref stepOfStep);
					obj.lobjGet(new string[] {
								"DEFAULT",
								"STEP",
								"S_INTER"}, ref isInter);
					double d99 = stepOfStep;
					if ((isInter != false)) {
						double thick = 0.0;
						obj.lobjGet(new string[] {
									"DEFAULT",
									"STEP",
									"S_THICK"}, ref thick);
						d99 += thick;
					}
					// INPUT uses geometry stored under C[iStep].INPUT instead of computing it:
					// outline, arrival matrix, left and right arrival strings, width and depth.
					if ((ctype == "INPUT")) {
						Cpl_Net.VertexArray outlInput = new Cpl_Net.VertexArray();
						obj.get(new object[] {
									"C",
									iStep,
									"INPUT",
									"OUTL"}, ref outlInput);
						Cpl_Net.Matrix3d mtxInnerArrive = new Cpl_Net.Matrix3d();
						obj.get(new object[] {
									"C",
									iStep,
									"INPUT",
									"ARRIVE",
									"MTX"}, ref mtxInnerArrive);
						vlInnerArrive = new Cpl_Net.VertexArray();
						vlOuterArrive = new Cpl_Net.VertexArray();
						obj.get(new object[] {
									"C",
									iStep,
									"INPUT",
									"LEFT",
									"VL"}, ref vlInnerArrive);
						obj.get(new object[] {
									"C",
									iStep,
									"INPUT",
									"RIGHT",
									"VL"}, ref vlOuterArrive);
						obj.lobjGet(new object[] {
									"C",
									iStep,
									"INPUT",
									"WIDTH"}, ref partWidth);
						obj.lobjGet(new object[] {
									"C",
									iStep,
									"INPUT",
									"DEPTH"}, ref partDepth);
						if ((blanding != false)) {
							// On a landing, the stored geometry is shifted along x by
							// widthPrevLeft, matching step00.
							Cpl_Net.Vector3d vxOffset = new Cpl_Net.Vector3d(widthPrevLeft, 0.0);
							outl = new Cpl_Net.VertexArray(outlInput);
							outl.move(vxOffset);
							// With a left arrival string, VL0 left is that string offset by
							// -widthPrevLeft, and the arrival origin moves to its last end point.
							// Without one, the arrival origin moves back along the arrival
							// matrix's first axis by widthNextLeft.
							if ((vlInnerArrive.len() > 0)) {
								vlInnerArrive.move(vxOffset);
								vlLeft = new Cpl_Net.VertexArray(vlInnerArrive);
								vlLeft.offset((-widthPrevLeft));
								mtxInnerArrive.setTranslation(vlLeft.getVertex((vlLeft.len() - 1)).p2.asVector());
							}
							else {
								Cpl_Net.Vector3d vx = mtxInnerArrive.translation().sum(mtxInnerArrive.axis(0).scale((-widthNextLeft)));
								mtxInnerArrive.setTranslation(vx);
							}
							if ((vlOuterArrive.len() > 0)) {
								vlOuterArrive.move(vxOffset);
								vlRight = new Cpl_Net.VertexArray(vlOuterArrive);
								vlRight.offset(widthPrevRight);
							}
							// When the next item starts with step "S", a four-sided band d99 wide
							// is built on the first vertex of ARRIVE VL and united with the stored
							// outline. The first loop of the union, shifted like the rest, becomes
							// the step outline. Otherwise the shifted input outline is used.
							if ((bStep != false)) {
								string sside = "";
								if ((d99 != 0.0) 
											&& (obj.get(new object[] {
												"C",
												(iStep + 1),
												"START",
												"STEP"}, ref sside) 
											&& (sside == "S"))) {
									Cpl_Net.VertexArray vlArrive = new Cpl_Net.VertexArray();
									obj.get(new object[] {
												"C",
												iStep,
												"INPUT",
												"ARRIVE",
												"VL"}, ref vlArrive);
									Cpl_Net.Vertex vtx0 = vlArrive.getVertex(0);
									// vtxOut is the arrival vertex offset by -d99 and reversed.
									// The band is the vertex, a link to vtxOut, vtxOut itself, and
									// a closing link back to the vertex's start.
									Cpl_Net.Vertex vtxOut = new Cpl_Net.Vertex(vtx0).offset((-d99)).revert();
									Cpl_Net.VertexArray vlBnd = new Cpl_Net.VertexArray(vtx0);
									vlBnd.append(vtxOut.p1);
									vlBnd.append(vtxOut);
									vlBnd.append(vtx0.p1);
									Cpl_Net.Vertex3Array vlsBnd = new Cpl_Net.Vertex3Array();
									Cpl_Net.Main.gRegionUnion(new Cpl_Net.Vertex2Array(outlInput), new Cpl_Net.Vertex2Array(vlBnd), ref vlsBnd);
									vlOutlineStep = vlsBnd.getVertex2Array(0).getVertexArray(0).move(vxOffset);
								}
								else {
									vlOutlineStep = new Cpl_Net.VertexArray(outlInput);
									vlOutlineStep.move(vxOffset);
								}
							}
						}
						else {
							outl = new Cpl_Net.VertexArray(outlInput);
							vlRight = new Cpl_Net.VertexArray(vlOuterArrive);
							vlLeft = new Cpl_Net.VertexArray(vlInnerArrive);
						}
						// The stored arrival matrix is applied relative to the platform's start
						// placement.
						mtx = mtxOld.multiply(mtxInnerArrive);
						// When this is the last item, END POINT is the midpoint of the first
						// ARRIVE vertex, shifted by widthPrevLeft on a landing. If ARRIVE VL
						// cannot be read, pt stays null and no END POINT is written.
						if ((bStep == false)) {
							Cpl_Net.VertexArray vlArrive = new Cpl_Net.VertexArray();
							if (obj.get(new object[] {
										"C",
										iStep,
										"INPUT",
										"ARRIVE",
										"VL"}, ref vlArrive)) {
								pt = vlArrive.getVertex(0).mid();
							}
							if (((blanding != false) && ( pt  != null ))) {
								pt.x += widthPrevLeft;
							}
						}
					}
					else if ((ctype == "LIN")) {
						// LIN builds a straight platform of platformWidth by depth from step00,
						// with gOutline called with 1 as its first argument.
						double[] attr = {
								platformWidth,
								depth};
						outl = Cpl_Net.Main.gOutline(1, step00.asVector(), attr);
						// The end placement keeps mtxOld's axes and moves its origin to local (0,
						// depth). On a landing, the move subtracts the widthPrevLeft that step00
						// carries; for example, widthPrevLeft 0.05 and depth 1.2 map (0.05, 0) to
						// (0, 1.2).
						mtx = new Cpl_Net.Matrix3d(mtxOld);
						mtx.setTranslation(step00.move(new Cpl_Net.Vector3d(((blanding) 
												? (-widthPrevLeft) 
												: 0.0), depth)).transformBy(mtxOld).asVector());
						// The left line is outline vertex 3 reversed and the right line is vertex
						// 1. The same lines also serve as the arrival lines.
						vlLeft = new Cpl_Net.VertexArray(outl.getVertex(3).revert());
						vlRight = new Cpl_Net.VertexArray(outl.getVertex(1));
						vlInnerArrive = new Cpl_Net.VertexArray(vlLeft);
						vlOuterArrive = new Cpl_Net.VertexArray(vlRight);
						partWidth = platformWidth;
						partDepth = depth;
						if ((blanding != false)) {
							// The landing step outline starts as the platform outline. It is
							// widened by d99 when the next item's START STEP is "S".
							vlOutlineStep = new Cpl_Net.VertexArray(outl);
							if ((bStep != false)) {
								string next_start_step = "";
								if ((d99 != 0.0) 
											&& (obj.get(new object[] {
												"C",
												(iStep + 1),
												"START",
												"STEP"}, ref next_start_step) 
											&& (next_start_step == "S"))) {
									vlOutlineStep.offset(0.0, 0.0, d99, 0.0);
								}
							}
						}
						// With no following item, END POINT is the midpoint of outline vertex 2.
						if ((bStep == false)) {
							pt = outl.getVertex(2).mid();
						}
						if ((blanding != false)) {
							// On a landing, the VL0 lines are offset by the previous string
							// widths: -widthPrevLeft on the left and +widthPrevRight on the right.
							vlLeft.offset((-widthPrevLeft));
							vlRight.offset(widthPrevRight);
							// A separate VL_STRING line is built only when that side's string
							// width is nonzero and differs from beamWidth. It is the VL0 line
							// offset back by beamWidth. For example, width 0.06 with beamWidth
							// 0.04 produces one; width 0.04 does not.
							if (((widthPrevLeft != 0.0) 
										&& (widthPrevLeft != beamWidth))) {
								vlInnerSteps = new Cpl_Net.VertexArray(vlLeft);
								vlInnerSteps.offset(beamWidth);
							}
							if (((widthPrevRight != 0.0) 
										&& (widthPrevRight != beamWidth))) {
								vlOuterSteps = new Cpl_Net.VertexArray(vlRight);
								vlOuterSteps.offset((-beamWidth));
							}
						}
					}
					else if (((ctype == "SPINDLE") 
								|| (ctype == "SPIRAL"))) {
						// The arc radius is the previous item's RC if that item is a SPIRAL, else
						// the next item's RC if that one is, else the default SPIRAL RC.
						double radius = 0.0;
						string neighbour_type = "";
						if ((obj.lobjGet(new object[] {
									"C",
									(iStep - 1),
									"TYPE"}, ref neighbour_type) 
									&& (neighbour_type == "SPIRAL"))) {
							obj.lobjGet(new object[] {
										"C",
										(iStep - 1),
										"RC"}, ref radius);
						}
						else {
							if ((obj.lobjGet(new object[] {
										"C",
										(iStep + 1),
										"TYPE"}, ref neighbour_type) && (neighbour_type == "SPIRAL"))) {
								obj.lobjGet(new object[] {
											"C",
											(iStep + 1),
											"RC"}, ref radius);
							}
							else {
								obj.lobjGet(new string[] {
											"DEFAULT",
											"SPIRAL",
											"RC"}, ref radius);
							}
						}
						// A SPINDLE platform then reads SPINDLE STEP from its own input into
						// radius, replacing the value found above when present.
						if ((ctype == "SPINDLE")) {
							itInput.get(new string[] {
										"SPINDLE",
										"STEP"}, ref radius);
						}
						// end1 is the left start corner at step00, and end0 is the right start
						// corner platformWidth further along x.
						Cpl_Net.Point3d end1 = new Cpl_Net.Point3d(step00);
						Cpl_Net.Point3d end0 = new Cpl_Net.Point3d(step00);
						end0.x += platformWidth;
						Cpl_Net.Point3d vtx0 = null;
						Cpl_Net.Point3d vtxIn = null;
						Cpl_Net.Point3d vtxOut = null;
						double bulge = 0.0;
						// For SIDE "R", the arc centre vtx0 lies to the right of end0. vtxOut is
						// at the centre distance and vtxIn platformWidth further, both at angle π
						// - dir, and the bulge is negated. Otherwise the centre lies to the left
						// of end1, vtxIn is at the centre distance and vtxOut further, at angle
						// dir.
						bool bright = (side == "R");
						if ((bright != false)) {
							vtx0 = new Cpl_Net.Point3d(end0);
							vtx0.x += (radius + ((blanding) 
											? widthPrevRight 
											: 0.0));
							vtxOut = Cpl_Net.Main.polar(vtx0, (Math.PI - dir), (radius + ((blanding) 
											? widthPrevRight 
											: 0.0)));
							vtxIn = Cpl_Net.Main.polar(vtx0, (Math.PI - dir), ((radius + ((blanding) 
												? widthPrevRight 
												: 0.0)) 
											+ platformWidth));
							bulge = -Cpl_Net.Main.gAngBulg( dir );
						}
						else {
							vtx0 = new Cpl_Net.Point3d(end1);
							vtx0.x -= (radius + ((blanding) 
											? widthPrevLeft 
											: 0.0));
							vtxIn = Cpl_Net.Main.polar(vtx0, dir, (radius + ((blanding) 
											? widthPrevLeft 
											: 0.0)));
							vtxOut = Cpl_Net.Main.polar(vtx0, dir, ((radius + ((blanding) 
												? widthPrevLeft 
												: 0.0)) 
											+ platformWidth));
							bulge = Cpl_Net.Main.gAngBulg( dir );
						}
						// Each arrival line is a single arc vertex from its start corner to its
						// far point, using the computed bulge.
						vlInnerArrive = new Cpl_Net.VertexArray(new Cpl_Net.Vertex(end1, vtxIn, bulge));
						vlOuterArrive = new Cpl_Net.VertexArray(new Cpl_Net.Vertex(end0, vtxOut, bulge));
						vlLeft = new Cpl_Net.VertexArray(vlInnerArrive);
						vlRight = new Cpl_Net.VertexArray(vlOuterArrive);
						// The outline runs from end1 to end0, along the outer arc, across to
						// vtxIn, and back along the inner arc to end1.
						outl = new Cpl_Net.VertexArray(new Cpl_Net.Vertex(end1, end0));
						outl.append(vlOuterArrive);
						outl.append(vtxIn);
						outl.append(vlInnerArrive.reverse());
						// Landing step outline, united with a d99 band on outline vertex 2 when
						// the next item's START STEP is "S". The plain outline is kept if the
						// union reports failure.
						if ((blanding != false)) {
							vlOutlineStep = new Cpl_Net.VertexArray(outl);
							if ((bStep != false)) {
								string next_start_step = "";
								if ((d99 != 0.0) 
											&& (obj.get(new object[] {
												"C",
												(iStep + 1),
												"START",
												"STEP"}, ref next_start_step) 
											&& (next_start_step == "S"))) {
									Cpl_Net.Vertex vtx0x = outl.getVertex(2).revert();
									Cpl_Net.Vertex vtxOutx = new Cpl_Net.Vertex(vtx0x).offset((-d99)).revert();
									Cpl_Net.VertexArray vlBnd = new Cpl_Net.VertexArray(vtx0x);
									vlBnd.append(vtxOutx.p1);
									vlBnd.append(vtxOutx);
									vlBnd.append(vtx0x.p1);
									Cpl_Net.Vertex3Array vlsBnd = new Cpl_Net.Vertex3Array();
									if (Cpl_Net.Main.gRegionUnion(new Cpl_Net.Vertex2Array(outl), new Cpl_Net.Vertex2Array(vlBnd), ref vlsBnd)) {
										vlOutlineStep = vlsBnd.getVertex2Array(0).getVertexArray(0);
									}
								}
							}
						}
						Cpl_Net.Vector3d vx = vtxOut.asVector().transformBy(mtxOld).sum(vtxIn.asVector().transformBy(mtxOld).scale(-1)).normalize();
						Cpl_Net.Vector3d vz = new Cpl_Net.Vector3d(Cpl_Net.Vector3d.kZAxis);
						Cpl_Net.Vector3d vy = vz.multiply(vx).normalize();
						// The end origin is vtxIn; on a landing it is moved by widthNextLeft along
						// the arc-end angle, with the sign set by side. It is then mapped through
						// mtxOld, and the x axis points from vtxIn to vtxOut.
						mtx.setCoordSystem(((blanding) 
										? Cpl_Net.Main.polar(vtxIn, (((bright) 
														? (Math.PI - dir) 
														: dir)), ((bright) 
														? widthNextLeft 
														: (-widthNextLeft))) 
										: new Cpl_Net.Point3d(vtxIn)).transformBy(mtxOld), vx, vy, vz);
						Cpl_Net.Point3d extMin = null;
						Cpl_Net.Point3d extMax = null;
						// Width and depth are the axis-aligned extents of the outline in item
						// coordinates.
						outl.extents(ref extMin, ref extMax);
						partWidth = (extMax.x - extMin.x);
						partDepth = (extMax.y - extMin.y);
						if ((blanding != false)) {
							vlLeft.offset((-widthPrevLeft));
							vlRight.offset(widthPrevRight);
							if (((widthPrevLeft != 0.0) 
										&& (widthPrevLeft != beamWidth))) {
								vlInnerSteps = new Cpl_Net.VertexArray(vlLeft);
								vlInnerSteps.offset(beamWidth);
							}
							if (((widthPrevRight != 0.0) 
										&& (widthPrevRight != beamWidth))) {
								vlOuterSteps = new Cpl_Net.VertexArray(vlRight);
								vlOuterSteps.offset((-beamWidth));
							}
						}
					}
					else if ((ctype == "P4")) {
						// P4 is a platform whose far edge turns by dir, optionally around a
						// stairwell of width STAIRWELL whose edge is an arc when IS_ARCH is set.
						// Only SIDE "R" and "L" produce geometry; any other side stores zero width
						// and depth with an unchanged end matrix.
						double dxFront = 0.0;
						double dxRear = 0.0;
						obj.lobjGet(new object[] {
									"C",
									iStep,
									"DEPART",
									"DX"}, ref dxFront);
						obj.lobjGet(new object[] {
									"C",
									iStep,
									"ARRIVE",
									"DX"}, ref dxRear);
						bool bstair = false;
						bool barch = false;
						double stairWell = 0.0;
						obj.lobjGet(new object[] {
									"C",
									iStep,
									"IS_STAIRWELL"}, ref bstair);
						obj.lobjGet(new object[] {
									"C",
									iStep,
									"STAIRWELL"}, ref stairWell);
						obj.lobjGet(new object[] {
									"C",
									iStep,
									"IS_ARCH"}, ref barch);
						if ((side == "R")) {
							Cpl_Net.Point3d vtx0;
							double bulge = 0.0;
							// vtxIn and vtxOut are placed along dp1, the direction of the next
							// item's start edge. The closing line through vtxOut runs along dp0.
							double dp0 = Cpl_Net.Main.gAng((1.5707963267948966 - dir));
							double dp1 = Cpl_Net.Main.gAng((1.5707963267948966 + dp0));
							Cpl_Net.Point3d end0 = new Cpl_Net.Point3d(step00);
							// The start corner end0 is moved left by DEPART DX.
							end0.x -= dxFront;
							Cpl_Net.Point3d end1 = null;
							Cpl_Net.Point3d vtxIn = null;
							Cpl_Net.Point3d vtxOut = null;
							// With a stairwell, end1 lies platformWidth right of end0, and the
							// centre vtx0 is a further stairWell along x. vtxIn and vtxOut lie
							// along dp1 at stairWell and at platformWidthNext + stairWell, plus
							// widthPrevLeft on a landing with no following item.
							if ((bstair != false)) {
								bulge = ((barch) 
											? -Cpl_Net.Main.gAngBulg( dir ) 
											: 0.0);
								end1 = new Cpl_Net.Point3d(end0);
								end1.x += platformWidth;
								vtx0 = new Cpl_Net.Point3d(end1);
								vtx0.x += stairWell;
								vtxIn = Cpl_Net.Main.polar(vtx0, dp1, stairWell);
								vtxOut = Cpl_Net.Main.polar(vtx0, dp1, ((platformWidthNext + stairWell) 
												+ ((((blanding) 
																&& !(bStep)) 
												? widthPrevLeft 
												: 0.0))));
								outl = new Cpl_Net.VertexArray(new Cpl_Net.Vertex(end0, end1));
								outl.append(vtxIn, bulge);
							}
							else {
								vtxIn = new Cpl_Net.Point3d(end0);
								vtxIn.x += platformWidth;
								vtxOut = Cpl_Net.Main.polar(vtxIn, dp1, (platformWidthNext + ((((blanding) 
																&& !(bStep)) 
												? widthPrevLeft 
												: 0.0))));
								outl = new Cpl_Net.VertexArray(new Cpl_Net.Vertex(end0, vtxIn));
							}
							Cpl_Net.Point3d tmp = new Cpl_Net.Point3d();
							// tmp is where the vertical through end0 meets the dp0 line through
							// vtxOut. The outline has five vertices with a stairwell and four
							// without, which is why later indices are chosen by bstair; for
							// example, 2 or 1 both name the vtxIn-to-vtxOut edge.
							Cpl_Net.Main.inters(end0, end0.move(Cpl_Net.Vector3d.kYAxis), vtxOut, Cpl_Net.Main.polar(vtxOut, dp0, 1.0), false, ref tmp);
							outl.append(vtxOut);
							outl.append(tmp);
							outl.append(end0);
							if ((blanding != false)) {
								vlOutlineStep = new Cpl_Net.VertexArray(outl);
								if ((bStep != false)) {
									string next_start_step = "";
									if ((d99 != 0.0) 
												&& (obj.get(new object[] {
													"C",
													(iStep + 1),
													"START",
													"STEP"}, ref next_start_step) 
												&& (next_start_step == "S"))) {
										// The band for a next START STEP of "S" is built on the
										// vtxIn-to-vtxOut edge, the next item's start edge.
										Cpl_Net.Vertex vtx0x = outl.getVertex(((bstair) ? 2 : 1)).revert();
										Cpl_Net.Vertex vtxOutx = new Cpl_Net.Vertex(vtx0x).offset((-d99)).revert();
										Cpl_Net.VertexArray vlBnd = new Cpl_Net.VertexArray(vtx0x);
										vlBnd.append(vtxOutx.p1);
										vlBnd.append(vtxOutx);
										vlBnd.append(vtx0x.p1);
										Cpl_Net.Vertex3Array vlsBnd = new Cpl_Net.Vertex3Array();
										if (Cpl_Net.Main.gRegionUnion(new Cpl_Net.Vertex2Array(outl), new Cpl_Net.Vertex2Array(vlBnd), ref vlsBnd)) {
											vlOutlineStep = vlsBnd.getVertex2Array(0).getVertexArray(0);
										}
									}
								}
							}
							// For this side, the x axis points from vtxOut to vtxIn. The origin is
							// vtxOut, moved along dp1 by widthNextLeft on a landing.
							Cpl_Net.Vector3d vx = vtxIn.asVector().transformBy(mtxOld).sum(vtxOut.asVector().transformBy(mtxOld).scale(-1)).normalize();
							Cpl_Net.Vector3d vz = new Cpl_Net.Vector3d(Cpl_Net.Vector3d.kZAxis);
							Cpl_Net.Vector3d vy = vz.multiply(vx).normalize();
							mtx.setCoordSystem(((blanding) 
											? Cpl_Net.Main.polar(vtxOut, dp1, widthNextLeft) 
											: new Cpl_Net.Point3d(vtxOut)).transformBy(mtxOld), vx, vy, vz);
							// Width and depth are measured with gVlExtmaxX and gVlExtmaxY at angle
							// dp0, not with plain extents.
							partWidth = Cpl_Net.Main.gVlExtmaxX(outl, dp0);
							partDepth = Cpl_Net.Main.gVlExtmaxY(outl, dp0);
							// The left line is the two outline vertices from vtxOut through tmp to
							// end0, reverted so it runs from end0. A right line exists only with a
							// stairwell and a following item, as the end1-to-vtxIn edge.
							vlLeft = new Cpl_Net.VertexArray(outl.getVertex(((bstair) ? 3 : 2)));
							vlLeft.append(outl.getVertex(((bstair) ? 4 : 3)));
							vlLeft.revert();
							vlInnerArrive = new Cpl_Net.VertexArray(vlLeft);
							if (((bstair != false) 
										&& (bStep != false))) {
								vlRight = new Cpl_Net.VertexArray(outl.getVertex(1));
								vlOuterArrive = new Cpl_Net.VertexArray(vlRight);
							}
							// With no following item, END POINT is the midpoint between vtxIn and
							// vtxOut.
							if ((bStep == false)) {
								pt = new Cpl_Net.Vertex(vtxIn, vtxOut).mid();
							}
							if ((blanding != false)) {
								if (((bstair != false) 
											&& (bStep != false))) {
									vlRight.offset(widthPrevRight);
								}
								// The offset values line up with vlLeft's two vertices. The second
								// vertex moves by -widthPrevLeft only when a step follows.
								vlLeft.offset((-widthPrevLeft), ((bStep) 
											? (-widthPrevLeft) 
											: 0.0));
								if (((widthPrevLeft != 0.0) 
											&& (widthPrevLeft != beamWidth))) {
									vlInnerSteps = new Cpl_Net.VertexArray(vlLeft);
									// The second offset value moves the string line's far vertex
									// only when the next item's left string also differs from
									// beamWidth.
									vlInnerSteps.offset(beamWidth, (((widthNextLeft != 0.0) 
												&& (widthNextLeft != beamWidth)) 
												? beamWidth 
												: 0.0));
								}
								if (((bstair 
											&& (bStep != false) 
											&& (widthPrevRight != 0.0)) 
											&& (widthPrevRight != beamWidth))) {
									vlOuterSteps = new Cpl_Net.VertexArray(vlRight);
									vlOuterSteps.offset((-beamWidth));
								}
							}
						}
						else if ((side == "L")) {
							Cpl_Net.Point3d vtx0;
							double bulge = 0.0;
							// This mirrors the right side: end1 is the left corner moved by DEPART
							// DX and end0 lies platformWidth to its right. Without a stairwell,
							// vtxOut is measured from end1 and vtxIn stays null.
							double dp0 = Cpl_Net.Main.gAng((1.5707963267948966 + dir));
							double dp1 = Cpl_Net.Main.gAng((dp0 - 1.5707963267948966));
							Cpl_Net.Point3d end1 = new Cpl_Net.Point3d(step00);
							end1.x -= dxFront;
							Cpl_Net.Point3d vtxIn = null;
							Cpl_Net.Point3d vtxOut = null;
							Cpl_Net.Point3d end0 = new Cpl_Net.Point3d(end1);
							end0.x += platformWidth;
							bulge = 0.0;
							if ((bstair != false)) {
								bulge = ((barch) 
											? -Cpl_Net.Main.gAngBulg( dir ) 
											: 0.0);
								vtx0 = new Cpl_Net.Point3d(end1);
								vtx0.x -= stairWell;
								vtxIn = Cpl_Net.Main.polar(vtx0, dp1, stairWell);
								vtxOut = Cpl_Net.Main.polar(vtx0, dp1, ((platformWidthNext + stairWell) 
												+ ((((blanding) 
																&& !(bStep)) 
												? widthPrevRight 
												: 0.0))));
							}
							else {
								vtxOut = Cpl_Net.Main.polar(end1, dp1, (platformWidthNext + ((((blanding) 
																&& !(bStep)) 
												? widthPrevRight 
												: 0.0))));
							}
							Cpl_Net.Point3d pt3 = new Cpl_Net.Point3d();
							// pt3 is where the vertical through end0 meets the dp0 line through
							// vtxOut. The outline runs end1, end0, pt3, vtxOut, then through vtxIn
							// with a bulge back to end1 when there is a stairwell, else straight
							// back to end1.
							Cpl_Net.Main.inters(end0, end0.move(Cpl_Net.Vector3d.kYAxis), vtxOut, Cpl_Net.Main.polar(vtxOut, dp0, 1.0), false, ref pt3);
							outl = new Cpl_Net.VertexArray(new Cpl_Net.Vertex(end1, end0));
							outl.append(pt3);
							outl.append(vtxOut);
							if ((bstair != false)) {
								outl.append(vtxIn);
								outl.append(end1, bulge);
							}
							else {
								outl.append(end1);
							}
							if ((bstair != false)) {
								// With a stairwell, end1 is replaced by vtxIn, so the end
								// placement and END POINT below use the stairwell-side point.
								end1 = new Cpl_Net.Point3d(vtxIn);
							}
							if ((blanding != false)) {
								vlOutlineStep = new Cpl_Net.VertexArray(outl);
								if ((bStep != false)) {
									string next_start_step = "";
									if ((d99 != 0.0) 
												&& (obj.get(new object[] {
													"C",
													(iStep + 1),
													"START",
													"STEP"}, ref next_start_step) 
												&& (next_start_step == "S"))) {
										// Vertex 3 is the next item's start edge in both outline
										// shapes: vtxOut to vtxIn, or vtxOut to end1.
										Cpl_Net.Vertex vtx0x = outl.getVertex(3).revert();
										Cpl_Net.Vertex vtxOutx = new Cpl_Net.Vertex(vtx0x).offset((-d99)).revert();
										Cpl_Net.VertexArray vlBnd = new Cpl_Net.VertexArray(vtx0x);
										vlBnd.append(vtxOutx.p1);
										vlBnd.append(vtxOutx);
										vlBnd.append(vtx0x.p1);
										Cpl_Net.Vertex3Array vlsBnd = new Cpl_Net.Vertex3Array();
										if (Cpl_Net.Main.gRegionUnion(new Cpl_Net.Vertex2Array(outl), new Cpl_Net.Vertex2Array(vlBnd), ref vlsBnd)) {
											vlOutlineStep = vlsBnd.getVertex2Array(0).getVertexArray(0);
										}
									}
								}
							}
							// The x axis points from end1 to vtxOut. On a landing, the origin end1
							// is moved by widthNextLeft at angle -gAng(π - dp1).
							Cpl_Net.Vector3d vx = vtxOut.asVector().transformBy(mtxOld).sum(end1.asVector().transformBy(mtxOld).scale(-1)).normalize();
							Cpl_Net.Vector3d vz = new Cpl_Net.Vector3d(Cpl_Net.Vector3d.kZAxis);
							Cpl_Net.Vector3d vy = vz.multiply(vx).normalize();
							mtx.setCoordSystem(((blanding) 
											? Cpl_Net.Main.polar(end1, -Cpl_Net.Main.gAng((Math.PI - dp1)), widthNextLeft) 
											: new Cpl_Net.Point3d(end1)).transformBy(mtxOld), vx, vy, vz);
							partWidth = Cpl_Net.Main.gVlExtmaxX(outl, dp0);
							partDepth = Cpl_Net.Main.gVlExtmaxY(outl, dp0);
							if (((bstair != false) 
										&& (bStep != false))) {
								// The left line is the reversed stairwell arc, present only with a
								// stairwell and a following item. The right line is end0 to pt3 to
								// vtxOut.
								vlLeft = new Cpl_Net.VertexArray(outl.getVertex(4).revert());
								vlInnerArrive = new Cpl_Net.VertexArray(vlLeft);
							}
							vlRight = new Cpl_Net.VertexArray(outl.getVertex(1));
							vlRight.append(outl.getVertex(2));
							vlOuterArrive = new Cpl_Net.VertexArray(vlRight);
							if ((bStep == false)) {
								pt = new Cpl_Net.Vertex(vtxOut, end1).mid();
							}
							if ((blanding != false)) {
								if (((bstair != false) 
											&& (bStep != false))) {
									vlLeft.offset((-widthPrevLeft));
								}
								// The right line's two vertices move by widthPrevRight and, when a
								// step follows, the second one also by widthPrevRight.
								vlRight.offset(widthPrevRight, ((bStep) 
											? widthPrevRight 
											: 0.0));
								if (((bstair 
											&& (bStep != false) 
											&& (widthPrevLeft != 0.0)) 
											&& (widthPrevLeft != beamWidth))) {
									vlInnerSteps = new Cpl_Net.VertexArray(vlLeft);
									vlInnerSteps.offset(beamWidth);
								}
								if (((widthPrevRight != 0.0) 
											&& (widthPrevRight != beamWidth))) {
									vlOuterSteps = new Cpl_Net.VertexArray(vlRight);
									vlOuterSteps.offset((-beamWidth), (((widthNextRight != 0.0) 
												&& (widthNextRight != beamWidth)) 
												? (-beamWidth) 
												: 0.0));
								}
							}
						}
					}
					else {
						// The default corner platform is at least as deep as the narrower of its
						// two widths. For example, depth 0.8 with widths 1.0 and 0.9 becomes 0.9.
						depth = Math.Max( depth, Math.Min( platformWidth, platformWidthNext ) );
						bool barch = false;
						double stairWell = 0.0;
						obj.lobjGet(new object[] {
									"C",
									iStep,
									"STAIRWELL"}, ref stairWell);
						obj.lobjGet(new object[] {
									"C",
									iStep,
									"IS_ARCH"}, ref barch);
						// dref is the distance from the corner to the inner turning point: half
						// the stairwell, or the full stairwell when it is an arch, plus on a
						// landing half the sum of the previous and next string widths on the
						// turning side. For example, stairwell 0.2, no arch, landing, right widths
						// 0.05 and 0.05 give 0.1 + 0.05 = 0.15.
						double dref = stairWell;
						if (barch == false) {
							dref *= 0.5;
						}
						if ((blanding != false)) {
							dref += ((((side == "R"))) 
										? (widthPrevRight + widthNextRight) 
										: (widthPrevLeft + widthNextLeft)) * 0.5;
						}
						int beamCounter = 1;
						bool beambar = false;
						// beambar is false only when BEAM COUNTER reads 0. A counter that cannot
						// be read counts as present.
						if (((obj.lobjGet(new object[] {
									"C",
									iStep,
									"BEAM",
									"COUNTER"}, ref beamCounter) == false) 
									|| (beamCounter != 0))) {
							beambar = true;
						}
						if ((side == "R")) {
							double bulge = ((barch) 
										? -Cpl_Net.Main.gAngBulg( dir ) 
										: 0.0);
							// dp0 is the mitre direction at half the turn, dp01 the direction from
							// the centre to vtxIn and vtxOut, and dp1 the direction of the line
							// through vtxOut.
							double dp0 = Cpl_Net.Main.gAng((1.5707963267948966 - (0.5 * dir)));
							double dp01 = Cpl_Net.Main.gAng((Math.PI - dir));
							double dp1 = Cpl_Net.Main.gAng((1.5707963267948966 - dir));
							Cpl_Net.Point3d end1 = new Cpl_Net.Point3d(step00);
							Cpl_Net.Point3d end0 = new Cpl_Net.Point3d(end1);
							end0.x += platformWidth;
							Cpl_Net.Point3d vtx0 = new Cpl_Net.Point3d(end0);
							vtx0.x += dref;
							Cpl_Net.Point3d vtxIn = Cpl_Net.Main.polar(vtx0, dp01, dref);
							Cpl_Net.Point3d vtxOut = Cpl_Net.Main.polar(vtx0, dp01, ((platformWidthNext + dref) 
											+ ((((blanding) 
															&& !(bStep)) 
											? widthPrevLeft 
											: 0.0))));
							// tmp2 lies at depth from end0 across the mitre direction, reduced on
							// a landing by widthPrevRight and by beamWidth when beambar is set.
							// The mitre line through tmp2 along dp0 meets the dp1 line through
							// vtxOut at tmp and the vertical through end1 at tmp3.
							Cpl_Net.Point3d tmp2 = Cpl_Net.Main.polar(end0, (dp0 + 1.5707963267948966), ((depth - ((blanding) 
												? widthPrevRight 
												: 0.0)) 
											- ((blanding && beambar) 
											? beamWidth 
											: 0.0)));
							Cpl_Net.Point3d tmp = new Cpl_Net.Point3d();
							Cpl_Net.Point3d tmp3 = new Cpl_Net.Point3d();
							Cpl_Net.Main.inters(tmp2, Cpl_Net.Main.polar(tmp2, dp0, 1.0), vtxOut, Cpl_Net.Main.polar(vtxOut, dp1, 1.0), false, ref tmp);
							Cpl_Net.Main.inters(tmp2, Cpl_Net.Main.polar(tmp2, dp0, 1.0), end1, end1.move(Cpl_Net.Vector3d.kYAxis), false, ref tmp3);
							outl = new Cpl_Net.VertexArray(new Cpl_Net.Vertex(end1, end0));
							outl.append(vtxIn, bulge);
							outl.append(vtxOut);
							// If segments vtxOut-tmp and end1-tmp3 cross inside both, the single
							// crossing replaces both corners, giving a five-vertex outline.
							// Otherwise both are added, giving six; later code tests outl.len() ==
							// 6 to tell the shapes apart.
							Cpl_Net.Point3dArray vtxIntr = new Cpl_Net.Vertex(vtxOut, tmp).intersectWith(new Cpl_Net.Vertex(end1, tmp3), IntFlag.VERTEXINT_INSIDE);
							if ((vtxIntr.len() == 1)) {
								outl.append(vtxIntr.getPt(0));
							}
							else {
								outl.append(tmp);
								outl.append(tmp3);
							}
							outl.append(end1);
							if ((blanding != false)) {
								vlOutlineStep = new Cpl_Net.VertexArray(outl);
								if ((bStep != false)) {
									string next_start_step = "";
									if ((d99 != 0.0) 
												&& (obj.get(new object[] {
													"C",
													(iStep + 1),
													"START",
													"STEP"}, ref next_start_step) 
												&& (next_start_step == "S"))) {
										Cpl_Net.Vertex vtx0x = outl.getVertex(2).revert();
										Cpl_Net.Vertex vtxOutx = new Cpl_Net.Vertex(vtx0x).offset((-d99)).revert();
										Cpl_Net.VertexArray vlBnd = new Cpl_Net.VertexArray(vtx0x);
										vlBnd.append(vtxOutx.p1);
										vlBnd.append(vtxOutx);
										vlBnd.append(vtx0x.p1);
										Cpl_Net.Vertex3Array vlsBnd = new Cpl_Net.Vertex3Array();
										if (Cpl_Net.Main.gRegionUnion(new Cpl_Net.Vertex2Array(outl), new Cpl_Net.Vertex2Array(vlBnd), ref vlsBnd)) {
											vlOutlineStep = vlsBnd.getVertex2Array(0).getVertexArray(0);
										}
									}
								}
							}
							Cpl_Net.Vector3d vx = vtxIn.asVector().transformBy(mtxOld).sum(vtxOut.asVector().transformBy(mtxOld).scale(-1)).normalize();
							Cpl_Net.Vector3d vz = new Cpl_Net.Vector3d(Cpl_Net.Vector3d.kZAxis);
							Cpl_Net.Vector3d vy = vz.multiply(vx).normalize();
							mtx.setCoordSystem(((blanding) 
											? Cpl_Net.Main.polar(vtxOut, dp01, widthNextLeft) 
											: new Cpl_Net.Point3d(vtxOut)).transformBy(mtxOld), vx, vy, vz);
							partWidth = Cpl_Net.Main.gVlExtmaxX(outl, dp0);
							partDepth = Cpl_Net.Main.gVlExtmaxY(outl, dp0);
							// The right line is the end0-to-vtxIn edge. The left line is taken
							// from the vtxOut side back to end1 (two or three vertices) and
							// reverted.
							vlRight = new Cpl_Net.VertexArray(outl.getVertex(1));
							vlLeft = new Cpl_Net.VertexArray(outl.getVertex(3));
							vlLeft.append(outl.getVertex(4));
							if ((outl.len() == 6)) {
								vlLeft.append(outl.getVertex(5));
							}
							vlLeft.revert();
							vlInnerArrive = new Cpl_Net.VertexArray(vlLeft);
							vlOuterArrive = new Cpl_Net.VertexArray(vlRight);
							if ((bStep == false)) {
								pt = new Cpl_Net.Vertex(vtxIn, vtxOut).mid();
							}
							if ((blanding != false)) {
								// Only when the next item's BEAM SIDE is "BOTH" or "RIGHT" are the
								// right VL0 line offset and a right string line built.
								bool bbeam = false;
								string stmp = "";
								if ((obj.lobjGet(new object[] {
											"C",
											(iStep + 1),
											"BEAM",
											"SIDE"}, ref stmp) 
											&& ((stmp == "BOTH") 
											|| (stmp == "RIGHT")))) {
									bbeam = true;
								}
								if ((bbeam != false)) {
									vlRight.offset(widthPrevRight);
								}
								// The offset values line up with the left line's vertices. The
								// first moves by -widthPrevLeft, the middle one by -beamWidth when
								// beambar is set (six-vertex shape only), and the last by
								// -widthNextLeft when a step follows.
								if ((outl.len() == 6)) {
									vlLeft.offset((-widthPrevLeft), 
												((beambar) 
												? (-beamWidth) 
												: 0.0), ((bStep) 
												? (-widthNextLeft) 
												: 0.0));
								}
								else {
									vlLeft.offset((-widthPrevLeft), ((bStep) 
												? (-widthNextLeft) 
												: 0.0));
								}
								if (((widthPrevLeft != 0.0) 
											&& (widthPrevLeft != beamWidth))) {
									vlInnerSteps = new Cpl_Net.VertexArray(vlLeft);
									vlInnerSteps.offset(beamWidth, ((beambar) 
												? beamWidth 
												: 0.0), (((widthNextLeft != 0.0) 
												&& (widthNextLeft != beamWidth)) 
												? beamWidth 
												: 0.0));
								}
								if (((bbeam 
											&& (widthPrevRight != 0.0)) 
											&& (widthPrevRight != beamWidth))) {
									vlOuterSteps = new Cpl_Net.VertexArray(vlRight);
									vlOuterSteps.offset((-beamWidth));
								}
							}
						}
						else {
							double bulge = ((barch) 
										? -Cpl_Net.Main.gAngBulg( dir ) 
										: 0.0);
							// This mirrors the right side. dp01 equals dir, the centre lies left
							// of end1 by dref, and the mitre corner is cut against the vertical
							// through end0.
							double dp0 = Cpl_Net.Main.gAng((1.5707963267948966 + (0.5 * dir)));
							double dp01 = dir;
							double dp1 = Cpl_Net.Main.gAng((1.5707963267948966 + dir));
							Cpl_Net.Point3d end1 = new Cpl_Net.Point3d(step00);
							Cpl_Net.Point3d end0 = new Cpl_Net.Point3d(end1);
							end0.x += platformWidth;
							Cpl_Net.Point3d vtx0 = new Cpl_Net.Point3d(end1);
							vtx0.x -= dref;
							Cpl_Net.Point3d vtxIn = Cpl_Net.Main.polar(vtx0, dp01, dref);
							Cpl_Net.Point3d vtxOut = Cpl_Net.Main.polar(vtx0, dp01, ((platformWidthNext + dref) 
											+ ((((blanding) 
															&& !(bStep)) 
											? widthPrevRight 
											: 0.0))));
							Cpl_Net.Point3d tmp2 = Cpl_Net.Main.polar(end1, (dp0 - 1.5707963267948966), ((depth - ((blanding) 
												? widthPrevLeft 
												: 0.0)) 
											- ((blanding && beambar) 
											? beamWidth 
											: 0.0)));
							Cpl_Net.Point3d tmp3 = new Cpl_Net.Point3d();
							Cpl_Net.Point3d tmp = new Cpl_Net.Point3d();
							Cpl_Net.Main.inters(tmp2, Cpl_Net.Main.polar(tmp2, dp0, 1.0), vtxOut, Cpl_Net.Main.polar(vtxOut, dp1, 1.0), false, ref tmp);
							Cpl_Net.Main.inters(tmp2, Cpl_Net.Main.polar(tmp2, dp0, 1.0), end0, end0.move(Cpl_Net.Vector3d.kYAxis), false, ref tmp3);
							outl = new Cpl_Net.VertexArray(new Cpl_Net.Vertex(end1, end0));
							// A single crossing of segments end0-tmp3 and vtxOut-tmp replaces both
							// corners, as on the right side. The outline then ends vtxOut, vtxIn,
							// and an arc back to end1.
							Cpl_Net.Point3dArray vtxIntr = new Cpl_Net.Vertex(end0, tmp3).intersectWith(new Cpl_Net.Vertex(vtxOut, tmp), IntFlag.VERTEXINT_INSIDE);
							if ((vtxIntr.len() == 1)) {
								outl.append(vtxIntr.getPt(0));
							}
							else {
								outl.append(tmp3);
								outl.append(tmp);
							}
							outl.append(vtxOut);
							outl.append(vtxIn);
							outl.append(end1, bulge);
							if ((blanding != false)) {
								vlOutlineStep = new Cpl_Net.VertexArray(outl);
								if ((bStep != false)) {
									string next_start_step = "";
									if ((d99 != 0.0) 
												&& (obj.get(new object[] {
													"C",
													(iStep + 1),
													"START",
													"STEP"}, ref next_start_step) 
												&& (next_start_step == "S"))) {
										// The vtxOut-to-vtxIn edge is at index 4 in the six-vertex
										// outline and at index 3 in the five-vertex one.
										Cpl_Net.Vertex vtx0x = outl.getVertex(((outl.len() == 6) ? 4 : 3)).revert();
										Cpl_Net.Vertex vtxOutx = new Cpl_Net.Vertex(vtx0x).offset((-d99)).revert();
										Cpl_Net.VertexArray vlBnd = new Cpl_Net.VertexArray(vtx0x);
										vlBnd.append(vtxOutx.p1);
										vlBnd.append(vtxOutx);
										vlBnd.append(vtx0x.p1);
										Cpl_Net.Vertex3Array vlsBnd = new Cpl_Net.Vertex3Array();
										if (Cpl_Net.Main.gRegionUnion(new Cpl_Net.Vertex2Array(outl), new Cpl_Net.Vertex2Array(vlBnd), ref vlsBnd)) {
											vlOutlineStep = vlsBnd.getVertex2Array(0).getVertexArray(0);
										}
									}
								}
							}
							Cpl_Net.Vector3d vx = vtxOut.asVector().transformBy(mtxOld).sum(vtxIn.asVector().transformBy(mtxOld).scale(-1)).normalize();
							Cpl_Net.Vector3d vz = new Cpl_Net.Vector3d(Cpl_Net.Vector3d.kZAxis);
							Cpl_Net.Vector3d vy = vz.multiply(vx).normalize();
							// The x axis points from vtxIn to vtxOut. On a landing, the origin
							// vtxIn is moved by -widthNextLeft along dir.
							mtx.setCoordSystem(((blanding) 
											? Cpl_Net.Main.polar(vtxIn, dp01, -widthNextLeft) 
											: new Cpl_Net.Point3d(vtxIn)).transformBy(mtxOld), vx, vy, vz);
							partWidth = Cpl_Net.Main.gVlExtmaxX(outl, dp0);
							partDepth = Cpl_Net.Main.gVlExtmaxY(outl, dp0);
							// The left line is the last outline vertex reversed, from end1 to
							// vtxIn. The right line runs from end0 through the mitre corner or
							// corners to vtxOut.
							vlLeft = new Cpl_Net.VertexArray(outl.getVertex(-1).revert());
							vlRight = new Cpl_Net.VertexArray(outl.getVertex(1));
							vlRight.append(outl.getVertex(2));
							if ((outl.len() == 6)) {
								vlRight.append(outl.getVertex(3));
							}
							vlInnerArrive = new Cpl_Net.VertexArray(vlLeft);
							vlOuterArrive = new Cpl_Net.VertexArray(vlRight);
							if ((bStep == false)) {
								pt = new Cpl_Net.Vertex(vtxOut, vtxIn).mid();
							}
							if ((blanding != false)) {
								bool bbeam = false;
								string stmp = "";
								if ((obj.lobjGet(new object[] {
											"C",
											(iStep + 1),
											"BEAM",
											"SIDE"}, ref stmp) 
											&& ((stmp == "BOTH") 
											|| (stmp == "LEFT")))) {
									bbeam = true;
								}
								// Only when the next item's BEAM SIDE is "BOTH" or "LEFT" are the
								// left VL0 line offset and a left string line built.
								if ((bbeam != false)) {
									vlLeft.offset((-widthPrevLeft));
								}
								if ((outl.len() == 6)) {
									vlRight.offset(widthPrevRight, 
												((beambar) 
												? beamWidth 
												: 0.0), ((bStep) 
												? widthNextRight 
												: 0.0));
								}
								else {
									vlRight.offset(widthPrevRight, ((bStep) 
												? widthNextRight 
												: 0.0));
								}
								if (((bbeam 
											&& (widthPrevLeft != 0.0)) 
											&& (widthPrevLeft != beamWidth))) {
									vlInnerSteps = new Cpl_Net.VertexArray(vlLeft);
									vlInnerSteps.offset(beamWidth);
								}
								if (((widthPrevRight != 0.0) 
											&& (widthPrevRight != beamWidth))) {
									vlOuterSteps = new Cpl_Net.VertexArray(vlRight);
									vlOuterSteps.offset((-beamWidth), 
												((beambar) 
												? (-beamWidth) 
												: 0.0), (((widthNextRight != 0.0) 
												&& (widthNextRight != beamWidth)) 
												? (-beamWidth) 
												: 0.0));
								}
							}
						}
					}
					// Only the parts computed by the chosen branch are written; null parts are
					// skipped.
					if (( vlInnerSteps  != null )) {
						itStep.set(new string[] {
									"LEFT",
									"VL_STRING"}, vlInnerSteps);
					}
					if (( vlOuterSteps  != null )) {
						itStep.set(new string[] {
									"RIGHT",
									"VL_STRING"}, vlOuterSteps);
					}
					if (( outl  != null )) {
						itStep.set("OUTL", outl);
					}
					if (( vlLeft  != null )) {
						itStep.set(new string[] {
									"LEFT",
									"VL0"}, vlLeft);
					}
					if (( vlInnerArrive  != null )) {
						itStep.set(new string[] {
									"LEFT",
									"VL"}, vlInnerArrive);
					}
					if (( vlRight  != null )) {
						itStep.set(new string[] {
									"RIGHT",
									"VL0"}, vlRight);
					}
					if (( vlOuterArrive  != null )) {
						itStep.set(new string[] {
									"RIGHT",
									"VL"}, vlOuterArrive);
					}
					// A platform has the same START and END HEIGHT, because height is not advanced
					// for it.
					itStep.set("WIDTH", partWidth);
					itStep.set("DEPTH", partDepth);
					itStep.set(new string[] {
								"END",
								"HEIGHT"}, height);
					itStep.set(new string[] {
								"START",
								"HEIGHT"}, height);
					itStep.set("MTX", mtxOld);
					itStep.set(new string[] {
								"END",
								"MTX"}, mtx);
					if (( pt  != null )) {
						itStep.set(new string[] {
									"END",
									"POINT"}, pt);
					}
					// The landing step outline is written as the first step's VL.
					if (( vlOutlineStep  != null )) {
						itStep.set(new object[] {
									"STEP",
									1,
									"VL"}, vlOutlineStep);
					}
				}
				// Every integer directory item that reaches this point is stored under its own
				// number. For a TYPE not handled above, itStep is still null and that null is
				// passed to set.
				itBuild.set(new object[] {
							"C",
							iStep}, itStep);
			}
			tol.reset();
			// The result is stored in the configuration under "*STAIR_CALC*" before it is
			// returned.
			Cpl_Net.Main.cfgSet( "*STAIR_CALC*", itBuild );
			return itBuild;
		}
	}
}
