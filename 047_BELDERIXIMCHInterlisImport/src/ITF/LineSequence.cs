/*
 * Builds a polyline as a start point followed by segments, each of which stores only the point it
 * reaches. A segment's start is therefore the previous segment's end, or the sequence start for
 * the first one. Both the end point and the reversed sequence are derived from that chaining.
 */
using System.Collections.Generic;
using System;

namespace BELDERIX.IM.CH.InterlisImport.ITF {
    public class LineSequence {
        private double[] startPointCoordinates;

        private List<LineSegment> lineSegments = new List<LineSegment>();

        public LineSequence(double[] startPointCoordinates) {
            this.startPointCoordinates = startPointCoordinates;
        }

        public double[] StartPointCoordinates {
            get { return startPointCoordinates; }
        }

        public List<LineSegment> LineSegments {
            get { return lineSegments; }
        }

        public double[] EndPointCoordinates {
            get {
                int lineSegmentCount = lineSegments.Count;
                // With no segments the sequence is a single point, so its end is its start.
                return lineSegmentCount == 0 ? startPointCoordinates : lineSegments[lineSegmentCount - 1].PointCoordinates;
            }
        }

        public void AddSegment(LineSegment segment) {
            lineSegments.Add(segment);
        }

        public LineSequence GetRevertedSequence() {
            // Walks the segments from last to first, and each new segment ends where the old one
            // began; e.g. start A with segments to B then C becomes start C with segments to B
            // then A.
            LineSequence revertedSequence = new LineSequence(this.EndPointCoordinates);
            for (int i = this.lineSegments.Count - 1; i >= 0; i--) {
                double[] startPointCoordinates = i == 0 ? this.startPointCoordinates : this.lineSegments[i - 1].PointCoordinates;
                LineSegment lineSegment = this.lineSegments[i];
                if (lineSegment is StraightSegment) {
                    revertedSequence.AddSegment(new StraightSegment(startPointCoordinates));
                } else if (lineSegment is ArcSegment) {
                    ArcSegment arcSegment = (ArcSegment)lineSegment;
                    // The arc's middle point is reused unchanged, because reversing the direction
                    // of travel does not move it.
                    revertedSequence.AddSegment(new ArcSegment(startPointCoordinates, arcSegment.MiddlePointCoordinates));
                } else {
                    throw new NotSupportedException();
                }
            }
            return revertedSequence;
        }
    }
}
