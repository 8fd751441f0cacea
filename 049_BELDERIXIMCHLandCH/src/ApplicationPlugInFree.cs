/*
 * Sets up the plug-in. It always reports its licence as available. On load it stores the
 * Application in a static property and installs product pictures from this assembly. Only when
 * running in AutoCAD does it send a ribbon load command on load, and remove the ribbon tab on
 * unload.
 */
namespace BELDERIX.IM.CH.LandCH
{
	using System;
	using Autodesk.Map.IM.Forms;
	using BELDERIX.AC.API.AcUtils;
	using BELDERIX.AC.API.Ribbons;
	using BELDERIX.IM.API.AcadMapUserFiles;
	using BELDERIX.IM.API.Modules.AcMapToAcad;
	using BELDERIX.IM.API.Modules.Ribbons;
	using EventArgs = System.EventArgs;

	using CurrentProduct = Autodesk.Map.IM.Config.ProductInfo;
	using Product = Autodesk.Map.IM.Config.Product;

	public class ApplicationPlugInFree : ApplicationPlugIn
	{
		/// <summary>
		/// Static so code without a plug-in instance can reach the Application; null until OnLoad
		/// runs.
		/// </summary>
		public static Application StaticApplication { get; private set; }

		public override bool LicenseAvailable()
		{
			return true;
		}

		public override void OnLoad(object sender, EventArgs e)
		{
			StaticApplication = Application;
			AcadMapUserPicsHelper.InstallProductPics(GetType().Assembly);

			// Matches Product.AutoCAD only, so other products never get this ribbon command.
			if (CurrentProduct.CurrentlyRunning.Equals(Product.AutoCAD))
			{
				AcHelper.SendStringToExecute(RibbonHelper.GetAcRibbonLoadCommandWithTab("GBRIBBON_VERSIONOVERVIEW", "TAB_ID_GB_BOXTOOLS"));
			}
		}

		public override void OnUnload(object sender, EventArgs e)
		{
			if (CurrentProduct.CurrentlyRunning.Equals(Product.AutoCAD))
			{
				RibbonBasis acBeldeRixCADRibbon = new AcRibbonMapToAcad();

				acBeldeRixCADRibbon.RemoveRibbonTab();
			}
		}
	}
}
