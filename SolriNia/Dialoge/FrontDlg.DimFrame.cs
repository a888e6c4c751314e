using System;
using System.Windows.Forms;
using SolriNia.Basics;
using CplNet = Cpl_Net;

using Cpl_Net;
using System.Linq;

namespace SolriNia.Dialoge
{
    /// <summary>
    ///  Dialog with helpers for front light dimensions
    /// </summary>
    public partial class FrontDlg: CplForm
    {
		/*! \brief 	sort the dimension filters of the front light
	              	into boxes per side
	 
	* \param DtaFilePointer& obj: input data tree
	* \return DataItem: filters per side and box 
	*/
		public static DataItem cpl_front_dim_sort(DtaFilePointer obj)
		{
			DataItem front_light = new DataItem();
			CplMap<string,int> dim_ptr = new CplMap<string,int>();
			int level = 0;
			// for querying the prod props
			DtaFilePointer prod = obj;

			// Level 1 gives DLO its own box after WIDTH; any other level shares box 0 and shifts
			// the later boxes down by one.
			prod.lobjGet(new [] {"SETTING","DIM","DLO","LEVEL"}, ref level );

			if( level == 1) {
				dim_ptr.Add( "WIDTH", 0 );
				dim_ptr.Add( "DLO"	, 1 );
				dim_ptr.Add( "AXIS", 2 );
				// AXRO shares the AXIS box.
				dim_ptr.Add( "AXRO", 2 );
				dim_ptr.Add( "FRAME"  , 3 );
				dim_ptr.Add( "RO"  , 4 );
			}
			else {
				dim_ptr.Add( "WIDTH", 0 );
				dim_ptr.Add( "DLO"	, 0 );
				dim_ptr.Add( "AXIS", 1 );
				dim_ptr.Add( "AXRO", 1 );
				dim_ptr.Add( "FRAME"  , 2 );
				dim_ptr.Add( "RO"  , 3 );
			}

			// imported dimensions
			string[] kvz = { "AXIS", "WIDTH", "DLO",  "RO", "FRAME", "AXRO" };
			foreach( var kvzi in kvz )
			{
				bool set = false;
				prod.lobjGet(new [] {"SETTING","DIM",kvzi,"MAKE"}, ref set );
				if( !set) continue;

				int ib = dim_ptr[ kvzi ];
				string[] sides = { "RIGHT","LEFT","TOP", "BOT" };
				foreach( var dd in sides)
				{
					bool vset = false;
					prod.lobjGet(new [] {"SETTING","DIM",kvzi,"SIDE",dd}, ref vset );
					if( !vset ) continue;

					// query the data and add filter name - insert to 0
					var filters = new string[] {};
					front_light.get( new object[] { dd, ib }, ref filters );

					// Each kind is inserted at the front, so a box lists its kinds in reverse
					// order of kvz.
					filters = CplArray.InsertAt( filters, 0, kvzi);

					// push back to data item
					front_light.set( new object[] { dd, ib }, filters);
				}
			}

			object[] refl = new object[0];
			front_light.getKeyList( ref refl );
			// Nothing was selected, so the outline calculations are skipped.
			if( refl.Length == 0 ) return front_light;

			// frame axr dims
			var outl 	= cpl_front_calc_outl( obj ,false);

			var frame 	= cpl_front_calc_frame( obj, outl);

			// Side order matches the offset order in cpl_front_calc_frame, so the side's index
			// picks the same edge in outl and frame.
			string[] sr = { "BOT" , "RIGHT" ,"TOP" ,"LEFT"};
			foreach( var ri in refl )
			{
				var dim = front_light.get( ri );
          		dim.sort();

          		// Box 3 holds the frame dimensions only at level 1; otherwise box 3 holds the RO
          		// entries and this removal still applies to them.
          		if( dim.get(2) != null && dim.get(3) != null )
          		{
          			int ib 	= CplArray.IndexOf(sr,(string)ri);

          			var dout 	= outl.getVertex(ib);
          			var frl 	= frame.getVertex(ib);

					// If the frame edge on this side equals the outer edge, with no gap or
					// deduction, box 3 would repeat box 2 and is dropped.
					if( 
					frl.p1.x 	== dout.p1.x 	&& frl.p1.y 	== dout.p1.y 	&& frl.p1.z == dout.p1.z
	 				&& frl.p2.x == dout.p2.x 	&& frl.p2.y == dout.p2.y 	&& frl.p2.z == dout.p2.z
					&& frl.bulg == dout.bulg
					) dim.set(3, null);
          		}

          		front_light.set(ri, dim);
			}

    		return front_light;
		}


		/*! \brief	 calc the frame outline 
	              	 from gap and deduction dimensions 
				    * \param DtaFilePointer obj
				    * \param VertexArray& outl
				    * \return	 VertexArray: frame outline*/
		public static VertexArray cpl_front_calc_frame( DtaFilePointer obj, VertexArray outl)
		{
		 double gap_head=0, gap_sill=0, gap_left=0, gap_right=0, 
		 	ded_head=0, ded_sill=0, ded_left=0, ded_right=0;
		 bool head=false, sill=false, left=false, right=false;

		 // Without data there is no frame, so an empty array is returned.
		 if( obj == null ) return new VertexArray(); 
		 // gap values
		 obj.lobjGet(new[] {"GAP","HEAD"}, ref gap_head);
		 obj.lobjGet(new[] {"GAP","SILL"}, ref gap_sill);
		 obj.lobjGet(new[] {"GAP","LEFT"}, ref gap_left);
		 obj.lobjGet(new[] {"GAP","RIGHT"}, ref gap_right);
		 
		 // deduction axis
		 obj.lobjGet(new[] {"RECEPTOR","HEAD","NBR"}, ref head);
		 obj.lobjGet(new[] {"RECEPTOR","SILL","NBR"}, ref sill);
		 obj.lobjGet(new[] {"RECEPTOR","LEFT","NBR"}, ref left);
		 obj.lobjGet(new[] {"RECEPTOR","RIGHT","NBR"}, ref right);
		 
		 // values of frame "DEDUCTION"
		 if( head) obj.lobjGet(new[] {"RECEPTOR","HEAD","DEDUCTION"}, ref ded_head);
		 if( sill) obj.lobjGet(new[] {"RECEPTOR","SILL","DEDUCTION"}, ref ded_sill);
		 if( left) obj.lobjGet(new[] {"RECEPTOR","LEFT","DEDUCTION"}, ref ded_left);
		 if( right) obj.lobjGet(new[] {"RECEPTOR","RIGHT","DEDUCTION"}, ref ded_right);

		 // offset bottom|right|top|left by gap and deduction
		 var frame = new VertexArray(outl);
		 // Negative offsets pull each edge inward, e.g. gap 5 plus deduction 10 moves the sill
		 // edge in by 15.
		 frame.offset( new double[] { -(gap_sill+ded_sill), -(gap_right+ded_right), 
		 	-(gap_head+ded_head),-(gap_left+ded_left) });

		 return frame;
		}
	}
}
