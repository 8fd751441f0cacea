/*
 * Adds a "Job Formular öffnen" entry to the job overview task context menu, and that entry opens
 * the TB_JOB dialog for the selected job. On load the plugin activates and validates its license
 * unless the product is OWanywhere. License errors are only logged, and LicenseAvailable returns
 * true regardless.
 */
using Autodesk.Map.IM.Forms;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Licensing;
using BELDERIX.LM.SG.Kantonskit.Properties;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;

namespace BELDERIX.LM.SG.Kantonskit.DocumentPlugins
{
    public class DocPlugInJobForm : DocumentPlugIn
    {
        /// <summary>
        /// One item instance is kept for the plugin's lifetime, so each menu initialisation re-adds
        /// the same object and the handler can be detached from it by reference.
        /// </summary>
        private MenuItem jItem = new MenuItem();

        public DocPlugInJobForm()
            : base()
        {
            this.Load += this.DocPluginJobFormLoad;
        }

        private void DocPluginJobFormLoad(object sender, System.EventArgs eventArgs)
        {
            // Under OWanywhere the license activation and validation below are skipped entirely.
            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.OWanywhere)
            {
                return;
            }
            var logger = log4net.LogManager.GetLogger(GetType());
            // The callback writes each license error to the log, and loading continues afterwards.
            var licensemanager = new LicenseManager(Resources.genModuleName, (licenseError) =>
            {
                logger.Error(licenseError.ToString());
            });
            licensemanager.ActivateAndValidateV3(GetType().Assembly);
        }

        public override bool LicenseAvailable()
        {
            return true;
        }

        public override void OnInitMenus(object sender, MenusEventArgs e)
        {
            // Get the Context Menu
            base.OnInitMenus(sender, e);
            e.Menus.Item(DocumentContextMenuType.JobOverviewTask_1000).MenuItems.Add(this.jItem, "Job Formular öffnen");

            // The handler is removed before it is attached each time menus are initialised, so
            // repeated calls run the click once.
            this.jItem.Click -= this.jItem_Click;
            this.jItem.Click += this.jItem_Click;
        }

        private void jItem_Click(object sender, MenuItemClickEventArgs e)
        {
            var id = Document.Connection.Jobs.Selected.ID;
            // Job IDs 1 and 2 open the dialog with no filter, and any other ID filters it, e.g. ID
            // 57 gives "ID=57".
            if (id == 1 || id == 2)
            {
                Document.OpenDialog("TB_JOB", null);
                return;
            }

            Document.OpenDialog("TB_JOB", "ID=" + id);
        }
    }
}
