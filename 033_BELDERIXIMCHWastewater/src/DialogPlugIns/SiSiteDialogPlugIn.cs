using System;
using System.Linq;
using System.Reflection;

using log4net;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;

using BELDERIX.IM.CH.Wastewater;

using BELDERIX.IM.CH.Wastewater.Controllers;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Utilities;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Forms.Events;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    /// <summary>
    /// enhancement of other DialogPlugIn's
    /// add digitize button to UUO_V2.0/WW_SI_SITE_DETAIL_CA,WW_SI_SITE_L 
    /// add formular button to all si site tables
    /// </summary>
    public class SiSiteDialogPlugIn : DialogPlugIn
    {
        private ILog logger;
        // flag whether BELDERIX.IM connected with mapcad
        private bool isMapConnect = false;
        // button for map selecting feature
        private const string btnMapSelectFeatureName = "$WWMAPSELECTFEATURE";
        private Button btnMapSelectFeature = null;
        // flag whether exist map selecting button
        private bool isExistBtnMapSelectFeature = false;
        // button for showing form dialog
        private const string btnShowFormFeatureName = "$WWSHOWFORMFEATURE";
        private Button btnShowFormFeature = null;
        // flag whether exist form showing button
        private bool isExistBtnShowFormFeature = false;

        // toolbar Icon and button for UUO digitize
        private const string digiSiteCAIcon = "CompoundPolygon";
        private const string digiSiteLiIcon = "LineString";
        private ToolBarButton digiSiteCA = new ToolBarButton();
        private ToolBarButton digiSiteLi = new ToolBarButton();
        /// <summary>
        /// Construtor
        /// </summary>
        public SiSiteDialogPlugIn()
        {
            this.Load += new EventHandler(SiSiteDialogPlugIn_Load);
            this.ModeChanged += new EventHandler(SiSiteDialogPlugIn_ModeChanging);
            // The product check runs once, in the constructor, so isMapConnect stays fixed for the
            // life of the plug-in.
            if (ProductInfo.CurrentlyRunning == Product.MapCAD)
            {
                this.isMapConnect = true;
            }
        }
        /// <summary>
        /// Check if the license is activated
        /// </summary>
        /// <returns>Return true if the license is activated, otherwise return false</returns>
        public sealed override bool LicenseAvailable()
        {
            // get assembly
            System.Reflection.Assembly startupAssembly = this.GetType().Assembly;
            // get product from assembly 
            string assemblyProductName = startupAssembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            // A product name that is not registered gives a null title, and that null is passed
            // straight on to the license check.
            string productName = ProductManager.GetInstance().GetProductByName(assemblyProductName)?.Title;
        
            return LicenseManager.GetInstance().ActivateLicenseV4(startupAssembly, productName,
                Properties.Resources.genModulName, false, false);
        }
        /// <summary>
        /// form load
        /// </summary>
        private void SiSiteDialogPlugIn_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(this.GetType());
            // prepare map selecting
            if (!Dialog.Controls.Contains(btnMapSelectFeatureName))
            {
                // API-dialog does not have specific button
                this.isExistBtnMapSelectFeature = false;
            }
            else
            {
                this.isExistBtnMapSelectFeature = true;
                // get button control
                btnMapSelectFeature = Dialog.Controls.ApiItem(btnMapSelectFeatureName) as Button;
                // set image
                btnMapSelectFeature.Desktop.Image = TiffFactory.GetImage(TiffNames.Button_SelectCoordinateFromMap, true, false);
                btnMapSelectFeature.Click += new EventHandler(btnMapSelectFeature_Click);
            }

            // prepare showing form
            if (!Dialog.Controls.Contains(btnShowFormFeatureName))
            {
                // API-dialog does not have specific button
                this.isExistBtnShowFormFeature = false;
            }
            else
            {
                this.isExistBtnShowFormFeature = true;
                // get button control
                btnShowFormFeature = Dialog.Controls.ApiItem(btnShowFormFeatureName) as Button;
                // set image
                btnShowFormFeature.Desktop.Image = TiffFactory.GetImage(TiffNames.Settings_16, true, false);
                btnShowFormFeature.Click += new EventHandler(btnShowFormFeature_Click);            
            }
        }


        /// <summary>
        /// ww_si_site_detail_ca, ww_si_site_l add digitize button
        /// </summary>
        public override void OnInitToolBar(object sender, ToolBarEventArgs e)
        {
            base.OnInitToolBar(sender, e);
            // The digitize buttons are added only inside the MapCAD product, where a map exists to
            // digitize on.
            if (isMapConnect)
            {
                // digitize site catchment area CompoundPolygon 
                e.ToolBar.Buttons.Add(this.digiSiteCA, SiSiteDialogPlugIn.digiSiteCAIcon, Wastewater.Properties.Resources.DlgSiDigiSiteCaMouseOver);
                // The handler is attached each time the toolbar is initialised; if that happens
                // more than once, one click would start the digitizing more than once.
                this.digiSiteCA.Click += new EventHandler(digiSiteCA_Click);
                // digitize site catchment line LineString
                e.ToolBar.Buttons.Add(this.digiSiteLi, SiSiteDialogPlugIn.digiSiteLiIcon, Wastewater.Properties.Resources.DlgSiDigiSiteLiMouseOver);
                this.digiSiteLi.Click += new EventHandler(digiSiteLi_Click);
            }
        }
        /// <summary>
        /// Design form enable states
        /// </summary>
        private void SiSiteDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            // View mode enables the buttons and every other mode disables them, as on the other
            // site forms.
            switch (Dialog.Mode)
            {
                case DialogMode.View:
                    // view mode, enable map selecting if connected with map, enable form showing
                    // change map selecting
                    if (this.isMapConnect)
                    {
                        if (this.isExistBtnMapSelectFeature)
                        {
                            this.btnMapSelectFeature.Enabled = true;
                        }
                    }
                    else
                    {
                        if (this.isExistBtnMapSelectFeature)
                        {
                            this.btnMapSelectFeature.Enabled = false;
                        }
                    }

                    // change form showing
                    if (this.isExistBtnShowFormFeature)
                    {
                        this.btnShowFormFeature.Enabled = true;
                    }
                    break;

                default:
                    // other modes, disable map selecting and form showing
                    // change map selecting
                    if (this.isExistBtnMapSelectFeature)
                    {
                        this.btnMapSelectFeature.Enabled = false;
                    }

                    // change form showing
                    if (this.isExistBtnShowFormFeature)
                    {
                        this.btnShowFormFeature.Enabled = false;
                    }
                    break;
            }
        }
        /// <summary>
        /// btnMapSelectFeature_Click method implementation
        /// </summary>
        private void btnMapSelectFeature_Click(object sender, EventArgs args)
        {
            // The current record's feature is handed over so that the map selection writes the
            // chosen fid into its FID_FEATURE attribute.
            FormularMapSelectInteractions mapSelect = new FormularMapSelectInteractions(this.Application, logger, this.Dialog.FeatureClass, this.Dialog.FeatureClass.GetFeature(this.Dialog.Record.Fid()));
            mapSelect.MapChooseForSiSite("FID_FEATURE");
            // Refresh shows the changed attribute; Activate brings the dialog back to the front
            // after the map had focus.
            this.Dialog.Refresh();
            this.Dialog.Activate();
        }

        /// <summary>
        /// btnShowFormFeature_Click method implementation
        /// </summary>
        private void btnShowFormFeature_Click(object sender, EventArgs args)
        {
            FormularShowFormInteractions showForm = new FormularShowFormInteractions(this.Application, logger);
            // FID_FEATURE names the attribute that holds the related feature's fid, and that fid
            // decides which form is opened.
            showForm.OpenForm(this.Dialog.FeatureClass.Name, this.Dialog.Record.Fid(), "FID_FEATURE");
        }

        /// <summary>
        /// toolbar button click, digitize buttons
        /// </summary>
        private void digiSiteCA_Click(object sender, EventArgs e)
        {
            // abort if form unconnect
            if (!this.Document.Map.IsConnected(true))
            {
                return;
            }

            bool isTable = true;
            // The fid is read at click time and carried through the interaction data, because the
            // dialog record may change before the interaction runs.
            long fid = this.Dialog.Record.Fid();
            
            // interaction for digitize
            object[] interactionData = new object[] { "WW_SI_SITE_DETAIL_CA", isTable, fid };
            // Digitizing runs inside Application.Interaction so that the map takes input while the
            // dialog waits.
            this.Application.Interaction(new InteractionEventHandler(InteractionDigitize), interactionData);
        }

        /// <summary>
        /// toolbar button click, digitize buttons
        /// </summary>
        private void digiSiteLi_Click(object sender, EventArgs e)
        {
            // abort if form unconnect
            if (!this.Document.Map.IsConnected(true))
            {
                return;
            }

            bool isTable = true;
            long fid = this.Dialog.Record.Fid();
            
            // interaction for digitize
            object[] interactionData = new object[] { "WW_SI_SITE_L", isTable, fid };
            this.Application.Interaction(new InteractionEventHandler(InteractionDigitize), interactionData);
        }

        /// <summary>
        /// Digitize Interaction
        /// </summary>
        private void InteractionDigitize(object sender, InteractionEventArgs e)
        {
            object[] transferData = e.Data as object[];

            string featureClassName = transferData[0].ToString();
            bool isTable = (bool)transferData[1];
            // The fid arrives boxed as a long from the click handlers, so this unbox must stay
            // (long); changing the sender's type would throw an InvalidCastException here.
            long fid = (long)(transferData[2]);

            // check fid
            if (fid.Equals(0L))
            {
                this.Application.MessageBox(Properties.Resources.SiSiteDialogPluginCannotFindSiteWarning, Properties.Resources.genModulName);
                return;
            }

            FeatureClass featureClass = this.Document.Connection.FeatureClasses[featureClassName];
            if (featureClass == null)
            {
                this.Application.MessageBox(Properties.Resources.SiSiteDialogPluginInvalidFeatureClassError, Properties.Resources.genModulName);
                return;
            }

            // Tables are digitized with the last flag false, so the new features are not kept
            // selected on the map; isTable is always true from both buttons here.
            FeatureList digFeatures = this.Document.Map.DigitizeFeatures(featureClass, featureClass.Type, string.Format(Properties.Resources.SiSiteDialogPlugIn_DigitizeWithEsc, featureClass.Caption), null, !isTable);
            // An empty list usually means the user pressed Esc, so the record is refreshed to drop
            // any pending state before the warning is shown.
            if (digFeatures.Count == 0)
            {
                // user could have canceled the digitising procedure
                this.Dialog.Record.Refresh();
                this.Application.MessageBox(Properties.Resources.SiSiteDialogPluginNoObjectDigitisedWarning, Properties.Resources.genModulName);
                return;
            }

            foreach (Feature feat in digFeatures)
            {
                // DigitizeFeatures can return features of other classes, so only features of the
                // class being digitized get the parent link.
                if (feat.FeatureClass.Equals(featureClass))
                {
                    Feature theFeat = feat;
                    // FID_PARENT ties each new area or line to the site record whose fid was
                    // captured when the button was clicked.
                    theFeat.Attributes["FID_PARENT"].Value = fid;
                    // UpdateFeature takes the feature by ref, and a foreach variable cannot be
                    // passed by ref, so it is copied into a local first.
                    featureClass.UpdateFeature(ref theFeat);
                }
            }

            this.Dialog.Activate();
            this.Dialog.Refresh();
        }
    }
}
