/*
 * Shifts stored distance values after the width of axis act changes from old to _new, so that the
 * change lands on the distances beside the axis or on the nearest unlocked distance past them. The
 * distances come from cpl_front_dist_to_mode and are split into runs that end at locked axes. Lock
 * lists for axes, DLO and DIST are read from obj under typ/LOCK. The offsets are applied in one
 * DataItem, which goes through cpl_front_dist_from_mode and is written back under typ/INT/DIST.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia;
using SolriNia.Dialoge;
using SolriNia.Basics;


namespace SolriNia.Dialoge
{
    ///<summary>
    ///<para>Class for creating a wheel front system dialog.</para>
    ///</summary>
    public partial class FrontDlg: CplForm
    {
		//..................................................................
		public static void cpl_front_axis_width(DtaFilePointer obj, string typ, int act, double old, double _new)
		{
			if (obj == null)
				return;
			// xi is the width reduction: old 100 and _new 80 give xi = 20, so every 0.5 * xi step
			// below moves a distance by 10.
			double xi = (old - _new);
			DataItem modAll = cpl_front_dist_to_mode(obj, typ, "DIST");
			DataKey modKey = new DataKey();
			object[] modTpl = new object[0];
			if (modAll != null)
				modAll.getKeyList(ref modTpl);
			// Sorting keeps the groups built below in ascending index order, which the
			// largest/smallest picks for posUpTyreL and posUpTyreR rely on.
			Array.Sort(modTpl);
			int i;
			int nbrAxis = int.MaxValue;
			int[] lockAxis = new int[] { };
			int[] lockDlo = new int[] { };
			int[] lockDist = new int[] { };
			int[] lockAll = new int[] { };
			int[][] posNoLock = new int[][] { };
			int[] posNewNoLock = new int[] { };
			int actLeft = int.MaxValue;
			int actRight = int.MaxValue;
			int[] posLockLeft = new int[] { };
			int[] posLockRight = new int[] { };
			// These two start at sentinels meaning no free neighbour was found, and the branches
			// below test against them.
			int posUpTyreL = int.MinValue;
			int posUpTyreR = int.MaxValue;
			double[] arrDble = new double[] { };
			object[] keyTpl = new object[] { };
			obj.lobjGet(new object[] { typ, "INT", "NBR" }, ref nbrAxis);
			// The stored NBR plus one is the axis index that closes the last group and that marks
			// act as having no right-hand distance.
			nbrAxis += 1;

			if (obj.lobjGet(new object[] { typ, "LOCK", "AXIS" }, ref arrDble))
				for (i = 0; i < arrDble.Length; i++)
					lockAxis = CplArray.Append(lockAxis, Convert.ToInt32(arrDble[i]));

			arrDble = new double[] { };
			if (obj.lobjGet(new object[] { typ, "LOCK", "DLO" }, ref arrDble))
				for (i = 0; i < arrDble.Length; i++)
					lockDlo = CplArray.Append(lockDlo, Convert.ToInt32(arrDble[i]));

			arrDble = new double[] { };
			if (obj.lobjGet(new object[] { typ, "LOCK", "DIST" }, ref arrDble))
				for (i = 0; i < arrDble.Length; i++)
					lockDist = CplArray.Append(lockDist, Convert.ToInt32(arrDble[i]));

			// lockAll joins the DLO and DIST locks and is used only to drop locked distances from
			// the neighbour candidates.
			if ((lockDlo != null) && (lockDlo.Length > 0))
				lockAll = CplArray.Append(lockAll, lockDlo);

			if ((lockDist != null) && (lockDist.Length > 0))
				lockAll = CplArray.Append(lockAll, lockDist);

			// Distance act1 runs up to axis act1 + 1, and a group closes when that axis is the
			// last one or is locked. Example: keys 0..3, nbrAxis 4, lockAxis {2} gives groups
			// [0,1] and [2,3].
			foreach (int act1 in modTpl)
			{
				int act2 = (act1 + 1);
				if (nbrAxis == act2)
				{
					posNewNoLock = CplArray.Append(posNewNoLock, act1);
					posNoLock = CplArray.Append(posNoLock, posNewNoLock);
					posNewNoLock = new int[] { };
				}
				else if (CplArray.Contains(lockAxis, act2))
				{
					posNewNoLock = CplArray.Append(posNewNoLock, act1);
					posNoLock = CplArray.Append(posNoLock, posNewNoLock);
					posNewNoLock = new int[] { };
				}
				else
				{
					posNewNoLock = CplArray.Append(posNewNoLock, act1);
				}
			}
			// Axis act sits between distance act - 1 on its left and distance act on its right.
			// For act 2 these are 1 and 2; act 0 has no left distance and act == nbrAxis has no
			// right one.
			if (act != 0)
				actLeft = (act - 1);
			if (act != nbrAxis)
				actRight = act;
			// Picks the run holding each neighbour, so a free distance is only searched for
			// between the same pair of locked axes.
			foreach (int[] arrNoLock in posNoLock)
			{
				if ((actLeft != int.MaxValue) && (CplArray.Contains(arrNoLock, actLeft)))
					posLockLeft = arrNoLock;
				if ((actRight != int.MaxValue) && (CplArray.Contains(arrNoLock, actRight)))
					posLockRight = arrNoLock;
			}
			// foreach walks the array held when the loop starts, so reassigning posLockLeft inside
			// it does not change which entries are visited. Left candidates keep only unlocked
			// entries at or below actLeft.
			foreach (int act1 in posLockLeft)
			{
				if ((actLeft != int.MaxValue) && (act1 > actLeft))
					posLockLeft = CplArray.Remove(posLockLeft, act1);

				if (CplArray.Contains(lockAll, act1))
					posLockLeft = CplArray.Remove(posLockLeft, act1);
			}
			foreach (int act1 in posLockRight)
			{
				if ((actRight != int.MaxValue) && (act1 < actRight))
					posLockRight = CplArray.Remove(posLockRight, act1);

				if (CplArray.Contains(lockAll, act1))
					posLockRight = CplArray.Remove(posLockRight, act1);
			}
			// Groups are ascending, so the loop's last step leaves the largest entry, the free
			// distance nearest to actLeft. For example, [0,1] gives 1.
			if ((posLockLeft != null) && (posLockLeft.Length == 1))
				posUpTyreL = posLockLeft[0];
			else if ((posLockLeft != null) && (posLockLeft.Length > 1))
			{
				for (i = 0; i < (posLockLeft.Length - 1); i++)
					if (posLockLeft[i].GetType() == typeof(int))
						posUpTyreL = Math.Max(posLockLeft[i], posLockLeft[i+1]);
			}
			// The running Math.Min gives the smallest entry, the free distance nearest to
			// actRight.
			if ((posLockRight != null) && (posLockRight.Length == 1))
				posUpTyreR = posLockRight[0];
			if ((posLockRight != null) && (posLockRight.Length > 1))
			{
				for (i = 0; i < (posLockRight.Length - 1); i++)
					if (posLockRight[i].GetType() == typeof(int))
						posUpTyreR = Math.Min(posUpTyreR, Math.Min(posLockRight[i], posLockRight[i+1]));
			}
			old = 0.0;
			keyTpl = new object[] { };
			if (modAll == null)
				modAll = new DataItem();
			modAll.getKeyList(ref keyTpl);
            
			for (i = 0; i < keyTpl.Length; i++)
			{
				double xx = 0;
				if (modAll.get(keyTpl[i], ref xx))
					old += xx;
			}
			// In every two-sided case the offsets sum to zero when all keys are present, so only
			// the split between distances changes.
			if ((actLeft != int.MaxValue) && (actRight != int.MaxValue))
			{
				// Both neighbours are DLO-locked and both free distances exist. With xi 20, each
				// locked neighbour changes by -10 and each free distance by +10.
				if ((CplArray.Contains(lockDlo, actLeft)) && (CplArray.Contains(lockDlo, actRight)) && (posUpTyreL != int.MinValue) && (posUpTyreR != int.MaxValue))
				{
					double xx = 0;
					if (modAll.get(actLeft, ref xx))
						modAll.set(actLeft, xx + (-0.5 * xi));
					if (modAll.get(actRight, ref xx))
						modAll.set(actRight, xx + (-0.5 * xi));
					if (modAll.get(posUpTyreL, ref xx))
						modAll.set(posUpTyreL, xx + (0.5 * xi));
					if (modAll.get(posUpTyreR, ref xx))
						modAll.set(posUpTyreR, xx + (0.5 * xi));
				}
				else
				{
					// Only the right free distance exists, so it takes the whole +xi to balance
					// both halves.
					if ((CplArray.Contains(lockDlo, actLeft)) && (CplArray.Contains(lockDlo, actRight)) && (posUpTyreR != int.MaxValue))
					{
						double xx = 0;
						if (modAll.get(actLeft, ref xx))
							modAll.set(actLeft, xx + (-0.5 * xi));
						if (modAll.get(actRight, ref xx))
							modAll.set(actRight, xx + (-0.5 * xi));
						if (modAll.get(posUpTyreR, ref xx))
							modAll.set(posUpTyreR, xx + (1.0 * xi));
					}
					else
					{
						if ((CplArray.Contains(lockDlo, actLeft)) && (CplArray.Contains(lockDlo, actRight)) && (posUpTyreL != int.MinValue))
						{
							double xx = 0;
							if (modAll.get(actLeft, ref xx))
								modAll.set(actLeft, xx + (-0.5 * xi));
							if (modAll.get(actRight, ref xx))
								modAll.set(actRight, xx + (-0.5 * xi));
							if (modAll.get(posUpTyreL, ref xx))
								modAll.set(posUpTyreL, xx + (1.0 * xi));
						}
						else 
						{
							// Also reached when both neighbours are DLO-locked but no free
							// distance was found on either side.
							if (CplArray.Contains(lockDlo, actLeft))
							{
								if (CplArray.Contains(lockAxis, act))
								{
									double xx = 0;
									if (modAll.get(actLeft, ref xx))
										modAll.set(actLeft, xx + (-0.5 * xi));
									if (modAll.get(posUpTyreL, ref xx))
										modAll.set(posUpTyreL, xx + (0.5 * xi));
								}
								else if (CplArray.Contains(lockDist, actRight))
								{
									double xx = 0;
									if (modAll.get(actLeft, ref xx))
										modAll.set(actLeft, xx + (-0.5 * xi));
									if (modAll.get(posUpTyreL, ref xx))
										modAll.set(posUpTyreL, xx + (0.5 * xi));
								}
								else
								{
									// No lock applies past the left neighbour, so half of xi moves
									// from the left distance to the right one.
									double xx = 0;
									if (modAll.get(actLeft, ref xx))
										modAll.set(actLeft, xx + (-0.5 * xi));
									if (modAll.get(actRight, ref xx))
										modAll.set(actRight, xx + (0.5 * xi));
								}
							}
							else if (CplArray.Contains(lockDlo, actRight))
							{
								if (CplArray.Contains(lockAxis, act))
								{
									double xx = 0;
									if (modAll.get(actRight, ref xx))
										modAll.set(actRight, xx + (-0.5 * xi));
									if (modAll.get(posUpTyreR, ref xx))
										modAll.set(posUpTyreR, xx + (0.5 * xi));
								}
								else if (CplArray.Contains(lockDist, actLeft))
								{
									double xx = 0;
									if (modAll.get(actRight, ref xx))
										modAll.set(actRight, xx + (-0.5 * xi));
									if (modAll.get(posUpTyreR, ref xx))
										modAll.set(posUpTyreR, xx + (0.5 * xi));
								}
								else
								{
									double xx = 0;
									if (modAll.get(actLeft, ref xx))
										modAll.set(actLeft, xx + (0.5 * xi));
									if (modAll.get(actRight, ref xx))
										modAll.set(actRight, xx + (-0.5 * xi));
								}
							}
						}
					}
				}
			}
			else if (actRight != int.MaxValue)
			{
				// This branch is entered only for act 0. For a TRANSOM with neither lock on
				// actRight, no value changes.
				if ((typ == "TRANSOM") && (act == 0))
				{
					if (CplArray.Contains(lockDlo, actRight))
					{
						double xx = 0;
						if (modAll.get(actRight, ref xx))
							modAll.set(actRight, xx + (-1.0 * xi));
						if (modAll.get(posUpTyreR, ref xx))
							modAll.set(posUpTyreR, xx + (1.0 * xi));
					}
					else if (CplArray.Contains(lockDist, actRight))
					{
						double xx = 0;
						if (modAll.get(actRight, ref xx))
							modAll.set(actRight, xx + (-0.5 * xi));
						if (modAll.get(posUpTyreR, ref xx))
							modAll.set(posUpTyreR, xx + (0.5 * xi));
					}
				}
				else if (CplArray.Contains(lockAll, actRight))
				{
					double xx = 0;
					if (modAll.get(actRight, ref xx))
						modAll.set(actRight, xx + (-0.5 * xi));
					xx = 0;
					if (modAll.get(posUpTyreR, ref xx))
						modAll.set(posUpTyreR, xx + (1.0 * xi));
				}
				else
				{
					// The neighbour is unlocked, so only it absorbs half of xi.
					double xx = 0;
					if (modAll.get(actRight, ref xx))
						modAll.set(actRight, xx + (0.5 * xi));
				}
			}
			else if (actLeft != int.MaxValue)
			{
				int tsNbr = 0;
				// The TRANSOM count is read whatever typ is, and it is used only to detect the
				// last transom axis.
				obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref tsNbr);

				if ((typ == "TRANSOM") && ((tsNbr + 1) == act))
				{
					if (CplArray.Contains(lockDlo, actLeft))
					{
						double xx = 0;
						if (modAll.get(actLeft, ref xx))
							modAll.set(actLeft, xx + (-1.0 * xi));
						if (modAll.get(posUpTyreL, ref xx))
							modAll.set(posUpTyreL, xx + (1.0 * xi));
					}
					else if (CplArray.Contains(lockDist, actLeft))
					{
						double xx = 0;
						if (modAll.get(actLeft, ref xx))
							modAll.set(actLeft, xx + (-0.5 * xi));
						if (modAll.get(posUpTyreL, ref xx))
							modAll.set(posUpTyreL, xx + (0.5 * xi));
					}
				}
				else if (CplArray.Contains(lockAll, actLeft))
				{
					double xx = 0;
					if (modAll.get(actLeft, ref xx))
						modAll.set(actLeft, xx + (-0.5 * xi));
					xx = 0;
					if (modAll.get(posUpTyreL, ref xx))
						modAll.set(posUpTyreL, xx + (1.0 * xi));
				}
				else
				{
					double xx = 0;
					if(modAll.get(actLeft, ref xx))
						modAll.set(actLeft, xx + (0.5 * xi));
				}
			}
			_new = 0.0;
			keyTpl = new object[] { };
			if (modAll != null)
				modAll.getKeyList(ref keyTpl);
			for (i = 0; i < keyTpl.Length; i++)
			{
				double xx = 0;
				if (modAll.get(keyTpl[i], ref xx))
					_new += xx;
			}
			// Converts the adjusted values back from the form given by cpl_front_dist_to_mode
			// before they are stored under typ/INT/DIST, which replaces the earlier distances.
			modAll = cpl_front_dist_from_mode(obj, typ, "DIST", modAll); //set new values
			modKey = new DataKey();
			modKey.set(new object[] { typ, "INT", "DIST" });
			if (modAll != null)
				obj.set(modKey, modAll);
		}
    }
}
