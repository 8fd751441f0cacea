/*
 * Runs the XML import from the command line. Run validates the log and XML paths and creates an
 * ImportData with a command-line progress bar. It then prints whether the run ended cleanly or
 * with warnings or errors, and points to the log file.
 */
using System;
using System.IO;
using Autodesk.Map.IM.Batch;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.CH.DistrictHeating.Properties;

namespace BELDERIX.IM.CH.DistrictHeating.XmlImport
{
    public sealed class XmlImportBatch : Client
    {
        private TBConnection connection;

        public string LogFile { get; set; }

        public string XMLFile { get; set; }

        public XmlImportBatch(TBConnection tbConnection) : base(tbConnection)
        {
            this.connection = tbConnection;
        }

        public override void Run()
        {
            // The log path needs an existing directory and a file extension. The file itself need
            // not exist, because ImportData opens it for appending.
            if (this.LogFile.Length == 0 || !Directory.Exists(Path.GetDirectoryName(LogFile)) || Path.GetExtension(LogFile).Length == 0)
            {
                Console.WriteLine(Resources.XmlImportLogPathInvalid);
                return;
            }

            if (this.XMLFile.Length == 0 || !File.Exists(this.XMLFile))
            {
                Console.WriteLine(Resources.XmlImportXmlPathInvalid);
                return;
            }

            try
            {
                bool runSuccessfull = false;

                // The progress bar is disposed before the result lines are printed.
                using (var progressbar = new ProgressDataCommandLine(true))
                {
                    var report = new ImportData(this.XMLFile, this.connection, progressbar, this.LogFile, this.GetDocumentName());
                    runSuccessfull = report.RunXMLImport();
                }

                Console.WriteLine();

                if (runSuccessfull)
                {
                    Console.WriteLine(string.Format(Resources.XmlImportEndSuccessfull, Environment.NewLine, this.LogFile));
                }
                else
                {
                    Console.WriteLine(string.Format(Resources.XmlImportEndWithWarningsErrors, Environment.NewLine, this.LogFile));
                }
            }
            catch
            {
                // Reached for exceptions that RunXMLImport does not catch itself, such as a
                // failure to open the log file.
                Console.WriteLine(Resources.XmlImportEndsWithException);
            }
        }

        /// <summary>
        /// Uses the connection's document name first, then the Username value from the connection
        /// string. For example, "Data Source=gis;Username=dh" gives "dh". The match is
        /// case-sensitive and the part must start exactly with "Username="; otherwise "unknow" is
        /// returned.
        /// </summary>
        private string GetDocumentName()
        {
            if (!string.IsNullOrEmpty(this.connection.DocumentName))
            {
                return this.connection.DocumentName;
            }

            string[] cParts = this.connection.ConnectionString.Split(';');
            foreach (string cPart in cParts)
            {
                if (cPart.StartsWith("Username="))
                {
                    return cPart.Replace("Username=", "");
                }
            }
            return "unknow";
        }
    }
}
