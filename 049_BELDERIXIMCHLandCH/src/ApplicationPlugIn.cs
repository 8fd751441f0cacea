/*
 * Application-level plug-in that stores the host Application in a static field on load, so code
 * such as the command in AcadCommands can reach it without an instance. Under the VULCAN product
 * it also sends ribbon-loading commands on load and removes the map-to-acad ribbon tab on unload.
 */
using System;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.IM.API.Modules.Ribbons;
using log4net;
using Autodesk.Map.IM.Forms;
using System.Windows.Controls;
using BELDERIX.IM.API.Modules.AcMapToAcad;

namespace BELDERIX.IM.CH.LandCH
{
    public class ApplicationPlugIn : Autodesk.Map.IM.Forms.ApplicationPlugIn
    {
        /// <summary>
        /// Null until OnLoad runs, so reading StaticApplication before that returns null.
        /// </summary>
        private static Application staticApplication;

        public static Application StaticApplication => staticApplication;

        public override void OnLoad(object sender, EventArgs e)
        {
            staticApplication = Application;
            if (ProductInfo.CurrentlyRunning == Product.VULCAN)
            {
                LoadBoxtoolsRibbon();
            }
            LogManager.GetLogger(GetType());
        }

        private void LoadBoxtoolsRibbon()
        {
            AcHelper.SendStringToExecute(RibbonHelper.GetAcRibbonLoadCommandWithTab("GBRIBBON_VERSIONOVERVIEW", "TAB_ID_GB_BOXTOOLS"));
            AcHelper.SendStringToExecute(RibbonHelper.GetAcRibbonLoadCommandWithTab("GBRIBBON_DYNAMICLABELS", "TAB_ID_GB_BOXTOOLS"));
            AcHelper.SendStringToExecute("GBRIBBON_MAPTOACAD");
        }


        public override void OnUnload(object sender, EventArgs e)
        {
            if (ProductInfo.CurrentlyRunning == Product.VULCAN)
            {
                // Only the map-to-acad tab is removed here; the two ribbons loaded onto the box
                // tools tab are left as they are.
                new AcRibbonMapToAcad().RemoveRibbonTab();
            }
        }
    }
}
