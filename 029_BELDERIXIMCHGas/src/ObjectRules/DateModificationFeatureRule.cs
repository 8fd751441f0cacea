using BELDERIX.API.Core.Products;
using BELDERIX.IM.API;
using BELDERIX.IM.API.Licensing;
using System;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Gas.ObjectRules
{
    /// <summary> 
    /// Sets the date modification field to todays date 
    /// </summary> 
    public sealed class DateModificationFeatureRule : API.FeatureRules.DateModificationFeatureRule
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public DateModificationFeatureRule() : base(Properties.Resources.genSettingsThema) { }

        /// <summary>
        /// Check if the license is available
        /// </summary>
        /// <returns><c>True</c> if the license is available. Otherwise <c>False</c></returns>
        public sealed override Boolean LicenseAvailable()
        {
            Assembly executingAssembly = this.GetType().Assembly;
            // The assembly of this sealed type is the gas module itself, so its product attribute
            // decides which product is looked up; without one, this line throws.
            string product = executingAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // If the product manager knows no such product, the title stays null.
            string productTitle = ProductManager.GetInstance().GetProductByName(product)?.Title;
            // The rule only works when this activation returns true.
            return LicenseManager.GetInstance().ActivateLicenseV4(executingAssembly, productTitle, Properties.Resources.genModulName, false, false);
        }
    }
}
