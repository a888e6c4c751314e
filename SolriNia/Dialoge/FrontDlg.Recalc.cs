/**
 * Collection of statics methodes for frontend etc.
 */
using System;
using System.Collections;

using Cpl_Net;
using SolriNia.Dialoge;
using SolriNia.Basics;



namespace SolriNia.Dialoge
{
	//-----------------------------------------------------------------------------------------
	//--
	//-- Dlg Frontend.
	//--
	public partial class FrontDlg : CplForm {

		/**
		 * @brief Kroutine: der Bildgenerator.
		 */
		public static GdxInterface cpl_dcl_image_front(DtaFilePointer obj, DataItem parm) {

			GdxInterface gi          = null;
			Gdx          gdx = new Gdx();

			// Draws into a fresh Gdx through the four-argument overload; when nothing was drawn
			// the method returns null, not an empty interface, so callers must check for null.
			cpl_dcl_image_front(gdx, obj, parm, null);

			if (gdx.lenGet() > 0) {

				gi = new GdxInterface();
				gi.setDisplayList(gdx.getDisplayList());
			}
			return gi;
		}


		/**
		 * @brief Die Geometrie eines Subdir in Gdx einfuegen.
		 *
		 * @param gdx    Einzufuegeden Gdx.
		 * @param k   der Name des bilden Subdir.
		 */
		public static void add_geos_of_subdir(string k, DataItem data, bool with_vll, Gdx gdx,
											  Color   clr_con, double[] lt_con,
											  Color   clr_cen, double[] lt_cen, double? ltscale, bool is_axis) {

			// The same DataKey is reused, first for the subdirectory name and then for each child
			// key inside the loop.
			var it_buff = new DataKey();
			it_buff.set(k);

			var itsubdir = data.get(it_buff);
			Object[]     keylist = new Object[0];

			// When the subdirectory is missing or is not a directory, keylist stays empty and the
			// loop never runs, so itsubdir is never used while null.
			if (itsubdir != null && itsubdir.isDir())
				itsubdir.getKeyList(ref keylist);

			int i = 0;
			for (; i < keylist.Length; i++) {

				it_buff.set(keylist[i]);

				var it_geos = itsubdir.get(it_buff);
				// Child entries that are not directories are skipped. Each directory child may
				// contribute a VL polyline, its VLL polylines and an AXIS line, all drawn with the
				// same line scale.
				if (it_geos == null || !it_geos.isDir()) {
					continue;
				}
				var v_li = new VertexArray();

				if (it_geos.get("VL", ref v_li))
					gdx.imageVl(null, 0u, v_li, clr_con, null, lt_con, ltscale);

				// VLL is read into an empty array, so a child without VLL draws nothing here.
				if (with_vll) {
					var v_lla = new Vertex2Array();
					it_geos.get("VLL", ref v_lla);

					for (int j = 0; j < v_lla.len(); j++) {
						gdx.imageVl(null, 0u, v_lla.getVertexArray(j), clr_con, null, lt_con, ltscale);
					}
				}

				// The AXIS vertex uses the centre colour and line type instead of the contour
				// ones.
				if (is_axis) {
					var v_centre = new Vertex();

					if (it_geos.get("AXIS", ref v_centre))
						gdx.imageVl(null, 0u, new VertexArray(v_centre), clr_cen, null, lt_cen, ltscale);
				}
			}
		}
		/*end FrontDlg::add_geos_of_subdir().*/



