/*
 * Builds the horizontal and vertical section outlines of a front elevation from the result tree
 * erg and the settings in obj, and writes them back into erg under SECT_HOR and SECT_VERT. Each
 * public method first fixes a projection vertex at a corner of the ROUGH outline. That vertex is
 * pushed past the dimension rows on the bottom or right side plus the largest depth, and each
 * section piece is then placed by projecting its axis point onto it with lotp. The horizontal pass
 * draws mullions, then side receptors trimmed against the outer mullion sections, then transom,
 * sill and head rails through the two private helpers. The vertical pass draws mullion profiles
 * along the split opening height, then transom sections, then head and sill receptors trimmed
 * against sections already stored.
 */
using System;
using System.Windows.Forms;
using SolriNia.Basics;
using Cpl_Net;

namespace SolriNia.Dialoge
{
	public partial class FrontDlg : CplForm
	{
		/// <summary>
		/// 水平剖面
		/// </summary>
		/// <paramref name="obj"></paramref>
		/// <paramref name="erg"></paramref>
		public static void cpl_front_calc_sect_hor(DtaFilePointer obj, ref DataItem erg)
		{
			if (obj == null || erg == null)
				return;
			
			// Vertex 0 of the rough opening outline is both the section axis and, once copied, the
			// start of the projection line; an empty outline leaves nothing sensible to project
			// onto.
			VertexArray vl_r = new VertexArray();
			erg.get(new object[]{"ROUGH", "VL"}, ref vl_r);
			
			//根据总尺寸确定轴点
			Vertex vx_axis = vl_r.getVertex(0);
			// A separate copy is needed because vx_axis and vx_project are moved in opposite
			// directions below.
			Vertex vx_project = new Vertex(vx_axis);
			
			//如果存在下向定位尺寸，确定图形放置位置
			int flag_right = 0;
			// Every key under the BOT dimension group is one dimension row, so the key count says
			// how many rows the section must clear.
			DataItem dim = cpl_front_dim_sort(obj);
			if (dim != null && dim.isDir())
			{
				DataItem right =  dim.get("BOT");
				if (right != null && right.isDir())
				{
					object[] keys = new object[]{};
					right.getKeyList(ref keys);
					flag_right = keys.Length;
				}
			}
			
			//尺寸间距、首层顺序，图纸单位（立面图单位为米）
			double dist = FrontDimControlDlg.cpl_front_dim_dist(obj);
			double first_fac = 1;
			obj.lobjGet(new object[]{"SETTING", "DIM", "FIRSTFAC", "BOT"}, ref first_fac);
			double scale_to_pap = 1;
			Main.acad_unit_cv(ref scale_to_pap, Main.acad_insunit(), lUnit.lUnit_m);
			//深度最大值
			double depth_max = cpl_front_depth_max(obj);
			
			// The section is dropped below the drawing by the dimension rows plus the deepest
			// profile. For example, with scale_to_pap 1, dist 8, first_fac 1 and two BOT rows, the
			// shift is 8*(1+2)=24, plus depth_max.
			double shift_ip = scale_to_pap * dist * (first_fac + flag_right) + depth_max;
			vx_project.move(new Vector3d(0, -shift_ip));
			
			double transom_axe = 0;
			VertexArray vl_transom_axe = new VertexArray();
			// The height of the first transom axis is preferred; without a computed transom, the
			// configured DIST0 spacing stands in as the height.
			if (erg.get(new object[]{"TRANSOM", 0, 0, "AXIS"}, ref vl_transom_axe))
				transom_axe = vl_transom_axe.getVertex(0).p1.y;
			else
				obj.lobjGet(new object[]{"TRANSOM", "INT", "DIST0"}, ref transom_axe);
			// The axis is lifted to 0.66 of that height rather than the full value, so an axis at
			// 1500 moves up by 990.
			transom_axe *= 0.66;       //还要向上移动
			vx_axis.move(new Vector3d(0, transom_axe));
			// AXIS and PROJECT are stored before any piece, because every piece below is placed
			// relative to vx_project.
			erg.set(new object[]{"SECT_HOR", "AXIS"}, vx_axis);
			erg.set(new object[]{"SECT_HOR", "PROJECT"}, vx_project);
			
			//拼缝水平剖面
			int number = 0;
			Cpl_Net.DataKey key = new DataKey();
			key.set("MULLION");
			DataItem mullion = erg.get(key);
			object[] mullion_keys = new object[]{};
			if (mullion != null && mullion.isDir())
				mullion.getKeyList(ref mullion_keys);
			// Mullions are drawn before receptors, because each receptor looks up the stored
			// section of the first or last mullion.
			for (int i = 0; i < mullion_keys.Length; i++)
			{
				key.set(mullion_keys[i]);
				DataItem data = mullion.get(key);
				if (data == null || !data.isDir())
					continue;
				// Keys are taken as integer mullion numbers, and the largest one seen is kept so
				// the right receptor can find the last mullion.
				int n = (int)mullion_keys[i];               //整数索引
				if (n > number)                     //最大编号拼缝
					number = n;
				
				Vertex vx_axis1 = new Vertex();
				double width = 0, depth = 0;
				data.get("AXIS0", ref vx_axis1);
				data.get("WIDTH", ref width);
				data.get("DEPTH", ref depth);
				// The outline is offset by half its width, which centres the profile on the
				// mullion axis; a width of 60 spans -30 to +30.
				VertexArray vl_hor = Main.gOutline(1,new Vector3d(-0.5*width),width,depth);
				// lotp projects the mullion's axis point onto the projection line, giving the
				// insertion point on the section row.
				Point3d pt_ins = vx_project.lotp(vx_axis1.p1);
				vl_hor.move(pt_ins.asVector());
				// The axis runs from the insertion point upward through the profile depth.
				Vertex vx_hor = new Vertex(pt_ins,pt_ins.move(new Vector3d(0,depth)));
				erg.set(new object[]{"SECT_HOR", "MULLION", n, "VL"}, vl_hor);
				erg.set(new object[]{"SECT_HOR", "MULLION", n, "AXIS"}, vx_hor);
			}
			
			//边框
			string[] dirs = new string[]{"LEFT","RIGHT"};
			for (int i = 0; i < dirs.Length; i++)
			{
				string dir = dirs[i];
				key.set(new object[]{"RECEPTOR",dir});
				DataItem receptor = erg.get(key);
				if (receptor == null || !receptor.isDir())
					continue;
				Vertex vx_axis1 = new Vertex();
				if (!receptor.get("AXIS0", ref vx_axis1))
					continue;
				double width = 0,depth = 0,over = 0;
				VertexArray vl_rough = new VertexArray();
				receptor.get("WIDTH", ref width);
				receptor.get("DEPTH", ref depth);
				receptor.get("OVER", ref over);
				// LEFT compares against mullion 0 and RIGHT against the highest-numbered mullion;
				// when that section is missing, vl_rough stays empty and no trimming happens.
				erg.get(new object[]{"SECT_HOR", "MULLION",(dir=="LEFT")?0:number, "VL"}, ref vl_rough);

				VertexArray vl_hor = Main.gOutline(1, new Vector3d(), width, depth);
				// The right receptor is the mirror image of the left one, so its profile grows
				// toward the opposite side of the insertion point.
				if (dir!="LEFT")
					vl_hor.mirror(Math.PI / 2);
				Point3d pt_ins = vx_project.lotp(vx_axis1.p1);
				vl_hor.move(pt_ins.asVector());
        // Outline and axis are both shifted down by OVER, so the receptor profile stays aligned
        // with its own axis.
        vl_hor.move(new Vector3d(0,-over));
				Vertex vx_hor = new Vertex(pt_ins,pt_ins.move(new Vector3d(0,depth)));
        vx_hor.move(new Vector3d(0, -over));
				// Trimming only runs when the outlines actually cross, and the first loop of the
				// region difference replaces the receptor outline; if gRegionDiff fails, the
				// untrimmed outline is kept.
				if (vl_rough.len() > 0)
				{
					//拼缝与洞口相交测试
					Point3dArray vL2_out = vl_hor.intersectWith(vl_rough);
					if (vL2_out.len() > 0)
					{
						//用边框截洞口轮廓
						Vertex3Array vl3 = new Vertex3Array();
						if (Main.gRegionDiff(new Vertex2Array(vl_hor),new Vertex2Array(vl_rough),ref vl3))
							vl_hor = vl3.getVertex2Array(0).getVertexArray(0);
					}
				}
				erg.set(new object[]{"SECT_HOR", "RECEPTOR", dir, "VL"}, vl_hor);
				erg.set(new object[]{"SECT_HOR", "RECEPTOR", dir, "AXIS"}, vx_hor);
			}
			
			//中横框
			DataItem data_depth = cpl_front_depth_splice(obj, "TRANSOM");
			// Transom rails need the depth and splice table; without it no transom, sill or head
			// sections are produced here.
			if (data_depth != null && data_depth.isDir())
			{
				bool flag_nbr_head = false;
				bool flag_nbr_sill = false;
				bool flag_cont_head = false;
				bool flag_cont_sill = false;
				obj.lobjGet(new object[]{"TRANSOM", "HEAD", "NBR"}, ref flag_nbr_head);
				obj.lobjGet(new object[]{"TRANSOM", "SILL", "NBR"}, ref flag_nbr_sill);
				if (flag_nbr_head)
				{
					string style_head = "";
					obj.lobjGet(new object[]{"TRANSOM", "HEAD", "STYLE"}, ref style_head);
					// STORE style marks a continuous sill or head, which is drawn segment by
					// segment through calc_sect_hor_cont instead of between mullions.
					flag_cont_head = (style_head == "STORE");
				}
				if (flag_nbr_sill)
				{
					string style_sill = "";
					obj.lobjGet(new object[]{"TRANSOM", "SILL", "STYLE"}, ref style_sill);
					flag_cont_sill = (style_sill == "STORE");
				}
				
				double splice = 0;
				double depth_other = 0;
				double[] depths = new double[]{};
				double[] depthsOther = new double[]{};
				// INT holds the intermediate transom depths, and one splice value is shared by all
				// of them.
				data_depth.get(new object[]{"INT","DEPTH"}, ref depths);
				data_depth.get(new object[]{"INT","SPLICE"}, ref splice);
				// Every transom depth gets its own pass, which draws the rails of that depth.
				foreach (double depth in depths)
				{
					calc_sect_hor_other(ref erg, vx_project, "TRANSOM", depth, splice);
				}
				
				//分绘制窗台和过梁
				if (flag_nbr_sill)
				{
					data_depth.get(new object[]{"SILL","DEPTH"}, ref depthsOther);
					data_depth.get(new object[]{"SILL","SPLICE"}, ref depth_other);
					// Only the first sill depth is used.
					if (flag_cont_sill)     //连通窗台
						calc_sect_hor_cont(ref erg, vx_project, "SILL", depthsOther[0], depth_other);
					else
					{
						// A non-continuous sill is skipped when its depth already appears among
						// the transom depths and its splice matches, because a pass with the same
						// parameters has already been run.
						if (!CplArray.Contains(depths, depthsOther[0]) || depth_other != splice)
							calc_sect_hor_other(ref erg, vx_project, "SILL", depthsOther[0], depth_other);
					}
				}
				if (flag_nbr_head)
				{
					data_depth.get(new object[]{"HEAD","DEPTH"}, ref depthsOther);
					data_depth.get(new object[]{"HEAD","SPLICE"}, ref depth_other);
					if (flag_cont_head)      //连通过梁
						calc_sect_hor_cont(ref erg, vx_project, "HEAD", depthsOther[0], depth_other);
					else
					{
						if (!CplArray.Contains(depths, depthsOther[0]) || depth_other != splice)
							calc_sect_hor_other(ref erg, vx_project, "HEAD", depthsOther[0], depth_other);
					}
				}
			}
		}
		
