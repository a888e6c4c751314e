/*
 * Static helpers for FrontDlg that read a front's mullion and transom layout from a DtaFilePointer
 * through key paths (lobjGet for values, Cpl_Net.Main.lobjDir for sub-key lists) and derive field,
 * cell and distance data from it. The three check methods compare a field's right and top edges
 * against the column and row counts and return "HOR"/"VER" codes. cpl_front_field_lst flattens the
 * fields of one class into an index-keyed DataItem, which cpl_front_field_act searches.
 * cpl_front_cell_own and cpl_front_cell_locked expand fields into {column,row} pairs, and
 * cpl_front_cell_islocked combines their results. cpl_front_dist_to_mode turns stored interior
 * distances into axis positions, plain distances or daylight-opening sizes.
 */
using Cpl_Net;

namespace SolriNia.Dialoge {
	public partial class FrontDlg : SolriNia.Basics.CplForm {
		/*
		 gesperrte vertikale Verdeilung:
		 Aufruf aus cpl_front_once mit typ MULLION oder TRANSOM
		 liefert Array auf gesperrte Teilung
		*/public static int[] cpl_front_dist_locked(DtaFilePointer obj, string typ) {
			// A null obj gives the empty array; otherwise lobjGet is asked to fill erg from the
			// path typ/LOCK/DIST.
			int[] erg = new int[0];
			// The first path element is the caller's type, so "TRANSOM" reads TRANSOM/LOCK/DIST.
			object[] mask						 	 = {typ,"LOCK","DIST"};
			if (obj != null) obj.lobjGet(mask, ref erg);
			return erg;
		}

		/*
		 gesperrte horizontale Verdeilung:
		 Aufruf aus cpl_front_once mit typ MULLION oder TRANSOM
		 liefert Array auf gesperrte Teilung
		*/public static int[] cpl_front_dlo_locked(DtaFilePointer obj, string typ) {
			int[] erg = new int[0];
			// Same as the DIST variant except for the last path element, DLO.
			object[] mask						 	 = {typ,"LOCK","DLO"};
			if (obj != null) obj.lobjGet(mask, ref erg);
			return erg;
		}

		/*
		 Feldprüfung gegen MULLION/NBR bzw. TRANSOM/NBR:
		 Aufruf aus cpl_front_once für Transformationen im Fensterfeldbereich
		 Prüfung gegen Teilungen
		*/public static string[] cpl_front_field_chk(DtaFilePointer obj, int left, int sill, int hor, int vert) {
			// Kontrolle: Stock- bzw. Kämpferzahl:
			object[] mask;
			// The preset 0 stays when obj is null, so the column limit then becomes 1.
			int nbr_mullion = 0;
			mask = new object[]{"MULLION","INT","NBR"};
			if (obj != null) obj.lobjGet(mask, ref nbr_mullion);
			// The stored mullion count plus one is the column limit that a field's right edge
			// (left + hor) may reach.
			nbr_mullion ++;
			int nbr_transom = 0;
			mask = new object[]{"TRANSOM","INT","NBR"};
			if (obj != null) obj.lobjGet(mask, ref nbr_transom);
			// Prüfung
			int h = left + hor;
			// Example with 2 mullions and 1 transom: left 2, hor 2 gives h 4 > 3, so "HOR" is
			// reported; sill 1, vert 1 gives v 2, which the limit of nbr_transom+1 = 2 still
			// allows.
			int v = sill + vert;
			System.Collections.ArrayList have = new System.Collections.ArrayList();
			// Insert at position 0 means that when both checks fail the array reads {"VER","HOR"}.
			if (h > nbr_mullion) have.Insert(0,"HOR");
			if (v > nbr_transom+1) have.Insert(0,"VER");
			// liefern
			string[] errors = new string[have.Count];
			// No violation yields a zero-length array, not null, so callers can test Length
			// directly.
			if (have.Count > 0) have.CopyTo(errors, 0);
			return errors;
		}

