/*
 * Free variant of the plug-in that skips any licence check. In AutoCAD it loads only the version
 * overview ribbon into the BOXtools tab, and on unload it removes the FID search tab.
 */
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.IM.API.Modules.Ribbons;
using BELDERIX.IM.MAP.BOXtools.ObjectSearchFid;
using System;

namespace BELDERIX.IM.MAP.BOXtools
{
    public class BOXtoolsPlugInFree : ApplicationPlugIn
    {
        public override bool LicenseAvailable()
        {
            // No licence activation is attempted, so the plug-in is available unconditionally.
            return true;
        }

        public override void OnInitComplete(object sender, EventArgs e)
        {
            if (ProductInfo.CurrentlyRunning == Product.Acad)
            {
                // Unlike the licensed plug-in, this one targets the BOXtools tab id rather than
                // the labels tab.
                AcHelper.SendStringToExecute(RibbonHelper.GetAcRibbonLoadCommandWithTab("GBRIBBON_VERSIONOVERVIEW", "TAB_ID_GB_BOXTOOLS"));
            }
        }

        public override void OnUnload(object sender, EventArgs e)
        {
            if (ProductInfo.CurrentlyRunning == Product.Acad)
            {
                GbRibbonFidSearch gbFidSearch = new GbRibbonFidSearch();
                gbFidSearch.RemoveRibbonTab();
            }
        }
    }
}
