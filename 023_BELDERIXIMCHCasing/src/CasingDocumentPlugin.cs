/*
 * Lets the casing document plug-in load only when its licence activates. The assembly's product
 * name is resolved to a registered product title, and that title, the module name resource and the
 * assembly go to the license manager.
 */
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using LicenseManager = BELDERIX.IM.API.Licensing.LicenseManager;
using BELDERIX.IM.CH.Casing.Properties;


namespace BELDERIX.IM.CH.Casing
{
  public sealed class CasingDocumentPlugin : DocumentPlugIn
  {
    public sealed override bool LicenseAvailable()
    {

			Assembly assembly = GetType().Assembly;
			string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
			string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
			bool v = false;
			// Unlike the rule and option-page classes, this call passes true for both trailing
			// flags.
			v = LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, true, true);
			return v;
		}
	}
}
