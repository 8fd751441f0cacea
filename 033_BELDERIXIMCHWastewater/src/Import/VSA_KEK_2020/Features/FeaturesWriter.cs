/*
 * Writes imported objects of one model type into their feature class, inserting new features and
 * updating those whose oid already exists. InsertOrUpdateFeatures takes from importData.DataItems
 * the items whose runtime type equals that of the template object given to the constructor. It
 * converts each item to a feature, matches it by oid against the stored features, then runs one
 * batch insert and one batch update and logs both counts. It returns a map from oid to FID for the
 * written features. Subclasses supply the attribute check and may change how a feature is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features
{
    // Features schreiben
    internal abstract class FeaturesWriter : IFeaturesIO
    {
        /// <summary>
        /// Template instance, used here only for its runtime type, object class name and feature
        /// class.
        /// </summary>
        internal IObjectToFeature EmptyObjectToFeature { get; private set; }
        internal Type ObjectType { get; private set; }
        internal int Order { get; private set; }

        public FeaturesWriter(IObjectToFeature emptyObjectToFeature, int order)
        {
            EmptyObjectToFeature = emptyObjectToFeature;
            // Exact runtime type. FilterDataItems compares with ==, so instances of a derived type
            // are not picked up by this writer.
            ObjectType = emptyObjectToFeature.GetType();
            Order = order;
        }

        internal virtual Dictionary<string, long> InsertOrUpdateFeatures(ImportData importData)
        {
            List<IObjectToFeature> dataItemsFiltered = FilterDataItems(importData.DataItems);
            // Existing features are read once, before any insert. Two items in this import sharing
            // an oid not yet stored are therefore both inserted.
            Dictionary<string, long> existingFeatures = GetExistingFeatures(importData);

            FeatureClass featureClass = EmptyObjectToFeature.GetFeatureClass(importData.Connection);
            List<Feature> inserts = new List<Feature>();
            List<Feature> updates = new List<Feature>();
            foreach (IObjectToFeature dataItem in dataItemsFiltered)
            {
                Feature feature = GetFeature(dataItem, importData);
                string oid = feature.Attributes[Constants.OidAttributeName].ValueString;

                // An item with an empty oid is always inserted, because nothing can match it.
                // Otherwise the stored FID is copied onto the feature so that the update applies
                // to the existing feature.
                if (!string.IsNullOrEmpty(oid) && existingFeatures.ContainsKey(oid))
                {
                    feature.FID = existingFeatures[oid];
                    updates.Add(feature);
                }
                else
                {
                    inserts.Add(feature);
                }
            }
            if (inserts.Any())
            {
                // Empty batches are skipped so that no insert or update call is made without
                // features.
                featureClass.InsertFeatures(inserts);
            }
            if (updates.Any())
            {
                featureClass.UpdateFeatures(updates, true);
            }

            // The counts are the sizes of the two batches built above.
            importData.Logger.WriteInformation(string.Format(Resources.VSAKEKImport_LogFeatureClassSummary, EmptyObjectToFeature.ObjectClassName, inserts.Count(), updates.Count()));

            // Inserted features are added first. Within the result the first feature with a given
            // oid wins, and empty oids are left out.
            Dictionary<string, long> result = new Dictionary<string, long>();
            AddFeaturesToDictionary(result, inserts);
            AddFeaturesToDictionary(result, updates);
            return result;
        }

        /// <summary>
        /// The class must exist before CheckAttributes runs, since the generic overload indexes the
        /// feature class directly.
        /// </summary>
        public bool CheckObjectClass(TBConnection connection, ILogger logger)
        {
            if (!connection.FeatureClasses.Contains(EmptyObjectToFeature.ObjectClassName))
            {
                logger.WriteError(string.Format(Resources.VSAKEKImport_LogFeatureClassMissing, EmptyObjectToFeature.ObjectClassName));
                return false;
            }
            return CheckAttributes(connection, logger);
        }

        /// <summary>
        /// Each enum member's name is a required attribute name. Every missing attribute is logged
        /// and the check continues, so all gaps are reported at once.
        /// </summary>
        protected bool CheckAttributes<EnumType>(TBConnection connection, ILogger logger)
        {
            Array values = Enum.GetValues(typeof(EnumType));
            FeatureClass featureClass = EmptyObjectToFeature.GetFeatureClass(connection);
            bool result = true;
            foreach (var value in values)
            {
                if (!featureClass.Attributes.Contains(value.ToString()))
                {
                    logger.WriteError(string.Format(Resources.VSAKEKImport_LogAttributeMissing, featureClass.Name, value.ToString()));
                    result = false;
                }
            }
            return result;
        }
        protected abstract bool CheckAttributes(TBConnection connection, ILogger logger);
        /// <summary>
        /// Override point for building the feature. The default uses the item's own conversion with
        /// the import's connection and logger.
        /// </summary>
        protected virtual Feature GetFeature(IObjectToFeature objectToFeature, ImportData importData)
        {
            return objectToFeature.GetFeature(importData.Connection, importData.Logger);
        }

        private protected List<IObjectToFeature> FilterDataItems(List<IObjectToFeature> dataItems)
        {
            return dataItems.Where(di => di.GetType() == this.ObjectType).ToList();
        }

        /// <summary>
        /// Without an oid attribute nothing can be matched, so the empty map makes every item an
        /// insert. A null result from GetFeatures also gives an empty map. Duplicate oids in the
        /// database map to the first feature returned.
        /// </summary>
        private Dictionary<string, long> GetExistingFeatures(ImportData importData)
        {
            FeatureClass featureClass = EmptyObjectToFeature.GetFeatureClass(importData.Connection);

            // Check OID Column
            if (!featureClass.Attributes.Contains(Constants.OidAttributeName))
            {
                return new Dictionary<string, long>();
            }

            // alle Objekte mit oid > Dictionary
            return featureClass.GetFeatures(Constants.FilterOidNotNullOrEmpty)?.GroupBy(f => f.Attributes[Constants.OidAttributeName].ValueString).ToDictionary(g => g.Key, g => g.First().FID) ?? new Dictionary<string, long>();
        }

        /// <summary>
        /// Adds each feature's oid and FID unless the oid is empty or already present, so earlier
        /// entries are never overwritten.
        /// </summary>
        private void AddFeaturesToDictionary(Dictionary<string, long> dicitonary, List<Feature> features)
        {
            foreach (Feature feature in features)
            {
                string oid = feature.Attributes[Constants.OidAttributeName].ValueString;
                if (!string.IsNullOrEmpty(oid) && !dicitonary.ContainsKey(oid))
                {
                    dicitonary.Add(oid, feature.FID);
                }
            }
        }
    }
}
