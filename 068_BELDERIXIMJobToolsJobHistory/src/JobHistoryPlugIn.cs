/*
 * Gates the plug-in on a license and, when running under AutoCAD, loads one ribbon onto two tabs
 * once initialization completes. The license check derives a product title from the assembly's
 * product attribute and activates a license for this assembly under the module-name resource.
 */
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.Modules.Ribbons;
using BELDERIX.IM.JobTools.JobHistory.Properties;
using System;
using System.Linq;
using System.Reflection;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.JobTools.JobHistory
{
    public class JobHistoryPlugIn : ApplicationPlugIn
    {
        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // The product lookup is null-conditional, so an unknown product name passes a null
            // title on to activation.
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }

        public override void OnInitComplete(object sender, EventArgs e)
        {
            // do the ribbon initialization here, if needed
            if (ProductInfo.CurrentlyRunning == Product.AutoCAD)
            {
                // The same ribbon is queued for two different tabs, one command string each.
                AcHelper.SendStringToExecute(RibbonHelper.GetAcRibbonLoadCommandWithTab("GBRIBBON_JOBSINFO", "TAB_ID_GB_BOXTOOLS"));
                AcHelper.SendStringToExecute(RibbonHelper.GetAcRibbonLoadCommandWithTab("GBRIBBON_JOBSINFO", "TAB_ID_GB_CH_TOOLS"));
            }
        }
        public override void OnUnload(object sender, EventArgs e)
        {
            base.OnUnload(sender, e);
            _ = ProductInfo.CurrentlyRunning;
        }
    }
}
