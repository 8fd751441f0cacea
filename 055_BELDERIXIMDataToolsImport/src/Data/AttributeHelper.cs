/*
 * Copies one attribute from a source feature to a target feature and reports what happened as a
 * SetResult. There are three copy modes: a plain value copy, a feature reference translated
 * through importData.ImportedFeatures, and a feature class ID translated through
 * importData.FeatureClassIdMapping. Both translating modes read the source value as a nullable
 * long and check their mapping. They keep or drop an unmapped value depending on
 * Settings.IgnoreInvalidRelationValues. Both maps must be filled before these methods run, or
 * every reference counts as unmapped.
 */
using Autodesk.Map.IM.Data;
using BELDERIX.IM.Data.Tools.Core.Database;

namespace BELDERIX.IM.Data.Tools.Import.Data
{
    internal static class AttributeHelper
    {
        /// <summary>
        /// Tells the caller the outcome. Null and Ignore leave the target attribute untouched, Set
        /// writes the source value unchanged, and SetAndUpdate writes a value translated through a
        /// mapping.
        /// </summary>
        internal enum SetResult
        {
            Set,
            SetAndUpdate,
            Ignore,
            Null
        };

        /// <summary>
        /// Example: a source value of 17 with ImportedFeatures holding 17→4203 writes 4203 and
        /// returns SetAndUpdate. With no entry for 17, the result depends on
        /// IgnoreInvalidRelationValues.
        /// </summary>
        internal static SetResult SetRelationValue(Feature sourceFeature, Feature targetFeature, string oid, ImportData importData, string attributeName)
        {
            string sourceFeatureClassName = sourceFeature.FeatureClass.Name;
            // A database null gives no value, so the method returns Null without writing anything
            // to the target.
            long? sourceValue = sourceFeature.Attributes[attributeName].ValueNullableLong;
            if (!sourceValue.HasValue)
            {
                return SetResult.Null;
            }

            // A missing key means the referenced source feature has no recorded target FID yet.
            if (!importData.ImportedFeatures.ContainsKey(sourceValue.Value))
            {
                //related feature has not been imported (delayed)
                if (importData.Settings.IgnoreInvalidRelationValues)
                {
                    //do not set old id value
                    importData.Logger.WriteWarning(string.Format(Properties.Resources.AttributeSetNoParentIgnore, sourceFeatureClassName, attributeName, oid));
                    return SetResult.Ignore;
                }

                // With the ignore setting off, the old source ID is written unchanged, so the
                // target still points at the source-side number.
                targetFeature.Attributes[attributeName].Value = sourceValue;
                importData.Logger.WriteWarning(string.Format(Properties.Resources.AttributeSetNoParent, sourceFeatureClassName, attributeName, oid));
                return SetResult.Set;
            }

            //RELATION FOUND
            long targetFid = importData.ImportedFeatures[sourceValue.Value];
            // The target FID recorded for the referenced source feature replaces the old
            // reference.
            targetFeature.Attributes[attributeName].Value = targetFid;
            importData.Logger.WriteInfo(string.Format(Properties.Resources.AttributeSetSetRelation, sourceFeatureClassName, attributeName, oid, sourceValue, targetFid));
            return SetResult.SetAndUpdate;
        }

        /// <summary>
        /// Copies the raw value without checking for null or translating it, and always reports
        /// Set. Any null handling is left to the caller.
        /// </summary>
        internal static SetResult SetValue(Feature sourceFeature, Feature targetFeature, string oid, ImportData importData, string attributeName)
        {
            importData.Logger.WriteDebug(string.Format(Properties.Resources.AttributeSetValue, sourceFeature.FeatureClass.Name, attributeName, oid));

            //direct value
            targetFeature.Attributes[attributeName].Value = sourceFeature.Attributes[attributeName].Value;
            return SetResult.Set;
        }

        /// <summary>
        /// Same decision path as SetRelationValue, but it translates feature class IDs. Example:
        /// source class ID 12 with a mapping entry 12→35 writes 35 and returns SetAndUpdate.
        /// </summary>
        internal static SetResult SetFeatureClassIdValue(Feature sourceFeature, Feature targetFeature, string oid, ImportData importData, string attributeName)
        {
            string sourceFeatureClassName = sourceFeature.FeatureClass.Name;
            long? sourceValue = sourceFeature.Attributes[attributeName].ValueNullableLong;
            if (!sourceValue.HasValue)
            {
                return SetResult.Null;
            }

            // The mapping only holds classes chosen for import, so an ID of any other class lands
            // here.
            if (!importData.FeatureClassIdMapping.ContainsKey(sourceValue.Value))
            {
                if (importData.Settings.IgnoreInvalidRelationValues)
                {
                    //do not set old id value
                    importData.Logger.WriteWarning(string.Format(Properties.Resources.AttributeSetNoFClassIgnore, sourceFeatureClassName, attributeName, oid));
                    return SetResult.Ignore;
                }

                importData.Logger.WriteWarning(string.Format(Properties.Resources.AttributeSetNoFClass, sourceFeatureClassName, attributeName, oid));
                // Keeps the source-side class ID when ignoring is turned off.
                targetFeature.Attributes[attributeName].Value = sourceValue;
                return SetResult.Set;
            }

            //RELATION FOUND
            long targetFid = importData.FeatureClassIdMapping[sourceValue.Value];
            // The target connection's class ID for the same class name replaces the source class
            // ID.
            targetFeature.Attributes[attributeName].Value = targetFid;
            importData.Logger.WriteInfo(string.Format(Properties.Resources.AttributeSetSetRelation, sourceFeatureClassName, attributeName, oid, sourceValue, targetFid));
            return SetResult.SetAndUpdate;
        }
    }
}
