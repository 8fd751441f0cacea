using System.Reflection;
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.UnitSupport;
using BELDERIX.API.Core.Products;

namespace BELDERIX.IM.CH.Controlcable
{
    public sealed class ControlCableDocumentPlugIn : DocumentPlugIn
    {
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // The ?. gives a null title when no product matches the assembly's product name. That
            // null is passed on as productName.
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            // Only this licence check shows the not-licensed message and quits on it. The option
            // pages and feature rules repeat the same check with both set to false.
            return API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(
                   assembly: assembly,
                   translatedProductName: productTitle,
                   translatedFunctionName: Properties.Resources.genModulName,
                   showMessageOnNotLicensed: true,
                   quitOnNotLicensed: true
                );
        }
    }
}
