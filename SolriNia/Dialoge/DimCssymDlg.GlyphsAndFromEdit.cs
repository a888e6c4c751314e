/*
 * Builds fixed vector outlines for text drawing and loads the leader settings stored on an edited
 * drawing object into the running configuration. Each outline method fills VertexArray loops of
 * line segments and gathers them into a Vertex2Array. dimLdrFromEdit first reads the current
 * leader type and its subtype table entries. It then opens the picked object's data and imports
 * its layers, text styles and dimension styles in that order. Next it copies the object's general
 * values into the configuration sections named by the subtype, and finally reconciles the
 * annotation scale.
 */
using System;

using Cpl_Net;
using SolriNia;

using SolriNia.Basics;
using LanlaVo;

namespace SolriNia.Dialoge
{
	public partial class DimCssymDlg : CplForm
	{
		/// <summary>
		/// internal function.
		/// text drawing for "Ä" and "Ö"
		/// </summary>
		/// <returns>
		/// VertexArray of text to draw
		/// </returns>
		Vertex2Array gVllStrAbc()
		{
			// Result container; each VertexArray appended to it is one separate closed loop of the
			// drawing.
			Vertex2Array _rV = new Vertex2Array();
			// Working loop; it is appended to _rV when complete and then replaced by a fresh
			// array, so each loop object is appended only once.
			VertexArray _rVla = new VertexArray();

			// Each Vertex holds a start and an end point, and each end equals the next start, so
			// the segments chain. This loop starts at (1.995610, 0.132383), and the segment two
			// lines below the last commented one returns to that same point, closing the loop.
			_rVla.append(new Vertex( new Point3d ( 1.995610 , 0.132383 ), new Point3d ( 1.907830 , 0.0378237 ) ));	//             A -  B      0
			_rVla.append(new Vertex( new Point3d ( 1.907830 , 0.0378237 ), new Point3d ( 1.824330 , -0.00912986 ) ));	//             B -  C      1
			_rVla.append(new Vertex( new Point3d ( 1.824330 , -0.00912986 ), new Point3d ( 1.707990 , -0.00912986 ) ));	//             C -  D      2
			_rVla.append(new Vertex( new Point3d ( 1.707990 , -0.00912986 ), new Point3d ( 1.635500 , 0.0378237 ) ));	//             D -  E      3
			_rVla.append(new Vertex( new Point3d ( 1.635500 , 0.0378237 ), new Point3d ( 1.570740 , 0.134991 ) ));	//             E -  F      4
			_rVla.append(new Vertex( new Point3d ( 1.570740 , 0.134991 ), new Point3d ( 1.549830 , 0.279113 ) ));	//             F -  G      5
			_rVla.append(new Vertex( new Point3d ( 1.549830 , 0.279113 ), new Point3d ( 1.561680 , 0.375629 ) ));	//             G -  H      6
			_rVla.append(new Vertex( new Point3d ( 1.561680 , 0.375629 ), new Point3d ( 1.617980 , 0.519750 ) ));	//             H -  I      7
			_rVla.append(new Vertex( new Point3d ( 1.617980 , 0.519750 ), new Point3d ( 1.706680 , 0.617570 ) ));	//             I -  J      8
			_rVla.append(new Vertex( new Point3d ( 1.706680 , 0.617570 ), new Point3d ( 1.790780 , 0.665175 ) ));	//             K -  L      9
			_rVla.append(new Vertex( new Point3d ( 1.790780 , 0.665175 ), new Point3d ( 1.907120 , 0.665175 ) ));	//             L -  M     10
			_rVla.append(new Vertex( new Point3d ( 1.907120 , 0.665175 ), new Point3d ( 1.979010 , 0.617570 ) ));	//             M -  N     11
			_rVla.append(new Vertex( new Point3d ( 1.979010 , 0.617570 ), new Point3d ( 2.043490 , 0.522358 ) ));	//             N -  O     12
			_rVla.append(new Vertex( new Point3d ( 2.043490 , 0.522358 ), new Point3d ( 2.028530 , 0.506707 ) ));	//             O -  P     13
			_rVla.append(new Vertex( new Point3d ( 2.028530 , 0.506707 ), new Point3d ( 1.966260 , 0.598658 ) ));	//             P -  Q     14
			_rVla.append(new Vertex( new Point3d ( 1.966260 , 0.598658 ), new Point3d ( 1.900390 , 0.644307 ) ));	//             Q -  R     15
			_rVla.append(new Vertex( new Point3d ( 1.900390 , 0.644307 ), new Point3d ( 1.792390 , 0.644307 ) ));	//             R -  S     16
			_rVla.append(new Vertex( new Point3d ( 1.792390 , 0.644307 ), new Point3d ( 1.715320 , 0.598658 ) ));	//             S -  T     17
			_rVla.append(new Vertex( new Point3d ( 1.715320 , 0.598658 ), new Point3d ( 1.631310 , 0.509316 ) ));	//             T -  U     18
			_rVla.append(new Vertex( new Point3d ( 1.631310 , 0.509316 ), new Point3d ( 1.578570 , 0.373020 ) ));	//             U -  V     19
			_rVla.append(new Vertex( new Point3d ( 1.578570 , 0.373020 ), new Point3d ( 1.567440 , 0.282374 ) ));	//             V -  W     20
			_rVla.append(new Vertex( new Point3d ( 1.567440 , 0.282374 ), new Point3d ( 1.586710 , 0.146078 ) ));	//             W -  X     21
			_rVla.append(new Vertex( new Point3d ( 1.586710 , 0.146078 ), new Point3d ( 1.648700 , 0.0560834 ) ));	//             X -  Y     22
			_rVla.append(new Vertex( new Point3d ( 1.648700 , 0.0560834 ), new Point3d ( 1.714640 , 0.0110863 ) ));	//             Y -  Z     23
			_rVla.append(new Vertex( new Point3d ( 1.714640 , 0.0110863 ), new Point3d ( 1.822640 , 0.0110863 ) ));	//             + -  ,     24
			_rVla.append(new Vertex( new Point3d ( 1.822640 , 0.0110863 ), new Point3d ( 1.899640 , 0.0560834 ) ));	//             , -  á     25
			_rVla.append(new Vertex( new Point3d ( 1.899640 , 0.0560834 ), new Point3d ( 1.984570 , 0.148686 ) ));
			// Closing segment: it ends where the first segment of this loop began.
			_rVla.append(new Vertex( new Point3d ( 1.984570 , 0.148686 ), new Point3d ( 1.995610 , 0.132383 ) ));
			// Appending before reassigning keeps the finished loop intact in _rV while the next
			// loop is built in a new array.
			_rV.append(_rVla);
			_rVla = new VertexArray();

			//".......................................................................
			//".ä....................................................................
			//".......................................................................

			_rVla.append(new Vertex( new Point3d ( 1.329550 , 0.282374 ), new Point3d ( 1.340680 , 0.373020 ) ));	//             ä -  â     26
			_rVla.append(new Vertex( new Point3d ( 1.340680 , 0.373020 ), new Point3d ( 1.320890 , 0.509316 ) ));	//             â -  ã     27
			_rVla.append(new Vertex( new Point3d ( 1.320890 , 0.509316 ), new Point3d ( 1.259340 , 0.598658 ) ));	//             ã -  ä     28
			_rVla.append(new Vertex( new Point3d ( 1.259340 , 0.598658 ), new Point3d ( 1.193480 , 0.644307 ) ));	//             ä -  å     29
			_rVla.append(new Vertex( new Point3d ( 1.193480 , 0.644307 ), new Point3d ( 1.085480 , 0.644307 ) ));	//             å -  æ     30
			_rVla.append(new Vertex( new Point3d ( 1.085480 , 0.644307 ), new Point3d ( 1.008400 , 0.598658 ) ));	//             æ -  ç     31
			_rVla.append(new Vertex( new Point3d ( 1.008400 , 0.598658 ), new Point3d ( 0.925598 , 0.510620 ) ));	//             ç -  è     32
			_rVla.append(new Vertex( new Point3d ( 0.925598 , 0.510620 ), new Point3d ( 0.880678 , 0.144773 ) ));	//             è -  é     33
			_rVla.append(new Vertex( new Point3d ( 0.880678 , 0.144773 ), new Point3d ( 0.941784 , 0.0560834 ) ));	//             é -  ê     34
			_rVla.append(new Vertex( new Point3d ( 0.941784 , 0.0560834 ), new Point3d ( 1.007730 , 0.0110863 ) ));	//             ê -  ë     35
			_rVla.append(new Vertex( new Point3d ( 1.007730 , 0.0110863 ), new Point3d ( 1.115730 , 0.0110863 ) ));	//             ë -  ì     36
			_rVla.append(new Vertex( new Point3d ( 1.115730 , 0.0110863 ), new Point3d ( 1.192720 , 0.0560834 ) ));	//             ì -  í     37
			_rVla.append(new Vertex( new Point3d ( 1.192720 , 0.0560834 ), new Point3d ( 1.276290 , 0.146078 ) ));	//             í -  î     38
			_rVla.append(new Vertex( new Point3d ( 1.276290 , 0.146078 ), new Point3d ( 1.329550 , 0.282374 ) ));	//             î -  ï     39
			_rV.append(_rVla);
			_rVla = new VertexArray();

			// Third loop; it starts at (1.346360, 0.279113), and the segment on the last line
			// before the append ends there again.
			_rVla.append ( new Vertex ( new Point3d( 1.346360 , 0.279113 ), new Point3d ( 1.290060 , 0.134991 ) ));	//            ñ -  ò     40
			_rVla.append ( new Vertex ( new Point3d( 1.290060 , 0.134991 ), new Point3d ( 1.200920 , 0.0378237 ) ));	//            ò -  ó     41
			_rVla.append ( new Vertex ( new Point3d( 1.200920 , 0.0378237 ), new Point3d ( 1.117420 , -0.00912986 ) ));	//           ó -  ô     42
			_rVla.append ( new Vertex ( new Point3d( 1.117420 , -0.00912986 ), new Point3d ( 1.001080 , -0.00912986 ) ));	//           ô -  õ     43
			_rVla.append ( new Vertex ( new Point3d( 1.001080 , -0.00912986 ), new Point3d ( 0.928586 , 0.0378237 ) ));	//           õ -  ö     44
			_rVla.append ( new Vertex ( new Point3d( 0.928586 , 0.0378237 ), new Point3d ( 0.877075 , 0.115428 ) ));	//            ö -  ÷     45
			// The coordinates drop to y = 0 and then rise to y = 0.982112, the highest point in
			// this method; the loop then returns along the top toward its start.
			_rVla.append ( new Vertex ( new Point3d( 0.877075 , 0.115428 ), new Point3d ( 0.862902 , 0.000000 ) ));	//            ÷ -  ø     46
			_rVla.append ( new Vertex ( new Point3d( 0.862902 , 0.000000 ), new Point3d ( 0.846208 , 0.000000 ) ));	//            ø -  ù     47
			_rVla.append ( new Vertex ( new Point3d( 0.846208 , 0.000000 ), new Point3d ( 0.966796 , 0.982112 ) ));	//            ù -  ú     48
			_rVla.append ( new Vertex ( new Point3d( 0.966796 , 0.982112 ), new Point3d ( 0.983490 , 0.982112 ) ));	//            ú -  û     49
			_rVla.append ( new Vertex ( new Point3d( 0.983490 , 0.982112 ), new Point3d ( 0.929202 , 0.539966 ) ));	//            û -  ü     50
			_rVla.append ( new Vertex ( new Point3d( 0.929202 , 0.539966 ), new Point3d ( 0.999770 , 0.617570 ) ));	//            ü -  ý     51
			_rVla.append ( new Vertex ( new Point3d( 0.999770 , 0.617570 ), new Point3d ( 1.083870 , 0.665175 ) ));	//           ý -  þ     52
			_rVla.append ( new Vertex ( new Point3d( 1.083870 , 0.665175 ), new Point3d ( 1.200210 , 0.665175 ) ));	//           þ -  ÿ     53
			_rVla.append ( new Vertex ( new Point3d( 1.200210 , 0.665175 ), new Point3d ( 1.272100 , 0.617570 ) ));	//           ÿ -  Ā     54
			_rVla.append ( new Vertex ( new Point3d( 1.272100 , 0.617570 ), new Point3d ( 1.337300 , 0.519750 ) ));	//           Ā -  ā     55
			_rVla.append ( new Vertex ( new Point3d( 1.337300 , 0.519750 ), new Point3d ( 1.358210 , 0.375629 ) ));	//           ā -  Ă     56
			_rVla.append ( new Vertex ( new Point3d( 1.358210 , 0.375629 ), new Point3d ( 1.346360 , 0.279113 ) ));	//           Ă -  ă     57
			_rV.append(_rVla);
			_rVla = new VertexArray();

			//"........................................................................
			//".ö.....................................................................
			//"........................................................................

			_rVla.append(new Vertex( new Point3d ( 0.568176 , 0.144773 ), new Point3d ( 0.613096 , 0.510620 ) ));	//             ö -  ÷     58
			_rVla.append(new Vertex( new Point3d ( 0.613096 , 0.510620 ), new Point3d ( 0.552432 , 0.598658 ) ));	//             ÷ -  ø     59
			_rVla.append(new Vertex( new Point3d ( 0.552432 , 0.598658 ), new Point3d ( 0.486564 , 0.644307 ) ));	//             ø -  ù     60
			_rVla.append(new Vertex( new Point3d ( 0.486564 , 0.644307 ), new Point3d ( 0.378570 , 0.644307 ) ));	//             ù -  ú     61
			_rVla.append(new Vertex( new Point3d ( 0.378570 , 0.644307 ), new Point3d ( 0.301492 , 0.598658 ) ));	//             ú -  û     62
			_rVla.append(new Vertex( new Point3d ( 0.301492 , 0.598658 ), new Point3d ( 0.217483 , 0.509316 ) ));	//             û -  ü     63
			_rVla.append(new Vertex( new Point3d ( 0.217483 , 0.509316 ), new Point3d ( 0.164750 , 0.373020 ) ));	//             ü -  ý     64
			_rVla.append(new Vertex( new Point3d ( 0.164750 , 0.373020 ), new Point3d ( 0.153620 , 0.282374 ) ));	//             ý -  þ     65
			_rVla.append(new Vertex( new Point3d ( 0.153620 , 0.282374 ), new Point3d ( 0.172883 , 0.146078 ) ));	//             þ -  ÿ     66
			_rVla.append(new Vertex( new Point3d ( 0.172883 , 0.146078 ), new Point3d ( 0.234872 , 0.0560834 ) ));	//             ÿ -  Ā     67
			_rVla.append(new Vertex( new Point3d ( 0.234872 , 0.0560834 ), new Point3d ( 0.300821 , 0.0110863 ) ));	//             Ā -  ā     68
			_rVla.append(new Vertex( new Point3d ( 0.300821 , 0.0110863 ), new Point3d ( 0.408814 , 0.0110863 ) ));	//             ā -  Ă     69
			_rVla.append(new Vertex( new Point3d ( 0.408814 , 0.0110863 ), new Point3d ( 0.485813 , 0.0560834 ) ));	//             Ă -  ă     70
			_rVla.append(new Vertex( new Point3d ( 0.485813 , 0.0560834 ), new Point3d ( 0.568176 , 0.144773 ) ));	//             ă -  Ą     71
			_rV.append(_rVla);
			_rVla = new VertexArray();

			//"........................................................
			//".Ö.....................................................
			//"........................................................

			_rVla.append(new Vertex( new Point3d ( 0.567616 , 0.000000 ), new Point3d ( 0.550400 , 0.000000 ) ));	//             Ö -  Ė     72
			_rVla.append(new Vertex( new Point3d ( 0.550400 , 0.000000 ), new Point3d ( 0.564573 , 0.115428 ) ));	//             Ė -  ė     73
			_rVla.append(new Vertex( new Point3d ( 0.564573 , 0.115428 ), new Point3d ( 0.494005 , 0.0378237 ) ));	//             ė -  Ę     74
			_rVla.append(new Vertex( new Point3d ( 0.494005 , 0.0378237 ), new Point3d ( 0.410505 , -0.00912986 ) ));	//            Ę -  ę     75
			_rVla.append(new Vertex( new Point3d ( 0.410505 , -0.00912986 ), new Point3d ( 0.294165 , -0.00912986 ) ));	//            ę -  Ě     76
			_rVla.append(new Vertex( new Point3d ( 0.294165 , -0.00912986 ), new Point3d ( 0.221674 , 0.0378237 ) ));	//            Ě -  ě     77
			_rVla.append(new Vertex( new Point3d ( 0.221674 , 0.0378237 ), new Point3d ( 0.156914 , 0.134991 ) ));	//            ě -  Ĝ     78
			_rVla.append(new Vertex( new Point3d ( 0.156914 , 0.134991 ), new Point3d ( 0.136003 , 0.279113 ) ));	//            Ĝ -  ĝ     79
			_rVla.append(new Vertex( new Point3d ( 0.136003 , 0.279113 ), new Point3d ( 0.147854 , 0.375629 ) ));	//            ĝ -  Ğ     80
			_rVla.append(new Vertex( new Point3d ( 0.147854 , 0.375629 ), new Point3d ( 0.204156 , 0.519750 ) ));	//            Ğ -  ğ     81
			_rVla.append(new Vertex( new Point3d ( 0.204156 , 0.519750 ), new Point3d ( 0.292858 , 0.617570 ) ));	//            ğ -  Ġ     82
			_rVla.append(new Vertex( new Point3d ( 0.292858 , 0.617570 ), new Point3d ( 0.376959 , 0.665175 ) ));	//             Ġ -  ġ     83
			_rVla.append(new Vertex( new Point3d ( 0.376959 , 0.665175 ), new Point3d ( 0.493300 , 0.665175 ) ));	//             ġ -  Ģ     84
			_rVla.append(new Vertex( new Point3d ( 0.493300 , 0.665175 ), new Point3d ( 0.565189 , 0.617570 ) ));	//             Ģ -  ģ     85
			_rVla.append(new Vertex( new Point3d ( 0.565189 , 0.617570 ), new Point3d ( 0.616700 , 0.539966 ) ));	//             ģ -  Ĥ     86
			_rVla.append(new Vertex( new Point3d ( 0.616700 , 0.539966 ), new Point3d ( 0.630792 , 0.654741 ) ));	//             Ĥ -  ĥ     87
			_rVla.append(new Vertex( new Point3d ( 0.630792 , 0.654741 ), new Point3d ( 0.648009 , 0.654741 ) ));	//             ĥ -  Ħ     88
			_rVla.append(new Vertex( new Point3d ( 0.648009 , 0.654741 ), new Point3d ( 0.567616 , 0.000000 ) ));	//             Ħ -  ˣ     89

			// No new array is created after this append, because no further loop follows.
			_rV.append(_rVla);

			// The returned Vertex2Array holds five loops, in the order they were appended.
			return _rV;
		}


