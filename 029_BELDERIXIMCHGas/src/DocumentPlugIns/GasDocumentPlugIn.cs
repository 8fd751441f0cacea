/*
 * Document plug-in for the gas module whose only member is the licence check. It finds the product
 * named in the assembly's product attribute and activates the licence with its Title and the
 * module name, passing both flags true where the dialog plug-ins pass false.
 */
using System.Linq;
using System.Reflection;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;

namespace BELDERIX.IM.CH.Gas.DocumentPlugIns
{
    public sealed class GasDocumentPlugIn : DocumentPlugIn
    {
        /// <summary>
        /// Check license
        /// </summary>
        /// <returns></returns>
        public sealed override bool LicenseAvailable()
        {
            var myAssembly = this.GetType().Assembly;
            var productName = (((AssemblyProductAttribute)myAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false).FirstOrDefault()).Product);
            var dbProduct = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(myAssembly, dbProduct, BELDERIX.IM.CH.Gas.Properties.Resources.genModulName, true, true);
        }

    }
}
