/*
 * Combines collections of MapGuide geometries with set operations: it folds a collection into one
 * union, buffers members in place, subtracts one collection from another, and applies a chosen
 * operation pairwise. The buffering steps in geometry_buffer, geometry_Difference and
 * geometry_Difference2 overwrite entries of the caller's collection. After those calls the second
 * collection holds buffered shapes instead of the originals. geometry_Union_Difference clears its
 * output collection first, while the other difference and operation methods only append to theirs.
 * geometry_Operation can also print each pair's spatial predicates to the AutoCAD command line.
 */
using System;
using Autodesk.AutoCAD.Geometry;
using OSGeo.FDO.Common;

using BELDERIX.IM.CH.AcadUtil;
using OSGeo.MapGuide;

namespace BELDERIX.IM.CH.AcFdoUtil
{
    public static class AcFdoGeometryFactory
    {
        /// <summary>
        /// Selects the operation geometry_Operation applies to each pair; None adds no results
        /// because no branch there handles it.
        /// </summary>
        public enum eMapOperation
        {
            None = 0,
            Union = 1, // A+B
            Intersection = 2, // A / B
            SymetricDifference = 3, //(not overlaying) = (AUB) - (A inters B) = (A-B) U (B-A)
            Difference = 4, // A - (A / B) = A - B
        };

        /// <summary>
        /// Folds the collection left to right into one geometry, so [A,B,C] gives (A∪B)∪C. It
        /// returns null for an empty collection and the first element itself when there is only
        /// one.
        /// </summary>
        public static MgGeometry geometry_Union( ref MgGeometryCollection geometries )
        {
            if ( geometries.Count == 0 )
                return null;

            MgGeometry geom_Union = geometries[0];
            for (int i = 1; i < geometries.Count; i++)
            {
                MgGeometry geom = geometries[i];
                geom_Union = geom_Union.Union(geom);
            }
            return geom_Union;
        }

        /// <summary>
        /// Replaces every entry of the caller's collection with its buffer, so the unbuffered
        /// originals are no longer reachable through it after the call.
        /// </summary>
        public static void geometry_buffer(ref MgGeometryCollection geometries, double buffer_distance)
        { 
            for (int i = 0; i < geometries.Count; i++)
            {
                MgGeometry geom_Buffer = geometries[i].Buffer( buffer_distance, null );
                geometries[i] = geom_Buffer;
            }
        }

        /// <summary>
        /// Does the same left fold as geometry_Union but buffers each element first, so [A,B] gives
        /// buffer(A)∪buffer(B). Unlike geometry_buffer it leaves the input collection untouched,
        /// and it returns null when the collection is empty.
        /// </summary>
        public static MgGeometry geometry_buffer_Union(ref MgGeometryCollection geometries, double buffer_distance)
        {
            if (geometries.Count == 0)
                return null;
            MgGeometry geom_Union = geometries[0].Buffer(buffer_distance, null);
            for (int i = 1; i < geometries.Count; i++)
            {
                MgGeometry geom_Buffer = geometries[i].Buffer(buffer_distance, null);
                geom_Union = geom_Union.Union(geom_Buffer);
            }
            return geom_Union;
        }

        /// <summary>
        /// Subtracts the buffered union of geometries2 from the plain union of geometries1 and
        /// stores the result as the single member of geom_Differences. If geometries1 is empty the
        /// output is left as it was. If geometries2 is empty, the union of geometries1 is stored
        /// unchanged.
        /// </summary>
        public static void geometry_Union_Difference(ref MgGeometryCollection geometries1, ref MgGeometryCollection geometries2, double bufferDistance, ref MgGeometryCollection geom_Differences)
        {
            MgGeometry geom_Union1 = geometry_Union( ref geometries1 );
            MgGeometry geom_Union2 = geometry_buffer_Union(ref geometries2, bufferDistance);
            if (geom_Union1 != null )
            {
                MgGeometry geom_Difference = null;
                if ( geom_Union2 != null )
                {
                    geom_Difference = geom_Union1.Difference(geom_Union2);
                }
                else
                {
                    geom_Difference = geom_Union1; 
                }

                if(geom_Difference != null )
                {
                    // Clearing first makes the output hold exactly one geometry, discarding
                    // anything the caller had put there.
                    geom_Differences.Clear();
                    geom_Differences.Add(geom_Difference);
                }
            }
        }

