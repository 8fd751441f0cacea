/*
 * Edits two spread settings, a spread distance and a snap radius, stored in the document's map
 * settings under the theme from Resources.genSettingsThema. The constructor builds the designer
 * controls, switches to DPI scaling, wires the Load, Unload and ActivatedFirstTime handlers, then
 * places each text box and unit label beside its caption. Values are read into the boxes on first
 * activation, and keystrokes are limited to digits, '.' and Backspace. On unload, each value is
 * written back only if it parses as a positive number.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.Desktop;
using DocumentOptionPage = Autodesk.Map.IM.Forms.Desktop.DocumentOptionPage;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Gas.Properties;

namespace BELDERIX.IM.CH.Gas.Settings
{
    public partial class BELLARIOSettingsOptionPage : DocumentOptionPage
    {
        /// <summary>
        /// These keys are shared by the read in ActivatedFirstTime and the writes in Unload, so
        /// changing one changes where both go.
        /// </summary>
        private const string ItemKeySpreadDist = "Spread.Distance";
        private const string ItemKeySnapRadius = "Spread.Snap.Radius";

        public BELLARIOSettingsOptionPage()
        {
            InitializeComponent();
            this.AutoScaleDimensions = new SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            // InitUI runs after this layout pass, so its position arithmetic uses the widths as
            // laid out here.
            this.PerformLayout();

            this.Load += GBWASettingsOptionPage_Load;
            this.Unload += GBWASettingsOptionPage_Unload;
            this.ActivatedFirstTime += GBWASettingsOptionPage_ActivatedFirstTime;
            InitUI();
        }

        public override sealed bool LicenseAvailable()
        {
            Assembly thisExe = GetType().Assembly;
            // The product name from this assembly's AssemblyProduct attribute is looked up in
            // ProductManager; if no product matches, the title passed on is null.
            string productName = thisExe.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string friendlyName = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(thisExe, friendlyName, Resources.genModulName, false, false);
        }

        #region UI

        /// <summary>
        /// Initialize UI elements: align labels and textboxes
        /// </summary>
        private void InitUI()
        {
            // Pixel gap between a caption and its text box; the unit label gets no gap and sits
            // flush against the box.
            int diff = 7;

            //Update positions
            //SpreadDistance
            SpreadDistance.Location = new System.Drawing.Point(lbl_spreadDistance.Location.X + lbl_spreadDistance.Width + diff,
                                                                            SpreadDistance.Location.Y);
            // Example: caption at X=10 and width 80 puts the box at 97; a box width of 60 puts the
            // unit label at 157.
            lbl_unit_spreadDistance.Location = new System.Drawing.Point(SpreadDistance.Location.X + SpreadDistance.Width,
                                                                                 lbl_unit_spreadDistance.Location.Y);
            //SnapRadius
            SnapRadius.Location = new System.Drawing.Point(lbl_snapRadius.Location.X + lbl_snapRadius.Width + diff,
                                                                            SnapRadius.Location.Y);
            lbl_unit_snapRadius.Location = new System.Drawing.Point(SnapRadius.Location.X + SnapRadius.Width,
                                                                                 lbl_unit_snapRadius.Location.Y);
        }
        #endregion

        #region Eventhandler

        private void GBWASettingsOptionPage_Load(object sender, EventArgs e)
        {
            Text = Resources.BELLARIOSettingsOptionPage_Title;
            piBo_Banner.Image = EmbResHelper.GetLogoSmallBitmap();
        }

        private void GBWASettingsOptionPage_Unload(object sender, CancelEventArgs e)
        {
            // A cancelled unload writes nothing.
            if (e.Cancel) return;

            // Empty, zero, negative or unparsable text is skipped, so the previously stored value
            // stays in the settings.
            if ((SpreadDistance.Text.Length > 0) && (checkSpreadInput(SpreadDistance.Text)))
            {
                Document.Settings.Write(Resources.genSettingsThema,
                                      ItemKeySpreadDist, Dependency.MapSettings, SpreadDistance.Text);
            }
            if ((SnapRadius.Text.Length > 0) && (checkSpreadInput(SnapRadius.Text)))
            {
                Document.Settings.Write(Resources.genSettingsThema,
                                      ItemKeySnapRadius, Dependency.MapSettings, SnapRadius.Text);
            }
        }

        private void GBWASettingsOptionPage_ActivatedFirstTime(object sender, EventArgs e)
        {
            // This runs only on first activation, so text edited before later activations is not
            // overwritten by a fresh read.
            this.SpreadDistance.Text = Document.Settings.ReadString(Resources.genSettingsThema,
                                                                 ItemKeySpreadDist, Dependency.MapSettings);
            this.SnapRadius.Text = Document.Settings.ReadString(Resources.genSettingsThema,
                                                                 ItemKeySnapRadius, Dependency.MapSettings);
        }

        private bool checkSpreadInput(string checkString)
        {

            double valueCheck;
            if (double.TryParse(checkString, out valueCheck))
            {
                // Only strictly positive values pass, so "0" is rejected even though it parses.
                if (valueCheck > 0)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        private void SpreadDistance_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The event args are first passed to the page's own OnKeyPress, then filtered.
            base.OnKeyPress(e);

            //Digits and decimal point allowed with Backspace
            if (!char.IsDigit(e.KeyChar)
                && (e.KeyChar != '.') 
                && (e.KeyChar != (char)Keys.Back))
            {
                // Marking the key handled keeps the character out of the box; '-' is excluded, so
                // a minus sign cannot be typed.
                e.Handled = true; // discard key press
            }
        }

        private void SnapRadius_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as SpreadDistance_KeyPress, applied to the snap radius box.
            base.OnKeyPress(e);

            //Digits and decimal point allowed with Backspace
            if (!char.IsDigit(e.KeyChar)
                && (e.KeyChar != '.')
                && (e.KeyChar != (char)Keys.Back))
            {
                e.Handled = true; // discard key press
            }
        }

        #endregion

    }
}
