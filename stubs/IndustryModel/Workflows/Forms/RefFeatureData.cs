// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.Forms.RefFeatureData: the choice of a
// reference feature of a feature class for a workflow (the new features take its values).
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Workflows.Forms
{
    public class RefFeatureData : WorkflowData
    {
        public RefFeatureData(WorkflowSupport workflowSupport, string key, FeatureClass featureClass, string title)
            : base(workflowSupport, key, title, null, key)
        {
            FeatureClass = featureClass;
        }

        public FeatureClass FeatureClass { get; }
    }
}
