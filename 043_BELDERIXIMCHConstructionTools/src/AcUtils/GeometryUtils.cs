/*
 * Locates one segment of an Autodesk Map LineString or Polygon from a pair of vertex indices or
 * coordinates, describes it as a SelectedSegment, and rebuilds geometry from it. The
 * GetSelectSegment overloads use each vertex's Interpretation to find the straight piece or
 * three-vertex arc that the vertex belongs to, and they record the segment's start and end vertex
 * indices. The point overloads first map coordinates to indices through FindLinePoint, and the
 * polygon overloads first pick the outer ring or a hole. The recorded indices are then passed to
 * StraightenLineStringSegment or ReplaceLineStringSegment to rewrite that stretch of the line, or
 * CreateLineString builds the segment on its own. Each builder returns null when an exception
 * occurs or when validation against the shared TOLERANCE fails.
 */
using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Math;

namespace BELDERIX.IM.CH.ConstructionTools.AcUtils
{
    /// <summary>
    /// Holds only static helpers; the only shared state is the two static fields at the end.
    /// </summary>
    class GeometryUtils
    {
        #region Methods

        /// <summary>
        /// Only the smaller of the two indices is used, so argument order does not matter and the
        /// larger index is not read again. The arc cases read one or two vertices before or after
        /// that index, so those neighbours must exist in the line string. Returns null when the
        /// vertex has any interpretation other than the four handled below.
        /// </summary>
        public static SelectedSegment GetSelectSegment(LineString lineString, int firstPointIndex, int secondPointIndex)
        {
            int globalStartIdx = -1;

            if (firstPointIndex < secondPointIndex)
            {
                globalStartIdx = firstPointIndex;
            }
            else
            {
                globalStartIdx = secondPointIndex;
            }

            LinePoint mPoint = null;
            LinePoint ePoint = null;
            SelectedSegment result = null;
            LinePoint bPoint = lineString.GetVertexAt(globalStartIdx);

            // Example with vertices 0 StraightBegin, 1 ArcBegin, 2 ArcNext, 3 ArcEnd, 4
            // StraightBegin: start 0 gives the straight piece 0–1, start 1 or 2 gives the arc 1–3
            // with vertex 2 as its middle, and start 3 gives the straight piece 3–4 because vertex
            // 4 is StraightBegin.
            switch (bPoint.Interpretation)
            {
                // A straight piece runs from this vertex to the next one; mPoint only holds the
                // start here.
                case Interpretations.StraightBegin:
                    mPoint = bPoint;
                    ePoint = lineString.GetVertexAt(globalStartIdx + 1);
                    result = new SelectedSegment(mPoint, ePoint);

                    result.StartIndex = globalStartIdx;
                    result.EndIndex = globalStartIdx + 1;

                    break;

                // An arc occupies three vertices: this one as the start, the next as its middle,
                // and the one after that as its end.
                case Interpretations.ArcBegin:
                    mPoint = lineString.GetVertexAt(globalStartIdx + 1);
                    ePoint = lineString.GetVertexAt(globalStartIdx + 2);
                    result = new SelectedSegment(bPoint, ePoint, mPoint);

                    result.StartIndex = globalStartIdx;
                    result.EndIndex = globalStartIdx + 2;

                    break;

                // The vertex is the arc's middle, so the start lies one vertex before it and the
                // end one vertex after it.
                case Interpretations.ArcNext:
                    mPoint = bPoint;
                    bPoint = lineString.GetVertexAt(globalStartIdx - 1);
                    ePoint = lineString.GetVertexAt(globalStartIdx + 1);
                    result = new SelectedSegment(bPoint, ePoint, mPoint);

                    result.StartIndex = globalStartIdx - 1;
                    result.EndIndex = globalStartIdx + 1;

                    break;

                // The vertex closes an arc; the next vertex is read in both branches, so one must
                // follow it.
                case Interpretations.ArcEnd:
                    LinePoint nextPoint = lineString.GetVertexAt(globalStartIdx + 1);

                    // When a straight piece follows, the straight piece starting at this ArcEnd
                    // vertex is chosen rather than the arc ending here.
                    if (nextPoint.Interpretation == Interpretations.StraightBegin)
                    {
                        LinePoint sNextPoint = bPoint;
                        ePoint = nextPoint;

                        result = new SelectedSegment(sNextPoint, ePoint);

                        result.StartIndex = globalStartIdx;
                        result.EndIndex = globalStartIdx + 1;
                    }
                    else
                    {
                        // Otherwise the arc that ends here is returned, with its start two
                        // vertices back and its middle one vertex back.
                        ePoint = bPoint;
                        mPoint = lineString.GetVertexAt(globalStartIdx - 1);
                        result = new SelectedSegment(lineString.GetVertexAt(globalStartIdx - 2), ePoint, mPoint);

                        result.StartIndex = globalStartIdx - 2;
                        result.EndIndex = globalStartIdx;
                    }

                    break;
            }

            return result;
        }

