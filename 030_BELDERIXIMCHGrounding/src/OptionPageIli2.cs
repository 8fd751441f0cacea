/*
 * An INTERLIS 2 option page built on the shared Ili2OptionPage. It adds a license check for this
 * assembly's product and, on initialization, sets its menu title and makes the page writable. The
 * constructor passes true to the base class.
 */
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Interlis2;
using BELDERIX.IM.API.Licensing;
namespace BELDERIX.IM.CH.Grounding
{
    /// <summary>
    /// OptionPage
    /// </summary>
    class OptionPageIli2 : Ili2OptionPage
    {
        /// <summary>
        /// The product title is resolved from the first AssemblyProductAttribute of the assembly
        /// and is null when the product manager does not know the name.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly pluginAssembly = this.GetType().Assembly;
            string assemblyProductName = (pluginAssembly.GetCustomAttributes<AssemblyProductAttribute>()).FirstOrDefault().Product;

            string assemblyProductTitle = ProductManager.GetInstance()
                .GetProductByName(assemblyProductName)?.Title;
            // Both flags are false, the same values the report option page uses.
            return LicenseManager.GetInstance().ActivateLicenseV4(pluginAssembly  ,    //Plugin-Assembly
                                                                   assemblyProductTitle,   //Product
                                                                   Properties.Resources.genModulName,
                                                                   false,false);  //Modulname in Option-Page
        }

        /// <summary>
        /// This method is executed when this option page is initialized.
        /// </summary>
        public override void OnInitPage()
        {
            // The base initialization runs first, so the title and write flag set after it are the
            // values that remain.
            base.OnInitPage();
            // OptionPage Name
            this.MenuTitle = Properties.Resources.OptionPageIli2_OnInitPage_Title;
            // Enable the Save Button
            IsWriteable = true;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public OptionPageIli2() : 
            base(true)
        {
        }

    }
}
