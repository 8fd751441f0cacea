using Autodesk.AutoCAD.Geometry;
using OSGeo.MapGuide;

namespace BELDERIX.IM.AC.API.Fdo
{
    #region AcFdoConvert

    /// <summary>
    /// Converts MapGuide coordinates and points to AutoCAD 2D points.
    /// </summary>
    public static class AcFdoConvert
    {
        public static Point2d MgCoordinate_Point2d(MgCoordinate mgCoordinate)
        {
            return new Point2d(mgCoordinate.X, mgCoordinate.Y);
        }

        /// <summary>
        /// A null point gives the origin.
        /// </summary>
        public static Point2d MgPoint_Point2d(MgPoint mgPoint)
        {
            if (mgPoint == null)
                return new Point2d();

            return MgCoordinate_Point2d(mgPoint.Coordinate);
        }
    }
    #endregion // AcFdoConvert
}
