/*
 * Finds one feature by its ILI2 object identifier. The OID attribute is chosen by whether the
 * class is a model feature class.
 */
using System;
using System.Linq;
using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.API.Functions;

namespace BELDERIX.IM.API.Data
{
    public static class FeatureClassExtensions
    {
        private const string OIDATTRIBUTENAME = "ILI2_OID";
        private const string OIDMODELATTRIBUTENAME = "ILI2_OID_MODEL";

        public static Feature GetFeatureByOid(this FeatureClass featureClass, string oid)
        {
            string oidAttributeName = featureClass.GetOidAttributeName();
            // Returns null when the class lacks the OID attribute or when oid is null or empty.
            if (!featureClass.Attributes.Contains(oidAttributeName) || string.IsNullOrEmpty(oid))
            {
                return null;
            }

            // The OID is quote-escaped and compared for equality. One match is returned, none
            // gives null, and two or more throw DuplicateOidException.
            FeatureList featureList = featureClass.GetFeatures(oidAttributeName + " = '" + SqlHelper.EscapeSingleQuotes(oid) + "'");

            if (featureList.Count == 1)
            {
                return featureList.First();
            }

            if (featureList.Count > 1)
            {
                throw new DuplicateOidException($"There feature class \"{featureClass.Name}\" contains more than one features with the OID \"{oid}\".");
            }

            return null;
        }

        public static string GetOidAttributeName(this FeatureClass featureClass)
        {
            if (!featureClass.IsModelFeatureClass)
            {
                return OIDATTRIBUTENAME;
            }

            return OIDMODELATTRIBUTENAME;
        }
    }
}
