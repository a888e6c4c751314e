/*
 * Static helpers of the front dialog that renumber wall and field cells when axes are inserted or
 * removed, find the axis or field cell under a picked point, and build selection lists for
 * mullion, transom and receptor types. The add and remove routines each read a two-level cell
 * table (row key, then column key) from the data file under one top-level key. They copy every
 * cell into a new DataItem keyed {row, column}, moving the row index for MULLION or the column
 * index for TRANSOM by nbr past position act. The renumbered table is returned rather than stored
 * in obj. The point lookups use polygon vertex lists stored under FIELD/k/m/VL and axis positions
 * from cpl_front_dist_to_mode in AXIS mode.
 */
using System;
using System.Collections.Generic;

namespace SolriNia.Dialoge {
public partial class FrontDlg : SolriNia.Basics.CplForm
{
	// ------------------------------------------------------------------------
	public static Cpl_Net.DataItem cpl_front_axis_add_headwall(
					Cpl_Net.DtaFilePointer obj, string typ, int act, int nbr)
	{
		// Copies every HEADWALL cell into a new table keyed {row, column} and opens a gap of nbr
		// after position act. For MULLION, rows above act move to row + nbr; for TRANSOM, columns
		// above act move to column + nbr. Cells at or below act keep their key, and any other typ
		// returns an empty table.
		object[] objCols;
		object[] objList = new object[0];
		Cpl_Net.DataItem objAxis = cpl_front_dist_to_mode(obj, typ, "DIST");
		objAxis.getKeyList(ref objList);

		int i,
			nMax = Int32.MaxValue;
		for (i = 0; i < (objList.Length - 1); ++i) {
			nMax = Math.Max((int)objList[i], (int)objList[i + 1]);
		}
		// ---------------------------------
		Cpl_Net.DataKey objKey = new Cpl_Net.DataKey();
		objKey.set(new object[] { "HEADWALL" });

		Cpl_Net.DataItem objVal = objAxis;
		Cpl_Net.DataItem objData,
			objTemp = new Cpl_Net.DataItem();
		// objData holds the HEADWALL subtree, so cell values are read from it with the two-part
		// key {row, column}, without the HEADWALL prefix.
		if (obj != null) {
			objData = obj.get(objKey);
		} else {
			objData = new Cpl_Net.DataItem();
		}
		// ---------------------------------
		if (typ == "MULLION") {
			// objKey is rebuilt here because each branch reuses the variable for the per-row and
			// per-cell keys.
			objKey = new Cpl_Net.DataKey();
			objKey.set(new object[] { "HEADWALL" });

			// Row keys come from lobjDir for the HEADWALL prefix and column keys from lobjDir for
			// HEADWALL/row; a null or empty result skips that level. foreach casts each element to
			// int, so a non-integer key throws InvalidCastException.
			object[] kVals = Cpl_Net.Main.lobjDir(obj, objKey);

			if (kVals != null  &&  kVals.Length > 0) {
				foreach (int k in kVals) {
					objKey = new Cpl_Net.DataKey();
					objKey.set(new object[] { "HEADWALL", k });
					objCols = Cpl_Net.Main.lobjDir(obj, objKey);
					if (objCols != null  &&  objCols.Length > 0) {
						foreach (int m in objCols) {
							objKey = new Cpl_Net.DataKey();
							objKey.set(new object[] { k, m });
							if (objData != null) objVal = objData.get(objKey);

							// Example with act 2 and nbr 1: rows 0, 1 and 2 keep their keys and
							// row 3 is written as row 4, so row 3 is left unset in the result.
							if (k < act) {
								objTemp.set(objKey, objVal);
							} else if (k == act) {
								objTemp.set(objKey, objVal);
							} else {
								// The shifted key is passed as a plain object array rather than a
								// DataKey.
								objTemp.set(new object[] { k + nbr, m }, objVal);
							}
						}
					}
				}
			}
		} else if (typ == "TRANSOM") {
			objKey = new Cpl_Net.DataKey();
			objKey.set(new object[] { "HEADWALL" });

			object[] kVals = Cpl_Net.Main.lobjDir(obj, objKey);

			if (kVals != null  &&  kVals.Length > 0) {
				foreach (int k in kVals) {
					objKey = new Cpl_Net.DataKey();
					objKey.set(new object[] { "HEADWALL", k });
					objCols = Cpl_Net.Main.lobjDir(obj, objKey);
					if (objCols != null  &&  objCols.Length > 0) {
						foreach (int m in objCols) {
							objKey = new Cpl_Net.DataKey();
							objKey.set(new object[] { k, m });
							if (objData != null) objVal = objData.get(objKey);

							// Same rule on the column index: with act 0 and nbr 2, column 0 stays,
							// column 1 becomes 3 and column 2 becomes 4, while the row index is
							// untouched.
							if (m < act) {
								objTemp.set(objKey, objVal);
							} else if (m == act) {
								objTemp.set(objKey, objVal);
							} else {
								objTemp.set(new object[] { k, m + nbr }, objVal);
							}
						}
					}
				}
			}
		}
		// ---------------------------------
		return objTemp;
	}
	// ------------------------------------------------------------------------
	public static Cpl_Net.DataItem cpl_front_axis_add_knewall(
					Cpl_Net.DtaFilePointer obj, string typ, int act, int nbr)
	{
		// Same renumbering as cpl_front_axis_add_headwall, applied to the KNEWALL table: MULLION
		// shifts rows above act by nbr, TRANSOM shifts columns, and other typ values give an empty
		// table.
		object[] objCols;
		object[] objList = new object[0];
		Cpl_Net.DataItem objAxis = cpl_front_dist_to_mode(obj, typ, "DIST");
		objAxis.getKeyList(ref objList);

		int i,
			nMax = Int32.MaxValue;
		for (i = 0; i < (objList.Length - 1); ++i) {
			nMax = Math.Max((int)objList[i], (int)objList[i + 1]);
		}
		// ---------------------------------
		Cpl_Net.DataKey objKey = new Cpl_Net.DataKey();
		objKey.set(new object[] { "KNEWALL" });

		Cpl_Net.DataItem objVal = objAxis;
		Cpl_Net.DataItem objData,
			objTemp = new Cpl_Net.DataItem();
		if (obj != null) {
			objData = obj.get(objKey);
		} else {
			objData = new Cpl_Net.DataItem();
		}
		// ---------------------------------
		if (typ == "MULLION") {
			objKey = new Cpl_Net.DataKey();
			objKey.set(new object[] { "KNEWALL" });

			// Rows and columns are enumerated from obj under the KNEWALL prefix, while values are
			// read from the KNEWALL subtree by {row, column}.
			object[] kVals = Cpl_Net.Main.lobjDir(obj, objKey);

			if (kVals != null  &&  kVals.Length > 0) {
				foreach (int k in kVals) {
					objKey = new Cpl_Net.DataKey();
					objKey.set(new object[] { "KNEWALL", k });
					objCols = Cpl_Net.Main.lobjDir(obj, objKey);
					if (objCols != null  &&  objCols.Length > 0) {
						foreach (int m in objCols) {
							objKey = new Cpl_Net.DataKey();
							objKey.set(new object[] { k, m });
							if (objData != null) objVal = objData.get(objKey);

							// Example with act 1 and nbr 2: rows 0 and 1 stay and row 2 is written
							// as row 4, leaving rows 2 and 3 unset.
							if (k < act) {
								objTemp.set(objKey, objVal);
							} else if (k == act) {
								objTemp.set(objKey, objVal);
							} else {
								objTemp.set(new object[] { k + nbr, m }, objVal);
							}
						}
					}
				}
			}
		} else if (typ == "TRANSOM") {
			objKey = new Cpl_Net.DataKey();
			objKey.set(new object[] { "KNEWALL" });

			object[] kVals = Cpl_Net.Main.lobjDir(obj, objKey);

			if (kVals != null  &&  kVals.Length > 0) {
				foreach (int k in kVals) {
					objKey = new Cpl_Net.DataKey();
					objKey.set(new object[] { "KNEWALL", k });
					objCols = Cpl_Net.Main.lobjDir(obj, objKey);
					if (objCols != null  &&  objCols.Length > 0) {
						foreach (int m in objCols) {
							objKey = new Cpl_Net.DataKey();
							objKey.set(new object[] { k, m });
							if (objData != null) objVal = objData.get(objKey);

							// Only the column index moves here; for example, act 1 and nbr 1 keep
							// columns 0 and 1 and write column 2 as column 3.
							if (m < act) {
								objTemp.set(objKey, objVal);
							} else if (m == act) {
								objTemp.set(objKey, objVal);
							} else {
								objTemp.set(new object[] { k, m + nbr }, objVal);
							}
						}
					}
				}
			}
		}
		// ---------------------------------
		return objTemp;
	}
	// ------------------------------------------------------------------------
	public static Cpl_Net.DataItem cpl_front_axis_rem_field(
					Cpl_Net.DtaFilePointer obj, string typ, int act, int nbr)
	{
		// Closes a gap of nbr in the FIELD table. For MULLION, rows above act move down to row -
		// nbr; for TRANSOM, columns above act move down. Cells at or below act keep their key.
		// Cells past the upper limit nMax - nbr are left out, as is any shifted index that would
		// fall below zero.
		object[] objCols;
		object[] objList = new object[0];
		Cpl_Net.DataItem objAxis = cpl_front_dist_to_mode(obj, typ, "DIST");
		// getKeyList runs only when the DIST table exists; otherwise objList stays empty.
		if (objAxis != null) objAxis.getKeyList(ref objList);

		int i,
			nMax = Int32.MaxValue;
		// Each pass overwrites nMax with the larger key of one adjacent pair, so the value left is
		// taken from the last pair. With fewer than two DIST keys the body never runs and nMax
		// stays Int32.MaxValue, so the upper cutoff drops nothing for a positive nbr.
		for (i = 0; i < (objList.Length - 1); ++i) {
			nMax = Math.Max((int)objList[i], (int)objList[i + 1]);
		}
		// ---------------------------------
		Cpl_Net.DataKey objKey = new Cpl_Net.DataKey();
		objKey.set(new object[] { "FIELD" });

		Cpl_Net.DataItem objVal = objAxis;
		Cpl_Net.DataItem objData,
			objTemp = new Cpl_Net.DataItem();
		if (obj != null) {
			objData = obj.get(objKey);
		} else {
			objData = new Cpl_Net.DataItem();
		}
		// ---------------------------------
		if (typ == "MULLION") {
			objKey = new Cpl_Net.DataKey();
			objKey.set(new object[] { "FIELD" });

			object[] kVals = Cpl_Net.Main.lobjDir(obj, objKey);

			if (kVals != null  &&  kVals.Length > 0) {
				foreach (int k in kVals) {
					objKey = new Cpl_Net.DataKey();
					objKey.set(new object[] { "FIELD", k });
					objCols = Cpl_Net.Main.lobjDir(obj, objKey);
					if (objCols != null  &&  objCols.Length > 0) {
						foreach (int m in objCols) {
							objKey = new Cpl_Net.DataKey();
							objKey.set(new object[] { k, m });
							if (objData != null) objVal = objData.get(objKey);

							// The empty branch means rows above nMax - nbr are not copied. Example
							// with nMax 6, nbr 2 and act 1: rows 5 and 6 are dropped and row 4 is
							// written as row 2.
							if (k > (nMax - nbr)) {
							} else if (k < act) {
								objTemp.set(objKey, objVal);
							} else if (k == act) {
								objTemp.set(objKey, objVal);
							} else {
								// continue moves on to the next column of the same row, so a
								// target index below zero is simply not written.
								if ((k - nbr) < 0) {
									continue;
								}

								objTemp.set(new object[] { k - nbr, m }, objVal);
							}
						}
					}
				}
			}
		} else if (typ == "TRANSOM") {
			objKey = new Cpl_Net.DataKey();
			objKey.set(new object[] { "FIELD" });

			object[] kVals = Cpl_Net.Main.lobjDir(obj, objKey);

			if (kVals != null  &&  kVals.Length > 0) {
				foreach (int k in kVals) {
					objKey = new Cpl_Net.DataKey();
					objKey.set(new object[] { "FIELD", k });
					objCols = Cpl_Net.Main.lobjDir(obj, objKey);
					if (objCols != null  &&  objCols.Length > 0) {
						foreach (int m in objCols) {
							objKey = new Cpl_Net.DataKey();
							objKey.set(new object[] { k, m });
							if (objData != null) objVal = objData.get(objKey);

							// Same cutoff and shift on the column index. With nMax 4 and nbr 1,
							// column 4 is dropped; with act 0, column 3 is written as column 2.
							if (m > (nMax - nbr)) {
							} else if (m < act) {
								objTemp.set(objKey, objVal);
							} else if (m == act) {
								objTemp.set(objKey, objVal);
							} else {
								if ((m - nbr) < 0) {
									continue;
								}

								objTemp.set(new object[] { k, m - nbr }, objVal);
							}
						}
					}
				}
			}
		}
		// ---------------------------------
		return objTemp;
	}
	// ------------------------------------------------------------------------
	public static Cpl_Net.DataItem cpl_front_axis_rem_headwall(
					Cpl_Net.DtaFilePointer obj, string typ, int act, int nbr)
	{
		// Same removal rule as cpl_front_axis_rem_field, applied to the HEADWALL table: rows
		// (MULLION) or columns (TRANSOM) above act move down by nbr, and those above nMax - nbr or
		// shifted below zero are omitted.
		object[] objCols;
		object[] objList = new object[0];
		Cpl_Net.DataItem objAxis = cpl_front_dist_to_mode(obj, typ, "DIST");
		if (objAxis != null) objAxis.getKeyList(ref objList);

		int i,
			nMax = Int32.MaxValue;
		for (i = 0; i < (objList.Length - 1); ++i) {
			nMax = Math.Max((int)objList[i], (int)objList[i + 1]);
		}
		// ---------------------------------
		Cpl_Net.DataKey objKey = new Cpl_Net.DataKey();
		objKey.set(new object[] { "HEADWALL" });

		Cpl_Net.DataItem objVal = objAxis;
		Cpl_Net.DataItem objData,
			objTemp = new Cpl_Net.DataItem();
		if (obj != null) {
			objData = obj.get(objKey);
		} else {
			objData = new Cpl_Net.DataItem();
		}
		// ---------------------------------
		if (typ == "MULLION") {
			objKey = new Cpl_Net.DataKey();
			objKey.set(new object[] { "HEADWALL" });

			// Row keys are listed from obj under HEADWALL and column keys under HEADWALL/row, with
			// values read from the HEADWALL subtree.
			object[] kVals = Cpl_Net.Main.lobjDir(obj, objKey);

			if (kVals != null  &&  kVals.Length > 0) {
				foreach (int k in kVals) {
					objKey = new Cpl_Net.DataKey();
					objKey.set(new object[] { "HEADWALL", k });
					objCols = Cpl_Net.Main.lobjDir(obj, objKey);
					if (objCols != null  &&  objCols.Length > 0) {
						foreach (int m in objCols) {
							objKey = new Cpl_Net.DataKey();
							objKey.set(new object[] { k, m });
							if (objData != null) objVal = objData.get(objKey);

							// Rows beyond nMax - nbr fall into the empty branch and are not
							// carried over.
							if (k > (nMax - nbr)) {
							} else if (k < act) {
								objTemp.set(objKey, objVal);
							} else if (k == act) {
								objTemp.set(objKey, objVal);
							} else {
								if ((k - nbr) < 0) {
									continue;
								}

								objTemp.set(new object[] { k - nbr, m }, objVal);
							}
						}
					}
				}
			}
		} else if (typ == "TRANSOM") {
			objKey = new Cpl_Net.DataKey();
			objKey.set(new object[] { "HEADWALL" });

			object[] kVals = Cpl_Net.Main.lobjDir(obj, objKey);

			if (kVals != null  &&  kVals.Length > 0) {
				foreach (int k in kVals) {
					objKey = new Cpl_Net.DataKey();
					objKey.set(new object[] { "HEADWALL", k });
					objCols = Cpl_Net.Main.lobjDir(obj, objKey);
					if (objCols != null  &&  objCols.Length > 0) {
						foreach (int m in objCols) {
							objKey = new Cpl_Net.DataKey();
							objKey.set(new object[] { k, m });
							if (objData != null) objVal = objData.get(objKey);

							// Columns beyond nMax - nbr are not carried over; columns above act
							// are written at column - nbr.
							if (m > (nMax - nbr)) {
							} else if (m < act) {
								objTemp.set(objKey, objVal);
							} else if (m == act) {
								objTemp.set(objKey, objVal);
							} else {
								if ((m - nbr) < 0) {
									continue;
								}

								objTemp.set(new object[] { k, m - nbr }, objVal);
							}
						}
					}
				}
			}
		}
		// ---------------------------------
		return objTemp;
	}
	// ------------------------------------------------------------------------
	public static Cpl_Net.DataItem cpl_front_axis_rem_knewall(
					Cpl_Net.DtaFilePointer obj, string typ, int act, int nbr)
	{
		// Same removal rule as cpl_front_axis_rem_field, applied to the KNEWALL table; the result
		// is a new table and the KNEWALL data in obj is only read.
		object[] objCols;
		object[] objList = new object[0];
		Cpl_Net.DataItem objAxis = cpl_front_dist_to_mode(obj, typ, "DIST");
		if (objAxis != null) objAxis.getKeyList(ref objList);

		int i,
			nMax = Int32.MaxValue;
		for (i = 0; i < (objList.Length - 1); ++i) {
			nMax = Math.Max((int)objList[i], (int)objList[i + 1]);
		}
		// ---------------------------------
		Cpl_Net.DataKey objKey = new Cpl_Net.DataKey();
		objKey.set(new object[] { "KNEWALL" });

		Cpl_Net.DataItem objVal = objAxis;
		Cpl_Net.DataItem objData,
			objTemp = new Cpl_Net.DataItem();
		if (obj != null) {
			objData = obj.get(objKey);
		} else {
			objData = new Cpl_Net.DataItem();
		}
		// ---------------------------------
		if (typ == "MULLION") {
			objKey = new Cpl_Net.DataKey();
			objKey.set(new object[] { "KNEWALL" });

			object[] kVals = Cpl_Net.Main.lobjDir(obj, objKey);

			if (kVals != null  &&  kVals.Length > 0) {
				foreach (int k in kVals) {
					objKey = new Cpl_Net.DataKey();
					objKey.set(new object[] { "KNEWALL", k });
					objCols = Cpl_Net.Main.lobjDir(obj, objKey);
					if (objCols != null  &&  objCols.Length > 0) {
						foreach (int m in objCols) {
							objKey = new Cpl_Net.DataKey();
							objKey.set(new object[] { k, m });
							if (objData != null) objVal = objData.get(objKey);

							// Rows beyond nMax - nbr are skipped by the empty branch before the
							// act comparisons are reached.
							if (k > (nMax - nbr)) {
							} else if (k < act) {
								objTemp.set(objKey, objVal);
							} else if (k == act) {
								objTemp.set(objKey, objVal);
							} else {
								if ((k - nbr) < 0) {
									continue;
								}

								objTemp.set(new object[] { k - nbr, m }, objVal);
							}
						}
					}
				}
			}
		} else if (typ == "TRANSOM") {
			objKey = new Cpl_Net.DataKey();
			objKey.set(new object[] { "KNEWALL" });

			object[] kVals = Cpl_Net.Main.lobjDir(obj, objKey);

			if (kVals != null  &&  kVals.Length > 0) {
				foreach (int k in kVals) {
					objKey = new Cpl_Net.DataKey();
					objKey.set(new object[] { "KNEWALL", k });
					objCols = Cpl_Net.Main.lobjDir(obj, objKey);
					if (objCols != null  &&  objCols.Length > 0) {
						foreach (int m in objCols) {
							objKey = new Cpl_Net.DataKey();
							objKey.set(new object[] { k, m });
							if (objData != null) objVal = objData.get(objKey);

							// The column cutoff and downward shift mirror the MULLION branch, with
							// the row index left unchanged.
							if (m > (nMax - nbr)) {
							} else if (m < act) {
								objTemp.set(objKey, objVal);
							} else if (m == act) {
								objTemp.set(objKey, objVal);
							} else {
								if ((m - nbr) < 0) {
									continue;
								}

								objTemp.set(new object[] { k, m - nbr }, objVal);
							}
						}
					}
				}
			}
		}
		// ---------------------------------
		return objTemp;
	}
	// ------------------------------------------------------------------------
	public static Cpl_Net.DataItem cpl_front_receptor_types()
	{
		// Fixed table of the four receptor sides HEAD, SILL, LEFT and RIGHT, each mapped to its
		// text from getMsg; it does not depend on any file data.
		Cpl_Net.DataItem objTypes = new Cpl_Net.DataItem();
		objTypes.set("HEAD",  Cpl_Net.Main.getMsg("ATH_FRONT_171", "Oben"));
		objTypes.set("SILL",  Cpl_Net.Main.getMsg("ATH_FRONT_172", "Unten"));
		objTypes.set("LEFT",  Cpl_Net.Main.getMsg("ATH_FRONT_173", "Links"));
		objTypes.set("RIGHT", Cpl_Net.Main.getMsg("ATH_FRONT_174", "Rechts"));
		return objTypes;
	}
	// ------------------------------------------------------------------------
	/*
	 *  cpl_front_img_get_axis() : liefert  Axis
	 */
	public static int cpl_front_img_get_axis(Cpl_Net.DtaFilePointer obj,
											string typ,
											Cpl_Net.Point3d px)
	{
		// Returns the key of the axis whose position is nearest to the point. px.x is compared
		// with the MULLION axis positions and px.y with the TRANSOM ones, both from
		// cpl_front_dist_to_mode in AXIS mode. Returns -1 when typ matches neither or no axis
		// position exists.
		int nVal = -1;
		Cpl_Net.DataItem objVert = new Cpl_Net.DataItem();

		object[] objList = new object[0];
		if (typ == "MULLION") {
			Cpl_Net.DataItem objDiffs = cpl_front_dist_to_mode(obj, "MULLION", "AXIS");

			double dX = px.x;
			objList = new object[0];
			if (objDiffs != null) objDiffs.getKeyList(ref objList);
			// objVert maps each axis key to its absolute distance from the point. For example,
			// positions 0, 1000 and 2000 with px.x 1200 give distances 1200, 200 and 800.
			foreach (int i in objList) {
				double dVal = 0;
				objDiffs.get(i, ref dVal);
				double dDiff = Math.Abs(dX - dVal);

				objVert.set(new object[] { i }, dDiff);
			}
		} else if (typ == "TRANSOM") {
			Cpl_Net.DataItem objDiffs = cpl_front_dist_to_mode(obj, "TRANSOM", "AXIS");

			double dY = px.y;
			objList = new object[0];
			if (objDiffs != null) objDiffs.getKeyList(ref objList);
			foreach (int i in objList) {
				double dVal = 0;
				objDiffs.get(i, ref dVal);
				double dDiff = Math.Abs(dY - dVal);

				objVert.set(new object[] { i }, dDiff);
			}
		}

		// The SortedList orders entries by axis key; Add throws ArgumentException if a key
		// repeats.
		SortedList<int, double> objLista = new SortedList<int,double>();

		objList = new object[0];
		if (objVert != null) objVert.getKeyList(ref objList);
		if (objList.Length > 0) {
			for (int i = 0; i < objList.Length; ++i) {
				double dVal = Double.MaxValue;
				objVert.get(objList[i], ref dVal);
				objLista.Add((int)objList[i], dVal);
			}
		}

		// Sorting a copy of the distances puts the smallest first. IndexOfValue then finds the
		// first entry in key order holding that distance, so on a tie the lowest axis key wins. In
		// the example the minimum 200 belongs to key 1, which is returned.
		IList<double> objWerte  = objLista.Values;
		double[] objSortierung  = new double[objWerte.Count];
		objWerte.CopyTo(objSortierung, 0);
		Array.Sort(objSortierung);

		IList<int> objSchlussel = objLista.Keys;
		if (objSortierung.Length > 0)
			nVal = objSchlussel[objLista.IndexOfValue(objSortierung[0])];

		return nVal;
	}
	// ------------------------------------------------------------------------
	/*
	 *  cpl_front_img_get_column() : liefert  Column
	 */
	public static int cpl_front_img_get_column(Cpl_Net.DataItem data,
											Cpl_Net.Point3d px)
	{
		// Returns the first index k of the FIELD cell whose VL polygon contains px, 0 when data is
		// null, and -1 when no cell contains the point.
		if (data == null) return 0;

		int[] kField = null;
		Cpl_Net.DataKey objKey = new Cpl_Net.DataKey();
		objKey.set("FIELD");
		Cpl_Net.DataItem objField = data.get(objKey);
		object[] objFelder = new object[0];
		if (objField != null) objField.getKeyList(ref objFelder);
		// Every cell is tested without stopping at a hit, so when polygons overlap, the last
		// matching cell in enumeration order decides the result.
		foreach (int k in objFelder) {
			objKey = new Cpl_Net.DataKey();
			objKey.set(new object[] { "FIELD", k });
			Cpl_Net.DataItem objCols = new Cpl_Net.DataItem();
			objCols = data.get(objKey);
			object[] objSpalten = new object[0];
			if (objCols != null) objCols.getKeyList(ref objSpalten);
			foreach (int m in objSpalten) {
				Cpl_Net.VertexArray objVerts = new Cpl_Net.VertexArray();
				// The vertex list is read from FIELD/k/m/VL into a fresh VertexArray and tested
				// against px with gVlPtInside.
				data.get(new object[] { "FIELD", k, m, "VL" }, ref objVerts);
				if (Cpl_Net.Main.gVlPtInside(objVerts, px)) kField = new [] { k, m };
			}
		}

		return (kField != null  &&  kField.Length > 0) ? kField[0] : -1;
	}
	// ------------------------------------------------------------------------
	/*
	 *  cpl_front_img_get_row() : liefert  Row
	 */
	public static int cpl_front_img_get_row(Cpl_Net.DataItem data,
											Cpl_Net.Point3d px)
	{
		// Same scan as cpl_front_img_get_column, but returns the second index m of the matching
		// cell: 0 for null data and -1 without a hit.
		if (data == null) return 0;

		int[] kField = null;
		Cpl_Net.DataKey objKey = new Cpl_Net.DataKey();
		objKey.set("FIELD");
		Cpl_Net.DataItem objField = data.get(objKey);
		object[] objFelder = new object[0];
		if (objField != null) objField.getKeyList(ref objFelder);
		foreach (int k in objFelder) {
			objKey = new Cpl_Net.DataKey();
			objKey.set(new object[] { "FIELD", k });
			Cpl_Net.DataItem objCols = new Cpl_Net.DataItem();
			objCols = data.get(objKey);
			object[] objSpalten = new object[0];
			if (objCols != null) objCols.getKeyList(ref objSpalten);
			foreach (int m in objSpalten) {
				Cpl_Net.VertexArray objVerts = new Cpl_Net.VertexArray();
				data.get(new object[] { "FIELD", k, m, "VL" }, ref objVerts);
				if (Cpl_Net.Main.gVlPtInside(objVerts, px)) kField = new [] { k, m };
			}
		}

		// kField is only ever assigned a two-element array, so index 1 exists whenever it is
		// non-null.
		return (kField != null  &&  kField.Length > 0) ? kField[1] : -1;
	}
	// ------------------------------------------------------------------------
	/*
	 *  cpl_front_img_get_field() : liefert  Field
	 */
	public static int[] cpl_front_img_get_field(Cpl_Net.DataItem data,
											Cpl_Net.Point3d px)
	{
		// Returns the full {k, m} pair of the cell containing px, or null when data is null or no
		// cell contains the point. Overlapping cells resolve to the last match found.
		int[] kField = null;
		if (data == null) return kField;

		Cpl_Net.DataKey objKey = new Cpl_Net.DataKey();
		objKey.set("FIELD");
		Cpl_Net.DataItem objField = data.get(objKey);
		object[] objFelder = new object[0];
		if (objField != null) objField.getKeyList(ref objFelder);
		foreach (int k in objFelder) {
			objKey = new Cpl_Net.DataKey();
			objKey.set(new object[] { "FIELD", k });
			Cpl_Net.DataItem objCols = new Cpl_Net.DataItem();
			objCols = data.get(objKey);
			object[] objSpalten = new object[0];
			if (objCols != null) objCols.getKeyList(ref objSpalten);
			foreach (int m in objSpalten) {
				Cpl_Net.VertexArray objVerts = new Cpl_Net.VertexArray();
				data.get(new object[] { "FIELD", k, m, "VL" }, ref objVerts);
				if (Cpl_Net.Main.gVlPtInside(objVerts, px)) kField = new [] { k, m };
			}
		}

		return kField;
	}
	// ------------------------------------------------------------------------
	/*
	 *  ath_front_field_mullions() : liefert die Pfosten
	 */
	public static Cpl_Net.DataItem ath_front_field_mullions(Cpl_Net.DtaFilePointer obj)
	{
		// Builds a selection list numbered from 0. Entry 0 is the outer mullion text, and entries
		// 1 to n carry the mullion text plus their number, where n is the count stored under
		// MULLION/INT/NBR. For example, n 2 gives keys 0, 1 and 2. A null obj yields only entry 0.
		int nKey = 0;
		Cpl_Net.DataItem objAusw = new Cpl_Net.DataItem();
		objAusw.set(nKey, Cpl_Net.Main.getMsg("ATH_FRONT_065", "Aussenpfosten"));
		if (obj == null) return objAusw;

		// ------------------------------------
		// ermittle Anzahl der Zwischenpfosten
		int n = 0;
		object[] objKey = { "MULLION", "INT", "NBR" };
		obj.lobjGet(objKey, ref n);

		// If n stays 0 or is negative, the loop does not run and only entry 0 remains.
		for (nKey = 1; nKey <= n; ++nKey) {
			string sKey = Cpl_Net.Main.getMsg("ATH_FRONT_002", "Pfosten") + " " + nKey;
			objAusw.set(nKey, sKey);
		}

		return objAusw;
	}
	// ------------------------------------------------------------------------
	/*
	 *  ath_front_field_transoms() : liefert die Riegel
	 */
	public static Cpl_Net.DataItem ath_front_field_transoms(Cpl_Net.DtaFilePointer obj)
	{
		// Same layout as ath_front_field_mullions. Entry 0 is the sill transom text, and entries 1
		// to n are numbered transoms, with n taken from TRANSOM/INT/NBR; a null obj yields only
		// entry 0.
		int nKey = 0;
		Cpl_Net.DataItem objAusw = new Cpl_Net.DataItem();
		objAusw.set(nKey, Cpl_Net.Main.getMsg("ATH_FRONT_013", "Fusspunktriegel"));
		if (obj == null) return objAusw;

		// ------------------------------------
		// ermittle Anzahl der Zwischenriegel
		int n = 0;
		object[] objKey = { "TRANSOM", "INT", "NBR" };
		obj.lobjGet(objKey, ref n);

		// Example with n 3: keys 1, 2 and 3 each hold the transom text followed by a space and the
		// number.
		for (nKey = 1; nKey <= n; ++nKey) {
			string sKey = Cpl_Net.Main.getMsg("ATH_FRONT_003", "Riegel") + " " + nKey;
			objAusw.set(nKey, sKey);
		}

		return objAusw;
	}
	// ------------------------------------------------------------------------
	/*
	 *  cpl_front_mullion_types() : liefert die Pfosten-Typen
	 */
	public static Cpl_Net.DataItem cpl_front_mullion_types(Cpl_Net.DtaFilePointer obj)
	{
		// A null obj gives an empty table rather than one holding OUT.
		if (obj == null) return new Cpl_Net.DataItem();

		// ------------------------------------
		// ermittle Anzahl der Zwischenpfosten
		int n = 0;
		object[] objKey = { "MULLION", "INT", "NBR" };
		obj.lobjGet(objKey, ref n);

		// INT is offered only when at least one intermediate mullion is stored; OUT is always
		// added.
		Cpl_Net.DataItem objTypes = new Cpl_Net.DataItem();
		if (0 < n)
			objTypes.set("INT", Cpl_Net.Main.getMsg("ATH_FRONT_064", "Zwischenpfosten"));
		objTypes.set("OUT", Cpl_Net.Main.getMsg("ATH_FRONT_065", "Aussenpfosten"));

		return objTypes;
	}
	// ------------------------------------------------------------------------
	/*
	 *  cpl_front_transom_types() : liefert die Riegel-Typen
	 */
	public static Cpl_Net.DataItem cpl_front_transom_types(Cpl_Net.DtaFilePointer obj)
	{
		// A null obj gives an empty table.
		if (obj == null) return new Cpl_Net.DataItem();

		// ------------------------------------
		// ermittle Anzahl der Zwischenriegel
		int n = 0;
		object[] objKey = { "TRANSOM", "INT", "NBR" };
		obj.lobjGet(objKey, ref n);

		// ------------------------------------
		// ermittle Anzahl der Kopfpunktriegel
		int k = 0;
		objKey = new object[] { "TRANSOM", "HEAD", "NBR" };
		obj.lobjGet(objKey, ref k);

		// ------------------------------------
		// ermittle Anzahl der Fusspunktriegel
		int m = 0;
		objKey = new object[] { "TRANSOM", "SILL", "NBR" };
		obj.lobjGet(objKey, ref m);

		// INT, HEAD and SILL each appear only when their stored count is positive, so with all
		// three counts at zero the table is empty. Unlike the mullion list, no entry is always
		// present.
		Cpl_Net.DataItem objTypes = new Cpl_Net.DataItem();
		if (0 < n)
			objTypes.set("INT",  Cpl_Net.Main.getMsg("ATH_FRONT_003", "Riegel"));
		if (0 < k)
			objTypes.set("HEAD", Cpl_Net.Main.getMsg("ATH_FRONT_012", "Kopfpunktriegel"));
		if (0 < m)
			objTypes.set("SILL", Cpl_Net.Main.getMsg("ATH_FRONT_013", "Fusspunktriegel"));

		return objTypes;
	}
	// ------------------------------------------------------------------------
	/*
	 *  cpl_front_axis_locked() : liefert die gesperrten Achspositionen
	 */
	public static int[] cpl_front_axis_locked(Cpl_Net.DtaFilePointer obj, string typ)
	{
		// Reads the locked axis indices stored under {typ, LOCK, AXIS}; with a null obj the empty
		// array is returned unchanged.
		int[] kAxis = new int[0];
		object[] objKey = { typ, "LOCK", "AXIS" };
		if (obj != null) obj.lobjGet(objKey, ref kAxis);
		return kAxis;
	}
	// ------------------------------------------------------------------------
}
}
