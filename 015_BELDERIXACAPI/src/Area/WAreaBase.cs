/*
 * Holds a list of 2D points for derived area types and finds the center of their axis-aligned
 * bounding box.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace BELDERIX.AC.API.Area;

public class WAreaBase
{
    protected List<Point2d> m_Points = new();

    /// <summary>
    /// Returns the bounding-box midpoint, not the centroid: points (0,0), (4,0) and (0,2) give
    /// (2,1). With no points the sentinels cancel out and the origin is returned.
    /// </summary>
    public Point2d GetCenter()
    {
        var maxX = double.MinValue;
        var maxY = double.MinValue;
        var minX = double.MaxValue;
        var minY = double.MaxValue;
        foreach (var pt in m_Points)
        {
            maxX = Math.Max(pt.X, maxX);
            maxY = Math.Max(pt.Y, maxY);
            minX = Math.Min(pt.X, minX);
            minY = Math.Min(pt.Y, minY);
        }
        return new Point2d((maxX + minX) / 2.0, (maxY + minY) / 2.0);
    }
}
