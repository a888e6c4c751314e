/*
 * Groups the panel outlines of a front into numbered types and writes tag data for them into the
 * result item. The tagging method reads infill names and panel objects from the file pointer and
 * the panel vertex arrays from the result under the same FIELD paths. A local DataItem collects
 * one entry per distinct outline for each infill name. Each entry gets a running tag, and the tags
 * are then written back to the field paths and into a per-panel table in the result.
 */
using SolriNia.Basics;
using Cpl_Net;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SolriNia {
	namespace Dialoge {

		public partial class FrontDlg : CplForm {


			/// <summary>
			/// Does nothing when either argument is null; otherwise it adds TAGGING/FIELD and
			/// TAGGING/PANEL branches to erg.
			/// </summary>
			public static void cpl_front_panel_tagging( DtaFilePointer obj, ref DataItem erg )
			{
				if( obj == null || erg == null ) { return; };

				DataItem data = new DataItem();
				// data maps infill name, then type index, to the keys VL, A, U, NBR, FORM, PANEL
				// and later TAG.
				DataItem field = obj.get( "FIELD" ); object[] dbl_field_keys = {}; if( field != null && field.isDir() ) { field.getKeyList( ref dbl_field_keys ); };

				for( int i_field = 0; i_field < dbl_field_keys.Length; i_field++ )
				{
					// Only integer keys are treated as field numbers; any other key is skipped,
					// and the infill level below does the same.
					if( ( typeof( int ) != dbl_field_keys[ i_field ].GetType() ) ) { continue; };
					int i_fields = (int)dbl_field_keys[ i_field ];

					DataItem field_i = field.get( i_fields );
					if( field_i == null || !field_i.isDir() ) { continue; };

					object[] dbl_field_infill_keys = {}; field_i.getKeyList( ref dbl_field_infill_keys );
					for( int i_field_infill = 0; i_field_infill < dbl_field_infill_keys.Length; i_field_infill++ )
					{
						if( ( typeof( int ) != dbl_field_infill_keys[ i_field_infill ].GetType() ) ) { continue; };
						int i_field_infillsrt = (int)dbl_field_infill_keys[ i_field_infill ];

						DataItem field_infill_i = field_i.get( i_field_infillsrt );
						if( field_infill_i == null || !field_infill_i.isDir() ) { continue; };

						string str_name = ""; VertexArray vl = new VertexArray();
						if( obj.get( new object[] { "FIELD", i_fields, i_field_infillsrt, "INFILL", "NAME" }, ref str_name ) && str_name.Length > 0 )
						{
							// A panel counts only if it has a non-empty infill name and a
							// non-empty PANEL outline at the same path in erg.
							if( erg.get( new object[] { "FIELD", i_fields, i_field_infillsrt, "PANEL" }, ref vl ) && vl.len() > 0 )
							{
								Point3d pt_ll = new Point3d(), pt_ur = new Point3d();
								// Shifts the outline so its lower-left extent sits at the origin,
								// so equal shapes at different positions compare as equal below.
								if( vl.extents( ref pt_ll, ref pt_ur ) ) { vl.move( pt_ll.asVector().scale( -1 ) ); };

								Ename panel = new Ename();
								obj.get( new object[] { "FIELD", i_fields, i_field_infillsrt, "INFILL", "OBJ" }, ref panel );

								// Reuses the index of the first stored outline under this name
								// that Main.gVlEqual reports as equal to this one.
								int? int_ind = null; object[] dbl_in_keys = {}; if( data.get( str_name ) != null && data.get( str_name ).isDir() ) { data.get( str_name ).getKeyList( ref dbl_in_keys ); };
								for( int i_data = 0; i_data < dbl_in_keys.Length; i_data++ )
								{
									if( ( typeof( int ) != dbl_in_keys[ i_data ].GetType() ) ) { continue; };
									VertexArray vl_gp = new VertexArray();
									if( data.get( new object[] { str_name, dbl_in_keys[ i_data ], "VL" }, ref vl_gp ) && vl_gp.len() > 0 )
									{
										if( Main.gVlEqual( vl, vl_gp ) ) { int_ind = (int)dbl_in_keys[ i_data ]; break; };
									};
								};
								if( !int_ind.HasValue ) // nchts gefunden
								{
									// No match: the new index is the largest integer key plus one,
									// so the first type under a name gets 0 and after keys 0 and 1
									// the next gets 2.
									int_ind = -1; for( int i_data = 0; i_data < dbl_in_keys.Length; i_data++ )
									{
										if( ( typeof( int ) != dbl_in_keys[ i_data ].GetType() ) ) { continue; };
										int i_ind = (int)dbl_in_keys[ i_data ];
										if( i_ind > int_ind ) { int_ind = (int)dbl_in_keys[ i_data ]; };
									};
									int_ind = int_ind + 1;

									// "(" is chosen when cpl.g_vl_bulgp holds, otherwise "/" when
									// cpl.g_vl_slantp holds, otherwise an empty string.
									string str_form = cpl.g_vl_bulgp( vl ) ? "(" : cpl.g_vl_slantp( vl ) ? "/" : "";
									// A stays null when the outline is empty or gPlStatics fails.
									double? dbl_A = null; if( vl.len() > 0 ) { Statics sts = new Statics(); Point3dArray pts = vl.pts( true, 0.01 ); if( Main.gPlStatics( pts, ref sts ) ) { dbl_A = sts.fl; }; };

									data.set( new object[] { str_name, int_ind, "VL" }, vl );
									data.set( new object[] { str_name, int_ind, "A" }, dbl_A );
									data.set( new object[] { str_name, int_ind, "U" }, vl.geomLength() );
									data.set( new object[] { str_name, int_ind, "NBR" }, 0 );
									data.set( new object[] { str_name, int_ind, "FORM" }, str_form );
									if( !Ename.isNullOrEmpty( panel ) ) { data.set( new object[] { str_name, int_ind, "PANEL" }, panel ); };
								};

								// NBR starts at 0 and counts every field position using this type,
								// new or reused.
								int i_nbr = 0; data.get( new object[] { str_name, int_ind, "NBR" }, ref i_nbr ); data.set( new object[] { str_name, int_ind, "NBR" }, i_nbr + 1 );
								string str_path = "FIELD " + i_fields + " " + i_field_infillsrt;
								// Each field position stores only the type index here; it is
								// turned into a tag further down.
								erg.set( new object[] { "TAGGING", "FIELD", str_name, str_path, "IDX" }, int_ind );
							};
						};
					};
				};

				// Stops before the tag numbering when no panel was recorded.
				if( erg.get( new object[] { "TAGGING", "FIELD" } ) == null ) { return; };

				string str_range = ""; obj.lobjGet( new object[] { "SETTING", "LDR", "PANEL", "RANGE" }, ref str_range );
				object[] str_fields = {}; data.getKeyList( ref str_fields ); System.Array.Sort( str_fields );
				int i_tag = 1; for( int i_fields = 0; i_fields < str_fields.Length; i_fields++ )
				{
					CplMap<double, List<object>> map = new CplMap<double, List<object>>();
					object[] allInds = {}; data.get( str_fields[ i_fields ] ).getKeyList( ref allInds );
					for( int i_ind = 0; i_ind < allInds.Length; i_ind++ )
					{
						double dbl_a = 0; data.get( new object[] { str_fields[ i_fields ], allInds[ i_ind ], "A" }, ref dbl_a );
						if( !map.ContainsKey( dbl_a ) ) { map.Add( dbl_a, new List<object>() ); };
						map[ dbl_a ].Add( allInds[ i_ind ] );
					};

					// With range "INFILL" numbering restarts at 1 for each name; otherwise it
					// continues, e.g. names with 3 and 2 types get 1–3 and 4–5.
					i_tag = ( str_range == "INFILL" ? 1 : i_tag );
					for( int i_map = 0; i_map < map.Count; i_map++ )
					{
						// Types are grouped by area A and tagged by walking map.Values from the
						// last group to the first, one increasing tag per type.
						for( int i_map_in = 0; i_map_in < map.Values[ map.Count - 1 - i_map ].Count; i_map_in++ )
						{
							data.set( new object[] { str_fields[ i_fields ], map.Values[ map.Count - 1 - i_map ][ i_map_in ], "TAG" }, i_tag++ );
						};
					};
				};

				object[] flds = {}; erg.get( new object[] { "TAGGING", "FIELD" } ).getKeyList( ref flds );
				for( int i_flds = 0; i_flds < flds.Length; i_flds++ )
				{
					object[] fidXXs = {}; erg.get( new object[] { "TAGGING", "FIELD", flds[ i_flds ] } ).getKeyList( ref fidXXs );
					for( int i_fidXX = 0; i_fidXX < fidXXs.Length; i_fidXX++ )
					{
						int idx = 0; erg.get( new object[] { "TAGGING", "FIELD", flds[ i_flds ], fidXXs[ i_fidXX ], "IDX" }, ref idx );
						int tag = 0; data.get( new object[] { flds[ i_flds ], idx, "TAG" }, ref tag );
						erg.set( new object[] { "TAGGING", "FIELD", flds[ i_flds ], fidXXs[ i_fidXX ], "TAG" }, tag );
						// Replaces the temporary IDX with the final TAG for each field position
						// and clears IDX.
						erg.set( new object[] { "TAGGING", "FIELD", flds[ i_flds ], fidXXs[ i_fidXX ], "IDX" }, null );
					};
				};

				object[] vrms = {}; data.getKeyList( ref vrms );
				for( int i_vrms = 0; i_vrms < vrms.Length; i_vrms++ )
				{
					object[] panelXXs = {}; data.get( vrms[ i_vrms ] ).getKeyList( ref panelXXs );
					for( int i_panelXX = 0; i_panelXX < panelXXs.Length; i_panelXX++ )
					{
						int tag = 0; data.get( new object[] { vrms[ i_vrms ], panelXXs[ i_panelXX ], "TAG" }, ref tag );
						string[] keys = new string[ 6 ] { "NBR", "FORM", "A", "U", "VL", "PANEL" };
						for( int i_key = 0; i_key < keys.Length; i_key++ )
						{
							string str_key = keys[ i_key ];
							// Copies the six values of each type into TAGGING/PANEL under its name
							// and tag.
							erg.set( new object[] { "TAGGING", "PANEL", vrms[ i_vrms ], tag, str_key }, data.get( new object[] { vrms[ i_vrms ], panelXXs[ i_panelXX ], str_key } ) );
						};
					};
				};

				object[] panels = {}; erg.get( new object[] { "TAGGING", "PANEL" } ).getKeyList( ref panels );
				for( int i_panel = 0; i_panel < panels.Length; i_panel++ )
				{
					// Sorts each name's tag entries in place of the unsorted branch.
					erg.set( new object[] { "TAGGING", "PANEL", panels[ i_panel ] }, erg.get( new object[] { "TAGGING", "PANEL", panels[ i_panel ] } ).sort() );
				};
			}
		}

	}
}
