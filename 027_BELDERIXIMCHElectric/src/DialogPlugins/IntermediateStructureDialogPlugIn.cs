/*
 * Dialog plug-in that adds a coordinates extension to a dialog. The constructor builds the
 * extension with "EL_STR_POINT", "FID_ATTR" and "FID". It then subscribes to Load, which
 * initialises the extension's controls, and to RecordChecking, which reloads the extension's label
 * each time a record is checked. LicenseAvailable makes the plug-in depend on license activation
 * for the assembly's product.
 */
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
	public sealed class IntermediateStructureDialogPlugIn : DialogPlugIn
	{
		private BELDERIX.IM.API.Forms.DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

		public IntermediateStructureDialogPlugIn()
		{
			this.dialogPlugInCoordinatesExtension = new BELDERIX.IM.API.Forms.DialogPlugInCoordinatesExtension(this, "EL_STR_POINT", "FID_ATTR", "FID");
			this.Load += IntermediateStructure_Load;
			this.RecordChecking += IntermediateStructure_RecordChecking;
		}

		public sealed override bool LicenseAvailable()
		{
			var assembly = GetType().Assembly;
			var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
			// The null-conditional leaves the title null when no product with that name is
			// registered, and that null is passed on to activation.
			var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
			return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName);
		}

		private void IntermediateStructure_Load(object sender, EventArgs e)
		{
			this.dialogPlugInCoordinatesExtension.InitControls();
		}

		private void IntermediateStructure_RecordChecking(object sender, RecordCheckingEventArgs e)
		{
			this.dialogPlugInCoordinatesExtension.ReloadLabel();
		}
	}
}
