/*
 * Adapts the base user-creation feature rule to this gas module by passing it
 * Resources.genSettingsThema and adding a licence check.
 */
using Autodesk.Map.IM.FeatureRules;
using BELDERIX.IM.API;
using BELDERIX.IM.API.FeatureRules;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Gas.Properties;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;

namespace BELDERIX.IM.CH.Gas
{
    public sealed class UserCreationFeatureRule : BELDERIX.IM.API.FeatureRules.UserCreationFeatureRule
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the UserCreationFeatureRule class.
        /// </summary>
        public UserCreationFeatureRule()
            : base(Resources.genSettingsThema)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Reads the product name from the assembly's first AssemblyProduct attribute, which must
        /// exist. It then looks up the product title by that name, which is null if no product
        /// matches, and returns the result of activating the licence with the module name resource.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = this.GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance()
                .ActivateLicenseV4(assembly, productTitle, BELDERIX.IM.CH.Gas.Properties.Resources.genModulName, false, false);
        }

        #endregion
    }
}
