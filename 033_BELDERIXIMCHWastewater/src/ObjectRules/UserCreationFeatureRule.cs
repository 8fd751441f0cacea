/*
 * Plugs the shared user-creation feature rule into this wastewater module: the base class does the
 * work, this class supplies its settings theme and checks the module license.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Utilities.FeatureRules;
using Autodesk.Map.IM.FeatureRules.InfoService;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.Properties;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace BELDERIX.IM.CH.Wastewater.ObjectRules
{
    public sealed class UserCreationFeatureRule : BELDERIX.IM.API.FeatureRules.UserCreationFeatureRule
    {
        /// <summary>
        /// Passes the module's settings theme from the resources to the base rule.
        /// </summary>
        public UserCreationFeatureRule() : base(Resources.genSettingsThema)
        {
        }

        /// <summary>
        /// Activates the license by the assembly's product title and the module name.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly pluginAssembly = GetType().Assembly;
            string productName = pluginAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(pluginAssembly, productTitle, Properties.Resources.genModulName, false, false);
        }
    }
}