		/// <summary>
		/// Returns two closed loops in the same Vertex2Array form as gVllStrAbc. The first is a
		/// three-segment triangle, and the second is an eight-segment outline that encloses it.
		/// Coordinates span roughly x 0.14 to 0.75 and y -0.003 to 0.99.
		/// </summary>
		Vertex2Array gVllAscii65()
		{
			Vertex2Array _rV = new Vertex2Array();
			VertexArray _rVla = new VertexArray();

			// Inner triangle: three segments from (0.675430, 0.338457) and back to that exact
			// point.
			_rVla.append(new Vertex( new Point3d ( 0.675430 , 0.338457 ), new Point3d ( 0.564087 , 0.952766 ) ));	//             A -  B      0
			_rVla.append(new Vertex( new Point3d ( 0.564087 , 0.952766 ), new Point3d ( 0.301367 , 0.338457 ) ));	//             B -  C      1
			_rVla.append(new Vertex( new Point3d ( 0.301367 , 0.338457 ), new Point3d ( 0.675430 , 0.338457 ) ));	//             C -  D      2
			// This working array is not reused: a new one is created before the second loop is
			// filled.
			_rV.append(_rVla);


			//---------------------------A-------------------------
			_rVla= new VertexArray();
			// The outer loop uses coordinates with more digits. Its last segment ends at a point
			// that matches this start to within the printed precision.
			_rVla.append(new Vertex( new Point3d ( 0.75390396189816 , 0.00456492963833522 ), new Point3d ( 0.738415838703719 , -0.00260853265322633 ) ));	//             A -  B      0
			_rVla.append(new Vertex( new Point3d ( 0.738415838703719 , -0.00260853265322633 ), new Point3d ( 0.679047836261556 , 0.316936956777185 ) ));	//             B -  C      1
			_rVla.append(new Vertex( new Point3d ( 0.679047836261556 , 0.316936956777185 ), new Point3d ( 0.292463870314796 , 0.316936956777185 ) ));	//             C -  D      2
			_rVla.append(new Vertex( new Point3d ( 0.292463870314796 , 0.316936956777185 ), new Point3d ( 0.154626111213257 , -0.00260853265322633 ) ));	//             D -  E      3
			_rVla.append(new Vertex( new Point3d ( 0.154626111213257 , -0.00260853265322633 ), new Point3d ( 0.140899105671746 , 0.00456492963834434 ) ));	//             E -  F      4
			// Longest edge of the outer loop, rising from near y = 0 to the peak at y =
			// 0.992545904889163.
			_rVla.append(new Vertex( new Point3d ( 0.140899105671746 , 0.00456492963834434 ), new Point3d ( 0.563233047091086 , 0.992545904889163 ) ));	//             F -  G      5
			_rVla.append(new Vertex( new Point3d ( 0.563233047091086 , 0.992545904889163 ), new Point3d ( 0.57470993297251 , 0.992545904889163 ) ));	//             G -  H      6
			_rVla.append(new Vertex( new Point3d ( 0.57470993297251 , 0.992545904889163 ), new Point3d ( 0.753903961898161 , 0.00456492963833522 ) ));	//             H -  I      7
			_rV.append(_rVla);

			// Returns the two loops: first the triangle, then the outer outline.
			return _rV;
		}
		#region dimLdrFromEdit
		/// <summary>
		/// internal function.
		/// Loads the leader settings of the edited object into the
		/// configuration: layers, text styles, dimension styles
		/// and general values.
		/// </summary>
		void dimLdrFromEdit()
		{
			// Each cfgGet starts from an empty string, and the value keeps that string when the
			// key is not found.
			string				_rType = "";
			Cpl_Net.Main.cfgGet( new Object[] { "*LDR*", "TYPE" }, ref _rType );
			string				appl = "";
			Cpl_Net.Main.cfgGet( new Object[] { "*LDR*", "APPL" }, ref appl );
			// The subtype table is keyed by leader type; its SOURCE, SOURCE1, LIB_TYPE and OWRITE
			// entries steer the whole import.
			DataItem			_pTbl = Cpl_Net.Main.ldrSubtypes();
			string				_rSource = "";
			_pTbl.get(new Object[] { _rType, "SOURCE" },
					  ref _rSource);
			// _pCfg is fetched here, before any import step. Its ANNOSCALE, SCALES and DIMSCALE
			// values are used again at the end.
			DataItem			_pCfg = Main.cfgGet(_rSource);
			string				_rSource1 = "";
			_pTbl.get(new Object[] { _rType, "SOURCE1" },
					  ref _rSource1);
			// LIB_TYPE is passed to editObj to select which object may be edited.
			string				_rLib_type = "";
			_pTbl.get(new Object[] { _rType, "LIB_TYPE" },
					  ref _rLib_type);
			// When editObj finds no object of LIB_TYPE, nothing is loaded and the configuration
			// stays as it is.
			Ename				_rEname = new Ename();
			// Default pointer; if editObj fails the method returns before the close call at its
			// end, holding only this unopened pointer.
			DtaFilePointer _pDb = new DtaFilePointer();
			// editObj fills _rEname with the chosen object; the object's data is then opened
			// read-write as GemCad data.
			if (Cpl_Net.Main.editObj(ref _rEname, _rLib_type))
				_pDb = DtaFilePointer.open(DtaType.GemCad,
							DtaFilePointer.kReadWrite,
							_rEname ,null );
			else
				return;

			// The stored subtype decides which OWRITE branch runs below. GEN SUBTYPE is read first
			// and GEN TYPE is the fallback. If both are missing, _rStype stays empty.
			string _rStype = "";
			if (!_pDb.get(new Object[] { "GEN", "SUBTYPE" }, ref _rStype))
					_pDb.get(new Object[] { "GEN", "TYPE" }, ref _rStype);

			// All import steps are skipped when the opened pointer is null.
			if (_pDb != null)
			{
				Object[] _rLi = new Object[0];
				// Collects the names of the layers stored with the object.
				_pDb.dir("LAYER", ref _rLi);

				//-A- Import Layer Cfg
				Object[] _rLiSys = new Object[0];
	            // System layer names known to the configuration; layers in this list are created
	            // without a stored pen.
	            Main.cfgDir(new Object[] { "*CPL_LAYER*", "LAYER" }
					, ref _rLiSys);


	            // subRec is shared by all three delegates below; each delegate assigns it afresh
	            // for every record, so no value carries over between loops.
	            string subRec;
	            CplArray.forEach(_rLi
                   , delegate(Object record)
                   {
	                   // Each directory entry must be a string; any other type throws an
	                   // InvalidCastException here.
	                   subRec = (string)record;
                       // A layer already in the drawing's table is left untouched, so existing
                       // layer settings win over the stored ones.
                       if (null != Cpl_Net.Main.tblsearch("LAYER", subRec))
	                   {
		                   //do nothing, layer already present
	                   }
	                   else
	                   {
			                if (CplArray.Contains(_rLiSys, subRec))
			                {
				                //set the layer color to syslayer
				                Cpl_Net.Main.matLayerMake(subRec);
			                }
			                else
			                {
				                // Example: a stored layer with a pen entry that is not a system
				                // layer has its pen written to *CPL_LAYER*, is made, and then has
				                // its entry cleared. Without a pen entry, the layer is made from
				                // whatever the configuration already holds.
				                string _rPen = "";
				                if (_pDb.get(new Object[] { "LAYER", subRec }, ref _rPen))
				                {
					                // The pen must be in the configuration before matLayerMake,
					                // because the layer is made from the configuration.
					                Cpl_Net.Main.cfgSet(new Object[] { "*CPL_LAYER*", "LAYER", subRec }, _rPen);
				                }
				                Cpl_Net.Main.matLayerMake(subRec);
				                // Removes the temporary entry so the stored pen does not stay in
				                // the configuration after the layer exists.
				                Cpl_Net.Main.cfgSet(new Object[] { "*CPL_LAYER*", "LAYER", subRec }, null);
			                }
	                   }

				   });

				//-B- Import Text Style
				_rLi = new Object[0];
				// Same pattern as the layers, for text styles; here an existing style is reloaded
				// rather than skipped.
				_pDb.dir("TXTSTYLE", ref _rLi);

	            CplArray.forEach(_rLi
                   , delegate(Object record)
                   {
	                   subRec = (string)record;
                       if (null != Cpl_Net.Main.tblsearch("STYLE", subRec))
	                   {
		                   // The style already exists in the drawing, so it is only reloaded and
		                   // the stored definition is not used.
		                   Ath.styleTxtLoad(subRec);
	                   }
	                   else
	                   {
				            DataItem _pTxt = _pDb.get(new Object[] { "TXTSTYLE", subRec });
				            // The stored style record is converted by dimStyleFromCfg before it is
				            // placed under *TXTSTYLE*, from which styleTxtLoad is called next.
				            Cpl_Net.Main.cfgSet(new Object[] { "*TXTSTYLE*", subRec },
						            dimStyleFromCfg( _pTxt ));
				            Ath.styleTxtLoad(subRec);

				            // Clears the temporary *TXTSTYLE* entry after loading, as with the
				            // layers.
				            Cpl_Net.Main.cfgSet(new Object[] { "*TXTSTYLE*", subRec }, null);
	                   }
				   });

				//-C- Import Dimension Style
				_rLi = new Object[0];
				// Dimension styles follow the same order: load an existing style, or write a
				// temporary entry, load it, then clear it.
				_pDb.dir("DIMSTYLE", ref _rLi);

	            CplArray.forEach(_rLi
                   , delegate(Object record)
                   {
	                   subRec = (string)record;

                       if (null != Cpl_Net.Main.tblsearch("DIMSTYLE", subRec))
	                   {
		                   Cpl_Net.Main.dimStyleLoad(subRec);
	                   }
	                   else
	                   {
			                // The stored record is moved unchanged into the configuration's
			                // *DIMSTYLE*, where dimStyleLoad reads it.
			                Object[] _rAr = new Object[] { "DIMSTYLE", subRec };
			                Cpl_Net.Main.cfgSet(new Object[] { "*DIMSTYLE*", subRec }, _pDb.get(_rAr));
			                Cpl_Net.Main.dimStyleLoad(subRec);

			                // Clears the temporary *DIMSTYLE* entry once the style is loaded.
			                Cpl_Net.Main.cfgSet(new Object[] { "*DIMSTYLE*", subRec }, null);
	                   }

				   });

				//=D= OWRITE
				if (_rStype == _rType)
				{
					// Branch taken when the object's stored subtype equals the current leader
					// type. First every configuration key listed under OWRITE is cleared.
					DataItem _pAux = Main.ldrSubtypes();
					string[] _rOw = new string[0];
					_pAux.get(new Object[] { _rType, "OWRITE" }, ref _rOw);
					foreach (var ow in _rOw)
					{
						Main.cfgSet(ow, null);
					}

					_rLi = new Object[0];
					// GEN may be absent; then _rLi stays empty and no values are copied.
					if (null != _pDb.get("GEN")) _pDb.get("GEN"). getKeyList( ref _rLi );
					// Every GEN key is copied unchanged into the configuration section named by
					// SOURCE. Keys must be strings for this foreach cast.
					foreach (string record in _rLi)
					{
						Main.cfgSet(new Object[] { _rSource, record }, _pDb.get(new Object[] { "GEN", record }));
					}
					// The GEN1 block is copied only in this branch, and only when SOURCE1 names a
					// section; an empty name skips it.
					if ( _rSource1.Length > 0 )
					{
						_rLi = new Object[0];
						if (null != _pDb.get("GEN1")) _pDb.get("GEN1"). getKeyList( ref _rLi );
						foreach (string record in _rLi)
						{
							Main.cfgSet(new Object[] { _rSource1, record }, _pDb.get(new Object[] { "GEN1", record }) );
						}
					}
					// Reinitialises the leader subtype after its values are in place, so the
					// initialisation sees the imported settings.
					Main.ldrSubtypeInit(_rType,appl);
				}
				else
				{
					// Branch taken when the subtypes differ, including when no subtype was stored.
					// It clears the OWRITE keys and copies GEN exactly as above, but skips GEN1.
					DataItem _pAux = Main.ldrSubtypes();
					string [] _rOw = new string [0];
					_pAux.get(new Object[] { _rType, "OWRITE" }, ref _rOw);
					foreach (var ow in _rOw)
					{
						Main.cfgSet(ow, null);
					}

					_rLi = new Object[0];
					if (null != _pDb.get("GEN")) _pDb.get("GEN"). getKeyList( ref _rLi );
					foreach (string record in _rLi)
					{
						Main.cfgSet(new Object[] { _rSource, record }, _pDb.get(new Object[] { "GEN", record }) );
					}

					// Same reinitialisation as the other branch, with the current type and
					// application.
					Main.ldrSubtypeInit(_rType,appl);
				}

				// _rA is the ANNOSCALE read from the configuration now; _rB is the one in _pCfg,
				// the item fetched before the import. Both default to false when the key is
				// missing.
				Boolean _rA = false;
				Boolean _rB = false;

				Main.cfgGet(new Object[] { _rSource, "ANNOSCALE" }, ref _rA);
				_pCfg.get("ANNOSCALE", ref _rB);

				// Example: _rA true and _rB false means the values differ, so the source section
				// is reinitialised. When they are equal, ANNOSCALE, SCALES and DIMSCALE are
				// written from _pCfg into the source section instead.
				if ( _rA != _rB ) GridDlg.cpl_dim_init_new ( _rSource );
				else
				{
					String[] _rAs = new String [] {"ANNOSCALE","SCALES","DIMSCALE"};
					foreach (var val in _rAs)
						Cpl_Net.Main.cfgSet(new Object[] { _rSource, val }, _pCfg.get(val));
				}
			}

			// Releases the data opened for the edited object; it is reached after the import and
			// after the null check.
			DtaFilePointer.close(ref _pDb);
            #endregion
		}
	}
}
