/*
 * Adds metadata actions to a feature dialog: a button named by $APIOPENMETADATA, if the dialog has
 * one, and a metadata submenu, shown only when MD_SETTINGS has a row for the dialog's feature
 * class. The button and the open menu entry both call OpenMetadata. OpenMetadata looks up the
 * GB_MD_OBJECT links of the current record and opens the linked GB_MD_INFO records. The assign
 * entry reads the active metadata FID from the document settings and passes MultiExecutionHelper
 * an action that links a feature to that record through MetadataController. The button is enabled
 * only while the dialog is read-only.
 */
namespace BELDERIX.IM.Metadata.DialogPlugIns
{
    using BELDERIX.AC.API.AcUtils;
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using BELDERIX.IM.API.Licensing;
    using BELDERIX.IM.API.MultiExecution;
    using BELDERIX.IM.Metadata.Controllers;
    using BELDERIX.IM.Metadata.DbTables;
    using BELDERIX.IM.Metadata.Properties;
    using Autodesk.Map.IM.Config;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Forms;
    using Autodesk.Map.IM.Forms.Events;
    using BELDERIX.API.Core.Products;
    using log4net;
    using Product = Autodesk.Map.IM.Config.Product;

    public partial class MdDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Created in the constructor from the runtime type, so a subclass logs under its own type
        /// name.
        /// </summary>
        private ILog logger;

        #region "variablen"
        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */

        // Button
        private const string buttonOpenMetadataName                         = "$APIOPENMETADATA";

        // Button
        private Autodesk.Map.IM.Forms.Button buttonOpenMetadata;

        // Menüeinträge
        public Autodesk.Map.IM.Forms.MenuItem mnuMetadata                     = new Autodesk.Map.IM.Forms.MenuItem();
        /// <summary>
        /// Unlike mnuMetadata, these two entries are created only here, so the same instances and
        /// their Click subscriptions carry over from one InitMenu call to the next.
        /// </summary>
        public Autodesk.Map.IM.Forms.MenuItem mnuItemOpenMetadata             = new Autodesk.Map.IM.Forms.MenuItem();
        public Autodesk.Map.IM.Forms.MenuItem mnuItemAssignMetadata           = new Autodesk.Map.IM.Forms.MenuItem();

        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */
        #endregion  // "variablen"



        #region "construktor"
        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */

        public MdDialogPlugIn()
        {
            //Add your event handlers
            logger = LogManager.GetLogger(GetType());

            // The button field stays null until Load finds the control, and the mode handler
            // checks for that.
            this.Load += new EventHandler(this.MdGenDialogPlugIn_Load);
            this.InitMenu += new MenuEventHandler(this.MdGenDialogPlugIn_InitMenu);
            this.ModeChanged += new EventHandler(this.MdGenDialogPlugIn_ModeChanging);
        } //MdGenDialogPlugIn

