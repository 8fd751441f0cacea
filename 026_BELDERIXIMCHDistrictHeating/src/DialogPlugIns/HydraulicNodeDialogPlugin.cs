using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.DistrictHeating;
using BELDERIX.IM.CH.DistrictHeating.Functions;

using BELDERIX.IM.CH.DistrictHeating.Properties;

using BELDERIX.API.Core.Products;

using System.Reflection;
using System.Linq;


namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns
{
    /// <summary>
    /// Hydraulic node form: only adds network area linking and the licence check.
    /// </summary>
    class DhHydraulicNodeDialogPlugin : DialogPlugIn
    {
        public DhHydraulicNodeDialogPlugin() : base()
        {
            // The locator is created only so it can attach itself to this plugin; the reference is
            // not kept.
            DhNetworkAreaLocator networkAreaLocator = new DhNetworkAreaLocator(this);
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


    /// <summary>
    /// Hydraulic section form: same setup as the hydraulic node form, with network area linking and
    /// the licence check.
    /// </summary>
    class DhHydraulicSectionDialogPlugin : DialogPlugIn
    {
        public DhHydraulicSectionDialogPlugin() : base()
        {
            DhNetworkAreaLocator networkAreaLocator = new DhNetworkAreaLocator(this);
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
