/*
 * Extends a line segment with a second coordinate array for a middle point, while the inherited
 * coordinates remain the point the segment ends at.
 */
namespace BELDERIX.IM.CH.InterlisImport.ITF {
    public class ArcSegment : LineSegment {
        private double[] middlePointCoordinates;

        public ArcSegment(double[] linePointCoordinates, double[] middlePointCoordinates) : base(linePointCoordinates) {
            this.middlePointCoordinates = middlePointCoordinates;
        }

        public double[] MiddlePointCoordinates {
            get { return middlePointCoordinates; }
        }
    }
}
