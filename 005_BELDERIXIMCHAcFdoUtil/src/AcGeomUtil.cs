/*
 * Bridges MapGuide and AutoCAD geometry by reading AGF geometries from a feature reader into a
 * collection and splitting line and curve strings into 2D pieces. The readers consume the feature
 * reader and close it after the loop, so it cannot be read again. The segment helpers copy
 * coordinates into Point2d values, dropping Z, and pair consecutive vertices, so n vertices give
 * n−1 pieces.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;
using MG = OSGeo.MapGuide;
using Ac = BELDERIX.IM.CH.AcadUtil.Ac;

using OSGeo.FDO.Common;

using OSGeo.MapGuide;

namespace BELDERIX.IM.CH.AcFdoUtil
{
    public static class AcGeomUtil
    {
        /// <summary>
        /// Casts the integer code from MgGeometry.GeometryType to the FDO enum without any range
        /// check.
        /// </summary>
        public static GeometryType getFdoGeometryType(int iGeometryType)
        {
            return (GeometryType)iGeometryType;
        }

        public static string getFdoGeometryTypeString(int iGeometryType)
        {
            return ((GeometryType)iGeometryType).ToString();
        }

        /// <summary>
        /// Decodes the named geometry property of each remaining feature from AGF and appends the
        /// non-null results, creating the collection when it is null. The returned value is the
        /// collection's total count, which includes entries present before the call. An MgException
        /// is rethrown to the caller.
        /// </summary>
        public static int getGeometries(ref MG.MgFeatureReader featureReader, string geoPropertyName, ref MG.MgGeometryCollection geometries)
        {
            MG.MgByteReader geomReader = null;
            MG.MgAgfReaderWriter geomReaderWriter = new MG.MgAgfReaderWriter();
            MG.MgGeometry geometry = null;

            if (geometries == null)
                geometries = new MG.MgGeometryCollection();

            try
            {
                if (featureReader != null)
                {
                    while (featureReader.ReadNext())
                    {
                        geomReader = featureReader.GetGeometry(geoPropertyName);
                        geometry = geomReaderWriter.Read(geomReader);
                        if (geometry != null)
                        {
                            geometries.Add(geometry);
                        }
                    }
                    featureReader.Close();
                }
            }
            catch ( MG.MgException ex )
            {
                Type ext = ex.GetType();
                throw;
            }

            return geometries.Count;
        }

        /// <summary>
        /// Works like getGeometries but checks the type of only the first decoded geometry. If it
        /// is not a line or curve type, nothing is added and the rest of the features go unread.
        /// Once the first passes, later geometries are appended without any type check.
        /// </summary>
        public static int getGeometries_Line(ref MG.MgFeatureReader featureReader, string geoPropertyName, ref MG.MgGeometryCollection geometries)
        {
            if (featureReader != null)
            {
                MG.MgByteReader geomReader = null;
                MG.MgAgfReaderWriter geomReaderWriter = new MG.MgAgfReaderWriter();
                MG.MgGeometry geometry = null;
                bool check_first = true;
                if (geometries == null)
                    geometries = new MG.MgGeometryCollection();

                try
                {
                    while (featureReader.ReadNext() )
                    {
                        geomReader = featureReader.GetGeometry(geoPropertyName);
                        geometry = geomReaderWriter.Read(geomReader);
                        if (geometry != null)
                        {
                            if (check_first)
                            {
                                check_first = false;
                                // Only linestrings using for centerline generation
                                bool check_geom_type = false;
                                var geom_type = (GeometryType)geometry.GeometryType;
                                switch (geom_type)
                                {
                                    case GeometryType.GeometryType_LineString:
                                    case GeometryType.GeometryType_MultiLineString:
                                    case GeometryType.GeometryType_CurveString:
                                    case GeometryType.GeometryType_MultiCurveString:
                                        check_geom_type = true;
                                        break;
                                    default: break;
                                }
                                // This break leaves the while loop, because the switch has already
                                // ended, so the reader is closed with the remaining features
                                // unread.
                                if (!check_geom_type)
                                    break;
                            }
                            geometries.Add(geometry);
                        }
                    }
                    featureReader.Close();
                }
                catch (MG.MgException ex)
                {
                    Type ext = ex.GetType();
                    throw;
                }
            }

            return geometries.Count;
        }

        /// <summary>
        /// For each consecutive vertex pair it appends the segment midpoint and the direction angle
        /// in radians. For example, vertices (0,0),(2,0),(2,2) give midpoints (1,0) and (2,1) with
        /// angles 0 and π/2. n counts only this call's additions, not the collections' size.
        /// </summary>
        public static int getMidPoints(MgLineString lineString, ref Point2dCollection midPoints, ref DoubleCollection rotations)
        {
            int n = 0;
            if (lineString == null)
                return n;

            if (midPoints == null)
                midPoints = new Point2dCollection();
            if (rotations == null)
                rotations = new DoubleCollection();

            Point2dCollection lineString_2ds = new Point2dCollection();

            MgCoordinateIterator coords = lineString.GetCoordinates();
            while (coords.MoveNext())
            {
                MgCoordinate coord = coords.GetCurrent();
                lineString_2ds.Add(new Point2d(coord.X, coord.Y));
            }

            // Fewer than two vertices form no segment, so nothing is appended and 0 is returned.
            if (lineString_2ds.Count < 2)
                return n;

            Point2d pt1 = lineString_2ds[0], pt2 = Point2d.Origin;
            LineSegment2d ls2d = new LineSegment2d();

            for (int i = 1; i < lineString_2ds.Count; i++)
            {
                pt2 = lineString_2ds[i];
                ls2d.Set(pt1, pt2);
                midPoints.Add(ls2d.MidPoint);
                rotations.Add(ls2d.Direction.Angle);
                n++;
                pt1 = pt2;
            }

            return n;
        }

        /// <summary>
        /// Walks the curve string's segments in order: linear segments are split exactly like a
        /// line string, and each arc adds one entry. Any other component type is skipped without
        /// adding anything.
        /// </summary>
        public static int getMidPoints(MgCurveString curveString, ref Point2dCollection midPoints, ref DoubleCollection rotations)
        {
            int n = 0;
            if (curveString == null)
                return n;

            if (midPoints == null)
                midPoints = new Point2dCollection();
            if (rotations == null)
                rotations = new DoubleCollection();

            MgCoordinate mgStartCoordinate = curveString.GetStartCoordinate();
            MgCoordinate mgEndCoordinate = curveString.GetEndCoordinate();

            int count = curveString.GetCount(); // Number of segments within

            for (int i = 0; i < count; i++)
            {
                MgCurveSegment curveSegment = curveString.GetSegment(i);
                int curveType = curveSegment.ComponentType;
                switch (curveType)
                {
                    case 129:
                        break;
                    case 132:
                        break;
                    case 131: // linear segment
                        MgLinearSegment curveLinearSegment = curveSegment as MgLinearSegment;
                        Point2dCollection lineString_2ds = new Point2dCollection();

                        MgCoordinateIterator coords = curveLinearSegment.GetCoordinates();
                        while (coords.MoveNext())
                        {
                            MgCoordinate coord = coords.GetCurrent();
                            lineString_2ds.Add(new Point2d(coord.X, coord.Y));
                        }

                        if (lineString_2ds.Count < 2)
                            break;

                        Point2d pt1 = lineString_2ds[0],
                                pt2 = Point2d.Origin;
                        LineSegment2d ls2d = new LineSegment2d();

                        for (int j = 1; j < lineString_2ds.Count; j++)
                        {
                            pt2 = lineString_2ds[j];
                            ls2d.Set(pt1, pt2);
                            midPoints.Add(ls2d.MidPoint);
                            rotations.Add(ls2d.Direction.Angle);
                            n++;
                            pt1 = pt2;
                        }
                        break;

                    case 130: // arc segment
                        // For an arc, the stored point is the control coordinate rather than a
                        // computed midpoint, and the angle is that of the start-to-end chord. For
                        // example, start (0,0) and end (2,0) give angle 0 whatever the control
                        // point is.
                        n++;
                        MgArcSegment curveArcSegment = curveSegment as MgArcSegment;
                        Point2d pt_start = AcFdoConvert.MgCoordinate_Point2d(curveArcSegment.StartCoordinate);
                        Point2d pt_control = AcFdoConvert.MgCoordinate_Point2d(curveArcSegment.ControlCoordinate);
                        Point2d pt_end = AcFdoConvert.MgCoordinate_Point2d(curveArcSegment.EndCoordinate);
                        Point2d pt_centroid = AcFdoConvert.MgPoint_Point2d(curveArcSegment.Centroid);
                        LineSegment2d ls2d_centroid = new LineSegment2d(pt_start, pt_end );

                        midPoints.Add(pt_control);
                        rotations.Add(ls2d_centroid.Direction.Angle);
                        break;
                    default:
                        break;
                }
            }
            return n;
        }

        /// <summary>
        /// Appends one unbounded Line2d per consecutive vertex pair, so lines2d must already exist
        /// because it is not created here. The return value is the number of lines appended.
        /// </summary>
        public static int getLines(ref MgLineString lineString, ref Line2dCollection lines2d)
        {
            int n = 0;
            if (lineString == null)
                return n;

            Point2dCollection lineString_2ds = new Point2dCollection();

            MgCoordinateIterator coords = lineString.GetCoordinates();
            while (coords.MoveNext())
            {
                MgCoordinate coord = coords.GetCurrent();
                lineString_2ds.Add(new Point2d(coord.X, coord.Y));
            }

            if (lineString_2ds.Count < 2)
                return n;

            Point2d pt1 = lineString_2ds[0], pt2 = Point2d.Origin;
            Line2d ls2d = new Line2d();

            for (int i = 1; i < lineString_2ds.Count; i++)
            {
                pt2 = lineString_2ds[i];
                ls2d = new Line2d(pt1, pt2);
                n++;
                pt1 = pt2;
                lines2d.Add(ls2d);
            }

            return n;
        }

        /// <summary>
        /// Uses the same vertex pairing as getLines but yields bounded LineSegment2d objects. The
        /// list must be non-null, and the return value is the number of segments appended.
        /// </summary>
        public static int getLineSegments(ref MgLineString lineString, ref List<LineSegment2d> lineSegments)
        {
            int n = 0;
            if (lineString == null)
                return n;

            Point2dCollection lineString_2ds = new Point2dCollection();

            MgCoordinateIterator coords = lineString.GetCoordinates();
            while (coords.MoveNext())
            {
                MgCoordinate coord = coords.GetCurrent();
                lineString_2ds.Add(new Point2d(coord.X, coord.Y));
            }

            if (lineString_2ds.Count < 2)
                return n;

            Point2d pt1 = lineString_2ds[0], pt2 = Point2d.Origin;
            LineSegment2d ls2d = new LineSegment2d();

            for (int i = 1; i < lineString_2ds.Count; i++)
            {
                pt2 = lineString_2ds[i];
                ls2d = new LineSegment2d(pt1, pt2);
                n++;
                pt1 = pt2;
                lineSegments.Add(ls2d);
            }

            return n;
        }
    }
}
