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
    /// This class is the default Antenna DialogPlugin
    /// </summary>
    public sealed class AntennaDialogPlugIn : DialogPlugIn
    {
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        public AntennaDialogPlugIn()
        {
            // The label shows the value of the EL_STR_POINT field, filtered by matching FID_ATTR
            // against the FID column.
            dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(
                dialogPlugIn: this,
                labelControlUtilityFieldName: "EL_STR_POINT",
                filterUtilityFieldName: "FID_ATTR",
                filterAttributeColumnNameFieldName: "FID");

            Load += new EventHandler(Antenna_Load);
            // The coordinates label is reloaded on every record check, so it follows the record
            // that is currently shown.
            RecordChecking += Antenna_RecordChecking;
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
        private void Antenna_Load(object sender, EventArgs e)
        {
            // Controls have to be initialised on Load before ReloadLabel can update them.
            dialogPlugInCoordinatesExtension.InitControls();
        }

        private void Antenna_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }
        #endregion
    }
}
