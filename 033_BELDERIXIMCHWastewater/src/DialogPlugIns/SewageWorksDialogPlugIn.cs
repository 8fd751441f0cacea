/*
 * Adds sewage-works behaviour to a Map IM feature dialog by subscribing to its Load, ModeChanged,
 * InitMenu and RecordChecking events in the constructor. Load starts the coordinate and height
 * extensions and looks up two optional buttons by control name; only buttons found there are wired
 * and later toggled by mode. InitMenu adds an equipment-creation entry and, for system users only,
 * an admin entry that refreshes complex labels over many features through MultiExecutionHelper.
 * RecordChecking reloads the extension labels, checks that the designation is unique and fills the
 * equipment and section tree views for the current feature id.
 */
namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    #region Using Directives

    using System;
    using System.Linq;
    using System.Reflection;
    using log4net;

    using Autodesk.Map.IM.Config;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Forms;
    using Autodesk.Map.IM.Forms.DialogControls;
    using Autodesk.Map.IM.Forms.Events;
    using Autodesk.Map.IM.Graphic;
    using Autodesk.Map.IM.Utilities;

    using BELDERIX.API.Core.Products;
    using BELDERIX.IM.API.Data;
    using BELDERIX.IM.API.Licensing;
    using BELDERIX.IM.API.MultiExecution;

    using BELDERIX.IM.CH.Wastewater.Controllers;
    using BELDERIX.IM.CH.Wastewater.Functions;

    using Label = Autodesk.Map.IM.Forms.Label;

    using BELDERIX.IM.API;
    using BELDERIX.IM.API.Forms;
    using BELDERIX.IM.CH.Wastewater.DialogPlugins;
    using Product = Autodesk.Map.IM.Config.Product;

    #endregion

    public class SewageWorksDialogPlugIn : DialogPlugIn
    {
        #region Variables

        /// <summary>
        /// Created in the constructor for the runtime type, so subclasses log under their own type
        /// name.
        /// </summary>
        private ILog logger;

        /// <summary>
        /// The coordinate and height extensions get the same point table and key column names; both
        /// are initialized on Load and both reload their labels on every record check.
        /// </summary>
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        private DialogPlugInHeightExtension dialogPlugInHeightExtension;

        private bool isMapConnect;
        private Button btnCreateCover;
        /// <summary>
        /// Set on Load; the mode handler checks it so it never touches btnCreateCover when the
        /// dialog layout has no control with this name.
        /// </summary>
        private bool btnCreateCoverExists;
        /// <summary>
        /// Name of the dialog control searched for on Load; without such a control the cover
        /// feature stays inactive.
        /// </summary>
        private const string btnCreateCoverName = "$WWCREATECOVER";

        private Button btnCreateOIDNode;
        private bool btnCreateOIDNodeExists;
        private const string btnCreateOIDNodeName = "$APICREATEOIDNODE";

        /// <summary>
        /// One handler instance serves every cover-creation click of this dialog.
        /// </summary>
        private EquipmentHandler equipmentHandler = new EquipmentHandler();

        /// <summary>
        /// Created once per plug-in; InitializeAdministrationMenuItems adds them to the dialog menu
        /// only for system users.
        /// </summary>
        public MenuItem mnuAdminRoot = new MenuItem();
        public MenuItem mnuAdminRefreshComplexLabel = new MenuItem();

        #endregion Variables

        #region Constructors

        /// <summary>
        /// Only event subscriptions and the extensions are set up here; dialog controls are read
        /// later in the Load handler.
        /// </summary>
        public SewageWorksDialogPlugIn()
        {
            logger = LogManager.GetLogger(GetType());
            this.dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "WW_POINT", "FID_ATTR", "FID");
            this.dialogPlugInHeightExtension = new DialogPlugInHeightExtension(this, "WW_POINT", "FID_ATTR", "FID");
            this.Load += SewageWorksDialogPlugIn_Load;
            ModeChanged += SewageWorksDialogPlugIn_ModeChanging;
            InitMenu += SewageWorksDialogPlugIn_InitMenu;
            RecordChecking += SewageWorksDialogPlugIn_RecordChecking;
            if (ProductInfo.CurrentlyRunning == Product.Mapconnect)
            {
                isMapConnect = true;
            }
        }

        #endregion Constructors

        /// <summary>
        /// Reads the product name from the assembly's AssemblyProductAttribute, looks up that
        /// product's title (null when ProductManager does not know it) and returns whether
        /// LicenseManager activates a licence for this assembly, title and module name.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var product = ((AssemblyProductAttribute[])assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), true)).FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(product)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, false, false);
        }

        private void SewageWorksDialogPlugIn_Load(object sender, System.EventArgs e)
        {
            this.dialogPlugInCoordinatesExtension.InitControls();
            this.dialogPlugInHeightExtension.InitControls();

            // Contains is checked first so ApiItem is only asked for a control that the dialog
            // layout defines.
            if (!this.Dialog.Controls.Contains(btnCreateCoverName))
            {
                this.btnCreateCoverExists = false;
            }
            else
            {
                this.btnCreateCoverExists = true;
                this.btnCreateCover = this.Dialog.Controls.ApiItem(btnCreateCoverName) as Autodesk.Map.IM.Forms.Button;
                this.btnCreateCover.Text = Wastewater.Properties.Resources.DlgButtonEquipmentCoverTitle;
                this.btnCreateCover.Click += BtnCreateCover_Click;
            }

            if (!this.Dialog.Controls.Contains(btnCreateOIDNodeName))
            {
                this.btnCreateOIDNodeExists = false;
            }
            else
            {
                this.btnCreateOIDNodeExists = true;
                this.btnCreateOIDNode = this.Dialog.Controls.ApiItem(btnCreateOIDNodeName) as Autodesk.Map.IM.Forms.Button;
                this.btnCreateOIDNode.Text = Wastewater.Properties.Resources.DlgButtonCreateOIDNode;
                this.btnCreateOIDNode.Click += BtnCreateOIDNode_Click;
            }
        }

        /// <summary>
        /// Both buttons are enabled only in Display mode; every other mode, Search included,
        /// disables them, and each button is skipped when Load did not find it.
        /// </summary>
        private void SewageWorksDialogPlugIn_ModeChanging(object sender, System.EventArgs e)
        {
            if (Dialog.Mode == DialogMode.Display)
            {
                if (btnCreateCoverExists)
                {
                    this.btnCreateCover.Enabled = true;
                }
                if (btnCreateOIDNodeExists)
                {
                    this.btnCreateOIDNode.Enabled = true;
                }
            }
            else
            {
                if (btnCreateCoverExists)
                {
                    this.btnCreateCover.Enabled = false;
                }
                if (btnCreateOIDNodeExists)
                {
                    this.btnCreateOIDNode.Enabled = false;
                }
            }
        }

        /// <summary>
        /// A fresh equipment menu item with a new WasteWaterEquipmentList is built on each menu
        /// initialization, then the admin items are added.
        /// </summary>
        private void SewageWorksDialogPlugIn_InitMenu(object sender, Autodesk.Map.IM.Forms.Events.MenuEventArgs e)
        {
            e.Menu.MenuItems.Add(CreateEquipmentMenuExtension.Create(this, logger, new Controllers.WasteWaterEquipmentList()).CreateEquipmentMenuItem);
            InitializeAdministrationMenuItems(e);
        }

        private void InitializeAdministrationMenuItems(MenuEventArgs menuEventArgs)
        {
            // Non-system users get no admin menu.
            if (!Application.Connection.IsTopobaseSystemUser)
                return;
            mnuAdminRoot.MenuItems.Add(mnuAdminRefreshComplexLabel, Wastewater.Properties.Resources.DlgMenuAdminRefreshComplexLabel);
            menuEventArgs.Menu.MenuItems.Add(mnuAdminRoot, Wastewater.Properties.Resources.DlgMenuAdminFunctions);
            mnuAdminRefreshComplexLabel.Click += new MenuItemClickEventHandler(MenuAdminRefreshComplexLabelClick);
        }

        /// <summary>
        /// Builds one label updater for the sewage works table that uses GetSewageLabelText for the
        /// text, then lets MultiExecutionHelper run RefreshComplexLabels for each
        /// WW_PO_SW_SEWAGE_WORKS feature it selects, with progress titles from the resources.
        /// </summary>
        private void MenuAdminRefreshComplexLabelClick(object sender, MenuItemClickEventArgs menuItemClickEventArgs)
        {
            IComplexLabelUpdater labelUpdater = new ComplexLabelHelper("WW_PO_SW_SEWAGE_WORKS_TBL", base.Document.Connection,
                (connection, feature) => ComplexLabelHelper.GetSewageLabelText(feature));

            MultiExecutionHelper.Execute(Dialog, logger, Wastewater.Properties.Resources.ComplexLabelRefreshDialogTitle,
                                        Wastewater.Properties.Resources.ComplexLabelRefreshProgressbarText, "WW_PO_SW_SEWAGE_WORKS",
                                        Wastewater.Properties.Resources.genModulName,
                                        (Feature, MultiExecutionHandler, mutliExecutionSettings) => RefreshComplexLabels(labelUpdater, Feature, MultiExecutionHandler));
        }

        /// <summary>
        /// Collects the complex label fids that belong to the feature and updates them with the
        /// shared updater; the same feature object is passed as both arguments of the result.
        /// </summary>
        private MultiExecutionResult RefreshComplexLabels(IComplexLabelUpdater labelUpdater, Feature feature, MultiExecutionHandler multiExecutionHandler)
        {
            labelUpdater.UpdateLabel(ComplexLabelHelper.GetComplexLabelFids(feature, Document.Connection));
            return new MultiExecutionResult(feature, feature);
        }

        private void SewageWorksDialogPlugIn_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            // The labels are reloaded on every check, also in Search mode and when no record is
            // available.
            this.dialogPlugInCoordinatesExtension.ReloadLabel();
            this.dialogPlugInHeightExtension.ReloadLabel();

            if (Dialog.Record.Available && Dialog.Mode != DialogMode.Search)
            {
                if (Dialog.Record.Available && Dialog.Mode != DialogMode.Search)
                {
                    try
                    {
                        Autodesk.Map.IM.Forms.DialogControls.Control designationControl = Dialog.Controls.Item("DESIGNATION");

                        if (designationControl != null)
                        {
                            // Label controls on the designation field are removed first, so that
                            // only the result of this uniqueness check is shown; a duplicate name
                            // is reported through e.AddWarning.
                            ControlHandler.RemoveByClass(designationControl, typeof(Label));
                            UniqueDesignationChecker.CheckIsUniqueDesignationName(designationControl, Dialog.Record.Fid(), e.AddWarning, Dialog.Connection,
                                    Dialog.FeatureClass,false);
                        }

                        // The same feature id drives both tree views, so they always show data for
                        // the record being checked.
                        long id = Dialog.Record.Fid();

                        EquipmentsTreeviewHelper.InitializeTreeview(Dialog, id);
                        SectionsTreeviewHelper.InitializeTreeview(Dialog, id);
                    }
                    catch
                    {
                        // Any failure in the designation check or tree view setup is logged with
                        // the feature class name and swallowed, so record checking goes on.
                        logger.ErrorFormat(Wastewater.Properties.Resources.norlavan00100msg,
                            "WW_PO_SW_SEWAGE_WORKS");
                    }
                }
            }
        }

        private void BtnCreateCover_Click(object sender, EventArgs e)
        {
          // Delegates cover creation for the current dialog to the shared handler, passing the
          // document name.
          equipmentHandler.CreateEquipment(Dialog, EquipmentCreateType.Cover, true, logger, Document.Name);
        }

        private void BtnCreateOIDNode_Click(object sender, EventArgs e)
        {
            long[] selectedSewageWorksIds;
            bool isSingleRecord = false;

            // With no record there is nothing to process.
            if (Dialog.Record.Count < 1)
            {
                return;
            }

            // Example: with three records loaded, all three fids go to the helper and
            // isSingleRecord is false; with one record, a one-element array is passed and
            // isSingleRecord is true.
            if (Dialog.Record.Count > 1)
            {
                selectedSewageWorksIds = Dialog.Record.Fids;
                isSingleRecord = false;
            }
            else
            {
                selectedSewageWorksIds = new[] { Dialog.Record.Fid() };
                isSingleRecord = true;
            }

            CreateOIDNodeHelper createOIDNodeHelper = new CreateOIDNodeHelper(Document);

            createOIDNodeHelper.CreateAndUpdateFeature(selectedSewageWorksIds, isSingleRecord, Dialog.FeatureClass);

            // Refresh lets the dialog show the values the helper wrote to the features.
            Dialog.Refresh();
        }
    }
}
