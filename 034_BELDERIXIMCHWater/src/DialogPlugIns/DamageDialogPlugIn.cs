#region using

using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Water.Properties;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;
using log4net;

#endregion using

namespace BELDERIX.IM.CH.Water.DialogPlugIns
{
    /// <summary>
    /// PlugIn for thematic operations in dialogs.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Don't need to save state in persistent storage. Already implemented in parent class (Visibility issue).")]
    public class DamageDialogPlugIn : DialogPlugIn
    {
        #region internal properties

        /// <summary>
        /// The logger
        /// </summary>
        private ILog logger;

        /// <summary>
        /// True if the map is available in the running product.
        /// </summary>
        private bool isMapConnected;

        /// <summary>
        /// The button which chooses a new pipe in the dialog from the map
        /// </summary>
        private Button mapSelectPipe; 

        /// <summary>
        /// True if the control exists. This variable is used for the correct handling if the controls doesn't exists in a plugin dialog.
        /// </summary>
        private bool isControlExists;

        #endregion

        #region internal constants

        /// <summary>
        /// the button which chooses a new pipe in the dialog from the map
        /// </summary>
        private const string mapSelectPipeBtn = "$WAMAPSELECTPIPE"; 

        #endregion internal constants

        #region constructor & DesktopExtension

        /// <summary>
        /// Initializes a new instance of the <see cref="DamageDialogPlugIn"/> class.
        /// </summary>
        public DamageDialogPlugIn()
        {
            // Only the Map main product has a live map to pick from; in any other product
            // isMapConnected stays false and the pipe button stays disabled.
            if (ProductInfo.CurrentlyRunning == Product.MapMainUnicode)
            {
                this.isMapConnected = true;
            }

            // Load wires up the button, and ModeChanged turns it on or off, so both handlers must
            // be attached before the dialog raises either event.
            this.Load += this.DamageDialogPlugIn_Load;
            this.ModeChanged += this.DamageDialogPlugIn_ModeChanging;
        }

        /// <summary>
        /// Checks if a license for this module is available.
        /// </summary>
        /// <returns>True, if a feature license is available.</returns>
        public sealed override bool LicenseAvailable()
        {
            // The product name comes from the assembly's AssemblyProductAttribute; FirstOrDefault
            // gives null if that attribute is missing, and reading .Product then throws.
            System.Reflection.Assembly currAssembly = this.GetType().Assembly;
            string apiProductName = currAssembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            // GetProductByName may find no product, so the title can be null and is still passed
            // on to the license check.
            string apiProductTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(apiProductName)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(currAssembly, apiProductTitle, Resources.genModulName, false, false);
        }

        #endregion

        #region eventhandler

        /// <summary>
        /// Handles the Load event of the DamageDialogPlugIn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DamageDialogPlugIn_Load(object sender, EventArgs e)
        {
            // The logger is created on Load, not in the constructor, so it is null until the
            // dialog has loaded.
            this.logger = LogManager.GetLogger(this.GetType());

            // A dialog layout without the $WAMAPSELECTPIPE control is still valid; the flag
            // records this so that ModeChanged never touches a missing button.
            if (!this.Dialog.Controls.Contains(mapSelectPipeBtn))
            {
                this.isControlExists = false;
                return;
            }

            this.isControlExists = true;
            // The as-cast gives null if the control exists but is not a Button, and the lines that
            // follow would then throw.
            this.mapSelectPipe = this.Dialog.Controls.ApiItem(mapSelectPipeBtn) as Button;

            ((System.Windows.Forms.ButtonBase)this.mapSelectPipe.Desktop).Image = TiffFactory.GetImage(TiffNames.CirclesRed, true, false);

            // The handler is attached on every Load; if Load runs more than once for the same
            // instance, one click starts the interaction more than once.
            this.mapSelectPipe.Click += new System.EventHandler(this.mapSelectPipe_Click);

            // Without a map, the button starts disabled, and ModeChanged keeps it disabled
            // whatever the mode.
            if (!this.isMapConnected)
            {
                this.mapSelectPipe.Enabled = false;
            }

            return;
        }

