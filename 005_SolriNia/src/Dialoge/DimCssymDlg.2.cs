/*
 * Supplies hard-coded line-segment geometry and loads a picked object's settings into the
 * configuration for a form class derived from CplForm. Each of the two geometry builders returns a
 * Vertex2Array of closed loops. Every Vertex in those loops is one segment from a start point to
 * an end point at z = 0. The loader reads the *LDR* type and lets the user pick an object. It
 * creates any layers, text styles and dimension styles the object lists that are missing from
 * their tables, copies the object's GEN data into the section named by the type's SOURCE entry,
 * then reconciles scale settings against values read before the import and closes the object's
 * file pointer.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Dialoge
{
    public partial class DimCssymDlg : SolriNia.Basics.CplForm
    {
        //------------------------------------------------------------
        private Cpl_Net.Vertex2Array gVllStrAbc()
        {
            // Each VertexArray appended to vll is one closed loop. This method returns five of
            // them, with 28, 14, 18, 14 and 18 segments in that order.
            Cpl_Net.Vertex2Array vll = new Cpl_Net.Vertex2Array();
            VertexArray p = new VertexArray();
            // Every segment starts where the previous one ended, and a loop's last segment ends at
            // its first segment's start, so (1.99561, .132383) both opens and closes this loop.
            // Across all loops here x runs from about 0.136 to 2.043 and y from about -0.009 to
            // 0.982.
            p.append(new Cpl_Net.Vertex(new Point3d(1.99561,.132383,0),new Point3d(1.90783,.0378237,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.90783,.0378237,0),new Point3d(1.82433,-.00912986,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.82433,-.00912986,0),new Point3d(1.70799,-.00912986,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.70799,-.00912986,0),new Point3d(1.6355,.0378237,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.6355,.0378237,0),new Point3d(1.57074,.134991,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.57074,.134991,0),new Point3d(1.54983,.279113,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.54983,.279113,0),new Point3d(1.56168,.375629,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.56168,.375629,0),new Point3d(1.61798,.51975,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.61798,.51975,0),new Point3d(1.70668,.61757,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.70668,.61757,0),new Point3d(1.79078,.665175,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.79078,.665175,0),new Point3d(1.90712,.665175,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.90712,.665175,0),new Point3d(1.97901,.61757,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.97901,.61757,0),new Point3d(2.04349,.522358,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(2.04349,.522358,0),new Point3d(2.02853,.506707,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(2.02853,.506707,0),new Point3d(1.96626,.598658,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.96626,.598658,0),new Point3d(1.90039,.644307,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.90039,.644307,0),new Point3d(1.79239,.644307,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.79239,.644307,0),new Point3d(1.71532,.598658,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.71532,.598658,0),new Point3d(1.63131,.509316,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.63131,.509316,0),new Point3d(1.57857,.37302,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.57857,.37302,0),new Point3d(1.56744,.282374,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.56744,.282374,0),new Point3d(1.58671,.146078,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.58671,.146078,0),new Point3d(1.6487,.0560834,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.6487,.0560834,0),new Point3d(1.71464,.0110863,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.71464,.0110863,0),new Point3d(1.82264,.0110863,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.82264,.0110863,0),new Point3d(1.89964,.0560834,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.89964,.0560834,0),new Point3d(1.98457,.148686,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.98457,.148686,0),new Point3d(1.99561,.132383,0)));
            // A loop is appended only after its last segment has returned to its starting point.
            vll.append(p);
            // A new VertexArray starts each loop, so the next loop's segments are not added to the
            // array already appended to vll.
            p = new VertexArray();
            p.append(new Cpl_Net.Vertex(new Point3d(1.32955,.282374,0),new Point3d(1.34068,.37302,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.34068,.37302,0),new Point3d(1.32089,.509316,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.32089,.509316,0),new Point3d(1.25934,.598658,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.25934,.598658,0),new Point3d(1.19348,.644307,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.19348,.644307,0),new Point3d(1.08548,.644307,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.08548,.644307,0),new Point3d(1.0084,.598658,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.0084,.598658,0),new Point3d(.925598,.51062,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.925598,.51062,0),new Point3d(.880678,.144773,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.880678,.144773,0),new Point3d(.941784,.0560834,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.941784,.0560834,0),new Point3d(1.00773,.0110863,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.00773,.0110863,0),new Point3d(1.11573,.0110863,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.11573,.0110863,0),new Point3d(1.19272,.0560834,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.19272,.0560834,0),new Point3d(1.27629,.146078,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.27629,.146078,0),new Point3d(1.32955,.282374,0)));
            vll.append(p);
            p = new VertexArray();
            // This is the only loop in the method that reaches y = .982112, through the short top
            // edge from x = .966796 to .98349. It also runs along y = 0 from x = .862902 back to
            // .846208.
            p.append(new Cpl_Net.Vertex(new Point3d(1.34636,.279113,0),new Point3d(1.29006,.134991,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.29006,.134991,0),new Point3d(1.20092,.0378237,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.20092,.0378237,0),new Point3d(1.11742,-.00912986,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.11742,-.00912986,0),new Point3d(1.00108,-.00912986,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.00108,-.00912986,0),new Point3d(.928586,.0378237,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.928586,.0378237,0),new Point3d(.877075,.115428,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.877075,.115428,0),new Point3d(.862902,0,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.862902,0,0),new Point3d(.846208,0,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.846208,0,0),new Point3d(.966796,.982112,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.966796,.982112,0),new Point3d(.98349,.982112,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.98349,.982112,0),new Point3d(.929202,.539966,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.929202,.539966,0),new Point3d(.99977,.61757,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.99977,.61757,0),new Point3d(1.08387,.665175,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.08387,.665175,0),new Point3d(1.20021,.665175,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.20021,.665175,0),new Point3d(1.2721,.61757,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.2721,.61757,0),new Point3d(1.3373,.51975,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.3373,.51975,0),new Point3d(1.35821,.375629,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(1.35821,.375629,0),new Point3d(1.34636,.279113,0)));
            vll.append(p);
            p = new VertexArray();
            p.append(new Cpl_Net.Vertex(new Point3d(.568176,.144773,0),new Point3d(.613096,.51062,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.613096,.51062,0),new Point3d(.552432,.598658,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.552432,.598658,0),new Point3d(.486564,.644307,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.486564,.644307,0),new Point3d(.37857,.644307,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.37857,.644307,0),new Point3d(.301492,.598658,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.301492,.598658,0),new Point3d(.217483,.509316,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.217483,.509316,0),new Point3d(.16475,.37302,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.16475,.37302,0),new Point3d(.15362,.282374,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.15362,.282374,0),new Point3d(.172883,.146078,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.172883,.146078,0),new Point3d(.234872,.0560834,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.234872,.0560834,0),new Point3d(.300821,.0110863,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.300821,.0110863,0),new Point3d(.408814,.0110863,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.408814,.0110863,0),new Point3d(.485813,.0560834,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.485813,.0560834,0),new Point3d(.568176,.144773,0)));
            vll.append(p);
            p = new VertexArray();
            p.append(new Cpl_Net.Vertex(new Point3d(.567616,0,0),new Point3d(.5504,0,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.5504,0,0),new Point3d(.564573,.115428,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.564573,.115428,0),new Point3d(.494005,.0378237,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.494005,.0378237,0),new Point3d(.410505,-.00912986,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.410505,-.00912986,0),new Point3d(.294165,-.00912986,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.294165,-.00912986,0),new Point3d(.221674,.0378237,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.221674,.0378237,0),new Point3d(.156914,.134991,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.156914,.134991,0),new Point3d(.136003,.279113,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.136003,.279113,0),new Point3d(.147854,.375629,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.147854,.375629,0),new Point3d(.204156,.51975,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.204156,.51975,0),new Point3d(.292858,.61757,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.292858,.61757,0),new Point3d(.376959,.665175,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.376959,.665175,0),new Point3d(.4933,.665175,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.4933,.665175,0),new Point3d(.565189,.61757,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.565189,.61757,0),new Point3d(.6167,.539966,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.6167,.539966,0),new Point3d(.630792,.654741,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.630792,.654741,0),new Point3d(.648009,.654741,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.648009,.654741,0),new Point3d(.567616,0,0)));
            vll.append(p);
            // Loops come back in the order they were appended. No scaling or offset is applied
            // here, so any placement is left to the caller.
            return vll;
        }

        //------------------------------------------------------------
        private Cpl_Net.Vertex2Array gVllAscii65()
        {
            // Returns two closed loops: a three-segment loop and an eight-segment loop that
            // encloses it. Both lie within x .14 to .76 and y -.003 to .993.
            Cpl_Net.Vertex2Array vll = new Cpl_Net.Vertex2Array();
            VertexArray p = new VertexArray();
            // The first loop closes at (.675430, .338457), and its base edge lies on y = .338457.
            p.append(new Cpl_Net.Vertex(new Point3d(.675430,.338457,0),new Point3d(.564087,.952766,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.564087,.952766,0),new Point3d(.301367,.338457,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.301367,.338457,0),new Point3d(.675430,.338457,0)));
            vll.append(p);
            p = new VertexArray();
            // The second loop closes at (.753904, .00456493). Its horizontal edge at y = .316937
            // sits just below the first loop's base at .338457, and its top edge at y = .992546
            // lies above the first loop's peak at .952766.
            p.append(new Cpl_Net.Vertex(new Point3d(.753904,.00456493,0),new Point3d(.738416,-.00260853,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.738416,-.00260853,0),new Point3d(.679048,.316937,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.679048,.316937,0),new Point3d(.292464,.316937,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.292464,.316937,0),new Point3d(.154626,-.00260853,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.154626,-.00260853,0),new Point3d(.140899,.00456493,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.140899,.00456493,0),new Point3d(.563233,.992546,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.563233,.992546,0),new Point3d(.574710,.992546,0)));
            p.append(new Cpl_Net.Vertex(new Point3d(.574710,.992546,0),new Point3d(.753904,.00456493,0)));
            vll.append(p);
            return vll;}

    //------------------------------------------------------------
        private void dimLdrFromEdit()
        {
                //------------------------------------------------------
                string ldrType = "";
                // TYPE selects which entry of the subtype data supplies SOURCE, SOURCE1, LIB_TYPE
                // and OWRITE. APPL is only passed on to ldrSubtypeInit near the end.
                Main.cfgGet(new object[]{"*LDR*", "TYPE"}, ref ldrType);
                string ldrAppl = "";
                Main.cfgGet(new object[]{"*LDR*", "APPL"}, ref ldrAppl);
                DataItem subtypes = Main.ldrSubtypes();
                string ldrSource = "";
                // SOURCE names the configuration section that receives the picked object's GEN
                // values and whose scale keys are reconciled at the end.
                subtypes.get(new object[]{ldrType, "SOURCE"}, ref ldrSource);

                // cmp0 is read before anything is written to the SOURCE section. Its ANNOSCALE,
                // SCALES and DIMSCALE values decide, after the import, how the scale keys end up.
                DataItem cmp0 = Main.cfgGet(ldrSource);

                string ldrSource1 = "";
                // SOURCE1 may stay empty, in which case GEN1 data is never copied. Even when it is
                // set, it is used only when the picked object's subtype matches TYPE.
                subtypes.get(new object[]{ldrType, "SOURCE1"}, ref ldrSource1);
                string ldrLibType = "";
                // LIB_TYPE is handed to editObj to restrict which kind of object the user may
                // pick.
                subtypes.get(new object[]{ldrType, "LIB_TYPE"}, ref ldrLibType);
                //------------------------------------------------------
                Ename ename = new Ename();
                DtaFilePointer ldrfp = new DtaFilePointer();
                // The file pointer is opened only when the user picks an object of the library
                // type. If nothing is picked, nothing is loaded and the configuration stays as it is.
                if(Main.editObj(ref ename,ldrLibType))
                {
                    // The object's data is opened for reading and writing here. The same pointer
                    // is used for every read below and is closed after the scale step.
                    ldrfp = DtaFilePointer.open(DtaType.kITEM,DtaFilePointer.kReadWrite,ename,null);
                }
                else
                {
                    return;
                }
                //------------------------------------------------------
                string ltyp = "";
                // The object's kind comes from GEN/SUBTYPE and falls back to GEN/TYPE only when no
                // subtype is stored. If neither exists, ltyp stays empty and can never equal a
                // non-empty TYPE.
                if(!ldrfp.get(new object[]{"GEN","SUBTYPE"},ref ltyp))
                {
                    ldrfp.get(new object[]{"GEN","TYPE"},ref ltyp);
                }
                object[] sLayers = new object[0];
                if(ldrfp != null)
                    ldrfp.dir("LAYER",ref sLayers);
                object[] sCpl_Layers = new object[0];
                Cpl_Net.Main.cfgDir(new object[]{"*CPL_LAYER*","LAYER"},ref sCpl_Layers);
                // foreach casts each element returned by dir to string, so every listed layer name
                // must be a string.
                foreach(string s in sLayers)
                {
                    // Only layers that the LAYER table lookup does not find are created. Layers
                    // that already exist keep their current settings.
                    if(Cpl_Net.Main.tblsearch("LAYER",s,false) == null)
                    {
                        if(CplArray.Contains(sCpl_Layers,s))
                        {
                            Cpl_Net.Main.matLayerMake(s);
                        }
                        else
                        {
                            string _color = "";
                            if(ldrfp.get(new object[]{"LAYER",s},ref _color))
                            {
                                Cpl_Net.Main.cfgSet(new object[]{"*CPL_LAYER*","LAYER",s},_color);
                            }
                            // When the object stores no color for the layer, no temporary entry is
                            // written, but matLayerMake still runs and the entry is still set to
                            // null afterwards.
                            Cpl_Net.Main.matLayerMake(s);
                            Cpl_Net.Main.cfgSet(new object[]{"*CPL_LAYER*","LAYER",s},null);
                        }
                    }
                }
                //------------------------------------------------------
                {
                    //------------------------------------------------------
                    object[] sTxtStyles = new object[0];
                    if(ldrfp != null)
                        ldrfp.dir("TXTSTYLE",ref sTxtStyles);
                    object[] sCfgTxtStyles = new object[0];
                    // Text styles follow the same pattern as layers. The table is checked first,
                    // then the configuration list decides whether a temporary entry is needed.
                    Cpl_Net.Main.cfgDir(new object[]{"*TXTSTYLE*"},ref sCfgTxtStyles);
                    foreach(string s in sTxtStyles)
                    {
                        if(Cpl_Net.Main.tblsearch("STYLE",s,false) == null)
                        {
                            if(!CplArray.Contains(sCfgTxtStyles,s))
                            {
                                // An unknown style's data is read from the object, passed through
                                // dimStyleFromCfg and held under *TXTSTYLE* only for the
                                // styleTxtLoad call, then set to null.
                                DataItem a = ldrfp.get(new object[]{"TXTSTYLE",s});
                                Cpl_Net.Main.cfgSet(new object[]{"*TXTSTYLE*",s},dimStyleFromCfg(a));
                                LanlaVo.Ath.styleTxtLoad(s);
                                Cpl_Net.Main.cfgSet(new object[]{"*TXTSTYLE*",s},null);
                            }
                            else
                            {
                                // A style that already has a configuration entry is loaded from
                                // there, and the object's copy of it is not read.
                                LanlaVo.Ath.styleTxtLoad(s);
                            }
                        }
                    }
                    //------------------------------------------------------
                    object[] sDimStyles = new object[0];
                    if(ldrfp != null)
                        ldrfp.dir("DIMSTYLE",ref sDimStyles);
                    object[] sCfgDimStyles = new object[0];
                    // Dimension styles use the same pattern, except that the object's DIMSTYLE
                    // data is placed in the configuration as read, without conversion.
                    Cpl_Net.Main.cfgDir(new object[]{"*DIMSTYLE*"},ref sCfgDimStyles);
                    foreach(string s in sDimStyles)
                    {
                        if(Cpl_Net.Main.tblsearch("DIMSTYLE",s,false) == null)
                        {
                            if(!CplArray.Contains(sCfgDimStyles,s))
                            {
                                Cpl_Net.Main.cfgSet(new object[]{"*DIMSTYLE*",s},ldrfp.get(new object[]{"DIMSTYLE",s}));
                                Cpl_Net.Main.dimStyleLoad(s);
                                Cpl_Net.Main.cfgSet(new object[]{"*DIMSTYLE*",s},null);
                            }
                            else
                            {
                                Cpl_Net.Main.dimStyleLoad(s);
                            }
                        }
                    }
                    //------------------------------------------------------
                    {
                        //------------------------------------------------------
                        if(ltyp == ldrType)
                        {
                            DataItem editsubtypes = Main.ldrSubtypes();
                            string[] ldrOwrite = new string[0];
                            // Each string under the type's OWRITE entry is a configuration path,
                            // and each one is set to null before any of the object's values are
                            // written.
                            editsubtypes.get(new object[]{ldrType,"OWRITE"},ref ldrOwrite);
                            foreach(string s in ldrOwrite)
                            {
                                Cpl_Net.Main.cfgSet(s,null);
                            }
                            object[] sGenData = new object[0];
                            // Without a GEN item the key list stays empty and nothing is copied
                            // into SOURCE.
                            if(ldrfp.get("GEN") != null)
                                ldrfp.get("GEN").getKeyList(ref sGenData);
                            
                            foreach(string s in sGenData)             
                            {
                                // Each GEN key is written under the same key in the SOURCE
                                // section, one item per key.
                                Cpl_Net.Main.cfgSet(new object[]{ldrSource,s},ldrfp.get(new object[]{"GEN",s}));
                            }    
                            // GEN1 is copied only when the subtype names a SOURCE1 section. A
                            // missing GEN1 item leaves the key list empty, so nothing is written.
                            if(ldrSource1.Length > 0)
                            {
                                object[] sGenData1 = new object[0];
                                if(ldrfp.get("GEN1") != null)
                                    ldrfp.get("GEN1").getKeyList(ref sGenData1);

                                foreach(string s in sGenData1)             
                                {
                                    Cpl_Net.Main.cfgSet(new object[]{ldrSource1,s},ldrfp.get(new object[]{"GEN1",s}));
                                }
                            }    
                            // ldrSubtypeInit is called only after the OWRITE reset and every GEN
                            // and GEN1 write have finished.
                            Cpl_Net.Main.ldrSubtypeInit(ldrType,ldrAppl);
                            //------------------------------------------------------
                        }
                        else
                        {
                            // A picked object of a different subtype still supplies its GEN data
                            // to the current TYPE's SOURCE section, but its GEN1 data is ignored.
                            DataItem editsubtypes = Main.ldrSubtypes();
                            string[] ldrOwrite = new string[0];
                            editsubtypes.get(new object[]{ldrType,"OWRITE"},ref ldrOwrite);
                            foreach(string s in ldrOwrite)
                            {
                                Cpl_Net.Main.cfgSet(s,null);
                            }
                            object[] sGenData = new object[0];
                            if(ldrfp.get("GEN") != null)
                                ldrfp.get("GEN").getKeyList(ref sGenData);
                            
                            foreach(string s in sGenData)             
                            {
                                Cpl_Net.Main.cfgSet(new object[]{ldrSource,s},ldrfp.get(new object[]{"GEN",s}));
                            }
                            Cpl_Net.Main.ldrSubtypeInit(ldrType,ldrAppl);
                        }
                        {
                            //------------------------------------------------------
                            bool bs = false;
                            bool rs = false;
                            // bs is the ANNOSCALE flag now held in SOURCE after the import. rs is
                            // the flag cmp0 held before it.
                            Cpl_Net.Main.cfgGet(new object[]{ldrSource,"ANNOSCALE"},ref bs);
                            cmp0.get("ANNOSCALE",ref rs);
                            // If the import changed the flag, cpl_dim_init_new is called on SOURCE
                            // and this method writes nothing more to SCALES or DIMSCALE. Otherwise
                            // the earlier ANNOSCALE, SCALES and DIMSCALE are written back over
                            // whatever the import put there. Example: false before and false in
                            // the object restores the earlier scales, while false before and true
                            // in the object calls cpl_dim_init_new instead.
                            if(bs != rs)
                            {
                                GridDlg.cpl_dim_init_new(ldrSource);
                            }
                            else
                            {
                                //------------------------------------------------------
                                foreach(string s in new string[]{"ANNOSCALE","SCALES","DIMSCALE"})
                                {
                                   // Each of the three keys is set to the item cmp0 returns for
                                   // it, so those keys take the values read before the import.
                                   Cpl_Net.Main.cfgSet(new object[]{ldrSource,s},cmp0.get(s));
                                }
                                //------------------------------------------------------
                            }
                            //------------------------------------------------------
                            Cpl_Net.DtaFilePointer.close(ref ldrfp);
                            //------------------------------------------------------
                        }
                        //------------------------------------------------------
                    }
                    //------------------------------------------------------
                }
                //------------------------------------------------------
        }
    }
}
