/*
 * Provides the writable report option page on the report plug-in base. Its license check uses the
 * same lookup as the Interlis2 page: assembly product name, then product title, then license
 * activation for the resource module name. Initialization sets the page's menu title from
 * resources.
 */
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.ReportPlugIn;
using BELDERIX.IM.CH.Gas.Properties;
using System.Linq;

namespace BELDERIX.IM.CH.Gas
{
    /// <summary>
    /// Class OptionPageReport
    /// </summary>
    public class OptionPageReport : GBReportOptionPage
    {
        #region Constructors

        public OptionPageReport() : base()
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Sealed, so derived pages cannot replace this license check.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var activeAssembly = GetType().Assembly;
            var productAttribute = activeAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).FirstOrDefault() as System.Reflection.AssemblyProductAttribute;
            // A product name with no registered product gives a null title here.
            string productTitle = ProductManager.GetInstance().GetProductByName(productAttribute.Product)?.Title;
            string moduleName = Resources.genModulName;
            return LicenseManager.GetInstance().ActivateLicenseV4(activeAssembly, productTitle, moduleName, false, false);
        }

        public override void OnInitPage()
        {
            base.OnInitPage();
            // Set after base initialization, so these values are applied last.
            this.MenuTitle = Resources.OptionPageReportGasSettings;
            this.IsWriteable = true;
        }

        #endregion

    }
}