        /// <summary>
        /// Reads the product name from the assembly's AssemblyProductAttribute and looks up its
        /// title through ProductManager; the title is null when no product of that name is known.
        /// It then returns the result of LicenseManager activating a license for the assembly under
        /// the module name from the resources. The assembly is expected to carry the attribute,
        /// since its first one is read without a null check.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = this.GetType().Assembly;
            string name = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string title = ProductManager.GetInstance().GetProductByName(name)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, title, Properties.Resources.genModulName, false, false);
        }

        private void MdGenDialogPlugIn_Load(object sender, EventArgs e)
        {
            // On a dialog whose layout has no control with this name, the button gets neither the
            // caption nor the click handler, and buttonOpenMetadata stays null.
            if (IsControlOnDialog(buttonOpenMetadataName) == true)
            {
                // The as cast leaves the field null when the control with that name is not a
                // Button, which the next check guards against.
                this.buttonOpenMetadata = this.Dialog.Controls.ApiItem(buttonOpenMetadataName) as Autodesk.Map.IM.Forms.Button;

                if (this.buttonOpenMetadata != null)
                {
                    this.buttonOpenMetadata.Text  = Properties.Resources.MdDialogPlugInBtnOpenMetadataText;

                    this.buttonOpenMetadata.Click += new EventHandler(this.ButtonOpenMetadata_Click);
                }
            }
        } //MdGenDialogPlugIn_Load

        private void MdGenDialogPlugIn_InitMenu(object sender, MenuEventArgs e)
        {
            try
            {
                // The submenu is offered only when MD_SETTINGS holds at least one row whose
                // F_CLASS_ID is this dialog's feature class ID; a count of 0 returns before
                // anything is added to e.Menu.
                if (MdSettings.CountWithForeignKey("F_CLASS_ID", this.Dialog.FeatureClass.ID, this.Dialog.Connection) < 1)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                // A failing settings query is logged with the table name filled into the error
                // text, and the menu is left without the metadata entries.
                this.logger.Error(string.Format(Properties.Resources.ErrorCode_NORLAVAN00012, "MD_SETTINGS"), ex);
                return;
            }

            // Adds and sets the menu item; a new one each time, so its entries are not added twice.
            this.mnuMetadata = new Autodesk.Map.IM.Forms.MenuItem();
            e.Menu.MenuItems.Add(this.mnuMetadata, Properties.Resources.MdDialogPlugInMenuMetadataText);

            this.mnuMetadata.MenuItems.Add(this.mnuItemOpenMetadata, Properties.Resources.MdDialogPlugInMenuOpenMetadataText);
            this.mnuMetadata.MenuItems.Add(this.mnuItemAssignMetadata, Properties.Resources.MdDialogPlugInMenuAssignMetadataText);

            // Handlers are removed before they are attached on every InitMenu call, so a click
            // fires the handler once.
            this.mnuItemOpenMetadata.Click -= new MenuItemClickEventHandler(this.MnuItemOpenMetadata_Click);
            this.mnuItemOpenMetadata.Click += new MenuItemClickEventHandler(this.MnuItemOpenMetadata_Click);
            this.mnuItemAssignMetadata.Click -= new MenuItemClickEventHandler(this.MnuItemAssignMetadata_Click);
            this.mnuItemAssignMetadata.Click += new MenuItemClickEventHandler(this.MnuItemAssignMetadata_Click);
        } //MdGenDialogPlugIn_InitMenu

        private void MdGenDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            if (this.buttonOpenMetadata != null)
            {
                // The button can be used only in read-only mode; in every other mode it is
                // disabled.
                this.buttonOpenMetadata.Enabled = this.Dialog.Mode == DialogMode.ReadOnly;
            }
        } //MdGenDialogPlugIn_ModeChanging

        private void MnuItemAssignMetadata_Click(object sender, MenuItemClickEventArgs e)
        {
            // One controller on the document's connection is shared by every feature the action
            // below handles.
            MetadataController metadataController = new MetadataController(this.Dialog.Document.Connection);

            long metadataFid = metadataController.GetActiveMetadataFid(Dialog.Document.Settings);

            // With no active metadata there is nothing to assign, so the user is told and no
            // multi-execution runs.
            if (metadataFid.Equals(MetadataController.MetadataInactiveFid))
            {
                MessageBox.Show(Properties.Resources.MdDialogPlugInNoMetadataActiveText
                              , Properties.Resources.MdDialogPlugInNoMetadataActiveTitle
                              , MessageBoxButtons.OK
                              , MessageBoxIcon.Asterisk);
                return;
            }


            // The lambda captures metadataFid and metadataController, so every feature given to
            // the action is linked to the same metadata record read above; handler and settings
            // are passed on but AssignMetadata does not use them.
            Func<Feature, MultiExecutionHandler, MultiExecutionSettings, MultiExecutionResult> action =
                (feature, handler, settings)
                => this.AssignMetadata(metadataFid, metadataController, feature, handler, settings);

            // Bundles the dialog, logger, resource title and text, feature class name, module name
            // and the action for MultiExecutionHelper.Execute.
            var settings = new MultiExecutionSettings(this.Dialog, this.logger, Properties.Resources.MdDialogPlugInAssignMetadataTitle, Properties.Resources.MdDialogPlugInAssignMetadataText, this.Dialog.FeatureClass.Name, Properties.Resources.genModulName, action);
            MultiExecutionHelper.Execute(settings);
        } //MnuItemAssignMetadata_Click

        private MultiExecutionResult AssignMetadata(long metadataFid, MetadataController metadataController, Feature feature, MultiExecutionHandler handler, MultiExecutionSettings settings)
        {
            // Links the feature's FID to the active metadata FID; the feature is returned
            // unchanged in both positions of the result.
            metadataController.AddObjectToMetadata(feature.FID, metadataFid);

            return new MultiExecutionResult(feature, feature);
        } //AssignMetadata

        private void MnuItemOpenMetadata_Click(object sender, MenuItemClickEventArgs e)
        {
            OpenMetadata();
        } //MnuItemOpenMetadata_Click

        private void ButtonOpenMetadata_Click(object sender, EventArgs e)
        {
            OpenMetadata();
        } //ButtonOpenMetadata_Click

        /// <summary>
        /// Shared by the dialog button and the menu entry, so both open the same records.
        /// </summary>
        private void OpenMetadata()
        {
            try
            {
                // Example: for a record with FID 42 the filter is FID_FEATURE = 42, selecting the
                // GB_MD_OBJECT rows that link that feature to metadata.
                string whereString = $"FID_FEATURE = {this.Dialog.Record.Fid()}";
                // Each link row contributes its FID_METADATA_INFO value, so a feature linked to
                // two metadata records yields two FIDs.
                long[] fids = this.Dialog.Connection.FeatureClasses["GB_MD_OBJECT"]
                                                    .GetFeatures(false, whereString)
                                                    .Select(elem => elem.Attributes["FID_METADATA_INFO"].ValueLong)
                                                    .ToArray();

                // The filter 0 = 1 matches no row, so when the feature has no links GB_MD_INFO
                // opens empty rather than unfiltered.
                if (fids.Count() == 0)
                {
                    // open table as table, because of missing data. No child objects for the metadata
                    this.Document.OpenDialog("GB_MD_INFO", "0 = 1");
                }
                else
                {
                    this.Document.OpenDialog("GB_MD_INFO", fids, false);
                }
            }
            catch (Exception ex)
            {
                // Inside AutoCAD the error also goes to the command line through AcHelper; in
                // every product it is logged with the exception.
                if (ProductInfo.CurrentlyRunning == Product.AutoCAD)
                {
                    AcHelper.WriteMessage(Properties.Resources.MsgErrorOpeningMetadataInfo);
                }

                this.logger.Error(Properties.Resources.MsgErrorOpeningMetadataInfo, ex);
            }
        } //OpenMetadata

        private bool IsControlOnDialog(string labelName)
        {
            return this.Dialog.Controls.Contains(labelName);
        } //IsControlOnDialog

        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */
        #endregion  // "construktor"
    } //MdGenDialogPlugIn
} //BELDERIX.IM.Metadata.DialogPlugIns