		/*
		 Knewallfeldprüfung gegen MULLION/NBR bzw. TRANSOM/NBR:
		 Aufruf aus cpl_front_once für Transformationen im Fensterfeldbereich
		 Prüfung gegen Teilungen
		*/public static string[] cpl_front_knewall_chk(DtaFilePointer obj, int left, int sill, int hor, int vert) {
			// Kontrolle: Stock- bzw. Kämpferzahl:
			object[] mask;
			int nbr_mullion = 0;
			mask = new object[]{"MULLION","INT","NBR"};
			if (obj != null) obj.lobjGet(mask, ref nbr_mullion);
			nbr_mullion ++;
			int nbr_transom = 0;
			mask = new object[]{"TRANSOM","INT","NBR"};
			if (obj != null) obj.lobjGet(mask, ref nbr_transom);
			// Prüfung
			int h = left + hor;
			int v = sill + vert;
			System.Collections.ArrayList have = new System.Collections.ArrayList();
			if (h > nbr_mullion) have.Insert(0,"HOR");
			// Here the vertical limit is the transom count itself, one less than in
			// cpl_front_field_chk: with 1 transom, sill 0 and vert 2 give v 2 > 1 and report
			// "VER", although the field check would accept it.
			if (v > nbr_transom) have.Insert(0,"VER");
			// liefern
			string[] errors = new string[have.Count];
			if (have.Count > 0) have.CopyTo(errors, 0);
			return errors;
		}

		/*
		 Headwallfeldprüfung gegen MULLION/NBR bzw. TRANSOM/NBR:
		 Aufruf aus cpl_front_once für Transformationen im Fensterfeldbereich
		 Prüfung gegen Teilungen
		*/public static string[] cpl_front_headwall_chk(DtaFilePointer obj, int left, int sill, int hor, int vert) {
			// Kontrolle: Stock- bzw. Kämpferzahl:
			object[] mask;
			int nbr_mullion = 0;
			mask = new object[]{"MULLION","INT","NBR"};
			if (obj != null) obj.lobjGet(mask, ref nbr_mullion);
			nbr_mullion ++;
			int nbr_transom = 0;
			mask = new object[]{"TRANSOM","INT","NBR"};
			if (obj != null) obj.lobjGet(mask, ref nbr_transom);
			// Prüfung
			int h = left + hor;
			int v = sill + vert;
			System.Collections.ArrayList have = new System.Collections.ArrayList();
			if (h > nbr_mullion) have.Insert(0,"HOR");
			// Uses the same limits as the knee-wall check.
			if (v > nbr_transom) have.Insert(0,"VER");
			// liefern
			string[] errors = new string[have.Count];
			if (have.Count > 0) have.CopyTo(errors, 0);
			return errors;
		}

		/*
		 Felder als Liste liefern (wird z.Zt. von MouseDown verwendet):
		 Aufruf aus MouseDown
		*/public static DataItem cpl_front_field_lst(DtaFilePointer obj, string _class) {
			// Vorgabe leere DataItem
			DataItem erg = new DataItem();
			// A null obj returns the empty DataItem, as does an empty class name below.
			if (obj == null) return erg;
			object[] dir;
			int index = 0;
			if (_class.Length > 0) {
				DataKey key = new DataKey();
				key.set(new object[]{_class});
				// Directory liefern
				dir = Cpl_Net.Main.lobjDir(obj,key);
				if (dir != null && dir.Length > 0) {
					foreach (int left in dir) {
						key.set(new object[]{_class,left});
						// Directory liefern
						object[] dir_sill = Cpl_Net.Main.lobjDir(obj,key);
						if (dir_sill != null && dir_sill.Length > 0) {
							foreach (int sill in dir_sill) {
								object[] mask;
								int ver = 0;
								mask = new object[]{_class,left,sill,"VER"};
								obj.lobjGet(mask,ref ver);
								int hor = 0;
								mask = new object[]{_class,left,sill,"HOR"};
								obj.lobjGet(mask,ref hor);
								// Daten eintragen
								mask = new object[]{index,"LEFT"};
								erg.set(mask,left);
								mask = new object[]{index,"SILL"};
								erg.set(mask,sill);
								mask = new object[]{index,"HOR"};
								erg.set(mask,hor);
								mask = new object[]{index,"VER"};
								erg.set(mask,ver);
								// Kopf und / oder Bank
								int is_head = 0;
								mask = new object[]{_class,left,sill,"IS_HEAD"};
								obj.lobjGet(mask,ref is_head);
								mask = new object[]{index,"IS_HEAD"};
								erg.set(mask,is_head);
								int is_sill = 0;
								mask = new object[]{_class,left,sill,"IS_SILL"};
								obj.lobjGet(mask,ref is_sill);
								mask = new object[]{index,"IS_SILL"};
								erg.set(mask,is_sill);
								// Anschlag
								int is_extend = 0;
								mask = new object[]{_class,left,sill,"IS_EXTEND"};
								obj.lobjGet(mask,ref is_extend);
								mask = new object[]{index,"IS_EXTEND"};
								erg.set(mask,is_extend);
								// voller Anschlag
								int is_extend_full = 0;
								mask = new object[]{_class,left,sill,"IS_EXTEND_FULL"};
								obj.lobjGet(mask,ref is_extend_full);
								mask = new object[]{index,"IS_EXTEND_FULL"};
								erg.set(mask,is_extend_full);
								// Kammer dicht
								int is_transom_cont = 0;
								mask = new object[]{_class,left,sill,"IS_TRANSOM_CONT"};
								obj.lobjGet(mask,ref is_transom_cont);
								mask = new object[]{index,"IS_TRANSOM_CONT"};
								erg.set(mask,is_transom_cont);
								// Text
								string txt = left.ToString() + "-" + sill.ToString() + " " + hor.ToString() + "x" + ver.ToString();
								mask = new object[]{index,"TXT"};
								erg.set(mask,txt);
								// The index moves on only after every value of one field has been
								// written.
								index ++;
							}
						}
					}
				}
			}
			return erg;
		}

