/*
 * Turns a surface or line feature into a flat DataTable of vertex rows. GetAreaTopoSurfaceVertices
 * rebuilds a surface's boundary by walking the edges of its area topology in BuildAreaTopoPolygon.
 * GetVertices reads the geometry stored on the feature itself. Both pass each ring or line to
 * AddLine, which writes one row per segment start plus a closing endpoint row. The outer ring is
 * numbered element 0 and inner rings follow. The only shared state is the connection given to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.AreaTopology.Analysis;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.PlaneGeometry;
using Autodesk.Map.IM.Forms.UserControls;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.BaseControls;
using Autodesk.Map.IM.Data.UnitSupport;

namespace BELDERIX.IM.CH.LandCH
{
    /// <summary>
    /// Defines the surface geometry object
    /// </summary>
    internal class SurfaceGeometryDefinition
    {
        /// <summary>
        /// Used to find feature classes by FID, to list topologies, and by CalculateAzimuth to
        /// convert directions into the document's orientation system.
        /// </summary>
        TBConnection tbConnection;

        /// <summary>
        /// Constructor with TBConnection
        /// </summary>
        /// <param name="connection"></param>
        internal SurfaceGeometryDefinition (TBConnection connection)
        {
            tbConnection = connection;
        }

        /// <summary>
        /// Get surface geometry from cadastral surface
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetAreaTopoSurfaceVertices(long id)
        {
            long surfaceFID = id;
            DataTable vertices = GetEmptyVerticesTable();
            // The loop takes the first AreaTopology whose polygon class is the feature's class. If
            // none matches, the empty table from the line above is returned, so the result has the
            // columns but no rows.
            FeatureClass surfaceClass = tbConnection.FeatureClasses.GetFeatureClassWithFID(surfaceFID);
            AreaTopology topology = null;
            foreach (Topology top in tbConnection.Topologies)
            {
                AreaTopology areatopology = top as AreaTopology;
                if (areatopology != null && areatopology.PolygonClass == surfaceClass)
                {
                    topology = areatopology;
                    break;   //only one area topo per surface feature class
                }
            }
            if (topology != null)  //this is a surface with a topology
            {
                // Post-incremented for each ring, so the outer ring gets ElemSeq 0 and the inner
                // rings get 1, 2, … in GetInnerRing order.
                int elementseq = 0;

                Polygon2D result = BuildAreaTopoPolygon(topology, surfaceFID);

                // Null means the edge walk could not find a connecting edge, and the caller gets
                // an empty table rather than a partial ring.
                if (result == null)
                {
                    return GetEmptyVerticesTable();
                }
                AddLine(ref vertices, result.OuterRing, elementseq++, ElementInterpretation.OuterRing, surfaceFID);
                for (int i = 0; i < result.InnerRingCount; i++)
                {
                    AddLine(ref vertices, result.GetInnerRing(i), elementseq++, ElementInterpretation.InnerRing, surfaceFID);
                }
            }
            return vertices;
        }

        /// <summary>
        /// Get the vertices of a feature's own geometry: a surface's outer and inner rings, or a line
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetVertices(long id)
        {
            DataTable vertices = GetEmptyVerticesTable();
            FeatureClass featureClass = tbConnection.FeatureClasses.GetFeatureClassWithFID(id);
            // With the null-conditional, an FID with no feature class or no feature matches
            // neither pattern below, so the table stays empty.
            Feature feature = featureClass?.GetFeature(id);
            int elementseq = 0;
            if (feature?.Geometry is Polygon polygon)
            {
                // Uses the same ring numbering as the topology path, so both public methods
                // produce the same layout for a polygon.
                AddLine(ref vertices, new Line2D(polygon.Points), elementseq++, ElementInterpretation.OuterRing, id);
                for (int i = 0; i < polygon.HolesCount; i++)
                {
                    AddLine(ref vertices, new Line2D(polygon.GetHoleAt(i).Points), elementseq++, ElementInterpretation.InnerRing, id);
                }
            }
            else if (feature?.Geometry is LineString line)
            {
                // A line is a single element, so ElemSeq stays 0 and is not incremented.
                AddLine(ref vertices, line.ToLine2D(), elementseq, ElementInterpretation.Line, id);
            }
            return vertices;
        }

        /// <summary>
        /// Add a line to the vertices datatable. Necessary for the creation of cadastralsurvey surface geometry objects
        /// </summary>
        /// <param name="table"></param>
        /// <param name="line"></param>
        /// <param name="elementseq"></param>
        /// <param name="elementint"></param>
        /// <param name="fid"></param>
        private void AddLine(ref DataTable table, Line2D line, int elementseq, ElementInterpretation elementint, long fid)
        {
            // VertSeq restarts at 0 for every element, so rows are ordered by FID, ElemSeq and
            // VertSeq. Example: four straight segments give rows 0–3 with azimuth and distance,
            // then row 4 as Endpoint.
            int vertseq = 0;

            for (int n = 0; n < line.Count; n++)
            {
                LineSegment2D straight = line[n];

                // Each segment row carries the segment's start point, with Northing taken from Y
                // and Easting from X.
                DataRow straightrow = table.NewRow();
                straightrow["Northing"] = straight.Start.Y;
                straightrow["Easting"] = straight.Start.X;
                // The azimuth is reversed for a left handed system, so we have to change the direction to fit in the system of coordinates of the document
                straightrow["Azimuth"] = this.CalculateAzimuth(straight);
                // For arcs this is the chord length, not the arc length (see CalculateDistance).
                straightrow["Distance"] = CalculateDistance(straight);
                straightrow["VertSeq"] = vertseq++;
                straightrow["ElemInt"] = (int)elementint;
                straightrow["ElemSeq"] = elementseq;
                straightrow["FID"] = fid;

                switch (straight.SegmentType)
                {
                    case SegmentType.Straight:
                        straightrow["VertInt"] = (int)VerticeInterpretation.Straight;
                        break;

                    case SegmentType.Arc:
                        ArcSegment2D arc = line[n] as ArcSegment2D;
                        // The radius sign encodes direction: clockwise is positive and
                        // counterclockwise is negative, so a counterclockwise arc of radius 20 is
                        // stored as -20. Camber uses Circle.Radius without this sign.
                        if (arc.Clockwise)
                        {
                            straightrow["Radius"] = arc.Circle.Radius;
                        }
                        else
                        {
                            straightrow["Radius"] = arc.Circle.Radius * (-1) ;
                        }
                        straightrow["Camber"] = CalculateCamber(arc);
                        straightrow["VertInt"] = (int)VerticeInterpretation.ArcBegin;
                        break;

                }
                // The segment row is added before the endpoint check, so the endpoint row always
                // follows the last segment row.
                table.Rows.Add(straightrow);

                // Last vertex

                if (n == line.Count - 1)
                {
                    // Written only after the last segment. It holds that segment's end point, and
                    // Azimuth, Distance, Radius and Camber stay DBNull. A line with no segments
                    // produces no rows at all.
                    DataRow lastrow = table.NewRow();
                    lastrow["Northing"] = straight.End.Y;
                    lastrow["Easting"] = straight.End.X;
                    lastrow["VertInt"] = (int)VerticeInterpretation.Endpoint;
                    lastrow["VertSeq"] = vertseq++;
                    lastrow["ElemInt"] = (int)elementint;
                    lastrow["ElemSeq"] = elementseq;
                    lastrow["FID"] = fid;
                    table.Rows.Add(lastrow);
                }
            }
        }

        /// <summary>
        /// Creates an empty vertices table
        /// </summary>
        /// <returns></returns>
        private DataTable GetEmptyVerticesTable()
        {
            // Columns accept nulls by default, so any value AddLine does not set stays DBNull.
            // Every return path of both public methods uses this schema, even when there are no
            // rows.
            DataTable table = new DataTable
            {
                Columns =
                                {
                                    {"Northing",typeof(double)},
                                    {"Easting",typeof(double)},
                                    {"Azimuth",typeof(double)},
                                    {"Distance",typeof(double)},
                                    {"Radius",typeof(double)},
                                    {"Camber",typeof(double)},
                                    {"VertInt",typeof(int)},
                                    {"VertSeq",typeof(int)},
                                    {"ElemInt",typeof(int)},
                                    {"ElemSeq",typeof(int)},
                                    {"FID",typeof(long)}
                                }
            };
            return table;
        }

        /// <summary>
        /// Calculates the azimuth of a straightlinesegment
        /// </summary>
        /// <param name="segment"></param>
        /// <returns></returns>
        private double CalculateAzimuth(LineSegment2D segment)
        {
            // The vector runs from start to end, so for an arc the azimuth is the chord direction,
            // not the tangent. The conversion through the connection applies the document's
            // orientation settings.
            Vector2D direction = new Vector2D(segment.Start, segment.End);
            OrientationValue result = new MathOrientation(direction.Direction, false).ToDocumentOrientation(this.tbConnection);
            return result.Value;
        }

        /// <summary>
        /// Calculates the camber of an arcsegment
        /// </summary>
        /// <param name="segment"></param>
        /// <returns></returns>
        private double CalculateCamber(ArcSegment2D segment)
        {
            // This is the sagitta approximation (c/2)²/(2R). Example: chord 10 and radius 25 give
            // 25/50 = 0.5, while the exact height is 25 − √600 ≈ 0.505. The approximation is close
            // for flat arcs.
            double basicdistance = segment.Start.DistanceTo(segment.End);
            return (basicdistance / 2 * (basicdistance / 2) / (2 * segment.Circle.Radius));
        }

        /// <summary>
        /// Calculates the distance of a segment
        /// </summary>
        /// <param name="segment"></param>
        /// <returns></returns>
        private double CalculateDistance(LineSegment2D segment)
        {
            // An arc is measured as its chord. Example: a quarter circle of radius 10 gives
            // ≈14.14, not its arc length of ≈15.71.
            if (segment.SegmentType == SegmentType.Straight)
            {
                return segment.CalculateLength();
            }
            StraightSegment2D straightsegment = new StraightSegment2D(segment.Start, segment.End);
            return straightsegment.CalculateLength();
        }

        /// <summary>
        /// Get Area Topology polygon for cadastral survey geometry
        /// </summary>
        /// <param name="topology"></param>
        /// <param name="fidtsur"></param>
        /// <returns></returns>
        private Polygon2D BuildAreaTopoPolygon(AreaTopology topology, long fidtsur)
        {
            // allEdges maps the FID of each line bordering the surface to its feature, so an edge
            // record's FID_EDGE can fetch its geometry. edges holds the topology edge records that
            // have the surface on either side, ordered by FID.
            Dictionary<long, Feature> allEdges = new ElementFinder(tbConnection, topology).LinesBordering(fidtsur).ToDictionary(f => f.FID, f => f);
            FeatureList edges = topology.EdgeClass.GetFeatures(true, string.Format("EAREA = {0} or SAREA = {0}", fidtsur.ToString()), "FID");
            // outer ring
            Line2D outerRing = null;
            // Taken from the line class, so GetAppended can join edges whose endpoints do not
            // coincide exactly.
            Tolerance notsnappedTolerance = Tolerance.Create(topology.LineClass.Tolerance);
            long firstedge = -1;
            long fidnextedge = -1;
            do
            {
                // The first pass seeds the ring from the lowest-FID edge. firstedge then stays
                // fixed so the loop can detect closure.
                if (firstedge == -1)
                {
                    firstedge = edges[0].Attributes["FID_EDGE"].ValueLong;

                    LineString lineString = allEdges[firstedge].Geometry as LineString;

                    // If EAREA is the surface, the edge is used as stored and the walk continues
                    // at ECONN. Otherwise it is reversed and continues at SCONN, which keeps one
                    // ring orientation. Math.Abs drops the sign of the connection value, so only
                    // the edge FID is used.
                    if (edges[0].Attributes["EAREA"].ValueLong == fidtsur)
                    {
                        outerRing = lineString.ToLine2D();
                        fidnextedge = Math.Abs(edges[0].Attributes["ECONN"].ValueLong);
                    }
                    else
                    {
                        outerRing = lineString.ToLine2D().GetReversed();
                        fidnextedge = Math.Abs(edges[0].Attributes["SCONN"].ValueLong);
                    }
                }
                else
                {
                    // The next edge must be one of this surface's edges. If it is not, null is
                    // returned and GetAreaTopoSurfaceVertices returns an empty table.
                    Feature nextedge = edges.FirstOrDefault(f => f.Attributes["FID_EDGE"].ValueLong == fidnextedge);
                    if (nextedge == null)
                    {
                        return null;   //fout in de topologie
                    }
                    LineString nextlineString = allEdges[fidnextedge].Geometry as LineString;
                    if (nextedge.Attributes["EAREA"].ValueLong == fidtsur)
                    {
                        outerRing = outerRing.GetAppended(nextlineString.ToLine2D(), notsnappedTolerance);
                        fidnextedge = Math.Abs(nextedge.Attributes["ECONN"].ValueLong);
                    }
                    else
                    {
                        Line2D nextlinereversed = nextlineString.ToLine2D().GetReversed();
                        outerRing = outerRing.GetAppended(nextlinereversed, notsnappedTolerance);
                        fidnextedge = Math.Abs(nextedge.Attributes["SCONN"].ValueLong);
                    }
                }
            } while (firstedge != fidnextedge);

            // The walk stops when a connection leads back to the first edge. Example: edges 5 → 8
            // → 12, and 12 connects to 5, so the ring is closed.
            Polygon2D result = new Polygon2D(outerRing);


            // inner rings
            var islands = topology.IslandClass.GetFeatures(string.Format("exists (select 1 from {0} tedg where (tedg.EAREA = -{1} or tedg.SAREA = -{1}) and f.FID = tedg.FID_TISL)",
                topology.EdgeClass.Name,fidtsur.ToString()), "FID");
            // Selected islands have at least one edge whose EAREA or SAREA equals the negated
            // surface FID. Island edges refer to the surface by negative FID, hence the Math.Abs
            // comparisons below.
            foreach (Feature island in islands)
            {
                // Reuses edges for this island's own edge records, ordered by FID.
                edges = topology.EdgeClass.GetFeatures(true, string.Format("(EAREA = -{0} or SAREA = -{0}) and FID_TISL = {1}", fidtsur.ToString(), island.FID.ToString()), "FID");
                // inner ring
                Line2D innerRing = null;
                // Both values must be reset. Without the reset, the seeding branch would be
                // skipped and the walk would continue from the previous ring's last connection.
                firstedge = -1;
                fidnextedge = -1;
                do
                {
                    if (firstedge == -1)
                    {
                        firstedge = edges[0].Attributes["FID_EDGE"].ValueLong;
                        LineString lineString = allEdges[firstedge].Geometry as LineString;
                        if (Math.Abs(edges[0].Attributes["EAREA"].ValueLong) == fidtsur)
                        {
                            innerRing = lineString.ToLine2D();
                            fidnextedge = Math.Abs(edges[0].Attributes["ECONN"].ValueLong);
                        }
                        else
                        {
                            innerRing = lineString.ToLine2D().GetReversed();
                            fidnextedge = Math.Abs(edges[0].Attributes["SCONN"].ValueLong);
                        }
                    }
                    else
                    {
                        // Follows the same direction rule as the outer ring, comparing Math.Abs of
                        // EAREA because island edges store the negative surface FID.
                        Feature nextedge = edges.First(f => f.Attributes["FID_EDGE"].ValueLong == fidnextedge);
                        LineString nextlineString = allEdges[fidnextedge].Geometry as LineString;
                        if (Math.Abs(nextedge.Attributes["EAREA"].ValueLong) == fidtsur)
                        {
                            innerRing = innerRing.GetAppended(nextlineString.ToLine2D(), notsnappedTolerance);
                            fidnextedge = (Math.Abs(nextedge.Attributes["ECONN"].ValueLong));
                        }
                        else
                        {
                            innerRing = innerRing.GetAppended(nextlineString.ToLine2D().GetReversed(), notsnappedTolerance);
                            fidnextedge = (Math.Abs(nextedge.Attributes["SCONN"].ValueLong));
                        }
                    }
                } while (firstedge != fidnextedge);
                // Each closed island ring becomes an inner ring in island FID order, which gives
                // it ElemSeq 1, 2, … in GetAreaTopoSurfaceVertices.
                result.AddInnerRing(innerRing);
            }
            return result;
        }

       

        /// <summary>
        /// the different elementinterpretations of vertices
        /// </summary>
        private enum ElementInterpretation
        {
            /// <summary>
            /// Written as an int into the ElemInt column.
            /// </summary>
            Line = 0,
            OuterRing = 1,
            InnerRing = 2,
        }

        /// <summary>
        /// the different vertexinterpretations of vertices
        /// </summary>
        private enum VerticeInterpretation
        {
            /// <summary>
            /// Written as an int into the VertInt column. ArcBegin rows also carry Radius and
            /// Camber.
            /// </summary>
            Straight = 0,
            ArcBegin = 1,
            Endpoint = 2,
        }
    }

}
