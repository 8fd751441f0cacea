/*
 * Extends a discharge-point form. Coordinate and height extensions are bound to WW_POINT through
 * FID_ATTR and FID, and two optional buttons create a cover or an OID node. The constructor builds
 * the logger and extensions and subscribes Load, ModeChanged, InitMenu and RecordChecking. Load
 * initializes the extensions' controls and wires whichever buttons exist; ModeChanged enables
 * those buttons only in View mode. InitMenu adds the equipment-creation submenu. RecordChecking
 * reloads the extension labels and, for an available record outside Delete mode, checks that the
 * designation is unique and rebuilds the equipment and section tree views, logging any exception.
 */
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data.WorkSpace;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Desktop;
using BELDERIX.API.Core.Diagnostics;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.Functions;
using log4net;
using WWControllers = BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.API.Forms;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    public class DischargeDialogPlugIn : DialogPlugIn
	{
        //Button
        private ILog logger;

        private bool isMapConnect;

        private Button btnCreateCover;
        /// <summary>
        /// Set in Load and checked before every use of btnCreateCover, which stays null when the
        /// form lacks the control.
        /// </summary>
        private bool btnCreateCoverExists;
        private const string btnCreateCoverName = "$WWCREATECOVER";

        private Button btnCreateOIDNode;
        /// <summary>
        /// Same guard for btnCreateOIDNode.
        /// </summary>
        private bool btnCreateOIDNodeExists;
        private const string btnCreateOIDNodeName = "$APICREATEOIDNODE";

        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        private DialogPlugInHeightExtension dialogPlugInHeightExtension;

        /// <summary>
        /// Used only by the cover button; the equipment menu builds its own handler inside
        /// CreateEquipmentMenuExtension.Create.
        /// </summary>
        private EquipmentHandler equipmentHandler = new EquipmentHandler();

        public DischargeDialogPlugIn()
		{
            // Created in the constructor rather than in Load, so the logger is already set when
            // InitMenu and RecordChecking use it.
            logger = LogManager.GetLogger(this.GetType());

            // The extensions exist from construction on, but their controls are initialized only
            // in Load.
            this.dialogPlugInCoordinatesExtension =
                new DialogPlugInCoordinatesExtension(this, "WW_POINT", "FID_ATTR", "FID");
            this.dialogPlugInHeightExtension = new DialogPlugInHeightExtension(this, "WW_POINT", "FID_ATTR", "FID");


			// Registering the plugins events
			Load += DischargeDialogPlugIn_Load;
			ModeChanged += DischargeDialogPlugIn_ModeChanging;
            InitMenu += DischargeDialogPlugIn_InitMenu;
            RecordChecking += DischargeDialogPlugIn_RecordChecking;

			if(ProductInfo.CurrentlyRunning == Product.IM_MAP)
			{
				this.isMapConnect = true;
			}
		}

        public sealed override bool LicenseAvailable()
        {
            // Determine the license info of the product currently used
            Assembly moduleAssembly = GetType().Assembly;
            string assemblyProduct = moduleAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault()
                .Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(assemblyProduct)?.Title;

            // Check and activate the license
            return LicenseManager.GetInstance().ActivateLicenseV4(moduleAssembly, productTitle,
                Properties.Resources.genModulName);
        }

        /// <summary>
        /// The extension controls are initialized before the buttons are looked up.
        /// </summary>
        private void DischargeDialogPlugIn_Load(object sender, System.EventArgs e)
        {            

            this.dialogPlugInCoordinatesExtension.InitControls();
            this.dialogPlugInHeightExtension.InitControls();

            //BtnCreateCover (Deckel erstellen)
            if (!Dialog.Controls.Contains(btnCreateCoverName))
            {
                this.btnCreateCoverExists = false;
            }
            else
            {
                this.btnCreateCoverExists = true;

                this.btnCreateCover = Dialog.Controls.ApiItem(btnCreateCoverName) as Button;
                btnCreateCover.Text = Properties.Resources.DlgButtonEquipmentCoverTitle;
                btnCreateCover.Click += BtnCreateCover_Click;
            }

            //BtnCreateOIDNode (OID Kotenpunkt erstellen)
            if (!Dialog.Controls.Contains(btnCreateOIDNodeName))
            {
                btnCreateOIDNodeExists = false;
            }
            else
            {
                this.btnCreateOIDNodeExists = true;

                this.btnCreateOIDNode = Dialog.Controls.ApiItem(btnCreateOIDNodeName) as Button;
                btnCreateOIDNode.Text = Properties.Resources.DlgButtonCreateOIDNode;
                btnCreateOIDNode.Click += BtnCreateOIDNode_Click;
            }
        }

        /// <summary>
        /// Unlike the map-select buttons on the other forms, these buttons do not depend on the
        /// running product: they are enabled in View mode and disabled in every other mode.
        /// </summary>
        private void DischargeDialogPlugIn_ModeChanging(object sender, System.EventArgs e)
        {
            if (Dialog.Mode == DialogMode.View)
            {
                if (btnCreateCoverExists)
                {
                    btnCreateCover.Enabled = true;
                }

                if (btnCreateOIDNodeExists)
                {
                    btnCreateOIDNode.Enabled = true;
                }
            }
            else
            {
                if (btnCreateCoverExists)
                {
                    btnCreateCover.Enabled = false;
                }

                if (btnCreateOIDNodeExists)
                {
                    btnCreateOIDNode.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Menu initialisieren und Einträge hinzufügen
        /// </summary>
        private void DischargeDialogPlugIn_InitMenu(object sender, MenuEventArgs e)
        {
            // Each InitMenu call builds a new equipment list and a new submenu and appends it to
            // the menu.
            e.Menu.MenuItems.Add(CreateEquipmentMenuExtension.Create(this, logger, new WWControllers.WasteWaterEquipmentList()).CreateEquipmentMenuItem);
        }

        private void DischargeDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            this.dialogPlugInCoordinatesExtension.ReloadLabel();
            this.dialogPlugInHeightExtension.ReloadLabel();

            //Beim Speichern die Felder überprüfen
            if (Dialog.Record.Available && (Dialog.Mode != DialogMode.Delete) && Dialog.Record.Available && Dialog.Mode != DialogMode.Delete)
            {
                try
                {
                    var designation = Dialog.Controls.Item("DESIGNATION");
                    if (designation != null)
                    {
                        // A duplicate designation is reported through e.AddWarning; the checker
                        // receives the dialog's connection and feature class for the lookup.
                        UniqueDesignationChecker.CheckIsUniqueDesignationName(designation, Dialog.Record.Fid(),
                            e.AddWarning, Dialog.Connection, Dialog.FeatureClass);
                    }

                    var thisFid = Dialog.Record.Fid();

                    // Both tree views are rebuilt for the current record's FID after the
                    // designation check.
                    DialogPlugins.EquipmentsTreeviewHelper.InitializeTreeview(Dialog, thisFid);
                    SectionsTreeviewHelper.InitializeTreeview(Dialog, thisFid);
                }
                catch
                {
                    // Any exception from the checks or the tree rebuild is caught and logged with
                    // WW_PO_DI_DISCHARGE as the format argument, and it is not rethrown.
                    logger.ErrorFormat(Properties.Resources.norlavan00100msg, "WW_PO_DI_DISCHARGE");
                }
            }
        }

        private void BtnCreateCover_Click(object sender, System.EventArgs e)
        {
            // Creates a cover for the current dialog, passing true as the third argument, where
            // the equipment menu passes false.
            equipmentHandler.CreateEquipment(Dialog, EquipmentCreateType.Cover, true, logger, Document.Name);
        }

        /// <summary>
        /// With no records the handler does nothing. With more than one record it passes all Fids
        /// and marks the call as not single; with exactly one it wraps Fid() in a one-element array
        /// and marks it as single. For example, three selected records yield three FIDs and
        /// isSingleRecord false.
        /// </summary>
        private void BtnCreateOIDNode_Click(object sender, EventArgs e)
        {
            if (Dialog.Record.Count < 1) { return; }

            var fids = new long[0];
            bool isSingleRecord = false;

            if (Dialog.Record.Count > 1)
            {
                fids = Dialog.Record.Fids;
                isSingleRecord = false;
            }
            else
            {
                fids = new long[] { Dialog.Record.Fid() };
                isSingleRecord = true;
            }

            var createOIDNodeHelper = new CreateOIDNodeHelper(Document);
            createOIDNodeHelper.CreateAndUpdateFeature(fids, isSingleRecord, Dialog.FeatureClass);

            // Refreshes the dialog so that the features updated by the helper are shown.
            Dialog.Refresh();
        }
    }
}
