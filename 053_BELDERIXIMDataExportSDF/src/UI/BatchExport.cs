/*
 * Runs the export as a command-line batch client. It checks the output directory, the feature
 * class names and the format text, maps the format text to an ExportFormats value, and has
 * ExportController write the files under a console progress display. Each failed check prints a
 * message and returns early. Any exception during the export ends with one generic console
 * message.
 */
using Autodesk.Map.IM.Batch;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BELDERIX.IM.Data.Export.SDF.Enums;
using BELDERIX.IM.Data.Export.SDF.Properties;
using BELDERIX.IM.Data.Export.SDF.Export;
using BELDERIX.IM.API.ProgressBar;

namespace BELDERIX.IM.Data.Export.SDF.UI
{
    public sealed class BatchExport : Autodesk.Map.IM.Batch.Client
    {
        /// <summary>
        /// Must be set before Run. It is checked with Directory.Exists.
        /// </summary>
        public string OutputDirectory { get; set; }
        public string ExportFormat { get; set; }
        /// <summary>
        /// A null collection is rejected, but an empty one passes every check.
        /// </summary>
        public StringCollection FeatureClassNames { get; set; }
        private const string SDF = "SDF";
        private const string SHP = "SHP";

        public BatchExport(Autodesk.Map.IM.Data.TBConnection connection) : base(connection)
        {

        }

        public override void Run()
        {
            System.Console.WriteLine(Resources.BatchExportStartingSdfExport);
            System.Console.WriteLine();

            System.Console.WriteLine(Resources.BatchExportReadingCommandLineArguments);

            // Directory.Exists returns false for a null or empty path, so a missing setting is
            // reported here as well.
            if (!Directory.Exists(this.OutputDirectory))
            {
                System.Console.WriteLine(string.Format(Resources.BatchExportWriteOutputDirectoryError, this.OutputDirectory));
                return;
            }

            if (this.FeatureClassNames == null)
            {
                System.Console.WriteLine(Resources.BatchExportMissingExportNamesError);
                return;
            }

            if (string.IsNullOrEmpty(this.ExportFormat))
            {
                System.Console.WriteLine(Resources.BatchExportMissingExportFormatError);
                return;
            }

            try
            {
                // Text that is not recognized maps to NotSupported and is rejected below.
                ExportFormats exportFormats = ExportTypes.GetExportType(this.ExportFormat);

                if (exportFormats == ExportFormats.NotSupported)
                {
                    System.Console.WriteLine(Resources.BatchExportWrongExportFormatError);
                    return;
                }

                ExportController controller = new ExportController(Connection, OutputDirectory);

                // When the controller is not ready, no files are written and only the not-started
                // message is printed.
                if (controller.IsReadyForExport)
                {
                    string errorMsg = string.Empty;

                    IEnumerable<string> batchFeatureClassNames = this.GetFeatureClassNames(this.FeatureClassNames);

                    // The progress display is disposed before the result is printed, so its output
                    // comes before the summary.
                    using (ProgressDataCommandLine statusDisplay = new ProgressDataCommandLine(true))
                    {
                        errorMsg = controller.WriteFiles(batchFeatureClassNames, statusDisplay, exportFormats);
                    }

                    System.Console.WriteLine();
                    // An empty error message counts as success.
                    if (string.IsNullOrEmpty(errorMsg))
                    {
                        System.Console.WriteLine(string.Format("{0}\n{1}", Resources.ExportFinishedSuccessfully, Resources.ExportFinishedLogFileMessage));
                    }
                    else
                    {
                        System.Console.WriteLine(string.Format("{0}\n{1}", errorMsg, Resources.ExportFinishedLogFileMessage));
                    }

                }
                else
                {
                    System.Console.WriteLine(Resources.ExportErrorNotStarted);
                }
            }
            catch (System.Exception)
            {
                System.Console.WriteLine(Resources.ExportEndsWithException);
            }
        }

        /// <summary>
        /// Turns the non-generic StringCollection into a lazy sequence of strings. OfType drops
        /// null entries, and the names are read only when the controller enumerates them.
        /// </summary>
        private IEnumerable<string> GetFeatureClassNames(StringCollection featureClassNames)
        {
            foreach (string featureClassName in featureClassNames.OfType<string>())
            {
                yield return featureClassName;
            }
        }
    }
}
