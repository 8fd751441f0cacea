/*
 * Runs a batch job that exports stored reports to files in one chosen format, either as whole
 * reports or as one file per feature of a feature class. Run first settles the log file path.
 * CheckAndPrepair then validates the properties and chooses the save delegate and file extension
 * that both SaveReport overloads depend on, so it must succeed before any report is handled. A
 * failure in one report is logged and the loop goes on to the next, while the progress display is
 * stepped per report or per feature. At the end the logger's error and warning state picks the
 * console message, and the logger is disposed in finally so the footer gets written.
 */
using Autodesk.Map.IM.Batch;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms.Report;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using System;
using System.IO;
using System.Threading;

namespace BELDERIX.IM.DORVIVIO.BOXtools.Batch
{
    internal class SaveReports : Client
    {
        /// <summary>
        /// Created in Run only after the checks pass, so the SaveReport overloads can use it, but
        /// CheckAndPrepair has to write to the console.
        /// </summary>
        private BatchLogger logger;
        /// <summary>
        /// Set by CheckAndPrepair to the PDF, HTML or ASCII save call, with fileExtension set
        /// alongside to pdf, html or txt.
        /// </summary>
        private Action<Report, string> saveReportInSelectedFormat;
        private string fileExtension;

        public string LogFile { get; set; }

        public string FileSavePath { get; set; }

        public string FileSaveFormat { get; set; }

        /// <summary>
        /// Each node supplies "Value" as the report name and "FileName" as the output base name.
        /// </summary>
        public DataNodes ReportNames { get; set; }
        
        /// <summary>
        /// Each node supplies "Value", "FeatureClassName" and "FileNameAttribut", the attribute
        /// whose value names each feature's file.
        /// </summary>
        public DataNodes SingleFeatureReportNames { get; set; }
        
        public SaveReports(TBConnection tbConnection) : base(tbConnection)
        {
        }

        public override void Run()
        {
            Console.WriteLine(Resources.BatchSaveReportsBegin);
            Console.WriteLine();
            Console.WriteLine(Resources.BatchReadingCommandLineArguments);
            // Without a LogFile, or with an empty one, the log goes to a new temp-file name with ".log" added.
            string logFilePath = string.IsNullOrEmpty(LogFile) ? (Path.GetTempFileName() + ".log") : LogFile;

            // A path whose folder does not exist falls back to a temp name shown on the console.
            // This includes a bare file name, whose directory part is empty.
            if (!Directory.Exists(Path.GetDirectoryName(logFilePath)))
            {
                logFilePath = Path.GetTempFileName() + ".log";
                Console.WriteLine(Resources.BatchSetLogFileNameInformation, logFilePath);
            }

            // Failures here end the run before a logger exists, so they reach only the console and
            // no log file is created.
            if (!CheckAndPrepair())
            {
                return;
            }

            using (var statusDisplay = new ProgressDataCommandLine(true))
            {
                string resultMessage = string.Empty;

                ((ConsoleStatusDisplay)statusDisplay).WriteStatus();
                statusDisplay.TaskName = Resources.BatchSaveReportsTaskName;

                try
                {
                    logger = new BatchLogger(logFilePath, GetDocumentName());

                    // Start the report engine
                    var reportEngine = new ReportEngineSimple(Connection);
                    reportEngine.SimpleHost.SetTempDirectory(FileSavePath);

                    // A null list is treated as empty; CheckAndPrepair has already refused the
                    // case where both lists are null.
                    foreach (DataNode dataNode in ReportNames ?? new DataNodes())
                    {
                        SaveReport(dataNode.Item("Value"), dataNode.Item("FileName"), statusDisplay, reportEngine);
                    }

                    foreach (DataNode dataNode in SingleFeatureReportNames ?? new DataNodes())
                    {
                        SaveReport(dataNode.Item("Value"), dataNode.Item("FeatureClassName"), dataNode.Item("FileNameAttribut"), statusDisplay, reportEngine);
                    }

                    resultMessage = logger.GetTaskEndMessageToDisplay();
                    if (string.IsNullOrEmpty(resultMessage))
                    {
                        Console.WriteLine($"{Resources.BatchSaveReportsFinishedSuccessfully}\n{Resources.FinishedLogFileMessage}");
                    }
                    else
                    {
                        Console.WriteLine($"{resultMessage}\n{Resources.FinishedLogFileMessage}");
                    }
                }
                catch (Exception)
                {
                    Console.WriteLine(Resources.BatchSaveReportsEndsWithException);
                }
                finally
                {
                    if (logger != null)
                    {
                        logger.Dispose();
                    }
                }
            }
        }

