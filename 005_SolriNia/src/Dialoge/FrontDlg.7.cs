/*
 * Builds the 2D vertical-section geometry of a front element and writes it into the result tree
 * under "SECT_VERT". cpl_front_calc_sect_vert first derives two reference lines from the rough
 * opening: an axis and a projection line shifted right past the dimension chains and the maximum
 * depth. Every later outline is positioned by projecting its source point onto that projection
 * line with lotp. It then emits mullion outlines for each splice segment, transom, sill and head
 * profiles through calc_sect_vert_transom, and finally the head and sill receptors. The receptors
 * must come last because they are cut against the head and sill outlines stored just before.
 */
using System;

using SolriNia.Basics;

using Cpl_Net;

namespace SolriNia.Dialoge
{
	public partial class FrontDlg : CplForm {
		/// <summary>
		/// Does nothing if either argument is null. Reads "ROUGH/VL", "MULLION", "TRANSOM", "SILL",
		/// "HEAD" and "RECEPTOR" from erg and settings from obj.
		/// </summary>
		public static void cpl_front_calc_sect_vert(
			DtaFilePointer			obj,
			ref DataItem			erg		)	{
			if (ReferenceEquals(obj, null) ||
				ReferenceEquals(erg, null))	{
				return;
			}
			
			VertexArray blk = new VertexArray();
			erg.get("ROUGH", "VL", ref blk);
			
			Vertex v = blk.getVertex(3),
				   w = blk.getVertex(1);

			// damit kann man den Schnitt anhand des lichten Maß    
			// startposition bis links innen des Rendels und Anschlag bestimmen
			int di = 0;
			// di counts the entries in the "RIGHT" dimension chain, so the projection line clears
			// every right-hand dimension row.
			DataItem dim_sort = cpl_front_dim_sort(obj);
			if (ReferenceEquals(dim_sort, null) == false &&
				dim_sort.isDir())	{

				DataItem dt = dim_sort.get("RIGHT");
				if (ReferenceEquals(dt, null) == false &&
					dt.isDir())	{

					object[] it = new object[0];
					dt.getKeyList(ref it);
					di = it.Length;

				}
				/* von rechts, positiv */
			}
			double dist = FrontDimControlDlg.cpl_front_dim_dist(obj),
			       first_right = 1;
				
			obj.lobjGet("SETTING", "DIM", "FIRSTFAC", "RIGHT", ref first_right);

			double r = 1.0;
			// r is 1 mm converted into the drawing's insertion unit, so dist, which is scaled by
			// r, becomes a drawing distance.
			Main.acad_unit_cv(ref r, Main.acad_insunit(), lUnit.mm);

			double depth = cpl_front_depth_max(obj);

			// Example: r=1, dist=10, first_right=1, di=2, depth=80 gives pos = 10*(1+2)+80 = 110.
			double pos = r * dist * (first_right + di) + depth;

			// setzt den Anschlagpunkt auf Systemmitte
			w.move(new Vector3d(pos, 0));

			// einen Mittelpfosten -> Axis des Sbreich in Glasmitte
			double stu_axis = 0;

			// mullion in sbereich: nimmt ersten breich mit dem axis benutzen
			VertexArray sbreich = new VertexArray();
			// Only mullion 1's axis is used. Its start x, divided by three when nonzero, shifts
			// the axis vertex v.
			if (erg.get("MULLION", 1, "AXIS", ref sbreich))	{
				stu_axis = sbreich.getVertex(0).p1.x;
				if (stu_axis != 0)	{
					stu_axis /= 3;
				}
			}

			// die Achse des Feststehers nach links verschieben um die Systemaußenkantendifferenz
			v.move(new Vector3d(stu_axis, 0));

			erg.set("SECT_VERT", "AXIS", v);

			erg.set("SECT_VERT", "PROJECT", w);

			bool head = false,
				 sill = false,
				 store = false;

			obj.lobjGet("TRANSOM", "HEAD", "NBR", ref head);
			obj.lobjGet("TRANSOM", "SILL", "NBR", ref sill);

			if (head == true)	{
				string hh = "";
				obj.lobjGet("TRANSOM", "HEAD", "STYLE", ref hh);
				store = ((hh == "STORE") ? true : false);
			}
			if (sill == true)	{
				string hh = "";
				obj.lobjGet("TRANSOM", "SILL", "STYLE", ref hh);
			}

			int max_i = 0;
			DataKey path = new DataKey();

			path.set("MULLION");
			DataItem mull = erg.get(path);
			object[] rr = new object[0];
			if (ReferenceEquals(mull, null) == false &&
				mull.isDir())	{

				mull.getKeyList(ref rr);
			}

			// Non-integer keys are ignored. max_i stays 0 when there are no mullions.
			foreach (object obj1 in rr) {
				if (obj1.GetType() == typeof(int) && max_i < (int) obj1)	{
					max_i = (int) obj1;
				}
			}

			double heightRa = 0,
				   spaceO = 0,
				   spaceU = 0,
				   spaceD = 0,
				   spaceW = 0,
				   spaceH = 0;

			double    sideO = 0,
					  sideU = 0;

			bool    sideO_nbr = false,
					sideU_nbr = false;

			DtaFilePointer rohHE = obj;
			rohHE.lobjGet("ROUGH", "HEIGHT", ref heightRa);
			obj.lobjGet("GAP", "HEAD", ref spaceO);
			obj.lobjGet("GAP", "SILL", ref spaceU);

			obj.lobjGet("RECEPTOR", "HEAD", "NBR", ref sideO_nbr);
			if (sideO_nbr)	{
				obj.lobjGet("RECEPTOR", "HEAD", "DEDUCTION", ref sideO);
			}
			obj.lobjGet("RECEPTOR", "SILL", "NBR", ref sideU_nbr);
			if (sideU_nbr)	{
				obj.lobjGet("RECEPTOR", "SILL", "DEDUCTION", ref sideU);
			}

			// width ist wegen transom
			double widthH = 0;
			double widthV = 0;

			// The transom width on the head side comes from "DIFFER/max_i" when that entry exists,
			// and from "TRANSOM/HEAD/WIDTH" otherwise.
			path.set("TRANSOM", "DIFFER", 0);
			if (ReferenceEquals(obj.get(path), null) == false)	{
				obj.lobjGet("TRANSOM", "DIFFER", 0, "WIDTH", ref widthH);
			}
			else	{
				obj.lobjGet("TRANSOM", "SILL", "WIDTH", ref widthH);
			}

			path.set("TRANSOM", "DIFFER", max_i);
			if (ReferenceEquals(obj.get(path), null) == false)	{
				obj.lobjGet("TRANSOM", "DIFFER", max_i, "WIDTH", ref widthV);
			}
			else	{
				obj.lobjGet("TRANSOM", "HEAD", "WIDTH", ref widthV);
			}

			// The vertical span runs from the sill gap plus sill receptor deduction up to the
			// rough height minus the head gap and head deduction. A head of style "STORE" further
			// lowers the top by widthV.
			spaceD = spaceU + sideU;
			spaceW = heightRa - spaceO - sideO;

			spaceH = spaceW;
			if ((head == true) && (store == true))	{
				spaceH = spaceH - widthV;
			}

			Vertex svert = new Vertex(
				new Point3d(0, spaceD),
				new Point3d(0, spaceH)	
			);

			VertexArray ssparr = new VertexArray(svert);

			double[] splice_hor = new double[0];
			obj.lobjGet("ROUGH", "SPLICE", "HOR", ref splice_hor);
			// Horizontal splice heights cut the single span into several segments through
			// gVlSplit.
			if (splice_hor.Length > 0)	{
				Point3dArray ppp = new Point3dArray();
				foreach (double d1 in splice_hor) {
					double h = d1;
					ppp.append(new Point3d(0, h));
				}
				ssparr = Main.gVlSplit(ssparr, ppp);
			}

			DataItem inf_mull = cpl_front_depth_splice(obj, "MULLION");

			int b2 = 0;
			object[] ob = new object[0];
			if (ReferenceEquals(inf_mull, null) == false && inf_mull.isDir())	{
				inf_mull.getKeyList(ref ob);
			}

			// b2 numbers the outlines across all mullions and all their depths, so
			// "SECT_VERT/MULLION" indices are consecutive and do not restart per mullion.
			foreach (string key in ob) {
				double p = 0;
				double[] hh = new double[0];
				inf_mull.get(key, "SPLICE", ref p);
				inf_mull.get(key, "DEPTH", ref hh);

				// Für jedes Pfosten vom fest-stehend bestimmen seine "specific outline"
				for (int n = 0; n < hh.Length; n++) {
					Vertex2Array vv2 = new Vertex2Array();
					
					for (int j = 0; j < ssparr.len(); j++) {

						Vertex sparr_v = ssparr.getVertex(j);
						double t9 = sparr_v.bulgLen();

						// With more than one segment, the splice gap p is taken out of each
						// segment: half at an outer end and a full p for inner segments. Example:
						// two 1000-long segments with p=20 each become 990 long. The second one
						// starts at 1010, leaving a 20 gap.
						if (ssparr.len() != 1)	{
							if (j == 0 || j == ssparr.len() - 1)	
								t9 -= 0.5 * p;
							else
								t9 -= p;
						}

						Vector3d q = new Vector3d(-hh[n], 0);
						// Each rectangle is hh[n] deep and t9 long, offset by -hh[n] in x before
						// being moved to the projected segment start.
						VertexArray fi = Main.gOutline(1/*Rectangle*/,
							q, new double[] { hh[n], t9 });
						Point3d s = new Point3d(sparr_v.p1);
						
						if (ssparr.len() != 1 && j != 0)	
							s.y += 0.5 * p;

						s = w.lotp(s);
						fi.move(s.asVector());
						vv2.append(fi);
					}

					if (vv2.len() > 0)	{
						erg.set("SECT_VERT", "MULLION", b2++, "VLL", vv2);
					}
				}
			}

			path.set("TRANSOM", 0);
			mull = erg.get(path);
			rr = new object[0];
			if (ReferenceEquals(mull, null) == false && mull.isDir())	{
				mull.getKeyList(ref rr);
			}
			int t;
			// Each transom key is cast to int when passed on, and its outline is stored under that
			// number.
			for (t = 0; t < rr.Length; t++) {
				path.set(rr[t]);
				DataItem tra = mull.get(path);
				if (ReferenceEquals(tra, null) == false && tra.isDir())	{
					calc_sect_vert_transom(ref erg, w, tra, "TRANSOM", (int) rr[t]);
				}
			}

			if (sill == true)	{
				path.set("SILL", 0);
				DataItem transom_sill = erg.get(path);
				if (ReferenceEquals(transom_sill, null) == false &&
					transom_sill.isDir())	{

					calc_sect_vert_transom(ref erg, w, transom_sill, "SILL", 0);
				}
			}
			if (head == true) {
				path.set("HEAD", 0);
				DataItem transom_head = erg.get(path);
				if (ReferenceEquals(transom_head, null) == false &&
					transom_head.isDir())	{

					calc_sect_vert_transom(ref erg, w, transom_head, "HEAD", 0);
				}
			}

			// Both receptors need the matching "SECT_VERT/<HEAD|SILL>/0/VL", so they must run
			// after the transom calls above.
			string[] rr_s = new string[2] { "HEAD", "SILL" };

			foreach (string lhead in rr_s) {
				path.set("RECEPTOR", lhead);

				DataItem mull_r = erg.get(path);
				if (ReferenceEquals(mull_r, null) == false &&
					mull_r.isDir())	{

					Vertex rii = new Vertex();

					if (mull_r.get ("AXIS0", ref rii))	{
						double w1 = 0, dep = 0, displ = 0;
						VertexArray sc_arr = new VertexArray();

						mull_r.get("WIDTH", ref w1);
						mull_r.get("DEPTH", ref dep);
						mull_r.get("OVER", ref displ);
						Cpl_Net.DataItem gg = erg;
						gg.get("SECT_VERT", lhead, 0, "VL", ref sc_arr);
						
						VertexArray rrii3 = Main.gOutline(
							1/*Rectangle*/,
							new Vector3d(),
							new double[] { dep, w1 });

						// The receptor rectangle is rotated by pi at the head and mirrored about
						// the pi/2 direction at the sill, then moved to the projected AXIS0 point
						// and shifted by OVER in x.
						if (lhead == "HEAD")	{
							rrii3.rotate(Math.PI);
						}
						else	{
							rrii3.mirror(Math.PI * 0.5);
						}

						Point3d rri2 = w.lotp(rii.p1);
						rrii3.move(rri2.asVector());
						rrii3.move(new Vector3d(displ, 0));
				
						Vertex scpos = new Vertex(rri2, 
							rri2.move(new Vector3d(-dep, 0)));
						scpos.move(new Vector3d(displ, 0));

						// If the receptor overlaps the head or sill profile, it is replaced by the
						// first loop of the first region of their difference. Without an overlap,
						// or if the difference fails, the uncut rectangle is kept.
						if (sc_arr.len() > 0)	{
							Point3dArray rri21 = rrii3.intersectWith(sc_arr, VertexIntFlag.VlIgnoreOverlaps);
							if (rri21.len() > 0)	{
								Vertex3Array rri22 = new Vertex3Array();
								if (Main.gRegionDiff(new Vertex2Array(rrii3), new Vertex2Array(sc_arr), ref rri22))	{
									rrii3 = rri22.getVertex2Array(0).getVertexArray(0);
								}
							}
						}

						erg.set("SECT_VERT", "RECEPTOR", lhead, "VL",  rrii3);
						erg.set("SECT_VERT", "RECEPTOR", lhead, "AXIS", scpos);
					}
				}
			}
		}

