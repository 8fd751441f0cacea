/*
 * Connects an optional site label and two optional site-selection buttons, found by API name on
 * the host dialog, to the record shown in that dialog. InitControls has to run first: it fills the
 * control fields, loads the label and attaches the click handlers, and ModeChange uses those
 * fields after checking only that the form holds the control. ModeChange enables the buttons only
 * in Update mode. Each button click passes the record's FID to AddPointToSiteHelper and then
 * reloads the label.
 */
using System.Linq;
using BELDERIX.IM.CH.Gas.Functions;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Tiff;

namespace BELDERIX.IM.CH.Gas.Controls
{
    /// <summary>
    /// Control to add a point to a site.
    /// </summary>
    /// <exclude/>
    sealed class SiteSelectControl
    {
        /// <summary>
        /// Each constant is the API name used to look a control up on the dialog; the matching
        /// field stays null until InitControls finds that control with the expected type.
        /// </summary>
        private const string lblSiteName = "$APILABELSITE";
        private Label lblSite;
        private const string btnSiteSelectInMapName = "$APIBTNSITEMAP";
        private Button btnSiteSelectInMap;
        private const string btnSiteSelectInFormName = "$APIBTNSITEFORM";
        private Button btnSiteSelectInForm;
        private DialogPlugIn dialogPlugin;

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteSelectControl"/> class
        /// </summary>
        internal SiteSelectControl(DialogPlugIn plugin)
        {
            dialogPlugin = plugin;
        }

        /// <summary>
        /// Reload the label.
        /// </summary>
        internal void ReloadLabel()
        {
            // lblSite is set only by InitControls when the form has the label, so this does
            // nothing before that call or on forms without the label.
            if (lblSite != null)
            {
                LoadLabel();
            }
        }

        /// <summary>
        /// Checks the status of the buttons according to the mode of the dialog.
        /// </summary>
        internal void ModeChange()
        {
            // Outside Update mode both buttons are disabled, so the site can be picked only while
            // the record is being edited.
            if (dialogPlugin.Dialog.Mode == DialogMode.Update)
            {
                // Picking in the map needs a connected map; without one the map button is disabled
                // while the form button stays enabled.
                if (dialogPlugin.Document.Map.IsConnected())
                {
                    if (CheckIsControlOnForm(btnSiteSelectInMapName))
                    {
                        btnSiteSelectInMap.Enabled = true;
                    }
                }
                else
                {
                    if (CheckIsControlOnForm(btnSiteSelectInMapName))
                    {
                        btnSiteSelectInMap.Enabled = false;
                    }
                }
                if (CheckIsControlOnForm(btnSiteSelectInFormName))
                {
                        btnSiteSelectInForm.Enabled = true;
                }
            }
            else
            {
                if (CheckIsControlOnForm(btnSiteSelectInMapName))
                {
                    btnSiteSelectInMap.Enabled = false;
                }
                if (CheckIsControlOnForm(btnSiteSelectInFormName))
                {
                    btnSiteSelectInForm.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Initialize the form elements.
        /// </summary>
        internal void InitControls()
        {
            // The control is looked up by name and cast with as, so a missing control or one of
            // another type leaves the field null and attaches no handler.
            if (CheckIsControlOnForm(lblSiteName))
            {
                lblSite = dialogPlugin.Dialog.Controls.ApiItem(lblSiteName) as Label;
                if (lblSite != null)
                {
                    LoadLabel();
                }
            }

            if (CheckIsControlOnForm(btnSiteSelectInMapName))
            {
                btnSiteSelectInMap = dialogPlugin.Dialog.Controls.ApiItem(btnSiteSelectInMapName) as Button;
                if (btnSiteSelectInMap != null)
                {
                    btnSiteSelectInMap.Desktop.Image = TiffFactory.GetImage(TiffNames.EditCapture, true);
                    // The handler is added with +=, so a second InitControls call on the same
                    // instance attaches it a second time.
                    btnSiteSelectInMap.Click += btnSiteSelectInMap_Click;
                }
            }

            if (CheckIsControlOnForm(btnSiteSelectInFormName))
            {
                btnSiteSelectInForm = dialogPlugin.Dialog.Controls.ApiItem(btnSiteSelectInFormName) as Button;
                if (btnSiteSelectInForm != null)
                {
                    btnSiteSelectInForm.Desktop.Image = TiffFactory.GetImage(TiffNames.EditCursor, true);
                    btnSiteSelectInForm.Click += btnSiteSelectInForm_Click;
                }
            }
        }

        private bool CheckIsControlOnForm(string name)
        {
            return dialogPlugin.Dialog.Controls.Contains(name);
        }

        private void LoadLabel()
        {
            // A record with no FIDs leaves the label text as it was.
            if (dialogPlugin.Dialog.Record.Fids.ToList().Count > 0)
            {
                lblSite.Text = AddPointToSiteHelper.GetSiteName(dialogPlugin.Document, dialogPlugin.Dialog.Record.Fid());
            }
        }

        private void btnSiteSelectInMap_Click(object sender, System.EventArgs e)
        {
            if (dialogPlugin.Dialog.Record.Fids.ToList().Count > 0)
            {
                AddPointToSiteHelper.MapClick(dialogPlugin.Document, dialogPlugin.Dialog.Record.Fid());
                // The label is read again after the helper call so it shows the site name as it
                // now stands.
                LoadLabel();
            }
        }

        private void btnSiteSelectInForm_Click(object sender, System.EventArgs e)
        {
            if (dialogPlugin.Dialog.Record.Fids.ToList().Count > 0)
            {
                AddPointToSiteHelper.FormClick(dialogPlugin.Document, dialogPlugin.Dialog.Record.Fid());
                LoadLabel();
            }
        }
    }
}
