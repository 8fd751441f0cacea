/*
 * Reuses the shared modification-date rule to write the current date when a feature is created or
 * changed. It configures the rule with this module's settings theme and adds a license check for
 * this assembly's product.
 */
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.FeatureRules;
using BELDERIX.IM.API.Licensing;

namespace BELDERIX.IM.CH.Grounding.ObjectRules
{
    /// <summary>
    /// Writes the current date in a date field on create or modification
    /// </summary>
    public sealed class DateModificationFeatureRule : BELDERIX.IM.API.FeatureRules.DateModificationFeatureRule
    {
        /// <summary>
        /// The base rule is handed the settings theme from the resources.
        /// </summary>
        public DateModificationFeatureRule()
            : base(Properties.Resources.genSettingsThema)
        {
        }

        /// <summary>
        /// Requires an AssemblyProductAttribute on the assembly. An unknown product name results in
        /// a null title, which is still passed to the license manager.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly pluginAssembly = this.GetType().Assembly;
            string assemblyProductName = (pluginAssembly.GetCustomAttributes<AssemblyProductAttribute>()).FirstOrDefault().Product;

            string assemblyProductTitle = ProductManager.GetInstance()
                .GetProductByName(assemblyProductName)?.Title;
            // Both flags are false, the same as in the creation-date rule.
            return LicenseManager.GetInstance().ActivateLicenseV4(pluginAssembly  ,    //Plugin-Assembly
                                                                   assemblyProductTitle,   //Product
                                                                   Properties.Resources.genModulName,
                                                                   false,false);  //Modulname wird mit übergeben                                                                      
        }

    }
}
