using System;
using System.Globalization;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.Runtime;

namespace BELDERIX.IM.CH.AcadUtil
{
    // A class to hold extents (min point and max point) of a entity in world coordinate system
    public class WExtents : WAreaBase
    {
        /// <summary>
        /// Coordinate system codes passed to acedTrans; the same integer is wrapped in a result
        /// buffer for both the source and the target system.
        /// </summary>
        private const int WCS = 0;  // World
        private const int UCS = 1;  // User
        private const int DCS = 2;  // Display
        private const int RED = 1;

        [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl)]
        extern static int acedTrans(
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8, SizeConst = 3)]
               double[] point,
            IntPtr fromRb,
            IntPtr toRb,
            int disp,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8, SizeConst = 3)]
               double[] result
        );

        public WExtents() { resetPoints(); }
        public WExtents(Point2d iMinPoint, Point2d iMaxPoint) { resetPoints(); MinPoint = iMinPoint; MaxPoint = iMaxPoint; }
        public WExtents(Point2d iMinPoint, double width, double height) {
            resetPoints();
            MinPoint = iMinPoint;
            MaxPoint = new Point2d(iMinPoint.X + width, iMinPoint.Y + height);
        }

        /// <summary>
        /// Slot 0 holds the max corner and slot 1 the min corner, so resetPoints must always leave
        /// exactly two entries in m_Points.
        /// </summary>
        public Point2d MaxPoint { get { return m_Points[0]; }
        set { m_Points[0] = value; } }

        public Point2d MinPoint { get { return m_Points[1]; }
        set { m_Points[1] = value; } }

        /// <summary>
        /// Width and Height are negative when the corners are swapped, because nothing here orders
        /// MinPoint and MaxPoint.
        /// </summary>
        public double Width { get { return m_Points[0].X - m_Points[1].X; } }
        public double Height { get { return m_Points[0].Y - m_Points[1].Y; } }

        /// <summary>
        /// Resets the points with two empty Point2d structures.
        /// </summary>
        private void resetPoints() {
            m_Points.Clear();
            m_Points.Add(new Point2d());
            m_Points.Add(new Point2d());
        }

        // Checks whether both corner points lie at the origin
        public bool IsEmpty() {
            // A rectangle with real size that has both corners at the origin cannot exist, so this
            // counts only the state left by resetPoints as empty.
            if (MinPoint == Point2d.Origin && MaxPoint == Point2d.Origin) return true;
            return false;
        }

        // Expands the current extents so that they also cover the given ones
        public void Expand(WExtents otherExtents) {
            // Each axis is widened on its own, so a wider X range never shrinks Y. Expanding empty
            // extents keeps the origin inside the result.
            if (otherExtents.MinPoint.X < MinPoint.X) MinPoint = new Point2d(otherExtents.MinPoint.X, MinPoint.Y);
            if (otherExtents.MinPoint.Y < MinPoint.Y) MinPoint = new Point2d(MinPoint.X, otherExtents.MinPoint.Y);
            if (otherExtents.MaxPoint.X > MaxPoint.X) MaxPoint = new Point2d(otherExtents.MaxPoint.X, MaxPoint.Y);
            if (otherExtents.MaxPoint.Y > MaxPoint.Y) MaxPoint = new Point2d(MaxPoint.X, otherExtents.MaxPoint.Y);
        }

        // Returns whether the current extents overlap with another
        public bool overlapExtents(WExtents otherExtents) {
            // The comparisons are strict, so extents that only touch along an edge or at a corner
            // still count as overlapping.
            if (MinPoint.X > otherExtents.MaxPoint.X) return false;
            if (otherExtents.MinPoint.X > MaxPoint.X) return false;
            if (MinPoint.Y > otherExtents.MaxPoint.Y) return false;
            if (otherExtents.MinPoint.Y > MaxPoint.Y) return false;

            return true;
        }

        // Returns whether the other given extents lie within the current ones
        public bool IsMinMaxInside(WExtents otherExtents) {
            if (IsPointInside(otherExtents.MinPoint) && IsPointInside(otherExtents.MaxPoint)) return true;
            return false;
        }

        // Returns whether the given Point2d lies within the current extents
        public bool IsPointInside(Point2d pointToCheck) {
            bool isInside = false;
            // Both bounds are inclusive, so a point on the border counts as inside.
            if (pointToCheck.X >= MinPoint.X)
                if (pointToCheck.X <= MaxPoint.X)
                    if (pointToCheck.Y >= MinPoint.Y)
                        if (pointToCheck.Y <= MaxPoint.Y)
                            isInside = true;
            return isInside;
        }

        public Polyline CreatePolyline(string layerName) {
            Polyline returnPline = null;
            // Empty extents produce no outline and the method returns null.
            if (IsEmpty()) return null;

            using (Transaction tr = Ac.TM().StartTransaction()) {

                Point2d p1 = new Point2d(MinPoint.X, MinPoint.Y);
                Point2d p2 = new Point2d(MaxPoint.X, MinPoint.Y);
                Point2d p3 = new Point2d(MaxPoint.X, MaxPoint.Y);
                Point2d p4 = new Point2d(MinPoint.X, MaxPoint.Y);

                // With a null or empty name the outline goes on layer "0".
                if(string.IsNullOrEmpty(layerName)) layerName = "0";
                AcLayer al = new AcLayer(layerName);
                // The color is set before the has/create check, so it does not depend on whether
                // the layer already exists.
                al.setColor(150);
                ObjectId layerId = new ObjectId();
                if(al.has()) layerId = al.getObjectId();
                else layerId = al.create();

                Point2dCollection pts = new Point2dCollection();
                pts.Add(p1); pts.Add(p2); pts.Add(p3); pts.Add(p4);
                AcPolyline acpl = new AcPolyline(pts);
                acpl.setClosed(true);

                acpl.setLayerId(layerId);
                // The returned polyline comes from its own Create call, separate from the one
                // appended to the database.
                returnPline = acpl.Create();
                acpl.CreateAndAppendToDatabase();

                tr.Commit();
            }

            return returnPline;
        }

        /// <summary>
        /// This builds a closed polyline only to read its area, then aborts the transaction so
        /// nothing is written. For corners (0,0) and (4,3) the area is 12.
        /// </summary>
        public double Area()
        {
            double area = 0;

            using (Transaction tr = Ac.TM().StartTransaction())
            {
                Point2d p1 = new Point2d(MinPoint.X, MinPoint.Y);
                Point2d p2 = new Point2d(MaxPoint.X, MinPoint.Y);
                Point2d p3 = new Point2d(MaxPoint.X, MaxPoint.Y);
                Point2d p4 = new Point2d(MinPoint.X, MaxPoint.Y);

                Point2dCollection pts = new Point2dCollection();
                pts.Add(p1); pts.Add(p2); pts.Add(p3); pts.Add(p4);
                AcPolyline acpl = new AcPolyline(pts);
                acpl.setClosed(true);
                area = acpl.Create().Area;
                tr.Abort();
            }

            return area;
        }

        public void Draw() {
            // DrawVector expects UCS points, so the WCS corners are converted first.
            Point3d p1 = Transform(new Point3d(MinPoint.X, MinPoint.Y, 0), WCS, UCS);
            Point3d p2 = Transform(new Point3d(MaxPoint.X, MinPoint.Y, 0), WCS, UCS);
            Point3d p3 = Transform(new Point3d(MaxPoint.X, MaxPoint.Y, 0), WCS, UCS);
            Point3d p4 = Transform(new Point3d(MinPoint.X, MaxPoint.Y, 0), WCS, UCS);

            Editor ed = Ac.Editor();
            // Color 1 with highlighting draws temporary vectors that are not stored in the
            // database.
            ed.DrawVector(p1, p2, RED, true);
            ed.DrawVector(p2, p3, RED, true);
            ed.DrawVector(p3, p4, RED, true);
            ed.DrawVector(p4, p1, RED, true);
        }

        // We zoom by command, because when API zooms the Regen() is not 
        // called and that causes problems in LISP code
        public void ZoomCommand() {
            // Invariant culture keeps "." as the decimal separator; a comma would be read as the
            // X,Y separator in the command line.
            string min = string.Format("{0},{1}", MinPoint.X.ToString(CultureInfo.InvariantCulture), MinPoint.Y.ToString(CultureInfo.InvariantCulture));
            string max = string.Format("{0},{1}", MaxPoint.X.ToString(CultureInfo.InvariantCulture), MaxPoint.Y.ToString(CultureInfo.InvariantCulture));
            Ac.SendStringToExecuteD(string.Format("_zoom _window {0} {1}", min, max));
        }

        public void GetDrawingExtents() {
            Point3d ptmin = HostApplicationServices.WorkingDatabase.Extmin;
            Point3d ptmax = HostApplicationServices.WorkingDatabase.Extmax;
            MinPoint = new Point2d(ptmin.X, ptmin.Y);
            MaxPoint = new Point2d(ptmax.X, ptmax.Y);
        }

        public void GetScreenExtents() {
            Editor ed = Ac.Editor();
            // SCREENSIZE is in pixels. The pixel corners (0,0) and (width,height) give opposite
            // corners of the view.
            Point2d szScreen = (Point2d)Application.GetSystemVariable("SCREENSIZE");

            Point3d min = ed.PointToWorld(new System.Drawing.Point(0, 0));
            Point3d max = ed.PointToWorld(new System.Drawing.Point((int)szScreen.X, (int)szScreen.Y));

            min = Transform(min, DCS, UCS); // the returned points are transformed from DCS to UCS
            max = Transform(max, DCS, UCS);

            // The Y axis runs one way in pixels and the other way in drawing units, so the corners
            // are reordered with Min and Max.
            MinPoint = new Point2d(Math.Min(min.X, max.X), Math.Min(min.Y, max.Y));
            MaxPoint = new Point2d(Math.Max(min.X, max.X), Math.Max(min.Y, max.Y));

            // At this point the extents are in UCS, which is what GetMinimumBoundingWCSExtents
            // expects as its input.
            GetMinimumBoundingWCSExtents();
        }

        // AutoCAD extents drawn are bounded horizontally and vertically, which 
        // may cause more than the visible extents to be represented. This call converts
        // the calling extents to the tightest fitting extents in a WCS.
        // The approach is to convert the given extents into the DCS, and then
        // rebound these new extents so that all four corners are included and then 
        // reconvert the rebounded extents back to a WCS.
        internal void GetMinimumBoundingWCSExtents() {
            Point3d min = new Point3d(MinPoint.X, MinPoint.Y, 0);
            Point3d max = new Point3d(MaxPoint.X, MaxPoint.Y, 0);

            // The calculations are done in the DCS so we need to Transform to DCS
            min = Transform(min, UCS, DCS);
            max = Transform(max, UCS, DCS);

            // Need some calculations in the DCS
            Point3d min3 = new Point3d(min.X, max.Y, 0);
            Point3d max3 = new Point3d(max.X, min.Y, 0);

            // Converting all the points back to world co-ordinates
            min = Transform(min, DCS, WCS);
            max = Transform(max, DCS, WCS);
            min3 = Transform(min3, DCS, WCS);
            max3 = Transform(max3, DCS, WCS);

            // The axis-aligned box around all four transformed corners gives the final WCS
            // extents.
            double minX = Math.Min(min.X, max.X);
            minX = Math.Min(minX, min3.X);
            minX = Math.Min(minX, max3.X);

            double minY = Math.Min(min.Y, max.Y);
            minY = Math.Min(minY, min3.Y);
            minY = Math.Min(minY, max3.Y);

            double maxX = Math.Max(min.X, max.X);
            maxX = Math.Max(maxX, min3.X);
            maxX = Math.Max(maxX, max3.X);

            double maxY = Math.Max(min.Y, max.Y);
            maxY = Math.Max(maxY, min3.Y);
            maxY = Math.Max(maxY, max3.Y);

            MinPoint = new Point2d(minX, minY);
            MaxPoint = new Point2d(maxX, maxY);
        }

        internal static Point3d Transform(Point3d pt, int from, int to) {
            // 5003 is the result buffer type code for a coordinate system given as an integer
            // code.
            ResultBuffer rbFrom = new ResultBuffer(new TypedValue(5003, from));
            ResultBuffer rbTo = new ResultBuffer(new TypedValue(5003, to));

            double[] res = new double[3];

            // The return status of acedTrans is ignored, so if the call fails, res stays (0,0,0).
            acedTrans(pt.ToArray(), rbFrom.UnmanagedObject,
                rbTo.UnmanagedObject, 0, res);

            return new Point3d(res[0], res[1], res[2]);
        }
    }
}
