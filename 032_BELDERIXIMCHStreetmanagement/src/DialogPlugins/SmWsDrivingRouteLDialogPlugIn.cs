using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.Products;
using ProductManager = BELDERIX.API.Core.Products.ProductManager;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Helper;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using BELDERIX.IM.CH.Streetmanagement.Functions;
// ReSharper disable IdentifierTypo
namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins
{
    /// <summary>
    /// Class SmWsDrivingRouteLDialogPlugIn.
    /// Implements the <see cref="Autodesk.Map.IM.Forms.DialogPlugIn" />
    /// </summary>
    /// <seealso cref="Autodesk.Map.IM.Forms.DialogPlugIn" />
    public class SmWsDrivingRouteLDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SmWsDrivingRouteLDialogPlugIn"/> class.
        /// </summary>
        public SmWsDrivingRouteLDialogPlugIn()
        {
            // The helper wires map selection of a street into the FID_STREET field of this segment
            // form, so this dialog needs no handlers of its own.
            this.control = new MapSelectInfoControl(this, SmStStreetHelper.SelectFromMap, "SM_ST_STREET", "FID_STREET");
        }

        /// <summary>
        /// Returns <c>true</c>, when license available for this dialog.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        public sealed override bool LicenseAvailable()
        {
            // The licence check matches the driving-route form, so both forms are unlocked by the
            // same module licence.
            var executingAssembly = GetType().Assembly;
            var sourceProductName = executingAssembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault()!.Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(sourceProductName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(executingAssembly, productTitle, Resources.genModulName);
        }

        /// <summary>
        /// The control
        /// </summary>
        private MapSelectInfoControl control;
    }
}
