/*
 * An option page for editing the export sender. Load sets the title and banner and gets the
 * settings instance for the document's connection. The first activation loads the stored settings
 * and shows the sender in the text box, and Unload writes the text back unless it is cancelled.
 * The other two handlers depend on Load having set interlis2Settings first.
 */
using System;
using System.Windows.Forms;
using BELDERIX.IM.API;
using BELDERIX.IM.CH.Interlis2.Controler;
using BELDERIX.IM.CH.Interlis2.Properties;

namespace BELDERIX.IM.CH.Interlis2.Settings
{
    public partial class SettingsOptionPage : Autodesk.Map.IM.Forms.Desktop.DocumentOptionPage
    {
        private Interlis2Settings interlis2Settings;

        public SettingsOptionPage()
        {
            InitializeComponent();
            this.Load += new System.EventHandler(this.SettingsOptionPage_Load);
            this.Unload += new Autodesk.Map.IM.Forms.Events.UnloadEventHandler(this.SettingsOptionPage_Unload);
            this.ActivatedFirstTime += new System.EventHandler(this.SettingsOptionPage_ActivatedFirstTime);
        }

        private void SettingsOptionPage_Load(object sender, EventArgs e)
        {
            this.Text = Resources.SettingsDialogMenuTitle;
            BannerPictureBox.Image = EmbResHelper.GetLogoSmallBitmap();
            interlis2Settings = Interlis2Settings.GetInstance(Document.Connection);
        }

        private void SettingsOptionPage_Unload(object sender, Autodesk.Map.IM.Forms.Events.CancelEventArgs e)
        {
            if (e.Cancel)
                return;

            // An empty text box is not saved, so clearing the field leaves the stored sender as it
            // was.
            if (Sender.Text.Length > 0)
            {
                interlis2Settings.ExportSender = Sender.Text;

                // Saves at the Document level, the same level that ActivatedFirstTime loads from.
                interlis2Settings.Save(Autodesk.Map.IM.Settings.Dependency.Document);
            }
        }

        private void SettingsOptionPage_ActivatedFirstTime(object sender, EventArgs e)
        {
            interlis2Settings.LoadSettings(Autodesk.Map.IM.Settings.Dependency.Document);

            Sender.Text = interlis2Settings.ExportSender;
        }
    }
}