		/**
		* @brief Die Lochung ermitteln.
		* @param int-Werte: nbr, dist,
		* @par Globale_Daten: refer: ROUGH_width und MULLION_int_dist, RECEPTOR_left_deduction, RECEPTOR_right_deduction,
		*                     GAP_left, GAP_right.
		*/
		public static bool cpl_front_recalc_mullion(DtaFilePointer obj) {

			if (obj == null)
				return false;

			// Reads the stored mullion count and passes it to the overload below. A missing count
			// returns false and leaves the data unchanged.
			int  nbr        = 0;

			if (!obj.lobjGet(new object[] {"MULLION", "INT", "NBR"}, ref nbr))
				return false;

			return cpl_front_recalc_mullion(obj, nbr);
		}
		/// <summary>
		/// Works out the horizontal spacing of nbr mullions, which gives num = nbr + 1 fields
		/// across ROUGH WIDTH, and stores one value per field under MULLION INT DIST. Gaps and,
		/// where a receptor is flagged, its deduction are taken off both ends first.
		/// </summary>
		public static bool cpl_front_recalc_mullion(DtaFilePointer obj, int nbr) {

			if (obj == null)
				return false;

			// DLO is the default mode when SETTING CALC MULLION is absent.
			string calc       = "DLO";
			double rough_width=0;
			int num           = nbr + 1;

			//--

			obj.lobjGet(new object[] {"SETTING", "CALC", "MULLION"}, ref calc);
			obj.lobjGet(new object[] {"ROUGH",   "WIDTH"}, ref rough_width);

			double gap_left=0, gap_right=0;
			obj.lobjGet(new object[] {"GAP", "LEFT"},     ref gap_left);
			obj.lobjGet(new object[] {"GAP", "RIGHT"},    ref gap_right);


			bool   do_left        = false;
			bool   do_right       = false;
			double left_plus      = 0;
			double right_plus     = 0;
			obj.lobjGet(new object[] {"RECEPTOR", "LEFT",  "NBR"}, ref do_left);
			obj.lobjGet(new object[] {"RECEPTOR", "RIGHT", "NBR"}, ref do_right);

			if (do_left)
				obj.lobjGet(new object[] {"RECEPTOR", "LEFT",  "DEDUCTION"}, ref left_plus);
			if (do_right)
				obj.lobjGet(new object[] {"RECEPTOR", "RIGHT", "DEDUCTION"}, ref right_plus);

			obj.lobjSet(new object[] {"MULLION", "INT", "NBR"}, nbr);
			// DIST is cleared before the new entries are written, so no value from an earlier,
			// larger count is left behind. Any mode other than DLO or DIST leaves it empty and the
			// method still returns true.
			obj.lobjSet(new object[] {"MULLION", "INT", "DIST"}, null);

			//-----

			double[] M_width;
			double all_width;
			double tmp_width;
			M_width = new double[0];
			all_width=0;
			tmp_width=0;
			cpl_front_get_width(obj, "MULLION", ref M_width, ref all_width, ref tmp_width);

			// M_width must hold at least num + 1 entries (index 0 through num), or these lookups
			// throw. Half of each outer width is removed from tmp_width because it is already
			// counted in A_left and A_right.
			tmp_width	-=  0.5 * M_width[0];
			tmp_width	-=  0.5 * M_width[num];



			double A_left   = gap_left + left_plus  + 0.5 * M_width[0];
			double A_right  = gap_right+ right_plus + 0.5 * M_width[num];
			// wi is the width left between the centres of the two outer members.
			double wi       =  rough_width - A_left - A_right;

			if (calc == "DLO") {

				// DLO gives every field the same clear width. For example, with wi 2900, num 2 and
				// tmp_width 60, dlo is 1420, and with M_width {50, 60, 50} the first distance is
				// 25 + 30 + 1420 = 1475.
				double dlo  =(wi  - tmp_width)  / num;

				for (int i=0; i<num; i++) {
					double value = 0.5 * M_width[i] + 0.5 * M_width[i+1];
					obj.lobjSet(new object[] {"MULLION", "INT", "DIST", i}, (value + dlo));
				}

			} else if (calc == "DIST") {

				// DIST spaces the axes evenly and ignores member widths. For example, wi 2900 over
				// num 2 gives 1450 for each field.
				double dist  =  wi / num;

				for (int i=0; i<num; i++)
					obj.lobjSet(new object[] {"MULLION", "INT", "DIST", i}, dist);
			}

			return true;
		}
		/*end FrontDlg::cpl_front_recalc_mullion().*/


