/*
 * Looks up the feature ID (FID) of a feature already stored in a named feature class by its oid
 * attribute, so that imported objects can be linked to existing features. A subclass chooses at
 * construction between two modes. In one, every lookup queries the class with a filter on that
 * single oid. In the other, the first lookup loads every feature with a non-empty oid into a
 * dictionary that later calls reuse. CheckObjectClass confirms that the feature class and its oid
 * attribute exist, logging an error when one is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features
{
    // Abhängigkeiten vorhandener Features lesen
    internal abstract class FeaturesDependencyReader : IFeaturesIO
    {
        internal string FeatureClassName { get; private set; }
        private bool singleLookup;
        /// <summary>
        /// Filled on the first lookup in cached mode and never reassigned afterwards, so features
        /// added to the class later are not seen by this instance.
        /// </summary>
        private Dictionary<string, long> allDependencies = null;

        protected FeaturesDependencyReader(string featureClassName, bool singleLookup)
        {
            FeatureClassName = featureClassName;
            this.singleLookup = singleLookup;
        }

        /// <summary>
        /// Returns null when no feature carries the oid. In cached mode the match is an exact,
        /// case-sensitive dictionary lookup on the oid text.
        /// </summary>
        internal long? GetDependency(ImportData importData, string oid)
        {
            if (singleLookup)
            {
                return GetSingleDependency(importData, oid);
            }
            else
            {
                if (allDependencies == null)
                {
                    allDependencies = GetAllDependencies(importData);
                }
                return allDependencies.ContainsKey(oid) ? allDependencies[oid] : null;
            }
        }
        protected virtual long? GetSingleDependency(ImportData importData, string oid)
        {
            // Single quotes are doubled so the oid stays one SQL string literal, e.g. ab'c becomes
            // 'ab''c'. A null oid gives an empty literal.
            string filter = Constants.OidAttributeName + " like '" + oid?.Replace("'", "''") + "'";
            FeatureList featureList = importData.Connection.FeatureClasses[FeatureClassName].GetFeatures(filter);
            // When several features match, the first one returned supplies the FID.
            return featureList.Any() == false ? null : featureList.FirstOrDefault()?.FID;
        }

        /// <summary>
        /// Only features passing the not-null-or-empty oid filter are loaded, and they are grouped
        /// by oid text, so the dictionary has exactly one entry per distinct oid.
        /// </summary>
        protected virtual Dictionary<string, long> GetAllDependencies(ImportData importData)
        {
            // When several features share an oid, the first one returned is used.
            return importData.Connection.FeatureClasses[FeatureClassName].GetFeatures(Constants.FilterOidNotNullOrEmpty)
                .GroupBy(f => f.Attributes[Constants.OidAttributeName].ValueString)
                .ToDictionary(g => g.Key, g => g.First().FID);
        }

        /// <summary>
        /// The class must exist before CheckAttributes runs, because that method indexes
        /// connection.FeatureClasses by FeatureClassName without a check of its own.
        /// </summary>
        public bool CheckObjectClass(TBConnection connection, ILogger logger)
        {
            if (!connection.FeatureClasses.Contains(FeatureClassName))
            {
                logger.WriteError(string.Format(Resources.VSAKEKImport_LogFeatureClassMissing, FeatureClassName));
                return false;
            }
            return CheckAttributes(connection, logger);
        }

        /// <summary>
        /// Overridable, so subclasses can check further attributes, for example through the generic
        /// overload below.
        /// </summary>
        protected virtual bool CheckAttributes(TBConnection connection, ILogger logger)
        {
            FeatureClass featureClass = connection.FeatureClasses[FeatureClassName];
            if (!featureClass.Attributes.Contains(Constants.OidAttributeName))
            {
                logger.WriteError(string.Format(Resources.VSAKEKImport_LogAttributeMissing, featureClass.Name, Constants.OidAttributeName));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each enum member's name is treated as a required attribute name. Every missing one is
        /// logged rather than only the first, so one call reports all gaps.
        /// </summary>
        protected bool CheckAttributes<EnumType>(TBConnection connection, ILogger logger)
        {
            Array values = Enum.GetValues(typeof(EnumType));
            FeatureClass featureClass = connection.FeatureClasses[FeatureClassName];
            bool result = true;
            foreach (var value in values)
            {
                if (!featureClass.Attributes.Contains(value.ToString()))
                {
                    logger.WriteError(string.Format(Resources.VSAKEKImport_LogAttributeMissing, featureClass.Name, value));
                    result = false;
                }
            }
            return result;
        }
    }
}
