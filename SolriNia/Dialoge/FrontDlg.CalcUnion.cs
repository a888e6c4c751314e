/*
 * Rebuilds the front-view geometry in erg after cells of the obj grid have been joined. For each
 * integer-keyed FIELD, KNEWALL and HEADWALL cell, it merges the VL outlines of the grid cells it
 * covers into one outline stored at the cell's base column and row, and clears the covered cells.
 * From that outline it derives new DLO outlines (for fields also PANEL and the centroid PX) by
 * offsetting it by member widths, glass values, insets, gaps and receptor deductions. The mullions
 * inside a joined cell have their AXIS lines and VLL outlines cut back, and inner transoms are
 * flagged with IS_TRANSOM 0. Afterwards the sill and head are either rebuilt as pieces between
 * mullions (STORE style) or cut and flagged where cells have none, and two mullion correction
 * calls run on the finished result.
 */
using SolriNia.Basics;
using Cpl_Net;
using System;
using System.Collections;

namespace SolriNia.Dialoge
{
	public partial class FrontDlg : CplForm
	{
		/// <summary>
		/// Reads its settings from obj and reads and rewrites erg; nothing is returned, so callers
		/// see the result only in erg. The stages run in a fixed order because later stages read
		/// erg entries that earlier stages may have rewritten: knewalls and headwalls union the
		/// FIELD VL entries after the field stage, and the head stage reads the DLO outlines
		/// written above.
		/// </summary>
		public static void cpl_front_calc_union(DtaFilePointer obj, ref DataItem erg)
		{
			// A null obj or erg leaves erg untouched.
			if(obj == null || erg == null) return;
			bool haveLeftRec = false;
			// haveLeftRec holds the sill NBR flag and haveRightRec the head NBR flag; the found
			// flags in the ...2 variables are not used, so a missing entry leaves false and
			// switches off all sill or head handling below.
			bool haveLeftRec2 = obj.lobjGet(new Object[] { "TRANSOM", "SILL", "NBR" }, ref haveLeftRec);
			bool haveRightRec = false;
			bool haveRightRec2 = obj.lobjGet(new Object[] { "TRANSOM", "HEAD", "NBR" }, ref haveRightRec);
			bool isDiffHeadInset = false;
			bool isDiffSillInset = false;
			double headZE = 0.0;
			double headZL = 0.0;
			double headGl = 0.0;
			double sillZE = 0.0;
			double sillZL = 0.0;
			double sillGl = 0.0;
			// Head values: a STORE style sets isDiffHeadInset, and then the inset headZE stays 0;
			// headZL and headGl are the width and glass value of the first head entry in erg.
			if(haveRightRec)
			{
				string stringHeadStyle = "";
				bool hasHeadStyle = obj.lobjGet(new Object[] { "TRANSOM", "HEAD", "STYLE" }, ref stringHeadStyle);
				isDiffHeadInset = (stringHeadStyle == "STORE");
				if(!isDiffHeadInset)
				{
					// Only a non-STORE head has its inset read, so every later test on headZE sees
					// 0 for a STORE head.
					bool hasHeadInset = obj.lobjGet(new Object[] { "TRANSOM", "HEAD", "INSET" }, ref headZE);
				}
				bool hasHeadWidth = erg.get(new Object[] { "HEAD", 0, "WIDTH" }, ref headZL);
				bool hasHeadGlass = erg.get(new Object[] { "HEAD", 0, "GLASS" }, ref headGl);
			}
			// Sill values are read the same way, but sillZE is read even for a STORE sill, because
			// the STORE sill rebuild at the end offsets the frame outline by -sillZE.
			if(haveLeftRec)
			{
				string stringSillStyle = "";
				bool hasSillStyle = obj.lobjGet(new Object[] { "TRANSOM", "SILL", "STYLE" }, ref stringSillStyle);
				isDiffSillInset = (stringSillStyle == "STORE");
				bool hasSillInset = obj.lobjGet(new Object[] { "TRANSOM", "SILL", "INSET" }, ref sillZE);
				// sillZL and sillGl come from the first sill entry in erg and stay 0 when missing.
				bool hasSillWidth = erg.get(new Object[] { "SILL", 0, "WIDTH" }, ref sillZL);
				bool hasSillGlass = erg.get(new Object[] { "SILL", 0, "GLASS" }, ref sillGl);
			}
			// num ends as the largest integer key under erg MULLION, the index of the last
			// mullion. With keys 0, 1, 2, 3 it is 3, and with no MULLION directory it stays 0. It
			// caps every right-edge mullion index below, and a span whose right mullion equals num
			// touches the right frame side.
			int num = 0;
			DataKey dataKey = new DataKey();
			dataKey.set("MULLION");
			DataItem mullionDir = erg.get(dataKey);
			object[] mullionKeys = new object[0];
			if(mullionDir != null && mullionDir.isDir())
			{
				mullionDir.getKeyList(ref mullionKeys);
				object[] mullionKeyArray = mullionKeys;
				for(int i = 0; i < mullionKeyArray.Length; i++)
				{
					object mullionKey = mullionKeyArray[i];
					// Non-integer keys are skipped so named entries in the directory do not affect
					// the maximum.
					if(mullionKey.GetType() == typeof(int) && num < (int)mullionKey)
					{
						num = (int)mullionKey;
					}
				}
			}
			int sillDivi = 0;
			// sillDivi is the number of intermediate transoms. A row whose index is below it is
			// topped by an intermediate transom, and a row at or above it reaches the head. With
			// sillDivi 2, rows 0 and 1 end at transoms 0 and 1, and row 2 ends at the head.
			bool sillDivi2 = obj.lobjGet(new Object[] { "TRANSOM", "INT", "NBR" }, ref sillDivi);
			double gapHeadFrame = 0.0;
			double gapSillFrame = 0.0;
			double gapLeftFrame = 0.0;
			double gapRightFrame = 0.0;
			// Frame gaps per side. The sill and head gaps feed the knewall and headwall offsets,
			// and the left and right gaps widen knewall and headwall outlines that touch the frame
			// sides.
			bool gapHeadFrame2 = obj.lobjGet(new Object[] { "GAP", "HEAD" }, ref gapHeadFrame);
			bool gapSillFrame2 = obj.lobjGet(new Object[] { "GAP", "SILL" }, ref gapSillFrame);
			bool gapLeftFrame2 = obj.lobjGet(new Object[] { "GAP", "LEFT" }, ref gapLeftFrame);
			bool gapRightFrame2 = obj.lobjGet(new Object[] { "GAP", "RIGHT" }, ref gapRightFrame);
			bool recHead = false;
			bool recSill = false;
			bool recLeft = false;
			bool recRight = false;
			double recHeadZ = 0.0;
			double recSillZ = 0.0;
			double recLeftZ = 0.0;
			double recRightZ = 0.0;
			// Each receptor deduction is read only when its NBR flag is set, so an absent receptor
			// adds 0 to every offset below.
			bool recHead2 = obj.lobjGet(new Object[] { "RECEPTOR", "HEAD", "NBR" }, ref recHead);
			bool recSill2 = obj.lobjGet(new Object[] { "RECEPTOR", "SILL", "NBR" }, ref recSill);
			bool recLeft2 = obj.lobjGet(new Object[] { "RECEPTOR", "LEFT", "NBR" }, ref recLeft);
			bool recRight2 = obj.lobjGet(new Object[] { "RECEPTOR", "RIGHT", "NBR" }, ref recRight);
			if(recHead)
			{
				bool recHead3 = obj.lobjGet(new Object[] { "RECEPTOR", "HEAD", "DEDUCTION" }, ref recHeadZ);
			}
			if(recSill)
			{
				bool recSill3 = obj.lobjGet(new Object[] { "RECEPTOR", "SILL", "DEDUCTION" }, ref recSillZ);
			}
			if(recLeft)
			{
				bool recLeft3 = obj.lobjGet(new Object[] { "RECEPTOR", "LEFT", "DEDUCTION" }, ref recLeftZ);
			}
			if(recRight)
			{
				bool recRight3 = obj.lobjGet(new Object[] { "RECEPTOR", "RIGHT", "DEDUCTION" }, ref recRightZ);
			}
			// dataKey is the one lookup key reused for every single-level directory access here,
			// and it is set again before each use.
			dataKey.set("FIELD");
			DataItem fieldDir = obj.get(dataKey);
			object[] fieldKeys = new object[0];
			if(fieldDir != null && fieldDir.isDir())
			{
				fieldDir.getKeyList(ref fieldKeys);
			}
			// Outer keys of obj FIELD are columns and inner keys are rows; both levels skip
			// non-integer keys and entries that are not directories.
			for(int fieldI = 0; fieldI < fieldKeys.Length; fieldI++)
			{
				if(fieldKeys[fieldI].GetType() != typeof(int))
				{
					continue;
				}
				int spanCol = (int)fieldKeys[fieldI];
				dataKey.set(fieldKeys[fieldI]);
				DataItem fieldVertDir = fieldDir.get(dataKey);
				if(fieldVertDir == null || !fieldVertDir.isDir())
				{
					continue;
				}
				object[] fieldHorzKeys = new object[0];
				fieldVertDir.getKeyList(ref fieldHorzKeys);
				for(int fieldHorzI = 0; fieldHorzI < fieldHorzKeys.Length; fieldHorzI++)
				{
					if(fieldHorzKeys[fieldHorzI].GetType() != typeof(int))
					{
						continue;
					}
					int spanRow = (int)fieldHorzKeys[fieldHorzI];
					dataKey.set(fieldHorzKeys[fieldHorzI]);
					DataItem fieldCell = fieldVertDir.get(dataKey);
					if(fieldCell == null || !fieldCell.isDir())
					{
						continue;
					}
					// HOR and VER are how many grid columns and rows the cell covers; if missing
					// they stay 0, the union loops do nothing, and the cell's erg entries are left
					// as they were.
					int numHz = 0;
					int numVr = 0;
					fieldCell.get("HOR", ref numHz);
					fieldCell.get("VER", ref numVr);
					bool isSill = false;
					bool isHead = false;
					fieldCell.get("IS_SILL", ref isSill);
					fieldCell.get("IS_HEAD", ref isHead);
					bool isEx = false;
					bool isExFull = false;
					int transomCont = 1;
					// Continuity defaults to true: it is false only when IS_TRANSOM_CONT exists
					// and equals 0.
					bool isTransomCont = (!fieldCell.get("IS_TRANSOM_CONT", ref transomCont) || transomCont != 0);
					// numMulNbr is the right-edge mullion of the span, capped at num; a cell at
					// column 1 spanning 2 columns with num 4 gives mullion 3, while with num 2 it
					// is clamped to 2.
					int numMulNbr = Math.Min(spanCol + numHz, num);
					fieldCell.get("IS_EXTEND", ref isEx);
					if(isEx)
					{
						// IS_EXTEND_FULL is read only for extended cells, so isExFull stays false
						// otherwise.
						fieldCell.get("IS_EXTEND_FULL", ref isExFull);
					}
					// numHoriMaxNbr is the top row the cell covers, for example row 1 spanning 2
					// rows gives 2. numHoriNbrBefore is the row of the transom below the cell,
					// with row 0 clamped to 0 because that edge is the sill.
					int numHoriMaxNbr = spanRow + numVr - 1;
					int numHoriNbrBefore = (spanRow == 0 ? 0 : spanRow - 1);
					// Each covered grid cell's VL is merged into unionV2a in turn. If a union call
					// fails, the outline collected so far is kept and that cell's outline is left
					// out.
					Vertex2Array unionV2a = new Vertex2Array();
					for(int numHzI = 0; numHzI < numHz; numHzI++)
					{
						for(int numVrJ = 0; numVrJ < numVr; numVrJ++)
						{
							VertexArray vaTmp = new VertexArray();
							if(erg.get(new Object[] { "FIELD", spanCol + numHzI, spanRow + numVrJ, "VL" }, ref vaTmp))
							{
								if(unionV2a.len() == 0)
								{
									unionV2a.append(vaTmp);
								}
								else
								{
									Vertex3Array unionV3a = new Vertex3Array();
									// Only the first outline of the union result is carried on, so
									// a union that falls apart into separate regions keeps just
									// one of them.
									if(Main.gRegionUnion(unionV2a, new Vertex2Array(vaTmp), ref unionV3a))
									{
										unionV2a = unionV3a.getVertex2Array(0);
									}
								}
							}
							// All four entries of every covered cell are cleared, including the
							// base cell. A single unjoined cell is therefore recomputed as well,
							// and if no outline was found the base cell is left without VL, DLO,
							// PANEL and PX.
							erg.set(new Object[] { "FIELD", spanCol + numHzI, spanRow + numVrJ, "VL" }, null);
							erg.set(new Object[] { "FIELD", spanCol + numHzI, spanRow + numVrJ, "PX" }, null);
							erg.set(new Object[] { "FIELD", spanCol + numHzI, spanRow + numVrJ, "DLO" }, null);
							erg.set(new Object[] { "FIELD", spanCol + numHzI, spanRow + numVrJ, "PANEL" }, null);
						}
					}
					if(unionV2a.len() > 0 && unionV2a.getVertexArray(0).len() > 0)
					{
						// gVlNormal is applied before storing, so the merged VL and every outline
						// offset from it start from the normalised form.
						VertexArray spanVl = unionV2a.getVertexArray(0);
						spanVl = Main.gVlNormal(spanVl);
						erg.set(new Object[] { "FIELD", spanCol, spanRow, "VL" }, spanVl);
						// The top member is an intermediate transom while the top row is below
						// sillDivi, otherwise the head. Transom width and glass are always taken
						// from column 0 of erg TRANSOM, whatever column the span starts in.
						string topMember = (numHoriMaxNbr < sillDivi ? "INT" : "HEAD");
						double topWidth = 0.0;
						double topGlass = 0.0;
						if(topMember == "INT")
						{
							erg.get(new Object[] { "TRANSOM", 0, numHoriMaxNbr, "WIDTH" }, ref topWidth);
							erg.get(new Object[] { "TRANSOM", 0, numHoriMaxNbr, "GLASS" }, ref topGlass);
						}
						else
						{
							// Head values count only for a cell marked IS_HEAD when a head exists;
							// otherwise topWidth and topGlass stay 0 and the head side is governed
							// by headOffset.
							if(isHead && haveRightRec)
							{
								topWidth = headZL;
								topGlass = headGl;
							}
						}
						// The bottom member is the sill for row 0 and otherwise the transom below,
						// read at column 0; the sill width and glass count only for an IS_SILL
						// cell.
						string bottomMember = (spanRow == 0 ? "SILL" : "INT");
						double bottomWidth = 0.0;
						double bottomGlass = 0.0;
						if(bottomMember == "INT")
						{
							erg.get(new Object[] { "TRANSOM", 0, numHoriNbrBefore, "WIDTH" }, ref bottomWidth);
							erg.get(new Object[] { "TRANSOM", 0, numHoriNbrBefore, "GLASS" }, ref bottomGlass);
						}
						else
						{
							if(isSill && haveLeftRec)
							{
								bottomWidth = sillZL;
								bottomGlass = sillGl;
							}
						}
						double leftMullWidth = 0.0;
						double leftMullGlass = 0.0;
						double rightMullWidth = 0.0;
						double rightMullGlass = 0.0;
						// Left mullion width and glass come from the mullion numbered spanCol;
						// missing entries give 0, so that side is not inset.
						erg.get(new Object[] { "MULLION", spanCol, "WIDTH" }, ref leftMullWidth);
						erg.get(new Object[] { "MULLION", spanCol, "GLASS" }, ref leftMullGlass);
						// numMulNbr is the mullion on the right edge of the span, while
						// spanCol is the one on the left edge.
						erg.get(new Object[] { "MULLION", numMulNbr, "WIDTH" }, ref rightMullWidth);
						erg.get(new Object[] { "MULLION", numMulNbr, "GLASS" }, ref rightMullGlass);
						// A null offset means the side is bounded by its member and gets the
						// half-width rule; a value overrides that rule. For row 0, no sill gives
						// 0, so the outline edge is kept. A sill that is present but not used by
						// this cell gives 0.5 * sillZL + sillZE, for example 0.5 * 60 + 5 = 35. An
						// IS_SILL cell keeps null.
						double? sillOffset = new Nullable<double>();
						double? headOffset = new Nullable<double>();
						if(spanRow == 0)
						{
							if(!haveLeftRec)
							{
								sillOffset = new Nullable<double>(0.0);
							}
							else
							{
								if(!isSill)
								{
									sillOffset = new Nullable<double>(0.5 * sillZL + sillZE);
								}
							}
						}
						// headOffset follows the same rule for the head but is set for every row.
						// It replaces the top argument only when the cell reaches the head row,
						// and the fifth, head-based argument always.
						if(!haveRightRec)
						{
							headOffset = new Nullable<double>(0.0);
						}
						else
						{
							if(!isHead)
							{
								headOffset = new Nullable<double>(0.5 * headZL + headZE);
							}
						}
						// A plus side grows by half its member width in spanVlPlus instead of
						// being inset. This holds for both sides when the transom runs
						// continuously through the cell. Otherwise it holds only for a
						// multi-column cell on a sill or head it is marked with, when that member
						// is flush (zero inset) and not STORE.
						bool isBottomPlus = (isTransomCont || (spanRow == 0 && numHz > 1 && haveLeftRec && isSill && !isDiffSillInset && sillZE == 0.0));
						bool isTopPlus = (isTransomCont || (numHoriMaxNbr >= sillDivi && numHz > 1 && haveRightRec && isHead && !isDiffHeadInset && headZE == 0.0));
						double sillRecDeduction = 0.0;
						double headRecDeduction = 0.0;
						// Receptor deductions are added only where the side has no member of its
						// own in this cell: row 0 not IS_SILL for the sill, and a top row at head
						// level not IS_HEAD for the head.
						if(recSill && spanRow == 0 && !isSill)
						{
							sillRecDeduction = recSillZ;
						}
						if(recHead && numHoriMaxNbr >= sillDivi && !isHead)
						{
							headRecDeduction = recHeadZ;
						}
						// spanVlPlus is the outline enlarged over the bottom and top members. It
						// is used further down to cut the interior mullion outlines of the span.
						VertexArray spanVlPlus = apply_offset(spanVl, (sillOffset.HasValue ? sillOffset.Value : (isBottomPlus ? 0.5 * bottomWidth : -0.5 * bottomWidth)) + sillRecDeduction, 0.0, ((numHoriMaxNbr >= sillDivi && headOffset.HasValue) ? headOffset.Value : (isTopPlus ? 0.5 * topWidth : -0.5 * topWidth)) + headRecDeduction, 0.0, (headOffset.HasValue ? headOffset.Value : (isTopPlus ? 0.5 * headZL : -0.5 * headZL)) + headRecDeduction);
						// The DLO is inset by half the member width on all four sides. The right
						// side uses the right-edge mullion (rightMullWidth) and the left side uses
						// the left one (leftMullWidth).
						VertexArray spanDlo = apply_offset(spanVl, (sillOffset.HasValue ? sillOffset.Value : -0.5 * bottomWidth) + sillRecDeduction, -0.5 * rightMullWidth, (numHoriMaxNbr >= sillDivi ? (headOffset.HasValue ? headOffset.Value : -0.5 * headZL) : -0.5 * topWidth) + headRecDeduction, -0.5 * leftMullWidth, (headOffset.HasValue ? headOffset.Value : -0.5 * headZL) + headRecDeduction);
						// PANEL is built like the DLO but with glass values instead of member
						// widths. A mullion of width 50 and glass 20 insets the DLO by 25 and the
						// panel by 10 on that side.
						VertexArray spanPanel = apply_offset(spanVl, (sillOffset.HasValue ? sillOffset.Value : -0.5 * bottomGlass) + sillRecDeduction, -0.5 * rightMullGlass, (numHoriMaxNbr >= sillDivi ? (headOffset.HasValue ? headOffset.Value : -0.5 * headGl) : -0.5 * topGlass) + headRecDeduction, -0.5 * leftMullGlass, (headOffset.HasValue ? headOffset.Value : -0.5 * headGl) + headRecDeduction);
						// DLO and PANEL are written only at the base cell; the other covered cells
						// were cleared above.
						erg.set(new Object[] { "FIELD", spanCol, spanRow, "DLO" }, spanDlo);
						erg.set(new Object[] { "FIELD", spanCol, spanRow, "PANEL" }, spanPanel);
						Point3d panelCentroid = new Point3d();
						Statics panelStatics = new Statics();
						// The panel outline is turned into points and its statics give the
						// centroid ps. If gPlStatics fails, PX is stored as a default Point3d.
						Point3dArray panelPts = spanPanel.pts(true, 0.01);
						if(Main.gPlStatics(panelPts, ref panelStatics))
						{
							panelCentroid = new Point3d(panelStatics.ps);
						}
						erg.set(new Object[] { "FIELD", spanCol, spanRow, "PX" }, panelCentroid);
						// spanVl becomes the outline used to clip the inner mullions. It is
						// enlarged on the bottom and top edges only where those members run
						// continuously, and is left on the axis otherwise.
						spanVl = apply_offset(spanVl, sillOffset.HasValue ? sillOffset.Value : (isBottomPlus ? 0.0 : -0.5 * bottomWidth), 0.0, (numHoriMaxNbr >= sillDivi && headOffset.HasValue) ? headOffset.Value : (isTopPlus ? 0.0 : -0.5 * topWidth), 0.0, headOffset.HasValue ? headOffset.Value : 0.0);
						// With a continuous transom across several columns, the bottom and top
						// members are merged into one piece over the span by
						// cpl_front_calc_transom_union. A STORE sill or head is left out here
						// because it is rebuilt separately at the end.
						if(isTransomCont && numHz > 1)
						{
							if(bottomMember != "SILL" || !isDiffSillInset)
							{
								cpl_front_calc_transom_union(ref erg, bottomMember, numHoriNbrBefore, spanCol, numHz);
							}
							if(topMember != "HEAD" || !isDiffHeadInset)
							{
								cpl_front_calc_transom_union(ref erg, topMember, numHoriMaxNbr, spanCol, numHz);
							}
						}
						// Offsets 1 to numHz - 1 are the interior mullions of the span; the edge
						// mullions at offsets 0 and numHz are not clipped here, and a
						// single-column cell has none.
						for(int mullOffset = 1; mullOffset < numHz; mullOffset++)
						{
							bool isMullionAbove = false;
							// The base cell in the row above the span, in the column left of this
							// mullion, decides whether the mullion carries on upward.
							int[] aboveCell = cpl_front_cell_base(obj, "FIELD", spanCol + mullOffset - 1, numHoriMaxNbr + 1);
							if(aboveCell != null && aboveCell.Length == 2)
							{
								int aboveHor = 1;
								bool hasAboveHor = obj.lobjGet(new Object[] { "FIELD", aboveCell[0], aboveCell[1], "HOR" }, ref aboveHor);
								if(hasAboveHor)
								{
									// That cell counts only if it also spans across this mullion.
									// The mullion is then treated as continuing above when exactly
									// one of the two cells has a continuous transom.
									if(aboveCell[0] + aboveHor - 1 >= spanCol + mullOffset)
									{
										// transomCont is reused as the out value; isTransomCont
										// for the current cell was already computed, so it is not
										// affected.
										bool isAboveTransomCont = (!obj.lobjGet(new Object[] { "FIELD", aboveCell[0], aboveCell[1], "IS_TRANSOM_CONT" }, ref transomCont) || transomCont != 0);
										isMullionAbove = ((isTransomCont && !isAboveTransomCont) || (!isTransomCont && isAboveTransomCont));
									}
								}
							}
							// When isMullionAbove is set, the clip outline grows upward by half
							// topWidth and half headZL, so the pieces removed below reach that
							// much further up.
							VertexArray mullClipVl = (isMullionAbove ? apply_offset(spanVl, 0.0, 0.0, 0.5 * topWidth, 0.0, 0.5 * headZL) : spanVl);
							VertexArray mullAxis = new VertexArray();
							erg.get(new Object[] { "MULLION", spanCol + mullOffset, "AXIS" }, ref mullAxis);
							// The mullion axis is intersected with the clip outline, and the hits
							// are sorted with the angle 0.5 * Math.PI. The code then uses the
							// first hit for the start of the first axis segment and the last hit
							// for the end of the last one.
							Point3dArray mullAxisHits = mullClipVl.intersectWith(mullAxis, VertexIntFlag.e);
							if(mullAxisHits.len() > 0)
							{
								mullAxisHits.sort(0.5 * Math.PI);
								// On the bottom row, the mullion axis is started at the outline
								// when there is no sill, a STORE sill, or no positive sill inset;
								// otherwise its start is kept.
								if(spanRow == 0 && (!haveLeftRec || isDiffSillInset || !(sillZE > 0.0)))
								{
									Vertex mullFirstSeg = mullAxis.getVertex(0);
									mullFirstSeg.setStartPoint(mullAxisHits.getPt(0));
									mullAxis.setVertexAt(0, mullFirstSeg);
								}
								// When the span reaches the head row, the axis end moves to the
								// last hit under the matching head conditions.
								if(numHoriMaxNbr >= sillDivi && (!haveRightRec || isDiffHeadInset || !(headZE > 0.0)))
								{
									int lastSegI = mullAxis.len() - 1;
									Vertex mullLastSeg = mullAxis.getVertex(lastSegI);
									mullLastSeg.setEndPoint(mullAxisHits.getPt(mullAxisHits.len() - 1));
									mullAxis.setVertexAt(lastSegI, mullLastSeg);
								}
							}
							// The axis is cut at every hit, and each piece whose midpoint lies
							// inside the clip outline is removed; the numAxisI-- re-tests the
							// piece that slid into that index.
							mullAxis = Main.gVlSplit(mullAxis, mullAxisHits);
							for(int numAxisI = 0; numAxisI < mullAxis.len(); numAxisI++)
							{
								if(Main.gVlPtInside(mullClipVl, mullAxis.getVertex(numAxisI).mid()))
								{
									mullAxis.remove(numAxisI--);
								}
							}
							// The trimmed axis replaces the stored one, so a mullion fully inside
							// the span ends with an empty AXIS.
							erg.set(new Object[] { "MULLION", spanCol + mullOffset, "AXIS" }, mullAxis);
							Vertex2Array mulVla = new Vertex2Array();
							Vertex2Array mulVlaDiff = new Vertex2Array();
							erg.get(new Object[] { "MULLION", spanCol + mullOffset, "VLL" }, ref mulVla);
							// Outline pieces that cross the clip outline, or start inside it, are
							// cut by spanVlPlus, the enlarged span, and every resulting piece is
							// kept; pieces clear of it are kept whole.
							for(int numAxisI = 0; numAxisI < mulVla.len(); numAxisI++)
							{
								VertexArray mulVlaAtI = mulVla.getVertexArray(numAxisI);
								if(mulVlaAtI.intersectWith(mullClipVl, VertexIntFlag.e).len() > 0 || Main.gVlPtInside(mullClipVl, mulVlaAtI.getVertex(0).p1))
								{
									Vertex3Array mulVla3 = new Vertex3Array();
									Main.gRegionDiff(new Vertex2Array(mulVlaAtI), new Vertex2Array(spanVlPlus), ref mulVla3);
									for(int mulVlaDiffI = 0; mulVlaDiffI < mulVla3.len(); mulVlaDiffI++)
									{
										mulVlaDiff.append(mulVla3.getVertex2Array(mulVlaDiffI));
									}
								}
								else
								{
									mulVlaDiff.append(mulVlaAtI);
								}
							}
							erg.set(new Object[] { "MULLION", spanCol + mullOffset, "VLL" }, mulVlaDiff);
						}
						// Extended bottom cells stretch their edge mullions down to the frame when
						// the sill is STORE, or when the extension is full and a sill receptor
						// deduction exists.
						if(spanRow == 0 && isEx && ((haveLeftRec && isDiffSillInset) || (isExFull && recSillZ > 0.0)))
						{
							VertexArray frameVl = new VertexArray();
							// Only the first segment of the frame outline is used as the line the
							// mullions are extended to.
							erg.get(new Object[] { "FRAME", "VL" }, ref frameVl);
							Vertex frameFirstSeg = frameVl.getVertex(0);
							// For a full extension, that frame segment is made level at
							// gapSillFrame.
							if(isExFull)
							{
								frameFirstSeg.p1.y = (frameFirstSeg.p2.y = gapSillFrame);
							}
							// Offsets 0 and numHz are the left and right edge mullions of the
							// span.
							int[] edgeOffsets = new int[] { 0, numHz };
							for(int edgeOffsetI = 0; edgeOffsetI < edgeOffsets.Length; edgeOffsetI++)
							{
								int edgeOffset = edgeOffsets[edgeOffsetI];
								VertexArray edgeMullAxis = new VertexArray();
								Point3d frameHit = new Point3d();
								if(erg.get(new Object[] { "MULLION", spanCol + edgeOffset, "AXIS" }, ref edgeMullAxis) && edgeMullAxis.len() > 0)
								{
									Vertex edgeMullSeg = edgeMullAxis.getVertex(0);
									// The edge mullion's axis is started at its crossing with the
									// frame segment, searched nearest the axis start. Without a
									// crossing the mullion is skipped, including its outline.
									if(!frameFirstSeg.intNear(edgeMullSeg, edgeMullSeg.p1, ref frameHit))
									{
										continue;
									}
									edgeMullSeg.setStartPoint(frameHit);
									edgeMullAxis.setVertexAt(0, edgeMullSeg);
									erg.set(new Object[] { "MULLION", spanCol + edgeOffset, "AXIS" }, edgeMullAxis);
								}
								Vertex2Array frameMulVll = new Vertex2Array();
								if(erg.get(new Object[] { "MULLION", spanCol + edgeOffset, "VLL" }, ref frameMulVll) && frameMulVll.len() > 0)
								{
									// A strip as wide as the edge mullion runs up from the frame
									// hit by sillZL + sillZE (plus recSillZ for a full extension),
									// for example 60 + 5 = 65. It is united with each outline
									// piece it overlaps.
									Point3d extendEnd = new Point3d(frameHit);
									extendEnd.y += sillZL + sillZE;
									if(isExFull)
									{
										extendEnd.y += recSillZ;
									}
									Vertex extendSeg = new Vertex(frameHit, extendEnd);
									VertexArray extendVl = Main.gVlThick(new VertexArray(extendSeg), edgeOffset == 0 ? leftMullWidth : rightMullWidth).getVertexArray(0);
									for(int numI = 0; numI < frameMulVll.len(); numI++)
									{
										VertexArray edgeMullVl = frameMulVll.getVertexArray(numI);
										if(extendVl.intersectWith(edgeMullVl, VertexIntFlag.e).len() > 0)
										{
											Vertex3Array edgeMullUnion = new Vertex3Array();
											if(Main.gRegionUnion(new Vertex2Array(extendVl), new Vertex2Array(edgeMullVl), ref edgeMullUnion))
											{
												// Only the first outline of the union replaces the
												// piece; a failed union leaves the piece unchanged.
												frameMulVll.setVertexArrayAt(numI, edgeMullUnion.getVertex2Array(0).getVertexArray(0));
											}
										}
									}
									erg.set(new Object[] { "MULLION", spanCol + edgeOffset, "VLL" }, frameMulVll);
								}
							}
						}
					}
					// For a joined cell, the transoms between its rows are marked IS_TRANSOM 0 in
					// every covered column, but only for rows below sillDivi. A cell at column 2,
					// row 0 with HOR 2, VER 3 and sillDivi 2 marks transoms 0 and 1 of columns 2
					// and 3.
					if(numHz != 1 || numVr != 1)
					{
						for(int numHzK = 0; numHzK < numHz; numHzK++)
						{
							for(int numVrL = 0; numVrL < numVr - 1; numVrL++)
							{
								if(spanRow + numVrL < sillDivi)
								{
									erg.set(new Object[] { "TRANSOM", spanCol + numHzK, spanRow + numVrL, "IS_TRANSOM" }, 0);
								}
							}
						}
					}
					// Without a continuous transom, a multi-column bottom cell on a flush,
					// non-STORE sill it is marked with still gets one merged sill piece over the
					// span; the continuous case was handled above.
					if(spanRow == 0 && numHz > 1 && haveLeftRec && isSill && !isTransomCont && !isDiffSillInset && sillZE == 0.0)
					{
						cpl_front_calc_transom_union(ref erg, "SILL", 0, spanCol, numHz);
					}
					// The same applies to a flush, non-STORE head on a cell reaching the head row.
					if(sillDivi <= numHoriMaxNbr && numHz > 1 && haveRightRec && isHead && !isTransomCont && !isDiffHeadInset && headZE == 0.0)
					{
						cpl_front_calc_transom_union(ref erg, "HEAD", numHoriMaxNbr, spanCol, numHz);
					}
				}
			}
			// Knewall cells use the same two-level key layout and the same cell merging as fields,
			// but PX is cleared and no panel is made.
			dataKey.set("KNEWALL");
			DataItem knewallDir = obj.get(dataKey);
			object[] knewallKeys = new object[0];
			if(knewallDir != null && knewallDir.isDir())
			{
				knewallDir.getKeyList(ref knewallKeys);
			}
			for(int i = 0; i < knewallKeys.Length; i++)
			{
				if(knewallKeys[i].GetType() != typeof(int))
				{
					continue;
				}
				int spanColKw = (int)knewallKeys[i];
				dataKey.set(knewallKeys[i]);
				DataItem knewallVertDir = knewallDir.get(dataKey);
				if(knewallVertDir == null || !knewallVertDir.isDir())
				{
					continue;
				}
				Object[] knewallHorzKeys = new object[0];
				knewallVertDir.getKeyList(ref knewallHorzKeys);
				for(int knewallHorzI = 0; knewallHorzI < knewallHorzKeys.Length; knewallHorzI++)
				{
					if(knewallHorzKeys[knewallHorzI].GetType() != typeof(int))
					{
						continue;
					}
					int spanRowKw = (int)knewallHorzKeys[knewallHorzI];
					dataKey.set(knewallHorzKeys[knewallHorzI]);
					DataItem knewallCell = knewallVertDir.get(dataKey);
					if(knewallCell == null || !knewallCell.isDir())
					{
						continue;
					}
					int numHzKw = 0;
					int numVrKw = 0;
					knewallCell.get("HOR", ref numHzKw);
					knewallCell.get("VER", ref numVrKw);
					// numHoriMaxNbrKw and numMulNbrKw follow the field formulas: the top row
					// covered, and the right-edge mullion capped at num.
					int numHoriMaxNbrKw = spanRowKw + numVrKw - 1;
					int numMulNbrKw = Math.Min(spanColKw + numHzKw, num);
					Vertex2Array unionV2a1 = new Vertex2Array();
					for(int numHzKwI = 0; numHzKwI < numHzKw; numHzKwI++)
					{
						for(int numVrKwJ = 0; numVrKwJ < numVrKw; numVrKwJ++)
						{
							VertexArray cellVlKw = new VertexArray();
							if(erg.get(new Object[] { "FIELD", spanColKw + numHzKwI, spanRowKw + numVrKwJ, "VL" }, ref cellVlKw))
							{
								if(unionV2a1.len() == 0)
								{
									unionV2a1.append(cellVlKw);
								}
								else
								{
									Vertex3Array unionV3a1 = new Vertex3Array();
									if(Main.gRegionUnion(unionV2a1, new Vertex2Array(cellVlKw), ref unionV3a1))
									{
										unionV2a1 = unionV3a1.getVertex2Array(0);
									}
								}
							}
							erg.set(new Object[] { "FIELD", spanColKw + numHzKwI, spanRowKw + numVrKwJ, "VL" }, null);
							erg.set(new Object[] { "FIELD", spanColKw + numHzKwI, spanRowKw + numVrKwJ, "PX" }, null);
							erg.set(new Object[] { "FIELD", spanColKw + numHzKwI, spanRowKw + numVrKwJ, "DLO" }, null);
							erg.set(new Object[] { "FIELD", spanColKw + numHzKwI, spanRowKw + numVrKwJ, "PANEL" }, null);
						}
					}
					if(unionV2a1.len() > 0 && unionV2a1.getVertexArray(0).len() > 0)
					{
						VertexArray spanVlKw = unionV2a1.getVertexArray(0);
						spanVlKw = Main.gVlNormal(spanVlKw);
						erg.set(new Object[] { "FIELD", spanColKw, spanRowKw, "VL" }, spanVlKw);
						erg.set(new Object[] { "FIELD", spanColKw, spanRowKw, "PX" }, null);
						double topWidthKw = 0.0;
						// The top of a knewall is bounded by the transom at column 0 above its top
						// row, or by the head once the top row reaches sillDivi.
						if(numHoriMaxNbrKw < sillDivi)
						{
							erg.get(new Object[] { "TRANSOM", 0, numHoriMaxNbrKw, "WIDTH" }, ref topWidthKw);
						}
						else
						{
							topWidthKw = headZL;
						}
						// numKnewallY grows the bottom by half the sill width plus its inset when
						// a sill exists, then adds the sill gap and sill receptor deduction. With
						// sillZL 50, sillZE 10, a gap of 5 and no receptor, it is 25 + 10 + 5 =
						// 40.
						double numKnewallY = (haveLeftRec ? (0.5 * sillZL + sillZE) : 0.0);
						numKnewallY += gapSillFrame + recSillZ;
						double leftMullWidthKw = 0.0;
						erg.get(new Object[] { "MULLION", spanColKw, "WIDTH" }, ref leftMullWidthKw);
						double rightMullWidthKw = 0.0;
						erg.get(new Object[] { "MULLION", numMulNbrKw, "WIDTH" }, ref rightMullWidthKw);
						// spanVlKwPlus is open at interior mullions (offset 0), while spanDloKw is inset
						// by half a mullion there. On the frame sides both are pushed out by the
						// mullion, the gap and the receptor.
						VertexArray spanVlKwPlus = apply_offset(spanVlKw, numKnewallY, (numMulNbrKw == num) ? (0.5 * rightMullWidthKw + gapRightFrame + recRightZ) : 0.0, -0.5 * topWidthKw, (spanColKw == 0) ? (0.5 * leftMullWidthKw + gapLeftFrame + recLeftZ) : 0.0, -0.5 * headZL);
						VertexArray spanDloKw = apply_offset(spanVlKw, numKnewallY, (numMulNbrKw == num) ? (0.5 * rightMullWidthKw + gapRightFrame + recRightZ) : (-0.5 * rightMullWidthKw), -0.5 * topWidthKw, (spanColKw == 0) ? (0.5 * leftMullWidthKw + gapLeftFrame + recLeftZ) : (-0.5 * leftMullWidthKw), -0.5 * headZL);
						// spanVlKw becomes the clip outline: it grows by half a mullion on both
						// sides whatever the neighbours, grows at the bottom by numKnewallY, and
						// is inset at the top by half the top member.
						spanVlKw = apply_offset(spanVlKw, numKnewallY, 0.5 * rightMullWidthKw, -0.5 * topWidthKw, 0.5 * leftMullWidthKw, -0.5 * headZL);
						// leftVerKw and rightVerKw hold the VER of an adjacent knewall read at row
						// key 0. On the left it is the base cell covering the previous column; on
						// the right it is the knewall keyed at column numMulNbrKw. Each is used
						// only when HasValue is set.
						int? leftVerKw = null;
						int? rightVerKw = null;
						if(spanColKw > 0)
						{
							int[] cellLeftKw = cpl_front_cell_base(obj, "KNEWALL", spanColKw - 1, 0);
							if(cellLeftKw != null && cellLeftKw.Length > 0)
							{
								knewallDir.get(new Object[] { cellLeftKw[0], 0, "VER" }, ref leftVerKw);
							}
						}
						knewallDir.get(new Object[] { numMulNbrKw, 0, "VER" }, ref rightVerKw);
						if(leftVerKw.HasValue)
						{
							Vertex vaMulLeft = new Vertex();
							// With a knewall neighbour, the strip of the shared mullion that lies
							// inside spanVlKwPlus is added to the DLO, so the opening runs across
							// that mullion.
							if(erg.get(new Object[] { "MULLION", spanColKw, "AXIS0" }, ref vaMulLeft))
							{
								// The mullion axis is dropped to y = 0 and thickened, so that its
								// overlap with spanVlKwPlus gives the strip of mullion next to the
								// knewall.
								vaMulLeft.p1.y = 0.0;
								Vertex2Array thickLeftKw = Main.gVlThick(new VertexArray(vaMulLeft), leftMullWidthKw);
								Vertex3Array sectLeftKw = new Vertex3Array();
								if(Main.gRegionSect(thickLeftKw, new Vertex2Array(spanVlKwPlus), ref sectLeftKw) && sectLeftKw.len() > 0)
								{
									VertexArray partLeftKw = sectLeftKw.getVertex2Array(0).getVertexArray(0);
									// If the neighbour has fewer rows, the strip is sliced by the
									// transom axis at row leftVerKw - 1, lowered by half its
									// width. A neighbour with VER 1 uses transom row 0.
									if(leftVerKw.Value < numVrKw)
									{
										Vertex transomLeftKw = new Vertex();
										if(erg.get(new Object[] { "TRANSOM", spanColKw, leftVerKw.Value - 1, "AXIS0" }, ref transomLeftKw))
										{
											double transomLeftWidthKw = 0.0;
											erg.get(new Object[] { "TRANSOM", spanColKw, leftVerKw.Value - 1, "WIDTH" }, ref transomLeftWidthKw);
											transomLeftKw.p1.y -= 0.5 * transomLeftWidthKw;
											transomLeftKw.p2.y -= 0.5 * transomLeftWidthKw;
											partLeftKw = Main.gRegionSlice(sectLeftKw.getVertex2Array(0), transomLeftKw).getVertexArray(0);
										}
									}
									sectLeftKw = new Vertex3Array();
									// If the union fails, the DLO keeps its previous outline.
									if(Main.gRegionUnion(new Vertex2Array(spanDloKw), new Vertex2Array(partLeftKw), ref sectLeftKw) && sectLeftKw.len() > 0)
									{
										spanDloKw = sectLeftKw.getVertex2Array(0).getVertexArray(0);
									}
								}
							}
						}
						// The right neighbour is handled the same way, with the transom looked up
						// in column numMulNbrKw - 1, the last column of the span.
						if(rightVerKw.HasValue)
						{
							Vertex vaMulRight = new Vertex();
							if(erg.get(new Object[] { "MULLION", numMulNbrKw, "AXIS0" }, ref vaMulRight))
							{
								vaMulRight.p1.y = 0.0;
								Vertex2Array thickRightKw = Main.gVlThick(new VertexArray(vaMulRight), rightMullWidthKw);
								Vertex3Array sectRightKw = new Vertex3Array();
								if(Main.gRegionSect(thickRightKw, new Vertex2Array(spanVlKwPlus), ref sectRightKw) && sectRightKw.len() > 0)
								{
									VertexArray partRightKw = sectRightKw.getVertex2Array(0).getVertexArray(0);
									if(rightVerKw.Value < numVrKw)
									{
										Vertex transomRightKw = new Vertex();
										if(erg.get(new Object[] { "TRANSOM", numMulNbrKw - 1, rightVerKw.Value - 1, "AXIS0" }, ref transomRightKw))
										{
											double transomRightWidthKw = 0.0;
											erg.get(new Object[] { "TRANSOM", numMulNbrKw - 1, rightVerKw.Value - 1, "WIDTH" }, ref transomRightWidthKw);
											transomRightKw.p1.y -= 0.5 * transomRightWidthKw;
											transomRightKw.p2.y -= 0.5 * transomRightWidthKw;
											partRightKw = Main.gRegionSlice(sectRightKw.getVertex2Array(0), transomRightKw).getVertexArray(0);
										}
									}
									sectRightKw = new Vertex3Array();
									if(Main.gRegionUnion(new Vertex2Array(spanDloKw), new Vertex2Array(partRightKw), ref sectRightKw) && sectRightKw.len() > 0)
									{
										spanDloKw = sectRightKw.getVertex2Array(0).getVertexArray(0);
									}
								}
							}
						}
						// The DLO is stored after both neighbour strips have been added.
						erg.set(new Object[] { "FIELD", spanColKw, spanRowKw, "DLO" }, spanDloKw);
						// The left edge mullion (offset 0) is clipped only at the left frame side,
						// or when the left neighbour is taller. The right edge mullion (numHzKw)
						// is clipped at the right frame side, or when the right neighbour is at
						// least as tall. Example: spanColKw 0, numHzKw 2, num 4 and no right
						// neighbour gives offsets 0 and 1.
						int firstMullOffsetKw = (spanColKw != 0 && (!leftVerKw.HasValue || leftVerKw.Value <= numVrKw)) ? 1 : 0;
						int lastMullOffsetKw = (numMulNbrKw != num && (!rightVerKw.HasValue || rightVerKw.Value < numVrKw)) ? (numHzKw - 1) : numHzKw;
						for(int mullOffsetKw = firstMullOffsetKw; mullOffsetKw <= lastMullOffsetKw; mullOffsetKw++)
						{
							// A transom entry above the top row that exists without an AXIS counts
							// as open. The clip then grows upward by half the top member, so
							// mullion pieces up to that extra height are removed.
							bool isTransomOpenKw = false;
							if(erg.get(new DataKey(new Object[] { "TRANSOM", spanColKw + mullOffsetKw, numHoriMaxNbrKw })) != null)
							{
								isTransomOpenKw = (erg.get(new DataKey(new Object[] { "TRANSOM", spanColKw + mullOffsetKw, numHoriMaxNbrKw, "AXIS" })) == null);
							}
							VertexArray mullClipKw = (isTransomOpenKw ? apply_offset(spanVlKw, 0.0, 0.0, 0.5 * topWidthKw, 0.0, 0.5 * headZL) : spanVlKw);
							VertexArray mullAxisKw = new VertexArray();
							erg.get(new Object[] { "MULLION", spanColKw + mullOffsetKw, "AXIS" }, ref mullAxisKw);
							Point3dArray mullAxisKwHits = mullClipKw.intersectWith(mullAxisKw, VertexIntFlag.e);
							// Unlike the field stage, the axis ends are not moved to the outline.
							// The axis is only split at its crossings, and pieces whose midpoint
							// lies inside are dropped.
							mullAxisKw = Main.gVlSplit(mullAxisKw, mullAxisKwHits);
							for(int mullAxisKwI = 0; mullAxisKwI < mullAxisKw.len(); mullAxisKwI++)
							{
								if(Main.gVlPtInside(mullClipKw, mullAxisKw.getVertex(mullAxisKwI).mid()))
								{
									mullAxisKw.remove(mullAxisKwI--);
								}
							}
							erg.set(new Object[] { "MULLION", spanColKw + mullOffsetKw, "AXIS" }, mullAxisKw);
							Vertex2Array mullVllKw = new Vertex2Array();
							Vertex2Array mullVllKwDiff = new Vertex2Array();
							erg.get(new Object[] { "MULLION", spanColKw + mullOffsetKw, "VLL" }, ref mullVllKw);
							for(int mullVllKwI = 0; mullVllKwI < mullVllKw.len(); mullVllKwI++)
							{
								VertexArray mullVaKw = mullVllKw.getVertexArray(mullVllKwI);
								if(mullVaKw.intersectWith(mullClipKw, VertexIntFlag.e).len() > 0 || Main.gVlPtInside(mullClipKw, mullVaKw.getVertex(0).p1))
								{
									Vertex3Array mullDiffKw = new Vertex3Array();
									// Outline pieces are cut by the clip outline itself here, not
									// by an enlarged copy as in the field stage.
									Main.gRegionDiff(new Vertex2Array(mullVaKw), new Vertex2Array(mullClipKw), ref mullDiffKw);
									for(int mullDiffKwI = 0; mullDiffKwI < mullDiffKw.len(); mullDiffKwI++)
									{
										mullVllKwDiff.append(mullDiffKw.getVertex2Array(mullDiffKwI));
									}
								}
								else
								{
									mullVllKwDiff.append(mullVaKw);
								}
							}
							erg.set(new Object[] { "MULLION", spanColKw + mullOffsetKw, "VLL" }, mullVllKwDiff);
						}
					}
					if(numHzKw != 1 || numVrKw != 1)
					{
						for(int numHzKwK = 0; numHzKwK < numHzKw; numHzKwK++)
						{
							for(int numVrKwL = 0; numVrKwL < numVrKw - 1; numVrKwL++)
							{
								if(spanRowKw + numVrKwL < sillDivi)
								{
									erg.set(new Object[] { "TRANSOM", spanColKw + numHzKwK, spanRowKw + numVrKwL, "IS_TRANSOM" }, 0);
								}
							}
						}
					}
				}
			}
			// Headwall cells are anchored at the top: only the column key is used, and the start
			// row is computed from VER.
			dataKey.set("HEADWALL");
			DataItem headwallDir = obj.get(dataKey);
			object[] headwallKeys = new object[0];
			if(headwallDir != null && headwallDir.isDir())
			{
				headwallDir.getKeyList(ref headwallKeys);
			}
			for(int headwallI = 0; headwallI < headwallKeys.Length; headwallI++)
			{
				if(headwallKeys[headwallI].GetType() != typeof(int))
				{
					continue;
				}
				int spanColHw = (int)headwallKeys[headwallI];
				dataKey.set(headwallKeys[headwallI]);
				DataItem headwallVertDir = headwallDir.get(dataKey);
				if(headwallVertDir == null || !headwallVertDir.isDir())
				{
					continue;
				}
				object[] headwallHorzKeys = new object[0];
				headwallVertDir.getKeyList(ref headwallHorzKeys);
				for(int headwallHorzI = 0; headwallHorzI < headwallHorzKeys.Length; headwallHorzI++)
				{
					if(headwallHorzKeys[headwallHorzI].GetType() != typeof(int))
					{
						continue;
					}
					dataKey.set(headwallHorzKeys[headwallHorzI]);
					DataItem headwallCell = headwallVertDir.get(dataKey);
					if(headwallCell == null || !headwallCell.isDir())
					{
						continue;
					}
					int numHzHw = 0;
					int numVrHw = 0;
					headwallCell.get("HOR", ref numHzHw);
					headwallCell.get("VER", ref numVrHw);
					// The start row is sillDivi - (VER - 1), never below 0. With sillDivi 2, a VER
					// of 2 starts at row 1 and covers rows 1 and 2, while VER 5 starts at row 0.
					int spanRowHw = Math.Max(sillDivi - (numVrHw - 1), 0);
					int numMulNbrHw = Math.Min(spanColHw + numHzHw, num);
					Vertex2Array unionV2a2 = new Vertex2Array();
					for(int numHzHwI = 0; numHzHwI < numHzHw; numHzHwI++)
					{
						for(int numVrHwJ = 0; numVrHwJ < numVrHw; numVrHwJ++)
						{
							VertexArray vaTmpHw = new VertexArray();
							if(erg.get(new Object[] { "FIELD", spanColHw + numHzHwI, spanRowHw + numVrHwJ, "VL" }, ref vaTmpHw))
							{
								if(unionV2a2.len() == 0)
								{
									unionV2a2.append(vaTmpHw);
								}
								else
								{
									Vertex3Array unionV3a2 = new Vertex3Array();
									if(Main.gRegionUnion(unionV2a2, new Vertex2Array(vaTmpHw), ref unionV3a2))
									{
										unionV2a2 = unionV3a2.getVertex2Array(0);
									}
								}
							}
							erg.set(new Object[] { "FIELD", spanColHw + numHzHwI, spanRowHw + numVrHwJ, "VL" }, null);
							erg.set(new Object[] { "FIELD", spanColHw + numHzHwI, spanRowHw + numVrHwJ, "PX" }, null);
							erg.set(new Object[] { "FIELD", spanColHw + numHzHwI, spanRowHw + numVrHwJ, "DLO" }, null);
							erg.set(new Object[] { "FIELD", spanColHw + numHzHwI, spanRowHw + numVrHwJ, "PANEL" }, null);
						}
					}
					if(unionV2a2.len() > 0 && unionV2a2.getVertexArray(0).len() > 0)
					{
						VertexArray spanVlHw = unionV2a2.getVertexArray(0);
						spanVlHw = Main.gVlNormal(spanVlHw);
						erg.set(new Object[] { "FIELD", spanColHw, spanRowHw, "VL" }, spanVlHw);
						erg.set(new Object[] { "FIELD", spanColHw, spanRowHw, "PX" }, null);
						// numHeadwallY grows both the top and head arguments by half the head
						// width plus its inset when a head exists, then adds the head gap and head
						// receptor deduction.
						double numHeadwallY = (haveRightRec ? (0.5 * headZL + headZE) : 0.0);
						numHeadwallY += gapHeadFrame + recHeadZ;
						// The bottom is bounded by the transom at column 0 below the start row, or
						// by the sill width at row 0.
						double bottomWidthHw = 0.0;
						if(spanRowHw > 0)
						{
							erg.get(new Object[] { "TRANSOM", 0, spanRowHw - 1, "WIDTH" }, ref bottomWidthHw);
						}
						else
						{
							bottomWidthHw = sillZL;
						}
						double leftMullWidthHw = 0.0;
						erg.get(new Object[] { "MULLION", spanColHw, "WIDTH" }, ref leftMullWidthHw);
						double rightMullWidthHw = 0.0;
						erg.get(new Object[] { "MULLION", numMulNbrHw, "WIDTH" }, ref rightMullWidthHw);
						// Side offsets follow the knewall rule: pushed out by half the mullion,
						// the gap and the receptor at a frame side, 0 for the plus outline and
						// minus half a mullion for the DLO elsewhere.
						VertexArray spanVlHwPlus = apply_offset(spanVlHw, -0.5 * bottomWidthHw, (numMulNbrHw == num) ? (0.5 * rightMullWidthHw + gapRightFrame + recRightZ) : 0.0, numHeadwallY, (spanColHw == 0) ? (0.5 * leftMullWidthHw + gapLeftFrame + recLeftZ) : 0.0, numHeadwallY);
						VertexArray spanDloHw = apply_offset(spanVlHw, -0.5 * bottomWidthHw, (numMulNbrHw == num) ? (0.5 * rightMullWidthHw + gapRightFrame + recRightZ) : (-0.5 * rightMullWidthHw), numHeadwallY, (spanColHw == 0) ? (0.5 * leftMullWidthHw + gapLeftFrame + recLeftZ) : (-0.5 * leftMullWidthHw), numHeadwallY);
						spanVlHw = apply_offset(spanVlHw, -0.5 * bottomWidthHw, 0.5 * rightMullWidthHw, numHeadwallY, 0.5 * leftMullWidthHw, numHeadwallY);
						int? leftVerHw = null;
						int? rightVerHw = null;
						if(spanColHw > 0)
						{
							// The left neighbour is looked up in HEADWALL at row sillDivi, the top
							// row where headwalls sit, and its VER is read at row key 0.
							int[] cellLeftHw = cpl_front_cell_base(obj, "HEADWALL", spanColHw - 1, sillDivi);
							if(cellLeftHw != null && cellLeftHw.Length > 0)
							{
								headwallDir.get(new Object[] { cellLeftHw[0], 0, "VER" }, ref leftVerHw);
							}
						}
						headwallDir.get(new Object[] { numMulNbrHw, 0, "VER" }, ref rightVerHw);
						// A positive ROUGH HEIGHT moves the end p2 of the neighbour mullion axis
						// up to that height before it is thickened; for knewalls the start p1 is
						// dropped to y = 0 instead.
						double roughHeight = 0.0;
						obj.lobjGet(new Object[] { "ROUGH", "HEIGHT" }, ref roughHeight);
						if(leftVerHw.HasValue)
						{
							Vertex vaMulLeftHw = new Vertex();
							if(erg.get(new Object[] { "MULLION", spanColHw, "AXIS0" }, ref vaMulLeftHw))
							{
								if(roughHeight > 0.0)
								{
									vaMulLeftHw.p2.y = roughHeight;
								}
								Vertex2Array thickLeftHw = Main.gVlThick(new VertexArray(vaMulLeftHw), leftMullWidthHw);
								Vertex3Array sectLeftHw = new Vertex3Array();
								if(Main.gRegionSect(thickLeftHw, new Vertex2Array(spanVlHwPlus), ref sectLeftHw) && sectLeftHw.len() > 0)
								{
									VertexArray partLeftHw = sectLeftHw.getVertex2Array(0).getVertexArray(0);
									// For a neighbour with fewer rows, and no more than sillDivi,
									// the strip is sliced by the transom at row sillDivi - VER,
									// the one below the neighbour's lowest row. That transom is
									// raised by half its width and reversed before slicing. With
									// sillDivi 2 and VER 1 this is transom row 1.
									if(leftVerHw.Value < numVrHw && leftVerHw.Value <= sillDivi)
									{
										Vertex transomLeftHw = new Vertex();
										if(erg.get(new Object[] { "TRANSOM", spanColHw, sillDivi - leftVerHw.Value, "AXIS0" }, ref transomLeftHw))
										{
											double transomLeftWidth = 0.0;
											erg.get(new Object[] { "TRANSOM", spanColHw, sillDivi - leftVerHw.Value, "WIDTH" }, ref transomLeftWidth);
											transomLeftHw.p1.y += 0.5 * transomLeftWidth;
											transomLeftHw.p2.y += 0.5 * transomLeftWidth;
											transomLeftHw.revert();
											partLeftHw = Main.gRegionSlice(sectLeftHw.getVertex2Array(0), transomLeftHw).getVertexArray(0);
										}
									}
									sectLeftHw = new Vertex3Array();
									if(Main.gRegionUnion(new Vertex2Array(spanDloHw), new Vertex2Array(partLeftHw), ref sectLeftHw) && sectLeftHw.len() > 0)
									{
										spanDloHw = sectLeftHw.getVertex2Array(0).getVertexArray(0);
									}
								}
							}
						}
						if(rightVerHw.HasValue)
						{
							Vertex vaMulRightHw = new Vertex();
							if(erg.get(new Object[] { "MULLION", numMulNbrHw, "AXIS0" }, ref vaMulRightHw))
							{
								if(roughHeight > 0.0)
								{
									vaMulRightHw.p2.y = roughHeight;
								}
								Vertex2Array thickRightHw = Main.gVlThick(new VertexArray(vaMulRightHw), rightMullWidthHw);
								Vertex3Array sectRightHw = new Vertex3Array();
								if(Main.gRegionSect(thickRightHw, new Vertex2Array(spanVlHwPlus), ref sectRightHw) && sectRightHw.len() > 0)
								{
									VertexArray partRightHw = sectRightHw.getVertex2Array(0).getVertexArray(0);
									// The right neighbour uses the same test, with its transom
									// taken from column numMulNbrHw - 1.
									if(rightVerHw.Value < numVrHw && rightVerHw.Value <= sillDivi)
									{
										Vertex transomRightHw = new Vertex();
										if(erg.get(new Object[] { "TRANSOM", numMulNbrHw - 1, sillDivi - rightVerHw.Value, "AXIS0" }, ref transomRightHw))
										{
											double transomRightWidth = 0.0;
											erg.get(new Object[] { "TRANSOM", numMulNbrHw - 1, sillDivi - rightVerHw.Value, "WIDTH" }, ref transomRightWidth);
											transomRightHw.p1.y += 0.5 * transomRightWidth;
											transomRightHw.p2.y += 0.5 * transomRightWidth;
											transomRightHw.revert();
											partRightHw = Main.gRegionSlice(sectRightHw.getVertex2Array(0), transomRightHw).getVertexArray(0);
										}
									}
									sectRightHw = new Vertex3Array();
									if(Main.gRegionUnion(new Vertex2Array(spanDloHw), new Vertex2Array(partRightHw), ref sectRightHw) && sectRightHw.len() > 0)
									{
										spanDloHw = sectRightHw.getVertex2Array(0).getVertexArray(0);
									}
								}
							}
						}
						erg.set(new Object[] { "FIELD", spanColHw, spanRowHw, "DLO" }, spanDloHw);
						// The first and last mullion offsets follow the same neighbour-height rule
						// as for knewalls.
						int firstMullOffsetHw = (spanColHw != 0 && (!leftVerHw.HasValue || leftVerHw.Value <= numVrHw)) ? 1 : 0;
						int lastMullOffsetHw = (numMulNbrHw != num && (!rightVerHw.HasValue || rightVerHw.Value < numVrHw)) ? (numHzHw - 1) : numHzHw;
						for(int mullOffsetHw = firstMullOffsetHw; mullOffsetHw <= lastMullOffsetHw; mullOffsetHw++)
						{
							bool isTransomOpen = false;
							// The opening check looks at the transom below the headwall (row
							// spanRowHw - 1). An open transom grows the clip downward by half the
							// bottom member.
							if(erg.get(new DataKey(new Object[] { "TRANSOM", spanColHw + mullOffsetHw, spanRowHw - 1 })) != null)
							{
								isTransomOpen = (erg.get(new DataKey(new Object[] { "TRANSOM", spanColHw + mullOffsetHw, spanRowHw - 1, "AXIS" })) == null);
							}
							VertexArray mullClipHw = (isTransomOpen ? apply_offset(spanVlHw, 0.5 * bottomWidthHw, 0.0, 0.0, 0.0, 0.0) : spanVlHw);
							VertexArray mullAxisHw = new VertexArray();
							erg.get(new Object[] { "MULLION", spanColHw + mullOffsetHw, "AXIS" }, ref mullAxisHw);
							Point3dArray splitHw = mullClipHw.intersectWith(mullAxisHw, VertexIntFlag.e);
							mullAxisHw = Main.gVlSplit(mullAxisHw, splitHw);
							for(int mullAxisHwI = 0; mullAxisHwI < mullAxisHw.len(); mullAxisHwI++)
							{
								if(Main.gVlPtInside(mullClipHw, mullAxisHw.getVertex(mullAxisHwI).mid()))
								{
									mullAxisHw.remove(mullAxisHwI--);
								}
							}
							erg.set(new Object[] { "MULLION", spanColHw + mullOffsetHw, "AXIS" }, mullAxisHw);
							Vertex2Array mullVllHw = new Vertex2Array();
							Vertex2Array mullVllHwDiff = new Vertex2Array();
							erg.get(new Object[] { "MULLION", spanColHw + mullOffsetHw, "VLL" }, ref mullVllHw);
							for(int mullVllHwI = 0; mullVllHwI < mullVllHw.len(); mullVllHwI++)
							{
								VertexArray mullVaHw = mullVllHw.getVertexArray(mullVllHwI);
								if(mullVaHw.intersectWith(mullClipHw, VertexIntFlag.e).len() > 0 || Main.gVlPtInside(mullClipHw, mullVaHw.getVertex(0).p1))
								{
									Vertex3Array mullDiffHw = new Vertex3Array();
									Main.gRegionDiff(new Vertex2Array(mullVaHw), new Vertex2Array(mullClipHw), ref mullDiffHw);
									for(int mullDiffHwI = 0; mullDiffHwI < mullDiffHw.len(); mullDiffHwI++)
									{
										mullVllHwDiff.append(mullDiffHw.getVertex2Array(mullDiffHwI));
									}
								}
								else
								{
									mullVllHwDiff.append(mullVaHw);
								}
							}
							erg.set(new Object[] { "MULLION", spanColHw + mullOffsetHw, "VLL" }, mullVllHwDiff);
						}
					}
					// Inner transoms of the headwall span are marked IS_TRANSOM 0; spanRowHw is at
					// least 0, so the row test always passes.
					if(numHzHw != 1 || numVrHw != 1)
					{
						for(int numHzHwK = 0; numHzHwK < numHzHw; numHzHwK++)
						{
							for(int numVrHwL = 0; numVrHwL < numVrHw - 1; numVrHwL++)
							{
								if(spanRowHw + numVrHwL >= 0)
								{
									erg.set(new Object[] { "TRANSOM", spanColHw + numHzHwK, spanRowHw + numVrHwL, "IS_TRANSOM" }, 0);
								}
							}
						}
					}
				}
			}
			// The sill stage needs a sill and at least one column returned by
			// cpl_front_cell_sill_not.
			if(haveLeftRec)
			{
				ArrayList sillNotCols = cpl_front_cell_sill_not(obj);
				if(sillNotCols.Count > 0)
				{
					// A STORE sill is rebuilt as separate pieces between mullions; any other sill
					// just gets IS_TRANSOM 0 at each listed column.
					if(isDiffSillInset)
					{
						VertexArray frameVlSill = new VertexArray();
						bool isLeftMitreSill = false;
						bool isRightMitreSill = false;
						erg.get(new Object[] { "FRAME", "VL" }, ref frameVlSill);
						obj.lobjGet(new Object[] { "TRANSOM", "SILL", "MITRE", "LEFT" }, ref isLeftMitreSill);
						obj.lobjGet(new Object[] { "TRANSOM", "SILL", "MITRE", "RIGHT" }, ref isRightMitreSill);
						Vertex rightMitreLine = null;
						Vertex leftMitreLine = null;
						// The mitre lines are computed on a copy of the frame outline, offset by
						// -sillZE in the first of its four offset values.
						VertexArray frameVlSillInset = new VertexArray(frameVlSill);
						frameVlSillInset.offset(new double[] { -sillZE, 0.0, 0.0, 0.0 });
						if(isRightMitreSill)
						{
							cpl_front_sill_mitre(obj, frameVlSillInset, "RIGHT", ref rightMitreLine);
						}
						if(isLeftMitreSill)
						{
							cpl_front_sill_mitre(obj, frameVlSillInset, "LEFT", ref leftMitreLine);
						}
						dataKey.set("FIELD");
						DataItem sillFieldDir = erg.get(dataKey);
						object[] sillFieldKeys = new object[0];
						if(sillFieldDir != null && sillFieldDir.isDir())
						{
							sillFieldDir.getKeyList(ref sillFieldKeys);
						}
						// cpl_front_cell_segm turns the erg FIELD column keys and the listed
						// columns into runs of column indices. Each run becomes one sill piece
						// from its left mullion (first column) to its right mullion (last column +
						// 1); a run {2, 3} spans mullions 2 and 4.
						ArrayList sillRuns = cpl_front_cell_segm(sillFieldKeys, sillNotCols);
						Vertex sillAxis0 = new Vertex();
						double sill0Width = 0.0;
						erg.get(new Object[] { "SILL", 0, "AXIS0" }, ref sillAxis0);
						erg.get(new Object[] { "SILL", 0, "WIDTH" }, ref sill0Width);
						// Lines half the sill width to each side of the sill axis give the two
						// long edges of every piece.
						Vertex sillAxis0Minu = new Vertex(sillAxis0);
						Vertex sillAxis0Plus = new Vertex(sillAxis0);
						sillAxis0Minu.offset(-0.5 * sill0Width);
						sillAxis0Plus.offset(0.5 * sill0Width);
						VertexArray sillAxis = new VertexArray();
						Vertex2Array sillVll = new Vertex2Array();
						foreach(int[] sillRun in sillRuns)
						{
							int mullPrev = sillRun[0];
							int mullNext = sillRun[sillRun.Length - 1] + 1;
							// When the neighbouring base cell at row 0 has IS_EXTEND, that end of
							// the piece moves to the opposite face of the mullion, and the axis
							// end moves to the mullion axis itself.
							bool isExtendLeft = false;
							bool isExtendRight = false;
							if(mullPrev > 0)
							{
								int[] cellPrev = cpl_front_cell_base(obj, "FIELD", mullPrev - 1, 0);
								if(cellPrev.Length == 2)
								{
									obj.lobjGet(new Object[] { "FIELD", cellPrev[0], cellPrev[1], "IS_EXTEND" }, ref isExtendLeft);
								}
							}
							if(mullNext < num)
							{
								int[] cellNext = cpl_front_cell_base(obj, "FIELD", mullNext, 0);
								if(cellNext.Length == 2)
								{
									obj.lobjGet(new Object[] { "FIELD", cellNext[0], cellNext[1], "IS_EXTEND" }, ref isExtendRight);
								}
							}
							Vertex vaMullPrev = new Vertex();
							Vertex vaMullNext = new Vertex();
							double valueMullPrev = 0.0;
							double valueMullNext = 0.0;
							erg.get(new Object[] { "MULLION", mullPrev, "AXIS0" }, ref vaMullPrev);
							erg.get(new Object[] { "MULLION", mullNext, "AXIS0" }, ref vaMullNext);
							erg.get(new Object[] { "MULLION", mullPrev, "WIDTH" }, ref valueMullPrev);
							erg.get(new Object[] { "MULLION", mullNext, "WIDTH" }, ref valueMullNext);
							Vertex va1Prev = new Vertex(vaMullPrev);
							Vertex Va1Next = new Vertex(vaMullNext);
							va1Prev.offset(isExtendLeft ? (0.5 * valueMullPrev) : (-0.5 * valueMullPrev));
							Va1Next.offset(isExtendRight ? (-0.5 * valueMullNext) : (0.5 * valueMullNext));
							Point3d retVa1Minu = new Point3d();
							Point3d retVa1Plus = new Point3d();
							Point3d retVa2Minu = new Point3d();
							Point3d retVa2Plus = new Point3d();
							// The four corners are the crossings of the two mullion edge lines
							// with the two sill edge lines, each searched nearest the mullion
							// start. A missing crossing falls back to that mullion line's start
							// point.
							if(!va1Prev.intNear(sillAxis0Minu, va1Prev.p1, ref retVa1Minu))
							{
								retVa1Minu = new Point3d(va1Prev.p1);
							}
							if(!va1Prev.intNear(sillAxis0Plus, va1Prev.p1, ref retVa1Plus))
							{
								retVa1Plus = new Point3d(va1Prev.p1);
							}
							if(!Va1Next.intNear(sillAxis0Plus, Va1Next.p1, ref retVa2Minu))
							{
								retVa2Minu = new Point3d(Va1Next.p1);
							}
							if(!Va1Next.intNear(sillAxis0Minu, Va1Next.p1, ref retVa2Plus))
							{
								retVa2Plus = new Point3d(Va1Next.p1);
							}
							Point3dArray sillPiecePts = new Point3dArray();
							sillPiecePts.append(retVa1Minu);
							sillPiecePts.append(retVa1Plus);
							sillPiecePts.append(retVa2Minu);
							sillPiecePts.append(retVa2Plus);
							VertexArray sillPiece = new VertexArray();
							// fromPoints with true closes the four corners into one outline in the
							// order appended.
							sillPiece.fromPoints(sillPiecePts, true);
							// At a frame end, the piece is sliced by the reversed mitre line.
							if(mullPrev == 0 && leftMitreLine != null)
							{
								sillPiece = Main.gRegionSlice(new Vertex2Array(sillPiece), leftMitreLine.reverse()).getVertexArray(0);
							}
							if(num == mullNext && rightMitreLine != null)
							{
								sillPiece = Main.gRegionSlice(new Vertex2Array(sillPiece), rightMitreLine.reverse()).getVertexArray(0);
							}
							// The axis piece runs between the crossings of the chosen end lines
							// with the sill axis, with the same fallback to the line starts.
							Vertex sillEndPrev = new Vertex(isExtendLeft ? vaMullPrev : va1Prev);
							Vertex sillEndNext = new Vertex(isExtendRight ? vaMullNext : Va1Next);
							if(!sillEndPrev.intNear(sillAxis0, sillEndPrev.p1, ref retVa1Minu))
							{
								retVa1Minu = new Point3d(sillEndPrev.p1);
							}
							if(!sillEndNext.intNear(sillAxis0, sillEndNext.p1, ref retVa1Plus))
							{
								retVa1Plus = new Point3d(sillEndNext.p1);
							}
							Vertex sillAxisPiece = new Vertex(retVa1Minu, retVa1Plus);
							sillAxis.append(sillAxisPiece);
							sillVll.append(sillPiece);
							// sillAxis collects every run, so the start and end points set here
							// belong to the whole axis; only a single mitre crossing is accepted.
							if(mullPrev == 0 && leftMitreLine != null)
							{
								Point3dArray sillStartHits = sillAxis.getVertex(0).intersectWith(leftMitreLine, VertexIntFlag.e);
								if(sillStartHits.len() == 1)
								{
									sillAxis.setStartPoint(sillStartHits.getPt(0));
								}
							}
							if(num == mullNext && rightMitreLine != null)
							{
								Point3dArray sillEndHits = sillAxis.getVertex(sillAxis.len() - 1).intersectWith(rightMitreLine, VertexIntFlag.e);
								if(sillEndHits.len() == 1)
								{
									sillAxis.setEndPoint(sillEndHits.getPt(0));
								}
							}
						}
						// Each rough splice with a VX line splits the first sill piece whose x
						// range strictly contains the splice start x. The axis is split at the
						// splice crossings, and the piece is replaced by its slice on the reversed
						// side, with the other slice inserted after it.
						DataItem sillSpliceDir = erg.get(new DataKey(new Object[] { "ROUGH", "SPLICE", "SILL" }));
						object[] sillSpliceKeys = new object[0];
						if(sillSpliceDir != null && sillSpliceDir.isDir())
						{
							sillSpliceDir.getKeyList(ref sillSpliceKeys);
						}
						for(int sillSpliceI = 0; sillSpliceI < sillSpliceKeys.Length; sillSpliceI++)
						{
							Vertex spliceLine = new Vertex();
							if(!erg.get(new Object[] { "ROUGH", "SPLICE", "SILL", sillSpliceKeys[sillSpliceI], "VX" }, ref spliceLine))
							{
								continue;
							}
							for(int pieceI = 0; pieceI < sillVll.len(); pieceI++)
							{
								Point3d pieceMin = new Point3d();
								Point3d pieceMax = new Point3d();
								sillVll.getVertexArray(pieceI).extents(ref pieceMin, ref pieceMax);
								if(pieceMin.x < spliceLine.p1.x && spliceLine.p1.x < pieceMax.x)
								{
									Point3dArray sillSpliceHits = sillAxis.intersectWith(new VertexArray(spliceLine), VertexIntFlag.e);
									sillAxis = Main.gVlSplit(sillAxis, sillSpliceHits);
									Vertex2Array pieceToSlice = new Vertex2Array(sillVll.getVertexArray(pieceI));
									sillVll.setVertexArrayAt(pieceI, Main.gRegionSlice(pieceToSlice, spliceLine.reverse()).getVertexArray(0));
									sillVll.insertAt(pieceI + 1, Main.gRegionSlice(pieceToSlice, spliceLine).getVertexArray(0));
									break;
								}
							}
						}
						// The rebuilt axis and pieces replace SILL 0, and its IS_TRANSOM entry is
						// cleared to null.
						erg.set(new Object[] { "SILL", 0, "AXIS" }, sillAxis);
						erg.set(new Object[] { "SILL", 0, "VLL" }, sillVll);
						erg.set(new Object[] { "SILL", 0, "IS_TRANSOM" }, null);
					}
					else
					{
						foreach(int numTransX in sillNotCols)
						{
							erg.set(new Object[] { "SILL", numTransX, "IS_TRANSOM" }, 0);
						}
					}
				}
			}
			if(haveRightRec)
			{
				// Cells without a head come from two sources: headNotCols (columns) and
				// headNotCells (column and row pairs).
				ArrayList headNotCols = cpl_front_cell_head_not(obj);
				int[][] headNotCells = cpl_front_cell_head_not_plus(obj, erg);
				if(headNotCols.Count > 0 || headNotCells.Length > 0)
				{
					foreach(int headNotCol in headNotCols)
					{
						int[] addCell = null;
						// A listed column covered by a headwall has its row rewritten to sillDivi
						// - VER + 1 (never below 0), the same start row used by the headwall
						// stage. Otherwise the FIELD base cell at row sillDivi is used.
						int[] headwallBase = cpl_front_cell_base(obj, "HEADWALL", headNotCol, sillDivi);
						addCell = headwallBase;
						if(headwallBase != null && addCell.Length == 2)
						{
							int headwallVer = 1;
							obj.lobjGet(new Object[] { "HEADWALL", addCell[0], 0, "VER" }, ref headwallVer);
							addCell[1] = Math.Max(sillDivi - headwallVer + 1, 0);
						}
						else
						{
							addCell = cpl_front_cell_base(obj, "FIELD", headNotCol, sillDivi);
						}
						// A cell already in headNotCells is not appended again.
						if(addCell.Length == 2 && !CplArray.Contains(headNotCells, addCell))
						{
							headNotCells = CplArray.Append(headNotCells, addCell);
						}
					}
					// A STORE head is rebuilt in runs between mullions and then cut where
					// head-less cells are; otherwise the existing head pieces of each column are
					// cut.
					if(isDiffHeadInset)
					{
						VertexArray frameVlHead = new VertexArray();
						bool isLeftMitreHead = false;
						bool isRightMitreHead = false;
						erg.get(new Object[] { "FRAME", "VL" }, ref frameVlHead);
						obj.lobjGet(new Object[] { "TRANSOM", "HEAD", "MITRE", "LEFT" }, ref isLeftMitreHead);
						obj.lobjGet(new Object[] { "TRANSOM", "HEAD", "MITRE", "RIGHT" }, ref isRightMitreHead);
						Vertex leftMitreLineHead = null;
						Vertex rightMitreLineHead = null;
						bool hasRightMitreHead = false;
						bool hasLeftMitreHead = false;
						cpl_front_head_mitre(obj, frameVlHead, "RIGHT", ref hasRightMitreHead, ref rightMitreLineHead);
						cpl_front_head_mitre(obj, frameVlHead, "LEFT", ref hasLeftMitreHead, ref leftMitreLineHead);
						dataKey.set("FIELD");
						DataItem headFieldDir = erg.get(dataKey);
						object[] headFieldKeys = new object[0];
						if(headFieldDir != null && headFieldDir.isDir())
						{
							headFieldDir.getKeyList(ref headFieldKeys);
						}
						// Runs are built from all erg FIELD columns with no exclusion list, so
						// each run gets a full head piece that the head-less cells cut afterwards.
						ArrayList headRuns = cpl_front_cell_segm(headFieldKeys, null);
						Vertex head0Axis0 = new Vertex();
						VertexArray head0Axis = new VertexArray();
						double head0Width = 0.0;
						erg.get(new Object[] { "HEAD", 0, "AXIS0" }, ref head0Axis0);
						erg.get(new Object[] { "HEAD", 0, "AXIS" }, ref head0Axis);
						erg.get(new Object[] { "HEAD", 0, "WIDTH" }, ref head0Width);
						// head0AxisMinu and head0AxisPlus are the first head axis segment moved
						// half the head width to either side.
						Vertex head0AxisMinu = head0Axis.getVertex(0);
						Vertex head0AxisPlus = head0Axis.getVertex(0);
						head0AxisMinu.offset(-0.5 * head0Width);
						head0AxisPlus.offset(0.5 * head0Width);
						foreach(int[] headRun in headRuns)
						{
							int intFramePrev = headRun[0];
							int intFrameNext = headRun[headRun.Length - 1] + 1;
							Vertex vaMullPrev1 = new Vertex();
							Vertex vaMullNext1 = new Vertex();
							double valueMullPrev1 = 0.0;
							double valueMullNext1 = 0.0;
							erg.get(new Object[] { "MULLION", intFramePrev, "AXIS0" }, ref vaMullPrev1);
							erg.get(new Object[] { "MULLION", intFrameNext, "AXIS0" }, ref vaMullNext1);
							erg.get(new Object[] { "MULLION", intFramePrev, "WIDTH" }, ref valueMullPrev1);
							erg.get(new Object[] { "MULLION", intFrameNext, "WIDTH" }, ref valueMullNext1);
							Vertex va1Prev1 = new Vertex(vaMullPrev1);
							Vertex Va1Next1 = new Vertex(vaMullNext1);
							// Unlike the sill, the mullion edge lines are always offset by -0.5
							// and +0.5 of their widths with no extend handling, and crossings are
							// searched nearest the mullion end p2.
							va1Prev1.offset(-0.5 * valueMullPrev1);
							Va1Next1.offset(0.5 * valueMullNext1);
							Point3d retVa1Minu1 = new Point3d();
							Point3d retVa1Plus1 = new Point3d();
							Point3d retVa2Minu1 = new Point3d();
							Point3d retVa2Plus1 = new Point3d();
							// Fallbacks differ per corner: the left corners use the mullion start
							// or the head edge start, and the right corners use the head edge end
							// or the mullion start.
							if(!va1Prev1.intNear(head0AxisMinu, va1Prev1.p2, ref retVa1Minu1))
							{
								retVa1Minu1 = new Point3d(va1Prev1.p1);
							}
							if(!va1Prev1.intNear(head0AxisPlus, va1Prev1.p2, ref retVa1Plus1))
							{
								retVa1Plus1 = new Point3d(head0AxisPlus.p1);
							}
							if(!Va1Next1.intNear(head0AxisPlus, Va1Next1.p2, ref retVa2Minu1))
							{
								retVa2Minu1 = new Point3d(head0AxisPlus.p2);
							}
							if(!Va1Next1.intNear(head0AxisMinu, Va1Next1.p2, ref retVa2Plus1))
							{
								retVa2Plus1 = new Point3d(Va1Next1.p1);
							}
							// The piece is closed as the lower edge, an end cap, the reversed
							// upper edge and a start cap, in that order.
							VertexArray headPiece = new VertexArray();
							Vertex headPieceMinu = new Vertex(head0AxisMinu);
							Vertex headPiecePlus = new Vertex(head0AxisPlus);
							headPieceMinu.setStartPoint(retVa1Minu1);
							headPieceMinu.setEndPoint(retVa2Plus1);
							headPiecePlus.setStartPoint(retVa1Plus1);
							headPiecePlus.setEndPoint(retVa2Minu1);
							headPiece.append(headPieceMinu);
							headPiece.append(new Vertex(headPieceMinu.p2, headPiecePlus.p2));
							headPiece.append(headPiecePlus.reverse());
							headPiece.append(new Vertex(headPiecePlus.p1, headPieceMinu.p1));
							if(intFramePrev == 0 && (isLeftMitreHead || hasLeftMitreHead) && leftMitreLineHead != null)
							{
								headPiece = Main.gRegionSlice(new Vertex2Array(headPiece), leftMitreLineHead.reverse()).getVertexArray(0);
							}
							if(num == intFrameNext && (isRightMitreHead || hasRightMitreHead) && rightMitreLineHead != null)
							{
								headPiece = Main.gRegionSlice(new Vertex2Array(headPiece), rightMitreLineHead.reverse()).getVertexArray(0);
							}
							// vaHeadAxis0 is the part of head AXIS0 between the two mullion edge
							// lines, falling back to AXIS0's ends; vaHeadAxis does the same for
							// the first AXIS segment.
							if(!va1Prev1.intNear(head0Axis0, va1Prev1.p2, ref retVa1Minu1))
							{
								retVa1Minu1 = new Point3d(head0Axis0.p1);
							}
							if(!Va1Next1.intNear(head0Axis0, Va1Next1.p2, ref retVa1Plus1))
							{
								retVa1Plus1 = new Point3d(head0Axis0.p2);
							}
							Vertex vaHeadAxis0 = new Vertex(retVa1Minu1, retVa1Plus1);
							Vertex vaHeadAxis = head0Axis.getVertex(0);
							if(!va1Prev1.intNear(vaHeadAxis, va1Prev1.p2, ref retVa1Minu1))
							{
								retVa1Minu1 = new Point3d(vaHeadAxis.p1);
							}
							if(!Va1Next1.intNear(vaHeadAxis, Va1Next1.p2, ref retVa1Plus1))
							{
								retVa1Plus1 = new Point3d(vaHeadAxis.p2);
							}
							vaHeadAxis.setStartPoint(retVa1Minu1);
							vaHeadAxis.setEndPoint(retVa1Plus1);
							VertexArray headAxis = new VertexArray(vaHeadAxis);
							Vertex2Array headVll = new Vertex2Array(headPiece);
							// Each head-less cell with a DLO removes its area from this run's head
							// outline and axis.
							for(int numCellI = 0; numCellI < headNotCells.Length; numCellI++)
							{
								int numCellX = headNotCells[numCellI][0];
								int numCellY = headNotCells[numCellI][1];
								VertexArray cellDlo = new VertexArray();
								if(!(erg.get(new Object[] { "FIELD", numCellX, numCellY, "DLO" }, ref cellDlo) && cellDlo.len() > 0))
								{
									continue;
								}
								int numCellHor = 1;
								int numCellVer = 1;
								if(!obj.lobjGet(new Object[] { "FIELD", numCellX, numCellY, "HOR" }, ref numCellHor))
								{
									obj.lobjGet(new Object[] { "HEADWALL", numCellX, 0, "HOR" }, ref numCellHor);
								}
								if(!obj.lobjGet(new Object[] { "FIELD", numCellX, numCellY, "VER" }, ref numCellVer))
								{
									obj.lobjGet(new Object[] { "HEADWALL", numCellX, 0, "VER" }, ref numCellVer);
								}
								// numCellEndX is the last column the cell covers; HOR falls back
								// to the headwall entry, and to 1 when neither exists.
								int numCellEndX = numCellX + numCellHor - 1;
								VertexArray cellDloOffset = new VertexArray();
								if(!erg.get(new Object[] { "FIELD", numCellX, numCellY, "DLO" }, ref cellDloOffset) || cellDloOffset.len() <= 0)
								{
									continue;
								}
								// The DLO grows by a full mullion width at a frame side (column 0,
								// or a last column reaching num - 1). It also grows toward the
								// next column when that neighbour is also head-less, so no head
								// strip is left over the mullion between them.
								if(numCellX == 0)
								{
									cellDloOffset = apply_offset(cellDloOffset, 0.0, 0.0, 0.0, valueMullPrev1, 0.0);
								}
								if(!(numCellEndX < num - 1))
								{
									cellDloOffset = apply_offset(cellDloOffset, 0.0, valueMullNext1, 0.0, 0.0, 0.0);
								}
								else
								{
									bool isNextOpen = (!headNotCols.Contains(numCellEndX + 1) ? !CplArray.Contains(headNotCells, new int[] { numCellEndX + 1, numCellY }) : false);
									if(!isNextOpen)
									{
										double numNextMullWidth = 0.0;
										erg.get(new Object[] { "MULLION", numCellEndX + 1, "WIDTH" }, ref numNextMullWidth);
										cellDloOffset = apply_offset(cellDloOffset, 0.0, numNextMullWidth, 0.0, 0.0, 0.0);
									}
								}
								// A failed difference keeps the head piece whole; a successful one
								// keeps the first outline of each result.
								if(headVll.len() > 0)
								{
									Vertex2Array headVllDiff = new Vertex2Array();
									for(int headVllI = 0; headVllI < headVll.len(); headVllI++)
									{
										VertexArray headVaI = headVll.getVertexArray(headVllI);
										Vertex3Array headDiff3 = new Vertex3Array();
										if(Main.gRegionDiff(new Vertex2Array(headVaI), new Vertex2Array(cellDloOffset), ref headDiff3))
										{
											for(int headDiffI = 0; headDiffI < headDiff3.len(); headDiffI++)
											{
												headVllDiff.append(headDiff3.getVertex2Array(headDiffI).getVertexArray(0));
											}
										}
										else
										{
											headVllDiff.append(headVaI);
										}
									}
									headVll = new Vertex2Array(headVllDiff);
								}
								// The head axis is broken at its crossings with the grown DLO, and
								// only parts whose midpoint lies outside are kept. With no
								// crossings, each segment is kept or dropped whole by the same
								// midpoint test.
								if(headAxis.len() > 0)
								{
									Point3dArray headAxisPts = headAxis.intersectWith(cellDloOffset, VertexIntFlag.e);
									VertexArray headAxisNew = new VertexArray();
									for(int headAxisI = 0; headAxisI < headAxis.len(); headAxisI++)
									{
										Vertex2Array headAxisParts = new Vertex2Array();
										if(headAxisPts.len() > 0)
										{
											headAxisParts = Main.gVlBreak(new VertexArray(headAxis.getVertex(headAxisI)), headAxisPts);
										}
										else
										{
											headAxisParts = new Vertex2Array(new VertexArray(headAxis.getVertex(headAxisI)));
										}
										for(int headAxisPartI = 0; headAxisPartI < headAxisParts.len(); headAxisPartI++)
										{
											if(!Main.gVlPtInside(cellDloOffset, headAxisParts.getVertexArray(headAxisPartI).getVertex(0).mid()))
											{
												headAxisNew.append(headAxisParts.getVertexArray(headAxisPartI).getVertex(0));
											}
										}
									}
									headAxis = new VertexArray(headAxisNew);
								}
							}
							// A head splice must cross the current head axis exactly once. It is
							// rotated about that point by the angle wTan gives for the first axis
							// segment, and then splits the first head piece it crosses. The axis
							// is split where the rotated splice crosses vaHeadAxis0.
							DataItem headSpliceDir = erg.get(new DataKey(new Object[] { "ROUGH", "SPLICE", "HEAD" }));
							object[] headSpliceKeys = new object[0];
							if(headSpliceDir != null && headSpliceDir.isDir())
							{
								headSpliceDir.getKeyList(ref headSpliceKeys);
							}
							for(int headSpliceI = 0; headSpliceI < headSpliceKeys.Length; headSpliceI++)
							{
								Vertex vaRoughSplice = new Vertex();
								if(!erg.get(new Object[] { "ROUGH", "SPLICE", "HEAD", headSpliceKeys[headSpliceI], "VX" }, ref vaRoughSplice))
								{
									continue;
								}
								Point3dArray headAxisHits = headAxis.intersectWith(new VertexArray(vaRoughSplice), VertexIntFlag.e);
								if(headAxisHits.len() != 1)
								{
									continue;
								}
								double spliceAngle = headAxis.getVertex(0).wTan(headAxisHits.getPt(0));
								vaRoughSplice.rotate(spliceAngle, headAxisHits.getPt(0));
								for(int partI = 0; partI < headVll.len(); partI++)
								{
									if(headVll.getVertexArray(partI).intersectWith(new VertexArray(vaRoughSplice), VertexIntFlag.e).len() > 0)
									{
										Point3dArray spliceAxis0Hits = vaHeadAxis0.intersectWith(vaRoughSplice, VertexIntFlag.e);
										headAxis = Main.gVlSplit(headAxis, spliceAxis0Hits);
										Vertex2Array headPieceToSlice = new Vertex2Array(headVll.getVertexArray(partI));
										headVll.setVertexArrayAt(partI, Main.gRegionSlice(headPieceToSlice, vaRoughSplice.reverse()).getVertexArray(0));
										headVll.insertAt(partI + 1, Main.gRegionSlice(headPieceToSlice, vaRoughSplice).getVertexArray(0));
										break;
									}
								}
							}
							// Frame-end axis pieces are trimmed to the mitre when either mitre
							// flag is set and exactly one crossing exists.
							if(intFramePrev == 0 && (isLeftMitreHead || hasLeftMitreHead) && leftMitreLineHead != null)
							{
								Point3dArray startHits = headAxis.getVertex(0).intersectWith(leftMitreLineHead, VertexIntFlag.e);
								if(startHits.len() == 1)
								{
									headAxis.setStartPoint(startHits.getPt(0));
								}
							}
							if(num == intFrameNext && (isRightMitreHead || hasRightMitreHead) && rightMitreLineHead != null)
							{
								Point3dArray endHits = headAxis.getVertex(headAxis.len() - 1).intersectWith(rightMitreLineHead, VertexIntFlag.e);
								if(endHits.len() == 1)
								{
									headAxis.setEndPoint(endHits.getPt(0));
								}
							}
							// head0Key is the same object as dataKey, so this set also changes
							// dataKey.
							DataKey head0Key = dataKey;
							head0Key.set(new Object[] { "HEAD", 0 });
							// HEAD 0 is written to the run's first mullion index before AXIS,
							// AXIS0 and VLL are replaced, so any other HEAD 0 entries come along.
							// For the run starting at 0, this writes HEAD 0 onto itself.
							erg.set(new Object[] { "HEAD", intFramePrev }, erg.get(head0Key));
							erg.set(new Object[] { "HEAD", intFramePrev, "AXIS" }, headAxis);
							erg.set(new Object[] { "HEAD", intFramePrev, "AXIS0" }, vaHeadAxis0);
							erg.set(new Object[] { "HEAD", intFramePrev, "VLL" }, headVll);
							erg.set(new Object[] { "HEAD", intFramePrev, "IS_TRANSOM" }, null);
							// A run with neither outline nor axis left is marked IS_TRANSOM 0.
							if(headVll.len() == 0 && headAxis.len() == 0)
							{
								erg.set(new Object[] { "HEAD", intFramePrev, "IS_TRANSOM" }, 0);
							}
						}
					}
					else
					{
						// For a non-STORE head, each head-less cell cuts the HEAD entry of every
						// column it covers.
						for(int headNotCellI = 0; headNotCellI < headNotCells.Length; headNotCellI++)
						{
							int[] headNotCell = headNotCells[headNotCellI];
							int numDelX4 = headNotCell[0];
							int numDelY4 = headNotCell[1];
							int numHor4 = 1;
							int numVer4 = 1;
							bool hasFieldHor = obj.lobjGet(new Object[] { "FIELD", numDelX4, numDelY4, "HOR" }, ref numHor4);
							if(!hasFieldHor)
							{
								obj.lobjGet(new Object[] { "HEADWALL", numDelX4, 0, "HOR" }, ref numHor4);
							}
							bool hasFieldVer = obj.lobjGet(new Object[] { "FIELD", numDelX4, numDelY4, "VER" }, ref numVer4);
							if(!hasFieldVer)
							{
								obj.lobjGet(new Object[] { "HEADWALL", numDelX4, 0, "VER" }, ref numVer4);
							}
							// numSilIY4 is the top row of the cell, used to find the transom above
							// it.
							int numSilIY4 = numDelY4 + numVer4 - 1;
							for(int numStpHorzX4 = numDelX4; numStpHorzX4 <= numDelX4 + numHor4 - 1; numStpHorzX4++)
							{
								Vertex2Array colHeadVll = new Vertex2Array();
								if(erg.get(new Object[] { "HEAD", numStpHorzX4, "VLL" }, ref colHeadVll) && colHeadVll.len() > 0)
								{
									VertexArray cellDloGrown = new VertexArray();
									if(erg.get(new Object[] { "FIELD", numDelX4, numDelY4, "DLO" }, ref cellDloGrown) && cellDloGrown.len() > 0)
									{
										double leftWidth = 0.0;
										double rightWidth = 0.0;
										// The DLO grows only at frame sides: by mullion 0's width
										// at column 0, and by mullion num's width when the span
										// reaches num.
										if(numDelX4 <= 0)
										{
											erg.get(new Object[] { "MULLION", 0, "WIDTH" }, ref leftWidth);
										}
										if(numDelX4 + numHor4 >= num)
										{
											erg.get(new Object[] { "MULLION", num, "WIDTH" }, ref rightWidth);
										}
										cellDloGrown = apply_offset(cellDloGrown, 0.0, rightWidth, 0.0, leftWidth, 0.0);
										Vertex2Array colHeadVllDiff = new Vertex2Array();
										for(int headPartI = 0; headPartI < colHeadVll.len(); headPartI++)
										{
											VertexArray headPart = colHeadVll.getVertexArray(headPartI);
											Vertex3Array partDiff = new Vertex3Array();
											if(Main.gRegionDiff(new Vertex2Array(headPart), new Vertex2Array(cellDloGrown), ref partDiff))
											{
												for(int diffI = 0; diffI < partDiff.len(); diffI++)
												{
													colHeadVllDiff.append(partDiff.getVertex2Array(diffI).getVertexArray(0));
												}
											}
											else
											{
												colHeadVllDiff.append(headPart);
											}
										}
										colHeadVll = new Vertex2Array(colHeadVllDiff);
									}
								}
								VertexArray colHeadAxis = new VertexArray();
								if(erg.get(new Object[] { "HEAD", numStpHorzX4, "AXIS" }, ref colHeadAxis) && colHeadAxis.len() > 0)
								{
									// The head axis is cut by the cell VL, inset by half the
									// transom below and half the transom above (when the top row
									// is under sillDivi), both read in this column; parts whose
									// midpoint is outside are kept.
									VertexArray cellVlInset = new VertexArray();
									if(erg.get(new Object[] { "FIELD", numDelX4, numDelY4, "VL" }, ref cellVlInset) && cellVlInset.len() > 0)
									{
										double belowTransomWidth = 0.0;
										double aboveTransomWidth = 0.0;
										if(numDelY4 - 1 >= 0)
										{
											erg.get(new Object[] { "TRANSOM", numStpHorzX4, numDelY4 - 1, "WIDTH" }, ref belowTransomWidth);
										}
										if(numSilIY4 < sillDivi)
										{
											erg.get(new Object[] { "TRANSOM", numStpHorzX4, numSilIY4, "WIDTH" }, ref aboveTransomWidth);
										}
										cellVlInset = apply_offset(cellVlInset, -0.5 * belowTransomWidth, 0.0, -0.5 * aboveTransomWidth, 0.0, 0.0);
										Point3dArray colHeadAxisHits = colHeadAxis.intersectWith(cellVlInset, VertexIntFlag.e);
										VertexArray colHeadAxisNew = new VertexArray();
										for(int colHeadAxisI = 0; colHeadAxisI < colHeadAxis.len(); colHeadAxisI++)
										{
											Vertex2Array colHeadAxisParts = new Vertex2Array();
											if(colHeadAxisHits.len() > 0)
											{
												colHeadAxisParts = Main.gVlBreak(new VertexArray(colHeadAxis.getVertex(colHeadAxisI)), colHeadAxisHits);
											}
											else
											{
												colHeadAxisParts = new Vertex2Array(new VertexArray(colHeadAxis.getVertex(colHeadAxisI)));
											}
											for(int colHeadAxisPartI = 0; colHeadAxisPartI < colHeadAxisParts.len(); colHeadAxisPartI++)
											{
												if(!Main.gVlPtInside(cellVlInset, colHeadAxisParts.getVertexArray(colHeadAxisPartI).getVertex(0).mid()))
												{
													colHeadAxisNew.append(colHeadAxisParts.getVertexArray(colHeadAxisPartI).getVertex(0));
												}
											}
										}
										colHeadAxis = new VertexArray(colHeadAxisNew);
									}
								}
								// A column left with neither outline nor axis is marked IS_TRANSOM
								// 0 instead of being stored.
								if(colHeadVll.len() > 0 || colHeadAxis.len() > 0)
								{
									erg.set(new Object[] { "HEAD", numStpHorzX4, "VLL" }, colHeadVll);
									erg.set(new Object[] { "HEAD", numStpHorzX4, "AXIS" }, colHeadAxis);
								}
								else
								{
									erg.set(new Object[] { "HEAD", numStpHorzX4, "IS_TRANSOM" }, 0);
								}
							}
						}
					}
				}
			}
			// The mullion head and sill corrections run last, on the finished erg.
			cpl_front_mullion_head_korr(obj, ref erg);
			cpl_front_mullion_sill_korr(obj, ref erg);
		}
	}
}
