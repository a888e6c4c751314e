/*
 * Small array helpers: add-in-front-if-absent for doubles (with a tolerance), Enames and strings,
 * trimming elements from either end, joining strings with a separator, and dropping points near a
 * given one. Prepending and removing build new arrays, so callers must use the returned value.
 */
using System;
using System.Collections.Generic;
using Cpl_Net;

namespace SolriNia
{
	public partial class cpl
	{
		//	返回不重复的列表（如果有重复点，则不响应）
		public static double[] lst_cons_uniq(double p, double[] pl, double diff) {
			// An empty list gives {p}. A non-zero diff compares with open bounds: with diff 0.01
			// and 1.0 in the list, 1.005 is not added but 1.01 is. A diff of 0 compares exactly.
			if (pl.Length == 0) {
				return new double[]{p};
			}
			double[] n_lst = new double[pl.Length];
			pl.CopyTo(n_lst, 0);
			bool pp = false;
			foreach(double i in pl) {
				if(diff != 0.0f) {
					double down = i-diff;
					double up = i+diff;
					pp = down < p && p < up;
				}
				else {
					pp = (i == p);
				}
				if (pp == true) {
					break;
				}
			}
			if (pp == false) {
				n_lst = n_lst.InsertAt(0, p);
			}
			return n_lst;
		}

		public static Ename[] lst_cons_uniq(Ename e, Ename[] e_arr) {
			if (!e_arr.Contains(e)) {
				e_arr = e_arr.InsertAt(0, e);
			}
			return e_arr;
		}

		public static string[] lst_cons_uniq(string s, string[] s_arr) {
			if (!s_arr.Contains(s)) {
				s_arr = s_arr.InsertAt(0, s);
			}
			return s_arr;
		}

		//	n > 0 开头
		//	n < 0 末尾
		public static string[] lst_cut(string[] lst, int n) {
			// n = 0 gives null. n = -2 on {a,b,c} gives {a}. Cutting more elements than there are
			// gives an empty array.
			if (n == 0) {
				lst = null;
			}
			else if (n < 0) {
				lst = lst.Reverse();
				for (int i = 0; i < Math.Abs(n) && lst.Length > 0; i++) {
					lst = lst.RemoveAt(0);
				}
				lst = lst.Reverse();
			}
			else {
				for (int i = 0; i < Math.Abs(n) && lst.Length > 0; i++) {
					lst = lst.RemoveAt(0);
				}
			}
			return lst;
		}

		public static string lst_key(string[] lst, string sep) {
			if (lst.Length == 0) {
				return "";
			}
			// {"A","B"} with "/" gives "A/B", and an empty array gives "".
			string key = lst[0];
			for (int i = 1; i < lst.Length; i++) {
				key = key + sep + lst[i];
			}
			return key;
		}

		/// <summary>
		/// Drops every point within tol of elem on all three axes, bounds included. The other
		/// points keep their order.
		/// </summary>
		public static Point3dArray lst_rem(Point3d elem, Point3dArray lst, double tol) {
			Point3dArray n_lst = new Point3dArray();
			for (int i = 0; i < lst.len(); i++) {
				Point3d j = lst.getPt(i);
				bool ax = (Math.Abs(j.x - elem.x) <= tol);
				bool ay = (Math.Abs(j.y - elem.y) <= tol);
				bool az = (Math.Abs(j.z - elem.z) <= tol);
				if (ax && ay && az) {
					continue;
				}
				n_lst = n_lst.append(j);
			}
			return n_lst;
		}
	}
}
