// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FcFidPair: a feature given by its class and
// FID.
namespace Autodesk.Map.IM.Data
{
    public class FcFidPair
    {
        public FcFidPair(FeatureClass featureClass, long fid)
        {
            FeatureClass = featureClass;
            Fid = fid;
        }

        public FeatureClass FeatureClass { get; }

        public long Fid { get; }
    }
}
