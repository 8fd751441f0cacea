using System;
using BELDERIX.IM.CH.LandCH.Logging;
using System.Linq;
using BELDERIX.IM.API.ProgressBar;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.LandCH.Functions;

namespace BELDERIX.IM.CH.LandCH.UI
{
    /// <summary>
    /// Implements the Check RealEstate Linie Punkt check batch
    /// </summary>
    /// <remarks>
    /// Purpose of this check is Punkt auf Linie ... 
    /// </remarks>
    public sealed class BatchCheckRealEstateLinePoint : Autodesk.Map.IM.Batch.Client
    {
        /// <summary>
        /// The check process and the result log file
        /// </summary>
        /// <remarks>
        /// If parameter /LogFile is not set, the log file will be created in the OS temp folder (see Path.GetTempPath and Path.GetTempFileName)
        /// if LogFile is empty it will handle like not set
        /// </remarks>
        public string LogFile { get; set; }
        /// <summary>
        /// Raw text from the command line; it is parsed into jobId in Run.
        /// </summary>
        public string JobId { get; set; }
        public Autodesk.Map.IM.Batch.StringCollection EnabledChecks { get; set; }

        /// <summary>
        /// Job 1 is the default whenever JobId is empty or cannot be parsed.
        /// </summary>
        private long jobId = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchCheckRealEstateLinePoint"/> class.
        /// </summary>
        /// <param name="TBConnection"></param>
        public BatchCheckRealEstateLinePoint(TBConnection tbConnection) : base(tbConnection) { }

        /// <summary>
        /// Reads the settings and resolves the job; the progress block after that is empty, so no
        /// check is run and no log is written.
        /// </summary>
        public override void Run()
        {
            Console.WriteLine(LandCH.Properties.Resources.BatchCheckStartingChecks);
            Console.WriteLine();

            // Read command line settings
            Console.WriteLine(LandCH.Properties.Resources.BatchCheckReadingCommandLineArguments);
            // A null or empty LogFile falls back to a temp file; otherwise
            // the directory check below decides.
            var logFile = string.IsNullOrEmpty(this.LogFile) ? (System.IO.Path.GetTempFileName() + ".log") : this.LogFile;
            // If the directory of the given path does not exist, a new temp file name replaces it.
            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(logFile)))
            {
                // file path d0esn't exist, use default temp path and file name
                logFile = System.IO.Path.GetTempFileName() + ".log";
                Console.WriteLine(LandCH.Properties.Resources.BatchCheckSetLogFileNameInformation, logFile);
            }

            // Without any enabled checks the run stops before the job is resolved.
            if (this.EnabledChecks == null)
            {
                Console.WriteLine(LandCH.Properties.Resources.BatchCheckMissingChecksNamesError);
                return;
            }

            // optional: Jon Parameter, default = 1 "change establised data"
            if (string.IsNullOrEmpty(this.JobId))
            {
                jobId = 1;
            }
            else
            {
                try
                {
                    // Non-numeric or out-of-range text throws and falls back to job 1; for example
                    // "abc" gives 1 and "7" gives 7.
                    jobId = Convert.ToInt64(this.JobId);
                }
                catch
                {
                    // do nothing use default
                    jobId = 1;
                }
            }
            Console.WriteLine(string.Format(LandCH.Properties.Resources.BatchCheckSetJobForCheckTo, jobId.ToString()));

            // Instantiate the console progress data command line
            using (var pgBar = new ProgressDataCommandLine(true))
            {
            }
        }

        #region --- Private Method ---


        /// <summary>
        /// Try to get the document name from the connection, if there is no document name in connection
        /// the name will be extracted from the connection string, if it is not exists: "unknow" is the
        /// return value
        /// </summary>
        /// <returns></returns>
        private string GetDocumentName()
        {
            // The order is: document name, then the Username value from the connection string,
            // then "unknow".
            if (!string.IsNullOrEmpty(this.Connection.DocumentName))
            {
                return this.Connection.DocumentName;
            }

            // Each ';'-separated part is tested for a "Username=" prefix; the first match wins.
            foreach (var parameterString in this.Connection.ConnectionString.Split(';'))
            {
                if (parameterString.StartsWith("Username="))
                {
                    // Replace strips every occurrence of "Username=", so "Username=abc" gives
                    // "abc".
                    return parameterString.Replace("Username=", "");
                }
            }
            return "unknow";
        }
        #endregion


    }
}
