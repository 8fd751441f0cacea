// Stand-in for the Industry Model's ChooseReportControlDesktop: the desktop control of a ChooseReportData,
// a list of the reports by name; the one selected is the data's selected report, a double-click on
// one raises DoubleClick.
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.Report;

namespace Autodesk.Map.IM.Workflows.Forms
{
    public class ChooseReportControlDesktop : WorkflowUserControlDesktop, IChooseReportControl
    {
        public ChooseReportControlDesktop(ChooseReportData data)
            : base(data)
        {
            Name = data.Key;
            var listBox = new ListBox { Name = data.Key + "ListBox", Dock = DockStyle.Fill };
            listBox.Items.AddRange(data.AvailableReports.ToArray());
            listBox.SelectedIndexChanged += (sender, e) => data.SelectedReport = listBox.SelectedItem as Report;
            listBox.DoubleClick += (sender, e) => OnDoubleClick(e);
            Controls.Add(listBox);
        }
    }
}
