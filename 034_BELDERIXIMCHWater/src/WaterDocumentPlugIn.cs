/*
 * Defines the water document plug-in, which exposes the document's connection. It reports license
 * availability through the same product-title lookup as the option pages.
 */
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.CH.Water
{
    public class WaterDocumentPlugIn : Autodesk.Map.IM.Forms.DocumentPlugIn
    {
        public TBConnection Connection
        {
            // Read on each access, so it always reflects the document's current connection.
            get { return base.Document.Connection; }
        }

        public sealed override bool LicenseAvailable()
        {
            System.Reflection.Assembly assembly = this.GetType().Assembly;

            string product = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).Cast<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            var supportedProduct = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product);
            string productTitle = (supportedProduct != null) ? supportedProduct.Title : null;
            // Unlike the option pages, this activation call passes true for both trailing flags.
            return API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, true, true);
        }
    }
}
