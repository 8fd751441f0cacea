using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Water.Properties;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Water.ObjectRules
{
    /// <summary>
    /// This feature rule is used to populate the 'DateCreation' system attribute. 
    /// </summary>
    public sealed class DateCreationFeatureRule : BELDERIX.IM.API.FeatureRules.DateCreationFeatureRule
    {
        /// <summary>Constructor for the DateCreationFeatureRule class.</summary>
        public DateCreationFeatureRule()
            : base(Properties.Resources.genSettingsThema)
        {
        }

        /// <summary>Determines if the license is available.</summary>
        /// <returns>True, if the license has been successfully activated.</returns>
        public sealed override bool LicenseAvailable()
        {
            // The assembly must carry an AssemblyProductAttribute. Without one, FirstOrDefault
            // returns null and reading Product throws.
            Assembly assembly = this.GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // If no product is registered under this name, version is null and is passed on to the
            // activation as null.
            string version = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, version, Resources.genModulName, false, false);
        }
    }
}
