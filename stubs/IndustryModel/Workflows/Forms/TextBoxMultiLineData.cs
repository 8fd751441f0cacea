// Stand-in for the Industry Model's TextBoxMultiLineData: a workflow text box of several lines.
namespace Autodesk.Map.IM.Workflows.Forms
{
    public class TextBoxMultiLineData : TextBoxData
    {
        public TextBoxMultiLineData(WorkflowSupport workflowSupport, string key, string title, string settingsThema, string settingsKey, int lineCount)
            : base(workflowSupport, key, title, settingsThema, settingsKey)
        {
            LineCount = lineCount;
        }

        public int LineCount { get; }
    }
}
