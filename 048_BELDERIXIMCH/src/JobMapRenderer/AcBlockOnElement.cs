/*
 * Marks deleted features of the current job map with AutoCAD block references on one marker layer.
 * BlockOnElement empties or creates that layer, then takes each of the two marker blocks, one for
 * points and one for lines, from the drawing or builds it. It then picks the visible map layers
 * whose feature classes match a configured or built-in list. In one transaction it runs a point
 * pass and a line pass through ProcessFeaturesBlockOnElement, then an overlap pass that puts line
 * markers on the midpoints of deleted system-created line parts left after a union-difference with
 * the new or modified ones, using getGeometrieCol for the filtered geometries.
 */
using System;
using System.Collections.Generic;
using BELDERIX.IM.CH.JobMapRendererSerial;
using BELDERIX.IM.CH.JobMapRenderer.Properties;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using BELDERIX.IM.CH.DynamicLabels;
using Autodesk.Gis.Map.Platform;
using OSGeo.MapGuide;
using BELDERIX.IM.CH.AcadUtil;
using OSGeo.FDO.Common;
using BELDERIX.IM.CH.AcFdoUtil;
using Autodesk.AutoCAD.ApplicationServices;
using System.Windows.Documents;

namespace BELDERIX.IM.CH.JobMapRenderer
{
    public sealed partial class AcBlockOnElement
    {
        public AcBlockOnElement()
        { }

        /// <summary>
        /// Returns the block table record id when AcBlock reports the block present, otherwise
        /// ObjectId.Null, which callers test to decide whether the marker block must be built.
        /// </summary>
        ObjectId loadAcadBlock(string blockName)
        {   ObjectId acBlockId = ObjectId.Null;

            AcBlock acBlock = new AcBlock(blockName);
            if(acBlock.has())
            {   acBlockId = acBlock.getObjectId();
            }

            return acBlockId;
        }

