using System;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Gas.Functions
{
    /// <summary>
    /// Moves PointToSpread along the ray from PointOfOrigin so it ends up SpreadDist further away
    /// than before; all work is done in the constructor.
    /// </summary>
    public class CoordinatePairCalculator
    {
        #region Property
        private CoordinatePair _PointOfOrigin;
        private CoordinatePair _PointToSpread;
        private CoordinatePair _PoNewLocation;
        private double _Distance;
        private double _SpreadDistance; //_Distance + _SpreadDist
        private double _SpreadSpacing; //Spacing for the points you wanna spread around
        private double _Azimuth;

        private bool _isCalcOk;

        public CoordinatePair PointOfOrigin
        {
            get { return _PointOfOrigin; }
            set { _PointOfOrigin = value; }
        }

        public CoordinatePair PointToSpread
        {
            get { return _PointToSpread; }
            set { _PointToSpread = value; }
        }

        public CoordinatePair PoNewLocation
        {
            get { return _PoNewLocation; }
            set { _PoNewLocation = value; }
        }

        public double Distance
        {
            get { return _Distance; }
        }

        public double SpreadDistance
        {
            get { return _SpreadDistance; }
        }

        public double SpreadDist
        {
            get { return _SpreadSpacing; }
            set { _SpreadSpacing = value; }
        }

        public double Azimuth
        {
            get { return _Azimuth; }
        }

        public bool isCalcOk
        {
            get { return _isCalcOk; }
        }
        #endregion

        /// <summary>
        /// Order matters: the distance must exist before SpreadDistance is derived, and the azimuth
        /// before the new position is computed.
        /// </summary>
        public CoordinatePairCalculator(CoordinatePair _PointOfOrigin, CoordinatePair _PointToSpread, double _SpreadSpacing)
        {
            this._PointOfOrigin = _PointOfOrigin;
            this._PointToSpread = _PointToSpread;
            this._SpreadSpacing = _SpreadSpacing;
            _isCalcOk = false;
            calculateDistance();
            // Example: origin (0,0), point (3,4), spacing 2 gives distance 5 and spread distance
            // 7, so the new location is (4.2, 5.6).
            _SpreadDistance = _Distance + this._SpreadSpacing;
            calculateAzimuth();
            calculateNewPosition();
        }

        /// <summary>
        /// Uses the stored azimuth and spread distance; changing SpreadDist afterwards has no
        /// effect until a new calculator is built, because SpreadDistance is only set in the
        /// constructor.
        /// </summary>
        public void calculateNewPosition()
        {
            long newFid = 0;
            double newCoordX = 0;
            double newCoordY = 0;

            newFid = _PointToSpread.fid;

            // In theory I would use (-1)*SpreadDistance but in this case we need the distance from second point,
            // no matter where the angle lies from the first.
            newCoordX = _PointOfOrigin.coordX + _SpreadDistance * Math.Cos(_Azimuth);
            // If both points coincide, Atan2(0,0) is 0, so the point is placed SpreadDist along
            // the positive X axis.
            newCoordY = _PointOfOrigin.coordY + _SpreadDistance * Math.Sin(_Azimuth);

            // A new pair is created, so the input PointToSpread is not modified.
            _PoNewLocation = new CoordinatePair(newFid, newCoordX, newCoordY);

            _isCalcOk = true;
        }

        /*
         * Berechung der Distanz (d) = SQRT( (Delta x)² + (Delta y)² )
         */
        private void calculateDistance()
        {
            double deltaX = _PointToSpread.coordX - _PointOfOrigin.coordX;
            double deltaY = _PointToSpread.coordY - _PointOfOrigin.coordY;

            // Same as the distance formula above; Pow with exponent 2 just squares each delta.
            _Distance = (double)Math.Sqrt(Math.Pow(deltaX, 2) + Math.Pow(deltaY, 2));
        }

        /*
         * Berechnung des Grenzrichtungswinkels (alpha(i)) = arctan(delta_y(i)/delta_x(i))
         */
        private void calculateAzimuth()
        {
            double azimuth;
            double deltaX = _PointToSpread.coordX - _PointOfOrigin.coordX;
            // Atan2 keeps the correct quadrant and handles deltaX of zero, which a plain arctan of
            // dy/dx would not; the result is in radians, in the range -pi to pi, measured from the
            // X axis.
            double rad = Math.Atan2(_PointToSpread.coordY - _PointOfOrigin.coordY, deltaX);
            azimuth = rad;

            _Azimuth = azimuth;
        }

        /*
         * Umrechnung von Radiant in Gon
         */
        private double convertRadToGon(double rad)
        {
            double retGon;
            retGon = 0;
            // 400 gon make a full circle, so pi radians become 200 gon.
            retGon = rad * 180 / Math.PI * 10 / 9;

            return retGon;
        }

        /*
         * Quadrantenermittlung für Richtungswinkel
         * Quadrant 1: Punkt zwei steht obenrechts vom Punkt eins
         * Quadrant 2: Punkt zwei steht untenrechts vom Punkt eins
         * Quadrant 3: Punkt zwei steht untenlinks vom Punkt eins
         * Quadrant 4: Punkt zwei steht obenlinks vom Punkt eins        
         */
        private int identifyQuadrant(double deltaX, double deltaY)
        {
            // Points lying on an axis fall into quadrant 1, 2 or 4 because of the >= comparisons;
            // every real input matches a branch, so 0 is returned only for NaN.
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
    }
}
