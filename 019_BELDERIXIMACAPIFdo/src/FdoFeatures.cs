using BELDERIX.AC.API.AcUtils;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Gis.Map.Platform.Interop;
using OSGeo.FDO.Common;
using OSGeo.MapGuide;
using System.Collections.Generic;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;

namespace BELDERIX.IM.AC.API.Fdo
{
    class FdoFeatures
    {
        /// <summary>
        /// The format string is built once, when the type is first used, from the linear precision
        /// (LUPREC) of the drawing active at that moment. For example, LUPREC 4 gives "F4", which
        /// prints 12.5 as "12.5000". SetFormat rebuilds it from the current drawing.
        /// </summary>
        static string s_format = "F" + AcHelper.DB().Luprec;

        #region MapGuide Feature List

        // This function set the double value output model
        static private void SetFormat()
        {
            // Call this after switching drawings or changing LUPREC. Otherwise values keep the
            // precision that was captured first.
            int iLUNITS = AcHelper.DB().Luprec;
            s_format = "F" + iLUNITS;
        }

        /// <summary>
        /// Prompts users for selecting anything. Based on the selection set, create Feature Readers. Iterate through the Feature Reader, convert the Feature Geometry into AutoCAD drawable 
        /// geometry with filtering types that are supported by AutoCAD entities
        /// </summary>
        [CommandMethod("FLIST")]
        public void FList()
        {
            FListWithFeatureReaders();
        }

        #region FList Implementation With FeatureReaders

        /// <summary>
        /// Prompts users for selecting anything. Based on the selection set, create Feature Readers. Iterate through the Feature Reader, convert the Feature Geometry
        /// Into AutoCAD drawable Geometry with filtering types that are supported by AutoCAD entities
        /// </summary>
        private void FListWithFeatureReaders()
        {
            // Get Feature Readers
            List<MgFeatureReader> featureReaderCol;
            // A result of zero covers a cancelled prompt, an empty pick and a pick with no map
            // layers. In all of these nothing is printed, not even a separator.
            if (0 == GetFeatureReaders(out featureReaderCol))
                return;

            // Iterate through the Features and extract feature geometries
            MgByteReader byteReader = null;
            MgAgfReaderWriter wkb = new MgAgfReaderWriter();
            MgGeometry mgGeometry = null;
            string strIndentation = "------------------------------";
            foreach (MgFeatureReader iterFeatureReader in featureReaderCol)
            {
                MgClassDefinition classDef = iterFeatureReader.GetClassDefinition();
                // Only the class's default geometry property is read. Any other geometry
                // properties of the feature are not listed.
                string strGeometryPropertyName = classDef.GetDefaultGeometryPropertyName();
                string strFDOClassName = classDef.GetName();

                AcHelper.WriteMessage(strIndentation);
                AcHelper.WriteMessage(string.Format("{0}: {1}", "FeatureClass", strFDOClassName));
                AcHelper.WriteMessage(strIndentation);

                try
                {
                    // This collection is created but never filled. Each geometry is printed as
                    // soon as it is read.
                    MgGeometryCollection geoms = new MgGeometryCollection();
                    while (iterFeatureReader.ReadNext())
                    {
                        byteReader = iterFeatureReader.GetGeometry(strGeometryPropertyName);
                        // The reader returns AGF bytes, and MgAgfReaderWriter turns them into a
                        // typed MgGeometry that the switch below can dispatch on.
                        mgGeometry = wkb.Read(byteReader);
                        ConvertAndAddToList(mgGeometry);
                    }
                }
                catch (MgException e)
                {
                    // An MgException stops reading only the current reader. The outer loop then
                    // goes on with the next feature class, and whatever was already printed for
                    // this class stays on the command line.
                    e.GetType();
                }
            }
        }

        #endregion

        #region FList Implementation With Geometries

