/*
 * Registers the grounding document plug-in. Its only logic is the license check, which asks the
 * license manager to activate the product title that belongs to the assembly's product attribute.
 */
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;

namespace BELDERIX.IM.CH.Grounding
{
    /// <summary>
    /// Document Plugin for the grounding document
    /// </summary>
    public sealed class GroundingDocumentPlugIn : DocumentPlugIn
    {
        /// <summary>
        /// This needs an AssemblyProductAttribute on the assembly. A product name that the product
        /// manager does not know gives a null title.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly pluginAssembly = this.GetType().Assembly;
            string assemblyProductName = (pluginAssembly.GetCustomAttributes<AssemblyProductAttribute>()).FirstOrDefault().Product;

            string assemblyProductTitle = ProductManager.GetInstance()
                .GetProductByName(assemblyProductName)?.Title;
            // This is the only call in these files that passes true for both flags.
            return LicenseManager.GetInstance().ActivateLicenseV4(pluginAssembly  ,    //Plugin-Assembly
                                                                   assemblyProductTitle,   //Product
                                                                   Properties.Resources.genModulName,
                                                                   true,true);  //Modulname in Option-Page
        }
    }
}
