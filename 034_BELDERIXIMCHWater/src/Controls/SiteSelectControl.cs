/*
 * Binds an optional site label and two site-picking buttons, each found on a dialog form by its
 * API item name, to the point-to-site helper functions. InitControls must run first: it looks up
 * each control, sets the button images and subscribes the click handlers, and later calls read the
 * fields it assigns. ModeChange enables the buttons only for a new record, and the map button also
 * needs a connected map. A button click passes the dialog record's FID to AddPointToSiteHelper and
 * then reads the site name back into the label.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Utilities.App;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;
using System;
using System.Linq;

namespace BELDERIX.IM.CH.Water.Controls
{
    internal sealed class SiteSelectControl
    {
        #region Label
        /// <summary>
        /// API item names are looked up in the dialog's control collection; a form that lacks a
        /// name has no matching control, and every member checks for it before use.
        /// </summary>
        private const string lblSiteName = "$APILABELSITE";
        private Autodesk.Map.IM.Forms.Label lblSite;
        #endregion

        #region Button map select
        private const string btnSiteSelectInMapName = "$APIBTNSITEMAP";
        private Autodesk.Map.IM.Forms.Button btnSiteSelectInMap;
        #endregion

        #region Button form select
        private const string btnSiteSelectInFormName = "$APIBTNSITEFORM";
        private Autodesk.Map.IM.Forms.Button btnSiteSelectInForm;
        #endregion

        /// <summary>
        /// Supplies the dialog, its current record and the document that every lookup and helper
        /// call uses.
        /// </summary>
        private DialogPlugIn dialogPlugin;

        internal SiteSelectControl(DialogPlugIn plugin)
        {
            this.dialogPlugin = plugin;
        }

        /// <summary>
        /// Does nothing until InitControls has found the label, so it can be called on forms
        /// without one.
        /// </summary>
        internal void ReloadLabel()
        {
            if (this.lblSite != null) LoadLabel();
        }

        internal void ModeChange()
        {
            // Outside New mode both buttons are disabled; in New mode the form button is enabled,
            // and the map button follows whether the map is connected.
            if (this.dialogPlugin.Dialog.Mode == DialogMode.New)
            {
                if (this.dialogPlugin.Document.Map.IsConnected(false))
                {
                    if (this.CheckIsControlOnForm(SiteSelectControl.btnSiteSelectInMapName)) this.btnSiteSelectInMap.Enabled = true;
                }
                else
                {
                    if (this.CheckIsControlOnForm(SiteSelectControl.btnSiteSelectInMapName)) this.btnSiteSelectInMap.Enabled = false;
                }
                if (this.CheckIsControlOnForm(SiteSelectControl.btnSiteSelectInFormName)) this.btnSiteSelectInForm.Enabled = true;
            }
            else
            {
                if (this.CheckIsControlOnForm(SiteSelectControl.btnSiteSelectInMapName)) this.btnSiteSelectInMap.Enabled = false;
                if (this.CheckIsControlOnForm(SiteSelectControl.btnSiteSelectInFormName)) this.btnSiteSelectInForm.Enabled = false;
            }
        }

        internal void InitControls()
        {
            if (this.CheckIsControlOnForm(SiteSelectControl.lblSiteName))
            {
                this.lblSite = this.dialogPlugin.Dialog.Controls.ApiItem(SiteSelectControl.lblSiteName) as Autodesk.Map.IM.Forms.Label;
                // The label is filled at once, so it shows the site of the record that is loaded
                // at initialisation.
                if (lblSite != null) LoadLabel();
            }
            if (this.CheckIsControlOnForm(SiteSelectControl.btnSiteSelectInMapName))
            {
                this.btnSiteSelectInMap = this.dialogPlugin.Dialog.Controls.ApiItem(SiteSelectControl.btnSiteSelectInMapName) as Autodesk.Map.IM.Forms.Button;
                if (this.btnSiteSelectInMap != null)
                {
                    this.btnSiteSelectInMap.Desktop.Image = TiffFactory.GetImage(TiffNames.LocateInMap, true);
                    this.btnSiteSelectInMap.Click += new EventHandler(this.btnSiteSelectInMap_Click);
                }
            }
            if (this.CheckIsControlOnForm(SiteSelectControl.btnSiteSelectInFormName))
            {
                this.btnSiteSelectInForm = this.dialogPlugin.Dialog.Controls.ApiItem(SiteSelectControl.btnSiteSelectInFormName) as Autodesk.Map.IM.Forms.Button;
                if (this.btnSiteSelectInForm != null)
                {
                    this.btnSiteSelectInForm.Desktop.Image = TiffFactory.GetImage(TiffNames.BinokularRot, true);
                    this.btnSiteSelectInForm.Click += new EventHandler(this.btnSiteSelectInForm_Click);
                }
            }
        }

        private bool CheckIsControlOnForm(string name)
        {
            return this.dialogPlugin.Dialog.Controls.Contains(name);
        }

        private void LoadLabel()
        {
            // When the record has no FIDs the label keeps its previous text; otherwise the site
            // name is looked up for the record's FID.
            if (this.dialogPlugin.Dialog.Record.Fids.ToList().Count > 0)
            {
                this.lblSite.Text = BELDERIX.IM.CH.Water.Functions.AddPointToSiteHelper.GetSiteName(dialogPlugin.Document, dialogPlugin.Dialog.Record.Fid());
            }
        }

        private void btnSiteSelectInMap_Click(object sender, EventArgs e)
        {
            // A click does nothing while the dialog has no record FID.
            if (this.dialogPlugin.Dialog.Record.Fids.ToList().Count > 0)
            {
                BELDERIX.IM.CH.Water.Functions.AddPointToSiteHelper.MapClick(dialogPlugin.Document, dialogPlugin.Dialog.Record.Fid());
                // The label is reread after the helper returns, so it reflects any site change the
                // helper made.
                LoadLabel();
            }
        }

        private void btnSiteSelectInForm_Click(object sender, EventArgs e)
        {
            if (this.dialogPlugin.Dialog.Record.Fids.ToList().Count > 0)
            {
                BELDERIX.IM.CH.Water.Functions.AddPointToSiteHelper.FormClick(dialogPlugin.Document, dialogPlugin.Dialog.Record.Fid());
                LoadLabel();
            }
        }
    }
}
