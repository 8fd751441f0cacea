/*
 * Dialog plug-in that creates a map-select button when the dialog loads and disposes it when the
 * dialog unloads. Clicking the $APIMAPSELECTLIGHTFEATUREBUTTON control runs a choose-and-assign
 * command on the current record's feature. EL_LIGHT is the only selectable class, FID_LIGHT is the
 * target attribute, and an electric utility point controller drives the choice. Buttons are kept
 * in a list of disposables so that Unload can release them all at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Controllers;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
    public sealed class LightRopeDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Assigned only in the Load handler, so Logger returns null until the dialog has loaded.
        /// </summary>
        private log4net.ILog logger;

        public log4net.ILog Logger { get => logger; }

        /// <summary>
        /// Holds the buttons created in Load. Unload passes this list to ClearWithItemDisposal,
        /// which disposes the items.
        /// </summary>
        private List<IDisposable> apiButtons = new List<IDisposable>();

        public LightRopeDialogPlugIn()
        {
            this.Load += LightRope_Load;
			this.Unload += LightRope_Unload;
		}

        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName);
        }

		private void LightRope_Unload(object sender, EventArgs e)
		{
			ApiButtonsListHelper.ClearWithItemDisposal(apiButtons);
		}

		private void LightRope_Load(object sender, EventArgs e)
        {
            logger = log4net.LogManager.GetLogger(GetType());

            InitializeApiButtons();
        }

        private void InitializeApiButtons()
        {
            this.apiButtons.Add(CreateSelectFeatureApiButton());
        }

        private DefaultApiControlButton CreateSelectFeatureApiButton()
        {
            return DefaultApiControlButton.Create(
                "$APIMAPSELECTLIGHTFEATUREBUTTON",
                TiffFactory.GetImage(TiffNames.C6),
                string.Empty,
                string.Empty,
                MapRuntimeEnvironment.IsAutodeskMapClientRunning(),
                this.Dialog,
                this.MapSelectFeatureButtonClick);
        }

        private void MapSelectFeatureButtonClick(object arg1, EventArgs arg2)
        {
            // Looks up the stored feature for the record's FID in the dialog's feature class, and
            // passes it as the feature that the chosen light is assigned to.
            var currentFeature = this.Dialog.FeatureClass.GetFeature(this.Dialog.Record.Fid());

            // The trailing flag is true here, whereas the structure deco plug-in passes false for
            // the same parameter.
            var settings = new ChooseAndAssignFeatureSettings(
                this.Dialog,
                currentFeature,
                new[] { "EL_LIGHT" },
                "FID_LIGHT",
                ChooseFeatureControllerFactory.CreateChooseElectricOnlyUtilityPointFeatureController(),
                true
            );

            new ChooseAndAssignFeatureCommand().Execute(settings);
        }
    }
}