        /// <summary>
        /// Makes the same selection as the index overload after mapping both coordinates to vertex
        /// indices with FindLinePoint. Returns null if either point is not a vertex under 3-decimal
        /// rounding.
        /// </summary>
        public static SelectedSegment GetSelectSegment(LineString lineString, Point3D sPoint, Point3D ePoint)
        {
            int firstPointIndex = -1;
            int secondPointIndex = -1;

            FindLinePoint(lineString, sPoint, out firstPointIndex);

            if (firstPointIndex == -1) return null;

            FindLinePoint(lineString, ePoint, out secondPointIndex);

            if (secondPointIndex == -1) return null;

            int globalStartIdx = -1;

            if (firstPointIndex < secondPointIndex)
            {
                globalStartIdx = firstPointIndex;
            }
            else
            {
                globalStartIdx = secondPointIndex;
            }

            LinePoint mPoint = null;
            LinePoint ePointSeg = null;
            SelectedSegment result = null;
            LinePoint bPoint = lineString.GetVertexAt(globalStartIdx);

            // The cases mirror the index overload one for one; ePointSeg holds the segment end, so
            // the ePoint parameter is left untouched.
            switch (bPoint.Interpretation)
            {
                case Interpretations.StraightBegin:
                    mPoint = bPoint;
                    ePointSeg = lineString.GetVertexAt(globalStartIdx + 1);
                    result = new SelectedSegment(mPoint, ePointSeg);

                    result.StartIndex = globalStartIdx;
                    result.EndIndex = globalStartIdx + 1;

                    break;

                case Interpretations.ArcBegin:
                    mPoint = lineString.GetVertexAt(globalStartIdx + 1);
                    ePointSeg = lineString.GetVertexAt(globalStartIdx + 2);
                    result = new SelectedSegment(bPoint, ePointSeg, mPoint);

                    result.StartIndex = globalStartIdx;
                    result.EndIndex = globalStartIdx + 2;

                    break;

                case Interpretations.ArcNext:
                    mPoint = bPoint;
                    bPoint = lineString.GetVertexAt(globalStartIdx - 1);
                    ePointSeg = lineString.GetVertexAt(globalStartIdx + 1);
                    result = new SelectedSegment(bPoint, ePointSeg, mPoint);

                    result.StartIndex = globalStartIdx - 1;
                    result.EndIndex = globalStartIdx + 1;

                    break;

                case Interpretations.ArcEnd:
                    LinePoint nextPoint = lineString.GetVertexAt(globalStartIdx + 1);

                    if (nextPoint.Interpretation == Interpretations.StraightBegin)
                    {
                        LinePoint sNextPoint = bPoint;
                        ePointSeg = nextPoint;

                        result = new SelectedSegment(sNextPoint, ePointSeg);

                        result.StartIndex = globalStartIdx;
                        result.EndIndex = globalStartIdx + 1;
                    }
                    else
                    {
                        ePointSeg = bPoint;
                        mPoint = lineString.GetVertexAt(globalStartIdx - 1);
                        result = new SelectedSegment(lineString.GetVertexAt(globalStartIdx - 2), ePointSeg, mPoint);

                        result.StartIndex = globalStartIdx - 2;
                        result.EndIndex = globalStartIdx;
                    }

                    break;
            }

            return result;
        }