        /// <summary>
        /// Prompt user to select anything. Based on the selection set, create Feature Readers and iterate throughout. Read feature geometry and add to a list
        /// </summary>
        private void FListWithGeometries()
        {
            // Get Selection
            List<MgSelectionBase> selectionCol;
            // This path collects all geometries before printing anything, unlike the reader path,
            // which prints each geometry as it is read.
            if (0 == GetSelection(null, out selectionCol))
                return;

            // Get Feature Readers
            List<MgFeatureReader> featureReaders;
            // Readers are consumed by GetGeometries. Once ReadNext has run to the end, they cannot
            // be iterated again.
            if (0 == GetFeatureReaders(ref selectionCol, out featureReaders))
                return;

            // Iterate through the Features and extract feature geometries
            foreach (MgGeometryCollection geoemtryCol in GetGeometries(ref featureReaders))
            {
                foreach (MgGeometry geomX in geoemtryCol)
                {
                    ConvertAndAddToList(geomX);
                }
            }
        }

        #endregion

        /// <summary>
        /// Convert Geometry to AutoCAD Drawable Geometry if the filtering criteria is true
        /// </summary>
        /// <param name="geomX">MapGuide Geometry</param>
        private void ConvertAndAddToList(MgGeometry geomX)
        {
            // Get Geometry Type
            GeometryType geomXType = AcGeomUtil.GetFdoGeometryType(geomX.GeometryType);
            // Geometry types with no case here fall through and print nothing. Multi-types print a
            // header with their member count and then each member in order.
            switch (geomXType)
            {
                // Point Types
                case GeometryType.GeometryType_Point:
                    MgPoint oPointGeom = geomX as MgPoint;
                    Point2dCollection pGeom1 = GetPoints(ref oPointGeom);
                    List(ref pGeom1, oPointGeom.ToString());
                    break;
                case GeometryType.GeometryType_MultiPoint:
                    MgMultiPoint mPointGeom = geomX as MgMultiPoint;
                    AcHelper.WriteMessage(string.Format("{0}", mPointGeom));
                    AcHelper.AppendMessage(string.Format(" [{0}]", mPointGeom.Count));
                    for (int i = 0; i < mPointGeom.Count; i++)
                    {
                        oPointGeom = mPointGeom.GetPoint(i);
                        Point2dCollection pGeom2 = GetPoints(ref oPointGeom);
                        List(ref pGeom2, oPointGeom.ToString());
                    }
                    break;
                // LineString Types
                case GeometryType.GeometryType_LineString:
                    MgLineString oLineGeom = geomX as MgLineString;
                    Point2dCollection pGeom3 = GetPoints(ref oLineGeom);
                    List(ref pGeom3, oLineGeom.ToString());
                    // The vertex count is appended after the point rows have been listed, not next
                    // to the header.
                    AcHelper.AppendMessage(string.Format(" [{0}]", pGeom3.Count));
                    break;
                case GeometryType.GeometryType_MultiLineString:
                    MgMultiLineString mLineGeom = geomX as MgMultiLineString;
                    AcHelper.WriteMessage(string.Format("{0}", mLineGeom));
                    AcHelper.AppendMessage(string.Format(" [{0}]", mLineGeom.Count));
                    for (int i = 0; i < mLineGeom.Count; i++)
                    {
                        oLineGeom = mLineGeom.GetLineString(i);
                        Point2dCollection pGeom4 = GetPoints(ref oLineGeom);
                        List(ref pGeom4, oLineGeom.ToString());
                        AcHelper.AppendMessage(string.Format(" [{0}]", pGeom4.Count));
                    }
                    break;
                // Curve Types                  
                case GeometryType.GeometryType_CurveString:
                    MgCurveString mCurveGeomString = geomX as MgCurveString;
                    ConvertCurveStringAndAddToList(mCurveGeomString);
                    break;
                case GeometryType.GeometryType_MultiCurveString:
                    MgMultiCurveString mMultiCurveGeomString = geomX as MgMultiCurveString;
                    AcHelper.WriteMessage(string.Format("{0}", mMultiCurveGeomString));
                    AcHelper.AppendMessage(string.Format(" [{0}]", mMultiCurveGeomString.Count));
                    for (int j = 0; j < mMultiCurveGeomString.Count; j++)
                    {
                        MgCurveString oCurveGeomString = mMultiCurveGeomString.GetCurveString(j);
                        ConvertCurveStringAndAddToList(oCurveGeomString);
                    }
                    break;
                // Polygon Types
                case GeometryType.GeometryType_Polygon:
                    MgPolygon oPolyGeom = geomX as MgPolygon;
                    ConverPolygonAndAddToList(oPolyGeom);
                    break;
                case GeometryType.GeometryType_MultiPolygon:
                    MgMultiPolygon mPolyGeom = geomX as MgMultiPolygon;
                    AcHelper.WriteMessage(string.Format("{0}", mPolyGeom));
                    AcHelper.AppendMessage(string.Format(" [{0}]", mPolyGeom.Count));
                    for (int i = 0; i < mPolyGeom.Count; i++)
                    {
                        oPolyGeom = mPolyGeom.GetPolygon(i);
                        ConverPolygonAndAddToList(oPolyGeom);
                    }
                    break;
                case GeometryType.GeometryType_CurvePolygon:
                    MgCurvePolygon oCurvePoly = geomX as MgCurvePolygon;
                    ConvertCurvePolygonAndAddToList(oCurvePoly);
                    break;
                case GeometryType.GeometryType_MultiCurvePolygon:
                    MgMultiCurvePolygon mCurvePoly = geomX as MgMultiCurvePolygon;
                    AcHelper.WriteMessage(string.Format("{0}", mCurvePoly));
                    AcHelper.AppendMessage(string.Format(" [{0}]", mCurvePoly.Count));
                    for (int j = 0; j < mCurvePoly.Count; j++)
                    {
                        MgCurvePolygon oCurvePolygon = mCurvePoly.GetCurvePolygon(j);
                        ConvertCurvePolygonAndAddToList(oCurvePolygon);
                    }
                    break;
                // Geometry Collection
                case GeometryType.GeometryType_MultiGeometry:
                    MgMultiGeometry multiGeomX = geomX as MgMultiGeometry;
                    ConvertMultiGeometryAndAddToList(multiGeomX);
                    break;
            }
        }

