/*
 * Spreads a change in one axis's width over the neighbouring distance values that obj stores for
 * the kind typ. The static method reads the distances through cpl_front_dist_to_mode and reads
 * three lock lists (AXIS, DLO, DIST). It splits the sorted distance keys into runs that end at
 * locked axes. It then finds the distance just before and just after the changed axis, plus the
 * nearest unlocked distance beyond each. Fractions of the width difference are added to those
 * entries according to which ones are locked. The result goes back through
 * cpl_front_dist_from_mode under typ, INT, DIST.
 */
namespace SolriNia.Dialoge
{
    using SolriNia.Basics;
    using Cpl_Net;
    using System;

    public partial class FrontDlg : CplForm
    {
        /// <summary>
        /// act is the changed axis; distance act-1 lies before it and distance act after it. So act
        /// 0 and act equal to the stored NBR plus one are the two outer edges. old and _new are the
        /// previous and new width, and only their difference is shifted.
        /// </summary>
        public static void cpl_front_axis_width(DtaFilePointer obj, string typ, int act, double old, double _new)
        {
            if (obj == null)
            {
                return;
            }
            // diff is positive when the width shrinks; adjacent distances receive -0.5*diff below,
            // so for old 60 and _new 80 (diff -20) each such distance grows by 10.
            double diff = old - _new;
            double value;
            int i;
            // item maps a distance index to its value. If it is null, keys stay empty, no groups
            // form and no neighbour is found.
            DataItem item = cpl_front_dist_to_mode(obj, typ, "DIST");
            object[] keys = new object[0];
            if (item != null)
            {
                item.getKeyList(ref keys);
            }
            // The grouping walks keys in this order, and the neighbour search relies on every
            // group being ascending.
            Array.Sort(keys);
            // After the increment, count is the stored number plus one; count == act marks the
            // right edge, and count == key+1 marks the last distance.
            int count = int.MaxValue;
            object[] path = new object[] { typ, "INT", "NBR" };
            obj.lobjGet(path, ref count);
            count++;
            // Each lock list is stored as doubles and turned into int indices; a list that is not
            // found leaves its array empty. Axis locks are compared with axis numbers (key+1,
            // act), DLO and DIST locks with distance indices.
            int[] axisLocks = new int[0];
            path = new object[] { typ, "LOCK", "AXIS" };
            double[] lockValues = new double[0];
            if (obj.lobjGet(path, ref lockValues))
            {
                for (i = 0; i < lockValues.Length; i++)
                {
                    axisLocks = CplArray.Append<int>(axisLocks, Convert.ToInt32(lockValues[i]));
                }
            }
            int[] dloLocks = new int[0];
            path = new object[] { typ, "LOCK", "DLO" };
            lockValues = new double[0];
            if (obj.lobjGet(path, ref lockValues))
            {
                for (i = 0; i < lockValues.Length; i++)
                {
                    dloLocks = CplArray.Append<int>(dloLocks, Convert.ToInt32(lockValues[i]));
                }
            }
            int[] distLocks = new int[0];
            path = new object[] { typ, "LOCK", "DIST" };
            lockValues = new double[0];
            if (obj.lobjGet(path, ref lockValues))
            {
                for (i = 0; i < lockValues.Length; i++)
                {
                    distLocks = CplArray.Append<int>(distLocks, Convert.ToInt32(lockValues[i]));
                }
            }
            // allLocks gathers every distance that may not serve as a free neighbour and that, at
            // an edge, takes the half-plus-whole split.
            int[] allLocks = new int[0];
            if ((dloLocks != null) && (dloLocks.Length > 0))
            {
                allLocks = CplArray.Append<int>(allLocks, dloLocks);
            }
            if ((distLocks != null) && (distLocks.Length > 0))
            {
                allLocks = CplArray.Append<int>(allLocks, distLocks);
            }
            // Distance key k sits left of axis k+1, so a run closes after key k when axis k+1 is
            // axis-locked or is the right edge. Example: keys 0..3, count 4 and axis 2 locked give
            // groups [0,1] and [2,3], so a change next to axis 3 cannot reach distances 0 or 1.
            int[][] groups = new int[0][];
            int[] group = new int[0];
            foreach (int key in keys)
            {
                int axis = key + 1;
                if (count == axis)
                {
                    group = CplArray.Append<int>(group, key);
                    groups = CplArray.Append<int>(groups, group);
                    group = new int[0];
                }
                else if (CplArray.Contains<int>(axisLocks, axis))
                {
                    group = CplArray.Append<int>(group, key);
                    groups = CplArray.Append<int>(groups, group);
                    group = new int[0];
                }
                else
                {
                    group = CplArray.Append<int>(group, key);
                }
            }
            // int.MaxValue means there is no distance on that side: act 0 has none before it, and
            // act == count has none after it.
            int prev = int.MaxValue;
            if (act != 0)
            {
                prev = act - 1;
            }
            int next = int.MaxValue;
            if (act != count)
            {
                next = act;
            }
            int[] prevGroup = new int[0];
            int[] nextGroup = new int[0];
            // The groups holding prev and next bound where the change may go; if no group holds
            // one of them, that side's group stays empty and its neighbour stays a sentinel.
            foreach (int[] candidate in groups)
            {
                if ((prev != int.MaxValue) && CplArray.Contains<int>(candidate, prev))
                {
                    prevGroup = candidate;
                }
                if ((next != int.MaxValue) && CplArray.Contains<int>(candidate, next))
                {
                    nextGroup = candidate;
                }
            }
            // Trimming keeps only indices at or below prev that carry no DLO or DIST lock, so prev
            // itself survives only if it is unlocked.
            foreach (int entry in prevGroup)
            {
                if ((prev != int.MaxValue) && (entry > prev))
                {
                    prevGroup = CplArray.Remove<int>(prevGroup, entry);
                }
                if (CplArray.Contains<int>(allLocks, entry))
                {
                    prevGroup = CplArray.Remove<int>(prevGroup, entry);
                }
            }
            // Same trim for the next side: indices at or above next with no DLO or DIST lock.
            foreach (int entry in nextGroup)
            {
                if ((next != int.MaxValue) && (entry < next))
                {
                    nextGroup = CplArray.Remove<int>(nextGroup, entry);
                }
                if (CplArray.Contains<int>(allLocks, entry))
                {
                    nextGroup = CplArray.Remove<int>(nextGroup, entry);
                }
            }
            // int.MinValue means no free distance before prev. With several survivors the last
            // pair decides, and because groups are ascending that gives the largest index, the one
            // closest to prev; survivors [0,1] give 1.
            int prevNeighbour = int.MinValue;
            if (prevGroup.Length == 1)
            {
                prevNeighbour = prevGroup[0];
            }
            else if (prevGroup.Length > 1)
            {
                for (i = 0; i < (prevGroup.Length - 1); i++)
                {
                    if (prevGroup[i].GetType() == typeof(int))
                    {
                        prevNeighbour = Math.Max(prevGroup[i], prevGroup[i + 1]);
                    }
                }
            }
            // On the next side the smallest key over all pairs is the free spacing nearest to next.
            int nextNeighbour = int.MaxValue;
            if (nextGroup.Length == 1)
            {
                nextNeighbour = nextGroup[0];
            }
            else if (nextGroup.Length > 1)
            {
                for (i = 0; i < (nextGroup.Length - 1); i++)
                {
                    if (nextGroup[i].GetType() == typeof(int))
                    {
                        nextNeighbour = Math.Min(nextNeighbour, Math.Min(nextGroup[i], nextGroup[i + 1]));
                    }
                }
            }
            old = 0.0;
            object[] itemKeys = new object[0];
            // An empty item keeps the get and set calls below usable. Each set happens only after
            // get reports a value for that key.
            if (item == null)
            {
                item = new DataItem();
            }
            item.getKeyList(ref itemKeys);
            for (i = 0; i < itemKeys.Length; i++)
            {
                value = 0.0;
                if (item.get(itemKeys[i], ref value))
                {
                    old += value;
                }
            }
            // Interior axis, with distances on both sides. Only DLO locks on prev or next change
            // anything here; if neither is DLO-locked the item is left as it is.
            if ((prev != int.MaxValue) && (next != int.MaxValue))
            {
                // Both adjacent distances are DLO-locked and each side has a free neighbour. The
                // adjacent ones take -diff/2 each and the neighbours +diff/2 each, so the total
                // stays constant. With diff -20, prev and next gain 10 and both neighbours lose
                // 10.
                if (CplArray.Contains<int>(dloLocks, prev) && CplArray.Contains<int>(dloLocks, next) && (prevNeighbour != int.MinValue) && (nextNeighbour != int.MaxValue))
                {
                    value = 0.0;
                    if (item.get(prev, ref value))
                    {
                        item.set(prev, value + (-0.5 * diff));
                    }
                    if (item.get(next, ref value))
                    {
                        item.set(next, value + (-0.5 * diff));
                    }
                    if (item.get(prevNeighbour, ref value))
                    {
                        item.set(prevNeighbour, value + (0.5 * diff));
                    }
                    if (item.get(nextNeighbour, ref value))
                    {
                        item.set(nextNeighbour, value + (0.5 * diff));
                    }
                }
                else if (CplArray.Contains<int>(dloLocks, prev) && CplArray.Contains<int>(dloLocks, next) && (nextNeighbour != int.MaxValue))
                {
                    // Only the free neighbour after next exists, so it alone takes the whole
                    // +diff, balancing both halves.
                    value = 0.0;
                    if (item.get(prev, ref value))
                    {
                        item.set(prev, value + (-0.5 * diff));
                    }
                    if (item.get(next, ref value))
                    {
                        item.set(next, value + (-0.5 * diff));
                    }
                    if (item.get(nextNeighbour, ref value))
                    {
                        item.set(nextNeighbour, value + (1.0 * diff));
                    }
                }
                else if (CplArray.Contains<int>(dloLocks, prev) && CplArray.Contains<int>(dloLocks, next) && (prevNeighbour != int.MinValue))
                {
                    // Mirror case: only the free neighbour before prev exists and takes the whole
                    // +diff.
                    value = 0.0;
                    if (item.get(prev, ref value))
                    {
                        item.set(prev, value + (-0.5 * diff));
                    }
                    if (item.get(next, ref value))
                    {
                        item.set(next, value + (-0.5 * diff));
                    }
                    if (item.get(prevNeighbour, ref value))
                    {
                        item.set(prevNeighbour, value + (1.0 * diff));
                    }
                }
                else if (CplArray.Contains<int>(dloLocks, prev))
                {
                    // Only prev is DLO-locked. If the axis is axis-locked or next is DIST-locked,
                    // next must not move, so the half taken by prev is balanced by the free
                    // distance before prev.
                    if (CplArray.Contains<int>(axisLocks, act))
                    {
                        value = 0.0;
                        if (item.get(prev, ref value))
                        {
                            item.set(prev, value + (-0.5 * diff));
                        }
                        if (item.get(prevNeighbour, ref value))
                        {
                            item.set(prevNeighbour, value + (0.5 * diff));
                        }
                    }
                    else if (CplArray.Contains<int>(distLocks, next))
                    {
                        value = 0.0;
                        if (item.get(prev, ref value))
                        {
                            item.set(prev, value + (-0.5 * diff));
                        }
                        if (item.get(prevNeighbour, ref value))
                        {
                            item.set(prevNeighbour, value + (0.5 * diff));
                        }
                    }
                    else
                    {
                        // Otherwise prev takes -diff/2 and next +diff/2, a net change of zero;
                        // with diff -20, prev gains 10 and next loses 10.
                        value = 0.0;
                        if (item.get(prev, ref value))
                        {
                            item.set(prev, value + (-0.5 * diff));
                        }
                        if (item.get(next, ref value))
                        {
                            item.set(next, value + (0.5 * diff));
                        }
                    }
                }
                else if (CplArray.Contains<int>(dloLocks, next))
                {
                    // Mirror of the prev branch when only next is DLO-locked.
                    if (CplArray.Contains<int>(axisLocks, act))
                    {
                        value = 0.0;
                        if (item.get(next, ref value))
                        {
                            item.set(next, value + (-0.5 * diff));
                        }
                        if (item.get(nextNeighbour, ref value))
                        {
                            item.set(nextNeighbour, value + (0.5 * diff));
                        }
                    }
                    else if (CplArray.Contains<int>(distLocks, prev))
                    {
                        value = 0.0;
                        if (item.get(next, ref value))
                        {
                            item.set(next, value + (-0.5 * diff));
                        }
                        if (item.get(nextNeighbour, ref value))
                        {
                            item.set(nextNeighbour, value + (0.5 * diff));
                        }
                    }
                    else
                    {
                        // prev takes +diff/2 and next -diff/2, so the sum is unchanged.
                        value = 0.0;
                        if (item.get(prev, ref value))
                        {
                            item.set(prev, value + (0.5 * diff));
                        }
                        if (item.get(next, ref value))
                        {
                            item.set(next, value + (-0.5 * diff));
                        }
                    }
                }
            }
            else if (next != int.MaxValue)
            {
                // Left edge (act is 0 here). For transoms, the whole diff moves from next to its
                // free neighbour when next is DLO-locked, half moves when it is DIST-locked, and
                // nothing changes otherwise.
                if ((typ == "TRANSOM") && (act == 0))
                {
                    if (CplArray.Contains<int>(dloLocks, next))
                    {
                        value = 0.0;
                        if (item.get(next, ref value))
                        {
                            item.set(next, value + (-1.0 * diff));
                        }
                        if (item.get(nextNeighbour, ref value))
                        {
                            item.set(nextNeighbour, value + (1.0 * diff));
                        }
                    }
                    else if (CplArray.Contains<int>(distLocks, next))
                    {
                        value = 0.0;
                        if (item.get(next, ref value))
                        {
                            item.set(next, value + (-0.5 * diff));
                        }
                        if (item.get(nextNeighbour, ref value))
                        {
                            item.set(nextNeighbour, value + (0.5 * diff));
                        }
                    }
                }
                else if (CplArray.Contains<int>(allLocks, next))
                {
                    // Locked next distance at the edge: next takes -diff/2 while its neighbour
                    // takes the full +diff; with diff -20, next gains 10 and the neighbour loses
                    // 20.
                    value = 0.0;
                    if (item.get(next, ref value))
                    {
                        item.set(next, value + (-0.5 * diff));
                    }
                    value = 0.0;
                    if (item.get(nextNeighbour, ref value))
                    {
                        item.set(nextNeighbour, value + (1.0 * diff));
                    }
                }
                else
                {
                    // An unlocked next distance changes alone, by +diff/2; with diff -20 it
                    // shrinks by 10.
                    value = 0.0;
                    if (item.get(next, ref value))
                    {
                        item.set(next, value + (0.5 * diff));
                    }
                }
            }
            else if (prev != int.MaxValue)
            {
                // Right edge (act equals count). transomCount is always read from the TRANSOM
                // entry but is only used when typ is TRANSOM, where transomCount+1 == act selects
                // the last position.
                int transomCount = 0;
                path = new object[] { "TRANSOM", "INT", "NBR" };
                obj.lobjGet(path, ref transomCount);
                if ((typ == "TRANSOM") && ((transomCount + 1) == act))
                {
                    if (CplArray.Contains<int>(dloLocks, prev))
                    {
                        value = 0.0;
                        if (item.get(prev, ref value))
                        {
                            item.set(prev, value + (-1.0 * diff));
                        }
                        if (item.get(prevNeighbour, ref value))
                        {
                            item.set(prevNeighbour, value + (1.0 * diff));
                        }
                    }
                    else if (CplArray.Contains<int>(distLocks, prev))
                    {
                        value = 0.0;
                        if (item.get(prev, ref value))
                        {
                            item.set(prev, value + (-0.5 * diff));
                        }
                        if (item.get(prevNeighbour, ref value))
                        {
                            item.set(prevNeighbour, value + (0.5 * diff));
                        }
                    }
                }
                else if (CplArray.Contains<int>(allLocks, prev))
                {
                    // Same half-plus-whole split as at the left edge, applied to prev and the free
                    // distance before it.
                    value = 0.0;
                    if (item.get(prev, ref value))
                    {
                        item.set(prev, value + (-0.5 * diff));
                    }
                    value = 0.0;
                    if (item.get(prevNeighbour, ref value))
                    {
                        item.set(prevNeighbour, value + (1.0 * diff));
                    }
                }
                else
                {
                    // An unlocked prev distance at the right edge changes alone, by +diff/2.
                    value = 0.0;
                    if (item.get(prev, ref value))
                    {
                        item.set(prev, value + (0.5 * diff));
                    }
                }
            }
            _new = 0.0;
            itemKeys = new object[0];
            if (item != null)
            {
                item.getKeyList(ref itemKeys);
            }
            for (i = 0; i < itemKeys.Length; i++)
            {
                value = 0.0;
                if (item.get(itemKeys[i], ref value))
                {
                    _new += value;
                }
            }
            // The adjusted item is converted back by cpl_front_dist_from_mode before it is stored.
            // If that returns null, this method writes nothing to obj.
            item = cpl_front_dist_from_mode(obj, typ, "DIST", item);
            DataKey distKey = new DataKey();
            distKey.set(new object[] { typ, "INT", "DIST" });
            if (item != null)
            {
                obj.set(distKey, item);
            }
        }
    }
}