        /// <summary>
        /// Scans the vertices in order and returns the first one whose X, Y and Z each equal the
        /// point's after rounding to 3 decimals, giving its index through pointIndex. Returns null
        /// with index -1 when nothing matches, including for an empty line string. Example: 10.0004
        /// and 10.0001 both round to 10.0 and match, while 10.0006 rounds to 10.001 and does not.
        /// </summary>
        public static LinePoint FindLinePoint(LineString lineString, Point3D point, out int pointIndex)
        {
            for (int i = 0; i < lineString.Count; i++)
            {
                LinePoint linePoint = lineString.GetVertexAt(i);

                if (Math.Round(linePoint.X, 3) == Math.Round(point.X, 3) && Math.Round(linePoint.Y, 3) == Math.Round(point.Y, 3)
                    && Math.Round(linePoint.Z, 3) == Math.Round(point.Z, 3))
                {
                    pointIndex = i;

                    return linePoint;
                }
            }

            pointIndex = -1;
            return null;
        }

        /// <summary>
        /// Treats the indices as running through the outer ring first and then through each hole in
        /// turn. The smaller index is reduced by each ring's vertex count until it falls inside a
        /// ring. Example: with an outer ring of 5 vertices and a first hole of 4, index 7 becomes
        /// index 2 of hole 0 with holeIndex 0; an index below 5 stays on the outer ring and
        /// holeIndex stays -1.
        /// </summary>
        public static SelectedSegment GetSelectSegment(Polygon poly, int firstPointIndex, int secondPointIndex, out int holeIndex)
        {
            int globalStartIdx = -1;

            if (firstPointIndex < secondPointIndex)
            {
                globalStartIdx = firstPointIndex;
            }
            else
            {
                globalStartIdx = secondPointIndex;
            }

            holeIndex = -1;

            LineString trgSubPoly = poly;

            // Steps through holes 0, 1, 2 and so on in order, for as long as the index lies past
            // the current ring.
            while (globalStartIdx >= trgSubPoly.Count)
            {
                globalStartIdx = globalStartIdx - trgSubPoly.Count;

                trgSubPoly = poly.GetHoleAt(++holeIndex);
            }

            // The ring-local index and its successor are handed on; the line string overload again
            // uses only the smaller of the two.
            return GetSelectSegment(trgSubPoly, globalStartIdx, globalStartIdx + 1);
        }

        /// <summary>
        /// Searches the outer ring, then each hole in order, for the first ring that contains both
        /// points; holeIndex reports that ring, with -1 meaning the outer ring. If one point is on
        /// the outer ring and the other on a hole, the result is null.
        /// </summary>
        public static SelectedSegment GetSelectSegment(Polygon poly, Point3D sPoint, Point3D ePoint, out int holeIndex)
        {
            int firstPointIndex = -1;
            int secondPointIndex = -1;

            holeIndex = -1;

            LineString trgSubPoly = poly;

            do
            {
                FindLinePoint(trgSubPoly, sPoint, out firstPointIndex);
                FindLinePoint(trgSubPoly, ePoint, out secondPointIndex);

                if (firstPointIndex != -1 && secondPointIndex != -1) break;

                // Stops once the last hole has been searched; this also covers a polygon with no
                // holes.
                if (holeIndex + 1 >= poly.HolesCount) break;

                trgSubPoly = poly.GetHoleAt(++holeIndex);
            } while (holeIndex < poly.HolesCount);

            // Returns null when no ring holds both points.
            if (firstPointIndex == -1 || secondPointIndex == -1) return null;

            return GetSelectSegment(trgSubPoly, firstPointIndex, secondPointIndex);
        }

