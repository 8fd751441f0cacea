// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.Forms.RefFeatureData: the data of a
// workflow control that names the feature class a workflow creates its reference feature in.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Workflows.Forms
{
    public class RefFeatureData : WorkflowData
    {
        public RefFeatureData(WorkflowSupport workflowSupport, string key, FeatureClass featureClass, string title)
            : base(workflowSupport, key, title, null, null)
        {
            FeatureClass = featureClass;
        }

        public FeatureClass FeatureClass { get; }
    }
}
