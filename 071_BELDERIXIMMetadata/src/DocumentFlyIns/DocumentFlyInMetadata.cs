/*
 * A document fly-in that shows which metadata record is active and offers buttons to open the
 * metadata table, open the active record and deactivate it. Outside Map it also offers a button
 * that starts the assign workflow. The shown record is read through MetadataController from the
 * document settings at InitComplete and on every theme refresh. It is replaced whenever the static
 * SelectedMetadataChanged event delivers a feature. While loaded, the fly-in registers a
 * GB_METADATA command that toggles it between pinned and docked; Unload unregisters it, and
 * Dispose detaches the static event handler.
 */
using Autodesk.Map.IM.CommandRegistry.API;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Desktop;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.Metadata.Controllers;
using BELDERIX.IM.Metadata.Events;
using BELDERIX.IM.Metadata.Properties;
using BELDERIX.IM.Metadata.WorkflowPlugIns;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.Metadata.DocumentFlyIns
{
    public partial class DocumentFlyInMetadata : DocumentFlyIn
    {
        /// <summary>
        /// Passed twice to the command attribute, to the registry and to Unregister; registration
        /// and removal match only through this one value.
        /// </summary>
        private static string GB_COMMAND_METADATA = "GB_METADATA";


        #region " construct and destruct / load and unload "
        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */

        public DocumentFlyInMetadata()
        {
            // The designer builds the controls first; the scaling, text and name below are applied
            // on top of what InitializeComponent set.
            InitializeComponent();

            // Scales from the standard DPI that ControlHiPPIHelper provides, in Dpi mode, so the
            // layout follows the screen's DPI.
            this.AutoScaleDimensions = new System.Drawing.SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

            this.PerformLayout();

            this.Text = Properties.Resources.MetadataOverviewTitel;

            // Replaces the short name InitializeComponent assigns with the fully qualified type
            // name.
            this.Name = "BELDERIX.IM.Metadata.DocumentFlyIns.DocumentFlyInMetadata";

            this.Load += new System.EventHandler(this.DocumentFlyIn_Load);            
            this.InitComplete += new System.EventHandler(this.DocumentFlyInMetadata_InitComplete);
            this.Unload += new System.EventHandler(this.DocumentFlyIn_Unload);

            // Static event: this handler keeps the fly-in reachable from MetadataController until
            // it is removed in Dispose.
            MetadataController.SelectedMetadataChanged += new FeatureChangeEventHandler(this.MetadataController_SelectedMetadataChanged);
        } //DocumentFlyInMetadata

        /// <summary>
        /// Same license check as the dialog plug-ins: product name from the assembly attribute,
        /// title from ProductManager, activation under the module name.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = this.GetType().Assembly;
            string name = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string title = ProductManager.GetInstance().GetProductByName(name)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, title, Properties.Resources.genModulName, false, false);
        }

        /// <summary>
        /// Returns the dark or light icon file depending on the theme current at the time of the
        /// call.
        /// </summary>
        public override string PictureFile()
        {
            if (AcMapThemeUtilMgd.AcMapThemeUtilMgd.AcMapCurrentTheme.IsDarkTheme)
            {
                return "BTMetadataFlyIn_dark_016.png";
            }

            return "BTMetadataFlyIn_light_016.png";
        }

        private void DocumentFlyIn_Load(object sender, EventArgs e)
        {
            // The label shows only the image; the text it gets from the resources is cleared.
            this.activeMetadataInfoLabel.Text = null;
            this.activeMetadataInfoLabel.Image = TiffFactory.GetImage(TiffNames.OpenObjectFlyin, true, true);

            // The command exists only while the fly-in is loaded.
            this.RegisterCommand();
        }


        private void DocumentFlyInMetadata_InitComplete(object sender, EventArgs e)
        {
            // Reads the active metadata once after initialization; later changes arrive through
            // SelectedMetadataChanged or a theme refresh.
            this.UpdateActiveMetadata();

            // The assign button is hidden when the running product is Map and shown in every other
            // product.
            this.assignMetadataButton.Visible = ProductInfo.CurrentlyRunning != Product.Map;
        }

        private void DocumentFlyIn_Unload(object sender, EventArgs e)
        {
            this.UnregisterCommand();
        }
        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */
        #endregion

        
        #region " event handling "
        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */

        /// <summary>
        /// Event handler for the <see cref="MetadataController.SelectedMetadataChanged"/> event. Gets called 
        /// when a new metadata feature is selected.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The <see cref="Events.FeatureChangeEventArgs"/>
        /// containing the selected metadata feature.</param>
        private void MetadataController_SelectedMetadataChanged(object sender, Events.FeatureChangeEventArgs e)
        {
            // A null feature is shown as no active metadata, the same as in SetActiveMetadata.
            this.SetActiveMetadata(e.Feature);
        }
        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */
        #endregion


        #region " private methods "
        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */

        /// <summary>
        /// Updates the currently active metadata in this document flyin.
        /// </summary>
        private void UpdateActiveMetadata()
        {
            // Builds a new controller on each call, so the active feature always comes from the
            // document settings and not from state kept in the fly-in.
            MetadataController controller = new MetadataController(Document.Connection);
            this.SetActiveMetadata(controller.GetActiveMetadataFeature(Document.Settings));
        } //UpdateActiveMetadata

        /// <summary>
        /// Sets the currently active metadata in this document flyin.
        /// </summary>
        /// <param name="activeMetadataFeature">The new active metadata feature.</param>
        private void SetActiveMetadata(Feature activeMetadataFeature)
        {
            // With no active metadata, the label shows the resource text in green (light green on
            // dark themes). The open-record label is hidden and deactivation is disabled, since
            // there is nothing to open or deactivate.
            if (activeMetadataFeature == null)
            {
                this.activeMetadataLabel.Text = Properties.Resources.NoActiveMetadata;
                this.activeMetadataLabel.ForeColor = AcMapThemeUtilMgd.AcMapThemeUtilMgd.AcMapCurrentTheme.IsDarkTheme ? System.Drawing.Color.LightGreen : System.Drawing.Color.Green;

                this.activeMetadataInfoLabel.Visible = false;
                this.disableMetadataButton.Enabled = false;
                return;
            }

            // An active record shows its NAME_NUMBER value in red (orange-red on dark themes), and
            // both the open-record label and the deactivate button become usable.
            this.activeMetadataLabel.Text = activeMetadataFeature.Attributes["NAME_NUMBER"].ValueString;
            this.activeMetadataLabel.ForeColor = AcMapThemeUtilMgd.AcMapThemeUtilMgd.AcMapCurrentTheme.IsDarkTheme ? System.Drawing.Color.OrangeRed : System.Drawing.Color.Red;
            this.activeMetadataInfoLabel.Visible = true;
            this.disableMetadataButton.Enabled = true;
        } //SetActiveMetadata

        private void RegisterCommand()
        {
            ICommandRegistry commandRegistry = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry;
            ICommandAdapter commandAdapter = Document.ApplicationObject.Services.GetService(typeof(ICommandAdapter)) as ICommandAdapter;
            // If either service is missing, no command is added; both are needed, because the
            // command is mapped through the adapter and registered with the registry.
            if (commandAdapter == null || commandRegistry == null)
            {
                return;
            }


            Guid commandGroup = new Guid("{CEBDF17A-B681-473A-B60B-08FD74935A8D}");

            // The command is flagged HiddenMenuToolbar, its group is the GUID above as a string,
            // and executing it runs DocumentFlyInMetadata_Command.
            TBCommandAttribute command = new TBCommandAttribute(GB_COMMAND_METADATA, GB_COMMAND_METADATA
                                                              , TBCommandFlags.HiddenMenuToolbar
                                                              , commandGroup.ToString())
            { CommandExecute = new CommandExecute(this.DocumentFlyInMetadata_Command) };
            commandAdapter.AddCommandToMap(new List<TBCommandAttribute>() { command });


            // Registered under the document's name with the same handler that the attribute
            // carries.
            commandRegistry.Register(GB_COMMAND_METADATA, Document.Name, new CommandExecute(this.DocumentFlyInMetadata_Command));
        } //RegisterCommand

        private void UnregisterCommand()
        {
            ICommandRegistry commandRegistry = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry;
            // Only the registry is needed to remove the command, so a missing adapter does not
            // stop the removal.
            if (commandRegistry == null)
            {
                return;
            }

            commandRegistry.Unregister(GB_COMMAND_METADATA);
        } //UnregisterCommand

        private void DocumentFlyInMetadata_Command(object[] args)
        {
            // Pinned becomes Docked and any other mode becomes Pinned, so repeated calls alternate
            // between the two.
            this.DesktopFlyIn.FlyInMode = this.DesktopFlyIn.FlyInMode == FlyInMode.Pinned ? FlyInMode.Docked : FlyInMode.Pinned;
        } //DocumentFlyInMetadata_Command

        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */
        #endregion


        #region " theme "
        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */

        protected override void RefreshForTheme()
        {
            base.RefreshForTheme();

            // Runs after the base refresh, so the fly-in's own colors are set last.
            this.UpdateTheme();
        } //RefreshForTheme

        private void UpdateTheme()
        {
            this.BackColor = AcMapThemeUtilMgd.AcMapThemeUtilMgd.AcMapCurrentTheme.PaletteTabBackgroundColor;
            this.ForeColor = AcMapThemeUtilMgd.AcMapThemeUtilMgd.AcMapCurrentTheme.ControlTextColor;

            // The image is fetched again so that it matches the new theme.
            this.activeMetadataInfoLabel.Image = TiffFactory.GetImage(TiffNames.OpenObjectFlyin, true, true);

            this.openMetadataButton.SetThemeColor();
            this.assignMetadataButton.SetThemeColor();
            this.disableMetadataButton.SetThemeColor();

            // Applies the active record again so its label color is chosen for the new theme; for
            // example, with no active metadata, Green turns to LightGreen after switching to a
            // dark theme.
            this.UpdateActiveMetadata();
        } //UpdateTheme

        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */
        #endregion


        #region " button events "
        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */

        private void activeMetadataInfoLabel_Click(object sender, System.EventArgs e)
        {
            // The active record is read from the settings at click time, so a record deactivated
            // after the label was shown opens nothing.
            MetadataController controller = new MetadataController(Document.Connection);
            Feature feature = controller.GetActiveMetadataFeature(Document.Settings);

            if (feature == null)
            {
                return;
            }

            Document.OpenDialog(feature);
        } //activeMetadataInfoLabel_Click

        private void openMetadataButton_Click(object sender, EventArgs e)
        {
            Document.OpenDialog("GB_MD_INFO", string.Empty);
        } //openMetadataButton_Click

        private void disableMetadataButton_Click(object sender, EventArgs e)
        {
            MetadataController controller = new MetadataController(Document.Connection);
            // The labels are not updated here; they change only when SelectedMetadataChanged fires
            // or UpdateActiveMetadata runs.
            controller.DeactivateMetadataFeature(Document.Settings);
        } //disableMetadataButton_Click

        private void assignMetadataButton_Click(object sender, EventArgs e)
        {
            // A new workflow plug-in is created for each click and tied to this document through
            // WorkflowSupport before the workflow starts.
            MetadataWorkflowPlugIn plugin = new MetadataWorkflowPlugIn();
            plugin.WorkflowSupport = new Autodesk.Map.IM.Workflows.WorkflowSupport(Document);

            plugin.wfAssignMetadata();

            // Once the workflow call returns, the fly-in is set to Docked.
            this.DesktopFlyIn.FlyInMode = FlyInMode.Docked;
        } //assignMetadataButton_Click
        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */
        #endregion


        #region " dispose "

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing with a new delegate instance works because delegates compare equal by
                // target and method.
                MetadataController.SelectedMetadataChanged -= new FeatureChangeEventHandler(this.MetadataController_SelectedMetadataChanged);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } //Dispose

        #endregion
    } //Class DocumentFlyInMetadata
} //Namespace BELDERIX.IM.Metadata.DocumentFlyIns
