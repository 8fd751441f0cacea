// Stand-in for the Industry Model's IChooseReportControl: the control of a ChooseReportData (a
// double-click on a report raises DoubleClick).
using System;

namespace Autodesk.Map.IM.Workflows.Forms
{
    public interface IChooseReportControl : IWorkflowUserControl
    {
        event EventHandler DoubleClick;
    }
}