        /// <summary>
        /// Convert CurveString into AcDrawable geometry
        /// </summary>
        /// <param name="geom_CurveString">CurveString object</param>
        private void ConvertCurveStringAndAddToList(MgCurveString geom_CurveString)
        {
            AcHelper.WriteMessage(string.Format("{0}", geom_CurveString));
            AcHelper.AppendMessage(string.Format(" [{0}]", geom_CurveString.Count));
            // Each segment is handed to ConvertCurveSegmentAndAddToList, so linear segments list
            // all their vertices while arc segments list three points.
            for (int j = 0; j < geom_CurveString.GetCount(); j++)
            {
                MgCurveSegment oSegment = geom_CurveString.GetSegment(j);
                ConvertCurveSegmentAndAddToList(oSegment);
            }
        }

        /// <summary>
        /// Convert curve segments to AcDrawable geometry
        /// </summary>
        /// <param name="geometryComponent">Curve segment object</param>
        private void ConvertCurveSegmentAndAddToList(MgGeometryComponent geometryComponent)
        {
            // Get geometry component type
            int geomComponentType = geometryComponent.ComponentType;
            Point2dCollection collPoints;
            // Segment kinds other than the four handled here print nothing. A curve ring found
            // among the segments is expanded recursively through ConvertCurveRingAndAddToList.
            switch (geomComponentType)
            {
                case MgGeometryComponentType.LinearSegment:
                    MgLinearSegment linearSegment = geometryComponent as MgLinearSegment;
                    collPoints = GetPoints(ref linearSegment);
                    List(ref collPoints, linearSegment.ToString());
                    break;
                case MgGeometryComponentType.ArcSegment:
                    MgArcSegment arcSegment = geometryComponent as MgArcSegment;
                    collPoints = GetPoints(ref arcSegment);
                    List(ref collPoints, arcSegment.ToString());
                    break;
                case MgGeometryComponentType.LinearRing:
                    MgLinearRing linearRing = geometryComponent as MgLinearRing;
                    collPoints = GetPoints(ref linearRing);
                    List(ref collPoints, linearRing.ToString());
                    break;
                case MgGeometryComponentType.CurveRing:
                    MgCurveRing curveRing = geometryComponent as MgCurveRing;
                    ConvertCurveRingAndAddToList(curveRing);
                    break;
            }
        }

