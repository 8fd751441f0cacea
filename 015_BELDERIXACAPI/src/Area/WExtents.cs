/*
 * Models an axis-aligned 2D rectangle stored as two corners, with containment, overlap and growth
 * tests. The corners can be filled from the drawing's saved extents or from the visible screen
 * area. The box can then be drawn as temporary vectors, turned into a closed polyline on a layer,
 * measured, or handed to the zoom command. Every conversion between world, user and display
 * coordinates goes through Transform, which calls the native acedTrans with result buffers holding
 * the system codes. GetScreenExtents relies on GetMinimumBoundingWCSExtents to turn the screen
 * rectangle into a world-aligned box.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using Autodesk.AutoCAD.EditorInput;

using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Entities;

namespace BELDERIX.AC.API.Area;
public class WExtents : WAreaBase
{
    /// <summary>
    /// Coordinate-system codes passed to acedTrans through Transform: 0 is world, 1 is user and 2
    /// is display.
    /// </summary>
    const int WCS = 0;
    const int UCS = 1;
    const int DCS = 2;
    /// <summary>
    /// AutoCAD color index that Draw uses for its vectors.
    /// </summary>
    const int RED = 1;

    /// <summary>
    /// Index 0 of m_Points is the maximum corner and index 1 the minimum. The setters write into
    /// those slots, so the list must already hold two entries, which ResetPoints guarantees.
    /// </summary>
    public Point2d MaxPoint
    {
        get => m_Points[0];
        set => m_Points[0] = value;
    }

    public Point2d MinPoint
    {
        get => m_Points[1];
        set => m_Points[1] = value;
    }

    /// <summary>
    /// Nothing keeps MaxPoint above and to the right of MinPoint, so Width and Height go negative
    /// if the corners are swapped.
    /// </summary>
    public double Width => m_Points[0].X - m_Points[1].X;

    public double Height => m_Points[0].Y - m_Points[1].Y;

    [DllImport("accore.dll", EntryPoint = "acedTrans", CallingConvention = CallingConvention.Cdecl)]
    extern static int AcedTrans(double[] point, nint fromRb, nint toRb, int disp, double[] result);

    /// <summary>
    /// Resets the list to exactly two origin points. Every constructor calls it first because the
    /// corner setters index into the list.
    /// </summary>
    private void ResetPoints()
    {
        m_Points.Clear();
        m_Points.Add(new Point2d());
        m_Points.Add(new Point2d());
    }

    public WExtents() => ResetPoints();

    public WExtents(Point2d iMinPoint, Point2d iMaxPoint)
    {
        ResetPoints();

        MinPoint = iMinPoint;
        MaxPoint = iMaxPoint;
    }

    /// <summary>
    /// Builds the box from its lower-left corner and a size: min (1,2) with width 3 and height 4
    /// gives max (4,6).
    /// </summary>
    public WExtents(Point2d iMinPoint, double width, double height)
    {
        ResetPoints();

        MinPoint = iMinPoint;
        MaxPoint = new Point2d(iMinPoint.X + width, iMinPoint.Y + height);
    }

    /// <summary>
    /// Empty means both corners sit at the origin, the state ResetPoints leaves behind. A zero-size
    /// box anywhere else is not empty.
    /// </summary>
    public bool IsEmpty()
    {
        if (MinPoint == Point2d.Origin && MaxPoint == Point2d.Origin)
            return true;

        return false;
    }

    /// <summary>
    /// Each of the four bounds grows on its own, giving the union bounding box. An other box still
    /// at the origin pulls the bounds out to include (0,0).
    /// </summary>
    public void Expand(WExtents otherExtents)
    {
        if (otherExtents.MinPoint.X < MinPoint.X)
            MinPoint = new Point2d(otherExtents.MinPoint.X, MinPoint.Y);
        if (otherExtents.MinPoint.Y < MinPoint.Y)
            MinPoint = new Point2d(MinPoint.X, otherExtents.MinPoint.Y);
        if (otherExtents.MaxPoint.X > MaxPoint.X)
            MaxPoint = new Point2d(otherExtents.MaxPoint.X, MaxPoint.Y);
        if (otherExtents.MaxPoint.Y > MaxPoint.Y)
            MaxPoint = new Point2d(MaxPoint.X, otherExtents.MaxPoint.Y);
    }

    /// <summary>
    /// The comparisons are strict, so boxes that only share an edge or a corner count as
    /// overlapping: X ranges [0,2] and [2,4] overlap.
    /// </summary>
    public bool OverlapExtents(WExtents otherExtents)
    {
        if ((MinPoint.X > otherExtents.MaxPoint.X) ||
            (otherExtents.MinPoint.X > MaxPoint.X) ||
            (MinPoint.Y > otherExtents.MaxPoint.Y) ||
            (otherExtents.MinPoint.Y > MaxPoint.Y))
            return false;
        return true;
    }

    /// <summary>
    /// Both boxes are axis-aligned, so if the other box's two corners are inside (edges included),
    /// the whole other box is inside.
    /// </summary>
    public bool IsMinMaxInside(WExtents otherExtents)
    {
        if (IsPointInside(otherExtents.MinPoint) && IsPointInside(otherExtents.MaxPoint))
            return true;
        return false;
    }

    public bool IsPointInside(Point2d pointToCheck)
    {
        var ret = false;
        if (pointToCheck.X >= MinPoint.X &&
            pointToCheck.X <= MaxPoint.X &&
            pointToCheck.Y >= MinPoint.Y &&
            pointToCheck.Y <= MaxPoint.Y)
            ret = true;
        return ret;
    }

    public Polyline? CreatePolyline(string layerName)
    {
        Polyline? newPl = null;
        // An empty box returns null before any transaction is opened.
        if (IsEmpty()) return null;
        using (var t = AcHelper.TM().StartTransaction())
        {
            var lowerLeft = new Point2d(MinPoint.X, MinPoint.Y);
            var lowerRight = new Point2d(MaxPoint.X, MinPoint.Y);
            var upperRight = new Point2d(MaxPoint.X, MaxPoint.Y);
            var upperLeft = new Point2d(MinPoint.X, MaxPoint.Y);
            // A null or empty layer name falls back to layer 0. An existing layer is reused;
            // otherwise the layer is created.
            if (string.IsNullOrEmpty(layerName)) layerName = "0";
            var acLayer = new AcLayer(layerName);
            acLayer.SetColor(150);
            var layerId = ObjectId.Null;
            if (acLayer.Exists()) layerId = acLayer.GetObjectId();
            else layerId = acLayer.Create();
            // When MinPoint is below and to the left of MaxPoint, the corners run counterclockwise
            // from lower-left. SetClosed adds the closing edge back to the start.
            var pts = new Point2dCollection
            {
                lowerLeft,
                lowerRight,
                upperRight,
                upperLeft
            };
            var acPline = new AcPolyline(pts);
            acPline.SetClosed(true);
            acPline.SetLayerId(layerId);
            newPl = acPline.Create();
            acPline.CreateAndAppendToDatabase();
            // Committing keeps the appended polyline in the drawing.
            t.Commit();
        }
        return newPl;
    }

    /// <summary>
    /// Reads the area from a closed polyline built over the same four corners; for a 4 by 2 box
    /// this is 8.
    /// </summary>
    public double Area()
    {
        var area = 0.0;
        using (var t = AcHelper.TM().StartTransaction())
        {
            var lowerLeft = new Point2d(MinPoint.X, MinPoint.Y);
            var lowerRight = new Point2d(MaxPoint.X, MinPoint.Y);
            var upperRight = new Point2d(MaxPoint.X, MaxPoint.Y);
            var upperLeft = new Point2d(MinPoint.X, MaxPoint.Y);
            var pts = new Point2dCollection
            {
                lowerLeft,
                lowerRight,
                upperRight,
                upperLeft
            };
            var acPline = new AcPolyline(pts);
            acPline.SetClosed(true);
            var pl = acPline.Create();
            area = pl.Area;
            // Aborting discards everything made in the transaction, so the drawing is left
            // unchanged.
            t.Abort();
        }
        return area;
    }

    public void Draw()
    {
        // Corners are converted from world to user coordinates, because Editor.DrawVector takes
        // user-coordinate points.
        var lowerLeft = Transform(new Point3d(MinPoint.X, MinPoint.Y, 0), WCS, UCS);
        var lowerRight = Transform(new Point3d(MaxPoint.X, MinPoint.Y, 0), WCS, UCS);
        var upperRight = Transform(new Point3d(MaxPoint.X, MaxPoint.Y, 0), WCS, UCS);
        var upperLeft = Transform(new Point3d(MinPoint.X, MaxPoint.Y, 0), WCS, UCS);
        var ed = AcHelper.Editor();
        // These are temporary highlighted vectors, not database entities, tracing the four sides
        // of the box.
        ed.DrawVector(lowerLeft, lowerRight, RED, true);
        ed.DrawVector(lowerRight, upperRight, RED, true);
        ed.DrawVector(upperRight, upperLeft, RED, true);
        ed.DrawVector(upperLeft, lowerLeft, RED, true);
    }

    public void ZoomCommand()
    {
        // Invariant culture keeps '.' as the decimal mark, because ',' separates X from Y in the
        // command text: the point (1.5, 2) becomes "1.5,2".
        var minString = $"{MinPoint.X.ToString(CultureInfo.InvariantCulture)},{MinPoint.Y.ToString(CultureInfo.InvariantCulture)}";
        var maxString = $"{MaxPoint.X.ToString(CultureInfo.InvariantCulture)},{MaxPoint.Y.ToString(CultureInfo.InvariantCulture)}";
        AcHelper.SendStringToExecuteD($"_zoom _window {minString} {maxString}");
    }

    public void GetDrawingExtents()
    {
        // Get Model Exts;
        var minPt = HostApplicationServices.WorkingDatabase.Extmin;
        // The Z values of the database extents are dropped.
        var maxPt = HostApplicationServices.WorkingDatabase.Extmax;

        MinPoint = new Point2d(minPt.X, minPt.Y);
        MaxPoint = new Point2d(maxPt.X, maxPt.Y);
    }

    public void GetScreenExtents()
    {
        var ed = AcHelper.Editor();
        // Gets the bottom left and upper right of the screen.
        var screenSize = (Point2d)Application.GetSystemVariable("SCREENSIZE");
        // Pixel (0,0) and the SCREENSIZE pixel size give opposite corners of the visible view
        // area.
        var minPtS = ed.PointToWorld(new System.Drawing.Point(0, 0));
        var maxPtS = ed.PointToWorld(new System.Drawing.Point((int)screenSize.X, (int)screenSize.Y));
        minPtS = Transform(minPtS, DCS, UCS);
        maxPtS = Transform(maxPtS, DCS, UCS);
        // Taking the min and max on each axis reorders the corners, since the two pixel corners
        // need not map to lower-left and upper-right.
        MinPoint = new Point2d(Math.Min(minPtS.X, maxPtS.X), Math.Min(minPtS.Y, maxPtS.Y));
        MaxPoint = new Point2d(Math.Max(minPtS.X, maxPtS.X), Math.Max(minPtS.Y, maxPtS.Y));

        // At this point the box is in user coordinates; this call replaces it with a world-aligned
        // box that covers it.
        GetMinimumBoundingWCSExtents();
    }

    /// <summary>
    /// Gets the minimum bounding WCS extents based on the current UCS
    /// </summary>
    internal void GetMinimumBoundingWCSExtents()
    {
        // This is used to bring the UCS extents back to WCS extents.
        var minPt = new Point3d(MinPoint.X, MinPoint.Y, 0);
        var maxPt = new Point3d(MaxPoint.X, MaxPoint.Y, 0);
        // UCS to DCS.
        minPt = Transform(minPt, UCS, DCS);
        maxPt = Transform(maxPt, UCS, DCS);
        // These are the other two display-space corners. In a rotated view all four corners can
        // land at different world X and Y values, so two corners alone would miss part of the
        // area.
        var minPt1 = new Point3d(minPt.X, maxPt.Y, 0);
        var maxPt1 = new Point3d(maxPt.X, minPt.Y, 0);
        // DCS to WCS.
        minPt = Transform(minPt, DCS, WCS);
        maxPt = Transform(maxPt, DCS, WCS);
        minPt1 = Transform(minPt1, DCS, WCS);
        maxPt1 = Transform(maxPt1, DCS, WCS);

        // Get the minimum maximum of each point to get the minimum bounding extents.
        var minX = Math.Min(minPt.X, maxPt.X);
        minX = Math.Min(minX, minPt1.X);
        minX = Math.Min(minX, maxPt1.X);
        var minY = Math.Min(minPt.Y, maxPt.Y);
        minY = Math.Min(minY, minPt1.Y);
        minY = Math.Min(minY, maxPt1.Y);

        var maxX = Math.Max(minPt.X, maxPt.X);
        maxX = Math.Max(maxX, minPt1.X);
        maxX = Math.Max(maxX, maxPt1.X);
        var maxY = Math.Max(minPt.Y, maxPt.Y);
        maxY = Math.Max(maxY, minPt1.Y);
        maxY = Math.Max(maxY, maxPt1.Y);

        MinPoint = new Point2d(minX, minY);
        MaxPoint = new Point2d(maxX, maxY);
    }

    /// <summary>
    /// Each code is wrapped as an Int16 result buffer. The 0 argument marks the input as a point
    /// rather than a displacement. The native status return is not checked.
    /// </summary>
    internal static Point3d Transform(Point3d pt, int from, int to)
    {
        var rbFrom = new ResultBuffer(new TypedValue((int)LispDataType.Int16, from));
        var rbTo = new ResultBuffer(new TypedValue((int)LispDataType.Int16, to));
        var dArray = new double[3];
        AcedTrans(pt.ToArray(), rbFrom.UnmanagedObject, rbTo.UnmanagedObject, 0, dArray);
        return new Point3d(dArray[0], dArray[1], dArray[2]);
    }
}
