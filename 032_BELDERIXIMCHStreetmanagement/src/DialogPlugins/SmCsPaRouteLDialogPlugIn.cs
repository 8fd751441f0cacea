/*
 * Backs the dialog for a route line record. Its constructor creates a MapSelectInfoControl that
 * links the record to a street in SM_ST_STREET through FID_STREET, using the street helper's map
 * selection. The license check is the same product-based activation as the route plug-in's.
 */
using System.Linq;
using System.Reflection;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;

using BELDERIX.API.Core.Linq;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Functions;
using BELDERIX.IM.CH.Streetmanagement.Helper;
using BELDERIX.IM.CH.Streetmanagement.Properties;

namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins
{
    /// <summary>
    /// Dialog PlugIn for Signpost-Route-Line
    /// </summary>
    public class SmCsPaRouteLDialogPlugIn : DialogPlugIn
    {
        #region Fields

        /// <summary>
        /// Holds the street-selection control, which is created once in the constructor and kept
        /// for the dialog's lifetime.
        /// </summary>
        private MapSelectInfoControl control;

        #endregion Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="SmCsPaRouteLDialogPlugIn"/> class
        /// </summary>
        public SmCsPaRouteLDialogPlugIn()
        {
            // The control receives this plug-in, the selection routine, the target street class
            // and the attribute that stores the chosen street's FID.
            this.control = new MapSelectInfoControl(this, SmStStreetHelper.SelectFromMap, "SM_ST_STREET", "FID_STREET");
        }

        #region Overridden Methods

        /// <summary>
        /// LicenseAvailable-Method
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly asm = GetType().Assembly;
            var pa1 = asm.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault();
            string productDnName1 = pa1.Product;
            string productText = ProductManager.GetInstance().GetProductByName(productDnName1)?.Title;

            // Activation uses this assembly's product title and the module name from the
            // resources.
            bool bActivated = LicenseManager.GetInstance().ActivateLicenseV4(asm, productText, Resources.genModulName, false, false);
            return bActivated;
        }
        #endregion Overridden Methods
    }
}
