/*
 * Gates the Interlis 2 options page on a license: the assembly's product attribute names a
 * product, the product manager supplies its title, and the license manager is asked to activate
 * for that title and the module name.
 */
using System.Linq;
using System.Reflection;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Interlis2;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Properties;

namespace BELDERIX.IM.CH.Streetmanagement
{
   internal class OptionPageIli2 : Ili2OptionPage
   {
      public OptionPageIli2()
          : base(true)
      { }

      public sealed override bool LicenseAvailable()
      {
         var assembly = this.GetType().Assembly;
         var productBase = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
         var productInformation = ProductManager.GetInstance().GetProductByName(productBase);
         // If no product matches the name, the title is null and is still passed on.
         var productName = productInformation?.Title;

         return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productName, Resources.genModulName, false, false);
      }
      public override void OnInitPage()
      {
         base.OnInitPage();

         MenuTitle = Resources.OptionPageIli2SettingsMenuTitle;
         IsWriteable = true;
      }

   }

}
