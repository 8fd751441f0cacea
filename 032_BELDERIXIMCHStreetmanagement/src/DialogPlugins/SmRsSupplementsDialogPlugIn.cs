/*
 * Adds a help-line button to the supplements dialog's toolbar. The button builds a help line from
 * the record that is currently shown. It also sets up map selection and position creation against
 * SM_RS_POSITION through FID_RS_POSITION. Licensing follows the assembly's product attribute.
 */
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Functions;
using BELDERIX.IM.CH.Streetmanagement.Helper;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins
{
    public class SmRsSupplementsDialogPlugIn : DialogPlugIn
    {
        private MapSelectInfoControl selector;
        private SignPositionCreator positionCreator;
        private ToolBarButton createHelpLine = new ToolBarButton();

        public SmRsSupplementsDialogPlugIn()
        {
            // Passes the position helper's SelectFromMap, the SM_RS_POSITION class and its
            // FID_RS_POSITION attribute to the map-selection control.
            selector = new MapSelectInfoControl(this, SmRsPositionHelper.SelectFromMap, "SM_RS_POSITION", "FID_RS_POSITION");
            positionCreator = new SignPositionCreator(this, "FID_RS_POSITION");
        }

        /// <summary>
        /// Looks up the product named in the assembly's AssemblyProductAttribute and activates the
        /// license for its title and the module name.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var appProduct = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(appProduct)?.Title;
            return LicenseManager.GetInstance()
                .ActivateLicenseV4(assembly, product, Resources.genModulName);
        }

        public override void OnInitToolBar(object sender, ToolBarEventArgs e)
        {
            base.OnInitToolBar(sender, e);
            e.ToolBar.Buttons.Add(createHelpLine, "LineString", Resources.DlgCreateHelpLineToolTip);
            // Removing the handler before adding it keeps exactly one subscription if the toolbar
            // is initialized again, so one click never runs CreateHelpLine twice.
            createHelpLine.Click -= createHelpLine_Click;
            createHelpLine.Click += createHelpLine_Click;
        }

        private void createHelpLine_Click(object sender, EventArgs e)
        {
            CreateHelpLine();
        }

        /// <summary>
        /// Does nothing when the dialog has no record. Otherwise it loads the current feature by
        /// its FID and hands it, with the document, to HelpLineHelper.
        /// </summary>
        private void CreateHelpLine()
        {
            if (Dialog.Record.Count == 0)
            {
                return;
            }

            var feature = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());
            Functions.HelpLineHelper.CreateHelpLineBySign(Dialog.Document, feature);
        }
    }
}
