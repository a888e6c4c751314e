/*
 * Splits the visible lines of a facade grid's mullions, sill, transoms and head into visible and
 * hidden parts, for each grid line whose SSG flag is set. Flags for every vertical and horizontal
 * grid line are built first from settings read through obj. Four passes then build a selection
 * region around a profile: two offset copies of its bounding rectangle, united with the
 * neighbouring field panels. Each profile line is then split against that region with
 * Main.gVlHide. Results are written back into erg as VIS and HID next to the VLL input. The passes
 * share the panel list vPElem, so a column or row gathered in one step serves as the neighbour on
 * the other side in the next step.
 */
using System.Collections;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Dialoge;

namespace SolriNia.Dialoge
{
	public partial class FrontDlg: SolriNia.Basics.CplForm
	{
		/// <summary>
		/// Returns at once if either argument is null. Otherwise it reads panels and profile lines
		/// from erg and writes results back into erg.
		/// </summary>
		public static void cpl_front_calc_ssg(DtaFilePointer obj, ref DataItem erg)
		{
			if( obj == null || erg == null ) return;
			int nMullion = 0;
			int nTransom = 0;
			obj.lobjGet( new object[]{ "MULLION", "INT", "NBR" }, ref nMullion ); nMullion++;
			obj.lobjGet( new object[]{ "TRANSOM", "INT", "NBR" }, ref nTransom ); nTransom++;

			bool bTopRail = false;
			bool bTopRail_SilL = false;
			// These two flags enable the sill pass and the head pass further down.
			obj.lobjGet( new object[]{ "TRANSOM", "HEAD", "NBR" }, ref bTopRail );
			obj.lobjGet( new object[]{ "TRANSOM", "SILL", "NBR" }, ref bTopRail_SilL );

			bool[] bFirst = new bool[ nMullion+1 ];
			bool[] bHrzTrans = new bool[ nTransom+1 ];

			bool b = true;
			int nSSG = 1;
			bFirst[0] = bFirst[ nMullion ] = b = !(obj.lobjGet( new object[]{ "MULLION", "OUT", "SSG" }, ref nSSG ) && nSSG == 0);
			b = !(obj.lobjGet( new object[]{ "MULLION", "INT", "SSG" }, ref nSSG ) && nSSG == 0);
			for( int i=1; i<nMullion; i++ ) bFirst[i] = b;
			// A per-line DIFFER entry can only switch a true flag to false; lines that are already
			// off are not looked up.
			for( int i=0; i<=nMullion; i++ ) if( bFirst[i] ) bFirst[i] = !(obj.lobjGet( new object[]{ "MULLION", "DIFFER", i, "SSG" }, ref nSSG ) && nSSG == 0);
			// In bHrzTrans, index nTransom is the head, index 0 is the sill and the indices
			// between them are interior transoms.
			bHrzTrans[nTransom] = !(obj.lobjGet( new object[]{ "TRANSOM", "HEAD", "SSG" }, ref nSSG ) && nSSG == 0);
			bHrzTrans[0] = !(obj.lobjGet( new object[]{ "TRANSOM", "SILL", "SSG" }, ref nSSG ) && nSSG == 0);
			b = !(obj.lobjGet( new object[]{ "TRANSOM", "INT", "SSG" }, ref nSSG ) && nSSG == 0);
			for( int i=1; i<nTransom; i++ ) bHrzTrans[i] = b;
			for( int i=0; i<=nTransom; i++ ) if( bHrzTrans[i] ) bHrzTrans[i] = !(obj.lobjGet( new object[]{ "TRANSOM", "DIFFER", i, "SSG" }, ref nSSG ) && nSSG == 0);


			// CASE 1: RIGHT EDGES OF ELEMENTS
			Vertex3Array vPElem = new Vertex3Array();
			for( int im = 0; im <= nMullion; im++ )
			{
				// A column is skipped only when neither mullion im nor mullion im+1 is flagged.
				// The im == nMullion test short-circuits before bFirst[im+1] can go out of range.
				// Column im is gathered even when mullion im is off, so that mullion im+1 finds
				// its left-hand panels in vTemp.
				if( ! bFirst[im] && ( im == nMullion || !bFirst[im+1] ) ) continue;

				// vTemp keeps column im-1, left of mullion im, while vPElem is refilled with
				// column im, right of it.
				Vertex3Array vTemp = new Vertex3Array( vPElem );
				vPElem.setLogicalLength( 0 );
				if( im < nMullion )
				{
					for( int jt=0; jt<nTransom; jt++ )
					{
						VertexArray vaP = new VertexArray();
						if( !erg.get( new object[]{ "FIELD", im, jt, "PANEL" }, ref vaP ) )
						{
							// A field with no panel of its own takes the panel of the cell that
							// cpl_front_cell_base returns, if that call gives two indices.
							int[] n = cpl_front_cell_base( obj, "FIELD", im, jt );
							if( n.Length == 2 ) erg.get( new object[]{ "FIELD", n[0], n[1], "PANEL" }, ref vaP );
						}
						if( vaP.len() > 0 ) vPElem.append( new Vertex2Array( vaP ) );
					}
				}

				// This check comes only after the panels are gathered, so that the next mullion
				// can still use them.
				if( ! bFirst[im] ) continue;
				Vertex2Array vaL = new Vertex2Array();
				if( !erg.get( new object[]{ "MULLION", im, "VLL" }, ref vaL ) || vaL.len() == 0 ) continue;
				// Main.gVllExtmax must return exactly two points, which are used as opposite
				// corners. Otherwise this mullion gets no VIS or HID output.
				ArrayList llAllXtmax = Main.gVllExtmax( vaL );
				Point3dArray vAllXtmax = new Point3dArray();
				if( !vAllXtmax.fromArrayList( llAllXtmax ) || vAllXtmax.len() != 2 /*must be 2*/ ) continue;
				// The two corners become a closed rectangle: A=(0,0) and B=(100,2000) give A,
				// (100,0), B, (0,2000).
				vAllXtmax.insertAt( 1, new Point3d( ((Point3d)llAllXtmax[1]).x, ((Point3d)llAllXtmax[0]).y ) );
				vAllXtmax.append( new Point3d( ((Point3d)llAllXtmax[0]).x, ((Point3d)llAllXtmax[1]).y ) );

				VertexArray vaLRoi = new VertexArray();
				vaLRoi.fromPoints( vAllXtmax, true );

				VertexArray vaLRoi2 = new VertexArray( vaLRoi );
				// The selection starts as two copies of the rectangle, offset by 10 and by 5.
				vaLRoi2.offset( 10.0, true );
				vaLRoi.offset( 5.0, true );
				Vertex2Array vaSelected = new Vertex2Array( vaLRoi2 );
				vaSelected.append( vaLRoi );
				Vertex3Array vRes = new Vertex3Array();

				// Each successful union replaces the selection with the first region of the
				// result; a failed union leaves it unchanged. Panels on both sides of the mullion
				// are merged in.
				for( int i=0; i<vTemp.len(); i++ ) if( Main.gRegionUnion( vaSelected, vTemp.getVertex2Array(i), ref vRes ) ) vaSelected = vRes.getVertex2Array(0);
				for( int i=0; i<vPElem.len(); i++ ) if( Main.gRegionUnion( vaSelected, vPElem.getVertex2Array(i), ref vRes ) ) vaSelected = vRes.getVertex2Array(0);

				VertexArray vaVL_vis = new VertexArray();
				VertexArray vaVL_hid = new VertexArray();
				for( int ivl=0; ivl<vaL.len(); ivl++ )
				{
					Vertex2Array vaVlFragmentV = new Vertex2Array();
					Vertex2Array vaVlFragmentH = new Vertex2Array();
					// Lines for which Main.gVlHide returns false add no fragments.
					if( Main.gVlHide( vaL.getVertexArray(ivl), vaSelected, ref vaVlFragmentV, ref vaVlFragmentH ) )
					{
						for( int l=0; l<vaVlFragmentV.len(); l++ ) vaVL_vis.append( vaVlFragmentV.getVertexArray(l) );
						for( int l=0; l<vaVlFragmentH.len(); l++ ) vaVL_hid.append( vaVlFragmentH.getVertexArray(l) );
					}
				}

				// Results are written even when empty, which replaces any earlier VIS and HID for
				// this mullion.
				erg.set( new object[]{ "MULLION", im, "VIS" }, vaVL_vis );
				erg.set( new object[]{ "MULLION", im, "HID" }, vaVL_hid );
			}
			// Cleared so that the sill pass does not start with column panels.
			vPElem.setLogicalLength( 0 );


			// CASE 2: BOTTOM EDGES OF ELEMENTS
			if( bHrzTrans[0] || bHrzTrans[1] )
			{
				// Bottom-row panels are gathered if the sill or the first interior transom is
				// flagged, because that transom needs them as its lower neighbour.
				for( int im = 0; im < nMullion; im++ )
				{
					VertexArray vaP = new VertexArray();
					if( !erg.get( new object[]{ "FIELD", im, 0, "PANEL" }, ref vaP ) )
					{
						int[] n = cpl_front_cell_base( obj, "FIELD", im, 0 );
						if( n.Length == 2 ) erg.get( new object[]{ "FIELD", n[0], n[1], "PANEL" }, ref vaP );
					}
					if( vaP.len() > 0 ) vPElem.append( new Vertex2Array( vaP ) );
				}
			}

			if( bTopRail_SilL && bHrzTrans[0] )
			{
				Vertex2Array vaVLS = new Vertex2Array();
				// The sill lines of all columns are collected so that one rectangle spans the
				// whole sill.
				for( int im = 0; im < nMullion; im++ )
				{
					Vertex2Array vaSIL = new Vertex2Array();
					if( erg.get( new object[]{ "SILL", im, "VLL" }, ref vaSIL ) && vaSIL.len() > 0 )
						vaVLS.append( vaSIL );
				}
				// Like the mullion and transom passes, the sill is only handled when two corners
				// came back.
				ArrayList llAllXtmax = Main.gVllExtmax( vaVLS );
				Point3dArray vAllXtmax = new Point3dArray();
				if( vAllXtmax.fromArrayList( llAllXtmax ) && vAllXtmax.len() == 2 /*must be 2*/ )
				{
				vAllXtmax.insertAt( 1, new Point3d( ((Point3d)llAllXtmax[1]).x, ((Point3d)llAllXtmax[0]).y ) );
				vAllXtmax.append( new Point3d( ((Point3d)llAllXtmax[0]).x, ((Point3d)llAllXtmax[1]).y ) );

				VertexArray vaLRoi = new VertexArray();
				vaLRoi.fromPoints( vAllXtmax, true );

				VertexArray vaLRoi2 = new VertexArray( vaLRoi );
				vaLRoi2.offset( 10.0, true );
				vaLRoi.offset( 5.0, true );
				Vertex2Array vaSelected = new Vertex2Array( vaLRoi2 );
				vaSelected.append( vaLRoi );
				Vertex3Array vRes = new Vertex3Array();

				// Only bottom-row panels are merged, since the sill has none below it.
				for( int i=0; i<vPElem.len(); i++ ) if( Main.gRegionUnion( vaSelected, vPElem.getVertex2Array(i), ref vRes ) ) vaSelected = vRes.getVertex2Array(0);

				// Each column's sill lines are split against the shared selection and stored under
				// that column.
				for( int im = 0; im < nMullion; im++ )
				{
					Vertex2Array vaVL = new Vertex2Array();
					if( !erg.get( new object[]{ "SILL", im, "VLL" }, ref vaVL ) || vaVL.len() == 0 ) continue;

					VertexArray vaVL_vis = new VertexArray();
					VertexArray vaVL_hid = new VertexArray();
					for( int ivl=0; ivl<vaVL.len(); ivl++ )
					{
						Vertex2Array vaVlFragmentV = new Vertex2Array();
						Vertex2Array vaVlFragmentH = new Vertex2Array();
						if( Main.gVlHide( vaVL.getVertexArray(ivl), vaSelected, ref vaVlFragmentV, ref vaVlFragmentH ) )
						{
							for( int l=0; l<vaVlFragmentV.len(); l++ ) vaVL_vis.append( vaVlFragmentV.getVertexArray(l) );
							for( int l=0; l<vaVlFragmentH.len(); l++ ) vaVL_hid.append( vaVlFragmentH.getVertexArray(l) );
						}
					}

					erg.set( new object[]{ "SILL", im, "VIS" }, vaVL_vis );
					erg.set( new object[]{ "SILL", im, "HID" }, vaVL_hid );
				}
				}
			}


			// CASE 3: TOP EDGES OF ELEMENTS
			for( int jt = 0; jt < nTransom-1; jt++ )
			{
				// Index jt addresses transom line jt+1, between rows jt and jt+1; the highest flag
				// index checked is nTransom, the head. A row is skipped only when neither this
				// transom nor the one above it is flagged, so a row needed below the next transom
				// is always gathered.
				if( !bHrzTrans[jt+1] && !bHrzTrans[jt+1+1] ) continue;

				// vTemp keeps row jt, below the transom, while vPElem is refilled with row jt+1,
				// above it.
				Vertex3Array vTemp = new Vertex3Array( vPElem );
				vPElem.setLogicalLength( 0 );
				for( int im = 0; im < nMullion; im++ )
				{
					VertexArray vaP = new VertexArray();
					if( !erg.get( new object[]{ "FIELD", im, jt+1, "PANEL" }, ref vaP ) )
					{
						int[] n = cpl_front_cell_base( obj, "FIELD", im, jt+1 );
						if( n.Length == 2 ) erg.get( new object[]{ "FIELD", n[0], n[1], "PANEL" }, ref vaP );
					}
					if( vaP.len() > 0 ) vPElem.append( new Vertex2Array( vaP ) );
				}

				if( !bHrzTrans[jt+1] ) continue;
				Vertex2Array vaVL = new Vertex2Array();
				for( int im = 0; im < nMullion; im++ )
				{
					Vertex2Array vaVLs = new Vertex2Array();
					// Transom lines are keyed per column as TRANSOM, im, jt, so jt counts interior
					// transoms from zero.
					if( erg.get( new object[]{ "TRANSOM", im, jt, "VLL" }, ref vaVLs ) && vaVLs.len() > 0 )
						vaVL.append( vaVLs );
				}
				ArrayList llAllXtmax = Main.gVllExtmax( vaVL );
				Point3dArray vAllXtmax = new Point3dArray();
				// This continue skips only the current transom; the rows already gathered stay in
				// vPElem for the next one.
				if( !vAllXtmax.fromArrayList( llAllXtmax ) || vAllXtmax.len() != 2 /*must be 2*/ ) continue;
				vAllXtmax.insertAt( 1, new Point3d( ((Point3d)llAllXtmax[1]).x, ((Point3d)llAllXtmax[0]).y ) );
				vAllXtmax.append( new Point3d( ((Point3d)llAllXtmax[0]).x, ((Point3d)llAllXtmax[1]).y ) );

				VertexArray vaLRoi = new VertexArray();
				vaLRoi.fromPoints( vAllXtmax, true );

				VertexArray vaLRoi2 = new VertexArray( vaLRoi );
				vaLRoi2.offset( 10.0, true );
				vaLRoi.offset( 5.0, true );
				Vertex2Array vaSelected = new Vertex2Array( vaLRoi2 );
				vaSelected.append( vaLRoi );
				Vertex3Array vRes = new Vertex3Array();

				for( int i=0; i<vTemp.len(); i++ ) if( Main.gRegionUnion( vaSelected, vTemp.getVertex2Array(i), ref vRes ) ) vaSelected = vRes.getVertex2Array(0);
				for( int i=0; i<vPElem.len(); i++ ) if( Main.gRegionUnion( vaSelected, vPElem.getVertex2Array(i), ref vRes ) ) vaSelected = vRes.getVertex2Array(0);

				for( int im = 0; im < nMullion; im++ )
				{
					vaVL = new Vertex2Array();
					if( !erg.get( new object[]{ "TRANSOM", im, jt, "VLL" }, ref vaVL ) || vaVL.len() == 0 ) continue;

					VertexArray vaVL_vis = new VertexArray();
					VertexArray vaVL_hid = new VertexArray();
					for( int ivl=0; ivl<vaVL.len(); ivl++ )
					{
						Vertex2Array vaVlFragmentV = new Vertex2Array();
						Vertex2Array vaVlFragmentH = new Vertex2Array();
						if( Main.gVlHide( vaVL.getVertexArray(ivl), vaSelected, ref vaVlFragmentV, ref vaVlFragmentH ) )
						{
							for( int l=0; l<vaVlFragmentV.len(); l++ ) vaVL_vis.append( vaVlFragmentV.getVertexArray(l) );
							for( int l=0; l<vaVlFragmentH.len(); l++ ) vaVL_hid.append( vaVlFragmentH.getVertexArray(l) );
						}
					}

					erg.set( new object[]{ "TRANSOM", im, jt, "VIS" }, vaVL_vis );
					erg.set( new object[]{ "TRANSOM", im, jt, "HID" }, vaVL_hid );
				}
			}


			// CASE 4: HEAD EDGES OF ELEMENTS
			if( bTopRail && bHrzTrans[nTransom] )
			{
				// vPElem is not cleared before these cells are appended, so panels still held from
				// the earlier row passes also join the head region.
				int[][] aCells = cpl_front_cell_touches_head( obj, erg );
				for( int i = 0; i < aCells.Length; i++ )
				{
					VertexArray vaP = new VertexArray();
					erg.get( new object[]{ "FIELD", aCells[i][0], aCells[i][1], "PANEL" }, ref vaP );
					if( vaP.len() > 0 ) vPElem.append( new Vertex2Array( vaP ) );
				}

				Vertex2Array vaVL = new Vertex2Array();
				for( int im = 0; im < nMullion; im++ )
				{
					Vertex2Array vaVLs = new Vertex2Array();
					if( erg.get( new object[]{ "HEAD", im, "VLL" }, ref vaVLs ) && vaVLs.len() > 0 )
						vaVL.append( vaVLs );
				}

				ArrayList llAllXtmax = Main.gVllExtmax( vaVL );
				Point3dArray vAllXtmax = new Point3dArray();
				// Like the sill pass, the head is only handled when two corners came back.
				if( !vAllXtmax.fromArrayList( llAllXtmax ) || vAllXtmax.len() != 2 /*must be 2*/ ) return;
				vAllXtmax.insertAt( 1, new Point3d( ((Point3d)llAllXtmax[1]).x, ((Point3d)llAllXtmax[0]).y ) );
				vAllXtmax.append( new Point3d( ((Point3d)llAllXtmax[0]).x, ((Point3d)llAllXtmax[1]).y ) );

				VertexArray vaLRoi = new VertexArray();
				vaLRoi.fromPoints( vAllXtmax, true );

				VertexArray vaLRoi2 = new VertexArray( vaLRoi );
				vaLRoi2.offset( 10.0, true );
				vaLRoi.offset( 5.0, true );
				Vertex2Array vaSelected = new Vertex2Array( vaLRoi2 );
				vaSelected.append( vaLRoi );
				Vertex3Array vRes = new Vertex3Array();

				// No second panel set is merged here, unlike the mullion and transom passes.
				for( int i=0; i<vPElem.len(); i++ ) if( Main.gRegionUnion( vaSelected, vPElem.getVertex2Array(i), ref vRes ) ) vaSelected = vRes.getVertex2Array(0);

				for( int im = 0; im < nMullion; im++ )
				{
					vaVL = new Vertex2Array();
					if( !erg.get( new object[]{ "HEAD", im, "VLL" }, ref vaVL ) || vaVL.len() == 0 ) continue;

					VertexArray vaVL_vis = new VertexArray();
					VertexArray vaVL_hid = new VertexArray();
					for( int ivl=0; ivl<vaVL.len(); ivl++ )
					{
						Vertex2Array vaVlFragmentV = new Vertex2Array();
						Vertex2Array vaVlFragmentH = new Vertex2Array();
						if( Main.gVlHide( vaVL.getVertexArray(ivl), vaSelected, ref vaVlFragmentV, ref vaVlFragmentH ) )
						{
							for( int l=0; l<vaVlFragmentV.len(); l++ ) vaVL_vis.append( vaVlFragmentV.getVertexArray(l) );
							for( int l=0; l<vaVlFragmentH.len(); l++ ) vaVL_hid.append( vaVlFragmentH.getVertexArray(l) );
						}
					}

					// Head results are stored per column, in the same way as the sill results.
					erg.set( new object[]{ "HEAD", im, "VIS" }, vaVL_vis );
					erg.set( new object[]{ "HEAD", im, "HID" }, vaVL_hid );
				}
			}
		}
	}
}
