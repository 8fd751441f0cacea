using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.AcadMapUserFiles;
using System;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Ribbons;
using BELDERIX.IM.API.Modules.AcMapToAcad;
using BELDERIX.IM.API.Modules.Ribbons;
using BELDERIX.IM.CH.Modules;
using Autodesk.Map.IM.Config;

namespace BELDERIX.IM.CH.Modules
{
    /// <summary>
    /// Diese Klasse enthält Funktionenaufrufe, welche mit dem start und dem beenden des Plugins
    /// ausgeführt werden.
    /// </summary>
    public class GisModulesPlugInFree : ApplicationPlugIn
    {
        public override bool LicenseAvailable()
        {
            // The free variant always reports a licence, so loading never depends on licence
            // activation.
            return true;
        }

        /// <summary>
        /// Das Plugin Loaded-Event
        /// </summary>
        public override void OnLoad(object sender, EventArgs e)
        {
            // Product images are installed in every host, before the host check.
            AcadMapUserPicsHelper.InstallProductPics(this.GetType().Assembly);
            // The version-overview ribbon is only queued when running in AutoCAD Map.
            if (ProductInfo.CurrentlyRunning == Product.AcMap)
            {
                AcHelper.SendStringToExecute(RibbonHelper.GetAcRibbonLoadCommandWithTab("GBRIBBON_VERSIONOVERVIEW", "TAB_ID_GB_BOXTOOLS"));
            }
        }

        /// <summary>
        /// Das Plugin Unload-Event
        /// </summary>
        public override void OnUnload(object sender, EventArgs e)
        {
            // Tab removal runs only in AutoCAD Map, matching the host check on load.
            if (ProductInfo.CurrentlyRunning == Product.AcMap)
            {
                var ribbon = new AcRibbonMapToAcad();
                ribbon.RemoveRibbonTab();
            }
        }
    }
}
