/*
 * Attaches site-selection and coordinate controls to a dialog. The constructor creates both
 * helpers and hooks Load, RecordChecking and ModeChanged. Load initializes the controls, each
 * record check reloads both labels, and a mode change is passed to the site selection only.
 * LicenseAvailable activates a license for the product named in the assembly.
 */
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Water.Controls;
using BELDERIX.IM.CH.Water.Properties;
using log4net;

namespace BELDERIX.IM.CH.Water.DialogPlugIns;

public class ControlSystemDialogPlugIn : DialogPlugIn
{
	private ILog logger;

	private bool isMapConnected;

	private SiteSelectControl siteSelect;

	private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

	public ControlSystemDialogPlugIn()
	{
		if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Map)
		{
			isMapConnected = true;
		}
		siteSelect = new SiteSelectControl(this);
		// Coordinates come from WA_POINT rows linked to the dialog's feature through FID_ATTR and
		// FID.
		dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "WA_POINT", "FID_ATTR", "FID");
		base.RecordChecking += ControlSystemDialogPlugIn_RecordChecking;
		base.Load += ControlSystemDialogPlugIn_Load;
		base.ModeChanged += ControlSystemDialogPlugIn_ModeChanging;
	}

	public sealed override bool LicenseAvailable()
	{
		Assembly assembly = GetType().Assembly;
		// The product name comes from the assembly's product attribute and is mapped to a
		// registered title, which is null when the product is unknown.
		string product = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault()!.Product;
		string productTitle = ProductManager.GetInstance().GetProductByName(product)?.Title;
		return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
	}

	private void ControlSystemDialogPlugIn_Load(object sender, EventArgs e)
	{
		logger = LogManager.GetLogger(GetType());
		siteSelect.InitControls();
		dialogPlugInCoordinatesExtension.InitControls();
	}

	private void ControlSystemDialogPlugIn_ModeChanging(object sender, EventArgs e)
	{
		siteSelect.ModeChange();
	}

	private void ControlSystemDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
	{
		siteSelect.ReloadLabel();
		dialogPlugInCoordinatesExtension.ReloadLabel();
	}
}
