/*
 * Adds a map pick button to the damage dialog that links the shown damage record to a pipe. On
 * Load it looks for the optional button named by mapSelectPipeBtn, gives it a map image and wires
 * its click. ModeChanged then enables the button only while the dialog views a record and the host
 * product is Map. A click starts a host interaction whose callback, PipeChoose, lets the user pick
 * a feature, checks that it comes from GA_LINE, writes that line's FID_ATTR value into FID_PIPE of
 * the GA_PI_DAMAGE row with the dialog record's FID, and refreshes the dialog. Failures are shown
 * in message boxes instead of being thrown.
 */
#region Using Directives
using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Controls;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Exception.DbException;
using System.Windows.Forms;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.IM.CH.Gas.Properties;
using System.Reflection;
using System.Linq;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using Button = Autodesk.Map.IM.Forms.Button;
#endregion

namespace BELDERIX.IM.CH.Gas.DialogPlugIns
{
    public class DamageDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Set only when the dialog contains the button; every later use is guarded by
        /// isControlExists, so it is never read while null.
        /// </summary>
        private Button mapSelectPipe;
        /// <summary>
        /// Decided once in the constructor from the running product and not changed afterwards; it
        /// keeps the pick button disabled outside Map.
        /// </summary>
        private bool isMapConnect = false;
        /// <summary>
        /// Filled on Load so the mode handler knows whether there is a button to enable or disable.
        /// </summary>
        private bool isControlExists = false;
        /// <summary>
        /// Control key looked up in the dialog's controls; a dialog form without this key simply
        /// gets no button behaviour.
        /// </summary>
        private const String mapSelectPipeBtn = "$GAMAPSELECTPIPE";

        public DamageDialogPlugIn()
        {
            this.Load += new System.EventHandler(this.DamageDialogPlugIn_Load);
            this.ModeChanged += new System.EventHandler(this.DamageDialogPlugIn_ModeChanging);

            if (ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Map)
            {
                this.isMapConnect = true;
            }
        }

        /// <summary>
        /// Reads the product name from this assembly's AssemblyProductAttribute, maps it to a
        /// product title through the product manager, and asks the license manager to activate a
        /// license for the assembly with that title and the module name from resources. If the
        /// product manager knows no product of that name, the title passed on is null.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = this.GetType().Assembly;
            string assemblyProduct = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string assemblyProductTitle = ProductManager.GetInstance().GetProductByName(assemblyProduct)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, assemblyProductTitle, Resources.genModulName, false, false);
        }

        private void DamageDialogPlugIn_Load(object sender, EventArgs e)
        {
            // The button is optional: when the dialog lacks it, only the flag is cleared and no
            // image or click handler is set.
            if (!this.Dialog.Controls.Contains(mapSelectPipeBtn))
            {
                this.isControlExists = false;
            }
            else
            {
                this.isControlExists = true;
                this.mapSelectPipe = this.Dialog.Controls.ApiItem(mapSelectPipeBtn) as Button;
                this.mapSelectPipe.Desktop.Image = TiffFactory.GetImage(TiffNames.Map2d, true);
                this.mapSelectPipe.Click += new System.EventHandler(this.mapSelectPipe_Click);
            }

            // Load disables the button outside Map. From then on, ModeChanged decides whether it
            // is enabled.
            if (!this.isMapConnect && this.isControlExists)
            {
                this.mapSelectPipe.Enabled = false;
            }
        }

        /// <summary>
        /// Runs on every mode change, but only if Load found the button. The button is enabled in
        /// ViewRecord mode under Map and disabled in any other mode or product.
        /// </summary>
        private void DamageDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            if (this.isControlExists)
            {
                // check if mode is ModeType.View
                if (this.Dialog.Mode == DialogMode.ViewRecord && this.isMapConnect)
                {
                    this.mapSelectPipe.Enabled = true;
                }
                else
                {
                    this.mapSelectPipe.Enabled = false;
                }
            }
        }

        private void mapSelectPipe_Click(object sender, EventArgs e)
        {
            // Hands control to the host's interaction mechanism; the pick and the update happen in
            // PipeChoose, which the host calls back.
            this.Application.Interaction(new InteractionEventHandler(this.PipeChoose));
        }

        private void PipeChoose(object sender, InteractionEventArgs e)
        {
            Document doc = this.Application.Documents.Active;

            // Without an active document there is no map to pick from, so the user is asked to
            // open one first and nothing is changed.
            if (doc == null)
            {
                this.Application.MessageBox(Resources.GenOpenFeatureFirstMessage, Resources.genModulName);
                return;
            }

            Feature fcoFeature;
            FeatureClass fcoFeatureclass;
            int fcoIndex;
            int fid;

            // When ChooseFeature returns false, no feature was picked and the method returns
            // without a message or a change.
            if (doc.Map.ChooseFeature(Resources.DamageDialogPlugInPipeChoose, out fcoFeature, out fcoFeatureclass, out fcoIndex, out fid))
            {
                long fcoFid = fcoFeature.FID;
                // The damage row is fetched from GA_PI_DAMAGE by the FID of the record shown in
                // the dialog, so the write below targets that same record.
                FeatureClass tableClass = this.Document.Connection.FeatureClasses["GA_PI_DAMAGE"];
                Feature damageFeature = tableClass.GetFeature(this.Dialog.Record.Fid());

                // A null result means the dialog record has no matching GA_PI_DAMAGE row, so an
                // error is shown and nothing is written.
                if (damageFeature == null)
                {
                    this.Application.MessageBox(Resources.GenInvalidRecordError, Resources.genModulName, MessageBoxIcon.Error);
                    return;
                }

                // check if choosen feature is a pipe
                if (fcoFeatureclass.Name.ToString() == "GA_LINE")
                {
                    // Writing, saving and refreshing share one try block. Read-only job exceptions
                    // show their own message, any other exception shows a generic update failure
                    // text, and none reaches the host.
                    try
                    {
                        long fid_pipe = fcoFeature.Attributes["FID_ATTR"].ValueLong;

                        // The link stored is the picked line's FID_ATTR value, not its FID; for
                        // example, a line with FID_ATTR 42 sets FID_PIPE to 42.
                        damageFeature.Attributes["FID_PIPE"].Value = fcoFeature.Attributes["FID_ATTR"].ValueLong;

                        tableClass.UpdateFeature(ref damageFeature);

                        // Refresh reloads the dialog so the new FID_PIPE value appears, and
                        // Activate then returns focus to the dialog after the map pick.
                        this.Dialog.Refresh();

                        this.Dialog.Activate();
                    }
                    catch (RootJobIsReadOnlyException damageOfEx)
                    {
                        this.Application.MessageBox(damageOfEx.Message.ToString(), Resources.genModulName, MessageBoxIcon.Error);
                    }
                    catch (JobIsReadOnlyException damageEx)
                    {
                        this.Application.MessageBox(damageEx.Message.ToString(), Resources.genModulName, MessageBoxIcon.Error);
                    }
                    catch
                    {
                        this.Application.MessageBox(Resources.GenUpdateFailedError, Resources.genModulName, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // A pick from any class other than GA_LINE is rejected with an error and
                    // leaves the damage row unchanged.
                    this.Application.MessageBox(Resources.DamageDialogPluginCouldNotFindValidPipe, Resources.genModulName, MessageBoxIcon.Error);
                }
            }
            else
            {
                return;
            }
        }
    }
}
