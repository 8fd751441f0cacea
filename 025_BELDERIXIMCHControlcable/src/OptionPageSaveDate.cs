/*
 * Shows a document option page with yes/no radio pairs that choose whether creation and
 * modification dates are set automatically, backed by the shared DateSavingSettings instance. The
 * constructor wires the Load, ActivatedFirstTime and Unload handlers, and Load only sets the title
 * and banner. On first activation the settings are loaded if needed and copied into the radio
 * buttons, which arms isReadyForSave. On an uncancelled unload after that, the two Yes states are
 * written to the document settings, the shared settings are reloaded from the document, and all
 * document dialogs are unloaded.
 */
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Controlcable;
using BELDERIX.IM.CH.Controlcable.Controllers;
using BELDERIX.IM.CH.Controlcable.Properties;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Desktop;
using Autodesk.Map.IM.Forms.Events;
using DocumentOptionPage = Autodesk.Map.IM.Forms.Desktop.DocumentOptionPage;
using Autodesk.Map.IM.Settings;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Controlcable
{
    public partial class OptionPageSaveDate : DocumentOptionPage
    {
        /// <summary>
        /// Stays false until the controls have been filled from the settings, so an unload before
        /// first activation writes nothing and cannot store the designer defaults (creation No,
        /// modification Yes) in place of the real values.
        /// </summary>
        bool isReadyForSave = false;
        public OptionPageSaveDate() : base()
        {
            // Wird benötigt, damit beim Zugriff auf das Design des Dialogs kein Fehler geworfen wird.
            this.InitializeComponent();

            // Einmaliges Verschieben der Elemente, basierend auf der Bildschirmskalierung
            this.AutoScaleDimensions = new SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.PerformLayout();

            // Registriert die Eventhandler für das Laden und Schließen des Dialogs.
            this.Load += new EventHandler(this.OptionPageSaveDate_Load);
            this.Unload += new Autodesk.Map.IM.Forms.Events.UnloadEventHandler(this.OptionPageSaveData_Unload);

            // Registriert den Eventhandler für die erstmalige Anzeige des Dialogs.
            this.ActivatedFirstTime += new EventHandler(OptionPageSaveData_ActivatedFirstTime);
        }
        public override sealed bool LicenseAvailable()
        {
            Assembly assembly = GetType().Assembly;
            // The product name comes from the assembly's AssemblyProductAttribute and is looked up
            // in ProductManager; assemblyTitle is null when no product matches that name.
            string productName = ((AssemblyProductAttribute)assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false).FirstOrDefault()).Product;
            string assemblyTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(this.GetType().Assembly, assemblyTitle, Resources.genModulName, false, false);
        }
        private void OptionPageSaveDate_Load(object sender, EventArgs e)
        {
            // Inhalte werden je nach Dialogsprache (Resource) überschrieben
            this.Text = Resources.OptionPageSaveDateMenuTitle;
            this.piBo_Banner.Image = EmbResHelper.GetLogoSmallBitmap();
        }
        private void OptionPageSaveData_Unload(object sender, Autodesk.Map.IM.Forms.Events.CancelEventArgs e)
        {
            //Falls das Formular gespeichert wird, werden die Einstellungen gespeichert und neu geladen
            if (!e.Cancel && this.isReadyForSave)
            {
                SaveDateSavingSettings();
                // Reloading right after the write makes the shared instance reflect the values
                // just stored in the document.
                this.dateSavingSettings.LoadSetting(this.Document);

                this.Document.Dialogs.UnloadAll();
            }
            
        }

        /// <summary>
        /// Shared instance: this page reads it on first activation and refreshes it after saving.
        /// </summary>
        readonly DateSavingSettings dateSavingSettings = DateSavingSettings.Instance;
        private void SaveDateSavingSettings()
        {
            // Only the Yes buttons are stored, because each pair sits in its own panel and No is
            // always the complement; for example, a checked Yes writes true under the key supplied
            // by the settings object.
            this.Document.Settings.Write(Resources.genSettingsThema, dateSavingSettings.DateCreationAutoSetEnabledKey, Dependency.MapSetting, this.DateCreationAutoSetYesRadioButton.Checked);
            this.Document.Settings.Write(Resources.genSettingsThema, dateSavingSettings.DateModificationAutoSetEnabledKey, Dependency.MapSetting, this.DateModificationAutoSetYesRadioButton.Checked);
        }

        private void OptionPageSaveData_ActivatedFirstTime(object sender, EventArgs e)
        {
            // An instance that is already loaded is reused as it is, without reading the document
            // again.
            if(!this.dateSavingSettings.IsLoaded)
            {
                this.dateSavingSettings.LoadSetting(this.Document);
            }

            this.InitializeDateSetControls();
            // Set last, so saving is enabled only after all four buttons show the stored values.
            this.isReadyForSave = true;
        }

        private void InitializeDateSetControls()
        {
            // Both buttons of each pair are set explicitly; for example,
            // DateCreationAutoSetEnabled = false leaves Yes unchecked and No checked.
            this.DateCreationAutoSetYesRadioButton.Checked = this.dateSavingSettings.DateCreationAutoSetEnabled;
            this.DateCreationAutoSetNoRadioButton.Checked = !this.dateSavingSettings.DateCreationAutoSetEnabled;
            this.DateModificationAutoSetYesRadioButton.Checked = this.dateSavingSettings.DateModificationAutoSetEnabled;
            this.DateModificationAutoSetNoRadioButton.Checked = !this.dateSavingSettings.DateModificationAutoSetEnabled;
        }
    }
}
