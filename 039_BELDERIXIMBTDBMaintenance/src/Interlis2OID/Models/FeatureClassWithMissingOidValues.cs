/*
 * Pairs a feature class with its ILI2 OID attributes, keyed by attribute name, whose features
 * lacked a value during analysis.
 */
using Autodesk.Map.IM.Data;
using System.Collections.Generic;

namespace BELDERIX.IM.BT.DBMaintenance.Interlis2OID.Models
{
    internal sealed class FeatureClassWithMissingOidValues
    {
        internal FeatureClass FeatureClass { get; }

        internal Dictionary<string, OidAttribute> OidAttributes { get; } = new Dictionary<string, OidAttribute>();

        public FeatureClassWithMissingOidValues(FeatureClass featureclass)
        {
            FeatureClass = featureclass;
        }
    }
}
