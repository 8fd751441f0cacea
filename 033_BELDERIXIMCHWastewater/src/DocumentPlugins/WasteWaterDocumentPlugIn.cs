/*
 * Ties the wastewater module's document to its license and, when the document unloads, clears the
 * shared settings instances.
 */
using System;
using System.Linq;
using System.Reflection;

using Autodesk.Map.IM.Forms;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.DocumentPlugins
{
    public class WasteWaterDocumentPlugIn : DocumentPlugIn
    {
        #region Public constructors

        public WasteWaterDocumentPlugIn()
        {
            this.Unload += this.WasteWaterDocumentPlugIn_Unload;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Same product lookup as the dialog plug-ins, but it calls ActivateLicenseV4 with both
        /// trailing flags true instead of false.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly asm = base.GetType().Assembly;

            string moduleProductName = asm.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string modulTitle = ProductManager.GetInstance().GetProductByName(moduleProductName)?.Title;

            bool activateLicense = LicenseManager.GetInstance().ActivateLicenseV4(asm, modulTitle,
                Properties.Resources.genModulName, true, true);
            return activateLicense;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Calls ClearInstance on WasteWaterSettings and DateSavingSettings when the document
        /// unloads, so their static state is reset for the next load.
        /// </summary>
        private void WasteWaterDocumentPlugIn_Unload(object sender, EventArgs e)
        {
            WasteWaterSettings.ClearInstance();
            DateSavingSettings.ClearInstance();
        }

        #endregion
    }
}
