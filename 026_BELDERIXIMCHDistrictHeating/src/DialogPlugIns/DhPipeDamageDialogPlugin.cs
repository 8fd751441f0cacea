/*
 * Dialog plug-in for pipe damage records that attaches a map-selection control limited to the
 * DH_PIPE table and a network-area helper when constructed.
 */
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.DistrictHeating.Functions;
using System.Linq;
using System.Reflection;

using BELDERIX.API.Core.Products;

using BELDERIX.IM.CH.DistrictHeating.Controllers;

using BELDERIX.IM.CH.DistrictHeating.Properties;


namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns
{
    internal class DhPipeDamageDialogPlugin : DialogPlugIn
    {
        /// <summary>
        /// Held in a field so the control stays referenced for the plug-in's lifetime.
        /// </summary>
        private MapSelectInfoControl control;

        public DhPipeDamageDialogPlugin() : base()
        {
            // Selection is from the map, limited to the DH_PIPE feature class, and tied to the
            // FID_PIPE field.
            control = new MapSelectInfoControl(this, MapSelection.SelectFromMap, new List<string> { "DH_PIPE" }, "FID_PIPE");
            // The created helper is not stored; only its construction with this plug-in matters
            // here.
            new DhNetworkAreaLocator(this);
        }

        /// <summary>
        /// Checks licenses for diese Plugin.
        /// </summary>
        /// <returns>
        /// <see cref="true"/> if license is given, otherwise <see cref="false"/>
        /// </returns>
        public sealed override bool LicenseAvailable()
        {
            // get Product-Name      
            string _Product_ = this.GetType().Assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // get Title
            string _Title_ = ProductManager.GetInstance().GetProductByName(_Product_)?.Title;
            // activate license
            return LicenseManager.GetInstance().ActivateLicenseV4(this.GetType().Assembly, _Title_, Properties.Resources.genModulName, false, false);
        }
    }
}
