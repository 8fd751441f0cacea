/*
 * Lists the geometry of FDO features selected in the AutoCAD drawing as text on the command line.
 * Selection flows from getSelection, which turns AutoCAD entities into MapGuide selections,
 * through getFeatureReaders, which opens one reader per layer of each selection, to the listing.
 * There each feature's geometry is read in AGF form from its default geometry property and passed
 * to fList. fList dispatches by geometry type: multi types loop over their members, and curve
 * types descend to rings and segments. Everything ends in the getPoints overloads and list, which
 * print X and Y with the drawing's linear precision held in s_format. Readers are advanced to
 * their end as they are listed, so each can be listed only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELDERIX.IM.CH.AcadUtil;

using Acad = Autodesk.AutoCAD.ApplicationServices.Application;
using Acgi = Autodesk.AutoCAD.GraphicsInterface;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;

using Autodesk.Gis.Map.Platform.Interop;

using OSGeo.FDO.Expression;
using OSGeo.FDO.Schema;
using OSGeo.FDO.Common;

using OSGeo.MapGuide;


namespace BELDERIX.IM.CH.AcFdoUtil
{
    class FdoFeatures
    {
        /// <summary>
        /// Values compared with the result of AcMapFeatureEntityService.GetEntityType in
        /// getSelection: not a feature entity, a single feature, or an aggregate of features.
        /// </summary>
        private const int FeatureEntityTypeNone = 0;
        private const int FeatureEntityTypeSimple = 1;
        private const int FeatureEntityTypeAggregate = 2;

        /// <summary>
        /// Coordinate format string built from the drawing's Luprec. With Luprec 4 it is F4, so
        /// 12.3 prints as 12.3000. It is computed once, at type initialization, from the Luprec of
        /// Ac.DB() at that moment.
        /// </summary>
        static string s_format = "F" + Ac.DB().Luprec.ToString();

        /// <summary>
        /// Recomputes s_format from the current Luprec, for use when the precision or the active
        /// drawing has changed since type initialization.
        /// </summary>
        static void setFormat()
        {
            int int1 = Ac.DB().Luprec;
            s_format = "F" + int1.ToString();
        }

        public void FList()
        {
            FListWithFeatureReaders();
        }


        /// <summary>
        /// Prompts for a selection, then streams each reader's features straight to fList without
        /// collecting them first.
        /// </summary>
        private void FListWithFeatureReaders()
        {
            List<MgFeatureReader> fReaders = null;

            // Zero means the prompt did not succeed or no layer yielded a reader. In that case
            // fReaders is null, so the loop must not run.
            if (0 == getFeatureReaders(out fReaders))
            {
                return;
            }

            MgByteReader byteR = null;
            // One AGF reader/writer is reused to decode the geometry bytes of every feature.
            MgAgfReaderWriter agfRW = new MgAgfReaderWriter();
            MgGeometry geometry = null;

            string line = "------------------------------";

            foreach (MgFeatureReader fReader in fReaders)
            {

                MgClassDefinition clDef = fReader.GetClassDefinition() as MgClassDefinition;

                // Only the class's default geometry property is listed; any other geometry
                // properties are ignored.
                string geometryName = clDef.GetDefaultGeometryPropertyName();
                string className = clDef.GetName();

                Ac.WriteMessage(line);
                Ac.WriteMessage(string.Format("{0}: {1}", "FeatureClass", className));
                Ac.WriteMessage(line);


                // An MgException from any feature ends the listing of this reader, and the loop
                // moves on to the next reader. Features already printed stay printed.
                try
                {
                    OSGeo.MapGuide.MgGeometryCollection geometryCol = null;
                    geometryCol = new OSGeo.MapGuide.MgGeometryCollection();


                    while (fReader.ReadNext() == true)
                    {
                        byteR = fReader.GetGeometry(geometryName);
                        geometry = agfRW.Read(byteR);


                        fList(geometry);

                    }

                }
                catch (MgException mgExc)
                {
                    mgExc.GetType();
                }


            }
        }

        /// <summary>
        /// Produces the same output as FListWithFeatureReaders, but getGeometries first decodes all
        /// geometries into collections and only then are they listed. As a result, a reader that
        /// fails partway contributes nothing at all.
        /// </summary>
        private void FListWithGeometries()
        {
            List<MgSelectionBase> selectionCol = null;
            // getSelection returns the size of the AutoCAD selection set, which can be nonzero
            // even when selectionCol is empty. The reader count checked below guards against that
            // case.
            int cnt_Selection = getSelection(null, out selectionCol);
            if (0 == cnt_Selection)
            {
                return;
            }


            List<MgFeatureReader> fReaders = null;
            int cnt_Reader = getFeatureReaders(ref selectionCol, out fReaders);
            if (0 == cnt_Reader)
            {
                return;
            }


            List<MgGeometryCollection> geometryCols = getGeometries(ref fReaders);
            foreach (MgGeometryCollection geometryCol in geometryCols)
            {
                foreach (MgGeometry geometry1 in geometryCol)
                {
                    fList(geometry1);
                }
            }


        }


        /// <summary>
        /// Dispatches on the FDO geometry type. A single geometry prints its type text and its
        /// points. A multi type prints its type text and member count, then lists each member as a
        /// single one would be listed.
        /// </summary>
        private void fList(MgGeometry geomX)
        {

            GeometryType geometryType = AcGeomUtil.getFdoGeometryType(geomX.GeometryType);

            switch (geometryType)
            {
                case GeometryType.GeometryType_Point:
                    {

                        MgPoint geom_Point = geomX as MgPoint;
                        Point2dCollection pts = getPoints(ref geom_Point);
                        list(ref pts, geom_Point.ToString());
                    }
                    break;

                case GeometryType.GeometryType_MultiPoint:
                    {
                        MgMultiPoint geom_MultiPoint = geomX as MgMultiPoint;
                        Ac.WriteMessage(string.Format("{0}", geom_MultiPoint.ToString()));
                        Ac.AppendMessage(string.Format(" [{0}]", geom_MultiPoint.Count));

                        for (int i = 0; i < geom_MultiPoint.Count; i++)
                        {
                            MgPoint geom_Point = geom_MultiPoint.GetPoint(i);
                            Point2dCollection pts = getPoints(ref geom_Point);
                            list(ref pts, geom_Point.ToString());
                        }

                    }
                    break;

                case GeometryType.GeometryType_LineString:
                    {
                        OSGeo.MapGuide.MgLineString geom_LineString = geomX as OSGeo.MapGuide.MgLineString;
                        Point2dCollection pts = getPoints(ref geom_LineString);
                        list(ref pts, geom_LineString.ToString());
                        // For a line string, the point count is written after the point lines,
                        // whereas multi types write their count right after the header.
                        Ac.AppendMessage(string.Format(" [{0}]", pts.Count));
                    }
                    break;

                case GeometryType.GeometryType_MultiLineString:
                    {
                        MgMultiLineString geom_MultiLineString = geomX as MgMultiLineString;
                        Ac.WriteMessage(string.Format("{0}", geom_MultiLineString.ToString()));
                        Ac.AppendMessage(string.Format(" [{0}]", geom_MultiLineString.Count));

                        for (int i = 0; i < geom_MultiLineString.Count; i++)
                        {
                            MgLineString geom_LineString = geom_MultiLineString.GetLineString(i);
                            Point2dCollection pts = getPoints(ref geom_LineString);
                            list(ref pts, geom_LineString.ToString());
                            Ac.AppendMessage(string.Format(" [{0}]", pts.Count));
                        }
                    }
                    break;

                case GeometryType.GeometryType_CurveString:
                    {
                        MgCurveString geom_CurveString = geomX as MgCurveString;
                        fListCurveString(geom_CurveString);

                    }
                    break;

                case GeometryType.GeometryType_MultiCurveString:
                    {
                        MgMultiCurveString geom_MultiCurveString = geomX as MgMultiCurveString;
                        Ac.WriteMessage(string.Format("{0}", geom_MultiCurveString.ToString()));
                        Ac.AppendMessage(string.Format(" [{0}]", geom_MultiCurveString.Count));

                        for (int i = 0; i < geom_MultiCurveString.Count; i++)
                        {
                            MgCurveString geom_CurveString = geom_MultiCurveString.GetCurveString(i);
                            fListCurveString(geom_CurveString);
                        }
                    }
                    break;

                case GeometryType.GeometryType_Polygon:
                    {
                        OSGeo.MapGuide.MgPolygon geom_Polygon = geomX as OSGeo.MapGuide.MgPolygon;
                        fListPolygon(geom_Polygon);


                    }
                    break;

                case GeometryType.GeometryType_MultiPolygon:
                    {
                        OSGeo.MapGuide.MgMultiPolygon geom_MultiPolygon = geomX as OSGeo.MapGuide.MgMultiPolygon;
                        Ac.WriteMessage(string.Format("{0}", geom_MultiPolygon.ToString()));
                        Ac.AppendMessage(string.Format(" [{0}]", geom_MultiPolygon.Count));

                        for (int i = 0; i < geom_MultiPolygon.Count; i++)
                        {
                            OSGeo.MapGuide.MgPolygon geom_Polygon = geom_MultiPolygon.GetPolygon(i);
                            fListPolygon(geom_Polygon);
                        }
                    }
                    break;

                case GeometryType.GeometryType_CurvePolygon:
                    {
                        MgCurvePolygon geom_CurvePolygon = geomX as MgCurvePolygon;
                        fListCurvePolygon(geom_CurvePolygon);
                    }
                    break;

                case GeometryType.GeometryType_MultiCurvePolygon:
                    {
                        MgMultiCurvePolygon geom_MultiCurvePolygon = geomX as MgMultiCurvePolygon;
                        Ac.WriteMessage(string.Format("{0}", geom_MultiCurvePolygon.ToString()));
                        Ac.AppendMessage(string.Format(" [{0}]", geom_MultiCurvePolygon.Count));

                        for (int i = 0; i < geom_MultiCurvePolygon.Count; i++)
                        {
                            OSGeo.MapGuide.MgCurvePolygon geom_CurvePolygon = geom_MultiCurvePolygon.GetCurvePolygon(i);
                            fListCurvePolygon(geom_CurvePolygon);
                        }
                    }
                    break;

                case GeometryType.GeometryType_MultiGeometry:
                    {
                        if (geometryType == GeometryType.GeometryType_MultiGeometry)
                        {
                            OSGeo.MapGuide.MgMultiGeometry geom_MultiGeometry = geomX as OSGeo.MapGuide.MgMultiGeometry;
                            fListMultiGeometry(geom_MultiGeometry);
                        }
                    }
                    break;

                // Geometry types not matched above produce no output.
                default:
                    break;
            }

        }



        /// <summary>
        /// Prints the curve string's text and segment count, then hands each segment to
        /// fListCurveSegment.
        /// </summary>
        private void fListCurveString(MgCurveString geom_CurveString)
        {

            Ac.WriteMessage(string.Format("{0}", geom_CurveString.ToString()));
            Ac.AppendMessage(string.Format(" [{0}]", geom_CurveString.Count));

            for (int i = 0; i < geom_CurveString.GetCount(); i++)
            {
                OSGeo.MapGuide.MgCurveSegment curveSegment = geom_CurveString.GetSegment(i);
                fListCurveSegment(curveSegment);
            }
        }

        /// <summary>
        /// Lists one component by its component type. Linear and arc segments and linear rings are
        /// listed as point lists, and a curve ring goes back through fListCurveRing. A component
        /// type not matched prints nothing, because there is no default case.
        /// </summary>
        private void fListCurveSegment(MgGeometryComponent geometryComponent)
        {

            int compType = geometryComponent.ComponentType;

            switch (compType)
            {
                case MgGeometryComponentType.LinearSegment:
                    {
                        OSGeo.MapGuide.MgLinearSegment geometry = geometryComponent as OSGeo.MapGuide.MgLinearSegment;
                        Point2dCollection pts = getPoints(ref geometry);
                        list(ref pts, geometry.ToString());
                    }
                    break;

                case MgGeometryComponentType.ArcSegment:
                    {
                        OSGeo.MapGuide.MgArcSegment geometry = geometryComponent as OSGeo.MapGuide.MgArcSegment;
                        Point2dCollection pts = getPoints(ref geometry);
                        list(ref pts, geometry.ToString());
                    }
                    break;

                case MgGeometryComponentType.LinearRing:
                    {
                        MgLinearRing geometry = geometryComponent as MgLinearRing;
                        Point2dCollection pts = getPoints(ref geometry);
                        list(ref pts, geometry.ToString());
                    }
                    break;

                case MgGeometryComponentType.CurveRing:
                    {
                        MgCurveRing geometry = geometryComponent as MgCurveRing;
                        fListCurveRing(geometry);
                    }
                    break;
            }


        }

        /// <summary>
        /// Lists the exterior ring first, then each interior ring in index order. Each ring is
        /// written as its points followed by its point count in brackets.
        /// </summary>
        private void fListPolygon(MgPolygon geom_Polygon)
        {
            Ac.WriteMessage(string.Format("{0}", geom_Polygon.ToString()));

            MgLinearRing ring = geom_Polygon.GetExteriorRing();
            int compType = ring.GetComponentType();

            Point2dCollection pts = getPoints(ref ring);

            list(ref pts, ring.ToString());
            Ac.AppendMessage(string.Format(" [{0}]", pts.Count));

            for (int j = 0; j < geom_Polygon.GetInteriorRingCount(); j++)
            {
                ring = geom_Polygon.GetInteriorRing(j);

                pts = getPoints(ref ring);
                list(ref pts, ring.ToString());
                Ac.AppendMessage(string.Format(" [{0}]", pts.Count));
            }


        }

        /// <summary>
        /// Curve polygons are made of curve rings, so each ring goes through fListCurveRing rather
        /// than getPoints. The exterior ring comes first, then the interior rings.
        /// </summary>
        private void fListCurvePolygon(MgCurvePolygon geom_CurvePolygon)
        {
            Ac.WriteMessage(string.Format("{0}", geom_CurvePolygon.ToString()));
            MgCurveRing ring = geom_CurvePolygon.GetExteriorRing();
            fListCurveRing(ring);

            for (int j = 0; j < geom_CurvePolygon.GetInteriorRingCount(); j++)
            {
                ring = geom_CurvePolygon.GetInteriorRing(j);
                fListCurveRing(ring);
            }
        }

        /// <summary>
        /// Prints the ring's text and segment count, then each segment. This method and
        /// fListCurveSegment call each other for rings nested in segments.
        /// </summary>
        private void fListCurveRing(MgCurveRing geom_CurveRing)
        {

            Ac.WriteMessage(string.Format("{0}", geom_CurveRing.ToString()));
            Ac.AppendMessage(string.Format(" [{0}]", geom_CurveRing.Count));

            for (int i = 0; i < geom_CurveRing.GetCount(); i++)
            {
                OSGeo.MapGuide.MgCurveSegment segment = geom_CurveRing.GetSegment(i);
                fListCurveSegment(segment);
            }
        }

        /// <summary>
        /// Lists each member with fList but skips members that are themselves MultiGeometry. A
        /// nested collection is therefore counted in the header and produces no other output.
        /// </summary>
        private void fListMultiGeometry(MgMultiGeometry geom_MultiGeometry)
        {
            Ac.WriteMessage(string.Format("{0}", geom_MultiGeometry.ToString()));
            Ac.AppendMessage(string.Format(" [{0}]", geom_MultiGeometry.Count));

            for (int i = 0; i < geom_MultiGeometry.GetCount(); i++)
            {
                OSGeo.MapGuide.MgGeometry geom1 = geom_MultiGeometry.GetGeometry(i);

                if (AcGeomUtil.getFdoGeometryType(geom1.GeometryType) != GeometryType.GeometryType_MultiGeometry)
                {
                    fList(geom1);
                }

            }
        }


        /// <summary>
        /// Each getPoints overload copies only X and Y. Z and any measure are dropped, so the
        /// listing is always 2D.
        /// </summary>
        private Point2dCollection getPoints(ref MgPoint geom)
        {
            Point2dCollection points = new Point2dCollection();

            MgCoordinateIterator it = geom.GetCoordinates();

            while (it.MoveNext())
            {
                MgCoordinate mgc = it.GetCurrent();
                points.Add(new Point2d(mgc.X, mgc.Y));
            }

            return points;
        }

        private Point2dCollection getPoints(ref MgLineString geom)
        {
            Point2dCollection points = new Point2dCollection();

            MgCoordinateIterator it = geom.GetCoordinates();

            while (it.MoveNext())
            {
                MgCoordinate mgc = it.GetCurrent();
                points.Add(new Point2d(mgc.X, mgc.Y));
            }

            return points;
        }


        private Point2dCollection getPoints(ref MgLinearSegment linearSegment)
        {
            Point2dCollection points = new Point2dCollection();

            MgCoordinateIterator it = linearSegment.GetCoordinates();

            while (it.MoveNext())
            {
                MgCoordinate mgc = it.GetCurrent();
                points.Add(new Point2d(mgc.X, mgc.Y));
            }

            return points;
        }


        /// <summary>
        /// The arc's three defining coordinates are added in the order start, control, end, so the
        /// collection always holds exactly three points.
        /// </summary>
        private Point2dCollection getPoints(ref MgArcSegment arcSegment)
        {
            Point2dCollection points = new Point2dCollection();

            MgCoordinate mgc = arcSegment.GetStartCoordinate();
            points.Add(new Point2d(mgc.X, mgc.Y));

            mgc = arcSegment.GetControlCoordinate();
            points.Add(new Point2d(mgc.X, mgc.Y));

            mgc = arcSegment.GetEndCoordinate();
            points.Add(new Point2d(mgc.X, mgc.Y));

            return points;
        }


        private Point2dCollection getPoints(ref MgLinearRing linearRing)
        {
            Point2dCollection points = new Point2dCollection();

            // The ring is read through its MgRing base to get the coordinate iterator.
            MgCoordinateIterator it = ((MgRing)linearRing).GetCoordinates();

            while (it.MoveNext())
            {
                MgCoordinate mgc = it.GetCurrent();
                points.Add(new Point2d(mgc.X, mgc.Y));
            }

            return points;
        }

        /// <summary>
        /// Writes geometryType as a header line, then one line per point. Each point line has the
        /// word Point right-aligned in 10 characters, then X and Y right-aligned in 15 characters
        /// each, formatted with s_format. With F2, the point (5, 12.346) prints as 5.00 and 12.35.
        /// </summary>
        private void list(ref Point2dCollection points, string geometryType)
        {
            Ac.WriteMessage(string.Format("{0}", geometryType));

            Point2dCollectionEnumerator it = points.GetEnumerator();
            while (it.MoveNext())
            {
                Point2d pt1 = it.Current;
                Ac.WriteMessage(string.Format("{0,10} {1,15} {2,15}", "Point", pt1.X.ToString(s_format), pt1.Y.ToString(s_format)));
            }
          
        }

        #region 다발성 Geometry 다룸
        /// <summary>
        /// Prompts the user, using prompt as the adding message when it is non-empty, and turns
        /// each selected feature entity into a MapGuide selection. A simple feature becomes a
        /// selection of itself and an aggregate becomes a selection of its subentities; entities of
        /// any other type are skipped. Returns 0 when the prompt does not end with OK. Otherwise it
        /// returns the count of the whole AutoCAD selection set, skipped entities included, so
        /// selectionCol may still be empty.
        /// </summary>
        public int getSelection(string prompt, out List<MgSelectionBase> selectionCol)
        {
            selectionCol = new List<MgSelectionBase>();

            PromptSelectionResult selRes = null;

            if (string.IsNullOrEmpty(prompt))
            {
                selRes = Ac.Editor().GetSelection();
            }
            else
            {
                PromptSelectionOptions selOpt = new PromptSelectionOptions();
                selOpt.MessageForAdding = prompt;
                selRes = Ac.Editor().GetSelection(selOpt);
            }


            if (selRes.Status != PromptStatus.OK)
            {
                return 0;
            }


            SelectionSet ss = selRes.Value;
            int selectionSS_Cnt = ss.Count;

            foreach (SelectedObject selObj in ss)
            {
                int entID = AcMapFeatureEntityService.GetEntityType(selObj.ObjectId);

                if (entID == FeatureEntityTypeNone)
                {
                    continue;
                }


                if (FeatureEntityTypeSimple == entID)
                {
                    // The selection is built from this simple feature alone.
                    MgSelectionBase selection1 = AcMapFeatureEntityService.GetFeatures(new ObjectId[] { selObj.ObjectId });
                    selectionCol.Add(selection1);

                }
                else if (FeatureEntityTypeAggregate == entID)
                {
                    // An aggregate is expanded to its subentity ids, and all of them go into a
                    // single selection.
                    ObjectId[] simpleEnts = selObj.GetSubentities();
                    MgSelectionBase selection1 = AcMapFeatureEntityService.GetFeatures(simpleEnts);
                    selectionCol.Add(selection1);
                }

            }



            return selectionSS_Cnt;
        }


        /// <summary>
        /// Opens one feature reader per layer of each selection, in selection order and then layer
        /// order, and returns the number of readers opened. An empty selectionCol gives 0 and an
        /// empty list.
        /// </summary>
        public int getFeatureReaders(ref List<MgSelectionBase> selectionCol, out List<MgFeatureReader> featureReaders)
        {
            featureReaders = new List<MgFeatureReader>();

            MgFeatureReader featureReader1 = null;

            int cntLayer = 0;
            foreach (MgSelectionBase selection1 in selectionCol)
            {
                foreach (MgLayerBase layer in selection1.GetLayers())
                {
                    // The layer's feature class name chooses the class to read. The reader is not
                    // advanced here, so it starts before its first feature.
                    featureReader1 = selection1.GetSelectedFeatures(layer, layer.FeatureClassName, false);
                    string geometryPropName1 = layer.GetFeatureGeometryName();

                    featureReaders.Add(featureReader1);
                    cntLayer++;
                }
            }

            return cntLayer;
        }

        /// <summary>
        /// Runs the selection prompt and then opens the readers. featureReaders stays null whenever
        /// 0 is returned, whether from a prompt that did not succeed or from a selection with no
        /// feature layers.
        /// </summary>
        public int getFeatureReaders(out List<MgFeatureReader> featureReaders)
        {
            featureReaders = null;


            List<MgSelectionBase> selectionCol = null;

            int result_selection = getSelection(null, out selectionCol);
            if (result_selection == 0)
            {
                return 0;
            }

            List<MgFeatureReader> featureReader1 = null;

            int cntLayer = getFeatureReaders(ref selectionCol, out featureReader1);
            if (cntLayer == 0)
            {
                return 0;
            }
            else
            {
                featureReaders = featureReader1;
                return cntLayer;
            }

        }


        /// <summary>
        /// Decodes every feature's default geometry into one MgGeometryCollection per reader, in
        /// reader order. Reading advances each reader to its end, so the readers can't be read
        /// again afterwards.
        /// </summary>
        List<MgGeometryCollection> getGeometries(ref List<MgFeatureReader> featureReaders)
        {
            List<MgGeometryCollection> mgGeometryCollection1 = new List<MgGeometryCollection>();

            MgByteReader byteR = null;
            MgAgfReaderWriter agfRW = new MgAgfReaderWriter();
            MgGeometry geometry = null;

            foreach (MgFeatureReader fReader in featureReaders)
            {

                MgClassDefinition clDef = fReader.GetClassDefinition() as MgClassDefinition;
                string geometryName = clDef.GetDefaultGeometryPropertyName();

                // A collection is added only after its reader has been read fully. An MgException
                // anywhere in a reader drops that reader's whole collection, so the result may
                // hold fewer collections than there are readers.
                try
                {
                    OSGeo.MapGuide.MgGeometryCollection geometryCol = null;
                    geometryCol = new OSGeo.MapGuide.MgGeometryCollection();


                    while (fReader.ReadNext() == true)
                    {
                        byteR = fReader.GetGeometry(geometryName);
                        geometry = agfRW.Read(byteR);
                        geometryCol.Add(geometry);

                    }

                    mgGeometryCollection1.Add(geometryCol);
                }
                catch (MgException mgExc)
                {
                    mgExc.GetType();
                }

            }


            return mgGeometryCollection1;

        }
        #endregion
    }
}
