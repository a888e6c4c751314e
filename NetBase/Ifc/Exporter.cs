using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Cpl_Net;

namespace NetBase.Ifc
{
    #region class Exporter

    /// <summary>
    /// Writes the building objects of the drawing to an IFC file through the Converter.
    /// </summary>
    public class Exporter
    {
        private Converter _converter = new Converter();
        /// <summary>
        /// The containers started in the converter, by entity; the empty entity name stands for the
        /// default build.
        /// </summary>
        private Dictionary<Ename, Converter.ObjectToExport> _containers = new Dictionary<Ename, Converter.ObjectToExport>();

        /// <summary>
        /// Exports the fronts and logical elements of the drawing, and its bars and panels, each in
        /// the container that its TOP names (a front, a logical element, or else a build; the default
        /// build where it names none): those that hold a solid of the orders chosen in the dialog
        /// ("*IFC_EXPORT*" "ORDERS", each "ORDER" order "SOLIDS"; all orders where none is chosen),
        /// and the containers of these. The file is the configuration's ("*IFC_EXPORT*" "TARGET"); where
        /// that is unset or a folder, the drawing's name with .ifc in it (or beside the drawing); with
        /// no drawing either, the user picks it.
        /// </summary>
        public void ExportIfc()
        {
            string[] orders = new string[0];
            Main.cfgGet(new object[] { "*IFC_EXPORT*", "ORDERS" }, ref orders);
            if (orders.Length == 0)
                Main.cfgDir(new object[] { "*IFC_EXPORT*", "ORDER" }, ref orders);
            List<Ename> solids = new List<Ename>();
            foreach (string order in orders)
            {
                Ename[] s = new Ename[0];
                Main.cfgGet(new object[] { "*IFC_EXPORT*", "ORDER", order, "SOLIDS" }, ref s);
                solids.AddRange(s);
            }
            Predicate<Ename> chosen = e => { Ename[] s = new Ename[0]; Data(e).get("SOLIDS", ref s); return Array.Exists(s, solids.Contains); };

            foreach (Ename e in Main.buildFrontAll())
                if (chosen(e)) Container(e);
            foreach (Ename e in Main.LogiElemAll())
                if (chosen(e)) Container(e);
            foreach (string type in new string[] { "BAR", "PANEL" })
            {
                foreach (Ename e in type == "BAR" ? Main.buildBarAll() : Main.buildPanelAll())
                {
                    if (!chosen(e))
                        continue;
                    Ename top = new Ename();
                    Data(e).get("TOP", ref top);
                    _converter.StartParentObjectDefinition(Container(top));
                    _converter.AddObjectToConvert(ToExport(e, type));
                    _converter.EndParentObjectDefinition();
                }
            }

            string target = null;
            Main.cfgGet(new object[] { "*IFC_EXPORT*", "TARGET" }, ref target);
            string dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument?.Name;
            if (dwg != null && (string.IsNullOrEmpty(target) || Directory.Exists(target)))
                target = Path.Combine(string.IsNullOrEmpty(target) ? Path.GetDirectoryName(dwg) : target, Path.GetFileNameWithoutExtension(dwg) + ".ifc");
            if (string.IsNullOrEmpty(target) || Directory.Exists(target))
                _converter.SaveFile();
            else
                _converter.SaveFile(target);
        }

        /// <summary>
        /// The data of an entity; empty where the drawing holds none.
        /// </summary>
        private static DataItem Data(Ename e)
        {
            DtaFilePointer fp = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kRead, e, null);
            return fp == null ? new DataItem() : fp.get(null);
        }

        /// <summary>
        /// The container of entity e, started in the converter on first use: a front or logical
        /// element as its TYPE says, else a build; an entity the drawing does not hold gives the
        /// default build.
        /// </summary>
        private Converter.ObjectToExport Container(Ename e)
        {
            if (Data(e).Count == 0)
                e = new Ename();
            if (!_containers.ContainsKey(e))
            {
                string type = "";
                Data(e).get("TYPE", ref type);
                _containers.Add(e, ToExport(e, type == "FRONT" || type == "LOGI_ELEM" ? type : "BUILD"));
                _converter.StartParentObjectDefinition(_containers[e]);
                _converter.EndParentObjectDefinition();
            }
            return _containers[e];
        }

        /// <summary>
        /// The object as the converter takes it: its NAME, every plain value of its data (text or
        /// number) as an attribute, its SOLIDS (entity names) each with the solid's COLOR (256, by
        /// layer, where unset), and the move to its INS point.
        /// </summary>
        private static Converter.ObjectToExport ToExport(Ename e, string type)
        {
            DataItem data = Data(e);
            string name = null;
            data.get("NAME", ref name);
            Dictionary<string, string> attributes = new Dictionary<string, string>();
            object[] keys = new object[0];
            data.getKeyList(ref keys);
            foreach (object key in keys)
            {
                object value = data.get(new object[] { key }).Value;
                if (value is string || value is int || value is double)
                    attributes[Convert.ToString(key, CultureInfo.InvariantCulture)] = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            List<KeyValuePair<int, Ename>> solids = new List<KeyValuePair<int, Ename>>();
            Ename[] solidEnames = new Ename[0];
            data.get("SOLIDS", ref solidEnames);
            foreach (Ename solid in solidEnames)
            {
                int color = 256;
                Data(solid).get("COLOR", ref color);
                solids.Add(new KeyValuePair<int, Ename>(color, solid));
            }
            Point3d ins = new Point3d();
            data.get("INS", ref ins);
            return new Converter.ObjectToExport(name, type, attributes, solids, new Matrix3d().setTranslation(ins.asVector()));
        }
    }

    #endregion
}
