/*
 * Attaches two optional buttons to any dialog plugin. One picks a feature in the map and stores
 * its FID in a given attribute of the current record; the other opens the dialog of the feature
 * that attribute points to. The constructor subscribes to the plugin's Load, RecordChecking and
 * ModeChanged events. Load creates whichever buttons the form contains, then sets their initial
 * state through the same routine ModeChanged uses. The map pick itself is supplied by the caller
 * as a function that returns the chosen FID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;
using log4net;

namespace BELDERIX.IM.CH.DistrictHeating.Functions
{
    internal class MapSelectInfoControl
    {
        private bool isMapConnected;

        private const string btnSelectInMapName = "$APIBTNSELECTINMAP";
        private Button btnSelectInMap;

        private const string btnOpenFormName = "$APIBTNOPENFORM";
        private Button btnSelectInForm;

        private readonly DialogPlugIn plugin;
        /// <summary>
        /// Called with the plugin and the feature class names; a result above zero is taken as the
        /// chosen FID, and any other result leaves the record unchanged.
        /// </summary>
        private readonly Func<DialogPlugIn, IEnumerable<string>, long> SelectInMapFunc;
        private readonly List<string> featureClassNames;
        private readonly string fidAttribute;

        public MapSelectInfoControl(DialogPlugIn dialog, Func<DialogPlugIn, IEnumerable<string>, long> mapSelectionMethod, IEnumerable<string> fcName, string fidAttr)
        {
            plugin = dialog;
            // ToList copies the names, so later changes to the caller's sequence do not affect
            // picks.
            featureClassNames = fcName.ToList();
            fidAttribute = fidAttr;
            SelectInMapFunc = mapSelectionMethod;

            plugin.Load += new EventHandler(Plugin_Load);
            plugin.RecordChecking += new RecordCheckingEventHandler(Plugin_RecordChecking);
            plugin.ModeChanged += new EventHandler(Plugin_ModeChanging);

            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Desktop)
                isMapConnected = true;
        }

        private void Plugin_Load(object sender, EventArgs e)
        {
            ControlLoad();
        }

        private void Plugin_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            ControlRecordChecking();
        }

        private void Plugin_ModeChanging(object sender, EventArgs e)
        {
            ControlModechange();
        }

        private void ControlLoad()
        {
            if (plugin.CheckIsControlOnForm(btnSelectInMapName))
                btnSelectInMap = ButtonHelper.CreateSelectInMapButton(plugin, btnSelectInMapName, string.Empty, (_, _) => btnSelectInMap_Click());

            if (plugin.CheckIsControlOnForm(btnOpenFormName))
                btnSelectInForm = ButtonHelper.CreateInfoButton(plugin, btnOpenFormName, string.Empty, (_, _) => btnOpenForm_Click());

            // Sets the starting enabled state as soon as the buttons exist, without waiting for a
            // mode change.
            ControlModechange();
        }

        private void ControlRecordChecking()
        {
            // Only the open-form button depends on the record's link, so only it is re-evaluated
            // per record.
            if (plugin.CheckIsControlOnForm(btnOpenFormName))
                btnSelectInForm.Enabled = plugin.Dialog.Record.Count > 0 && CheckLinkedPosition();
        }

        private void ControlModechange()
        {
            // In Browse mode the map button needs at least one record and the Desktop product, and
            // the open-form button needs at least one record and a non-null link attribute. In
            // every other mode both are disabled.
            if (plugin.Dialog.Mode == DialogMode.Browse)
            {
                if (plugin.CheckIsControlOnForm(btnSelectInMapName))
                    btnSelectInMap.Enabled = plugin.Dialog.Record.Count > 0 && isMapConnected;

                if (plugin.CheckIsControlOnForm(btnOpenFormName))
                    btnSelectInForm.Enabled = plugin.Dialog.Record.Count > 0 && CheckLinkedPosition();
            }
            else
            {
                if (plugin.CheckIsControlOnForm(btnSelectInMapName))
                    btnSelectInMap.Enabled = false;

                if (plugin.CheckIsControlOnForm(btnOpenFormName))
                    btnSelectInForm.Enabled = false;
            }
        }

        private void SetValue()
        {
            try
            {
                // Example: if the function returns 42, the current feature is reloaded, its link
                // attribute is set to 42 and the feature is written back through UpdateFeature; a
                // return of 0 writes nothing. Any exception ends the attempt without a message.
                long fid = SelectInMapFunc.Invoke(plugin, featureClassNames);
                if (fid > 0)
                {
                    var FC = plugin.Dialog.FeatureClass;
                    var s = FC.GetFeature(plugin.Dialog.Record.Fid());
                    s.Attributes[fidAttribute].Value = fid;
                    FC.UpdateFeature(ref s);
                }
            }
            catch
            {
            }
        }

        private void OpenForm()
        {
            try
            {
                // Reads the link attribute of the current feature and opens the dialog for that
                // FID in the plugin's document; failures are ignored.
                long fid = plugin.Dialog.FeatureClass.GetFeature(plugin.Dialog.Record.Fid()).Attributes[fidAttribute].ValueLong;
                plugin.Document.OpenDialog(fid);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns false when the current feature cannot be loaded; otherwise returns true exactly
        /// when the link attribute holds a value.
        /// </summary>
        private bool CheckLinkedPosition()
        {
            var s = plugin.Dialog.FeatureClass.GetFeature(plugin.Dialog.Record.Fid());
            if (s == null)
                return false;

            return !s.Attributes[fidAttribute].IsDBNull;
        }

        private void btnSelectInMap_Click()
        {
            SetValue();
            // Refreshes the record after the write so the form shows the newly stored FID.
            plugin.Dialog.Record.Refresh();
        }

        private void btnOpenForm_Click()
        {
            OpenForm();
        }
    }
}
