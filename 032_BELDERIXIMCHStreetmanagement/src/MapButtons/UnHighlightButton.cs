/*
 * Builds a map button on the dialog with the feature-highlight image, empty text, the given tool
 * tip and click handler, passing whether the Autodesk Map client is running.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Functions;

namespace BELDERIX.IM.CH.Streetmanagement.MapButtons;

public static class UnHighlightButton
{
    public static DefaultApiControlButton CreateButton(Dialog dialog, string controlName, string toolTip, System.Action<object, System.EventArgs> click)
    {
        return DefaultApiControlButton.Create(controlName, TiffFactory.GetImage(TiffNames.FeaHighlight), string.Empty, toolTip,
            MapRuntimeEnvironment.IsAutodeskMapClientRunning(), dialog, click);
    }
}
