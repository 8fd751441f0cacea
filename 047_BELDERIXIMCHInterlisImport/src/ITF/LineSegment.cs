/*
 * Abstract base for the segments of a line sequence; each segment holds only the coordinates of
 * the point it reaches.
 */
namespace BELDERIX.IM.CH.InterlisImport.ITF {
    public abstract class LineSegment {
        private double[] pointCoordinates;

        public LineSegment(double[] pointCoordinates) {
            this.pointCoordinates = pointCoordinates;
        }

        public double[] PointCoordinates {
            get { return pointCoordinates; }
        }
    }
}
