/*
 * Geometry helpers on vertex lists, where each vertex is a segment with p1, p2 and a bulge. They
 * round values to the configured _RNDL step and classify a list as axis-parallel, slanted or
 * arced. They split a path into n parts: g_vl_divide1 steps along the path and corrects the step
 * length until the last point lands on the path end, and g_vl_divide_arc splits an arc into equal
 * angles. g_vx_int_vl_near finds where a segment meets a list near a point. dl_vl_base labels the
 * nine anchor positions and the origin drawn in the block comment.
 */
using System;
using Cpl_Net;

namespace SolriNia
{
	public partial class cpl
	{
		
	/*
			TL **** TC **** TR
			*                 *
			*                 *
			* CL    CC     CR *
			*                 *
			*                 *
			BL ** BC *** BR ** 00
			
	 */
		public static DataItem dl_vl_base() {
			// The keys are the anchor codes from the diagram above. The labels come from getMsg
			// with the given fallback text.
			DataItem dl_vl_base = new DataItem();
			dl_vl_base.set("TL", Main.getMsg("CPL163", "oben links"));
			dl_vl_base.set("TC", Main.getMsg("CPL164", "oben mitte"));
			dl_vl_base.set("TR", Main.getMsg("CPL165", "oben rechts"));
			
			dl_vl_base.set("CL", Main.getMsg("CPL166", "mitte links"));
			dl_vl_base.set("CC", Main.getMsg("CPL167", "zentriert"));
			dl_vl_base.set("CR", Main.getMsg("CPL168", "mitte rechts"));
			
			dl_vl_base.set("BL", Main.getMsg("CPL169", "unten links"));
			dl_vl_base.set("BC", Main.getMsg("CPL170", "unten mitte"));
			dl_vl_base.set("BR", Main.getMsg("CPL171", "unten rechts"));
			
			dl_vl_base.set("00", Main.getMsg("", "0,0"));
			return dl_vl_base;
		}

		public static double g_rndl(double r) {
			double _RNDL = 0.0f;
			if (Main.cfgGet("_RNDL", ref _RNDL) && _RNDL != 0.0f) {
				// Rounds half away from zero to a multiple of _RNDL. With _RNDL 0.1, 0.26 gives
				// (0.31/0.1) → 3 → 0.3, and -0.26 gives -3 → -0.3. The int cast limits the range
				// of the quotient.
				return ((int)((r + _RNDL*(r < 0.0f ? -0.5 : 0.5)) / _RNDL)) * _RNDL;
			}
			return r;
		}

