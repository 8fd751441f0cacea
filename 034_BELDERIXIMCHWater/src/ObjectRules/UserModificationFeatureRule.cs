using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Water.Properties;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Water.ObjectRules
{
    /// <summary>
    /// This feature rule is used to populate the 'UserModification' system attribute. 
    /// </summary>
    public sealed class UserModificationFeatureRule : BELDERIX.IM.API.FeatureRules.UserModificationFeatureRule
    {
        /// <summary>Constructor for the UserModificationFeatureRule class.</summary>
        public UserModificationFeatureRule()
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