        /// <summary>
        /// Handles the ModeChanging event of the DamageDialogPlugIn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DamageDialogPlugIn_ModeChanging(object sender, System.EventArgs e)
        {
            //Disable button when new record is inserted, otherwise maybe the fid of the owner isn't available for new record.
            if (this.isControlExists)
            {
                // The button is enabled only while editing with a map, so it cannot be used on a
                // record that is being inserted or only viewed.
                if (this.Dialog.Mode == DialogMode.Editing && this.isMapConnected)
                {
                    this.mapSelectPipe.Enabled = true;
                }
                else
                {
                    this.mapSelectPipe.Enabled = false;
                }
            }

            return;
        }

        #endregion eventhandler

        #region pipe button

        /// <summary>
        /// Button in dialog wants start map selects with new pipe
        /// </summary>
        /// <param name="sender">Sender of event</param>
        /// <param name="e">Event arguments</param>
        private void mapSelectPipe_Click(object sender, EventArgs e)
        {
            // The pick runs as an application interaction; PipeChoose is called back once the
            // interaction runs.
            this.Application.Interaction(this.PipeChoose);
        }

        /// <summary>
        /// Called when function is used.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Autodesk.Map.IM.Forms.Events.InteractionEventArgs"/> instance containing the event data.</param>
        private void PipeChoose(object sender, InteractionEventArgs e)
        {
            // This is the active map document, not this.Document; it is only used to make the pick
            // on its map.
            Document currentDocument = this.Application.Documents.Active;

            if (currentDocument is null)
            {
                this.Application.MessageBox(Resources.GenOpenFeatureFirstMessage, Resources.genModulName);
                return;
            }

            // If the pick is cancelled, ChooseFeature returns false and nothing is changed or
            // reported.
            if (currentDocument.Map.ChooseFeature(Resources.DamageDialogPluginChoosePipe, out Autodesk.Map.IM.Data.Feature feature, out Autodesk.Map.IM.Data.FeatureClass featureClass, out int dFuKey, out int actKey))
            {
                long featureId = feature.FID;

                // The damage record is read and written through the dialog's own connection, not
                // through the map document's connection.
                Autodesk.Map.IM.Data.FeatureClass damageFc = this.Document.Connection.FeatureClasses["WA_PI_DAMAGE"];

                // The record is read again from the database by its Fid; if it is not found (for
                // example not yet saved), an error is shown and nothing changes.
                Autodesk.Map.IM.Data.Feature damage = damageFc.GetFeature(this.Dialog.Record.Fid());

                if (damage is null)
                {
                    this.Application.MessageBox(Resources.GenInvalidRecord, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }

                // Only WA_LINE features are accepted; the name comparison is ordinal, so it is
                // case-sensitive.
                if (string.Equals(featureClass.Name, "WA_LINE", StringComparison.Ordinal))
                {
                    try
                    {
                        var tmpFeatureAttrFid = feature.Attributes["FID_ATTR"].ValueLong;
                        // The link uses the pipe's FID_ATTR, not its FID, so the damage points to
                        // the pipe's attribute record.
                        damage.Attributes["FID_PIPE"].Value = feature.Attributes["FID_ATTR"].ValueLong;
                        // UpdateFeature takes the feature by ref, so after the call damage may
                        // refer to the updated instance.
                        damageFc.UpdateFeature(ref damage);

                        // Refresh then Activate shows the new FID_PIPE value and brings the dialog
                        // back to the front after the map pick.
                        this.Dialog.Refresh();
                        this.Dialog.Activate();
                    }
                    catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException readOnlyException)
                    {
                        this.Application.MessageBox(readOnlyException.Message, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    catch (Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException readOnlyException)
                    {
                        this.Application.MessageBox(readOnlyException.Message, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    catch
                    {
                        this.Application.MessageBox(Resources.GenUpdateFailed, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                else
                {
                    this.Application.MessageBox(Resources.DamageDialogPlugInWrongObjectsError, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

            return;
        }
        #endregion pipe button
    }
}
