/*
 * Turns lists of ITF line sequences into Autodesk Map IM line strings and polygons, in 2D or 3D.
 * The sequences are chains of straight and arc segments given as coordinate arrays. Both public
 * paths first run AssembleLineSequences, which links sequences whose endpoints lie within the
 * tolerance into chains by an exhaustive backtracking search. Line strings keep the chain with the
 * most segments and clean it up. Polygons close each nearly closed chain, cut self-touching loops
 * into separate rings, orient every ring by its signed area, and nest rings by containment, so
 * rings at even depth become shells and their direct children become holes. The tolerance and the
 * 2D/3D choice are fixed by the constructor and shared by every call.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.PlaneGeometry;
using Autodesk.Map.IM.SpaceGeometry;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Collections.Generic;
using EqualityComparers = Autodesk.Map.IM.Collections.Generic.EqualityComparers;
using Autodesk.Map.IM.Graphic.Exceptions;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator
{
    /// <summary>
    /// Instances keep no per-call state beyond the two fields set in the constructor; all working
    /// lists, maps and sets are created inside each call.
    /// </summary>
    public class GeometryCreator
    {
        /// <summary>
        /// Used for GetCleanedUp on every built line and, through ValueSquared, as the exclusive
        /// distance limit at which two endpoints count as touching in AreInTolerance.
        /// </summary>
        private Tolerance tolerance;

        /// <summary>
        /// Chooses between the Line3D/Polygon3D path and the Line2D/Polygon2D path when building
        /// rings and lines; endpoint matching is unaffected and compares every coordinate present
        /// in the arrays.
        /// </summary>
        private bool use3D;

        /// <summary>
        /// Rejects a null tolerance and any dimension count other than 2 or 3, so a constructed
        /// instance always has both fields set.
        /// </summary>
        public GeometryCreator(Tolerance tolerance, int dimensions)
        {
            if (tolerance == null)
            {
                throw new ArgumentNullException("tolerance");
            }
            this.tolerance = tolerance;
            switch (dimensions)
            {
                case 2:
                    use3D = false;
                    break;

                case 3:
                    use3D = true;
                    break;

                default:
                    throw new ArgumentOutOfRangeException("dimensions");
            }
        }

        /// <summary>
        /// Returns a single polygon: null when no ring survives, the only one when there is one,
        /// otherwise the one with the largest loop area, computed on its line string converted to
        /// 2D. Polygons whose area calculation throws InvalidGeometryException drop out of the
        /// comparison, so null is also returned when every one of them throws.
        /// </summary>
        public Polygon BuildPolygon(IList<ITF.LineSequence> lineSequences)
        {
            List<Polygon> polygons = BuildPolygons(lineSequences);
            if (polygons.Count == 0)
            {
                return null;
            }
            if (polygons.Count == 1)
            {
                return polygons[0];
            }
            // Starting at negative infinity lets the first polygon with a computable area win even
            // if that area is zero or negative.
            double maxArea = double.NegativeInfinity;
            Polygon polygonMaxArea = null;
            foreach (Polygon polygon in polygons)
            {
                try
                {
                    double currentArea = ((LineString)polygon).ToLine2D().CalculateLoopArea();
                    if (currentArea > maxArea)
                    {
                        maxArea = currentArea;
                        polygonMaxArea = polygon;
                    }
                }
                catch (Autodesk.Map.IM.PlaneGeometry.InvalidGeometryException)
                {
                }
            }
            return polygonMaxArea;
        }

        /// <summary>
        /// Builds shells with holes from unordered boundary pieces. Pieces are assembled into
        /// chains and chains become rings. Rings are oriented, and a containment graph is built
        /// from bounding boxes and point-in-polygon tests. Depths are assigned by a breadth-first
        /// walk, and each even-depth ring becomes a shell holding its direct odd-depth children as
        /// holes.
        /// </summary>
        public List<Polygon> BuildPolygons(IList<ITF.LineSequence> lineSequences)
        {
            if (lineSequences.Count == 0)
            {
                return new List<Polygon>();
            }
            List<ITF.LineSequence> assembledLineSequences = AssembleLineSequences(lineSequences);
            List<Polygon2D> polygonRings2D;
            // polygons and polygonRings2D are filled in step, so index i names the same ring in
            // both lists; every loop below relies on that pairing.
            List<Polygon> polygons = BuildPolygonRings(assembledLineSequences, out polygonRings2D);
            List<BoundingBox<Polygon2D>> boundingBoxes2D = new List<BoundingBox<Polygon2D>>(polygonRings2D.Count);
            List<GraphNode<Polygon, GraphPayload>> geometryToGraphNodeMap = new List<GraphNode<Polygon, GraphPayload>>(polygonRings2D.Count);
            for (int i = 0; i < polygonRings2D.Count; i++)
            {
                Polygon polygon = polygons[i];
                Polygon2D polygonRing2D = polygonRings2D[i];
                // A negative signed area marks the opposite winding. Both the 2D copy and the
                // output geometry are reversed, so all rings share one orientation before holes
                // are flipped again further down.
                if (polygonRing2D.CalculateArea() < 0.0)
                {
                    polygonRing2D = new Polygon2D(polygonRing2D.OuterRing.GetReversed());
                    polygonRings2D[i] = polygonRing2D;
                    ((LineString)polygon).Reverse();
                }
                // Boxes are cached once so the quadratic containment loop can reject most pairs by
                // a cheap box test before the exact ring test.
                boundingBoxes2D.Add(polygonRing2D.CalculateBoundingBox());
                geometryToGraphNodeMap.Add(new GraphNode<Polygon, GraphPayload>(polygon, new GraphPayload(i)));
            }
            // Containment is tested with a zero tolerance rather than the creator's tolerance.
            Tolerance intersectionTolerance = Tolerance.Create(0.0);
            // An edge i->j means ring j lies inside ring i. Ring j gets an edge from every ring
            // that encloses it, not only the nearest, so for nested rings A containing B
            // containing C the edges are A->B, A->C and B->C.
            for (int i = 0; i < polygons.Count; i++)
            {
                Polygon2D polygonRing2D = polygonRings2D[i];
                BoundingBox<Polygon2D> boundingBoxInner = boundingBoxes2D[i];
                for (int j = 0; j < polygons.Count; j++)
                {
                    if (i != j && boundingBoxInner.Includes(boundingBoxes2D[j]))
                    {
                        Polygon2D polygonRingCandidate = polygonRings2D[j];
                        if (polygonRing2D.IsInPolygon(polygonRingCandidate.OuterRing, intersectionTolerance))
                        {
                            geometryToGraphNodeMap[i].Children.Add(geometryToGraphNodeMap[j]);
                        }
                    }
                }
            }
            // Breadth-first walk seeded at level 0 with every ring that has children. Levels leave
            // the queue in non-decreasing order, and a ring reached several times keeps the last
            // level written, which is its longest containment path. In the A, B, C example, A and
            // B are seeded at 0. A enqueues B and C at 1, and B enqueues C at 1; later B's level-1
            // visit enqueues C at 2. Final levels are A 0, B 1, C 2. Rings with neither children
            // nor parent keep the 0 set by GraphPayload.
            Queue<KeyValuePair<GraphNode<Polygon, GraphPayload>, int>> queue = new Queue<KeyValuePair<GraphNode<Polygon, GraphPayload>, int>>();
            foreach (GraphNode<Polygon, GraphPayload> geometryToGraphNode in geometryToGraphNodeMap)
            {
                if (geometryToGraphNode.Children.Count > 0)
                {
                    queue.Enqueue(new KeyValuePair<GraphNode<Polygon, GraphPayload>, int>(geometryToGraphNode, 0));
                }
            }
            while (queue.Count > 0)
            {
                KeyValuePair<GraphNode<Polygon, GraphPayload>, int> currentLevelPair = queue.Dequeue();
                GraphNode<Polygon, GraphPayload> graphNode = currentLevelPair.Key;
                int level = currentLevelPair.Value;
                graphNode.Second.Level = level;
                foreach (GraphNode<Polygon, GraphPayload> child in graphNode.Children)
                {
                    queue.Enqueue(new KeyValuePair<GraphNode<Polygon, GraphPayload>, int>(child, level + 1));
                }
            }
            // Even levels are outer boundaries and odd levels are holes. Only children exactly one
            // level deeper become holes. In the example, A takes B as a hole and skips C at level
            // 2, B yields nothing because its level is odd, and C is returned as its own shell:
            // the result is [A with hole B, C].
            List<Polygon> finalPolygons = new List<Polygon>();
            // Reference equality keys the set on the hole object itself, not on its coordinates.
            Autodesk.Map.IM.Collections.Generic.HashSet<Polygon> deleteMarkers = new Autodesk.Map.IM.Collections.Generic.HashSet<Polygon>(EqualityComparers.ReferenceEqualityComparer<Polygon>.Instance);
            foreach (GraphNode<Polygon, GraphPayload> node in geometryToGraphNodeMap)
            {
                int nodeLevel = node.Second.Level;
                if ((nodeLevel & 1) == 0)
                {
                    Polygon shell = node.First;
                    foreach (GraphNode<Polygon, GraphPayload> child in node.Children)
                    {
                        if (child.Second.Level == nodeLevel + 1)
                        {
                            Polygon hole = child.First;
                            // Put returns true only on first insertion, so a hole is reversed to
                            // the winding opposite its shell and attached at most once.
                            if (deleteMarkers.Put(hole))
                            {
                                ((LineString)hole).Reverse();
                                shell.AddHoleUnsafe(hole);
                            }
                        }
                    }
                    finalPolygons.Add(shell);
                }
            }
            return finalPolygons;
        }

        /// <summary>
        /// Turns each assembled chain into one or more closed rings and returns them as output
        /// geometries. The out list rings2D holds matching 2D polygons, used for area, box and
        /// containment tests. Chains whose ends are neither identical nor within tolerance are
        /// skipped as open lines.
        /// </summary>
        private List<Polygon> BuildPolygonRings(List<ITF.LineSequence> sequences, out List<Polygon2D> rings2D)
        {
            List<Polygon> polygonRings = new List<Polygon>();
            rings2D = new List<Polygon2D>();
            foreach (ITF.LineSequence sequence in sequences)
            {
                double[] startPointCoordinates = sequence.StartPointCoordinates;
                double[] endPointCoordinates = sequence.EndPointCoordinates;
                // Exactly equal ends need nothing. Ends that are only within tolerance are closed
                // by a straight segment back to the start point, which modifies the assembled
                // sequence in place.
                if (!AreEqual(startPointCoordinates, endPointCoordinates))
                {
                    if (!AreInTolerance(startPointCoordinates, endPointCoordinates))
                    {
                        continue;
                    }
                    sequence.AddSegment(new ITF.StraightSegment(startPointCoordinates));
                }
                // Each sub-ring cut from a self-touching chain becomes its own ring. Rings that
                // clean up to null, or in 3D whose 2D projection keeps no segment, are dropped
                // from both lists together, keeping them paired.
                foreach (ITF.LineSequence subRingSequence in CutSubRings(sequence))
                {
                    if (use3D)
                    {
                        Line3D polygonRing = BuildLine3D(subRingSequence);
                        polygonRing = polygonRing.GetCleanedUp(tolerance);
                        if (polygonRing != null)
                        {
                            // The 2D projection serves only the orientation and containment tests
                            // in BuildPolygons; the output geometry keeps the 3D ring.
                            Line2D polygonRing2D = ConvertToLine2D(polygonRing);
                            if (polygonRing2D != null)
                            {
                                polygonRings.Add(GeomFactory.Default.BuildGeometry(new Polygon3D(polygonRing)));
                                rings2D.Add(new Polygon2D(polygonRing2D));
                            }
                        }
                    }
                    else
                    {
                        Line2D polygonRing2D = BuildLine2D(subRingSequence);
                        polygonRing2D = polygonRing2D.GetCleanedUp(tolerance);
                        if (polygonRing2D != null)
                        {
                            Polygon2D polygon2D = new Polygon2D(polygonRing2D);
                            polygonRings.Add(GeomFactory.Default.BuildGeometry(polygon2D));
                            rings2D.Add(polygon2D);
                        }
                    }
                }
            }
            return polygonRings;
        }

        /// <summary>
        /// Splits a closed chain at repeated vertices. The map records the index at which each
        /// vertex is first seen. When a vertex repeats, the segments between its two visits form a
        /// loop, which is copied into a new sequence and removed from lineSegments, and the scan
        /// resumes from the first visit. The returned list starts with the passed sequence, holding
        /// what remains. Example: vertices A,B,C,B,D and back to A (segments s0..s4). At j=3, B
        /// repeats with firstIndex 1, so B-&gt;C-&gt;B (s1,s2) becomes a sub-ring and the main ring
        /// is left as A-&gt;B-&gt;D-&gt;A.
        /// </summary>
        private List<ITF.LineSequence> CutSubRings(ITF.LineSequence sequence)
        {
            List<ITF.LineSequence> sequences = new List<ITF.LineSequence>();
            sequences.Add(sequence);
            HashMap<double[], int> coordinateIndexMap = new HashMap<double[], int>(sequence.LineSegments.Count, CoordinatesEqualityComparer.Instance);
            List<ITF.LineSegment> lineSegments = sequence.LineSegments;
            coordinateIndexMap.Add(sequence.StartPointCoordinates, 0);
            // Vertex j is the end point of segment j-1. The loop stops before the last segment's
            // end, the point closing back to the start, so that point is never reported as a
            // repeat.
            for (int j = 1; j < sequence.LineSegments.Count; j++)
            {
                double[] currentCoordinates = lineSegments[j - 1].PointCoordinates;
                // A true result means the vertex was new and is now recorded.
                if (coordinateIndexMap.Put(currentCoordinates, j))
                {
                    continue;
                }
                ITF.LineSequence subRingSequence = new ITF.LineSequence(currentCoordinates);
                int firstIndex = coordinateIndexMap[currentCoordinates];
                for (int m = firstIndex; m < j; m++)
                {
                    subRingSequence.AddSegment(lineSegments[m]);
                }
                sequences.Add(subRingSequence);
                // The loop's inner vertices leave the ring, and so the map.
                for (int m = firstIndex + 1; m < j; m++)
                {
                    coordinateIndexMap.Remove(lineSegments[m - 1].PointCoordinates);
                }
                // Setting j to firstIndex makes the loop's increment continue with the vertex that
                // now follows the repeated one; in the example, D at j=2.
                lineSegments.RemoveRange(firstIndex, j - firstIndex);
                j = firstIndex;
            }
            return sequences;
        }

        /// <summary>
        /// Projects a 3D line to 2D by dropping Z. Segments whose ends coincide after projection
        /// are omitted, and null is returned when none remain. Only straight segments are handled;
        /// any other segment type throws NotImplementedException.
        /// </summary>
        private static Line2D ConvertToLine2D(Line3D line)
        {
            List<LineSegment2D> lineParts2D = new List<LineSegment2D>();
            foreach (LineSegment3D segment3D in line)
            {
                if (segment3D is StraightSegment3D)
                {
                    Point2D start = new Point2D(segment3D.Start.X, segment3D.Start.Y);
                    Point2D end = new Point2D(segment3D.End.X, segment3D.End.Y);
                    if (!start.Equals(end))
                    {
                        lineParts2D.Add(new StraightSegment2D(start, end));
                    }
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
            if (lineParts2D.Count == 0)
            {
                return null;
            }
            return new Line2D(lineParts2D);
        }

        /// <summary>
        /// Assembles the pieces and keeps only the chain with the most segments; on a tie the
        /// earlier chain wins because the comparison is strict. All other chains are discarded.
        /// Returns null when assembly yields nothing.
        /// </summary>
        public LineString BuildLineString(IList<ITF.LineSequence> lineSequences, ref string warningMessage)
        {
            List<ITF.LineSequence> newLineSequences = AssembleLineSequences(lineSequences);
            if (newLineSequences.Count == 0)
            {
                return null;
            }
            ITF.LineSequence longestSequence = newLineSequences[0];
            if (newLineSequences.Count != 1)
            {
                for (int i = 1; i < newLineSequences.Count; i++)
                {
                    if (newLineSequences[i].LineSegments.Count > longestSequence.LineSegments.Count)
                    {
                        longestSequence = newLineSequences[i];
                    }
                }
            }
            return BuildLineString(longestSequence, ref warningMessage);
        }

        /// <summary>
        /// Builds the line in the configured dimension and cleans it with the tolerance. If cleanup
        /// throws or yields null, the uncleaned line is used instead and a warning is appended to
        /// warningMessage; += on a null string starts from empty text.
        /// </summary>
        private LineString BuildLineString(ITF.LineSequence sequence, ref string warningMessage)
        {
            if (use3D)
            {
                Line3D line = BuildLine3D(sequence);
                Line3D cleanedLine = null;
                try
                {
                    cleanedLine = line.GetCleanedUp(tolerance);
                }
                catch (Exception)
                {
                    cleanedLine = null;
                }
                if (cleanedLine == null && line != null)
                {
                    warningMessage += "Unable to clean up line, using original line from record";
                    return GeomFactory.Default.BuildGeometry(line);
                }
                if (cleanedLine == null && line == null)
                {
                    warningMessage += "Unable to create line";
                    return null;
                }
                return GeomFactory.Default.BuildGeometry(cleanedLine);
            }
            Line2D line2D = BuildLine2D(sequence);
            Line2D cleanedLine2D = null;
            try
            {
                cleanedLine2D = line2D.GetCleanedUp(tolerance);
            }
            catch (Exception)
            {
                cleanedLine2D = null;
            }
            if (cleanedLine2D == null && line2D != null)
            {
                warningMessage += "Unable to clean up line, using original line from record";
                return GeomFactory.Default.BuildGeometry(line2D);
            }
            if (cleanedLine2D == null && line2D == null)
            {
                warningMessage += "Unable to create line";
                return null;
            }
            return GeomFactory.Default.BuildGeometry(cleanedLine2D);
        }

        /// <summary>
        /// Walks the segments from the start point, each segment ending at its PointCoordinates,
        /// and uses only the first two coordinates. A segment ending on the previous kept point is
        /// skipped, and prevPt stays where it was.
        /// </summary>
        private static Line2D BuildLine2D(ITF.LineSequence sequence)
        {
            List<LineSegment2D> lineParts2D = new List<LineSegment2D>(sequence.LineSegments.Count);
            Point2D prevPt = ConvertToPoint2D(sequence.StartPointCoordinates);
            foreach (ITF.LineSegment segment in sequence.LineSegments)
            {
                Point2D pt = ConvertToPoint2D(segment.PointCoordinates);
                if (pt.Equals(prevPt))
                {
                    continue;
                }
                if (segment is ITF.StraightSegment)
                {
                    lineParts2D.Add(new StraightSegment2D(prevPt, pt));
                }
                else if (segment is ITF.ArcSegment)
                {
                    // An arc is stored as a middle point and an end point. If the vector
                    // start->middle equals middle->end, the middle is the exact midpoint of a
                    // straight run, e.g. (0,0),(1,1),(2,2), and a straight segment replaces the
                    // arc.
                    Point2D middlePt = ConvertToPoint2D(((ITF.ArcSegment)segment).MiddlePointCoordinates);
                    try
                    {
                        if (new Vector2D(prevPt, middlePt).Equals(new Vector2D(middlePt, pt)))
                        {
                            lineParts2D.Add(new StraightSegment2D(prevPt, pt));
                        }
                        else
                        {
                            lineParts2D.Add(new ArcSegment2D(prevPt, middlePt, pt));
                        }
                    }
                    catch (PointsCollinearException)
                    {
                        // Collinear points that are not an exact midpoint also become one straight
                        // segment.
                        lineParts2D.Add(new StraightSegment2D(prevPt, pt));
                    }
                    catch (PointsEqualException)
                    {
                        // Start and end differ here, so the equal pair involves the middle point.
                        // The arc becomes up to two straight pieces without the zero-length one;
                        // e.g. a middle equal to the start yields only middle->end.
                        if (!prevPt.Equals(middlePt))
                        {
                            lineParts2D.Add(new StraightSegment2D(prevPt, middlePt));
                        }
                        if (!middlePt.Equals(pt))
                        {
                            lineParts2D.Add(new StraightSegment2D(middlePt, pt));
                        }
                    }
                }
                else
                {
                    throw new NotImplementedException();
                }
                prevPt = pt;
            }
            return new Line2D(lineParts2D);
        }

        private static Point2D ConvertToPoint2D(double[] coordinates)
        {
            return new Point2D(coordinates[0], coordinates[1]);
        }

        /// <summary>
        /// Same walk as BuildLine2D but in 3D. Arcs are not fitted: each arc becomes two straight
        /// chords through its middle point, so lines built here consist of straight segments only.
        /// </summary>
        private static Line3D BuildLine3D(ITF.LineSequence sequence)
        {
            List<LineSegment3D> lineParts3D = new List<LineSegment3D>(sequence.LineSegments.Count);
            Point3D prevPt = ConvertToPoint3D(sequence.StartPointCoordinates);
            foreach (ITF.LineSegment segment in sequence.LineSegments)
            {
                Point3D pt = ConvertToPoint3D(segment.PointCoordinates);
                if (pt.Equals(prevPt))
                {
                    continue;
                }
                if (segment is ITF.StraightSegment)
                {
                    lineParts3D.Add(new StraightSegment3D(prevPt, pt));
                }
                else if (segment is ITF.ArcSegment)
                {
                    Point3D middlePt = ConvertToPoint3D(((ITF.ArcSegment)segment).MiddlePointCoordinates);
                    lineParts3D.Add(new StraightSegment3D(prevPt, middlePt));
                    lineParts3D.Add(new StraightSegment3D(middlePt, pt));
                }
                else
                {
                    throw new NotImplementedException();
                }
                prevPt = pt;
            }
            return new Line3D(lineParts3D);
        }

        /// <summary>
        /// Arrays of length 2 get Z = 0; any other length reads the third element as Z.
        /// </summary>
        private static Point3D ConvertToPoint3D(double[] coordinates)
        {
            if (coordinates.Length != 2)
            {
                return new Point3D(coordinates[0], coordinates[1], coordinates[2]);
            }
            return new Point3D(coordinates[0], coordinates[1], 0.0);
        }

        /// <summary>
        /// With fewer than two inputs the non-null ones are returned unchanged. Otherwise the
        /// endpoint match map is built once and chains are grown in rounds. Each round finds the
        /// longest chain through one available index, builds the joined sequence and removes its
        /// members from available. Rounds repeat until every non-null input has been used once.
        /// </summary>
        public List<ITF.LineSequence> AssembleLineSequences(IList<ITF.LineSequence> lineSequences)
        {
            List<ITF.LineSequence> assembled = new List<ITF.LineSequence>();
            if (lineSequences.Count < 2)
            {
                foreach (ITF.LineSequence sequence in lineSequences)
                {
                    if (sequence != null)
                    {
                        assembled.Add(sequence);
                    }
                }
                return assembled;
            }
            MultiHashMap<LineSequenceRelation, LineSequenceRelation, Autodesk.Map.IM.Collections.Generic.HashSet<LineSequenceRelation>> matches = MatchStartEndPoints(lineSequences);
            Autodesk.Map.IM.Collections.Generic.HashSet<int> available = new Autodesk.Map.IM.Collections.Generic.HashSet<int>(EqualityComparers.Int32EqualityComparer.Instance);
            for (int j = 0; j < lineSequences.Count; j++)
            {
                if (lineSequences[j] != null)
                {
                    available.Add(j);
                }
            }
            do
            {
                int startIndex = -1;
                // Takes whichever index the set enumerates first; which one that is depends on the
                // set's enumeration order.
                foreach (int availableIndex in available)
                {
                    startIndex = availableIndex;
                    break;
                }
                List<LineSequenceRelation> relations = FindLongestSequence(startIndex, available, matches);
                ITF.LineSequence newLineSequence = BuildLineSequenceAndUpdateAvailable(relations, lineSequences, available);
                assembled.Add(newLineSequence);
            }
            while (!(available.Count == 0));
            return assembled;
        }

        /// <summary>
        /// Compares every pair of non-null sequences on all four endpoint combinations and records
        /// each touching pair in both directions. (true, i) names the start of sequence i and
        /// (false, i) its end, so the map answers which endpoints of other sequences touch a given
        /// endpoint. A sequence's own start and end are never matched to each other. Example: if
        /// the end of 0 touches the start of 2, the map gets (false,0)-&gt;(true,2) and
        /// (true,2)-&gt;(false,0).
        /// </summary>
        private MultiHashMap<LineSequenceRelation, LineSequenceRelation, Autodesk.Map.IM.Collections.Generic.HashSet<LineSequenceRelation>> MatchStartEndPoints(IList<ITF.LineSequence> sequences)
        {
            MultiHashMap<LineSequenceRelation, LineSequenceRelation, Autodesk.Map.IM.Collections.Generic.HashSet<LineSequenceRelation>> map = new MultiHashMap<LineSequenceRelation, LineSequenceRelation, Autodesk.Map.IM.Collections.Generic.HashSet<LineSequenceRelation>>(EqualityComparers.EquatableEqualityComparer<LineSequenceRelation>.Instance, ContainerManipulators.HashSetManipulator<LineSequenceRelation>.Instance, EqualityComparers.EquatableEqualityComparer<LineSequenceRelation>.Instance);
            for (int i = 0; i < sequences.Count - 1; i++)
            {
                ITF.LineSequence seq1 = sequences[i];
                if (seq1 == null)
                {
                    continue;
                }
                for (int j = i + 1; j < sequences.Count; j++)
                {
                    ITF.LineSequence seq2 = sequences[j];
                    if (seq2 == null)
                    {
                        continue;
                    }
                    if (AreInTolerance(seq1.StartPointCoordinates, seq2.StartPointCoordinates))
                    {
                        map.AddValue(new LineSequenceRelation(relationToStart: true, i), new LineSequenceRelation(relationToStart: true, j));
                        map.AddValue(new LineSequenceRelation(relationToStart: true, j), new LineSequenceRelation(relationToStart: true, i));
                    }
                    if (AreInTolerance(seq1.StartPointCoordinates, seq2.EndPointCoordinates))
                    {
                        map.AddValue(new LineSequenceRelation(relationToStart: true, i), new LineSequenceRelation(relationToStart: false, j));
                        map.AddValue(new LineSequenceRelation(relationToStart: false, j), new LineSequenceRelation(relationToStart: true, i));
                    }
                    if (AreInTolerance(seq1.EndPointCoordinates, seq2.StartPointCoordinates))
                    {
                        map.AddValue(new LineSequenceRelation(relationToStart: false, i), new LineSequenceRelation(relationToStart: true, j));
                        map.AddValue(new LineSequenceRelation(relationToStart: true, j), new LineSequenceRelation(relationToStart: false, i));
                    }
                    if (AreInTolerance(seq1.EndPointCoordinates, seq2.EndPointCoordinates))
                    {
                        map.AddValue(new LineSequenceRelation(relationToStart: false, i), new LineSequenceRelation(relationToStart: false, j));
                        map.AddValue(new LineSequenceRelation(relationToStart: false, j), new LineSequenceRelation(relationToStart: false, i));
                    }
                }
            }
            return map;
        }

        /// <summary>
        /// Endpoints with different coordinate counts never match. The squared distance over all
        /// coordinates, Z included for 3D arrays, is compared strictly against
        /// tolerance.ValueSquared, so no square root is needed. E.g. (0,0) and (3,4) give 25 and
        /// match only if ValueSquared exceeds 25.
        /// </summary>
        private bool AreInTolerance(double[] firstCoordinates, double[] secondCoordinates)
        {
            int dim = firstCoordinates.Length;
            if (secondCoordinates.Length != dim)
            {
                return false;
            }
            double squaredDistance = 0.0;
            for (int i = 0; i < dim; i++)
            {
                double delta = firstCoordinates[i] - secondCoordinates[i];
                squaredDistance += delta * delta;
            }
            return squaredDistance < tolerance.ValueSquared;
        }

        /// <summary>
        /// Grows the longest chain containing startIndex, then normalises it. startIndex is held
        /// out of available during the search so it cannot be attached to itself. It is put back
        /// afterwards because BuildLineSequenceAndUpdateAvailable removes every chain member.
        /// </summary>
        private List<LineSequenceRelation> FindLongestSequence(int startIndex, Autodesk.Map.IM.Collections.Generic.HashSet<int> available, MultiHashMap<LineSequenceRelation, LineSequenceRelation, Autodesk.Map.IM.Collections.Generic.HashSet<LineSequenceRelation>> matches)
        {
            List<LineSequenceRelation> nullList = new List<LineSequenceRelation>();
            List<LineSequenceRelation> seedList = new List<LineSequenceRelation>();
            available.Delete(startIndex);
            // The seed puts the start sequence in its stored direction; the search attaches pieces
            // in front of its start point and after its end point.
            seedList.Add(new LineSequenceRelation(relationToStart: true, startIndex));
            List<LineSequenceRelation> relations = RecurseFindLongestSequence(startIndex, startIndex, available, matches, nullList, seedList);
            available.Add(startIndex);
            int falseRelationCount = 0;
            foreach (LineSequenceRelation relation in relations)
            {
                if (!relation.RelationToStart)
                {
                    falseRelationCount++;
                }
            }
            // If more than half the members would be walked reversed, the whole chain is turned
            // around: order reversed and every direction flipped, giving the same path walked the
            // other way. Example: 3 members with 2 reversed gives 2 > 1, and after flipping only
            // one is reversed.
            if (falseRelationCount > relations.Count >> 1)
            {
                List<LineSequenceRelation> reverted = new List<LineSequenceRelation>(relations.Count);
                for (int j = relations.Count - 1; j >= 0; j--)
                {
                    LineSequenceRelation relation = relations[j];
                    reverted.Add(new LineSequenceRelation(!relation.RelationToStart, relation.LineSequenceIndex));
                }
                relations = reverted;
            }
            // The first relation names the chain's entry endpoint and the flipped last relation
            // its exit endpoint; if these touch in the match map, the chain is closed. A closed
            // chain is rotated so the member with the smallest sequence index comes first, e.g.
            // [3,1,2] becomes [1,2,3], with directions kept.
            if (relations.Count > 1)
            {
                LineSequenceRelation lastRelation = relations[relations.Count - 1];
                lastRelation = new LineSequenceRelation(!lastRelation.RelationToStart, lastRelation.LineSequenceIndex);
                if (matches.ContainsValue(relations[0], lastRelation))
                {
                    int firstRelationIndexInList = 0;
                    int indexOfFirstRelation = relations[0].LineSequenceIndex;
                    for (int i = 1; i < relations.Count; i++)
                    {
                        int lsIndex = relations[i].LineSequenceIndex;
                        if (lsIndex < indexOfFirstRelation)
                        {
                            firstRelationIndexInList = i;
                            indexOfFirstRelation = lsIndex;
                        }
                    }
                    if (firstRelationIndexInList != 0)
                    {
                        List<LineSequenceRelation> revertedList = new List<LineSequenceRelation>();
                        for (int k = firstRelationIndexInList; k < relations.Count; k++)
                        {
                            revertedList.Add(relations[k]);
                        }
                        for (int j = 0; j < firstRelationIndexInList; j++)
                        {
                            revertedList.Add(relations[j]);
                        }
                        relations = revertedList;
                    }
                }
            }
            return relations;
        }

        /// <summary>
        /// Exhaustive backtracking search. backward holds sequences attached in front of the chain,
        /// outermost last; forward holds the seed followed by sequences attached after it. startKey
        /// and endKey are the free endpoints: the flip of the last attached relation, because a
        /// relation names the endpoint that touched the chain while the other end stays open.
        /// Candidates are matches of these keys still in available.
        /// </summary>
        private List<LineSequenceRelation> RecurseFindLongestSequence(int startIndex, int endIndex, Autodesk.Map.IM.Collections.Generic.HashSet<int> available, MultiHashMap<LineSequenceRelation, LineSequenceRelation, Autodesk.Map.IM.Collections.Generic.HashSet<LineSequenceRelation>> matches, List<LineSequenceRelation> backward, List<LineSequenceRelation> forward)
        {
            List<LineSequenceRelation> matchesForStart = new List<LineSequenceRelation>();
            LineSequenceRelation startKey = backward.Count > 0 ? new LineSequenceRelation(!backward[backward.Count - 1].RelationToStart, backward[backward.Count - 1].LineSequenceIndex) : new LineSequenceRelation(relationToStart: true, startIndex);
            LineSequenceRelation endKey = forward.Count > 0 ? new LineSequenceRelation(!forward[forward.Count - 1].RelationToStart, forward[forward.Count - 1].LineSequenceIndex) : new LineSequenceRelation(relationToStart: false, endIndex);
            if (matches.TryGetValue(startKey, out var matchesFromMap))
            {
                foreach (LineSequenceRelation relation in matchesFromMap)
                {
                    if (available.Contains(relation.LineSequenceIndex))
                    {
                        matchesForStart.Add(relation);
                    }
                }
            }
            List<LineSequenceRelation> matchesForEnd = new List<LineSequenceRelation>();
            if (matches.TryGetValue(endKey, out matchesFromMap))
            {
                foreach (LineSequenceRelation endMatch in matchesFromMap)
                {
                    if (available.Contains(endMatch.LineSequenceIndex))
                    {
                        matchesForEnd.Add(endMatch);
                    }
                }
            }
            // Neither end can grow, so the chain is returned as a new list. backward is read
            // outermost first with directions flipped, because a sequence attached by its start,
            // (true, k), is walked ending at that start. Example: backward [(true,5)], forward
            // [(true,0),(false,3)] gives [(false,5),(true,0),(false,3)].
            if (matchesForStart.Count == 0 && matchesForEnd.Count == 0)
            {
                List<LineSequenceRelation> returnList = new List<LineSequenceRelation>();
                for (int j = backward.Count - 1; j >= 0; j--)
                {
                    LineSequenceRelation relation = backward[j];
                    returnList.Add(new LineSequenceRelation(!relation.RelationToStart, relation.LineSequenceIndex));
                }
                for (int k = 0; k < forward.Count; k++)
                {
                    returnList.Add(forward[k]);
                }
                return returnList;
            }
            // The default relation (value 0) stands for leaving that end unchanged, so extending
            // the front, the end or both is tried. Two sentinels share index -1 and are skipped
            // below, so each recursive call attaches at least one sequence and the recursion ends.
            // Since at least one real candidate exists here, resultList is always set.
            matchesForStart.Add(default(LineSequenceRelation));
            matchesForEnd.Add(default(LineSequenceRelation));
            List<LineSequenceRelation> resultList = null;
            foreach (LineSequenceRelation startMatch in matchesForStart)
            {
                int startIndexToUse;
                if (startMatch.IsNullRelation)
                {
                    startIndexToUse = startIndex;
                }
                else
                {
                    startIndexToUse = startMatch.LineSequenceIndex;
                    available.Delete(startIndexToUse);
                    backward.Add(startMatch);
                }
                foreach (LineSequenceRelation endMatch in matchesForEnd)
                {
                    // Also keeps one sequence from being attached to both ends in the same step.
                    if (endMatch.LineSequenceIndex == startMatch.LineSequenceIndex)
                    {
                        continue;
                    }
                    int matchingEndIndex;
                    if (endMatch.IsNullRelation)
                    {
                        matchingEndIndex = endIndex;
                    }
                    else
                    {
                        matchingEndIndex = endMatch.LineSequenceIndex;
                        available.Delete(matchingEndIndex);
                        forward.Add(endMatch);
                    }
                    // Leaf results are new lists, so they stay valid after backward and forward
                    // are restored. A longer chain wins; at equal length the one with higher
                    // direction consistency wins.
                    List<LineSequenceRelation> currentList = RecurseFindLongestSequence(startIndexToUse, matchingEndIndex, available, matches, backward, forward);
                    if (resultList == null || currentList.Count > resultList.Count || (currentList.Count == resultList.Count && RelDirConsistency(currentList) > RelDirConsistency(resultList)))
                    {
                        resultList = currentList;
                    }

                    // Each attachment is undone after its branch, restoring forward, backward and
                    // available to the state this call received.
                    if (endMatch.IsNullRelation)
                        continue;

                    forward.RemoveAt(forward.Count - 1);
                    available.Add(matchingEndIndex);
                }
                if (!startMatch.IsNullRelation)
                {
                    backward.RemoveAt(backward.Count - 1);
                    available.Add(startIndexToUse);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Share of members walked in the majority direction. [T,F,T,T] gives 3/4 = 0.75, [T,F]
        /// gives 0.5 and all-equal gives 1.0; an empty list gives 0.
        /// </summary>
        private double RelDirConsistency(List<LineSequenceRelation> list)
        {
            int consistencyCount = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].RelationToStart)
                {
                    consistencyCount++;
                }
            }
            consistencyCount = Math.Max(consistencyCount, list.Count - consistencyCount);
            if (list.Count > 0)
            {
                return (double)consistencyCount / (double)list.Count;
            }
            return 0.0;
        }

        /// <summary>
        /// Concatenates the chain's sequences into one new sequence starting at the entry endpoint
        /// of the first relation. Members whose relation is false are reversed, and every member is
        /// removed from available.
        /// </summary>
        private ITF.LineSequence BuildLineSequenceAndUpdateAvailable(List<LineSequenceRelation> relations, IList<ITF.LineSequence> sequences, Autodesk.Map.IM.Collections.Generic.HashSet<int> available)
        {
            LineSequenceRelation relation = relations[0];
            ITF.LineSequence sequence = new ITF.LineSequence(relation.RelationToStart ? sequences[relation.LineSequenceIndex].StartPointCoordinates : sequences[relation.LineSequenceIndex].EndPointCoordinates);
            foreach (LineSequenceRelation currentRelation in relations)
            {
                available.Delete(currentRelation.LineSequenceIndex);
                ITF.LineSequence rightSequence = sequences[currentRelation.LineSequenceIndex];
                if (!currentRelation.RelationToStart)
                {
                    rightSequence = rightSequence.GetRevertedSequence();
                }
                // Neighbouring ends were matched within tolerance, not exactly, so a short
                // straight connector is inserted when the points differ.
                if (!AreEqual(sequence.EndPointCoordinates, rightSequence.StartPointCoordinates))
                {
                    sequence.AddSegment(new ITF.StraightSegment(rightSequence.StartPointCoordinates));
                }
                foreach (ITF.LineSegment newSegment in rightSequence.LineSegments)
                {
                    // double[].Equals is reference equality, so only a segment whose coordinate
                    // array is the same instance as the current end point is left out; equal
                    // values held in separate arrays are appended.
                    if (newSegment.PointCoordinates.Equals(sequence.EndPointCoordinates))
                    {
                        if (newSegment == null && !(newSegment is ITF.ArcSegment))
                        {
                            throw new InvalidOperationException();
                        }
                    }
                    else
                    {
                        sequence.AddSegment(newSegment);
                    }
                }
            }
            return sequence;
        }

        /// <summary>
        /// Exact component-wise comparison with no tolerance; arrays of different length are
        /// unequal.
        /// </summary>
        private static bool AreEqual(double[] firstCoordinates, double[] secondCoordinates)
        {
            int dim = firstCoordinates.Length;
            if (secondCoordinates.Length != dim)
            {
                return false;
            }
            for (int i = 0; i < dim; i++)
            {
                if (firstCoordinates[i] != secondCoordinates[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Packs a sequence index and an endpoint into one int: (true, i) is i + 1 and (false, i)
        /// is -(i + 1). Example: (false, 2) is -3, read back as index 2 with RelationToStart false.
        /// The default value 0 is the null relation: IsNullRelation is true, LineSequenceIndex is
        /// -1 and RelationToStart is true. In the match map a relation names an endpoint; in a
        /// chain, true means walked in stored direction.
        /// </summary>
        private struct LineSequenceRelation : IEquatable<LineSequenceRelation>
        {
            private int value;

            public bool RelationToStart => value >= 0;

            public int LineSequenceIndex
            {
                get
                {
                    if (value < 0)
                    {
                        return -value - 1;
                    }
                    return value - 1;
                }
            }

            public bool IsNullRelation => value == 0;

            public LineSequenceRelation(bool relationToStart, int lineSequenceIndex)
            {
                value = (relationToStart ? (lineSequenceIndex + 1) : (-(lineSequenceIndex + 1)));
            }

            public override bool Equals(object obj)
            {
                if (obj is LineSequenceRelation)
                {
                    return Equals((LineSequenceRelation)obj);
                }
                return false;
            }

            public bool Equals(LineSequenceRelation other)
            {
                return value == other.value;
            }

            /// <summary>
            /// The packed value is distinct for every relation, so it serves directly as the hash.
            /// </summary>
            public override int GetHashCode()
            {
                return value;
            }
        }

        /// <summary>
        /// Exact coordinate comparer keying the vertex map in CutSubRings.
        /// </summary>
        private class CoordinatesEqualityComparer : IEqualityComparer<double[]>
        {
            public static CoordinatesEqualityComparer Instance = new CoordinatesEqualityComparer();

            private CoordinatesEqualityComparer()
            {
            }

            public bool Equals(double[] x, double[] y)
            {
                if (x == null)
                {
                    return y == null;
                }
                if (y == null)
                {
                    return false;
                }
                return AreEqual(x, y);
            }

            /// <summary>
            /// Hashes only the first two coordinates, so arrays must hold at least two. The X hash
            /// is rotated by 16 bits before XOR with Y, so swapped points like (1,2) and (2,1)
            /// usually hash differently. Points differing only in Z share a hash, and Equals still
            /// tells them apart.
            /// </summary>
            public int GetHashCode(double[] obj)
            {
                if (obj == null)
                {
                    return 0;
                }
                uint hashCode = (uint)obj[0].GetHashCode();
                hashCode = (hashCode << 16) | (hashCode >> 16);
                hashCode ^= (uint)obj[1].GetHashCode();
                return (int)hashCode;
            }
        }

        /// <summary>
        /// Per-ring data in the containment graph: Level is the nesting depth written by the
        /// breadth-first walk in BuildPolygons, and Index is the ring's position in the paired ring
        /// lists.
        /// </summary>
        private class GraphPayload
        {
            public int Level;

            public int Index;

            public GraphPayload(int index)
            {
                Level = 0;
                Index = index;
            }
        }
    }
}
