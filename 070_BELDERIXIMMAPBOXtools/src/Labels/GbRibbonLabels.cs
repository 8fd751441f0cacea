/*
 * Puts a labels panel with six large buttons on a ribbon tab, each button starting one of the
 * label commands that LabelEditPlugIn registers under the names it exposes. The GBRIBBON_LABELS
 * command is the entry point. It checks the license, registers the default events and then asks
 * the base class to create the panel if it does not exist yet. CreateRibbonPanelSource overrides
 * the base class's panel factory and builds all buttons in one pass. The document field and the
 * LabelsLogic instance are fixed when the object is constructed.
 */
using System.Reflection;
using Autodesk.AutoCAD.Runtime;
using BELDERIX.AC.API;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Ribbons;
using BELDERIX.API.Core.ImageResources;
using BELDERIX.API.Core.Products;
using BELDERIX.API.Licensing.Properties;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.Modules.Constants;
using BELDERIX.IM.MAP.BOXtools.Properties;
using Autodesk.Map.IM.Forms;
using Autodesk.Windows;
using System.Linq;
using System.Windows.Controls;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.MAP.BOXtools.Labels.RotateLabels;
using BELDERIX.IM.MAP.BOXtools.Labels.EditBasePoints;
using BELDERIX.IM.MAP.BOXtools.Labels.EditLabelDef;

namespace BELDERIX.IM.MAP.BOXtools.Labels
{
    public class GbRibbonLabels : RibbonPanelBasis
    {
        /// <summary>
        /// Field initializer, so this holds whichever document was active when the ribbon object
        /// was created, not the one active when a button is clicked.
        /// </summary>
        private Document doc = Application.Active.Documents.Active;

        private LabelsLogic logic;

        private RibbonButton btnLabelOrientation;
        private RibbonButton btnLabelBaseLine;
        private RibbonButton btnLabelObject;
        private RibbonButton btnLabelAlignment;
        private RibbonButton btnLabelLabelDef;
        private RibbonButton btnLabelInfo;

        private RibbonPanelSource panel;

        public GbRibbonLabels()
        {
            // The tab id is the lookup key into ModulesConstants.RIBBON_TABS, and the tab name and
            // title come from Item1 and Item2 of that same entry, so the id must exist there.
            this.RibbonTabId = "TAB_ID_GB_LABELS";
            this.RibbonTabName = ModulesConstants.RIBBON_TABS[this.RibbonTabId].Item1;
            this.RibbonTabTitle = ModulesConstants.RIBBON_TABS[this.RibbonTabId].Item2;
            this.RibbonPanelId = "PANEL_ID_Labels";
            this.RibbonPanelPosition = Constants.BOXtoolsConstants.LABELS_RIBBON_PANEL_POSITION;
            this.RibbonPanelName = Properties.Resources.PanelLabelName;
            this.RibbonPanelTitle = Properties.Resources.PanelLabelTitle;
            this.ThemeSupport = true;
            this.logic = new LabelsLogic(doc);
        }

        /// <summary>
        /// The license check comes first so that an unlicensed session gets neither the registered
        /// events nor the panel.
        /// </summary>
        [CommandMethod("GBRIBBON_LABELS")]
        public void GbRibbon_Labels()
        {
            if (!LicenseAvailable())
                return;

            RegisterDefaultEvents();

            CreateRibbonPanelIfNotExisting(false);
        }

