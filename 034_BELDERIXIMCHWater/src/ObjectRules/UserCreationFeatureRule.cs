using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Water.Properties;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Water.ObjectRules
{
    /// <summary>
    /// This feature rule is used to populate the 'UserCreation' system attribute. 
    /// </summary>
    public sealed class UserCreationFeatureRule : BELDERIX.IM.API.FeatureRules.UserCreationFeatureRule
    {
        /// <summary>Constructor for the UserCreationFeatureRule class.</summary>
        public UserCreationFeatureRule()
            : base(Properties.Resources.genSettingsThema)
        {
        }

        /// <summary>Determines if the license is available.</summary>
        /// <returns>True, if the license has been successfully activated.</returns>
        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string version = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, version, Resources.genModulName, false, false);
        }
    }
}