		/// <summary>
		/// 连通横框
		/// </summary>
		/// <paramref name="erg"></paramref>
		/// <paramref name="vx_project"></paramref>
		/// <paramref name="type"></paramref>
		/// <paramref name="depth"></paramref>
		/// <paramref name="splice"></paramref>
		private static void calc_sect_hor_cont(ref DataItem erg, Vertex vx_project, string type, double depth, double splice)
		{
			// Draws continuous rails. Every segment of an item's AXIS polyline becomes one
			// rectangle, with splice gaps left between neighbouring segments.
			if (erg == null)
				return;
			Cpl_Net.DataKey key = new DataKey();
			key.set(type);
			DataItem data = erg.get(key);
			object[] keys = new object[]{};
			if (data != null && data.isDir())
				data.getKeyList(ref keys);
			for (int i = 0; i < keys.Length; i++)
			{
				key.set(keys[i]);
				DataItem item = data.get(key);
				if (item == null || !item.isDir())
					continue;
				int n = (int)keys[i];               //整数索引
				VertexArray vl_axis = new VertexArray();
				item.get("AXIS", ref vl_axis);
				for (int j = 0; j < vl_axis.len(); j++)
				{
					Vertex vx_axis = vl_axis.getVertex(j);
					// HEAD width is the X extent of the segment; other types use the segment
					// length along its bulge.
					double width = (type=="HEAD")?Main.gVlExtmaxX(new VertexArray(vx_axis)):vx_axis.bulgLen();
					// A single segment keeps its full width; end segments lose half a splice and
					// inner ones a full splice. With three 1000 segments and splice 10, the widths
					// are 995, 990 and 995.
					if (vl_axis.len() == 1)
					{}
					else if (j == 0 || j == vl_axis.len()-1)
						width -= 0.5*splice;
					else
						width -= splice;
					//生成水平剖面
					VertexArray vl_hor = Main.gOutline(1, new Vector3d(), width, depth);
					Point3d pt_ins = vx_project.lotp(vx_axis.p1);
					// Every segment after the first starts half a splice further along, which
					// leaves a full splice gap between neighbouring rectangles.
					if (vl_axis.len() != 1 && j != 0)
						pt_ins.x += 0.5*splice;
					vl_hor.move(pt_ins.asVector());
					// Results are indexed by segment number j, not by item key.
					erg.set(new object[]{"SECT_HOR", type, j, "VL"}, vl_hor);
				}
			}
		}
		
