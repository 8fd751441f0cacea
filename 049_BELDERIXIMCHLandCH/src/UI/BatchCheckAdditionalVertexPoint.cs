using BELDERIX.IM.CH.LandCH.AdditionalVertexPoint;
using BELDERIX.IM.CH.LandCH.Functions;
using BELDERIX.IM.CH.LandCH.Logging;
using BELDERIX.IM.CH.LandCH.Properties;
using BELDERIX.IM.API.ProgressBar;
using System;
using Autodesk.Map.IM.Data;
using System.Linq;

namespace BELDERIX.IM.CH.LandCH.UI
{
    /// <summary>
    /// Implements the Check VertexPoint (Zusätzlicher Knotenpunkt auf Linie/TSUR) check batch
    /// </summary>
    /// <remarks>
    /// If on vertex of TSUN an additional point on a line founded, this must be equal dimensioned
    /// </remarks>
    public sealed class BatchCheckAdditionalVertexPoint : Autodesk.Map.IM.Batch.Client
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
        /// <summary>
        /// Names of the feature classes to check; a null value aborts the run.
        /// </summary>
        public Autodesk.Map.IM.Batch.StringCollection CheckFeatureClassNames { get; set; }

        /// <summary>
        /// Created inside the try block; it stays null if setup fails before that, and finally
        /// checks for null.
        /// </summary>
        private BatchLogger logger;
        /// <summary>
        /// Job 1 is the default whenever JobId is empty or cannot be parsed.
        /// </summary>
        private long jobId = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchCheckAdditionalVertexPoint"/> class.
        /// </summary>
        /// <param name="TBConnection"></param>
        public BatchCheckAdditionalVertexPoint(TBConnection tbConnection) : base(tbConnection) { }