        protected override RibbonPanelSource CreateRibbonPanelSource()
        {
            // The theme is read once, so all six icons in this panel come from the same light or
            // dark image set.
            bool darkmode = IsDarkTheme();
            panel = CreateEmptyRibbonPanelSource();

            // Every button follows the same pattern: a title, a command name taken from
            // LabelEditPlugIn so the click runs the command that plugin registered, tooltip
            // content and expanded content, a medium image and a large item size, with vertical
            // orientation putting the image above the text.
            btnLabelOrientation = CreateRibbonButton(Properties.Resources.PanelLabelOrientationTitle, LabelEditPlugIn.CmdLabelOrientation, Properties.Resources.BoxToolTitle, Properties.Resources.PanelLabelOrientationContent, Properties.Resources.PanelLabelOrientationExpandedContent, null, ImageFactory.GetImage(ImageNames.GENERT, ImageSizes.Medium, darkmode), RibbonItemSize.Large);
            btnLabelOrientation.Orientation = Orientation.Vertical;
            btnLabelOrientation.ShowImage = true;
            // Buttons appear on the panel in the order they are added here.
            panel.Items.Add(btnLabelOrientation);

            btnLabelBaseLine = CreateRibbonButton(Properties.Resources.PanelLabelBaselineTitle, LabelEditPlugIn.CmdLabelBaseline, Properties.Resources.BoxToolTitle, Properties.Resources.PanelLabelBaselineContent, Properties.Resources.PanelLabelBaselineExpandedContent, null, ImageFactory.GetImage(ImageNames.SETOTRIENT, ImageSizes.Medium, darkmode), RibbonItemSize.Large);
            btnLabelBaseLine.Orientation = Orientation.Vertical;
            panel.Items.Add(btnLabelBaseLine);

            btnLabelObject = CreateRibbonButton(Properties.Resources.PanelLabelObjectTitle, LabelEditPlugIn.CmdLabelObject, Properties.Resources.BoxToolTitle, Properties.Resources.PanelLabelAlignAtObjectContent, Properties.Resources.PanelLabelAlignAtObjectExpandedContent, null, ImageFactory.GetImage(ImageNames.ALINATOBJ, ImageSizes.Medium, darkmode), RibbonItemSize.Large);
            btnLabelObject.Orientation = Orientation.Vertical;
            panel.Items.Add(btnLabelObject);

            btnLabelAlignment = CreateRibbonButton(Properties.Resources.PanelLabelAlignmentTitle, LabelEditPlugIn.CmdLabelAlignment, Properties.Resources.BoxToolTitle, Properties.Resources.PanelLabelAlignmentContent, Properties.Resources.PanelLabelAlignmentExpandedContent, null, ImageFactory.GetImage(ImageNames.LABELALIGN, ImageSizes.Medium, darkmode), RibbonItemSize.Large);
            btnLabelAlignment.Orientation = Orientation.Vertical;
            panel.Items.Add(btnLabelAlignment);

            // This button passes the Info tooltip texts as its content and expanded content.
            btnLabelLabelDef = CreateRibbonButton(Properties.Resources.PanelLabelLabelDefsTitle, LabelEditPlugIn.CmdLabelLabelDef, Properties.Resources.BoxToolTitle, Properties.Resources.PanelLabelInfoContent, Properties.Resources.PanelLabelInfoExpandedContent, null, ImageFactory.GetImage(ImageNames.LABELDEFS, ImageSizes.Medium, darkmode), RibbonItemSize.Large);
            btnLabelLabelDef.Orientation = Orientation.Vertical;
            panel.Items.Add(btnLabelLabelDef);

            btnLabelInfo = CreateRibbonButton(Properties.Resources.PanelLabelInfoTitle, LabelEditPlugIn.CmdLabelInfo, Properties.Resources.BoxToolTitle, Properties.Resources.PanelLabelInfoContent, Properties.Resources.PanelLabelInfoExpandedContent, null, ImageFactory.GetImage(ImageNames.LABELINFO, ImageSizes.Medium, darkmode), RibbonItemSize.Large);
            btnLabelInfo.Orientation = Orientation.Vertical;
            panel.Items.Add(btnLabelInfo);

            return panel;
        }

        /// <summary>
        /// Builds the feature name from the AssemblyProductAttribute of this assembly by looking up
        /// the product of that name in ProductManager and taking its Title. An unknown product
        /// leaves the feature name null, which is passed to ActivateLicenseV4 as it is.
        /// LabelEditPlugIn.LicenseAvailable runs the same check, but it writes no message.
        /// </summary>
        private bool LicenseAvailable()
        {
            Assembly licenseAssembly = this.GetType().Assembly;
            string productName = licenseAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string featureName = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            if (!LicenseManager.GetInstance().ActivateLicenseV4(licenseAssembly, featureName, Properties.Resources.genModulName))
            {
                // On a failed activation the licensing error text is written out so the user
                // learns why the panel did not appear.
                AcHelper.WriteMessage(BELDERIX.API.Licensing.Properties.Resources.ErrorCode_NORLAVAN22027);
                return false;
            }

            return true;
        }
    }
}
