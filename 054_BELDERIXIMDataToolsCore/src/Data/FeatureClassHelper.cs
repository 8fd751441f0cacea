using Autodesk.Map.IM.Data;
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.Data.Tools.Core.Data
{
    /// <summary>
    /// Names of the attributes the data tools treat specially: the object id (OID) and the feature
    /// class id attributes.
    /// </summary>
    public static class FeatureClassHelper
    {
        private const string OidAttributeName = "ILI2_OID";
        private const string OidModelAttributeName = "ILI2_OID_MODEL";
        private const string FeatureClassIdAttributePrefix = "F_CLASS_ID_";

        /// <summary>
        /// The feature class ids of a connection's two ends (topology).
        /// </summary>
        private static readonly List<string> connectionFeatureClassIdAttributeNames = new List<string>
        {
            "F_CLASS_ID_FROM",
            "F_CLASS_ID_TO"
        };

        /// <summary>
        /// Model feature classes keep their OID in ILI2_OID_MODEL, all others in ILI2_OID.
        /// </summary>
        public static string GetOidAttributeName(bool isModelFeatureClass)
        {
            return isModelFeatureClass ? OidModelAttributeName : OidAttributeName;
        }

        public static bool HasOID(this FeatureClass featureClass)
        {
            return featureClass.Attributes.Contains(GetOidAttributeName(featureClass.IsModelFeatureClass));
        }

        /// <summary>
        /// True for attributes holding a feature class id (F_CLASS_ID_...); with
        /// ignoreConnectionAttributes the connection ends F_CLASS_ID_FROM and F_CLASS_ID_TO are not
        /// counted.
        /// </summary>
        public static bool IsFeatureClassIdAttribute(string attributeName, bool ignoreConnectionAttributes)
        {
            if (!attributeName.StartsWith(FeatureClassIdAttributePrefix, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return !(ignoreConnectionAttributes && connectionFeatureClassIdAttributeNames.Contains(attributeName.ToUpperInvariant()));
        }
    }
}
