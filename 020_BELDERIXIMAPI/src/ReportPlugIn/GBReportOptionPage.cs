using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.API.Properties;
using System;
using System.Linq;

namespace BELDERIX.IM.API.ReportPlugIn
{
    /// <summary>
    /// Option page for the report header and footer rows and the report logo that
    /// <see cref="GBReportPlugin"/> hands to the reports. The values are read when the page is first
    /// activated and written when it is left; a new logo is placed in the reports at once.
    /// </summary>
    public abstract class GBReportOptionPage : DocumentOptionPage
    {
        private readonly ReportController reportController = new ReportController();
        private readonly System.Windows.Forms.TableLayoutPanel panel = new System.Windows.Forms.TableLayoutPanel { Dock = System.Windows.Forms.DockStyle.Fill, ColumnCount = 2, AutoSize = true };

        protected GBReportOptionPage()
        {
            Text = Resources.rptMenuTitle;
            foreach (var itemKey in ItemKeys)
            {
                panel.Controls.Add(new System.Windows.Forms.Label { Text = itemKey, AutoSize = true });
                panel.Controls.Add(new System.Windows.Forms.TextBox { Name = itemKey, Width = 300 });
            }
            Controls.Add(panel);
            ActivatedFirstTime += GBReportOptionPage_ActivatedFirstTime;
            Unload += GBReportOptionPage_Unload;
        }

        public override void OnInitPage()
        {
            base.OnInitPage();
            MenuTitle = Resources.rptMenuTitle;
            Enabled = checkDMCodes(Document.DMCodes);
        }

        /// <summary>
        /// Whether the page applies to a document with these data models (a module whose models
        /// bring their own page answers false); a disabled page writes nothing.
        /// </summary>
        public virtual bool checkDMCodes(Autodesk.Map.IM.Data.DMCodes allCodes) => true;

        private string[] ItemKeys => new[]
        {
            reportController.ItemKeyHeader1, reportController.ItemKeyHeader2, reportController.ItemKeyHeader3, reportController.ItemKeyHeader4,
            reportController.ItemKeyFooter1, reportController.ItemKeyFooter2, reportController.ItemKeyFooter3, reportController.ItemKeyFooter4,
            reportController.ItemKeyLogo,
        };

        private System.Windows.Forms.Control TextBoxOf(string itemKey) => panel.Controls[itemKey];

        private void GBReportOptionPage_ActivatedFirstTime(object sender, EventArgs e)
        {
            foreach (var itemKey in ItemKeys)
            {
                TextBoxOf(itemKey).Text = reportController.ReadSetting(Document, itemKey, Dependency.ALL);
            }
        }

        /// <summary>
        /// A logo that is no valid image keeps the page open and nothing is written.
        /// </summary>
        private void GBReportOptionPage_Unload(object sender, Autodesk.Map.IM.Forms.Events.CancelEventArgs e)
        {
            if (e.Cancel || !IsWriteable || !Enabled)
            {
                return;
            }

            var logoPath = reportController.GetImagePath(TextBoxOf(reportController.ItemKeyLogo).Text);
            if (!reportController.ValidateImage(Document.Connection, logoPath))
            {
                Application.MessageBox(Resources.GBReportOptionPage_ValidateImageError, MenuTitle, System.Windows.Forms.MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }

            foreach (var itemKey in ItemKeys.Where(key => key != reportController.ItemKeyLogo))
            {
                reportController.WriteSetting(Document, TextBoxOf(itemKey).Text, itemKey, Dependency.ALL);
            }
            reportController.WriteSetting(Document, logoPath, reportController.ItemKeyLogo, Dependency.ALL);
            reportController.RepositionImageInReports(Document);
        }
    }
}
