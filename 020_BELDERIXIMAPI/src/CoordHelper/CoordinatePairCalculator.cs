using BELDERIX.API.Core.Diagnostics;
using System;
using Calc = Autodesk.Map.IM.Math;

namespace BELDERIX.IM.API.CoordHelper {
    /// <summary>
    /// Distance and azimuth are computed once in the constructor; setting PointOfBegin or
    /// PointOfEnd later does not recompute them.
    /// </summary>
    public class CoordinatePairCalculator {
        private CoordinatePair pointOfBegin;
        private CoordinatePair pointOfEnd;
        private double azimuthRad;
        private double azimuthGon;
        private double distance;
        /// <summary>
        /// Stays false for the object's whole lifetime, since nothing after the constructor assigns
        /// it.
        /// </summary>
        private readonly bool isCalcOk;

        public CoordinatePair PointOfBegin { get { return pointOfBegin; } set { pointOfBegin = value; } }
        public CoordinatePair PointOfEnd { get { return pointOfEnd; } set { pointOfEnd = value; } }
        public double AzimuthRad { get { return azimuthRad; } }
        public double AzimuthGon { get { return azimuthGon; } }
        public double Distance { get { return distance; } }
        public bool IsCalcOk { get { return isCalcOk; } }

        /// <summary> Creates a new CoordinatePairCalculator
        /// This class can be used to calculate the Distance and Azimuth between two CoordinatePairs.
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        public CoordinatePairCalculator(CoordinatePair startPoint, CoordinatePair endPoint) {
            pointOfBegin = startPoint;
            pointOfEnd = endPoint;
            isCalcOk = false;
            CalculateDistance();
            CalculateAzimuth();
        }
        private void CalculateDistance() {
            // Planar distance only, ignoring height: from (0,0) to (3,4) this gives 5.
            double distX = pointOfEnd.CoordX - pointOfBegin.CoordX;
            double distY = pointOfEnd.CoordY - pointOfBegin.CoordY;
            distance = Math.Sqrt(Math.Pow(distX, 2) + Math.Pow(distY, 2));
        }

        private void CalculateAzimuth() {
            var coord1 = new Calc.Point3D(pointOfBegin.CoordX, pointOfBegin.CoordY, 0);
            var coord2 = new Calc.Point3D(pointOfEnd.CoordX, pointOfEnd.CoordY, 0);
            azimuthRad = Calc.Calculations.Azimuth(coord1, coord2);
            // Gons divide a full circle into 400, so a right angle is 100 gon.
            azimuthGon = Calc.Calculations.FromRadiansToGons(azimuthRad);
        }

        /// <summary> Calculates the new Position when adding a distance to the origin point.
        /// This method will use Trigonometric Functions to get relative positions from the first coordinates and converts it into absolute values.
        /// </summary>
        /// <param name="distanceToApply"></param>
        /// <returns>New Coordinate with the added Distance value</returns>
        public CoordinatePair CalculateNewPosition(double distanceToApply) {
            return CalculateNewPosition(PointOfBegin, distanceToApply);
        }

        /// <summary>
        /// Moves along the stored azimuth from any start point, not only PointOfBegin; a negative
        /// distance steps backwards.
        /// </summary>
        public CoordinatePair CalculateNewPosition(CoordinatePair beginCoordinatePair, double distanceToApply) {
            if (double.IsInfinity(distanceToApply) || double.IsNaN(distanceToApply)) {
                throw new InvalidOperationException("double.IsInfinity(distanceToApply) || double.IsNaN(distanceToApply)");
            }

            // This check is reached only after the distance check, so a bad distance throws before
            // a null start point is reported.
            beginCoordinatePair.ThrowIfIsNull("beginCoordinatePair");

            long fid = beginCoordinatePair.Fid;

            //new Coordinates with assigned Distance
            double newXCoord = beginCoordinatePair.CoordX + (distanceToApply * Math.Sin(azimuthRad));
            // Sine feeds X and cosine feeds Y: azimuth 0 points along +Y, and a distance of 10 at
            // azimuth 0 from (100,200) gives (100,210).
            double newYCoord = beginCoordinatePair.CoordY + (distanceToApply * Math.Cos(azimuthRad));

            // The new point keeps the start point's Fid.
            var newCoordinate = new CoordinatePair(fid, newXCoord, newYCoord);

            return newCoordinate;
        }
    }
}
