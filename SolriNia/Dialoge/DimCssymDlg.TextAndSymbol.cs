/*
 * Handles the text and symbol tabs of DimCssymDlg by writing user choices into the "*CSSYM*"
 * configuration section and then rebuilding the controls and the preview from that section.
 * textAction and symbolAction receive a key naming the control that changed, store the new value
 * with Main.cfgSet, and usually finish by calling textDefaults or symbolDefaults. The defaults
 * methods read the configuration back, fill the controls and redraw the preview through
 * imageCssym. While they run, the field m_defaults_is_running is set, and both action methods
 * return at once, so control values set during loading are not stored again. The section order
 * flag is not kept in the configuration: it lives in DCL data of a sub-entity found through the
 * XDAT entry "CSSYM"/"MAIN" of the "ORIG" entity.
 */
namespace SolriNia.Dialoge {
	using Basics;
	using Cpl_Net;
	using System;

    #region DimCssymDlg 
    public partial class DimCssymDlg:CplForm {

		/********************
		 * textAction *
		 ********************/
		void textAction(string key) {
			// Ignores control changes made by textDefaults or symbolDefaults, so loading values
			// into the controls does not write them back.
			if (m_defaults_is_running) return;
            DataItem cfg = Main.cfgGet("*CSSYM*");
            // A missing "*CSSYM*" section becomes an empty DataItem, so each get below leaves its
            // local at its initial value instead of failing.
            if (cfg is null) cfg = new DataItem();
			string[] dimNamLst = Main.acad_dimstyles();
			string currDimsty = "";
			cfg.get("DIMSTYLE", ref currDimsty);
			string[] layLst = Main.matLayerAll();
			int incrFlag = 0;
			cfg.get("INCR", ref incrFlag);
			double dimscale = 0.0;
			cfg.get("DIMSCALE", ref dimscale);
			double currTxt = 0.0;
			double txt = 0.0;
			object dimtxt = Main.acadDimstyleGet(currDimsty, "DIMTXT");
			if (dimtxt!=null) txt = (double)dimtxt;
			// The stored DIMTXT override wins; only when it is absent does the height come from
			// the dimension style.
			if (!cfg.get("DIMTXT", ref currTxt))currTxt = txt;
            Ename origEnt = null;
			Main.cfgGet(new object[]{"*CSSYM*", "ORIG"}, ref origEnt);
            Ename origSubEnt = null;
			// The sub-entity is looked up only when "ORIG" names an entity; it carries the DCL
			// data that the "isOrder" branch writes.
			if (!Ename.isNullOrEmpty(origEnt)) {
                DtaFilePointer dtaFp = DtaFilePointer.open(DtaType.XDAT, DtaFilePointer.kReadWrite, origEnt, null);
				dtaFp.get(new object[]{"CSSYM", "MAIN"}, ref origSubEnt);
                DtaFilePointer.close(ref dtaFp);
            }
			// Switching numbering on stores INCR = 1 and makes sure START holds a value; switching
			// it off stores only INCR = 0 and keeps START.
			if (key=="isIncr") {
				if (isIncrChk.Checked) {
					string startSym="";
					Main.cfgGet(new object[]{"*CSSYM*", "START"}, ref startSym);	
					Main.strIncrement(ref startSym, 0);
					// An empty start symbol becomes "A", so numbering that has just been switched
					// on always has a first symbol.
					startSym = (startSym == "") ? "A" : startSym;
					Main.cfgSet(new object[]{"*CSSYM*", "INCR"}, 1);
					Main.cfgSet(new object[]{"*CSSYM*", "START"}, startSym);
					textDefaults();
				} else {
					Main.cfgSet(new object[]{"*CSSYM*", "INCR"}, 0);
					textDefaults();
				}
			} else if (key=="start") {
				string startSym = startTb.Text.Trim();
				// Main.strIncrement is applied to the typed symbol only while numbering is on.
				if (incrFlag != 0)Main.strIncrement(ref startSym, 0);
				// Clearing the start box also turns numbering off, so INCR = 1 with an empty START
				// is never stored here.
				if (startSym == "") Main.cfgSet(new object[]{"*CSSYM*", "INCR"}, 0);
				Main.cfgSet(new object[]{"*CSSYM*", "START"}, startSym);
				textDefaults();
			} else if (key=="incr") {
			} else if (key=="txt") {
				string txtSym = txtTb.Text.Trim();
				// The trimmed text is written back into the box, so the box shows exactly the
				// stored value.
				txtTb.Text = txtSym;
				Main.cfgSet(new object[]{"*CSSYM*", "TXT"}, txtSym);
			} else if (key=="isOrder") {
                // This uses origSubEnt from the lookup above; textDefaults shows groupBox1 only
                // when both origEnt and origSubEnt were found.
                DtaFilePointer dtaFp = DtaFilePointer.open(DtaType.DCL, DtaFilePointer.kReadWrite, origSubEnt, null);
				// The flag is keyed by the ORIG entity under "SECTION" and stored as 1 or 0, not
				// as a bool.
				dtaFp.set(new object[]{"SECTION", origEnt, "ORDER"}, isOrderChk.Checked?1:0);
                DtaFilePointer.close(ref dtaFp);
            }
		}

