/*
 * Saves one PDF per feature of a dialog's feature class, using a named report. SetReport has to be
 * called first to load the report. SaveAsPdf then asks the user for a folder, checks IsReady, and
 * hands a per-feature callback to a multi-execution helper. For each feature the callback filters
 * the report to that feature and writes a PDF named by CreatePdfPathAndFileName. The report and
 * the chosen folder are kept in fields that these calls share.
 */
using BELDERIX.IM.CH.LandCH.Properties;
using log4net;
using System;
using System.Linq;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.LandCH.ReportPlugIns
{
    public class MultiGenerateReports
    {
        private ILog logger;
        private Autodesk.Map.IM.Forms.Report.Report report;
        private Autodesk.Map.IM.Forms.Dialog dialog;
        private string savePath;
        public MultiGenerateReports(ILog appLogger, Autodesk.Map.IM.Forms.Dialog formDialog)
        {
            logger = appLogger;
            dialog = formDialog;
        }

        public bool SetReport(Autodesk.Map.IM.Forms.Document document, string reportName)
        {
            report = document.ReportEngine.Reports().Item(reportName);

            // When the lookup gives null, false is returned and IsReady stays false until a report
            // is found.
            if (report == null)
            {
                return false;
            }

            return true;
        }

        public bool IsReady()
        {
            if (string.IsNullOrEmpty(savePath))
            {
                return false;
            }
            if (report == null)
            {
                return false;
            } 
            if (dialog == null)
            {
                return false;
            }
            return true;
        }

        public void SaveAsPdf(string attributNameForFileName)
        {

            // The folder is chosen before IsReady is checked, because IsReady needs a non-empty
            // savePath. Cancelling the folder browser ends the run and writes no PDFs.
            if(!SelectSavePath())
            {
                return;
            }
            if(!IsReady())
            {
                return;
            }

            BELDERIX.IM.API.MultiExecution.MultiExecutionHelper.Execute(new BELDERIX.IM.API.MultiExecution.MultiExecutionSettings(dialog, logger, Resources.MultiGenerateReportsExeDialogTitle, Resources.MultiGenerateReportsExeProgBarText, dialog.FeatureClass.Name, Resources.genModulName,
            (feature, multiExecutionHandler, multiExecutionSettings) =>
            {        
                // Filtering the report to a single FID keeps each PDF to the current feature only.
                report.SetParameter("filter", "FID=" + feature.FID.ToString());
                report.SavePdf(CreatePdfPathAndFileName(feature, attributNameForFileName));
 
                return new BELDERIX.IM.API.MultiExecution.MultiExecutionResult(feature, feature);
            })
            { ExecuteCurrentRecordOnly = false });

        }
        private string CreatePdfPathAndFileName(Autodesk.Map.IM.Data.Feature feature, string attributName)
        {
            string fileName = String.Empty;
            // The attribute value is used as the file name only when the feature has that
            // attribute and its value is non-empty. Otherwise the FID is used, so FID 42 gives
            // "42.pdf".
            if (feature.Attributes.Contains(attributName))
            {
                fileName = Convert.ToString(feature.Attributes[attributName].Value);
            }
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = feature.FID.ToString();
            }
         
            string filePath = System.IO.Path.Combine(savePath, fileName + ".pdf");
            // An existing file is never overwritten. A clash gives yyyyMMdd_HHmmss_name.pdf, then
            // yyyyMMdd_HHmmss_1_name.pdf, _2_ and so on.
            if (System.IO.File.Exists(filePath))
            {
                // The timestamp has one-second resolution, so a counter is added when that path
                // is also taken.
                string postfix = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                filePath = System.IO.Path.Combine(savePath, postfix + "_" + fileName + ".pdf");
                int counter = 1;
                while (System.IO.File.Exists(filePath))
                {
                    filePath = System.IO.Path.Combine(savePath, postfix + "_" + counter + "_" + fileName + ".pdf");
                    counter++;
                }
            }
            return filePath;
        }

        private bool SelectSavePath()
        {
            // This local variable hides the dialog field inside this method.
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            dialog.Description = Resources.MultiGenerateReportsFBDDescription;
            dialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                savePath = dialog.SelectedPath;
                return true;
            }
            // Cancelling clears any folder kept from an earlier run.
            savePath = string.Empty;
            return false;
        }
    }
}