        private bool CheckAndPrepair()
        {
            if(ReportNames == null && SingleFeatureReportNames == null)
            {
                Console.WriteLine(Resources.BatchSaveReportMissingReportsNamesError);
                return false;
            }
            if (string.IsNullOrEmpty(FileSavePath))
            {
                Console.WriteLine(Resources.BatchSaveReportSavePathMissing);
                return false;
            }
            // A missing output folder is created here; if creating it fails, the run stops.
            if (!Directory.Exists(FileSavePath))
            {
                try
                {
                    Directory.CreateDirectory(FileSavePath);
                    Console.WriteLine(string.Format(Resources.BatchSaveReportDirectoryCreated, FileSavePath));
                }
                catch
                {
                    Console.WriteLine(string.Format(Resources.BatchSaveReportCouldNotCreateDirectory, FileSavePath));
                    return false;
                }
            }
            if (string.IsNullOrEmpty(FileSaveFormat))
            {
                Console.WriteLine(Resources.BatchSaveReportExportformatMissing);
                return false;
            }
            // Matching ignores case, so "ascii" selects SaveAscii with the txt extension, and any
            // other value stops the run.
            switch (FileSaveFormat.ToUpper())
            {
                case "PDF":
                    saveReportInSelectedFormat = (Report report, string filenNamePath) => report.SavePdf(filenNamePath, false);
                    fileExtension = "pdf";
                    break;
                case "HTML":
                    saveReportInSelectedFormat = (Report report, string filenNamePath) => report.SaveHtml(filenNamePath);
                    fileExtension = "html";
                    break;
                case "ASCII":
                    saveReportInSelectedFormat = (Report report, string filenNamePath) => report.SaveAscii(filenNamePath, false);
                    fileExtension = "txt";
                    break;
                default:
                    Console.WriteLine(Resources.BatchSaveReportExportformatInvalid);
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Saves one file per feature. After the report-name, class-name, report and class checks,
        /// each feature sets the report's "filter" parameter to FID=&lt;fid&gt;, for example
        /// FID=17, and is saved under a name from GetFileName(feature, fileNameAttribute).
        /// </summary>
        private void SaveReport(string reportName, string featureClassName, string fileNameAttribute, ProgressDataCommandLine statusDisplay, ReportEngineSimple reportEngine)
        {
            if(string.IsNullOrEmpty(reportName))
            {
                logger.Error(Resources.BatchSaveReportReportNameMissing);
                return;
            }
            if(string.IsNullOrEmpty(featureClassName))
            {
                logger.Error(string.Format(Resources.BatchSaveReportFeatureClassNameMissing, reportName));
                return;
            }
            string logMessage = string.Format(Resources.BatchSaveReportsReportName, reportName);
            logger.Info(logMessage);
            statusDisplay.TaskStepName = logMessage;

            // check whether the specific report exists
            if (!reportEngine.Reports().Contains(reportName))
            {
                logger.Error(string.Format(Resources.BatchSaveReportsReportNotFoundError, reportName));
                return;
            }

            if (!Connection.FeatureClasses.Contains(featureClassName))
            {
                logger.Error(string.Format(Resources.BatchSaveReportFeatureClassMissing, featureClassName));
                return;
            }

            FeatureClass featureClass = Connection.FeatureClasses[featureClassName];
            // The counter maximum is the feature count, and each saved feature moves the counter
            // one step.
            statusDisplay.ResetCounters();
            statusDisplay.MaxFeatureCounter = featureClass.GetFeatures().Count;

            // A failure on one feature jumps to the catch, so the rest of that class's features
            // are skipped; the logged error names only the report.
            try
            {
                Report report = reportEngine.Reports().Item(reportName);
                foreach (Feature feature in featureClass.GetFeatures())
                {
                    logger.Info(logMessage);
                    // actualize statusmessage
                    statusDisplay.TaskStepName = logMessage;
                    report.SetParameter("filter", "FID=" + feature.FID);
                    saveReportInSelectedFormat(report, GetFileName(feature, fileNameAttribute));
                    statusDisplay.FeatureCounterSetStep();
                }
                logger.Info(string.Format(Resources.BatchSaveReportSavedForFeatures, reportName, statusDisplay.CurrentFeatureCounter));
            }
            catch
            {
                logger.Error(string.Format(Resources.BatchSaveReportsReportNameEndError, reportName));
            }
            // The counter is forced to its maximum, so the display shows the report as done even
            // after an error or for an empty class.
            statusDisplay.CurrentFeatureCounter = statusDisplay.MaxFeatureCounter;
            ((ConsoleStatusDisplay)statusDisplay).WriteStatus();
        }

        /// <summary>
        /// Saves a whole report as one file. An empty file name falls back to the report name, so
        /// report "Overview" becomes Overview.&lt;ext&gt; in FileSavePath.
        /// </summary>
        private void SaveReport(string reportName, string reportFileName, ProgressDataCommandLine statusDisplay, ReportEngineSimple reportEngine)
        {
            if (string.IsNullOrEmpty(reportName))
            {
                logger.Error(Resources.BatchSaveReportOneReportNameMissing);
                return;
            }
            if (string.IsNullOrEmpty(reportFileName))
            {
                reportFileName = reportName;
            }

            statusDisplay.ResetCounters();
            string logMessage = string.Format(Resources.BatchSaveReportsReportName, reportName);
            logger.Info(logMessage);
            statusDisplay.TaskStepName = logMessage;
            // A whole report counts as a single step on the display.
            statusDisplay.MaxFeatureCounter = 1;

            try
            {
                // check whether the specific report exists
                if (!reportEngine.Reports().Contains(reportName))
                {
                    logger.Error(string.Format(Resources.BatchSaveReportsReportNotFoundError, reportName));
                    return;
                }

                Report report = reportEngine.Reports().Item(reportName);
                saveReportInSelectedFormat(report, GetFileName(reportFileName));
                logger.Info(string.Format(Resources.BatchSaveReportsReportNameEnd, reportName));
            }
            catch
            {
                logger.Error(string.Format(Resources.BatchSaveReportsReportNameEndError, reportName));
            }
            
            statusDisplay.FeatureCounterSetStep();
            statusDisplay.CurrentFeatureCounter = statusDisplay.MaxFeatureCounter;
            ((ConsoleStatusDisplay)statusDisplay).WriteStatus();
        }

        private string GetFileName(string reportName)
        {
            return GetUniqueFileNamePath(reportName);
        }

        /// <summary>
        /// The base name is chosen as follows: the FID when no attribute is named, the attribute's
        /// text when it has a value, and FID_&lt;fid&gt; when the attribute is null, DBNull or
        /// empty. For FID 17 with an empty value, the file is FID_17.&lt;ext&gt;.
        /// </summary>
        private string GetFileName(Feature feature, string fileNameAttribute)
        {
            string nameBasis = string.Empty;
            if (string.IsNullOrEmpty(fileNameAttribute))
            {
                nameBasis = feature.FID.ToString();
            }
            else
            {
                if (feature.Attributes.TryGet(fileNameAttribute, out Autodesk.Map.IM.Data.Attribute attribute))
                {
                    if (attribute == null || attribute.IsDBNull || string.IsNullOrEmpty(attribute.ValueString))
                    {
                        nameBasis = $"FID_{feature.FID}";
                    }
                    else
                    {
                        nameBasis = attribute.ValueString;
                    }
                }
            }
            return GetUniqueFileNamePath(nameBasis);
        }

        /// <summary>
        /// When FileSavePath already holds fileName.ext, the name gets a prefix of the current time
        /// in yyyyMMdd_hhmmss form. The one-second pause before reading the clock means two clashes
        /// handled back to back get different seconds in their prefixes.
        /// </summary>
        private string GetUniqueFileNamePath(string fileName)
        {
            string filenNamePath = Path.Combine(FileSavePath, fileName + "." + fileExtension);
            if (File.Exists(filenNamePath))
            {
                Thread.Sleep(1000);
                string extensionDateTime = DateTime.Now.ToString("yyyyMMdd_hhmmss");
                filenNamePath = Path.Combine(FileSavePath, $"{extensionDateTime}_{fileName}.{fileExtension}");
            }
            return filenNamePath;
        }

        /// <summary>
        /// Uses the connection's document name if there is one. Otherwise it takes the text after
        /// "Username=" in the semicolon-separated connection string, so "Username=gis;..." gives
        /// "gis", and it falls back to "unknown". The match is case-sensitive and is not trimmed.
        /// The result goes into the log header.
        /// </summary>
        private string GetDocumentName()
        {
            if (!string.IsNullOrEmpty(Connection.DocumentName))
            {
                return Connection.DocumentName;
            }
            else
            {
                string[] connectionStrings = Connection.ConnectionString.Split(';');
                foreach (string connectionString in connectionStrings)
                {
                if (connectionString.StartsWith("Username="))
                    {
                        return connectionString.Replace("Username=","");
                    }
                }
            }
            return "unknown";
        }
    }
}
