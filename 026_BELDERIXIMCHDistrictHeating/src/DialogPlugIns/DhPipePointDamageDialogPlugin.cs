/*
 * Two damage dialog plugins, each attaching a map-selection control and a network area locator and
 * using the same module license check. The point damage dialog lets the user pick a feature from
 * seven district heating point classes on the map and stores the choice in FID_FEATURE. The
 * segment damage dialog allows only DH_SEGMENT and stores the choice in FID_SEGMENT.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.DistrictHeating.Functions;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static BELDERIX.IM.CH.DistrictHeating.Properties.Resources;

namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns
{
    #region DhPipePointDamageDialog
    internal class DhPipePointDamageDialogPlugin : DialogPlugIn
    {
        /// <summary>
        /// Keeps the selection control referenced for as long as the plugin exists.
        /// </summary>
        private MapSelectInfoControl control;

        public DhPipePointDamageDialogPlugin()
        {
            // The point classes the user may pick; they are the same seven classes that have type
            // lookups in the pipe dialog's node labels.
            var featureClassList = new List<string>
            {
                "DH_LEAKAGE_LOCATING",
                "DH_INTERMEDIATE_POINT",
                "DH_ARMATURE",
                "DH_STATICS_POINT",
                "DH_FIXTURE",
                "DH_FEEDER",
                "DH_FITTING"
            };

            control = new MapSelectInfoControl(
                this,
                MapSelection.SelectFromMap,
                featureClassList,
                "FID_FEATURE");

            new DhNetworkAreaLocator(this);
        }

        /// <summary>
        /// Available only when the module license activates for this assembly's product.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var currentAssembly = GetType().Assembly;
            var productAttribute = currentAssembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault();
            var product = productAttribute.Product;
            var displayName = ProductManager.GetInstance().GetProductByName(product)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(
                currentAssembly,
                displayName,
                genModulName);
        }
    }
    #endregion

    #region DhSegmentDamageDialog
    internal class DhSegmentDamageDialogPlugin : DialogPlugIn
    {
        private MapSelectInfoControl control;

        public DhSegmentDamageDialogPlugin()
        {
            // Only DH_SEGMENT features can be chosen, and the selection goes to FID_SEGMENT.
            control = new MapSelectInfoControl(
                this,
                MapSelection.SelectFromMap,
                new List<string> { "DH_SEGMENT" },
                "FID_SEGMENT");

            new DhNetworkAreaLocator(this);
        }

        public sealed override bool LicenseAvailable()
        {
            var currentAssembly = GetType().Assembly;
            var productAttribute = currentAssembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault();
            var product = productAttribute.Product;
            var displayName = ProductManager.GetInstance().GetProductByName(product)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(
                currentAssembly,
                displayName,
                genModulName);
        }
    }
    #endregion
}
