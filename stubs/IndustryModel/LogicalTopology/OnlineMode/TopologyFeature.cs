// Stand-in for the Industry Model's Autodesk.Map.IM.LogicalTopology.OnlineMode.TopologyFeature: a
// feature as a member of a logical topology.
namespace Autodesk.Map.IM.LogicalTopology.OnlineMode
{
    public class TopologyFeature
    {
        internal TopologyFeature(long fid, long featureClassId)
        {
            FID = fid;
            FeatureClassId = featureClassId;
        }

        public long FID { get; }

        public long FeatureClassId { get; }
    }
}