		/**
		* @brief Die Lochung ermitteln.
		* @param int-Werte: nbr, dist.
        * @par Globale_Daten: REFER: ROUGH_heigth, TRANSOM_int_nbr, TRANSOM_int_dist, RECEPTOR_head_deduction, RECEPTOR_sill_deduction,
		*                      GAP_head, GAP_sill.
		*/
		public static bool cpl_front_recalc_transom(DtaFilePointer obj) {

			if (obj == null)
				return false;

			// Reads the stored transom count and passes it to the overload below, just as the
			// mullion version does.
			int  nbr        = 0;

			if (!obj.lobjGet(new object[] {"TRANSOM", "INT", "NBR"}, ref nbr))
				return false;

			return cpl_front_recalc_transom(obj, nbr);
		}
		/// <summary>
		/// The vertical counterpart of the mullion calculation, using ROUGH HEIGHT, the head and
		/// sill gaps and the receptor deductions. Only nbr distances are written, one per transom,
		/// not one per field.
		/// </summary>
		public static bool cpl_front_recalc_transom(DtaFilePointer obj, int nbr) {

			if (obj == null)
				return false;

			string calc       = "DLO";
			double rough_height=0;
			int    num        = nbr + 1;
			//-----

			obj.lobjGet(new object[] {"SETTING", "CALC",    "TRANSOM"},	 ref calc);
			obj.lobjGet(new object[] {"ROUGH",   "HEIGHT"},                 ref rough_height);

			double gap_head=0, gap_sill=0;
			obj.lobjGet(new object[] {"GAP", "HEAD"},    ref gap_head);
			obj.lobjGet(new object[] {"GAP", "SILL"},    ref gap_sill);


			bool   do_head        = false;
			bool   do_sill        = false;
			double head_plus      = 0;
			double sill_plus      = 0;
			obj.lobjGet(new object[] {"RECEPTOR", "HEAD", "NBR"}, ref do_head);
			obj.lobjGet(new object[] {"RECEPTOR", "SILL", "NBR"}, ref do_sill);

			if (do_head)
				obj.lobjGet(new object[] {"RECEPTOR", "HEAD", "DEDUCTION"}, ref head_plus);
			if (do_sill)
				obj.lobjGet(new object[] {"RECEPTOR", "SILL", "DEDUCTION"}, ref sill_plus);

			bool   head_nbr        = false;
			bool   sill_nbr        = false;
			obj.lobjGet(new object[] {"TRANSOM", "HEAD", "NBR"}, ref head_nbr);
			obj.lobjGet(new object[] {"TRANSOM", "SILL", "NBR"}, ref sill_nbr);

			string head_style;
			string sill_style;
			head_style="";
			sill_style="";
			obj.lobjGet(new object[] {"TRANSOM", "HEAD", "STYLE"}, ref head_style);
			obj.lobjGet(new object[] {"TRANSOM", "SILL", "STYLE"}, ref sill_style);

			// In STORE style the head inset is not read, so it stays 0 and is never added to
			// A_head.
			bool store_head = (head_style == "STORE");   //--nur wenn ein Tueroeffnung unter der Querpfosten ist, wird die Tiefe genommen.
			bool store_sill = (sill_style == "STORE");   //--nur wenn ein Tueroeffnung unter der Querpfosten ist, wird die Tiefe genommen.

			double head=0, sill=0;
			if (!store_head)
				obj.lobjGet(new object[] {"TRANSOM", "HEAD", "INSET"}, ref head);

			// The sill inset is always read, but it only takes effect when TRANSOM SILL NBR is
			// set.
			obj.lobjGet(new object[] {"TRANSOM", "SILL", "INSET"}, ref sill);

			obj.lobjSet(new object[] {"TRANSOM", "INT", "NBR"},   nbr);
			obj.lobjSet(new object[] {"TRANSOM", "INT", "DIST"},  null);
			// DIST and ANGLE are both cleared before the new distances are written.
			obj.lobjSet(new object[] {"TRANSOM", "INT", "ANGLE"}, null);


			double[] T_width;
			double all_width;
			double tmp_width;
			T_width = new double[0];
			all_width=0;
			tmp_width=0;
			cpl_front_get_width(obj, "TRANSOM", ref T_width, ref all_width, ref tmp_width);

			// T_width must hold at least num + 1 entries, as M_width does for mullions.
			tmp_width	-= 0.5 * T_width[0];
			tmp_width	-= 0.5 * T_width[num];

			double A_head   = gap_head + head_plus  + 0.5 * T_width[0];
			if (head_nbr && !store_head)
				A_head += head;
			double A_sill   = gap_sill + sill_plus  + 0.5 * T_width[num];
			if (sill_nbr)
				A_sill += sill;
			// hi is the height left between the outer members once the gaps, deductions and any
			// flagged insets are removed.
			double hi        = rough_height - A_head - A_sill;

			if (calc == "DLO") {

				double dlo  = (hi  - tmp_width) / num;

				for (int i=0; i<nbr; i++) {
					double value = 0.5 * T_width[i] + 0.5 * T_width[i+1];
					// For the first transom above the sill, unless the sill is in STORE style, the
					// half width of member 0 and the sill inset are added back onto its distance.
					if (i == 0 && sill_nbr) {
						if (store_sill) {
						} else
							value +=  0.5 * T_width[0] + sill;
					}
					obj.lobjSet(new object[] {"TRANSOM", "INT", "DIST", i}, (value + dlo));
				}

			} else if (calc == "DIST") {
				// In DIST mode each stored distance is hi / num, and the first one may get the
				// same sill correction as in DLO.
				double dist  =  hi  / num;

				for (int i=0; i<nbr; i++) {
					double value = 0;
					if (i == 0 && sill_nbr) {
						if (store_sill) {
						} else
							value +=  0.5 * T_width[0] + sill;
					}
					obj.lobjSet(new object[] {"TRANSOM", "INT", "DIST", i}, (value + dist));
				}
			}

			return true;
		}
		/*end FrontDlg::cpl_front_recalc_transom().*/


