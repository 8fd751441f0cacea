// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DataCheckResult: a feature a data check found.
namespace Autodesk.Map.IM.Data
{
    public class DataCheckResult
    {
        internal DataCheckResult(FeatureClass featureClass, long fid)
        {
            FeatureClass = featureClass;
            FID = fid;
        }

        public FeatureClass FeatureClass { get; }

        public long FID { get; }

        /// <summary>The feature found (read from its class).</summary>
        public Feature Feature => FeatureClass.GetFeature(FID);
    }
}
