using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Workflows.Forms;
using Autodesk.Map.IM.Workflows;
using System;
using Autodesk.Map.IM.Data;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Map.MapLogic;
using Autodesk.Map.IM.Utilities;
using BELDERIX.IM.API.MultiExecution;
using Autodesk.Map.IM.Map.PromptResults;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.API.Workflows.Forms;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.PlaneGeometry;
using log4net;
using BELDERIX.IM.API.Properties;

namespace BELDERIX.IM.API.Functions
{
    /// <summary>
    /// Class to create generalizations.
    /// </summary>
    public sealed class Generalization
    {
        #region Fields
        private readonly Document doc;
        private readonly LocationDef locationDef;
        private readonly FeatureSelectionData featureSelectionData;
        private readonly bool useGeomFromWorldView;
        /// <summary>
        /// Reset at the start of each run and shared by both Generalize passes, so the bar counts
        /// across plain and utility classes.
        /// </summary>
        private int progressBarValue;
        private readonly ILog logger;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates an instance of the generalization class.
        /// </summary>
        /// <param name="doc">The global document.</param>
        /// <param name="workflowDataList">The workflow data list for the current workflow.</param>
        public Generalization(Document doc, WorkflowDataList workflowDataList)
        {
            logger = LogManager.GetLogger(GetType());
            this.doc = doc;
            // Each workflow entry must exist with the expected control type. "as" yields null for
            // a wrong type, and the call that follows then throws NullReferenceException.
            locationDef = (workflowDataList["selectGen"] as WorkflowControlSelectGen).GetSelectedLocationDef();
            useGeomFromWorldView = (workflowDataList["selectWorldView"] as WorkflowControlSelectWorldView).WorldView.Checked;
            // A null result is kept here and only fails later, when GeneralizeFeatures reads
            // SelectedFeatures.
            featureSelectionData = workflowDataList["generalization"] as FeatureSelectionData;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Creates generalizations by generalizing the geometries of the selected features.
        /// </summary>
        public void GeneralizeFeatures()
        {
            // Plain classes are typed by FeatureClass.Type, utility classes by GeometryType. A
            // utility feature's name is taken from its attribute feature's class.
            var selectedFeatures = ExcludeIrrelevantFeatures(featureSelectionData.SelectedFeatures, (FeatureClass featureClass) => featureClass.Type, (Feature feature) => feature.FeatureClass.Name);
            var selectedUtilityFeatures = ExcludeIrrelevantFeatures(featureSelectionData.SelectedUtilityFeatures, (UtilityFeatureClass featureClass) => featureClass.GeometryType, (UtilityFeature feature) => feature.AttrFeature.FeatureClass.Name);

            // Drawn geometries must be captured one by one, so the progress bar and error log are
            // used only when copying source geometries. Without them, error strings are produced
            // but thrown away.
            if (useGeomFromWorldView)
            {
                using (var executionHandler = new MultiExecutionHandler(true, true))
                {
                    // The timestamp has 14 digits and sorts in time order. Runs started within the
                    // same second format to the same log file name.
                    executionHandler.LogFileName = string.Format(Resources.LogFileNameGeneralize, DateTime.Now.ToString("yyyyMMddHHmmss"));
                    progressBarValue = 0;
                    // The total counts every feature left after filtering. Classes whose target
                    // presentation is missing yield nothing, and utility lines yield one string
                    // per attribute FID rather than per feature, so the bar may not reach this
                    // total.
                    var featureCount = selectedFeatures.Sum(fc => fc.Value.Count);
                    featureCount += selectedUtilityFeatures.Sum(fc => fc.Value.Count);
                    executionHandler.RunProgressBar(Resources.GeneralizationGeneralizationsAreBeingCreated, featureCount);
                    // TFeature is Feature here, so overload resolution binds the Feature versions
                    // of the three methods; on the next line it binds the UtilityFeature versions.
                    Generalize(selectedFeatures, featureClass => featureClass.Type, GeneralizeLines, GeneralizePoints, GeneralizePolygons, executionHandler);
                    Generalize(selectedUtilityFeatures, featureClass => featureClass.GeometryType, GeneralizeLines, GeneralizePoints, GeneralizePolygons, executionHandler);
                    // Finish runs only after both passes return. Generalize catches its own
                    // exceptions, so failures there do not skip it.
                    executionHandler.Finish(doc.ApplicationObject, "Generalisierung abgeschlossen");
                }
            }
            else
            {
                Generalize(selectedFeatures, featureClass => featureClass.Type, GeneralizeLines, GeneralizePoints, GeneralizePolygons);
                Generalize(selectedUtilityFeatures, featureClass => featureClass.GeometryType, GeneralizeLines, GeneralizePoints, GeneralizePolygons);
            }
        }

        /// <summary>
        /// Excludes the featureclasses that are not point, line or polygon and excludes features that are generalizations or labels.
        /// </summary>
        /// <typeparam name="TFeatureClass">FeatureClass or UtilityFeatureClass.</typeparam>
        /// <typeparam name="TFeature">Feature or UtilityFeature.</typeparam>
        /// <param name="features">The features to exclude.</param>
        /// <param name="getFeatureClassType">The function to get the geometryType from the featureClass.</param>
        /// <param name="getFeatureName">The function to get the featureName from the feature.</param>
        /// <returns>List of features remaining after exclusion.</returns>
        private Dictionary<TFeatureClass, List<TFeature>> ExcludeIrrelevantFeatures<TFeatureClass, TFeature>
            (ITbDictionary<TFeatureClass, ICollection<TFeature>> features, Func<TFeatureClass, FeatureClassType> getFeatureClassType, Func<TFeature, string> getFeatureName)
        {
            // A missing selection becomes an empty dictionary, so the Sum in GeneralizeFeatures
            // gives 0 instead of throwing.
            if (features is null)
            {
                return new Dictionary<TFeatureClass, List<TFeature>>();
            }

            Func<FeatureClassType, bool> isLinePointOrPolygonType = type => type == FeatureClassType.Line ||
                type == FeatureClassType.Point || type == FeatureClassType.Polygon;

            Func<TFeatureClass, bool> isLinePointOrPolygon = fc => isLinePointOrPolygonType(getFeatureClassType(fc));

            var filteredFeatures = features.Where(f => isLinePointOrPolygon(f.Key));

            // The test is on the class name, so every feature of a matching class is dropped. The
            // class key itself stays in the result with an empty list.
            Func<TFeature, bool> isGeneralizationOrLabel = feature => getFeatureName(feature).Contains("_GEN_") || getFeatureName(feature).EndsWith("_TBL");

            // Classes kept here may end up with no features; they then count zero toward progress
            // and produce no writes.
            var mappedFeatures = filteredFeatures.ToDictionary(fc => fc.Key, fc => fc.Value.Where(f => !isGeneralizationOrLabel(f)).ToList());
            return mappedFeatures;
        }

        /// <summary>
        /// Generalizes all geometries and creates for each feature a new generalized feature in the target featureclass.
        /// </summary>
        /// <param name="selectedFeatures">The selected Features, dictionary of featureclasses and features.</param>
        /// <param name="getFeatureClassType">Function to get the featureclasstype from the featureclass.</param>
        /// <param name="generalizeLines">Function to generalize lines.</param>
        /// <param name="generalizePoints">Function to generalize points.</param>
        /// <param name="generalizePolygons">Function to generalize polygons.</param>
        private void Generalize<TFeatureClass, TFeature>(Dictionary<TFeatureClass, List<TFeature>> selectedFeatures, Func<TFeatureClass, FeatureClassType> getFeatureClassType, Func<FeatureClassType, IEnumerable<TFeature>, string, bool, IEnumerable<string>> generalizeLines, Func<FeatureClassType, IEnumerable<TFeature>, string, bool, IEnumerable<string>> generalizePoints, Func<FeatureClassType, IEnumerable<TFeature>, string, bool, IEnumerable<string>> generalizePolygons)
        {
            try
            {
                foreach (var pair in selectedFeatures)
                {
                    var featureClassType = getFeatureClassType(pair.Key);
                    var genPresentation = GetPresentation(locationDef, featureClassType);
                    // The three methods are lazy iterators, so nothing is written until they are
                    // enumerated; ToList forces that. Each method checks the type itself, so for a
                    // given class only one of them yields anything.
                    _ = generalizeLines(featureClassType, pair.Value, genPresentation, !useGeomFromWorldView)
                        .Concat(generalizePoints(featureClassType, pair.Value, genPresentation, !useGeomFromWorldView))
                        .Concat(generalizePolygons(featureClassType, pair.Value, genPresentation, !useGeomFromWorldView)).ToList();
                }

                // The highlight is cleared on both paths. An exception ends the loop for all
                // remaining classes and is not rethrown.
                doc.Map.UnhighlightFeatures();
            }
            catch (Exception ex)
            {
                logger.Error("Fehler bei der Generalisierung.", ex);
                doc.Map.UnhighlightFeatures();
            }
        }

        /// <summary>
        /// Generalizes all geometries and creates for each feature a new generalized feature in the target featureclass.
        /// </summary>
        /// <param name="selectedFeatures">The selected Features, dictionary of featureclasses and features.</param>
        /// <param name="getFeatureClassType">Function to get the featureclasstype from the featureclass.</param>
        /// <param name="generalizeLines">Function to generalize lines.</param>
        /// <param name="generalizePoints">Function to generalize points.</param>
        /// <param name="generalizePolygons">Function to generalize polygons.</param>
        /// <param name="executionHandler">Handler to provide logging and progressbar.</param>
        private void Generalize<TFeatureClass, TFeature>(Dictionary<TFeatureClass, List<TFeature>> selectedFeatures, Func<TFeatureClass, FeatureClassType> getFeatureClassType, Func<FeatureClassType, IEnumerable<TFeature>, string, bool, IEnumerable<string>> generalizeLines, Func<FeatureClassType, IEnumerable<TFeature>, string, bool, IEnumerable<string>> generalizePoints, Func<FeatureClassType, IEnumerable<TFeature>, string, bool, IEnumerable<string>> generalizePolygons, MultiExecutionHandler executionHandler)
        {
            try
            {
                foreach (var pair in selectedFeatures)
                {
                    var featureClassType = getFeatureClassType(pair.Key);
                    var genPresentation = GetPresentation(locationDef, featureClassType);
                    // Enumerating this chain does the work: each feature is inserted or updated
                    // only when the loop pulls its string, so progress and writes stay in step.
                    foreach (var exception in generalizeLines(featureClassType, pair.Value, genPresentation, !useGeomFromWorldView)
                        .Concat(generalizePoints(featureClassType, pair.Value, genPresentation, !useGeomFromWorldView))
                        .Concat(generalizePolygons(featureClassType, pair.Value, genPresentation, !useGeomFromWorldView)))
                    {
                        // The counter advances for every yielded string, success (empty) or error
                        // alike. It is shared across both Generalize calls, so utility classes
                        // continue from where plain classes stopped.
                        progressBarValue++;
                        executionHandler.SetProgressBarValue(progressBarValue);
                        if (!string.IsNullOrEmpty(exception))
                        {
                            executionHandler.AddError(exception);
                        }
                    }
                }

                doc.Map.UnhighlightFeatures();
            }
            catch (Exception ex)
            {
                logger.Error("Fehler bei der Generalisierung.", ex);
                executionHandler.AddError(ex.Message);
                doc.Map.UnhighlightFeatures();
            }
        }

        /// <summary>
        /// Gets the featureclass of the selected featureclasstype from the locationdef.
        /// </summary>
        /// <param name="locationDef">The active locationDef.</param>
        /// <param name="type">The featureclasstype.</param>
        /// <returns>The name of the source featureclass of the generalization.</returns>
        private string GetPresentation(LocationDef locationDef, FeatureClassType type)
        {
            // A null location definition gives a null name, and each generalize method then yields
            // nothing for that class.
            if (locationDef is null)
            {
                return null;
            }

            // The classes reaching this point are always line, point or polygon, because
            // ExcludeIrrelevantFeatures removed every other type.
            var genPresentationId = 0L;

            if (type == FeatureClassType.Line)
            {
                genPresentationId = locationDef.LineFeatureClassID;
            }
            else if (type == FeatureClassType.Point)
            {
                genPresentationId = locationDef.PointFeatureClassID;
            }
            else if (type == FeatureClassType.Polygon)
            {
                genPresentationId = locationDef.PolygonFeatureClassID;
            }

            // The result is the target class name, which is inserted directly into the SQL text as
            // the table name.
            return doc.Connection.FeatureClasses[genPresentationId].Name;
        }

        /// <summary>
        /// Gets a geometry as WorldView geometry or as drawn geometry and generalizes it.
        /// Creates a sql command to insert a new generalized feature with geometry to the target featureclass or update an existing generalization.
        /// Executes the sql command.
        /// </summary>
        /// <param name="type">The FeatureClassType of the Features.</param>
        /// <param name="features">List of Feature.</param>
        /// <param name="genPresentation">The target GeneralizationPresentation.</param>
        /// <param name="highlightFeature">Flag to indicate if features should be highlighted.</param>
        /// <returns>Non empty string if something goes wrong.</returns>
        private IEnumerable<string> GeneralizeLines(FeatureClassType type, IEnumerable<Feature> features, string genPresentation, bool highlightFeature)
        {
            if (type == FeatureClassType.Line)
            {
                if (string.IsNullOrEmpty(genPresentation))
                {
                    yield break;
                }

                foreach (var feature in features)
                {
                    // Highlighting is on only in drawing mode, so the user can see which feature
                    // the next prompt belongs to.
                    if (highlightFeature)
                    {
                        HighlightFeature(feature.FID);
                    }

                    var newLine = GetNewLineGeom(feature.Geometry);

                    if (newLine is null || newLine?.Item1 is null)
                    {
                        yield return string.Format(Resources.norlavan20014msg, feature.FID);
                        continue;
                    }

                    // The SQL command must run first. It creates or updates the target row keyed
                    // by FID_ATTR, and UpdateGeom then finds that row by FID_ATTR to set the
                    // geometry. In the other order a first run would find no row and the geometry
                    // would never be stored.
                    ExecuteQuery(GetSQLLineCommand(genPresentation, feature, feature, newLine));
                    UpdateGeom(feature, genPresentation, newLine.Item1);
                    yield return string.Empty;
                }
            }
        }

        /// <summary>
        /// Concats lines if there are multiple lines for one attribute feature.
        /// Creates a sql command to insert a generalized feature with geometry to the target featureclass or update an existing generalization.
        /// Executes the sql command.
        /// </summary>
        /// <param name="type">The FeatureClassType of the Features.</param>
        /// <param name="features">List of UtilityFeature.</param>
        /// <param name="genPresentation">The target GeneralizationPresentation.</param>
        /// <param name="highlightFeature">Flag to indicate if features should be highlighted.</param>
        /// <returns>Non empty string if something goes wrong.</returns>
        private IEnumerable<string> GeneralizeLines(FeatureClassType type, IEnumerable<UtilityFeature> features, string genPresentation, bool highlightFeature)
        {
            if (type == FeatureClassType.Line)
            {
                if (string.IsNullOrEmpty(genPresentation))
                {
                    yield break;
                }

                // Utility features sharing an attribute feature are grouped, so one target row is
                // written per attribute FID even when several geometry pieces were selected.
                var lookup = features.ToLookup(item => item.AttrFeature.FID);
                foreach (var lookupWhere in lookup.Where(lookupWhere => lookupWhere.Any()))
                {
                    var feature = lookupWhere.FirstOrDefault();
                    // All geometry features of the attribute feature are fetched, not only the
                    // selected ones, so unselected pieces are still concatenated into the result.
                    var allCoherentFeatures = UtilityFeatureClassFactory.GetInstance(feature.AttrFeature.FeatureClass).GetUtilityFeatures(feature.AttrFeature).ToList();
                    if (highlightFeature)
                    {
                        HighlightFeature(allCoherentFeatures.Select(item => item.GeomFeature.FID).ToArray());
                    }

                    // concat geoms if multiple lines exists
                    var geom = ConcatLines(allCoherentFeatures.Select(item => item.GeomFeature.Geometry));
                    // Null here means no piece was a LineString or concatenation failed; this is
                    // reported with a different message than a cancelled or missing line.
                    if (geom is null)
                    {
                        yield return string.Format(Resources.norlavan20013msg, feature.AttrFeature.FID);
                        continue;
                    }

                    var newLine = GetNewLineGeom(geom);

                    if (newLine is null || newLine?.Item1 is null)
                    {
                        yield return string.Format(Resources.norlavan20014msg, feature.AttrFeature.FID);
                        continue;
                    }

                    // F_CLASS_ID_GEOM is taken from the first feature of the group, whichever
                    // piece was listed first.
                    ExecuteQuery(GetSQLLineCommand(genPresentation, feature.GeomFeature, feature.AttrFeature, newLine));
                    UpdateGeom(feature.AttrFeature, genPresentation, newLine.Item1);
                    yield return string.Empty;
                }
            }
        }

        /// <summary>
        /// Creates the sql command based on the command for update by FID_ATTR or insert and inserting the geometry fid's.
        /// </summary>
        /// <param name="genPresentation">The target GeneralizationPresentation.</param>
        /// <param name="geomFeature">The geometry source feature.</param>
        /// <param name="attrFeature">The attribute source feature.</param>
        /// <param name="newGeom">The new geometry.</param>
        /// <returns>The sql command as string.</returns>
        private string GetSQLLineCommand(string genPresentation, Feature geomFeature, Feature attrFeature, Tuple<Geometry, double> newGeom)
        {
            string cmd;
            // Upsert keyed on FID_ATTR: any existing target row for this attribute feature is
            // updated, otherwise a new one is inserted. The check enumerates all features of the
            // target class for every source feature.
            if (doc.Connection.FeatureClasses.Get(genPresentation).GetFeatures().Any(item => item.Attributes.Get("FID_ATTR").ValueLong == attrFeature.FID))
            {
                // update
                cmd = FormattableString.Invariant($@"UPDATE {genPresentation} SET LENGTH = {newGeom.Item2},
                                    F_CLASS_ID_ATTR = {attrFeature.FeatureClass.ID},
                                    F_CLASS_ID_GEOM = {geomFeature.FeatureClass.ID}, FID_ATTR = {attrFeature.FID}
                                    WHERE FID_ATTR = {attrFeature.FID}");
            }
            else
            {
                // insert
                cmd = FormattableString.Invariant($@"INSERT INTO {genPresentation} (LENGTH, F_CLASS_ID_ATTR, F_CLASS_ID_GEOM, FID_ATTR)
                                            VALUES ({newGeom.Item2}, {attrFeature.FeatureClass.ID}, {geomFeature.FeatureClass.ID}, {attrFeature.FID})");
            }

            return cmd;
        }

        /// <summary>
        /// If generalize from worldview then use the geom and return length.
        /// Else ask the user for a lineString via drawing and return length.
        /// </summary>
        /// <param name="geom">The geom of the source attrFeature.</param>
        /// <returns>The new geometry and the length</returns>
        private Tuple<Geometry, double> GetNewLineGeom(Geometry geom)
        {
            double length;
            if (useGeomFromWorldView)
            {
                // Source mode copies the geometry unchanged and takes its length. For example, a
                // line from (0,0) to (3,4) is stored with LENGTH 5. The cast throws if the
                // geometry is not a LineString.
                length = ((LineString)geom).Length;
                return new Tuple<Geometry, double>(geom, length);
            }

            var lineStringOptions = new MapPromptLineStringOptions(Resources.MapDigitizeLineString);
            var lineStringResult = doc.Map.GetLineString(lineStringOptions);
            // A null LineString means the user cancelled drawing; the caller reports it and moves
            // on to the next feature.
            if (lineStringResult.LineString is null)
            {
                return null;
            }

            // In drawing mode LENGTH is measured on the drawn line, not on the source feature.
            return new Tuple<Geometry, double>(lineStringResult.LineString, lineStringResult.LineString.Length);
        }

        /// <summary>
        /// Gets a geometry as WorldView geometry or as drawn geometry and generalizes it.
        /// Creates a sql command to insert a new generalized feature with geometry to the target featureclass or update an existing generalization.
        /// Executes the sql command.
        /// </summary>
        /// <param name="type">The FeatureClassType of the Features.</param>
        /// <param name="features">List of Feature.</param>
        /// <param name="genPresentation">The target GeneralizationPresentation.</param>
        /// <param name="highlightFeature">Flag to indicate if features should be highlighted.</param>
        /// <returns>Non empty string if something goes wrong.</returns>
        private IEnumerable<string> GeneralizePoints(FeatureClassType type, IEnumerable<Feature> features, string genPresentation, bool highlightFeature)
        {
            if (type == FeatureClassType.Point)
            {
                if (string.IsNullOrEmpty(genPresentation))
                {
                    yield break;
                }

                foreach (var feature in features)
                {
                    if (highlightFeature)
                    {
                        HighlightFeature(feature.FID);
                    }

                    var newPoint = GetNewPointGeom(feature.Geometry);

                    if (newPoint is null)
                    {
                        yield return string.Format(Resources.norlavan20014msg, feature.FID);
                        continue;
                    }

                    ExecuteQuery(GetSqlPointCommand(genPresentation, feature, feature));
                    UpdateGeom(feature, genPresentation, newPoint);
                    yield return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets a geometry as WorldView geometry or as drawn geometry and generalizes it.
        /// Creates a sql command to insert a new generalized feature with geometry to the target featureclass or update an existing generalization.
        /// Executes the sql command.
        /// </summary>
        /// <param name="type">The FeatureClassType of the Features.</param>
        /// <param name="features">List of UtilityFeature.</param>
        /// <param name="genPresentation">The target GeneralizationPresentation.</param>
        /// <param name="highlightFeature">Flag to indicate if features should be highlighted.</param>
        /// <returns>Non empty string if something goes wrong.</returns>
        private IEnumerable<string> GeneralizePoints(FeatureClassType type, IEnumerable<UtilityFeature> features, string genPresentation, bool highlightFeature)
        {
            if (type == FeatureClassType.Point)
            {
                if (string.IsNullOrEmpty(genPresentation))
                {
                    yield break;
                }

                foreach (var feature in features)
                {
                    if (highlightFeature)
                    {
                        HighlightFeature(feature.GeomFeature.FID);
                    }

                    var newPoint = GetNewPointGeom(feature.GeomFeature.Geometry);

                    if (newPoint is null)
                    {
                        yield return string.Format(Resources.norlavan20014msg, feature.AttrFeature.FID);
                        continue;
                    }

                    ExecuteQuery(GetSqlPointCommand(genPresentation, feature.GeomFeature, feature.AttrFeature));
                    UpdateGeom(feature.AttrFeature, genPresentation, newPoint);
                    yield return string.Empty;
                }
            }
        }

        /// <summary>
        /// Creates the sql command based on the command for update by FID_ATTR or insert and inserting the geometry fid's.
        /// </summary>
        /// <param name="genPresentation">The target GeneralizationPresentation.</param>
        /// <param name="geomFeature">The geometry source feature.</param>
        /// <param name="attrFeature">The attribute source feature.</param>
        /// <returns>The sql command as string.</returns>
        private string GetSqlPointCommand(string genPresentation, Feature geomFeature, Feature attrFeature)
        {
            var targetFeatureClass = doc.Connection.FeatureClasses.Get(genPresentation);
            string cmd;
            // Orientation is read from the geometry source feature and copied as is, including
            // when the user draws a new point.
            var orientation = geomFeature.Attributes.Get("ORIENTATION").ValueDouble;
            if (targetFeatureClass.GetFeatures().Any(item => item.Attributes.Get("FID_ATTR").ValueLong == attrFeature.FID))
            {
                // update
                cmd = FormattableString.Invariant($@"UPDATE {genPresentation} SET ORIENTATION = {orientation},
                                    F_CLASS_ID_ATTR = {attrFeature.FeatureClass.ID},
                                    FID_ATTR = {attrFeature.FID}
                                    WHERE FID_ATTR = {attrFeature.FID}");
            }
            else
            {
                // insert
                cmd = FormattableString.Invariant($@"INSERT INTO {genPresentation} (ORIENTATION, F_CLASS_ID_ATTR, FID_ATTR)
                                   VALUES ({orientation}, {attrFeature.FeatureClass.ID}, {attrFeature.FID})");
            }

            return cmd;
        }

        /// <summary>
        /// If generalize from worldview then use the geom.
        /// Else ask the user for a point via drawing.
        /// </summary>
        /// <param name="geom">The geom of the source attrFeature.</param>
        /// <returns>A point.</returns>
        private Geometry GetNewPointGeom(Geometry geom)
        {
            if (useGeomFromWorldView)
            {
                return geom;
            }

            var newPoint = doc.Map.GetPoint(Resources.MapDigitizePoint);
            if (newPoint is null)
            {
                return null;
            }

            return newPoint;
        }

        /// <summary>
        /// Gets a geometry as WorldView geometry or as drawn geometry and generalizes it.
        /// Creates a sql command to insert a new generalized feature with geometry to the target featureclass or update an existing generalization.
        /// Executes the sql command.
        /// </summary>
        /// <param name="type">The FeatureClassType of the Features.</param>
        /// <param name="features">List of Feature.</param>
        /// <param name="genPresentation">The target GeneralizationPresentation.</param>
        /// <param name="highlightFeature">Flag to indicate if features should be highlighted.</param>
        /// <returns>Non empty string if something goes wrong.</returns>
        private IEnumerable<string> GeneralizePolygons(FeatureClassType type, IEnumerable<Feature> features, string genPresentation, bool highlightFeature)
        {
            if (type == FeatureClassType.Polygon)
            {
                if (string.IsNullOrEmpty(genPresentation))
                {
                    yield break;
                }

                foreach (var feature in features)
                {
                    if (highlightFeature)
                    {
                        HighlightFeature(feature.FID);
                    }

                    var newPolygon = GetNewPolygonGeom(feature.Geometry);

                    if (newPolygon is null)
                    {
                        yield return string.Format(Resources.norlavan20014msg, feature.FID);
                        continue;
                    }

                    ExecuteQuery(GetSqlPolygonCommand(genPresentation, feature, feature));
                    UpdateGeom(feature, genPresentation, newPolygon);
                    yield return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets a geometry as WorldView geometry or as drawn geometry and generalizes it.
        /// Creates a sql command to insert a new generalized feature with geometry to the target featureclass or update an existing generalization.
        /// Executes the sql command.
        /// </summary>
        /// <param name="type">The FeatureClassType of the Features.</param>
        /// <param name="features">List of UtilityFeature.</param>
        /// <param name="genPresentation">The target GeneralizationPresentation.</param>
        /// <param name="highlightFeature">Flag to indicate if features should be highlighted.</param>
        /// <returns>Non empty string if something goes wrong.</returns>
        private IEnumerable<string> GeneralizePolygons(FeatureClassType type, IEnumerable<UtilityFeature> features, string genPresentation, bool highlightFeature)
        {
            if (type == FeatureClassType.Polygon)
            {
                if (string.IsNullOrEmpty(genPresentation))
                {
                    yield break;
                }

                foreach (var feature in features)
                {
                    if (highlightFeature)
                    {
                        HighlightFeature(feature.GeomFeature.FID);
                    }

                    var newPolygon = GetNewPolygonGeom(feature.GeomFeature.Geometry);

                    if (newPolygon is null)
                    {
                        yield return string.Format(Resources.norlavan20014msg, feature.AttrFeature.FID);
                        continue;
                    }

                    ExecuteQuery(GetSqlPolygonCommand(genPresentation, feature.GeomFeature, feature.AttrFeature));
                    UpdateGeom(feature.AttrFeature, genPresentation, newPolygon);
                    yield return string.Empty;
                }
            }
        }

        /// <summary>
        /// Creates the sql command based on the command for update by FID_ATTR or insert and inserting the geometry fid's.
        /// </summary>
        /// <param name="genPresentation">The target GeneralizationPresentation.</param>
        /// <param name="geomFeature">The geometry source feature.</param>
        /// <param name="attrFeature">The attribute source feature.</param>
        /// <returns>The sql command as string.</returns>
        private string GetSqlPolygonCommand(string genPresentation, Feature geomFeature, Feature attrFeature)
        {
            var targetFeatureClass = doc.Connection.FeatureClasses.Get(genPresentation);
            string cmd;
            // AREA is copied from the source attribute and not recomputed, so a drawn polygon
            // keeps the source feature's area value.
            var area = geomFeature.Attributes.Get("AREA").ValueDouble;
            if (targetFeatureClass.GetFeatures().Any(item => item.Attributes.Get("FID_ATTR").ValueLong == attrFeature.FID))
            {
                // update
                cmd = FormattableString.Invariant($@"UPDATE {genPresentation} SET AREA = {area},
                                    F_CLASS_ID_ATTR = {attrFeature.FeatureClass.ID},
                                    FID_ATTR = {attrFeature.FID}
                                    WHERE FID_ATTR = {attrFeature.FID}");
            }
            else
            {
                // insert
                cmd = FormattableString.Invariant($@"INSERT INTO {genPresentation} (AREA, F_CLASS_ID_ATTR, FID_ATTR)
                                   VALUES ({area}, {attrFeature.FeatureClass.ID}, {attrFeature.FID})");
            }

            return cmd;
        }

        /// <summary>
        /// If generalize from worldview then use the geom.
        /// Else ask the user for a polygon via drawing.
        /// </summary>
        /// <param name="geom">The geom of the source attrFeature.</param>
        /// <returns>A polygon.</returns>
        private Geometry GetNewPolygonGeom(Geometry geom)
        {
            if (useGeomFromWorldView)
            {
                return geom;
            }

            var newPolygon = doc.Map.GetPolygon(Resources.MapDigitizePoint);
            if (newPolygon is null)
            {
                return null;
            }

            return newPolygon;
        }

        /// <summary>
        /// Executes the incoming sql command.
        /// </summary>
        /// <param name="cmd">The sql command to execute.</param>
        private void ExecuteQuery(string cmd)
        {
            // The command is disposed right after execution; each feature's write runs as its own
            // statement.
            using var command = new Command(cmd, (Connection)doc.Connection);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Updates the geometry of the incoming AttrFeature with the generalized geometry.
        /// </summary>
        /// <param name="attrFeature">The attrFeature to update.</param>
        /// <param name="genPresentation">The name of FeatureClass the feature belongs to.</param>
        /// <param name="newGeom">The new generalized Geometry.</param>
        private void UpdateGeom(Feature attrFeature, string genPresentation, Geometry newGeom)
        {
            doc.Connection.LoadMetaTables(false);
            FeatureClass targetFeatureClass = doc.Connection.FeatureClasses.Get(genPresentation);
            // Only the first row with this FID_ATTR gets the geometry, while the SQL update
            // affects every matching row. If no row is found, nothing happens and no error is
            // reported.
            var newAttrFeature = targetFeatureClass.GetFeatures().FirstOrDefault(item => item.Attributes.Get("FID_ATTR").ValueLong == attrFeature.FID);
            if (newAttrFeature is not null)
            {
                newAttrFeature.Geometry = newGeom;
                // UpdateFeature takes the feature by ref, so newAttrFeature may refer to a
                // different instance afterwards.
                targetFeatureClass.UpdateFeature(ref newAttrFeature);
            }
        }

        /// <summary>
        /// Highlights a single feature.
        /// </summary>
        /// <param name="fid">The feature id of the feature to highlight.</param>
        private void HighlightFeature(long fid)
        {
            FeatureList highlightFeature = new FeatureList(doc.Connection, new long[] { fid }, true);
            // HighlightModes.Set replaces the previous highlight, so only the current feature or
            // group is marked.
            doc.Map.HighlightFeatures(highlightFeature, HighlightModes.Set, true);
        }

        /// <summary>
        /// Highlights all features from fids.
        /// </summary>
        /// <param name="fids">The feature ids of the feature to highlight.</param>
        private void HighlightFeature(long[] fids)
        {
            FeatureList highlightFeature = new FeatureList(doc.Connection, fids, true);
            doc.Map.HighlightFeatures(highlightFeature, HighlightModes.Set, true);
        }

        /// <summary>
        /// Concats multiple lines to one line.
        /// </summary>
        /// <param name="geomList">List of geoms to concat.</param>
        /// <returns>Polyline in one geometry.</returns>
        private Geometry ConcatLines(IEnumerable<Geometry> geomList)
        {
            var lineStrings = new List<Line2D>();
            Line2D firstLine = null;
            var isFirst = true;

            foreach (var item in geomList)
            {
                if (item is LineString ls)
                {
                    // The first LineString becomes the base line and every later one is appended
                    // to it. Order therefore follows the order of the geometry features returned
                    // above.
                    if (isFirst)
                    {
                        firstLine = ls.ToLine2D();
                        isFirst = false;
                    }
                    else
                    {
                        lineStrings.Add(ls.ToLine2D());
                    }
                }
                else
                {
                    // Non-line geometries are logged and skipped; the remaining lines are still
                    // joined.
                    logger.Warn("Falsche Geometrie für Polylinie gefunden.");
                }
            }

            // Null when no LineString was found at all, for example for an empty list.
            if (firstLine is null)
            {
                return null;
            }

            var resultLineString = firstLine.GetConcatenatedWith(lineStrings, true);
            try
            {
                // A failure to build the joined geometry is turned into null, which the caller
                // reports as a concatenation error for that attribute feature.
                return resultLineString.BuildGeometry();
            }
            catch
            {
                return null;
            }
        }
        #endregion
    }
}