		/**
		* @brief Der Lochung und die Querpfosten ermitteln.
		* @return   Ergebnis des Aufrufer.
		*/
		public static bool cpl_front_recalc(DtaFilePointer obj) {

			// Both recalculations always run, even when the mullion step fails, and the result is
			// true only if both succeed.
			bool F_1 = cpl_front_recalc_mullion(obj);
			bool F_2 = cpl_front_recalc_transom(obj);

			return (F_1 && F_2);
		}
		/*end FrontDlg::cpl_front_recalc().*/





		public static VertexArray cpl_front_calc_outl(DtaFilePointer obj, bool set_ortho) {

			double width  = 0;
			double heigth = 0;
			double heigth_l = 0;
			double heigth_r = 0;

			// When set_ortho is true the stored ROUGH ORTHO flag is not read.
			bool rough_ortho = set_ortho;
			bool rough_arch  = false;
			double arch=0;

			if (obj != null) {
				obj.lobjGet(new object[] {"ROUGH", "WIDTH"},  ref width);
				obj.lobjGet(new object[] {"ROUGH", "HEIGHT"}, ref heigth);
				// A missing side height, or one above HEIGHT, falls back to HEIGHT, so the sides
				// never rise above the overall height.
				if (!obj.lobjGet(new object[] {"ROUGH", "LEFT"}, ref heigth_l) || heigth_l > heigth)
					heigth_l = heigth;
				if (!obj.lobjGet(new object[] {"ROUGH", "RIGHT"}, ref heigth_r) || heigth_r > heigth)
					heigth_r = heigth;

				if (!set_ortho)
					obj.lobjGet(new object[] {"ROUGH", "ORTHO"}, ref rough_ortho);
				// ROUGH ARCH is only looked up when ortho is off. rough_arch is true only when a
				// value was actually found.
				if (!rough_ortho)
					rough_arch = obj.lobjGet(new object[] {"ROUGH", "ARCH"}, ref arch);
			}
			// A level top with both sides at full height gets no curve, whatever the flags say, so
			// bulg stays 0 below.
			if (heigth == heigth_l && heigth == heigth_r)
				rough_ortho = rough_arch = false;

			var p_origin = Point3d.kOrigin;

			var p_bottom = new Point3d(width, 0);
			var p_buffer = new Point3d(width, heigth_r);
			var p_top    = new Point3d(0, heigth_l);

			double qs       = Math.Abs(heigth_l - heigth_r);

			// v_top is the top chord from the right corner to the left corner, and p_middle is its
			// midpoint.
			var v_top    = new Vertex(p_buffer, p_top);
			var p_middle = v_top.mid();
			double bulg  = 0;

			// Equal side heights below HEIGHT give a round arch through the three points: both
			// corners and the apex at (width / 2, HEIGHT).
			if (heigth_l == heigth_r && heigth_l < heigth) {  //-- Rundbogen.

				var p_rundmid	= new Point3d(width * 0.5, heigth);

				Cpl_Net.Main.gArc3pBulg(p_buffer, p_rundmid, p_top, ref bulg);

			} else if (heigth_l < heigth && heigth_r < heigth) {  //-- Bogen: true.
				var tmp_pnt = new Point3d();

				// The chord is extended to meet the line y = HEIGHT. The square root of d1 * d2 is
				// the tangent length from that point to a circle through both corners, so the arc
				// through p_bogen touches the line y = HEIGHT. p_bogen is moved toward the higher
				// side.
				if (Cpl_Net.Main.inters(p_buffer, p_top, new Point3d(0, heigth), new Point3d(1, heigth), false, ref tmp_pnt)) {

					double d1  = tmp_pnt.distanceTo(p_buffer);
					double d2  = tmp_pnt.distanceTo(p_top);
					double dist  = Math.Sqrt(d1 * d2);


					var     p_bogen  =   tmp_pnt.move(new Vector3d((heigth_l < heigth_r ? -dist : dist), 0));
					Cpl_Net.Main.gArc3pBulg(p_buffer, p_bogen, p_top, ref bulg);
				}
			} else if (rough_ortho && qs == width) {
				// When the height difference equals the width, the top gets the bulge for a right
				// angle.
				bulg = Cpl_Net.Main.gAngBulg(Math.PI/2);

			} else if (rough_ortho && qs < width) {
				var tmp_pnt = new Point3d();

				// The line through p_middle in the direction from gVxWrad is intersected with the
				// vertical side of the higher corner. That point is used as the centre, its
				// distance to the higher corner as the radius, and p_bogen lies at that radius
				// toward the chord midpoint.
				if (Cpl_Net.Main.inters((heigth_l > heigth_r ? p_origin : p_bottom), (heigth_l > heigth_r ? p_top : p_buffer), p_middle,
					                 Cpl_Net.Main.polar(p_middle, Cpl_Net.Main.gVxWrad(v_top, p_middle), 1), false, ref tmp_pnt)) {

					double dist = tmp_pnt.distanceTo((heigth_l > heigth_r ? p_top : p_buffer));
					var p_bogen  = Cpl_Net.Main.polar(tmp_pnt, Cpl_Net.Main.angle(tmp_pnt, p_middle), dist);
					Cpl_Net.Main.gArc3pBulg(p_buffer, p_bogen, p_top, ref bulg);
				}
			} else if (rough_ortho) {
				var tmp_pnt = new Point3d();

				// When the height difference is larger than the width, the same construction meets
				// a horizontal line through the lower corner instead, with the distance to p_top
				// as the radius.
				if (Cpl_Net.Main.inters((heigth_l > heigth_r ? p_buffer : p_top), (heigth_l > heigth_r ? p_buffer : p_top).move(new Vector3d(1, 0)), p_middle,
					                 Cpl_Net.Main.polar(p_middle, Cpl_Net.Main.gVxWrad(v_top, p_middle), 1), false, ref tmp_pnt)) {

					double dist = tmp_pnt.distanceTo(p_top);
					var p_bogen  = Cpl_Net.Main.polar(tmp_pnt, Cpl_Net.Main.angle(tmp_pnt, p_middle), dist);
					Cpl_Net.Main.gArc3pBulg(p_buffer, p_bogen, p_top, ref bulg);
				}
			} else if (rough_arch) {
				// A stored ROUGH ARCH value sets the rise directly. p_bogen is offset by -arch
				// from the chord midpoint along the gVxWrad direction.
				var p_bogen	= Cpl_Net.Main.polar(p_middle, Cpl_Net.Main.gVxWrad(v_top, p_middle), -arch);
				Cpl_Net.Main.gArc3pBulg(p_buffer, p_bogen, p_top, ref bulg);
			}

			var erg = new VertexArray();

			// The outline is closed and always built in the same order: bottom edge, right side,
			// top edge carrying bulg, left side back to the origin.
			erg.append(new Vertex(p_origin, p_bottom));

			erg.append(p_buffer);
			erg.append(p_top, bulg);
			erg.append(p_origin);

			return erg;

		}

