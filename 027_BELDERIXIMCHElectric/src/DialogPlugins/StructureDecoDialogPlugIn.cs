/*
 * Dialog plug-in that creates a map-select button when the dialog loads and disposes it when the
 * dialog unloads. Clicking the $APIMAPSELECTSTRUCTFEATUREBUTTON control runs a choose-and-assign
 * command on the current record's feature. The selectable classes come from a fixed
 * comma-separated list of EL_ classes, and FID_FEATURE is the target attribute. An electric
 * structure controller drives the choice. LicenseAvailable makes the plug-in depend on license
 * activation for the assembly's product.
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
    public sealed class StructureDecoDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Assigned only in the Load handler, so Logger returns null until the dialog has loaded.
        /// </summary>
        private log4net.ILog logger;

        public log4net.ILog Logger { get => logger; }

        /// <summary>
        /// Holds the buttons created in Load. Unload releases them all through
        /// ClearWithItemDisposal.
        /// </summary>
        private List<IDisposable> apiButtons = new List<IDisposable>();

        public StructureDecoDialogPlugIn()
        {
            this.Load += StructureDeco_Load;
			this.Unload += StructureDeco_Unload;
		}

        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            // The product name from the assembly's AssemblyProductAttribute is mapped to a
            // registered product title, which is used for license activation.
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName);
        }

        private void StructureDeco_Load(object sender, EventArgs e)
        {
            logger = log4net.LogManager.GetLogger(GetType());

            InitializeApiButtons();
        }

		private void StructureDeco_Unload(object sender, EventArgs e)
		{
			ApiButtonsListHelper.ClearWithItemDisposal(apiButtons);
		}

		private void InitializeApiButtons()
        {
            this.apiButtons.Add(CreateSelectFeatureApiButton());
        }

        private DefaultApiControlButton CreateSelectFeatureApiButton()
        {
            return DefaultApiControlButton.Create(
                "$APIMAPSELECTSTRUCTFEATUREBUTTON",
                TiffFactory.GetImage(TiffNames.C6),
                string.Empty,
                string.Empty,
                MapRuntimeEnvironment.IsAutodeskMapClientRunning(),
                this.Dialog,
                this.MapSelectFeatureButtonClick);
        }

        private void MapSelectFeatureButtonClick(object sender, EventArgs args)
        {
            // Looks up the stored feature for the record's FID, and passes it as the feature that
            // the chosen structure is assigned to.
            var currentFeature = this.Dialog.FeatureClass.GetFeature(this.Dialog.Record.Fid());
            // Split(',') turns this string into the array of selectable class names. Entries are
            // not trimmed, so no spaces may follow the commas.
            string csvPossibleChooseFeatureClassNames = "EL_TRANSFORMER_BANK,EL_SEGMENT,EL_PATHWAY,EL_FEEDER_PILLAR,EL_LINK_BOX,EL_PAD,EL_MANHOLE,EL_ARRESTOR,EL_INTERNAL_CELL,EL_TOWER,EL_SUBSTATION,EL_ANTENNA,EL_VAULT,EL_FUSE_BANK,EL_POLE,EL_CONNECTOR,EL_GUY,EL_TRAFO_STATION,EL_LV_BOARD";

            var settings = new ChooseAndAssignFeatureSettings(
                this.Dialog,
                currentFeature,
                csvPossibleChooseFeatureClassNames.Split(','),
                "FID_FEATURE",
                ChooseFeatureControllerFactory.CreateChooseElectricStructureUtilityFeatureController(),
                false
            );

            new ChooseAndAssignFeatureCommand().Execute(settings);
        }
    }
}
