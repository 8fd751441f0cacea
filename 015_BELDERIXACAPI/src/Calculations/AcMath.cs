/*
 * Numeric helpers for replacing invalid doubles, inclusive range checks, converting gon to
 * radians, and a ParcelMarker group. The ParcelMarker group derives a center, two axes and offset
 * lines from a four-point boundary. These boundary routines index points 0 to 3 directly, so each
 * needs at least four points. The overline is built from points 0–1 and the underline from points
 * 3–2.
 */
using System;

using Autodesk.AutoCAD.Geometry;

namespace BELDERIX.AC.API.Calculations;

public static class AcMath
{
    /// <summary>
    /// NaN and both infinities are replaced by validValue; every finite value passes through
    /// unchanged.
    /// </summary>
    public static double CreateValidDouble(double value, double validValue)
    {
        if (double.IsNaN(value) || double.IsInfinity(value)) return validValue;
        return value;
    }

    /// <summary>
    /// The range is inclusive at both ends. NaN is never in range, and swapped bounds put every
    /// value out of range.
    /// </summary>
    public static bool IsInRange(double value, double lowerBound, double upperBound)
    {
        if (double.IsNaN(value)) return false;
        return value >= lowerBound && value <= upperBound;
    }
    #region Angle Convert
    /// <summary>
    /// The result falls as gon rises: 0 gon gives π/2, 200 gives 3π/2 and 300 gives π. By the
    /// formula, 100 would come out as 2π, so it returns 0 instead. Only one wrap of 400 is applied,
    /// so inputs above 500 give negative results.
    /// </summary>
    public static double ConvertGonToRadiant(double angle_gon)
    {
        if (angle_gon == 100) return 0;

        var gonNew = 500.0 - angle_gon;
        if (gonNew > 400.0) gonNew -= 400.0;
        gonNew /= 200.0;
        gonNew *= Math.PI;

        return gonNew;
    }
    #endregion
    #region ParcelMarker
    /// <summary>
    /// The center is the midpoint between the midpoints of diagonals 0–2 and 1–3. majorAxis starts
    /// as the distance from the center to the first diagonal's midpoint, and minorAxis as the
    /// distance to the midpoint of edge 0–1. Both grow by offsetDist and are swapped if needed, so
    /// majorAxis is never the smaller.
    /// </summary>
    public static Point3d GetMidPointFromBoundary(ref double majorAxis, ref double minorAxis, Point3dCollection pts, double offsetDist)
    {
        var ln1 = new LineSegment3d(pts[0], pts[2]);
        var ln2 = new LineSegment3d(pts[1], pts[3]);
        var lnData1 = new LineSegment3d(ln1.MidPoint, ln2.MidPoint);
        var midPoint = lnData1.MidPoint;
        majorAxis = midPoint.DistanceTo(ln1.MidPoint);
        var ln3 = new LineSegment3d(pts[0], pts[1]);
        minorAxis = midPoint.DistanceTo(ln3.MidPoint);
        majorAxis += offsetDist;
        minorAxis += offsetDist;
        if (minorAxis > majorAxis)
        {
            var temp = majorAxis;
            majorAxis = minorAxis;
            minorAxis = temp;
        }

        return midPoint;
    }

    public static Point3dCollection GetMidlineFromBoundary(Point3dCollection pts)
    {
        var ln1 = new LineSegment3d(pts[0], pts[2]);
        var ln2 = new LineSegment3d(pts[1], pts[3]);
        var midlinePoints = new Point3dCollection
        {
            ln1.MidPoint,
            ln2.MidPoint
        };
        return midlinePoints;
    }

    public static Point3dCollection GetUnderlineFromBoundary(Point3dCollection pts, double offsetDist)
    {
        var pointsCollection = new Point3dCollection();
        // A zero offset returns edge 3–2 unchanged, in that order.
        if (offsetDist == 0)
        {
            pointsCollection.Add(pts[3]);
            pointsCollection.Add(pts[2]);
            return pointsCollection;
        }

        // Both points shift by the full offset against the perpendicular of edge 2–3. The overline
        // below instead shifts by half the offset along its own edge's perpendicular.
        var dirVec = new Line3d(pts[2], pts[3]).Direction.GetPerpendicularVector();
        var pt1 = pts[3] - dirVec * offsetDist;
        var pt2 = pts[2] - dirVec * offsetDist;
        pointsCollection.Add(pt1);
        pointsCollection.Add(pt2);
        return pointsCollection;
    }

    public static Point3dCollection GetOverlineFromBoundary(Point3dCollection pts, double offsetDist)
    {
        var pointsCollection = new Point3dCollection();
        if (offsetDist == 0)
        {
            pointsCollection.Add(pts[0]);
            pointsCollection.Add(pts[1]);
            return pointsCollection;
        }

        var dirVec = new Line3d(pts[0], pts[1]).Direction.GetPerpendicularVector();
        var halfOffsetDist = offsetDist / 2;
        var pt1 = pts[0] + dirVec * halfOffsetDist;
        var pt2 = pts[1] + dirVec * halfOffsetDist;
        pointsCollection.Add(pt1);
        pointsCollection.Add(pt2);
        return pointsCollection;
    }

    /// <summary>
    /// Edge 0–1's end points move outward along its direction by offsetDist (point 0 back, point 1
    /// forward) and shift by half the offset along the perpendicular. Points 3 and 2 move along the
    /// same direction (3 forward, 2 back) and shift the full offset the other way. The output order
    /// follows points 0, 1, 3, 2.
    /// </summary>
    public static Point3dCollection GetOffsetlineFromBoundary(Point3dCollection boundaryPoints, double offsetDist)
    {
        var offsetLine = new Point3dCollection();
        var lineDir = new Line3d(boundaryPoints[0], boundaryPoints[1]).Direction;
        var perpendicularLineDir = lineDir.GetPerpendicularVector();
        var halfOffsetDist = offsetDist / 2;

        var pt1 = boundaryPoints[0] - lineDir * offsetDist + perpendicularLineDir * halfOffsetDist;
        var pt2 = boundaryPoints[1] + lineDir * offsetDist + perpendicularLineDir * halfOffsetDist;
        var pt3 = boundaryPoints[3] + lineDir * offsetDist - perpendicularLineDir * offsetDist;
        var pt4 = boundaryPoints[2] - lineDir * offsetDist - perpendicularLineDir * offsetDist;

        offsetLine.Add(pt1);
        offsetLine.Add(pt2);
        offsetLine.Add(pt3);
        offsetLine.Add(pt4);
        return offsetLine;
    }

    #endregion
}
