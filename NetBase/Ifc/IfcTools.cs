using System.Collections.Generic;
using Cpl_Net;
using Xbim.DOM;
using Xbim.Ifc.GeometryResource;
using Xbim.Ifc.PresentationResource;

namespace NetBase.Ifc
{
    #region class IfcTools

    /// <summary>
    /// Helpers of the IFC export: points shared within one object, and CAD colours as IFC colours.
    /// </summary>
    static partial class IfcTools
    {
        /// <summary>
        /// The points made since the last reset, each with the point of the model made for it.
        /// </summary>
        private static List<KeyValuePair<Pt3d, IfcCartesianPoint>> _points = new List<KeyValuePair<Pt3d, IfcCartesianPoint>>();

        /// <summary>
        /// The model's point at p: the one made for the same coordinates since the last reset, else
        /// a new one.
        /// </summary>
        internal static IfcCartesianPoint GetCartesianPoint(XbimDocument document, Point3d p)
        {
            Pt3d pt = new Pt3d(p);
            foreach (KeyValuePair<Pt3d, IfcCartesianPoint> pair in _points)
            {
                if (pair.Key == pt)
                    return pair.Value;
            }
            IfcCartesianPoint ifcPoint = document.Model.New<IfcCartesianPoint>(c => { c.SetXYZ(p.x, p.y, p.z); });
            _points.Add(new KeyValuePair<Pt3d, IfcCartesianPoint>(pt, ifcPoint));
            return ifcPoint;
        }

        /// <summary>
        /// Forgets the points made so far, so the next ones are made anew.
        /// </summary>
        internal static void ResetTempDictionaries()
        {
            _points.Clear();
        }

        /// <summary>
        /// Sets the colour to the RGB value of the CAD colour index (by block, by layer and none as 7).
        /// </summary>
        internal static void ToIfcColor(int colorIndex, ref IfcColourRgb colRgb)
        {
            Color color = new Color();
            color.setColorIndex(colorIndex);
            System.Drawing.Color rgb = color.asColor();
            colRgb.Red = rgb.R / 255.0;
            colRgb.Green = rgb.G / 255.0;
            colRgb.Blue = rgb.B / 255.0;
        }
    }

    #endregion
}
