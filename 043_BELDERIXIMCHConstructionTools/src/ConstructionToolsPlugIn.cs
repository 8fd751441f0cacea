/*
 * When the host is AutoCAD, loads a ribbon tab after the plug-in initializes and removes it on
 * unload; under any other product both handlers do nothing.
 */
using System;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Ribbons;
using BELDERIX.IM.CH.ConstructionTools.Constants;

namespace BELDERIX.IM.CH.ConstructionTools
{
    public class ConstructionToolsPlugIn : DocumentPlugIn
    {
        #region DocumentPlugIn Member

        public override void OnInitComplete(object sender, EventArgs e)
        {
            if (ProductInfo.CurrentlyRunning == Product.AutoCAD)
            {
                // The ribbon is loaded indirectly, by sending a command string to AutoCAD rather
                // than building it here.
                AcHelper.SendStringToExecute(ConstructionToolsConstants.CUSTOMCOGOS_COMMAND_RIBBONLOAD);
            }
        }

        public override void OnUnload(object sender, EventArgs e)
        {
            if (ProductInfo.CurrentlyRunning == Product.AutoCAD)
            {
                // A new ribbon instance is created just to remove the tab, since no instance is
                // kept from load time.
                RibbonBasis ccRibbon = new Ribbon.AcRibbon();
                ccRibbon.RemoveRibbonTab();
            }
        }

        #endregion
    }
}
