// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.Forms.IWorkflowContainer: a workflow
// page that holds user controls; it is closed with OK or Cancel, and its controls' data are kept
// by their keys.
using System;
using System.Windows.Forms;

namespace Autodesk.Map.IM.Workflows.Forms
{
    public interface IWorkflowContainer
    {
        void AddUserControl(IWorkflowUserControl userControl);

        /// <summary>Raised when the user closes the container with OK or Cancel.</summary>
        event EventHandler Closed;

        DialogResult DialogResult { get; }

        /// <summary>The data of the container's user controls.</summary>
        WorkflowDataList DataList { get; }

        /// <summary>Adds the data of a control the plug-in shows itself.</summary>
        void AddWorkflowData(WorkflowData data);

        /// <summary>Whether the user can work in the container.</summary>
        bool Enabled { get; set; }
    }
}
