/*
 * Sets up the shared user-modification feature rule with this module's settings theme from the
 * resources. It answers LicenseAvailable by reading the assembly's product name and looking up
 * that product's title, then returning whether license activation for the assembly under that
 * title and the module name succeeds.
 */
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data.DAL.Queries;
using Autodesk.Map.IM.FeatureRules;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.FeatureRules;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.DistrictHeating;
using global::BELDERIX.IM.CH.DistrictHeating.Properties;

namespace BELDERIX.IM.CH.DistrictHeating.ObjectRules
{
	public sealed class UserModificationFeatureRule : BELDERIX.IM.API.FeatureRules.UserModificationFeatureRule
	{
		public UserModificationFeatureRule()
			: base(Resources.genSettingsThema)
		{
		}

		public sealed override bool LicenseAvailable()
		{
			Assembly assembly = GetType().Assembly;
			string product = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
			string title = ProductManager.GetInstance().GetProductByName(product)?.Title;
			return LicenseManager.GetInstance().ActivateLicenseV4(assembly, title, Resources.genModulName, false, false);
		}
	}
}
