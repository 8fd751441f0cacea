/*
 * Helpers for the locality import. One reads named attributes into (name, value) string pairs, one
 * tests those pairs for empty values, and one checks that a connection holds every expected
 * feature class and attribute. The schema check logs only the first gap it finds, then reports
 * failure.
 */
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Logging;

namespace BELDERIX.IM.CH.LandCH.Import.Locality.Helpers
{
    internal static class FeatureHelper
    {
        /// <summary>
        /// The result keeps the order of attributNames, and a name may appear twice if it is passed
        /// twice.
        /// </summary>
        internal static (string attributName, string attributValue)[] GetFeatureAttributValues(this Feature feature, string[] attributNames)
        {
            List<(string attributName, string attributValue)> featureAttributValues = new List<(string attributName, string attributValue)>();

            foreach (var attributName in attributNames)
            {
                // An attribute the feature does not have becomes an empty string instead of an
                // exception.
                var attributeValue = feature.Attributes[attributName]?.ValueString.ToString() ?? string.Empty;
                featureAttributValues.Add((attributName, attributeValue));
            }

            return featureAttributValues.ToArray();
        }

        /// <summary>
        /// Returns true at the first null or empty value. An empty array returns false.
        /// </summary>
        internal static bool IsAnyAttributeEmpty(this (string attributName, string attributValue)[] attributes)
        {
            foreach (var attribut in attributes)
            {
                if (string.IsNullOrEmpty(attribut.attributValue))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Check the features classes and the attributes, if the database structure is up to date
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="featureClassesAttributes"></param>
        /// <param name="logger"></param>
        /// <returns>true, if the database structure is up to date, otherwise false</returns>
        internal static bool CheckFeaturesAndAttributes(TBConnection connection, Dictionary<string, List<string>> featureClassesAttributes, BELDERIX.API.Core.Logging.ILogger logger)
        {
            // The check stops at the first missing class or attribute, so at most one error is
            // logged per call. An empty dictionary returns true.
            foreach (KeyValuePair<string, List<string>> featureClass in featureClassesAttributes)
            {
                var featureClassInDatabase = connection.FeatureClasses[featureClass.Key];
                // A null lookup result is treated as a missing feature class.
                if (featureClassInDatabase == null)
                {
                    logger.WriteError(string.Format(Properties.Resources.LocalityImport_FeatureClassNotFound, featureClass.Key));
                    return false;
                }

                foreach (var attributName in featureClass.Value)
                {
                    if (!featureClassInDatabase.Attributes.Contains(attributName))
                    {
                        logger.WriteError(string.Format(Properties.Resources.LocalityImport_AttributeNotFound, attributName, featureClass.Key));
                        return false;
                    }
                }

            }

            return true;
        }
    }
}
