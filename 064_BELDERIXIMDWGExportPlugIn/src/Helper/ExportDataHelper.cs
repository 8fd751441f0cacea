/*
 * Carries export settings and switches the connection's selected job during an export. When the
 * connection has jobs enabled, construction remembers the job selected at that moment. SetJob and
 * SetLiveJob change the selection, and ResetSelectedJob restores the remembered job, so it belongs
 * after any job change. All job methods do nothing when jobs are disabled.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.DWG.Export.PlugIn.Properties;
using System;
using p_= BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources;

namespace BELDERIX.IM.DWG.Export.PlugIn.Helper
{
    internal class ExportDataHelper
    {
        private Job SelectedJob;
        internal bool IsJobEnabled { get; private set; }
        internal bool IncludeObjectData { get; set; }
        internal TBConnection TBConnection { get; private set; }
        internal IProgressData ProgressData { get; set; }

        internal ILogger Logger { get; set; }

        internal ExportDataHelper(TBConnection connection)
        {
            // Without a supplied logger, messages go to a TraceLogger.
            Logger = new TraceLogger();
            TBConnection = connection;
            CheckAndSetJobFunction();
        }

        internal ExportDataHelper(TBConnection connection, ILogger logger)
        {
            Logger = logger;
            TBConnection = connection;
            CheckAndSetJobFunction();
        }

        private void CheckAndSetJobFunction()
        {
            // If jobs are disabled, IsJobEnabled keeps its default false and SelectedJob stays
            // null.
            if (TBConnection.IsJobEnabled)
            {
                SelectedJob = TBConnection.Jobs.Selected;
                IsJobEnabled = true;
            }
        }

        internal void SetJob(long? jobId, string featureClassName)
        {
            if (!IsJobEnabled) return;

            // A null job id leaves the current selection unchanged.
            if (!jobId.HasValue) return;

            var job = GetJob(jobId.Value);

            // An id that GetJob can't resolve changes nothing and logs nothing.
            if (job != null)
            {
                // The result of SetSelectedJob chooses which of the two resource messages is
                // logged.
                if (TBConnection.Jobs.SetSelectedJob(job))
                {
                    var info = string.Format(p_.ExportDataHelperJobChanged, featureClassName, jobId);
                    Logger.WriteInformation(info);
                }
                else
                {
                    var warning = string.Format(p_.ExportDataHelperActiveJob, featureClassName, jobId);
                    Logger.WriteInformation(warning);
                }
            }
        }

        internal void SetLiveJob()
        {
            if (!IsJobEnabled) return;

            // Selects the job with ID 1; if GetJob doesn't find it, null is assigned.
            TBConnection.Jobs.Selected = GetJob(1L);
        }

        internal void ResetSelectedJob()
        {
            if (!IsJobEnabled) return;

            // A failed restore is logged as an error with the remembered job's name instead of
            // being thrown.
            try
            {
                TBConnection.Jobs.Selected = SelectedJob;
            }
            catch
            {
                Logger.WriteError(string.Format(p_.ExportDataHelperResetJobError, SelectedJob?.Name));
            }
        }

        /// <summary>
        /// Looks in the job collection first, then falls back to the maintenance job when the id
        /// matches it; otherwise returns null.
        /// </summary>
        private Job GetJob(long jobId)
        {
            if (TBConnection.Jobs.Contains(jobId))
            {
                return TBConnection.Jobs[jobId];
            }
            else if (jobId == TBConnection.Jobs.MaintenanceJob.ID)
            {
                return TBConnection.Jobs.MaintenanceJob;
            }
            else return null;
        }
    }
}