        /// <summary>
        /// Convert Polygon to AcDrawable geometry
        /// </summary>
        /// <param name="geom_Polygon">Polygon object</param>
        private void ConverPolygonAndAddToList(MgPolygon geom_Polygon)
        {
            AcHelper.WriteMessage(string.Format("{0}", geom_Polygon));

            // The variable first holds the exterior ring and is then reused for each interior
            // ring. Output order is always the exterior ring first, then the interior rings by
            // index.
            MgLinearRing innerRing = geom_Polygon.GetExteriorRing();
            // The component type read here is not used by anything that follows.
            int innerRingType = innerRing.GetComponentType();

            Point2dCollection collPoints = GetPoints(ref innerRing);
            List(ref collPoints, innerRing.ToString());
            AcHelper.AppendMessage(string.Format(" [{0}]", collPoints.Count));

            for (int i = 0; i < geom_Polygon.GetInteriorRingCount(); i++)
            {
                innerRing = geom_Polygon.GetInteriorRing(i);
                collPoints = GetPoints(ref innerRing);
                List(ref collPoints, innerRing.ToString());
                AcHelper.AppendMessage(string.Format(" [{0}]", collPoints.Count));
            }
        }

        /// <summary>
        /// Convert CurvePolygon to AcDrawable geometry
        /// </summary>
        /// <param name="geom_CurvePolygon">CurvePolygon object</param>
        private void ConvertCurvePolygonAndAddToList(MgCurvePolygon geom_CurvePolygon)
        {
            AcHelper.WriteMessage(string.Format("{0}", geom_CurvePolygon));

            // The exterior curve ring is listed before any interior ring, which keeps the same
            // order as plain polygons.
            MgCurveRing curveRing = geom_CurvePolygon.GetExteriorRing();
            ConvertCurveRingAndAddToList(curveRing);

            // Iterate through the inner Rings
            for (int i = 0; i < geom_CurvePolygon.GetInteriorRingCount(); i++)
            {
                curveRing = geom_CurvePolygon.GetInteriorRing(i);
                ConvertCurveRingAndAddToList(curveRing);
            }
        }

        /// <summary>
        /// Convert CurveRing into AcDrawable geometry
        /// </summary>
        /// <param name="geom_CurveRing">CurveRing object</param>
        private void ConvertCurveRingAndAddToList(MgCurveRing geom_CurveRing)
        {
            AcHelper.WriteMessage(string.Format("{0}", geom_CurveRing));
            AcHelper.AppendMessage(string.Format(" [{0}]", geom_CurveRing.Count));
            for (int j = 0; j < geom_CurveRing.GetCount(); j++)
            {
                MgCurveSegment oSegment = geom_CurveRing.GetSegment(j);
                ConvertCurveSegmentAndAddToList(oSegment);
            }
        }