        /// <summary>
        /// Rebuilds the line string with the stretch from startIndex to endIndex made straight.
        /// Vertices before startIndex and after endIndex are copied unchanged, and vertices
        /// strictly between the two indices are dropped because no branch adds them. The start
        /// vertex becomes StraightBegin. Example: with an arc at vertices 2, 3, 4 and indices 2 and
        /// 4, vertex 3 is removed and vertices 2 and 4 become straight points.
        /// </summary>
        public static LineString StraightenLineStringSegment(LineString lineString, int startIndex, int endIndex)
        {
            LineString newLs = new LineString();

            try
            {
                for (int i = 0; i < lineString.Count; i++)
                {
                    LinePoint cPoint = lineString.GetVertexAt(i);

                    if (i < startIndex)
                    {
                        newLs.Add(cPoint);
                        continue;
                    }
                    else if (i == startIndex)
                    {
                        LinePoint newPoint = new LinePoint(cPoint.X, cPoint.Y, cPoint.Z, Interpretations.StraightBegin);
                        newLs.Add(newPoint);
                    }
                    else if (i == endIndex)
                    {
                        LinePoint newPoint = null;

                        // An end vertex that opens the next arc keeps ArcBegin so that arc stays
                        // intact; any other interpretation at the end vertex is reset to
                        // StraightBegin.
                        if (cPoint.Interpretation == Interpretations.ArcBegin)
                        {
                            newPoint = new LinePoint(cPoint.X, cPoint.Y, cPoint.Z, cPoint.Interpretation);
                        }
                        else
                        {
                            newPoint = new LinePoint(cPoint.X, cPoint.Y, cPoint.Z, Interpretations.StraightBegin);
                        }

                        newLs.Add(newPoint);
                    }
                    else if (i > endIndex)
                    {
                        newLs.Add(cPoint);
                        continue;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            // Returns null when the rebuilt geometry does not validate at TOLERANCE, just as when
            // copying threw.
            if (newLs.ValidateGeometry(TOLERANCE)) return newLs;

            return null;
        }

        /// <summary>
        /// Writes selSeg into the line string between startIndex and endIndex. A nonzero Radius
        /// selects an arc; zero delegates to StraightenLineStringSegment. For an arc, the start
        /// vertex is replaced by selSeg's start point as ArcBegin followed by its middle point as
        /// ArcNext. Vertices strictly between the indices are dropped. Example: a straight piece
        /// 2–3 turned into an arc gains one vertex.
        /// </summary>
        public static LineString ReplaceLineStringSegment(LineString lineString, SelectedSegment selSeg, int startIndex, int endIndex)
        {
            LineString newLs = new LineString();

            try
            {
                if (selSeg.Radius != 0)
                {
                    for (int i = 0; i < lineString.Count; i++)
                    {
                        LinePoint cPoint = lineString.GetVertexAt(i);

                        if (i < startIndex)
                        {
                            newLs.Add(cPoint);
                            continue;
                        }
                        else if (i == startIndex)
                        {
                            // The start takes selSeg's coordinates, while the end vertex below
                            // keeps the line's own coordinates; selSeg.EndPoint is not read here.
                            LinePoint newPoint = new LinePoint(selSeg.StartPoint.X, selSeg.StartPoint.Y, selSeg.StartPoint.Z, Interpretations.ArcBegin);
                            newLs.Add(newPoint);

                            newPoint = new LinePoint(selSeg.MiddlePoint.X, selSeg.MiddlePoint.Y, selSeg.MiddlePoint.Z, Interpretations.ArcNext);
                            newLs.Add(newPoint);
                        }
                        else if (i == endIndex)
                        {
                            LinePoint newPoint = null;

                            if (cPoint.Interpretation == Interpretations.ArcBegin)
                            {
                                newPoint = new LinePoint(cPoint.X, cPoint.Y, cPoint.Z, cPoint.Interpretation);
                            }
                            else
                            {
                                // Any end vertex other than one opening a following arc is marked
                                // ArcEnd to close the inserted arc.
                                newPoint = new LinePoint(cPoint.X, cPoint.Y, cPoint.Z, Interpretations.ArcEnd);
                            }

                            newLs.Add(newPoint);
                        }
                        else if (i > endIndex)
                        {
                            newLs.Add(cPoint);
                            continue;
                        }
                    }
                }
                else
                {
                    newLs = StraightenLineStringSegment(lineString, startIndex, endIndex);
                }
            }
            catch (Exception)
            {
                return null;
            }

            // StraightenLineStringSegment may already have returned null, hence the null check
            // before validating.
            if (newLs != null && newLs.ValidateGeometry(TOLERANCE)) return newLs;

            return null;
        }

        /// <summary>
        /// Builds a line string for the segment alone: two StraightBegin vertices for a straight
        /// segment, or ArcBegin, ArcNext and ArcEnd for an arc. Returns null for a null segment, on
        /// an exception, or when validation at TOLERANCE fails.
        /// </summary>
        public static LineString CreateLineString(SelectedSegment selSeg)
        {
            LineString newSegmentLs = new LineString();

            if (selSeg == null) return null;

            try
            {
                if (selSeg.Type == SelectedSegment.SegmentType.Straight)
                {
                    LinePoint newPoint = new LinePoint(selSeg.StartPoint.X, selSeg.StartPoint.Y, selSeg.StartPoint.Z, Interpretations.StraightBegin);
                    newSegmentLs.Add(newPoint);

                    newPoint = new LinePoint(selSeg.EndPoint.X, selSeg.EndPoint.Y, selSeg.EndPoint.Z, Interpretations.StraightBegin);
                    newSegmentLs.Add(newPoint);
                }
                else
                {
                    LinePoint newPoint = new LinePoint(selSeg.StartPoint.X, selSeg.StartPoint.Y, selSeg.StartPoint.Z, Interpretations.ArcBegin);
                    newSegmentLs.Add(newPoint);

                    newPoint = new LinePoint(selSeg.MiddlePoint.X, selSeg.MiddlePoint.Y, selSeg.MiddlePoint.Z, Interpretations.ArcNext);
                    newSegmentLs.Add(newPoint);

                    newPoint = new LinePoint(selSeg.EndPoint.X, selSeg.EndPoint.Y, selSeg.EndPoint.Z, Interpretations.ArcEnd);
                    newSegmentLs.Add(newPoint);
                }
            }
            catch (Exception)
            {
                return null;
            }

            if (newSegmentLs.ValidateGeometry(TOLERANCE)) return newSegmentLs;

            return null;
        }

        #endregion

        #region Members
        public static double ArcStepLength = 5.0;
        /// <summary>
        /// Tolerance passed to ValidateGeometry by all three line string builders; the field is
        /// public, static and writable, so changing it affects every later call.
        /// </summary>
        public static double TOLERANCE = 0.01;
        #endregion
    }

    /// <summary>
    /// Describes one straight piece or three-point arc: its end points, middle point, radius, bulge
    /// and direction, plus the start and end vertex indices it came from in the source line string.
    /// The arc constructors take every geometry value from an Arc built from their inputs, so the
    /// stored points are the Arc's StartPoint, EndPoint and MidPoint rather than the arguments.
    /// </summary>
    class SelectedSegment
    {
        public enum SegmentType
        {
            Straight = 1,
            Arc = 2
        }

        #region Members

        private Point3D _p1;
        private Point3D _p2;
        private Point3D _midP;

        private double _radius;
        private double _bulge;
        private bool _clockwise;

        private SegmentType _segType = SegmentType.Straight;

        /// <summary>
        /// Stay -1 unless a caller sets them, as GetSelectSegment does; both indices take part in
        /// Equals and GetHashCode.
        /// </summary>
        private int _startIdx = -1;
        private int _endIdx = -1;

        #endregion

        #region Constructors

        /// <summary>
        /// Straight segment with freshly constructed points; unlike CreateStraightSegment, it
        /// leaves the middle point non-null.
        /// </summary>
        public SelectedSegment()
        {
            _p1 = new Point3D();
            _p2 = new Point3D();
            _midP = new Point3D();
            _segType = SegmentType.Straight;
        }

        /// <summary>
        /// Copies only X, Y and Z into new Point3D values; the LinePoint's interpretation is not
        /// kept.
        /// </summary>
        public SelectedSegment(LinePoint p1, LinePoint p2)
        {
            Point3D sPoint = new Point3D();
            sPoint.X = p1.X;
            sPoint.Y = p1.Y;
            sPoint.Z = p1.Z;

            Point3D ePoint = new Point3D();
            ePoint.X = p2.X;
            ePoint.Y = p2.Y;
            ePoint.Z = p2.Z;

            CreateStraightSegment(sPoint, ePoint);
        }

        public SelectedSegment(Point3D p1, Point3D p2)
        {
            CreateStraightSegment(p1, p2);
        }

        /// <summary>
        /// The point on the arc comes last here, but CreateArcSegment passes it to Arc between the
        /// start and the end.
        /// </summary>
        public SelectedSegment(LinePoint p1, LinePoint p2, LinePoint midP)
        {
            Point3D sPoint = new Point3D();
            sPoint.X = p1.X;
            sPoint.Y = p1.Y;
            sPoint.Z = p1.Z;

            Point3D ePoint = new Point3D();
            ePoint.X = p2.X;
            ePoint.Y = p2.Y;
            ePoint.Z = p2.Z;

            Point3D mPoint = new Point3D();
            mPoint.X = midP.X;
            mPoint.Y = midP.Y;
            mPoint.Z = midP.Z;

            CreateArcSegment(sPoint, ePoint, mPoint);
        }

        public SelectedSegment(Point3D p1, Point3D p2, Point3D midP)
        {
            CreateArcSegment(p1, p2, midP);
        }

        public SelectedSegment(Point3D p1, Point3D p2, double radius)
        {
            CreateArcSegment(p1, p2, radius);
        }

        public SelectedSegment(Point3D p1, Point3D p2, Point3D centreP, bool clockwise)
        {
            CreateArcSegment(p1, p2, centreP, clockwise);
        }

        public SelectedSegment(LinePoint p1, LinePoint p2, double radius)
        {
            Point3D sPoint = new Point3D();
            sPoint.X = p1.X;
            sPoint.Y = p1.Y;
            sPoint.Z = p1.Z;

            Point3D ePoint = new Point3D();
            ePoint.X = p2.X;
            ePoint.Y = p2.Y;
            ePoint.Z = p2.Z;

            CreateArcSegment(sPoint, ePoint, radius);
        }
        #endregion

        #region Properties

        public SegmentType Type
        {
            get { return _segType; }
        }

        public Point3D StartPoint
        {
            get { return _p1; }
            set { _p1 = value; }
        }

        public Point3D EndPoint
        {
            get { return _p2; }
            set { _p2 = value; }
        }

        public Point3D MiddlePoint
        {
            get { return _midP; }
            set { _midP = value; }
        }

        /// <summary>
        /// Zero for straight segments; ReplaceLineStringSegment treats any nonzero value as a
        /// request to write an arc.
        /// </summary>
        public double Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }

        public double Bulge
        {
            get { return _bulge; }
            set { _bulge = value; }
        }

        public bool Clockwise
        {
            get { return _clockwise; }
            set { _clockwise = value; }
        }

        public int StartIndex
        {
            get { return _startIdx; }
            set { _startIdx = value; }
        }

        public int EndIndex
        {
            get { return _endIdx; }
            set { _endIdx = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Recomputes the arc between the current end points with the given radius, turning a
        /// straight segment into an arc, while the end points and indices are kept. Returns false
        /// if Arc throws; fields are assigned only after the Arc is built, so the segment is then
        /// left unchanged.
        /// </summary>
        public bool UpdateArcRadius(double radius)
        {
            try
            {
                if (_segType == SegmentType.Straight)
                {
                    Arc arc = new Arc(_p1, _p2, radius);

                    _midP = arc.MidPoint;
                    _radius = arc.Radius;
                    _bulge = arc.Bulge;
                    _clockwise = arc.Clockwise;
                    _segType = SegmentType.Arc;
                }
                else
                {
                    Arc arc = new Arc(_p1, _p2, radius);
                    
                    _midP = arc.MidPoint;
                    _radius = arc.Radius;
                    _bulge = arc.Bulge;
                    _clockwise = arc.Clockwise;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Two segments are equal when their type, exact end point coordinates and both indices
        /// match, and their radius and bulge agree after rounding to 3 decimals. For arcs, the
        /// middle point's X and the direction must also match. Example: radii 12.3454 and 12.3451
        /// both round to 12.345 and compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            SelectedSegment selSeg = obj as SelectedSegment;

            if (selSeg == null) return false;

            if (_segType == selSeg.Type && _p1.X == selSeg.StartPoint.X && _p1.Y == selSeg.StartPoint.Y && _p1.Z == selSeg.StartPoint.Z
                && _p2.X == selSeg.EndPoint.X && _p2.Y == selSeg.EndPoint.Y && _p2.Z == selSeg.EndPoint.Z && Math.Round(_radius, 3) == Math.Round(selSeg.Radius, 3)
                && Math.Round(_bulge, 3) == Math.Round(selSeg.Bulge, 3) && _startIdx == selSeg.StartIndex && _endIdx == selSeg.EndIndex)
            {
                if (_segType == SegmentType.Arc)
                {
                    if (_midP.X == selSeg.MiddlePoint.X && _midP.X == selSeg.MiddlePoint.X && _clockwise == selSeg.Clockwise) return true;
                }
                else return true;
            }

            return false;
        }

        /// <summary>
        /// Same test as the object overload, chosen when the argument is statically typed as
        /// SelectedSegment.
        /// </summary>
        public bool Equals(SelectedSegment par)
        {
            if (par == null) return false;

            if (_segType == par.Type && _p1.X == par.StartPoint.X && _p1.Y == par.StartPoint.Y && _p1.Z == par.StartPoint.Z
                && _p2.X == par.EndPoint.X && _p2.Y == par.EndPoint.Y && _p2.Z == par.EndPoint.Z && Math.Round(_radius, 3) == Math.Round(par.Radius, 3)
                && Math.Round(_bulge, 3) == Math.Round(par.Bulge, 3) && _startIdx == par.StartIndex && _endIdx == par.EndIndex)
            {
                if (_segType == SegmentType.Arc)
                {
                    if (_midP.X == par.MiddlePoint.X && _midP.X == par.MiddlePoint.X && _midP.X == par.MiddlePoint.X && _clockwise == par.Clockwise) return true;
                }
                else return true;
            }

            return false;
        }

        /// <summary>
        /// XOR of the two indices; equal segments always share both indices and so hash alike.
        /// Example: indices 2 and 4 give 6, and the reversed pair 4 and 2 also gives 6.
        /// </summary>
        public override int GetHashCode()
        {
            return _startIdx ^ _endIdx;
        }

        /// <summary>
        /// A straight segment has a null middle point and zero radius and bulge; _clockwise keeps
        /// whatever value it had.
        /// </summary>
        private void CreateStraightSegment(Point3D p1, Point3D p2)
        {
            _p1 = p1;
            _p2 = p2;
            _midP = null;
            _radius = 0.0;
            _bulge = 0.0;
            _segType = SegmentType.Straight;
        }

        /// <summary>
        /// Arc receives the start, the middle and the end in that order; all stored values,
        /// including the end points, are read back from the Arc.
        /// </summary>
        private void CreateArcSegment(Point3D p1, Point3D p2, Point3D midP)
        {
            Arc arc = new Arc(p1, midP, p2);

            _radius = arc.Radius;
            _bulge = arc.Bulge;
            _p1 = arc.StartPoint;
            _p2 = arc.EndPoint;
            _midP = arc.MidPoint;
            _clockwise = arc.Clockwise;
            _segType = SegmentType.Arc;
        }
        /// <summary>
        /// Same as above, with the arc fixed by its end points and radius.
        /// </summary>
        private void CreateArcSegment(Point3D p1, Point3D p2, double radius)
        {
            Arc arc = new Arc(p1, p2, radius);

            _radius = arc.Radius;
            _bulge = arc.Bulge;
            _p1 = arc.StartPoint;
            _p2 = arc.EndPoint;
            _midP = arc.MidPoint;
            _clockwise = arc.Clockwise;
            _segType = SegmentType.Arc;
        }

        /// <summary>
        /// Same as above, with the arc fixed by its end points, centre and direction flag.
        /// </summary>
        private void CreateArcSegment(Point3D p1, Point3D p2, Point3D centreP, bool clockwise)
        {
            Arc arc = new Arc(p1, p2, centreP, clockwise);

            _radius = arc.Radius;
            _bulge = arc.Bulge;
            _p1 = arc.StartPoint;
            _p2 = arc.EndPoint;
            _midP = arc.MidPoint;
            _clockwise = arc.Clockwise;
            _segType = SegmentType.Arc;
        }
        #endregion
    }
}
