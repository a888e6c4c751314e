/*
 * Merges spanned cells of a front elevation and rebuilds their geometry in the result tree erg,
 * using the settings in obj. One static method runs its stages in a fixed order: FIELD spans,
 * KNEWALL spans, HEADWALL spans, the sill member, the head member, and finally two mullion
 * correction calls. Each span stage unions the VL outlines of the covered cells into the top-left
 * cell and clears the other cells. It then derives DLO, PANEL and PX from offset copies, trims the
 * MULLION AXIS and VLL entries the span now covers, and marks covered transoms IS_TRANSOM 0.
 * Flags, widths, gaps, deductions, the last mullion index and the transom index are read once at
 * the start and shared by every stage. Later stages read what earlier stages wrote into erg.
 */
using System.Collections;
using System.Windows.Forms;
using System;

using Cpl_Net;
using LanlaVo;

namespace SolriNia
{
  namespace Dialoge
  {
    public partial class FrontDlg : Basics.CplForm
    {
      #region public methods
      /// <summary>
      /// Reads switches and dimensions from obj and the already computed member geometry from erg,
      /// then changes erg in place; erg is never replaced even though it is passed by ref. The
      /// stages depend on each other: the member stages at the end subtract the DLO shapes that the
      /// span stages wrote, so the stages must keep their order.
      /// </summary>
      public static void cpl_front_calc_union( DtaFilePointer obj, ref DataItem erg )
      {
        // With either tree missing there is nothing to read or write, so the method returns
        // without touching anything.
        if( obj == null || erg == null )
        {
          return;
        }

        // transom
        bool yn_sill_inset = false;
        bool yn_head_inset = false;
        // The NBR entries serve as yes/no switches for a sill or head transom; both flags start
        // out false.
        obj.lobjGet( new object[] { "TRANSOM", "SILL", "NBR" }, ref yn_sill_inset );
        obj.lobjGet( new object[] { "TRANSOM", "HEAD", "NBR" }, ref yn_head_inset );

        // The store flags are true only when STYLE equals STORE exactly. A store member is rebuilt
        // by the member stages at the end, and the per-span transom merging skips it.
        bool is_head_store = false;
        bool is_sill_store = false;

        double head_inset = 0.0;
        double head_width = 0.0;
        double head_glass = 0.0;

        double sill_inset = 0.0;
        double sill_width = 0.0;
        double sill_glass = 0.0;

        // Head values are read only when a head transom is present; otherwise all three stay 0.0,
        // and every half-width term built from them becomes 0.
        if( yn_head_inset )
        {
          string sValue = "";
          obj.lobjGet( new object[] { "TRANSOM", "HEAD", "STYLE" }, ref sValue );
          is_head_store = sValue == "STORE" ? true : false;

          // A store head keeps head_inset at 0.0, whereas the sill side below reads INSET whatever
          // its style.
          if( !is_head_store )
          {
            obj.lobjGet( new object[] { "TRANSOM", "HEAD", "INSET" }, ref head_inset );
          }

          // WIDTH and GLASS of head member 0 come from erg, so that member's geometry must already
          // be there when this method runs.
          erg.get( new object[] { "HEAD", 0, "WIDTH" }, ref head_width );
          erg.get( new object[] { "HEAD", 0, "GLASS" }, ref head_glass );
        }

        if( yn_sill_inset )
        {
          string sValue = "";
          obj.lobjGet( new object[] { "TRANSOM", "SILL", "STYLE" }, ref sValue );
          is_sill_store = sValue == "STORE" ? true : false;

          // sill_inset is read for store and non-store sills alike, which later feeds the store
          // sill's frame offset.
          obj.lobjGet( new object[] { "TRANSOM", "SILL", "INSET" }, ref sill_inset );

          erg.get( new object[] { "SILL", 0, "WIDTH" }, ref sill_width );
          erg.get( new object[] { "SILL", 0, "GLASS" }, ref sill_glass );
        }

        /*------------------------------------------*/
        int ints_number = 0;
        // ints_number becomes the largest integer key under MULLION in erg, which is the index of
        // the last mullion. It stays 0 without a MULLION directory. Example: keys 0, 1, 2, 3 and a
        // text key give 3.
        DataKey key = new DataKey();
        key.set( "MULLION" );
        DataItem item = erg.get( key );
        object[] keys = new object[0];

        if( item != null && item.isDir() )
        {
          item.getKeyList( ref keys );
        }

        foreach( object _key in keys )
        {
          // The type test keeps the cast to boxed int keys only, so text keys in the same
          // directory are ignored.
          if( _key.GetType() == typeof( int ) && ints_number < (int)_key )
          {
            ints_number = (int)_key;
          }
        }

        /*------------------------------------------*/
        int t_idx_int = 0;
        // t_idx_int is compared with a span's top transom index below: an index below it means an
        // intermediate transom, and an index equal or above it means the head row.
        obj.lobjGet( new object[] { "TRANSOM", "INT", "NBR" }, ref t_idx_int );

        /*------------------------------------------*/
        double gap_head = 0.0;
        double gap_sill = 0.0;
        double gap_left = 0.0;
        double gap_right = 0.0;

        // The frame gaps are read unconditionally; the knee wall and head wall stages add them to
        // edges at the frame.
        obj.lobjGet( new object[] { "GAP", "HEAD" }, ref gap_head );
        obj.lobjGet( new object[] { "GAP", "SILL" }, ref gap_sill );
        obj.lobjGet( new object[] { "GAP", "LEFT" }, ref gap_left );
        obj.lobjGet( new object[] { "GAP", "RIGHT" }, ref gap_right );

        /*------------------------------------------*/
        bool yn_rec_head = false;
        bool yn_rec_sill = false;
        bool yn_rec_left = false;
        bool yn_rec_right = false;

        double rec_head = 0.0;
        double rec_sill = 0.0;
        double rec_left = 0.0;
        double rec_right = 0.0;

        // Deductions are read only for sides whose NBR switch is set, so a side without a receptor
        // contributes 0.0 to every offset sum below.
        obj.lobjGet( new object[] { "RECEPTOR", "HEAD", "NBR" }, ref yn_rec_head );
        obj.lobjGet( new object[] { "RECEPTOR", "SILL", "NBR" }, ref yn_rec_sill );
        obj.lobjGet( new object[] { "RECEPTOR", "LEFT", "NBR" }, ref yn_rec_left );
        obj.lobjGet( new object[] { "RECEPTOR", "RIGHT", "NBR" }, ref yn_rec_right );

        if( yn_rec_head )
        {
          obj.lobjGet( new object[] { "RECEPTOR", "HEAD", "DEDUCTION" }, ref rec_head );
        }

        if( yn_rec_sill )
        {
          obj.lobjGet( new object[] { "RECEPTOR", "SILL", "DEDUCTION" }, ref rec_sill );
        }

        if( yn_rec_left )
        {
          obj.lobjGet( new object[] { "RECEPTOR", "LEFT", "DEDUCTION" }, ref rec_left );
        }

        if( yn_rec_right )
        {
          obj.lobjGet( new object[] { "RECEPTOR", "RIGHT", "DEDUCTION" }, ref rec_right );
        }

        /*------------------------------------------*/
        key.set( "FIELD" );
        // Spans are listed in obj, not erg: FIELD holds entries keyed by a first index and then a
        // second index, and each entry holds HOR and VER counts. Spans are visited in key-list
        // order, and geometry written for one span can be read by a later one.
        DataItem pItmField = obj.get( key );

        keys = new object[0];

        if( pItmField != null && pItmField.isDir() )
        {
          pItmField.getKeyList( ref keys );
        }

        for( int i = 0; i < keys.Length; i ++ )
        {
          // Non-integer keys are skipped at both levels, and so are entries that are not
          // directories.
          if( keys[i].GetType() != typeof( int ) )
          {
            continue;
          }

          int ints_row = (int)keys[i];
          key.set( keys[i] );
          DataItem item_row = pItmField.get( key );

          object[] keys2 = new object[0];

          if( item_row == null || !item_row.isDir() )
          {
            continue;
          }
          item_row.getKeyList( ref keys2 );

          for( int j = 0; j < keys2.Length; j ++ )
          {
            if( keys2[j].GetType() != typeof( int ) )
            {
              continue;
            }

            int ints_col = (int)keys2[j];
            key.set( keys2[j] );
            DataItem item_col = item_row.get( key );
            if( item_col == null || !item_col.isDir() )
            {
              continue;
            }

            int hor = 0;
            int ver = 0;

            // HOR counts the cells along the first index, which also indexes MULLION entries. VER
            // counts the cells along the second index, which indexes transoms. Both stay 0 when
            // missing, which leaves the union loop empty.
            item_col.get( "HOR", ref hor );
            item_col.get( "VER", ref ver );

            bool is_sill_bak = false;
            bool is_head_bak = false;
            // IS_SILL and IS_HEAD, together with yn_sill_inset and yn_head_inset, decide below
            // whether the sill or head member's width and glass are used for this span's outer
            // edges.
            item_col.get( "IS_SILL", ref is_sill_bak );
            item_col.get( "IS_HEAD", ref is_head_bak );

            bool is_extend = false;
            bool is_extend_bak = false;
            int itmp = 1;
            // A missing IS_TRANSOM_CONT counts as true (get returns false); a present value counts
            // as true when it is nonzero.
            bool is_transom_cont = item_col.get( "IS_TRANSOM_CONT", ref itmp ) ? itmp != 0 : true;

            // Index of the mullion on the far side of the span, clamped to the last mullion.
            // Example: ints_row 2, hor 2, ints_number 3 give min(4, 3) = 3.
            int ints_col_height = Math.Min( ints_row + hor, ints_number );

            // IS_EXTEND_FULL is read only for extended spans; otherwise is_extend_bak stays false.
            item_col.get( "IS_EXTEND", ref is_extend );
            if( is_extend )
            {
              item_col.get( "IS_EXTEND_FULL", ref is_extend_bak );
            }

            // ints_row_width is the transom index on the span's top side and ints_row_width_left
            // the one on its sill side, clamped at 0. Example: ints_col 1, ver 2 give 2 and 0;
            // ints_col 0, ver 1 give 0 and 0.
            int ints_row_width = ints_col + ver - 1;
            int ints_row_width_left = ints_col == 0 ? 0 : ints_col - 1;

            /* cell light */
            Vertex2Array v2larr_tmp = new Vertex2Array();
            // Unions the VL outlines of all covered cells into one shape. The first outline found
            // seeds the shape and each later one is merged in. When gRegionUnion reports failure,
            // that cell's outline is left out, and cells without VL are skipped.
            for( int a = 0; a < hor; a ++ )
            {
              for( int b = 0; b < ver; b ++ )
              {
                VertexArray varr = new VertexArray();
                if( erg.get( new object[] { "FIELD", ints_row + a, ints_col + b, "VL" }, ref varr ) )
                {
                  if( v2larr_tmp.len() == 0 )
                  {
                    v2larr_tmp.append( varr );
                  }
                  else
                  {
                    Vertex3Array v3arr = new Vertex3Array();
                    // On success only the first Vertex2Array of the result is kept as the running
                    // shape.
                    if( Main.gRegionUnion( v2larr_tmp, new Vertex2Array( varr ), ref v3arr ) )
                    {
                      v2larr_tmp = v3arr.getVertex2Array( 0 );
                    }
                  }
                }

                // Every covered cell, the top-left one included, loses VL, PX, DLO and PANEL. Only
                // the top-left cell is written again below, so the other cells of the span stay
                // empty.
                erg.set( new object[] { "FIELD", ints_row + a, ints_col + b, "VL" }, null );
                erg.set( new object[] { "FIELD", ints_row + a, ints_col + b, "PX" }, null );
                erg.set( new object[] { "FIELD", ints_row + a, ints_col + b, "DLO" }, null );
                erg.set( new object[] { "FIELD", ints_row + a, ints_col + b, "PANEL" }, null );
              }
            }

            // Nothing is written back when no outline was found or the merged outline is empty;
            // the transom marking after this block still runs.
            if( v2larr_tmp.len() > 0 && v2larr_tmp.getVertexArray( 0 ).len() > 0 )
            {
              VertexArray cell_light = v2larr_tmp.getVertexArray( 0 );
              cell_light = Main.gVlNormal( cell_light );

              // The normalised union becomes the span's VL at the top-left cell, keyed by ints_row
              // and ints_col.
              erg.set( new object[] { "FIELD", ints_row, ints_col, "VL" }, cell_light );

              double sill_width_local = 0.0;
              double sill_glass_local = 0.0;

              // The sill-side edge borders the sill only in column 0; elsewhere it borders transom
              // ints_row_width_left, whose WIDTH and GLASS are read from TRANSOM row 0. In column
              // 0 the sill values are used only for an IS_SILL span with a sill transom; otherwise
              // both stay 0.0.
              string sill_type = ints_col == 0 ? "SILL" : "INT";
              
              if( sill_type == "INT" )
              {
                erg.get( new object[] { "TRANSOM", 0, ints_row_width_left, "WIDTH" }, ref sill_width_local );
                erg.get( new object[] { "TRANSOM", 0, ints_row_width_left, "GLASS" }, ref sill_glass_local );
              }
              else if( is_sill_bak && yn_sill_inset )
              {
                sill_width_local = sill_width;
                sill_glass_local = sill_glass;
              }

              double head_width_local = 0.0;
              double head_glass_local = 0.0;

              // The top edge is an intermediate transom while ints_row_width is below t_idx_int,
              // and the head otherwise. Example: with t_idx_int 3, ints_row_width 2 reads TRANSOM
              // 0/2, while 3 takes the head values, which are used only for an IS_HEAD span with a
              // head transom.
              string head_type = ints_row_width < t_idx_int ? "INT" : "HEAD";
              if( head_type == "INT" )
              {
                erg.get( new object[] { "TRANSOM", 0, ints_row_width, "WIDTH" }, ref head_width_local );
                erg.get( new object[] { "TRANSOM", 0, ints_row_width, "GLASS" }, ref head_glass_local );
              }
              else if( is_head_bak && yn_head_inset )
              {
                head_width_local = head_width;
                head_glass_local = head_glass;
              }

              double gap_left_local = 0.0;
              double gap_right_local = 0.0;
              double gap_head_local = 0.0;
              double gap_sill_local = 0.0;

              // The four gap_*_local values are the WIDTH and GLASS of the mullions on both sides
              // of the span. gap_left_local and gap_right_local come from mullion ints_row, and
              // gap_head_local and gap_sill_local come from mullion ints_col_height.
              erg.get( new object[] { "MULLION", ints_row, "WIDTH" }, ref gap_left_local );
              erg.get( new object[] { "MULLION", ints_row, "GLASS" }, ref gap_right_local );

              erg.get( new object[] { "MULLION", ints_col_height, "WIDTH" }, ref gap_head_local );
              erg.get( new object[] { "MULLION", ints_col_height, "GLASS" }, ref gap_sill_local );

              // When off_sill is set, it replaces the width-based sill-side offset. It is 0.0
              // without a sill transom, or half the sill width plus the inset for a span not
              // flagged IS_SILL. It stays null above column 0 and for IS_SILL spans on a sill
              // transom. Example: sill_width 40, sill_inset 10 give 30.
              double? off_sill = null;
              if( ints_col == 0 )
              {
                if( !yn_sill_inset )
                {
                  off_sill = 0.0;
                }
                else if( !is_sill_bak )
                {
                  off_sill = 0.50 * sill_width + sill_inset;
                }
              }

              // off_head follows the same rule for the head but is set for spans in any row. The
              // offset calls below use it for the top edge only once ints_row_width reaches
              // t_idx_int; their last argument uses it whenever it is set.
              double? off_head = null;
              if( !yn_head_inset )
              {
                off_head = 0.0;
              }
              else if( !is_head_bak )
              {
                off_head = 0.5 * head_width + head_inset;
              }

              // C# binds && before ||, so is_transom_cont alone makes this true. Otherwise the
              // column-0-and-hor-above-1 test and every sill condition must hold. A true value
              // changes the width-based sill offset from -0.5 to +0.5 times the width.
              bool yn_sill_is_centre = is_transom_cont || ( ints_col == 0 && hor > 1 ) && yn_sill_inset && is_sill_bak && !is_sill_store && sill_inset == 0.0;

              // Same form as the sill test, with the head-row condition ints_row_width >=
              // t_idx_int in place of the column-0 test.
              bool yn_head_is_centre = is_transom_cont || ( ints_row_width >= t_idx_int && hor > 1 ) && yn_head_inset && is_head_bak && !is_head_store && head_inset == 0.0;

              double off_sill2dr = 0.0;
              double off_head2door = 0.0;

              // Receptor deductions apply only at real outer edges: the sill deduction in column 0
              // and the head deduction in the head row, and only for spans not flagged IS_SILL or
              // IS_HEAD.
              if( yn_rec_sill && ints_col == 0 && !is_sill_bak )
              {
                off_sill2dr = rec_sill;
              }

              if( yn_rec_head && ints_row_width >= t_idx_int && !is_head_bak )
              {
                off_head2door = rec_head;
              }

              // The offset copies of the light receive their values in this order: sill side,
              // mullion ints_col_height, top side, mullion ints_row, and a head value.
              // light_offset moves only the sill and top sides; it is subtracted from inner
              // mullion VLL regions further down.
              VertexArray light_offset = apply_offset(
                cell_light,
                ( off_sill != null ? (double)off_sill : ( yn_sill_is_centre ? 0.5 * sill_width_local : -0.5 * sill_width_local ) ) + off_sill2dr,
                0.0,
                ( ints_row_width >= t_idx_int && off_head != null ?
                  (double) off_head :
                  ( yn_head_is_centre ? 0.5 * head_width_local : -0.5 * head_width_local ) ) + off_head2door,
                0.0,
                ( off_head != null ?
                  (double) off_head :
                  ( yn_head_is_centre ? 0.5 * head_width : - 0.5 * head_width ) ) + off_head2door
              );

              // The DLO shape adds -0.5 times the width of each neighbouring mullion, and -0.5
              // times the member widths wherever no fixed offset applies. Example:
              // sill_width_local 40 with off_sill null and no receptor gives -20 on the sill side.
              VertexArray dll_offset = apply_offset(
                cell_light,
                ( off_sill != null ? (double)off_sill : -0.5 * sill_width_local ) + off_sill2dr,
                -0.50 * gap_head_local,
                ( ints_row_width >= t_idx_int ? ( off_head != null ? (double) off_head : - 0.5 * head_width ) :
                  - 0.5 * head_width_local ) + off_head2door,
                -0.50 * gap_left_local,
                ( off_head != null ? (double) off_head : - 0.5 * head_width ) + off_head2door
                );

              // The panel shape uses the GLASS values where the DLO shape uses WIDTH values, and
              // the GLASS of the mullions in the mullion slots.
              VertexArray panel_offset = apply_offset(
                cell_light,
                ( off_sill != null ? (double) off_sill : - 0.50 * sill_glass_local ) + off_sill2dr,
                - 0.50 * gap_sill_local,
                ( ints_row_width >= t_idx_int ? ( off_head != null ? (double) off_head : - 0.50 * head_glass ) :
                  - 0.50 * head_glass_local ) + off_head2door,
                - 0.50 * gap_right_local,
                ( off_head != null ? (double)off_head : - 0.5 * head_glass ) + off_head2door
              );

              // Both shapes are stored only at the top-left cell, which matches the clearing
              // above.
              erg.set( new object[] { "FIELD", ints_row, ints_col, "DLO" }, dll_offset );
              erg.set( new object[] { "FIELD", ints_row, ints_col, "PANEL" }, panel_offset );

              // PX is the ps point of the statics result computed from the panel outline's points.
              // If gPlStatics fails, a default Point3d is stored.
              Point3d ptmp = new Point3d();
              Statics statics = new Statics();
              if( Main.gPlStatics( panel_offset.pts( true, 0.01 ), ref statics ) )
              {
                ptmp = new Point3d( statics.ps );
              }

              erg.set( new object[] { "FIELD", ints_row, ints_col, "PX" }, ptmp );

              // cell_light is replaced by a copy offset only on the sill and top sides, with 0.0
              // for centred members; the mullion trimming below works on this shape.
              cell_light = apply_offset(
                cell_light,
                off_sill != null ? off_sill.Value : ( yn_sill_is_centre ? 0.0 : - 0.5 * sill_width_local ),
                0.0,
                ints_row_width >= t_idx_int && off_head != null ? off_head.Value : ( yn_head_is_centre ? 0.0 : - 0.5 * head_width_local ),
                0.0,
                off_head != null ? off_head.Value : 0.0
              );

              // A continuous span over more than one position along the first index has its
              // sill-side and top transoms merged across hor cells. An edge that is a store sill
              // or a store head is left out, because the member stages rebuild it.
              if( is_transom_cont && hor > 1 )
              {
                if( !( sill_type == "SILL" && is_sill_store ) )
                {
                  cpl_front_calc_transom_union( ref erg, sill_type, ints_row_width_left, ints_row, hor );
                }
                if( !( head_type == "HEAD" && is_head_store ) )
                {
                  cpl_front_calc_transom_union( ref erg, head_type, ints_row_width, ints_row, hor );
                }
              }

              // For each inner mullion of the span (k from 1 to hor - 1), the axis and the VLL
              // regions are cut back so they no longer run through the merged light. Example: hor
              // 3 touches mullions ints_row+1 and ints_row+2.
              for( int k = 1; k < hor; k++ )
              {
                bool transom_cont_loc = false;
                // Looks up the cell just past the span's top transom at this mullion. If that cell
                // also covers mullion ints_row+k and its continuity differs from this span's, the
                // light is grown by half the top member widths before trimming.
                int[] cellij = cpl_front_cell_base( obj, "FIELD", ints_row + k - 1, ints_row_width + 1 );
                if( cellij != null && cellij.Length == 2 )
                {
                  int tmpi = 1;
                  if( obj.lobjGet( new object[] { "FIELD", cellij[0], cellij[1], "HOR" }, ref tmpi ) )
                  {
                    // cellij[0] + HOR - 1 is the last first-index position that the neighbour
                    // covers; it must reach ints_row + k for the two cells to share this mullion.
                    if( cellij[ 0 ] + tmpi - 1 >= ints_row + k )
                    {
                      bool _cont = obj.lobjGet( new object[] { "FIELD", cellij[0], cellij[1], "IS_TRANSOM_CONT" }, ref itmp ) ? itmp != 0 : true;
                      // transom_cont_loc is an exclusive or: it is true exactly when the two
                      // continuity flags differ.
                      transom_cont_loc = ( is_transom_cont && !_cont ) || ( !is_transom_cont && _cont );
                    }
                  }
                }

                VertexArray varr_tmp_0 =  transom_cont_loc ? apply_offset( cell_light, 0.0, 0.0, 0.50 * head_width_local, 0.0, 0.5 * head_width ) : cell_light;

                VertexArray axis_loc = new VertexArray();
                erg.get( new object[] { "MULLION", ints_row + k, "AXIS" }, ref axis_loc );

                // The crossings of the light outline with the mullion axis, with extension
                // allowed, become the split points of the axis.
                Point3dArray p3arr_tmp_0 = varr_tmp_0.intersectWith( axis_loc, VertexIntFlag.Extend );

                if( p3arr_tmp_0.len() > 0 )
                {
                  // After sorting, the first crossing can become the axis start in column 0 and
                  // the last crossing the axis end in the head row. This happens only where no
                  // positive-inset member sits on that edge: no transom, a store member, or an
                  // inset that is not above 0.
                  p3arr_tmp_0.sort( 0.5 * Math.PI );
                  if( ints_col == 0 && ( !yn_sill_inset || is_sill_store || !( sill_inset > 0.0 ) ) )
                  {
                    Vertex v_first = axis_loc.getVertex( 0 );
                    v_first.setStartPoint( p3arr_tmp_0.getPt( 0 ) );
                    axis_loc.setVertexAt( 0, v_first );
                  }
                  if( ints_row_width >= t_idx_int && ( !yn_head_inset || is_head_store || !( head_inset > 0.0 ) ) )
                  {
                    int idx_last = axis_loc.len() - 1;
                    Vertex v_last = axis_loc.getVertex( idx_last );
                    v_last.setEndPoint( p3arr_tmp_0.getPt( p3arr_tmp_0.len() - 1 ) );
                    axis_loc.setVertexAt( idx_last, v_last );
                  }
                }

                // Splitting at the crossings and dropping each piece whose midpoint lies inside
                // the light removes the covered part of the axis. remove(a--) steps back so the
                // element moved into slot a is still checked.
                axis_loc = Main.gVlSplit( axis_loc, p3arr_tmp_0 );

                for( int a = 0; a < axis_loc.len(); a ++ )
                {
                  if( Main.gVlPtInside( varr_tmp_0, axis_loc.getVertex( a ).mid() ) )
                  {
                    axis_loc.remove( a -- );
                  }
                }

                erg.set( new object[] { "MULLION", ints_row + k, "AXIS" }, axis_loc );

                Vertex2Array v2larr_tmp_0 = new Vertex2Array();
                Vertex2Array v2larr = new Vertex2Array();

                // A VLL region that crosses the light, or starts inside it, is replaced by all
                // pieces of its difference with light_offset; the result may be several pieces or
                // none. Other regions are copied as they are.
                erg.get( new object[] { "MULLION", ints_row + k, "VLL" }, ref v2larr_tmp_0 );

                for( int a = 0; a < v2larr_tmp_0.len(); a ++ )
                {
                  VertexArray varr_tmp = v2larr_tmp_0.getVertexArray( a );

                  if( varr_tmp.intersectWith( varr_tmp_0, VertexIntFlag.Extend ).len() > 0 || Main.gVlPtInside( varr_tmp_0, varr_tmp.getVertex( 0 ).p1 ) )
                  {
                    Vertex3Array v3arr = new Vertex3Array();
                    Main.gRegionDiff( new Vertex2Array( varr_tmp ), new Vertex2Array( light_offset ), ref v3arr );
                    for( int v3arr_i = 0; v3arr_i < v3arr.len(); v3arr_i++ )
                    {
                      v2larr.append( v3arr.getVertex2Array( v3arr_i ) );
                    }
                  }
                  else
                  {
                    v2larr.append( varr_tmp );
                  }
                }
                erg.set( new object[] { "MULLION", ints_row + k, "VLL" }, v2larr );
              }

              // Extra work for extended spans in column 0, when the sill is a store or when
              // IS_EXTEND_FULL is set with a positive sill deduction.
              if( ints_col == 0 && is_extend )
              {
                if( ( yn_sill_inset && is_sill_store ) || ( is_extend_bak && rec_sill > 0.0 ) )
                {
                  VertexArray frame = new VertexArray();
                  erg.get( new object[] { "FRAME", "VL" }, ref frame );

                  // Only the first vertex of FRAME VL is used. With IS_EXTEND_FULL both of its y
                  // values are set to gap_sill before the mullions are extended to it.
                  Vertex va0 = frame.getVertex( 0 );
                  if( is_extend_bak )
                  {
                    va0.p1.y = va0.p2.y = gap_sill;
                  }

                  // Handles both mullions bounding the span (cloc 0 and hor). When an axis exists
                  // but intNear finds no point near its start, continue skips that mullion's VLL
                  // as well.
                  foreach( int cloc in new int[] { 0, hor } )
                  {
                    VertexArray axisMl = new VertexArray();
                    Point3d ptMl = new Point3d();
                    if( erg.get( new object[] { "MULLION", ints_row + cloc, "AXIS" }, ref axisMl ) && axisMl.len() > 0 )
                    {
                      Vertex v = axisMl.getVertex( 0 );
                      if( !va0.intNear( v, v.p1, ref ptMl ) )
                      {
                        continue;
                      }

                      // The axis start is moved onto the frame vertex and the axis is written
                      // back.
                      v.setStartPoint( ptMl );
                      axisMl.setVertexAt( 0, v );

                      erg.set( new object[] { "MULLION", ints_row + cloc, "AXIS" }, axisMl );
                    }

                    Vertex2Array vll = new Vertex2Array();
                    if( erg.get( new object[] { "MULLION", ints_row + cloc, "VLL" }, ref vll ) && vll.len() > 0 )
                    {
                      // A strip runs along +y from the new axis start for sill_width + sill_inset,
                      // plus rec_sill with IS_EXTEND_FULL. It is thickened to the mullion width
                      // and unioned into each VLL region it crosses. Example: 40 + 10 + 5 gives a
                      // strip 55 long.
                      Point3d pt_0y = new Point3d( ptMl );
                      pt_0y.y += sill_width + sill_inset;
                      if( is_extend_bak )
                      {
                        pt_0y.y += rec_sill;
                      }
                      // The first mullion uses the WIDTH of mullion ints_row (gap_left_local) and
                      // the far one the WIDTH of mullion ints_col_height (gap_head_local).
                      double width_m = ( cloc == 0 ) ? gap_left_local : gap_head_local;
                      VertexArray varr_tmp = Main.gVlThick( new VertexArray( new Vertex( ptMl, pt_0y ) ), width_m ).getVertexArray( 0 );

                      for( int a = 0; a < vll.len(); a++ )
                      {
                        VertexArray vtmp = vll.getVertexArray( a );
                        if( varr_tmp.intersectWith( vtmp, VertexIntFlag.Extend ).len() > 0 )
                        {
                          Vertex3Array v3tmp = new Vertex3Array();
                          if( Main.gRegionUnion( new Vertex2Array( varr_tmp ), new Vertex2Array( vtmp ), ref v3tmp ) )
                          {
                            vll.setVertexArrayAt( a, v3tmp.getVertex2Array( 0 ).getVertexArray( 0 ) );
                          }
                        }
                      }
                      erg.set( new object[] { "MULLION", ints_row + cloc, "VLL" }, vll );
                    }
                  }
                }
              }
            }
          
            /*------------------------------------------*/
            if( ! ( ver == 1 && hor == 1 ) )
            {
              // A span of more than one cell marks every interior transom it covers with
              // IS_TRANSOM 0, for each position along the first index. Only indices below
              // t_idx_int are marked, so the head row is not. Example: ints_col 1, ver 3,
              // t_idx_int 2 marks transom 1 only.
              for( int ii = 0; ii < hor; ii ++ )
              {
                for( int jj = 0; jj < ver - 1; jj ++ )
                {
                  if( ints_col + jj < t_idx_int )
                  {
                    erg.set( new object[] { "TRANSOM", ints_row + ii, ints_col + jj, "IS_TRANSOM" }, 0 );
                  }
                }
              }
            }
            // A non-continuous span over several positions in column 0, sitting on a flush
            // non-store sill transom (IS_SILL, inset exactly 0), merges its sill over hor cells.
            // This runs even when no light was found.
            if( ints_col == 0 && hor > 1 && is_sill_bak && yn_sill_inset && !is_transom_cont && !is_sill_store && sill_inset == 0.0 )
            {
              cpl_front_calc_transom_union( ref erg, "SILL", 0, ints_row, hor );
            }
            // Head counterpart, for a span whose top transom has reached the head row.
            if( t_idx_int <= ints_row_width && hor > 1 && is_head_bak && yn_head_inset && !is_transom_cont && !is_head_store && head_inset == 0.0 )
            {
              cpl_front_calc_transom_union( ref erg, "HEAD", ints_row_width, ints_row, hor );
            }
          }
        }

        // Knee wall spans use the same two-level key layout as FIELD. The first key indexes both
        // erg FIELD entries and MULLION entries, and no IS_SILL, continuity or extend flags are
        // read.
        key.set( "KNEWALL" );
        DataItem item_knee = obj.get( key );

        keys = new object[0];

        if( item_knee != null && item_knee.isDir() )
        {
          item_knee.getKeyList( ref keys );
        }

        for( int i = 0; i < keys.Length; i ++ )
        {
          if( keys[i].GetType() != typeof( int ) )
          {
            continue;
          }

          int ints_col = (int)keys[i];
          key.set( keys[i] );
          DataItem item_col_2 = item_knee.get( key );

          if( item_col_2 == null || !item_col_2.isDir() )
          {
            continue;
          }

          object[] keys_2 = new object[0];
          item_col_2.getKeyList( ref keys_2 );

          for( int j = 0; j < keys_2.Length; j ++ )
          {
            if( keys_2[j].GetType() != typeof( int ) )
            {
              continue;
            }

            int ints_row = (int)keys_2[j];
            key.set( keys_2[j] );
            DataItem item_row_2 = item_col_2.get( key );
            if( item_row_2 == null || !item_row_2.isDir() )
            {
              continue;
            }

            int hor = 0;
            int ver = 0;

            item_row_2.get( "HOR", ref hor );
            item_row_2.get( "VER", ref ver );

            // ints_row_width is the span's top transom index, ints_row + ver - 1; ints_col_height
            // is clamped to the last mullion as in FIELD.
            int ints_row_width = ints_row + ver - 1;
            int ints_col_height = Math.Min( ints_col + hor, ints_number );

            // Same union and clearing as the FIELD stage: covered cells lose VL, PX, DLO and
            // PANEL, and the top-left cell gets the normalised union.
            Vertex2Array v2larr_tmp = new Vertex2Array();
            for( int k = 0; k < hor; k ++ )
            {
              for( int l = 0; l < ver; l ++ )
              {
                VertexArray varr_tmp = new VertexArray();
                if( erg.get( new object[] { "FIELD", ints_col + k, ints_row + l, "VL" }, ref varr_tmp ) )
                {
                  if( v2larr_tmp.len() == 0 )
                  {
                    v2larr_tmp.append( varr_tmp );
                  }
                  else
                  {
                    Vertex3Array v3arr = new Vertex3Array();

                    if( Main.gRegionUnion( v2larr_tmp, new Vertex2Array( varr_tmp ), ref v3arr ) )
                    {
                      v2larr_tmp = v3arr.getVertex2Array( 0 );
                    }
                  }
                }
                erg.set( new object[] { "FIELD", ints_col + k, ints_row + l, "VL" }, null );
                erg.set( new object[] { "FIELD", ints_col + k, ints_row + l, "PX" }, null );
                erg.set( new object[] { "FIELD", ints_col + k, ints_row + l, "DLO" }, null );
                erg.set( new object[] { "FIELD", ints_col + k, ints_row + l, "PANEL" }, null );
              }
            }

            if( v2larr_tmp.len() > 0 && v2larr_tmp.getVertexArray( 0 ).len() > 0 )
            {
              VertexArray cellLight = v2larr_tmp.getVertexArray( 0 );
              cellLight = Main.gVlNormal( cellLight );

              erg.set( new object[] { "FIELD", ints_col, ints_row, "VL" }, cellLight );
              // PX is cleared explicitly, so knee wall spans keep no panel point.
              erg.set( new object[] { "FIELD", ints_col, ints_row, "PX" }, null );

              // twidth is the width of the member above the span: transom ints_row_width from
              // TRANSOM row 0 while it is below t_idx_int, otherwise head_width.
              double twidth = 0.0;
              if( ints_row_width < t_idx_int )
              {
                erg.get( new object[] { "TRANSOM", 0, ints_row_width, "WIDTH" }, ref twidth );
              }
              else
              {
                twidth = head_width;
              }

              // doffset_sill adds up everything between the sill edge and the light. That is half
              // the sill width plus the inset when a sill transom exists, then the frame gap and
              // the sill deduction. Example: 40, 10, gap 5, deduction 0 give 20 + 10 + 5 = 35.
              double doffset_sill = yn_sill_inset ? 0.50 * sill_width + sill_inset : 0.0;
              doffset_sill += gap_sill + rec_sill;

              double dLeftWidth = 0.0;
              erg.get( new object[] { "MULLION", ints_col, "WIDTH" }, ref dLeftWidth );

              double dRightWidth = 0.0;
              erg.get( new object[] { "MULLION", ints_col_height, "WIDTH" }, ref dRightWidth );

              // Sides at mullion 0 or ints_number add half the mullion width plus the side gap and
              // deduction. At inner sides DLO uses 0.0 and the panel -0.5 times the mullion width,
              // so the two shapes differ there by half a mullion width.
              VertexArray dllOffset = apply_offset(
                cellLight,
                doffset_sill,
                ints_col_height == ints_number ? 0.50 * dRightWidth + gap_right + rec_right : 0.0,
                -0.50 * twidth,
                ints_col == 0 ? 0.50 * dLeftWidth + gap_left + rec_left : 0.0,
                -0.5 * head_width
              );

              VertexArray panelOffset = apply_offset(
                cellLight,
                doffset_sill,
                ints_col_height == ints_number ? 0.50 * dRightWidth + gap_right + rec_right : -0.50 * dRightWidth,
                - 0.5 * twidth,
                ints_col == 0 ? 0.50 * dLeftWidth + gap_left + rec_left : -0.5 * dLeftWidth,
                -0.5 * head_width
              );

              // The light is offset by half of both mullion widths for the trimming further down.
              cellLight = apply_offset(
                cellLight,
                doffset_sill,
                0.5 * dRightWidth,
                -0.5 * twidth,
                0.5 * dLeftWidth,
                -0.5 * head_width
              );

              int[] cellij;

              // tmp_1 is the VER of the knee wall left of this one, found through the cell
              // covering ints_col - 1. tmp_2 is the VER of a knee wall starting at
              // ints_col_height. Each stays null when no entry exists, and a null skips the
              // matching widening.
              int? tmp_1 = null;
              if( ints_col > 0 )
              {
                cellij = cpl_front_cell_base( obj, "KNEWALL", ints_col - 1, 0 );
                if( cellij != null && cellij.Length > 0 )
                {
                  item_knee.get( new object[] { cellij[0], 0, "VER" }, ref tmp_1 );
                }
              }
              int? tmp_2 = null;
              
              item_knee.get( new object[] { ints_col_height, 0, "VER" }, ref tmp_2 );

              // Toward a left neighbour, the mullion AXIS0 (start y set to 0.0) is thickened to
              // its width and intersected with dllOffset. The resulting piece is unioned into
              // panelOffset, so the panel extends into the shared mullion.
              if( tmp_1 != null )
              {
                Vertex vtmp = new Vertex();
                if( erg.get( new object[] { "MULLION", ints_col, "AXIS0" }, ref vtmp ) )
                {
                  vtmp.p1.y = 0.0;
                  Vertex2Array v2larr_tmp_4 = Main.gVlThick( new VertexArray( vtmp ), dLeftWidth );
                  Vertex3Array v3arr_tmp_2 = new Vertex3Array();
                  if( Main.gRegionSect( v2larr_tmp_4, new Vertex2Array( dllOffset ), ref v3arr_tmp_2 ) && v3arr_tmp_2.len() > 0 )
                  {
                    VertexArray varr_tmp_2 = v3arr_tmp_2.getVertex2Array( 0 ).getVertexArray( 0 );
                    // When the neighbour is shorter, the piece is cut at transom tmp_1 - 1, using
                    // that transom's AXIS0 lowered by half its WIDTH. Example: tmp_1 2 uses
                    // TRANSOM ints_col/1.
                    if( tmp_1 < ver )
                    {
                      if( erg.get( new object[] { "TRANSOM", ints_col, (int)tmp_1 - 1, "AXIS0" }, ref vtmp ) )
                      {
                        double dtmp = 0.0;
                        erg.get( new object[] { "TRANSOM", ints_col, (int)tmp_1 - 1, "WIDTH" }, ref dtmp );
                        vtmp.p1.y -= 0.5 * dtmp;
                        vtmp.p2.y -= 0.5 * dtmp;
                        varr_tmp_2 = Main.gRegionSlice( v3arr_tmp_2.getVertex2Array( 0 ), vtmp ).getVertexArray( 0 );
                      }
                    }

                    v3arr_tmp_2 = new Vertex3Array();
                    if( Main.gRegionUnion( new Vertex2Array( panelOffset ), new Vertex2Array( varr_tmp_2 ), ref v3arr_tmp_2 ) && v3arr_tmp_2.len() > 0 )
                    {
                      panelOffset = v3arr_tmp_2.getVertex2Array( 0 ).getVertexArray( 0 );
                    }
                  }
                }
              }

              // Mirror of the left case for the mullion at ints_col_height, with transom row
              // ints_col_height - 1.
              if( tmp_2 != null )
              {
                Vertex vtmp = new Vertex();
                if( erg.get( new object[] { "MULLION", ints_col_height, "AXIS0" }, ref vtmp ) )
                {
                  vtmp.p1.y = 0.0;
                  Vertex2Array v2larr_tmp_4 = Main.gVlThick( new VertexArray( vtmp ), dRightWidth );
                  Vertex3Array v3arr_tmp_2 = new Vertex3Array();
                  if( Main.gRegionSect( v2larr_tmp_4, new Vertex2Array( dllOffset ), ref v3arr_tmp_2 ) && v3arr_tmp_2.len() > 0 )
                  {
                    VertexArray varr_tmp_2 = v3arr_tmp_2.getVertex2Array( 0 ).getVertexArray( 0 );
                    if( tmp_2 < ver )
                    {
                      if( erg.get( new object[] { "TRANSOM", ints_col_height - 1, (int)tmp_2 - 1, "AXIS0" }, ref vtmp ) )
                      {
                        double dtmp = 0.0;
                        erg.get( new object[] { "TRANSOM", ints_col_height - 1, (int)tmp_2 - 1, "WIDTH" }, ref dtmp );
                        vtmp.p1.y -= 0.5 * dtmp;
                        vtmp.p2.y -= 0.5 * dtmp;
                        varr_tmp_2 = Main.gRegionSlice( v3arr_tmp_2.getVertex2Array( 0 ), vtmp ).getVertexArray( 0 );
                      }
                    }

                    v3arr_tmp_2 = new Vertex3Array();
                    if( Main.gRegionUnion( new Vertex2Array( panelOffset ), new Vertex2Array( varr_tmp_2 ), ref v3arr_tmp_2 ) && v3arr_tmp_2.len() > 0 )
                    {
                      panelOffset = v3arr_tmp_2.getVertex2Array( 0 ).getVertexArray( 0 );
                    }
                  }
                }
              }

              // For knee walls DLO receives the widened panel shape, and PANEL stays cleared.
              erg.set( new object[] { "FIELD", ints_col, ints_row, "DLO" }, panelOffset );

              // The first bounding mullion is trimmed only at the frame edge or next to a taller
              // knee wall (tmp_1 > ver). The last one is trimmed at the frame edge or next to one
              // at least as tall (tmp_2 >= ver). Inner mullions are always trimmed. Example: hor 2
              // with neither case runs b = 1 only.
              int index_begin = ints_col == 0 || tmp_1 != null && tmp_1 > ver ? 0 : 1;
              int index_end = ints_col_height == ints_number || tmp_2 != null && tmp_2 >= ver ? hor : hor - 1;

              for( int b = index_begin; b <= index_end; b++ )
              {
                // If the transom above this mullion exists in erg but has no AXIS, the light is
                // first grown by half the transom width and half the head width, so the trim
                // reaches across it.
                VertexArray varr_tmp_1 = erg.get( new DataKey( new object[] { "TRANSOM", ints_col + b, ints_row_width } ) ) != null && erg.get( new DataKey( new object[] { "TRANSOM", ints_col + b, ints_row_width, "AXIS" } ) ) == null ?
                  apply_offset( cellLight, 0.0, 0.0, 0.5 * twidth, 0.0, 0.5 * head_width ) : cellLight;

                VertexArray varr_tmp_2 = new VertexArray();
                erg.get( new object[] { "MULLION", ints_col + b, "AXIS" }, ref varr_tmp_2 );
                Point3dArray p3arr_tmp = varr_tmp_1.intersectWith( varr_tmp_2, VertexIntFlag.Extend );

                // The axis is split and each piece whose midpoint lies inside the light is
                // dropped; i2-- keeps the loop on the element shifted into place.
                varr_tmp_2 = Main.gVlSplit( varr_tmp_2, p3arr_tmp );
                for( int i2 = 0; i2 < varr_tmp_2.len(); i2 ++ )
                {
                  if( Main.gVlPtInside( varr_tmp_1, varr_tmp_2.getVertex( i2 ).mid() ) )
                  {
                    varr_tmp_2.remove( i2 -- );
                  }
                }
                erg.set( new object[] { "MULLION", ints_col + b, "AXIS" }, varr_tmp_2 );

                Vertex2Array v2larr_tmp_2 = new Vertex2Array();
                Vertex2Array v2larr_tmp_3 = new Vertex2Array();
                // VLL regions that cross the light or start inside it are replaced by their
                // difference with it, and the other regions are kept.
                erg.get( new object[] { "MULLION", ints_col + b, "VLL" }, ref v2larr_tmp_2 );
                for( int q = 0; q < v2larr_tmp_2.len(); q ++ )
                {
                  VertexArray ytmp = v2larr_tmp_2.getVertexArray( q );
                  if( ytmp.intersectWith( varr_tmp_1, VertexIntFlag.Extend ).len() > 0 || Main.gVlPtInside( varr_tmp_1, ytmp.getVertex( 0 ).p1 ) )
                  {
                    Vertex3Array v3arr_tmp_3 = new Vertex3Array();
                    Main.gRegionDiff( new Vertex2Array( ytmp ), new Vertex2Array( varr_tmp_1 ), ref v3arr_tmp_3 );

                    for( int w2 = 0; w2 < v3arr_tmp_3.len(); w2 ++ )
                    {
                      v2larr_tmp_3.append( v3arr_tmp_3.getVertex2Array( w2 ) );
                    }
                  }
                  else
                  {
                    v2larr_tmp_3.append( ytmp );
                  }
                }
                erg.set( new object[] { "MULLION", ints_col + b, "VLL" }, v2larr_tmp_3 );
              }
            }

            /*-------------------------------*/
            if( ! ( ver == 1 && hor == 1 ) )
            {
              // Covered interior transoms below t_idx_int are marked IS_TRANSOM 0, as in the FIELD
              // stage.
              for( int t = 0; t < hor; t ++ )
              {
                for( int u = 0; u < ver - 1; u ++ )
                {
                  if( ints_row + u < t_idx_int )
                  {
                    erg.set( new object[] { "TRANSOM", ints_col + t, ints_row + u, "IS_TRANSOM" }, 0 );
                  }
                }
              }
            }
          }
        }
      
        // Head wall spans use the knee wall key layout, but their second key is not used for
        // placement: the span is anchored to the head and starts ver - 1 transoms below t_idx_int.
        key.set( "HEADWALL" );
        DataItem item_knee_2 = obj.get( key );

        keys = new object[0];
        if( item_knee_2 != null && item_knee_2.isDir() )
        {
          item_knee_2.getKeyList( ref keys );
        }

        for( int i = 0; i < keys.Length; i ++ )
        {
          if( keys[i].GetType() != typeof( int ) )
          {
            continue;
          }

          int ints_col = (int)keys[i];
          key.set( keys[i] );
          DataItem item_col_2 = item_knee_2.get( key );

          if( item_col_2 == null || !item_col_2.isDir() )
          {
            continue;
          }

          object[] keys_2 = new object[0];
          item_col_2.getKeyList( ref keys_2 );

          for( int j = 0; j < keys_2.Length; j ++ )
          {
            if( keys_2[j].GetType() != typeof( int ) )
            {
              continue;
            }

            key.set( keys_2[j] );
            DataItem item_row_2 = item_col_2.get( key );
            if( item_row_2 == null || !item_row_2.isDir() )
            {
              continue;
            }

            int hor = 0;
            int ver = 0;

            item_row_2.get( "HOR", ref hor );
            item_row_2.get( "VER", ref ver );

            // Example: t_idx_int 3, ver 2 start the span at 2; ver 5 would give -1, which is
            // clamped to 0.
            int ints_row_width = Math.Max( t_idx_int - ( ver - 1 ), 0 );
            int ints_col_height = Math.Min( ints_col + hor, ints_number );

            // Same union and clearing as the other stages, but using the anchored index
            // ints_row_width for the second FIELD index.
            Vertex2Array v2larr_tmp = new Vertex2Array();
            for( int k = 0; k < hor; k ++ )
            {
              for( int l = 0; l < ver; l ++ )
              {
                VertexArray varr_tmp = new VertexArray();
                if( erg.get( new object[] { "FIELD", ints_col + k, ints_row_width + l, "VL" }, ref varr_tmp ) )
                {
                  if( v2larr_tmp.len() == 0 )
                  {
                    v2larr_tmp.append( varr_tmp );
                  }
                  else
                  {
                    Vertex3Array v3arr = new Vertex3Array();

                    if( Main.gRegionUnion( v2larr_tmp, new Vertex2Array( varr_tmp ), ref v3arr ) )
                    {
                      v2larr_tmp = v3arr.getVertex2Array( 0 );
                    }
                  }
                }
                erg.set( new object[] { "FIELD", ints_col + k, ints_row_width + l, "VL" }, null );
                erg.set( new object[] { "FIELD", ints_col + k, ints_row_width + l, "PX" }, null );
                erg.set( new object[] { "FIELD", ints_col + k, ints_row_width + l, "DLO" }, null );
                erg.set( new object[] { "FIELD", ints_col + k, ints_row_width + l, "PANEL" }, null );
              }
            }

            if( v2larr_tmp.len() > 0 && v2larr_tmp.getVertexArray( 0 ).len() > 0 )
            {
              VertexArray cellLight = v2larr_tmp.getVertexArray( 0 );
              cellLight = Main.gVlNormal( cellLight );

              erg.set( new object[] { "FIELD", ints_col, ints_row_width, "VL" }, cellLight );
              erg.set( new object[] { "FIELD", ints_col, ints_row_width, "PX" }, null );

              // doffset_head is the head counterpart of doffset_sill: half the head width plus the
              // inset with a head transom, then the head gap and deduction. It serves as the top
              // offset and as the final argument.
              double doffset_head = yn_head_inset ? 0.5 * head_width + head_inset : 0.0;
              doffset_head += gap_head + rec_head;

              // twidth is the width of the member below the span: transom ints_row_width - 1 when
              // the span starts above 0, otherwise the sill width.
              double twidth = 0.0;
              if( ints_row_width > 0 )
              {
                erg.get( new object[] { "TRANSOM", 0, (int)ints_row_width - 1, "WIDTH" }, ref twidth );
              }
              else
              {
                twidth = sill_width;
              }

              double dLeftWidth = 0.0;
              erg.get( new object[] { "MULLION", ints_col, "WIDTH" }, ref dLeftWidth );

              double dRightWidth = 0.0;
              erg.get( new object[] { "MULLION", ints_col_height, "WIDTH" }, ref dRightWidth );

              VertexArray dllOffset = apply_offset(
                cellLight,
                -0.50 * twidth,
                ints_col_height == ints_number ? 0.50 * dRightWidth + gap_right + rec_right : 0.0,
                doffset_head,
                ints_col == 0 ? 0.5 * dLeftWidth + gap_left + rec_left : 0.0,
                doffset_head
              );

              VertexArray panelOffset = apply_offset(
                cellLight,
                -0.5 * twidth,
                ints_col_height == ints_number ? 0.5 * dRightWidth + gap_right + rec_right : -0.5 * dRightWidth,
                doffset_head,
                ints_col == 0 ? 0.5 * dLeftWidth + gap_left + rec_left : -0.5 * dLeftWidth,
                doffset_head
              );

              cellLight = apply_offset(
                cellLight,
                -0.5 * twidth,
                0.5 * dRightWidth,
                doffset_head,
                0.5 * dLeftWidth,
                doffset_head
              );

              int[] cellij;

              // tmp_1 comes from the head wall covering ints_col - 1, looked up from row
              // t_idx_int; tmp_2 from a head wall starting at ints_col_height.
              int? tmp_1 = null;
              if( ints_col > 0 )
              {
                cellij = cpl_front_cell_base( obj, "HEADWALL", ints_col - 1, t_idx_int );
                if( cellij != null && cellij.Length > 0 )
                {
                  item_knee_2.get( new object[] { cellij[0], 0, "VER" }, ref tmp_1 );
                }
              }
              int? tmp_2 = null;
              item_knee_2.get( new object[] { ints_col_height, 0, "VER" }, ref tmp_2 );

              // A positive ROUGH/HEIGHT replaces the end y of each neighbouring mullion AXIS0
              // before it is thickened; 0.0 leaves AXIS0 unchanged.
              double headheight = 0.0;
              obj.lobjGet( new object[] { "ROUGH", "HEIGHT" }, ref headheight );
              if( tmp_1 != null )
              {
                Vertex vtmp = new Vertex();
                if( erg.get( new object[] { "MULLION", ints_col, "AXIS0" }, ref vtmp ) )
                {
                  if( headheight > 0.0 )
                  {
                    vtmp.p2.y = headheight;
                  }
                  Vertex2Array v2larr_tmp_4 = Main.gVlThick( new VertexArray( vtmp ), dLeftWidth );
                  Vertex3Array v3arr_tmp_2 = new Vertex3Array();
                  if( Main.gRegionSect( v2larr_tmp_4, new Vertex2Array( dllOffset ), ref v3arr_tmp_2 ) && v3arr_tmp_2.len() > 0 )
                  {
                    VertexArray varr_tmp_2 = v3arr_tmp_2.getVertex2Array( 0 ).getVertexArray( 0 );
                    // Against a shorter neighbour that is no taller than t_idx_int, the piece is
                    // cut at transom t_idx_int - tmp_1, raised by half its WIDTH and reversed.
                    // This works on the opposite side from the knee wall case. Example: t_idx_int
                    // 3, tmp_1 1 use transom 2.
                    if( tmp_1 < ver && tmp_1 <= t_idx_int )
                    {
                      if( erg.get( new object[] { "TRANSOM", ints_col, t_idx_int - (int) tmp_1, "AXIS0" }, ref vtmp ) )
                      {
                        double dtmp = 0.0;
                        erg.get( new object[] { "TRANSOM", ints_col, t_idx_int - (int) tmp_1, "WIDTH" }, ref dtmp );
                        vtmp.p1.y += 0.5 * dtmp;
                        vtmp.p2.y += 0.5 * dtmp;
                        vtmp.revert();
                        varr_tmp_2 = Main.gRegionSlice( v3arr_tmp_2.getVertex2Array( 0 ), vtmp ).getVertexArray( 0 );
                      }
                    }

                    v3arr_tmp_2 = new Vertex3Array();
                    if( Main.gRegionUnion( new Vertex2Array( panelOffset ), new Vertex2Array( varr_tmp_2 ), ref v3arr_tmp_2 ) && v3arr_tmp_2.len() > 0 )
                    {
                      panelOffset = v3arr_tmp_2.getVertex2Array( 0 ).getVertexArray( 0 );
                    }
                  }
                }
              }

              // Mirror for the mullion at ints_col_height, with transom row ints_col_height - 1.
              if( tmp_2 != null )
              {
                Vertex vtmp = new Vertex();
                if( erg.get( new object[] { "MULLION", ints_col_height, "AXIS0" }, ref vtmp ) )
                {
                  if( headheight > 0.0 )
                  {
                    vtmp.p2.y = headheight;
                  }
                  Vertex2Array v2larr_tmp_4 = Main.gVlThick( new VertexArray( vtmp ), dRightWidth );
                  Vertex3Array v3arr_tmp_2 = new Vertex3Array();
                  if( Main.gRegionSect( v2larr_tmp_4, new Vertex2Array( dllOffset ), ref v3arr_tmp_2 ) && v3arr_tmp_2.len() > 0 )
                  {
                    VertexArray varr_tmp_2 = v3arr_tmp_2.getVertex2Array( 0 ).getVertexArray( 0 );
                    if( tmp_2 < ver && tmp_2 <= t_idx_int )
                    {
                      if( erg.get( new object[] { "TRANSOM", ints_col_height - 1, t_idx_int - (int) tmp_2, "AXIS0" }, ref vtmp ) )
                      {
                        double dtmp = 0.0;
                        erg.get( new object[] { "TRANSOM", ints_col_height - 1, t_idx_int - (int) tmp_2, "WIDTH" }, ref dtmp );
                        vtmp.p1.y += 0.5 * dtmp;
                        vtmp.p2.y += 0.5 * dtmp;
                        vtmp.revert();
                        varr_tmp_2 = Main.gRegionSlice( v3arr_tmp_2.getVertex2Array( 0 ), vtmp ).getVertexArray( 0 );
                      }
                    }

                    v3arr_tmp_2 = new Vertex3Array();
                    if( Main.gRegionUnion( new Vertex2Array( panelOffset ), new Vertex2Array( varr_tmp_2 ), ref v3arr_tmp_2 ) && v3arr_tmp_2.len() > 0 )
                    {
                      panelOffset = v3arr_tmp_2.getVertex2Array( 0 ).getVertexArray( 0 );
                    }
                  }
                }
              }

              // As with knee walls, DLO stores the widened panel shape at the anchored cell.
              erg.set( new object[] { "FIELD", ints_col, ints_row_width, "DLO" }, panelOffset );

              // The same begin and end rule as the knee wall stage picks which bounding mullions
              // are trimmed.
              int index_begin = ints_col == 0 || tmp_1 != null && tmp_1 > ver ? 0 : 1;
              int index_end = ints_col_height == ints_number || tmp_2 != null && tmp_2 >= ver ? hor : hor - 1;

              for( int b = index_begin; b <= index_end; b++ )
              {
                // If the transom just below the span exists without an AXIS, the light is grown on
                // the sill side by half twidth before trimming.
                VertexArray varr_tmp_1 = erg.get( new DataKey( new object[] { "TRANSOM", ints_col + b, ints_row_width - 1 } ) ) != null && erg.get( new DataKey( new object[] { "TRANSOM", ints_col + b, ints_row_width - 1, "AXIS" } ) ) == null ?
                  apply_offset( cellLight, 0.5 * twidth, 0.0, 0.0, 0.0, 0.0 ) : cellLight;

                VertexArray varr_tmp_2 = new VertexArray();
                erg.get( new object[] { "MULLION", ints_col + b, "AXIS" }, ref varr_tmp_2 );

                Point3dArray p3arr_tmp = varr_tmp_1.intersectWith( varr_tmp_2, VertexIntFlag.Extend );
                varr_tmp_2 = Main.gVlSplit( varr_tmp_2, p3arr_tmp );

                for( int i2 = 0; i2 < varr_tmp_2.len(); i2 ++ )
                {
                  if( Main.gVlPtInside( varr_tmp_1, varr_tmp_2.getVertex( i2 ).mid() ) )
                  {
                    varr_tmp_2.remove( i2 -- );
                  }
                }
                erg.set( new object[] { "MULLION", ints_col + b, "AXIS" }, varr_tmp_2 );

                Vertex2Array v2larr_tmp_2 = new Vertex2Array();
                Vertex2Array v2larr_tmp_3 = new Vertex2Array();
                erg.get( new object[] { "MULLION", ints_col + b, "VLL" }, ref v2larr_tmp_2 );
                for( int q = 0; q < v2larr_tmp_2.len(); q ++ )
                {
                  VertexArray ytmp = v2larr_tmp_2.getVertexArray( q );
                  if( ytmp.intersectWith( varr_tmp_1, VertexIntFlag.Extend ).len() > 0 || Main.gVlPtInside( varr_tmp_1, ytmp.getVertex( 0 ).p1 ) )
                  {
                    Vertex3Array v3arr_tmp_3 = new Vertex3Array();
                    Main.gRegionDiff( new Vertex2Array( ytmp ), new Vertex2Array( varr_tmp_1 ), ref v3arr_tmp_3 );

                    for( int w2 = 0; w2 < v3arr_tmp_3.len(); w2 ++ )
                    {
                      v2larr_tmp_3.append( v3arr_tmp_3.getVertex2Array( w2 ) );
                    }
                  }
                  else
                  {
                    v2larr_tmp_3.append( ytmp );
                  }
                }
                erg.set( new object[] { "MULLION", ints_col + b, "VLL" }, v2larr_tmp_3 );
              }
            }

            /*-------------------------------*/
            if( ! ( ver == 1 && hor == 1 ) )
            {
              // Marks the covered transoms from ints_row_width upward with IS_TRANSOM 0; ver 2
              // marks only the transom at ints_row_width.
              for( int t = 0; t < hor; t ++ )
              {
                for( int u = 0; u < ver - 1; u ++ )
                {
                  if( (int)ints_row_width + u >= 0 )
                  {
                    erg.set( new object[] { "TRANSOM", ints_col + t, (int)ints_row_width + u, "IS_TRANSOM" }, 0 );
                  }
                }
              }
            }
          }
        }
      
        /*------------------------------------------*/
        if( yn_sill_inset )
        {
          // With a sill transom, the cells from cpl_front_cell_sill_not are handled. A store sill
          // is rebuilt as separate segments, and any other style only marks those SILL entries
          // IS_TRANSOM 0.
          ArrayList _cells = cpl_front_cell_sill_not( obj );
          if( _cells.Count > 0 )
          {
            if( is_sill_store )
            {
              VertexArray frame = new VertexArray();
              bool is_left = false;
              bool is_right = false;
              erg.get( new object[] { "FRAME", "VL" }, ref frame );
              obj.lobjGet( new object[] { "TRANSOM", "SILL", "MITRE", "LEFT" }, ref is_left );
              obj.lobjGet( new object[] { "TRANSOM", "SILL", "MITRE", "RIGHT" }, ref is_right );

              Vertex mitre_left = null;
              Vertex mitre_right = null;

              // The mitre vertices are computed from a frame copy offset by -sill_inset in its
              // first slot. They stay null for sides whose MITRE flag is off.
              VertexArray offside = new VertexArray( frame );
              offside.offset( new double [] { -sill_inset, 0.0, 0.0, 0.0 } );

              if( is_right )
              {
                cpl_front_sill_mitre( obj, offside, "RIGHT", ref mitre_right );
              }

              if( is_left )
              {
                cpl_front_sill_mitre( obj, offside, "LEFT", ref mitre_left );
              }

              key.set( "FIELD" );
              DataItem itemField = erg.get( key );

              keys = new object[0];

              if( itemField != null && itemField.isDir() )
              {
                itemField.getKeyList( ref keys );
              }

              // Each returned int[] segment is read as running from mullion seg[0] to mullion
              // seg[last] + 1. Example: {2, 3} gives l_left 2 and l_right 4.
              ArrayList segm = cpl_front_cell_segm( keys, _cells );

              Vertex axis0 = new Vertex();
              double width = 0.0;

              erg.get( new object[] { "SILL", 0, "AXIS0" }, ref axis0 );
              erg.get( new object[] { "SILL", 0, "WIDTH" }, ref width );

              // ltmp and rtmp are the two long edges of sill 0: its AXIS0 offset by half its WIDTH
              // to each side.
              Vertex ltmp = new Vertex( axis0 );
              Vertex rtmp = new Vertex( axis0 );
              ltmp.offset( - 0.5 * width );
              rtmp.offset(   0.5 * width );

              VertexArray new_axis = new VertexArray();
              Vertex2Array new_vll = new Vertex2Array();

              foreach( int[] seg in segm )
              {
                int l_left = seg[0];
                int l_right = seg[ seg.Length - 1 ] + 1;

                bool l_ext_l = false;
                bool l_ext_r = false;

                // l_ext_l and l_ext_r hold IS_EXTEND of the field cell just beyond each end of the
                // segment; at the frame ends they stay false.
                if( l_left > 0 )
                {
                  int[] cell1 = cpl_front_cell_base( obj, "FIELD", l_left - 1, 0 );
                  if( cell1.Length == 2 )
                  {
                    obj.lobjGet( new object[] { "FIELD", cell1[0], cell1[1], "IS_EXTEND" }, ref l_ext_l );
                  }
                }

                if( l_right < ints_number )
                {
                  int[] cell1 = cpl_front_cell_base( obj, "FIELD", l_right, 0 );
                  if( cell1.Length == 2 )
                  {
                    obj.lobjGet( new object[] { "FIELD", cell1[0], cell1[1], "IS_EXTEND" }, ref l_ext_r );
                  }
                }

                Vertex axis_l = new Vertex();
                Vertex axis_r = new Vertex();

                double width_l = 0.0;
                double width_r = 0.0;

                erg.get( new object[] { "MULLION", l_left, "AXIS0" }, ref axis_l );
                erg.get( new object[] { "MULLION", l_right, "AXIS0" }, ref axis_r );

                erg.get( new object[] { "MULLION", l_left, "WIDTH" }, ref width_l );
                erg.get( new object[] { "MULLION", l_right, "WIDTH" }, ref width_r );

                Vertex atmp_l = new Vertex( axis_l );
                Vertex atmp_r = new Vertex( axis_r );
                // Each end of the segment is bounded by a mullion face, normally -0.5 width on the
                // left and +0.5 on the right. Next to an extended cell the opposite face is taken.
                atmp_l.offset( l_ext_l ?   0.5 * width_l : - 0.5 * width_l );
                atmp_r.offset( l_ext_r ? - 0.5 * width_r :   0.5 * width_r );

                Point3d p0 = new Point3d();
                Point3d p1 = new Point3d();
                Point3d p2 = new Point3d();
                Point3d p3 = new Point3d();

                // The corners are the intersections of the two mullion faces with the two sill
                // edges, each searched near the face's start. Where intNear finds none, the face's
                // start point is used. The points p0 to p3 are then turned into an outline in that
                // order.
                if( !atmp_l.intNear( ltmp, atmp_l.p1, ref p0 ) )
                {
                  p0 = new Point3d( atmp_l.p1 );
                }
                if( !atmp_l.intNear( rtmp, atmp_l.p1, ref p1 ) )
                {
                  p1 = new Point3d( atmp_l.p1 );
                }
                if( !atmp_r.intNear( rtmp, atmp_r.p1, ref p2 ) )
                {
                  p2 = new Point3d( atmp_r.p1 );
                }
                if( !atmp_r.intNear( ltmp, atmp_r.p1, ref p3 ) )
                {
                  p3 = new Point3d( atmp_r.p1 );
                }

                Point3dArray p3arr = new Point3dArray();
                p3arr.append( p0 );
                p3arr.append( p1 );
                p3arr.append( p2 );
                p3arr.append( p3 );

                VertexArray varr = new VertexArray();
                varr.fromPoints( p3arr, true );
                // At frame ends with a mitre, the outline is cut with the reversed mitre vertex.
                if( l_left == 0 && mitre_left != null )
                {
                  varr = Main.gRegionSlice( new Vertex2Array( varr ), mitre_left.reverse() ).getVertexArray( 0 );
                }

                if( ints_number == l_right && mitre_right != null )
                {
                  varr = Main.gRegionSlice( new Vertex2Array( varr ), mitre_right.reverse() ).getVertexArray( 0 );
                }

                // The segment axis lies on sill AXIS0 between the mullion axes next to extended
                // cells, or between the offset faces elsewhere, with start points as the fallback.
                Vertex atmp = new Vertex( l_ext_l ? axis_l : atmp_l );
                Vertex btmp = new Vertex( l_ext_r ? axis_r : atmp_r );

                if( !atmp.intNear( axis0, atmp.p1, ref p0 ) )
                {
                  p0 = new Point3d( atmp.p1 );
                }
                if( !btmp.intNear( axis0, btmp.p1, ref p1 ) )
                {
                  p1 = new Point3d( btmp.p1 );
                }

                Vertex tva = new Vertex( p0, p1 );

                new_axis.append( tva );
                new_vll.append( varr );

                // new_axis collects one vertex per segment, so vertex 0 is the leftmost and the
                // last vertex the rightmost. Each end moves to a mitre only when there is exactly
                // one crossing with it.
                if( l_left == 0 && mitre_left != null )
                {
                  Point3dArray p3arr_tmp = new_axis.getVertex( 0 ).intersectWith( mitre_left, VertexIntFlag.Extend );
                  if( p3arr_tmp.len() == 1 )
                  {
                    new_axis.setStartPoint( p3arr_tmp.getPt( 0 ) );
                  }
                }

                if( ints_number == l_right && mitre_right != null )
                {
                  Point3dArray p3arr_tmp = new_axis.getVertex( new_axis.len() - 1 ).intersectWith( mitre_right, VertexIntFlag.Extend );
                  if( p3arr_tmp.len() == 1 )
                  {
                    new_axis.setEndPoint( p3arr_tmp.getPt( 0 ) );
                  }
                }
              }

              // Each ROUGH/SPLICE/SILL entry with a VX vertex splits the first VLL piece whose x
              // extents strictly contain VX's start x. The axis is split where it crosses VX, and
              // the piece becomes two slices, one for each side. At most one piece is split per
              // splice.
              DataItem items_break = erg.get( new DataKey( new object[] { "ROUGH", "SPLICE", "SILL" } ) );
              keys = new object[0];

              if( items_break != null && items_break.isDir() )
              {
                items_break.getKeyList( ref keys );
              }

              for( int i = 0; i < keys.Length; i ++ )
              {
                Vertex vtmp = new Vertex();
                if( erg.get( new object[] { "ROUGH", "SPLICE", "SILL", keys[i], "VX" }, ref vtmp ) )
                {
                  for( int l = 0; l < new_vll.len(); l ++ )
                  {
                    Point3d p0_2 = new Point3d();
                    Point3d p1_2 = new Point3d();
                    new_vll.getVertexArray( l ).extents( ref p0_2, ref p1_2 );
                    if( p0_2.x < vtmp.p1.x && vtmp.p1.x < p1_2.x )
                    {
                      Point3dArray p3_arr_loc = new_axis.intersectWith( new VertexArray( vtmp ), VertexIntFlag.Extend );
                      new_axis = Main.gVlSplit( new_axis, p3_arr_loc );
                      Vertex2Array v2arr = new Vertex2Array( new_vll.getVertexArray( l ) );

                      new_vll.setVertexArrayAt( l, Main.gRegionSlice(v2arr, vtmp.reverse()).getVertexArray(0) );
                      new_vll.insertAt( l + 1, Main.gRegionSlice( v2arr, vtmp ).getVertexArray( 0 ) );
                      break;
                    }
                  }
                }
              }

              // The rebuilt sill replaces AXIS and VLL of SILL 0, and its IS_TRANSOM is cleared to
              // null rather than set to 0.
              erg.set( new object[] { "SILL", 0, "AXIS" }, new_axis );
              erg.set( new object[] { "SILL", 0, "VLL" }, new_vll );
              erg.set( new object[] { "SILL", 0, "IS_TRANSOM" }, null );
            }
            else
            {
              // A non-store sill only marks each listed index with SILL/i/IS_TRANSOM 0.
              foreach( int i in _cells )
              {
                erg.set( new object[] { "SILL", i, "IS_TRANSOM" }, 0 );
              }
            }
          }
        }

        /*------------------------------------------*/
        if( yn_head_inset )
        {
          // offside starts as the cell pairs from cpl_front_cell_head_not_plus. Each index from
          // cpl_front_cell_head_not then adds the cell covering it, unless that pair is already
          // present.
          ArrayList _cells_1 = cpl_front_cell_head_not( obj );
          int[][] offside = cpl_front_cell_head_not_plus( obj, erg );

          if( ( _cells_1.Count > 0 || offside.Length > 0 ) )
          {
            foreach( int i in _cells_1 )
            {
              int[] cellij = null;
              // A head wall covering index i gives its first index, with a second index recomputed
              // as its start transom max(t_idx_int - VER + 1, 0), where VER defaults to 1.
              // Example: t_idx_int 3, VER 2 give 2. Without a head wall, the FIELD cell at row
              // t_idx_int is used.
              int[] tmp = cpl_front_cell_base( obj, "HEADWALL", i, t_idx_int );
              cellij = tmp;
              if( tmp != null && cellij.Length == 2 )
              {
                int tmp_2 = 1;
                obj.lobjGet( new object[] { "HEADWALL", cellij[0], 0, "VER" }, ref tmp_2 );
                cellij[1] = Math.Max( t_idx_int - tmp_2 + 1, 0 );
              }
              else
              {
                cellij = cpl_front_cell_base( obj, "FIELD", i, t_idx_int );
              }

              if( cellij.Length == 2 && !CplArray.Contains( offside, cellij ) )
              {
                offside = CplArray.Append( offside, cellij );
              }
            }

            if( is_head_store )
            {
              VertexArray frame = new VertexArray();
              bool is_left = false;
              bool is_right = false;
              erg.get( new object[] { "FRAME", "VL" }, ref frame );
              obj.lobjGet( new object[] { "TRANSOM", "HEAD", "MITRE", "LEFT" }, ref is_left );
              obj.lobjGet( new object[] { "TRANSOM", "HEAD", "MITRE", "RIGHT" }, ref is_right );

              Vertex mitre_left = null;
              Vertex mitre_right = null;

              bool is_mitre_left = false;
              bool is_mitre_right = false;
              // Both mitres are computed from the unshifted frame. The MITRE flags or the returned
              // is_mitre_* flags decide later whether they are applied.
              cpl_front_head_mitre( obj, frame, "RIGHT", ref is_mitre_right, ref mitre_right );
              cpl_front_head_mitre( obj, frame, "LEFT", ref is_mitre_left, ref mitre_left );

              key.set( "FIELD" );
              DataItem itemField = erg.get( key );

              keys = new object[0];

              if( itemField != null && itemField.isDir() )
              {
                itemField.getKeyList( ref keys );
              }

              // Passing null makes the segments come from all FIELD keys of erg, without a
              // filtered cell list.
              ArrayList segm = cpl_front_cell_segm( keys, null );

              Vertex axis0 = new Vertex();
              VertexArray axis = new VertexArray();
              double width = 0.0;

              erg.get( new object[] { "HEAD", 0, "AXIS0" }, ref axis0 );
              erg.get( new object[] { "HEAD", 0, "AXIS" }, ref axis );
              erg.get( new object[] { "HEAD", 0, "WIDTH" }, ref width );

              // ltmp and rtmp start from vertex 0 of head AXIS, not from AXIS0, each shifted by
              // half the head width.
              Vertex ltmp = axis.getVertex( 0 );
              Vertex rtmp = axis.getVertex( 0 );
              ltmp.offset( - 0.5 * width );
              rtmp.offset(   0.5 * width );

              foreach( int[] seg in segm )
              {
                int l_left = (int)seg[0];
                int l_right = (int)seg[ seg.Length - 1 ] + 1;

                Vertex axis_l = new Vertex();
                Vertex axis_r = new Vertex();

                double width_l = 0.0;
                double width_r = 0.0;

                erg.get( new object[] { "MULLION", l_left, "AXIS0" }, ref axis_l );
                erg.get( new object[] { "MULLION", l_right, "AXIS0" }, ref axis_r );
                erg.get( new object[] { "MULLION", l_left, "WIDTH" }, ref width_l );
                erg.get( new object[] { "MULLION", l_right, "WIDTH" }, ref width_r );

                Vertex atmp_l = new Vertex( axis_l );
                Vertex atmp_r = new Vertex( axis_r );
                // Unlike the sill, the outer mullion faces are always used. Corners are searched
                // near each face's end point, and the fallback point differs per corner.
                atmp_l.offset( - 0.5 * width_l );
                atmp_r.offset(   0.5 * width_r );

                Point3d p0 = new Point3d();
                Point3d p1 = new Point3d();
                Point3d p2 = new Point3d();
                Point3d p3 = new Point3d();
                if( !atmp_l.intNear( ltmp, atmp_l.p2, ref p0 ) )
                {
                  p0 = new Point3d( atmp_l.p1 );
                }
                if( !atmp_l.intNear( rtmp, atmp_l.p2, ref p1 ) )
                {
                  p1 = new Point3d( rtmp.p1 );
                }
                if( !atmp_r.intNear( rtmp, atmp_r.p2, ref p2 ) )
                {
                  p2 = new Point3d( rtmp.p2 );
                }
                if( !atmp_r.intNear( ltmp, atmp_r.p2, ref p3 ) )
                {
                  p3 = new Point3d( atmp_r.p1 );
                }

                // The outline is made of four vertices: the ltmp edge from p0 to p3, a connector
                // to rtmp's end, the reversed rtmp edge, and a closing connector.
                VertexArray varr = new VertexArray();
                Vertex atmp = new Vertex( ltmp );
                Vertex rtmp2 = new Vertex( rtmp );

                atmp.setStartPoint( p0 );
                atmp.setEndPoint( p3 );
                rtmp2.setStartPoint( p1 );
                rtmp2.setEndPoint( p2 );

                varr.append( atmp );
                varr.append( new Vertex( atmp.p2, rtmp2.p2 ) );
                varr.append( rtmp2.reverse() );
                varr.append( new Vertex( rtmp2.p1, atmp.p1 ) );

                if( l_left == 0 && ( is_left || is_mitre_left ) && mitre_left != null )
                {
                  varr = Main.gRegionSlice( new Vertex2Array( varr ), mitre_left.reverse() ).getVertexArray( 0 );
                }
                if( ints_number == l_right && ( is_right || is_mitre_right ) && mitre_right != null )
                {
                  varr = Main.gRegionSlice( new Vertex2Array( varr ), mitre_right.reverse() ).getVertexArray( 0 );
                }

                // atmp2 is head AXIS0 clipped to the two mullion faces, with AXIS0's own ends as
                // the fallback. It becomes the segment's AXIS0 and is used to place splice splits.
                if( !atmp_l.intNear( axis0, atmp_l.p2, ref p0 ) )
                {
                  p0 = new Point3d( axis0.p1 );
                }
                if( !atmp_r.intNear( axis0, atmp_r.p2, ref p1 ) )
                {
                  p1 = new Point3d( axis0.p2 );
                }

                Vertex atmp2 = new Vertex( p0, p1 );

                // The segment's AXIS starts as vertex 0 of head AXIS, clipped the same way.
                Vertex new_axis0 = axis.getVertex( 0 );

                if( !atmp_l.intNear( new_axis0, atmp_l.p2, ref p0 ) )
                {
                  p0 = new Point3d( new_axis0.p1 );
                }
                if( !atmp_r.intNear( new_axis0, atmp_r.p2, ref p1 ) )
                {
                  p1 = new Point3d( new_axis0.p2 );
                }

                new_axis0.setStartPoint( p0 );
                new_axis0.setEndPoint( p1 );

                VertexArray new_axis = new VertexArray( new_axis0 );
                Vertex2Array new_vll = new Vertex2Array( varr );

                // Each offside cell with a DLO cuts into this segment. Its DLO is widened by the
                // outer mullion width at frame ends, or by the next mullion's width when the
                // following cell is also listed. It is then subtracted from every VLL region, and
                // axis pieces inside it are dropped.
                for( int i = 0; i < offside.Length; i ++ )
                {
                  int r0 = (int)offside[ i ][0];
                  int c0 = (int)offside[ i ][1];

                  VertexArray v0 = new VertexArray();

                  if( erg.get( new object[] { "FIELD", r0, c0, "DLO" }, ref v0 ) && v0.len() > 0 )
                  {
                    int h0 = 1;
                    int v = 1;

                    // HOR and VER fall back to the HEADWALL entry when the FIELD cell has none;
                    // both default to 1.
                    if( !obj.lobjGet( new object[] { "FIELD", r0, c0, "HOR" }, ref h0 ) )
                    {
                      obj.lobjGet( new object[] { "HEADWALL", r0, 0, "HOR" }, ref h0 );
                    }

                    if( !obj.lobjGet( new object[] { "FIELD", r0, c0, "VER" }, ref v ) )
                    {
                      obj.lobjGet( new object[] { "HEADWALL", r0, 0, "VER" }, ref v );
                    }

                    // r1 is the last first-index position the cell covers. Example: r0 2, HOR 2
                    // give 3.
                    int r1 = (int)r0 + h0 - 1;

                    VertexArray v1 = new VertexArray();
                    if( erg.get( new object[] { "FIELD", r0, c0, "DLO" }, ref v1 ) && v1.len() > 0 )
                    {
                      if( r0 == 0 )
                      {
                        v1 = apply_offset( v1, 0.0, 0.0, 0.0, width_l, 0.0 );
                      }

                      if( r1 >= ints_number - 1 )
                      {
                        v1 = apply_offset( v1, 0.0, width_r, 0.0, 0.0, 0.0 );
                      }
                      else if( _cells_1.Contains( r1 + 1 ) || CplArray.Contains( offside, new int[] { r1 + 1, c0 } ) )
                      {
                        double tmp = 0;
                        erg.get( new object[] { "MULLION", (int)r1 + 1, "WIDTH" }, ref tmp );
                        v1 = apply_offset( v1, 0.0, tmp, 0.0, 0.0, 0.0 );
                      }

                      if( new_vll.len() > 0 )
                      {
                        Vertex2Array v2arr_2 = new Vertex2Array();
                        for( int idx = 0; idx < new_vll.len(); idx ++ )
                        {
                          VertexArray varr_tmp = new_vll.getVertexArray( idx );
                          Vertex3Array v3arr = new Vertex3Array();
                          // When gRegionDiff reports failure, the region is kept whole; otherwise
                          // the first ring of each result piece is kept.
                          if( Main.gRegionDiff( new Vertex2Array( varr_tmp ), new Vertex2Array( v1 ), ref v3arr ) )
                          {
                            for( int v3 = 0; v3 < v3arr.len(); v3 ++ )
                            {
                              v2arr_2.append( v3arr.getVertex2Array( v3 ).getVertexArray( 0 ) );
                            }
                          }
                          else
                          {
                            v2arr_2.append( varr_tmp );
                          }
                        }
                        new_vll = v2arr_2;
                      }

                      if( new_axis.len() > 0 )
                      {
                        // The axis is broken at its crossings with the widened DLO, and with no
                        // crossing each vertex stays whole. Pieces whose midpoint lies inside the
                        // DLO are discarded.
                        Point3dArray p3arr_tmp = new_axis.intersectWith( v1, VertexIntFlag.Extend );

                        /*------------------------------------------*/
                        VertexArray varr_2 = new VertexArray();
                        for( int l = 0; l < new_axis.len(); l ++ )
                        {
                          Vertex2Array v2tmp = new Vertex2Array();
                          if( p3arr_tmp.len() > 0 )
                          {
                            v2tmp = Main.gVlBreak(
                              new VertexArray( new_axis.getVertex( l ) ),
                              p3arr_tmp
                            );
                          }
                          else
                          {
                            v2tmp = new Vertex2Array(
                              new VertexArray( new_axis.getVertex( l ) ) );
                          }

                          for( int v2x = 0; v2x < v2tmp.len(); v2x ++ )
                          {
                            if( !Main.gVlPtInside( v1, v2tmp.getVertexArray( v2x ).getVertex( 0 ).mid() ) )
                            {
                              varr_2.append( v2tmp.getVertexArray( v2x ).getVertex( 0 ) );
                            }
                          }
                        }
                        new_axis = varr_2;
                      }
                    }
                  }
                }

                // A head splice VX that crosses the axis exactly once is rotated about that point
                // by the wTan value of the first axis vertex. It then splits the first VLL region
                // it crosses, and the axis is split where VX meets atmp2.
                DataItem items_break = erg.get( new DataKey( new object[] { "ROUGH", "SPLICE", "HEAD" } ) );
                keys = new object[0];

                if( items_break != null && items_break.isDir() )
                {
                  items_break.getKeyList( ref keys );
                }

                for( int i = 0; i < keys.Length; i ++ )
                {
                  Vertex vtmp = new Vertex();
                  if( erg.get( new object[] { "ROUGH", "SPLICE", "HEAD", keys[i], "VX" }, ref vtmp ) )
                  {
                    Point3dArray p3arr_tmp = new_axis.intersectWith( new VertexArray( vtmp ), VertexIntFlag.Extend );
                    if( p3arr_tmp.len() == 1 )
                    {
                      double d = new_axis.getVertex( 0 ).wTan( p3arr_tmp.getPt( 0 ) );
                      vtmp.rotate( d, p3arr_tmp.getPt( 0 ) );

                      for( int j = 0; j < new_vll.len(); j ++ )
                      {
                        if( new_vll.getVertexArray( j ).intersectWith( new VertexArray( vtmp ), VertexIntFlag.Extend ).len() > 0 )
                        {
                          Point3dArray p3arr_local = atmp2.intersectWith( vtmp, VertexIntFlag.Extend );
                          new_axis = Main.gVlSplit( new_axis, p3arr_local );
                          Vertex2Array v2_tmp = new Vertex2Array( new_vll.getVertexArray( j ) );

                          new_vll.setVertexArrayAt( j, Main.gRegionSlice( v2_tmp, vtmp.reverse() ).getVertexArray( 0 ) );
                          new_vll.insertAt( j + 1, Main.gRegionSlice( v2_tmp, vtmp ).getVertexArray( 0 ) );
                          break;
                        }
                      }
                    }
                  }
                }

                // At mitred frame ends, the axis end moves to a single crossing with the mitre;
                // zero or several crossings leave it in place.
                if( l_left == 0 && ( is_left || is_mitre_left ) && mitre_left != null )
                {
                  Point3dArray p3arr_tmp = new_axis.getVertex( 0 ).intersectWith( mitre_left, VertexIntFlag.Extend );
                  if( p3arr_tmp.len() == 1 )
                  {
                    new_axis.setStartPoint( p3arr_tmp.getPt( 0 ) );
                  }
                }

                if( ints_number == l_right && ( is_right || is_mitre_right ) && mitre_right != null )
                {
                  Point3dArray p3arr_tmp = new_axis.getVertex( new_axis.len() - 1 ).intersectWith( mitre_right, VertexIntFlag.Extend );
                  if( p3arr_tmp.len() == 1 )
                  {
                    new_axis.setEndPoint( p3arr_tmp.getPt( 0 ) );
                  }
                }

                // HEAD l_left is first set to the item found at HEAD 0 and then given this
                // segment's AXIS, AXIS0 and VLL, so for l_left 0 it overwrites HEAD 0 itself.
                // IS_TRANSOM is cleared, and set to 0 when both AXIS and VLL are empty.
                key.set( new object[] { "HEAD", 0 } );
                erg.set( new object[] { "HEAD", l_left }, erg.get( key ) );
                erg.set( new object[] { "HEAD", l_left, "AXIS" }, new_axis );
                erg.set( new object[] { "HEAD", l_left, "AXIS0" }, atmp2 );
                erg.set( new object[] { "HEAD", l_left, "VLL" }, new_vll );
                erg.set( new object[] { "HEAD", l_left, "IS_TRANSOM" }, null );

                if( new_vll.len() == 0 && new_axis.len() == 0 )
                {
                  erg.set( new object[] { "HEAD", l_left, "IS_TRANSOM" }, 0 );
                }
              }
            }
            else
            {
              // For a non-store head, each HEAD entry z that an offside cell spans loses the part
              // of its VLL covered by the cell's DLO and the part of its AXIS inside the cell's
              // VL.
              for( int q = 0; q < offside.Length; q ++ )
              {
                int r0 = (int) offside[ q ][0];
                int c0 = (int) offside[ q ][1];

                int h0 = 1;
                int v = 1;

                if( !obj.lobjGet( new object[] { "FIELD", r0, c0, "HOR" }, ref h0 ) )
                {
                  obj.lobjGet( new object[] { "HEADWALL", r0, 0, "HOR" }, ref h0 );
                }

                if( !obj.lobjGet( new object[] { "FIELD", r0, c0, "VER" }, ref v ) )
                {
                  obj.lobjGet( new object[] { "HEADWALL", r0, 0, "VER" }, ref v );
                }

                // _v is the cell's top transom index. Example: c0 1, VER 2 give 2. The WIDTH of
                // TRANSOM z/_v is read only while _v is below t_idx_int.
                int _v = c0 + v - 1;

                for( int z = r0; z <= r0 + h0 - 1; z ++ )
                {
                  Vertex2Array v2arr_tl = new Vertex2Array();
                  if( erg.get( new object[] { "HEAD", z, "VLL" }, ref v2arr_tl ) && v2arr_tl.len() > 0 )
                  {
                    VertexArray v0_tmp = new VertexArray();
                    if( erg.get( new object[] { "FIELD", r0, c0, "DLO" }, ref v0_tmp ) && v0_tmp.len() > 0 )
                    {
                      double tmp = 0.0;
                      double tmp_2 = 0.0;

                      // DLO is widened by mullion 0's width only for a cell at the left frame end,
                      // and by mullion ints_number's width only when the cell reaches the right
                      // end.
                      if( r0 <= 0 )
                      {
                        erg.get( new object[] { "MULLION", 0, "WIDTH" }, ref tmp );
                      }

                      if( r0 + h0 >= ints_number )
                      {
                        erg.get( new object[] { "MULLION", ints_number, "WIDTH" }, ref tmp_2 );
                      }

                      v0_tmp = apply_offset( v0_tmp, 0.0, tmp_2, 0.0, tmp, 0.0 );

                      Vertex2Array v2arr_2 = new Vertex2Array();
                      for( int w = 0; w < v2arr_tl.len(); w ++ )
                      {
                        VertexArray varr = v2arr_tl.getVertexArray( w );
                        Vertex3Array v3arr = new Vertex3Array();
                        if( Main.gRegionDiff( new Vertex2Array(varr), new Vertex2Array(v0_tmp), ref v3arr ) )
                        {
                          for( int v3 = 0; v3 < v3arr.len(); v3 ++ )
                          {
                            v2arr_2.append( v3arr.getVertex2Array( v3 ).getVertexArray( 0 ) );
                          }
                        }
                        else
                        {
                          v2arr_2.append( varr );
                        }
                      }
                      v2arr_tl = v2arr_2;
                    }
                  }

                  VertexArray va_tmp = new VertexArray();
                  if( erg.get( new object[] { "HEAD", z, "AXIS" }, ref va_tmp ) && va_tmp.len() > 0 )
                  {
                    VertexArray v0_tmp = new VertexArray();
                    if( erg.get( new object[] { "FIELD", r0, c0, "VL" }, ref v0_tmp ) && v0_tmp.len() > 0 )
                    {
                      double tmp = 0.0;
                      double tmp_2 = 0.0;
                      if( c0 - 1 >= 0 )
                      {
                        erg.get( new object[] { "TRANSOM", z, c0 - 1, "WIDTH" }, ref tmp );
                      }
                      if( _v < t_idx_int )
                      {
                        erg.get( new object[] { "TRANSOM", z, _v, "WIDTH" }, ref tmp_2 );
                      }

                      // The VL is offset by -0.5 times the widths of transoms c0 - 1 and _v on its
                      // sill and top sides before it trims the axis.
                      v0_tmp = apply_offset( v0_tmp, - 0.5 * tmp, 0.0, -0.5 * tmp_2, 0.0, 0.0 );

                      Point3dArray p3arr_tmp = va_tmp.intersectWith( v0_tmp, VertexIntFlag.Extend );
                      VertexArray varr = new VertexArray();
                      for( int w2 = 0; w2 < va_tmp.len(); w2 ++ )
                      {
                        Vertex2Array v2arr_tmp2 = new Vertex2Array();
                        if( p3arr_tmp.len() > 0 )
                        {
                          v2arr_tmp2 = Main.gVlBreak( new VertexArray( va_tmp.getVertex( w2 ) ), p3arr_tmp );
                        }
                        else
                        {
                          v2arr_tmp2 = new Vertex2Array( new VertexArray( va_tmp.getVertex( w2 ) ) );
                        }

                        for( int k = 0; k < v2arr_tmp2.len(); k ++ )
                        {
                          if( !Main.gVlPtInside( v0_tmp, v2arr_tmp2.getVertexArray( k ).getVertex( 0 ).mid() ) )
                          {
                            varr.append( v2arr_tmp2.getVertexArray( k ).getVertex( 0 ) );
                          }
                        }
                      }
                      va_tmp = varr;
                    }
                  }

                  // If either part survives, both are written back, even an empty one. If both are
                  // empty, HEAD z is marked IS_TRANSOM 0 and its stored VLL and AXIS stay as they
                  // were.
                  if( v2arr_tl.len() > 0 || va_tmp.len() > 0 )
                  {
                    erg.set( new object[] { "HEAD", z, "VLL" }, v2arr_tl );
                    erg.set( new object[] { "HEAD", z, "AXIS" }, va_tmp );
                  }
                  else
                  {
                    erg.set( new object[] { "HEAD", z, "IS_TRANSOM" }, 0 );
                  }
                }
              }
            }
          }
        }

        // The two correction calls run last, after all span and member geometry is in erg.
        cpl_front_mullion_head_korr( obj, ref erg );
        cpl_front_mullion_sill_korr( obj, ref erg );
      }
      #endregion
    }
  }
}
