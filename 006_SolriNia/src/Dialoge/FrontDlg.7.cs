/*
 * Computes layout data for a front (facade) object stored in a DtaFilePointer. cpl_front_dim_sort
 * collects the dimension chains that are switched on, grouped by side and rank.
 * cpl_front_calc_frame builds the frame outline by offsetting the outline by each side's gap plus
 * any receptor deduction. front_calc_nodes reads the axes already stored in the "*FRONT_CALC*"
 * config entry. It intersects receptors, sills, heads, transoms and mullions and writes L, T and
 * in-line joint nodes under "*FRONT_NODES*" through cpl_front_calc_nodes_write, then rebuilds the
 * object's ATTACH lists. It returns early if "*FRONT_CALC*" is missing or is not a directory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SolriNia.Basics;

using Cpl_Net;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : CplForm
    {

        /// <summary>
        /// Builds a DataItem keyed by side ("RIGHT", "LEFT", "TOP", "BOT") and then by an integer
        /// rank; each entry is an array of dimension names. A name is added only when its MAKE
        /// setting is true and the setting for that side is true.
        /// </summary>
        public static DataItem cpl_front_dim_sort( DtaFilePointer obj )
        {

            DataItem item = new DataItem();

            // Maps each dimension name to its rank; AXIS and AXRO always share a rank, so they end
            // up in the same array for a side.
            CplMap<string, int> sortOrdMap = new CplMap<string, int>();
            int level = 0;

            // Only a level of exactly 1 gives WIDTH and DLO separate ranks; any other value puts
            // both at rank 0. For example, FRAME is rank 3 at level 1 and rank 2 otherwise.
            obj.lobjGet( new object[ ] { "SETTING", "DIM", "DLO", "LEVEL" }, ref level );

            if( level == 1 )
            {

                sortOrdMap.Add("WIDTH", 0);
                sortOrdMap.Add("DLO", 1);
                sortOrdMap.Add("AXIS", 2);
                sortOrdMap.Add("AXRO", 2);
                sortOrdMap.Add("FRAME", 3);
                sortOrdMap.Add("RO", 4);

            }
            else
            {

                sortOrdMap.Add("WIDTH", 0);
                sortOrdMap.Add("DLO", 0);
                sortOrdMap.Add("AXIS", 1);
                sortOrdMap.Add("AXRO", 1);
                sortOrdMap.Add("FRAME", 2);
                sortOrdMap.Add("RO", 3);

            }

            // The order here sets the order within a rank, because each name is inserted at index
            // 0. Example: with level 0 and both AXIS and AXRO on for RIGHT, AXIS is stored first
            // and AXRO is then put in front, giving ["AXRO", "AXIS"] at rank 1.
            foreach( string name in new string[ ] {"AXIS", "WIDTH", "DLO", "RO", "FRAME", "AXRO"} )
            {

                bool make = false;

                obj.lobjGet( new object[ ] { "SETTING", "DIM", name, "MAKE" }, ref make );

                if( make == true )
                {

                    // Every name in the loop is a key of sortOrdMap, so this lookup always finds a
                    // rank.
                    int sortOrd = sortOrdMap[name];

                    foreach( string sname in new string[ ] {
                        "RIGHT", "LEFT", "TOP", "BOT"
                    } )
                    {

                        bool maks = false;

                        obj.lobjGet( new object[ ] { "SETTING", "DIM", name, "SIDE", sname }, ref maks );

                        if( maks == true )
                        {

                            // Reads the current array for this side and rank, puts the name in
                            // front and stores it back, so names pile up per side and rank.
                            string[ ] array = new string[0];

                            item.get( new object[ ] { sname, sortOrd }, ref array );

                            array = CplArray.InsertAt( array, 0, name );

                            item.set( new object[ ] { sname, sortOrd }, array );

                        }

                    }

                }

            }

            // When no dimension is on for any side, the empty item is returned before the outline
            // and frame are computed.
            object[ ] list = new object[0];

            item.getKeyList( ref list );

            if( list.Length == 0 ) return item;

            // The outline and frame are computed once and shared by all sides; the frame is the
            // outline offset by gaps and deductions.
            VertexArray outl = cpl_front_calc_outl( obj, false );
            VertexArray frame = cpl_front_calc_frame( obj, outl );

            foreach( object obk in list )
            {

                DataItem tem = item.get( obk );

                tem.sort( );

                // Only sides that hold entries at both rank 2 and rank 3 are checked. The rank 3
                // entry is dropped when the frame edge on that side matches the outline edge.
                if( tem.get(2) != null && tem.get(3) != null )
                {

                    // Side index BOT=0, RIGHT=1, TOP=2, LEFT=3 matches the order of the offsets
                    // applied in cpl_front_calc_frame (sill, right, head, left).
                    int side = CplArray.IndexOf( new string[ ] {"BOT", "RIGHT", "TOP", "LEFT"}, (string)obk );

                    Vertex vo = outl.getVertex( side );
                    Vertex vf = frame.getVertex( side );

                    // The comparison is exact, with no tolerance: any difference in either end
                    // point or in the bulge keeps the rank 3 entry.
                    if( vo.p1.x == vf.p1.x && vo.p1.y == vf.p1.y && vo.p1.z == vf.p1.z
                    && vo.p2.x == vf.p2.x && vo.p2.y == vf.p2.y && vo.p2.z == vf.p2.z
                    && vo.bulg == vf.bulg )
                    {

                        tem.set( 3, null );

                    }

                }

                // The side's sorted and possibly trimmed entry replaces the one in item.
                item.set( obk, tem );

            }

            return item;

        }

        /// <summary>
        /// Offsets each edge of outl by the negated sum of the gap and the receptor deduction for
        /// that side. Example: sill gap 10 with a sill receptor deduction 5 offsets edge 0 by -15.
        /// Without a sill receptor, the deduction stays 0 and the offset is -10.
        /// </summary>
        public static VertexArray cpl_front_calc_frame( DtaFilePointer obj, VertexArray outl )
        {

            // A null pointer gives an empty array; outl is not checked.
            if( obj == null ) return new VertexArray();

            double gtp = 0;
            double gbm = 0;
            double gll = 0;
            double glr = 0;

            obj.lobjGet( new object[ ] { "GAP", "HEAD" }, ref gtp );
            obj.lobjGet( new object[ ] { "GAP", "SILL" }, ref gbm );
            obj.lobjGet( new object[ ] { "GAP", "LEFT" }, ref gll );
            obj.lobjGet( new object[ ] { "GAP", "RIGHT" }, ref glr );

            bool ctp = false;
            bool cbm = false;
            bool cll = false;
            bool clr = false;

            double ddtp = 0;
            double ddbm = 0;
            double ddll = 0;
            double ddlr = 0;

            obj.lobjGet( new object[ ] { "RECEPTOR", "HEAD", "NBR" }, ref ctp );
            obj.lobjGet( new object[ ] { "RECEPTOR", "SILL", "NBR" }, ref cbm );
            obj.lobjGet( new object[ ] { "RECEPTOR", "LEFT", "NBR" }, ref cll );
            obj.lobjGet( new object[ ] { "RECEPTOR", "RIGHT", "NBR" }, ref clr );

            // A deduction is read only when that side's receptor NBR flag is true; otherwise it
            // remains 0.
            if( ctp == true ) obj.lobjGet( new object[ ] { "RECEPTOR", "HEAD", "DEDUCTION" }, ref ddtp );
            if( cbm == true ) obj.lobjGet( new object[ ] { "RECEPTOR", "SILL", "DEDUCTION" }, ref ddbm );
            if( cll == true ) obj.lobjGet( new object[ ] { "RECEPTOR", "LEFT", "DEDUCTION" }, ref ddll );
            if( clr == true ) obj.lobjGet( new object[ ] { "RECEPTOR", "RIGHT", "DEDUCTION" }, ref ddlr );

           VertexArray ret = new VertexArray( outl );

           // The order of values is sill, right, head, left, which is the same side order used by
           // cpl_front_dim_sort.
           ret.offset( new double[ ] { -( gbm + ddbm ), -( glr + ddlr ), -( gtp + ddtp ), -( gll + ddll )} );

            return ret;
        }

        /// <summary>
        /// Accepts an Ename (opened here), an open DtaFilePointer, or null (the user picks an
        /// object). The types are matched exactly with GetType(), so any other type, including a
        /// subclass, returns at once.
        /// </summary>
        public static void front_calc_nodes( object _obj )
        {

            DtaFilePointer obj = null;
            Ename planEname;

            if( _obj != null && _obj.GetType( ) == typeof(Ename) )
            {

                planEname = (Ename)_obj;

                // The object is opened read-write because nodes and ATTACH lists are written back
                // to it.
                obj = DtaFilePointer.open( DtaType.SOLMAN, DtaFilePointer.kReadWrite, planEname );

            }else if( _obj != null && _obj.GetType( ) == typeof(DtaFilePointer) )
            {

                obj = _obj as DtaFilePointer;

            }else if( _obj == null )
            {

                planEname = new Ename();

                // With no argument, the user chooses a "FRONT" object; if Main.editObj returns
                // false, nothing is done.
                if( Main.editObj( ref planEname, "FRONT" ) == false ) return;

                obj = DtaFilePointer.open( DtaType.SOLMAN, DtaFilePointer.kReadWrite, planEname );

            }else

                return;

            // Covers a failed open as well as a null pointer passed in.
            if( obj == null ) return;


            DataItem item = Main.cfgGet( "*FRONT_CALC*");

            // The pointer is closed on this early exit as well, just as at the normal end.
            if( item == null || item.isDir( ) == false ) { DtaFilePointer.close( ref obj ); return; }

            #region

            // Tolerance for point matching; the default 0.00001 may be replaced by the "_RNDL"
            // config value.
            double small = 0.00001;

            Main.cfgGet( "_RNDL", ref small );

            int lmulania = 0;

            obj.lobjGet( new object[ ] { "MULLION", "INT", "NBR" }, ref lmulania );
            // lmulania is the internal mullion count plus one, so mullion keys 0 and lmulania are
            // the outer ones. Example: 3 internal mullions give lmulania 4; mullions 0 and 4 use
            // "OUT", and 1 to 3 use "INT".
            lmulania ++;


            bool h_tansum = false;
            bool s_tansum = false;

            obj.lobjGet( new object[ ] { "TRANSOM", "HEAD", "NBR" }, ref h_tansum );
            obj.lobjGet( new object[ ] { "TRANSOM", "SILL", "NBR" }, ref s_tansum );

            string h_trastyle = "";
            string s_trastyle = "";

            obj.lobjGet( new object[ ] { "TRANSOM", "HEAD", "STYLE" }, ref h_trastyle );
            obj.lobjGet( new object[ ] { "TRANSOM", "SILL", "STYLE" }, ref s_trastyle );

            // With STORE style, the sill or head pieces are joined into one path named "SILL 0" or
            // "HEAD 0" instead of being handled piece by piece.
            bool hStore = ( h_trastyle == "STORE" );
            bool sStore = ( s_trastyle == "STORE" );

            // Old nodes are cleared before any write, so each run starts from an empty
            // "*FRONT_NODES*".
            Main.cfgSet( "*FRONT_NODES*", null );

            object[ ] mullionList = new object[0];
            object[ ] sillList = new object[0];
            object[ ] headList = new object[0];

            item.getKeyList( ref mullionList, "MULLION" );
            item.getKeyList( ref sillList, "SILL" );
            item.getKeyList( ref headList, "HEAD" );

            object[ ] difMullion = new object[0];
            object[ ] difTransom = new object[0];

            // The DIFFER keys list mullions and transoms that take their own profile instead of
            // the shared INT or OUT one.
            obj.dir( new object[ ] { "MULLION", "DIFFER" }, ref difMullion );
            obj.dir( new object[ ] { "TRANSOM", "DIFFER" }, ref difTransom );

            #endregion 


            bool left = false;
            bool sill = false;
            bool head = false;
            bool right = false;

            obj.lobjGet( new object[ ] { "RECEPTOR", "HEAD", "NBR" }, ref head );
            obj.lobjGet( new object[ ] { "RECEPTOR", "SILL", "NBR" }, ref sill );
            obj.lobjGet( new object[ ] { "RECEPTOR", "LEFT", "NBR" }, ref left );
            obj.lobjGet( new object[ ] { "RECEPTOR", "RIGHT", "NBR" }, ref right );

            VertexArray lefRo = new VertexArray( );
            VertexArray sillRo = new VertexArray( );
            VertexArray headRo = new VertexArray( );
            VertexArray rightRo = new VertexArray( );

            // Each flag is replaced by the result of the axis lookup, so a receptor takes part
            // only if it is enabled and has an AXIS in the calc data.
            if( head == true ) head =  item.get( new object[ ] { "RECEPTOR", "HEAD", "AXIS" }, ref headRo );
            if( sill == true ) sill =  item.get( new object[ ] { "RECEPTOR", "SILL", "AXIS" }, ref sillRo );
            if( left == true ) left =  item.get( new object[ ] { "RECEPTOR", "LEFT", "AXIS" }, ref lefRo );
            if( right == true ) right =  item.get( new object[ ] { "RECEPTOR", "RIGHT", "AXIS" }, ref rightRo );

            Point3dArray jpts = null;

            // Each pair of adjacent receptors that intersect gives one L_JOIN at the first
            // intersection point, with the bar and glazing paths of both receptors.
            if( head != false && left != false )
            {

                if( (jpts = lefRo.intersectWith( headRo, VertexIntFlag.kVertexExt )).len( ) > 0 ) 
                
                    cpl_front_calc_nodes_write( jpts.getPt( 0 ), new string[ ] {"*FRONT_NODES*", "L_JOIN", "RECEPTOR LEFT 0", "RECEPTOR HEAD 0" }, "Z", obj, new string[ ] { "RECEPTOR", "LEFT", "BAR" }, new string[ ] { "RECEPTOR", "LEFT", "GLAZING" }, new string[ ] { "RECEPTOR", "HEAD", "BAR" }, new string[ ] { "RECEPTOR", "HEAD", "GLAZING" }
                    );

            }

            if( left != false && sill != false  )
            {

                if( ( jpts = lefRo.intersectWith( sillRo, VertexIntFlag.kVertexExt ) ).len( ) > 0 )

                    cpl_front_calc_nodes_write( jpts.getPt( 0 ), new string[ ] { "*FRONT_NODES*", "L_JOIN", "RECEPTOR LEFT 0", "RECEPTOR SILL 0" }, "Z", obj, new string[ ] { "RECEPTOR", "LEFT", "BAR" }, new string[ ] { "RECEPTOR", "LEFT", "GLAZING" }, new string[ ] { "RECEPTOR", "SILL", "BAR" }, new string[ ] { "RECEPTOR", "SILL", "GLAZING" }
                    );

            }

            if( right != false && head != false  )
            {

                if( ( jpts = rightRo.intersectWith( headRo, VertexIntFlag.kVertexExt ) ).len( ) > 0 )

                    cpl_front_calc_nodes_write( jpts.getPt( 0 ), new string[ ] { "*FRONT_NODES*", "L_JOIN", "RECEPTOR RIGHT 0", "RECEPTOR HEAD 0" }, "Z", obj, new string[ ] { "RECEPTOR", "RIGHT", "BAR" }, new string[ ] { "RECEPTOR", "RIGHT", "GLAZING" }, new string[ ] { "RECEPTOR", "HEAD", "BAR" }, new string[ ] { "RECEPTOR", "HEAD", "GLAZING" }
                    );

            }

            if( right != false && sill != false )
            {

                if( (jpts = rightRo.intersectWith( sillRo, VertexIntFlag.kVertexExt )).len( ) > 0 )

                    cpl_front_calc_nodes_write( jpts.getPt( 0 ), new string[ ] { "*FRONT_NODES*", "L_JOIN", "RECEPTOR RIGHT 0", "RECEPTOR SILL 0" }, "Z", obj, new string[ ] { "RECEPTOR", "RIGHT", "BAR" }, new string[ ] { "RECEPTOR", "RIGHT", "GLAZING" }, new string[ ] { "RECEPTOR", "SILL", "BAR" }, new string[ ] { "RECEPTOR", "SILL", "GLAZING" }
                    );

            }


            // A piece is skipped only when IS_TRANSOM is present and equals 0; if it is absent,
            // isTr stays 1 and the piece is kept.
            if( sStore  )
            {

                VertexArray tmSill = new VertexArray( );
                VertexArray vSill = new VertexArray( );

                foreach( object sObj in sillList )
                {

                    int isTr = 1;

                    if( item.get( new object[ ] { "SILL", sObj, "IS_TRANSOM" }, ref isTr ) == true )
                    {

                        if( isTr == 0 ) continue;

                    }

                    // Pieces whose AXIS is missing or has no vertices are left out of the joined
                    // sill path.
                    if( item.get( new object[ ] { "SILL", sObj, "AXIS" }, ref vSill ) == false || vSill.len( ) <= 0 ) continue;

                    tmSill.append( vSill );

                }

                string nSill = "SILL 0";

                foreach( object sObj in mullionList )
                {

                    VertexArray vMull = new VertexArray( );

                    item.get( new object[ ] { "MULLION", sObj, "AXIS" }, ref vMull );

                    // Each mullion is intersected with the whole joined sill path, and only the
                    // first intersection point is used.
                    Point3dArray jpt = tmSill.intersectWith( vMull, VertexIntFlag.kVertexExt );

                    if( jpt.len() == 0 ) continue;

                    Point3d jp = jpt.getPt( 0 );

                    string nMullion = "MULLION " + sObj.ToString();

                    // isOn is true when jp matches, within small, one of the points returned by
                    // tmSill.pts(true, 0.5).
                    bool isOn =  ( tmSill.pts( true, 0.5 ).indexOf( jp, small ) == -1 ? false : true);

                    // Three cases. If jp is on the sill and is the mullion's start point, an
                    // L_JOIN with the sill named first and "G". If it is on the sill only, a
                    // T_JOIN with the mullion named first and a final true. Otherwise, a T_JOIN
                    // with the sill named first and false. Here sObj is the mullion key.
                    if( isOn == true && jp.Equals( vMull.getVertex( 0 ).p1, small ) == true )
                    
                        cpl_front_calc_nodes_write( jp, new string[ ] { "*FRONT_NODES*", "L_JOIN", nSill, nMullion }, "G", obj, "SILL", sObj, difMullion, false
                        );

                    else if( isOn == true  )

                        cpl_front_calc_nodes_write( jp, new string[ ] { "*FRONT_NODES*", "T_JOIN", nMullion, nSill }, "Z", obj, "SILL", sObj, difMullion, true
                        );

                    else

                        cpl_front_calc_nodes_write( jp, new string[ ] { "*FRONT_NODES*", "T_JOIN", nSill, nMullion }, "Z", obj, "SILL", sObj, difMullion, false
                        );

                }

            }else foreach( object sObj in sillList )
            {

                // Without STORE, each sill piece is joined on its own under "SILL <key>", with the
                // same IS_TRANSOM skip rule.
                int isTr = 1;

                if( item.get( new object[ ] { "SILL", sObj, "IS_TRANSOM" }, ref isTr ) == true )
                {

                    if( isTr == 0 ) continue;

                }

                VertexArray vSill = new VertexArray( );

                item.get( new object[ ] { "SILL", sObj, "AXIS" }, ref vSill );

                string nSill = "SILL " + sObj.ToString();

                foreach( object hObj in mullionList )
                {

                    VertexArray vMull = new VertexArray( );

                    item.get( new object[ ] { "MULLION", hObj, "AXIS" }, ref vMull );

                    Point3dArray jpt = vMull.intersectWith( vSill, VertexIntFlag.kVertexExt );

                    if( jpt.len( ) == 0 ) continue;

                    Point3d jp = jpt.getPt( 0 );

                    string nMullion = "MULLION " + hObj.ToString( );

                    // Only two cases here: an L_JOIN when jp is the mullion's start and is found
                    // on the sill points; otherwise a T_JOIN with the mullion named first.
                    if( jp.Equals( vMull.getVertex( 0 ).p1, small ) == true && vSill.pts( true, 0.5 ).indexOf( jp, small ) != -1
                    )

                        cpl_front_calc_nodes_write( jp, new string[ ] { "*FRONT_NODES*", "L_JOIN", nSill, nMullion }, "G", obj, "SILL", hObj, difMullion, false
                        );

                    else

                        cpl_front_calc_nodes_write( jp, new string[ ] { "*FRONT_NODES*", "T_JOIN", nMullion, nSill }, "Z", obj, "SILL", hObj, difMullion, true
                        );

                }
            }

            // ohead keeps the key of the last head piece included; the joined axis is stored back
            // under that key when a mitre is applied.
            if( hStore )
            {

                VertexArray tmHead = new VertexArray( );
                VertexArray vHead = new VertexArray( );

                object ohead = null;

                foreach( object wrap in headList )
                {

                    int isTr = 1;

                    if( item.get( new object[ ] { "HEAD", wrap, "IS_TRANSOM" }, ref isTr ) == true )
                    {

                        if( isTr == 0 ) continue;

                    }

                    if( item.get( new object[ ] { "HEAD", wrap, "AXIS" }, ref vHead ) == false || vHead.len( ) <= 0 ) continue;

                    tmHead.append( vHead );

                    ohead = wrap;

                }


                if( ohead != null && tmHead.len( ) > 0 )
                {

                    bool mtL = false;
                    bool mtR = false;

                    // Left mitre: mullion 0 and the joined head meet at their intersection. If
                    // there is none, the result of intNear is used; if intNear fails, the head's
                    // start point is used. The head start and the mullion end are moved to that
                    // point.
                    obj.lobjGet( new object[ ] { "TRANSOM", "HEAD", "MITRE", "LEFT" }, ref mtL );

                    if ( mtL )
                    {

                        VertexArray mtVx = new VertexArray( );

                        if( item.get( new object[ ] { "MULLION", 0, "AXIS" }, ref mtVx ) == true && mtVx.len( ) > 0 )
                        {

                            Point3d mtJp = new Point3d(  );

                            Point3dArray tmJ = tmHead.intersectWith( mtVx, VertexIntFlag.kVertexExt );

                            if( tmJ.len( ) > 0 ) 
                            
                                mtJp = tmJ.getPt( 0 );

                            else if( tmHead.getVertex( 0 ).intNear( mtVx.getVertex( -1 ), tmHead.getVertex( 0 ).p1, ref mtJp ) == false )

                                mtJp = new Point3d( tmHead.getVertex( 0 ).p1 );

                            tmHead.setStartPoint( mtJp );

                            mtVx.setEndPoint( mtJp );


                            // Both trimmed axes are written into item, so the mullion loops
                            // further down read the mitred geometry.
                            item.set( new object[ ] { "MULLION", 0, "AXIS" }, mtVx );

                            item.set( new object[ ] { "HEAD", ohead, "AXIS" }, tmHead );


                        }

                    }

                    // Right mitre: the same steps with the outer mullion lmulania, using the
                    // head's last vertex and its end point instead of its start.
                    mtR = false;

                    obj.lobjGet( new object[ ] { "TRANSOM", "HEAD", "MITRE", "RIGHT" }, ref mtR );


                    if ( mtR )
                    {

                        VertexArray mtVx = new VertexArray( );

                        if( item.get( new object[ ] { "MULLION", lmulania, "AXIS" }, ref mtVx ) == true && mtVx.len( ) > 0 )
                        {

                            Point3d mtJp = new Point3d( );

                            Point3dArray tmJ = tmHead.intersectWith( mtVx, VertexIntFlag.kVertexExt );

                            if( tmJ.len( ) > 0 )

                                mtJp = tmJ.getPt( 0 );

                            else if( tmHead.getVertex( -1 ).intNear( mtVx.getVertex( -1 ), tmHead.getVertex( -1 ).p2, ref mtJp ) == false )

                                mtJp = new Point3d( tmHead.getVertex( -1 ).p2 );

                            tmHead.setEndPoint( mtJp );

                            mtVx.setEndPoint( mtJp );

                            item.set( new object[ ] { "MULLION", lmulania, "AXIS" }, mtVx );

                            item.set( new object[ ] { "HEAD", ohead, "AXIS" }, tmHead );


                        }

                    }

                }

                string nHead = "HEAD 0";

                // Each mullion that meets the joined head gets one node, chosen like the sill
                // cases. Here the L_JOIN test uses the mullion's end point (the end of its last
                // vertex), and the point list comes from pts(false, 0.5).
                foreach( object hObj in mullionList )
                {

                    VertexArray vMull = new VertexArray( );

                    item.get( new object[ ] { "MULLION", hObj, "AXIS" }, ref vMull );

                    Point3dArray jpt = tmHead.intersectWith( vMull, VertexIntFlag.kVertexExt );

                    if( jpt.len( ) == 0 ) continue;

                    Point3d jp = jpt.getPt( 0 );

                    string nMullion = "MULLION " + hObj.ToString( );

                    bool isOn = ( tmHead.pts( false, 0.5 ).indexOf( jp, small ) == -1 ? false : true );

                    if( isOn == true && jp.Equals( vMull.getVertex(-1).p2, small ) == true )

                        cpl_front_calc_nodes_write( jp, new string[ ] { "*FRONT_NODES*", "L_JOIN", nHead, nMullion }, "G", obj, "HEAD", hObj, difMullion, false
                        );

                    else if( isOn == true )

                        cpl_front_calc_nodes_write( jp, new string[ ] { "*FRONT_NODES*", "T_JOIN", nMullion, nHead }, "Z", obj, "HEAD", hObj, difMullion, true
                        );

                    else

                        cpl_front_calc_nodes_write( jp, new string[ ] { "*FRONT_NODES*", "T_JOIN", nHead, nMullion }, "Z", obj, "HEAD", hObj, difMullion, false
                        );

                }

            }else foreach( object hObj in headList )
            {

                // Without STORE, each head piece is joined on its own under "HEAD <key>". An
                // L_JOIN is written when jp is the mullion's end point and is found on the head
                // points; otherwise a T_JOIN.
                int isTr = 1;

                if( item.get( new object[ ] { "HEAD", hObj, "IS_TRANSOM" }, ref isTr ) == true )
                {

                    if( isTr == 0 ) continue;

                }

                VertexArray vHead = new VertexArray( );

                item.get( new object[ ] { "HEAD", hObj, "AXIS" }, ref vHead );

                string nHead = "HEAD " +  hObj.ToString( );

                foreach( object jObj in mullionList )
                {

                    VertexArray vMull = new VertexArray( );

                    item.get( new object[ ] { "MULLION", jObj, "AXIS" }, ref vMull );

                    Point3dArray jpt = vMull.intersectWith( vHead, VertexIntFlag.kVertexExt );

                    if( jpt.len( ) == 0 ) continue;

                    Point3d jp = jpt.getPt( 0 );

                    string nMullion = "MULLION " + jObj.ToString( );

                    if( jp.Equals( vMull.getVertex( -1 ).p2, small ) == true && vHead.pts( true, 0.5 ).indexOf( jp, small ) != -1
                    )

                        cpl_front_calc_nodes_write( jp, new string[ ] { "*FRONT_NODES*", "L_JOIN", nHead, nMullion }, "G", obj, "HEAD", jObj, difMullion, false
                        );

                    else

                        cpl_front_calc_nodes_write( jp, new string[ ] { "*FRONT_NODES*", "T_JOIN", nMullion, nHead }, "Z", obj, "HEAD", jObj, difMullion, true
                        );

                }
            }

            // Transoms are keyed on two levels, TRANSOM <h> <j>, and every transom piece is
            // intersected with every mullion.
            object[ ] difTransomList = new object[0];

            item.getKeyList( ref difTransomList, "TRANSOM" );

            foreach( object hObj in difTransomList )
            {

                object[ ] sdifTransomList = new object[0];

                item.getKeyList( ref sdifTransomList, new object[ ] {"TRANSOM" , hObj } );

                foreach( object jObj in sdifTransomList )
                {


                    int isTr = 1;

                    if( item.get( new object[ ] { "TRANSOM", hObj, jObj, "IS_TRANSOM" }, ref isTr ) == true )
                    {

                        if( isTr == 0 ) continue;

                    }

                    VertexArray vTransom = new VertexArray( );

                    item.get( new object[ ] { "TRANSOM", hObj, jObj, "AXIS" }, ref vTransom );

                    string nTransom = "TRANSOM " + hObj.ToString( ) + " " + jObj.ToString( );

                    foreach( object mJobj in mullionList )
                    {

                        VertexArray vMull = new VertexArray( );

                        item.get( new object[ ] { "MULLION", mJobj, "AXIS" }, ref vMull );

                        Point3dArray jpt = vMull.intersectWith( vTransom, VertexIntFlag.kVertexExt );

                        if( jpt.len( ) == 0 ) continue;

                        Point3d jp = jpt.getPt( 0 );

                        string nMullion = "MULLION " + mJobj.ToString( );

                        // The member whose points hold jp is named second: if jp lies on the
                        // transom points, the key is mullion then transom; otherwise transom then
                        // mullion.
                        string[ ] nJcns = vTransom.pts( true, 0.5 ).indexOf( jp, small ) != -1 ?
                        
                            new string[ ] {"*FRONT_NODES*", "T_JOIN", nMullion, nTransom } : new string[ ] {"*FRONT_NODES*", "T_JOIN", nTransom, nMullion };

                        // Pairs whose mullion or inner transom key is not an Int32 get no node,
                        // since their profiles are found by integer index.
                        if( mJobj.GetType() != typeof( System.Int32 ) || jObj.GetType() != typeof( System.Int32 ) 
                        )
                        
                            continue;



                        int lmulion = ( Int32 )mJobj;

                        // The DIFFER lookup for transoms uses the key plus one. Example: transom
                        // key 0 is looked up as DIFFER entry 1.
                        int ltransom = ( Int32 )jObj + 1;



                        bool lisDif = CplArray.Contains( difMullion, mJobj );

                        bool tisDif = CplArray.Contains( difTransom, (object)ltransom );

                        // The mullion takes its DIFFER profile if listed; otherwise "OUT" for key
                        // 0 or lmulania and "INT" for the others. The transom takes its DIFFER
                        // profile or "INT".
                        cpl_front_calc_nodes_write( jp, nJcns, "Z",
                            obj,
                            lisDif == true ? new object[ ] { "MULLION", "DIFFER",  lmulion, "BAR" } :new string[ ] { "MULLION", ( lmulion == 0 || lmulion == lmulania ? "OUT" : "INT" ), "BAR" }, 
                            lisDif == true ? new object[ ] { "MULLION", "DIFFER",  lmulion, "GLAZING" } : new string[ ] { "MULLION", (lmulion == 0 || lmulion == lmulania ? "OUT" : "INT" ), "GLAZING" },
                            tisDif == true ? new object[ ] { "TRANSOM", "DIFFER", ltransom, "BAR" } : new string[ ] { "TRANSOM", "INT", "BAR" }, 
                            tisDif == true ? new object[ ] { "TRANSOM", "DIFFER", ltransom, "GLAZING" } : new string[ ] { "TRANSOM", "INT", "GLAZING" }
                        );

                    }
                }
            }

            // An I_JOIN is written where one vertex of a mullion axis ends at the start of the
            // next, within small. Example: three vertices joined end to start give joints "0" and
            // "1" for that mullion.
            foreach( object jObj in mullionList )
            {

                VertexArray vMullion = new VertexArray( );

                item.get( new object[ ] { "MULLION", jObj, "AXIS" }, ref vMullion );

                string mMullion = "MULLION " + jObj.ToString( );

                int ujoin = 0;

                for( int idx = 0; idx + 1< vMullion.len( ); ++idx )
                {

                    Point3d curP = vMullion.getVertex( idx ).p2;

                    if( curP.Equals( vMullion.getVertex( idx + 1 ).p1, small ) == false )

                        continue;

                    bool lisDif = CplArray.Contains( difMullion, jObj );
                    // A key that is not an int, or that is 0 or lmulania, gives "OUT". Example:
                    // with lmulania 4, key 2 gives "INT" and key 4 gives "OUT".
                    string barTyp = jObj is int && (int)jObj != 0 && (int)jObj != lmulania ? "INT" : "OUT";

                    // In-line joints that take no DIFFER entry use the "OUT" or "INT" mullion
                    // profile, as the joints with the transoms.
                    cpl_front_calc_nodes_write( curP, new string[ ] { 
                        "*FRONT_NODES*", "I_JOIN", mMullion, ujoin.ToString( )
                    }, "G",
                    obj, lisDif == true ? new object[ ] { "MULLION", "DIFFER", jObj, "BAR" } : new string[ ] { "MULLION", barTyp, "BAR" }, lisDif == true ? new object[ ] { "MULLION", "DIFFER", jObj, "GLAZING" } : new string[ ] { "MULLION", barTyp, "GLAZING" }, null, null
                    );

                    ujoin ++;

                }

            }



            // In-line sill joints are made only for a joined sill (STORE) with a sill transom; all
            // pieces write under "SILL 0", so ujoin runs on across the pieces.
            if( s_tansum != false && sStore != false )
            {

                int ujoin = 0;

                foreach( object hObj in sillList )
                {

                    int isTr = 1;

                    if( item.get( new object[ ] { "SILL", hObj, "IS_TRANSOM" }, ref isTr ) == true )
                    {

                        if( isTr == 0 ) continue;

                    }

                    VertexArray vSill = new VertexArray( );

                    item.get( new object[ ] { "SILL", hObj, "AXIS" }, ref vSill );

                    // Every piece is named "SILL 0", matching the name of the joined sill used for
                    // the T and L joints above.
                    string nSill = "SILL 0";

                    for( int idx = 0; idx + 1 < vSill.len( ); ++idx )
                    {

                        Point3d curP = vSill.getVertex( idx ).p2;

                        if( curP.Equals( vSill.getVertex( idx + 1 ).p1, small ) == false )

                            continue;

                        cpl_front_calc_nodes_write( curP, new string[ ] { 
                            "*FRONT_NODES*", "I_JOIN", nSill, ujoin.ToString( )
                        }, "G",
                        obj, new string[ ] {"TRANSOM", "SILL", "BAR" }, new string[ ] {"TRANSOM", "SILL", "GLAZING" }, null, null
                        );

                        ujoin ++;
                    }
                }
            }

            // In-line head joints are made only for a joined head (STORE) with a head transom,
            // using the TRANSOM HEAD profile.
            if( h_tansum != false && hStore != false )
            {

                foreach( object hObj in headList )
                {

                    int isTr = 1;

                    if( item.get( new object[ ] { "HEAD", hObj, "IS_TRANSOM" }, ref isTr ) == true )
                    {

                        if( isTr == 0 ) continue;

                    }

                    VertexArray vHead = new VertexArray( );

                    item.get( new object[ ] { "HEAD", hObj, "AXIS" }, ref vHead );

                    string nHead = "HEAD 0";

                    // ujoin starts again at 0 for each head piece.
                    int ujoin = 0;

                    for( int idx = 0; idx + 1 < vHead.len( ); ++idx )
                    {

                        Point3d curP = vHead.getVertex( idx ).p2;

                        if( curP.Equals( vHead.getVertex( idx + 1 ).p1, small ) == false )

                            continue;

                        cpl_front_calc_nodes_write( curP, new string[ ] { 
                            "*FRONT_NODES*", "I_JOIN", nHead, ujoin.ToString( )
                        }, "G",
                        obj, new string[ ] {"TRANSOM", "HEAD", "BAR" }, new string[ ] {"TRANSOM", "HEAD", "GLAZING" }, null, null
                        );

                        ujoin ++;
                    }
                }
            }

            // The TJOIN and IJOIN attach lists are emptied before cpl_front_calc_nodes_upd_attach
            // runs for each joint kind; the L_JOIN attach is not emptied here.
            obj.set( new string[ ] { "ATTACH", "TJOIN" }, null );
            obj.set( new string[ ] { "ATTACH", "IJOIN" }, null );

            cpl_front_calc_nodes_upd_attach( obj, "T_JOIN");
            cpl_front_calc_nodes_upd_attach( obj, "I_JOIN");
            cpl_front_calc_nodes_upd_attach( obj, "L_JOIN");

            // Collects the distinct Enames of all profile, panel and frame objects. List.Contains
            // prevents duplicates, and findObj_aa is reused for every lookup.
            List<Ename> barList = new List<Ename>();

            List<Ename> panList = new List<Ename>();

            List<Ename> frmList = new List<Ename>();

            Ename findObj_aa = new Ename( );

            foreach( var v0 in new string[ ] { "INT", "OUT" } )
            
            foreach( var v1 in new string[ ] { "BAR", "GLAZING" } )
            
            if( obj.get( new string[ ] { "MULLION", v0, v1, "OBJ" }, ref findObj_aa ) == true && barList.Contains( findObj_aa ) == false ) barList.Add( findObj_aa );


            foreach( var v0 in (object[])difMullion )
            
            foreach( var v1 in new string[ ] { "BAR", "GLAZING" } )
            
            if( obj.get( new object[ ] { "MULLION", "DIFFER", v0, v1, "OBJ" }, ref findObj_aa ) == true && barList.Contains( findObj_aa ) == false ) barList.Add( findObj_aa );


            foreach( var v0 in new string[ ] { "INT", "OUT" } )

            foreach( var v1 in new string[ ] { "BAR", "GLAZING" } )

            if( obj.get( new string[ ] { "TRANSOM", v0, v1, "OBJ" }, ref findObj_aa ) == true && barList.Contains( findObj_aa ) == false ) barList.Add( findObj_aa );


            foreach( var v0 in (object[])difTransom )

            foreach( var v1 in new string[ ] { "BAR", "GLAZING" } )

            if( obj.get( new object[ ] { "TRANSOM", "DIFFER", v0, v1, "OBJ" }, ref findObj_aa ) == true && barList.Contains( findObj_aa ) == false ) barList.Add( findObj_aa );


            // For receptors, only the BAR object is collected; the receptor glazing is not added.
            foreach( var v0 in new string[ ] { "HEAD", "SILL", "LEFT", "RIGHT"} )
            
            if( obj.get( new string[ ] { "RECEPTOR", v0,  "BAR", "OBJ" }, ref findObj_aa ) == true && barList.Contains( findObj_aa ) == false ) barList.Add( findObj_aa );



            object[ ] fieldObj = new object[0];

            // Fields are keyed on two levels, FIELD <a> <b>, each of which may hold an infill
            // object and a frame name.
            obj.dir( "FIELD", ref fieldObj );


            foreach( var v0 in fieldObj )
            {

                object[ ] fieldObj1 = new object[0];

                obj.dir( new object[ ] { "FIELD", v0 }, ref fieldObj1 );

                foreach( object v1 in fieldObj1 )
                {

                    if( obj.get( new object[ ] { "FIELD", v0, v1, "INFILL", "OBJ" }, ref findObj_aa ) == true && panList.Contains( findObj_aa ) == false ) panList.Add( findObj_aa );
                    
                    if( obj.get( new object[ ] { "FIELD", v0, v1, "FRAME", "NAME" }, ref findObj_aa ) == true && frmList.Contains( findObj_aa ) == false ) frmList.Add( findObj_aa );
                    
                }

            }

            // The three ATTACH lists are replaced with the newly collected arrays.
            obj.set( new string[ ] { "ATTACH", "BAR" }, barList.ToArray( ) );
            obj.set( new string[ ] { "ATTACH", "PANEL" }, panList.ToArray( ) );
            obj.set( new string[ ] { "ATTACH", "ELEM" }, frmList.ToArray( ) );

            // The pointer is closed here even when it was passed in by the caller.
            DtaFilePointer.close( ref obj );

        }

    }
    
}
