/*
 * Provides a writable option page built on the Interlis2 option-page base, gated by a module
 * license. The license check reads the product name from the assembly's attributes, looks up that
 * product's title and asks the license manager to activate the module under that title.
 * Initialization sets the menu title from resources.
 */
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Interlis2;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Gas.Properties;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Gas
{
    /// <summary>
    /// Class OptionPageIli2
    /// </summary>
    public class OptionPageIli2 : Ili2OptionPage
    {

        #region Overrides

        /// <summary>
        /// Sealed, so subclasses keep this check; GetType() returns the runtime type, so a subclass
        /// in another assembly would have that assembly's attributes read.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly activeAssembly = GetType().Assembly;
            var productAttribute = activeAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false).FirstOrDefault() as AssemblyProductAttribute;
            // If no product matches the name, the title passed on is null.
            string productTitle = ProductManager.GetInstance().GetProductByName(productAttribute.Product)?.Title;
            string moduleName = Resources.genModulName;
            return LicenseManager.GetInstance().ActivateLicenseV4(activeAssembly, productTitle, moduleName, false, false);
        }

        public override void OnInitPage()
        {
            // Base initialization runs first, and the title and writable flag below are applied
            // after it.
            base.OnInitPage();
            MenuTitle = Resources.OptionPageOIDSettingsMenuTitle;
            IsWriteable = true;
        }

        #endregion

        #region Constructors
        public OptionPageIli2() : base(true)
        {
        }
        #endregion
    }
}
