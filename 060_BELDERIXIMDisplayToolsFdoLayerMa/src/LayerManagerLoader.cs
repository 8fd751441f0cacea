/*
 * Acts as the Map IM application plug-in for the layer manager. Its license check follows the same
 * steps as the one in the commands class. Once initialization completes, and only when the host is
 * AutoCAD, it queues AC_LAYMAN so the ribbon tab is built without the user typing the command.
 * Unloading does nothing.
 */
using BELDERIX.API.Licensing;
using BELDERIX.AC.API;
using AcUtils = BELDERIX.AC.API.AcUtils;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Licensing;
using System;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using AppPlugIn = Autodesk.Map.IM.Forms.ApplicationPlugIn;
using ProductInfo = Autodesk.Map.IM.Config.ProductInfo;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn
{
    public class LayerManagerLoader : AppPlugIn
    {
        /// <summary>
        /// Checks if a license is available for this product.
        /// </summary>
        /// <returns>True if license is activated within this machine, otherwise false</returns>
        public sealed override bool LicenseAvailable()
        {
            // GetType returns the runtime type, so a derived plug-in in another assembly would be
            // checked against that assembly's product attribute.
            Assembly executingAssembly = this.GetType().Assembly;
            string str = executingAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(str);
            string Title = product != null ? product.Title : null;

            var retVal = BELDERIX.IM.API.Licensing.LicenseManager.GetInstance().
                ActivateLicenseV4(executingAssembly, Title, Properties.Resources.genModulName, false, false);

            return retVal;
        }

        public override void OnInitComplete(object sender, EventArgs e)
        {
            // Under any other host product no command is sent, so the ribbon is not created
            // automatically.
            if (ProductInfo.CurrentlyRunning == Product.AutoCAD)
                AcUtils.AcHelper.SendStringToExecute("AC_LAYMAN");
        }

        public override void OnUnload(object sender, EventArgs e)
        {
        }
    }
}
