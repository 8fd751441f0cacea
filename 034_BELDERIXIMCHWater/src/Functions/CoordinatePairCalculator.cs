using System;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Water.Functions
{
    /// <summary>
    /// Moves PointToSpread along the line from PointOfOrigin so that it ends up SpreadSpacing
    /// farther away than before. Example: origin (0,0), point (3,4), spacing 2 gives distance 5,
    /// spread distance 7 and new location (4.2, 5.6).
    /// </summary>
    public class CoordinatePairCalculator
    {      
        private CoordinatePair _PointOfOrigin; // Coordinates of the Point of Origin
        private CoordinatePair _PointToSpread; // Coordinates of the Point that should be spread
        private CoordinatePair _PoNewLocation; // Coordinates of the new location of the Point of Origin
        private double _Distance; // Distance between Point of Origin and Point that should be spread in
                                 // the same unit as the coordinates (mostly meter)
        private double _SpreadDistance; // Distance by which the Point to spread will be spread in
                                       // the same unit as the coordinates (mostly meter)
        private double _SpreadSpacing; // their must be a spreading factor/distance, which could be entered
        private double _Azimuth; // calculation of Azimuth in radiant
        private bool _isCalcOk; // flag, to check if all calculations were processed ok or not

        public CoordinatePair PointOfOrigin { get { return _PointOfOrigin; } set { _PointOfOrigin = value; } }
        public CoordinatePair PointToSpread { get { return _PointToSpread; } set { _PointToSpread = value; } }
        public CoordinatePair PoNewLocation { get { return _PoNewLocation; } set { _PoNewLocation = value; } }
        public double Distance { get { return _Distance; } }
        public double SpreadDistance { get { return _SpreadDistance; } }
        public double SpreadDist { get { return _SpreadSpacing; } set { _SpreadSpacing = value; } }
        public double Azimuth { get { return _Azimuth; } }
        public bool isCalcOk { get { return _isCalcOk; } }

        /* 
         * Constructor of CoordinatePairCalculator
         * This Constructor parameter:
         *  -- PointOfOrigin
         *  -- PointToSpread
         *  -- SpreadSpacing
         */
        public CoordinatePairCalculator(CoordinatePair _PointOfOrigin, CoordinatePair _PointToSpread, double _SpreadSpacing)
        {
            this._PointOfOrigin = _PointOfOrigin;
            this._PointToSpread = _PointToSpread;
            this._SpreadSpacing = _SpreadSpacing;
            this._isCalcOk = false;

            // Distance must be set before SpreadDistance is derived from it, and all three values
            // must be set before the new position is computed.
            this.calculateDistance();
            this._SpreadDistance = this._Distance + this._SpreadSpacing;
            this.calculateAzimuth();

            this.calculateNewPosition();
        }


        /// <summary>
        /// The result keeps the fid of PointToSpread. If both points coincide, Atan2(0,0) is 0, so
        /// the point is placed SpreadSpacing along the positive X axis.
        /// </summary>
        public void calculateNewPosition()
        {
            long fid = 0;
            double coordX = 0, coordY = 0;
            fid = this._PointToSpread.fid;
            coordX = this._PointOfOrigin.coordX + (this._SpreadDistance * Math.Cos(this._Azimuth));
            coordY = this._PointOfOrigin.coordY + (this._SpreadDistance * Math.Sin(this._Azimuth));
            this._PoNewLocation = new CoordinatePair(fid, coordX, coordY);
            this._isCalcOk = true;
        }

        private void calculateDistance()
        {
            double deltaX;
            double deltaY;
            deltaX = this._PointToSpread.coordX - this._PointOfOrigin.coordX;
            deltaY = this._PointToSpread.coordY - this._PointOfOrigin.coordY;

            this._Distance = Math.Sqrt(Math.Pow(deltaX, 2) + Math.Pow(deltaY, 2));
        }

        /// <summary>
        /// Atan2 returns a math angle measured counterclockwise from the X axis in the range -pi to
        /// pi, not a north-based bearing. This matches the Cos for X and Sin for Y used in
        /// calculateNewPosition.
        /// </summary>
        private void calculateAzimuth()
        {
            double deltaX;
            double deltaY;
            deltaX = this._PointToSpread.coordX - this._PointOfOrigin.coordX;
            deltaY = this._PointToSpread.coordY - this._PointOfOrigin.coordY;
            // Angular in rad 
            double azimuth = Math.Atan2(deltaY, deltaX);
            
            this._Azimuth = azimuth;
        }

        #region Helper
        /// <summary>
        /// Example: pi rad gives 200 gon.
        /// </summary>
        private double convertRadToGon(double rad)
        {
            return rad * (200/Math.PI);
        }

        private int identifyQuadrant(double deltaX, double deltaY)
        {
            if(deltaX >= 0 && deltaY >= 0)
            {
                return 1; // x and y are positive
            }
            if(deltaX >= 0 && deltaY < 0)
            {
                return 2; // only y are negative
            }
            if(deltaX < 0 && deltaY < 0)
            {
                return 3; // x and y are negative
            }
            if(deltaX < 0 && deltaY >= 0)
            {
                return 4; // only x are negative
            }

            return 0; // all flags are false (the worst case!)
        }
        #endregion

    }
}
