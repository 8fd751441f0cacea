/*
 * Sets up the ribbons only when the running product is PRO. After initialization it queues
 * ribbon-loading commands, and on unload it removes two ribbon tabs. Other products get no ribbon
 * work at either stage.
 */
using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Config;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Ribbons;
using BELDERIX.IM.MAP.BOXtools.Labels;
using BELDERIX.IM.MAP.BOXtools.ObjectSearchFid;
using BELDERIX.IM.API.Modules;
using BELDERIX.IM.API.Modules.Ribbons;

namespace BELDERIX.IM.MAP.BOXtools
{
    public class BOXToolsPlugIn : ApplicationPlugIn
    {
        public BOXToolsPlugIn()
        {
        }

        public override void OnInitComplete(object sender, EventArgs e)
        {
            
            //AC only
            if (ProductInfo.CurrentlyRunning == Product.PRO)
            {
                // The commands are queued as strings for the host to execute, so they run in the
                // order sent.
                AcHelper.SendStringToExecute("GBRIBBON_FIDSEARCH");
                // The same ribbon name is passed with two different tab ids, so its load command
                // is requested once for each tab.
                AcHelper.SendStringToExecute(RibbonHelper.GetAcRibbonLoadCommandWithTab("GBRIBBON_VERSIONOVERVIEW", "TAB_ID_GB_BOXTOOLS"));
                AcHelper.SendStringToExecute(RibbonHelper.GetAcRibbonLoadCommandWithTab("GBRIBBON_VERSIONOVERVIEW", "TAB_ID_GB_LABELS"));
                AcHelper.SendStringToExecute(RibbonHelper.GetAcRibbonLoadCommandWithTab("GBRIBBON_DYNAMICLABELS", "TAB_ID_GB_BOXTOOLS"));
                AcHelper.SendStringToExecute("GBRIBBON_MAPTOACAD");
                AcHelper.SendStringToExecute("GBRIBBON_LABELS");
            }
        }

        public override void OnUnload(object sender, EventArgs e)
        {
            if (ProductInfo.CurrentlyRunning == Product.PRO)
            {
                // New instances are created just to remove the labels and FID-search tabs.
                GbRibbonLabels ribbonLabels = new GbRibbonLabels();
                ribbonLabels.RemoveRibbonTab();
                GbRibbonFidSearch ribbonFid = new GbRibbonFidSearch();
                ribbonFid.RemoveRibbonTab();
            }
        }
    }
}
