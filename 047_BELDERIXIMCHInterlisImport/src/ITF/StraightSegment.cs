namespace BELDERIX.IM.CH.InterlisImport.ITF {
    /// <summary>
    /// Straight line from the previous point to this end point.
    /// </summary>
    public class StraightSegment : LineSegment {
        public StraightSegment(double[] pointCoordinates) : base(pointCoordinates) { }
    }
}
