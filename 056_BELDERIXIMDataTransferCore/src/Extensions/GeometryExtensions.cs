/*
 * Rounds the coordinates of a point, a polygon's ring or a line string to a fixed number of
 * decimals, changing the geometry's own points.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Graphic;

namespace BELDERIX.IM.Data.Transfer.Core.Extensions
{
    public static class GeometryExtensions
    {
        /// <summary>
        /// Rounds every coordinate of the geometry in place to the number of decimals.
        /// </summary>
        public static void RoundGeometry(this Geometry geometry, int decimals)
        {
            // Any other geometry type maps to an empty array, so the loop does nothing and the
            // geometry stays as it was.
            IEnumerable<Point> points = geometry switch
            {
                Point point => new[] { point },
                Polygon polygon => polygon.Ring,
                LineString line => line.Points,
                _ => new Point[0]
            };
            foreach (Point point in points)
            {
                // By default Math.Round rounds halves to even, so with one decimal 2.25 becomes
                // 2.2 and 2.75 becomes 2.8.
                point.X = Math.Round(point.X, decimals);
                point.Y = Math.Round(point.Y, decimals);
            }
        }
    }
}