		/*
		 Teilung zu Mode liefern (wird z.Zt. von FinaliseValues verwendet):
		 Aufruf aus FinaliseValues
		*/public static DataItem cpl_front_dist_to_mode(DtaFilePointer obj, string typ, string mode) {
			// Vorgabe leer
			DataItem item = new DataItem();
			DataItem erg = new DataItem();
			DataItem drt = new DataItem();
			DataItem erros = new DataItem();
			// A null obj returns an empty DataItem before any mode handling.
			if (obj == null) return erros;
			// neuer Modus in mode
			if (mode != "AXIS" && mode != "DIST" && mode != "DLO") mode = "AXIS";
			if (typ == "MULLION") {
				// Grundwerte in Item einlesen
				DataKey key = new DataKey();
				object[] mask;
				key.set(new object[]{"MULLION","INT","DIST"});
				// item holds the stored interior distances, keyed by integer position.
				if (obj != null) item = obj.get(key);
				if (item ==null) item = new DataItem();
				int nbr_mullion = 0;
				object[] keys = new object[0];
				if (item != null) item.getKeyList(ref keys);
				// With one key that key is taken; with more, the loop ends with the larger of the
				// last two integer keys, e.g. 2 for keys 0,1,2.
				if (keys.Length == 1) nbr_mullion = (int) keys[0];
				else if (keys.Length > 1) {
					for (int k=0 ; k < keys.Length-1 ; k++) {
						if (keys[k].GetType() == typeof(System.Int32))
							nbr_mullion = System.Math.Max((int) keys[k],(int) keys[k+1]);
					}
				}
				// Profilbreiten und Anschlag
				double width_out = 0;
				mask = new object[]{"MULLION","OUT","WIDTH"};
				obj.lobjGet(mask,ref width_out);
				double width_int = 0;
				mask = new object[]{"MULLION","INT","WIDTH"};
				obj.lobjGet(mask,ref width_int);
				double gap_left = 0;
				mask = new object[]{"GAP","LEFT"};
				obj.lobjGet(mask,ref gap_left);
				if (mode == "DIST") {
					// DIST hands back the stored distance item itself, not a copy.
					erg = item;
				}
				else if (mode == "DLO") {
					object[] lst = new object[0];
					if (item != null) item.getKeyList(ref lst);
					// DLO shrinks each stored centre distance i by half the profile on each side:
					// profile i on the left and i+1 on the right, each with its MULLION/DIFFER
					// width when that entry exists.
					for (int i=0    ; i < lst.Length ; i++) {
						key = new DataKey();
						key.set(new object[]{"MULLION","DIFFER",i});
						object[] dirdiff = Cpl_Net.Main.lobjDir(obj,key);
						double size_L = 0;
						if (dirdiff != null && dirdiff.Length > 0) {
							mask = new object[]{"MULLION","DIFFER",i,"WIDTH"};
							obj.lobjGet(mask,ref size_L);
						}
						else if (i == 0) size_L = width_out;
						else             size_L = width_int;
						key = new DataKey();
						key.set(new object[]{"MULLION","DIFFER",i+1});
						dirdiff = Cpl_Net.Main.lobjDir(obj,key);
						double size_R = 0;
						if (dirdiff != null && dirdiff.Length > 0) {
							mask = new object[]{"MULLION","DIFFER",i+1,"WIDTH"};
							obj.lobjGet(mask,ref size_R);
						}
						else if (nbr_mullion == i) size_R = width_out;
						else                       size_R = width_int;
						double dist = 0;
						item.get(i,ref dist);
						// Example: distance 1000, outer width 80, interior width 60 at i = 0 gives
						// 1000 - 40 - 30 = 930.
						dist = dist - 0.5 * size_L - 0.5 * size_R;
						// item is changed in place and returned as the DLO result.
						item.set(i,dist);
					}
					erg = item;
				}
				else if (mode == "AXIS" || mode == "PROP") {
					// AXIS builds absolute axis positions: a start axis at the left gap plus any
					// receptor deduction plus half the first profile, then one running sum per
					// stored distance.
					key = new DataKey();
					key.set(new object[]{"MULLION","DIFFER",0});
					object[] dirdiff = Cpl_Net.Main.lobjDir(obj,key);
					double size_L = double.MaxValue;
					if (dirdiff != null && dirdiff.Length > 0) {
						mask = new object[]{"MULLION","DIFFER",0,"WIDTH"};
						obj.lobjGet(mask,ref size_L);
					}
					else
						size_L = width_out;
					bool is_yes = false;
					double size_deduction = double.MaxValue;
					mask = new object[]{"RECEPTOR","LEFT","NBR"};
					// The receptor flag is read as bool; the deduction counts only when it is
					// true, otherwise it is 0.
					obj.lobjGet(mask,ref is_yes);
					if (is_yes) {
						mask = new object[]{"RECEPTOR","LEFT","DEDUCTION"};
						obj.lobjGet(mask,ref size_deduction);
					}
					else size_deduction = 0;
					// Example: gap 10, no receptor, first profile 80 gives axis 50; distances 1000
					// and 800 then give 50, 1050, 1850, one entry more than the distances.
					double axis = gap_left + size_deduction + 0.5 * size_L;
					drt = new DataItem();
					drt.set(0,axis);
					object[] lst = new object[0];
					if (item != null) item.getKeyList(ref lst);
					for (int i=0    ; i < lst.Length ; i++) {
						double dist = 0;
						item.get(i,ref dist);
						axis += dist;
						drt.set(i+1,axis);
					}
					erg = drt;
				}
			}
			else if (typ == "TRANSOM") {
				int nbr_transom = 0;
				object[] mask;
				mask = new object[]{"TRANSOM","INT","NBR"};
				obj.lobjGet(mask,ref nbr_transom);
				// After the increment nbr_transom serves as the DIFFER index of the top profile,
				// whose fallback width is TRANSOM/HEAD/WIDTH, just as DIFFER 0 falls back to
				// TRANSOM/SILL/WIDTH.
				nbr_transom ++;
				// Grundwerte in Item einlesen
				DataKey key = new DataKey();
				key.set(new object[]{"TRANSOM","INT","DIST"});
				if (obj != null) item = obj.get(key);
				// Bezugsrinne ermitteln
				key = new DataKey();
				key.set(new object[]{"TRANSOM","DIFFER",0});
				object[] dirdiff = Cpl_Net.Main.lobjDir(obj,key);
				double width_first = double.MaxValue;
				if (dirdiff != null && dirdiff.Length > 0) {
					mask = new object[]{"TRANSOM","DIFFER",0,"WIDTH"};
					obj.lobjGet(mask,ref width_first);
				}
				else {
					mask = new object[]{"TRANSOM","SILL","WIDTH"};
					obj.lobjGet(mask,ref width_first);
				}
				key.set(new object[]{"TRANSOM","DIFFER",nbr_transom});
				dirdiff = Cpl_Net.Main.lobjDir(obj,key);
				double width_last = 0;
				if (dirdiff != null && dirdiff.Length > 0) {
					mask = new object[]{"TRANSOM","DIFFER",nbr_transom,"WIDTH"};
					obj.lobjGet(mask,ref width_last);
				}
				else {
					mask = new object[]{"TRANSOM","HEAD","WIDTH"};
					obj.lobjGet(mask,ref width_last);
				}
				double width_int = 0;
				mask = new object[]{"TRANSOM","INT","WIDTH"};
				obj.lobjGet(mask,ref width_int);
				// Anschlaege ermitteln
				bool is_element_sill = false;
				int is_yes = 0;
				mask = new object[]{"TRANSOM","SILL","NBR"};
				// A sill element exists only when the read succeeds and gives exactly 1; the same
				// applies to the head below.
				if (obj.lobjGet(mask,ref is_yes) && is_yes == 1) is_element_sill = true;
				mask = new object[]{"TRANSOM","SILL","STYLE"};
				string style = "";
				obj.lobjGet(mask,ref style);
				// Style "STORE" removes the inset from the start position and selects the
				// half-width start axis.
				bool is_element_sill_store = style == "STORE";
				double sill_gap = 0;
				mask = new object[]{"GAP","SILL"};
				obj.lobjGet(mask,ref sill_gap);
				double sill_inset = 0;
				mask = new object[]{"TRANSOM","SILL","INSET"};
				obj.lobjGet(mask,ref sill_inset);
				bool is_element_head = false;
				mask = new object[]{"TRANSOM","HEAD","NBR"};
				if (obj.lobjGet(mask,ref is_yes) && is_yes == 1) is_element_head = true;
				mask = new object[]{"TRANSOM","HEAD","STYLE"};
				style = "";
				obj.lobjGet(mask,ref style);
				bool is_element_head_same = style == "STORE";
				double head_gap = 0;
				mask = new object[]{"GAP","HEAD"};
				obj.lobjGet(mask,ref head_gap);
				double head_inset = 0;
				mask = new object[]{"TRANSOM","HEAD","INSET"};
				obj.lobjGet(mask,ref head_inset);
				double height_inside = 0;
				mask = new object[]{"ROUGH","HEIGHT"};
				// ROUGH/HEIGHT is the overall height from which the top end position is measured.
				obj.lobjGet(mask,ref height_inside);
				int receptor_head = 0;
				mask = new object[]{"RECEPTOR","HEAD","NBR"};
				obj.lobjGet(mask,ref receptor_head);
				double deduction_head = 0;
				if (receptor_head == 1) {
					mask = new object[]{"RECEPTOR","HEAD","DEDUCTION"};
					obj.lobjGet(mask,ref deduction_head);
				}
				else deduction_head = 0;
				int receptor_sill = 0;
				mask = new object[]{"RECEPTOR","SILL","NBR"};
				obj.lobjGet(mask,ref receptor_sill);
				double deduction_sill = 0;
				if (receptor_sill == 1) {
					mask = new object[]{"RECEPTOR","SILL","DEDUCTION"};
					obj.lobjGet(mask,ref deduction_sill);
				}
				else deduction_sill = 0;
				// Maximale Zahl der Distanzen feststellen
				object[] lst = new object[0];
				if (item != null) item.getKeyList(ref lst);
				int index = 0;
				for (int z=0    ; z < lst.Length-1 ; z++) {
					if (lst[z].GetType() == typeof(System.Int32))
						index = System.Math.Max((int) lst[z],(int) lst[z+1]);
				}
				// Start: Anschlag + Stockbreite / 2
				double sum = sill_gap + deduction_sill;
				if (is_element_sill) sum += width_first;
				double width_sum = 0;
				for (int z=0 ; z < lst.Length ; z++) {
					double width_it = 0;
					if (item.get(lst[z],ref width_it)) width_sum += width_it;
				}
				sum += width_sum;
				double start;
				// Example with sill gap 10, no deduction, width 60, inset 5: STORE sill gives 40,
				// another sill 45, no sill 10; without a sill element the sill deduction is left
				// out.
				if (is_element_sill && is_element_sill_store) start = sill_gap + deduction_sill + 0.5 * width_first;
				else if (is_element_sill              ) start = sill_gap + deduction_sill + sill_inset + 0.5 * width_first;
				else                                    start = sill_gap;
				// Ende: Anschlag - Stockbreite / 2
				double end;
				// Example with height 2000, head gap 10, no deduction, width 60, inset 5: STORE
				// head gives 1960, another head 1955, no head 1990.
				if (is_element_head && is_element_head_same) end = height_inside - head_gap - deduction_head - 0.5 * width_last;
				else if (is_element_head                   ) end = height_inside - head_gap - deduction_head - head_inset - 0.5 * width_last;
				else                                         end = height_inside - head_gap - deduction_head                 ;
				drt = new DataItem();
				int i = 0;
				// drt collects the start at key 0, cumulative axes at keys 1..n for n distances,
				// and the end at key n+1.
				drt.set(i,start);
				double axis = 0;
				// The running axis starts at half the sill width only for a STORE sill; otherwise
				// it starts at gap plus deduction, without inset or width.
				if (is_element_sill && is_element_sill_store) axis = sill_gap + deduction_sill + 0.5 * width_first;
				else                                          axis = sill_gap + deduction_sill;
				for (i=0    ; i < lst.Length ; i ++) {
					double dist = 0;
					// Distances are read by position i, not by the key found in lst.
					if (item.get(i,ref dist)) axis += dist;
					drt.set(i+1,axis);
				}
				// After the loop i equals the number of distances, so the end lands one key
				// further on.
				i++;
				drt.set(i,end);
				// Maximale Zahl der Distanzen feststellen
				lst = new object[0];
				// lst is reused for drt's keys, and index ends at the highest of them for
				// ascending keys, which marks the end entry.
				if (drt != null) drt.getKeyList(ref lst);
				index = 0;
				for (i=0    ; i < lst.Length-1 ; i++) {
					if (lst[i].GetType() == typeof(System.Int32))
						index = System.Math.Max((int) lst[i],(int) lst[i+1]);
				}
				if (mode == "DLO") {
					int j,k;
					double A,B;
					double dist;
					bool rebating;
					j = 0;
					// One result per neighbouring pair in drt, i.e. n+1 spans for n stored
					// distances.
					for (k=0 ; k < lst.Length-1 ; k++) {
						A = 0;
						drt.get(j+1,ref A);
						B = 0;
						drt.get(j  ,ref B);
						dist = A - B;
						// recabbeten?
						rebating = false;
						key = new DataKey();
						key.set(new object[]{"TRANSOM","DIFFER",j});
						// A DIFFER entry at j makes that profile use its own width instead of the
						// interior width.
						if (Cpl_Net.Main.lobjDir(obj,key) != null && Cpl_Net.Main.lobjDir(obj,key).Length > 0) rebating = true;
						double width_L = 0;
						if (j == 0) {
							// At the bottom span the left profile is the sill element when
							// present, otherwise nothing is subtracted.
							if (is_element_sill) width_L = width_first; else width_L = 0;
						}
						else
							if (rebating) {
								mask = new object[]{"TRANSOM","DIFFER",j,"WIDTH"};
								obj.lobjGet(mask,ref width_L);
							}
							else width_L = width_int;
						// recabbeten?
						rebating = false;
						key = new DataKey();
						key.set(new object[]{"TRANSOM","DIFFER",j+1});
						if (Cpl_Net.Main.lobjDir(obj,key) != null && Cpl_Net.Main.lobjDir(obj,key).Length > 0) rebating = true;
						double width_R = 0;
						// At the last span the right profile is the head element when present,
						// otherwise nothing is subtracted.
						if (index == j+1) {
							if (is_element_head) width_R = width_last; else width_R = 0;
						}
						else
							if (rebating) {
								mask = new object[]{"TRANSOM","DIFFER",j+1,"WIDTH"};
								obj.lobjGet(mask,ref width_R);
							}
							else width_R = width_int;
						// Example: A 1040, B 40, left width 60, right width 50 gives 1000 - 30 -
						// 25 = 945.
						dist = dist - 0.5 * width_L - 0.5 * width_R;
						erg.set(j,dist);
						j ++;
					}
				}
				else if (mode == "DIST") {
					int j,k;
					double A,B;
					double dist;
					j = 0;
					// DIST gives the plain differences of neighbouring drt entries, including
					// start-to-first-axis and last-axis-to-end spans.
					for (k=0 ; k < lst.Length-1 ; k++) {
						A = 0;
						drt.get(j+1,ref A);
						B = 0;
						drt.get(j  ,ref B);
						dist = A - B;
						erg.set(j,dist);
						j ++;
					}
				}
				else if (mode == "AXIS" || mode == "PROP") {
					// AXIS returns drt with its start and end entries included.
					erg = drt;
				}
			}
			return erg;
		}

