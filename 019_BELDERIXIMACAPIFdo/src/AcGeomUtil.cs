/*
 * Reads geometries out of a MapGuide feature reader by decoding each feature's AGF bytes, and
 * splits line and curve geometries into per-segment pieces in AutoCAD 2D types: midpoints with
 * direction angles, Line2d objects or LineSegment2d objects. The reader methods fill a
 * caller-supplied MgGeometryCollection and close the reader once the loop ends normally. The
 * segment methods each take one MgLineString or MgCurveString and append to caller-owned
 * collections, returning only how many entries they added in that call. No state is shared between
 * calls, and the two int helpers turn raw geometry type codes into FDO GeometryType values.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using OSGeo.MapGuide;
using System;
using System.Collections.Generic;
using System.Linq;
using FDO = OSGeo.FDO;
using FDOCommon = OSGeo.FDO.Common;

namespace BELDERIX.IM.AC.API.Fdo
{
    #region AcGeomUtil

    public static class AcGeomUtil
    {
        /// <summary>
        /// The integer is cast straight to the enum with no range check, so a code with no matching
        /// member still yields an enum value.
        /// </summary>
        public static FDOCommon.GeometryType GetFdoGeometryType(int iGeometryType)
        {
            return (FDOCommon.GeometryType)iGeometryType;
        }

        /// <summary>
        /// A code that matches no GeometryType member prints as its digits rather than as a member
        /// name, because enum ToString falls back to the number.
        /// </summary>
        public static string GetFdoGeometryTypeString(int iGeometryType)
        {
            return ( (FDOCommon.GeometryType)iGeometryType ).ToString();
        }

        /// <summary>
        /// FDO의 FdoReader로 부터 Geometry 컬렉션을 구한다
        /// </summary>
        /// <param name="featureReader"></param>
        /// <param name="geoPropertyName"></param>
        /// <param name="geometries"></param>
        /// <returns></returns>
        public static int GetGeometries(ref MgFeatureReader featureReader, string geoPropertyName, ref MgGeometryCollection geometries)
        {
            MgByteReader geoBytes = null;
            MgAgfReaderWriter agfReader = new MgAgfReaderWriter();
            MgGeometry geom = null;

            // A null collection is replaced with a new one, but an existing one is appended to, so
            // if it already holds 3 geometries and the reader yields 2, the method returns 5.
            if (geometries == null)
                geometries = new MgGeometryCollection();

            try
            {
                if (featureReader != null)
                {
                    // Each row's named geometry property is read as AGF bytes and decoded, and
                    // rows whose decode gives null are skipped rather than counted.
                    while (featureReader.ReadNext())
                    {
                        geoBytes = featureReader.GetGeometry(geoPropertyName);
                        geom = agfReader.Read(geoBytes);
                        if ( geom != null )
                        {
                            geometries.Add(geom);
                        }
                    }

                    // The reader is consumed to the end and closed here, so callers cannot read it
                    // again after this returns.
                    featureReader.Close();
                }
            }
            catch (MgException e)
            {
                // An MgException raised while reading ends the loop; the geometries added before
                // it stay in the collection and their count is still returned.
                var s = e.GetType();
            }

            return geometries.Count;
        }

        /// <summary>
        /// FDO IFeatureReader 에서 라인계열 지오메트리를 구한다
        /// 
        /// 첫 지오메트리가 라인계열(LineString, MultiLineString, CurveString, MultiCurveString)이 아니면 읽기를 중단함
        /// </summary>
        /// <param name="featureReader"></param>
        /// <param name="geoPropertyName"></param>
        /// <param name="geometries"></param>
        /// <returns></returns>
        public static int GetGeometriesLine(ref MgFeatureReader featureReader, string geoPropertyName, ref MgGeometryCollection geometries)
        {
            // With a null reader nothing is read and the collection is left as passed in.
            if (featureReader != null)
            {
                MgByteReader geoBytes = null;
                MgAgfReaderWriter agfReader = new MgAgfReaderWriter();
                MgGeometry geom = null;
                bool isFirstGeometry = true;

                if (geometries == null)
                    geometries = new MgGeometryCollection();

                try
                {
                    while ( featureReader.ReadNext() )
                    {
                        geoBytes = featureReader.GetGeometry(geoPropertyName);
                        geom = agfReader.Read(geoBytes);
                        if ( geom != null )
                        {
                            // Only the first non-null geometry is type-checked: if it is one of
                            // the four line or curve types, it and every later geometry are added
                            // without further checks.
                            if ( isFirstGeometry )
                            {
                                isFirstGeometry = false; // ※ 첫 Geometry일 경우만 이곳에 진입함
                                // 만일 라인/폴리라인 계열이 아니면 while 문을 탈출함을 의미함 
                                bool isDefinedGeometry = false; // 알려진 지오메트리 유형인지?
                                FDOCommon.GeometryType geomType = (FDOCommon.GeometryType)geom.GeometryType;
                                switch ( geomType )
                                {
                                    case FDOCommon.GeometryType.GeometryType_LineString:
                                    case FDOCommon.GeometryType.GeometryType_MultiLineString:
                                    case FDOCommon.GeometryType.GeometryType_CurveString:
                                    case FDOCommon.GeometryType.GeometryType_MultiCurveString:
                                        isDefinedGeometry = true;
                                        break;
                                }

                                if ( isDefinedGeometry == false ) 
                                {
                                    // This break leaves the while loop, not just the switch, so a
                                    // first geometry of any other type means nothing is added
                                    // before the reader is closed below.
                                    break;
                                }
                            }

                            geometries.Add( geom );
                        }
                    }

                    featureReader.Close();
                }
                catch (MgException e)
                {
                    var s = e.GetType();
                }
            }

            return geometries.Count;
        }

        /// <summary>
        /// MgLineString 에서 MidPoint 들을 얻어낸다
        /// </summary>
        /// <param name="lineString"></param>
        /// <param name="midPoints"></param>
        /// <param name="rotations"></param>
        /// <returns></returns>
        public static int GetMidPoints(MgLineString lineString, ref Point2dCollection midPoints, ref DoubleCollection rotations)
        {
            // The midPoints and rotations collections stay parallel, since each segment appends
            // one point and one angle at the same index. Both are appended to rather than cleared,
            // and the return value counts only the pairs added in this call.
            int count = 0;

            if (lineString == null)
            {
                return count;
            }

            if (midPoints == null)
                midPoints = new Point2dCollection();

            if (rotations == null)
                rotations = new DoubleCollection();

            Point2dCollection points = new Point2dCollection();
            MgCoordinateIterator coorIter = lineString.GetCoordinates();
            while (coorIter.MoveNext())
            {
                MgCoordinate coor = coorIter.GetCurrent();
                points.Add(new Point2d(coor.X, coor.Y));
            }

            // Fewer than two coordinates form no segment, so 0 is returned and nothing is added,
            // although the collections may already have been created above.
            if (points.Count < 2)
                return count;

            Point2d ptStart = points[0];
            Point2d ptEnd = Point2d.Origin;

            LineSegment2d lineSegment = new LineSegment2d();
            // For coordinates (0,0), (2,0), (2,2) this adds midpoint (1,0) with angle 0 and
            // midpoint (2,1) with angle π/2, and returns 2.
            for (int i = 1; i < points.Count; i++)
            {
                ptEnd = points[i];

                lineSegment.Set(ptStart, ptEnd);

                midPoints.Add(lineSegment.MidPoint);

                // Direction is the unit vector from start to end and its Angle is in radians from
                // the positive X axis, so reversing the coordinate order changes each rotation by
                // π.
                rotations.Add(lineSegment.Direction.Angle);
                count++;
                // Each end point becomes the next start, so n coordinates give n-1 consecutive
                // segments.
                ptStart = ptEnd;
            }

            return count;
        }

        public static int GetMidPoints(MgCurveString curveString, ref Point2dCollection midPoints, ref DoubleCollection rotations)
        {
            // Walks the curve's segments in order, adding one midpoint and rotation per straight
            // piece and one entry per arc, to the same parallel collections that the MgLineString
            // overload fills.
            int count = 0;

            if (curveString == null)
            {
                return count;
            }

            if (midPoints == null)
                midPoints = new Point2dCollection();

            if (rotations == null)
                rotations = new DoubleCollection();

            curveString.GetStartCoordinate();
            curveString.GetEndCoordinate();

            for (int i = 0; i < curveString.GetCount(); i++)
            {
                MgCurveSegment segment = curveString.GetSegment(i);
                int segClassType = segment.ComponentType;
                // A continue inside this switch moves on to the next segment of the for loop, so
                // ring components and any unlisted component type add nothing.
                switch ( segClassType )
                {
                    case MgGeometryComponentType.LinearRing :
                        continue;
                    case MgGeometryComponentType.Ring :
                        continue;
                    case MgGeometryComponentType.LinearSegment :
                        MgLinearSegment line = segment as MgLinearSegment;

                        // A linear segment is split exactly like an MgLineString, giving one
                        // midpoint and one angle for each pair of consecutive coordinates.
                        Point2dCollection points = new Point2dCollection();
                        MgCoordinateIterator coorIter = line.GetCoordinates();
                        while (coorIter.MoveNext())
                        {
                            MgCoordinate coor = coorIter.GetCurrent();
                            points.Add(new Point2d(coor.X, coor.Y));
                        }

                        // A linear segment with fewer than two coordinates is skipped without
                        // affecting the segments around it.
                        if (points.Count < 2)
                            continue;

                        Point2d ptStart = points[0];
                        Point2d ptEnd = Point2d.Origin;

                        LineSegment2d lineSegment = new LineSegment2d();
                        for (int j = 1; j < points.Count; j++)
                        {
                            ptEnd = points[j];

                            lineSegment.Set(ptStart, ptEnd);

                            midPoints.Add(lineSegment.MidPoint);

                            rotations.Add(lineSegment.Direction.Angle);
                            count++;
                            ptStart = ptEnd;
                        }
                        break;
                    case MgGeometryComponentType.ArcSegment :
                        {
                            MgArcSegment arc = segment as MgArcSegment;

                            // Each arc adds exactly one entry: its control coordinate as the
                            // point, and the angle of the straight chord from start to end as the
                            // rotation. An arc from (0,0) to (4,0) therefore gets rotation 0,
                            // whatever its bulge.
                            count++;

                            Point2d arcStart = AcFdoConvert.MgCoordinate_Point2d(arc.StartCoordinate);
                            Point2d arcControl = AcFdoConvert.MgCoordinate_Point2d(arc.ControlCoordinate);
                            Point2d arcEnd = AcFdoConvert.MgCoordinate_Point2d(arc.EndCoordinate);

                            Point2d pt2d = AcFdoConvert.MgPoint_Point2d(arc.Centroid);

                            LineSegment2d arcChord = new LineSegment2d(arcStart, arcEnd);

                            midPoints.Add(arcControl);

                            rotations.Add(arcChord.Direction.Angle);
                        }
                        break;
                    default :
                        continue;
                }


            }


            return count;
        }

        /// <summary>
        /// MgLineString 에서 라인들을 얻어낸다
        /// </summary>
        /// <param name="lineString"></param>
        /// <param name="lines2d"></param>
        /// <returns></returns>
        /// <remarks>
        /// 라인에 대해 Point2D 시작과 끝 지점을 저장한다
        /// </remarks>
        public static int GetLines(ref MgLineString lineString, ref Line2dCollection lines2d)
        {
            // Uses the same consecutive-pair walk as GetMidPoints but stores one Line2d per pair,
            // appending to lines2d and returning only the number added here.
            int count = 0;

            if (lineString == null)
            {
                return count;
            }

            Point2dCollection points = new Point2dCollection();

            MgCoordinateIterator coorIter = lineString.GetCoordinates();
            while (coorIter.MoveNext())
            {
                MgCoordinate coor = coorIter.GetCurrent();
                points.Add(new Point2d(coor.X, coor.Y));
            }

            // An empty or single-coordinate line string yields no lines and returns 0.
            if (points.Count < 2)
                return count;

            Point2d ptStart = points[0];
            Point2d ptEnd = Point2d.Origin;

            Line2d line = new Line2d();
            for (int i = 1; i < points.Count; i++)
            {
                ptEnd = points[i];

                // A Line2d built through two points is the unbounded line through them, so it
                // keeps the piece's position and direction but not its ends; GetLineSegments keeps
                // the bounded segments instead.
                line = new Line2d(ptStart, ptEnd);
                count++;
                ptStart = ptEnd;

                lines2d.Add(line);
            }

            return count;
        }


        /// <summary>
        /// MgLineString 에서 라인 세그먼트들을 얻어낸다
        /// </summary>
        /// <param name="lineString"></param>
        /// <param name="lineSegments"></param>
        /// <returns></returns>
        /// <remarks>
        /// 라인에 대해 Point2D 시작과 끝 지점을 저장한다
        /// </remarks>
        public static int GetLineSegments(ref MgLineString lineString, ref List<LineSegment2d> lineSegments)
        {
            // Follows the same walk as GetLines, but each consecutive pair becomes a bounded
            // LineSegment2d; for coordinates (0,0), (3,4) one segment of length 5 is appended and
            // 1 is returned.
            int count = 0;

            if (lineString == null)
            {
                return count;
            }

            Point2dCollection points = new Point2dCollection();

            MgCoordinateIterator coorIter = lineString.GetCoordinates();
            while (coorIter.MoveNext())
            {
                MgCoordinate coor = coorIter.GetCurrent();
                points.Add(new Point2d(coor.X, coor.Y));
            }

            if (points.Count < 2)
                return count;

            Point2d ptStart = points[0];
            Point2d ptEnd = Point2d.Origin;

            LineSegment2d line = new LineSegment2d();
            for (int i = 1; i < points.Count; i++)
            {
                ptEnd = points[i];

                line = new LineSegment2d(ptStart, ptEnd);
                count++;
                // Moving the start forward makes consecutive segments share an end point, so the
                // appended segments stay connected in their original order.
                ptStart = ptEnd;

                lineSegments.Add(line);
            }

            return count;
        }
    }
    #endregion // AcGeomUtil
}
