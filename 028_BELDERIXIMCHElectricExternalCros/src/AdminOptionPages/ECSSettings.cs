/*
 * Shows two per-user document settings on an admin option page and writes edits back through the
 * shared SettingsController. Load and the first activation both read the values from the page's
 * Document into the controller's cache, then copy them into the text boxes. Reset, Leave and
 * Unload all pass through SaveSettingsValues, which writes only non-empty fields. Once Unload has
 * run, the flag it sets makes every later save call return at once.
 */
using Autodesk.Map.IM.Forms.Desktop;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.CH.Electric.ExternalCrossSection.Controllers;
using System;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Electric.ExternalCrossSection.AdminOptionPages
{
    public partial class ECSSettings : DocumentAdminPage
    {
        private SettingsController settingsController;
        /// <summary>
        /// Set after the first Unload save, so any Leave or Reset raised afterwards does not write
        /// the settings again.
        /// </summary>
        private bool isHandleByUnload;

        public ECSSettings()
        {
            InitializeComponent();
            Load += new EventHandler(ECSSettings_Load);
            ActivatedFirstTime += new EventHandler(ECSSettings_ActivatedFirstTime);
            Reset += new EventHandler(ECSSettings_Reset);
            Leave += new EventHandler(ECSSettings_Leave);
            Unload += new UnloadEventHandler(ECSSettings_Unload);
            settingsController = SettingsController.Instance;
        }

        private void ECSSettings_Load(object sender, EventArgs e)
        {
            InitializeResourceTexts();
            LoadAndShowSettings();
        }

        private void InitializeResourceTexts()
        {
            Text = Properties.Resources.ECSSettingsAdminPageTitle;
            SettingsGroupBox.Text = Properties.Resources.ECSSettingsAdmin_GroupBox_Text;
        }

        private void ECSSettings_ActivatedFirstTime(object sender, EventArgs e)
        {
            LoadAndShowSettings();
        }

        private void ECSSettings_Unload(object sender, CancelEventArgs e)
        {
            SaveSettingsValues();
            // Set only after saving, so this Unload call still writes the values and only the
            // calls after it are skipped.
            isHandleByUnload = true;
        }

        private void ECSSettings_Reset(object sender, EventArgs e)
        {
            SaveSettingsValues();
        }

        private void ECSSettings_Leave(object sender, EventArgs e)
        {
            SaveSettingsValues();
        }

        private void SaveSettingsValues()
        {
            if (isHandleByUnload)
            {
                return;
            }

            // An empty box is skipped rather than written, so clearing a field leaves the value
            // already stored in the document settings unchanged.
            if (!string.IsNullOrEmpty(LabelDefsTextBox.Text))
            {
                settingsController.SaveLabelDefs(Document, LabelDefsTextBox.Text);
            }

            if (!string.IsNullOrEmpty(InternalLabelLayerTextBox.Text))
            {
                settingsController.SaveInternalLabelLayer(Document, InternalLabelLayerTextBox.Text);
            }
        }

        private void LoadAndShowSettings()
        {
            //init aus Settings...
            settingsController.LoadSettings(Document);

            LabelDefsTextBox.Text = settingsController.LabelDefs;
            InternalLabelLayerTextBox.Text = settingsController.InternalLabelLayer;
        }
    }
}
