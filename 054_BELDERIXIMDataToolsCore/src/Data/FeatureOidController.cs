using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.Data.Tools.Core.Logging;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BELDERIX.IM.Data.Tools.Core.Data
{
    /// <summary>
    /// Finds the features of a class by their object id (OID). With preload, all features are read
    /// once and looked up in memory; otherwise each OID is read from the database.
    /// </summary>
    public class FeatureOidController
    {
        private readonly FeatureClass featureClass;
        private readonly Logger logger;
        private readonly string oidAttributeName;
        private Dictionary<string, List<Feature>> featuresByOid;

        public FeatureOidController(FeatureClass featureClass, Logger logger, bool preload)
        {
            this.featureClass = featureClass;
            this.logger = logger;
            this.oidAttributeName = FeatureClassHelper.GetOidAttributeName(featureClass.IsModelFeatureClass);

            if (preload && featureClass.HasOID())
            {
                featuresByOid = featureClass.GetFeatures()
                    .Where(feature => !feature.Attributes[oidAttributeName].IsDBNull)
                    .GroupBy(feature => feature.Attributes[oidAttributeName].ValueString)
                    .ToDictionary(group => group.Key, group => group.ToList());
            }
        }

        /// <summary>
        /// (null, false) when no feature has the OID; (feature, true) for the one feature that has
        /// it; (first feature, false) when several have it, so the OID is not unique.
        /// </summary>
        public (Feature, bool) GetFeature(string oid)
        {
            List<Feature> features;
            if (featuresByOid != null)
            {
                if (!featuresByOid.TryGetValue(oid, out features))
                {
                    return (null, false);
                }
            }
            else
            {
                if (!featureClass.HasOID())
                {
                    return (null, false);
                }
                var oidParameter = new List<DataParameter> { new DataParameter("oid", DbDataType.VarChar, oid, ParameterDirection.Input) };
                var fids = new DBTable(featureClass.Connection, featureClass.Name).GetRows(false, oidAttributeName + " = :oid", oidParameter).OfType<Row>().Select(row => row.Attributes["FID"].ValueLong);
                features = featureClass.GetFeatures(false, fids.OrderBy(fid => fid)).ToList();
            }

            if (features.Count == 0)
            {
                return (null, false);
            }

            if (features.Count > 1)
            {
                logger.WriteDebug(string.Format("{0}: {1} features have the OID {2}", featureClass.Name, features.Count, oid));
                return (features[0], false);
            }

            return (features[0], true);
        }
    }
}
