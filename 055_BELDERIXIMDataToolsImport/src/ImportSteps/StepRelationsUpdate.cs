/*
 * Fills in relation attributes on target features once the related source features are known,
 * reading `ImportData.PendingRelationUpdates` as feature class name → target FID → (source FID,
 * attribute names). For each class, `RunAsync` runs `ProcessPendingRelationUpdates` on a worker
 * thread. That method loads the target features and the referenced source features of the same
 * class name, then sets each listed attribute. Changed features are buffered in a `FeatureQueue`
 * and written in groups by `WriteFeatures`, which commits file-based transactions after each
 * successful batch. Any failed batch makes the step return `Error`.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.Data.Tools.Core.Data;
using BELDERIX.IM.Data.Tools.Core.Database;
using BELDERIX.IM.Data.Tools.Core.Logging;
using BELDERIX.IM.Data.Tools.Import.Data;
using BELDERIX.IM.Data.Tools.Import.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BELDERIX.IM.Data.Tools.Import.ImportSteps
{
    internal class StepRelationsUpdate : IImportStep
    {
        public string Name => Resources.StepRelationsUpdateName;

        public bool Mandatory { get; }

        public bool Condition(ImportData importData)
        {
            return true;
        }

        public async System.Threading.Tasks.Task<ResultStatus> RunAsync(ImportData importData)
        {
            bool result = true;

            // Only the log message differs here; with no pending entries the loop below does
            // nothing and the step succeeds.
            if (importData.PendingRelationUpdates.Any())
            {
                importData.Logger.WriteInfo(Resources.RelationsUpdate);
            }
            else
            {
                importData.Logger.WriteInfo(Resources.RelationsUpdateNone);
            }

            foreach (KeyValuePair<string, Dictionary<long, (long, List<string>)>> featureClassToUpdate in importData.PendingRelationUpdates)
            {
                importData.ProgressData.TaskStepName = featureClassToUpdate.Key;

                // `&=` on `bool` does not short-circuit, so every feature class is still processed
                // after an earlier one has failed, and the overall result stays false once any
                // class returns false.
                bool relationsUpdateResult = result;
                relationsUpdateResult &= await System.Threading.Tasks.Task.Run(() => ProcessPendingRelationUpdates(importData, featureClassToUpdate.Key, featureClassToUpdate.Value)).ConfigureAwait(false);
                result = relationsUpdateResult;

                ((IStatusDisplay)importData.ProgressData).PerformStep();
            }

            return result ? ResultStatus.Success : ResultStatus.Error;
        }

        /// <summary>
        /// Returns false if any batch had to fall back to one-by-one writing. Missing source
        /// features are handled by a warning, not by failure.
        /// </summary>
        private bool ProcessPendingRelationUpdates(ImportData importData, string featureClassName, Dictionary<long, (long, List<string>)> featuresToUpdate)
        {
            importData.ProgressData.MaxFeatureCounter = featuresToUpdate.Count;

            FeatureClass featureClass = importData.TargetConnection.FeatureClasses[featureClassName];
            FeatureList featuresTarget = featureClass.GetFeatures(false, featuresToUpdate.Keys);
            // `Distinct` requests each source FID once, because several target features may point
            // at the same source feature. The dictionary then gives O(1) lookup by FID.
            Dictionary<long, Feature> relationFeaturesSource = importData.SourceConnection.FeatureClasses[featureClassName].GetFeatures(false, featuresToUpdate.Values.Select(elem => elem.Item1).Distinct()).ToDictionary(elem => elem.FID, elem => elem);

            FeatureQueue queue = new FeatureQueue(importData.Settings.ImportGroupSize);

            bool result = true;
            // `HasOID` is checked once per class. The OID is only used as text in warnings and
            // relation setting, and is empty when the class has none.
            bool hasOID = featureClass.HasOID();
            foreach (Feature featureTarget in featuresTarget)
            {
                string newOID = hasOID ? featureTarget.GetOID() : string.Empty;

                long fid = featureTarget.FID;
                // The target FID must be a key of `featuresToUpdate`, otherwise the indexer
                // throws. A source FID that was not returned leaves `relationFeatureSource` null.
                if (!relationFeaturesSource.TryGetValue(featuresToUpdate[fid].Item1, out Feature relationFeatureSource))
                {
                    relationFeatureSource = null;
                }

                foreach (string attributeName in featuresToUpdate[fid].Item2)
                {
                    if (relationFeatureSource == null)
                    {
                        // With `IgnoreInvalidRelationValues` the attribute is left untouched.
                        // Otherwise the raw source FID is stored as the value, and a warning is
                        // logged either way.
                        if (importData.Settings.IgnoreInvalidRelationValues)
                        {
                            importData.Logger.WriteWarning(string.Format(Resources.AttributeSetNoParentIgnore, featureClassName, attributeName, newOID));
                        }
                        else
                        {
                            featureTarget.Attributes[attributeName].Value = featuresToUpdate[fid].Item1;
                            importData.Logger.WriteWarning(string.Format(Resources.AttributeSetNoParent, featureClassName, attributeName, newOID));
                        }
                    }
                    else
                    {
                        AttributeHelper.SetRelationValue(relationFeatureSource, featureTarget, newOID, importData, attributeName);
                    }
                }

                // Features with an empty attribute list are not queued and so are never written
                // back.
                if (featuresToUpdate[fid].Item2.Count > 0)
                {
                    queue.AddFeature(featureTarget, featureTarget.FID);
                }

                // For example, if the queue fills at 100 features, 250 changed features are
                // written as 100, 100 and a final 50 in the flush after the loop.
                if (queue.IsFull())
                {
                    result &= WriteFeatures(queue, featureClass, importData);
                }

                importData.ProgressData.FeatureCounterSetStep();
            }

            importData.ProgressData.ResetCounters();

            result &= WriteFeatures(queue, featureClass, importData);

            return result;
        }

        private bool WriteFeatures(FeatureQueue queue, FeatureClass featureClass, ImportData importData)
        {
            if (queue.Features.Count == 0)
            {
                return true;
            }

            // A null result from the bulk write is taken as failure. The same batch is then
            // retried feature by feature, but the batch still counts as failed.
            if (FeatureHelper.WriteFeaturesBulk(queue.Features, featureClass, WriteType.UpdateTX, importData.Logger) == null)
            {
                FeatureHelper.WriteFeaturesOnByOne(queue.Features, featureClass, WriteType.UpdateTX, importData.Logger);

                queue.Clear();

                return false;
            }

            // The queue is cleared in both branches so a failed batch is not written again by the
            // next flush.
            queue.Clear();

            importData.Transaction?.CommitOnlyFilebased();

            return true;
        }
    }
}
