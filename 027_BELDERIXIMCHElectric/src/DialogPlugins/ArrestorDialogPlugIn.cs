using BELDERIX.API.Core.Products;

using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;

using System;
using System.Linq;
using System.Reflection;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Config;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
    /// <summary>
    /// This class is the default Arrestor DialogPlugin
    /// </summary>
    internal class ArrestorDialogPlugIn : DialogPlugIn
    {
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        public ArrestorDialogPlugIn()
        {
            // Uses the same field setup as the antenna dialog, so the two must be changed
            // together.
            dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(
                dialogPlugIn: this,
                labelControlUtilityFieldName: "EL_STR_POINT",
                filterUtilityFieldName: "FID_ATTR",
                filterAttributeColumnNameFieldName: "FID");

            Load += new EventHandler(Arrestor_Load);
            // Reloads the coordinates label whenever a record is checked.
            RecordChecking += Arrestor_RecordChecking;
        }

        /// <summary>
        /// Gets if the license is available for this document plugin;
        /// </summary>
        public override sealed bool LicenseAvailable()
        {
            Assembly callingAssembly = GetType().Assembly;
            var productName = callingAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            // This is a Membership plugin, and therefore using the V4 License system.
            bool activationResult = LicenseManager.GetInstance()
                .ActivateLicenseV4(callingAssembly, productTitle, BELDERIX.IM.CH.Electric.Properties.Resources.genModulName, false, false);

            return activationResult;
        }

        #region Events

        /// <summary>
        /// Load event of the document plug-in.
        /// </summary>
        private void Arrestor_Load(object sender, EventArgs e)
        {
            dialogPlugInCoordinatesExtension.InitControls();
        }

        private void Arrestor_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Depends on InitControls having already run in the Load event.
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }
        #endregion
    }
}
