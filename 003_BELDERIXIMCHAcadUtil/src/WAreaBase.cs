/*
 * Keeps a polygon's points for derived classes and computes the middle of their axis-aligned
 * bounding box.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace BELDERIX.IM.CH.AcadUtil
{
    public class WAreaBase
    {
        protected List<Point2d> m_Points = new List<Point2d>();

        //=== Konstruktor
        public WAreaBase()
        {
        }

        /// <summary>
        /// Ermittelt das Zentrum des Polygons anhand aller Punkte
        /// </summary>
        public Point2d GetCenter()
        {
            double maxX = double.MinValue;
            double maxY = double.MinValue;
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            foreach (Point2d point in m_Points)
            {
                maxX = Math.Max(point.X, maxX);
                maxY = Math.Max(point.Y, maxY);
                minX = Math.Min(point.X, minX);
                minY = Math.Min(point.Y, minY);
            }
            // This is the box midpoint, not the point average: (0,0), (4,0) and (0,2) give (2,1),
            // not (4/3, 2/3). With no points the extreme values cancel and (0,0) results.
            return new Point2d((maxX + minX) / 2, (maxY + minY) / 2);
        }
    }
}
