/*
 * Exports MAP features into AutoCAD layers. InitStyleControllers prepares block, line, multiline
 * and text style controllers from the template drawing. Convert then walks one layer rule's
 * feature classes, loads their features, optionally filtered by a where clause, and passes them to
 * ConvertObjectToLayer. That method writes each class inside one AutoCAD transaction and routes
 * every feature, by its geometry class type, to the line, point, polygon or label converter.
 * Object data is attached afterwards when requested. The controllers and the geometry dimension
 * are instance state shared by these steps, so InitStyleControllers must succeed before Convert
 * runs.
 */
using Autodesk.Map.IM.Data;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Entities;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.DWG.Export.Common.Config;
using BELDERIX.IM.DWG.Export.PlugIn.Extensions;
using BELDERIX.IM.DWG.Export.PlugIn.Helper;
using BELDERIX.IM.DWG.Export.PlugIn.StyleController;
using ACs = Autodesk.AutoCAD.DatabaseServices;
using Resources = BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.DWG.Export.PlugIn.MapToAcad
{
    /// <summary>
    /// Converter that handles import of MAP features as AutoCAD entities depending by feature geometry type.
    /// </summary>
    class MapToAcadConverter
    {
        /// <summary>
        /// Supplies the template path that every style controller validates.
        /// </summary>
        private readonly ExportConvertRule exportConvertRule;
        /// <summary>
        /// These four controllers stay null until InitStyleControllers creates them; they are then
        /// passed to the per-geometry converters.
        /// </summary>
        private BlockStyleController blockStyleController;
        private TextStyleController textStyleController;
        private LineStyleController lineStyleController;
        private MLineStyleController mlineStyleController;
        private ExportDataHelper exportDataHelper;
        /// <summary>
        /// Starts at 2 and is replaced in Convert by the connection's default dimension; the point
        /// and label converters receive it.
        /// </summary>
        private int mapGeomDimension = 2;

        /// <summary>
        /// Converter that handles import of MAP features as AutoCAD entities depending by feature geometry type.
        /// </summary>
        /// <param name="exportConvertRule">Export convert rule.</param>
        /// <param name="exportDataHelper"></param>
        internal MapToAcadConverter(ExportConvertRule exportConvertRule, ExportDataHelper exportDataHelper)
        {
            this.exportConvertRule = exportConvertRule;
            this.exportDataHelper = exportDataHelper;
        }



        /// <summary>
        /// Creates each controller, registers its default style and validates the shared template
        /// path, in the order block, line, multiline, text. The first controller that is not ready
        /// ends the method with false, and the later controllers stay null.
        /// </summary>
        internal bool InitStyleControllers()
        {
            blockStyleController = new BlockStyleController(exportDataHelper.Logger);
            blockStyleController.CreateDefault();
            blockStyleController.SetAndValidateTemplateDrawing(exportConvertRule.TemplatePath);
            if (!blockStyleController.IsReadyForImport())
                return false;

            lineStyleController = new LineStyleController(exportDataHelper.Logger);
            lineStyleController.CreateDefault();
            lineStyleController.SetAndValidateTemplateDrawing(exportConvertRule.TemplatePath);
            if (!lineStyleController.IsReadyForImport())
                return false;

            mlineStyleController = new MLineStyleController(exportDataHelper.Logger);
            mlineStyleController.CreateDefault();
            mlineStyleController.SetAndValidateTemplateDrawing(exportConvertRule.TemplatePath);
            // The multiline controller's validation methods return true unconditionally, so this
            // check never stops initialisation.
            if (!mlineStyleController.IsReadyForImport())
                return false;

            textStyleController = new TextStyleController(exportDataHelper.Logger);
            textStyleController.CreateDefault();
            textStyleController.SetAndValidateTemplateDrawing(exportConvertRule.TemplatePath);
            if (!textStyleController.IsReadyForImport())
                return false;
            return true;

        }
        /// <summary>
        /// Converts features into a database layer and exports data on AutoCAD database.
        /// </summary>
        internal void Convert(LayerRule convertRule)
        {
            TBConnection tbConnection = exportDataHelper.TBConnection;

            // Read on every call, so the dimension follows the current connection rather than the
            // field's initial 2.
            mapGeomDimension = tbConnection.DefaultDimension;

            AcLayer acLayer = new AcLayer(convertRule.LayerName);
            acLayer.Description = convertRule.LayerDescription;
            // A rule without a colour falls back to colour index 250; the layer is created only
            // when it does not exist yet.
            acLayer.SetColor(convertRule.LayerColor ?? 250);
            if (!acLayer.Exists())
                acLayer.Create();
            // Unlocked so the converters can write entities into it; the rule's lock state is
            // applied again at the end.
            acLayer.SetLocked(false);

            foreach (FeatureClassRule featureClassRule in convertRule.FeatureClassRules)
            {
                // The connection yields null for a class name it does not know; that class is
                // logged as an error and skipped without a progress step.
                var featureClass = tbConnection.FeatureClasses[featureClassRule.FeatureClassName];
                if (featureClass == null)
                {
                    exportDataHelper.Logger.WriteError(string.Format(Resources.MapToAcadConverterFcNotFound, convertRule.LayerName, featureClassRule.FeatureClassName));
                    continue;
                }
                // Publishes the rule's job state and the class caption to the export helper before
                // features are loaded.
                exportDataHelper.SetJob(featureClassRule.JobState, featureClass.Caption);

                FeatureList featureList;
                // Only the filtered query is guarded: a failing where clause is logged and the
                // class skipped, while exceptions from the unfiltered GetFeatures call propagate
                // to the caller of Convert.
                if (!string.IsNullOrEmpty(featureClassRule.WhereClause))
                {
                    try
                    {
                        featureList = featureClass.GetFeatures(featureClassRule.WhereClause);
                    }
                    catch (Exception ex)
                    {
                        exportDataHelper.Logger.WriteError(
                            string.Format(Resources.MapToAcadConverterUnableToLoadObjects,
                                acLayer.Name, featureClassRule.FeatureClassName, ex.Message));
                        continue;
                    }
                }
                else
                {
                    featureList = featureClass.GetFeatures();
                }
                // A null or empty result is logged as a warning, not an error, and the class is
                // skipped.
                if (featureList == null || featureList.Count < 1)
                {
                    exportDataHelper.Logger.WriteWarning(
                        string.Format(Resources.MapToAcadConverterNoObjectsFound,
                            acLayer.Name, featureClassRule.FeatureClassName));
                    continue;
                }

                ConvertObjectToLayer(acLayer, featureClassRule, featureList, featureClass, exportDataHelper);

                // Progress advances once per converted feature class; skipped classes do not step
                // it.
                exportDataHelper.ProgressData.PerformStep();
            }
            // A null IsLocked leaves the layer unlocked.
            acLayer.SetLocked(convertRule.IsLocked ?? false);
        }


        /// <summary>
        /// Converts MAP features into a database layer.
        /// </summary>
        /// <param name="acLayer">AutoCAD layer.</param>
        /// <param name="featureClassRule">FeatureClass rule.</param>
        /// <param name="featureClass">FeatureClass.</param>
        /// <param name="features">FeatureList from FeatureClass.</param>
        /// <param name="exportDataHelper">Global import helper</param>
        private void ConvertObjectToLayer(AcLayer acLayer, FeatureClassRule featureClassRule, FeatureList features,
            FeatureClass featureClass, ExportDataHelper exportDataHelper)
        {
            // Maps each created entity id to its source feature so object data can be attached
            // once the transaction has finished; it stays empty when IncludeObjectData is off.
            Dictionary<ACs.ObjectId, Feature> oidToFeatureDict = new Dictionary<ACs.ObjectId, Feature>();

            // All features of one class share this transaction, so a single exception discards
            // every entity created for that class.
            using (ACs.Transaction acTransaction = AcHelper.TM().StartTransaction())
            {
                int exportedCounter = 0;
                try
                {
                    exportDataHelper.ProgressData.TaskStepName = string.Format(Resources.MapToAcadConverterStatusExportGeoms,
                        featureClassRule.FeatureClassName);
                    // Per-feature progress is reset for each class and capped at its feature
                    // count.
                    exportDataHelper.ProgressData.CurrentFeatureCounter = 0;
                    exportDataHelper.ProgressData.MaxFeatureCounter = features.Count;
                    foreach (Feature feature in features)
                    {
                        List<ACs.ObjectId> oids = ConvertFeatureToAcadObject(feature, acLayer, featureClassRule, exportDataHelper, acTransaction);
                        // A feature counts as exported when its converter returns at least one id;
                        // null or an empty list means it produced nothing.
                        if (oids != null && oids.Count > 0)
                        {
                            exportedCounter++;
                            if (exportDataHelper.IncludeObjectData)
                            {
                                foreach (var oid in oids)
                                {
                                    // A hatched polygon yields both a hatch id and an outline id,
                                    // and each is mapped to the same feature.
                                    oidToFeatureDict.Add(oid, feature);
                                }
                            }
                        }

                        // Advances for every feature, whether or not it produced entities.
                        exportDataHelper.ProgressData.FeatureCounterSetStep();
                    }
                    acTransaction.Commit();
                }
                catch (Exception ex)
                {
                    // The exception is logged; rolled-back features are not counted and get no
                    // object data.
                    exportDataHelper.Logger.WriteError(ex.Message);
                    acTransaction.Abort();
                    exportedCounter = 0;
                    oidToFeatureDict.Clear();
                }

                // Object data is attached after the commit, so the ids must refer to committed
                // entities; after an abort no ids remain.
                if (exportDataHelper.IncludeObjectData)
                {
                    ObjectDataHelper.AddObjectData(oidToFeatureDict, featureClass, exportDataHelper.ProgressData, exportDataHelper.Logger);
                }

                string exportCounterMessage = string.Format(Resources.MapToAcadConverterObjectsExported,
                                                acLayer.Name, featureClassRule.FeatureClassName,
                                                exportedCounter, features.Count);
                // Example: with 10 features of which 9 convert, the count message is logged as a
                // warning; when all 10 convert, it is logged as information; after an abort, the
                // count is 0 and it is a warning.
                if (exportedCounter == features.Count)
                    exportDataHelper.Logger.WriteInformation(exportCounterMessage);
                else
                    exportDataHelper.Logger.WriteWarning(exportCounterMessage);
            }
        }

        /// <summary>
        /// Converts given MAP feature into the matching AutoCAD entity depending on the geometry type.
        /// Result is the AutoCAD database id/handle for next processing.
        /// Only the outline geometry is handled. The sub geometry like face or text geoms are ignored.
        /// </summary>
        /// <param name="feature">MAP feature.</param>
        /// <param name="acLayer">AutoCAD layer.</param>
        /// <param name="featureClassRule">Featureclass rule.</param>
        /// <param name="exportDataHelper">Global import helper</param>
        /// <param name="transaction">Current transaction object</param>
        /// <returns>AutoCAD database objects ids/handles.</returns>
        private List<ACs.ObjectId> ConvertFeatureToAcadObject(Feature feature, AcLayer acLayer,
            FeatureClassRule featureClassRule, ExportDataHelper exportDataHelper, ACs.Transaction transaction)
        {
            // Null is returned for every rejected feature, and the caller treats it like an empty
            // result.
            List<ACs.ObjectId> oids =  null;
            var mapGeoms = feature.FindGeoms();
            // The first geometry alone decides the geometry class. Except for lines and
            // annotations, it is also the only geometry converted.
            var mapGeom = mapGeoms.FirstOrDefault();
            if (mapGeom == null)
            {
                exportDataHelper.Logger.WriteWarning(string.Format(Resources.MapToAcadConverterNoGeom,
                    acLayer.Name, featureClassRule.FeatureClassName, feature.FID));
                return oids;
            }

            var mapGeomClass = mapGeom.FeatureClass;
            
            // A non-line feature with two or more geometries is rejected whole. Annotation
            // features fall under this check too, so only Line types pass several geometries on.
            if (mapGeomClass.Type != FeatureClassType.Line && mapGeoms.Count() > 1)
            {
                exportDataHelper.Logger.WriteWarning(string.Format(Resources.MapToAcadConverterToManyGeoms,
                    acLayer.Name, featureClassRule.FeatureClassName, feature.FID));
                return oids;
            }

            // The type of the geometry's own feature class selects the converter, not the type of
            // the exported class.
            switch (mapGeomClass.Type)
            {
                case FeatureClassType.Line:
                case FeatureClassType.Annotation:
                    // The line converter receives all geometries of the feature.
                    oids = LineConverter
                        .ConvertLineToLayer(acLayer, mapGeoms,
                        featureClassRule, transaction, lineStyleController, mlineStyleController, exportDataHelper.Logger);
                    break;
                // Features without geometry go to the point converter together with points.
                case FeatureClassType.NoGeometry:
                case FeatureClassType.Point:
                    oids = PointConverter
                        .ConvertPointToLayer(acLayer, mapGeom, mapGeomClass, featureClassRule, mapGeomDimension, transaction,
                        blockStyleController, exportDataHelper.Logger);
                    break;
                // Network geometries are handled like areas: a hatch when the rule names a hatch
                // style, plus exactly one outline entity.
                case FeatureClassType.Area:
                case FeatureClassType.Network:
                    oids = PolygonConverter.ConvertPolygonToLayer(acLayer, mapGeom, featureClassRule,
                        transaction, lineStyleController, mlineStyleController, exportDataHelper.Logger);
                    break;
                // Labels use the text style controller and the connection's dimension.
                case FeatureClassType.Text:
                    oids = LabelConverter.ConvertLabelToLayer(acLayer, mapGeom, mapGeomClass, featureClassRule, mapGeomDimension,
                        transaction, textStyleController, exportDataHelper.Logger);
                    break;
                // Any other class type logs a warning and leaves oids null.
                default:
                    exportDataHelper.Logger.WriteWarning(string.Format(Resources.MapToAcadConverterNoSupported,
                        acLayer.Name, featureClassRule.FeatureClassName, feature.FID));
                    break;
            }

            return oids;
        }
    }
}