		/// <summary>
		/// Draws a rail between two mullions for each item of the given type, trimmed by the half
		/// widths of the neighbouring mullions and by the splice on both sides.
		/// </summary>
		private static void calc_sect_hor_other(ref DataItem erg, Vertex vx_project, string type, double depth, double splice)
		{
			if (erg == null)
				return;
			Cpl_Net.DataKey key = new DataKey();
			key.set(type);
			DataItem data = erg.get(key);
			object[] keys = new object[]{};
			if (data != null && data.isDir())
				data.getKeyList(ref keys);
			for (int i = 0; i < keys.Length; i++)
			{
				key.set(keys[i]);
				DataItem item = data.get(key);
				if (item == null || !item.isDir())
					continue;
				int n = (int)keys[i];               //整数索引
				
				Vertex vx_axis = new Vertex();
				VertexArray vl_axis = new VertexArray();
				// Transom axes come from the first sub-item's AXIS0; sill and head use the first
				// vertex of their AXIS polyline, and the axis stays default when that is missing.
				if (type == "TRANSOM")
					erg.get(new object[]{type,n,0,"AXIS0"}, ref vx_axis);
				else if (erg.get(new object[]{type,n,"AXIS"},ref vl_axis))
					vx_axis = vl_axis.getVertex(0);
				// A rail of another depth is drawn in the pass of its own depth.
				double own = depth;
				// Only transoms carry a per-rail DEPTH check; sill and head rails are always drawn
				// at the depth passed in.
				if (type == "TRANSOM" && erg.get(new object[]{type,n,0,"DEPTH"}, ref own) && own != depth)
					continue;
				double left=0,right=0;
				erg.get(new object[]{"MULLION",n,"WIDTH"}, ref left);
				erg.get(new object[]{"MULLION",n+1,"WIDTH"}, ref right);
				left *= 0.5;
				right *= 0.5;
				// Item n sits between mullions n and n+1. For a length of 1200, mullion widths 60
				// and 80 and splice 5, the width is 1200-30-40-10=1120, starting 35 past the axis
				// start.
				double width = vx_axis.bulgLen() - left - right - 2*splice;
				//生成水平剖面
				VertexArray vl_hor = Main.gOutline(1, new Vector3d(), width, depth);
				Point3d pt_ins = vx_project.lotp(vx_axis.p1);
				pt_ins.x += left+splice;
				vl_hor.move(pt_ins.asVector());
				// Stored by position i in the key list. Each depth pass writes only the rails of
				// its own depth, so passes do not overwrite each other's entries.
				erg.set(new object[]{"SECT_HOR", type, i, "VL"}, vl_hor);
			}
			
		}
		