        /// <summary>
        /// Subtracts from each geometry of geometries1 the union of every geometries2 member it
        /// crosses, appending one result per input geometry to geom_Differences. Inputs that cross
        /// nothing are appended unchanged. geometries2 is buffered in place beforehand, which
        /// alters the caller's collection.
        /// </summary>
        public static void geometry_Difference(ref MgGeometryCollection geometries1, ref MgGeometryCollection geometries2, double bufferDistance, ref MgGeometryCollection geom_Differences)
        {
            bool bBuffering = true;
            if (bBuffering)
            {
                // A zero or negative distance skips buffering, so geometries2 is then used exactly
                // as given.
                if (geometries2.Count > 0 && bufferDistance > 0.0)
                {
                    MgGeometry geom_Buffer = null;
                    if (bBuffering)
                    {
                        for (int i = 0; i < geometries2.Count; i++)
                        {
                            geom_Buffer = geometries2[i].Buffer(bufferDistance, null);
                            geometries2[i] = geom_Buffer;
                        }
                    }
                }
            }

            MgGeometry geom_Difference = null;
            int number = 0;
            // Because the parameter is ref, a null output collection is replaced and the caller's
            // variable receives the new one.
            if ( geom_Differences == null )
                geom_Differences = new MgGeometryCollection();

            foreach (var geom1 in geometries1)
            {
                var type1 = geom1.GeometryType;
                number++;
                MgGeometry geom_Union_With = null;
                for (int n2 = geometries2.Count - 1; n2 >= 0; n2--)
                {
                    var geom2 = geometries2[n2];
                    var type2 = geom2.GeometryType;

                    // Only members for which Crosses is true are subtracted; a member that merely
                    // intersects or touches geom1 leaves it unchanged.
                    if ( geom1.Crosses(geom2) )
                    {
                        // Crossing members are merged into one union so each geom1 needs a single
                        // Difference call; with members B and C crossing A the result is A−(B∪C).
                        if ( geom_Union_With == null)
                            geom_Union_With = geom2;
                        else
                            geom_Union_With = geom_Union_With.Union(geom2);
                    }
                }
                if (geom_Union_With == null)
                    geom_Differences.Add(geom1);
                else
                {
                    geom_Difference = geom1.Difference(geom_Union_With);

                    if (geom_Difference != null)
                        geom_Differences.Add(geom_Difference);
                }
            }
        }

