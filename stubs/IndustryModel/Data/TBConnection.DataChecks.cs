// Stand-in for the Industry Model's Autodesk.Map.IM.Data.TBConnection, its data checks and job state
// transitions.
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public partial class TBConnection
    {
        /// <summary>The data checks of the document (TB_DATA_CHECK).</summary>
        public DataCheckCollection DataChecks => new DataCheckCollection(this);

        /// <summary>The job state transitions of the document, the rows of TB_JOB_STATE_TRANSITION (ID the row id).</summary>
        public ICollection<Jobs3.JobStateTransition> JobStateTransitions
        {
            get
            {
                var transitions = new List<Jobs3.JobStateTransition>();
                if (!ExistsTable("TB_JOB_STATE_TRANSITION"))
                {
                    return transitions;
                }
                using (var command = new SqliteCommand("SELECT ROWID, PREDECESSOR_ID, SUCCESSOR_ID, PASSWORD FROM TB_JOB_STATE_TRANSITION ORDER BY ROWID", Database))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var predecessor = JobStates[Convert.ToInt64(reader.GetValue(1))];
                        var successor = JobStates[Convert.ToInt64(reader.GetValue(2))];
                        if (predecessor != null && successor != null)
                        {
                            transitions.Add(new Jobs3.JobStateTransition(predecessor, successor, reader.IsDBNull(3) ? null : reader.GetString(3)) { ID = Convert.ToInt64(reader.GetValue(0)) });
                        }
                    }
                }
                return transitions;
            }
        }
    }
}
