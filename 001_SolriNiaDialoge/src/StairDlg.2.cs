/*
 * Adds platform courses to a stair and fills the dialog's segment and landing grids from a
 * DtaFilePointer tree, addressed by key paths such as {"C", c, "SEGM", s, "WIDTH"}. A new platform
 * course goes after the highest existing course key. It takes its course type, side and width from
 * the previous course and its other values from the "DEFAULT" branch. The two landing initializers
 * add a row whose angle and direction come from the course radius, the walking distance and the
 * step width. The two list refreshers rewrite grid rows in sorted key order and then trim the
 * surplus rows. A separate helper gathers style labels from configuration.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Cpl_Net;
using LanlaVo;
using SolriNia;
using SolriNia.Basics;
using SolriNia.Controls;
using SolriNia.Dialoge;

namespace SolriNia.Dialoge
{
	public partial class StairDlg : CplForm
	{
		/// <summary>
		/// Returns the new course index, or 0 for a null pointer. The next index is the highest "C"
		/// key plus one, or 1 when there are none. For keys 1,2,4 the loop takes max(0,max(1,2))=2,
		/// then max(2,max(2,4))=4, so c becomes 5.
		/// </summary>
		public int ath_stair_course_platform_add( DtaFilePointer obj )
		{
			if ( obj==null )
				return 0;
			
			int c = 0; // platform cnt
			
			Object[] arr = new Object[]{};
			obj.dir("C",ref arr);
			if ( 0==arr.Length )
				c = 1;
			else if ( 1==arr.Length )
				c = (int)arr[0]+1;
			else if ( 1 < arr.Length )
			{
				for( int ii = 0; ii<arr.Length-1; ii++ )
					c = Math.Max( c, Math.Max( (int)arr[ii], (int)arr[ii+1] ) );
				c++;
			}
			
			// segment platform
			int? s1 = null;
			arr = new Object[]{};
			// Reads the segments of the previous course c-1. s1 ends up as the highest segment
			// key, or null when that course has no segments.
			obj.dir(new object[]{"C",c-1,"SEGM"},ref arr);
			if ( 0==arr.Length )
				s1 = null;
			else if ( 1==arr.Length )
				s1 = (int)arr[0];
			else if ( 1 < arr.Length )
			{
				for( int ii = 0; ii<arr.Length-1; ii++ )
					s1 = Math.Max( s1 ?? 0, Math.Max( (int)arr[ii], (int)arr[ii+1] ) );
			}
			
			string side = "R";
			side = cpl_stair_segment_sides( obj, c-1 );
			
			string ctype = cpl_stair_segment_ctype( obj, c-1 );
			
			double w1 = 0.0;
			// Spiral and spindle courses take their width from segment 0; every other type takes
			// it from the highest segment s1.
			if ( "SPIRAL"==ctype || "SPINDLE"==ctype )
				obj.lobjGet(new object[]{"C",c-1,"SEGM",0,"WIDTH"},ref w1);
			else
				obj.lobjGet(new object[]{"C",c-1,"SEGM",s1,"WIDTH"},ref w1);
			
			// CONST- platform
			string consP = "";
			obj.lobjGet(new object[]{"DEFAULT","PLATFORM","CONS"},ref consP);
			
			obj.lobjSet(new object[]{"C",c},null);
			
			// course
			obj.lobjSet(new object[]{"C",c,"TYPE"},"PLATFORM");
			
			// The platform keeps the previous course's ctype. DIR below is 0.0 for LIN,
			// Main.gRad(180.0) for P2 and Main.gRad(90.0) for every other type. DEPTH is set equal
			// to WIDTH, so the platform is as deep as it is wide.
			obj.lobjSet(new object[]{"C",c,"CTYPE"},ctype);
			
			// brick_width
			obj.lobjSet(new object[]{"C",c,"WIDTH"},w1);
			
			// brick_depth
			obj.lobjSet(new object[]{"C",c,"DEPTH"},w1);
			
			// direction
			if ( "LIN" == ctype )
				obj.lobjSet(new object[]{"C",c,"DIR"},0.0);
			else if ( "P4"==ctype || "SPINDLE"==ctype || "SPIRAL"==ctype )
				obj.lobjSet(new object[]{"C",c,"DIR"},Main.gRad(90.0));
			else if ( "P2"==ctype )
				obj.lobjSet(new object[]{"C",c,"DIR"},Main.gRad(180.0));
			else
				obj.lobjSet(new object[]{"C",c,"DIR"},Main.gRad(90.0));
			
			// side
			obj.lobjSet(new object[]{"C",c,"SIDE"},side);
			
			// depart
			obj.lobjSet(new object[]{"C",c,"DEPART","DX"},0.0);
			// Departure and arrival both use the same consP that was read from
			// DEFAULT/PLATFORM/CONS above.
			obj.lobjSet(new object[]{"C",c,"DEPART","CONS"},consP);
			
			// arrive
			obj.lobjSet(new object[]{"C",c,"ARRIVE","DX"},0.0);
			obj.lobjSet(new object[]{"C",c,"ARRIVE","CONS"},consP);
			
			obj.lobjSet(new object[]{"C",c,"IS_STAIRWELL"},0);
			
			
			// brick data
			string[] arrD = new string[]{"THICK","FLOOR","CEIL","WALL","STAIRWELL"};
			// A default is copied only when lobjGet returns true for it, so missing defaults leave
			// the key unset on the new course.
			foreach( string ss in arrD )
			{
				double dd = 0.0;
				if ( obj.lobjGet(new object[]{"DEFAULT","PLATFORM",ss},ref dd) )
					obj.lobjSet(new object[]{"C",c,ss},dd);
			}
			
			string dstr = "";
			if ( obj.lobjGet(new object[]{"DEFAULT","PLATFORM","CONS"},ref dstr) )
				obj.lobjSet(new object[]{"C",c,"CONS"},dstr);
			
			int dint = 0;
			if ( obj.lobjGet(new object[]{"DEFAULT","PLATFORM","IS_ARCH"},ref dint) )
				obj.lobjSet(new object[]{"C",c,"IS_ARCH"},dint);
			
			double d1 = 0.0;
			if ( obj.lobjGet(new object[]{"DEFAULT","SPINDLE","STEP"},ref d1) )
				obj.lobjSet(new object[]{"C",c,"SPINDLE","STEP"},d1);
			
			double d2 = 0.0;
			if ( obj.lobjGet(new object[]{"DEFAULT","SPINDLE","KERN"},ref d2) )
				obj.lobjSet(new object[]{"C",c,"SPINDLE","KERN"},d2);
			
			
			// Callers get the index of the course just written, which is now the highest "C" key.
			return c;
		}
		
		/// <summary>
		/// Builds a DataItem that maps each configured style key to its LABEL. A style is included
		/// only when it has entries under typ/mount/lead/side/pcons. Keys are visited in sorted
		/// order.
		/// </summary>
		private DataItem ath_stair_beam_join_styles( string mount, string lead, string side, string pcons )
		{
			// A null or empty lead becomes "0" so that it still forms a valid configuration path.
			if ( null==lead || 0>=lead.Length )
				lead = "0";
			
			Object[] arr = new Object[]{};
			DataItem di = Main.cfgGet("*ATH_STAIR_STYLES*");
			if ( null != di )
				di.getKeyList( ref arr );
			
			// sort the array
			if ( arr.Length > 0 )
				Array.Sort( arr );
			
			// The result is null when no styles are configured at all. It is an empty DataItem
			// when styles exist but none of them match.
			DataItem ret = (arr.Length>0)? new DataItem() : null;
			foreach( Object typ in arr )
			{
				Object[] arr2 = new Object[]{};
				di = Main.cfgGet( new object[]{"*ATH_STAIR_STYLES*", typ, mount, lead, side, pcons} );
				if ( null != di )
					di.getKeyList( ref arr2 );

				if ( arr2.Length > 0 )
				{
					string sval = "";
					Main.cfgGet( new object[]{"*ATH_STAIR_STYLES*", typ, mount, lead, side, pcons, "LABEL"}, ref sval );
					ret.set( typ, sval );
				}
			}
			
			return ret;
		}
		
		/// <summary>
		/// Returns the course's LANDING node, or a new DataItem if there is none, with one extra
		/// row at index drow. That index is the highest landing key plus one, found the same way as
		/// the course index in the platform method.
		/// </summary>
		private DataItem cpl_stair_spindle_landing_init( DtaFilePointer obj, int c )
		{
			if ( null == obj )
				return new DataItem();
			
			DataItem di = obj.get(new object[]{"C",c,"LANDING"});
			
			int drow = 0;
			Object[] arr = new Object[]{};
			obj.dir(new object[]{"C",c,"LANDING"},ref arr);
			if ( 0==arr.Length )
				drow = 1;
			else if ( 1==arr.Length )
				drow = (int)arr[0]+1;
			else if ( 1 < arr.Length )
			{
				for( int ii = 0; ii<arr.Length-1; ii++ )
					drow = Math.Max( drow, Math.Max( (int)arr[ii], (int)arr[ii+1] ) );
				drow++;
			}
			
			double a = 0.0;
			obj.lobjGet(new object[]{"C",c,"ANG"},ref a);
			
			double rsp = 0.0;
			obj.lobjGet(new object[]{"C",c,"SPINDLE","RADIUS"},ref rsp);
			
			double ws = 0.0;
			obj.lobjGet(new object[]{"DEFAULT","COURSE","WALK_D"},ref ws);
			
			double tw = 0.0;
			obj.lobjGet(new object[]{"DEFAULT","STEP","A"},ref tw);
			
			// Spindle courses measure from the spindle radius minus the walking distance.
			double rbg = rsp-ws;
			double lbg = 2.0*tw;
			// ao is the angle subtended by a chord of length lbg (two step widths) on a circle of
			// radius rbg. The formula needs rbg greater than tw, otherwise the square root is
			// taken of a non-positive value.
			double ao = 2.0 * Math.Atan( lbg * 0.5 / Math.Sqrt( rbg*rbg - lbg*lbg*0.25 ) );
			// The trip through Main.gDeg, an int cast and Main.gRad truncates ao. For example, a
			// gDeg value of 28.96 becomes 28 before it is converted back.
			ao = Main.gRad( (double)(int)Main.gDeg(ao) );
			// dr is half the course angle minus half of ao. A course ANG of 180 units with an ao
			// of 28 gives 90-14=76.
			double dr = 0.5*a - 0.5*ao;
			
			if ( null == di )
				di = new DataItem();
			
			// The row is written into di. Whether di is the same node held by obj depends on what
			// obj.get returned.
			di.set( new object[]{drow, "ANGLE"}, dr );
			di.set( new object[]{drow, "DIR"}, ao );
			
			return di;
		}
		
		/// <summary>
		/// Same procedure as the spindle version, except that the radius comes from RC.
		/// </summary>
		private DataItem cpl_stair_spiral_landing_init( DtaFilePointer obj, int c )
		{
			if ( null == obj )
				return new DataItem();
			
			DataItem di = obj.get(new object[]{"C",c,"LANDING"});
			
			int drow = 0;
			Object[] arr = new Object[]{};
			obj.dir(new object[]{"C",c,"LANDING"},ref arr);
			if ( 0==arr.Length )
				drow = 1;
			else if ( 1==arr.Length )
				drow = (int)arr[0]+1;
			else if ( 1 < arr.Length )
			{
				for( int ii = 0; ii<arr.Length-1; ii++ )
					drow = Math.Max( drow, Math.Max( (int)arr[ii], (int)arr[ii+1] ) );
				drow++;
			}
			
			double a = 0.0;
			obj.lobjGet(new object[]{"C",c,"ANG"},ref a);
			
			double rsp = 0.0;
			obj.lobjGet(new object[]{"C",c,"RC"},ref rsp);
			
			double ws = 0.0;
			obj.lobjGet(new object[]{"DEFAULT","COURSE","WALK_D"},ref ws);
			
			double tw = 0.0;
			obj.lobjGet(new object[]{"DEFAULT","STEP","A"},ref tw);
			
			// Spiral courses measure from RC plus the walking distance, the opposite sign to the
			// spindle case.
			double rbg = rsp+ws;
			double lbg = 2.0*tw;
			double ao = 2.0 * Math.Atan( lbg * 0.5 / Math.Sqrt( rbg*rbg - lbg*lbg*0.25 ) );
			ao = Main.gRad( (double)(int)Main.gDeg(ao) );
			double dr = 0.5*a - 0.5*ao;
			
			if ( null == di )
				di = new DataItem();
			
			di.set( new object[]{drow, "ANGLE"}, dr );
			di.set( new object[]{drow, "DIR"}, ao );
			
			return di;
		}
		
		/// <summary>
		/// Fills segm_lst_dgv with one row per segment for COURSE, and with a single row for SPIRAL
		/// or SPINDLE. Any other type leaves the grid unchanged.
		/// </summary>
		private void ath_stair_segm_txt_lst( DtaFilePointer obj, int c )
		{
			if ( null == obj )
				return;
			
			Object[] arr = new Object[]{};
			if ( null != obj )
			{
				obj.dir(new object[]{"C",c,"SEGM"},ref arr);
				// sort the array
				if ( arr.Length > 0 )
					Array.Sort( arr );
			}
			
			string stype = "";
			obj.lobjGet(new object[]{"C",c,"TYPE"},ref stype);
				
			int drow = 1;
			ArrayList ls = new ArrayList();
			
			if ( "COURSE" == stype )
			{
				foreach( Object oo in arr )
				{
					// The segment with the lowest sorted key shows an empty side column; every
					// later one shows its left or right label.
					bool b = (oo==arr[0]);
					double w = 0.0;
					obj.lobjGet(new object[]{"C",c,"SEGM",oo,"WIDTH"},ref w);
					double d = 0.0;
					obj.lobjGet(new object[]{"C",c,"SEGM",oo,"DIR"},ref d);
					
					string sd = "";
					obj.lobjGet(new object[]{"C",c,"SEGM",oo,"SIDE"}, ref sd ); // "R"
					
					string vall = "";
					obj.lobjGet(new object[]{"C",c,"SEGM",oo,"LEN","SIDE"}, ref vall ); // "I"
					
					double dx = 0.0;
					// The length is read from LEN under the key stored in LEN/SIDE. For example,
					// "I" reads LEN/I.
					obj.lobjGet(new object[]{"C",c,"SEGM",oo,"LEN",vall}, ref dx );
					
					string PL = ("I"==vall)? Main.getMsg("ATH_CS_STAIR_050","I") : Main.getMsg("ATH_CS_STAIR_051","A");
					
					string PC = ("R"==sd)? Main.getMsg("ATH_CS_STAIR_053","R") : Main.getMsg("ATH_CS_STAIR_052","L");
					
					object[] ot = new object[5]{ drow, w, dx, PL, ( b ? "" : PC ) };
					segm_lst_dgv.UpdateLine( drow-1, ot );
					
					drow ++;
				}
				// Rows at or beyond the segment count are removed, so the grid has exactly one row
				// per segment.
				segm_lst_dgv.RemoveLinesFrom( arr.Length );
			}
			else if ( "SPIRAL" == stype )
			{
				double w = 0.0;
				// This needs at least one segment: arr[0] throws when the course has none.
				obj.lobjGet(new object[]{"C",c,"SEGM",arr[0],"WIDTH"},ref w);
				double r = 0.0;
				obj.lobjGet(new object[]{"C",c,"RC"},ref r);
				
				object[] ot = new object[5]{ drow, w, r, null, null };
				segm_lst_dgv.UpdateLine( drow-1, ot );
				drow ++;
				
				segm_lst_dgv.RemoveLinesFrom( 1 );
			}
			else if ( "SPINDLE" == stype )
			{
				double r = 0.0;
				obj.lobjGet(new object[]{"C",c,"SPINDLE","RADIUS"},ref r);
				double s = 0.0;
				obj.lobjGet(new object[]{"C",c,"SPINDLE","STEP"},ref s);
				
				object[] ot = new object[5]{ drow, r, s, null, null };
				segm_lst_dgv.UpdateLine( drow-1, ot );
				drow ++;
				
				segm_lst_dgv.RemoveLinesFrom( 1 );
			}
		}
		
		/// <summary>
		/// Writes the landings of course c into the grid that matches its type. Each row holds the
		/// number, two values and HEIGHT. COURSE rows show width and depth; SPIRAL and SPINDLE rows
		/// show ANGLE and DIR.
		/// </summary>
		private void ath_stair_landing_txt_lst( DtaFilePointer obj, int c )
		{
			if ( null == obj )
				return;
			
			Object[] arr = new Object[]{};
			if ( null != obj )
			{
				obj.dir(new object[]{"C",c,"LANDING"},ref arr);
				// sort the array
				if ( arr.Length > 0 )
					Array.Sort( arr );
			}
			
			string stype = "";
			obj.lobjGet(new object[]{"C",c,"TYPE"},ref stype);
			
			int drow = 1;
			
			// For an unknown type, plstB stays a new grid that is not on the form, so no visible
			// grid changes.
			CplDataGridView plstB = new CplDataGridView();
			if( stype == "COURSE" )
				plstB = landing_lst_dgv;
			else if ( stype == "SPINDLE" )
				plstB = landing_lst2_dgv;
			else if ( stype == "SPIRAL" )
				plstB = landing_lst3_dgv;
			
			if ( "COURSE" == stype )
			{
				foreach( Object oo in arr )
				{
					double d = 0.0;
					obj.lobjGet(new object[]{"C",c,"LANDING",oo,"DEPTH"},ref d);
					
					double w = 0.0;
					obj.lobjGet(new object[]{"C",c,"LANDING",oo,"WIDTH"},ref w);
					
					string sd = "";
					obj.lobjGet(new object[]{"C",c,"LANDING",oo,"SIDE"},ref sd ); // "R"
					
					double h = 0.0;
					obj.lobjGet(new object[]{"C",c,"LANDING",oo,"HEIGHT"},ref h );
					
					object[] ot = new object[4]{ drow, w, d, h };
					plstB.UpdateLine( drow-1, ot );
					
					drow ++;
				}
				plstB.RemoveLinesFrom( arr.Length );
			}
			else if ( "SPIRAL" == stype )
			{
				foreach( Object oo in arr )
				{
					double a = 0.0;
					obj.lobjGet(new object[]{"C",c,"LANDING",oo,"ANGLE"},ref a);
		
					double r = 0.0;
					obj.lobjGet(new object[]{"C",c,"LANDING",oo,"DIR"},ref r);

					double h = 0.0;
					obj.lobjGet(new object[]{"C",c,"LANDING",oo,"HEIGHT"},ref h );
					
					object[] ot = new object[4]{ drow, a, r, h };
					plstB.UpdateLine( drow-1, ot );
					
					drow ++;
				}
				plstB.RemoveLinesFrom( arr.Length );
			}
			else if ( "SPINDLE" == stype )
			{
				foreach( Object oo in arr )
				{
					double a = 0.0;
					obj.lobjGet(new object[]{"C",c,"LANDING",oo,"ANGLE"},ref a);
					
					double r = 0.0;
					obj.lobjGet(new object[]{"C",c,"LANDING",oo,"DIR"},ref r);
					
					double h = 0.0;
					obj.lobjGet(new object[]{"C",c,"LANDING",oo,"HEIGHT"},ref h );
					
					object[] ot = new object[4]{ drow, a, r, h };
					plstB.UpdateLine( drow-1, ot );
					
					drow ++;
				}
				plstB.RemoveLinesFrom( arr.Length );
			}
			
			// The row at m_curRow is selected only when that index lies within the landing count.
			if ( arr.Length > m_curRow )
				plstB.Rows[m_curRow].Selected = true;
			
			// Column headers are hidden when the course has no landings.
			plstB.ColumnHeadersVisible = (arr.Length>0);
		}
	}
}
