/*
 * Marks deleted map features with erased-marker block references on one configured AutoCAD layer.
 * BlockOnElement prepares that layer and the two marker blocks, which are loaded through
 * loadAcadBlock or created. It builds one block-reference template for points and one for lines,
 * and resolves the configured feature class names to visible map layers. Inside a single
 * transaction it passes deleted points and then deleted non-system lines to
 * ProcessFeaturesBlockOnElement. It then marks the midpoints of deleted system-created lines left
 * over after subtracting new or modified ones, querying each set through getGeometrieCol. The
 * transaction is committed only after all three steps, and any exception is reported on the
 * command line.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Gis.Map.Platform;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Entities;
using BELDERIX.IM.API.Modules.DynamicLabels;
using BELDERIX.IM.AC.API.Fdo;
using BELDERIX.IM.CH.JobMapRenderer.Controller;
using BELDERIX.IM.CH.JobMapRenderer.Properties;
using BELDERIX.IM.CH.JobMapRenderer.Serialization;
using OSGeo.MapGuide;
using System;
using System.Collections.Generic; 
using System.Diagnostics;
using FdoGeometryType = OSGeo.FDO.Common.GeometryType;
using AcFdoGeometryFactory = BELDERIX.IM.CH.AcFdoUtil.AcFdoGeometryFactory;
namespace BELDERIX.IM.CH.JobMapRenderer.AcUtil
{
    public sealed partial class AcBlockOnElement
    {
        public AcBlockOnElement()
        {
        }
        /// <summary>
        /// Looks up a block definition by name and returns ObjectId.Null when AcBlock.Has() is
        /// false; BlockOnElement treats that null id as the signal to create the marker block
        /// itself.
        /// </summary>
        private ObjectId loadAcadBlock(string blockName)
        {
            ObjectId retVal = ObjectId.Null;

            var acBlock = new AcBlock(blockName);
            if (acBlock.Has())
            {
                retVal = acBlock.GetObjectId();
            }
            return retVal;
        }
        /// <summary>
        /// LM_MarkDeletedFeatures: markiert die gelöschten Point- und Line-Features mit Erased-Marker-Blöcken.
        /// LayerName, Color-Index und Blocknamen sind wie in der Konfiguration bestimmt.
        /// </summary>
        public void BlockOnElement(double acLabelScale, JobMapRendererManager jobMapRendererManager, DynamicLabelCommands dynamicLabelCommands)
        {
            // Declared outside the try so the catch and finally blocks can reach it; it stays null
            // when setup returns early or throws before StartTransaction, and finally then has
            // nothing to dispose.
            Transaction tr = null;
            try
            {
                // Timing starts before layer and block setup, so the reported time covers the
                // whole run; it is printed only when every step succeeded.
                Stopwatch swStopwatch = new Stopwatch();
                swStopwatch.Start();
                TimeSpan elapsed = TimeSpan.Zero;
                string et = null;


                // This one configuration object supplies the layer name, layer color, both block
                // names, both marker colors and both class lists, for points as well as lines.
                JM_RendererMarkDeletedFeatures jmRendererMarkDeletedPoints = jobMapRendererManager.JmRenderer.MarkDeletedFeatures;
                string layerName = jmRendererMarkDeletedPoints.LayerName;
                AcLayer acLayerMarkDeletedPoints = new AcLayer(layerName);
                // An existing layer is reused after AcLayers.Empty is called on it; only a newly
                // created layer gets the configured color, so an existing layer keeps its own
                // color.
                if (acLayerMarkDeletedPoints.Exists())
                {
                    AcLayers.Empty(acLayerMarkDeletedPoints.GetObjectId());
                }
                else
                {
                    acLayerMarkDeletedPoints.SetColor(AcHelper.FromColorIndex(jmRendererMarkDeletedPoints.LayerColorIndex));
                    acLayerMarkDeletedPoints.Create();
                }
                // Registration with the label manager is skipped when no instance exists; marking
                // continues either way.
                if (LayerLabelManager.Instance != null)
                {
                    LayerLabelManager.Instance.AddAcadLayersAlone(layerName);
                }
                ObjectId acBlockIdErasedPoints = loadAcadBlock(jmRendererMarkDeletedPoints.BlockNameErasedPoints);
                ObjectId acBlockIdErasedLines = loadAcadBlock(jmRendererMarkDeletedPoints.BlockNameErasedLines);
                // A missing block definition is created under the configured name; the two blocks
                // are checked independently, so one can be loaded and the other created.
                if (acBlockIdErasedPoints.IsNull)
                {
                    acBlockIdErasedPoints = AcBlock.CreateAcErasedMarkerPoints(jmRendererMarkDeletedPoints.BlockNameErasedPoints);
                }
                if (acBlockIdErasedLines == ObjectId.Null)
                {
                    acBlockIdErasedLines = AcBlock.CreateAcErasedMarkerLines(jmRendererMarkDeletedPoints.BlockNameErasedLines);
                }
                // If either block is still null, both names are reported and nothing is drawn, not
                // even the markers whose block did exist; tr is still null here, so finally
                // disposes nothing.
                if ((acBlockIdErasedPoints == ObjectId.Null || acBlockIdErasedLines == ObjectId.Null))
                {
                    AcHelper.WriteMessage(string.Format("{0}: [{1}, {2}]", Resources.can_not_build_Block_for_ErasedMarker, jmRendererMarkDeletedPoints.BlockNameErasedPoints, jmRendererMarkDeletedPoints.BlockNameErasedLines));
                    return;
                }
                double scaleFactor = 1.0;
                // The two templates share layer and scale factors and differ only in color index
                // and block definition; position and rotation are set for each marker just before
                // it is appended.
                AcBlockReference bref = new AcBlockReference();
                bref.SetLayerId(acLayerMarkDeletedPoints.GetObjectId());
                bref.SetColorIndex(jmRendererMarkDeletedPoints.ErasedPointsColorIndex);
                bref.SetScaleFactors(scaleFactor, acLabelScale);
                bref.SetBlockTableRecord(acBlockIdErasedPoints);

                AcBlockReference brefErasedLines = new AcBlockReference();
                brefErasedLines.SetLayerId(acLayerMarkDeletedPoints.GetObjectId());
                brefErasedLines.SetColorIndex(jmRendererMarkDeletedPoints.ErasedLinesColorIndex);
                brefErasedLines.SetScaleFactors(scaleFactor, acLabelScale);
                brefErasedLines.SetBlockTableRecord(acBlockIdErasedLines);

                
                // Configured class names are copied as given, duplicates included; only an empty
                // array falls back to the built-in point classes.
                List<string> pointFeatureClasses = new List<string>();
                if (jmRendererMarkDeletedPoints.PointFeatureClasses.Length != 0)
                {
                    foreach (string pointFeatureClass in jmRendererMarkDeletedPoints.PointFeatureClasses)
                    {
                        pointFeatureClasses.Add(pointFeatureClass);
                    }
                }
                else
                {
                    pointFeatureClasses.Add("LM_OW_BOUNDARYPOINT");
                    pointFeatureClasses.Add("LM_CP_PCP");
                }

                // Same rule for lines: an empty configured array selects the built-in list of nine
                // line classes.
                List<string> lineFeatureClasses = new List<string>();
                if (jmRendererMarkDeletedPoints.LineFeatureClasses.Length != 0)
                {
                    foreach (string lineFeatureClass in jmRendererMarkDeletedPoints.LineFeatureClasses)
                    {
                        lineFeatureClasses.Add(lineFeatureClass);
                    }
                }
                else
                {
                    lineFeatureClasses.Add("LM_OW_REAL_ESTATE_L");
                    lineFeatureClasses.Add("LM_OW_MINE_L");
                    lineFeatureClasses.Add("LM_OW_DPR_L");
                    lineFeatureClasses.Add("LM_OW_DPR");
                    lineFeatureClasses.Add("LM_OW_MINE");
                    lineFeatureClasses.Add("LM_LC_SURFACE_L");
                    lineFeatureClasses.Add("LM_SO_SURFACE_ELEMENT");
                    lineFeatureClasses.Add("LM_SO_SURFACE_ELEMENT_L");
                    lineFeatureClasses.Add("LM_SO_LINE_ELEMENT");
                }

                // Each configured class is matched to at most one layer, the first visible one
                // whose normalized class name equals it, because of the break; invisible layers
                // and classes without a match simply drop out, while a class listed twice adds its
                // layer twice.
                MgLayerCollection mgLayers = AcMapMap.GetCurrentMap().GetLayers();
                List<MgLayerBase> mgLayerLineFeatureClasses = new List<MgLayerBase>();

                foreach (string lineFeatureClass in lineFeatureClasses)
                {
                    string classNameOfLayer;
                    foreach (MgLayerBase mgLayer in mgLayers)
                    {
                        if (mgLayer.Visible)
                        {
                            int i = mgLayer.FeatureClassName.IndexOf(":");
                            if (i == -1 && mgLayer.FeatureClassName.IndexOf("CalcProp") > 0)
                            {
                                // A FeatureClassName without ':' but with "CalcProp" preceded by
                                // one character is cut before that character.
                                classNameOfLayer = mgLayer.FeatureClassName.Remove(mgLayer.FeatureClassName.IndexOf("CalcProp") - 1);  // remove CalcProp, _
                            }
                            else
                            {
                                // Drops the schema prefix up to and including ':', so
                                // "Schema:LM_CP_PCP" compares as "LM_CP_PCP"; a name with
                                // neither ':' nor "CalcProp" is kept whole.
                                classNameOfLayer = mgLayer.FeatureClassName.Remove(0, i + 1);
                            }
                            if (lineFeatureClass == classNameOfLayer)
                            {
                                mgLayerLineFeatureClasses.Add(mgLayer);
                                break;
                            }
                        }
                    }
                }
                // Point classes are resolved to layers by the same visibility and
                // name-normalization rule as the line classes above.
                List<MgLayerBase> mgLayerPointFeatureClasses = new List<MgLayerBase>();
                foreach (string pointFeatureClass in pointFeatureClasses)
                {
                    foreach (MgLayerBase mgLayer in mgLayers)
                    {

                        if (mgLayer.Visible)
                        {
                            string classNameOfLayer;
                            int i = mgLayer.FeatureClassName.IndexOf(":");
                            // Example: "LM_CP_PCP_CalcProp" has "CalcProp" at index 10, so
                            // Remove(9) yields "LM_CP_PCP"; a name that starts with "CalcProp"
                            // (index 0) fails the > 0 test and is kept whole by Remove(0, 0).
                            if (i == -1 && mgLayer.FeatureClassName.IndexOf("CalcProp") > 0)
                            {
                                classNameOfLayer = mgLayer.FeatureClassName.Remove(mgLayer.FeatureClassName.IndexOf("CalcProp") - 1);  // remove CalcProp, _
                            }
                            else
                            {
                                classNameOfLayer = mgLayer.FeatureClassName.Remove(0, i + 1);
                            }
                            if (pointFeatureClass == classNameOfLayer)
                            {
                                mgLayerPointFeatureClasses.Add(mgLayer);
                                break;
                            }
                        }
                    }
                }
                AcHelper.WriteMessageToCmdLine(Resources.Processing + " LM_MarkDeletedFeatures...");

                // All markers from the three steps are appended in this one transaction and appear
                // together at Commit.
                tr = AcHelper.TM().StartTransaction();
                string filterQueryOptions = null;


                //1) Suche alle gelöschten POINTS, setze einen Erased-Marker für Points mit JOB_OPERATION = 'deleted'
                filterQueryOptions = "JOB_OPERATION in ('deleted')";
                // Both templates and the transaction are passed by ref on every call; this step
                // and the next differ only in the layer list and the filter, and this point filter
                // has no SYSTEM_CREATED condition.
                ProcessFeaturesBlockOnElement(ref mgLayerPointFeatureClasses, ref bref, ref brefErasedLines, ref filterQueryOptions, ref tr);

                //2) Suche alle gelöschten, nicht vom System erstellten Linien, setze einen Erased-Marker für Linien mit JOB_OPERATION = 'deleted'
                filterQueryOptions = "JOB_OPERATION in ('deleted') AND (SYSTEM_CREATED NULL OR SYSTEM_CREATED <> 1)";
                // System-created lines are excluded here because step 3 marks only those parts of
                // them that no new or modified line covers.
                ProcessFeaturesBlockOnElement(ref mgLayerLineFeatureClasses, ref bref, ref brefErasedLines, ref filterQueryOptions, ref tr);

                //3) find all deleted system created segments not covered by new or modified ones and mark them
                for (int mlci = 0; mlci < mgLayerLineFeatureClasses.Count; ++mlci)
                {
                    MgLayerBase mgLayer = mgLayerLineFeatureClasses[mlci];
                    // The filter is reset on each pass because the inner query below overwrites
                    // filterQueryOptions; without the reset, the next layer would be queried for
                    // new or modified lines.
                    filterQueryOptions = "JOB_OPERATION in ('deleted') AND SYSTEM_CREATED = 1";
                    // Null means the layer has no default geometry property; an empty collection
                    // means nothing matched or the selection threw; in both cases this layer is
                    // skipped.
                    MgGeometryCollection mgGeometryCollectionToErase = getGeometrieCol(ref mgLayer, ref filterQueryOptions);
                    if (mgGeometryCollectionToErase != null && mgGeometryCollectionToErase.Count != 0)
                    {
                        // Deleted system-created lines are marked where no new or modified
                        // system-created line on the same layer covers them; if the layer has
                        // none, every deleted one is uncovered.
                        filterQueryOptions = "JOB_OPERATION in ('new', 'modified') AND (SYSTEM_CREATED = 1)";
                        MgGeometryCollection mgGeometryCollection = getGeometrieCol(ref mgLayer, ref filterQueryOptions);
                        if (mgGeometryCollection != null)
                        {
                            // The tolerance is passed unchanged to geometry_Union_Difference,
                            // which fills mgGeometryDifferenceCollection by ref with the parts of
                            // the deleted lines that the new or modified ones leave uncovered.
                            double toleranzer = 0.1;
                            MgGeometryCollection mgGeometryDifferenceCollection = new MgGeometryCollection();
                            AcFdoGeometryFactory.geometry_Union_Difference(ref mgGeometryCollectionToErase, ref mgGeometryCollection, toleranzer, ref mgGeometryDifferenceCollection);
                            if (mgGeometryDifferenceCollection != null && mgGeometryDifferenceCollection.Count != 0)
                            {

                                // GetMidPoints appends to both collections by ref, so points[i]
                                // and rotations[i] stay paired; the results for all geometries of
                                // this layer accumulate in this one pair.
                                Point2dCollection points = new Point2dCollection();
                                DoubleCollection rotations = new DoubleCollection();
                                foreach (MgGeometry mgGeometry in mgGeometryDifferenceCollection)
                                {
                                    FdoGeometryType fdoGeometryType = AcGeomUtil.GetFdoGeometryType(mgGeometry.GeometryType);
                                    switch (fdoGeometryType)
                                    {
                                        case FdoGeometryType.GeometryType_LineString:
                                            AcGeomUtil.GetMidPoints(mgGeometry as MgLineString, ref points, ref rotations);
                                            break;
                                        case FdoGeometryType.GeometryType_MultiLineString:
                                            MgMultiLineString mgMultiLineString = mgGeometry as MgMultiLineString;
                                            for (int j = 0; j < mgMultiLineString.Count; ++j)
                                            {
                                                AcGeomUtil.GetMidPoints(mgMultiLineString.GetLineString(j), ref points, ref rotations);
                                            }
                                            break;
                                        case FdoGeometryType.GeometryType_CurveString:
                                            AcGeomUtil.GetMidPoints(mgGeometry as MgCurveString, ref points, ref rotations);
                                            break;
                                        case FdoGeometryType.GeometryType_MultiCurveString:
                                            MgMultiCurveString mgMultiCurveString = mgGeometry as MgMultiCurveString;
                                            for (int j = 0; j < mgMultiCurveString.Count; ++j)
                                            {
                                                AcGeomUtil.GetMidPoints(mgMultiCurveString.GetCurveString(j), ref points, ref rotations);
                                            }
                                            break;
                                        // Other geometry types produce no marker and are skipped.
                                        default:
                                            break;
                                    }
                                }
                                if (points != null && rotations != null)
                                {
                                    // The layer heading is printed whenever the difference is
                                    // non-empty, even if no midpoint came out of it; the count
                                    // line follows only when at least one marker was placed.
                                    AcHelper.WriteMessage(string.Format("{0} [{1}]", mgLayer.Name, mgLayer.FeatureClassName));
                                    for (int i = 0; i < points.Count; ++i)
                                    {
                                        // The same template is repositioned and rotated for each
                                        // midpoint, and CreateAndAppendToDB appends a reference in
                                        // tr; afterwards the template holds the last marker's
                                        // position and rotation.
                                        brefErasedLines.SetPosition(points[i]);
                                        brefErasedLines.SetRotation(rotations[i]);
                                        brefErasedLines.CreateAndAppendToDB(tr);
                                    }
                                    if (points.Count > 0)
                                    {
                                        AcHelper.WriteMessage(string.Format(" {0,29}: {1}", Resources.Segments_not_overlaped, points.Count));
                                    }
                                }

                            }
                        }
                    }
                }
                // Commit is reached only if all three steps succeeded; on any exception it is
                // skipped and the finally block disposes the uncommitted transaction.
                tr.Commit();

                swStopwatch.Stop();
                // Get the elapsed time as a TimeSpan value.
                elapsed = swStopwatch.Elapsed;

                // Format and display the TimeSpan value.
                et = string.Format("{0:00}:{1:00}:{2:00}.{3:00}",
                    elapsed.Hours,
                    elapsed.Minutes,
                    elapsed.Seconds,
                    elapsed.Milliseconds / 10);
                AcHelper.WriteMessage(string.Format("{0,30} : {1}", Resources.elapsed_Time, et));
            }
            catch (MgApplicationException mgException)
            {
                // MapGuide errors are written with their message and full text; unlike the two
                // catches below these do not call Abort, and the transaction is left to the
                // Dispose in finally.
                AcHelper.WriteMessage(string.Format("{0}", mgException.Message));
                AcHelper.WriteMessage(string.Format("{0}", mgException.ToString()));
            }
            catch (MgException mgException)
            {
                AcHelper.WriteMessage(string.Format("{0}", mgException.Message));
                AcHelper.WriteMessage(string.Format("{0}", mgException.ToString()));
            }
            catch (Autodesk.AutoCAD.Runtime.Exception acException)
            {
                // AutoCAD errors add the ErrorStatus and stack trace to the message before the
                // transaction is aborted.
                AcHelper.WriteMessage(string.Format("Method failed:{0} \r\nErrorStatus{1} \r\n{2} \r\n{3}", System.Reflection.MethodBase.GetCurrentMethod().ToString(), acException.ErrorStatus, acException.Message, acException.StackTrace));
                if (tr != null)
                {
                    tr.Abort();
                }
            }
            catch (System.Exception exception)
            {
                AcHelper.WriteMessage(string.Format("Method failed:{0} \r\n{1} \r\n{2}", System.Reflection.MethodBase.GetCurrentMethod().ToString(), exception.Message, exception.StackTrace));
                if (tr != null)
                {
                    tr.Abort();
                }
            }
            finally
            {
                // Runs on every path that reached StartTransaction, including after Commit and
                // after Abort.
                if (tr != null)
                {
                    tr.Dispose();
                }
            }
        }

        /// <summary>
        /// Reads the default geometry of every feature on the layer that matches the filter. It
        /// returns null when the class has no default geometry property, and otherwise a collection
        /// that may be empty.
        /// </summary>
        private MgGeometryCollection getGeometrieCol(ref MgLayerBase mgLayer, ref string filterQueryOptions)
        {
            string propertyName = mgLayer.GetClassDefinition().DefaultGeometryPropertyName;
            if (string.IsNullOrEmpty(propertyName))
            {
                return null;
            }
            MgGeometryCollection mgGeometryCol = new MgGeometryCollection();
            MgFeatureQueryOptions mgFeatureQueryOptions = new MgFeatureQueryOptions();
            mgFeatureQueryOptions.SetFilter(filterQueryOptions);
            MgFeatureReader mgFeatureReader = null;
            try
            {
                mgFeatureReader = mgLayer.SelectFeatures(mgFeatureQueryOptions);
            }
            catch (MgException e)
            {
                // The exception is swallowed and an empty collection returned, so a failing
                // selection looks to the caller the same as no matching features.
                e.GetType();
                return mgGeometryCol;
            }
            // GetGeometries fills mgGeometryCol by ref from the reader, using the geometry
            // property found above.
            AcGeomUtil.GetGeometries(ref mgFeatureReader, propertyName, ref mgGeometryCol);
            return mgGeometryCol;
        }
        /// <summary>
        /// Same query pattern as getGeometrieCol, but it splits the matching line geometries into
        /// 2D segments. It returns null without a default geometry property and an empty list when
        /// the selection throws.
        /// </summary>
        private List<LineSegment2d> getLine2dSegments(ref MgLayerBase mgLayer, ref string filterQueryOptions)
        {
            string propertyName = mgLayer.GetClassDefinition().DefaultGeometryPropertyName;
            if (string.IsNullOrEmpty(propertyName))
            {
                return null;
            }
            List<LineSegment2d> lineSegments = new List<LineSegment2d>();
            MgFeatureQueryOptions mgFeatureQueryOptions = new MgFeatureQueryOptions();
            mgFeatureQueryOptions.SetFilter(filterQueryOptions);
            MgFeatureReader mgFeatureReader = null;
            try
            {
                mgFeatureReader = mgLayer.SelectFeatures(mgFeatureQueryOptions);
            }
            catch (MgException e)
            {
                e.GetType();
                return lineSegments;
            }
            int segmentCount = 0;
            MgGeometryCollection mgGeometryCol = new MgGeometryCollection();
            AcGeomUtil.GetGeometriesLine(ref mgFeatureReader, propertyName, ref mgGeometryCol);
            // Only line strings and multi line strings contribute, each part appending its
            // segments to lineSegments by ref; other geometry types are ignored.
            foreach (MgGeometry mgGeometry in mgGeometryCol)
            {
                if (mgGeometry is MgLineString)
                {
                    MgLineString mgLineString = mgGeometry as MgLineString;
                    int count = AcGeomUtil.GetLineSegments(ref mgLineString, ref lineSegments);
                    segmentCount = segmentCount + count;
                }
                else if (mgGeometry is MgMultiLineString)
                {
                    MgMultiLineString mgMultiLineString = mgGeometry as MgMultiLineString;
                    for (int j = 0; j < mgMultiLineString.Count; ++j)
                    {
                        MgLineString mgLineString = mgMultiLineString.GetLineString(j);
                        int count = AcGeomUtil.GetLineSegments(ref mgLineString, ref lineSegments);
                        segmentCount = segmentCount + count;
                    }
                }
            }
            return lineSegments;
        }

    }
}
