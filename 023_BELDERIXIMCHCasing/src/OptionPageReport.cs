/*
 * Report option page that checks the module licence, takes its menu title from resources and marks
 * itself writeable on init. It returns false from checkDMCodes for any set of codes containing one
 * of three excluded code numbers.
 */
namespace BELDERIX.IM.CH.Casing
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Reflection;
  using System.Windows.Forms;

  using Autodesk.Map.IM.Data;
  using Autodesk.Map.IM.Forms;

  using BELDERIX.API.Core.Products;
  using BELDERIX.IM.API.Licensing;
  using LicenseManager = BELDERIX.IM.API.Licensing.LicenseManager;
  using BELDERIX.IM.API.ReportPlugIn;

  using BELDERIX.IM.CH.Casing.Properties;

  internal class OptionPageReport : GBReportOptionPage
  {
		/// <summary>
		/// Passes false for both trailing activation flags, as the rule classes do.
		/// </summary>
		public sealed override bool LicenseAvailable()
		{

			Assembly assembly = GetType().Assembly;
			string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
			string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
			bool v = false;
			v = LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
			return v;
		}

		/// <summary>
		/// INITIALISATION
		/// </summary>
		public override void OnInitPage()
    {
      base.OnInitPage();

      base.MenuTitle = Resources.OptionPageReportMenuTitle;
      base.IsWriteable = true;
    }

	/// <summary>
	/// Returns true unless some code in allCodes equals DMCodeNumber(84, 10, 5), (84, 10, 8) or
	/// (84, 10, 2). Every code is checked, and an empty set gives true.
	/// </summary>
	public override bool checkDMCodes(DMCodes allCodes)
    {
      List<DMCodeNumber> codeExclusions = new List<DMCodeNumber>();
      codeExclusions.Add(new DMCodeNumber(84, 10, 5));
      codeExclusions.Add(new DMCodeNumber(84, 10, 8));
      codeExclusions.Add(new DMCodeNumber(84, 10, 2));

      bool isEnabled = true;
      foreach (DMCode code in allCodes)
        if (codeExclusions.Contains(code.Code))
          isEnabled = false;

      return isEnabled;
    }
  }
}
