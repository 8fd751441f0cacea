/*
 * Works out the plane distance and the azimuth between two CoordinatePair points and projects new
 * points along that bearing. The constructor stores both points and computes the distance and the
 * azimuth once. The read-only results therefore describe the points given at construction:
 * assigning PointOfBegin or PointOfEnd later does not recompute them. CalculateNewPosition steps
 * from the begin point along the stored azimuth.
 */
using Autodesk.Map.IM.Math;
using System;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
    public class CoordinatePairCalculator
    {
        private CoordinatePair pointOfBegin;
        private CoordinatePair pointOfEnd;
        private double azimuthRad;
        private double azimuthGon;
        private double distance;
        private bool isCalcOk;

        public CoordinatePair PointOfBegin
        {
            get
            {
                return pointOfBegin;
            }
            set 
            {
                pointOfBegin = value;
            }
        }

        public CoordinatePair PointOfEnd
        {
            get
            {
                return pointOfEnd;
            }
            set
            {
                pointOfEnd = value;
            }
        }

        public double AzimuthRad
        {
            get 
            { 
                return azimuthRad; 
            }
        }

        public double AzimuthGon
        {
            get 
            { 
                return azimuthGon; 
            }
        }

        public double Distance
        {
            get 
            { 
                return distance; 
            }
        }

        public bool IsCalcOk
        {
            get 
            { 
                return isCalcOk; 
            }
        }



        /// <summary>
        /// Both points must be non-null, because both calculations read their coordinates right
        /// away.
        /// </summary>
        public CoordinatePairCalculator(CoordinatePair startPoint, CoordinatePair endPoint)
        {
            this.pointOfBegin = startPoint;
            this.pointOfEnd = endPoint;
            isCalcOk = false;

            CalculateDistance();
            CalculateAzimuth();
        }

        private void CalculateDistance()
        {
            double deltaX = pointOfEnd.CoordX - pointOfBegin.CoordX;
            double deltaY = pointOfEnd.CoordY - pointOfBegin.CoordY;
            // Gives the Euclidean distance; for a begin point (0,0) and an end point (3,4), deltaX
            // is 3, deltaY is 4 and the distance is 5.
            distance = Math.Sqrt(Math.Pow(deltaX, 2) + Math.Pow(deltaY, 2));
        }

        private void CalculateAzimuth()
        {
            // Z is fixed at 0, so the azimuth depends only on the plane position.
            Point3D pStart = new Point3D(pointOfBegin.CoordX, pointOfBegin.CoordY, 0);
            Point3D pEnd = new Point3D(pointOfEnd.CoordX, pointOfEnd.CoordY, 0);

            azimuthRad = Calculations.Azimuth(pStart, pEnd);
            // The gon value uses a full circle of 400 gon, so π/2 rad becomes 100 gon.
            azimuthGon = Calculations.FromRadiansToGons(azimuthRad);
        }

        private double ConvertRadToGon(double rad)
        {
            return rad * (200 / Math.PI);
        }

        private int IdentifyQuadrant(double deltaX, double deltaY)
        {
            if (deltaX >= 0 && deltaY >= 0)
            {
                return 1;
            }
            else if (deltaX >= 0 && deltaY < 0)
            {
                return 2;
            }
            else if (deltaX < 0 && deltaY < 0)
            {
                return 3;
            }
            else if (deltaX < 0 && deltaY >= 0)
            {
                return 4;
            }

            return 0;
        }

        /// <summary>
        /// The parameter hides the distance field, so the step length is the caller's value and not
        /// the computed begin-to-end distance.
        /// </summary>
        public CoordinatePair CalculateNewPosition(double distance)
        {
            double newCoordX = 0;
            double newCoordY = 0;
            long fid = pointOfBegin.Fid;

            // The sine goes into X and the cosine into Y: at an azimuth of π/2, a step of 10 from
            // (0,0) lands near (10,0), and at 0 it lands at (0,10). The Fid comes from the begin
            // point.
            newCoordX = pointOfBegin.CoordX + distance * Math.Sin(azimuthRad);
            newCoordY = pointOfBegin.CoordY + distance * Math.Cos(azimuthRad);

            return new CoordinatePair(fid, newCoordX, newCoordY);
        }
    }
}
