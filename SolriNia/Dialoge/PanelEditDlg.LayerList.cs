/*
 * Builds and repairs the per-line SN data of a panel's layer list and turns it into display rows.
 * ath_panel_sn_gen finds the SN table from an entity, a table or library name, a dictionary name
 * or a DataItem, then renumbers it. For each line it brings the material, the geometry (GEN) and
 * the seal or spacer data (SEAL) into line with the line's thickness D. Where the table was opened
 * through a pointer, it writes the result back. ath_panel_sn_lst runs this on a copy and formats
 * each line as the thickness, optional dimensions and a label, with an optional total row. Several
 * steps hand input to Main init routines through configuration slots in a save, set, call, read,
 * restore order, so the order of those calls matters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using static Cpl_Net.Dlg;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class PanelEditDlg : CplForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Turns the SN lines of data into display rows. Each row is an object[] of the thickness,
        /// then the position text when flag bit 4 is set, then the height when bit 8 is set, and
        /// last a label string. A total row follows when ges is true. data's SN is first replaced
        /// by the normalised copy from ath_panel_sn_gen, so the caller's data changes too.
        /// </summary>
        private System.Collections.ArrayList  ath_panel_sn_lst(Cpl_Net.DataItem  data,  bool  ges,  int  flag)
        {
         
            // A null data yields null rather than an empty list.
            if(data == null) return null;

            //Führt einen Nummern-Update durch (Löcher werden ggf. geschlossen)
            data.set("SN", ath_panel_sn_gen( data.get("SN") ));

            //Alle Zeilen-Nummern lesen 
            object[] sn_lst = new object[0];
            // The loop below casts every remaining key to int, so apart from the default key
            // removed next, the SN keys are expected to be boxed ints.
            if(data.get("SN") != null) data.get("SN").getKeyList( ref sn_lst);
            sn_lst = CplArray.Remove<object>(sn_lst,  "");                              //Die Default-Property entfernen
            System.Array.Sort< object>(sn_lst);

            // DIMZIN is saved here and set back after the loop, so the drawing's setting is the
            // same once the rows are built.
            int  dimzin =  (int ) Cpl_Net.Main.acadGetVar("DIMZIN");

            double  gesamt = 0;

            // A flag of -1 is treated as 0, which switches every option below off.
            flag = flag == -1 ? 0 : flag;
            
            //Skala
            bool  eval = (1 == (1 & flag));

            //Farbe für aufgelösten Plattenverbände umschalten
            bool  hatch = (2 == (2 & flag));

            //Eckenlage anzeigen
            bool  dxy = (4 == (4 & flag));

            //Höhe anzeigen
            bool  geh = (8 == (8 & flag));

            //Mit eckiger Klammer (false) oder ohne (true)
            int  fix = 0;
            // Only with bit 16 does the *PANEL_EDIT* EFIX setting decide: EFIX 1 means no
            // brackets, and any other value means brackets, including a missing one, since fix
            // starts at 0. Without bit 16, fix is 1 and no brackets are used.
            if((16 == (16 & flag)))
            {
                Cpl_Net.Main.cfgGet(new object[] {"*PANEL_EDIT*", "EFIX"}, ref fix);
            }else{
                fix = 1;
            }
            bool  fix_flag = 1 == fix;

            //Damit die Breite sicher mit 8 Stellen Punktgenau ist
            Cpl_Net.Main.acadSetVar("DIMZIN",  0);

            // Holds one object[] per SN line in ascending key order; the optional total row is
            // added last.
            System.Collections.ArrayList  ergebnis = new System.Collections.ArrayList();


            foreach( int  sn in sn_lst)
            {
                // fdata, the line's GEN data, serves as the thickness fallback and as the source
                // of the sheet format's label.
                Cpl_Net.DataItem  fdata = data.get(new object[] {"SN",  sn, "GEN"});

                int  txtgen = 0;
                data.get(new object[] {"SN",  sn, "GEN", "TXTGEN"}, ref txtgen);

                //Prefix
                string  pref = "";
                // TXTGEN bits choose which texts join the label: WM_USER for the prefix, 2048 for
                // the suffix and 8192 for the order text. Prefix and suffix pass through
                // Main.dLabel; the order text is used as stored.
                if((WM_USER  == ((WM_USER & txtgen))))
                {
                    if(data.get(new object[] {"SN", sn, "GEN", "PREFIX"}, ref pref)) pref = Cpl_Net.Main.dLabel(pref);
                }

                //Suffix
                string  suff = "";
                if((2048  == ((2048 & txtgen))))
                {
                    if(data.get(new object[] {"SN", sn, "GEN", "SUFFIX"}, ref suff)) suff = Cpl_Net.Main.dLabel(suff);
                }

                //Bestellung
                string  best = "";
                if((8192  == ((8192 & txtgen))))
                {
                    data.get(new object[] {"SN", sn, "GEN", "BST"}, ref best);
                }

                //Flags einlesen
                int  seval = 1;
                // EVAL defaults to 1, so a line without it gets the "* " mark when scale marks are
                // on.
                data.get(new object[] {"SN", sn, "EVAL"}, ref seval);
                
                int  shatch = 0;
                // A line counts as resolved only when HATCH is present and equals 1.
                bool  aufge = data.get(new object[] {"SN", sn, "HATCH"}, ref shatch) && shatch == 1;

                //Format-Daten holen
                double  szr = 0;
                // The line's own D is used first; without it the thickness comes from its GEN data
                // via sheetCsD0. Either value is added to the total.
                if(!data.get(new object[] {"SN", sn, "D"}, ref szr)) Cpl_Net.Main.sheetCsD0(ref szr, fdata);

                //Summe erhöhen
                gesamt = gesamt + szr;

                //Maße holen
                double  dx = 0;
                data.get(new object[] {"SN", sn, "DX"}, ref dx);

                double  dxe = dx;
                data.get(new object[] {"SN", sn, "DXE"}, ref dxe);

                string  mat = "";
                data.get(new object[] {"SN", sn, "MAT"}, ref mat);
                mat = mat == "SYSTEM" ? "" : mat;                   //Bei systemabhängigen Materialien das entsprechende Material benutzen

                //Das neue hybride Materialsystem lässt bei Platten teilweise Materialen ohne alle Params zu 
                //Hier muss darum das Materiallabel aus dem Sheet-Format verwendet werden

                String  markstr = cpl_sheet_cs_bond_label(fdata, "-1");

                //Ausgabestring nach DIN aufbauen
                object[] ausg = new object[0];

                string  unit_str;

                ausg = CplArray.Append<object>(ausg,  szr);

                // With fix_flag the position text is bare, otherwise it is wrapped: dx 1000 gives
                // "1000" or "[1000]". When bit 4 is off, this opening bracket is dropped because
                // unit_str is reset below.
                if(fix_flag)
                {
                    unit_str = "";
                }else{
                    unit_str = "[";
                }

                if((dxy))
                {
                    unit_str = unit_str +  dx.ToString();  
                    if(fix_flag)
                    {
                        unit_str = unit_str + "";
                    }else{
                        unit_str = unit_str + "]";
                    }
                    ausg = CplArray.Append<object>(ausg,  unit_str);
                }

                // The height is added as the number DXE, which falls back to DX when the line has
                // no DXE.
                if((geh))
                {
                    ausg = CplArray.Append<object>(ausg,  dxe);
                }

                unit_str = "";
                // Worked case: with flag bits 1 and 2 set, EVAL 1 and HATCH 1, the label starts "*
                // #". With EVAL 0 and no HATCH it starts "- -".
                unit_str = unit_str + (eval  ? (seval ==  1 ? "* " : "- ") : "");
                unit_str = unit_str + (hatch ? (aufge      ? "#"  : "-") : "");

                // The sheet format's label comes first. The material label from MatMgr is used
                // only when that label is empty and MAT is set; a SYSTEM material was already
                // cleared to empty above.
                if(markstr.Length > 0)
                    unit_str = unit_str + markstr;
                else if (markstr.Length == 0 && mat != "")
                {
                    Cpl_Net.MatMgr  mm = new Cpl_Net.MatMgr();
                    unit_str = unit_str + mm.matLabel(mat);
                }
                // Prefix, order text and suffix follow in that order. Each is preceded by a space
                // and left out when empty.
                unit_str = unit_str + (pref.Length > 0 ? " " + pref : "");         //Prefix
                unit_str = unit_str + (best.Length > 0 ? " " + best : "");          //Bestellung
                unit_str = unit_str + (suff.Length > 0 ? " " + suff : "");          //Suffix

                ausg = CplArray.Append<object>(ausg,  unit_str);

                ergebnis.Add(ausg);
            }

            //Ggf. Summen hinzufügen
            if(ges)
            {
                // The total row holds a single string: a quoted dash line, the sum of all
                // thicknesses, a tab and the message. Lines of 2 and 4 give the sum 6.
                ergebnis.Add( new object[]{ "\"---------------\"" +  gesamt.ToString() + "\t" +  Cpl_Net.Main.getMsg("ST3D111", "gesamt") });
            }
            //DIMZIN zurücksetzen
            Cpl_Net.Main.acadSetVar("DIMZIN", dimzin);

            return ergebnis;
        }

        /// <summary>
        /// Locates a panel's SN table, brings every line into a consistent state and returns it. A
        /// DataItem argument is copied and only the copy changes. For the other accepted arguments
        /// the table is read through a read-write pointer and written back at the end. A null
        /// argument yields null.
        /// </summary>
        public static Cpl_Net.DataItem  ath_panel_sn_gen(object  obj)
        {
            if(obj == null) return null;

            //Prüft die Abbruch-Flags einer Schnittliste und setzt diese bei korrekturbedarf um

            Cpl_Net.DtaFilePointer  ptr = null;
            // The branches below compare exact types with GetType, so only an Ename, string or
            // DataItem itself matches, and the first matching branch decides how the table is
            // opened.
            Cpl_Net.DataItem  data = null;

            //Immer das Format beschaffen

            if( typeof(Cpl_Net.Ename) == obj.GetType() && Cpl_Net.Main.lobjRefp((Cpl_Net.Ename) obj))
            {
                                                                                  //Hier das Format beschaffen 
                ptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.FromPoly, Cpl_Net.DtaFilePointer.kReadWrite, (Cpl_Net.Ename) obj);

            }else if( typeof(string) == obj.GetType() && Cpl_Net.Main.lobjRefp((string) obj) && Cpl_Net.Main.ateRefp((string) obj))       //Tabellen-Eintrag
            {

                // A string for which both lobjRefp and ateRefp hold is opened as a table entry by
                // name.
                ptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.ATableByName, Cpl_Net.DtaFilePointer.kReadWrite, (string) obj);

            }else if( typeof(string) == obj.GetType() && Cpl_Net.Main.lobjRefp((string) obj) && Cpl_Net.Main.libRefp((string) obj))      //Bibliothekseintrag
            {

                // A string for which lobjRefp and libRefp hold is opened as a block by name.
                ptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BlockByName, Cpl_Net.DtaFilePointer.kReadWrite, (string) obj);

            }else if( typeof(string) == obj.GetType() && (string) obj != "")
            {

                // Any other non-empty string is looked up as a key under the ATH_PANEL dictionary,
                // and that object is opened.
                Cpl_Net.Ename  ename = Cpl_Net.Main.dictObj(new string[] {"ATH_PANEL" , (string) obj});

                ptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.FromPoly, Cpl_Net.DtaFilePointer.kReadWrite, ename);

            }else if( typeof(Cpl_Net.Ename) == obj.GetType())
            {
                // An Ename that lobjRefp rejected is opened as a dictionary Xrecord.
                ptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DictWXrecordByEname, Cpl_Net.DtaFilePointer.kReadWrite, (Cpl_Net.Ename) obj);

            }else if( typeof(Cpl_Net.DataItem) == obj.GetType())
            {
                // Only the copy is changed. obj is cleared and no pointer is opened, so nothing is
                // written back for this kind of argument.
                data = new Cpl_Net.DataItem( (Cpl_Net.DataItem) obj);
                obj = null;
            }

            if( ptr != null && data == null)
            {
                // The table sits under SN of the opened object.
                data = ptr.get("SN");
            }


            //Führt einen Nummern-Update durch (Löcher werden ggf. geschlossen)
            data = ath_panel_sn_renumber(data);

            object[] sn_lst = new object[0];
            // Each key is a line number. After the default key is removed, the loop casts every
            // key to int.
            if(data != null) data.getKeyList(ref sn_lst);
            sn_lst = CplArray.Remove<object>(sn_lst,  "");                              //Die Default-Property entfernen


            foreach(int sn in sn_lst)
            {
                //Vorhandene Werte einlesen bzw. Restriktionen
                string  mat = "";
                data.get(new object[] {sn, "MAT"}, ref mat);

                double  szr = 0;
                data.get(new object[] {sn, "D"}, ref szr);

                Cpl_Net.MatMgr  mm = new Cpl_Net.MatMgr();
                Cpl_Net.MatProp mp = new Cpl_Net.MatProp();
                // The first entry of the material path for which propGet succeeds supplies the
                // properties. If none succeeds, mp keeps the values of a new MatProp.
                string[] mpath = mm.matPath( mat);
                if (mpath != null && mpath.Length > 0)
                {
                    for(int i = 0; i < mpath.Length; i++)
                        if(mm.propGet(mpath[i], ref mp))
                        {
                            break; //Find anyone
                        }
                }
                // edge lists the material's edge finishes. It is used below to keep a BLECH line's
                // EDGE among them.
                string[] edge = mp.edge;

                // The suffix is read before the FILL cleanup. The geometry rebuilds below can
                // therefore put this earlier value back even after GEN SUFFIX was cleared.
                string  suff = "";
                data.get(new object[] {sn, "GEN", "SUFFIX"}, ref suff);

                //Wenn noch nciht das Material des Werkstückes eingetragen ist
                if(mat.Length == 0)
                {
                    // A line without material becomes AL, and every later check on this line uses
                    // that value.
                    mat = "AL";
                    data.set(new object[] {sn, "MAT"}, mat);
                }

                //Wenn noch nicht die korrekte Geometrie da ist
                if( data != null && data.get(new object[] {sn, "GEN"}) == null)
                {
                    // A missing GEN is created from the material: the BLECH generator for
                    // materials with an edge finish, the foil generator otherwise.
                    if(Cpl_Net.Main.matEdgeEnable(mat))
                    {
                        data.set(new object[] {sn, "GEN"}, Cpl_Net.Main.panelBlechGen(mat, szr));
                    }else{
                        data.set(new object[] {sn, "GEN"}, Cpl_Net.Main.panelFoGen(mat, szr));
                    }
                }

                //Wenn Suffix an falscher Stelle steht
                string  fill = "";
                data.get(new object[] {sn, "FILL"}, ref fill);
                // For any material other than SPACE, a FILL entry is dropped together with GEN
                // SUFFIX.
                if(mat != "SPACE" && fill.Length > 0)
                {
                    data.set(new object[] {sn, "FILL"}, null);
                    data.set(new object[] {sn, "GEN", "SUFFIX"}, null);
                }

                //Klotz löschen, wenn gar nicht mehr benötigt
                string  type = "";
                data.get(new object[] {sn, "GEN", "TYPE"}, ref type);
                // A SPACE line whose GEN is KLOTZ gets foil geometry. type still holds KLOTZ for
                // the rest of this pass.
                if(mat == "SPACE" && type == "KLOTZ")
                {
                    data.set(new object[] {sn, "GEN"}, Cpl_Net.Main.panelFoGen(mat, szr));
                }

                //Dicken einstellen, für den Fall, das noch keiner eingestellt ist
                string  stype = "";
                data.get(new object[] {sn, "SEAL", "TYPE"}, ref stype);
                double  sh = 0;
                data.get(new object[] {sn, "SEAL", "SZR"}, ref sh);
                // A SPACE line of SEAL type whose seal SZR differs from D gets its referenced seal
                // object rebuilt for the new thickness. Without a SEAL NAME reference nothing
                // changes.
                if(mat == "SPACE" && stype == "SEAL" && sh != szr)
                {
                    Cpl_Net.Ename  enm = new Cpl_Net.Ename();
                    if(data.get(new object[] {sn, "SEAL", "NAME"}, ref enm))         //Wenn eine entsprechende Refernz da ist
                    {
                        //Dann die Daten der Referenz einlesen
                        Cpl_Net.DtaFilePointer  sptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.FromPoly, Cpl_Net.DtaFilePointer.kReadWrite, enm);
                        string  nam = "";
                        // The seal's name comes from SOURCE in the header, else NAME in the
                        // header, else a top-level NAME.
                        if(!sptr.get(new object[] {"", "SOURCE"}, ref nam)) 
                        {
                            if(!sptr.get(new object[] {"", "NAME"}, ref nam)) sptr.get("NAME", ref nam);
                        }

                        //Dazu einen Sekundäre Folieneintrag
                        Cpl_Net.Ename  sekf = null;
                        // A new ATH_SEAL dictionary record is created and marked TYPE BAR in its
                        // header.
                        Cpl_Net.Main.dictXRec(ref sekf,  new string[] {"ATH_SEAL", "*U"}, true);
                        {
                            //Das Polygon beschreiben
                            Cpl_Net.DtaFilePointer  sekptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DictWXrecordByEname, Cpl_Net.DtaFilePointer.kReadWrite, sekf);
                            sekptr.set(new object[] {"", "TYPE"}, "BAR");
                            Cpl_Net.DtaFilePointer.close(ref sekptr);
                        }

                        //Dicken des Sekundäreintrages 

                        double  d1 = 0;
                        data.get(new object[] {sn, "SEAL", "GE1"}, ref d1);

                        double  d2 = 0;
                        data.get(new object[] {sn, "SEAL", "GD1"}, ref d2);

                        double  d3 = 0;
                        data.get(new object[] {sn, "SEAL", "SZR2"}, ref d3);

                        // GE1, GD1 and SZR2 of the line's SEAL go to panelSeal together with D;
                        // nam is passed by reference.
                        Cpl_Net.DataItem  fmt = Cpl_Net.Main.panelSeal(ref nam, szr, d1, d2, d3).get(null);

                        data.set(new object[] {sn, "SEAL", "SZR"},  szr);
                        data.set(new object[] {sn, "SEAL", "NAME"},  enm);

                        // The seal object's whole data is replaced by the new format. SEAL SZR was
                        // set to D just before, so this rebuild does not run again on a later pass
                        // while D stays the same.
                        sptr.set( null, fmt);
                        
                        Cpl_Net.DtaFilePointer.close(ref sptr);
                    }
                }

                double  szhe = 0;
                data.get(new object[] {sn, "SEAL", "H"}, ref szhe);
                // For a KLOTZ seal the height H is set to D. szhe keeps the height read before
                // this update, and the height check below compares that value with GEN H.
                if(mat == "SPACE" && stype == "KLOTZ" && szhe != szr)
                {
                    data.set(new object[] {sn, "SEAL", "H"}, szr);
                }

                //Wenn noch kein Format da ist
                if (mat == "SPACE" && data != null && data.get(new object[] {sn, "SEAL"}) == null && type != "DM")
                {
                    //Alle noch fehlenden Parameter ergänzen
                    Cpl_Net.DataItem  ent =  ath_panel_klotz_gen(szr, "");
                    // SPACE lines without a SEAL get the default from ath_panel_klotz_gen, sized
                    // by D and with no label. DM lines are skipped.
                    data.set(new object[] {sn, "SEAL"}, ent);
                }

                //Geometrie an Stärke anpassen
                string  o_mat = "";
                data.get(new object[] {sn, "GEN", "MAT"}, ref o_mat);

                // Four checks decide whether GEN is rebuilt: the material against GEN MAT, the
                // foil thickness, the spacer height (SPACE but not FOLIE, SEAL H against GEN H),
                // and the sheet thickness (not SPACE, D against GEN D).
                bool  mat_changed = mat != o_mat;

                double  o_szr = 0;
                data.get(new object[] {sn, "GEN", "D"}, ref o_szr);

                bool  foil_changed = mat == "SPACE" && type == "FOLIE" && szr != o_szr;

                double  o_szh = 0;
                data.get(new object[] {sn, "GEN", "H"}, ref o_szh);

                bool  height_changed = mat == "SPACE" && type != "FOLIE" && szhe != o_szh;

                bool  thick_changed = mat != "SPACE" && szr != o_szr;


                // Example: an AL line with D 3 whose GEN has MAT AL and D 2 trips only
                // thick_changed. It is rebuilt in the edge-finish branch or the foil branch,
                // depending on matEdgeEnable. A SPACE line with DM geometry is left unchanged even
                // when a check fires.
                if(mat_changed || foil_changed || height_changed || thick_changed)
                {
                    //Wenn der Plattenverband bereits Disolved ist dann die Geometrie ggf. grundsätzlich ändern
                    if(mat == "SPACE" && type == "DM")
                    {
                        //Hier lässt sich die Dissolved Machine nicht so leicht ändern
                    }else{
                        // For SPACE, FOLIE geometry keeps its data and only gets the new MAT and
                        // D. Any other geometry type is replaced by new foil geometry.
                        if(mat == "SPACE")                  //Folie
                        {
                            if(type != "FOLIE")
                            {
                                data.set(new object[] {sn, "GEN"},  Cpl_Net.Main.panelFoGen(mat, szr));
                            }else{
                                Cpl_Net.DataItem  dat = new Cpl_Net.DataItem();
                                if( data != null) dat = data.get(new object[] {sn, "GEN"});
                                dat.set("MAT", mat);
                                dat.set("D", szr);
                                data.set(new object[] {sn, "GEN"}, dat);
                            }
                        } else if(Cpl_Net.Main.matEdgeEnable(mat))        //Material mit Kantenabschluß
                        {
                            // For an edge-finish material, non-BLECH geometry is replaced by
                            // default BLECH geometry. The suffix is kept, and the line's EDGE_ANG,
                            // EDGE and CHAMFER are dropped.
                            if(type != "BLECH")
                            {
                                data.set(new object[] {sn, "GEN"},  Cpl_Net.Main.panelBlechGen(mat, szr));                    //Neue Geometrie Default

                                data.set(new object[] {sn, "GEN", "SUFFIX"}, suff.Length > 0 ? suff : null);                  //Suffix erhalten

                                string[] dellst = new string[] {"EDGE_ANG" , "EDGE" , "CHAMFER"};                     //Alte Materialpezifische Gegebenheiten löschen
                                
                                foreach (string del in dellst)
                                    data.set(new object[] {sn, del}, null);
                            }else{
                                // Existing BLECH geometry is regenerated through the *HZ_BLECH*
                                // slot. The old slot value is saved, and the slot is loaded with
                                // this line's GEN plus MAT, D, EDGE and SUFFIX. hzBlInit then
                                // runs, and ath_hz_bl_gen turns the result into the new GEN. The
                                // saved value goes back last.
                                Cpl_Net.DataItem  save = Cpl_Net.Main.cfgGet("*HZ_BLECH*");

                                //Ggf. hinzupopelende Werte ermitteln
                                //HZ-Wert aus der Liste extrahieren, damit da keine Sprünge gibt

                                Cpl_Net.DataItem  dat = new Cpl_Net.DataItem();
                                if( data != null)
                                {
                                    dat = data.get(new object[] {sn, "GEN"});
                                    if(dat == null) dat = new Cpl_Net.DataItem();
                                }

                                string  edg = "";
                                data.get(new object[] {sn, "GEN", "EDGE"}, ref edg);
                                // An EDGE missing from the material's edge list is replaced by the
                                // list's first entry; the list [A, B] with EDGE C gives A. With an
                                // empty list the stored EDGE stays.
                                edg = (edge.Length > 0 && !edge.Contains(edg)) ? edge[0] : edg;

                                {   //Default Mechanismus aktivieren
                                    Cpl_Net.Main.cfgSet("*HZ_BLECH*", null);
                                }
                                //Durch Eintragen des neuen Blecheintrages, wird nun nicht der letzt gültige Wert, sondern immer der Default verwendet

                                dat.set("MAT", mat);
                                dat.set("D", szr);
                                dat.set("EDGE", edg.Length > 0 ? edg : null);
                                dat.set("SUFFIX", suff.Length > 0 ? suff : null);
                                Cpl_Net.Main.cfgSet("*HZ_BLECH*", dat);

                                //Materialzeug initialisieren
                                Cpl_Net.Main.hzBlInit();
                                {   //Standard migrieren und eintragen we go!
                                    dat = ath_hz_bl_gen( Cpl_Net.Main.cfgGet("*HZ_BLECH*"));
                                    data.set(new object[] {sn, "GEN"}, dat);
                                }

                                //Neues Format mit Nom-Sz. ermitteln
                                double  szrn = double.MaxValue;
                                // D is updated only when sheetCsD0 yields a thickness for the new
                                // GEN. MAT is then taken from the new GEN via sheetCsMat0.
                                if(Cpl_Net.Main.sheetCsD0(ref szrn, dat))
                                {
                                    data.set(new object[] {sn, "D"}, szrn);
                                }

                                //Fix das neue Material einlesen, da diese auch in der Tabelle definiert sein können
                                data.set(new object[] {sn, "MAT"},  Cpl_Net.Main.sheetCsMat0(dat));

                                {   //Und wieder zurück mit dem alten Eintrag
                                    // The saved slot value is restored only after the new GEN and
                                    // the values derived from it are stored.
                                    Cpl_Net.Main.cfgSet("*HZ_BLECH*", save);
                                }
                            }
                        }else {              //Folie
                            // Other materials: non-FOLIE geometry becomes new foil geometry with
                            // the old suffix. FOLIE geometry is regenerated through the *HZ_FOLIE*
                            // slot in the same save, set, init, read, restore order.
                            if(type != "FOLIE")
                            {
                                data.set(new object[] {sn, "GEN"},  Cpl_Net.Main.panelFoGen(mat, szr));
                                data.set(new object[] {sn, "GEN", "SUFFIX"}, suff);
                            }else{
                                Cpl_Net.DataItem  save = Cpl_Net.Main.cfgGet("*HZ_FOLIE*");
                                Cpl_Net.Main.cfgSet("*HZ_FOLIE*", null);

                                //Ggf. hinzupopelnde Werte ermitteln
                                //HZ-Wert aus der Liste extrahieren, damit da keine Sprünge gibt
                                Cpl_Net.DataItem  dat = new Cpl_Net.DataItem();
                                if( data != null) dat = data.get(new object[] {sn, "GEN"});
                                dat.set("MAT", mat);
                                dat.set("D", szr);

                                Cpl_Net.Main.cfgSet("*HZ_FOLIE*", dat);

                                //Materialzeug initialisieren
                                Cpl_Net.Main.hzFoInit();
                                {   //Standard migrieren und eintragen we go!
                                    dat = Cpl_Net.Main.cfgGet("*HZ_FOLIE*");
                                    // The regenerated foil data gets SN 1 before the saved slot
                                    // value goes back, and then it becomes the line's GEN.
                                    dat.set("SN", 1);
                                    Cpl_Net.Main.cfgSet("*HZ_FOLIE*", save);
                                    data.set(new object[] {sn, "GEN"}, dat);
                                }
                            }
                        }
                    }
                }

                //Sonderbehandlung für "SPACE,FOLIE"
                if(mat == "SPACE" && type == "FOLIE")
                {
                    //Im Modus SPACE,FOLIE wird immer der Zuschnitt abgebildet
                    data.set(new object[] {sn, "GEN", "DRAW"}, "K");
                }

                //Wenn keine Materialart vorhanden eine Löschungn der Metadaten vornehmen

                if(!Cpl_Net.Main.matEdgeEnable(mat))                          //Wenn ein Material angegeben, dieses aber keinen Abschluß enthält
                {

                    {   //Aufräumen für Übergang mit Restbeständen
                        //Diese Werte sollten nun eliminiert werden, da keine entsprechenden Anpassungen der Metadaten vorgenommen werden könne
                        string[] dellst = new string[] {"SW_D" , "SW_T" , "SW_ANG"};

                        // SW_D, SW_T and SW_ANG are removed from every line whose material
                        // matEdgeEnable rejects.
                        for( int i=0; i < dellst.Length; i++)
                        {
                            string del = dellst[i];
                            data.set(new object[] {sn, del}, null);
                        }
                    }
                }//End If
            }

            // Only a table opened through a pointer is written back under SN, after which the
            // pointer is closed. A DataItem argument leaves just the returned copy.
            if( ptr != null)
            {
                ptr.set("SN", data);
                Cpl_Net.DtaFilePointer.close(ref ptr);
            }
            return data;
        }

        /// <summary>
        /// Builds a default SEAL entry of material SPACE whose B and H follow szr. A template is
        /// passed through the *HZ_KLOTZ* slot to hzKlInit, and the result is read back. The slot's
        /// previous value is restored before returning.
        /// </summary>
        public static  Cpl_Net.DataItem  ath_panel_klotz_gen(double  szr, string  label)
        {
            Cpl_Net.lUnit  unit_acad = Cpl_Net.Main.acadUnitGet();

            // pflat holds when lunits is not 4 and, in addition, either the unit is neither
            // decimal nor scientific or lunits is not 3. It picks the TXTGEN value below.
            bool  pflat = ((unit_acad != Cpl_Net.lUnit.lUnitDecimal && unit_acad != Cpl_Net.lUnit.lUnitScientific) || ((int) Cpl_Net.Main.acadGetVar("lunits") != 3)) && ((int) Cpl_Net.Main.acadGetVar("lunits") != 4);

            //Materialzeug
            Cpl_Net.DataItem  gen_hz = Cpl_Net.Main.cfgGet("*HZ_KLOTZ*");
            String  my_mat = "SPACE";
            Cpl_Net.Main.cfgSet("*HZ_KLOTZ*", null);

            Cpl_Net.DataItem  ent = new Cpl_Net.DataItem  ();
            ent.set("MAT",     my_mat);
            // With architectural units the width is capped at 7: szr 10 gives B 7 and H 10, while
            // szr 4 gives B 4.
            ent.set("B",     unit_acad == Cpl_Net.lUnit.lUnitArchitectural ? System.Math.Min(szr, 7) : szr);
            ent.set("H",     szr);
            ent.set("HATCH",    "N");
            ent.set("TXTGEN",    0x1e0a);
            // This second TXTGEN set overwrites the first, so only the value chosen by pflat
            // remains.
            ent.set("TXTGEN",    pflat ? 0x120a : 0x100a);

            Cpl_Net.Main.cfgSet("*HZ_KLOTZ*", ent);

            //Knollenausgabe

            Cpl_Net.Main.hzKlInit();

            // After hzKlInit the entry is read back from the slot. B and H are set again, so the
            // returned entry keeps the size computed from szr whatever the init stored.
            ent = Cpl_Net.Main.cfgGet("*HZ_KLOTZ*");
            ent.set("B",    unit_acad == Cpl_Net.lUnit.lUnitArchitectural ? Math.Min(szr, 7) : szr);
            ent.set("H",   szr);

            // The previous slot value is put back only after the result was read.
            Cpl_Net.Main.cfgSet("*HZ_KLOTZ*", gen_hz);

            // A non-empty label becomes the SUFFIX; a null or empty label adds none.
            if(label != null && label.Length > 0) ent.set("SUFFIX", label);

            return ent;
        }
        /// <summary>
        /// OK resets *PANEL_EDIT* MODE to PART.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            //Dialog beenden / Flags downsetzen
            Cpl_Net.Main.cfgSet(new object[] {"*PANEL_EDIT*", "MODE"}, "PART");
        }
        /// <summary>
        /// Cancel performs the same reset as OK, so either button leaves MODE at PART.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            //Dialog beenden / Flags downsetzen
            Cpl_Net.Main.cfgSet(new object[] {"*PANEL_EDIT*", "MODE"}, "PART");

        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
