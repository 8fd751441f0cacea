/*
 * Builds a settings option page showing a banner image, a title label and a grouped label with a
 * combo box, with their text and layout read from resources. The license check takes the product
 * name from the assembly and resolves it to a product title before asking the license manager to
 * activate. Loading the page sets the banner logo, and an unload that is not cancelled closes the
 * document's dialogs.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.Settings
{
   /// <summary>
   /// Settings - OptionPage
   /// </summary>
   public class GBELSettingsOptionPage : Autodesk.Map.IM.Forms.Desktop.DocumentOptionPage
   {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.PictureBox piBo_Banner;
      private System.Windows.Forms.Label lbl_dialog_title;
      private System.Windows.Forms.GroupBox groBo_CalcPoints;
      private System.Windows.Forms.Label lbl_SetPoCalcDefault;
      private System.Windows.Forms.ComboBox coBo_SetPointsCalc;
      private System.Windows.Forms.ToolTip MimeRaSetToolTips;

      #region Konstruktor

      public GBELSettingsOptionPage()
         : base()
      {
         InitializeComponent();
      }

      /// <summary>
      /// License Available
      /// </summary>
      public sealed override bool LicenseAvailable()
      {
         Assembly assembly = GetType().Assembly;
         // The product name comes from the assembly's AssemblyProduct attribute.
         string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
         // The title stays null when no registered product has that name, and is passed to
         // activation as is.
         string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
         return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
      }
      #endregion

      #region Event Handling

      private void MIMERASettingsOptionPage_Load(object sender, EventArgs e)
      {
         piBo_Banner.Image = EmbResHelper.GetLogoSmallBitmap();
      }

      private void MIMERASettingsOptionPage_Unload(object sender, Autodesk.Map.IM.Forms.Events.CancelEventArgs e)
      {
         // A cancelled unload keeps the document's dialogs open.
         if (e.Cancel)
         {
            return;
         }

         Document.Dialogs.UnloadAll();
      }

      private void MIMERASettingsOptionPage_ActivatedFirstTime(object sender, EventArgs e)
      {
      }

      #endregion

      #region Component Designer generated code

      protected override void Dispose(bool disposing)
      {
         // The container owns the tooltip, so disposing it also releases the tooltip.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// ApplyResources sets each control's localized properties from its resource key, so text and
      /// placement are edited in the resource file.
      /// </summary>
      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GBELSettingsOptionPage));
         piBo_Banner = new System.Windows.Forms.PictureBox();
         lbl_dialog_title = new System.Windows.Forms.Label();
         groBo_CalcPoints = new System.Windows.Forms.GroupBox();
         lbl_SetPoCalcDefault = new System.Windows.Forms.Label();
         coBo_SetPointsCalc = new System.Windows.Forms.ComboBox();
         MimeRaSetToolTips = new System.Windows.Forms.ToolTip(components);
         ((System.ComponentModel.ISupportInitialize)(piBo_Banner)).BeginInit();
         groBo_CalcPoints.SuspendLayout();
         SuspendLayout();
         // 
         // piBo_Banner
         // 
         resources.ApplyResources(piBo_Banner, "piBo_Banner");
         piBo_Banner.Name = "piBo_Banner";
         piBo_Banner.TabStop = false;
         // 
         // lbl_dialog_title
         // 
         resources.ApplyResources(lbl_dialog_title, "lbl_dialog_title");
         lbl_dialog_title.ForeColor = System.Drawing.Color.DarkTurquoise;
         lbl_dialog_title.Name = "lbl_dialog_title";
         // 
         // groBo_CalcPoints
         // 
         groBo_CalcPoints.Controls.Add(lbl_SetPoCalcDefault);
         groBo_CalcPoints.Controls.Add(coBo_SetPointsCalc);
         groBo_CalcPoints.ForeColor = System.Drawing.SystemColors.ControlDark;
         resources.ApplyResources(groBo_CalcPoints, "groBo_CalcPoints");
         groBo_CalcPoints.Name = "groBo_CalcPoints";
         groBo_CalcPoints.TabStop = false;
         // 
         // lbl_SetPoCalcDefault
         // 
         resources.ApplyResources(lbl_SetPoCalcDefault, "lbl_SetPoCalcDefault");
         lbl_SetPoCalcDefault.ForeColor = System.Drawing.SystemColors.ControlText;
         lbl_SetPoCalcDefault.Name = "lbl_SetPoCalcDefault";
         // 
         // coBo_SetPointsCalc
         // 
         coBo_SetPointsCalc.FormattingEnabled = true;
         resources.ApplyResources(coBo_SetPointsCalc, "coBo_SetPointsCalc");
         coBo_SetPointsCalc.Name = "coBo_SetPointsCalc";
         MimeRaSetToolTips.SetToolTip(coBo_SetPointsCalc, resources.GetString("coBo_SetPointsCalc.ToolTip"));
         // 
         // GBELSettingsOptionPage
         // 
         Controls.Add(groBo_CalcPoints);
         Controls.Add(lbl_dialog_title);
         Controls.Add(piBo_Banner);
         Name = "GBELSettingsOptionPage";
         Load += MIMERASettingsOptionPage_Load;
         Unload += MIMERASettingsOptionPage_Unload;
         resources.ApplyResources(this, "$this");
         ((System.ComponentModel.ISupportInitialize)(piBo_Banner)).EndInit();
         groBo_CalcPoints.ResumeLayout(false);
         groBo_CalcPoints.PerformLayout();
         ResumeLayout(false);
         PerformLayout();

      }

      #endregion
   }

}