        /// <summary>
        /// Convert MultiGeometry into AcDrawable geometry. Iterate through each geometry in the collection
        /// </summary>
        /// <param name="geom_MultiGeometry">MultiGeometry object</param>
        private void ConvertMultiGeometryAndAddToList(MgMultiGeometry geom_MultiGeometry)
        {
            AcHelper.WriteMessage(string.Format("{0}", geom_MultiGeometry));
            AcHelper.AppendMessage(string.Format(" [{0}]", geom_MultiGeometry.Count));
            for (int i = 0; i < geom_MultiGeometry.GetCount(); i++)
            {
                MgGeometry geom = geom_MultiGeometry.GetGeometry(i);
                if (AcGeomUtil.GetFdoGeometryType(geom.GeometryType) == GeometryType.GeometryType_MultiGeometry)
                {
                    // Nested multi-geometries are skipped rather than recursed into, so their
                    // members are never listed. Only the direct non-collection members of this
                    // collection get printed.
                    continue;
                }
                ConvertAndAddToList(geom);
            }
        }

        /// <summary>
        /// Extract points from a Point geometry and add those to a Point2D collection.
        /// </summary>
        /// <param name="geom">Point geometry object</param>
        /// <returns>Returns Point2D collection from the Point Geometry</returns>
        private Point2dCollection GetPoints(ref MgPoint geom)
        {
            Point2dCollection collPoints = new Point2dCollection();
            MgCoordinateIterator coIter = geom.GetCoordinates();

            while (coIter.MoveNext())
            {
                MgCoordinate coord = coIter.GetCurrent();
                // Only X and Y are kept. Any Z or M values of the coordinate are dropped from the
                // listing.
                collPoints.Add(new Point2d(coord.X, coord.Y));
            }
            return collPoints;
        }

        /// <summary>
        /// Extract points from a LineString geometry and add those to a Point2D collection.
        /// </summary>
        /// <param name="geom">LineString geometry object</param>
        /// <returns>Returns Point2D collection from the Lineing Geometry</returns>
        private Point2dCollection GetPoints(ref MgLineString geom)
        {
            Point2dCollection collPoints = new Point2dCollection();
            MgCoordinateIterator coIter = geom.GetCoordinates();

            while (coIter.MoveNext())
            {
                MgCoordinate coord = coIter.GetCurrent();
                collPoints.Add(new Point2d(coord.X, coord.Y));
            }
            return collPoints;
        }

        /// <summary>
        /// Extract points from a LinearSegment geometry and add those to a Point2D collection.
        /// </summary>
        /// <param name="geom">LinearSegment geometry object</param>
        /// <returns>Returns Point2D collection from the LinearSegment Geometry</returns>
        private Point2dCollection GetPoints(ref MgLinearSegment linearSegment)
        {
            Point2dCollection collPoints = new Point2dCollection();
            MgCoordinateIterator coIter = linearSegment.GetCoordinates();

            while (coIter.MoveNext())
            {
                MgCoordinate coord = coIter.GetCurrent();
                collPoints.Add(new Point2d(coord.X, coord.Y));
            }
            return collPoints;
        }

        /// <summary>
        /// Extract points from an ArcSegment geometry and add those to a Point2D collection.
        /// </summary>
        /// <param name="geom">ArcSegment geometry object</param>
        /// <returns>Returns Point2D collection from the ArcSegment Geometry</returns>
        private Point2dCollection GetPoints(ref MgArcSegment arcSegment)
        {
            // An arc is always listed as exactly three points, in the order start, control, end.
            // This holds whatever the arc's length, because the arc is not subdivided into
            // vertices.
            Point2dCollection collPoints = new Point2dCollection();

            MgCoordinate coord = arcSegment.GetStartCoordinate();
            collPoints.Add(new Point2d(coord.X, coord.Y));

            coord = arcSegment.GetControlCoordinate();
            collPoints.Add(new Point2d(coord.X, coord.Y));

            coord = arcSegment.GetEndCoordinate();
            collPoints.Add(new Point2d(coord.X, coord.Y));

            return collPoints;
        }

