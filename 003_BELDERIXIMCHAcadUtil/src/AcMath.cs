namespace BELDERIX.IM.CH.AcadUtil
{
    using System;

    using Autodesk.AutoCAD.Geometry;

    /// <summary>
    /// Sammlung statischer Rechenroutinen.
    /// </summary>
    public static class AcMath
    {
        /// <summary>
        /// Erzeugt einen validen Double-Wert. 
        /// </summary>
        /// <param name="value">Die Prüfgröße.</param>
        /// <param name="validValue">Der Rückgabewert.</param>
        /// <returns></returns>
        public static double CreateValidDouble(double value, double validValue)
        {
            // NaN and both infinities are replaced by the fallback value; every finite value is
            // passed through unchanged.
            if (Double.IsNaN(value) || Double.IsInfinity(value))
                return validValue;

            return value;
        }

        public static bool IsInRange(double value, double lowerBound, double upperBound)
        {
            bool inRange = false;
            // NaN is always reported as out of range, because every comparison with NaN is false.
            // Both bounds count as inside the range.
            if (!Double.IsNaN(value))
            {
                inRange = (value >= lowerBound) && (value <= upperBound);
            }
            return inRange;
        }

        /// <summary>
        /// Ändert das Koordinatensystem zu Gon, Ursprung noerdlich, Richtung östlich.
        /// </summary>
        /// <param name="angle_gon"></param>
        /// <returns></returns>
        public static double convertGonToRadiant(double angle_gon)
        {
            // und nun auf das AutoCAD-Koordinatensystem einstellen
            if (angle_gon == 100.0)
                return 0.0;

            // Worked example: 50 gon gives 450, then 50, which is pi/4. 300 gon gives 200, which
            // is pi. The 400 subtraction keeps input between 100 and 500 gon inside one turn.
            double angle_rad = 500.0 - angle_gon;
            if (angle_rad > 400.0)
                angle_rad -= 400.0;

            // Values outside the range 100 to 500 gon are not wrapped, so the result can be
            // negative or larger than 2*pi.
            angle_rad = angle_rad / 200.0 * Math.PI;

            return angle_rad;
        }

        /// <summary>
        /// Ermittelt den Mittelpunkt einer vierseitigen Punktemenge.
        /// </summary>
        /// <param name="majorAxis">Länge der diagonalen Hauptachse.</param>
        /// <param name="minorAxis">Länge der diagonalen Nebenachse.</param>
        /// <param name="pts">Puntceschar der Punkte: oben-links, oben-rechts,
        /// unten-links, unten-rechts (wie MText.GetBoundingPoints).</param>
        /// <param name="offsetDist">Abstand der Punkte vom Ursprung.</param>
        /// <returns>Mittelpunkt.</returns>
        public static Point3d GetMidPointFromBoundary(
            ref double majorAxis, ref double minorAxis,
            Point3dCollection pts, double offsetDist)
        {
            // The points must be given in the order upper-left, upper-right, lower-left,
            // lower-right, so 0-2 and 1-3 are the left and right sides. Any collection with
            // fewer than four points throws an exception here.
            LineSegment3d diag1 = new LineSegment3d(pts[0], pts[2]);
            LineSegment3d diag2 = new LineSegment3d(pts[1], pts[3]);
            LineSegment3d diag = new LineSegment3d(diag1.MidPoint, diag2.MidPoint);
            // The result is the point halfway between the midpoints of the left and right sides.
            Point3d midPoint = diag.MidPoint;

            // Half the width.
            majorAxis = midPoint.DistanceTo(diag1.MidPoint);

            LineSegment3d side1 = new LineSegment3d(pts[0], pts[1]);
            LineSegment3d side2 = new LineSegment3d(pts[2], pts[3]);
            LineSegment3d side = new LineSegment3d(side1.MidPoint, side2.MidPoint);
            // This uses the midpoint of the top side only. For example, a 10 by 4 rectangle
            // gives 2 here.
            minorAxis = midPoint.DistanceTo(side1.MidPoint);

            majorAxis += offsetDist;
            minorAxis += offsetDist;
            // The values are swapped so that majorAxis is always the larger of the two.
            if (minorAxis > majorAxis)
            {
                double tmp = majorAxis;
                majorAxis = minorAxis;
                minorAxis = tmp;
            }

            return midPoint;
        }

        /// <summary>
        /// Ermittelt die Koordinaten zweier gegenueberliegender Mittelpunkte der
        /// Kanten einer vierseitigen Punktemenge.
        /// Die Mittelpunkte liegen gegenueber, sind aber bzgl. ihrer Y-Koordinate
        /// unterschiedlich. Eine direkte Verbindung kommt also einem 'Durchstich'
        /// durch das Polygon gleich. Die Mittellinie verbindet die Kantenmittelpunkte mit
        /// unterschiedlicher Y-Koordinate, ist aber nicht rechtwinklig zu ihnen.
        /// Somit muss sie durch 'Strecken' in Y-Richtung geheilt werden.
        /// </summary>
        /// <param name="pts">Puntceschar der Punkte: unten-links, unten-rechts,
        /// oben-rechts, oben-links.</param>
        /// <returns>MittelpunktPunktemenge.</returns>
        public static Point3dCollection GetMidlineFromBoundary(Point3dCollection pts)
        {
            // In spite of the names, these segments are the diagonals (0 to 2 and 1 to 3), and the
            // result is the two diagonal midpoints.
            LineSegment3d side1 = new LineSegment3d(pts[0], pts[2]);
            LineSegment3d side2 = new LineSegment3d(pts[1], pts[3]);
            Point3dCollection midPoints = new Point3dCollection();
            midPoints.Add(side1.MidPoint);
            midPoints.Add(side2.MidPoint);
            return midPoints;
        }

        /// <summary>
        /// Ermittelt die Koordinaten der Unterkante einer vierseitigen Punktemenge.
        /// Die Punkte liegen immer parallel zur Mittellinie.
        /// </summary>
        /// <param name="pts">Puntceschar der Punkte: unten-links, unten-rechts,
        /// oben-rechts, oben-links.</param>
        /// <param name="offsetDist">Abstand des Punktes vom Ursprung.</param>
        /// <returns>Punktemenge.</returns>
        public static Point3dCollection GetUnderlineFromBoundary(Point3dCollection pts, double offsetDist)
        {
            // Unterkante
            Point3dCollection underlinePoints = new Point3dCollection();
            if (offsetDist == 0.0)
            {
                // With a zero offset the bottom corners are returned unchanged, in the order
                // lower-right and then lower-left.
                underlinePoints.Add(pts[3]);
                underlinePoints.Add(pts[2]);
                return underlinePoints;
            }

            Line3d line21 = new Line3d(pts[2], pts[3]);
            // GetPerpendicularVector only promises some vector at right angles to the edge, so
            // which side the offset lands on depends on that vector, not on where the inside of
            // the shape is.
            Vector3d norm = line21.Direction.GetPerpendicularVector();

            Point3d locU1 = pts[3] - norm * offsetDist;
            Point3d locU2 = pts[2] - norm * offsetDist;

            underlinePoints.Add(locU1);
            underlinePoints.Add(locU2);
            return underlinePoints;
        }

        /// <summary>
        /// Ermittelt die Koordinaten der Oberkante einer vierseitigen Punktemenge.
        /// Die Punkte liegen immer parallel zur Mittellinie.
        /// </summary>
        /// <param name="pts">Punktemenge: unten-links, unten-rechts,
        /// oben-rechts, oben-links.</param>
        /// <param name="offsetDist">Abstand des Punktes vom Ursprung.</param>
        /// <returns>Punktemenge.</returns>
        public static Point3dCollection GetOverlineFromBoundary(Point3dCollection pts, double offsetDist)
        {
            // Oberkante
            Point3dCollection overlinePoints = new Point3dCollection();
            if (offsetDist == 0.0)
            {
                overlinePoints.Add(pts[0]);
                overlinePoints.Add(pts[1]);
                return overlinePoints;
            }

            Line3d line12 = new Line3d(pts[0], pts[1]);
            Vector3d norm = line12.Direction.GetPerpendicularVector();

            // This edge is moved by only half the offset, while GetUnderlineFromBoundary moves its
            // edge by the full offset.
            double dist = offsetDist / 2;
            Point3d locO1 = pts[0] + norm * dist;
            Point3d locO2 = pts[1] + norm * dist;

            overlinePoints.Add(locO1);
            overlinePoints.Add(locO2);
            return overlinePoints;
        }

        /// <summary>
        /// ermittelt die Koordinaten der 4 Randpunkte einer vierseitigen Punktemenge.
        /// Die Punkte liegen immer parallel zur Mittellinie.
        /// </summary>
        /// <param name="boundaryPoints">Punktemenge: unten-links, unten-rechts,
        /// oben-rechts, oben-links.</param>
        /// <param name="offsetDist">Abstand des Punktes vom Ursprung.</param>
        /// <returns>Punktemenge.</returns>
        public static Point3dCollection GetOffsetlineFromBoundary(Point3dCollection boundaryPoints, double offsetDist)
        {
            // Bezugspunkte ermitteln
            Point3dCollection offsetLinePoints = new Point3dCollection();

            Line3d line = new Line3d(boundaryPoints[0], boundaryPoints[1]);
            Vector3d dirLine = line.Direction;
            // The bottom edge sets both the direction and the normal for all four output points,
            // so the result is always a parallelogram, even when the input is not.
            Vector3d norm = dirLine.GetPerpendicularVector();

            double dist = offsetDist / 2;
            // Along the edge each corner is pushed out by the full offset. Across the edge, A and
            // B move by half the offset and C and D by the full offset.
            Point3d locA = boundaryPoints[0] - dirLine * offsetDist + norm * dist;
            Point3d locB = boundaryPoints[1] + dirLine * offsetDist + norm * dist;
            Point3d locC = boundaryPoints[3] + dirLine * offsetDist - norm * offsetDist;
            Point3d locD = boundaryPoints[2] - dirLine * offsetDist - norm * offsetDist;

            offsetLinePoints.Add(locA);
            offsetLinePoints.Add(locB);
            offsetLinePoints.Add(locC);
            offsetLinePoints.Add(locD);

            return offsetLinePoints;
        }
    }
}
