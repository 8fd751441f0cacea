// Stand-in for the Industry Model's LabelData: the data of a workflow's caption label.
namespace Autodesk.Map.IM.Workflows.Forms
{
    public class LabelData : WorkflowData
    {
        public LabelData(WorkflowSupport workflowSupport, string key, string text)
            : base(workflowSupport, key, text, null, null)
        {
        }

        public string Text => Title;
    }
}
