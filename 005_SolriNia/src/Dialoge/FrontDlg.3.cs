using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SolriNia;
using Cpl;
using Cpl_Net;
using Cpl_CSharp;
using SolriNia.Controls;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : CplForm
    {

        /// <summary>
        /// Fills the transom controls from the front being edited. m_defaults_is_running stays true
        /// for the whole fill and is reset only at the end, so an exception on the way leaves it
        /// set.
        /// </summary>
        void ath_front_transom_defaults()
        {
			// Set flag
			m_defaults_is_running = true;

			// One key array is reused for every config and object lookup below, and each lookup
			// assigns a fresh array to it.
			object [] key = null;

            // determine pressed object...
            Ename enFront = new Ename();
			DtaFilePointer frontOP = new DtaFilePointer();
			if (Main.editObj(ref enFront, "FRONT"))
			{
				frontOP = DtaFilePointer.open(DtaType.APP, DtaFilePointer.kReadWrite, enFront, null);
			}

			// Construction is INT?
			string sCons = "";
			frontOP.lobjGet("CONS", ref sCons);

			// equal?
			key = new object[] { "TRANSOM", "EQUAL" };
			int iEqual = 0;
			bool isEqual = false;
			if (frontOP.lobjGet(key, ref iEqual) && iEqual == 1)
			{
				// it is marked 'equal'
				isEqual = true;
			}

			// fill the combobox with the selected type of scheme
			DataItem TransomDict = null;
			TransomDict = cpl_front_transom_types(frontOP);

			// get current transom type
			key = new object[] { "*FRONT*", "TRANSOM", "TYPE" };
			string TransomTyp = "";
			Main.cfgGet(key, ref TransomTyp);
			object [] keyList=new object[0];
            if(!(TransomDict is null)) TransomDict.getKeyList(ref keyList);
            // If the stored type is not offered for this front, the first listed type is used and
            // written back to the config below. An empty or missing list keeps the stored type.
            if(keyList.Length>0 && Array.IndexOf(keyList, TransomTyp)==-1) TransomTyp = keyList[0].ToString();
            
            // determine transom distribution parameters
            DataItem TransomDZ = new DataItem();
			DataKey dkey=new DataKey();
			dkey.set(new object[] { "TRANSOM", "INT", "DIST" });
			// When editObj finds no front, frontOP stays the unopened pointer created above. The
			// lookups here are guarded, while the lobjGet calls elsewhere are not.
			if ((object)frontOP!=null) TransomDZ = frontOP.get(dkey);
			DataItem TransomDAlfa = new DataItem();
            dkey = new DataKey();
			dkey.set(new object[] { "TRANSOM", "INT", "ANGLE" });
            if ((object)frontOP != null) TransomDAlfa = frontOP.get(dkey);

			// Jetzt zeigen wir noch die Sprossenreihen an, die gerade weggeschaltet sind
			int[] TransomActiv = new int[0];
			key = new object[] { "*FRONT*", "TRANSOM", "ACT" };
			double[] tmp = new double[0];
			if (Main.cfgGet(key, ref tmp))
				TransomActiv = tmp.Select(d => Convert.ToInt32(d)).ToArray();
            // With no active rows stored, row 0 is used, which the SSG logic below treats as the
            // sill bar.
            if (TransomActiv.Length == 0) { TransomActiv = new int[1]; TransomActiv[0] = 0; };

			// spalte aktiv?
            string TransomMode = "";
			key = new object[] { "*FRONT*", "TRANSOM", "MODE" };
			Main.cfgGet(key, ref TransomMode);

			// array der momentan gesperrten Achsreihen ermitteln
			int[] axisLocked = new int[0];
			axisLocked = cpl_front_axis_locked(frontOP,  "TRANSOM" );

			// array der momentan gesperrten Distanzreihen ermitteln
            int[] distLocked = new int[0];
			distLocked = cpl_front_dist_locked(frontOP,  "TRANSOM" );

			// array der momentan gesperrten Winkelreihen ermitteln
            int[] dloLocked = new int[0];
			dloLocked = cpl_front_dlo_locked(frontOP,  "TRANSOM" );

			// sind irgendwelche Reihen deaktiviert? Abfragen trotz Admin
			bool isLocked = false;
			// Any locked axis, distance or angle row counts as locked. This disables the width
			// field and the "equal" box, unless the box is already ticked.
			if (axisLocked.Length > 0 || distLocked.Length > 0 || dloLocked.Length > 0) isLocked = true;

			// update dialog
			key = new object[] { "*FRONT*", "TRANSOM", "TYPE" };
			// Type and active row are written back so the config matches what the dialog shows.
			Main.cfgSet(key, TransomTyp);

			key = new object[] { "*FRONT*", "TRANSOM", "ACT" };
			Main.cfgSet(key, TransomActiv);

			// handle is_ssg2 checkbox

			// determine glazing type
			string glazType = "";
			frontOP.lobjGet( new object [] { "GLAZING", "TYPE" },  ref glazType );

			// Cover glazing allows neither structural-glazing option, so both boxes are cleared
			// and disabled.
			if (glazType == "COVER")
			{
				this.chk_is_ssg2.Enabled=false;
				this.chk_is_ssg2.Checked=false;
				this.chk_is_ssg4.Enabled=false;
				this.chk_is_ssg4.Checked=false;
			}
			else
			{
				this.chk_is_ssg2.Enabled=true;
				// The box is ticked when the chosen type has no SSG entry.
				this.chk_is_ssg2.Checked=frontOP.get(new DataKey(new object[] { "TRANSOM", TransomTyp, "SSG" })) is null;
				
                // determine current transom
                if (TransomActiv.Length == 0) TransomActiv = new int[1];
                int SelTr = TransomActiv[0];

				// determine number of row
				int nrows = 0;
				frontOP.lobjGet( new object [] { "TRANSOM", "INT", "NBR" }, ref nrows );
				// The stored count is one less than the header index. With NBR 2, rows are 0
				// (sill), 1 to 2 (inner) and 3 (header).
				nrows = nrows+1;

				// multiple din is enabled only for inner rows
				// query how it's stored in the object
				bool setSsg4=false;
				bool act=true;
				// The "equal" option takes precedence over the row position, so all rows follow
				// the HEAD setting.
				if (isEqual)
				{
					// it is 'equal' take SSG from Head
					act=true;        // initial value of 'act' parameter - will be overwritten by success of get()
					if (!frontOP.lobjGet( new object [] { "TRANSOM", "HEAD", "SSG" }, ref act))
					{
						setSsg4=true;
					}
				}
				else if (SelTr == 0)
				{
					// we are at the sill bar
					// take defaults from 'SILL'
					act=true;        // initial value of 'act' parameter - will be overwritten by success of get()
					if (!frontOP.lobjGet( new object [] { "TRANSOM", "SILL", "SSG" }, ref act))
					{
						setSsg4=true;
					}
			
				}
				else if (SelTr == nrows)
				{
					// we are at the header bar
					// take defaults from 'HEAD'
					act=true;        // initial value of 'act' parameter - will be overwritten by success of get()
					if (!frontOP.lobjGet( new object [] { "TRANSOM", "HEAD", "SSG" }, ref act))
					{
						setSsg4=true;
					}
				}
				else
				{
					// we are an an inner bar
					// take defaults from 'INT'
					act=true;        // initial value of 'act' parameter - will be overwritten by success of get()
					if (!frontOP.lobjGet( new object [] { "TRANSOM", "INT", "SSG" }, ref act))
					{
						setSsg4=true;
					}
				}
				// The per-bar option opens only when the row group has no SSG entry. It is then
				// enabled only if a DIFFER entry exists for the selected row.
				if (setSsg4)
				{
					// so we have to look if the dynamic glazing bar is defined for this bar
                    DataItem TransomSSG = null;
					dkey = new DataKey();
					dkey.set(new object[] { "TRANSOM", "DIFFER", SelTr });
					if ((object)frontOP!=null) TransomSSG=frontOP.get(dkey);
					this.chk_is_ssg4.Enabled=!(TransomSSG is null);

					// checked when no SSG entry exists for this bar
					act=true;        // initial value of 'act' parameter - will be overwritten by success of get()
					key = new object [] { "TRANSOM", "DIFFER", SelTr, "SSG" };
					// Ticked when no SSG value is stored for this row.
					this.chk_is_ssg4.Checked=!frontOP.lobjGet( key, ref act);
				}
				else
				{
					// otherwise we can't configure the bar independently
					this.chk_is_ssg4.Enabled=false;
					this.chk_is_ssg4.Checked=false;
				}
			}
				
			chk_transom_equal.Checked=isEqual ? true : false;
			chk_transom_equal.Enabled=isEqual || !isLocked;

			int sel=-1;
			cb_transom_type.Items.Clear();

			keyList=new object[0];
			if (!(TransomDict is null))
				TransomDict.getKeyList(ref keyList);
			for(int k=0;k<keyList.Length;k++)
			{
				// Only string keys are listed. Keys of other types are skipped, but k still
				// advances, so the insert position follows the key index.
				if (keyList[k].GetType() == typeof(string))
				{
					string val = "";
					TransomDict.get(keyList[k], ref val);
					cb_transom_type.Items.Insert(k, val);
					if (TransomTyp == keyList[k].ToString()) sel = k;
				}
			}
			// The selection is left unset when the current type is not among the listed string
			// keys.
			if (sel != -1) cb_transom_type.SelectedIndex = sel;

			double Transom_Width=0;
			key =new object [] { "TRANSOM", TransomTyp, "WIDTH" };
			// Each field is set only when the type has a stored value, otherwise it keeps its
			// current content.
			if (frontOP.lobjGet (key, ref Transom_Width) ) tb_transom_width.setVal(Transom_Width);

			tb_transom_width.Enabled = isLocked ? false : true;

			double Transom_Depth = 0;
			key = new object[] { "TRANSOM", TransomTyp, "DEPTH" };
			if (frontOP.lobjGet(key, ref Transom_Depth)) tb_transom_depth.setVal(Transom_Depth);

			double Transom_Gap = 0;
			key = new object[] { "TRANSOM", TransomTyp, "GAP" };
			if (frontOP.lobjGet(key, ref Transom_Gap)) tb_transom_gap.setVal(Transom_Gap);

			double Transom_Stock = 0;
			key = new object[] { "TRANSOM", TransomTyp, "STOCK" };
			if (frontOP.lobjGet(key, ref Transom_Stock)) tb_transom_stock.setVal(Transom_Stock);

			// Runs before the pointer is closed and while the flag is still set.
			ath_front_transom_dist_defaults();

			// free objects
			DtaFilePointer.close(ref frontOP);

			// Unset flag
			m_defaults_is_running = false;
            return;
        }
    }
}
