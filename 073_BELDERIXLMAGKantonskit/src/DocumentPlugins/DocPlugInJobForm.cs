/*
 * Adds an entry to the attachments list context menu that opens the TB_JOB dialog, filtered to the
 * currently selected job unless its ID is 1 or 2, in which case the dialog opens unfiltered. On
 * load it activates and validates the module licence and logs any licence error through the
 * callback, except when the running product is LidarModeler.
 */
using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using log4net;
using BELDERIX.API.Licensing;
using Autodesk.Map.IM.Config;
using BELDERIX.LM.AG.Kantonskit.Properties;

namespace BELDERIX.LM.AG.Kantonskit.DocumentPlugins
{
    public class DocPlugInJobForm : DocumentPlugIn
    {
        /// <summary>
        /// A single menu item instance is kept for the plug-in's lifetime and is added again each
        /// time the menus are initialised.
        /// </summary>
        private MenuItem jItem = new MenuItem();

        public DocPlugInJobForm()
        {
            this.Load += new EventHandler(DocPlugInJobFormLoad);
        }

        private void DocPlugInJobFormLoad(object sender, EventArgs e)
        {
            if (ProductInfo.CurrentlyRunning == Product.LidarModeler) return;

            var licenseManager = new LicenseManager(Resources.genModulName, licenseError =>
            {
                LogManager.GetLogger(GetType()).Error(licenseError.ToString());
            });
            licenseManager.ActivateAndValidateV3(GetType().Assembly);
        }

        public override bool LicenseAvailable()
        {
            return true;
        }

        public override void OnInitMenus(object sender, MenusEventArgs e)
        {
            base.OnInitMenus(sender, e);
            e.Menus[DocumentContextMenuType.AttachmentsListContextMenu].MenuItems.Add(jItem, "Job Formular öffnen");
            // Removing the handler before adding it keeps exactly one subscription on the shared
            // item, so repeated menu initialisation does not open the dialog several times per
            // click.
            jItem.Click -= new MenuItemClickEventHandler(jItem_Click);
            jItem.Click += new MenuItemClickEventHandler(jItem_Click);
        }

        private void jItem_Click(object sender, MenuItemClickEventArgs e)
        {
            long jobId = this.Document.Connection.Jobs.Selected.ID;
            if (jobId == 1 || jobId == 2)
            {
                this.Document.OpenDialog("TB_JOB", null);
            }
            else
            {
                // Example: selected job 17 opens the dialog with the filter "ID=17".
                this.Document.OpenDialog("TB_JOB", "ID=" + jobId.ToString());
            }
        }
    }
}