        /// <summary>
        /// Ermittelt die Markierung und bezieht diese auf die Geometrie von LM-Elementen.
        /// </summary>
        public void BlockOnElement(double acLabelScale,
                                    JobMapRendererManager jobMapRendererManager,
                                    DynamicLabelCommands dynamicLabelCommands)
        {   Transaction acTrans = null;

            try
            {   System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
                // The elapsed time is printed only after a successful commit, never on the error
                // paths.
                stopwatch.Start();
                TimeSpan ts = TimeSpan.Zero;
                string elapsedTime = null;

                // Die Einstellungswerte werden der Config-Datei entnommen
                var jmRendererMarked = jobMapRendererManager.JmRenderer.MarkDeletedFeatures;
                var blockLayerName = jmRendererMarked.LayerName;

                // Kontrollieren der vorhandenen Layer.
                AcLayer acLayer = new AcLayer(blockLayerName);

                // gibt es, dann den bestehenden Layer leeren
                if (acLayer.has())
                {   ObjectId acLayerId = acLayer.getObjectId();
                    // Emptying an existing layer leaves it holding only the markers placed in this
                    // run.
                    AcLayers.empty(acLayerId);
                }
                else
                {   // gibt es den Layer nicht, dann wird er erzeugt
                    // The colour is set before create() so a new layer gets the configured colour
                    // index.
                    acLayer.setColor(Ac.FromColorIndex(jmRendererMarked.LayerColorIndex));
                    acLayer.create();
                }
                if (LayerLabelManager.Instance != null)
                {   // AcadLayers in die Kategorie [labelsAcLayerAlone] im DynaLabel-Config einfuegen
                    LayerLabelManager.Instance.AddAcadLayersAlone(blockLayerName);
                }

                // Each marker block is reused when present and built only when missing; the point
                // and line block names come from the same settings section.
                ObjectId acBlockPointsId = loadAcadBlock(jmRendererMarked.BlockNameErasedPoints);
                ObjectId acBlockLinesId = loadAcadBlock(jmRendererMarked.BlockNameErasedLines);

                if(acBlockPointsId.IsNull)
                    acBlockPointsId = AcBlock.createAcErasedMarkerPoints(jmRendererMarked.BlockNameErasedPoints);

                if (acBlockLinesId == ObjectId.Null)
                    acBlockLinesId = AcBlock.createAcErasedMarkerLines(jmRendererMarked.BlockNameErasedLines);

                // If either block is still missing, both names are reported and the method returns
                // before any transaction starts, so nothing is written and finally has no
                // transaction to dispose.
                if (acBlockPointsId == ObjectId.Null || acBlockLinesId == ObjectId.Null)
                {   string errorMsg = string.Format("{0}: [{1}, {2}]",Resources.can_not_build_Block_for_ErasedMarker,
                                                        jmRendererMarked.BlockNameErasedPoints, jmRendererMarked.BlockNameErasedLines);
                    Ac.WriteMessage(errorMsg);
                    return;
                }

                double acLayoutScale = 1;

                // The two block-reference templates share the marker layer and scale factors and
                // differ only in colour index and block record; later code sets position and
                // rotation on a template before each createAndAppendToDB call.
                AcBlockReference erasedPoints = new AcBlockReference();

                erasedPoints.setLayerId(acLayer.getObjectId());
                erasedPoints.setColorIndex(jmRendererMarked.ErasedPointsColorIndex);
                erasedPoints.setScaleFactors(acLayoutScale, acLabelScale);
                erasedPoints.setBlockTableRecord(acBlockPointsId);

                AcBlockReference erasedLines = new AcBlockReference();

                erasedLines.setLayerId(acLayer.getObjectId());
                erasedLines.setColorIndex(jmRendererMarked.ErasedLinesColorIndex);
                erasedLines.setScaleFactors(acLayoutScale, acLabelScale);
                erasedLines.setBlockTableRecord(acBlockLinesId);

                // This is a list of feature class names that contain the system generated point markers
                List<string> pointFeatureClassNames = new List<string>();
                // A non-empty configured list replaces the built-in defaults entirely, with no
                // merging; only an empty array selects the defaults.
                if (jmRendererMarked.PointFeatureClasses.Length > 0)
                {   foreach (String str in  jmRendererMarked.PointFeatureClasses)
                    { pointFeatureClassNames.Add(str);
                    }
                }
                else
                {   pointFeatureClassNames.Add("LM_OW_BOUNDARYPOINT");
                    pointFeatureClassNames.Add("LM_CP_PCP");
                }

                // list of feature class names that  get a line marker
                List<string> lineFeatureClassNames = new List<string>();
                // Same rule as for points: any configured line class names replace all nine
                // built-in ones.
                if (jmRendererMarked.LineFeatureClasses.Length > 0)
                {   foreach (String str in jmRendererMarked.LineFeatureClasses)
                    { lineFeatureClassNames.Add(str);
                    }
                }
                else
                {   lineFeatureClassNames.Add("LM_OW_REAL_ESTATE_L");
                    lineFeatureClassNames.Add("LM_OW_MINE_L");
                    lineFeatureClassNames.Add("LM_OW_DPR_L");
                    lineFeatureClassNames.Add("LM_OW_DPR");
                    lineFeatureClassNames.Add("LM_OW_MINE");
                    lineFeatureClassNames.Add("LM_LC_SURFACE_L");
                    lineFeatureClassNames.Add("LM_SO_SURFACE_ELEMENT");
                    lineFeatureClassNames.Add("LM_SO_SURFACE_ELEMENT_L");
                    lineFeatureClassNames.Add("LM_SO_LINE_ELEMENT");
                }

                // Layers are read once and scanned for each configured name, so both result lists
                // follow the order of the configured names, not the map's layer order.
                MgLayerCollection allMapLayers = AcMapMap.GetCurrentMap().GetLayers();
                List<MgLayerBase> linesLayerList = new List<MgLayerBase>();

                // Hidden layers are skipped, and for each configured name only the first matching
                // visible layer is taken because of the break; a name listed twice adds its layer
                // twice.
                foreach (string lineFeatureClassName in lineFeatureClassNames)
                {   foreach (MgLayerBase mgLayer in allMapLayers)
                    {   if (mgLayer.Visible == false)
                            continue;

                        // Layer class names come as "Schema:Class" or, without a schema, with a
                        // "CalcProp" part; both forms are cut to the bare class name so they match
                        // the configured names. A name with neither is kept whole.
                        int indexSchemaName = mgLayer.FeatureClassName.IndexOf(":");
                        string fetureClassName;
                        // Example: "LM:LM_OW_DPR" has ':' at 2, so Remove(0, 3) gives "LM_OW_DPR";
                        // "LM_OW_DPR_CalcProp" has no ':' and "CalcProp" at 10, so Remove(9) also
                        // drops the separator and gives "LM_OW_DPR"; with neither, Remove(0, 0)
                        // keeps the name; "CalcProp" at position 0 is not trimmed.
                        if (indexSchemaName == -1 && mgLayer.FeatureClassName.IndexOf("CalcProp") > 0)
                            fetureClassName = mgLayer.FeatureClassName.Remove(mgLayer.FeatureClassName.IndexOf("CalcProp") - 1);
                        else
                            fetureClassName = mgLayer.FeatureClassName.Remove(0, (indexSchemaName + 1));

                        if (lineFeatureClassName != fetureClassName)
                            continue;

                        linesLayerList.Add(mgLayer);
                        break;
                    }
                }

                List<MgLayerBase> pointsLayerList = new List<MgLayerBase>();
                foreach (string pointFeatureClassName in pointFeatureClassNames)
                {   foreach (MgLayerBase mgLayer in allMapLayers)
                    {   if (mgLayer.Visible == false)
                            continue;

                        // Same name trimming and first-match rule as the line loop above.
                        int indexSchemaName = mgLayer.FeatureClassName.IndexOf(":");
                        string fetureClassName;
                        if (indexSchemaName == -1 && mgLayer.FeatureClassName.IndexOf("CalcProp") > 0)
                            fetureClassName = mgLayer.FeatureClassName.Remove(mgLayer.FeatureClassName.IndexOf("CalcProp") - 1);
                        else
                            fetureClassName = mgLayer.FeatureClassName.Remove(0, (indexSchemaName + 1));

                        if (pointFeatureClassName != fetureClassName)
                            continue;

                        pointsLayerList.Add(mgLayer);
                        break;
                    }
                }

                Ac.WriteMessageToCmdLine(Resources.Processing + " LM_MarkDeletedFeatures...");
                // This one transaction holds the marker insertions of the point, line and overlap
                // passes.
                acTrans = Ac.TM().StartTransaction();

                string filterQueryOptions = null;

                // Point pass: every deleted feature on the point layers is selected,
                // system-created or not; both templates are handed to
                // ProcessFeaturesBlockOnElement in each pass.
                filterQueryOptions = @"JOB_OPERATION in ('deleted')";
                ProcessFeaturesBlockOnElement(ref pointsLayerList, ref erasedPoints, ref erasedLines,
                                              ref filterQueryOptions, ref acTrans);

                // Line pass: system-created deleted lines are left to the overlap pass below, and
                // a NULL SYSTEM_CREATED counts as not system-created.
                filterQueryOptions = @"JOB_OPERATION in ('deleted') AND (SYSTEM_CREATED NULL OR SYSTEM_CREATED <> 1)";
                ProcessFeaturesBlockOnElement(ref linesLayerList, ref erasedPoints, ref erasedLines,
                                              ref filterQueryOptions, ref acTrans);

                // Sind [verschobene NewElemente] dabei bei denen der Marker NULL ist, dann wird geprüft, ob diese NewElemente 
                // mit den sourceElements möglicherweise überlappt sind
                for (int lyrIndex = 0; lyrIndex < linesLayerList.Count; lyrIndex++)
                {   MgLayerBase ltLayer = linesLayerList[lyrIndex];

                    // Each line layer is queried twice, first for deleted system-created
                    // geometries, then for new or modified system-created ones.
                    filterQueryOptions = "JOB_OPERATION in ('deleted') AND SYSTEM_CREATED = 1";
                    MgGeometryCollection oldGeomColin = getGeometrieCol(ref ltLayer, ref filterQueryOptions);
                    // Without deleted system lines there is nothing to mark; without new or
                    // modified ones every deleted one stays uncovered.
                    if (oldGeomColin == null || oldGeomColin.Count == 0)
                        continue;

                    filterQueryOptions = @"JOB_OPERATION in ('new', 'modified') AND (SYSTEM_CREATED = 1)";
                    MgGeometryCollection newGeomColin = getGeometrieCol(ref ltLayer, ref filterQueryOptions);
                    // getGeometrieCol returns null only when the layer has no default geometry
                    // property; an empty collection still goes on to the difference step.
                    if (newGeomColin == null)
                        continue;

                    double tolerance = 0.1;
                    MgGeometryCollection unoin_difference_pointsCol = new MgGeometryCollection();
                    // The result with tolerance 0.1 lands in unoin_difference_pointsCol; a null or
                    // empty result skips the layer.
                    AcFdoGeometryFactory.geometry_Union_Difference(ref oldGeomColin, ref newGeomColin,
                                                                   tolerance, ref unoin_difference_pointsCol);

                    if (unoin_difference_pointsCol == null || unoin_difference_pointsCol.Count == 0)
                        continue;


                    // ermittelt die segments
                    Point2dCollection point2dCollection = new Point2dCollection();
                    // Both collections are read in parallel below, the point at index i with the
                    // rotation at index i, so each getMidPoints call has to add to them in step.
                    DoubleCollection double2dCollection = new DoubleCollection();
                    foreach (MgGeometry mgGeom in unoin_difference_pointsCol)
                    {
                        // Line and curve strings, single or multi, are split into parts for
                        // getMidPoints; any other geometry type adds no marker.
                        switch (AcGeomUtil.getFdoGeometryType(mgGeom.GeometryType))
                        {
                            case GeometryType.GeometryType_LineString:
                            {   MgLineString mgLineString = mgGeom as MgLineString;
                                int added = AcGeomUtil.getMidPoints(mgLineString, ref point2dCollection, ref double2dCollection);
                            }
                            break;

                            case GeometryType.GeometryType_MultiLineString:
                            {   MgMultiLineString mgMultiLineString = mgGeom as MgMultiLineString;
                                for (int indImLs = 0; indImLs < mgMultiLineString.Count; indImLs++)
                                {   MgLineString mgLineString = mgMultiLineString.GetLineString(indImLs);
                                    int add = AcGeomUtil.getMidPoints(mgLineString, ref point2dCollection, ref double2dCollection);
                                }
                            }
                            break;

                            case GeometryType.GeometryType_CurveString:
                            {   MgCurveString mgLineString = mgGeom as MgCurveString;
                                int added = AcGeomUtil.getMidPoints(mgLineString, ref point2dCollection, ref double2dCollection);
                            }
                            break;

                            case GeometryType.GeometryType_MultiCurveString:
                            {   MgMultiCurveString mgMultiLineString = mgGeom as MgMultiCurveString;
                                for (int indImLs = 0; indImLs < mgMultiLineString.Count; indImLs++)
                                {   MgCurveString mgLineString = mgMultiLineString.GetCurveString(indImLs);
                                    int add = AcGeomUtil.getMidPoints(mgLineString, ref point2dCollection, ref double2dCollection);
                                }
                            }
                            break;

                        }
                    }

                    // The layer header is printed for every layer reaching this point, even with
                    // no midpoints; the segment count follows only when markers were placed.
                    if (point2dCollection != null && double2dCollection != null)
                    {   Ac.WriteMessage(string.Format("{0} [{1}]", ltLayer.Name, ltLayer.FeatureClassName));
                        for (int indCount = 0; indCount < point2dCollection.Count; indCount++)
                        {
                            // The single erasedLines template is moved and rotated before each
                            // createAndAppendToDB, giving one marker per midpoint with the
                            // rotation at the same index.
                            erasedLines.setPosition(point2dCollection[indCount]);
                            erasedLines.setRotation(double2dCollection[indCount]);
                            erasedLines.createAndAppendToDB(acTrans);
                        }
                        if (point2dCollection.Count > 0)
                        {   Ac.WriteMessage(string.Format(" {0,29}: {1}",
                            Resources.Segments_not_overlaped, point2dCollection.Count));
                        }
                    }
                }

                // aktuelle Transaktion am akt.Layout abschliessen
                acTrans.Commit();

                stopwatch.Stop();
                ts = stopwatch.Elapsed;
                // Milliseconds / 10 gives hundredths, so 1 h 2 min 3.456 s prints as 01:02:03.45.
                elapsedTime = String.Format("{0:00}:{1:00}:{2:00}.{3:00}", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
                string msgStr = string.Format("{0,30} : {1}", Resources.elapsed_Time, elapsedTime);
                Ac.WriteMessage(msgStr);
            }
            catch (MgApplicationException mgEx)
            {   string errorMsg = string.Format("{0}", mgEx.Message);
                // This clause must precede the MgException clause it derives from; neither
                // MapGuide clause calls Abort, so the transaction is only disposed in finally.
                Ac.WriteMessage(errorMsg);

                errorMsg = string.Format("{0}", mgEx.ToString());
                Ac.WriteMessage(errorMsg);
            }
            catch (MgException mgEx)
            {   string errorMsg = string.Format("{0}", mgEx.Message);
                Ac.WriteMessage(errorMsg);

                errorMsg = string.Format("{0}", mgEx.ToString());
                Ac.WriteMessage(errorMsg);
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // AutoCAD errors also report ErrorStatus; this clause and the general one abort,
                // so no marker from any pass is kept.
                string errorMsg = string.Format("Method failed:{0} \r\nErrorStatus{1} \r\n{2} \r\n{3}",
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex.ErrorStatus, ex.Message, ex.StackTrace);
                Ac.WriteMessage(errorMsg);

                if(acTrans != null) acTrans.Abort();
            }
            catch (System.Exception ex)
            {
                string errorMsg = string.Format("Method failed:{0} \r\n{1} \r\n{2}",
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace);

                Ac.WriteMessage(errorMsg);
                if (acTrans != null) acTrans.Abort();
            }
            finally
            {   if (acTrans != null) acTrans.Dispose();
            }
        }

        /// <summary>
        /// Returns the filtered features' default-geometry values; null means no default geometry
        /// property, while a query that throws MgException and a query with no hits both return an
        /// empty collection.
        /// </summary>
        private MgGeometryCollection getGeometrieCol(ref MgLayerBase mgLayer, ref string filterQueryOptions)
        {   string geomPropertyName = mgLayer.GetClassDefinition().DefaultGeometryPropertyName;
            if(string.IsNullOrEmpty(geomPropertyName))
                return null;

            MgGeometryCollection geometries = new MgGeometryCollection();
            MgFeatureQueryOptions featureQueryOptions = new MgFeatureQueryOptions();

            // Set default filter conditions
            featureQueryOptions.SetFilter(filterQueryOptions);
            MgFeatureReader mgFeatureReader = null;
            try
            {      mgFeatureReader = mgLayer.SelectFeatures(featureQueryOptions);
            }
            catch (MgException ex)
            {      Type e = ex.GetType();
                   return geometries;
            }

            int count = AcGeomUtil.getGeometries(ref mgFeatureReader, geomPropertyName, ref geometries);

            return geometries;
        }

        /// <summary>
        /// Collects 2D segments of the filtered features by passing each LineString and each part
        /// of a MultiLineString to getLineSegments; other geometry types add nothing, no default
        /// geometry property gives null, and a throwing query gives an empty list.
        /// </summary>
        private List<LineSegment2d> getLine2dSegments(ref MgLayerBase mgLayer, ref string filterQueryOptions)
        {   string geomPropertyName = mgLayer.GetClassDefinition().DefaultGeometryPropertyName;
            if (string.IsNullOrEmpty(geomPropertyName))
                return null;

            List<LineSegment2d> lineSegments = new List<LineSegment2d>();
            MgFeatureQueryOptions featureQueryOptions = new MgFeatureQueryOptions();

            int indGeom = 0;

            // Set default filter conditions
            featureQueryOptions.SetFilter(filterQueryOptions);
            MgFeatureReader mgFeatureReader = null;
            try
            {
                mgFeatureReader = mgLayer.SelectFeatures(featureQueryOptions);
            }
            catch (MgException ex)
            {
                Type e = ex.GetType();
                return lineSegments;
            }

            indGeom = 0;
            MgGeometryCollection mgGeometrieCollection = new MgGeometryCollection();
            int count = AcGeomUtil.getGeometries_Line(ref mgFeatureReader, geomPropertyName, ref mgGeometrieCollection);

            foreach (MgGeometry mgGeom in mgGeometrieCollection)
            {
                if (mgGeom is MgLineString)
                {   MgLineString mgLineString = mgGeom as MgLineString;
                    int add = AcGeomUtil.getLineSegments(ref mgLineString, ref lineSegments);
                    // indGeom totals the segments added across all geometries.
                    indGeom += add;
                }
                else if (mgGeom is MgMultiLineString)
                {   MgMultiLineString mgMultiLineString = mgGeom as MgMultiLineString;
                    for (int indImLs = 0; indImLs < mgMultiLineString.Count; indImLs++)
                    {   MgLineString mgLineString = mgMultiLineString.GetLineString(indImLs);

                        int add = AcGeomUtil.getLineSegments(ref mgLineString, ref lineSegments);
                        indGeom += add;
                    }
                }
            }

            return lineSegments;
        }
    }
}
