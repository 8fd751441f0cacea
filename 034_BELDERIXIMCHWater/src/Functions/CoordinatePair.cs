/*
 * Holds a feature id together with an X/Y coordinate pair; the constructor sets all three values,
 * and the public properties can change them later.
 */
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Water.Functions
{
    public class CoordinatePair
    {
        private long _fid;
        private double _coordX, _coordY;

        public long fid { get { return _fid; } set { _fid = value; } }
        public double coordX { get { return _coordX; } set { _coordX = value; } }
        public double coordY { get { return _coordY; } set { _coordY = value; } }

        public CoordinatePair(long fid, double coordX, double coordY)
        {
            this._fid = fid;
            this._coordX = coordX;
            this._coordY = coordY;
        }

    }
}
