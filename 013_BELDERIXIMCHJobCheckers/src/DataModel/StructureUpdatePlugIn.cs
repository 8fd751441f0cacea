/*
 * Supplies the structure update for the job checker data model from an embedded XML resource, as a
 * client category plug-in with no conventional versions. For databases whose current version is
 * below 2.0.0 it hooks the 2.0.0 update. Before that update it drops the table's _TBI trigger if
 * one exists. Afterwards it moves old rows keyed by JOB_STATE_ID onto JOB_STATE_TRANSITION_ID,
 * giving each transition into a state its own set of rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Update;
using System.IO;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.IM.CH.JobCheckers.DataModel
{
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>
        /// Name of the embedded structure resource. GetXmlStructurePath puts the class namespace in
        /// front of it.
        /// </summary>
        private const string dataModelFileName = "BELDERIX.IM.CH.JobCheckers.genx";

        public override Autodesk.Map.IM.Update.CategoryType Category()
        {
            return CategoryType.Client;
        }

        /// <summary>
        /// Returns the path to the update structure
        /// </summary>
        /// <param name="xmlStructureUpdateFile">xmlStructureUpdate file, null - not used</param>
        /// <param name="fullQualifiedXmlStructureUpdateResourceName">Resource to use, <code>null</code> - not used.</param>
        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            xmlStructureUpdateFile = null;
            // No file is used. The resource must be embedded as
            // BELDERIX.IM.CH.JobCheckers.DataModel.BELDERIX.IM.CH.JobCheckers.genx, because the
            // name comes from this type's namespace.
            fullQualifiedXmlStructureUpdateResourceName = this.GetType().Namespace + "." + dataModelFileName;
        }

        /// <summary>
        /// Override this method if you need to initialize conventional (non xml) update structure types
        /// </summary>
        /// <returns>List of custom versions that wish to perform an update. Must not be null but can be an empty List</returns>
        protected override System.Collections.Generic.ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            return new List<DocumentStructureUpdateVersionBase>();
        }

        protected override void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            Version cur = (Version) GetCurrentVersion();
            Version eventVersion = new Version(2, 0, 0);
            // Handlers are attached only when the stored structure is older than 2.0.0, so an
            // already updated database does not run the migration again.
            if (cur < eventVersion)
            {
                versionEvents[eventVersion].BeforeStructureUpdate += new EventHandler<XmlBasedStructureVersionEventArgs>(StructureUpdatePlugIn_BeforeStructureUpdate20000);
                versionEvents[eventVersion].AfterStructureUpdate += new EventHandler<XmlBasedStructureVersionEventArgs>(StructureUpdatePlugIn_AfterStructureUpdate20000);
            }
        }

        /// <summary>
        /// Checks Oracle's USER_TRIGGERS view for a trigger named TB_STATE_CHANGE_CHECK_TBI and
        /// drops it only if the count is above zero, so the step also works when no such trigger
        /// exists.
        /// </summary>
        void StructureUpdatePlugIn_BeforeStructureUpdate20000(object sender, XmlBasedStructureVersionEventArgs e)
        {
            using (Command cmd = TBConnection.CreateCommand())
            {
                string sqlvor10 = "SELECT count(*) FROM USER_TRIGGERS WHERE TRIGGER_NAME = '{0}_TBI'";
                cmd.CommandText = String.Format(sqlvor10, JobCheckerList.TABLE_NAME);
                int count = 0;
                using (DataReader reader = cmd.ExecuteReader())
                {
                    // Reads the single count row.
                    reader.Read();
                    count = reader.GetInt32(0);
                }

                if (count > 0)
                {
                    string sql = "DROP TRIGGER {0}_TBI";
                    cmd.CommandText = String.Format(sql, JobCheckerList.TABLE_NAME);
                    cmd.ExecuteNonQuery();
                }

            }
        }

        /// <summary>
        /// Assigns each old row with a null transition ID to the transitions that lead into its
        /// JOB_STATE_ID. The first loop builds a map from successor state to the number of
        /// transitions that reach it.
        /// </summary>
        void StructureUpdatePlugIn_AfterStructureUpdate20000(object sender, EventArgs e)
        {

            //read all job state transitions 
            Hashtable hashtable = new System.Collections.Hashtable();

            // count the number of transitions leading to each successor state
            foreach (JobStateTransition jobStateTransition in TBConnection.JobStateTransitions)
            {
                if (hashtable.ContainsKey(jobStateTransition.SuccessorStateID))
                {
                    int cnt = (int)hashtable[jobStateTransition.SuccessorStateID];
                    hashtable[jobStateTransition.SuccessorStateID] = ++cnt; 
                }
                else
                {
                    hashtable.Add(jobStateTransition.SuccessorStateID, 1);
                }
            }

            // For a state reached by transitions 10, 11 and 12 the count starts at 3. Transition
            // 10 copies the null rows and the count drops to 2, transition 11 copies them and it
            // drops to 1, and transition 12 takes over the original rows through the UPDATE. That
            // leaves one set of rows per transition.
            foreach (JobStateTransition jobStateTransition in TBConnection.JobStateTransitions)
            {
                int count = (int)hashtable[jobStateTransition.SuccessorStateID];
                if (count <= 1)
                {
                    using (Command cmd = TBConnection.CreateCommand())
                    {
                        // Only rows still null are changed. The copies inserted for earlier
                        // transitions already carry a transition ID, so this statement does not
                        // touch them and the SELECT below does not read them again.
                        string update = "UPDATE TB_STATE_CHANGE_CHECK SET JOB_STATE_TRANSITION_ID = " + jobStateTransition.ID + " WHERE JOB_STATE_ID = " + jobStateTransition.SuccessorStateID + " AND JOB_STATE_TRANSITION_ID IS NULL";
                        cmd.CommandText = update;
                        cmd.ExecuteNonQuery();

                    }
                }
                else
                {
                    // we need to copy state changes checks
                    //Read all copies from the table
                    // - Create command in order not to have two Datareader open.  
                    List<string> data = new List<string>();
                    // Each row is kept as the text "checkid, jobstateid, topicid", for example "7,
                    // 5, 2", and is later placed as it is into the INSERT values list.
                    using (Command command = TBConnection.CreateCommand())
                    {
                        String selectsql = "SELECT CHECK_ID, JOB_STATE_ID, TOPIC_ID FROM TB_STATE_CHANGE_CHECK WHERE JOB_STATE_ID = " + jobStateTransition.SuccessorStateID + " AND JOB_STATE_TRANSITION_ID IS NULL";
                        command.CommandText = selectsql;

                        using (DataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                long checkid = reader.GetInt64(0);
                                long jobstateid = reader.GetInt64(1);
                                long topicid = reader.GetInt64(2);
                                string row = checkid + ", " + jobstateid + ", " + topicid;
                                data.Add(row);
                            }
                        }
                    }
                    using (Command command = TBConnection.CreateCommand())
                    {
                        foreach (string row in data)
                        {
                            // Each new ID is computed by the database as the current maximum plus
                            // one, or 1 on an empty table. The copy keeps the check, state and
                            // topic and adds this transition's ID.
                            string insert = "INSERT INTO TB_STATE_CHANGE_CHECK (ID, CHECK_ID, JOB_STATE_ID, TOPIC_ID, JOB_STATE_TRANSITION_ID) VALUES ((SELECT nvl(max(ID)+1, 1) FROM TB_STATE_CHANGE_CHECK), " + row + ", " + jobStateTransition.ID + ")";
                            command.CommandText = insert;
                            command.ExecuteNonQuery();
                        }
                    }
                    // Lowering the count makes the last transition into this state reach count 1
                    // and take the UPDATE branch instead of making another copy.
                    hashtable[jobStateTransition.SuccessorStateID] = --count; 

                }

            }
             

        }




    }
}
