/*
 * Import step that copies the features of each selected feature class from the source connection
 * to the target connection, in FeatureClassInfo.Order. It first builds the source-to-target
 * feature class ID map that attribute setters use. For each source feature it picks a target
 * feature, either an existing one matched by OID or a new one, and fills its attributes. It then
 * queues the feature by write type and flushes full queues in bulk. Every flush records the
 * source-to-target FIDs in importData, which relation attributes later use for translation. A
 * failed bulk write falls back to writing one by one and marks the class result as Error.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.Data.Tools.Core.Data;
using BELDERIX.IM.Data.Tools.Core.Database;
using BELDERIX.IM.Data.Tools.Core.Logging;
using BELDERIX.IM.Data.Tools.Core.Process;
using BELDERIX.IM.Data.Tools.Import.Data;

namespace BELDERIX.IM.Data.Tools.Import.ImportSteps
{
    /// <summary>
    /// step imports feature values
    ///
    /// values are set by using their names
    ///
    /// special values:
    ///    a) relative paths | starts with "!" | GB supportfiles path will be added
    ///    b) relations | name is "rel" or prefixed with "rel_" | old fid will be changed by new fid
    ///    c) featureclasses | name is "fcid" or prefixed with "fc_" | old value "<old featureclass Id>" new value "<new featureclass Id>"
    /// </summary>
    [SuppressMessage("Major Code Smell", "S4136:Method overloads should be grouped together", Justification = "<Ausstehend>")]
    [SuppressMessage("Major Code Smell", "S3604:Member initializer values should not be redundant", Justification = "<Ausstehend>")]
    internal class StepFeaturesWrite : IImportStep
    {
        public string Name { get => Properties.Resources.StepFeaturesWriteName; }

        public bool Mandatory { get; }

        /// <summary>
        /// The step runs for every import; the per-class settings are checked inside
        /// WriteFeatureClass.
        /// </summary>
        public bool Condition(ImportData importData)
        {
            return true;
        }

        /// <summary>
        /// write featurereferences and relations
        /// copy attributes by value or relations
        /// </summary>
        /// <param name="importData"></param>
        /// <returns></returns>
        public async Task<ResultStatus> RunAsync(ImportData importData)
        {
            // Per-class results are merged into this value, so one failing class is carried
            // through to the end.
            ResultStatus result = ResultStatus.Success;

            //display
            importData.ProgressData.Maximum = importData.ImportFeatureClasses.Count +
                importData.ImportFeatureClasses.Where(fc => fc.Value.ImportAttributes.Values.Any(attr => attr.AnyCircularRelation)).Count()
                + 1; //1 for write all pending relation of featureclasses
            // Built before any class is written, because AttributeHelper.SetFeatureClassIdValue
            // looks class IDs up in this map.
            importData.FeatureClassIdMapping = GetFeatureClassIdMapping(importData);
            // Classes are written one after another in Order. Each is run on the thread pool and
            // awaited before the next begins.
            foreach (var importFeatureClass in importData.ImportFeatureClasses.Values.OrderBy(fc => fc.Order))
            {
                importData.Logger.WriteDebug(string.Format(Properties.Resources.FeatureClassWrite, importFeatureClass.Name));
                importData.ProgressData.TaskStepName = importFeatureClass.Name;
                result = result.Merge(await Task.Run(() => WriteFeatureClass(importFeatureClass, importData)).ConfigureAwait(false));
                //reset feature counter for each featureclass
                importData.ProgressData.ResetCounters();
                // This method advances the progress bar one step per class. The rest of the
                // Maximum set above is left for other progress steps.
                importData.ProgressData.PerformStep();
            }
            return result;
        }

        /// <summary>
        /// Returns Success without writing anything when the class has no OID and features without
        /// an OID are not to be imported. Otherwise every feature is routed into a New or Existing
        /// queue. Each queue is flushed when full, and after the loop New is flushed before
        /// Existing.
        /// </summary>
        private ResultStatus WriteFeatureClass(FeatureClassInfo featureClassInfo, ImportData importData)
        {
            FeatureClass sourceFeatureClass = importData.SourceConnection.FeatureClasses[featureClassInfo.Name];
            FeatureClass targetFeatureClass = importData.TargetConnection.FeatureClasses[featureClassInfo.Name];
            long sourceFeatureCount = sourceFeatureClass.GetFeatureCount();
            // Example: 2 source features against 9000 target features gives 10000 > 9000, so the
            // flag is true. Against 20000 target features it is false. The flag only configures
            // the OID controller.
            bool tooMuchExisting = (sourceFeatureCount * 5000) > targetFeatureClass.GetFeatureCount();
            FeatureOidController oidController = new FeatureOidController(targetFeatureClass, importData.Logger, tooMuchExisting);
            // Without an OID field every source feature gets an empty OID, so each one becomes a
            // new target feature.
            bool objectIdSyncRequested = featureClassInfo.HasOid;
            bool success = true;
            Dictionary<WriteType, int> writtenFeaturesCount = new()
            {
                { WriteType.New, 0 },
                { WriteType.Existing, 0 }
            };

            // Separate queues for new and existing features, each flushed when it reaches
            // ImportGroupSize.
            Dictionary<WriteType, FeatureQueue> queues = new()
            {
                { WriteType.New, new FeatureQueue(importData.Settings.ImportGroupSize) },
                { WriteType.Existing, new FeatureQueue(importData.Settings.ImportGroupSize) }
            };

            //if no object id sync, check if there are feature without object id
            if (!objectIdSyncRequested && !importData.Settings.ImportFeaturesWithoutOid)
            {
                // Nothing could be written here, because every feature would lack an OID and be
                // skipped.
                return ResultStatus.Success;
            }

            //set max features for featureclass progress
            importData.ProgressData.MaxFeatureCounter = (int)sourceFeatureCount;

            //update all attribute setters related to import settings
            UpdateAttributeSetters(featureClassInfo, importData);

            IEnumerable<Feature> features = sourceFeatureClass.GetFeatures();
            foreach (Feature sourceFeature in features)
            {
                // An empty OID takes the creation branch in GetTargetFeature.
                string oid = objectIdSyncRequested ? sourceFeature.GetOID() : string.Empty;

                //ignore feature without oid
                if (string.IsNullOrEmpty(oid) && !importData.Settings.ImportFeaturesWithoutOid)
                {
                    importData.Logger.WriteDebug(string.Format(Properties.Resources.FeatureWriteNoOidIgnore, featureClassInfo.Name, sourceFeature.FID));
                    continue;
                }

                (Feature targetFeature, WriteType writeType) = GetTargetFeature(featureClassInfo, oid, targetFeatureClass, oidController, importData.Logger);

                // A null target means the OID controller reported the OID as not unique, so this
                // source feature is skipped and logged as an error.
                if (targetFeature == null)
                {
                    importData.Logger.WriteError(string.Format(Properties.Resources.FeatureWriteErrorDublicatedOid, featureClassInfo.Name, sourceFeature.GetOID()));
                    continue;
                }

                // Attributes are filled before the feature is queued, so the bulk write stores
                // complete features.
                SetAttributeValues(featureClassInfo, sourceFeature, targetFeature, oid, importData, writeType);

                // The source FID travels with the target feature so the flush can record the
                // source-to-target FID pair.
                AddToQueue(targetFeature, sourceFeature.FID, queues[writeType]);

                //write only one feature a step
                importData.ProgressData.FeatureCounterSetStep();

                // Only the queue that just grew is checked, so the two queues flush independently.
                if (queues[writeType].IsFull())
                {
                    var queueResult = WriteFeatures(queues, writeType, targetFeatureClass, importData);
                    success &= queueResult.Success;
                    writtenFeaturesCount[writeType] += queueResult.Data;
                }
            }

            // Flush what is left in both queues after the last feature. Any failure turns the
            // class result into Error.
            var result = WriteFeatures(queues, WriteType.New, targetFeatureClass, importData);
            success &= result.Success;
            writtenFeaturesCount[WriteType.New] += result.Data;

            result = WriteFeatures(queues, WriteType.Existing, targetFeatureClass, importData);
            success &= result.Success;
            writtenFeaturesCount[WriteType.Existing] += result.Data;

            importData.Logger.WriteInfo(string.Format(Properties.Resources.FeatureClassWriteResult, featureClassInfo.Name, writtenFeaturesCount[WriteType.New], writtenFeaturesCount[WriteType.Existing]));

            if (!success)
            {
                return ResultStatus.Error;
            }

            return ResultStatus.Success;
        }

        /// <summary>
        /// Must run before the feature loop, since each setter is chosen from the current import
        /// settings.
        /// </summary>
        private void UpdateAttributeSetters(FeatureClassInfo featureClassInfo, ImportData importData)
        {
            foreach (AttributeInfo attributeInfo in featureClassInfo.ImportAttributes.Values)
            {
                attributeInfo.UpdateValueSetter(importData.Settings);
            }
        }

        /// <summary>
        /// Writes one queue and returns whether the bulk write succeeded together with the number
        /// of IDs it returned. An empty queue gives (true, 0) without touching the database.
        /// </summary>
        private Result<int> WriteFeatures(Dictionary<WriteType, FeatureQueue> queues, WriteType writeType, FeatureClass targetFeatureClass, ImportData importData)
        {
            if (queues[writeType].Features.Count == 0)
            {
                return new Result<int>(true, 0);
            }
            bool success = true;

            // A null result signals that the bulk write failed.
            Dictionary<long, long> ids = FeatureHelper.WriteFeaturesBulk(queues[writeType].Features, targetFeatureClass, writeType, importData.Logger);
            // The one-by-one fallback still writes the features, but success is set to false, so
            // the class reports Error.
            if (ids == null)
            {
                importData.Logger.WriteError(string.Format(Properties.Resources.FeatureWriteBulkErrorDoOneByOne, targetFeatureClass.Name, queues[writeType].Features.Count));
                ids = FeatureHelper.WriteFeaturesOnByOne(queues[writeType].Features, targetFeatureClass, writeType, importData.Logger);
                success = false;
            }
            // Recording the FID pairs here lets AttributeHelper.SetRelationValue translate
            // references to these features in later rows and classes.
            importData.AddImportedFeatures(ids);
            // Called after the new IDs are recorded, so the pending relation updates it moves can
            // find them.
            importData.MovePendingRelationUpdatesAsFeature(writeType);
            // Cleared only after the IDs are recorded, so the queued features are not written
            // twice.
            queues[writeType].Clear();

            // Runs only when a transaction exists.
            importData.Transaction?.CommitOnlyFilebased();
            return new Result<int>(success, ids.Count);
        }

        private void AddToQueue(Feature targetFeature, long sourceFid, FeatureQueue queue)
        {
            queue.AddFeature(targetFeature, sourceFid);
        }

        /// <summary>
        /// Non-null source values always go through the attribute's setter. A null source value is
        /// copied only onto an existing feature, only when IgnoreNullValues is off, and only into a
        /// nullable target attribute. In every other null case the target keeps its current or
        /// default value.
        /// </summary>
        private void SetAttributeValues(FeatureClassInfo featureClassInfo, Feature sourceFeature, Feature targetFeature, string oid, ImportData importData, WriteType writeType)
        {
            foreach (AttributeInfo attributeInfo in featureClassInfo.ImportAttributes.Values)
            {
                if (sourceFeature.Attributes[attributeInfo.Name].IsDBNull)
                {
                    // New features never receive explicit nulls, since their attributes start
                    // empty anyway.
                    if (importData.Settings.IgnoreNullValues == false && writeType == WriteType.Existing)
                    {
                        //special case: attribute can not be null but should to
                        if (targetFeature.Attributes[attributeInfo.Name].Nullable)
                        {
                            attributeInfo.SetValue(sourceFeature, targetFeature, oid, importData, writeType);
                        }
                        else
                        {
                            importData.Logger.WriteDebug(string.Format(Properties.Resources.AttributeSetNotNullableError, sourceFeature.FeatureClass.Name, attributeInfo.Name, oid));
                        }
                        continue;
                    }
                    else
                    {
                        // Reached for new features, or when nulls are set to be ignored.
                        importData.Logger.WriteDebug(string.Format(Properties.Resources.AttributeSetIgnoreNull, sourceFeature.FeatureClass.Name, attributeInfo.Name, oid));
                        continue;
                    }
                }
                attributeInfo.SetValue(sourceFeature, targetFeature, oid, importData, writeType);
            }
        }

        /// <summary>
        /// Decides the target feature and its queue. An empty OID, or one the controller does not
        /// know, creates a new feature. An OID the controller resolves to a stored feature reuses
        /// that feature as Existing. A feature that is not marked existing yields null.
        /// </summary>
        private (Feature, WriteType) GetTargetFeature(FeatureClassInfo featureClassInfo, string oid, FeatureClass targetFeatureClass, FeatureOidController oidController, Logger logger)
        {
            if (string.IsNullOrEmpty(oid))
            {
                logger.WriteDebug(string.Format(Properties.Resources.FeatureWriteCreateObject, featureClassInfo.Name, string.Empty));
                return (targetFeatureClass.CreateFeature(), WriteType.New);
            }

            //feature with oid
            (Feature feature, bool isExisting) = oidController.GetFeature(oid);
            if (feature != null)
            {
                // The controller returned a feature that is not an existing one for this OID. The
                // caller treats the null as a duplicate and ignores the write type that comes with
                // it.
                if (!isExisting)
                {
                    //object id is not unique
                    return (null, WriteType.Existing);
                }

                //use existing feature
                logger.WriteDebug(string.Format(Properties.Resources.FeatureWriteLoadingObject, featureClassInfo.Name, oid, feature.FID));
                // The loaded target feature is updated in place and later goes into the Existing
                // queue.
                return (feature, WriteType.Existing);
            }

            //create new feature
            logger.WriteDebug(string.Format(Properties.Resources.FeatureWriteCreateObject, featureClassInfo.Name, oid));
            // The OID is not found in the target, so a new feature is created.
            return (targetFeatureClass.CreateFeature(), WriteType.New);
        }

        /// <summary>
        /// Maps each imported class's source ID to the ID of the class with the same name in the
        /// target. Dictionary.Add throws if two names share a source ID.
        /// </summary>
        private Dictionary<long, long> GetFeatureClassIdMapping(ImportData importData)
        {
            Dictionary<long, long> featureClasses = new();
            foreach (string fcName in importData.ImportFeatureClasses.Keys)
            {
                featureClasses.Add(importData.SourceConnection.FeatureClasses[fcName].ID, importData.TargetConnection.FeatureClasses[fcName].ID);
            }
            return featureClasses;
        }
    }
}
