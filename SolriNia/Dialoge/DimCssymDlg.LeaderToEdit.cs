/*
 * Copies the current leader setup into a library object that the user picks for editing.
 * dimLdrToEdit reads the leader type from the "*LDR*" config and looks up its source paths and
 * library type in the leader subtypes table. It then opens the picked object's data for read-write
 * and writes GEN, GEN1 and PARM sections, plus the layers, text styles and dimension style the
 * leader uses. Style entries are made by exporting into the "*TXTSTYLE*" or "*DIMSTYLE*" config,
 * reading the result, and then clearing or restoring that config entry. dimStyleToCfg and
 * dimStyleFromCfg move the -3 entry to and from an "XDATA" key.
 */
using System;
using System.Windows.Forms;
using SolriNia.Basics;
using LanlaVo;
using Cpl_Net;

namespace SolriNia.Dialoge
{
    public partial class DimCssymDlg : CplForm
    {
        private void dimLdrToEdit()
        {
            string leaderOrType = "";
            Main.cfgGet(new object[] { "*LDR*", "TYPE" }, ref leaderOrType);

            DataItem typeData = Main.ldrSubtypes();

            string sourcePath = "";
            typeData.get(new object[] { leaderOrType, "SOURCE" }, ref sourcePath);
            string sourcePath1 = "";
            typeData.get(new object[] { leaderOrType, "SOURCE1" }, ref sourcePath1);

            string libType = "";
            typeData.get(new object[] { leaderOrType, "LIB_TYPE" }, ref libType);

            Ename libEnt = new Ename();
            DtaFilePointer libFp = new DtaFilePointer();
            // If no library object is picked for editing, nothing is written.
            if (Main.editObj(ref libEnt, libType))
            {
                libFp = DtaFilePointer.open(DtaType.kTCfg, DtaFilePointer.kReadWrite, libEnt);
            }
            else
            {
                return;
            }

            DataItem genData = Main.cfgGet(sourcePath);
            // A missing source section gives an empty GEN. The listed keys are then cleared by
            // setting them to null before the section is written.
            if (genData == null) { genData = new DataItem(); }
            foreach (string key in new string[] { "POINTS", "P0", "VL", "ORIG", "MTX" })
            {
                genData.set(key, null);
            }


            DataItem parmData = new DataItem();
            foreach (string key in new string[] { "TYPE", "ROWS", "IS_DIM", "XYZ" })
            {
                // PARM takes these four keys straight from the "*LDR*" config.
                parmData.set(key, Main.cfgGet(new object[] { "*LDR*", key }));
            }


            DataItem gen1Data = new DataItem();

            if (Main.ldrSubtypes() != null)
            {
                string[] preset1 = new string[] { };

                // PRESET1 names the keys copied into GEN1 from the SOURCE1 path. If the lookup
                // leaves the array empty, GEN1 is written with no entries.
                Main.ldrSubtypes().get(new object[] { leaderOrType, "PRESET1" }, ref preset1);

                foreach (string key in preset1)
                {
                    gen1Data.set(key, Main.cfgGet(new object[] { sourcePath1, key }));
                }
            }


            // Each style falls back in turn. The dimension style comes from GEN, else from the
            // current "dimstyle" variable. The text style comes from GEN, else from that dimension
            // style's DIMTXSTY. The symbol style comes from GEN, else it equals the text style.
            string dimstyle = "";
            if (!(genData.get("DIMSTYLE", ref dimstyle)))
            {
                dimstyle = (string)Main.acadGetVar("dimstyle");
            }

            string dimtxsty = "";
            if (!(genData.get("DIMTXSTY", ref dimtxsty)))
            {
                dimtxsty = (string)Main.acadDimstyleGet(dimstyle, "DIMTXSTY", true);
            }

            string dimtxsym = "";
            if (!(genData.get("DIMTXSYM", ref dimtxsym))) { dimtxsym = dimtxsty; }

            libFp.set("GEN", genData);
            libFp.set("GEN1", gen1Data);
            libFp.set("PARM", parmData);

            // These three sections are cleared before they are filled, so entries from an earlier
            // edit do not remain beside the ones written now.
            libFp.set("DIMSTYLE", null);
            libFp.set("TXTSTYLE", null);
            libFp.set("LAYER", null);
            foreach (string key in new string[] { "LAYER", "PART_CON", "PART_SYM" })
            {
                string layer = "";
                // Each of LAYER, PART_CON and PART_SYM that names a layer in GEN adds that layer's
                // properties under LAYER, keyed by layer name. Two keys naming the same layer
                // write the same entry. The drawing's layer list is read again for each key.
                if (genData.get(key, ref layer))
                {
                    LayerProp[] layers = null;
                    string[] names = new string[] { };
                    if (Main.layerGet(ref layers))
                    {
                        for (int i = 0; i < layers.Length; i++)
                        { names = CplArray.Append(names, layers[i].name()); }
                    }

                    LayerProp lp = new LayerProp();
                    if (CplArray.Contains(names, layer))
                    { lp = layers[CplArray.IndexOf(names, layer)]; }
                    else
                    {
                        // A layer that is not in the current layer list gets its properties from
                        // LayerMgr.physLayerPropGet instead.
                        LayerMgr ldrMgr = new LayerMgr();
                        ldrMgr.physLayerPropGet(layer, ref lp);
                    }

                    DataItem lpData = new DataItem();
                    lp.toDataItem(ref lpData);

                    libFp.set(new object[] { "LAYER", layer }, lpData);
                }
            }


            object[] texts = new object[] { };
            Main.cfgDir("*TXTSTYLE*", ref texts);
            // The export writes the style into the "*TXTSTYLE*" config so it can be read back.
            // When no entry existed before, that temporary entry is removed afterwards.
            if (!CplArray.Contains(texts, dimtxsty))
            {
                Ath.styleTxtExport(dimtxsty);
                libFp.set(new object[] { "TXTSTYLE", dimtxsty },
                    dimStyleToCfg(Main.cfgGet(new object[] { "*TXTSTYLE*", dimtxsty })));
                Main.cfgSet(new object[] { "*TXTSTYLE*", dimtxsty }, null);
            }
            else
            {
                // An existing entry is saved and cleared so the export makes a fresh copy, then
                // put back, which leaves the config as it was.
                DataItem data = Main.cfgGet(new object[] { "*TXTSTYLE*", dimtxsty });
                Main.cfgSet(new object[] { "*TXTSTYLE*", dimtxsty }, null);
                Ath.styleTxtExport(dimtxsty);
                libFp.set(new object[] { "TXTSTYLE", dimtxsty },
                    dimStyleToCfg(Main.cfgGet(new object[] { "*TXTSTYLE*", dimtxsty })));
                Main.cfgSet(new object[] { "*TXTSTYLE*", dimtxsty }, data);
            }

            // Styles that match ignoring case are the one already written, so there is no second
            // export. texts was read before any export, so it still shows the config as it stood
            // at the start.
            if (dimtxsty.ToUpper() == dimtxsym.ToUpper())
            {
                dimtxsym = dimtxsty;
            }
            else if (!CplArray.Contains(texts, dimtxsym))
            {
                Ath.styleTxtExport(dimtxsym);
                libFp.set(new object[] { "TXTSTYLE", dimtxsym },
                    dimStyleToCfg(Main.cfgGet(new object[] { "*TXTSTYLE*", dimtxsym })));
                Main.cfgSet(new object[] { "*TXTSTYLE*", dimtxsym }, null);
            }
            else
            {
                DataItem data = Main.cfgGet(new object[] { "*TXTSTYLE*", dimtxsym });
                Main.cfgSet(new object[] { "*TXTSTYLE*", dimtxsym }, null);
                Ath.styleTxtExport(dimtxsym);
                libFp.set(new object[] { "TXTSTYLE", dimtxsym },
                    dimStyleToCfg(Main.cfgGet(new object[] { "*TXTSTYLE*", dimtxsym })));
                Main.cfgSet(new object[] { "*TXTSTYLE*", dimtxsym }, data);
            }

            object[] styles = new object[] { };
            Main.cfgDir("*DIMSTYLE*", ref styles);
            // The dimension style uses the same save, export and restore steps, but it is stored
            // without the XDATA conversion.
            if (!CplArray.Contains(styles, dimstyle))
            {
                Ath.styleDimExport(dimstyle);
                libFp.set(new object[] { "DIMSTYLE", dimstyle },
                    Main.cfgGet(new object[] { "*DIMSTYLE*", dimstyle }));
                Main.cfgSet(new object[] { "*DIMSTYLE*", dimstyle }, null);
            }
            else
            {
                DataItem data = Main.cfgGet(new object[] { "*DIMSTYLE*", dimstyle });
                Main.cfgSet(new object[] { "*DIMSTYLE*", dimstyle }, null);
                Ath.styleDimExport(dimstyle);
                libFp.set(new object[] { "DIMSTYLE", dimstyle },
                    Main.cfgGet(new object[] { "*DIMSTYLE*", dimstyle }));
                Main.cfgSet(new object[] { "*DIMSTYLE*", dimstyle }, data);
            }

            // Every path that reaches this line opened libFp above.
            DtaFilePointer.close(ref libFp);
        }

        /// <summary>
        /// Moves the value under key -3 to "XDATA" and removes -3. It changes the given DataItem
        /// and returns that same object.
        /// </summary>
        private DataItem dimStyleToCfg(DataItem data)
        {
            DataItem dataXrec = data.get(-3);
            data.set("XDATA", dataXrec);
            data.set(-3, null);
            return data;
        }

        /// <summary>
        /// Reverses dimStyleToCfg: it moves "XDATA" back under key -3 and removes "XDATA".
        /// </summary>
        private DataItem dimStyleFromCfg(DataItem data)
        {
            DataItem dataXrec = data.get("XDATA");
            data.set(-3, dataXrec);
            data.set("XDATA", null);
            return data;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, not from a finalizer. The base
            // form then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
