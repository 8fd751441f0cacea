using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Entities;
using BELDERIX.IM.AC.API.Fdo;
using BELDERIX.IM.CH.JobMapRenderer.Properties;
using OSGeo.MapGuide;
using System.Collections.Generic;
using FdoGeometryType = OSGeo.FDO.Common.GeometryType;

namespace BELDERIX.IM.CH.JobMapRenderer.AcUtil
{
    public sealed partial class AcBlockOnElement
    {
        /// <summary>
        /// Puts a marker on every feature of the layers that the filter selects: the point marker
        /// (bref) on each point, the line marker (brefErasedLines) at the middle of each line
        /// segment, turned along it. Prints per layer how many points, lines and segments got one.
        /// </summary>
        private void ProcessFeaturesBlockOnElement(ref List<MgLayerBase> mgLayers, ref AcBlockReference bref, ref AcBlockReference brefErasedLines, ref string filterQueryOptions, ref Transaction tr)
        {
            foreach (MgLayerBase layer in mgLayers)
            {
                MgLayerBase mgLayer = layer;
                MgGeometryCollection mgGeometryCollection = getGeometrieCol(ref mgLayer, ref filterQueryOptions);
                if (mgGeometryCollection == null || mgGeometryCollection.Count == 0)
                {
                    continue;
                }

                int pointCount = 0;
                int lineCount = 0;
                Point2dCollection points = new Point2dCollection();
                DoubleCollection rotations = new DoubleCollection();
                foreach (MgGeometry mgGeometry in mgGeometryCollection)
                {
                    switch (AcGeomUtil.GetFdoGeometryType(mgGeometry.GeometryType))
                    {
                        case FdoGeometryType.GeometryType_Point:
                            MgCoordinate coordinate = (mgGeometry as MgPoint).Coordinate;
                            bref.SetPosition(new Point2d(coordinate.X, coordinate.Y));
                            bref.CreateAndAppendToDB(tr);
                            pointCount++;
                            break;
                        case FdoGeometryType.GeometryType_MultiPoint:
                            MgMultiPoint mgMultiPoint = mgGeometry as MgMultiPoint;
                            for (int j = 0; j < mgMultiPoint.Count; ++j)
                            {
                                MgCoordinate multiCoordinate = mgMultiPoint.GetPoint(j).Coordinate;
                                bref.SetPosition(new Point2d(multiCoordinate.X, multiCoordinate.Y));
                                bref.CreateAndAppendToDB(tr);
                                pointCount++;
                            }
                            break;
                        case FdoGeometryType.GeometryType_LineString:
                            AcGeomUtil.GetMidPoints(mgGeometry as MgLineString, ref points, ref rotations);
                            lineCount++;
                            break;
                        case FdoGeometryType.GeometryType_MultiLineString:
                            MgMultiLineString mgMultiLineString = mgGeometry as MgMultiLineString;
                            for (int j = 0; j < mgMultiLineString.Count; ++j)
                            {
                                AcGeomUtil.GetMidPoints(mgMultiLineString.GetLineString(j), ref points, ref rotations);
                            }
                            lineCount++;
                            break;
                        case FdoGeometryType.GeometryType_CurveString:
                            AcGeomUtil.GetMidPoints(mgGeometry as MgCurveString, ref points, ref rotations);
                            lineCount++;
                            break;
                        case FdoGeometryType.GeometryType_MultiCurveString:
                            MgMultiCurveString mgMultiCurveString = mgGeometry as MgMultiCurveString;
                            for (int j = 0; j < mgMultiCurveString.Count; ++j)
                            {
                                AcGeomUtil.GetMidPoints(mgMultiCurveString.GetCurveString(j), ref points, ref rotations);
                            }
                            lineCount++;
                            break;
                        default:
                            break;
                    }
                }
                for (int i = 0; i < points.Count; ++i)
                {
                    brefErasedLines.SetPosition(points[i]);
                    brefErasedLines.SetRotation(rotations[i]);
                    brefErasedLines.CreateAndAppendToDB(tr);
                }

                AcHelper.WriteMessage(string.Format("{0} [{1}]", mgLayer.Name, mgLayer.FeatureClassName));
                if (pointCount > 0)
                {
                    AcHelper.WriteMessage(string.Format(" {0,29}: {1}", Resources.Pointfeatures, pointCount));
                }
                if (lineCount > 0)
                {
                    AcHelper.WriteMessage(string.Format(" {0,29}: {1}", Resources.Linefeatures, lineCount));
                    AcHelper.WriteMessage(string.Format(" {0,29}: {1}", Resources.Segments, points.Count));
                }
            }
        }
    }
}
