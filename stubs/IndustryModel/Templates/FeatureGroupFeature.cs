// Stand-in for the Industry Model's FeatureGroupFeature: one feature an inserted template made (its class,
// its FID and the template feature it was made of).
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Templates
{
    public class FeatureGroupFeature
    {
        public FeatureGroupFeature(Feature feature, long? templateFeatureId)
        {
            FeatureClassId = feature.FeatureClass.ID;
            FeatureFid = feature.FID;
            TemplateFeatureId = templateFeatureId;
        }

        public long FeatureClassId { get; }

        public long FeatureFid { get; }

        public long? TemplateFeatureId { get; }
    }
}
