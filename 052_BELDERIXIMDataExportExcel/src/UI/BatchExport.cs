/*
 * Runs an export from the command line. OutputDirectory, ExportNames and ExportFormat must be set
 * before Run checks them in that order, and Run stops with a console message at the first one that
 * fails. It then maps the format string to an export type, creates an ExportController for the
 * connection and directory, resolves the requested names against the active export definitions,
 * and writes the files with command-line progress. Results and errors are reported only on the
 * console.
 */
namespace BELDERIX.IM.Data.Export.Excel.UI
{
    using BELDERIX.IM.Data.Export.Excel.DbTables;
    using BELDERIX.IM.Data.Export.Excel.Enums;
    using BELDERIX.IM.Data.Export.Excel.Export;
    using BELDERIX.IM.Data.Export.Excel.Properties;

    using BELDERIX.IM.API.ProgressBar;

    using Autodesk.Map.IM.Batch;
    using Autodesk.Map.IM.Data;

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// System.UI.BatchExport.Package class
    /// </summary>
    public sealed class BatchExport : Client
    {
        #region Public properties

        /// <summary>
        /// Gets or sets the output directory.
        /// </summary>
        /// <value>
        /// The output directory
        /// </value>
        public string OutputDirectory { get; set; }

        /// <summary>
        /// Gets or sets the export format.
        /// </summary>
        /// <value>
        /// The export format.
        /// </value>
        public string ExportFormat { get; set; }

        /// <summary>
        /// Gets or sets the export names.
        /// </summary>
        /// <value>
        /// The export names.
        /// </value>
        public StringCollection ExportNames { get; set; } = new StringCollection();

        #endregion Public properties



        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchExport"/> class.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public BatchExport(TBConnection connection)
            : base(connection)
        {
        }

        #endregion Constructor



        #region Client

        /// <summary>
        /// Runs this instance.
        /// </summary>
        public override void Run()
        {
            Console.WriteLine(Resources.BatchExportStartingExcelExport);
            Console.WriteLine();
            Console.WriteLine(Resources.BatchExportReadingCommandLineArguments);

            if (!Directory.Exists(this.OutputDirectory))
            {
                Console.WriteLine(Resources.BatchExportWriteOutputDirectoryError);

                return;
            }

            // ExportNames starts as an empty collection, so this check catches only an explicit
            // null; an empty collection passes through with no selected items.
            if (this.ExportNames == null)
            {
                Console.WriteLine(Resources.BatchExportMissingExportNamesError);

                return;
            }

            if (string.IsNullOrEmpty(this.ExportFormat))
            {
                Console.WriteLine(Resources.BatchExportMissingExportFormatError);

                return;
            }

            try
            {
                // A format string the mapping rejects comes back as NotSupported and ends the run
                // before any controller is created.
                ExportFormats exportType = ExportTypes.GetExportType(this.ExportFormat);

                if (exportType == ExportFormats.NotSupported)
                {
                    Console.WriteLine(Resources.BatchExportWrongExportFormatError);

                    return;
                }

                var exportController = new ExportController(this.Connection, this.OutputDirectory);

                // When the controller is not ready, only the not-started message is printed and
                // nothing is written.
                if (exportController.IsReadyForExport)
                {
                    string exportError = string.Empty;
                    // Unknown or inactive names are reported and skipped, so the export can run
                    // with fewer items than requested.
                    var selectedItems = this.GetExcelExportItems(this.ExportNames);

                    // The progress object is disposed as soon as WriteFiles returns, before the
                    // outcome is printed.
                    using (var progressData = new ProgressDataCommandLine(true))
                    {
                        exportError = exportController.WriteFiles(selectedItems, progressData, exportType);
                    }

                    Console.WriteLine();

                    // WriteFiles signals failure by returning a non-empty message; both outcomes
                    // point the user to the log file.
                    if (string.IsNullOrEmpty(exportError))
                    {
                        Console.WriteLine($"{Resources.ExportFinishedSuccessfully}\n{Resources.ExportFinishedLogFileMessage}");
                    }
                    else
                    {
                        Console.WriteLine($"{exportError}\n{Resources.ExportFinishedLogFileMessage}");
                    }
                }
                else
                {
                    Console.WriteLine(Resources.ExportErrorNotStarted);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the format lookup, controller creation or writing stop the run
                // here, with their message printed instead of propagated.
                Console.WriteLine(Resources.ExportEndsWithException);
                Console.WriteLine(ex.Message);
            }
        }

        #endregion Client

        #region Private methods

        /// <summary>
        /// Gets the excel export items.
        /// </summary>
        /// <param name="exportNames">The export names.</param>
        /// <returns>The <see cref="List{OiExcelExport}"/>.</returns>
        private List<OiExcelExport> GetExcelExportItems(StringCollection exportNames)
        {
            var ret = new List<OiExcelExport>();
            // Definitions are loaded once and filtered to active ones, so each requested name is
            // matched in memory.
            var activeExports = OiExcelExport.GetEntries(this.Connection).Where(item => item.Active).ToList();

            foreach (string name in exportNames)
            {
                OiExcelExport export;

                // Matching ignores case under the invariant culture, and the first match wins; for
                // example, "roads" selects an active export named "Roads".
                if ((export = activeExports.FirstOrDefault(item => item.ExportName.Equals(name, StringComparison.InvariantCultureIgnoreCase))) == null)
                {
                    Console.WriteLine(string.Format(Resources.ExcelExporterBatch_ExportNameNotFound, name));

                    continue;
                }

                // A name listed twice adds the same definition twice.
                ret.Add(export);
            }

            return ret;
        }
    }

    #endregion Private methods
}
