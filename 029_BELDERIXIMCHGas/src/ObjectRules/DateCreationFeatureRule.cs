using BELDERIX.API.Core.Products;
using BELDERIX.IM.API;
using BELDERIX.IM.API.Licensing;
using System;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Gas.ObjectRules
{
    /// <summary> 
    /// Sets the date creation field to todays date 
    /// </summary> 
    public sealed class DateCreationFeatureRule : API.FeatureRules.DateCreationFeatureRule
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public DateCreationFeatureRule() : base(Properties.Resources.genSettingsThema) { }

        /// <summary>
        /// Check if the license is available
        /// </summary>
        /// <returns><c>True</c> if the license is available. Otherwise <c>False</c></returns>
        public sealed override Boolean LicenseAvailable()
        {
            Assembly executingAssembly = this.GetType().Assembly;
            // The product name comes from this module's own assembly attribute; if the assembly
            // carries no product attribute, this line throws instead of returning false.
            string product = executingAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // An unknown product yields a null title, which is passed on to the activation call
            // unchanged.
            string productTitle = ProductManager.GetInstance().GetProductByName(product)?.Title;
            // The module name is read from resources, so it follows the resource culture.
            return LicenseManager.GetInstance().ActivateLicenseV4(executingAssembly, productTitle, Properties.Resources.genModulName, false, false);
        }
    }
}