        /// <summary>
        /// Over here do the real existing TB_RE - Vertex point check.
        /// This means, every point inside a polygon must have vertex on polygon
        /// </summary>
        public override void Run()
        {
            Console.WriteLine(LandCH.Properties.Resources.BatchCheckStartingChecks);
            Console.WriteLine();

            // Read command line settings
            Console.WriteLine(LandCH.Properties.Resources.BatchCheckReadingCommandLineArguments);
            // A null or empty LogFile falls back to a temp file; if the directory does not exist, a
            // new temp name replaces it.
            var logFile = string.IsNullOrEmpty(this.LogFile) ? (System.IO.Path.GetTempFileName() + ".log") : this.LogFile;
            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(logFile)))
            {
                // file path d0esn't exist, use default temp path and file name
                logFile = System.IO.Path.GetTempFileName() + ".log";
                Console.WriteLine(LandCH.Properties.Resources.BatchCheckSetLogFileNameInformation, logFile);
            }

            // Without any class names the run stops before the job is resolved.
            if (this.CheckFeatureClassNames == null)
            {
                Console.WriteLine(LandCH.Properties.Resources.BatchCheckVertexPointMissingFeatureClassNamesError);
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
                    // Non-numeric text throws and falls back to job 1.
                    jobId = Convert.ToInt64(this.JobId);
                }
                catch
                {
                    // do nothing use default
                    jobId = 1;
                }
            }

            // Not set this.JobId, check the current job state and
            // if State = pending, switch the job and log it on console and inside log file
            if (this.Connection.Jobs.Selected.ID != jobId)
            {
                // An unknown job id leaves the current selection unchanged, but the console line
                // below still prints the requested id.
                if (this.Connection.Jobs.Contains(jobId))
                {
                    var newJob = this.Connection.Jobs[jobId];
                    this.Connection.Jobs.SetSelectedJob(newJob);
                }
            }
            Console.WriteLine(string.Format(LandCH.Properties.Resources.BatchCheckSetJobForCheckTo, jobId.ToString()));

            // Instantiate the console progress data command line
            using (var pgBar = new ProgressDataCommandLine(true))
            {
                string reason = string.Empty;

                pgBar.WriteStatus();
                // Ensure that the progress bar has the right name
                pgBar.TaskName = LandCH.Properties.Resources.BatchCheckVertexPointTaskName;

                try
                {
                    // A single logger covers all feature classes, and each one gets its own begin
                    // and end entries.
                    logger = new BatchLogger(logFile, this.GetDocumentName());

                    var featureClassNames = this.CheckFeatureClassNames;
                    foreach (string fcName in featureClassNames)
                    {
                        // The counters are reset for each class so the progress refers only to
                        // that class.
                        pgBar.ResetCounters();

                        logger.InfoCheckNameBegin(fcName);
                        pgBar.TaskStepName = String.Format(Properties.Resources.BatchLoggerInfoCheckFeatureClassNameBegin, fcName);
                        AdditionalVertexPointFinder avpf = new AdditionalVertexPointFinder(this.Connection, fcName);
                        // A class whose finder cannot be set up is logged as an error and skipped;
                        // the remaining classes still run.
                        if (!avpf.IsReadyForCheck)
                        {
                            logger.Error(Resources.BatchCheckCouldNotInitCheck);
                            // stop the check and switch to the next check feature class name by "continue"
                            continue;
                        }

                        // The features are read once for the count and again for the loop, so the
                        // count assumes the data does not change in between.
                        pgBar.MaxFeatureCounter = avpf.TsurFeatureClass.GetFeatures().Count;

                        foreach (Autodesk.Map.IM.Data.Feature feature in avpf.TsurFeatureClass.GetFeatures())
                        {
                            // start checking the selection result list
                            Tuple<bool, string> resCheck = GetAdditionalVertexPointResultAsText(avpf.Check(feature.FID), feature.FID);
                            if (!resCheck.Item1)
                            {
                                logger.Error(resCheck.Item2);
                            }
                            pgBar.FeatureCounterSetStep();
                        }

                        logger.InfoCheckNameEnd(pgBar.CurrentFeatureCounter);
                        pgBar.CurrentFeatureCounter = pgBar.MaxFeatureCounter;
                        pgBar.WriteStatus();

                    }

                    // An empty end message means a successful run; otherwise it is printed as the
                    // reason.
                    reason = this.logger.GetTaskEndMessageToDisplay();
                    if (string.IsNullOrEmpty(reason))
                    {
                        Console.WriteLine(String.Format("{0}\n{1}",LandCH.Properties.Resources.BatchCheckFinishedSuccessfully, LandCH.Properties.Resources.FinishedLogFileMessage));
                    }
                    else
                    {
                        Console.WriteLine(String.Format("{0}\n{1}", reason, LandCH.Properties.Resources.FinishedLogFileMessage));
                    }
                }
                catch (System.Exception)
                {
                    // Every exception is reduced to this one console message; the finally block
                    // still writes the log.
                    Console.WriteLine(LandCH.Properties.Resources.BatchCheckEndsWithException);
                }
                finally
                {
                    // during a exception the dispose method is realy needed
                    // to write already found errors into logfile.
                    // Without this part there will be no logfile!
                    if (this.logger != null)
                    {
                        // Disposing the logger writes the collected entries; without this step no
                        // log file exists, even after an error.
                        this.logger.Dispose();
                    }
                }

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

            foreach (var parameterString in this.Connection.ConnectionString.Split(';'))
            {
                if (parameterString.StartsWith("Username="))
                {
                    return parameterString.Replace("Username=", "");
                }
            }
            return "unknow";

        }
        /// <summary>
        /// Turns a finder result into log text: found vertices are reported with their coordinates,
        /// other statuses use the finder's message table, and anything else gives a fixed fallback
        /// text.
        /// </summary>
        private Tuple<bool, string> GetAdditionalVertexPointResultAsText(AdditionalVertexPointResult checkResult, long fidTsurFeature)
        {
            if (checkResult.Status == AdditionalVertexPointStatus.AdditionalVerticeTsurFound ||
                checkResult.Status == AdditionalVertexPointStatus.AdditionalVerticeLineFound)
            {
                string coordinateText = GetAdditionalVertexPointCoordinateText(checkResult);

                return new Tuple<bool, string>(
                    false,
                    string.Format(Properties.Resources.AdditionVertexPointFinderAdditionalVerticeFoundError, fidTsurFeature, coordinateText));
            }
            else if (AdditionalVertexPointFinder.StatusMessages.ContainsKey(checkResult.Status))
            {
                return new Tuple<bool, string>(checkResult.Status == AdditionalVertexPointStatus.NoAdditionalVerticeFound, AdditionalVertexPointFinder.StatusMessages[checkResult.Status]);
            }
            return new Tuple<bool, string>(false, "Unbekannter Fehler");
        }

        private string GetAdditionalVertexPointCoordinateText(AdditionalVertexPointResult additionalVertexPointResult)
        {
            if (additionalVertexPointResult.AdditionalPoints != null && additionalVertexPointResult.AdditionalPoints.Count() > 0)
            {
                // The point texts are joined with " ,", so two points "A" and "B" give "A ,B".
                string result = string.Join(" ,", additionalVertexPointResult.AdditionalPoints.Select(p => p.Text));
                if (additionalVertexPointResult.Status == AdditionalVertexPointStatus.AdditionalVerticeTsurFound)
                {
                    return string.Format(Properties.Resources.AdditionVertexPointFinderTsurCoordinates, result);
                }
                else if (additionalVertexPointResult.Status == AdditionalVertexPointStatus.AdditionalVerticeLineFound)
                {
                    return string.Format(Properties.Resources.AdditionVertexPointFinderLineCoordinates, result);
                }
            }
            // Used when the point list is null or empty, or the status is neither found status.
            return Properties.Resources.AdditionVertexPointFinderLocationUndefined;
        }
        #endregion


    }
}
