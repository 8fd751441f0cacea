/*
 * Holds a feature FID together with an X/Y coordinate and formats the pair as display text in a
 * fixed number format that does not depend on the current culture.
 */
using System.Globalization;

namespace BELDERIX.IM.API.CoordHelper {
    public class CoordinatePair {
        private long fid;
        private double coordX;
        private double coordY;

        public long Fid { get { return fid; } set { fid = value; } }
        public double CoordX { get { return coordX; } set { coordX = value; } }
        public double CoordY { get { return coordY; } set { coordY = value; } }

        public CoordinatePair(long fid, double coordX, double coordY) {
            this.fid = fid;
            this.coordX = coordX;
            this.coordY = coordY;
        }

        /// <summary>
        /// Returns the Coordinates from this Coordinatepair Object
        /// </summary>
        /// <returns></returns>
        public string DisplayFormatedGeometrie() {
            // Each value gets three decimals, groups of three digits and "." as the decimal mark.
            // For example, 1234567.5 and 250 give "1’234’567.500 / 250.000".
            return coordX.ToString("N", NumberFormatHelper.ThousandSeparatedDecimalThreeDigits) + " / " + coordY.ToString("N", NumberFormatHelper.ThousandSeparatedDecimalThreeDigits);
        }
    }

    internal static class NumberFormatHelper {
        internal static NumberFormatInfo ThousandSeparatedDecimalThreeDigits { get; private set; }

        static NumberFormatHelper() {
            // The format is built once in the static constructor and shared by all pairs.
            ThousandSeparatedDecimalThreeDigits = new NumberFormatInfo {
                NumberDecimalDigits = 3,
                NumberGroupSeparator = "’",
                NumberDecimalSeparator = "."
            };
        }
    }
}
