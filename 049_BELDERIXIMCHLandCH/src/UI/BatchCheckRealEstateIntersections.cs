using System;
using BELDERIX.IM.CH.LandCH.Logging;
using System.Linq;
using BELDERIX.IM.API.ProgressBar;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.LandCH.Functions;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.LandCH.UI
{
    /// <summary>
    /// Implements the Check RealEstate Intersections check batch
    /// </summary>
    /// <remarks>
    /// Purpose of this check is Vergleich von Eigentumsflächen/Bodenbedeckung mit Überlappungsverbot
    /// </remarks>
    public sealed class BatchCheckRealEstateIntersections : Autodesk.Map.IM.Batch.Client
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
        /// Initializes a new instance of the <see cref="BatchCheckRealEstateIntersections"/> class.
        /// </summary>
        /// <param name="TBConnection"></param>
        public BatchCheckRealEstateIntersections(TBConnection tbConnection) : base(tbConnection) { }

        /// <summary>
        /// Aufruf vom Realestates Intersection Checker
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

                // The progress status is printed before the task name is set.
                pgBar.WriteStatus();
                // Ensure that the progress bar has the right name
                pgBar.TaskName = LandCH.Properties.Resources.BatchCheckVertexPointTaskName;

                try
                {
                    // The log header carries the document name taken from the connection.
                    logger = new BatchLogger(logFile, this.GetDocumentName());

                    // set select_all_jobs
                    bool onlyLastJob = true;
                    // Only job id 2 makes the checker consider all jobs; any other id restricts it
                    // to the last job.
                    if (jobId == 2)
                    {
                        // we have state pending
                        onlyLastJob = false;
                        logger.Info(LandCH.Properties.Resources.BatchCheckStatePendentChoosen);
                    }
                    else
                    {
                        // state live
                        onlyLastJob = true;
                        logger.Info(LandCH.Properties.Resources.BatchCheckStateLifeChoosen);
                    }

                    pgBar.ResetCounters();

                    pgBar.TaskStepName = LandCH.Properties.Resources.BatchCheckRealEstateSurfaceComparison;
                    RealEstateIntersectionsChecker checker = new RealEstateIntersectionsChecker(Connection, onlyLastJob);
                    // If the checker is not ready, the loop is skipped and the run still reports
                    // through the end message below.
                    if (checker.IsReadyForCheck)
                    {
                        logger.Info(LandCH.Properties.Resources.BatchCheckCheckingIntersections);
                        foreach (FeatureClass fc in checker.IntersectionAreaChecker.IntersectionFeatureClasses)
                        {
                            logger.Info("- " + fc.Caption + " [" + fc.Name + "]");
                        }
                        // The progress maximum is set from this list, so the counter and the loop
                        // cover the same FIDs.
                        List<long> fidListTsur = checker.GetTsurAllFids();
                        pgBar.MaxFeatureCounter = fidListTsur.Count;

                        foreach (var fid in fidListTsur)
                        {
                            // start checking the selection result list
                            var resCheck = checker.Check(fid);
                            // Item1 false means the surface failed; each message in Item2 becomes
                            // its own error line prefixed with the FID.
                            if (!resCheck.Item1)
                            {
                                foreach (var text in resCheck.Item2)
                                {
                                    logger.Error(String.Format(String.Format("FID [{0}]: {1}", fid, text)));
                                }
                            }
                            pgBar.FeatureCounterSetStep();
                        }

                        logger.InfoCheckNameEnd(pgBar.CurrentFeatureCounter);
                        // The counter is forced to its maximum so the final status shows
                        // completion.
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
                        Console.WriteLine(string.Format("{0}\n{1}", reason, LandCH.Properties.Resources.FinishedLogFileMessage));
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
        #endregion
   

       
    }
}