		/********************
		 * textDefaults *
		 ********************/
		void textDefaults() {
			// Set before any control is touched, so the change events raised while loading are
			// dropped by textAction and symbolAction.
			m_defaults_is_running = true;
            DataItem cfg = Main.cfgGet("*CSSYM*");
            if (cfg is null) cfg = new DataItem();
			int incrFlag = 0;
			cfg.get("INCR", ref incrFlag);
			int frame = 0;
			cfg.get("FRAME", ref frame);
            Ename origEnt = null;
			Main.cfgGet(new object[]{"*CSSYM*", "ORIG"}, ref origEnt);
            Ename origSubEnt = null;
			if (!Ename.isNullOrEmpty(origEnt)) {
                DtaFilePointer dtaFp = DtaFilePointer.open(DtaType.XDAT, DtaFilePointer.kReadWrite, origEnt, null);
				dtaFp.get(new object[]{"CSSYM", "MAIN"}, ref origSubEnt);
                DtaFilePointer.close(ref dtaFp);
            }
			bool isOrder = false;
			// The order group needs both the ORIG entity and its XDAT sub-entity; if either is
			// missing the group is hidden and the checkbox is cleared.
			if (!Ename.isNullOrEmpty(origEnt) && !Ename.isNullOrEmpty(origSubEnt)) {
				groupBox1.Visible=true;
                DtaFilePointer dtaFp = DtaFilePointer.open(DtaType.DCL, DtaFilePointer.kReadWrite, origSubEnt, null);
				dtaFp.get(new object[]{"SECTION", origEnt, "ORDER"}, ref isOrder);
				// The same entry is read a second time, through the key path built by
				// NetBase.CFG.Path, into the same variable.
				dtaFp.get(NetBase.CFG.Path(new object[]{"SECTION", origEnt, "ORDER"}), ref isOrder);
                DtaFilePointer.close(ref dtaFp);
            } else groupBox1.Visible=false;
			isOrderChk.Checked = isOrder;
			string startSym = "";
			cfg.get("START", ref startSym);
			startTb.Text = startSym;
			string txtSym = "";
			cfg.get("TXT", ref txtSym);
			txtTb.Text = txtSym;
			// Text entry is allowed only when bit 8 of FRAME is clear and bit 16 or 32 is set.
			// Example: FRAME 17 gives 8&17 = 0 and 48&17 = 16, so it is enabled; FRAME 24 has bit
			// 8 and FRAME 1 has neither 16 nor 32, so both disable it.
			txtTb.Enabled = ((8 & frame)!= 8 && (48 & frame)!= 0)? true: false;
			// INCR 0 means numbering is off: the box is emptied and locked; any other value is
			// shown as it is.
			if (incrFlag == 0) {
				incrTb.Text="";
				incrTb.Enabled=false;
				isIncrChk.Checked=false;
			} else {
				incrTb.setVal(incrFlag);
				incrTb.Enabled=true;
				isIncrChk.Checked=true;
			}
			imageCssym(cfg, new DataItem());
			// Cleared last, after the preview, so user events are handled again only once every
			// control matches the configuration.
			m_defaults_is_running = false;
		}


