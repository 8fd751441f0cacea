/*
 * Hooks an external cross-section menu into the Segment container of the electric explorer. The
 * license check reads the assembly's product attribute, looks up the product title and activates a
 * license for this module. On load, unless running in the Field product, it subscribes to the
 * explorer's FlyInInitComplete event. When that event fires, it creates the ExternalCrossSection
 * handler and extends the Segment container's menu with it, so the menu is added only after the
 * explorer has finished initialising.
 */
using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.Electric.ExternalCrossSection.Properties;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms.UserControls;
using Autodesk.Map.IM.Modules.Electric.Common.Forms;
using Autodesk.Map.IM.Modules.Electric.Common;
using Autodesk.Map.IM.Modules.Electric.Common.API;
using BELDERIX.IM.API.Licensing;
using Autodesk.Map.IM.Config;
using BELDERIX.API.Core.Products;
using Autodesk.Map.IM.Modules.Common;
using System.ComponentModel;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Modules.Common.API.Forms;
using LicenseManager = BELDERIX.IM.API.Licensing.LicenseManager;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Electric.ExternalCrossSection
{
    public class ECSDocumentPlugIn : DocumentPlugIn
    {
        /// <summary>
        /// Stays null until FlyInInitComplete finds a Segment container. It is held in a field so
        /// the menu handler lives as long as the plug-in.
        /// </summary>
        protected ExternalCrossSection externalCrossSection;
        
        public sealed override bool LicenseAvailable()
        {
            // refine license check for calling assembly only
            System.Reflection.Assembly calling = this.GetType().Assembly;
            // The product name from the assembly attribute is the key used to look up the
            // registered product. An unknown product gives a null title through the
            // null-conditional.
            string productID = calling.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).Cast<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productID)?.Title;

            // Both flags are passed as true here, whereas the feature-rule plug-in passes false
            // for both.
            return LicenseManager.GetInstance().ActivateLicenseV4(calling, productTitle, Resources.genModulName, true, true);
        }

        public override void OnLoad(Object sender, EventArgs args)
        {
            // In the Field product nothing is subscribed, so the cross-section menu never appears
            // there.
            if (ProductInfo.CurrentlyRunning == Product.Field)
            {
                return;
            }

            (ElectricHelper.GetInstance(this.Document.Connection).ElectricExplorer as ElectricExplorerDocumentFlyIn).FlyInInitComplete += this.FlyInInitComplete;
        }

        public void FlyInInitComplete(object sender, EventArgs args)
        {
            var electricHelper = ElectricHelper.GetInstance(this.Document.Connection);
            var electricExplorer = electricHelper.ElectricExplorer as ElectricExplorerDocumentFlyIn;

            // Without a Segment container no handler is created and no menu entry is added.
            if (electricExplorer.Containers.ContainsKey("Segment"))
            {
                var container = electricExplorer.Containers["Segment"];
                this.externalCrossSection = new ExternalCrossSection(this.Document, electricHelper);

                container.ExtendMenu(externalCrossSection, "Segment");
            }
        }
    }
}
