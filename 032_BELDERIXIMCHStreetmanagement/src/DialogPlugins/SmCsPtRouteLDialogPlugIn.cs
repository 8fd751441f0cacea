/*
 * Wires a dialog to pick a street on the map: the constructor hands the dialog,
 * SmStStreetHelper.SelectFromMap, the SM_ST_STREET class and the FID_STREET attribute to a
 * MapSelectInfoControl, which does all the work, while licensing matches the route plug-in.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Functions;
using BELDERIX.IM.CH.Streetmanagement.Helper;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins
{
    public class SmCsPtRouteLDialogPlugIn : DialogPlugIn
    {
        #region fields

        private MapSelectInfoControl control;

        #endregion

        public SmCsPtRouteLDialogPlugIn()
        {
            // The control is built in the constructor, so it is tied to the dialog before any Load
            // or record event fires.
            this.control = new MapSelectInfoControl(this, SmStStreetHelper.SelectFromMap, "SM_ST_STREET", "FID_STREET");
        }

        /// <summary>
        /// Activate licensen
        /// </summary>
        /// <returns></returns>
        public sealed override bool LicenseAvailable()
        {
            // The product name comes from this assembly's AssemblyProductAttribute; an unknown
            // product gives a null title, which is still passed on to the activation.
            Assembly assembly = this.GetType().Assembly;
            string product = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(
                assembly,
                productTitle,
                Resources.genModulName,
                false, false);
        }
    }
}