		/// <summary>
		/// Any non-zero bulge means the list contains an arc.
		/// </summary>
		public static bool g_vl_bulgp(VertexArray vl) {
			for (int i = 0; i < vl.len(); i++) {
				if (vl.getVertex(i).bulg != 0.0f) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns bit flags: 2 when any segment is an arc, 1 when a straight segment lies in an
		/// odd octant. One arc and one diagonal line give 3.
		/// </summary>
		public static int g_vl_geom(VertexArray vl) {
			if (vl.len() > 0) {
				// The first vertex is appended again at the end. Flags are only ORed, so the
				// duplicate cannot add a new bit.
				vl = vl.append(vl.getVertex(0));
			}
			double diff = 0.001;
			int def_ = 0;
			for (int i = 0; i < vl.len(); i++) {
				Vertex vx = vl.getVertex(i);
				if (vx.bulg != 0.0f) {
					def_ |= 2;
					continue;
				}
				int t_okt = Main.gVxOktant(vx);
				if (!(new int[]{0, 2, 4, 6}).Contains(t_okt)) {
					def_ |= 1;
				}
			}
			return def_;
		}

		public static bool g_vl_slantp(VertexArray vl) {
			int[] okts = Main.gVlOktant(vl);
			// Slanted when the list's octants intersect the odd octants 1, 3, 5 and 7.
			return (new int[]{1, 3, 5, 7}).SetSect(okts).Length > 0;
		}

		/// <summary>
		/// Splits the path into |n| parts of equal length. The result is empty for n = 0 or for an
		/// empty or zero-length path, and is the whole path for n = 1.
		/// </summary>
		public static Vertex2Array g_vl_divide1(VertexArray vl0, int n) {
			Vertex2Array vl_arr = new Vertex2Array();
			if (vl0 == null || vl0.len() == 0 || vl0.geomLength() == 0.0) {
				return vl_arr;
			}
			if (n == 0) {
				return vl_arr;
			}
			else if (n < 0) {
				n = -n;
			}
			if (n == 1) {
				return new Vertex2Array(vl0);
			}
			double l_s = vl0.geomLength() / n;
			
			double diff = l_s;
			double kon = 0.000010;
			Main.cfgGet("_RNDL", ref kon);
			Point3dArray pnts = new Point3dArray();
			int count = 0;
			// Each round steps from the start by placing the outline built by gOutline(22, -l_s)
			// at the current point and taking its intersection with the path. It then corrects l_s
			// by (l_s - diff)/(2n). With n = 3, l_s = 10 and a remainder of 4, the next l_s is 9.
			// After 10000 rounds the result is empty.
			while (diff > kon) {
				if (count++ > 10000) {
					return vl_arr;
				}
				VertexArray outl = Main.gOutline(22, new double[]{-l_s});
				Point3d p1 = vl0.getVertex(0).p1;
				pnts = new Point3dArray();
				pnts.append(p1);
				Point3dArray ips = new Point3dArray();
				while ((ips = vl0.intersectWith(new VertexArray(outl).move(p1.asVector()), VertexIntFlag.NONE)).len() > 0) {
					bool cp3 = false;
					Point3d pnt = ips.getPt(0);

					// An intersection within kon of an already collected point on all three axes
					// counts as seen, so the step does not go backwards.
					for (int si = pnts.len()-1; si >= 0; si--) {
						bool px1 = Math.Abs(pnts.getPt(si).x - pnt.x) < kon;
						bool py1 = Math.Abs(pnts.getPt(si).y - pnt.y) < kon;
						bool pz1 = Math.Abs(pnts.getPt(si).z - pnt.z) < kon;
						if (px1 && py1 && pz1) {
							cp3 = true;
							break;
						}
					}
					if (cp3 == false) {
						p1 = ips.getPt(0);
					}
					else {
						if (ips.len() > 1) {
							p1 = ips.getPt(1); // 方向有问题，换个方向重来
						}
						else {
							break;	// 无法递增，越界了，异常退出
						} 						
					}
					pnts.append(p1);
				}
				diff = Main.disTance(pnts.getPt(-1), vl0.getVertex(-1).p2);
				l_s -= (l_s - diff) / (2 * n);
			}
			// Each pair of consecutive division points cuts one normalized piece from the original
			// path.
			for (int i = 0; i < pnts.len()-1; i++) {
				VertexArray vl = Main.gVlCut(vl0, pnts.getPt(i), pnts.getPt(i+1));
				vl_arr.append(vl.norm());
			}
			return vl_arr;
		}

		

		/// <summary>
		/// Returns null when no vertex of vl is found near px. Otherwise returns the intersection
		/// from gVxIntNear, if it lies on vl.
		/// </summary>
		public static Point3d g_vx_int_vl_near(Vertex vx, VertexArray vl, Point3d px) {
			Vertex vx0 = null;
			if (!Main.gVxSearch(vl, px, ref vx0)) {
				return null;
			}

			Point3d pos1 = Main.gVxIntNear(vx, vx0, px);
			if (!vl.isPoint(pos1)) {
				// When that intersection is off the list, a straight probe along the tangent at
				// vx's midpoint is tried. It extends half of bulgLen beyond each endpoint, and the
				// hit closest to px is taken.
				double angl = vx.wTan(vx.mid());
				double ang = 0.5 * vx.bulgLen();
				Vertex ax = new Vertex(Main.polar(vx.p1, angl, -ang), Main.polar(vx.p2, angl, ang));
				Point3dArray ls_t = vl.intersectWith(new VertexArray(ax), VertexIntFlag.NONE);
				if (ls_t.len() > 0) {
					pos1 = Main.gNearP1(px, ls_t);
				}
			}
			return pos1;
		}

		/// <summary>
		/// Splits arcs into n pieces of equal angle. The center and radius come from the first
		/// segment, so every segment must lie on the same circle. The result is empty for n = 0 or
		/// a zero radius.
		/// </summary>
		public static Vertex2Array g_vl_divide_arc(VertexArray vl, int n) {
			Vertex2Array vl_arr = new Vertex2Array();
			if (n == 0) {
				return vl_arr;
			}
			double diff = 0.0;
			for (int i = 0; i < vl.len(); i++) {
				// The total sweep adds the absolute angles of all bulges. Two quarter arcs with n
				// = 4 give 45° per piece.
				diff += Math.Abs(Main.gBulgAng(vl.getVertex(i).bulg));
			}
			Point3d cc = vl.getVertex(0).cen();
			Point3d sp = new Point3d(vl.getVertex(0).p1);
			// The sign of the first bulge sets the turning direction for every piece.
			double di = (vl.getVertex(0).bulg < 0.0) ? -1 : 1;
			double d = cc.distanceTo(sp);
			double t_nang = (diff / n);
			double x1 = Main.angle(cc, sp);
			double t_bulg = Main.gAngBulg(t_nang);
			if (d == 0.0) {
				return vl_arr;
			}
			t_nang = t_nang * di;
			t_bulg = t_bulg * di;
			for (int i = 0; i < n; i++) {
				x1 += t_nang;
				Point3d p1 = Main.polar(cc, x1, d);
				vl_arr.append(new VertexArray(new Vertex(sp, p1, t_bulg)));
				sp = p1;
			}
			return vl_arr;
		}

	}
}