		/*
		 Zellen eines Feldes als Liste liefern (wird z.Zt. von MouseDown verwendet):
		 Aufruf aus cpl_front_once
		*/public static int[][] cpl_front_cell_own(DtaFilePointer obj, string _class, int left, int sill, int hor, int vert) {
			// int.MaxValue in any position is treated as "no field" and returns null.
			if (obj == null || left == int.MaxValue || sill == int.MaxValue || hor == int.MaxValue || vert == int.MaxValue) return null;
			int head;
			int[][] erg = new int[0][];
			int icell = left ;
			int nbr_transom = 0;
			object[] mask;
			mask = new object[]{"TRANSOM","INT","NBR"};
			obj.lobjGet(mask,ref nbr_transom);
			// Head-wall cells are counted downward from row nbr_transom and ignore sill; all other
			// classes count upward from sill. Example left 2, hor 2, vert 2, sill 1:
			// {2,1},{2,2},{3,1},{3,2}; as head wall with 3 transoms: {2,3},{2,2},{3,3},{3,2}.
			if (_class == "HEADWALL") {
				for (int hi=0 ; hi < hor ; hi ++) {
					head = nbr_transom;
					for (int vi=0 ; vi < vert ; vi ++) {
						int[] act = {icell,head};
						// The value returned by CplArray.Append is assigned back to erg for each
						// cell.
						erg = CplArray.Append(erg,act);
						head --;
					}
					icell ++;
				}
			}
			else {
				for (int hi=0 ; hi < hor ; hi ++) {
					head = sill ;
					for (int vi=0 ; vi < vert ; vi ++) {
						int[] act = {icell,head};
						erg = CplArray.Append(erg,act);
						head ++;
					}
					icell ++;
				}
			}
			return erg;
		}

