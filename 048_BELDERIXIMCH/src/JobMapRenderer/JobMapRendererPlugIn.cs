/*
 * Adds a ribbon when a document finishes initialising and removes the ribbon tab when it unloads,
 * in both cases only when AutoCAD is the running product. Adding goes through a command name sent
 * for execution, while removal calls AcRibbon directly.
 */
using System;

using BELDERIX.AC.API.AcUtils;

using BELDERIX.IM.CH.JobMapRenderer.Ribbon;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Config;

namespace BELDERIX.IM.CH.JobMapRenderer
{
    /// <summary>
    /// DocumentPlugin. Handles the ribbon for the job map renderer
    /// </summary>
    public class  JobMapRendererPlugIn : Autodesk.Map.IM.Forms.DocumentPlugIn
    {
        /// <summary>
        /// OnInitComplete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnInitComplete(object sender, EventArgs e)
        {
            Product vproductInfo = Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning;
            if (vproductInfo == Product.AutoCAD)
            {
            // The ribbon is built by executing this command name, not by calling AcRibbon as
            // OnUnload does.
            AcHelper.SendStringToExecute("AcRibbon_JobMapRenderer");
            }
        }

        public override void OnUnload(object sender, EventArgs e)
        {
            Product vproductInfo = ProductInfo.CurrentlyRunning;
            // RibbonTab entfernen
            if (vproductInfo == Product.AutoCAD)
            {
                new AcRibbon().RemoveRibbonTab();
            }
        }
    }
}
