/*
 * Adds buttons to a document's standard toolbar once the plug-in's license check passes. The check
 * builds a product title from the assembly's product attribute and hands it to the license
 * manager. Toolbar setup always adds a close-all button, and adds unhighlight and feature-search
 * buttons only under MapGuide desktop. Close-all and feature search send a command string through
 * AcHelper, while unhighlight acts on the document's map directly.
 */
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources;
using Autodesk.Map.IM.ImageResources.Desktop;
using BELDERIX.API.Core.Products;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.Modules;
using System;
using System.Linq;
using System.Reflection;
using ToolBarButton = Autodesk.Map.IM.Forms.ToolBarButton;

using ImProductInfo = Autodesk.Map.IM.Config.ProductInfo;
using ImProduct = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.MAP.BOXtools.DocumentPlugin
{
    public class BOXtoolsDocumentPlugin : DocumentPlugIn
    {
        public sealed override bool LicenseAvailable()
        {
            // GetType() gives the runtime type, so the product attribute is read from the assembly
            // that defines the actual plug-in class.
            var assembly = this.GetType().Assembly;
            var productAttribute = assembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault();
            var productName = productAttribute.Product;
            var currentProduct = ProductManager.GetInstance().GetProductByName(productName);
            // If no product matches the name, the title is null and null is passed on as the
            // licensing product name.
            var gboxProductNameForLicensing = currentProduct?.Title;
            bool licAvail = LicenseManager.GetInstance().ActivateLicenseV4(
                assembly, gboxProductNameForLicensing,
                Properties.Resources.genModulName, false, false);

            return licAvail;
        }

        public ToolBarButton ToolBarButton = new ToolBarButton();

        public override void OnInitToolBars(object sender, ToolBarsEventArgs e)
        {
            var standardToolBar = e.ToolBars.Item(DocumentToolbarType.Standard);

            // The close-all button after this block is added for every product.
            if (ImProductInfo.CurrentlyRunning == ImProduct.mapGuideDesktop)
            {
                var tbbButtonUnHighlightAll = new ToolBarButton();
                tbbButtonUnHighlightAll.Click += TbbUnHighlightAll_Click;
                standardToolBar.Buttons.Add(tbbButtonUnHighlightAll, "UnHighlightAll", Properties.Resources.TBBUnhighlightAllString);

                // The icon is registered only when its key is absent, so a repeated toolbar
                // initialization adds no second entry. The button then refers to the icon by that
                // same key.
                if (!ImageListProvider.Imagelist.Images.ContainsKey(IconNames.Icon_PositionFinder16.ToString()))
                    ImageListProvider.Imagelist.Images.Add(IconNames.Icon_PositionFinder16.ToString(), Icons.PositionFinder16);
                var tbbButtonFeatureSearch = new ToolBarButton();
                tbbButtonFeatureSearch.Click += TbbFeatureSearch_Click;
                standardToolBar.Buttons.Add(tbbButtonFeatureSearch, IconNames.Icon_PositionFinder16.ToString(), Properties.Resources.TBBFeatureSearch);
            }

            if (!ImageListProvider.Imagelist.Images.ContainsKey(IconNames.Icon_CloseAll16.ToString()))
                ImageListProvider.Imagelist.Images.Add(IconNames.Icon_CloseAll16.ToString(), Icons.CloseAll16);
            var tbbButtonCloseAll = new ToolBarButton();
            tbbButtonCloseAll.Click += TbbCloseAll_Click;
            standardToolBar.Buttons.Add(tbbButtonCloseAll, IconNames.Icon_CloseAll16.ToString(), Properties.Resources.TBBCloseAll);
        }

        /// <summary>
        /// The command string is handed to AcHelper instead of being run here.
        /// </summary>
        private void TbbCloseAll_Click(object sender, EventArgs e)
        {
            AcHelper.SendStringToExecute("TBWINCLOSEALL");
        }

        private void TbbUnHighlightAll_Click(object sender, EventArgs e)
        {
            Document.Map.UnhighlightFeatures();
        }

        private void TbbFeatureSearch_Click(object sender, EventArgs e)
        {
            AcHelper.SendStringToExecute("TBFEATURESEARCH");
        }
    }
}
