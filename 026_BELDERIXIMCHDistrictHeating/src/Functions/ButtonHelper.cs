/*
 * Extension methods on a dialog plug-in that build buttons for that plug-in's dialog. Each method
 * makes one call to DefaultApiControlButton.Create and returns its ButtonControl. The
 * select-in-map and info buttons take their images from the TIFF resource set, and the copy
 * buttons use the 16-pixel copy icon as a bitmap; these image buttons pass an empty caption. The
 * text buttons pass no image and show the given caption instead. Overloads without an enableButton
 * parameter pass whether the Autodesk Map client is running in that same argument, so those
 * buttons follow the runtime environment. The overloads that take enableButton let the caller
 * decide.
 */
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Functions;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Desktop;
using Autodesk.Map.IM.ImageResources.Tiff;
using System;

namespace BELDERIX.IM.CH.DistrictHeating.Functions
{
	public static class ButtonHelper
	{
		public static Button CreateSelectInMapButton(this DialogPlugIn plugin, string controlName, string toolTip, Action<object, EventArgs> click)
		{
			return DefaultApiControlButton.Create(controlName, TiffFactory.GetImage(TiffNames.VectorLayers, true, false), string.Empty, toolTip, MapRuntimeEnvironment.IsAutodeskMapClientRunning(), plugin.Dialog, click).ButtonControl;
		}

		public static Button CreateInfoButton(this DialogPlugIn plugin, string controlName, string toolTip, Action<object, EventArgs> click)
		{
			return DefaultApiControlButton.Create(controlName, TiffFactory.GetImage(TiffNames.LayerInfo, true, false), string.Empty, toolTip, MapRuntimeEnvironment.IsAutodeskMapClientRunning(), plugin.Dialog, click).ButtonControl;
		}

		public static Button CreateCopyButton(this DialogPlugIn plugin, string controlName, string toolTip, Action<object, EventArgs> click)
		{
			return DefaultApiControlButton.Create(controlName, Icons.Copy16.ToBitmap(), string.Empty, toolTip, MapRuntimeEnvironment.IsAutodeskMapClientRunning(), plugin.Dialog, click).ButtonControl;
		}

		public static Button CreateCopyButton(this DialogPlugIn plugin, string controlName, string toolTip, bool enableButton, Action<object, EventArgs> click)
		{
			return DefaultApiControlButton.Create(controlName, Icons.Copy16.ToBitmap(), string.Empty, toolTip, enableButton, plugin.Dialog, click).ButtonControl;
		}

		public static Button CreateTextButton(this DialogPlugIn plugin, string controlName, string buttonText, string toolTip, Action<object, EventArgs> click)
		{
			return DefaultApiControlButton.Create(controlName, null, buttonText, toolTip, MapRuntimeEnvironment.IsAutodeskMapClientRunning(), plugin.Dialog, click).ButtonControl;
		}

		public static Button CreateTextButton(this DialogPlugIn plugin, string controlName, string buttonText, string toolTip, bool enableButton, Action<object, EventArgs> click)
		{
			return DefaultApiControlButton.Create(controlName, null, buttonText, toolTip, enableButton, plugin.Dialog, click).ButtonControl;
		}
	}
}
