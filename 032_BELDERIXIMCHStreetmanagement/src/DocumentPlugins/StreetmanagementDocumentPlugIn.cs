using BELDERIX.IM.API.Licensing;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using System.Linq;
using BELDERIX.IM.API.Functions;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Settings;
using Document = Autodesk.Map.IM.Forms.Document;

namespace BELDERIX.IM.CH.Streetmanagement.DocumentPlugins
{
    /// <summary>
    /// Das Streetmanagement Plugin
    /// </summary>
    public class StreetmanagementDocumentPlugIn : DocumentPlugIn
    {

        /// <summary>
        /// Checks if the license is valid.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the license is valid;
        /// <see langword="false"/> if the license is not valid or does not exist
        /// </returns>
        public sealed override bool LicenseAvailable()
        {
            var assembly = this.GetType().Assembly;

            // FirstOrDefault gives null when the assembly has no product attribute, and reading
            // Product then throws.
            string assemblyProductName = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).OfType<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            // An unknown product name leaves product null, so a null title is passed to the
            // licence check.
            var product = ProductManager.GetInstance().GetProductByName(assemblyProductName);

            return LicenseManager.GetInstance().ActivateLicenseV4(
                assembly,
                product?.Title,
                Resources.genModulName,
                true,
                true
            );
        }
    }

}