		/*
		 gesperrte Zellen im Directory als Liste liefern (wird z.Zt. von MouseDown verwendet):
		 Aufruf aus cpl_front_once
		*/public static int[][] cpl_front_cell_locked(DtaFilePointer obj) {
			if (obj == null) return null;
			object[] mask;
			int nbr_transom = 0;
			mask = new object[]{"TRANSOM","INT","NBR"};
			obj.lobjGet(mask,ref nbr_transom);
			// Liste
			int[][] erg = new int[0][];
			// Fields of all three classes go into one list, expanded with the same rules as
			// cpl_front_cell_own.
			string[] classes = {"FIELD","KNEWALL","HEADWALL"};
			foreach (string _class in classes) {
				DataKey key = new DataKey();
				key.set(new object[]{_class});
				object[] dir = Cpl_Net.Main.lobjDir(obj,key);
				if (dir != null && dir.Length > 0) {
					foreach (int left in dir) {
						if (_class == "HEADWALL") {
							key = new DataKey();
							key.set(new object[]{_class,left});
							// For head walls the directory key below left is named head, but the
							// cells still start at row nbr_transom and count down.
							object[] dir_head = Cpl_Net.Main.lobjDir(obj,key);
							if (dir_head != null && dir_head.Length > 0) {
								foreach (int head in dir_head) {
									int hor = 0;
									mask = new object[]{_class,left,head,"HOR"};
									obj.lobjGet(mask,ref hor);
									int ver = 0;
									mask = new object[]{_class,left,head,"VER"};
									obj.lobjGet(mask,ref ver);
									int icell = left;
									for (int hi=0 ; hi < hor ; hi ++) {
										int sill = nbr_transom;
										for (int vi=0 ; vi < ver ; vi ++) {
											int[] act = {icell,sill};
											erg = CplArray.Append(erg,act);
											sill --;
										}
										icell ++;
									}
								}
							}
						}
						else {
							key = new DataKey();
							key.set(new object[]{_class,left});
							object[] dir_sill = Cpl_Net.Main.lobjDir(obj,key);
							if (dir_sill != null && dir_sill.Length > 0) {
								foreach (int sill in dir_sill) {
									int hor = 0;
									mask = new object[]{_class,left,sill,"HOR"};
									obj.lobjGet(mask,ref hor);
									int ver = 0;
									mask = new object[]{_class,left,sill,"VER"};
									obj.lobjGet(mask,ref ver);
									// Other classes expand from their sill row upward, hor columns
									// by ver rows.
									int icell = left;
									for (int hi=0 ; hi < hor ; hi ++) {
										int head = sill ;
										for (int vi=0 ; vi < ver ; vi ++) {
											int[] act = {icell,head};
											erg = CplArray.Append(erg,act);
											head ++;
										}
										icell ++;
									}
								}
							}
						}
					}
				}
			}
			return erg;
		}