        /// <summary>
        /// Cuts the line strings of geometries1 by geometries2, then repeatedly refines the output
        /// until a pass adds no new piece. Results are appended to geom_Difference, which must not
        /// be null and is not cleared beforehand.
        /// </summary>
        public static void geometry_Difference2(ref MgGeometryCollection geometries1, ref MgGeometryCollection geometries2, 
                                                double bufferDistance, ref MgGeometryCollection geom_Difference)
        {
            MgGeometry geom_Differnce = null;
            bool bBuffering = false; 
            if ( geometries2.Count > 0 )
            {
                var geom = geometries2[0];
                var type = (GeometryType)geom.GeometryType;
                // The first member decides for the whole collection: if geometries2[0] is a line
                // or curve type, every member is buffered, including any polygons that follow it.
                switch ( type )
                {
                    case GeometryType.GeometryType_LineString:
                    case GeometryType.GeometryType_MultiLineString:
                    case GeometryType.GeometryType_CurveString:
                    case GeometryType.GeometryType_MultiCurveString:
                        bBuffering = true;
                        break;
                    default: // Polygon, MultiPolygon
                        bBuffering = false;
                        break;
                }
                if (bBuffering)
                {
                    for (int i = 0; i < geometries2.Count; i++)
                    {
                        geom = geometries2[i].Buffer(bufferDistance, null);
                        geometries2[i] = geom;
                    }
                }
            }

            foreach (var geom1 in geometries1)
            {
                var type1 = geom1.GeometryType;
                // Only MgLineString and MgPolygon inputs go on, so other types such as points are
                // dropped. Polygons never enter the cutting branch below and are appended
                // unchanged through the no-match path.
                if ((geom1 is MgLineString) || (geom1 is MgPolygon))
                {
                    bool match = false;
                    foreach (var geom2 in geometries2)
                    {
                        var type = geom2.GeometryType;
                        if ((geom2 is MgPolygon) || (geom2 is MgLineString))
                        {
                            if (geom1 is MgLineString)
                            {
                                bool change = false;
                                if ( geom1.Crosses(geom2) )
                                    change = true;
                                else if (geom1.Intersects(geom2))
                                    change = true;
                                // A line is cut once per member it crosses or intersects, and each
                                // partial difference is appended separately. A line hitting
                                // members B and C therefore yields L−B and L−C, each still
                                // containing the other member's share.
                                if( change )
                                {
                                    match = true;
                                    geom_Differnce = geom1.Difference(geom2);
                                    if ((geom_Differnce != null))
                                        geom_Difference.Add(geom_Differnce);
                                }
                            }
                        }
                    }
                    if (!match)
                        geom_Difference.Add(geom1);
                }
            }

            // iTries only counts passes; the loop stops solely when a pass sets no new piece.
            int iTries = -1; // Loop until nothing more to do
            bool again;
            do
            {
                iTries++;
                again = false;
                // Walking backwards keeps RemoveAt(n) from shifting entries still to be visited.
                // Pieces appended during a pass lie beyond the starting index and are examined
                // only on the next pass.
                for (int n = geom_Difference.GetCount() - 1; n >= 0; n--)
                {
                    var geom1 = geom_Difference[n];
                    foreach (var geom2 in geometries2)
                    {
                        if (geom1.Intersects(geom2))
                        {
                            // A piece lying wholly inside a geometries2 member is dropped and not
                            // compared with the remaining members.
                            if (geom1.Within(geom2))
                            {
                                geom_Difference.RemoveAt(n);
                                break;
                            }
                            if (geom1.Crosses(geom2))
                            {
                                geom_Differnce = geom1.Difference(geom2);
                                if ( geom_Differnce != null )
                                {
                                    // When subtraction leaves the piece unchanged it is kept and
                                    // the next geometries2 member is tried, which avoids adding an
                                    // identical copy and looping forever.
                                    if (geom_Differnce.Equals(geom1))
                                        continue;
                                    geom_Difference.Add(geom_Differnce);
                                    again = true; // Not done- something new found
                                }
                                // The crossed piece is replaced by its difference, or is simply
                                // removed when Difference returns null.
                                geom_Difference.RemoveAt(n);
                                break;
                            }
                        }
                    }
                }

                // Filter out duplicates
                for (int i1 = geom_Difference.GetCount() - 1; (0 < i1) && (i1 < geom_Difference.Count); i1--)
                {
                    // Each entry is compared with all earlier ones, and earlier entries equal to
                    // it are removed, keeping the later copy.
                    var g1 = geom_Difference[i1];
                    for (int j = i1 - 1; j >= 0; j--)
                    {
                        if (i1 == j)
                            continue;
                        var g2 = geom_Difference[j];
                        if (g2.Equals(g1))
                            geom_Difference.RemoveAt(j);
                    }
                }
            } while (again);
        }

