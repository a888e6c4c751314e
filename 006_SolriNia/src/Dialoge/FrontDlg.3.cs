/*
 * Draws the front view of a facade object into the given Gdx. It first runs cpl_front_calc on the
 * object, then reads the computed geometry tree from the config entry "*FRONT_CALC*" and draws it
 * in a fixed order: lock symbols, rough outline, the four receptor sides, transoms, head and sill
 * beams, mullions, section views, field markers, join or splice markers, field contents and
 * finally the origin. Layer colours, line types and the line type scale are resolved once near the
 * start and passed to every drawing call. The MODE entry and the selection lists in parm decide
 * which parts are highlighted. The field-content pass sets m_elemValid, which ends up false when a
 * selected element produced no display list.
 */
using System;
using Cpl_Net;
using LanlaVo;
using SolriNia.Basics;

namespace SolriNia.Dialoge {
public partial class FrontDlg :
       CplForm {
	//----------------------------------------------------------------------------
	// Stellt das Faced dar
	public static void cpl_dcl_image_front(Gdx gdx, DtaFilePointer obj, DataItem parm, DataItem infill_gen) {
		// Without an object nothing is drawn, and m_elemValid keeps whatever value it had from an
		// earlier call.
		if (obj == null) return;

		// Faced-Struktur hinzufügen
		cpl_front_calc(obj);

		// The geometry tree is read only after cpl_front_calc has run. If the entry is missing or
		// is not a directory, the method returns before drawing anything.
		DataItem gen = Main.cfgGet("*FRONT_CALC*");
		if (gen == null || !gen.isDir()) return;

		int nMul = 0;
		int nTra = 0;
		obj.lobjGet(new object[]{"MULLION", "INT", "NBR"}, ref nMul);
		nMul++;
		// nTra is the number the selection lists use for the head beam, and 0 is the number they
		// use for the sill beam. For example, with 2 inner transoms nTra is 3, so a TRANSOM ACT
		// list containing 3 highlights the head.
		obj.lobjGet(new object[]{"TRANSOM", "INT", "NBR"}, ref nTra);
		nTra++;

		string sMode        = "";
		string sFieldClass  = "";
		int    nAct         = 0;

		int[]   nActMul      = new int[0];
		int[]   nActTra      = new int[0];
		int[]   nAreaMul     = new int[0];
		int[]   nAreaTra     = new int[0];

		bool bActTra         = false;
		bool bActIntTra      = false;
		bool bAreaTra        = false;
		bool bAreaIntTra     = false;

		// When parm is missing or not a directory, sMode stays empty and every selection list
		// stays empty. Every part is then drawn in its default colour.
		if (parm != null && parm.isDir()) {
			parm.get("MODE",        ref sMode);
			parm.get("FIELD_CLASS", ref sFieldClass);
			parm.get("ACT_FIELD",   ref nAct);
			parm.get(new object[]{"MULLION", "ACT"},  ref nActMul);
			parm.get(new object[]{"MULLION", "AREA"}, ref nAreaMul);

			parm.get(new object[]{"TRANSOM", "ACT"},  ref nActTra);
			parm.get(new object[]{"TRANSOM", "AREA"}, ref nAreaTra);

			// These four flags are set only in TRANSOM mode. Entry nTra selects the head beams
			// (used at 362) and entry 0 selects the sill beams (used at 423). ACT means highlight
			// and AREA means reference colour; ACT wins when a number is in both lists.
			if (sMode == "TRANSOM") { // d.h. Bearbeiten eines Stulpes
				if (CplArray.Contains(nActTra, nTra))  bActTra      = true;
				if (CplArray.Contains(nAreaTra, nTra)) bAreaTra     = true;

				if (CplArray.Contains(nActTra, 0))     bActIntTra   = true;
				if (CplArray.Contains(nAreaTra, 0))    bAreaIntTra  = true;
			}
		}

		string sStyleMit     = "";
		string sStyleCen     = "";
		string sStyleHid     = "";
		string sStyleRough   = "";
		string sStylePanel   = "";

		// Each of the five layer names falls back when the setting is missing or empty. Contour,
		// rough and panel fall back to layer "0"; centre and hidden lines fall back to the system
		// layers from matLayer.
		if (!obj.lobjGet(new object[]{"SETTING","LAYER", "PART_CON"}, ref sStyleMit) || sStyleMit.Length == 0)
			sStyleMit    = "0";		// PART_CON
	  if (!obj.lobjGet(new object[]{"SETTING","LAYER", "PART_CEN"}, ref sStyleCen) || sStyleCen.Length == 0)
		  Main.matLayer("SYSTEM", "PART_CEN", ref sStyleCen);
	  if (!obj.lobjGet(new object[]{"SETTING","LAYER", "PART_HID"}, ref sStyleHid) || sStyleHid.Length == 0)
		  Main.matLayer("SYSTEM", "PART_HID", ref sStyleHid);
	  if (!obj.lobjGet(new object[]{"SETTING","LAYER", "PART_ROUGH"}, ref sStyleRough) || sStyleRough.Length == 0)
		  sStyleRough  = "0";
		if (!obj.lobjGet(new object[]{"SETTING","LAYER", "PART_PANEL"}, ref sStylePanel) || sStylePanel.Length == 0)
		  sStylePanel   = "0";

		Color cMit    = new Color(); Color cCen  = new Color(); Color cHid  = new Color(); Color cRough = new Color(); Color cPanel = new Color();
	  Main.layerColor(ref cMit,   sStyleMit);
	  Main.layerColor(ref cCen,   sStyleCen);
	  Main.layerColor(ref cHid,   sStyleHid);
	  Main.layerColor(ref cRough, sStyleRough);
	  Main.layerColor(ref cPanel, sStylePanel);

		double[] aimsgLT      = null;
		double[] aimsgLTCen   = null;
		double[] aimsgLTHid   = null;
		double[] aimsgLTRough = null;
		double[] aimsgLTPanel = null;

		// The names of the existing layers are collected first. A style that names an existing
		// layer takes that layer's properties; any other style gets properties from
		// physLayerPropGet.
		LayerMgr    cMgr  = new LayerMgr();
		LayerProp   lProp = new LayerProp();
		string[]    aLay  = new string[0];
		LayerProp[] aProp = null;
		if (Main.layerGet(ref aProp)) {
			for (int i = 0; i < aProp.Length; i++) aLay = CplArray.Append(aLay, aProp[i].name());
		}
		string[] aLayer = {sStyleMit, sStyleCen, sStyleHid, sStyleRough, sStylePanel};
		for (int i = 0; i < aLayer.Length; i++) {
			if (CplArray.Contains(aLay, aLayer[i])) lProp = aProp[CplArray.IndexOf(aLay, aLayer[i])];
			else cMgr.physLayerPropGet(aLayer[i], ref lProp);

			// The loop index i selects which line type array is filled: 0 contour, 1 centre, 2
			// hidden, 3 rough, 4 panel. Reordering aLayer without changing this chain would give
			// lines the wrong pattern.
			if (i == 0)       { Main.lineTypeGet(lProp.lineType(), ref aimsgLT);      }	// PART_CON
			else if (i == 1)  { Main.lineTypeGet(lProp.lineType(), ref aimsgLTCen);   }	// PART_CEN
			else if (i == 2)  { Main.lineTypeGet(lProp.lineType(), ref aimsgLTHid);   }	// PART_HID
			else if (i == 3)  { Main.lineTypeGet(lProp.lineType(), ref aimsgLTRough); }		// PART_ROUGH
			else if (i == 4)  { Main.lineTypeGet(lProp.lineType(), ref aimsgLTPanel); }		// PART_PANEL
		}

		// The line type scale is only rescaled when acad_unit_cv succeeds in converting from the
		// current unit to CM. For example, a factor of 0.1 turns an LTSCALE of 10 into 1.0.
		double dLtScale = ((double)Main.acadGetVar("LTSCALE"));
		double dScale   = 1.0;
		if (Main.acad_unit_cv(ref dScale, Main.acadUnitGet(), lUnit.CM)) dLtScale *= dScale;

		// Einzeichnen der Linien?
		bool bCenter     = false;
		bool bPaintYMull = false;

		// nBuffer is a scratch value reused for every integer setting below. A missing setting
		// keeps the default; any nonzero value switches the feature on.
		int nBuffer      = 1;
		bool bAxis       = true;
		if (obj.lobjGet(new object[]{"SETTING","DRAW","AXIS"}, ref nBuffer)) bAxis = (nBuffer != 0);
		bool bProfil     = true;
		if (obj.lobjGet(new object[]{"SETTING","DRAW","PROFIL"}, ref nBuffer)) bProfil = (nBuffer != 0);

		// Hidden profile lines (bCenter) can only be on while profiles are drawn. They default to
		// on, and a HIDE setting of 0 switches them off.
		if (bProfil) {
			bCenter = true;
			if (obj.lobjGet(new object[]{"SETTING","DRAW","HIDE"}, ref nBuffer)) bCenter = (nBuffer != 0);
		}

		bool bPaintLDR = false;
		bool bSplice   = false;
		bool bPaintYZ  = false;
		obj.lobjGet(new object[]{"SETTING","LDR","IS_LDR"},          ref bPaintLDR);
		obj.lobjGet(new object[]{"SETTING","LDR","SPLICE","MAKE"},   ref bSplice);
		obj.lobjGet(new object[]{"SETTING","LDR","SECT","MAKE"},     ref bPaintYZ);
		// In PANEL and INFILL mode the markers are always wanted. Otherwise they depend on LDR
		// mode, default to on there, and a PANEL MAKE setting of 0 switches them off.
		if (sMode == "PANEL" || sMode == "INFILL") {
			bPaintYMull = true;
		}
		else if (bPaintLDR) {
			bPaintYMull = true;
			if (obj.lobjGet(new object[]{"SETTING","LDR","PANEL", "MAKE"}, ref nBuffer)) bPaintYMull = (nBuffer != 0);
		}

		bool bRough = true;
		if (obj.lobjGet(new object[]{"SETTING","DRAW","ROUGH"}, ref nBuffer)) bRough = (nBuffer != 0);

		// Panel outlines stay off unless the DRAW PANEL setting is present and true.
		bool	bPanel	= false;
		obj.lobjGet(new object[]{"SETTING","DRAW","PANEL"}, ref bPanel);

		//----------------------------
		// TReffen und POrt auch in aktueller Farbe
		bool  bNodes     = false;
		string sAttach   = "";
		bool  bIsAttach  = false;
		string sAType    = "";
		string sBarType  = "";
		string sMainMode = "";
		// A non-empty ATTACH forces profile drawing, because the selected connection is shown as
		// filled profile outlines in the transom, head, sill and mullion passes.
		if (parm != null && parm.isDir()) {
			parm.get("NODES",       ref bNodes);
			bIsAttach = (parm.get("ATTACH", ref sAttach) && sAttach.Length > 0);
			if (bIsAttach) bProfil = true;
			parm.get("ATTACH_TYPE", ref sAType);
			parm.get("BAR_TYPE",    ref sBarType);
			parm.get("MAIN_MODE",   ref sMainMode);
		}

		// der gewählte Dilfüllung
		int[]	nDifÜ = new int[0];
		int[]	nDifÜV = new int[0];
		string[] sDilKeys = new string[0];

		if (parm != null && parm.isDir()) {
			if (sMode == "PANEL" || sMode == "INFILL") {
				string[] sD  = new string[0];
				string[] sDV = new string[0];
				if (parm.get("PAN_HOR", ref sD)) {
					nDifÜ  = new int[sD.Length];
					for(int n = 0; n < sD.Length; n++)	nDifÜ[n] = (int)Main.cplAtoF(sD[n]);
				}
				if (parm.get("PAN_VER", ref sDV)) {
					nDifÜV = new int[sDV.Length];
					for(int n = 0; n < sDV.Length; n++)	nDifÜV[n] = (int)Main.cplAtoF(sDV[n]);
				}
				parm.get("PANEL_REFS", ref sDilKeys);
			}
		}

		//----------------------------
		// Einfärben und Demarkieren?
		string sGlazingType = "";
		obj.lobjGet(new object[]{"GLAZING", "TYPE"}, ref sGlazingType);
		bool bSSG = (sGlazingType == "SSG");  // außenbündig und verschraubt => deckende Profile
		// flag_ref is one reference-colour flag shared by several marker and axis drawings below.
		uint flag_ref = GdxBasics.flag_make(Gdx.color.COLOR_REF);

		// Verriegelungs-Koordinatensysteme (PX)
		DataKey	dkLocked = new DataKey();
		// dkLocked is a single reusable key. It is reset before every lookup in the rest of the
		// method, so each lookup must set it again.
		if (parm != null && parm.isDir()) {
			dkLocked.set("LOCKED");
			DataItem feLocked = parm.get(dkLocked);
			if (feLocked != null && feLocked.isDir()) {
				Point3dArray aPt = new Point3dArray();
				// Every AXIS point gets a lock symbol. The symbol is scaled evenly by
				// cpl_front_lock_size and moved to that point. gdxGenImg is reused, and its MTX
				// entry is overwritten on each pass.
				if (feLocked.get("AXIS", ref aPt) && aPt.len() > 0) {
					double dSiz = cpl_front_lock_size(obj);
					Matrix3d	mx = new Matrix3d();
					DataItem	gdxGenImg = new DataItem();
					gdxGenImg.set("CMODE", 1);
					for(int n = 0; n < aPt.len(); n++) {
						mx.setToSRM(new Point3d(dSiz,dSiz,dSiz), 0.0, aPt.getPt(n).asVector());
						gdxGenImg.set("MTX", mx);
						cpl_gdx_image_lock(gdx, gdxGenImg);
					}
				}
				// Hinterlüftungsverschluss
				VertexArray	fld = new VertexArray();
				// Each vertex of the FIELD list is drawn as its own one-vertex polyline in the
				// highlight colour.
				if (feLocked.get("FIELD", ref fld) && fld.len() > 0) {
					uint flag = GdxBasics.flag_make(Gdx.color.COLOR_HL);
					for (int n = 0; n < fld.len(); n++)
						gdx.imageVl(null, flag, new VertexArray(fld.getVertex(n)), null);
				}
			}
		}

		//----------------------------
		// Rough
		VertexArray vlRough = new VertexArray();
		// The rough outline is drawn whatever the ROUGH setting says. The setting only switches
		// its colour between COLOR_PARM (on) and COLOR_SYS (off).
		if (gen.get(new object[]{"ROUGH", "VL"}, ref vlRough) && vlRough.len() > 0) {
			Gdx.color cRough2 = (bRough ? Gdx.color.COLOR_PARM : Gdx.color.COLOR_SYS);
			gdx.imageVl(null, GdxBasics.flag_make(cRough2), vlRough, cRough, null, aimsgLTRough, dLtScale);
		}

		//----------------------------
		// die Kasten-Profile
		string sReceptor = "";
		if (parm != null && parm.isDir()) parm.get("RECEPTOR", ref sReceptor);

		string[] aSide = new string[]{"LEFT", "RIGHT", "HEAD", "SILL"};
		for (int i = 0; i < aSide.Length; i++) {						// die vier Seiten
			dkLocked.set(new object[]{"RECEPTOR", aSide[i]});
			DataItem feSide = gen.get(dkLocked);

			if (feSide != null && feSide.isDir()) {

				int  nClMo;
				// The integer is cast directly to Gdx.color. It is 1 only for the side named by
				// RECEPTOR while in MAIN mode with main mode RECEPTOR, and 0 for every other side.
				if (sMode == "MAIN" && sMainMode == "RECEPTOR" && aSide[i] == sReceptor) nClMo = 1;
				else																		nClMo = 0;
				uint flag = GdxBasics.flag_make((Gdx.color)nClMo);

				Vertex2Array vll = new Vertex2Array();
				bool bAsVLL = feSide.get("VLL", ref vll);
				Vertex  vx  = new Vertex();
				// The single VX vertex is drawn only for that highlighted side, and only when the
				// side has no VLL outlines.
				if (nClMo == 1 && !bAsVLL && feSide.get("VX",  ref vx))
					gdx.imageVl(null, flag, new VertexArray(vx), cMit, null, aimsgLT, dLtScale);
				// With profiles on, a side draws its hidden lines and VLL outlines. With profiles
				// off, it draws only its axis.
				if (bProfil) {
					Vertex2Array hid = new Vertex2Array();
					if (feSide.get("HIDDEN", ref hid)) {
						for (int n = 0; n < hid.len(); n++)
							gdx.imageVl(null, flag, hid.getVertexArray(n), cHid, null, aimsgLTHid, dLtScale);
					}
					for (int n = 0; n < vll.len(); n++)
						gdx.imageVl(null, flag, vll.getVertexArray(n), cMit, null, aimsgLT, dLtScale);
				}
				else {
					VertexArray axis = new VertexArray();
					if (feSide.get("AXIS",  ref axis) && axis.len() > 0)
						gdx.imageVl(null, flag, axis, cCen, null, aimsgLTCen, dLtScale);
				}
			}
		}

		//----------------------------
		// Stulp-Ansicht
		dkLocked.set("TRANSOM");
		// The transom tree has two key levels. Each leaf is drawn unless it has an IS_TRANSOM
		// entry equal to 0; a leaf with no IS_TRANSOM entry counts as a transom.
		DataItem feTransom = gen.get(dkLocked);
		object[] aKeyTransom = new Object[0];
		if (feTransom != null && feTransom.isDir()) feTransom.getKeyList(ref aKeyTransom);
		for (int i = 0; i < aKeyTransom.Length; i++) {

			dkLocked.set(aKeyTransom[i]);
			DataItem feTransom2 = feTransom.get(dkLocked);
			object[] aKeyTransom2 = new Object[0];
			if (feTransom2 != null && feTransom2.isDir()) feTransom2.getKeyList(ref aKeyTransom2);
			for (int j = 0; j < aKeyTransom2.Length; j++) {

				dkLocked.set(aKeyTransom2[j]);
				DataItem feTransom3 = feTransom2.get(dkLocked);
				if (feTransom3 != null && feTransom3.isDir()) {
					if (!feTransom3.get("IS_TRANSOM", ref nBuffer) || nBuffer != 0) {

						// ein Stulp in der Draufsicht
						dkLocked.set("ERROR");
						// A leaf that has an ERROR child is always drawn in the reference colour,
						// ahead of any selection.
						bool bErr = (feTransom3.get(dkLocked) != null);

						Gdx.color cClMo;
						if (bErr)
							cClMo = Gdx.color.COLOR_REF;					// Anzeige Fehlerstulp
						else if (sMode == "TRANSOM" && aKeyTransom2[j].GetType() == typeof(Int32)) {
							if (CplArray.Contains(nActTra,  ((int)aKeyTransom2[j])+1)) cClMo = Gdx.color.COLOR_HL;
							else if (CplArray.Contains(nAreaTra, ((int)aKeyTransom2[j])+1)) cClMo = Gdx.color.COLOR_REF;
							else cClMo = Gdx.color.COLOR_PARM;
						}
						else	cClMo = Gdx.color.COLOR_PARM;

						uint flag = GdxBasics.flag_make(cClMo);
						if (bAxis) {
							VertexArray axis = new VertexArray();
							if (feTransom3.get("AXIS",  ref axis) && axis.len() > 0)
								gdx.imageVl(null, flag, axis, cCen, null, aimsgLTCen, dLtScale);
						}
						if (bProfil) {
							Vertex2Array vll = new Vertex2Array();
							if (feTransom3.get("VLL",   ref vll) && vll.len() > 0) {
								// In TRANSOM mode with an ATTACH name, a leaf that carries a child
								// of that name is drawn as filled VLL regions. The fill uses the
								// highlight colour for attach type INT and the reference colour
								// otherwise.
								bool b = false;
								if (bIsAttach && sMode == "TRANSOM") {
									dkLocked.set(sAttach);
									if (feTransom3.get(dkLocked) != null) b = true;
								}

								if (b) { // Stulp-Verbindung ausgewählt?
									Gdx.color cc = (sAType == "INT" ? Gdx.color.COLOR_HL : Gdx.color.COLOR_REF);
									uint flagAuswahl = GdxBasics.flag_make(1, cc);
									for (int j2 = 0; j2 < vll.len(); j2++) // geg: czVll
										gdx.imageReg(null, flagAuswahl, new Vertex2Array(vll.getVertexArray(j2)),
										             null, null, aimsgLT, dLtScale);
								}
								else { // Stulp normal zeichnen (ohne gefüllt Rand)
									VertexArray visibl = new VertexArray();
									VertexArray hidden = new VertexArray();
									if (bCenter && feTransom3.get("HID",   ref hidden) && hidden.len() > 0)
										gdx.imageVl(null, 0, hidden, cHid,  null, aimsgLTHid, dLtScale);
									if (feTransom3.get("VIS",  ref visibl) && visibl.len() > 0)
										gdx.imageVl(null, flag, visibl, cMit,  null, aimsgLT, dLtScale);

									// The VLL contour is drawn for every glazing type except SSG.
									// With SSG it is drawn only when neither VIS nor HID produced
									// any lines.
									if (!bSSG || (visibl.len() == 0 && hidden.len() == 0)) {
										// Verglasung: Kontur nur in der Zeichnerfarbe
										// (sonst Innenanschlag bei ESG-Verbund nicht erkennbar)
										for (int j2 = 0; j2 < vll.len(); j2++) // geg: czVll
											gdx.imageVl(null, flag,
											            vll.getVertexArray(j2), cMit, null, aimsgLT, dLtScale);
									}
								}
							}
						}
					}
				}
			}
		}

		//----------------------------
		// der Kopfbalken
		dkLocked.set("HEAD");
		DataItem feHead = gen.get(dkLocked);
		object[] aKeyHead = new Object[0];
		if (feHead != null && feHead.isDir()) feHead.getKeyList(ref aKeyHead);
		for (int i = 0; i < aKeyHead.Length; i++) {

			dkLocked.set(aKeyHead[i]);
			DataItem feHead_sub = feHead.get(dkLocked);

			if (feHead_sub != null && feHead_sub.isDir()) {
				if (!feHead_sub.get("IS_TRANSOM", ref nBuffer) || nBuffer != 0) {

					Gdx.color cClMo;
					if (bActTra)       cClMo = Gdx.color.COLOR_HL;
					else if (bAreaTra) cClMo = Gdx.color.COLOR_REF;
					else    		        cClMo = Gdx.color.COLOR_PARM;

					uint flag = GdxBasics.flag_make(cClMo);
					if (bAxis) {
						VertexArray axis = new VertexArray();
						if (feHead_sub.get("AXIS",  ref axis) && axis.len() > 0)
							gdx.imageVl(null, flag, axis, cCen,  null, aimsgLTCen, dLtScale);
					}
					if (bProfil) {
						Vertex2Array vll = new Vertex2Array();
						if (feHead_sub.get("VLL",   ref vll) && vll.len() > 0) {
							bool bItem = false;
							if (bIsAttach && sMode == "TRANSOM") {
								dkLocked.set(sAttach);
								if (feHead_sub.get(dkLocked) != null) bItem = true;
							}

							if (bItem) {	// Stulp-Verbindung ausgewählt?
								// For the head, the connection fill is highlighted only when the
								// attach type is HEAD.
								Gdx.color cc = (sAType == "HEAD" ? Gdx.color.COLOR_HL : Gdx.color.COLOR_REF);
								uint flagAuswahl = GdxBasics.flag_make(1, cc);
		  					for (int j = 0; j < vll.len(); j++) // geg: czVll
		  						gdx.imageReg(null, flagAuswahl, new Vertex2Array(vll.getVertexArray(j)),
		  						                         null, null, aimsgLT, dLtScale);
							}
							else { // Stulp zeichnen: normal
								VertexArray visibl = new VertexArray();
								VertexArray hidden = new VertexArray();
								if (bCenter && feHead_sub.get("HID",   ref hidden) && hidden.len() > 0)
									gdx.imageVl(null, 0, hidden, cHid,  null, aimsgLTHid, dLtScale);
								if (feHead_sub.get("VIS",  ref visibl) && visibl.len() > 0)
									gdx.imageVl(null, flag, visibl, cMit,  null, aimsgLT, dLtScale);

								if (!bSSG || (visibl.len() == 0 && hidden.len() == 0)) {
									// Verglasung: Kontur nur in der Zeichnerfarbe
									// (sonst Innenanschlag bei ESG-Verbund nicht erkennbar)
									for (int j = 0; j < vll.len(); j++) // geg: czVll
										gdx.imageVl(null, flag, vll.getVertexArray(j), cMit, null, aimsgLT, dLtScale);
								}
							}
						}
					}
				}
			}
		}

		//----------------------------
		// der Brüstungsbalken
		dkLocked.set("SILL");
		DataItem feSill = gen.get(dkLocked);
		object[] aKeySill = new Object[0];
		if (feSill != null && feSill.isDir()) feSill.getKeyList(ref aKeySill);
		for (int i = 0; i < aKeySill.Length; i++) {

			dkLocked.set(aKeySill[i]);
			DataItem feSill_sub = feSill.get(dkLocked);
			if (feSill_sub != null && feSill_sub.isDir()) {
				if (!feSill_sub.get("IS_TRANSOM", ref nBuffer) || nBuffer != 0) {

					Gdx.color cClMo;
					if (bActIntTra)      cClMo = Gdx.color.COLOR_HL;
					else if (bAreaIntTra) cClMo = Gdx.color.COLOR_REF;
					else    		       cClMo = Gdx.color.COLOR_PARM;

					uint flag = GdxBasics.flag_make(cClMo);
					if (bAxis) {
						VertexArray axis = new VertexArray();
						if (feSill_sub.get("AXIS",  ref axis) && axis.len() > 0)
							gdx.imageVl(null, flag, axis, cCen,  null, aimsgLTCen, dLtScale);
					}
					if (bProfil) {
						Vertex2Array vll = new Vertex2Array();
						if (feSill_sub.get("VLL",   ref vll)) {
							bool bItem = false;
							if (bIsAttach && sMode == "TRANSOM") {
								dkLocked.set(sAttach);
								if (feSill_sub.get(dkLocked) != null) bItem = true;
							}

							if (bItem) {	// Stulp-Verbindung ausgewählt?
								Gdx.color cc = (sAType == "SILL" ? Gdx.color.COLOR_HL : Gdx.color.COLOR_REF);
								uint flagAuswahl = GdxBasics.flag_make(1, cc);
		  					for (int j = 0; j < vll.len(); j++) // geg: czVll
		  						gdx.imageReg(null, flagAuswahl, new Vertex2Array(vll.getVertexArray(j)),
		  						                         null, null, aimsgLT, dLtScale);
							}
							else { // Stulp normal zeichen: ohne Anzeige des Default-Anschlag
								VertexArray visibl = new VertexArray();
								VertexArray hidden = new VertexArray();
								if (bCenter && feSill_sub.get("HID",   ref hidden) && hidden.len() > 0)
									gdx.imageVl(null, 0, hidden, cHid,  null, aimsgLTHid, dLtScale);
								if (feSill_sub.get("VIS",  ref visibl) && visibl.len() > 0)
									gdx.imageVl(null, flag, visibl, cMit,  null, aimsgLT, dLtScale);

								if (!bSSG || (visibl.len() == 0 && hidden.len() == 0)) {
									// Verglasung: Kontur nur in der Zeichnerfarbe
									// (sonst Innenanschlag bei ESG-Verbund nicht erkennbar)
									for (int j = 0; j < vll.len(); j++) // geg: czVll
										gdx.imageVl(null, flag, vll.getVertexArray(j), cMit, null, aimsgLT, dLtScale);
								}
							}
						}
					}
				}
			}
		}

		//----------------------------
		// die Pfosten
		dkLocked.set("MULLION");
		// Mullion keys are compared with the selection lists directly, without the +1 used for
		// transoms.
		DataItem feMull = gen.get(dkLocked);
		object[] aKeyMull = new Object[0];
		if (feMull != null && feMull.isDir()) feMull.getKeyList(ref aKeyMull);
		for (int i = 0; i < aKeyMull.Length; i++) {

			dkLocked.set(aKeyMull[i]);
			DataItem feMull_sub = feMull.get(dkLocked);
			if (feMull_sub != null && feMull_sub.isDir()) {

				Gdx.color cClMo;
				if (sMode == "MULLION" && aKeyMull[i].GetType() == typeof(Int32)) {
					if (CplArray.Contains(nActMul, (int)aKeyMull[i]))  cClMo = Gdx.color.COLOR_HL;
					else if (CplArray.Contains(nAreaMul, (int)aKeyMull[i])) cClMo = Gdx.color.COLOR_REF;
					else	cClMo = Gdx.color.COLOR_PARM;
				}
				else	cClMo = Gdx.color.COLOR_PARM;
				uint flag = GdxBasics.flag_make(cClMo);

				// Pfosten?
				bool bMull = ((i == 0) || (i == nMul));
				bool bHLeft = (bMull && sAType == "OUT") || (!bMull && sAType == "INT");

				if (bAxis) {
					VertexArray axis = new VertexArray();
					if (feMull_sub.get("AXIS",  ref axis) && axis.len() > 0)
						gdx.imageVl(null, flag, axis, cCen, null, aimsgLTCen, dLtScale);
				}
				if (bProfil) {
					Vertex2Array vll = new Vertex2Array();
					if (feMull_sub.get("VLL",   ref vll) && vll.len() > 0) {
						bool bItem = false;
						if (bIsAttach && sMode == "MULLION") {
							dkLocked.set(sAttach);
							if (feMull_sub.get(dkLocked) != null) bItem = true;
						}

						if (bItem) {	// Stulp-Verbindung ausgewählt?
							Gdx.color cc2 = (bHLeft ? Gdx.color.COLOR_HL : Gdx.color.COLOR_REF);
							uint flagAuswahl = GdxBasics.flag_make(1, cc2);
	  					for (int j = 0; j < vll.len(); j++) // geg: czVll
	  						gdx.imageReg(null, flagAuswahl, new Vertex2Array(vll.getVertexArray(j)),
	  						                         null, null, aimsgLT, dLtScale);
						}
						else { // Pfosten normal zeichnen
							VertexArray visibl = new VertexArray();
							VertexArray hidden = new VertexArray();
							if (bCenter && feMull_sub.get("HID",   ref hidden) && hidden.len() > 0)
								gdx.imageVl(null, 0, hidden, cHid,  null, aimsgLTHid, dLtScale);
							if (feMull_sub.get("VIS",  ref visibl) && visibl.len() > 0)
								gdx.imageVl(null, flag, visibl, cMit,  null, aimsgLT, dLtScale);

							if (!bSSG || (visibl.len() == 0 && hidden.len() == 0)) {
								// Verglasung: Kontur nur in der Zeichnerfarbe
								// (sonst Innenanschlag bei ESG-Verbund nicht erkennbar)
								for (int j = 0; j < vll.len(); j++) // geg: czVll
									gdx.imageVl(null, flag, vll.getVertexArray(j), cMit, null, aimsgLT, dLtScale);
							}
						}
					}
				}

				// Splice?
				if (bPaintLDR && bSplice) {
					Point3dArray pt = new Point3dArray();
					if (feMull_sub.get("SPLICE", ref pt) && pt.len() > 0) {
						for (int j = 0; j < pt.len(); j++)	// geg: aPnt
							gdx.imagePt(null, flag_ref, pt.getPt(j), null, null, new double?(-10.0), 34);
					}
				}
			}
		}

		//----------------------------
		// YZ-Ansicht: Axis/Profil
		if (bProfil) {
			string[] sFixLDR = {"SECT_HOR", "SECT_VERT"};
			for (int ij = 0; ij < sFixLDR.Length; ij++) {
				dkLocked.set(sFixLDR[ij]);
				DataItem gen_ij = gen.get(dkLocked);
				if (gen_ij != null && gen_ij.isDir()) {
					Vertex		vxAxis	= new Vertex();
					if (bPaintLDR && bPaintYZ && gen_ij.get("AXIS", ref vxAxis))
						gdx.imageVl(null, flag_ref, new VertexArray(vxAxis), null);

					// Pfosten, Stulp, Schalg, Receptor
					add_geos_of_subdir("MULLION",  gen_ij, true,	gdx, cMit,	aimsgLT, cCen, aimsgLTCen,	dLtScale, bAxis);
					add_geos_of_subdir("TRANSOM",  gen_ij, false,	gdx, cMit,	aimsgLT, cCen, aimsgLTCen,	dLtScale, bAxis);
					add_geos_of_subdir("SILL",     gen_ij, false,	gdx, cMit,	aimsgLT, cCen, aimsgLTCen,	dLtScale, bAxis);
					add_geos_of_subdir("HEAD",     gen_ij, false,	gdx, cMit,	aimsgLT, cCen, aimsgLTCen,	dLtScale, bAxis);
					add_geos_of_subdir("RECEPTOR", gen_ij, false,	gdx, cMit,	aimsgLT, cCen, aimsgLTCen,	dLtScale, bAxis);
				}
			}
		}

		//----------------------------
		// Markiertes Feld voll füllen
		dkLocked.set("FIELD");
		// feField holds the computed field geometry. The field list from cpl_front_field_lst is
		// used separately to resolve the active field.
		DataItem feField   = gen.get(dkLocked);

		// die gewähle Ausfachung
		bool     bFILLING  = false;
		string 	 sFILLING  = "";
		int nFELD_LEFT     = -1;
		int nFELD_SILL     = -1;
		// In INFILL mode the active field nAct is looked up in the field list to get its LEFT and
		// SILL position. If nAct is not a key there, both stay -1 and the infill lookups below use
		// position (-1, -1).
		if (sMode == "INFILL") {
			DataItem f1 = cpl_front_field_lst(obj, "FIELD");
			object[] aF  = new Object[0];
			if (f1 != null && f1.isDir()) f1.getKeyList(ref aF);
			if (aF.Length > 0 && CplArray.Contains<object>(aF, nAct)) {
				f1.get(new object[]{nAct, "LEFT"}, ref nFELD_LEFT);
				f1.get(new object[]{nAct, "SILL"}, ref nFELD_SILL);
			}
			bFILLING = (obj.get(new object[]{"FIELD", nFELD_LEFT, nFELD_SILL, "INFILL"}) != null);
			obj.get(new object[]{"FIELD", nFELD_LEFT, nFELD_SILL, "INFILL", "NAME"}, ref sFILLING);
		}

		// der Feldinhalt in Zeichnerfarbe
		object[] aKeyField = new Object[0];
		// Field geometry has two integer key levels, column and then row. Entries whose key is not
		// an int are skipped.
		if (feField != null && feField.isDir()) feField.getKeyList(ref aKeyField);
		for (int i = 0; i < aKeyField.Length; i++) {

			dkLocked.set(aKeyField[i]);
			DataItem feField_sub = feField.get(dkLocked);

			if (feField_sub != null && feField_sub.isDir() && aKeyField[i].GetType() == typeof(Int32)) {

				object[] aKey2 = new Object[0];
				feField_sub.getKeyList(ref aKey2);
				for (int j = 0; j < aKey2.Length; j++) {

					dkLocked.set(aKey2[j]);
					DataItem feField_sub_sub = feField_sub.get(dkLocked);

					if (feField_sub_sub != null && feField_sub_sub.isDir() && aKey2[j].GetType() == typeof(Int32)) {

						if (sMode == "INFILL") {
							// Feld mit Ausfachungen auch farbig anzeigen
							bool b = true, bSel = false;
							if (obj.get(new object[]{"FIELD", aKeyField[i], aKey2[j], "INFILL"}) != null) {
								string sName = ""; // nur bei der gewählte Ausfachung als Auswahl anzeigen
								if (bFILLING && obj.get(new object[]{"FIELD", aKeyField[i], aKey2[j], "INFILL", "NAME"}, ref sName)
								    && sFILLING == sName) bSel = true;
							}
							else if (obj.get(new object[]{"FIELD", aKeyField[i], aKey2[j], "FRAME"}) != null) {
								if ((int)aKeyField[i] == nFELD_LEFT && (int)(aKey2[j]) == nFELD_SILL) bSel = true;
							}
							else b = false;
							
							bool bPh = (CplArray.Contains(nDifÜ, (int)aKeyField[i]) &&   // Felder, die Pass/Heiz sind
							            CplArray.Contains(nDifÜV,(int)(aKey2[j])));

							if (b || bPh) {
								Point3d pt = new Point3d();
								if (feField_sub_sub.get("PX", ref pt)) {
									Gdx.color cMode = ((bSel || (bPh && !b)) ? Gdx.color.COLOR_REF : Gdx.color.COLOR_SYS);
									gdx.imagePt(null, GdxBasics.flag_make(cMode), pt, null, null, -20.0, (int)Gdx.gdxVar.MARK);
								}
							}
						}

						else if (sMode != "PANEL") {
							// Options-Marken für Rahmen einzeichnen
							if (bPaintYMull) {
								Point3d	pt = new Point3d();
								if (feField_sub_sub.get("PX", ref pt))
									gdx.imagePt(null, flag_ref, pt, null, null, -20.0, (int)Gdx.gdxVar.LDR);
							}
							if (bPanel) {
								if (feField_sub_sub.get("PANEL",    ref vlRough)) {
									gdx.imageVl(null, 0, vlRough, cPanel, null, aimsgLTPanel, dLtScale);
								}
							}
						}
					}
				}
			}
		}
		if (sMode == "JOIN") {
			string sJType = "";
			Ename cAdj    = new Ename();
			Ename cCont   = new Ename();
			if (parm != null && parm.isDir()) {
				parm.get(new object[]{"JOIN","TYPE"},     ref sJType);
				parm.get(new object[]{"JOIN","ADJ"},      ref cAdj);
				parm.get(new object[]{"JOIN","CONT"},     ref cCont);
			}
			if (sJType == "T") {
				// Marken am Fuß der Pfosten
				dkLocked.set("NODES");
				DataItem feNode   = gen.get(dkLocked);
				object[] aKeyNode = new Object[0];
				if (feNode != null && feNode.isDir()) feNode.getKeyList(ref aKeyNode);
				for (int i = 0; i < aKeyNode.Length; i++) {
					dkLocked.set(aKeyNode[i]);
					DataItem feNode_sub = feNode.get(dkLocked);
					if (feNode_sub != null && feNode_sub.isDir()) {
						object[] aKey2 = new Object[0];
						feNode_sub.getKeyList(ref aKey2);
						for (int j = 0; j < aKey2.Length; j++) {
							dkLocked.set(aKey2[j]);
							DataItem feNode_sub_sub = feNode_sub.get(dkLocked);
							if (feNode_sub_sub != null && feNode_sub_sub.isDir()) {
								object[] aKey3 = new Object[0];
								feNode_sub_sub.getKeyList(ref aKey3);
								for (int k = 0; k < aKey3.Length; k++) {
									dkLocked.set(aKey3[k]);
									DataItem feNode_sub3 = feNode_sub_sub.get(dkLocked);
									if (feNode_sub3 != null && feNode_sub3.isDir()) {
										object[] aKey4 = new Object[0];
										feNode_sub3.getKeyList(ref aKey4);
										for (int l = 0; l < aKey4.Length; l++) {
											dkLocked.set(aKey4[l]);
											DataItem feNode_sub4 = feNode_sub3.get(dkLocked);
											if (feNode_sub4 != null && feNode_sub4.isDir()) {
												string[] aNodeSide = {"LEFT", "RIGHT"};
												for (int s = 0; s < aNodeSide.Length; s++) {
													dkLocked.set(aNodeSide[s]);
													DataItem feNodeSide = feNode_sub4.get(dkLocked);
													Point3d dPx = new Point3d();
													if (feNodeSide != null && feNodeSide.isDir() &&
													    feNodeSide.get("PX",   ref dPx)) {
														Ename cAdjNod  = new Ename();
														Ename cContNod = new Ename();
														feNodeSide.get(new object[]{sBarType, "ADJ"},    ref cAdjNod);
														if (feNodeSide.get(new object[]{sBarType, "CONT"}, ref cContNod) &&
														    cAdjNod == cAdj && cContNod == cCont) {
															// markieren
															gdx.imagePt(null, GdxBasics.flag_make(Gdx.color.COLOR_HL),
															            dPx, null, null, -11.0, (int)Gdx.gdxVar.CURSOR_POICON);
														}
														else {
															gdx.imagePt(null, flag_ref, dPx, null, null,     0.0, 34);
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			else if (sJType == "I") {
				// This reuses the mullion keys and feMull from the mullion pass; if there was no
				// MULLION entry, aKeyMull is empty and nothing is drawn. All splice points of a
				// mullion whose BAR OBJ equals CONT are highlighted.
				for (int i = 0; i < aKeyMull.Length; i++) {									// Schweissanzeige je Stoss
					dkLocked.set(aKeyMull[i]);
					DataItem feMull_sub = feMull.get(dkLocked);
					if (feMull_sub != null && feMull_sub.isDir()) {
						Ename cBar  = new Ename();	feMull_sub.get(new object[]{"BAR",    "OBJ"}, ref cBar);
						bool bMark  = (cBar == cCont);

						Point3dArray pt = new Point3dArray();	feMull_sub.get("SPLICE", ref pt);
						for (int j = 0; j < pt.len(); j++) {
							if (bMark)
								gdx.imagePt(null, GdxBasics.flag_make(Gdx.color.COLOR_HL),
								            pt.getPt(j), null, null, -11.0, (int)Gdx.gdxVar.CURSOR_POICON);
							else
								gdx.imagePt(null, flag_ref,
								            pt.getPt(j), null, null,   0.0, 34);
						}
					}
				}
			}
		}
		else if (sMode == "MAIN" && sMainMode == "SPLICE") {
			// Only the three horizontal splice groups are drawn. The position read is HEIGHT for
			// HOR and X for HEAD and SILL. A splice is highlighted only when parm has a value for
			// its group and that value equals the position exactly.
			string[] sKey = {"HOR", "HEAD", "SILL"};									// nur diese
			for (int i = 0; i < 3; i++) {													// nur waagerechten
				dkLocked.set(new object[]{"ROUGH", "SPLICE", sKey[i]});
				DataItem feSplKey = gen.get(dkLocked);
				if (feSplKey != null && feSplKey.isDir()) {
					bool bCur  = false;
					double dCur = 0.0;
					if (parm != null && parm.isDir()) bCur = parm.get(new object[]{"SPLICE", sKey[i]}, ref dCur);

					object[] aSpl = new Object[0];	feSplKey.getKeyList(ref aSpl);
					for (int j = 0; j < aSpl.Length; j++) {
						dkLocked.set(aSpl[j]);
						DataItem feSpl = feSplKey.get(dkLocked);
						if (feSpl != null && feSpl.isDir()) {
							Vertex vx = new Vertex();
							if (feSpl.get("VX", ref vx)) {
								double dPos = 0.0;
								if (feSpl.get((sKey[i] == "HOR" ? "HEIGHT" : "X"), ref dPos)) {
									Gdx.color cSpl = (bCur && dPos == dCur ? Gdx.color.COLOR_HL : Gdx.color.COLOR_REF);
									gdx.imageVl(null, GdxBasics.flag_make(cSpl), new VertexArray(vx), null);
								}
							}
						}
					}
				}
			}
		}

		m_elemValid = true;												// d.h. alle Elemente sind valid
		string[] aClGenKeys = {"FIELD","KNEWALL","HEADWALL"};
		for (int i = 0; i < aClGenKeys.Length; i++) {				// Feld, Kniestockgebiet, Kopfbalken
			DataItem feCl = cpl_front_field_lst(obj, aClGenKeys[i]);
			if (feCl != null && feCl.isDir()) {
				// The same inner transom count is read again for each class. It is only needed to
				// place HEADWALL entries, which have no SILL of their own.
				int nTransoms = 0;						obj.lobjGet(new object[]{"TRANSOM","INT","NBR"}, ref nTransoms);
				object[] aFl = new Object[0];		feCl.getKeyList(ref aFl);
				for (int j = 0; j < aFl.Length; j++) {
					dkLocked.set(aFl[j]);
					DataItem feClSub = feCl.get(dkLocked);
					if (feClSub != null && feClSub.isDir()) {
						int nNbrT = 0, nNbrP = 0;
						int nLeft = 0, nSill = 0;
						feClSub.get("HOR",  ref nNbrT);
						feClSub.get("VER",  ref nNbrP);
						feClSub.get("LEFT", ref nLeft);
						if (aClGenKeys[i] == "HEADWALL") {
							// HEADWALL rows start so that they end at the top inner transom row,
							// and Math.Max keeps the start at 0 or above. For example, 3 inner
							// transoms and VER 2 give a start row of 2, covering rows 2 and 3.
							nSill = Math.Max(nTransoms-(nNbrP-1), 0);
						}
						else	feClSub.get("SILL", ref nSill);

						// Each class entry covers a rectangle of fields: HOR columns from LEFT and
						// VER rows from the start row. For example, LEFT 1, HOR 2, SILL 0, VER 1
						// cover fields (1,0) and (2,0). Only fields with a non-empty DLO outline
						// are drawn.
						for (int nT = nLeft; nT < nLeft+nNbrT; nT++) {
							for (int nP = nSill; nP < nSill+nNbrP; nP++) {
								VertexArray vl = new VertexArray();
								if (gen.get(new object[]{"FIELD", nT, nP, "DLO"}, ref vl) && vl.len() > 0) {

									// In FIELD mode the match uses the list position j against
									// nAct, not the key itself. In PANEL mode a field is selected
									// when its "column row" text is in PANEL_REFS.
									bool bSel = ((sMode == "FIELD" && aClGenKeys[i] == sFieldClass	&&
										                     j == nAct) ||
										              (sMode == "PANEL" && CplArray.Contains(sDilKeys, nT+" "+nP)));
									Gdx.color cClMo = (bSel ? Gdx.color.COLOR_HL : Gdx.color.COLOR_SYS);

									DataItem feElem = null;
									// For a framed field, a NAME that ateRefSearch resolves as
									// ELEM opens that object. Its GEN entry is used, with FIELD,
									// TREE and PROFILE set on it from the opened object. If the
									// NAME does not resolve, the FRAME entry itself is used.
									if (obj.get(new object[]{"FIELD", nT, nP, "FRAME"}) != null) {
										DataItem fNam = obj.get(new object[]{"FIELD", nT, nP, "FRAME", "NAME"});
										if (fNam != null && Main.ateRefSearch(ref fNam, "ELEM")) {
											using (DtaFilePointer o = DtaFilePointer.lobjOpen(fNam)) {
												if (o != null) {
													feElem = o.get("GEN");
													if (feElem != null) {
														feElem.set("FIELD", o.get("FIELD"));
														feElem.set("TREE",  o.get("TREE"));
														feElem.set("PROFILE", o.get("PROFILE"));
													}
												}
											}
										}
										else feElem = obj.get(new object[]{"FIELD", nT, nP, "FRAME"});
									}
									else if (obj.get(new object[]{"FIELD", nT, nP, "INFILL"}) != null) {
										// For infill fields the outline is replaced by the PANEL
										// outline when one exists. A default field element is
										// built at most once per call. The "*ELEM*" config entry
										// is saved, cleared for the build and then restored, so
										// the stored element configuration is the same afterwards.
										gen.get(new object[]{"FIELD", nT, nP, "PANEL"}, ref vl);
										if (infill_gen == null) {
											DataItem gdxElem = Main.cfgGet("*ELEM*");
											Main.cfgSet("*ELEM*", null);
											Main.elemInit();
											ElemDlg.cpl_elem_field_set(new string[]{"0"}, new string[]{"IS_FRAME"}, 0);
											infill_gen = ElemDlg.cpl_elem_init_field(new string[]{"0","0"}, "FV", "", "");
											Main.cfgSet("*ELEM*", gdxElem);
										}
										feElem = new DataItem(infill_gen);
									}
									
									if (feElem != null && feElem.isDir()) {
										string sTypEl = "";
										feElem.get("TYPE", ref sTypEl);
										
										// Only TYPE ELEM is rendered through gdx_image_obj, using
										// the field colour. Its display list is added only if it
										// is non-empty, and for infill fields only when the DRAW
										// SYMBOL setting is true, which is the default. An empty
										// result falls back to a filled outline.
										if (sTypEl == "ELEM") {
											feElem.set("VL",   vl);
											DataItem gdxGenImg = new DataItem();
											gdxGenImg.set("CMODE", cClMo);
											GdxInterface czGE  = Main.gdx_image_obj(feElem, gdxGenImg);
											if (czGE.getDisplayList().Count > 0) {
												bool bSym = true;
												obj.get(new object[]{"SETTING","DRAW","SYMBOL"}, ref bSym);
												if (obj.get(new object[]{"FIELD", nT, nP, "INFILL"}) == null || bSym)
													gdx.AddDisplayList(czGE);
											}
											else {
												if (bSel) m_elemValid = false;	// Elemssh nochmal initialisieren
												gdx.imageReg(null, GdxBasics.flag_make(1, cClMo), new Vertex2Array(vl), null);
											}
										}
										else
											gdx.imageReg(null, GdxBasics.flag_make(1, cClMo), new Vertex2Array(vl), null);
									}
									else
										gdx.imageReg(null, GdxBasics.flag_make(1, cClMo), new Vertex2Array(vl), null);
								}
							}
						}
					}
				}
			}
		}

		// Ursprung in Zeichnerfarbe
		gdx.imagePt(null, GdxBasics.flag_make(Gdx.color.COLOR_BASE), Point3d.kOrigin, null);
	}
}
}
