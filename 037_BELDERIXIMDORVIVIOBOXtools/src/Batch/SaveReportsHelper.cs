/*
 * Saves a list of named reports as PDF files into one folder, reporting progress and results
 * through a display and a BatchLogger passed in by the caller. Each report counts as one display
 * step. A report the engine does not know is logged as a warning and skipped, and a failing save
 * is logged as an error without stopping the loop.
 */
using Autodesk.Map.IM.Batch;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms.Report;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using System.IO;

namespace BELDERIX.IM.DORVIVIO.BOXtools.Batch
{
    internal class SaveReportsHelper
    {
        private Connection connection;
        private string fileSavePath;

        internal SaveReportsHelper(Connection databaseConnection, string directoryToExport)
        {
            connection = databaseConnection;
            fileSavePath = directoryToExport;
        }

        internal void SaveReportsAsPdf(StringCollection reportNames, ProgressDataCommandLine statusDisplay, BatchLogger logger)
        {
            // Start the report engine
            var reportEngine = new ReportEngineSimple(connection);
            // The report engine's temp directory is the export folder itself.
            reportEngine.SimpleHost.SetTempDirectory(fileSavePath);

            foreach (string reportName in reportNames)
            {
                statusDisplay.ResetCounters();
                string logMessage = string.Format(Resources.BatchSaveReportsReportName, reportName);
                logger.Info(logMessage);
                statusDisplay.TaskStepName = logMessage;
                statusDisplay.MaxFeatureCounter = 1;

                try
                {
                    if (!reportEngine.Reports().Contains(reportName))
                    {
                        logger.Warning(string.Format(Resources.BatchSaveReportsReportNotFoundError, reportName));
                        continue;
                    }
                    Report report = reportEngine.Reports().Item(reportName);
                    // The file name comes straight from the report's Name, so report Plan gives
                    // <folder>\Plan.pdf, without the timestamp prefix that SaveReports can add.
                    report.SavePdf(GetFileName(report.Name), false);
                    logger.Info(string.Format(Resources.BatchSaveReportsReportNameEnd, reportName));
                }
                catch
                {
                    logger.Error(string.Format(Resources.BatchSaveReportsReportNameEndError, reportName));
                }
                // Stepping and then forcing the counter to its maximum of one marks the report as
                // done whatever the outcome.
                statusDisplay.FeatureCounterSetStep();
                statusDisplay.CurrentFeatureCounter = statusDisplay.MaxFeatureCounter;
                ((ConsoleStatusDisplay)statusDisplay).WriteStatus();
            }
        }

        private string GetFileName(string reportName)
        {
            string fileName = reportName + ".pdf";
            return Path.Combine(fileSavePath, fileName);
        }
    }
}
