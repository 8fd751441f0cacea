/*
 * Extends an IM dialog with optional controls that show whether the open record is the active
 * metadata record, let the user activate or deactivate it, and open the metadata features related
 * to it. Controls are found by API name on Load and stay null when the dialog lacks them, so every
 * use checks for null. A MetadataController created in InitComplete does the work against the
 * document settings. Mode changes, record checks and the static SelectedMetadataChanged event all
 * lead into UpdateControls. It first recomputes isMetadataRecordActive and then refreshes the
 * button text and the status label from that value.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.Metadata.Controllers;
using BELDERIX.IM.Metadata.Events;

namespace BELDERIX.IM.Metadata.DialogPlugIns
{
    /// <summary>
    /// Denotes a plug-in to the IM dialog infrastructure.
    /// </summary>
    public class MdInfoDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Logs failures of the button actions.
        /// </summary>
        private readonly log4net.ILog logger;
        /// <summary>
        /// Cached result of the last status check; the click handler uses it to choose between
        /// activating and deactivating, so it must be refreshed after every change.
        /// </summary>
        private bool isMetadataRecordActive;
        /// <summary>
        /// Created in InitComplete from the dialog connection; before that it is null, and status
        /// checks fall back to inactive through their catch.
        /// </summary>
        private MetadataController metadataController;

        /// <summary>
        /// Name of button for activating the feature as active metadata.
        /// </summary>
        private const string buttonActivateMetadataRecordName = "$APIACTIVATERECORD";
        /// <summary>
        /// Stays null when the dialog has no control of this name or the control is not a Button.
        /// </summary>
        private Button buttonActivateMetadataRecord;

        /// <summary>
        /// Name of button for opening the related metadata objects.
        /// </summary>
        private const string buttonOpenRelatedFeaturesName = "$APIOPENRELATEDFEATURES";
        private Button buttonOpenRelatedFeatures;

        /// <summary>
        /// Name of label showing the status of the selected record.
        /// </summary>
        private const string labelMetadataRecordStatusName = "$APIRECORDSTATUS";
        private Label labelMetadataRecordStatus;

        /// <summary>
        /// Initializes a new instance of the <see cref="MdInfoDialogPlugIn"/> class.
        /// </summary>
        public MdInfoDialogPlugIn()
        {
            // Load finds the controls and InitComplete creates the controller; the remaining
            // handlers refresh the display.
            Load += MdInfoDialogPlugIn_Load;
            InitComplete += MdInfoDialogPlugIn_InitComplete;
            RecordChecking += MdInfoDialogPlugIn_RecordChecking;
            ModeChanged += MdInfoDialogPlugIn_ModeChanging;
            // The static event is subscribed on Load and left again when the dialog closes, so
            // the static side keeps no reference to a closed dialog's plug-in.
            Closing += (closedSender, closedArgs) => MetadataController.SelectedMetadataChanged -= MetadataController_SelectedMetadataChanged;
            logger = log4net.LogManager.GetLogger(GetType());
        }

        /// <summary>
        /// Gives external parties possibility to ask at the plug-in whether it can actively start.
        /// </summary>
        /// <returns>
        /// <c>true</c>, if this instance [can active]; otherwise, <c>false</c>.
        /// </returns>
        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = GetType().Assembly;
            var assemblyProduct = (AssemblyProductAttribute)assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault();
            var productname = ProductManager.GetInstance().GetProductByName(assemblyProduct.Product)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productname, Properties.Resources.genModulName, false, false);
        }

        private void MdInfoDialogPlugIn_Load(object sender, EventArgs e)
        {
            // While the dialog is open, a change of the active metadata record made elsewhere
            // refreshes this dialog too.
            MetadataController.SelectedMetadataChanged += MetadataController_SelectedMetadataChanged;
            if (IsControlOnDialog(buttonActivateMetadataRecordName))
            {
                // The as-cast gives null when the control exists but is of another type, and the
                // click handler is then not attached.
                buttonActivateMetadataRecord = Dialog.Controls.ApiItem(buttonActivateMetadataRecordName) as Button;
                if (buttonActivateMetadataRecord != null)
                {
                    buttonActivateMetadataRecord.Click += BtnActivateMetadataRecord_Click;
                }
            }

            if (IsControlOnDialog(labelMetadataRecordStatusName))
            {
                labelMetadataRecordStatus = Dialog.Controls.ApiItem(labelMetadataRecordStatusName) as Label;
            }

            if (IsControlOnDialog(buttonOpenRelatedFeaturesName))
            {
                buttonOpenRelatedFeatures = Dialog.Controls.ApiItem(buttonOpenRelatedFeaturesName) as Button;
                if (buttonOpenRelatedFeatures != null)
                {
                    // Text and a right-aligned open-link image are set in code, replacing what the
                    // form definition gives this button.
                    buttonOpenRelatedFeatures.Text = Properties.Resources.MdInfoDialogPlugInBtnOpenRelatedFeaturesText;
                    buttonOpenRelatedFeatures.Desktop.ImageAlign = ContentAlignment.MiddleRight;
                    buttonOpenRelatedFeatures.Desktop.Image = TiffFactory.GetImage(TiffNames.OpenLink, true, false);
                    buttonOpenRelatedFeatures.Click += BtnOpenRelatedFeatures_Click;
                }
            }
        }

        private void MdInfoDialogPlugIn_InitComplete(object sender, EventArgs e)
        {
            // Built only after the dialog's initialisation is complete, from its connection.
            metadataController = new MetadataController(Dialog.Connection);
        }

        private void MdInfoDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            if (buttonActivateMetadataRecord != null)
            {
                // Both buttons are enabled only in Normal mode and disabled in any other mode.
                buttonActivateMetadataRecord.Enabled = Dialog.Mode == DialogMode.Normal;
            }

            if (buttonOpenRelatedFeatures != null)
            {
                buttonOpenRelatedFeatures.Enabled = Dialog.Mode == DialogMode.Normal;
            }

            UpdateControls();
        }

        private void MdInfoDialogPlugIn_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            // Re-evaluates the status whenever a record is checked.
            UpdateControls();
        }

        private void MetadataController_SelectedMetadataChanged(object sender, FeatureChangeEventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Triggered when <see cref="buttonActivateMetadataRecord"/> is clicked.
        /// Activates or deactivates the metadata record.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnActivateMetadataRecord_Click(object sender, EventArgs e)
        {
            // Uses the status from the last UpdateControls: an active record is deactivated, and
            // any other record becomes the active one in the document settings.
            if (isMetadataRecordActive)
            {
                metadataController.DeactivateMetadataFeature(Document.Settings);
            }
            else
            {
                try
                {
                    // Activation errors are written to the AutoCAD command line only when running
                    // inside AutoCAD, and are always logged; deactivation is not wrapped in this
                    // try.
                    metadataController.SetActiveMetadataFid(Dialog.Record.Fid(), Document.Settings);
                }
                catch (Exception ex)
                {
                    if (ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Autocad)
                    {
                        AcHelper.WriteMessage(Properties.Resources.MsgErrorActivateMetadata);
                    }

                    logger.Error(Properties.Resources.MsgErrorActivateMetadata, ex);
                }
            }

            // Refreshes status and texts, so the next click toggles back.
            UpdateControls();
        }

        /// <summary>
        /// Triggered when <see cref="buttonOpenRelatedFeatures"/> is clicked.
        /// Opens all related metadata features.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOpenRelatedFeatures_Click(object sender, EventArgs e)
        {
            try
            {
                // The result groups fids under keys whose Name is passed as the dialog name, and
                // one dialog opens per group with all its fids; groups A with fids 1 and 2 and B
                // with fid 5 open two dialogs.
                var groupedFeatures = metadataController.GetMetadataObjectFids(Dialog.Record.Fid());

                foreach (var item in groupedFeatures)
                {
                    Document.OpenDialog(item.Key.Name, item.Value.ToArray(), false);
                }
            }
            catch (Exception ex)
            {
                if (ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Autocad)
                {
                    AcHelper.WriteMessage(Properties.Resources.MsgErrorOpeningMetadataObjects);
                }

                logger.Error(Properties.Resources.MsgErrorOpeningMetadataObjects, ex);
            }
        }

        private void UpdateControls()
        {
            // The status must be recomputed first, because both text updates read
            // isMetadataRecordActive.
            UpdateMetadataRecordStatus();

            if (buttonActivateMetadataRecord != null)
            {
                BtnActivateMetadataRecord_UpdateText();
            }

            if (labelMetadataRecordStatus != null)
            {
                LblMetadataRecordStatus_UpdateText();
            }
        }

        private void UpdateMetadataRecordStatus()
        {
            try
            {
                // Without a system connection the record counts as inactive, and the controller is
                // not asked.
                if (Dialog.Document.Connection.TBSysConnection == null)
                {
                    isMetadataRecordActive = false;
                    return;
                }

                // The record is active only when the fid stored in the document settings equals
                // its own fid: stored 1234 with record 1234 gives true, and record 1235 gives
                // false. Any exception, including one from a controller not yet created, also
                // gives false.
                isMetadataRecordActive = metadataController.GetActiveMetadataFid(Dialog.Document.Settings) == Dialog.Record.Fid();
            }
            catch
            {
                isMetadataRecordActive = false;
            }
        }

        private void BtnActivateMetadataRecord_UpdateText()
        {
            // The deactivate wording appears only for the active record in Normal mode; in other
            // modes the disabled button shows the activate wording.
            if (isMetadataRecordActive && Dialog.Mode == DialogMode.Normal)
            {
                buttonActivateMetadataRecord.Text = Properties.Resources.MdInfoDialogPlugInBtnDeactivateText;
                buttonActivateMetadataRecord.ToolTipText = Properties.Resources.MdInfoDialogPlugInBtnDeactivateToolTip;
            }
            else
            {
                buttonActivateMetadataRecord.Text = Properties.Resources.MdInfoDialogPlugInBtnActivateText;
                buttonActivateMetadataRecord.ToolTipText = Properties.Resources.MdInfoDialogPlugInBtnActivateToolTip;
            }
        }

        private void LblMetadataRecordStatus_UpdateText()
        {
            // Outside Normal mode the label shows a black dash whatever the stored status; in
            // Normal mode the active record is shown in red and any other in black.
            if (Dialog.Mode != DialogMode.Normal)
            {
                labelMetadataRecordStatus.Text = "-";
                labelMetadataRecordStatus.ToolTipText = string.Empty;
                labelMetadataRecordStatus.ForeColor = Color.Black;
            }
            else if (isMetadataRecordActive)
            {
                labelMetadataRecordStatus.Text = Properties.Resources.MdInfoDialogPlugInLblStatusActiveText;
                labelMetadataRecordStatus.ToolTipText = Properties.Resources.MdInfoDialogPlugInLblStatusActiveToolTip;
                labelMetadataRecordStatus.ForeColor = Color.Red;
            }
            else
            {
                labelMetadataRecordStatus.Text = Properties.Resources.MdInfoDialogPlugInLblStatusInactiveText;
                labelMetadataRecordStatus.ToolTipText = Properties.Resources.MdInfoDialogPlugInLblStatusInactiveToolTip;
                labelMetadataRecordStatus.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Used for the buttons and the label alike; it only checks that a control of that name
        /// exists, not its type.
        /// </summary>
        private bool IsControlOnDialog(string labelName) => Dialog.Controls.Contains(labelName);
    }
}
