/*
 * Report options page guarded by the same license check as the other pages here, resolving the
 * product title from the assembly's product attribute; its initialization sets the menu title and
 * makes the page writable.
 */
using System.Linq;
using System.Reflection;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.ReportPlugIn;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Properties;

namespace BELDERIX.IM.CH.Streetmanagement
{
   public class OptionPageReport : GBReportOptionPage
   {
      public sealed override bool LicenseAvailable()
      {
         var assembly = this.GetType().Assembly;
         var productBase = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
         var productInformation = ProductManager.GetInstance().GetProductByName(productBase);
         var productName = productInformation?.Title;

         return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productName, Resources.genModulName, false, false);
      }
      public override void OnInitPage()
      {
         // Called first so that the menu title and writable flag below are assigned after it.
         base.OnInitPage();

         MenuTitle = Resources.OptionPageReportTitle;
         IsWriteable = true;
      }
   }
}
