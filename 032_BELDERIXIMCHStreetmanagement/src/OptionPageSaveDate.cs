/*
 * Autofields options page whose theme and menu title come from resources through the base
 * constructor, and which counts as available only when the license check for the assembly's
 * product succeeds.
 */
using System.Linq;
using System.Reflection;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.FeatureRules;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Properties;

namespace BELDERIX.IM.CH.Streetmanagement
{
   public sealed class OptionPageSaveDate : OptionPageAutofields
   {
      public OptionPageSaveDate()
          : base(Resources.genSettingsThema, Resources.OptionPageAutofieldsSettingsMenuTitle)
      { }

      public sealed override bool LicenseAvailable()
      {
         var assembly = this.GetType().Assembly;
         var productBase = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
         var productInformation = ProductManager.GetInstance().GetProductByName(productBase);
         // If no product matches the name, the title is null and is still passed to the activation
         // call.
         var productName = productInformation?.Title;

         return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productName, Resources.genModulName, false, false);
      }
   }
}