		/*
		 Feld im Directory suchen:
		 Aufruf aus cpl_front_once
		*/public static int cpl_front_field_act(DtaFilePointer obj, string _class, int left, int sill) {
			// -1 is returned when no entry of the class has the given left and sill.
			int nr = -1;
			// Searching goes through the flattened list, so the result is its running index, not a
			// directory key.
			DataItem lst = cpl_front_field_lst(obj,_class);
			object[] mask;
			object[] idx = new object[0];
			if (lst != null) lst.getKeyList(ref idx);
			foreach (int z in idx) {
				int ctrLEFT = int.MaxValue;
				mask = new object[]{z,"LEFT"};
				lst.get(mask,ref ctrLEFT);
				int ctrSILL = int.MaxValue;
				mask = new object[]{z,"SILL"};
				lst.get(mask,ref ctrSILL);
				// The loop does not stop at a match, so with duplicate positions the last matching
				// index is returned.
				if (left == ctrLEFT && sill == ctrSILL) nr = z;
			}
			return nr;
		}

		/*
		 Zellen gesperrt?
		 Aufruf von
			OnKeyDown       ('Delete')
			BtCut_Click     bei '-'
			BtDelete_Click  bei '-'
		*/public static bool cpl_front_cell_islocked(DtaFilePointer obj, int[][] old, int[][] _new, ref int[][] erg) {
			// Any null input returns false and leaves erg as the caller passed it.
			if (obj == null || old == null || _new == null) return false;
			// erg becomes SetSect of SetDiff(all locked cells, old) with _new, and a non-empty
			// result means true.
			erg = CplArray.SetSect(CplArray.SetDiff(cpl_front_cell_locked(obj),old),_new);
			return erg.Length > 0;
		}

		/*
		 Knewalls durchgehend über alle Felder?
		*/public static bool isKnewallContinuous(DtaFilePointer obj) {
			// Knee walls count as continuous when their widths at row 0 add up to at least the
			// column count, mullions plus one. Example: 2 mullions give 3 columns, and knee walls
			// with hor 1 at left 0 and hor 2 at left 1 give 3 >= 3, true.
			if (obj == null) return false;
			int nbr_mullions = 0;
			obj.lobjGet(new object[]{"MULLION","INT","NBR"},ref nbr_mullions);
			nbr_mullions ++;
			int length = 0;
			object[] dir = Cpl_Net.Main.lobjDir(obj,new DataKey("KNEWALL"));
			if (dir != null && dir.Length > 0) {
				foreach(int index in dir) {
					int added = 0;
					// Only the entry at sill 0 under each left index is counted, and a failed read
					// adds nothing.
					if (obj.lobjGet(new object[]{"KNEWALL",index,0,"HOR"},ref added))
						length += added;
				}
			}
			return length >= nbr_mullions;
		}

	} // class FrontDlg
} // namespace