		/// <summary>
		/// Stores a rectangle dept deep and wid wide, offset by (-dept, -wid/2), at the projection
		/// of AXIS0 onto vx_project. Also stores an axis vertex running dept in -x from that point,
		/// both under "SECT_VERT/type/nr". Missing entries keep their zero defaults, and a null
		/// argument makes it return without writing.
		/// </summary>
		static void calc_sect_vert_transom(
			ref DataItem		erg,
			Vertex				vx_project,	
			DataItem			erg_t_i,
			string				type,	
			int					nr		
			)		{
			if (ReferenceEquals(erg_t_i, null) ||
				ReferenceEquals(erg, null))	{
				return;
			}

			Vertex vx_axis = new Vertex();
			double wid = 0;
			double dept = 0;

			erg_t_i.get("AXIS0", ref vx_axis);
			erg_t_i.get("WIDTH", ref wid);
			erg_t_i.get("DEPTH", ref dept);

			VertexArray vla_0 = Main.gOutline(
				1/*Rectangle*/,
				new Vector3d(-dept, -0.5 * wid ), new double[] {dept, wid}
				);

			Point3d pos_vx_axis = vx_project.lotp(vx_axis.p1);
			vla_0.move(pos_vx_axis.asVector());

			Vertex vx_scpos = new Vertex(pos_vx_axis,
				pos_vx_axis.move(new Vector3d(-dept, 0)));

			erg.set("SECT_VERT", type, (int) nr, "VL", vla_0);
			erg.set("SECT_VERT", type, (int) nr, "AXIS", vx_scpos);
		}
	}
}
