/*
 * Holds a feature id with an X and a Y coordinate as plain read-write values.
 * CoordinatePairCalculator reads these values to compute distance and azimuth, then builds a new
 * pair for the spread point that keeps the same fid.
 */
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Gas.Functions
{
    public class CoordinatePair
    {
        #region Property
        private long _fid;
        private double _coordX;
        private double _coordY;

        public long fid
        {
            get { return _fid; }
            set { _fid = value; }
        }

        public double coordX
        {
            get { return _coordX; }
            set { _coordX = value; }
        }

        public double coordY
        {
            get { return _coordY; }
            set { _coordY = value; }
        }
        #endregion

        public CoordinatePair(long fid, double coordX, double coordY)
        {
            _fid = fid;
            _coordX = coordX;
            _coordY = coordY;
        }
    }
}
