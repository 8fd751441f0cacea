/*
 * Document plug-in that adds the job creator button to the standard toolbar of job-enabled
 * documents and is gated by a product licence. Clicking the button opens either CreateJobsForm or
 * ChangeJobsStateForm in the document's workflow flyout, chosen by the ID of the currently
 * selected job.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using System;
using BELDERIX.IM.API.Licensing;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.JobTools.JobCreator.Properties;
using System.Reflection;
using System.Linq;

namespace BELDERIX.IM.JobTools.JobCreator
{
    public class JobCreatorDocumentPlugin : DocumentPlugIn
    {
        public ToolBarButton TbbJobCreator = new ToolBarButton();

        /// <summary>
        /// Reads the product name from the assembly's AssemblyProduct attribute and maps it to a
        /// product title, which is null when ProductManager knows no such product. LicenseManager
        /// is then asked to activate the licence for this module.
        /// </summary>
        public override sealed bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }

        public override void OnInitToolBars(object sender, ToolBarsEventArgs e)
        {
            if (this.Document.Connection.IsJobEnabled)
            {
                e.ToolBars.Item(DocumentToolbarType.Standard)
                    .Buttons.Add(TbbJobCreator, "Job", Resources.TitleJobCreator);
                TbbJobCreator.Click += new EventHandler(TbbJobCreator_Click);
            }
        }

        private void TbbJobCreator_Click(object sender, EventArgs e)
        {
            Autodesk.Map.IM.Workflows.WorkflowSupport wfsupport;
            wfsupport = new Autodesk.Map.IM.Workflows.WorkflowSupport(this.Document);

            // Selected job IDs below 3 open the creation panel and every higher ID opens the
            // state-change panel; each click builds a new WorkflowSupport and a new form.
            if (this.Document.Connection.Jobs.Selected.ID < 3)
            {
                CreateJobsForm form = new CreateJobsForm(wfsupport);
                wfsupport.WorkflowExplorerFlyIn.
                    ShowControl(form);
                wfsupport.WorkflowExplorerFlyIn.
                    SetWorkflowTitle(Resources.TitleCreateJob);
            }
            else
            {
                ChangeJobsStateForm form = new ChangeJobsStateForm(wfsupport);
                wfsupport.WorkflowExplorerFlyIn.
                    ShowControl(form);
                wfsupport.WorkflowExplorerFlyIn.
                    SetWorkflowTitle(Resources.TitleChangeJobState);
            }
        }
    }
}
