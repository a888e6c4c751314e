/*
 * Builds the side-view preview of one stair section as a DataItem holding tread outlines, landing
 * outlines and beam lines for a string, ladder or girder mount. A flight section reads step sizes
 * from the DEFAULT entry and per-section values from entry C,c. It then calls cpl_stair_calc_steps
 * for the treads and takes the departing and arriving beam joins from StairStyleEditDlg to trim
 * its beam lines. A platform section instead takes the platform cross section from
 * StairStyleEditDlg and, when a following section exists, attaches that section's departing steps
 * five runs further along. Each argument-free StairStyleEditDlg call comes right after a
 * cpl_stair_style_edit_init call for the matching end, so those pairs must stay in order.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
	public partial class StairDlg : CplForm
	{
		/// <summary>
		/// Returns an item keyed STEPS, BEAM or the mount name, DEPART, ARRIVE, TRAV and PLATFORM;
		/// a null c means the DEFAULT values are used.
		/// </summary>
		public static DataItem cpl_stair_cs_vll( DtaFilePointer obj , int? c )
		{
			// A null source yields an item with no keys at all.
			if( obj == null )
				return new DataItem() ;

			// An index with no C entry falls back to the defaults, so later C,c lookups are not
			// attempted on a missing entry.
			if( c != null && obj.get( new object[]{ "C",c } ) == null )
				c = null ;

			string class_ = "FLIGHT" ;
			// Any section TYPE other than PLATFORM is drawn as a flight.
			if( c != null && obj.get( new object[] { "C",c,"TYPE" } , ref class_ ) && class_ != "PLATFORM")
				class_ = "FLIGHT" ;

			// arr_vll gathers string or ladder edges (DEPART, ARRIVE, TOP, BOT); depart_vll and
			// arrive_vll gather landing edges at either end.
			DataItem arr_vll    = new DataItem() ;
			DataItem depart_vll = new DataItem() ;
			DataItem arrive_vll = new DataItem() ;
			Vertex2Array steps_vai = new Vertex2Array() ;
			Vertex2Array girder_l_vai = new Vertex2Array() ;
			Vertex2Array girder_r_vai = new Vertex2Array() ;
			Vertex2Array platform_vai = new Vertex2Array() ;

			// Set by the mount lookup below and later used as the output key, so it must hold the
			// active mount name by the end.
			string mount = "" ;
			
			if( class_ == "FLIGHT" )
			{
				double lb_step  = 0 ;
				double lb_thick = 0 ;
				double lb_fix   = 0 ;
				double lb_u     = 0 ;
				double s_thick  = 0 ;
				bool   s_inter  = false ;
				bool   is_a_fix = false ;

				obj.lobjGet( new string[]{ "DEFAULT","STEP","A"        } , ref lb_step  ) ;
				obj.lobjGet( new string[]{ "DEFAULT","STEP","A_THICK"  } , ref lb_thick ) ;
				obj.lobjGet( new string[]{ "DEFAULT","STEP","A_FIX"    } , ref lb_fix   ) ;
				obj.lobjGet( new string[]{ "DEFAULT","STEP","U"        } , ref lb_u     ) ;
				obj.lobjGet( new string[]{ "DEFAULT","STEP","S_THICK"  } , ref s_thick  ) ;
				obj.lobjGet( new string[]{ "DEFAULT","STEP","S_INTER"  } , ref s_inter  ) ;
				obj.lobjGet( new string[]{ "DEFAULT","STEP","IS_A_FIX" } , ref is_a_fix ) ;

				double floor = 0 ;
				string floor_cons = "" ;
				obj.lobjGet( new string[]{ "DEFAULT","FLOOR","CONS"  } , ref floor_cons ) ;
				obj.lobjGet( new string[]{ "DEFAULT","FLOOR","FLOOR" } , ref floor      ) ;

				double lp_thick = 0 ;
				double wall     = 0 ;
				string wall_con = "" ;
				obj.lobjGet( new string[]{ "DEFAULT","PLATFORM","THICK" } , ref lp_thick ) ;
				obj.lobjGet( new string[]{ "DEFAULT","PLATFORM","CONS"  } , ref wall_con ) ;
				obj.lobjGet( new string[]{ "DEFAULT","PLATFORM","WALL"  } , ref wall     ) ;

				double lt_height     = 0 ;
				double girder_bot    = 0 ;
				double girder_height = 0 ;
				double string_bot    = 0 ;
				double string_top    = 0 ;
				double lk_height     = 0 ;
				string girder_lead   = "" ;
				bool   last_step     = false ;
				bool   to_floor      = false ;
				bool   e_last        = false ;
				string start         = "" ;
				string end           = "" ;

				// Key paths differ by source: DEFAULT nests the rise and last-step flag under STEP
				// and uses STEP,START, while a section entry keeps them at its top level and uses
				// START,STEP.
				DataItem s_vll = obj.get( ( c == null )? new object[]{ "DEFAULT" } : new object[]{ "C",c } ) ;

				if( s_vll != null && s_vll.isDir() )
				{
					s_vll.get( ( c == null )? new string[]{ "STEP","S"         } : new string[]{ "S"         } , ref lt_height ) ;
					s_vll.get( ( c == null )? new string[]{ "STEP","LAST_STEP" } : new string[]{ "LAST_STEP" } , ref last_step ) ;
					s_vll.get( new string[]{ "BEAM","GIRDER","BOT"    } , ref girder_bot    ) ;
					s_vll.get( new string[]{ "BEAM","GIRDER","HEIGHT" } , ref girder_height ) ;
					obj.lobjGet( new string[]{ "DEFAULT","BEAM","GIRDER","LEAD" } , ref girder_lead ) ;
					s_vll.get( new string[]{ "BEAM","STRING","BOT" } , ref string_bot ) ;
					s_vll.get( new string[]{ "BEAM","STRING","TOP" } , ref string_top ) ;
					obj.lobjGet( new string[]{ "DEFAULT","BEAM","LADDER","HEIGHT" } , ref lk_height ) ;
					start    = "" ;
					end      = "" ;
					// Each flag is true only when the read succeeds and the value is "A"; a
					// missing key leaves the flag false.
					to_floor = s_vll.get( ( c == null )? new string[]{ "STEP","START" } : new string[]{ "START","STEP" } , ref start ) && start == "A" ; 
					e_last   = s_vll.get( ( c == null )? new string[]{ "STEP","END"   } : new string[]{ "END"  ,"STEP" } , ref end   ) && end   == "A" ; 
					s_vll.get( new string[]{ "BEAM" ,"MOUNT" } , ref mount ) ;
				}

				// Neighbouring sections override the defaults: the previous one supplies the floor
				// construction and the next one the platform thickness and construction.
				if( c != null && obj.get( new object[]{ "C",c-1 } ) != null )
				{
					obj.lobjGet( new object[]{ "C",c-1,"CONS" } , ref floor_cons ) ;
				}
				if( c != null && obj.get( new object[]{ "C",c+1 } ) != null )
				{
					obj.lobjGet( new object[]{ "C",c+1,"THICK" } , ref lp_thick ) ;
					obj.lobjGet( new object[]{ "C",c+1,"CONS"  } , ref wall_con ) ;
				}

				// Flags whether the bottom tread fits under the floor depth and the top tread into
				// the wall; e.g. wall 60, lb_u 30, s_thick 40 without is_a_fix gives 30 < 40, so
				// is_wall is true.
				bool is_floor = to_floor && floor_cons == "FLOOR" && floor < lb_thick ;
				bool is_wall  = !e_last && wall_con == "WALL" && wall - ( is_a_fix? lb_fix - lb_step : lb_u ) < s_thick ;

				// The returned point is where the drawn steps end; it places the departing landing
				// below.
				Point3d arrive_pt = cpl_stair_calc_steps( ref steps_vai , obj.get(
					new string[]{ "DEFAULT","STEP" } ) , floor_cons , lp_thick ,
					wall_con , lt_height , to_floor , e_last , 5 ,
					is_floor , is_wall );

				// The DEPART landing comes from the next section and is moved to the step end; the
				// ARRIVE landing comes from the previous section and stays at the origin.
				platform_vai.append( StairStyleEditDlg.cpl_stair_landing_cs_vll( obj ,
					( c==null )? null : c+1 , "DEPART" ).move( arrive_pt.asVector() ) ) ;
				platform_vai.append( StairStyleEditDlg.cpl_stair_landing_cs_vll( obj ,
					( c==null )? null : c-1 , "ARRIVE" ) ) ;

				// Pitch direction, taken from the origin toward one run lb_step and one rise
				// lt_height; every perpendicular offset below is measured from it.
				double angle = Main.angle( Point3d.kOrigin , new Point3d( lb_step , lt_height ) ) ;
				int in_nosers = 6 ;
				// in_steps counts runs: five, plus one for a floor start and one for a last step;
				// e.g. with to_floor only it is 6.
				int in_steps  = in_nosers -1 + ((to_floor  )? 1 : 0 ) + ((e_last   )? 1 : 0 ) ;
				// Offset from the bottom joint to the top joint; with lb_step 250, lt_height 180,
				// in_steps 6 and no is_a_fix last step, v3 is (1500, 1080).
				Vector3d v3   = new Vector3d( in_steps * lb_step + ((is_a_fix && e_last)? lb_fix - lb_step : 0 ) ,
				in_nosers * lt_height );

				// cpl_stair_calc_beam_join takes no arguments, so which end it computes is set by
				// the init call just before it.
				cpl_stair_style_edit_init( obj , c , "DEPART" ) ;
				DataItem sub_vll = StairStyleEditDlg.cpl_stair_calc_beam_join() ;
				cpl_stair_style_edit_init( obj , c , "ARRIVE" ) ;
				DataItem add_vll = StairStyleEditDlg.cpl_stair_calc_beam_join() ;

				// If either join is missing, no beam or landing edges are produced and only steps
				// and platforms are returned.
				if( sub_vll != null && add_vll != null )
				{
					VertexArray la_sub = new VertexArray(), la_add = new VertexArray() ;
					// The join lines for the active mount; the arriving one is moved by v3 to the
					// top end.
					sub_vll.get( new string[]{ "FLIGHT",mount } , ref la_sub ) ;
					add_vll.get( new string[]{ "FLIGHT",mount } , ref la_add ) ;
					la_add.move( v3 ) ;

					VertexArray top = new VertexArray() ;
					// The same buffer is reused for each landing edge; arriving edges are shifted
					// by v3 before being stored.
					if( sub_vll.get( new string[]{ "LANDING","TOP" } , ref top ) )
						depart_vll.set( "TOP" , top ) ;
					if( sub_vll.get( new string[]{ "LANDING","BOT" } , ref top ) )
						depart_vll.set( "BOT" , top ) ;
					if( add_vll.get( new string[]{ "LANDING","TOP" } , ref top ) )
						arrive_vll.set( "TOP" , top.move( v3 ) ) ;
					if( add_vll.get( new string[]{ "LANDING","BOT" } , ref top ) )
						arrive_vll.set( "BOT" , top.move( v3 ) ) ;

					// p_st is the pitch line's lower point at the tread underside (y = -lb_thick);
					// s_thick is added unless is_a_fix and s_inter are both set. p_end is one rise
					// up, one run in when starting on the floor.
					Point3d p_st = to_floor? new Point3d(
						( is_a_fix? lb_fix : lb_step + lb_u ) + ( ( is_a_fix && s_inter )? 0 : s_thick ) ,
						-lb_thick )
						: new Point3d(  ( is_a_fix? lb_fix - lb_step : lb_u )
						+ ( ( is_a_fix && s_inter )? 0 : s_thick ) ,
						-lb_thick );

					Point3d p_end = new Point3d( ( to_floor )? lb_step : 0 , lt_height ) ;

					// String edges: the top edge sits string_top above p_end; the bottom edge sits
					// string_bot below p_st when IS_BOT is set, otherwise the string HEIGHT below
					// p_end.
					if( mount == "STRING" )
					{
						arr_vll.set( "DEPART" , la_sub ) ;
						arr_vll.set( "ARRIVE" , la_add ) ;

						double height    = 0 ;
						bool   is_bottom = false ;
						obj.lobjGet( new string[]{ "DEFAULT","BEAM","STRING","HEIGHT"} ,ref height    ) ;
						obj.lobjGet( new string[]{ "DEFAULT","BEAM","STRING","IS_BOT"} ,ref is_bottom ) ;

						Point3d d2 = Main.polar( p_end, angle + Math.PI/2 , string_top ) ;
						Point3d a2 = Main.polar( ( is_bottom )? p_st : p_end , angle - Math.PI/2 , ( is_bottom )? string_bot : height ) ;

						Point3d d_end = new Point3d() ;
						Point3d a_end = new Point3d() ;
						// Each edge is a line through its offset point at the pitch angle, cut
						// where it meets the first join segment (top) or last join segment
						// (bottom) at both ends, so edges stop exactly on the joins.
						Main.inters( d2 , Main.polar( d2 , angle , 1 ) , la_sub.getVertex(  0 ).p1 ,
							la_sub.getVertex(  0 ).p2 , false , ref d_end );
						Main.inters( d2 , Main.polar( d2 , angle , 1 ) , la_add.getVertex(  0 ).p1 ,
							la_add.getVertex(  0 ).p2 , false , ref a_end );
						arr_vll.set( "TOP" , new VertexArray( new Vertex( d_end , a_end ) ) ) ;

						Point3d d_st  = new Point3d() ;
						Point3d a_st  = new Point3d() ;
						Main.inters( a2 , Main.polar( a2 , angle , 1 ) , la_sub.getVertex( -1 ).p1 ,
							la_sub.getVertex( -1 ).p2 , false , ref d_st );
						Main.inters( a2 , Main.polar( a2 , angle , 1 ) , la_add.getVertex( -1 ).p1 ,
							la_add.getVertex( -1 ).p2 , false , ref a_st );
						arr_vll.set( "BOT" , new VertexArray( new Vertex( d_st , a_st ) ) ) ;
					}
					else if( mount == "LADDER" )
					{
						// Ladder edges lie half the ladder height either side of the midpoint of
						// p_st–p_end, after that midpoint is shifted perpendicular to the pitch by
						// the OFF value.
						arr_vll.set( "DEPART" , la_sub ) ;
						arr_vll.set( "ARRIVE" , la_add ) ;

						double dif    = 0 ;
						// class_ is FLIGHT inside this branch, so only a null c selects the
						// DEFAULT offset.
						obj.lobjGet( ( c==null || class_ == "PLATFORM" )?
							new object[]{ "DEFAULT","BEAM","LADDER","OFF" } :
							new object[]{ "C",c,"BEAM","LADDER","OFF" } ,ref dif    ) ;

						Point3d mid = new Vertex( p_st , p_end ).mid() ;
						mid = Main.polar( mid , angle + Math.PI/2 , dif ) ;
						Point3d d2 = Main.polar( mid , angle + Math.PI/2 , 0.5 * lk_height ) ;
						Point3d a2 = Main.polar( mid , angle + Math.PI/2 , -0.5 * lk_height ) ;

						Point3d d_end = new Point3d() ;
						Point3d a_end = new Point3d() ;
						Main.inters( d2 , Main.polar( d2 , angle , 1 ) , la_sub.getVertex(  0 ).p1 ,
							la_sub.getVertex(  0 ).p2 , false , ref d_end );
						Main.inters( d2 , Main.polar( d2 , angle , 1 ) , la_add.getVertex(  0 ).p1 ,
							la_add.getVertex(  0 ).p2 , false , ref a_end );
						arr_vll.set( "TOP" , new VertexArray( new Vertex( d_end , a_end ) ) ) ;

						Point3d d_st  = new Point3d() ;
						Point3d a_st  = new Point3d() ;
						Main.inters( a2 , Main.polar( a2 , angle , 1 ) , la_sub.getVertex( -1 ).p1 ,
							la_sub.getVertex( -1 ).p2 , false , ref d_st );
						Main.inters( a2 , Main.polar( a2 , angle , 1 ) , la_add.getVertex( -1 ).p1 ,
							la_add.getVertex( -1 ).p2 , false , ref a_st );
						arr_vll.set( "BOT" , new VertexArray( new Vertex( d_st , a_st ) ) ) ;
					}
					else if( mount == "GIRDER" )
					{
						// lb is the horizontal setback of the first nosing; it also positions the
						// clipping verticals below.
						double lb = is_a_fix? lb_fix - lb_step : lb_u ;
						Point3d p3x = null , p4x = null , p5x = null , p6x = null ;
						Point3dArray pa_l = new Point3dArray() , pa_r = new Point3dArray() ;

						// pa_l traces the stepped upper girder edge and pa_r the lower edge,
						// offset girder_height down and to the right; a floor start adds a leading
						// horizontal run from x = 0.
						if( to_floor )
						{
							p3x = new Point3d( 0 , -lb_thick ) ;
							p4x = p3x.move( new Vector3d( ( is_a_fix? lb_fix : lb_step + lb_u ) + ( ( is_a_fix && s_inter )? 0: s_thick ) , 0 ) ) ;
							p5x = p3x.move( new Vector3d( 0 , - girder_height ) ) ;
							p6x = p5x.move( new Vector3d( ( is_a_fix? lb_fix : lb_step + lb_u ) + ( ( is_a_fix && s_inter )? 0 : s_thick ) + girder_height , 0 ) ) ;

							pa_l.append( p4x ) ;
							pa_r.append( p5x ) ;
						}
						else
						{
							p3x = new Point3d( lb + ( ( is_a_fix && s_inter )? 0 : s_thick ) , -lb_thick ) ;
							p6x = p3x.move( new Vector3d( girder_height , -girder_height ) ) ;
						}
						pa_l.insertAt( 0 , p3x ) ;
						pa_r.append( p6x ) ;

						Vector3d d1 = new Vector3d( lb_step , 0 ) ;
						Vector3d d2 = new Vector3d( 0 , lt_height ) ;
						// Five iterations each append a rise point then a run point to both edges;
						// e.g. with rise 180 and run 250 each pair climbs 180 and then moves 250
						// right.
						for( int i = 0 ; i < 5 ; ++i )
						{
							p3x = pa_l.getPt( -1 ).move( d2 ) ;
							p4x = p3x.move( d1 ) ;

							p5x = pa_r.getPt( -1 ).move( d2 ) ;
							p6x = p5x.move( d1 ) ;

							pa_l.append( p3x ) ;
							pa_l.append( p4x ) ;
							pa_r.append( p5x ) ;
							pa_r.append( p6x ) ;
						}
						// A last step adds one more rise and run ending at x = in_steps·lb_step;
						// otherwise both edges rise vertically to the top height 6·lt_height.
						if( e_last )
						{
							p3x = pa_l.getPt( -1 ).move( d2 ) ;
							p4x = new Point3d( in_steps * lb_step , p3x.y ) ;

							p5x = pa_r.getPt( -1 ).move( d2 ) ;
							p6x = new Point3d( in_steps * lb_step , p5x.y ) ;

							pa_l.append( p3x ) ;
							pa_l.append( p4x ) ;
							pa_r.append( p5x ) ;
							pa_r.append( p6x ) ;
						}
						else
						{
							p3x = new Point3d( pa_l.getPt( -1 ).x , in_nosers * lt_height ) ;
							p6x = new Point3d( pa_r.getPt( -1 ).x , in_nosers * lt_height ) ;
							pa_l.append( p3x ) ;
							pa_r.append( p6x ) ;
						}

						// For a STEP lead the floor and wall clearances are re-read through
						// get_val from the girder PARM entries and tested with the girder depth
						// included.
						if( girder_lead == "STEP" )
						{
							DataItem dep_parm = obj.get( new string[]{ "DEFAULT","BEAM","GIRDER","DEPART","PARM" } ) ;
							floor = StairStyleEditDlg.get_val( dep_parm , obj.get( new string[]{ "DEFAULT","FLOOR" } ) , "FLOOR" ) ;
							DataItem arr_parm = obj.get( new string[]{ "DEFAULT","BEAM","GIRDER","ARRIVE","PARM" } ) ;
							wall = StairStyleEditDlg.get_val( arr_parm , obj.get( new string[]{ "DEFAULT","PLATFORM" } ) , "WALL" ) ;
							bool cut_floor = to_floor && floor_cons == "FLOOR" && floor < lb_thick + girder_height ;
							bool cut_wall  = !e_last && wall_con == "WALL" && wall - ( is_a_fix? lb_fix - lb_step : lb_u ) < s_thick + girder_height ;
							// A girder that does not fit the floor loses its first point, and its
							// new first points are levelled to the first tread's y.
							if( cut_floor )
							{
								pa_l.removeAt( 0 ) ;
								pa_r.removeAt( 0 ) ;
								pa_l.setPtAt( 0 , new Point3d( pa_l.getPt( 0 ).x , steps_vai.getVertexArray( 0 ).getVertex( 0 ).p1.y ) ) ;
								pa_r.setPtAt( 0 , new Point3d( pa_r.getPt( 0 ).x , steps_vai.getVertexArray( 0 ).getVertex( 0 ).p1.y ) ) ;
							}
							// A girder that does not fit the wall loses its last point, and its
							// new last points are moved to the x where the last tread ends.
							if( cut_wall )
							{
								pa_l.setLogicalLength( pa_l.len() - 1 ) ;
								pa_r.setLogicalLength( pa_r.len() - 1 ) ;
								pa_l.setPtAt( -1 , new Point3d( steps_vai.getVertexArray( -1 ).getVertex( 0 ).p2.x , pa_l.getPt( -1 ).y ) ) ;
								pa_r.setPtAt( -1 , new Point3d( steps_vai.getVertexArray( -1 ).getVertex( 0 ).p2.x , pa_r.getPt( -1 ).y ) ) ;
							}
						}

						VertexArray sl = new VertexArray() ;
						VertexArray sr = new VertexArray() ;
						sl.fromPoints( pa_l ) ;
						sr.fromPoints( pa_r ) ;

						// p3x–p4x is one pitch segment from the first nosing; b_sl is that line
						// lowered by girder_bot and b_sr is the line itself, both clipped between
						// x = 0 and the vertical one setback past the last run.
						p3x = new Point3d( lb + ( ( is_a_fix && s_inter )? 0 : s_thick ) + ( to_floor? lb_step : 0 ) , -lb_thick );
						p4x = p3x.move( new Vector3d( lb_step , lt_height ));

						p5x = Main.polar( p3x , angle - Math.PI/2 , girder_bot ) ;
						p6x = Main.polar( p4x , angle - Math.PI/2 , girder_bot ) ;
						Point3d sl_p1 = new Point3d() , sl_p2 = new Point3d() ;
						Main.inters( p5x , p6x , Point3d.kOrigin , Vector3d.kYAxis.asPoint() , false , ref sl_p1 );
						Main.inters( p5x , p6x , new Point3d( in_steps * lb_step + lb + ( ( is_a_fix && s_inter )? 0 : s_thick ) , 0 ) , new Point3d( in_steps * lb_step + lb + ( ( is_a_fix && s_inter )? 0 : s_thick ) , 0 ).move( Vector3d.kYAxis ) , false , ref sl_p2 );
						VertexArray b_sl = new VertexArray( new Vertex( sl_p1 , sl_p2 ) ) ;

						Main.inters( p3x , p4x , Point3d.kOrigin , Vector3d.kYAxis.asPoint() , false , ref sl_p1 );
						Main.inters( p3x , p4x , new Point3d( in_steps * lb_step + lb + ( ( is_a_fix && s_inter )? 0 : s_thick ) , 0 ) , new Point3d( in_steps * lb_step + lb + ( ( is_a_fix && s_inter )? 0 : s_thick ) , 0 ).move( Vector3d.kYAxis ) , false , ref sl_p2 );
						VertexArray b_sr = new VertexArray( new Vertex( sl_p1 , sl_p2 ) ) ;

						VertexArray la_in = new VertexArray();
						// At the departing end the lower line (sr for STEP, else b_sl) meets the
						// join's last segment at sl_p1, and the upper line (b_sr for TRAV, else
						// sl) meets its first segment at sl_p2; beam starts and the join are
						// trimmed to those points.
						if( sub_vll.get( new string[]{ "FLIGHT","GIRDER" } ,ref la_in ) )
						{
							sl_p1 = new Point3d() ; sl_p2 = new Point3d() ;
							if( girder_lead == "STEP" )
							{
								sl_p1 = Main.gVxIntNear( sr.getVertex( 0 ) , la_in.getVertex( -1 ) , Point3d.kOrigin ) ;
								sr.setStartPoint( sl_p1 );
							}
							else
							{
								sl_p1 = Main.gVxIntNear( b_sl.getVertex( 0 ) , la_in.getVertex( -1 ) , Point3d.kOrigin ) ;
								b_sl.setStartPoint( sl_p1 );
							}
							if( girder_lead == "TRAV" )
							{
								sl_p2 = Main.gVxIntNear( b_sr.getVertex( 0 ) , la_in.getVertex( 0 ) , Point3d.kOrigin );
								b_sr.setStartPoint( sl_p2 );
							}
							else
							{
								// A LIN lead starting on a FLOOR drops sl's first segment before
								// trimming.
								if( girder_lead == "LIN" && to_floor != false && floor_cons == "FLOOR" )
									sl.remove( 0 );
								sl_p2 = Main.gVxIntNear( sl.getVertex( 0 ) , la_in.getVertex( 0 ) , Point3d.kOrigin );
								sl.setStartPoint( sl_p2 );
							}
							la_in.setStartPoint( sl_p2 );
							la_in.setEndPoint( sl_p1 );
							girder_l_vai.append( la_in ) ;
						}

						// The arriving end mirrors the departing one, but with the join shifted by
						// v3 and the beam end points trimmed instead of the start points.
						if( add_vll.get( new string[]{ "FLIGHT","GIRDER" } ,ref la_in ) )
						{
							sl_p1 = new Point3d() ; sl_p2 = new Point3d() ;
							la_in.move( v3 ) ;
							if( girder_lead == "STEP" )
							{
								sl_p1 = Main.gVxIntNear( sr.getVertex( -1 ) , la_in.getVertex( -1 ) , Point3d.kOrigin );
								sr.setEndPoint( sl_p1 );
							}
							else{
								sl_p1 =Main.gVxIntNear( b_sl.getVertex( -1 ) , la_in.getVertex( -1 ) , Point3d.kOrigin ) ;
								b_sl.setEndPoint( sl_p1 );
							}

							if( girder_lead == "TRAV" )
							{
								sl_p2 = Main.gVxIntNear( b_sr.getVertex( -1 ) , la_in.getVertex( 0 ) , Point3d.kOrigin ) ;
								b_sr.setEndPoint( sl_p2 ) ;
							}
							else
							{
								// A LIN lead into a WALL without a last step first moves sl's end
								// horizontally to the join's x before trimming.
								if(  !e_last && girder_lead == "LIN" && wall_con == "WALL" )
									sl.setEndPoint( new Point3d(  la_in.getVertex( 0 ).p1.x ,
										sl.getVertex( -1 ).p1.y ) ) ;
								sl_p2 = Main.gVxIntNear( sl.getVertex( -1 ) , la_in.getVertex( 0 ) , Point3d.kOrigin ) ;
								sl.setEndPoint( sl_p2 ) ;
							}
							la_in.setStartPoint( sl_p2 );
							la_in.setEndPoint( sl_p1 );
							girder_l_vai.append( la_in ) ;
						}

						// TRAV lead: one closed triangle per step (st, st plus one run and rise,
						// st plus one rise, back to st); a floor start begins one rise lower, and
						// a LANDING arrival without a last step adds one more triangle.
						if( girder_lead == "TRAV" )
						{
							Point3d st = new Point3d( lb + ( ( is_a_fix && s_inter )? 0 : s_thick ) , -lb_thick - ( to_floor ? lt_height : 0 ) ) ;
							Point3d e1 = null , e2 = null ;

							for( int i = 0 ; i < in_steps + ( ( wall_con == "LANDING" && !e_last )? 1 : 0 ) ; ++i )
							{
								e1 = st.move( new Vector3d( lb_step , lt_height ) ) ;
								e2 = st.move( d2 ) ;
								// On a floor start the first triangle is clipped to the y-axis; it
								// is left out entirely when the floor construction is FLOOR.
								if( i == 0 && to_floor )
								{
									e2 = new Point3d( 0 , e1.y );
									Main.inters( Point3d.kOrigin , Vector3d.kYAxis.asPoint() ,
										st , e1 , false , ref st );
								}
								la_in = new VertexArray( new Vertex( st , e1 ) );
								la_in.append( e2 ) ;
								la_in.append( st ) ;
								if(  i != 0 || !to_floor || floor_cons != "FLOOR" )
									girder_r_vai.append( la_in );
								st = new Point3d( e1 );
							}

							// A PLATFORM arrival without a last step gets a closing triangle
							// reaching the end of b_sr's first segment.
							if( wall_con == "PLATFORM" && !e_last )
							{
								e1 = new Point3d( b_sr.getVertex( 0 ).p2 ) ;
								e2 = new Point3d( st.x , e1.y ) ;
								la_in = new VertexArray( new Vertex( st , e1 ) );
								la_in.append( e2 ) ;
								la_in.append( st ) ;
								girder_r_vai.append( la_in );
							}
						}

						// Which two lines form the girder outline depends on the lead; any other
						// lead adds only the trimmed joins.
						if( girder_lead == "LIN" )
						{
							girder_l_vai.append( sl ) ;
							girder_l_vai.append( b_sl ) ;
						}
						else if( girder_lead == "STEP" )
						{
							girder_l_vai.append( sl ) ;
							girder_l_vai.append( sr ) ;
						}
						else if( girder_lead == "TRAV" )
						{
							girder_l_vai.append( b_sr ) ;
							girder_l_vai.append( b_sl ) ;
						}
					}
				}
			}
			else if( class_ == "PLATFORM" )
			{
				double lb_step = 0 ;
				obj.lobjGet( new string[]{ "DEFAULT","STEP","A" } , ref lb_step ) ;

				// A platform is drawn from the ARRIVE end of the previous section.
				cpl_stair_style_edit_init( obj ,
					( c==null )? null : c-1 , "ARRIVE" ) ;
				DataItem arr_pf_vll = StairStyleEditDlg.cpl_stair_style_cs_vll() ;
				Vertex2Array pv_vint = new Vertex2Array() ;
				if( arr_pf_vll.get( "STEPS", ref pv_vint ) )
					steps_vai.append( pv_vint );
				if( arr_pf_vll.get( "PLATFORM" , ref pv_vint ) )
					platform_vai.append( pv_vint );
				// The assignment inside each call records the key tried, so mount ends as the
				// first of STRING, LADDER, GIRDER found, or GIRDER with a null result if none is
				// found.
				depart_vll = arr_pf_vll.get( ( mount = "STRING" ) );
				if( depart_vll == null )
					depart_vll = arr_pf_vll.get( ( mount = "LADDER" ) );
				if( depart_vll == null )
					depart_vll = arr_pf_vll.get( ( mount = "GIRDER" ) ) ;
				DataItem art_vll = arr_pf_vll.get( "LANDING" ) ;
				if( art_vll != null && art_vll.isDir() )
					arr_vll = new DataItem( art_vll ) ;

				// d_in is five runs along, where the next section's steps start, and a_in is
				// halfway; e.g. lb_step 250 gives 1250 and 625.
				Point3d d_in = new Point3d( 5 * lb_step , 0 ) ;
				Point3d a_in = new Point3d( 2.5 * lb_step , 0 ) ;

				pv_vint = new Vertex2Array() ;
				// Each platform outline is added a second time, mirrored by the axis through a_in
				// at angle π/2.
				if( arr_pf_vll.get( "PLATFORM" , ref pv_vint ) )
					for( int i = 0 ; i < pv_vint.len() ; ++i )
						platform_vai.append( pv_vint.getVertexArray( i ).mirror( Math.PI/2 , a_in ) ) ;

				// When a next section exists, its departing steps are shifted by d_in, and its
				// mount lookup replaces mount and arrive_vll.
				if( obj.get( new object[]{ "C",c+1 } ) != null )
				{
					cpl_stair_style_edit_init( obj ,
						( c==null )? null : c+1 , "DEPART" );
					DataItem dep_pf_vll = StairStyleEditDlg.cpl_stair_style_cs_vll() ;
					pv_vint = new Vertex2Array() ;
					if( dep_pf_vll.get( "STEPS" , ref pv_vint ) )
						steps_vai.append( pv_vint.move( d_in.asVector() ) ) ;
					arrive_vll = dep_pf_vll.get( ( mount = "STRING" ) );
					if( arrive_vll == null )
						arrive_vll = dep_pf_vll.get( ( mount = "LADDER" ) );
					if( arrive_vll == null )
						arrive_vll = dep_pf_vll.get( ( mount = "GIRDER" ) ) ;
					string cons = "" ;
					// Only a LANDING departure joins this landing's TOP and BOT edges to the next
					// landing's start points, with ARRIVE as the segment between them.
					if( obj.lobjGet( new object[]{ "C",c,"DEPART","CONS" } ,ref cons )
						&& cons == "LANDING" )
					{
						Point3d pt1 = null , pt2 = null ;
						VertexArray va_in = new VertexArray() ;
						if( dep_pf_vll.get( new string[]{ "LANDING","TOP" } , ref va_in ) )
							pt1 = va_in.getVertex( 0 ).p1 ;	
						if( dep_pf_vll.get( new string[]{ "LANDING","BOT" } , ref va_in ) )
							pt2 = va_in.getVertex( 0 ).p1 ;	

						if( pt1 != null && pt2 != null )
						{
							pt1 = pt1.move( d_in.asVector() ) ;
							pt2 = pt2.move( d_in.asVector() ) ;
							if( arr_vll.get( "TOP" , ref va_in ) )
								arr_vll.set( "TOP" , va_in.setEndPoint( pt1 ) );
							if( arr_vll.get( "BOT" , ref va_in ) )
								arr_vll.set( "BOT" , va_in.setEndPoint( pt2 ) );
							arr_vll.set( "ARRIVE" , new VertexArray( new Vertex( pt1 , pt2 ) ) ) ;
						}
					}
				}
				else{
					// Without a next section, the last TOP and BOT segments are cut at the
					// vertical x = d_in.x; copies are stored, and ARRIVE closes the gap only when
					// both cuts exist.
					Point3d pt1 = null , pt2 = null ;
					VertexArray va_in = new VertexArray();
					if( arr_pf_vll.get( new string[]{ "LANDING","TOP" } , ref va_in ) )
					{
						Main.inters( d_in , d_in.move(Vector3d.kYAxis) , va_in.getVertex( -1 ).p1 ,
						va_in.getVertex( -1 ).p2 , false , ref pt1 );					
						VertexArray va2 = new VertexArray( va_in ) ;
						va2.setEndPoint( pt1 ) ;
						arr_vll.set( "TOP" , va2 ) ;
					}
					if( arr_pf_vll.get( new string[]{ "LANDING","BOT" } , ref va_in ) )
					{
						Main.inters( d_in , d_in.move(Vector3d.kYAxis) , va_in.getVertex( -1 ).p1 ,
						va_in.getVertex( -1 ).p2 , false , ref pt2 );					
						VertexArray va2 = new VertexArray( va_in ) ;
						va2.setEndPoint( pt2 ) ;
						arr_vll.set( "BOT" , va2 ) ;
					}
					if( pt1 != null && pt2 != null )
					{
						VertexArray va2 = new VertexArray( new Vertex( pt1 , pt2 ) ) ;
						arr_vll.set( "ARRIVE" , va2 ) ;
					}
				}
			}
			// A girder flight stores its outlines under BEAM, a girder platform stores its landing
			// edges there, and other mounts are stored under the mount name; TRAV is filled only
			// by a TRAV lead.
			DataItem arr = new DataItem() ;
			arr.set( "STEPS" , steps_vai ) ;
			if( mount == "GIRDER" && class_ == "FLIGHT" )
				arr.set( "BEAM" , girder_l_vai ) ;
			else if( mount == "GIRDER" ) arr.set( "BEAM" , arr_vll ) ;
			else arr.set( mount , arr_vll ) ;
			arr.set( "DEPART" , depart_vll ) ;
			arr.set( "ARRIVE" , arrive_vll ) ;
			arr.set( "TRAV" , girder_r_vai ) ;
			arr.set( "PLATFORM" , platform_vai ) ;
			return arr ;
		}
	}
}
