/*
 * A report option page based on GBReportOptionPage. It adds a license check tied to this
 * assembly's product and, on initialization, sets the menu title and turns on saving.
 */
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.ReportPlugIn;

namespace BELDERIX.IM.CH.Grounding
{
    /// <summary>
    /// Report OptionPage
    /// </summary>
    class OptionPageReport : GBReportOptionPage
    {
        /// <summary>
        /// Needs an AssemblyProductAttribute on the assembly. If the product manager cannot find
        /// the name, the title passed on is null.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly pluginAssembly = this.GetType().Assembly;
            string assemblyProductName = (pluginAssembly.GetCustomAttributes<AssemblyProductAttribute>()).FirstOrDefault().Product;

            string assemblyProductTitle = ProductManager.GetInstance()
                .GetProductByName(assemblyProductName)?.Title;
            // Passes false for both flags, the same as the INTERLIS option page.
            return LicenseManager.GetInstance().ActivateLicenseV4(pluginAssembly  ,    //Plugin-Assembly
                                                                   assemblyProductTitle,   //Product
                                                                   Properties.Resources.genModulName,
                                                                   false,false);  //Modulname in Option-Page
        }

        public override void OnInitPage()
        {
            // Base initialization comes before setting the title and IsWriteable, so these
            // assignments come last.
            base.OnInitPage();
            // OptionPage Name
            this.MenuTitle = Properties.Resources.OptionPageReport_OnInitPage_Title;
            // Enable the Save Button
            IsWriteable = true;
        }
    }
}
