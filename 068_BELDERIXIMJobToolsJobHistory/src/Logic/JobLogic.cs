/*
 * Reports whether the Map IM connection is open and job-enabled, and uses that check to decide how
 * the TB_Job dialog is opened. DisplayJobInfo checks the active document, then reads the lowest
 * STATE among the TB_JOB_VERSION rows of the selected job. It opens the dialog filtered to that
 * job only when that minimum is above 2. Both enable checks catch any exception and report false.
 */
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.AC.API.AcUtils;
using System;
using System.Data;

namespace BELDERIX.IM.JobTools.JobHistory.Logic
{
    internal class JobLogic
    {
        /// <summary>
        /// Checks the active document; the null-conditional and == true make a missing active
        /// document count as not enabled instead of throwing.
        /// </summary>
        internal bool CheckIfJobsAreEnabled()
        {
            try
            {
                if (Autodesk.Map.IM.Forms.Application.Active.Connection.IsOpen)
                {
                    if (Autodesk.Map.IM.Forms.Application.Active.Documents.Active?.Connection.IsJobEnabled == true)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same check for a given document, used when scanning every open document; an exception,
        /// for example from a null doc, yields false.
        /// </summary>
        internal bool CheckIfJobsAreEnabled(Autodesk.Map.IM.Forms.Document doc)
        {
            try
            {
                if (Autodesk.Map.IM.Forms.Application.Active.Connection.IsOpen &&
                    doc.Connection.IsJobEnabled)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal void DisplayJobInfo()
        {
            if (!CheckIfJobsAreEnabled())
            {
                AcHelper.ErrorToCmdLine(new Exception("Jobs sind nicht aktiviert"));
                return;
            }
            Autodesk.Map.IM.Forms.Document doc = Autodesk.Map.IM.Forms.Application.Active.Documents.Active;
            // -1 means jobs are off; otherwise this is the smallest version state of the selected
            // job.
            int state = GetActiveJobState(doc);
            if (state > -1)
            {
                // Example: versions with states 3 and 4 give a minimum of 3, so the dialog opens
                // filtered to the selected job's ID; a minimum of 2 or lower opens it with no
                // filter.
                if (state > 2)
                {
                    doc.OpenDialog("TB_Job", $"ID = {doc.Connection.Jobs.Selected.ID}");
                }
                else
                {
                    doc.OpenDialog("TB_Job", string.Empty);
                }
            }
        }

        private int GetActiveJobState(Autodesk.Map.IM.Forms.Document doc)
        {
            if (!CheckIfJobsAreEnabled())
            {
                return -1;
            }

            int state = -1;
            // The selected job's ID is formatted into the query text, and MIN is aliased to state
            // so that GetOrdinal below can find the column.
            string queryString = $"select min(STATE) state from TB_JOB_VERSION version where version.JOB_ID = {doc.Connection.Jobs.Selected.ID}";
            using (Command cmd = doc.Connection.CreateCommand())
            {
                cmd.CommandText = queryString;
                using (DataReader reader = cmd.ExecuteReader())
                {
                    int ordinal = reader.GetOrdinal("state");
                    // Only one row is read, since an aggregate without GROUP BY returns a single
                    // row.
                    reader.Read();
                    state = reader.GetInt32(ordinal);
                    return state;
                }
            }
        }
    }
}