        /// <summary>
        /// Extract points from a LinearRing geometry and add those to a Point2D collection.
        /// </summary>
        /// <param name="geom">LinearRing geometry object</param>
        /// <returns>Returns Point2D collection from the LinearRing Geometry</returns>
        private Point2dCollection GetPoints(ref MgLinearRing linearRing)
        {
            Point2dCollection collPoints = new Point2dCollection();
            MgCoordinateIterator coIter = linearRing.GetCoordinates();

            while (coIter.MoveNext())
            {
                MgCoordinate coord = coIter.GetCurrent();
                collPoints.Add(new Point2d(coord.X, coord.Y));
            }
            return collPoints;
        }

        /// <summary>
        /// Extract a list of point values from a Point2D collection
        /// </summary>
        /// <param name="points">Point2D geometry object</param>
        private void List(ref Point2dCollection points, string geometryType)
        {
            // The header is the geometry's ToString text, which is printed before its point rows.
            string strGeomHeader = string.Format("{0}", geometryType);
            AcHelper.WriteMessage(strGeomHeader);
            foreach (Point2d point in points)
            {
                // The label is right-aligned in 10 characters and each coordinate in 15. For
                // example, X 1234.5 at "F2" prints as "1234.50" padded to 15 characters, so the
                // columns line up as long as values fit the width.
                AcHelper.WriteMessage(string.Format("{0,10} {1,15} {2,15}", "Point", point.X.ToString(s_format), point.Y.ToString(s_format)));
            }
        }

        /// <summary>
        /// Get selection set of user's action
        /// </summary>
        /// <param name="prompt">Prompt message for the selection of feaures from a dataset context</param>
        /// <param name="selectionCol">Selection Collection</param>
        /// <returns>Returns total number of selected number of objects by the user</returns>
        public int GetSelection(string prompt, out List<MgSelectionBase> selectionCol)
        {
            selectionCol = new List<MgSelectionBase>();
            PromptSelectionResult oSelectionResult = null;
            if (string.IsNullOrEmpty(prompt))
            {
                oSelectionResult = AcHelper.Editor().GetSelection();
            }
            else
            {
                PromptSelectionOptions oSelOption = new PromptSelectionOptions();
                oSelOption.MessageForAdding = prompt;
                oSelectionResult = AcHelper.Editor().GetSelection(oSelOption);
            }
            // Any status other than OK, including a cancel, returns zero with an empty
            // selectionCol. Callers treat zero as "stop".
            if (oSelectionResult.Status != PromptStatus.OK)
                return 0;

            SelectionSet oSelectionSet = oSelectionResult.Value;
            int iNumSelected = oSelectionSet.Count;
            bool bMainSelectionAdded = false;
            foreach (SelectedObject oSelectedObject in oSelectionSet)
            {
                // Each picked object is classified. Objects that are not map features are ignored,
                // main feature entities use the whole selection set, and sub-entities are resolved
                // from their sub-entity ids.
                int nEntityType = AcMapFeatureEntityService.GetEntityType(oSelectedObject.ObjectId);
                if (nEntityType == (int)AcMapFeatureEntityService.FeatureEntityType.kAcMapFeatureEntityType_None)
                    continue;
                else if (nEntityType == (int)AcMapFeatureEntityService.FeatureEntityType.kAcMapFeatureEntityType_Main)
                {
                    // use GetSelection(SelectionSet ss) to have more efficient performance than using 
                    // GetFeatures(SubEntityId[] subEntityIds) in the case of multiple features Main entity.
                    // It holds the features of every main entity of the set, so it is added once.
                    if (bMainSelectionAdded)
                        continue;
                    bMainSelectionAdded = true;
                    MgSelectionBase selection = AcMapFeatureEntityService.GetSelection(oSelectionSet);
                    selectionCol.Add(selection);
                }
                else if (nEntityType == (int)AcMapFeatureEntityService.FeatureEntityType.kAcMapFeatureEntityType_Sub)
                {
                    MgSelectionBase selection = AcMapFeatureEntityService.GetFeatures(oSelectedObject.GetSubentities());
                    selectionCol.Add(selection);
                }
            }
            // This counts every picked object, including plain AutoCAD entities that were skipped
            // above. So a nonzero value does not mean selectionCol has entries, and callers must
            // still check the reader count.
            return iNumSelected;
        }

