/*
 * Extends selected vertical mullions in the result tree `erg` with a body sized from the sill
 * transom, and offsets outlines edge by edge. The correction method reads sill settings from `obj`
 * and picks mullion indices at the edges of cells that `bravatec_front_cell_sill_not` reports. For
 * each picked mullion it moves the axis start to where the axis meets the frame's first edge. It
 * then builds a thickened body upward and unions it into each outline it touches. `apply_offset`
 * is independent: it chooses per-edge offsets from the vertex count and the edge octants.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Bravatec_Net;
using Bravatec_CSharp;
using SolriNia.Basics;
using SolriNia.Elements;
namespace SolriNia.Dialoge
{
	public partial class FrontDlg : BravatecForm
	{
		/// <summary>
		/// Returns without changes when either argument is null, when TRANSOM/SILL/NBR is false, or
		/// when no cells are reported. It writes VLL, AXIS and AXIS0 back only for the mullions it
		/// picks.
		/// </summary>
		public static void				bravatec_front_mullion_sill_korr( DtaFilePointer obj, ref DataItem erg )
		{
			if( obj == null || erg == null )
				return;
			// Nur wenn eine Querhoelzer der Brüstung
			bool				bol_data = false;
			obj.lobjGet( new object[] {
				"TRANSOM", "SILL", "NBR" }, ref bol_data );
			if( bol_data == false )
				return;
			// Nur bei Brüstungsversenkter Innenteiler
			bol_data = false;
			double				flt_inset = 0;
			string				sty_sill = "";
			obj.lobjGet( new object[] {
						"TRANSOM", "SILL", "STYLE" }, ref sty_sill );
			bol_data = sty_sill == "STORE";				
			obj.lobjGet( new object[] {
				"TRANSOM", "SILL", "INSET" }, ref flt_inset );
			// Stops only if the style is not STORE and the inset is non-zero, so a zero inset
			// continues even without the STORE style.
			if( bol_data == false && flt_inset != 0 )
				return;
			// Nur bei sich aufloesenden Felder
			ArrayList				aly_sill = bravatec_front_cell_sill_not( obj );
			if( aly_sill.Count == 0 )
				return;		
			// Ermittle den Kennzeiger des letztes senkrechten Pfoste
			int					ike_max = 0;
			DataKey				mky_not = new DataKey( );
			mky_not.set( "MULLION" );
			DataItem			mke_not = erg.get( mky_not );
			object[]			okys = new object[0];
			if( mke_not != null && mke_not.isDir( ) == true )
				mke_not.getKeyList( ref okys );
			// `ike_max` becomes the highest integer key under MULLION in `erg`, and stays 0 when
			// there is none.
			foreach( object oky in okys )
			{
				if (
					oky.GetType( ) == typeof(int) &&
					ike_max < (int) oky )
						ike_max = (int) oky;
			}		
			// Ermittle die Pfosten, die einen Schnitt mit der Eingefaertesten Querhoelzer haben
			ArrayList			ary_mull_lst = new ArrayList( ),
								ary_mull_flg = new ArrayList( );
			mky_not.set( "FIELD" );
			DataItem			key_not = obj.get( mky_not );
			okys = new object[0];
			if( key_not != null && key_not.isDir( ) == true )
				key_not.getKeyList( ref okys );
			// Walks every integer cell under FIELD but reads only its sub-entry with key 0;
			// entries flagged IS_SILL are skipped.
			for( int ldx = 0; ldx < okys.Length; ldx++ )
			{
				if( okys[ldx].GetType( ) == typeof(int) == false ) continue;
				int				ikz_all = (int) okys[ldx];
				mky_not.set( ikz_all );
				DataItem		key_all = key_not.get( mky_not );
				if( key_all != null && key_all.isDir( ) == true )
				{
					object[]		okys_wall = new object[0];
					key_all.getKeyList( ref okys_wall );
					for( int idx = 0; idx < okys_wall.Length; idx++ )
					{
						if( okys_wall[idx].GetType( ) != typeof(int) ) continue;
						int				ikz_wall = (int) okys_wall[idx];
						if( ikz_wall != 0 ) continue;
						mky_not.set( ikz_wall );
						DataItem		key_wall = key_all.get( mky_not );
						if( key_wall != null && key_wall.isDir( ) == true )
						{
							// senkrechter Pfosten
							// Ist der Pfosten senkrecht der Brüstung?
							bol_data = false;
							key_wall.get( "IS_SILL", ref bol_data );
							if( bol_data == true ) 
									continue;
							int				ike_ver = 0, ike_hor = 0;
							key_wall.get( "VER", ref ike_ver );
							key_wall.get( "HOR", ref ike_hor );
							// Right-hand mullion index is the cell index plus the HOR span, capped
							// at `ike_max`; for example, cell 2 with HOR 3 and max 4 gives 4.
							int				ike_loc = System.Math.Min(ikz_all+ike_hor,ike_max );
							bool			bol_ext = false, bol_full = false;
							key_wall.get( "IS_EXTEND", ref bol_ext );
							if( bol_ext == true )
								key_wall.get( "IS_EXTEND_FULL", ref bol_full );
							
							// The left mullion (the cell's own index) is taken for the first cell
							// or when the previous cell is listed. The right one is taken when it
							// is the last or is itself listed. Duplicates are skipped, so the
							// first flag recorded for an index wins.
							if( ikz_all == 0 || aly_sill.Contains( ikz_all-1 ) )
							{
								if( ary_mull_lst.Contains( ikz_all ) == false )
								{
									ary_mull_lst.Add( ikz_all );
									ary_mull_flg.Add( bol_full );
								}
							}	
							
							if( ike_loc == ike_max || aly_sill.Contains( ike_loc ) )
							{
								if( ary_mull_lst.Contains( ike_loc ) == false )
								{
									ary_mull_lst.Add( ike_loc );
									ary_mull_flg.Add( bol_full );
								}	
							}							
						}
					}
				}	
			}
			if( ary_mull_lst.Count == 0 )
				return;
			VertexArray			vlf_out = new VertexArray( );
			erg.get( new object[] {
				"FRAME", "VL" }, ref vlf_out );
			// The first edge of the frame outline serves as the reference line that each axis
			// start is moved onto.
			Vertex				vpt_top = vlf_out.getVertex(0);
			double				flt_sill = 0;
			// Height comes from the first TRANSOM/DIFFER entry when it exists, otherwise from the
			// sill width.
			mky_not.set( new object[] { "TRANSOM", "DIFFER", 0 } );
			if( obj.get( mky_not ) != null )
			{			
				obj.lobjGet( new object[] {
					"TRANSOM", "DIFFER", 0, "WIDTH" }, ref flt_sill );
			}
			else			
			{
				obj.lobjGet( new object[] {
					"TRANSOM", "SILL", "WIDTH" }, ref flt_sill );
			}
			// The unsorted copy stays index-aligned with `ary_mull_flg`, so each flag is found by
			// the post's original insertion position after sorting.
			ArrayList			ary_mull_org = new ArrayList( ary_mull_lst );
			ary_mull_lst.Sort( );
			foreach( int ldx in ary_mull_lst )
			{
				// Re-read for every post, so the top edge starts from the frame outline each time
				// before the gap override below.
				vpt_top = vlf_out.getVertex(0);
				VertexArray			vla_axis = new VertexArray( );
				VertexArray			vla_body = null;
				Vertex				via_axis = new Vertex( );
				Vertex2Array		vla2_vll = new Vertex2Array( );
				double				flt_thickness = 0;
				erg.get( new object[] {
					"MULLION", ldx, "AXIS" }, ref vla_axis );
				erg.get( new object[] {
					"MULLION", ldx, "AXIS0" }, ref via_axis );
				erg.get( new object[] {
					"MULLION", ldx, "VLL" }, ref vla2_vll );
				erg.get( new object[] {
					"MULLION", ldx, "WIDTH" }, ref flt_thickness );
				bol_data = (bool) ary_mull_flg[ary_mull_org.IndexOf( ldx )];
				// Korrektur der Achsen
				if( bol_data == true )
				{
					double			flt_gap = 0;
					obj.lobjGet( new object[] {
						"GAP", "SILL" }, ref flt_gap );
					// For full extension the reference top edge is moved to the sill gap height,
					// for this post only.
					vpt_top.p1.y = vpt_top.p2.y = flt_gap;
				}
				Point3d				pt0 = new Point3d ( );
				// If the top edge and axis do not intersect, the axis keeps its own start point.
				if( vpt_top.intNear( via_axis, via_axis.p1, ref pt0 ) == false )
						pt0 = via_axis.p1;
				Vertex				vx1 = vla_axis.getVertex(0); vx1.setStartPoint( pt0 );
				vla_axis.setVertexAt( 0, vx1 );
				via_axis.setStartPoint( pt0 );
				Point3d				pt1 = new Point3d( pt0 );
				// Body height is sill width plus inset; for a full-extension post the receptor
				// deduction is added when a sill receptor exists.
				pt1.y += flt_sill+flt_inset;
				if( bol_data == true )
				{
					bool		bol_flag = false;
					obj.lobjGet( new object[] {
								"RECEPTOR", "SILL", "NBR" }, ref bol_flag );
					if( bol_flag == true )
					{
						double	flt_ofs = 0;
						obj.lobjGet( new object[] {
									"RECEPTOR", "SILL", "DEDUCTION" }, ref flt_ofs );
						pt1.y += flt_ofs;
					}
				}
				// The segment pt0→pt1 is thickened by the mullion width, and its first outline
				// becomes the post body.
				vla_body =  
					Main.gVlThick( new VertexArray( new Vertex( pt0, pt1 ) ), flt_thickness ).getVertexArray(0);
				
				for( int idx = 0; idx < vla2_vll.len(); idx++ )
				{
					VertexArray		vla1 = vla2_vll.getVertexArray(idx);
					// Only outlines touching the body are replaced, each by the first outline of
					// its union with the body.
					if( vla_body.intersectWith( vla1, VertexIntFlag.RESULT_FIRST ).len( ) > 0 )
					{
						VertexArray	vla01 = new VertexArray(  );
						Vertex3Array	vla3_out = new Vertex3Array( );
						if( Main.gRegionUnion( 
							new Vertex2Array( vla_body ),
							new Vertex2Array( vla1 ), 
							ref vla3_out ) == true )
						{
							vla01 = vla3_out.getVertex2Array(0).getVertexArray(0);							
						}
						
						vla2_vll.setVertexArrayAt( idx, vla01 );
					}
				}
				erg.set( new object[] {
					"MULLION", ldx, "VLL" }, vla2_vll );
				erg.set( new object[] {
					"MULLION", ldx, "AXIS" }, vla_axis );
				erg.set( new object[] {
					"MULLION", ldx, "AXIS0" }, via_axis );
			}		
		}
		/// <summary>
		/// Works on a copy of `vl0` and passes one offset per edge in edge order. Whether an edge
		/// gets `head` or `top` depends on the edge octants. Counts other than 2–6, or unmatched
		/// patterns, return the copy unchanged.
		/// </summary>
		public static VertexArray	apply_offset( VertexArray vl0,
												double bot, double right, double top, double left, double head )
		{
			VertexArray				vla = new VertexArray( vl0 );
			int						anz = vla.len(  );
			switch( anz )
			{
				case 4:
					// With four edges, the third gets `head` unless it lies in octant 4 and is
					// straight, in which case it gets `top`.
					if( Main.gVxOktant( vla.getVertex(2) ) != 4 || vla.getVertex(2).bulg != 0 )
					{
						vla.offset( new double[] { bot, right, head, left } );
					}	
					else
					{
						vla.offset( new double[] { bot, right, top, left } );
					}	
					break;
				case 2:
					vla.offset( new double[] { bot, head } );
					break;
				case 3:
					// With three edges, `right` goes to the side only when the second edge is in
					// octant 2; otherwise the last edge takes `left`.
					if( Main.gVxOktant( vla.getVertex(1) ) == 2 )
					{
						vla.offset( new double[] { bot, right, head } );
					}
					else
					{
						vla.offset( new double[] { bot, head, left } );
					}
					break;
				case 5:
					int[]			oktants = new int[anz];
					for( int idx = 0; idx < anz; idx++ )
						oktants[idx] = Main.gVxOktant( vla.getVertex(idx) );
					// Five edges must run octant 0, 2, …, 6; `head` goes on the third or fourth
					// edge depending on whether those are 3,4 or 4,5.
					if( oktants[0] == 0 && oktants[1] == 2 && oktants[4] == 6 )
					{
						if( oktants[2] == 3 && oktants[3] == 4 )
							vla.offset( new double[] {bot, right, head, top, left } );
						else if( oktants[2] == 4 && oktants[3] == 5 )
							vla.offset( new double[] {bot, right, top, head, left } );
					}
					break;
				case 6:
					int[]			oktants6 = new int[anz];
					for( int idx = 0; idx < anz; idx++ )
						oktants6[idx] = Main.gVxOktant( vla.getVertex(idx) );
					// Six edges in octants 0,2,3,4,5,6 give `head` to both the third and fifth
					// edges, with `top` between them.
					if( oktants6[0] == 0 && oktants6[1] == 2 && oktants6[2] == 3 &&
						oktants6[3] == 4 && oktants6[4] == 5 && oktants6[5] == 6 )
							vla.offset( new double[] { bot, right, head, top, head, left } );
					break;
				default:
					break;									
				}
			return vla;
		}
	}
}
