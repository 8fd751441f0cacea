/*
 * Adds a job toolbar button to a document whose connection has jobs enabled, and on click opens a
 * workflow fly-in form picked by the selected job's ID: a job-creation form or a job-state change
 * form.
 */
using System;

using System.Windows.Forms;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.CH.JobCreator.Properties;
using ToolBarButton = Autodesk.Map.IM.Forms.ToolBarButton;

namespace BELDERIX.IM.CH.JobCreator
{
  public class JobCreatorDocumentPlugin : DocumentPlugIn
  {
    public ToolBarButton TbbJobCreator = new ToolBarButton();

    public JobCreatorDocumentPlugin()
    {
    }
    public override void OnInitToolBars(object sender, ToolBarsEventArgs e)
    {
      if (this.Document.Connection.IsJobEnabled)
      {
        // The click handler is hooked only here, so documents without jobs get neither the button
        // nor the handler.
        e.ToolBars.Item(DocumentToolbarType.FileAndView).Buttons.Add(TbbJobCreator, "Job.ico", Resources.TitleJobCreator);
        TbbJobCreator.Click += new EventHandler(TbbJobCreator_Click);
      }
    }
    void TbbJobCreator_Click(object sender, EventArgs e)
    {
      // A new WorkflowSupport is built for the document on every click and handed to whichever
      // form is shown.
      WorkflowSupport ws = new WorkflowSupport(this.Document);
      
      // IDs below 3 take the create path, so ID 2 opens CreateJobsForm while ID 3 or more opens
      // ChangeJobsStateForm.
      if (this.Document.Connection.Jobs.Selected.ID < 3)
      {
        //Create job only if no job is selected
        CreateJobsForm cjf = new CreateJobsForm(ws);
        ws.WorkflowExplorerFlyIn.ShowControl(cjf);
        ws.WorkflowExplorerFlyIn.SetWorkflowTitle(Resources.TitleCreateJob);
      }
      else
      {
        //Change job if job is selected
        ChangeJobsStateForm cjf = new ChangeJobsStateForm(ws);
        ws.WorkflowExplorerFlyIn.ShowControl(cjf);
        ws.WorkflowExplorerFlyIn.SetWorkflowTitle(Resources.TitleChangeJobState);
      }
    }
  }
}
