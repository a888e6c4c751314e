/*
 * Handles one change event of the panel editing dialog, chosen by the key string. It first opens
 * the panel's object data (sd) and its ATH data (sSn). It then reads the selected SN entry number
 * from the config store and that entry's current values. Each branch updates one property of that
 * entry: edge, chamfer, coatings, fill, insulation, seal, resin or the easy edge. Most branches
 * write only when the value actually changed, then call extend_defaults to refresh the dialog.
 * Sub-dialogs get and return their values through config keys under "*PANEL_EDIT*". Both file
 * pointers are closed after every branch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SolriNia.Basics;

using Cpl_Net;
using LanlaVo;

namespace SolriNia.Dialoge {
public partial class
PanelEditDlg : CplForm {
//==================================================================+==========
void
extend_action(string key)
{
// Returns before any file pointer is opened, so this path needs no closing.
if ( m_defaults_is_running ) return;

// Main.editObj fills obj with the "PANEL" object being edited. Only on success is sd opened on it.
// Otherwise sd stays a plain new pointer, and the later sd reads and writes go to that pointer.
Ename obj = new Ename();
DtaFilePointer sd = new DtaFilePointer();
if ( Main.editObj(ref obj, "PANEL") )
    sd = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, obj, null);

//.. UNIT ..
int unit = 0;
// Uses the INSUNIT value stored on the object when it has one, else the current drawing unit from
// Main.acadUnitGet.
if ( !sd.lobjGet(new object[] { "", "INSUNIT" }, ref unit) )
    unit = (int)Main.acadUnitGet();

// Opened on the same obj as sd, but on the ATH data. Most property branches below read and write
// here, while the chamfer, KLOTZ seal edit and easy-edge branches use sd.
DtaFilePointer sSn = DtaFilePointer.open(DtaType.ATH, DtaFilePointer.kReadWrite, obj);
object[] keys_SN = {};

// Collects the entry keys under "SN". Sorting them lets a grid row index map onto the entries in
// ascending order.
sSn.dir("SN", ref keys_SN);
Array.Sort(keys_SN);

// Stays -1 when the config store has no selection. Then every {snr, ...} lookup below misses, and
// each value keeps its default.
int snr = -1;
Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref snr);

DataItem sn_k = null;
// sn_k holds the whole "SN" item, whose entries are addressed as {snr, name}. An empty DataItem
// stands in when it is missing, so the reads below simply keep their defaults.
if ( sSn != null ) sn_k = sSn.get("SN");
if ( sn_k == null ) sn_k = new DataItem();


string mat = "";
sn_k.get(new object[] { snr, "MAT" }, ref mat);


double d = 0.0;
sn_k.get(new object[] { snr, "D" }, ref d);


// Defaults to PI/2, a right angle in radians. The is_edge branch resets the angle to this same
// value.
double edge_ang = Math.PI / 2.0;
sn_k.get(new object[] { snr, "EDGE_ANG" }, ref edge_ang);


double chamfer = 0.0;
sn_k.get(new object[] { snr, "CHAMFER" }, ref chamfer);


int chamfer_flag = 0;
sn_k.get(new object[] { snr, "CHAMFER_FLAG" }, ref chamfer_flag);



//._SNR_CHANGE_
if ( key == "sn_lst" ) {
    // Maps the current grid row to an entry number. With keys {0,1,2} and row 2, snr2 becomes 2.
    // Row -1 takes the first key. A row at or past the key count leaves snr2 equal to snr, so
    // nothing happens.
    int snr2 = snr;
    int iC = m_curRow;
    if ( keys_SN.Length > 0 && keys_SN.Length > iC )
        snr2 = (iC != -1) ? (int)keys_SN[iC] : (int)keys_SN[0];

    // Only the selection in the config store changes here. extend_defaults then reloads the dialog
    // for the new entry; no file data is written.
    if ( snr2 != snr ) {
        Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, snr2);
        extend_defaults();
    }
}
//._EDGE_IS_
else if ( key == "is_edge" ) {
    // Turning the edge on takes the first key of the configured EDGE list, or "" if the list is
    // empty or missing. It also resets the angle, then writes the whole modified "SN" item back.
    if ( is_edge_chk.Checked ) {
        string edge = "";
        DataItem list_edge = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "EDGE" });
        object[] keys_e = {};
        if ( list_edge != null ) list_edge.getKeyList(ref keys_e);
        if ( keys_e.Length > 0 ) edge = (string)keys_e[0];
        sn_k.set(new object[] { snr, "EDGE" }, edge);
        sn_k.set(new object[] { snr, "EDGE_ANG" }, Math.PI / 2.0);
        sSn.set("SN", sn_k);
        extend_defaults();
    }
    else {
        // Turning the edge off removes EDGE, EDGE_ANG and CHAMFER from the entry by setting them
        // to null. CHAMFER_FLAG is not among them.
        string[] keys_SN_EDGE = new string[] { "EDGE", "EDGE_ANG", "CHAMFER" };
        foreach ( string k in keys_SN_EDGE ) sn_k.set(new object[] { snr, k }, null);
        sSn.set("SN", sn_k);
        extend_defaults();
    }
}
//._EDGE_
else if ( key == "edge" ) {
    // The combo index is read against the key list in its configured order. No selection, or an
    // index past the list, yields "". Later branches use this same pattern for the coat, fill,
    // seal and resin lists.
    DataItem list_edge = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "EDGE" });
    object[] keys_e = {};
    if ( list_edge != null ) list_edge.getKeyList(ref keys_e);

    string vs_edge = "";
    int i = -1;
    i = edge_cb.SelectedIndex;
    if ( keys_e.Length > 0 && i != -1 && i < keys_e.Length ) vs_edge = (string)keys_e[i];

    string edge = "";
    sn_k.get(new object[] { snr, "EDGE" }, ref edge);
    // Writes by full path into sSn instead of through sn_k, and only when the choice differs from
    // the stored edge.
    if ( vs_edge != edge ) {
        sSn.set(new object[] { "SN", snr, "EDGE" }, vs_edge);
        extend_defaults();
    }
}
//._EDGE_EDIT
else if ( key == "edge_edit" ) {
    // The current edge name is handed to PanelItemEditDlg through "*PANEL_EDIT*"/"ITEM"/"NAME".
    // When the entry has no edge, that config value is left as it was.
    string edge = "";
    if ( sn_k.get(new object[] { snr, "EDGE" }, ref edge) )
        Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, edge);
    // After the dialog confirms, the name is read back from the same config key. It is stored only
    // if it changed; on cancel nothing is written and the dialog is not refreshed.
    if ( PanelItemEditDlg.ath_panel_item_edit("EDGE") ) {
        string vs_edge = edge;
        Main.cfgGet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, ref vs_edge);
        if ( vs_edge != edge ) {
            sSn.set(new object[] { "SN", snr, "EDGE" }, vs_edge);
            extend_defaults();
        }
    }
}
//._EDGE_ANG_
else if ( key == "edge_ang" ) {
    double edge_ang2 = edge_ang;
    // The text box value is read into edge_ang2, which starts as the stored angle. The value is
    // then written back into the box, and it is saved only when it differs.
    edge_ang_tb.getVal(ref edge_ang2);
    edge_ang_tb.setVal(edge_ang2);
    if ( edge_ang2 != edge_ang ) {
        sSn.set(new object[] { "SN", snr, "EDGE_ANG" }, edge_ang2);
        extend_defaults();
    }
}
//._CHAMFER_1_
else if ( key == "is_chamfer1" ) {
    // Toggles bit 1 of the chamfer flags. Flag 3 becomes 2, and flag 2 becomes 3. When the result
    // is 0, both CHAMFER_FLAG and CHAMFER are removed. Otherwise the current chamfer value is
    // stored with the new flags. These writes go to sd.
    int cf = (1 == (1 & chamfer_flag)) ? chamfer_flag - 1 : chamfer_flag | 1;
    sd.set(new object[] { "SN", snr, "CHAMFER_FLAG" }, cf != 0 ? cf : (object)null);
    sd.set(new object[] { "SN", snr, "CHAMFER" }, cf != 0 ? chamfer : (object)null);
    extend_defaults();
}
//._CHAMFER_2_
else if ( key == "is_chamfer2" ) {
    // Same toggle for bit 2. Flag 3 becomes 1, and flag 1 becomes 3. Flag 2 becomes 0, which
    // removes both keys.
    int cf = (2 == (2 & chamfer_flag)) ? chamfer_flag - 2 : chamfer_flag | 2;
    sd.set(new object[] { "SN", snr, "CHAMFER_FLAG" }, cf != 0 ? cf : (object)null);
    sd.set(new object[] { "SN", snr, "CHAMFER" }, cf != 0 ? chamfer : (object)null);
    extend_defaults();
}
//._CHAMFER_
else if ( key == "chamfer" ) {
    // Rereads the chamfer into its own variable, so the comparison is against the stored value and
    // not the text box entry.
    double chamfer2 = 0.0;
    sn_k.get(new object[] { snr, "CHAMFER" }, ref chamfer2);
    double cf = chamfer2;
    chamfer_tb.getVal(ref cf);
    chamfer_tb.setVal(cf);
    if ( cf != chamfer2 ) {
        sSn.set(new object[] { "SN", snr, "CHAMFER" }, cf);
        extend_defaults();
    }
}
//._COAT_W
else if ( key == "is_coat_w" ) {
    // Turning the W coating on picks the first key of the shared COAT list, or "". Turning it off
    // nulls COAT_W. Both cases write the whole "SN" item back.
    if ( is_coat_w_chk.Checked ) {
        string vs = "";
        DataItem list_coat = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT" });
        object[] keyscoat = {};
        if ( list_coat != null ) list_coat.getKeyList(ref keyscoat);
        if ( keyscoat.Length > 0 ) vs = (string)keyscoat[0];
        sn_k.set(new object[] { snr, "COAT_W" }, vs);
        sSn.set("SN", sn_k);
        extend_defaults();
    }
    else {
        sn_k.set(new object[] { snr, "COAT_W" }, null);
        sSn.set("SN", sn_k);
        extend_defaults();
    }
}
//._COAT_W
else if ( key == "coat_w" ) {
    DataItem list_coat = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT" });
    object[] keyscoat = {};
    if ( list_coat != null ) list_coat.getKeyList(ref keyscoat);

    string vs = "";
    int i = -1;
    i = coat_w_cb.SelectedIndex;
    if ( keyscoat.Length > 0 && i != -1 && i < keyscoat.Length ) vs = (string)keyscoat[i];

    string vs2 = "";
    sn_k.get(new object[] { snr, "COAT_W" }, ref vs2);
    if ( vs != vs2 ) {
        sSn.set(new object[] { "SN", snr, "COAT_W" }, vs);
        extend_defaults();
    }
}
//._COAT_W_EDIT
else if ( key == "coat_w_edit" ) {
    string vs_coat = "";
    if ( sn_k.get(new object[] { snr, "COAT_W" }, ref vs_coat) )
        Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, vs_coat);
    if ( PanelItemEditDlg.ath_panel_item_edit("COAT") ) {
        string vs = vs_coat;
        Main.cfgGet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, ref vs);
        if ( vs != vs_coat ) {
            sSn.set(new object[] { "SN", snr, "COAT_W" }, vs);
            extend_defaults();
        }
    }
}
//._COAT_R
else if ( key == "is_coat_r" ) {
    // Same as the W coating, but for COAT_R; both sides draw on the same configured COAT list.
    if ( is_coat_r_chk.Checked ) {
        string vs = "";
        DataItem list_coat = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT" });
        object[] keyscoat = {};
        if ( list_coat != null ) list_coat.getKeyList(ref keyscoat);
        if ( keyscoat.Length > 0 ) vs = (string)keyscoat[0];
        sn_k.set(new object[] { snr, "COAT_R" }, vs);
        sSn.set("SN", sn_k);
        extend_defaults();
    }
    else {
        sn_k.set(new object[] { snr, "COAT_R" }, null);
        sSn.set("SN", sn_k);
        extend_defaults();
    }
}
//._COAT_R
else if ( key == "coat_r" ) {
    DataItem list_coat = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT" });
    object[] keyscoat = {};
    if ( list_coat != null ) list_coat.getKeyList(ref keyscoat);

    string vs = "";
    int i = -1;
    i = coat_r_cb.SelectedIndex;
    if ( keyscoat.Length > 0 && i != -1 && i < keyscoat.Length ) vs = (string)keyscoat[i];

    string vs2 = "";
    sn_k.get(new object[] { snr, "COAT_R" }, ref vs2);
    if ( vs != vs2 ) {
        sSn.set(new object[] { "SN", snr, "COAT_R" }, vs);
        extend_defaults();
    }
}
//._COAT_R_EDIT
else if ( key == "coat_r_edit" ) {
    string vs_coat = "";
    if ( sn_k.get(new object[] { snr, "COAT_R" }, ref vs_coat) )
        Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, vs_coat);
    if ( PanelItemEditDlg.ath_panel_item_edit("COAT") ) {
        string vs = vs_coat;
        Main.cfgGet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, ref vs);
        if ( vs != vs_coat ) {
            sSn.set(new object[] { "SN", snr, "COAT_R" }, vs);
            extend_defaults();
        }
    }
}
//._FILL_
else if ( key == "is_fill" ) {
    // Turning fill on picks the first FILL key and looks up its configured LABEL. It then rebuilds
    // GEN from the material, the thickness d and that label through Main.panelFoGen. The whole
    // "SN" item is written first. The path writes that follow then place FILL and the
    // label-derived SUFFIX inside the new GEN. Reversing this order would let the whole-item write
    // drop the suffix.
    if ( is_fill_chk.Checked ) {
        string vs = "";
        DataItem list_fill = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "FILL" });
        object[] keysfill = {};
        if ( list_fill != null ) list_fill.getKeyList(ref keysfill);
        if ( keysfill.Length > 0 ) vs = (string)keysfill[0];

        string label = "";
        Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "FILL", vs, "LABEL" }, ref label);

        string key_suffix = Main.bezGet(label);

        sn_k.set(new object[] { snr, "GEN" }, Main.panelFoGen(mat, d, label));
        sn_k.set(new object[] { snr, "FILL" }, vs);
        sSn.set("SN", sn_k);
        sSn.set(new object[] { "SN", snr, "FILL" }, vs);
        sSn.set(new object[] { "SN", snr, "GEN", "SUFFIX" }, key_suffix);
        extend_defaults();
    }
    else {
        // Turning fill off removes FILL and the GEN suffix but keeps the rest of GEN.
        sSn.set(new object[] { "SN", snr, "FILL" }, null);
        sSn.set(new object[] { "SN", snr, "GEN", "SUFFIX" }, null);
        extend_defaults();
    }
}
//._FILL_
else if ( key == "fill" ) {
    DataItem list_fill = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "FILL" });
    object[] keysfill = {};
    if ( list_fill != null ) list_fill.getKeyList(ref keysfill);
    string vs = "";
    int i = -1;
    i = fill_cb.SelectedIndex;
    if ( keysfill.Length > 0 && i != -1 && i < keysfill.Length ) vs = (string)keysfill[i];

    // The label and suffix are computed from the selected key even when unchanged; they are stored
    // only if the fill key differs.
    string label = "";
    Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "FILL", vs, "LABEL" }, ref label);

    string key_suffix = Main.bezGet(label);

    string vs2 = "";
    sn_k.get(new object[] { snr, "FILL" }, ref vs2);
    if ( vs != vs2 ) {
        sSn.set(new object[] { "SN", snr, "FILL" }, vs);
        sSn.set(new object[] { "SN", snr, "GEN", "SUFFIX" }, key_suffix);
        extend_defaults();
    }
}
//._FILL_EDIT
else if ( key == "fill_edit" ) {
    string vs_fill = "";
    if ( sn_k.get(new object[] { snr, "FILL" }, ref vs_fill) )
        Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, vs_fill);
    if ( PanelItemEditDlg.ath_panel_item_edit("FILL") ) {
        string vs = vs_fill;
        Main.cfgGet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, ref vs);
        // The label is looked up under the name returned by the dialog, so the suffix follows the
        // newly chosen fill.
        string label = "";
        Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "FILL", vs, "LABEL" }, ref label);
        string key_suffix = Main.bezGet(label);
        if ( vs != vs_fill ) {
            sSn.set(new object[] { "SN", snr, "FILL" }, vs);
            sSn.set(new object[] { "SN", snr, "GEN", "SUFFIX" }, key_suffix);
            extend_defaults();
        }
    }
}
//._INSULATION_
else if ( key == "is_ins" ) {
    if ( is_ins_chk.Checked ) {
        // Turning insulation on replaces GEN with Main.panelDmGen(d, "-1"). Turning it off
        // replaces GEN with ath_panel_klotz_gen(d, null). Both sides clear FILL.
        sn_k.set(new object[] { snr, "GEN" }, Main.panelDmGen(d, "-1"));
        sn_k.set(new object[] { snr, "FILL" }, null);
        sSn.set("SN", sn_k);
        extend_defaults();
    }
    else {
        DataItem gen = ath_panel_klotz_gen(d, null);
        sn_k.set(new object[] { snr, "GEN" }, gen);
        sn_k.set(new object[] { snr, "FILL" }, null);
        sSn.set("SN", sn_k);
        extend_defaults();
    }
}
//._INSULATION
else if ( key == "insulation" ) {
    // Hands the entry's GEN sub-item, or null, to LspFcn.athObjEdit. A null return leaves GEN
    // unchanged and skips the refresh.
    DataKey k_gen = new DataKey();
    k_gen.set(new object[] { snr, "GEN" });
    DataItem i_gen = null;
    if ( sn_k != null ) i_gen = sn_k.get(k_gen);
    DataItem iRet = LspFcn.athObjEdit(i_gen, 1);
    if ( iRet != null ) {
        sn_k.set(new object[] { snr, "GEN" }, iRet);
        sSn.set("SN", sn_k);
        extend_defaults();
    }
}
//._SEAL_
else if ( key == "is_seal" ) {
    if ( is_seal_chk.Checked ) {
        // Material "SPACE" gets a SEAL type chosen in PanelSealSelectDlg. Every other material
        // gets a KLOTZ item from ath_panel_klotz_gen.
        string seal = ( mat == "SPACE" ) ? "SEAL" : "KLOTZ";
        if ( seal == "KLOTZ" ) {
            DataItem gen = ath_panel_klotz_gen(d, null);
            sSn.set(new object[] { "SN", snr, "SEAL" }, gen);
            extend_defaults();
        }
        else if ( seal == "SEAL" ) {
            // Ath.panelSealInit prepares the entry's seal first. Its NAME is then passed to the
            // selection dialog, or null when empty.
            Ath.panelSealInit(snr, sn_k);
            string nam = "";
            sn_k.get(new object[] { snr, "SEAL", "NAME" }, ref nam);
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, (nam.Length > 0) ? nam : null);
            if ( PanelSealSelectDlg.ath_panel_seal_select() ) {
                // Builds the seal item from the dialog's config results. TYPE, VIEW 1 and VERS are
                // always set; NAME, NBR, SZR, GE1, GD1 and SZR2 are set only when the dialog
                // stored them. szr is reused for the four numbers, and each is copied only on a
                // successful read.
                DataItem seal_obj = new DataItem();
                seal_obj.set("TYPE", "SEAL");
                seal_obj.set("VIEW", 1);
                seal_obj.set("VERS", cpl.version());
                nam = "";
                if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, ref nam) ) seal_obj.set("NAME", nam);
                int nbr = 0;
                if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NBR" }, ref nbr) ) seal_obj.set("NBR", nbr);
                double szr = 0.0;
                if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR" }, ref szr) ) seal_obj.set("SZR", szr);
                if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GE1" }, ref szr) ) seal_obj.set("GE1", szr);
                if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GD1" }, ref szr) ) seal_obj.set("GD1", szr);
                if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR2" }, ref szr) ) seal_obj.set("SZR2", szr);
                sSn.set(new object[] { "SN", snr, "SEAL" }, seal_obj);
                extend_defaults();
            }
            else {
                // The dialog is refreshed on cancel too, so the checkbox matches the unchanged
                // data again.
                extend_defaults();
            }
        }
    }
    else {
        // For "SPACE" only the seal TYPE becomes "NUL" and the other seal fields stay. Other
        // materials lose the whole SEAL item.
        if ( mat == "SPACE" ) {
            sSn.set(new object[] { "SN", snr, "SEAL", "TYPE" }, "NUL");
        }
        else {
            sSn.set(new object[] { "SN", snr, "SEAL" }, null);
        }
        extend_defaults();
    }
}
//._SEAL_
else if ( key == "seal" ) {
    string type = "";
    sn_k.get(new object[] { snr, "SEAL", "TYPE" }, ref type);

    DataItem list_seal = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "SEAL" });
    object[] keysseal = {};
    if ( list_seal != null ) list_seal.getKeyList(ref keysseal);
    // For materials other than "SPACE", the "SEAL" key is removed from the list before the combo
    // index is applied. Index i therefore counts in the shortened list.
    if ( mat != "SPACE" && CplArray.Contains(keysseal, "SEAL") )
        keysseal = CplArray.Remove(keysseal, "SEAL");

    string vs = "";
    int i = -1;
    i = seal_cb.SelectedIndex;
    if ( keysseal.Length > 0 && i != -1 && i < keysseal.Length ) vs = (string)keysseal[i];

    // Acts only when the chosen type differs from the stored TYPE. Only SEAL, KLOTZ and BAR are
    // handled; any other key leaves the data and dialog untouched.
    if ( vs != type && vs == "SEAL" ) {
        Ath.panelSealInit(snr, sn_k);
        string nam = "";
        sn_k.get(new object[] { snr, "SEAL", "NAME" }, ref nam);
        Main.cfgSet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, (nam.Length > 0) ? nam : null);
        if ( PanelSealSelectDlg.ath_panel_seal_select() ) {
            DataItem seal_obj = new DataItem();
            seal_obj.set("TYPE", "SEAL");
            seal_obj.set("VIEW", 1);
            seal_obj.set("VERS", cpl.version());
            nam = "";
            if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, ref nam) ) seal_obj.set("NAME", nam);
            int nbr = 0;
            if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NBR" }, ref nbr) ) seal_obj.set("NBR", nbr);
            double szr = 0.0;
            if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR" }, ref szr) ) seal_obj.set("SZR", szr);
            if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GE1" }, ref szr) ) seal_obj.set("GE1", szr);
            if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GD1" }, ref szr) ) seal_obj.set("GD1", szr);
            if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR2" }, ref szr) ) seal_obj.set("SZR2", szr);
            sSn.set(new object[] { "SN", snr, "SEAL" }, seal_obj);
            extend_defaults();
        }
    }
    else if ( vs != type && vs == "KLOTZ" ) {
        DataItem gen = ath_panel_klotz_gen(d, null);
        sSn.set(new object[] { "SN", snr, "SEAL" }, gen);
        extend_defaults();
    }
    else if ( vs != type && vs == "BAR" ) {

        Ename nam = new Ename();

        // Lets the user pick a "BAR" object with no preselection, with this form as owner. The
        // chosen name is stored with VIEW 3. The refresh runs whether or not an object was picked.
        nam = LspDlg.ObjSelect("BAR", null, this.Handle.ToInt32());
        if ( nam != null ) {
            DataItem bar_obj = new DataItem();
            bar_obj.set("TYPE", "BAR");
            bar_obj.set("VIEW", 3);
            bar_obj.set("VERS", cpl.version());
            bar_obj.set("NAME", nam);
            sSn.set(new object[] { "SN", snr, "SEAL" }, bar_obj);
        }
        extend_defaults();
    }
}
//._SEAL_EDIT
else if ( key == "seal_edit" ) {
    string type = "";
    sn_k.get(new object[] { snr, "SEAL", "TYPE" }, ref type);

    // Dispatches on the stored seal TYPE. A seal of type "NUL" or with no type does nothing.
    if ( "SEAL" == type ) {
        Ath.panelSealInit(snr, sn_k);
        string nam = "";
        sn_k.get(new object[] { snr, "SEAL", "NAME" }, ref nam);
        Main.cfgSet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, (nam.Length > 0) ? nam : null);
        if ( PanelSealSelectDlg.ath_panel_seal_select() ) {
            DataItem seal_obj = new DataItem();
            seal_obj.set("TYPE", "SEAL");
            seal_obj.set("VIEW", 1);
            seal_obj.set("VERS", cpl.version());
            nam = "";
            if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, ref nam) ) seal_obj.set("NAME", nam);
            int nbr = 0;
            if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NBR" }, ref nbr) ) seal_obj.set("NBR", nbr);
            double szr = 0.0;
            if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR" }, ref szr) ) seal_obj.set("SZR", szr);
            if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GE1" }, ref szr) ) seal_obj.set("GE1", szr);
            if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GD1" }, ref szr) ) seal_obj.set("GD1", szr);
            if ( Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR2" }, ref szr) ) seal_obj.set("SZR2", szr);
            sSn.set(new object[] { "SN", snr, "SEAL" }, seal_obj);
            extend_defaults();
        }
    }
    else if ( "KLOTZ" == type ) {
        // A KLOTZ seal is read from and written back to sd, unlike the SEAL and BAR cases, which
        // use sSn.
        DataItem isgen = sd.get(new object[] { "SN", snr, "SEAL" });
        DataItem ret = LspFcn.athObjEdit(isgen, 1);
        if ( ret != null ) {
            sd.set(new object[] { "SN", snr, "SEAL" }, ret);
            extend_defaults();
        }
    }
    else if ( "BAR" == type ) {

        Ename bar = new Ename();
        // The current bar name is passed as the preselection for the new pick.
        sSn.get(new object[] { "SN", snr, "SEAL", "NAME" }, ref bar);

        Ename nam = new Ename();

        nam = LspDlg.ObjSelect("BAR", bar, this.Handle.ToInt32());

        if ( nam != null ) {
            DataItem bar_obj = new DataItem();
            bar_obj.set("TYPE", "BAR");
            bar_obj.set("VIEW", 3);
            bar_obj.set("VERS", cpl.version());
            bar_obj.set("NAME", nam);
            sSn.set(new object[] { "SN", snr, "SEAL" }, bar_obj);
            extend_defaults();
        }
    }
}
//._RESIN_
else if ( key == "is_resin" ) {
    if ( is_resin_chk.Checked ) {
        string vs = "";
        DataItem list_resin = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "RESIN" });
        object[] keysresin = {};
        if ( list_resin != null ) list_resin.getKeyList(ref keysresin);
        if ( keysresin.Length > 0 ) vs = (string)keysresin[0];

        string label = "";
        Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "RESIN", vs, "LABEL" }, ref label);

        string key_suffix = Main.bezGet(label);

        // Turning resin on clears these seal, coating, fill and edge properties from the entry
        // first.
        string[] del_keys = { "SEAL", "COAT_W", "COAT_R", "FILL", "EDGE", "EDGE_ANG", "CHAMFER" };
        foreach ( string k in del_keys )
            sSn.set(new object[] { "SN", snr, k }, null);

        // Takes the entry's GEN and sets MAT "SYSTEM", the resin label's suffix and TXTGEN 6660.
        // It then lets Main.objGen regenerate it through the ref before storing the result. The
        // entry's own MAT also becomes "SYSTEM".
        DataItem genk = sSn.get(new object[] { "SN", snr, "GEN" });

        genk.set("MAT", "SYSTEM");
        genk.set("SUFFIX", key_suffix);
        genk.set("TXTGEN", 6660);
        Main.objGen(ref genk);

        sSn.set(new object[] { "SN", snr, "MAT" }, "SYSTEM");
        sSn.set(new object[] { "SN", snr, "RESIN" }, vs);
        sSn.set(new object[] { "SN", snr, "GEN" }, genk);
        extend_defaults();
    }
    else {
        // Turning resin off removes RESIN and the GEN suffix and sets TXTGEN to 4614. The keys
        // cleared when resin was turned on are not restored.
        sSn.set(new object[] { "SN", snr, "RESIN" }, null);
        sSn.set(new object[] { "SN", snr, "GEN", "SUFFIX" }, null);
        sSn.set(new object[] { "SN", snr, "GEN", "TXTGEN" }, 4614);
        extend_defaults();
    }
}
//._RESIN_
else if ( key == "resin" ) {
    DataItem list_resin = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "RESIN" });
    object[] keysresin = {};
    if ( list_resin != null ) list_resin.getKeyList(ref keysresin);
    string vs = "";
    int i = -1;
    i = resin_cb.SelectedIndex;
    if ( keysresin.Length > 0 && i != -1 && i < keysresin.Length ) vs = (string)keysresin[i];

    string label = "";
    Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "RESIN", vs, "LABEL" }, ref label);

    string key_suffix = Main.bezGet(label);

    string vs2 = "";
    sn_k.get(new object[] { snr, "RESIN" }, ref vs2);
    if ( vs != vs2 ) {
        sSn.set(new object[] { "SN", snr, "RESIN" }, vs);
        sSn.set(new object[] { "SN", snr, "GEN", "SUFFIX" }, key_suffix);
        extend_defaults();
    }
}
//._RESIN_EDIT
else if ( key == "resin_edit" ) {
    string vs_edge = "";
    if ( sn_k.get(new object[] { snr, "RESIN" }, ref vs_edge) )
        Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, vs_edge);
    if ( PanelItemEditDlg.ath_panel_item_edit("RESIN") ) {
        string vs = vs_edge;
        Main.cfgGet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, ref vs);

        // The label is looked up under the resin name returned by the dialog, so the stored suffix
        // matches it.
        string label = "";
        Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "RESIN", vs, "LABEL" }, ref label);

        string key_suffix = Main.bezGet(label);

        if ( vs != vs_edge ) {
            sSn.set(new object[] { "SN", snr, "RESIN" }, vs);
            sSn.set(new object[] { "SN", snr, "GEN", "SUFFIX" }, key_suffix);
            extend_defaults();
        }
    }
}
//._EASY_
else if ( key == "is_easy" ) {
    Ename e_obj = new Ename();
    // The last picked edge object is remembered in "*PANEL_EDIT*"/"EDGE_OBJ" and offered as the
    // preselection. It is null when none was stored.
    if ( !Main.cfgGet(new object[] { "*PANEL_EDIT*", "EDGE_OBJ" }, ref e_obj) ) e_obj = null;

    if ( is_easy_chk.Checked ) {
        Ename select_obj = new Ename();
        select_obj = LspDlg.ObjSelect("EDGE", e_obj, this.Handle.ToInt32());
        if ( select_obj != null ) {
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "EDGE_OBJ" }, select_obj);

            // Copies the picked object's EDGE item into this entry's EASY/EDGE and closes that
            // object's pointer again. An object without EDGE writes nothing but is still
            // remembered.
            DtaFilePointer pEa = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, select_obj, null);
            DataItem wiEa = pEa.get(new DataKey("EDGE"));
            if ( wiEa != null ) {
                sd.set(new object[] { "SN", snr, "EASY", "EDGE" }, wiEa);
                // SIDE is removed for entry 0 and set to 1 when snr equals the key count minus
                // one. With keys {0,1,2}, entry 2 gets SIDE 1 and entry 1 keeps whatever SIDE it
                // had. This compare matches the last entry only when entries run 0..n-1.
                if ( snr == 0 )
                    sd.set(new object[] { "SN", snr, "EASY", "SIDE" }, null);
                else if ( snr == keys_SN.Length - 1 )
                    sd.set(new object[] { "SN", snr, "EASY", "SIDE" }, 1);
            }
            DtaFilePointer.close(ref pEa);
            extend_defaults();

        }
        else {
            // Cancelling the pick removes the whole EASY item, the same as unchecking the box.
            sd.set(new object[] { "SN", snr, "EASY" }, null);
            extend_defaults();
        }
    }
    else {
        sd.set(new object[] { "SN", snr, "EASY" }, null);
        extend_defaults();
    }
}
//._EASY_SIDE
else if ( key == "easy_side" ) {
    // Writes through lobjSet, storing 1 or removing SIDE. It redraws only the image via image()
    // instead of running a full extend_defaults.
    sd.lobjSet(new object[] { "SN", snr, "EASY", "SIDE" }, (easy_side_chk.Checked) ? (object)1 : null);
    image();
}
//._EASY_EDGE_OBJ
else if ( key == "easy_obj" ) {
    // Repicks the edge object and replaces EASY/EDGE while SIDE stays. On cancel nothing changes
    // and no refresh happens.
    Ename e_obj = new Ename();
    Main.cfgGet(new object[] { "*PANEL_EDIT*", "EDGE_OBJ" }, ref e_obj);

    Ename select_obj = new Ename();
    select_obj = LspDlg.ObjSelect("EDGE", e_obj, this.Handle.ToInt32());
    if ( select_obj != null ) {
        Main.cfgSet(new object[] { "*PANEL_EDIT*", "EDGE_OBJ" }, select_obj);

        DtaFilePointer pEa = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, select_obj, null);
        DataItem wiEa = pEa.get(new DataKey("EDGE"));
        if ( wiEa != null ) sd.set(new object[] { "SN", snr, "EASY", "EDGE" }, wiEa);
        DtaFilePointer.close(ref pEa);
        extend_defaults();

    }
}

// Both pointers are closed after every branch, including sd when editObj failed and it was never
// opened.
DtaFilePointer.close(ref sSn);
DtaFilePointer.close(ref sd);
}
}//End of class
}//End of namespace
