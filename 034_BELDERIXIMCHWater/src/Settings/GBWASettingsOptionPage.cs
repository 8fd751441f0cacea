using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Settings;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API;
using BELDERIX.IM.API.Licensing;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Desktop;
using Autodesk.Map.IM.Forms.Events;

namespace BELDERIX.IM.CH.Water.Settings
{
   public partial class GBWASettingsOptionPage : Autodesk.Map.IM.Forms.Desktop.DocumentOptionPage
   {
      public GBWASettingsOptionPage()
      {
         InitializeComponent();
         AutoScaleDimensions = new System.Drawing.SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
         AutoScaleMode = AutoScaleMode.Dpi;
         // Layout runs before InitUI so the label widths it reads are final.
         PerformLayout();
         this.Load += GBWASettingsOptionPage_Load;
         this.Unload += GBWASettingsOptionPage_Unload;
         this.ActivatedFirstTime += GBWASettingsOptionPage_ActivatedFirstTime;
         InitUI();
      }

      #region CheckLicense
      // Dynamisch laden der Licenseinfo 
      public sealed override bool LicenseAvailable()
      {
         Assembly localAssembly = this.GetType().Assembly;
         // The assembly must carry an AssemblyProductAttribute, otherwise FirstOrDefault returns
         // null and accessing Product throws.
         string product = localAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
         // Title is null when no product has this name, and it is passed on unchanged.
         string title = ProductManager.GetInstance().GetProductByName(product)?.Title;
         return LicenseManager.GetInstance().ActivateLicenseV4(localAssembly, title, Properties.Resources.genModulName, false, false);
      }
      #endregion

      private void InitUI()
      {
         int space = 7;
         // Places the box 7 px right of its label, e.g. label X 10 with width 80 gives box X 97.
         // The unit label then sits flush right of the box.
         SpreadDistance.Location = new System.Drawing.Point(lbl_spreadDistance.Location.X + lbl_spreadDistance.Width + space, SpreadDistance.Location.Y);
         lbl_unit_spreadDistance.Location = new System.Drawing.Point(SpreadDistance.Location.X + SpreadDistance.Width, lbl_unit_spreadDistance.Location.Y);
         SnapRadius.Location = new System.Drawing.Point(lbl_snapRadius.Location.X + lbl_snapRadius.Width + space, SnapRadius.Location.Y);
         lbl_unit_snapRadius.Location = new System.Drawing.Point(SnapRadius.Location.X + SnapRadius.Width, lbl_unit_snapRadius.Location.Y);
      }

      private void GBWASettingsOptionPage_Load(object sender, EventArgs e)
      {
         this.Text = Properties.Resources.WASettingsOptionPageWaterSettingsMenuTitle;
         piBo_Banner.Image = EmbResHelper.GetLogoSmallBitmap();
      }

      private void GBWASettingsOptionPage_Unload(object sender, CancelEventArgs e)
      {
         // A cancelled unload writes nothing, so the stored settings stay as they were.
         if (e.Cancel) return;

         // Wenn der Wert nicht leer und ein positiver double (koennte auch int sein) ist, wird er gespeichert, ansonsten wird der bisherige Wert behalten
         if (this.SpreadDistance.Text.Length > 0 && checkSpreadInput(this.SpreadDistance.Text))
            this.Document.Settings.Write(Properties.Resources.genSettingsThema, settings.ItemKeySpreadDist, Dependency.Document, this.SpreadDistance.Text);

         // Empty, zero, negative or unparsable text is skipped without a message, and the
         // previously stored value is kept.
         if (this.SnapRadius.Text.Length > 0 && checkSpreadInput(this.SnapRadius.Text))
            this.Document.Settings.Write(Properties.Resources.genSettingsThema, settings.ItemKeySnapRadius, Dependency.Document, this.SnapRadius.Text);

         // The checkbox is always written because it cannot hold an invalid value.
         this.Document.Settings.Write(Properties.Resources.genSettingsThema, settings.ItemKeyComplexLabels, Dependency.Document, cbxComplexLabels.Checked);

         // Runs after all writes so the shared settings instance picks up the values just saved.
         settings.LoadSettings(this.Document);

         this.Document.Dialogs.UnloadAll();
      }

      private void GBWASettingsOptionPage_ActivatedFirstTime(object sender, EventArgs e)
      {
         // Reads only on the first activation, so later activations keep whatever the user has
         // typed.
         this.SpreadDistance.Text = this.Document.Settings.ReadString(Properties.Resources.genSettingsThema, settings.ItemKeySpreadDist, Dependency.Document);
         this.SnapRadius.Text = this.Document.Settings.ReadString(Properties.Resources.genSettingsThema, settings.ItemKeySnapRadius, Dependency.Document);
         cbxComplexLabels.Checked = this.Document.Settings.ReadBoolean(Properties.Resources.genSettingsThema, settings.ItemKeyComplexLabels, Dependency.Document);
      }

      /// <summary>
      /// Accepts only values above 0, so "0" and "-1" are rejected.
      /// </summary>
      private bool checkSpreadInput(string checkString)
      {
         // Prueft ob es ein positiver double ist
         if (double.TryParse(checkString, out double resOutDouble))
         {
            if (resOutDouble > 0)
               return true;
            else
               return false;
         }
         else
            return false;
      }

      /// <summary>
      /// Da im Eingabefeld nur Zahlen eingegeben werden duerfen, wird der KeyPress-Event genutzt
      /// um falsche Eingaben zu verhindern
      /// </summary>
      /// <param name="sender">Textfeld dem dieser Event zugeordnet wurde</param>
      /// <param name="e">Argument des KeyPress-Events</param>
      private void SpreadDistance_KeyPress(object sender, KeyPressEventArgs e)
      {
         OnKeyPress(e);

         // Erlaubt nur die Eingabe der Zahlen 0 bis 9, den Punkt und die Ruecktaste
         if (!Char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != 8)
         {
            // Marking the key as handled drops it. Pasted text and a second '.' still get through,
            // so the value is checked again on unload.
            e.Handled = true;
         }
      }

      /// <summary>
      /// Da im Eingabefeld nur Zahlen eingegeben werden duerfen, wird der KeyPress-Event genutzt
      /// um falsche Eingaben zu verhindern
      /// </summary>
      /// <param name="sender">Textfeld dem dieser Event zugeordnet wurde</param>
      /// <param name="e">Argument des KeyPress-Events</param>
      private void SnapRadius_KeyPress(object sender, KeyPressEventArgs e)
      {
         OnKeyPress(e);

         // Erlaubt nur die Eingabe der Zahlen 0 bis 9, den Punkt und die Ruecktaste
         if (!Char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != 8)
         {
            e.Handled = true;
         }
      }
   }
}
