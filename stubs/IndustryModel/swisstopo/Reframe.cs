// Stand-in for swisstopo's REFRAME library (swisstopo.geodesy.reframe.Reframe): changes Swiss LV95
// coordinates to ETRF93 geographic ones with swisstopo's published approximate formulas (about 1 m).
using System;

namespace swisstopo.geodesy.reframe
{
    public class Reframe
    {
        public enum ProjectionChange
        {
            LV95ToETRF93Geographic,
        }

        /// <summary>
        /// Changes the coordinates in place: east/north/height in LV95 become longitude/latitude in
        /// degrees and the ellipsoidal height.
        /// </summary>
        public void ComputeGpsref(ref double east, ref double north, ref double height, ProjectionChange projectionChange)
        {
            if (projectionChange != ProjectionChange.LV95ToETRF93Geographic)
            {
                throw new NotSupportedException(projectionChange.ToString());
            }
            if (east < 2000000 || east > 3000000 || north < 1000000 || north > 1400000)
            {
                throw new ArgumentOutOfRangeException(nameof(east), "The point lies outside the LV95 area.");
            }
            var y = (east - 2600000) / 1000000;
            var x = (north - 1200000) / 1000000;
            var lambda = 2.6779094 + 4.728982 * y + 0.791484 * y * x + 0.1306 * y * x * x - 0.0436 * y * y * y;
            var phi = 16.9023892 + 3.238272 * x - 0.270978 * y * y - 0.002528 * x * x - 0.0447 * y * y * x - 0.0140 * x * x * x;
            height = height + 49.55 - 12.60 * y - 22.64 * x;
            east = lambda * 100 / 36;
            north = phi * 100 / 36;
        }
    }
}