		public static double cpl_front_calc_arch(DtaFilePointer obj, bool set_ortho) {

			if (obj == null)
				return 0;

			var vl = cpl_front_calc_outl(obj, set_ortho);
			// Relies on the top edge being vertex 2 of the outline built above. The result
			// compares that edge's mid() with the plain midpoint of its end points.
			var v  = vl.getVertex(2);

			return v.mid().distanceTo(Cpl_Net.Main.gMidp3d(v.p1, v.p2));
		}

		/**
		 * @brief Die Boeden in eine Tuer Auflistung find und uebergeben.
		 * @return Das Ergebisliste.
		 */
		public static ArrayList cpl_front_cell_sill_not(DtaFilePointer obj) {

			var back = new ArrayList();
			if (obj == null)
				return back;


			//--CONALS
			var key          = new DataKey();
			// FIELD entries with integer keys are scanned. Only the sub-entry at key 0 is checked,
			// and it is skipped when IS_SILL is true.
			key.set("FIELD");
			var data1         = obj.get(key);
			Object[] keylist1 = new Object[0];
			if (data1 != null && data1.isDir())
				data1.getKeyList(ref keylist1);

			int i = 0;
			for (; i < keylist1.Length; i++) {
				if (keylist1[i].GetType() != typeof (int))
					continue;
				int n = (int) keylist1[i];

				key.set(keylist1[i]);
				var data2 = data1.get(key);
				if (data2 == null || !data2.isDir())
					continue;
				key.set(0);
				var data3 = data2.get(key);
				if (data3 == null || !data3.isDir())
					continue;

				bool boo = false;
				data3.get("IS_SILL", ref boo);
				if (boo == true)
					continue;

				int num_hor = 0;
				data3.get("HOR", ref num_hor);

				// Each counted field adds the columns it spans, from n to n + HOR - 1. For
				// example, n 2 with HOR 3 adds 2, 3 and 4.
				for (int j=0; j<num_hor;  j++)
					back.Add(n + j);
			} //--lf_CONALS


			//--KNEWALL
			key.set("KNEWALL");
			var  data    = obj.get(key);
			Object[] keylist = new Object[0];
			if (data != null && data.isDir())
				data.getKeyList(ref keylist);

			i = 0;
			// Every directory under each integer KNEWALL key adds its HOR columns starting at n.
			// Its sub-keys are not type-checked.
			for (; i < keylist.Length; i++) {
				if (keylist[i].GetType() != typeof (int))
					continue;
				int n = (int) keylist[i];

				key.set(keylist[i]);
				var data5 = data.get(key);
				if (data5 == null || !data5.isDir())
					continue;

				Object[] sublist = new Object[0];
				data5.getKeyList(ref sublist);

				for (int j = 0; j < sublist.Length; j++) {
				    key.set(sublist[j]);
				    var data6 = data5.get(key);
				    if (data6 == null || !data6.isDir())
						continue;

					int num_hor = 0;
					data6.get("HOR", ref num_hor);

					for (int k=0; k<num_hor;  k++)
						back.Add(n + k);
				}
			} //--lf_KNEWALL


			// The list is sorted, but duplicates from overlapping entries are kept.
			back.Sort();

			return back;
		}
		/*end FrontDlg::cpl_front_cell_sill_not().*/




