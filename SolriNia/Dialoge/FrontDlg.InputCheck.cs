#region
using System;
using System.Windows.Forms;
#endregion

namespace SolriNia.Dialoge
{
  public partial class FrontDlg : SolriNia.Basics.CplForm
  {
    #region  Fenster_anlegen

    /////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>Prüfung Vorgabe       </summary>
    /// <param name="obj">     Datei - Pointer            </param>
    /// <param name="key">     Schlüssel                  </param>
    /// <param name="outl">    Outline mit eingefügten Pfosten und Riegeln</param>
    /// <returns>              OK = true                  </returns>
    public static Boolean cpl_front_chk_input_sub(Cpl_Net.DtaFilePointer obj,
                                           Object[] key,
                                           Cpl_Net.VertexArray outl)
    {
      if((Object)obj == null) return false;

      /////////////////////////////////////////////////////////////////////////////////////////
      // Prüfung Rohbaumaße
        Double w = 0;      
        Double h = 0;      
        Double l = 0;      
        Double r = 0;      

      obj.lobjGet(new Object [] {"ROUGH", "WIDTH"}, ref w);
      obj.lobjGet(new Object [] {"ROUGH", "HEIGHT"}, ref h);
      // Für abgeschrägte Fenster hat Links und Rechts den gleichen Wert wie Höhe
      if (!obj.lobjGet(new Object [] {"ROUGH", "LEFT"}, ref l)) l=h;
      // With no side values stored, l and r equal h. The later checks then treat the window as
      // rectangular and skip the slope work.
      if (!obj.lobjGet(new Object [] {"ROUGH", "RIGHT"}, ref r)) r=h;
    
      // The slope and arch limits are checked only when the change came from a ROUGH key. Every
      // key still runs through the total width and height checks below.
      if(key[0].ToString() == "ROUGH")
      {
        Boolean ortho = false;
        Boolean arch_on = false;
        Double arch = 0;    	 			

        obj.lobjGet(new Object [] {"ROUGH", "ORTHO"}, ref ortho);
        arch_on = obj.lobjGet(new Object [] {"ROUGH", "ARCH"}, ref arch);
    	 	// Bei rechtwinkligen Fenstern entfällt die Bogenabfrage
    	 	if(h == l && h == r) ortho = arch_on = false;

    	 	// Prüfung, dass Bogen nicht größer ist, als die Werte vorgeben
    	 	if(l > h || r > h) return false;			// Fenster größer als Wand? Raus
    		if(l == r && l < h)									// Seitlich waagerecht
    		{
    			// The horizontal head is w - 2*(h-l) wide. For example w=100, h=200, l=160 leaves
    			// 20, while l=100 would leave -100 and fails.
    			if(w < 2 * (h - l)) return false; 	// Das reicht nie auf. Raus.
    		}
    		else if(l < h && r < h)							// Links und rechts schräg
    		{
          Cpl_Net.Vertex pp = outl.getVertex(2);
          Cpl_Net.Point3d p = pp.center();
    			// Vertex 2 of the outline with mullions and transoms is taken as the highest
    			// profile corner. It must not sit above the lower of the two sloped sides.
    			if(p.y > Math.Min(l, r)) return false; 		// Die höchste Profilecke läge oberhalb der Schräge. Raus.
    		}
    		else if(arch_on)										// Es geht um einen Bogen
    		{
          // Exactly one side reaches the full height, so the arch cuts into the height and its
          // limit comes from cpl_front_calc_arch.
          Boolean h_a = (l == h && r != h) || (r == h && l != h);	// Höhe angeschnitten?
          Boolean w_a = r == l;											// Breite angeschnitten?
          Double dx = 0;														// Maximaler Bogen

    			if(h_a)																		// Höhe angeschnitten
    			{
    				dx = cpl_front_calc_arch(obj, true);
    			}
    			else if(w_a)															// Breite angeschnitten
    			{																					// Der Bogen geht nur in die Breite
    				// Both sides are equal here, so the arch spans the width. It can be no more
    				// than half the width and no more than the height; for example w=120, h=200
    				// gives 60.
    				dx = Math.Min(0.5 * w, h);			// Bogen kann maximal bis zum Rand reichen
    			}

    			// dx stays 0 when neither case applies, so any positive arch fails.
    			if(arch > dx) return false;
    		}
      }

      /////////////////////////////////////////////////////////////////////////////////////////
      // Prüfung Gaps

      Boolean gap_eq = false;
      Double gap_h = 0;			
      Double gap_s = 0;			
      Double gap_l = 0;			
      Double gap_r = 0;		

      obj.lobjGet(new Object [] {"GAP", "EQUAL"}, ref gap_eq);
      obj.lobjGet(new Object [] {"GAP", "HEAD"},  ref gap_h);
      // With equal gaps, only the head gap is read and copied to all four sides.
      if(gap_eq) gap_r = gap_l = gap_s = gap_h;																	// H = L = R = S = H;
      else
      {
        obj.lobjGet(new Object [] {"GAP", "SILL"},  ref gap_s);
        obj.lobjGet(new Object [] {"GAP", "LEFT"},  ref gap_l);
        obj.lobjGet(new Object [] {"GAP", "RIGHT"}, ref gap_r);
      }     

      /////////////////////////////////////////////////////////////////////////////////////////
      // Prüfung Receptoren
        Boolean rep_h_on = false;			
        Boolean rep_s_on = false;			
        Boolean rep_l_on = false;			
        Boolean rep_r_on = false;		
        Double rep_h = 0;			
        Double rep_s = 0;			
        Double rep_l = 0;			
        Double rep_r = 0;

      obj.lobjGet(new Object [] {"RECEPTOR", "HEAD", "NBR"},     ref rep_h_on);
      obj.lobjGet(new Object [] {"RECEPTOR", "SILL", "NBR"},     ref rep_s_on);
      obj.lobjGet(new Object [] {"RECEPTOR", "LEFT", "NBR"},     ref rep_l_on);
      obj.lobjGet(new Object [] {"RECEPTOR", "RIGHT", "NBR"},    ref rep_r_on);
      obj.lobjGet(new Object [] {"RECEPTOR", "HEAD", "DEDUCTION"},  ref rep_h);
      obj.lobjGet(new Object [] {"RECEPTOR", "SILL", "DEDUCTION"},  ref rep_s);
      obj.lobjGet(new Object [] {"RECEPTOR", "LEFT", "DEDUCTION"},  ref rep_l);
      obj.lobjGet(new Object [] {"RECEPTOR", "RIGHT", "DEDUCTION"}, ref rep_r);

      /////////////////////////////////////////////////////////////////////////////////////////
      // Prüfung Pfosten, Risgel
        Double[] box = new Double[0];
        Double box_w = 0;
        Double box_h = 0;

      cpl_front_get_width(obj, "MULLION", ref box, ref box_w, ref box_h);

        Double[] cpos = new Double[0];
        Double cpos_w = 0;
        Double cpos_h = 0;

      cpl_front_get_width(obj, "TRANSOM", ref cpos, ref cpos_w, ref cpos_h);

        String t_in = "", b_in = "";
        Double t_in_d = 0, b_in_d = 0;
        Boolean t_nbr = false;
        Boolean b_nbr = false;
        Boolean t_store = false;
        Boolean b_store = false;

    	obj.lobjGet(new Object [] {"TRANSOM", "HEAD", "STYLE"},		ref t_in);												// INISDE, MIDDLE, OUTSIDE, STORE
    	obj.lobjGet(new Object [] {"TRANSOM", "SILL", "STYLE"},		ref b_in);
    	
    	obj.lobjGet(new Object [] {"TRANSOM", "HEAD", "INSET"},		ref t_in_d);											// Verschnitt
    	obj.lobjGet(new Object [] {"TRANSOM", "SILL", "INSET"},		ref b_in_d);

    	obj.lobjGet(new Object [] {"TRANSOM", "HEAD", "NBR"},    	ref t_nbr);												// Mit Anzahl? - Beeinflusst die Gesamtbreite
    	obj.lobjGet(new Object [] {"TRANSOM", "SILL", "NBR"},    	ref b_nbr);

    	t_store = (t_in == "STORE");																			// ! Externes Element - kein Verschnitt
    	b_store = (b_in == "STORE");																			// ! Externes Element - kein Verschnitt
    	
      // Prüfung Pfosten und Riegeln
    	if(key.Length == 2 && key[1].ToString() == "EQUAL" && (key[0].ToString() == "MULLION" || key[0].ToString() == "TRANSOM"))  // Es geht um Pfosten oder Riegel und gleichmäßig verteilte?
    	{
    		// This runs only for evenly spread mullions or transoms. Any other key skips it.
    		if(!cpl_front_chk_bar_sub(obj, key)) return false;																		// Ab damit in die Unterfunktion
    	}

      // Riegelverschnitt
      if(key[0].ToString() == "TRANSOM" && key.Length == 3 && key[2].ToString() == "INSET")     // Es geht um den dritten Schlüssel und das ist der der Verschnitt
    	{
        Cpl_Net.DataItem trs = cpl_front_dist_to_mode(obj, "TRANSOM", "DLO");											// Riegelabmessungen laden
                                                                                                // in das Dataitem
        Object[] keys = { };
        trs.getKeyList(ref keys);

        Double[] datx = new Double[keys.Length];

        // Entries of datx follow the key order from getKeyList. Index 0 and the last index are
        // read below, so an empty key list would fail there.
        for (Int32 k = 0; k < keys.Length; k++) trs.get(keys[k], ref datx[k]);

        if(key[1].ToString() == "SILL")
        {
          // Bin ich allein?
          if(!b_store && datx[0] < cpos_w) return false;														// wenn nein, dann muss ich kleiner oder gleich sein, sonst 
    																														// überschneiden sich meine Posten

          // Hierdurch sage ich, dass ich mich auch dann nicht mehr mit dem letzten zentrierten Posten
          // überschneiden darf, wenn es mit Verschnitt eigentlich nur knapp geht.
          if(b_store && datx[datx.Length-1] - b_in_d < cpos_w) return false;
        }
        if(key[1].ToString() == "HEAD" && datx[datx.Length-1] < cpos_w) return false;					// s. o.
      }

      /////////////////////////////////////////////////////////////////////////////////////////
      // Aus allen Gurkenteilchen jetzt die Gesamtbreite und Gesamthöhe ermitteln:
      Double bw = gap_l + (rep_l_on ? rep_l : 0) + box_h + box_w * (box.Length - 1) + (rep_r_on ? rep_r : 0) + gap_r;
      if(w < bw) return false;	// Größer als reingegebene Gesamtbreite? - Raus hier!
    
      // Mirrors bw, but the sill inset counts whenever its count is set, while the head inset
      // counts only when it also is not STORE. For example gap_s=5, gap_h=5, no receptors,
      // cpos_h=60, cpos_w=40 with 3 entries gives bh = 5+60+80+5 = 150.
      Double bh = gap_s + (rep_s_on ? rep_s : 0) + (b_nbr ? b_in_d : 0) + cpos_h + cpos_w * (cpos.Length - 1) + (t_nbr && !t_store  ? t_in_d : 0) + (rep_h_on ? rep_h : 0) + gap_h;
      if(h < bh) return false;	// Größer als reingegebene Gesamthöhe? - Raus hier!

      /////////////////////////////////////////////////////////////////////////////////////////
      // Winkelkorrektur der Stockabmessungen zur Randabmessung
      // ... unter Verwendung der referenzierten VARIABLEN!
      if(l < h || r < h)					// Prüfung auf Schräge
      {
          // Offset order is bottom, right, top, left. The outline shrinks in the same order as the
          // width and height sums below: gaps, then receptors, then transom insets, then half the
          // profile axes.
          Double[] gap_offset = new Double[] {-gap_s, -gap_r, -gap_h, -gap_l};
      	outl.offset(gap_offset, true);	

          Double[] rep_offset = new Double[] {-(rep_s_on ? rep_s : 0), -(rep_r_on ? rep_r : 0), -(rep_h_on ? rep_h : 0), -(rep_l_on ? rep_l : 0)};
      	outl.offset(rep_offset, true);

          // Only the bottom and top move here, and only when that transom has a count. The head
          // inset is skipped for a STORE style, the same as in bh.
          Double[] inner_offset = new Double[] {-(b_nbr ? b_in_d : 0), 0, -(t_nbr && !t_store  ? t_in_d : 0), 0};	
      	outl.offset(inner_offset, true);	// Offset um die Verschnitt der oberen und unteren Querstöcken

        //  											      Unten								Rechts							  Oben								Links
          Double[] com_offset = new double[] { -(double)cpos.GetValue(0) * 0.5, -(double)box.GetValue(box.Length-1) * 0.5, -(double)cpos.GetValue(cpos.Length-1) * 0.5, -(double)box.GetValue(0) * 0.5};
      	outl.offset(com_offset, true);	// Offset um die Achsabmessungen der Profile


          Int32 p = outl.len();
    	  Boolean c = outl.isClosed();
    	
    		// Fewer than four vertices left, or an outline that stopped being closed while a head
    		// transom count is set, means the offsets made the outline collapse or cross itself.
    		if(p < 4 || (t_nbr && c == false)) return false;	// Prüfung: Fehler bei Kreuzung

      }

      /////////////////////////////////////////////////////////////////////////////////////////
      return true;																			// Alle Prüfungen überstanden
    }
    #endregion //Fenster_anlegen
   
    
  } // ENDE - class

    

}//end SolriNia
