/*
 * Inserts or removes an intermediate mullion or transom axis in a front record and renumbers the
 * data that is indexed by axis or field. cpl_front_axis_add splits field act into two and stores
 * the new distance list, the shifted lock lists and the count raised by one; cpl_front_axis_rem
 * merges field act into the one before it and lowers the count. Distances are read from the
 * typ/INT/DIST item and rebuilt with consecutive keys from 0. The _differ and _field helpers
 * return renumbered copies of the DIFFER and FIELD data without storing them through lobjSet.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
	public partial class FrontDlg : CplForm
	{
		/// <summary>
		/// Splits field act of the typ axis list into two fields. In "DLO" mode the split keeps the
		/// two clear openings equal after the profile widths are taken off; in any other mode the
		/// axis distance is halved. Index 0 is the first field, and int_nbr is the last one.
		/// </summary>
		public static void cpl_front_axis_add(DtaFilePointer obj, string typ, string mode, int act)
		{
			if (obj == null)
				return;

			object[]	a      	= null;
			DataItem	res    	= new DataItem();
			DataKey  	hkey   	= new DataKey();
			DataItem	hdobj  	= null;
			int     	int_nbr	= 0;
			double  	w_m    	= 0.0, w_v  = 0.0;
			double  	alt_dst	= 0.0, neu_dst;
			int     	idx    	= 0;
			double  	dst    	= 0.0;
			object[]	hlist  	= new object[0];
			double 		br    	= 0;
			int[]  		field 	= new int[0];
			int[]  		locks 	= new int[0];
			double[]	locks1	= new double[0];
			bool   		pf    	= false;
			int    		et      	= 0;
			string 		s       	= "";
			double 		i_breite    = 0.0, s_width  = 0.0, s_br	= 0.0, g_width  = 0.0, h_br   = 0.0;
			bool h_d                = false, s_d = false;
			DataItem	gdist   	= new DataItem();

			// With no stored distance item, hdobj becomes an empty item. The key list is then
			// empty, and res is stored with no entries.
			hkey.set(typ, "INT", "DIST");
			hdobj = obj.get(hkey);
			if (hdobj == null) hdobj = new DataItem();

			int_nbr = 0;
			a     = new  object[] { typ, "INT", "NBR" };
			// int_nbr stays 0 when the count is not stored.
			obj.lobjGet(a, ref int_nbr);

			if (typ == "MULLION")
			{
				if (mode == "DLO")
				{
					// w_m is the width of the profile on the left of field act: the outer profile
					// for the first field, otherwise an intermediate one.
					w_m	= 0.0;
					if (act == 0)
					{
						a = new  object[] { "MULLION", "OUT", "WIDTH" };
						obj.lobjGet(a, ref w_m);
					}
					else
					{
						a = new  object[] { "MULLION", "INT", "WIDTH" };
						obj.lobjGet(a, ref w_m);
					}
					w_v	= 0.0;
					// w_v is the width of the profile on the right: the outer profile when act is
					// the last field (act == int_nbr), otherwise an intermediate one.
					if (int_nbr == act)
					{
						a = new  object[] { "MULLION", "OUT", "WIDTH" };
						obj.lobjGet(a, ref w_v);
					}
					else
					{
						a = new  object[] { "MULLION", "INT", "WIDTH" };
						obj.lobjGet(a, ref w_v);
					}
					alt_dst	= 0.0;
					a        = new  object[] { "MULLION", "INT", "WIDTH" };
					obj.lobjGet(a, ref alt_dst);
					dst		= 0.0;
					hdobj.get(act, ref dst);
					// neu_dst is the clear width of each half. For example, dst=1000, w_m=60,
					// alt_dst=80 and w_v=80 give 0.5*(1000-30-80-40)=425.
					neu_dst	= 0.5 * (dst - 0.5 * w_m - alt_dst - 0.5 * w_v);
					idx     = 0;

					hlist   = new object[] {};
					if (hdobj != null) hdobj.getKeyList(ref hlist);
					res     = new DataItem();
					// Each key is unboxed to int, so a key of another type throws
					// InvalidCastException. Entries are written under idx, which runs 0,1,2,… and
					// ends one step ahead of the old keys after the split.
					foreach (int el in hlist)
					{
						dst = 0.0;
						hdobj.get(el, ref dst);
						if (act == el)
						{
							// The halves add back to dst. With the numbers above, 425+30+40=495
							// and 425+40+40=505, and 495+505=1000.
							res.set(idx, neu_dst + 0.5 * w_m + 0.5 * alt_dst);
							idx =  idx + 1;
							res.set(idx, neu_dst + 0.5 * alt_dst + 0.5 * w_v);
						}
						else
						{
							res.set(idx, dst);
						}
						idx =idx + 1;
					}
				}
				else
				{
					// In this mode a distance of 900 at act becomes two entries of 450.
					idx     = 0;

					hlist   = new object[] {};
					if (hdobj != null) hdobj.getKeyList(ref hlist);
					res     = new DataItem();
					foreach (int el in hlist)
					{
						dst = 0.0;
						hdobj.get(el, ref dst);
						if (act == el)
						{
							res.set(idx, 0.5 * dst);
							idx =  idx + 1;
							res.set(idx, 0.5 * dst);
						}
						else
						{
							res.set(idx, dst);
						}
						idx =idx + 1;
					}
				}

				// MULLION LOCK AXIS/DLO/DIST
				field = new int[0];
				// Each of the three lock lists (AXIS, DLO, DIST) is read as doubles, converted to
				// int and rewritten. Indices above act move up by one so they keep pointing at the
				// same axes after the insert.
				a = new  object[]{ "MULLION", "LOCK", "AXIS" };
				locks1	= new double[0];
				if (obj.lobjGet(a, ref locks1))
				{
					// Convert.ToInt32 rounds to the nearest integer; it does not truncate.
					for (idx = 0;idx < locks1.Length ;idx++)	field = CplArray.Append<int>(field, Convert.ToInt32(locks1[idx]));
				}
				locks = new int[0];
				foreach (int el in field)
				{
					// With act=1, locks {0,1,2,3} become {0,1,3,4}.
					if (el > act)
						locks = CplArray.Append<int>(locks, el + 1);
					else
						locks = CplArray.Append<int>(locks, el);
				}
				a = new  object[] { "MULLION", "LOCK", "AXIS" };
				obj.lobjSet(a, locks);
				field = new int[0];
				a = new  object[]{ "MULLION", "LOCK", "DLO" };
				locks1    = new double[0];
				if (obj.lobjGet(a, ref locks1))
				{
					for (idx =0;idx < locks1.Length;idx++) field = CplArray.Append<int>(field, Convert.ToInt32(locks1[idx]));
				}
				locks = new int[0];
				foreach (int el in field)
				{
					if (el > act)
						locks = CplArray.Append<int>(locks, el + 1);
					else
						locks = CplArray.Append<int>(locks, el);
				}
				a = new  object[] { "MULLION", "LOCK", "DLO" };
				obj.lobjSet(a, locks);
				field = new int[0];
				a = new  object[]{ "MULLION", "LOCK", "DIST" };
				locks1    = new double[0];
				if (obj.lobjGet(a, ref locks1))
				{
					for (idx = 0;idx < locks1.Length ;idx++)	field = CplArray.Append<int>(field, Convert.ToInt32(locks1[idx]));
				}
				locks = new int[0];
				foreach (int el in field)
				{
					if (el > act)
						locks = CplArray.Append<int>(locks, el + 1);
					else
						locks = CplArray.Append<int>(locks, el);
				}
				a = new  object[] { "MULLION", "LOCK", "DIST" };
				obj.lobjSet(a, locks);

				// MULLION INT NBR/DIST
				a   = new object[]{ "MULLION", "INT", "NBR" };
				// The count and the distance list are written together so that INT NBR matches the
				// key range of res.
				obj.lobjSet(a, int_nbr + 1);
				a   = new object[]{ "MULLION", "INT", "DIST" };
				obj.lobjSet(a,res);
			}
			else if (typ == "TRANSOM")
			{
				// pf is true only when exactly one sill is stored.
				pf	= false;
				et	= 0;
				a = new  object[] { "TRANSOM", "SILL", "NBR" };
				if (obj.lobjGet(a, ref et))
				{
					if (et == 1) pf = true;
				}
				a = new  object[] { "TRANSOM", "SILL", "STYLE" };
				s	= "";
				obj.lobjGet(a, ref s);
				s_d = s == "STORE";
				// If INSET is not stored, i_breite stays at 0. It only takes part in s_br when
				// exactly one sill exists and its style is not STORE.
				i_breite	= 0.0;
				a = new  object[] { "TRANSOM", "SILL", "INSET" };
				obj.lobjGet(a, ref i_breite);
				s_width		= 0.0;
				a = new  object[] { "TRANSOM", "SILL", "WIDTH" };
				// The sill width is read only for a single sill; otherwise s_width stays 0.
				if (pf) obj.lobjGet(a, ref s_width);

				// s_br is the offset that the sill takes off the first field. For example, inset
				// 10 and width 40 give 10+20=30. A STORE-style sill gives 0.
				if (pf && s_d)
					s_br	= 0.0;
				else if (pf)
					s_br	= i_breite + 0.5 * s_width;
				else
					s_br	= 0.0;

				// The same single-item test is applied to the head; g_width is its width, or 0.
				pf			= false;
				et			= 0;
				a = new  object[] { "TRANSOM", "HEAD", "NBR" };
				if (obj.lobjGet(a, ref et))
				{
					if (et == 1) pf = true;
				}
				a = new  object[] { "TRANSOM", "HEAD", "STYLE" };
				s	= "";
				obj.lobjGet(a, ref s);
				h_d = s == "STORE";
				g_width		= 0.0;
				if (pf)
				{
					a = new  object[] { "TRANSOM", "HEAD", "WIDTH" };
					obj.lobjGet(a, ref g_width);
				}
				else
				{
					g_width		= 0.0;
				}
				h_br		= double.MaxValue;
				a = new  object[] { "TRANSOM", "HEAD", "INSET" };
				obj.lobjGet(a, ref h_br);
				br         	= 0.0;
				a = new  object[] { "TRANSOM", "INT", "WIDTH" };
				obj.lobjGet(a, ref br);

				// gdist is the transom list converted to DIST mode by cpl_front_dist_to_mode.
				gdist		= cpl_front_dist_to_mode(obj, "TRANSOM", "DIST");
				dst		= 0.0;
				// The spacing at index int_nbr is taken from the DIST-mode list so that the last
				// field is present before splitting.
				if (gdist.get(int_nbr, ref dst)) hdobj.set(int_nbr, dst);

				if (mode == "DLO")
				{
					// eigene Breiten
					if (act == 0)
						w_m = s_width;
					else
						w_m = br;
					// As for mullions, the last field is bounded by the head width and any other
					// field by an intermediate transom width.
					if (int_nbr == act)
						w_v = g_width;
					else
						w_v = br;
					// Worked example: act=0, dst=1200, s_br=20, s_width=40 and br=60. After the
					// sill offset dst=1180, and neu_dst=0.5*(1180-20-60-30)=535.
					dst		= 0.0;
					hdobj.get(act, ref dst);
					// The sill offset is taken off only the first field, before the halving.
					if (act == 0) dst = dst - s_br;
					// neues Mass
					neu_dst	= 0.5 * (dst - 0.5 * w_m - br - 0.5 * w_v);
					// neue Achswerte
					idx     = 0;

					hlist   = new object[] {};
					if (hdobj != null) hdobj.getKeyList(ref hlist);
					res    = new DataItem();
					foreach (int el in hlist)
					{
						hdobj.get(el, ref dst);
						if (act == el)
						{
							// The first part of field 0 gets s_br back. Continuing the example, it
							// is 20+535+20+30=605 and the second part is 535+30+30=595, which add
							// to 1200.
							if (el == 0)
								res.set(idx, s_br + neu_dst + 0.5 * w_m + 0.5 * br);
							else
								res.set(idx, neu_dst + 0.5 * w_m + 0.5 * br);
							idx =  idx + 1;
							res.set(idx, neu_dst + 0.5 * br + 0.5 * w_v);
						}
						else
						{
							res.set(idx, dst);
						}
						idx =idx + 1;
					}
				}
				else
				{
					idx     = 0;

					hlist   = new object[] {};
					if (hdobj != null) hdobj.getKeyList(ref hlist);
					res     = new DataItem();
					foreach (int el in hlist)
					{
						dst = 0.0;
						hdobj.get(el, ref dst);
						// In this mode the sill offset is taken off index 0 only when it is the
						// axis being split.
						if (el == 0 && act == el) dst = dst - s_br;
						// Example for act=0: dst=800 and s_br=30 give 770, stored as 30+385=415
						// and 385, which add to 800.
						if (act == el)
						{
							if (el == 0)
								res.set(idx, s_br + 0.5 * dst);
							else
								res.set(idx, 0.5 * dst);
							idx =  idx + 1;
							res.set(idx, 0.5 * dst);
						}
						else
						{
							res.set(idx, dst);
						}
						idx =idx + 1;
					}
				}

				// After the insert the list runs up to key int_nbr+1. Setting that key to null
				// leaves keys 0..int_nbr.
				res.set(int_nbr + 1, null);

				// TRANSOM LOCK AXIS/DLO/DIST
				field = new int[0];
				// The transom lock lists are shifted in the same way as the mullion ones: indices
				// above act go up by one.
				a = new  object[]{ "TRANSOM", "LOCK", "AXIS" };
				locks1    = new double[0];
				if (obj.lobjGet(a, ref locks1))
				{
					for (idx = 0;idx < locks1.Length ;idx++)	field = CplArray.Append<int>(field, Convert.ToInt32(locks1[idx]));
				}
				locks = new int[0];
				foreach (int el in field)
				{
					if (el > act)
						locks = CplArray.Append<int>(locks, el + 1);
					else
						locks = CplArray.Append<int>(locks, el);
				}
				a = new  object[] { "TRANSOM", "LOCK", "AXIS" };
				obj.lobjSet(a, locks);
				field = new int[0];
				a = new  object[]{ "TRANSOM", "LOCK", "DLO" };
				locks1    = new double[0];
				if (obj.lobjGet(a, ref locks1))
				{
					for (idx =0;idx < locks1.Length;idx++) field = CplArray.Append<int>(field, Convert.ToInt32(locks1[idx]));
				}
				locks = new int[0];
				foreach (int el in field)
				{
					if (el > act)
						locks = CplArray.Append<int>(locks, el + 1);
					else
						locks = CplArray.Append<int>(locks, el);
				}
				a = new  object[] { "TRANSOM", "LOCK", "DLO" };
				obj.lobjSet(a, locks);
				field = new int[0];
				a = new  object[]{ "TRANSOM", "LOCK", "DIST" };
				locks1    = new double[0];
				if (obj.lobjGet(a, ref locks1))
				{
					for (idx = 0;idx < locks1.Length ;idx++)	field = CplArray.Append<int>(field, Convert.ToInt32(locks1[idx]));
				}
				locks = new int[0];
				foreach (int el in field)
				{
					if (el > act)
						locks = CplArray.Append<int>(locks, el + 1);
					else
						locks = CplArray.Append<int>(locks, el);
				}
				a = new  object[] { "TRANSOM", "LOCK", "DIST" };
				obj.lobjSet(a, locks);

				// TRANSOM INT NBR/DIST
				a   = new object[]{ "TRANSOM", "INT", "NBR" };
				// Writes the raised count and the rebuilt distance list.
				obj.lobjSet(a, int_nbr + 1);
				a   = new object[]{ "TRANSOM", "INT", "DIST" };
				obj.lobjSet(a,res);
			}
		}

		/// <summary>
		/// Removes field act by adding its distance to the field before it. The remaining entries
		/// are renumbered from 0, and the lock indices above act move down by one.
		/// </summary>
		public static void cpl_front_axis_rem (DtaFilePointer obj, string typ, int act)
		{
			if (obj == null)
				return;

			object[]	a     	= null;
			DataItem	res   	= new DataItem();
			DataKey 	hkey  	= new DataKey();
			DataItem	hdobj 	= null;
			int     	int_nbr	= 0;;
			int     	idx   	= 0;
			double  	dst   	= 0.0;
			double  	ldist 	= 0.0;
			int[]   	field 	= new int[0];
			int[]  		locks 	= new int[0];
			double[]	locks1	= new double[0];
			object[]	hlist 	= new object[0];

			hkey.set(typ, "INT", "DIST");
			hdobj = obj.get(hkey);
			if (hdobj == null) hdobj = new DataItem();

			int_nbr = 0;
			a     = new object[] { typ, "INT", "NBR" };
			obj.lobjGet(a, ref int_nbr);

			if (typ == "MULLION")
			{
				idx     = 0;

				hlist   = new object[] {};
				if (hdobj != null) hdobj.getKeyList(ref hlist);
				res     = new DataItem();
				// Example: distances {400,300,500} with act=1 give {700,500}. Field 1 is added
				// into key 0, and the old key 2 becomes key 1.
				foreach (int el in hlist)
				{
					dst = 0.0;
					hdobj.get(el, ref dst);
					if (act == el)
					{
						ldist = 0.0;
						// The merge needs res to already hold key act-1, so it relies on the keys
						// being visited in ascending order.
						if (res.get(act - 1, ref ldist))
							res.set(act - 1, dst + ldist);
					}
					else
					{
						res.set(idx, dst);
						idx =  idx + 1;
					}
				}


				// MULLION LOCK AXIS/DLO/DIST
				field = new int[0];
				a = new  object[]{ "MULLION", "LOCK", "AXIS" };
				locks1    = new double[0];
				if (obj.lobjGet(a, ref locks1))
				{
					for (idx =0;idx < locks1.Length;idx++) field = CplArray.Append<int>(field, Convert.ToInt32(locks1[idx]));
				}
				locks = new int[0];
				foreach (int el in field)
				{
					// With act=1, locks {0,2,3} become {0,1,2}.
					if (el > act)
						locks = CplArray.Append<int>(locks, el - 1);
					else
						locks = CplArray.Append<int>(locks, el);
				}
				a = new  object[] { "MULLION", "LOCK", "AXIS" };
				obj.lobjSet(a, locks);

				field = new int[0];
				a = new  object[]{ "MULLION", "LOCK", "DLO" };
				locks1    = new double[0];
				if (obj.lobjGet(a, ref locks1))
				{
					for (idx = 0;idx < locks1.Length ;idx++)	field = CplArray.Append<int>(field, Convert.ToInt32(locks1[idx]));
				}
				locks = new int[0];
				foreach (int el in field)
				{
					if (el > act)
						locks = CplArray.Append<int>(locks, el - 1);
					else
						locks = CplArray.Append<int>(locks, el);
				}
				a = new  object[] { "MULLION", "LOCK", "DLO" };
				obj.lobjSet(a, locks);


				field = new int[0];
				a = new  object[]{ "MULLION", "LOCK", "DIST" };
				locks1    = new double[0];
				if (obj.lobjGet(a, ref locks1))
				{
					for (idx =0;idx < locks1.Length;idx++) field = CplArray.Append<int>(field, Convert.ToInt32(locks1[idx]));
				}
				locks = new int[0];
				foreach (int el in field)
				{
					if (el > act)
						locks = CplArray.Append<int>(locks, el - 1);
					else
						locks = CplArray.Append<int>(locks, el);
				}
				a = new  object[] { "MULLION", "LOCK", "DIST" };
				obj.lobjSet(a, locks);


				// MULLION INT NBR/DIST

				a   = new object[]{ "MULLION", "INT", "NBR" };
				// The count drops by one to match the shorter list.
				obj.lobjSet(a, int_nbr - 1);
				a   = new object[]{ "MULLION", "INT", "DIST" };
				obj.lobjSet(a,res);
			}
			else if (typ == "TRANSOM")
			{
				// The transom distances are merged in the same way as the mullion ones.
				idx     = 0;

				hlist   = new object[] {};
				if (hdobj != null) hdobj.getKeyList(ref hlist);
				res     = new DataItem();
				foreach (int el in hlist)
				{
					dst = 0.0;
					hdobj.get(el, ref dst);
					if (act == el)
					{
						ldist = 0.0;
						if (res.get(act - 1, ref ldist))
							res.set(act - 1, dst + ldist);
					}
					else
					{
						res.set(idx, dst);
						idx =  idx + 1;
					}
				}

				res.set(int_nbr - 1, null);

				// TRANSOM LOCK AXIS/DLO/DIST
				field 	= new int[0];
				// Lock indices above act move down by one, as in the mullion branch.
				a 		= new  object[]{ "TRANSOM", "LOCK", "AXIS" };
				locks1	= new double[0];
				if (obj.lobjGet(a, ref locks1))
				{
					for (idx = 0;idx < locks1.Length ;idx++)	field = CplArray.Append<int>(field, Convert.ToInt32(locks1[idx]));
				}
				locks = new int[0];
				foreach (int el in field)
				{
					if (el > act)
						locks = CplArray.Append<int>(locks, el - 1);
					else
						locks = CplArray.Append<int>(locks, el);
				}
				a = new  object[] { "TRANSOM", "LOCK", "AXIS" };
				obj.lobjSet(a, locks);

				field = new int[0];
				a = new  object[]{ "TRANSOM", "LOCK", "DLO" };
				locks1    = new double[0];
				if (obj.lobjGet(a, ref locks1))
				{
					for (idx =0;idx < locks1.Length;idx++) field = CplArray.Append<int>(field, Convert.ToInt32(locks1[idx]));
				}
				locks = new int[0];
				foreach (int el in field)
				{
					if (el > act)
						locks = CplArray.Append<int>(locks, el - 1);
					else
						locks = CplArray.Append<int>(locks, el);
				}
				a = new  object[] { "TRANSOM", "LOCK", "DLO" };
				obj.lobjSet(a, locks);


				field = new int[0];
				a = new  object[]{ "TRANSOM", "LOCK", "DIST" };
				locks1    = new double[0];
				if (obj.lobjGet(a, ref locks1))
				{
					for (idx = 0;idx < locks1.Length ;idx++)	field = CplArray.Append<int>(field, Convert.ToInt32(locks1[idx]));
				}
				locks = new int[0];
				foreach (int el in field)
				{
					if (el > act)
						locks = CplArray.Append<int>(locks, el - 1);
					else
						locks = CplArray.Append<int>(locks, el);
				}
				a = new  object[] { "TRANSOM", "LOCK", "DIST" };
				obj.lobjSet(a, locks);


				// TRANSOM INT NBR/DIST

				a   = new object[]{ "TRANSOM", "INT", "NBR" };
				// Writes the lowered count and the merged list.
				obj.lobjSet(a, int_nbr - 1);
				a   = new object[]{ "TRANSOM", "INT", "DIST" };
				obj.lobjSet(a,res);

			}
		}

		/// <summary>
		/// Builds a renumbered copy of the typ/DIFFER data for an insert of nbr axes after act. The
		/// axis keys come from the AXIS-mode list. Entries up to and including act keep their key,
		/// and later ones move up by nbr.
		/// </summary>
		public static DataItem cpl_front_axis_add_differ (DtaFilePointer obj, string typ, int act, int nbr)
		{
			if (obj == null)
				return new DataItem();

			DataItem res = cpl_front_dist_to_mode(obj, typ, "AXIS");
			object[] alist = new object[0];
			res.getKeyList(ref alist);
			int max  = Int32.MaxValue;
			// Each pass overwrites max, so it ends as the larger of the last two keys. With fewer
			// than two keys it stays Int32.MaxValue.
			for (int i = 0;i < alist.Length - 1;i++)
			{
				if (alist[i].GetType() ==typeof(int))	max = Math.Max((int)alist[i], (int)alist[i + 1]);
			}
			DataKey hkey = new DataKey();
			DataItem hdobj = null;
			hkey.set(typ, "DIFFER");
			hdobj = obj.get(hkey);
			if (hdobj == null) hdobj=new DataItem();
			hkey =new DataKey();
			hkey.set(max);
			var aldif = new DataItem();
			// aldif is read from the DIFFER item under key max.
			if (obj != null) aldif = hdobj.get(hkey);
			// The entry under max is cleared in hdobj here. It is placed again below, under its
			// shifted key.
			hdobj.set(max, null);
			var resit = new DataItem();
			// Example: keys 0..3, act=1 and nbr=1 give keys 0 and 1 unchanged, 2→3 and 3→4.
			foreach (int el in alist)
			{
				hkey = new DataKey();
				hkey.set(el);
				if (hdobj != null)
				{
					res = new DataItem();
					res = hdobj.get(hkey);
					if (el < act)
						resit.set(el, res);
					else if (act == el)
						resit.set(el, res);
					else
						resit.set(el + nbr, res);
				}
			}
			// The value saved from key max is placed last, under max+nbr. In the example that is
			// key 4, which overwrites whatever the loop wrote there.
			resit.set(max + nbr, aldif);

			return resit;
		}

		/// <summary>
		/// Is the reverse of cpl_front_axis_add_differ. The entry at act is dropped, later keys
		/// move down by nbr, and the value under max is moved to max-nbr.
		/// </summary>
		public static	DataItem cpl_front_axis_rem_differ (DtaFilePointer obj, string typ, int act, int nbr)
		{
			var res= new DataItem();
			if(obj==null) return res;
			var dist = cpl_front_dist_to_mode(obj,typ,"AXIS");
			object[] alist = new object[0];
			dist.getKeyList(ref alist);
			int max  = Int32.MaxValue;
			for (int i = 0;i < alist.Length-1;i++)
			{
				if(alist[i].GetType()==typeof(int))
					max = Math.Max((int)alist[i],(int)alist[i+1]);
			}
			var hkey = new DataKey();
			var hdobj = new DataItem();
			hkey.set(typ, "DIFFER");
			hdobj = obj.get(hkey);
			if (hdobj == null) hdobj=new DataItem();
			hkey =new DataKey();
			hkey.set(max);
			var aldif = new DataItem();
			if (obj != null) aldif = hdobj.get(hkey);
			hdobj.set(max,null);
			res = new DataItem();
			foreach (int el in alist)
			{
				hkey = new DataKey();
				hkey.set(el);
				if (hdobj != null)
				{
					var item = new DataItem();
					item = hdobj.get(hkey);
					// Example: keys 0..3, act=1 and nbr=1 give key 0 kept, key 1 dropped, 2→1, and
					// 3→2 for the saved max value.
					if (el < act)
						res.set(el, item);
					else if (act == el)
					{
					}
					else
					{
						res.set(el - nbr, item);
					}
				}
			}
			res.set(max - nbr, aldif);
			return res;
		}

		/// <summary>
		/// Builds a renumbered copy of the FIELD data, whose entries are keyed by pairs (fl, el).
		/// For mullions the first index is shifted, and for transoms the second one.
		/// </summary>
		public static DataItem cpl_front_axis_add_field (DtaFilePointer obj, string typ,int act, int nbr)
		{
			object[] list = new object[0];
			DataItem res = cpl_front_dist_to_mode(obj,typ,"DIST");
			res.getKeyList(ref list);
			int max  = Int32.MaxValue;
			for (int i =0;i < list.Length-1;i++)
			{
				max = Math.Max((int)list[i], (int)list[i + 1]);
			}
			var hkey = new DataKey();
			hkey.set("FIELD");
			var resit = new DataItem();
			// resit is the stored FIELD item that the values are copied from. resnew is built from
			// empty and returned, not stored.
			if (obj != null) resit = obj.get(hkey);
			var resnew = new DataItem();
			if (typ == "MULLION")
			{
				hkey = new DataKey();
				hkey.set("FIELD");
				// fliste holds the first-level keys under FIELD. For each of them, liste holds the
				// second-level keys.
				var fliste = Main.lobjDir(obj,hkey);
				if (fliste!=null && fliste.Length >0)
				{
					foreach (int fl in fliste)
					{
						hkey = new DataKey();
						hkey.set("FIELD",fl);
						var liste = Main.lobjDir(obj,hkey);
						if (liste!=null && liste.Length >0)
						{
							foreach (int el in liste)
							{
								hkey = new DataKey();
								hkey.set(fl,el);
								// When resit is null, res keeps its value from the last pass.
								if (resit != null) res=resit.get(hkey);
								if (fl < act)
									resnew.set(hkey, res);
								else if (fl == act)
									resnew.set(hkey, res);
								else
								{
									// For mullions only fl is compared with act. Example: act=1
									// and nbr=1 move (2,0) to (3,0), while (1,0) stays.
									object[] a = 	new object[] { fl + nbr, el };
									resnew.set(a,res);
								}
							}
						}
					}
				}
			}
			else if (typ == "TRANSOM")
			{
				hkey = new DataKey();
				hkey.set("FIELD");
				var fliste = Main.lobjDir(obj,hkey);
				if (fliste!=null && fliste.Length >0)
				{
					foreach (int fl in fliste)
					{
						hkey = new DataKey();
						hkey.set("FIELD",fl);
						var liste = Main.lobjDir(obj,hkey);
						if (liste!=null && liste.Length >0)
						{
							foreach (int el in liste)
							{
								hkey = new DataKey();
								hkey.set(fl,el);
								if (resit != null) res=resit.get(hkey);
								// For transoms only el is compared with act, so (0,2) moves to
								// (0,3) when act=1 and nbr=1.
								if (el < act)
									resnew.set(hkey, res);
								else if (el == act)
									resnew.set(hkey, res);
								else
								{
									object[] a = 	new object[] { fl ,el + nbr };
									resnew.set(a,res);
								}
							}
						}
					}
				}
			}
			// Pairs that are missing from the FIELD key lists are not copied into resnew.
			return resnew;
		}
	}
}