        /// <summary>
        /// Extract Feature Readers based on Selection Set
        /// </summary>
        /// <param name="selectionCol">Seletion Collection</param>
        /// <param name="featureReaders">Feature Reader</param>
        /// <returns>Total number of features to be selected by the user and stored into a list feature readers</returns>
        public int GetFeatureReaders(ref List<MgSelectionBase> selectionCol, out List<MgFeatureReader> featureReaders)
        {
            featureReaders = new List<MgFeatureReader>();
            MgFeatureReader mgFeatureReader = null;
            int iSelReaders = 0;
            foreach (MgSelectionBase selection in selectionCol)
            {
                // One reader is created for each layer of each selection. A selection spanning
                // several layers therefore adds several readers and raises the returned count by
                // that many.
                MgLayerCollection coLayers = selection.GetLayers();
                foreach (MgLayerBase iterLayer in coLayers)
                {
                    // The feature class name of the layer decides which class the reader returns.
                    mgFeatureReader = selection.GetSelectedFeatures(iterLayer, iterLayer.FeatureClassName, false);
                    string strMgGeometryName = iterLayer.GetFeatureGeometryName();
                    featureReaders.Add(mgFeatureReader);
                    iSelReaders++;
                }
            }
            return iSelReaders;
        }

        /// <summary>
        /// Grab selection and retrieve Feature Readers
        /// </summary>
        /// <param name="featureReaders">Feature Readers</param>
        /// <returns>Total number of Feature Readers</returns>
        public int GetFeatureReaders(out List<MgFeatureReader> featureReaders)
        {
            // featureReaders stays null whenever zero is returned. Callers must test the return
            // value before touching the list.
            featureReaders = null;

            // Collect Selections
            List<MgSelectionBase> selectionCol;
            if (0 == GetSelection(null, out selectionCol))
            {
                return 0;
            }

            // Get Feature Readers
            List<MgFeatureReader> featureReaderCol;
            // Both the selection step and the reader step must yield something. A pick with
            // objects but no feature layers still ends here with zero.
            int iFeatReaders = GetFeatureReaders(ref selectionCol, out featureReaderCol);
            if (0 == iFeatReaders)
                return 0;

            featureReaders = featureReaderCol;
            return iFeatReaders;
        }

        /// <summary>
        /// Extract feature geometry from the Feature Reader
        /// </summary>
        /// <param name="featureReaders">Feature Readers</param>
        /// <returns>Feature geometry</returns>
        private List<MgGeometryCollection> GetGeometries(ref List<MgFeatureReader> featureReaders)
        {
            List<MgGeometryCollection> geomCol = new List<MgGeometryCollection>();

            // Iterate through the Feature Readers 
            MgByteReader byteReader = null;
            MgAgfReaderWriter wkb = new MgAgfReaderWriter();
            MgGeometry mgGeometry = null;
            foreach (MgFeatureReader iterFeatureReader in featureReaders)
            {
                string strGeometryPropertyName = iterFeatureReader.GetClassDefinition().GetDefaultGeometryPropertyName();

                try
                {
                    MgGeometryCollection geomCollection = new MgGeometryCollection();

                    // Iterate through the collection and store the geometry into Geometry Collection
                    while (iterFeatureReader.ReadNext())
                    {
                        byteReader = iterFeatureReader.GetGeometry(strGeometryPropertyName);
                        mgGeometry = wkb.Read(byteReader);
                        geomCollection.Add(mgGeometry);
                    }

                    geomCol.Add(geomCollection);
                }
                catch (MgException e)
                {
                    // An MgException drops this reader's collection, since the Add below the loop
                    // is never reached. Readers after it are still processed, so the result can
                    // have fewer entries than featureReaders.
                    e.GetType();
                }
            }
            return geomCol;
        }

        #endregion
    }
}
