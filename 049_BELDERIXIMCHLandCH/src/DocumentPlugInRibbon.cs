/*
 * Per-document plug-in that acts only under the VULCAN product. After base initialisation it sends
 * host commands that load the AcRibbon_MutTable ribbon, plus the version-overview and
 * dynamic-labels ribbons onto the TAB_ID_GB_CH_TOOLS tab. On unload it removes the
 * AcRibbonMutTable tab.
 */
using System;
using System.Windows;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Ribbons;
using BELDERIX.IM.API.Modules.Ribbons;
using BELDERIX.IM.CH.LandCH.Ribbon;
using log4net;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.CH.LandCH
{
    public class DocumentPlugInRibbon : DocumentPlugIn
    {
        public override void OnInitComplete(object sender, EventArgs e)
        {
            // Base handling runs before any ribbon command is sent.
            base.OnInitComplete(sender, e);
            if (ProductInfo.CurrentlyRunning == Product.VULCAN)
            {
                LoadChToolsRibbon();
            }
        }
        private void LoadChToolsRibbon()
        {
            AcHelper.SendStringToExecute("AcRibbon_MutTable");
            // These are the same two ribbons the application plug-in loads, but placed on the CH
            // tools tab instead of the box tools tab.
            AcHelper.SendStringToExecute(RibbonHelper.GetAcRibbonLoadCommandWithTab("GBRIBBON_VERSIONOVERVIEW", "TAB_ID_GB_CH_TOOLS"));
            AcHelper.SendStringToExecute(RibbonHelper.GetAcRibbonLoadCommandWithTab("GBRIBBON_DYNAMICLABELS", "TAB_ID_GB_CH_TOOLS"));
        }
        public override void OnUnload(object sender, EventArgs e)
        {
            base.OnUnload(sender, e);
            if (ProductInfo.CurrentlyRunning == Product.VULCAN)
            {
                new AcRibbonMutTable().RemoveRibbonTab();
            }
        }
    }
}