        /// <summary>
        /// Applies mapOperation to every pair (geom1, geom2) and appends each non-null result, so
        /// inputs of 2 and 3 geometries give up to 6 results, with nothing combined across pairs.
        /// All eight predicates are computed for every pair even when printResults is false; they
        /// are only written out when it is true.
        /// </summary>
        public static void geometry_Operation(ref MgGeometryCollection geometries1, ref MgGeometryCollection geometries2, ref MgGeometryCollection geom_Results, eMapOperation mapOperation, bool printResults = false)
        {
            MgGeometry geom_Operation = null;
            foreach (var geom1 in geometries1)
            {
                var type1 = geom1.GeometryType;
                if (printResults)
                {
                    string txt;
                    if (geom1 is MgLineString)
                    {
                        MgLineString ls1 = geom1 as MgLineString;
                        txt = string.Format("{0} \n", ls1.ToString() );
                        // A line string is reported by its first and last coordinates only, each
                        // to three decimals.
                        txt += string.Format("{0:F3}, {1:F3} \n{2:F3}, {3:F3} \n", ls1.StartCoordinate.X, ls1.StartCoordinate.Y, ls1.EndCoordinate.X, ls1.EndCoordinate.Y );
                        Ac.WriteMessage(txt);
                    }
                    else if (geom1 is MgPolygon)
                    {
                        txt = string.Format("{0} : {1} \n", (geom1 as MgPolygon).ToString(), geom1.ToString() );
                        Ac.WriteMessage(txt);
                    }
                }

                foreach (var geom2 in geometries2)
                {
                    var type2 = geom2.GeometryType;
                    bool cross = geom1.Crosses(geom2);
                    bool disjoint = geom1.Disjoint(geom2);
                    bool intersects = geom1.Intersects(geom2);
                    bool overlaps = geom1.Overlaps(geom2);
                    bool touches = geom1.Touches(geom2);
                    bool within = geom1.Within(geom2);
                    bool equals = geom1.Equals(geom2);
                    bool contains = geom1.Contains(geom2);

                    if (printResults)
                    {
                        string txt, txt2, txt4;
                        if (geom2 is MgLineString)
                        {
                            MgLineString ls = geom2 as MgLineString;
                            txt = string.Format("{0} \n", ls.ToString() );
                            txt2 = string.Format("{0:F3}, {1:F3} \n{2:F3}, {3:F3} \n", ls.StartCoordinate.X, ls.StartCoordinate.Y, ls.EndCoordinate.X, ls.EndCoordinate.Y );
                            Ac.WriteMessage(txt + txt2 );
                        }
                        else if (geom2 is MgPolygon) 
                        {
                            txt = string.Format("{0} : {1} \n", (geom2 as MgPolygon).ToString(), geom2.ToString() );
                            Ac.WriteMessage(txt);
                        }
                        txt = string.Format("Crosses : {0,6}, Disjoint: {1,6}, Intersects: {2,6} \n", cross.ToString(), disjoint.ToString(), intersects.ToString()  );
                        txt2= string.Format("Overlaps: {0,6}, Touches : {1,6}, Withhin   : {2,6} \n", overlaps.ToString(), touches.ToString(), within.ToString() );
                        txt4= string.Format("Equals:   {0,6}, Contains: {1,6} \n", equals.ToString(), contains.ToString() );
                        Ac.WriteMessage(txt + txt2 + txt4 );
                    }
                    geom_Operation = null;
                    if (mapOperation == eMapOperation.Difference)
                    {
                        geom_Operation = geom1.Difference(geom2);
                    }
                    else if (mapOperation == eMapOperation.Intersection)
                    {
                        geom_Operation = geom1.Intersection(geom2);
                    }
                    else if (mapOperation == eMapOperation.SymetricDifference)
                    {
                        geom_Operation = geom1.SymetricDifference(geom2);
                    }
                    else if (mapOperation == eMapOperation.Union)
                    {
                        geom_Operation = geom1.Union(geom2);
                    }

                    if (geom_Operation != null)
                        geom_Results.Add(geom_Operation);
                }
            }
        }
    }
}
