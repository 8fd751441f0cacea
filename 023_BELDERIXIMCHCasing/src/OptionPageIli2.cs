/*
 * Provides the INTERLIS 2 option page, with a licence check, a menu title and a writeable flag set
 * on init. checkDMCodes scans every code in the given set and returns true only when none of them
 * matches one of three excluded code numbers.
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
  using BELDERIX.IM.API.Interlis2;

  using BELDERIX.IM.CH.Casing.Properties;

  internal class OptionPageIli2 : Ili2OptionPage
  {
    public OptionPageIli2() : base(true)
    {
    }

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

      base.MenuTitle = Resources.OptionPageIli2MenuTitle;
      base.IsWriteable = true;
    }

	/// <summary>
	/// Example: a set holding DMCodeNumber(84, 10, 8) among other codes yields false, while an
	/// empty set yields true because the loop never runs.
	/// </summary>
	public override bool checkDMCodes(DMCodes allCodes)
    {
      List<DMCodeNumber> codeExclusions = new List<DMCodeNumber>();
      codeExclusions.Add(new DMCodeNumber(84, 10, 5));
      codeExclusions.Add(new DMCodeNumber(84, 10, 8));
      codeExclusions.Add(new DMCodeNumber(84, 10, 2));

      bool isEnabled = true;
      foreach (DMCode code in allCodes)
      {
        // Matching uses DMCodeNumber equality through List.Contains. The loop does not stop at the
        // first match, but the result is the same.
        if (codeExclusions.Contains(code.Code))
        {
          isEnabled = false;
        }
      }

      return isEnabled;
    }
  }
}
