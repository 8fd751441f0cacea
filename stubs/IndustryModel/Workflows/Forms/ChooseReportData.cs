// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.Forms.ChooseReportData: the choice of
// one of the given reports for a workflow (its control lists the reports by name).
using Autodesk.Map.IM.Forms.Report;

namespace Autodesk.Map.IM.Workflows.Forms
{
    public class ChooseReportData : WorkflowData
    {
        public ChooseReportData(WorkflowSupport workflowSupport, string key, Reports reports, string settingsThema, string settingsKey)
            : base(workflowSupport, key, null, settingsThema, settingsKey)
        {
            AvailableReports = reports;
        }

        public Reports AvailableReports { get; }

        public Report SelectedReport { get; set; }
    }
}
