/*
 * A dialog plug-in that adds a license check to the standard dialog. It resolves its assembly's
 * product title and asks the shared license manager to activate that product for this module.
 */
using Autodesk.Map.IM.Config;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.CH.Grounding.DialogPlugIns
{
    public class AdPointArticleDialogPlugIn : DialogPlugIn
    {
        public AdPointArticleDialogPlugIn()
        {
            // Evaluates the currently running product info on construction and throws the result
            // away.
            _ = Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning;
        }
        public sealed override bool LicenseAvailable()
        {
            System.Reflection.Assembly pluginAssembly = this.GetType().Assembly;

            // This needs an AssemblyProductAttribute on the assembly, and the first one names the
            // product. An unknown name makes the title null through the null-conditional, and that
            // null goes on to the license call.
            string assemblyProductName = (pluginAssembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>()).FirstOrDefault().Product;

            string assemblyProductTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance()
                .GetProductByName(assemblyProductName)?.Title;
            // Both flags are false here, the same values the other dialog plug-in and the option
            // pages use.
            return BELDERIX.IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(pluginAssembly  ,    //Plugin-Assembly
                                                                   assemblyProductTitle,   //Product
                                                                   Properties.Resources.genModulName,
                                                                   false,false);  //Modulname in Option-Page
        }
    
    }
}
