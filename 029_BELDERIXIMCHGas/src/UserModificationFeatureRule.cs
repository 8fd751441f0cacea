/*
 * Adapts the base user-modification feature rule to this gas module by passing it
 * Resources.genSettingsThema and adding a licence check.
 */
using System.Linq;
using System.Reflection;
using BELDERIX.IM.API;
using BELDERIX.IM.API.FeatureRules;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Gas.Properties;
using BELDERIX.API.Core.Products;

namespace BELDERIX.IM.CH.Gas
{
    public sealed class UserModificationFeatureRule : BELDERIX.IM.API.FeatureRules.UserModificationFeatureRule
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the UserModificationFeatureRule class.
        /// </summary>
        public UserModificationFeatureRule()
            : base(Resources.genSettingsThema)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The product name comes from the assembly's first AssemblyProduct attribute, which must
        /// exist. The title looked up from that name may be null, and both go with the module name
        /// resource to ActivateLicenseV4, whose answer is returned.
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
