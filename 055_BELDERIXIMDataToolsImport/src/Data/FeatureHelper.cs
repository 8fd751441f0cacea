/*
 * Writes a batch of features into a target feature class and returns a map from each source FID to
 * the written feature's FID. WriteFeaturesBulk inserts or updates the whole list in one call. If
 * the reported count differs from the list size, or anything in the try throws, it falls back to
 * GetWrittenFeatures. For inserts, that fallback keeps only features whose FIDs now exist in the
 * target and logs the others. WriteFeaturesOnByOne writes each feature separately, logs each
 * failure, and leaves failed items out of its map.
 */
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.Data.Tools.Core.Data;
using BELDERIX.IM.Data.Tools.Core.Database;
using BELDERIX.IM.Data.Tools.Core.Logging;
using BELDERIX.IM.Data.Tools.Import.Properties;

using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.Data.Tools.Import.Data
{
    internal static class FeatureHelper
    {
        internal static Dictionary<long, long> WriteFeaturesBulk(List<(Feature Feature, long SourceFid)> featureItems, FeatureClass targetFeatureClass, WriteType writeType, Logger logger)
        {
            try
            {
                int insertOrUpdateFeatureCount;
                if(writeType == WriteType.New)
                {
                    logger.WriteDebug(string.Format(Resources.FeatureWriteInsertBulk, targetFeatureClass.Name, featureItems.Count));
                    // The returned count is compared with the list size below to detect a partly
                    // failed write.
                    insertOrUpdateFeatureCount = targetFeatureClass.InsertFeatures(featureItems.Select(item => item.Feature));
                }
                else
                {
                    logger.WriteDebug(string.Format(Resources.FeatureWriteUpdateBulk, targetFeatureClass.Name, featureItems.Count));
                    insertOrUpdateFeatureCount = targetFeatureClass.UpdateFeatures(featureItems.Select(item => item.Feature), true);
                }

                // Example: 100 items with 98 reported written sends the batch to the per-FID
                // existence check instead of trusting every FID.
                if (insertOrUpdateFeatureCount != featureItems.Count)
                {
                    return GetWrittenFeatures(featureItems, targetFeatureClass, writeType, logger);
                }

                // FIDs are read from the feature objects after the write. ToDictionary throws on a
                // repeated source FID, which lands in the catch below.
                return featureItems.ToDictionary(item => item.SourceFid, item => item.Feature.FID);
            }
            catch (System.Exception ex)
            {
                logger.WriteError(string.Format(Resources.FeatureWriteBulkErrorWithMsg, targetFeatureClass.Name, ex.Message));
                logger.WriteDebug(string.Format(Resources.ExceptionDetails, ex.ToString()));
                // After an exception some features may still have been written, so the fallback
                // works out which ones exist rather than returning nothing.
                return GetWrittenFeatures(featureItems, targetFeatureClass, writeType, logger);
            }
        }

        private static Dictionary<long, long> GetWrittenFeatures(List<(Feature Feature, long SourceFid)> featureItems, FeatureClass targetFeatureClass, WriteType writeType, Logger logger)
        {
            var hasOid = targetFeatureClass.HasOID();
            if(writeType == WriteType.New)
            {
                // The filter "1=1" matches every row, so membership is checked against all FIDs in
                // the target class, not only this batch.
                var targetFeatureClassFeatureIDs = targetFeatureClass.GetFeatureIDs("1=1");

                //report non written features
                foreach (var failedFeatureItem in featureItems.Where(ft => !targetFeatureClassFeatureIDs.Contains(ft.Feature.FID)))
                {
                    // When the class has no OID, the error message carries an empty string in its
                    // place.
                    var oid = hasOid ? failedFeatureItem.Feature.GetOID() : string.Empty;
                    logger.WriteError(string.Format(Resources.FeatureWriteError, targetFeatureClass.Name, oid));
                }

                return featureItems.Where(ft => targetFeatureClassFeatureIDs.Contains(ft.Feature.FID)).ToDictionary(item => item.SourceFid, item => item.Feature.FID); ;
            }

            // Updates get null here rather than a map, so callers of WriteFeaturesBulk must handle
            // a null result after a failed update.
            return null;
        }

        internal static Dictionary<long, long> WriteFeaturesOnByOne(List<(Feature Feature, long SourceFid)> featureItems, FeatureClass targetFeatureClass, WriteType writeType, Logger logger)
        {
            var result = new Dictionary<long, long>();
            var hasOid = targetFeatureClass.HasOID();
            foreach (var (sourceFeature, fidSource) in featureItems)
            {
                var feature = sourceFeature;
                var oid = hasOid ? sourceFeature.GetOID() : string.Empty;

                try
                {
                    if (writeType == WriteType.New)
                    {
                        logger.WriteDebug(string.Format(Resources.FeatureWriteInsert, targetFeatureClass.Name, oid));
                        
                        // Passed by ref, so the variable may be replaced; the FID recorded below
                        // is read from that possibly new instance.
                        targetFeatureClass.InsertFeature(ref feature);
                    }
                    else
                    {
                        logger.WriteDebug(string.Format(Resources.FeatureWriteUpdate, targetFeatureClass.Name, oid));
                        
                        targetFeatureClass.UpdateFeature(ref feature);
                    }

                    // Reached only when the write returned without throwing, so failed features
                    // never appear in the result.
                    result.Add(fidSource, feature.FID);
                }
                catch (System.Exception ex)
                {
                    logger.WriteError(string.Format(Resources.FeatureWriteErrorWithMsg, targetFeatureClass.Name, oid, ex.Message));
                    logger.WriteDebug(string.Format(Resources.ExceptionDetails, ex.ToString()));
                }
            }

            return result;
        }
    }
}