		/// <summary>
		/// 立面剖面计算
		/// </summary>
		/// <paramref name="obj"></paramref>
		/// <paramref name="erg"></paramref>
		public static void cpl_front_calc_sect_vert(DtaFilePointer obj, ref DataItem erg)
		{
			if (obj == null || erg == null)
				return;
			
			//洞口线
			VertexArray vl_r = new VertexArray();
			erg.get(new object[]{"ROUGH", "VL"}, ref vl_r);
			
			//根据总高度、最下水平定位尺寸确定插入点
			Vertex vx_axis = vl_r.getVertex(3);
			Vertex vx_project = vl_r.getVertex(1);
			
			//如果存在右向定位尺寸，确定图形放置位置
			int flag_right = 0;
			DataItem dim = cpl_front_dim_sort(obj);
			if (dim != null && dim.isDir())
			{
				DataItem right =  dim.get("RIGHT");
				if (right != null && right.isDir())
				{
					object[] keys = new object[]{};
					right.getKeyList(ref keys);
					flag_right = keys.Length;
				}
			}
			
			//尺寸间距、首层顺序，图纸单位（立面图单位为米）
			double dist = FrontDimControlDlg.cpl_front_dim_dist(obj);
			double first_fac = 1;
			obj.lobjGet(new object[]{"SETTING", "DIM", "FIRSTFAC", "RIGHT"}, ref first_fac);
			double scale_to_pap = 1;
			Main.acad_unit_cv(ref scale_to_pap, Main.acad_insunit(), lUnit.lUnit_m);
			//深度最大值
			double depth_max = cpl_front_depth_max(obj);
			
			double shift_ip = scale_to_pap * dist * (first_fac + flag_right) + depth_max;
			// The vertical section is pushed to the right of the drawing, past the RIGHT dimension
			// rows plus the deepest profile, using the same formula as the horizontal pass.
			vx_project.move(new Vector3d(shift_ip,0));
			
			double mul_hide = 0;
			VertexArray vl_mul_hide = new VertexArray();
			// The axis is shifted right by a third of mullion 1's X position; without mullion 1 it
			// stays in place.
			if (erg.get(new object[]{"MULLION",1,"AXIS"}, ref vl_mul_hide))
			{
				mul_hide = vl_mul_hide.getVertex(0).p1.x;
				if (mul_hide!=0)
					mul_hide = mul_hide/3;
			}
			vx_axis.move(new Vector3d(mul_hide,0));
			erg.set(new object[]{"SECT_VERT", "AXIS"}, vx_axis);
			erg.set(new object[]{"SECT_VERT", "PROJECT"}, vx_project);
			
			bool flag_nbr_head = false;
			bool flag_nbr_sill = false;
			bool flag_cont_head = false;
			bool flag_cont_sill = false;
			obj.lobjGet(new object[]{"TRANSOM", "HEAD", "NBR"}, ref flag_nbr_head);
			obj.lobjGet(new object[]{"TRANSOM", "SILL", "NBR"}, ref flag_nbr_sill);
			if (flag_nbr_head)
			{
				string style_head = "";
				obj.lobjGet(new object[]{"TRANSOM", "HEAD", "STYLE"}, ref style_head);
				flag_cont_head = (style_head == "STORE");
			}
			if (flag_nbr_sill)
			{
				string style_sill = "";
				obj.lobjGet(new object[]{"TRANSOM", "SILL", "STYLE"}, ref style_sill);
				flag_cont_sill = (style_sill == "STORE");
			}
			
			//垂直拼缝剖面
			int mull_num = 0;
			Cpl_Net.DataKey key = new Cpl_Net.DataKey();
			key.set(new object[]{"MULLION"});
			DataItem mullion = erg.get(key);
			object[] keys1 = new object[]{};
			if (mullion != null && mullion.isDir())
				mullion.getKeyList(ref keys1);
			foreach (object o in keys1)
			{
				// Non-integer keys are ignored, and mull_num ends as the highest mullion number,
				// or 0 when none exist.
				if (o.GetType() != typeof(int) || mull_num>(int)o )
					continue;
				mull_num = (int)o;               //最大编号
			}
			double height=0, gap_sill=0, gap_head=0;
			bool over_head = false, over_sill = false;
			double over_head_val=0,over_sill_val=0;//搭接宽度
			obj.lobjGet(new object[]{"ROUGH", "HEIGHT"}, ref height);
			obj.lobjGet(new object[]{"GAP", "HEAD"}, ref gap_head);
			obj.lobjGet(new object[]{"GAP", "SILL"}, ref gap_sill);
			obj.lobjGet(new object[]{"RECEPTOR", "HEAD", "NBR"}, ref over_head);
			if (over_head)
				obj.lobjGet(new object[]{"RECEPTOR", "HEAD", "DEDUCTION"}, ref over_head_val);
			obj.lobjGet(new object[]{"RECEPTOR", "SILL", "NBR"}, ref over_sill);
			if (over_sill)
				obj.lobjGet(new object[]{"RECEPTOR", "SILL", "DEDUCTION"}, ref over_sill_val);
			double width_header = 0,width_sill = 0;
			key.set(new object[]{"TRANSOM", "DIFFER", 0});

			// A DIFFER entry for mullion 0 overrides the general width, and a DIFFER entry for the
			// last mullion does the same for width_sill.
			if (obj.get(key)!=null)
				obj.lobjGet(new object[]{"TRANSOM", "DIFFER", 0, "WIDTH"}, ref width_header);
			else
				obj.lobjGet(new object[]{"TRANSOM", "SILL", "WIDTH"}, ref width_header);
			
			key.set(new object[]{"TRANSOM", "DIFFER", mull_num});
			if (obj.get(key)!=null)
				obj.lobjGet(new object[]{"TRANSOM", "DIFFER", mull_num, "WIDTH"}, ref width_sill);
			else
				obj.lobjGet(new object[]{"TRANSOM", "HEAD", "WIDTH"}, ref width_sill);
			//交圈高度
			double overRoughHead = gap_sill+over_sill_val;
			double overRoughSill = height-gap_head-over_head_val;
			// A continuous sill or head rail takes its own width out of the mullion run as well.
			if (flag_nbr_sill && flag_cont_sill)
				overRoughHead += width_header;
			if (flag_nbr_head && flag_cont_head)
				overRoughSill -= width_sill;

			// The run is a vertical segment at x 0, which is split at every horizontal splice
			// height.
			Vertex vx_rough = new Vertex(new Point3d(0,overRoughHead),new Point3d(0,overRoughSill));
			VertexArray vl_hide_rough = new VertexArray(vx_rough);
			double[] horSplice = new double[]{};   //水平分割
			obj.lobjGet(new object[]{"ROUGH", "SPLICE", "HOR"}, ref horSplice);
			if (horSplice.Length > 0)
			{
				Point3dArray vl_hide_spl = new Point3dArray();
				foreach (double y in horSplice)
				vl_hide_spl.append(new Point3d(0,y));
				// For example, a split at 1500 turns the run 10–2985 into two segments, 10–1500
				// and 1500–2985.
				vl_hide_rough = Main.gVlSplit(vl_hide_rough, vl_hide_spl);
			}
			
			DataItem data_depth = cpl_front_depth_splice(obj, "MULLION");
			int num = 0;
			object[] unused = new object[]{};
			if (data_depth != null && data_depth.isDir())
				data_depth.getKeyList(ref unused);
			foreach (object o in unused)
			{
				string typekey = (string)o;
				double splice = 0;
				double[] depths = new double[]{};
				data_depth.get(new object[]{typekey,"SPLICE"}, ref splice);
				data_depth.get(new object[]{typekey,"DEPTH"}, ref depths);
				// One group of profiles is produced for each depth of each mullion depth type.
				for (int i = 0; i < depths.Length; i++)
				{
					Vertex2Array vl_out = new Vertex2Array();
					for (int j = 0; j < vl_hide_rough.len(); j++)         //拆分后洞口线
					{
						Vertex vx_rough_split = vl_hide_rough.getVertex(j);
						double len = vx_rough_split.bulgLen();
						// Same deduction rule as continuous rails. With splice 20, segments of
						// 1490 and 1485 become 1480 and 1475, and the second starts at 1510.
						if (vl_hide_rough.len() == 1)
						{}
						else if (j == 0 || j == vl_hide_rough.len()-1)
							len -= 0.5*splice;
						else
							len -= splice;
						//生成垂直拼缝剖面
						VertexArray vl_vert = Main.gOutline(1,new Vector3d(-depths[i]),depths[i],len);
						Point3d pt_ins = new Point3d(vx_rough_split.p1);
						if (vl_hide_rough.len() != 1 && j != 0)
							pt_ins.y += 0.5*splice;
						pt_ins = vx_project.lotp(pt_ins);
						vl_vert.move(pt_ins.asVector());
						vl_out.append(vl_vert);
					}
					//设置剖面信息
					if (vl_out.len() > 0)
						erg.set(new object[]{"SECT_VERT", "MULLION", num++, "VLL"}, vl_out);
				}
			}
			
			//中横框
			key.set(new object[]{"TRANSOM",0});
			DataItem transom = erg.get(key);
			object[] transom_keys = new object[]{};
			if (transom != null && transom.isDir())
				transom.getKeyList(ref transom_keys);
			// Transom sections are computed before the receptors, because the receptor loop below
			// trims against the stored SILL and HEAD sections at index 0.
			for (int i = 0; i < transom_keys.Length; i++)
			{
				key.set(transom_keys[i]);
				DataItem t = transom.get(key);
				if (t == null || !t.isDir())
					continue;
				calc_sect_vert_transom(ref erg, vx_project, t,"TRANSOM",(int)transom_keys[i]);
			}
			// Sill and head rails only exist in the result when their NBR flag is set, and each is
			// stored under index 0.
			if (flag_nbr_sill)
			{
				key.set(new object[]{"SILL",0});
				DataItem data = erg.get(key);
				if (data != null && data.isDir())
					calc_sect_vert_transom(ref erg, vx_project, data,"SILL",0);
			}
			if (flag_nbr_head)
			{
				key.set(new object[]{"HEAD",0});
				DataItem data = erg.get(key);
				if (data != null && data.isDir())
					calc_sect_vert_transom(ref erg, vx_project, data,"HEAD",0);
			}
			
			//边框
			string[] dirs = new string[]{"HEAD","SILL"};
			for (int i = 0; i < dirs.Length; i++)
			{
				string dir = dirs[i];
				key.set(new object[]{"RECEPTOR",dir});
				DataItem receptor = erg.get(key);
				if (receptor == null || !receptor.isDir())
					continue;
				Vertex vx_axis1 = new Vertex();
				if (!receptor.get("AXIS0", ref vx_axis1))
					continue;
				double width = 0,depth = 0,over = 0;
				VertexArray vl_rough = new VertexArray();
				receptor.get("WIDTH", ref width);
				receptor.get("DEPTH", ref depth);
				receptor.get("OVER", ref over);
				// vl_rough stays empty when that rail section was not produced, and the receptor
				// is then kept untrimmed.
				erg.get(new object[]{"SECT_VERT", dir,0, "VL"}, ref vl_rough);

				VertexArray vl_vert = Main.gOutline(1, new Vector3d(), depth,width);
				// The head profile is turned by 180 degrees and the sill profile mirrored, which
				// sets them on opposite sides of their insertion points.
				if (dir=="HEAD")
					vl_vert.rotate(Math.PI);
				else
					vl_vert.mirror(Math.PI / 2);
				Point3d pt_ins = vx_project.lotp(vx_axis1.p1);
				vl_vert.move(pt_ins.asVector());
				vl_vert.move(new Vector3d(over));
				Vertex vx_vert = new Vertex(pt_ins,pt_ins.move(new Vector3d(-depth)));
				vx_vert.move(new Vector3d(over));
				// As in the horizontal pass, the first loop of the region difference replaces the
				// receptor outline only when the outlines cross and the difference succeeds.
				if (vl_rough.len() > 0)
				{
					//剖面梃与洞口相交测试
					Point3dArray vL2_out = vl_vert.intersectWith(vl_rough);
					if (vL2_out.len() > 0)
					{
						//用边框截洞口轮廓
						Vertex3Array vl3 = new Vertex3Array();
						if (Main.gRegionDiff(new Vertex2Array(vl_vert),new Vertex2Array(vl_rough),ref vl3))
							vl_vert = vl3.getVertex2Array(0).getVertexArray(0);
					}
				}
				erg.set(new object[]{"SECT_VERT", "RECEPTOR", dir, "VL"}, vl_vert);
				erg.set(new object[]{"SECT_VERT", "RECEPTOR", dir, "AXIS"}, vx_vert);
			}
		}
	}
}
