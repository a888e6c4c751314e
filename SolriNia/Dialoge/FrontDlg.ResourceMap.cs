/*
 * Fills the form's two lookup lists, RSC_MAP for control captions and HLP_MAP for help texts, and
 * wires a few mouse and button events to the dialog's action methods. Each list entry pairs a
 * control name with a text key and a German fallback text, one entry per control or caption.
 * setRscMAP adds every caption entry for the five tabs and the OK and Cancel buttons, then hands
 * the finished list to upd in a single call at its end. The event handlers share state with the
 * rest of the form through the clickedPoint and m_ret fields and through the "*FRONT*" "MODE"
 * setting read with Cpl_Net.Main.cfgGet.
 */
using System;
using System.Drawing;

using Cpl_Net;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : SolriNia.Basics.CplForm
    {
        /// <summary>
        /// Builds RSC_MAP in tab order: dialog buttons, then tab_main, tab_mullion, tab_transom,
        /// tab_field, tab_setting and tab_admin. Each entry names a control, a text key and the
        /// German text kept as fallback. The same key may appear on many controls, and a control
        /// may appear once per caption it carries. The list is only passed on by the upd call at
        /// the end, so any new entry must be added above that call.
        /// </summary>
        private void setRscMAP()
        {
            // The OK and Cancel captions use the DLG_ key family, shared across dialogs, while the
            // tab-specific entries below use the ATH_FRONT_ family.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            // tab_main
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(tab_main.Name, "ATH_FRONT_001", "Fassade"));
            // Entries whose first argument is a string literal, such as "btn_rough", are not tied
            // to a control field by the compiler, so their text must be kept equal to the
            // control's name by hand if that control is renamed.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_rough", "ATH_FRONT_015", "Rohbau"));
            // Keys for pick buttons carry a suffix after a backslash that matches the end of their
            // fallback text: here "\\ <" goes with "Breite <". The same base key ATH_FRONT_016
            // appears without suffix for the plain "Breite" labels on the mullion and transom
            // tabs.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_width_pick.Name, "ATH_FRONT_016\\ <", "Breite <"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_height_pick.Name, "ATH_FRONT_017\\ <", "Höhe <"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_left_pick.Name, "ATH_FRONT_137\\ <", "Höhe links <"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_right_pick.Name, "ATH_FRONT_138\\ <", "Höhe rechts <"));
            // chk_is_ortho sits between the left and right height picks and the arch height pick,
            // and its fallback text concerns the arch.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_is_ortho.Name, "ATH_FRONT_139", "Bogen ausgerichtet"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_arch_pick.Name, "ATH_FRONT_140\\ <", "Stichhöhe <"));
            // The same key ATH_FRONT_009 is given both to the literal "btn_div" entry and to the
            // gb_div group box, so both show the same caption "Teilung".
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_div", "ATH_FRONT_009", "Teilung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_div.Name, "ATH_FRONT_009", "Teilung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_hor_nbr.Name, "ATH_FRONT_134", "Anzahl horizontal"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_ver_nbr.Name, "ATH_FRONT_135", "Anzahl vertikal"));
            // The head transom block and the sill transom block below it are built the same way: a
            // group box, a continuous check box, an inset pick button, a mitre label and left and
            // right mitre check boxes.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_head.Name, "ATH_FRONT_012", "Kopfpunktriegel"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_head_continuous.Name, "ATH_FRONT_014", "Durchlaufend"));
            // Head and sill share ATH_FRONT_030 for the inset pick, and both share ATH_FRONT_022
            // and ATH_FRONT_023 for the mitre sides. Those same two keys with a "\\ <" suffix also
            // label btn_left_pick2 and btn_right_pick2 further down.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_head_inset_pick.Name, "ATH_FRONT_030\\ <", "Einstand außen <"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_head_mitre.Name, "ATH_FRONT_136", "Gehrung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_head_mitre_left.Name, "ATH_FRONT_022", "Links"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_head_mitre_right.Name, "ATH_FRONT_023", "Rechts"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_sill.Name, "ATH_FRONT_013", "Fußpunktriegel"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_sill_continuous.Name, "ATH_FRONT_014", "Durchlaufend"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_sill_inset_pick.Name, "ATH_FRONT_030\\ <", "Einstand außen <"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_sill_mitre.Name, "ATH_FRONT_136", "Gehrung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_sill_mitre_left.Name, "ATH_FRONT_022", "Links"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_sill_mitre_right.Name, "ATH_FRONT_023", "Rechts"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_gap", "ATH_FRONT_018", "Abstand"));
            // ATH_FRONT_019 "Alle gleich" is reused for every "all equal" check box on the form:
            // gap, main, mullion, transom and both joint check boxes on the settings tab.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_gap_equal.Name, "ATH_FRONT_019", "Alle gleich"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_head_pick.Name, "ATH_FRONT_020\\ <", "Oben <"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_sill_pick.Name, "ATH_FRONT_021\\ <", "Unten <"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_left_pick2.Name, "ATH_FRONT_022\\ <", "Links <"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_right_pick2.Name, "ATH_FRONT_023\\ <", "Rechts <"));
            // The wall connection profile block starts with the literal "btn_receptor" entry and
            // is followed by its own equal check box and a properties group with width, frame
            // deduction, depth and weather-side overhang labels.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_receptor", "ATH_FRONT_177", "Wandanschlußprofil"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_main_equal.Name, "ATH_FRONT_019", "Alle gleich"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_prop2.Name, "ATH_FRONT_178", "Eigenschaften"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_width3.Name, "ATH_FRONT_179", "Breite"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_deduction.Name, "ATH_FRONT_180", "Abzug Rahmen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_depth3.Name, "ATH_FRONT_181", "Tiefe"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_over.Name, "ATH_FRONT_182", "Überstand Wetterseite"));
            // The splice entries use keys from two families. The splice button uses
            // ATH_FRONT_CS_026, while its three group boxes use plain ATH_FRONT_ keys for
            // horizontal, head and sill.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_splice.Name, "ATH_FRONT_CS_026", "Profilstoß"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_splice_splice.Name, "ATH_FRONT_128", "Horizontal"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_splice_head.Name, "ATH_FRONT_101", "Kopfpunkt"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_splice_sill.Name, "ATH_FRONT_102", "Fußpunkt"));
            // tab_mullion
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(tab_mullion.Name, "ATH_FRONT_002", "Pfosten"));
            // The mullion tab has three caption groups: properties starting at "btn_mullion_prop",
            // axes starting at "btn_mullion_axis", and the two distribution captions
            // "btn_mullion_dlo" and "btn_mullion_dist". The transom tab repeats this layout with
            // the same keys.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_mullion_prop", "ATH_FRONT_062", "Eigenschaften"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_mullion.Name, "ATH_FRONT_002", "Pfosten"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_mullion_equal.Name, "ATH_FRONT_019", "Alle gleich"));
            // gb_mullion2 and gb1 both get ATH_FRONT_025 "Abmaße". The label set width, depth,
            // glass inset and stock length appears once under each, with the numbered labels
            // lbl_width4 to lbl_stock4 in the second set.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_mullion2.Name, "ATH_FRONT_025", "Abmaße"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_width.Name, "ATH_FRONT_016", "Breite"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_depth.Name, "ATH_FRONT_026", "Tiefe"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_gap.Name, "ATH_FRONT_027", "Glaseinstand"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_stock.Name, "ATH_FRONT_037", "Lieferlänge"));
            // Each dimension set ends with its own Structural Sealant Glazing check box:
            // chk_is_ssg1 and chk_is_ssg3 here, chk_is_ssg2 and chk_is_ssg4 on the transom tab,
            // and chk_is_ssglazing on the settings tab. All of them share ATH_FRONT_CS_001.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_is_ssg1.Name, "ATH_FRONT_CS_001", "Structural Sealant Glazing"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_mullion_axis", "ATH_FRONT_169", "Achsen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb1.Name, "ATH_FRONT_025", "Abmaße"));
            // chk_is_differ is the only entry using ATH_FRONT_170. Its counterpart on the transom
            // tab is chk_is_differ2, with the same key.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_is_differ.Name, "ATH_FRONT_170", "Abweichend"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_width4.Name, "ATH_FRONT_016", "Breite"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_depth4.Name, "ATH_FRONT_026", "Tiefe"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_gap4.Name, "ATH_FRONT_027", "Glaseinstand"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_stock4.Name, "ATH_FRONT_037", "Lieferlänge"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_is_ssg3.Name, "ATH_FRONT_CS_001", "Structural Sealant Glazing"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_mullion_dlo", "ATH_FRONT_113", "Lichte"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_mullion_dist", "ATH_FRONT_112", "Achsabstand"));
            // tab_transom
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(tab_transom.Name, "ATH_FRONT_003", "Riegel"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_transom_prop", "ATH_FRONT_062", "Eigenschaften"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_transom.Name, "ATH_FRONT_024", "Riegel"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_transom_equal.Name, "ATH_FRONT_019", "Alle gleich"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_transom2.Name, "ATH_FRONT_025", "Abmaße"));
            // The transom labels use the number suffix 2 for the first dimension set and 5 for the
            // second one under gb2, mirroring the mullion labels with no suffix and 4.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_width2.Name, "ATH_FRONT_016", "Breite"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_depth2.Name, "ATH_FRONT_026", "Tiefe"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_gap2.Name, "ATH_FRONT_027", "Glaseinstand"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_stock2.Name, "ATH_FRONT_037", "Lieferlänge"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_is_ssg2.Name, "ATH_FRONT_CS_001", "Structural Sealant Glazing"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_transom_axis", "ATH_FRONT_169", "Achsen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb2.Name, "ATH_FRONT_025", "Abmaße"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_is_differ2.Name, "ATH_FRONT_170", "Abweichend"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_width5.Name, "ATH_FRONT_016", "Breite"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_depth5.Name, "ATH_FRONT_026", "Tiefe"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_gap5.Name, "ATH_FRONT_027", "Glaseinstand"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_stock5.Name, "ATH_FRONT_037", "Lieferlänge"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_is_ssg4.Name, "ATH_FRONT_CS_001", "Structural Sealant Glazing"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_transom_dlo", "ATH_FRONT_113", "Lichte"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_transom_dist", "ATH_FRONT_112", "Achsabstand"));
            // tab_field
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(tab_field.Name, "ATH_FRONT_111", "Felder"));
            // The field tab holds three similar caption blocks. "btn_field" covers infill fields,
            // "btn_knewall" covers parapet fields and "btn_headwall" covers head wall fields. Each
            // block has a literal gb_field group box entry and horizontal and vertical join
            // labels, plus remove buttons and a select-field message label sharing ATH_FRONT_120
            // and ATH_FRONT_164.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_field", "ATH_FRONT_CS_007", "Einsatz"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("gb_field1", "ATH_FRONT_158", "Felder"));
            // lbl_hor, lbl_hor3 and lbl_hor2 all use ATH_FRONT_159. Their vertical counterparts
            // differ, as shown below.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_hor.Name, "ATH_FRONT_159", "Horizontal verbinden (nach rechts)"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_ver.Name, "ATH_FRONT_160", "Vertikal verbinden (nach oben)"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_head.Name, "ATH_FRONT_161", "Kopfpunktriegel"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_sill.Name, "ATH_FRONT_162", "Fusspunktriegel"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_mullion.Name, "ATH_FRONT_CS_019", "Türpfosten"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_transom.Name, "ATH_FRONT_163", "Riegel durchlaufend"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_infill.Name, "ATH_FRONT_CS_002", "Füllung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_frame.Name, "ATH_FRONT_CS_006", "Element"));
            // The "\\..." suffix pairs with a fallback text whose label ends in dots, as with
            // "Einstellungen..." and "Holen..." further down. This entry's fallback "mehrfach" has
            // no dots.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_multiple.Name, "ATH_FRONT_CS_008\\...", "mehrfach"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_rem_field.Name, "ATH_FRONT_120", "Entfernen"));
            // btn_rem_group appears only in the infill block. The parapet and head wall blocks
            // each have just one remove button.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_rem_group.Name, "ATH_FRONT_CS_009", "Alle rücksetzen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_field_msg_field.Name, "ATH_FRONT_164", "Feld in Ansicht wählen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_knewall", "ATH_FRONT_125", "Brüstung"));
            // The parapet and head wall group boxes are matched by the literal names "gb_field3"
            // and "gb_field2". Both use ATH_FRONT_111, the same key as tab_field.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("gb_field3", "ATH_FRONT_111", "Felder"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_hor3.Name, "ATH_FRONT_159", "Horizontal verbinden (nach rechts)"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_ver3.Name, "ATH_FRONT_160", "Vertikal verbinden (nach oben)"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_rem_knewall.Name, "ATH_FRONT_120", "Entfernen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_field_msg_knewall.Name, "ATH_FRONT_164", "Feld in Ansicht wählen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_headwall", "ATH_FRONT_126", "Kopfmauerwerk"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("gb_field2", "ATH_FRONT_111", "Felder"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_hor2.Name, "ATH_FRONT_159", "Horizontal verbinden (nach rechts)"));
            // The head wall block's vertical label uses ATH_FRONT_129 with the fallback "nach
            // unten". The infill and parapet blocks use ATH_FRONT_160 with "nach oben".
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_ver2.Name, "ATH_FRONT_129", "Vertikal verbinden (nach unten)"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_rem_headwall.Name, "ATH_FRONT_120", "Entfernen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_field_msg_headwall.Name, "ATH_FRONT_164", "Feld in Ansicht wählen"));
            // tab_setting
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(tab_setting.Name, "ATH_FRONT_004", "Einstellungen"));
            // The settings tab is filled in group order: glazing, calculation, drawing display,
            // transom and mullion joints, dimensioning and labelling.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_ssg.Name, "ATH_FRONT_CS_010", "Verglasung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_dx.Name, "ATH_FRONT_CS_011", "Einspannung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_cover.Name, "ATH_FRONT_CS_012", "Höhe Deckschale"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_is_ssglazing.Name, "ATH_FRONT_CS_001", "Structural Sealant Glazing"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_calc", "ATH_FRONT_130", "Berechnung"));
            // The mullion and transom distribution groups share ATH_FRONT_167 and ATH_FRONT_168
            // for their two radio buttons.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_mullion3.Name, "ATH_FRONT_175", "Verteilung Pfosten"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(radio_is_mullion_dlo.Name, "ATH_FRONT_167", "Lichte"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(radio_is_mullion_dist.Name, "ATH_FRONT_168", "Achsabstand"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_transom4.Name, "ATH_FRONT_176", "Verteilung Riegel"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(radio_is_transom_dlo.Name, "ATH_FRONT_167", "Lichte"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(radio_is_transom_dist.Name, "ATH_FRONT_168", "Achsabstand"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_draw", "ATH_FRONT_042", "Darstellung"));
            // The view check boxes reuse keys from other tabs where the caption matches.
            // chk_is_axis uses ATH_FRONT_031, and chk_is_rough uses ATH_FRONT_015, the key of the
            // "btn_rough" entry on the main tab.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_draw.Name, "ATH_FRONT_131", "Ansicht"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_is_axis.Name, "ATH_FRONT_031", "Achsen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_is_profil.Name, "ATH_FRONT_043", "Profil"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_is_field.Name, "ATH_FRONT_044", "Füllung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_is_symbol.Name, "ATH_FRONT_CS_030", "Füllungssymbol"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_is_rough.Name, "ATH_FRONT_015", "Rohbau"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_is_profil_hide.Name, "ATH_FRONT_CS_003", "Profile verdeckt"));
            // The T-joint group (gb_transom5) and the I-joint group (gb_mullion4) each get an
            // equal check box and a joint gap label. Both groups share ATH_FRONT_019 and
            // ATH_FRONT_038.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_transom5.Name, "ATH_FRONT_132", "T-Stoß"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_transom_equal2.Name, "ATH_FRONT_019", "Alle gleich"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_transom2.Name, "ATH_FRONT_038", "Stoßfuge"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_mullion4.Name, "ATH_FRONT_133", "I-Stoß"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_mullion_equal2.Name, "ATH_FRONT_019", "Alle gleich"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_mullion2.Name, "ATH_FRONT_038", "Stoßfuge"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_dim", "ATH_FRONT_049", "Bemaßung"));
            // Two dimensioning labels draw their keys from other families, ATH_DIM_ and
            // ATH_DCL_INIT_. All other entries in this group use ATH_FRONT_ keys.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_dimtxt.Name, "ATH_DIM_256", "Texthöhe eff."));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_style.Name, "ATH_DCL_INIT_111", "Bemaßungsstil"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_dim_axis.Name, "ATH_FRONT_031", "Achsen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_dim_width.Name, "ATH_FRONT_051", "Profilbreite"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_dim_dlo.Name, "ATH_FRONT_052", "Lichtmaß"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_dim_ro.Name, "ATH_FRONT_053", "Rohmaß"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_dim_frame.Name, "ATH_FRONT_054", "Aussenmaß"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_dim_axro.Name, "ATH_FRONT_055", "Achse --> Rohmaß"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_suff.Name, "ATH_FRONT_056", "Suffix"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_dim_prop.Name, "ATH_FRONT_CS_025\\...", "Einstellungen..."));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("btn_ldr", "ATH_FRONT_057", "Beschriftung"));
            // chk_ldr_panel shares ATH_FRONT_044 with chk_is_field in the view group above.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_ldr_panel.Name, "ATH_FRONT_044", "Füllung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_tag.Name, "ATH_FRONT_CS_020", "Kennung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_range.Name, "ATH_FRONT_CS_022", "Bereich"));
            // The range radio buttons use their own CS keys, although their fallback texts match
            // the captions of chk_is_field and tab_main.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(radio_infill.Name, "ATH_FRONT_CS_023", "Füllung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(radio_elev.Name, "ATH_FRONT_CS_024", "Fassade"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(chk_ldr_splice.Name, "ATH_FRONT_059", "Pfostenstoß"));
            // tab_admin
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(tab_admin.Name, "ATH_FRONT_005", "Verwaltung"));
            // gb_prop shares ATH_FRONT_062 with the "btn_mullion_prop" and "btn_transom_prop"
            // entries, all reading "Eigenschaften".
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb_prop.Name, "ATH_FRONT_062", "Eigenschaften"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl100.Name, "ATH_FRONT_060", "Name"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_folder.Name, "ATH_FRONT_063", "Ordner"));
            // The admin tab mixes key families. Label, order, restore, save and object use
            // ATH_DCL_BGR_, and reset uses ATH_DCL_BLCH_. The "\\..." and "\\ <" suffixes again
            // match the fallback endings.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_label.Name, "ATH_DCL_BGR_007", "Bezeichnung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl_order.Name, "ATH_DCL_BGR_008", "Artikel"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_restore.Name, "ATH_DCL_BGR_003\\...", "Holen..."));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_save.Name, "ATH_DCL_BGR_004\\...", "Speichern..."));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_object.Name, "ATH_DCL_BGR_297\\ <", "Objekt <"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_preset.Name, "ATH_FRONT_061", "Als Vorgabe"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_preset_rem.Name, "ATH_FRONT_CS_021", "Vorgabe entfernen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_reset.Name, "ATH_DCL_BLCH_156", "Reset"));
            // This is the last statement, so every entry above is already in RSC_MAP when upd
            // receives the "RSC" tag and the form's own Controls collection.
            this.upd("RSC", base.Controls);
        }

        /// <summary>
        /// Fills HLP_MAP with entries for the three dialog buttons: OK, Cancel and Help. Unlike
        /// setRscMAP, this method ends without an upd call.
        /// </summary>
        private void setHelpMAP()
        {
            // The OK and Cancel help texts differ in how changes are handled: OK keeps them in the
            // drawing for now, and Cancel discards them back to the last save.
            HLP_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        #region event handling

        /// <summary>
        /// Acts only on the left mouse button; other buttons fall through without any effect.
        /// </summary>
        private void displayImage1_MouseDown( object sender , System.Windows.Forms.MouseEventArgs e )
        {
            if ( e.Button == System.Windows.Forms.MouseButtons.Left )
            {
                // The click position is stored in coordinates of the control that raised the
                // event, before the mode is read, so it is already set when a mode action runs.
                clickedPoint = new Point( e.X , e.Y );

                // mode starts as an empty string. If cfgGet leaves it unchanged, none of the
                // comparisons below match, and only clickedPoint is updated.
                string mode = "";
                Cpl_Net.Main.cfgGet( new object[] { "*FRONT*", "MODE" }, ref mode );
                // The exact, case-sensitive text "MULLION", "TRANSOM" or "FIELD" selects one
                // action, each called with "img" as its argument. Any other mode value dispatches
                // nothing.
                if ( mode == "MULLION" ) ath_front_mullion_action( "img" );
                else if ( mode == "TRANSOM" ) ath_front_transom_action( "img" );
                else if ( mode == "FIELD" ) ath_front_field_action( "img" );
            }
        }

        /// <summary>
        /// Sets the result code before closing, so anything that reads m_ret after the form closes
        /// sees 2.
        /// </summary>
        private void frontPlusBtn_Click( object sender , EventArgs e )
        {
            m_ret = 2;
            this.Close();
        }

        /// <summary>
        /// The three popup button handlers each call ath_front_main_action0 with a fixed word. This
        /// one passes "rough", and the two below pass "div" and "gap".
        /// </summary>
        private void athModalPopup2_InternalButton_Click( object sender , EventArgs e )
        {
            this.ath_front_main_action0( "rough" );
        }

        /// <summary>
        /// Passes "div". The "btn_div" and gb_div caption entries above share the key
        /// ATH_FRONT_009.
        /// </summary>
        private void athModalPopup1_InternalButton_Click( object sender , EventArgs e )
        {
            this.ath_front_main_action0( "div" );
        }

        /// <summary>
        /// Passes "gap". The "btn_gap" caption entry above uses the key ATH_FRONT_018.
        /// </summary>
        private void athModalPopup_Check1_InternalButton_Click( object sender , EventArgs e )
        {
            this.ath_front_main_action0( "gap" );
        }

        #endregion
    }
}
