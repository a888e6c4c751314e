/*
 * Builds the dialog's field data for one elevation element from its source definition. It fills
 * the shared static stores _fieldData, _field0Data, _treeData and _elemData, then returns the
 * element config regenerated from them. For each source it loads plain fields, frame parameters,
 * cut corners and the chosen variant's AXIS, SUB0 and SUB parameters. It calls itself again for
 * sub-elements that carry their own cut fields. It then updates DLO axes from the computed element
 * geometry. ath_elem_reset asks for confirmation, reloads the system parameters and clears the
 * stored object's NAME, ORDER, LABEL and OBJ before reinitialising.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SolriNia.Basics;
using Cpl_Net;

namespace SolriNia.Dialoge
{
	public partial class ElemDlg_Elevation : CplForm
	{
		
		/// <summary>
		/// Recursive calls pass a view of "0" or "1". Appending it to the stack key keeps the two
		/// cut fields of one sub-element under separate entries in _fieldData.
		/// </summary>
		public static DataItem cpl_elem_init_field( string[] stack, string source, string cvar = "", string view = "" )
		{
			var type = "ELEVATION";
			var name = cpl.lst_key( stack, "\\" );
			if ( view != null && view.Length > 0 ) name += view;

			// Clears only this element's entry before rebuilding it. Entries written by other
			// calls, including nested ones, stay in place.
			_fieldData.set( name, null );
			
			var key = new DataKey();
			if ( stack != null && stack.Length > 0 ) key.set( stack );
			
			// init tree
			{
				DataItem itm = null;
				if ( _treeData != null ) itm = _treeData.get( key );
				// Sets every non-empty child key under this stack node in the tree to null and
				// stores the tree again as the TREE attribute, so stale sub-elements from an
				// earlier init are dropped.
				if ( itm != null )
				{
					object[] lst = {};
					if ( itm != null ) itm.getKeyList( ref lst );
					lst = CplArray.Remove<object>( lst, "");
					foreach ( String key1 in lst )
					{
						_treeData.set( CplArray.Append<string>( stack, key1 ),  null );
						_elemData.att_set(  "TREE", _treeData );
					}
				}
			}

			// init field from source (get "TYPE" and other fields)
			var elems = Cpl_Net.Main.elemDir( new[] { type } );
			if ( elems == null ) elems = new object[] {};
			// The detailed init runs only when source is listed under ELEVATION. Otherwise the
			// else branch just marks this stack node with an empty tree leaf.
			if ( elems.Length > 0 && CplArray.Contains<object>( elems, source ) )
			{
				var fieldsOrg = new object[] {};
				_fieldData.set( new object[] { name, "OBJ" }, source );
				fieldsOrg = Cpl_Net.Main.elemDir( new[] { type, source, "FIELD", "0" } );
				if ( fieldsOrg == null ) fieldsOrg = new object[] {};
				if ( fieldsOrg != null && fieldsOrg.Length > 0 ) fieldsOrg = CplArray.Remove<object>( fieldsOrg, "FRAME" );

				// no0, val0 and val are declared outside the loop and are not reset per field.
				// Once TYPE or SYMBOL sets no0, later fields also use the val0 path until a CUT
				// field clears it. For fields TYPE then DEPTH, DEPTH is read through val0 with the
				// default 0.0.
				var no0 = false;
				object val0 = null;
				DataItem val = null;
				foreach ( String field in fieldsOrg )
				{
					if ( field == "TYPE" || field == "SYMBOL" )
					{
						val0 = "";
						no0 = true;
					}
					else if ( field == "DEPTH" || field == "VT" || field == "FB0" || field == "FB1" || field == "FB2" || field == "FB3" || field == "FB4" || field == "B0" || field == "B1" || field == "B2" || field == "B3" || field == "B4" || field == "LENGTH" )
						val0 = 0.0;
					else if ( field == "CUT" )
						no0 = false;
					
					// The value is taken from the cached _field0Data first.
					// cpl_elem_init_field_value is the fallback, and the field is written only if
					// one of the two succeeds.
					var done = false;
					if ( no0 )
						done = _field0Data.get( new object[] { source, field }, ref val0 );
					else {
						val = _field0Data.get( new object[] { source, field } );
						done = ( val != null );
					}
					if ( ! done )
					{
						if ( no0 )
							done = cpl_elem_init_field_value( new[] { source, "FIELD", "0", field }, ref val0 );
						else
							done = cpl_elem_init_field_value( new[] { source, "FIELD", "0", field }, ref val );
					}
					if ( done )
					{
						if ( no0 )
							_fieldData.set( new object[] { name, field }, val0);
						else
							_fieldData.set( new object[] { name, field }, val );
					}
				}

				// init field from source
				var frames = Cpl_Net.Main.elemDir( new[] { type, source, "FIELD", "0", "FRAME" } );
				if ( frames == null ) frames = new object[] {};
				foreach ( String frame in frames )
				{
					var params_ = Cpl_Net.Main.elemDir( new[] { type, source, "FIELD", "0", "FRAME", frame } );
					if ( params_ == null ) params_ = new object[] {};
					foreach ( String param in params_ )
					{
						// A frame parameter with no cached and no initial value is still written,
						// as null.
						var value = default( double? );
						if ( ! _field0Data.get( new object[] { source, "FRAME", frame, param }, ref value ) )
						{
							object _double = 0.0;
							if ( cpl_elem_init_field_value( new[] { source, "FIELD", "0", "FRAME", frame, param }, ref _double ) )
								value  = ( double? )_double;
						}
						_fieldData.set( new object[] { name, "FRAME", frame, param }, value );
					}
				}

				// TYPE, DUMMY and DOOR are read straight from the element definition and override
				// any value the field loop stored.
				var _type = "";
				if ( Cpl_Net.Main.elemGet( new object[] { "ELEVATION", source,  "", "TYPE" }, ref _type ) )
					_fieldData.set( new object[] { name, "TYPE" }, _type );
				var dummy = 0;
				if ( Cpl_Net.Main.elemGet( new object[] { "ELEVATION", source,  "", "DUMMY" }, ref dummy ) )
					_fieldData.set( new object[] { name, "DUMMY" }, dummy );
				var door = 0;
				if ( Cpl_Net.Main.elemGet( new object[] { "ELEVATION", source,  "", "DOOR" }, ref door ) )
					_fieldData.set( new object[] { name,  "DOOR" }, door );

				// The CUT corner of the CUT node is the default for all corners, and "G" is used
				// if it is absent. Any of CUT, TL, TR, BL, BR not yet set gets that value.
				var cut = "G";
				_fieldData.get( new object[] { name ,"CUT", "CUT" }, ref cut );
				foreach ( String key1 in new[] {  "CUT", "TL", "TR", "BL", "BR" } )
				{
					String  _cut = "";
					if ( ! _fieldData.get( new object[] { name, "CUT", key1 }, ref _cut ) )
						_fieldData.set( new object[] { name, "CUT", key1 }, cut );
				}

				// copy "FIELD"->"FIELD0" if not allready filled (eg. variant without source)
				if ( _fieldData.get( source ) == null )
				{
					var fieldItem = _fieldData.get( name );
					if ( fieldItem != null ) _field0Data.set( source, fieldItem );
				}

				// The empty-key leaf under the stack node records which field name belongs to this
				// tree position.
				_treeData.set( CplArray.Append<String>( stack, "" ), name );
				_elemData.att_set(  "TREE", _treeData );

				// look for variants
				var variants = cpl_elem_variants( source );
				if ( variants == null )
					variants = new DataItem();
				var lst = new object[] { };
				if ( variants != null ) variants.getKeyList( ref lst );
				lst = CplArray.Remove<object>( lst, "");

				// An unknown cvar falls back to the first non-empty variant key. If there are no
				// variants, cvar is kept as passed.
				if ( lst.Length > 0 && ! CplArray.Contains<object>( lst, cvar ) ) cvar = lst[ 0 ].ToString();
				var exists_sub = ( variants != null && variants.get( new object[] { cvar, "SUB" } ) != null );
				var exists_sub0 = ( variants != null && variants.get( new object[] { cvar, "SUB0" } ) != null );
				// Without a variant name, variant "0" is created and gets the definition's whole
				// AXIS and SUB nodes. A named variant with neither SUB nor SUB0 gets the
				// definition's SUB parameters one by one.
				if ( cvar == null || cvar.Length == 0 )
				{
					cvar = "0";
					variants.set( new object[] { cvar,  "AXIS" }, Cpl_Net.Main.elemGet( new object[] { "ELEVATION",  source,  "AXIS" } ) );
					variants.set( new object[] { cvar,  "SUB" }, Cpl_Net.Main.elemGet( new object[] { "ELEVATION",  source,  "SUB" } ) );
				}
				else if ( ! exists_sub && ! exists_sub0 )
				{
					var subs = Cpl_Net.Main.elemDir( new[] { "ELEVATION", source,  "SUB" } );
					if ( subs == null ) subs = new object[] {};
					foreach ( String param in subs )
						variants.set( new object[] { cvar,  "SUB", param }, Cpl_Net.Main.elemGet( new object[] { "ELEVATION",  source,  "SUB", param } ) );
				}
				else
				{
					if ( Cpl_Net.Main.elemGet( new object[] { "ELEVATION",  source,  "AXIS" } ) != null && Cpl_Net.Main.elemGet( new object[] { "ELEVATION",  source,  "SUB" } ) == null )
					{
						var axes = Cpl_Net.Main.elemDir( new[] { "ELEVATION",  source,  "AXIS" } );
						if ( axes == null ) axes = new object[] {};
						foreach ( String param in axes )
							variants.set( new object[] { cvar,  "AXIS", param }, Cpl_Net.Main.elemGet( new object[] { "ELEVATION",  source,  "AXIS", param } ) );
					}
				}
				// This runs whatever branch was taken above. When the definition has AXIS but no
				// SUB, its axis parameters are copied into the chosen variant, overwriting variant
				// values of the same key.
				if ( Cpl_Net.Main.elemGet( new object[] { "ELEVATION",  source,  "AXIS" } ) != null && Cpl_Net.Main.elemGet( new object[] { "ELEVATION",  source,  "SUB" } ) == null )
				{
					var axes = Cpl_Net.Main.elemDir( new[] { "ELEVATION",  source,  "AXIS" } );
					if ( axes == null ) axes = new object[] {};
					foreach ( String param in axes )
						variants.set( new object[] { cvar,  "AXIS", param }, Cpl_Net.Main.elemGet( new object[] { "ELEVATION",  source,  "AXIS", param } ) );
				}
				_fieldData.set( new object[] { name,  "VARIANT" }, cvar );

				// find not defined parameters in "AXIS" and "SUB"
				if ( cvar != null && cvar.Length > 0 )
				{
					DataItem object_variant = null;
					if ( variants != null ) object_variant = variants.get( new object[] { cvar, "AXIS" } );
					lst = new object[] { };
					if ( object_variant != null ) object_variant.getKeyList(  ref lst);
					lst = CplArray.Remove<object>( lst, "" );
					// Each listed axis parameter is written for every axis, as null when the
					// variant lacks it. ANGLE is converted with gRad, and VT, DEPTH, B0 and OFFSET
					// with cpl_elem_init_value.
					foreach ( String subVariant in lst)
					{
						foreach ( String param in  new[] {  "ANGLE", "DIVIDE", "VT", "DEPTH", "B0", "START", "END", "OFFSET", "DLO" } )
						{
							// The first get uses a string default and the second a double default.
							// Presumably each succeeds only when the stored type matches, so a
							// value that is neither ends as null.
							object value = "";
							if ( ! variants.get( new object[] { cvar, "AXIS", subVariant, param }, ref value ) )
							{
								value = 0.0;
								if ( ! variants.get( new object[] { cvar, "AXIS", subVariant, param }, ref value ) )
									value = null;
							}
							if ( value != null )
							{
								if ( param == "ANGLE" && value.GetType() == typeof( double ) ) value = Cpl_Net.Main.gRad( ( double )value ) ;
								else if ( value.GetType() == typeof( double ) && CplArray.Contains<string>( new[] { "VT", "DEPTH", "B0", "OFFSET" }, param ) ) value = cpl_elem_init_value( ( double )value );
							}
							_fieldData.set( new object[] { name,  "AXIS", subVariant, param }, value );
							// IS_DIV is copied only when the variant sets it explicitly to 0.
							var _is_div = 1;
							if ( variants.get( new object[] { cvar, "AXIS", subVariant, "IS_DIV" }, ref _is_div ) && _is_div == 0 )
								_fieldData.set( new object[] { name,  "AXIS", subVariant, "IS_DIV" }, 0 );
						}
					}
					if ( variants != null ) object_variant = variants.get( new object[] { cvar, "SUB0" } );
					lst = new object[] { };
					if ( object_variant != null ) object_variant.getKeyList( ref  lst );
					lst = CplArray.Remove<object>( lst, "");
					foreach ( String subVariant in lst)
					{
						if ( variants != null ) object_variant = variants.get( new object[] { cvar, "SUB0", subVariant } );
						var _lst = new object[] { };
						if ( object_variant != null ) object_variant.getKeyList( ref _lst );
						// Unlike AXIS, all SUB0 parameters present are copied. Every double except
						// ANGLE goes through cpl_elem_init_value.
						foreach ( String param in _lst )
						{
							object value = "";
							if ( ! variants.get( new object[] { cvar, "SUB0", subVariant, param }, ref value ) )
							{
								value = 0.0;
								if ( ! variants.get( new object[] { cvar, "SUB0", subVariant, param }, ref value ) )
									value = null;
							}
							if ( value != null )
							{
								if ( param == "ANGLE" && value.GetType() == typeof( double ) ) value = Cpl_Net.Main.gRad( ( double )value );
								else if ( value.GetType() == typeof( double ) ) value = cpl_elem_init_value( ( double )value );
							}
							_fieldData.set( new object[] { name,  "SUB0", subVariant, param }, value );
						}
					}
					if ( variants != null ) object_variant = variants.get( new object[] { cvar, "SUB" } );
					lst = new object[] { };
					if ( object_variant != null ) object_variant.getKeyList( ref  lst );
					lst = CplArray.Remove<object>( lst, "" );
					foreach ( String subVariant in lst)
					{
						if ( variants != null ) object_variant = variants.get( new object[] { cvar, "SUB", subVariant } );
						var _lst = new object[] { };
						if ( object_variant != null ) object_variant.getKeyList( ref _lst );
						// Same conversion as for SUB0.
						foreach ( String param in _lst)
						{
							object value = "";
							if ( ! variants.get( new object[] { cvar, "SUB", subVariant, param }, ref value ) )
							{
								value = 0.0;
								if ( ! variants.get( new object[] { cvar, "SUB", subVariant, param }, ref value ) )
									value = null;
							}
							if ( value != null )
							{
								if ( param == "ANGLE" && value.GetType() == typeof( double ) ) value = Cpl_Net.Main.gRad( ( double )value );
								else if ( value.GetType() == typeof( double ) ) value = cpl_elem_init_value( ( double )value );
							}
							_fieldData.set( new object[] { name,  "SUB", subVariant, param }, value );
						}

						// try to init cut field
						exists_sub = false;
						exists_sub0 = false;
						var has_cut_field = false;
						var _field = "";
						if ( _fieldData.get( new object[] { name , "SUB", subVariant , "FIELD" }, ref _field ) ) has_cut_field = true;
						if ( _fieldData.get( new object[] { name , "SUB", subVariant , "FIELD0" } ) != null) exists_sub = true;
						if ( _fieldData.get( new object[] { name , "SUB", subVariant , "FIELD1" } ) != null) exists_sub0 = true;

						// With both FIELD0 and FIELD1 present, each is initialised recursively
						// with its index as the view suffix. The order is 1-view, then view, so
						// the current view is handled last; for VIEW 0 the indices run 1 then 0.
						// Without a VIEW attribute nothing is initialised.
						if ( exists_sub && exists_sub0 )
						{
							int? _viewIdx = null;
							_elemData.att_get( "VIEW", ref _viewIdx );
							if ( _viewIdx.HasValue )
							{
								foreach ( var cut_idx in new[] {  1 - _viewIdx.Value, _viewIdx.Value } )
								{
									var cut_field = "FIELD" + cut_idx.ToString();
									_fieldData.get( new object[] { name, "SUB", subVariant, cut_field }, ref _field );
									cpl_elem_init_field( CplArray.Append<string>( stack, subVariant ), _field, "", cut_idx.ToString() );
								}
							}
						}
						else if ( has_cut_field && ! exists_sub && ! exists_sub0 )
						{
							cpl_elem_init_field( CplArray.Append<string>( stack, subVariant ), _field, "", "");
						}
					}
				}


				///// parallelization /////////////

				var axis_par = new string[] { };
				lst = new object[] { };
				if ( _fieldData != null ) _fieldData.getKeyList( ref lst, new object[] { name, "AXIS" } );
				// Axes whose DLO equals 1.0 are inserted at the front, so axis_par holds them in
				// reverse key order.
				foreach ( String key1 in lst)
				{
					var dlo = 0.0;
					if ( _fieldData.get( new object[] { name ,  "AXIS", key1,  "DLO" }, ref dlo) && dlo == 1.0)
					{
						axis_par = CplArray.InsertAt<string>( axis_par, 0, key1 );
					}
				}
				VertexArray vl_ref = null;
				if ( axis_par.Length > 0 )
				{
					// look for element in stack
					var data = new DataItem();
					var vv = new Vertex3ArrayEx();
					Ename orig = new Ename();
					var success = _elemData.att_get( "ORIG", ref orig );
					// For an existing object the element type or model decides the mode. Otherwise
					// the ELEVATIONTYPE setting does, with 1 meaning this mode.
					var isM2011 = false;
					if ( ! Ename.isNullOrEmpty( orig ) )
						isM2011 = ( cpl.elevationType( orig ) || cpl.elevationModel( orig ) );
					else {
						var _elevationType = 0;
						Cpl_Net.Main.cfgGet( "ELEVATIONTYPE", ref _elevationType );
						isM2011 = _elevationType == 1;
					}
					// In that mode the view is flipped, so view "1" gives flag 0. An empty view
					// counts as 0.
					var _view = view == "" ? 0 : System.Convert.ToInt32( view );
					var flag = isM2011 ? 1 - _view : _view;

					var _elemData_temp = _elemData.gen_from_cfg( true );
					_elemData_temp.set( "VIEW", flag );

					// The element is computed with the chosen view so its vertex lists can be
					// searched. If several entries carry this field's "FIELD\" label, the last one
					// wins as the reference list.
					Cpl_Net.Main.elemCalc( _elemData_temp, ref data, ref vv );
					var vl = "FIELD\\" + cpl.lst_key( stack, "\\" );
					vl_ref = null;
					for ( var inlevelIdx = 0; inlevelIdx < vv.len(); inlevelIdx++ )
					{
						var inlevel = vv.getVertex2ArrayEx( inlevelIdx );
						for ( var vlItemIdx = 0; vlItemIdx < inlevel.len(); vlItemIdx++ )
						{
							if ( inlevel.getVertexArrayEx( vlItemIdx ).getStr() == vl ) vl_ref = inlevel.getVertexArrayEx( vlItemIdx ).getVl();
						}
					}
				}
				// For each DLO axis with an ANGLE, the extent of the reference list along that
				// angle is computed, and the DLO is set from it together with the axis's parallel
				// data.
				foreach ( String axis in axis_par )
				{
					var parallel = cpl_elem_axis_parallel( _elemData.gen_from_cfg( true ), name, axis );
					double? angle = null;
					_fieldData.get( new object[] { name, "AXIS", axis, "ANGLE" }, ref angle );
					double? vl_ext = null;
					if ( angle.HasValue ) vl_ext = Cpl_Net.Main.gVlExtmaxX( vl_ref, angle.Value );
					if ( vl_ext.HasValue )
						Cpl_Net.Main.elemAxisDloSet( _elemData.gen_from_cfg( true ), name, vl_ext.Value, parallel, false );
				}
			}
			else
			{
				_treeData.set( CplArray.Append<string>( stack, "" ), "" );
				_elemData.att_set(  "TREE", _treeData );
			}
			
			// store field data into AttributeMgr
			if ( _fieldData.isDir() ) _elemData.att_set(  "FIELD", _fieldData );
			if ( _field0Data.isDir() ) _elemData.att_set(  "FIELD0", _field0Data );
			return _elemData.gen_from_cfg( true );
		}

		public static void ath_elem_reset()
		{
			var type = "ELEVATION";
			var elem = "*ELEM*";

			// The reset runs only when the user confirms with Yes.
			DialogResult hier_eingreifen;
			hier_eingreifen = MessageBox.Show(Cpl_Net.Main.getMsg("ATH_DRAW_020", "Alle Einstellungen zuruecksetzen"), "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

			if ( hier_eingreifen == DialogResult.Yes )
			{
				// backup of "VL" cause it's calculated from canvas
				var vl = new VertexArray();
				_elemData.att_get( "VL", ref vl );

				// get system parameter
				_elemData.gen_to_cfg( Cpl_Net.Main.elemUpd2011(), false );
				_elemData.att_set( "VL", vl );

				// clear element data
				var ename = new Ename();
				DtaFilePointer df = new DtaFilePointer();
				// The stored object is changed only when editObj yields one. Its NAME, ORDER and
				// LABEL are blanked and OBJ removed, CREATE and CHANGE get the current cdate, and
				// the file is closed before elemInit reinitialises.
				if ( Cpl_Net.Main.editObj( ref ename, "ELEM" ) )
				{
					df = DtaFilePointer.open( DtaType.kObjReg, DtaFilePointer.kReadWrite, ename );

					df.set(  new object[] { "", "NAME" }, "" );
					df.set(  new object[] { "", "ORDER" }, "" );
					df.set(  new object[] { "", "LABEL" }, "" );
					df.set(  new object[] { "", "OBJ" }, null );
					df.lobjSet( new object[] {  "", "CREATE"}, ( double )Cpl_Net.Main.acadGetVar( "cdate" ) );
					df.lobjSet( new object[] {  "", "CHANGE"}, ( double )Cpl_Net.Main.acadGetVar( "cdate" ) );
					DtaFilePointer.close( ref df );
				}

				Cpl_Net.Main.elemInit();
			}
		}
	}
}
