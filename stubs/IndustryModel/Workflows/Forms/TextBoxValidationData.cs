// Stand-in for the Industry Model's TextBoxValidationData: a workflow text box whose content a handler validates, with the error it shows.
namespace Autodesk.Map.IM.Workflows.Forms
{
    public class TextBoxValidationData : TextBoxData
    {
        public TextBoxValidationData(WorkflowSupport workflowSupport, string key, string title, string settingsThema, string settingsKey)
            : base(workflowSupport, key, title, settingsThema, settingsKey)
        {
        }

        public string ErrorMessage { get; set; }

        public int ContentMaxLength { get; set; }
    }
}