		/********************
		 * symbolAction *
		 ********************/
		void symbolAction(string key)
		{
			// Same guard as in textAction, against changes made while symbolDefaults fills the
			// controls.
			if (m_defaults_is_running) return;
			string cfgKey = "*CSSYM*";
            DataItem cfg = Main.cfgGet(cfgKey);
            if (cfg is null) cfg = new DataItem();
			int drawFlag = 0;
			cfg.get("DRAW", ref drawFlag);
			DataItem blkDlg = cplAcadDimblkTxt();
			string[] dimNamLst = Main.acad_dimstyles();
			string currDimsty = "";
			cfg.get("DIMSTYLE", ref currDimsty);
			bool inv = false;
			cfg.get("INV", ref inv);
			double currDimasz = 0.0;
			// The DIMASZ override from the configuration takes precedence; otherwise the arrow
			// size of the current dimension style is used, or 0.0 if that has none.
			if (!cfg.get("DIMASZ", ref currDimasz)) {
				object dimasz = Main.acadDimstyleGet(currDimsty, "DIMASZ");
				if (dimasz!=null) currDimasz = (double) dimasz;
			}
			// The text colour index comes from the style if it exists in the drawing table,
			// otherwise from the "*DIMSTYLE*" configuration entry, and finally from the DIMCLRT
			// system variable.
			bool isDimstyle = Main.tblsearch("DIMSTYLE", currDimsty) != null;
			Color dimstyleColor = new Color();
			int dimclrt = 0;
			if (isDimstyle) {
				object dimasz = Main.acadDimstyleGet(currDimsty, "DIMCLRT");
				if (dimasz!=null) dimclrt = (int) dimasz;
			} else if (!Main.cfgGet(new object[]{"*DIMSTYLE*", currDimsty, "DIMCLRT"}, ref dimclrt)) {
                dimclrt = (int)Main.acadGetVar("DIMCLRT");
            }
			dimstyleColor.setColorIndex(dimclrt);
            DataItem sdimclrt = cfg.get("SDIMCLRT");
            // Without a stored SDIMCLRT override, the style colour is wrapped in a DataItem so
            // that colorFromData always receives data.
            if (sdimclrt is null) {
				sdimclrt = new DataItem();
				sdimclrt.set(null, dimclrt);
			}
			Color color = new Color();
			Main.colorFromData(ref color, sdimclrt);
			// Each frame key stores FRAME as a base shape 1, 2, 3, 4 or 8 plus 16 or 32 for the
			// suffix, for example "3-32" gives 3 + 32 = 35. The shape image is drawn with CMODE 3
			// before FRAME is stored, then with CMODE 1 from a configuration fetched again after
			// the store.
			if (key=="8") {
                DataItem cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 3);
				ldrFrameImage(_8Img, cccfg);
				Main.cfgSet(new object[]{cfgKey, "FRAME"}, 8);
                cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 1);
				ldrFrameImage(_8Img, cccfg);
				symbolDefaults();
			} else if (key=="8-16") {
                DataItem cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 3);
				ldrFrameImage(_8_16Img, cccfg);
				// "8-16" stores 8 + 16 = 24.
				Main.cfgSet(new object[]{cfgKey, "FRAME"}, 24);
                cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 1);
				ldrFrameImage(_8_16Img, cccfg);
				symbolDefaults();
			} else if (key=="8-32") {
                DataItem cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 3);
				ldrFrameImage(_8_32Img, cccfg);
				Main.cfgSet(new object[]{cfgKey, "FRAME"}, 40);
                cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 1);
				ldrFrameImage(_8_32Img, cccfg);
				symbolDefaults();
			} else if (key=="1") {
                DataItem cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 3);
				ldrFrameImage(_1Img, cccfg);
				Main.cfgSet(new object[]{cfgKey, "FRAME"}, 1);
                cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 1);
				ldrFrameImage(_1Img, cccfg);
				symbolDefaults();
			} else if (key=="1-16") {
                DataItem cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 3);
				ldrFrameImage(_1_16Img, cccfg);
				Main.cfgSet(new object[]{cfgKey, "FRAME"}, 17);
                cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 1);
				ldrFrameImage(_1_16Img, cccfg);
				symbolDefaults();
			} else if (key=="1-32") {
                DataItem cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 3);
				ldrFrameImage(_1_32Img, cccfg);
				Main.cfgSet(new object[]{cfgKey, "FRAME"}, 33);
                cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 1);
				ldrFrameImage(_1_32Img, cccfg);
				symbolDefaults();
			} else if (key=="2") {
                DataItem cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 3);
				ldrFrameImage(_2Img, cccfg);
				Main.cfgSet(new object[]{cfgKey, "FRAME"}, 2);
                cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 1);
				ldrFrameImage(_2Img, cccfg);
				symbolDefaults();
			} else if (key=="2-16") {
                DataItem cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 3);
				ldrFrameImage(_2_16Img, cccfg);
				Main.cfgSet(new object[]{cfgKey, "FRAME"}, 18);
                cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 1);
				ldrFrameImage(_2_16Img, cccfg);
				symbolDefaults();
			} else if (key=="2-32") {
                DataItem cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 3);
				ldrFrameImage(_2_32Img, cccfg);
				Main.cfgSet(new object[]{cfgKey, "FRAME"}, 34);
                cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 1);
				ldrFrameImage(_2_32Img, cccfg);
				symbolDefaults();
			} else if (key=="3") {
                DataItem cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 3);
				ldrFrameImage(_3Img, cccfg);
				Main.cfgSet(new object[]{cfgKey, "FRAME"}, 3);
                cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 1);
				ldrFrameImage(_3Img, cccfg);
				symbolDefaults();
			} else if (key=="3-16") {
                DataItem cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 3);
				ldrFrameImage(_3_16Img, cccfg);
				Main.cfgSet(new object[]{cfgKey, "FRAME"}, 19);
                cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 1);
				ldrFrameImage(_3_16Img, cccfg);
				symbolDefaults();
			} else if (key=="3-32") {
                DataItem cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 3);
				ldrFrameImage(_3_32Img, cccfg);
				Main.cfgSet(new object[]{cfgKey, "FRAME"}, 35);
                cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 1);
				ldrFrameImage(_3_32Img, cccfg);
				symbolDefaults();
			} else if (key=="4") {
                DataItem cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 3);
				ldrFrameImage(_4Img, cccfg);
				Main.cfgSet(new object[]{cfgKey, "FRAME"}, 4);
                cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 1);
				ldrFrameImage(_4Img, cccfg);
				symbolDefaults();
			} else if (key=="4-16") {
                DataItem cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 3);
				ldrFrameImage(_4_16Img, cccfg);
				Main.cfgSet(new object[]{cfgKey, "FRAME"}, 20);
                cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 1);
				ldrFrameImage(_4_16Img, cccfg);
				symbolDefaults();
			} else if (key=="4-32") {
                DataItem cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 3);
				ldrFrameImage(_4_32Img, cccfg);
				Main.cfgSet(new object[]{cfgKey, "FRAME"}, 36);
                cccfg = Main.cfgGet(cfgKey);
                if (cccfg is null) cccfg = new DataItem();
				cccfg.set("CMODE", 1);
				ldrFrameImage(_4_32Img, cccfg);
				symbolDefaults();
			} else if (key=="align0") {
				Main.cfgSet(new object[]{cfgKey, "ALIGN"}, 0);
				symbolDefaults();
			} else if (key=="align1") {
				Main.cfgSet(new object[]{cfgKey, "ALIGN"}, 1);
				symbolDefaults();
			} else if (key=="isInv") {
				// INV is toggled: removed (null) when it is currently set, stored as 1 when it is
				// not.
				Main.cfgSet(new object[]{cfgKey, "INV"}, inv ? null : (object)1);
				symbolDefaults();
			} else if (key=="isDimstyle") {
				if (isDimstyleChk.Checked) {
					dimstyleCb.Enabled=true;
				} else {
					string dimstyle = "";
					Main.cfgGet(new object[]{"*ATH_OBJ_PROP*", cfgKey, "DIMSTYLE"}, ref dimstyle);
					// When the override is switched off, the dimension style falls back to the one
					// in "*ATH_OBJ_PROP*", or to the current DIMSTYLE variable if that name is
					// empty or not in the drawing. DIMTXT is cleared so the text height follows
					// the new style.
					if (!CplArray.Contains(dimNamLst, dimstyle) || dimstyle=="") dimstyle =(string)Main.acadGetVar("dimstyle");
					Main.cfgSet(new object[]{cfgKey, "DIMSTYLE"}, dimstyle);
					Main.cfgSet(new object[]{cfgKey, "DIMTXT"}, null);
					defaults0();
					symbolDefaults();
				}
			} else if (key=="dimstyle") {
				int index = dimstyleCb.SelectedIndex;
				string selDimStyle = "";
				// The combo box is filled from Main.acad_dimstyles in symbolDefaults, so
				// SelectedIndex points into the same list; with an empty list the style name stays
				// "".
				if (dimNamLst.Length > 0) selDimStyle = dimNamLst[index];
				if (selDimStyle !=currDimsty) {
					Main.cfgSet(new object[]{cfgKey, "DIMSTYLE"}, selDimStyle);
					// As in the "isDimstyle" branch, a new style clears the DIMTXT override, and
					// defaults0 runs before symbolDefaults.
					Main.cfgSet(new object[]{cfgKey, "DIMTXT"}, null);
					defaults0();
					symbolDefaults();
				}
			} else if (key=="isSdimclrt") {
				if (isSdimClrtChk.Checked) {
					sdimclrtPb.Enabled=true;
				} else {
					Main.cfgSet(new object[]{cfgKey, "SDIMCLRT"}, null);
					imageCssym(Main.cfgGet(cfgKey), new DataItem());
					symbolDefaults();
				}
			} else if (key=="sdimclrt") {
				// The form is disabled while the modal colour dialog is open and enabled again
				// whatever the dialog returns.
				Enabled=false;
				if (Main.acadTruecolorDlg(ref color)==1) {
					Main.colorToData(color, ref sdimclrt);
					Main.colorFromData(ref color, sdimclrt);
					// Colour index 0 (ByBlock) or 256 (ByLayer) removes the override instead of
					// storing it; symbolDefaults then uses the layer colour of PART_SYM.
					if (color.colorIndex() == 0 || color.colorIndex() == 256)sdimclrt=null;
					Main.cfgSet(new object[]{cfgKey, "SDIMCLRT"}, sdimclrt);
					imageCssym(Main.cfgGet(cfgKey), new DataItem());
					symbolDefaults();
				}
				Enabled=true;
			} else if (key=="isDimblk") {
				if (isDimblkChk.Checked) {
					blkLstCb.Enabled = true;
				} else {
					blkLstCb.Enabled=false;
					Main.cfgSet(new object[]{cfgKey, "DIMBLK"}, null);
					symbolDefaults();
				}
			} else if (key=="isDimasz") {
				if (isDimaszChk.Checked) {
					dimaszTb.Enabled=true;
				} else {
					dimaszTb.Enabled=false;
					Main.cfgSet(new object[]{cfgKey, "DIMASZ"}, null);
					symbolDefaults();
				}
			} else if (key=="dimasz") {
				double old_dimasz = currDimasz;
				dimaszTb.getVal(ref currDimasz);
				// The arrow size is stored only if the typed value differs from the effective one,
				// so confirming an unchanged value leaves the style default in place.
				if (currDimasz != old_dimasz) {
					Main.cfgSet(new object[]{cfgKey, "DIMASZ"}, currDimasz);
					symbolDefaults();
				}
			} else if (key=="blkLst") {
				int index = blkLstCb.SelectedIndex;
				object[] keyLst = new object[0];
				blkDlg.getKeyList(ref keyLst);
				string selBlkname = "";
				// The custom entry that symbolDefaults adds after the block names has index
				// keyLst.Length. Example: with 5 keys it is index 5, 5 > 5 is false, and DIMBLK is
				// not changed.
				if (keyLst.Length > index) {
					selBlkname= (string) keyLst[index];
					Main.cfgSet(new object[]{cfgKey, "DIMBLK"}, selBlkname);
				}
				symbolDefaults();
			} else if (key=="isStart") {
				// DRAW bit 1 marks the start symbol and bit 2 the end symbol. Unchecking start on
				// DRAW 3 gives 2. On DRAW 1 the result would be 0, so 2 is stored and at least one
				// end stays drawn.
				int flag = 0;
				if (isStartChk.Checked) {
					flag = drawFlag | 1;
				} else {
					flag = (1 == (1 & drawFlag)) ? drawFlag - 1 : drawFlag;
					flag = (flag == 0) ? 2 : flag;
				}
					
				Main.cfgSet(new object[]{cfgKey, "DRAW"}, flag);
				symbolDefaults();
			} else if (key=="isEnd") {
				int flag = 0;
				if (isEndChk.Checked) {
					flag = drawFlag | 2;
				} else {
					flag = (2 == (2 & drawFlag)) ? drawFlag - 2 : drawFlag;
					// Unchecking end on DRAW 2 clears bit 2 and leaves 0, which is replaced by 41;
					// 41 has bit 1 set, so the start box then shows checked.
					flag = (flag == 0) ? 41 : flag;
				}
				Main.cfgSet(new object[]{cfgKey, "DRAW"}, flag);
				symbolDefaults();
			}
		}
		
		/********************
 		* symbolDefaults *
 		********************/
		void symbolDefaults() {
			m_defaults_is_running = true;
				
			DataItem blkDlg = cplAcadDimblkTxt();
			string cfgKey = "*CSSYM*";
			// The "*LDR*" entries point the frame editor at the "*CSSYM*" section and are written
			// before ldrEditFrameDefaults0 runs.
			Main.cfgSet(new object[]{"*LDR*", "TYPE"}, "CSSYM");
			Main.cfgSet(new object[]{"*LDR*", "SOURCE"}, cfgKey);
			Main.cfgSet(new object[]{"*LDR*", "RELEASE"}, new int[]{1,2,3,4});
			ldrEditFrameDefaults0();
			
			blkLstCb.Items.Clear();
			blkLstCb.addDataItemValues(blkDlg);
			// The custom entry is appended after the block names, so its index equals the number
			// of block keys, which the "blkLst" branch relies on.
			blkLstCb.Items.Add(Main.getMsg("ATH_DIM_303", ("Benutzerspezifisch"))+"...");
			
            DataItem currDim = Main.cfgGet("*CSSYM*");
            if (currDim is null) currDim = new DataItem();
			string currDimsty = "";
			currDim.get("DIMSTYLE", ref currDimsty);
			string[] dimNamLst = Main.acad_dimstyles();
			int drawFlag = 0;
			currDim.get("DRAW", ref drawFlag);
			bool alignFlag = false;
			currDim.get("ALIGN", ref alignFlag);
			bool inv = false;
			currDim.get("INV", ref inv);
			string dimblk = Main.acadDimblkGet(currDimsty);
			string currDimblk = "";
			// A stored DIMBLK override wins over the block of the current dimension style.
			if (!currDim.get("DIMBLK", ref currDimblk))currDimblk = dimblk;
			int frame = 0;
			currDim.get("FRAME", ref frame);
			blkDlg = cplAcadDimblkTxt();
			double sysDimasz = 0.0;
			object val = Main.acadDimstyleGet(currDimsty, "DIMASZ");
			if (val!=null) sysDimasz = (double)val;
			double currDimasz = 0;
			if (!currDim.get("DIMASZ", ref currDimasz)) currDimasz = sysDimasz;
			string partSymName = "";
			currDim.get("PART_SYM", ref partSymName);
			bool isDimstyle = Main.tblsearch("DIMSTYLE", currDimsty) != null;
			Color dimstyleColor = new Color();
			int dimclrt = 0;
			if (isDimstyle) {
				object dimasz = Main.acadDimstyleGet(currDimsty, "DIMCLRT");
				if (dimasz!=null) dimclrt = (int) dimasz;
			} else if (!Main.cfgGet(new object[]{"*DIMSTYLE*", currDimsty, "DIMCLRT"}, ref dimclrt)) {
                dimclrt = (int)Main.acadGetVar("DIMCLRT");
            }
			dimstyleColor.setColorIndex(dimclrt);
            DataItem sdimclrt = currDim.get("SDIMCLRT");

            if (sdimclrt is null) {
				sdimclrt = new DataItem();
				sdimclrt.set(null, dimclrt);
			}
			Color cssymClrt = new Color();
			
			Main.colorFromData(ref cssymClrt, sdimclrt);
			// Colour index 0 or 256 is replaced by the colour of the layer named in PART_SYM, so
			// the label and swatch show a concrete colour.
			if (cssymClrt.colorIndex() == 0 || cssymClrt.colorIndex() == 256)Main.layerColor(ref cssymClrt, partSymName);
			// For FRAME 24 or 40 (bit 8 with a suffix), alignment is fixed to align0 and both
			// radio buttons are locked.
			if ((8 & frame) == 8 && 8 != frame) {
				align0Radio.Checked = true;
				align0Radio.Enabled=false;
				align1Radio.Enabled = false;
				isInvBtn.Enabled=true;
			} else { 
				if (alignFlag) {
					align1Radio.Checked = true;
					align0Radio.Enabled=true;
					align1Radio.Enabled=true;
					isInvBtn.Enabled=false;
				} else {
					align0Radio.Checked = true;
					align0Radio.Enabled=true;
					align1Radio.Enabled=true;
					isInvBtn.Enabled=true;
				}
			}
			isInvBtn.Enabled=true;
			// The start and end checkboxes mirror bits 1 and 2 of DRAW.
			isStartChk.Checked = (1 == (1 & drawFlag));
			isEndChk.Checked = (2 == (2 & drawFlag));

			dimstyleCb.Items.Clear();
			foreach (string v in dimNamLst) dimstyleCb.Items.Add(v);
			if (dimNamLst.Length>0 && CplArray.Contains(dimNamLst, currDimsty)) {
				dimstyleCb.SelectedIndex = Array.IndexOf(dimNamLst, currDimsty);
			}
			bool isActive = (currDimsty == (string) Main.acadGetVar("dimstyle"));
			string cfgDimName = "";
			Main.cfgGet(new object[]{"*ATH_OBJ_PROP*", "*CSSYM*", "DIMSTYLE"}, ref cfgDimName);
			bool isRef = (currDimsty == cfgDimName);
			// The style override box is unchecked when the stored style equals either the active
			// DIMSTYLE variable or the reference style in "*ATH_OBJ_PROP*".
			if (isActive || isRef) {
				isDimstyleChk.Checked=false;
				dimstyleCb.Enabled=false;
			} else {
				isDimstyleChk.Checked=true;
				dimstyleCb.Enabled=true;
			}
			object[] keyLst = new object[0]; 
			if (blkDlg!=null) blkDlg.getKeyList(ref keyLst);
			// A block name found among the keys is selected by its position; otherwise the last
			// key's entry is selected, or none when there are no keys.
			if (currDimblk != null && CplArray.Contains(keyLst, currDimblk)) {
				blkLstCb.SelectedIndex = Array.IndexOf(keyLst, currDimblk);
			} else {
				blkLstCb.SelectedIndex = keyLst.Length-1;
			}
			// The block override box is checked only when the effective block differs from the
			// style's own block.
			if (currDimblk == dimblk) {
				blkLstCb.Enabled=false;
				isDimblkChk.Checked=false;
			} else {
				blkLstCb.Enabled=true;
				isDimblkChk.Checked=true;
			}
			// The block name "_NONE", in any case, hides the preview; any other name redraws it
			// from a DataItem holding only DIMBLK.
			if (currDimblk != null && "_NONE"==currDimblk.ToUpper()) {
				dimblkDp.Visible=false;
			} else {
				dimblkDp.gdx().clear();			
				DataItem cfgdimblk = new DataItem();
				cfgdimblk.set("DIMBLK", currDimblk);
				dimblkDp.gdx().AddDisplayList( Main.gdx_image_dimblk(cfgdimblk));
				dimblkDp.zoomExtents();
			}
			// Every branch enables the block preview and its checkbox; only when bit 8 of FRAME is
			// set and the first branch does not apply is the block list enabled as well.
			if (8 != frame && (8 & frame) != 0 && alignFlag) {
				dimblkDp.Enabled=true;
				isDimblkChk.Enabled=true;
			} else {
				if (8 == (8 & frame)) {
					blkLstCb.Enabled=true;
					dimblkDp.Enabled=true;
					isDimblkChk.Enabled=true;
				} else {
					dimblkDp.Enabled=true;
					isDimblkChk.Enabled=true;
				}
			}
			sdimclrtTxtLbl.Text= Main.colorTxt(cssymClrt, "-1");
			sdimclrtPb.Visible = true;
			sdimclrtPb.BackColor = cssymClrt.asColor();
			// The colour override counts as active when the string form of the style colour
			// differs from that of the effective colour, so an override equal to the style colour
			// shows unchecked.
			int cmp = dimstyleColor.ToString().CompareTo(cssymClrt.ToString());
			if (cmp != 0) {
				isSdimClrtChk.Checked = true;
				sdimclrtPb.Enabled = true;
			} else {
				isSdimClrtChk.Checked = false;
				sdimclrtPb.Enabled = false;
			}
			
			dimaszTb.setVal(currDimasz);
			// The arrow size override box is checked only when the effective size differs from the
			// style's DIMASZ.
			if (currDimasz == sysDimasz) {
				isDimaszChk.Checked = false;
				dimaszTb.Enabled = false;
			} else {
				isDimaszChk.Checked = true;
				dimaszTb.Enabled = true;
			}
			// The preview is redrawn from the configuration just read, after all controls are set
			// and before the guard flag is cleared.
			imageCssym(currDim, new DataItem());
			m_defaults_is_running = false;
		}
	}	
	#endregion DimCssymDlg 
}