		/**
		 * @brief Die Decken in eine Tuer Auflistung find und uebergeben.
		 * @return Das Ergebisliste.
		 *
		 * @par Globale_Daten: refer: TRANSOM_int_nbr, HEADWALL, FIELD.
		 */
		public static ArrayList cpl_front_cell_head_not(DtaFilePointer obj) {

			var back = new ArrayList();
			if (obj == null)
				return back;


			var  nbr = 0;
			// nbr is the highest transom row index, and it is 0 when the count is missing.
			obj.lobjGet(new object[] {"TRANSOM", "INT", "NBR"}, ref nbr);



			//--CONALS
			var key          = new DataKey();
			key.set("FIELD");
			var data1         = obj.get(key);
			Object[] keylist1 = new Object[0];
			if (data1 != null && data1.isDir())
				data1.getKeyList(ref keylist1);

			int i = 0;
			for (; i < keylist1.Length; i++) {

				if (keylist1[i].GetType() != typeof (int))
					continue;
				int n= (int) keylist1[i];

				key.set(keylist1[i]);
				var data2 = data1.get(key);
				if (data2 == null || !data2.isDir())
					continue;
				Object[] keylist2 = new Object[0];
				data2.getKeyList(ref keylist2);

				for (int j = 0; j < keylist2.Length; j++) {
					if (keylist2[j].GetType() != typeof (int))
						continue;
					int n2 = (int) keylist2[j];

					key.set(keylist2[j]);
					var data3 = data2.get(key);
					if (data3 == null || !data3.isDir())
						continue;

					bool boo = false;  //--ignore IS_HEAD.
					data3.get("IS_HEAD", ref boo);
					if (boo == true)
						continue;

					int num_ver = 0;
					data3.get("VER", ref num_ver);

					// dist is the last row a cell covers. Only cells reaching row nbr count; for
					// example, with nbr 2, n2 1 and VER 2 gives dist 2, which is kept, while VER 1
					// gives dist 1, which is skipped.
					int dist     = n2 + num_ver - 1;
					if ((nbr) > dist)
						continue;

					int num_hor = 0;
					data3.get("HOR", ref num_hor);

					for (int k=0; k<num_hor;  k++)
						back.Add(n + k);
				}
			} //--lf_CONALS



			//--HEADWALL
			key.set("HEADWALL");
			var  data    = obj.get(key);
			Object[] keylist = new Object[0];
			if (data != null && data.isDir())
				data.getKeyList(ref keylist);

			// HEADWALL entries are counted without any row or IS_HEAD test: every subdirectory
			// adds its HOR columns.
			i = 0;
			for (; i < keylist.Length; i++) {

				if (keylist[i].GetType() != typeof (int))
					continue;
				int n= (int) keylist[i];

				key.set(keylist[i]);
				var data5 = data.get(key);
				if (data5 == null || !data5.isDir())
					continue;

				Object[] sublist = new Object[0];
				data5.getKeyList(ref sublist);


				for (int j = 0; j < sublist.Length; j++) {
				    key.set(sublist[j]);
				    var data6 = data5.get(key);
				    if (data6 == null || !data6.isDir())
						continue;

					int num_hor = 0;
					data6.get("HOR", ref num_hor);

					for (int k=0; k<num_hor;  k++)
						back.Add(n + k);
				}
			} //--lf_HEADWALL


			back.Sort();

			return back;
		}
		/*end FrontDlg::cpl_front_cell_head_not().*/

		public static int[][] 
				cpl_front_cell_head_not_plus(DtaFilePointer obj, DataItem erg) {

			if (obj == null)
				return new int [0][];

			// Starts from the cells that touch a sloped head and filters them down.
			int [][] arr = cpl_front_cell_touches_head(obj, erg);

			for (int i=0; i<arr.Length; i++) {

				if (obj.get(new DataKey(new object[] {"FIELD", arr[i][0], arr[i][1]})) != null) {

					bool boo = true;
					// IS_HEAD defaults to true here, so a FIELD cell with no IS_HEAD entry is
					// removed as well. The i-- rechecks the element that has moved into slot i
					// after a removal.
					obj.lobjGet(new object[] {"FIELD", arr[i][0], arr[i][1], "IS_HEAD"}, ref boo);
					if (boo)
						arr = CplArray.RemoveAt(arr, i--);

				} else if (obj.get(new DataKey(new object[] {"HEADWALL", arr[i][0]})) != null) {

				} else 
					arr = CplArray.RemoveAt(arr, i--);
			}
			return arr;
		}


		/**
		 * @brief Ermittlung der Zellen, deren KS die betrachtete KS kreuzt oder beruehrt.
		 * @return Der Ergebnis.
		 * @par Globale_Daten: refer: ROUGH_heigth, ROUGH_left, ROUGH_right, 
		 *                     MULLION_int_nbr, TRANSOM_int_nbr.
		 */
		public static int[][] cpl_front_cell_touches_head(DtaFilePointer obj, DataItem erg) {

			int[][] back = new int[0][];
			if (obj == null)
				return back;

			double height = 0, heigth_left = 0, heigth_right = 0;

			obj.lobjGet(new object[] {"ROUGH", "HEIGHT"}, ref height);
			if (!obj.lobjGet(new object[] {"ROUGH", "LEFT"}, ref heigth_left))
				heigth_left = height;
			if (!obj.lobjGet(new object[] {"ROUGH", "RIGHT"}, ref heigth_right))
				heigth_right = height;

			// A level top with both sides at full height touches no cell, so the result is empty.
			if (height == heigth_left && height == heigth_right)
				return back;

			int mullio_nbr   = 0;
			int transom_nbr  = 0;
			obj.lobjGet(new object[] {"MULLION", "INT", "NBR"}, ref mullio_nbr);
			obj.lobjGet(new object[] {"TRANSOM", "INT", "NBR"}, ref transom_nbr);

			// Rows are walked from the top row down to 0, and every column is checked in each row.
			// The walk stops at the first row that adds nothing, so lower rows are only visited
			// while the rows above them keep producing hits.
			for (int i = transom_nbr; i >= 0; i--) {   //--untern
				bool   next   = false;

				for (int j = 0; j <= mullio_nbr; j++) {

					var kre = new VertexArray();
					var arr = new []{j, i};

					if (CplArray.Contains(back, arr))
						continue;

					// When erg has no outline for [j, i], the cell is looked up as the base of a
					// merged cell in FIELD, then HEADWALL, then KNEWALL. A two-element result
					// marks a hit, and the base cell is used only once.
					if (!erg.get(new object[] {"FIELD", j, i, "VL"}, ref kre)) {

						arr = cpl_front_cell_base(obj, "FIELD", j, i);

						if (arr.Length != 2) //--Loch --TENERS
							arr = cpl_front_cell_base(obj, "HEADWALL", j, i);

						if (arr.Length != 2) //--Loch ---QLL
							arr = cpl_front_cell_base(obj, "KNEWALL", j, i);

						if (arr.Length != 2)
							continue;

						arr = new []{arr[0], arr[1]};
						if (CplArray.Contains(back, arr))
							continue;

						// If this lookup also fails, kre stays empty. It then fails the
						// four-vertex test below, and the cell is appended anyway.
						erg.get(new object[] {"FIELD", arr[0], arr[1], "VL"}, ref kre);
					}

					// A four-vertex outline whose third edge is in octant 4 with zero bulge is not
					// treated as touching and is skipped.
					if (kre.len() == 4 && Cpl_Net.Main.gVxOktant(kre.getVertex(2)) == 4 && kre.getVertex(2).bulg == 0) {
						continue;
					}

					back = CplArray.Append(back, arr);
					next = true;
				}
				if (!next) {   //--Fertig
					break;
				}
			}
			return back;
		}
		//--se3715 --cpl_front_cell_touches_head().
	}
}
