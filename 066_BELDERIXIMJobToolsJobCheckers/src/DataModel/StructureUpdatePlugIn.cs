/*
 * Upgrades the database structure of the job checker module from an XML structure file embedded in
 * the assembly, with no conventional version steps. For documents older than version 2.0.0 it
 * attaches two handlers to the 2.0.0 step. Before the structure update, the insert trigger on
 * TB_STATE_CHANGE_CHECK is dropped if it exists. After the update, rows that only know their
 * target job state receive a JOB_STATE_TRANSITION_ID, and they are copied once per transition when
 * several transitions lead to that state.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.JobTools.JobCheckers.DataModel;

namespace BELDERIX.IM.JobTools.JobCheckers.DataModel
{
    /// <summary>
    /// This object updates the document structure.
    /// </summary>
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        private const string dataModelFileName = "BELDERIX.IM.JobTools.JobCheckers.genx";

        /// <summary>
        /// Reads the assembly's product attribute, looks up that product's title and asks the
        /// license manager to activate the module licence for this assembly under that title.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var script = this.GetType().Assembly;
            var product = script.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).FirstOrDefault() as System.Reflection.AssemblyProductAttribute;
            var productKey = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product.Product)?.Title;

            return BELDERIX.IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(
                            script, 
                            productKey, 
                            BELDERIX.IM.JobTools.JobCheckers.Properties.Resources.genModulName,
                            false,
                            false
                        );
        }

        public override CategoryType Category()
        {
            return CategoryType.JOBTOOL;
        }

        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            xmlStructureUpdateFile = null;
            // No file path is given; the resource name is the class's namespace followed by the
            // .genx file name.
            fullQualifiedXmlStructureUpdateResourceName = this.GetType().Namespace + "." + StructureUpdatePlugIn.dataModelFileName;
        }

        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            return new List<DocumentStructureUpdateVersionBase>();
        }

        protected override void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            Version docVersion = (Version)this.GetCurrentVersion();
            Version v20000 = new Version(2, 0, 0);

            // Handlers are attached only when the current version is below 2.0.0, so a document
            // that is already at that version skips the migration.
            if (docVersion < v20000)
            {
                versionEvents[v20000].BeforeStructureUpdate += new EventHandler<XmlBasedStructureVersionEventArgs>(this.StructureUpdatePlugIn_BeforeStructureUpdate20000);
                versionEvents[v20000].AfterStructureUpdate += new EventHandler<XmlBasedStructureVersionEventArgs>(this.StructureUpdatePlugIn_AfterStructureUpdate20000);
            }
        }

        private void StructureUpdatePlugIn_BeforeStructureUpdate20000(object sender, XmlBasedStructureVersionEventArgs e) 
        {
            // drop triggers
            using (Command cmd = this.TBConnection.CreateCommand())
            {
                // USER_TRIGGERS is the Oracle view of the current user's triggers. The count tells
                // whether TB_STATE_CHANGE_CHECK_TBI exists, so the DROP below runs only for an
                // existing trigger.
                string sql = "SELECT count(*) FROM USER_TRIGGERS WHERE TRIGGER_NAME = '{0}_TBI'";
                cmd.CommandText = string.Format(sql, "TB_STATE_CHANGE_CHECK");
                int chkExists = 0;

                using (DataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    chkExists = rdr.GetInt32(0);
                }

                if (chkExists > 0)
                {
                    string sql_trigger = "DROP TRIGGER {0}_TBI";
                    cmd.CommandText = string.Format(sql_trigger, "TB_STATE_CHANGE_CHECK");
                    cmd.ExecuteNonQuery();
                }
            }
        }

        private void StructureUpdatePlugIn_AfterStructureUpdate20000(object sender, EventArgs e)
        {
            // get sum of job state transitions per successor state
            Hashtable successorStateTransitionCount = new Hashtable();

            // First pass: counts, for each successor state, how many transitions lead into it; the
            // Hashtable maps state ID to that count.
            foreach (JobStateTransition transition in this.TBConnection.JobStateTransitions)
            {
                if (successorStateTransitionCount.ContainsKey(transition.SuccessorStateID))
                {
                    int sum = (int)successorStateTransitionCount[transition.SuccessorStateID];
                    successorStateTransitionCount[transition.SuccessorStateID] = ++sum;
                }
                else
                {
                    successorStateTransitionCount.Add(transition.SuccessorStateID, 1);
                }
            }

            // migration to new job state transitions
            foreach (JobStateTransition transition in this.TBConnection.JobStateTransitions)
            {
                // Example: state 3 is reached by transitions 4, 5 and 6, so its count starts at 3.
                // Transition 4 inserts copies of state 3's unassigned rows tagged 4 and lowers the
                // count to 2. Transition 5 does the same with 5 and lowers it to 1. Transition 6
                // then takes the update branch and tags the original rows. The copies already
                // carry a transition ID, so later passes select only the original rows.
                int sumsuccessorTransitions = (int)successorStateTransitionCount[transition.SuccessorStateID];

                // if only one job state transition exitst to a successor state update the values edirectly
                if (sumsuccessorTransitions <= 1)
                {
                    using (Command cmd = this.TBConnection.CreateCommand())
                    {
                        // Values are written into the SQL text. Only rows still without a
                        // transition are changed, so rows tagged earlier stay as they are.
                        string sqlupdate = "UPDATE TB_STATE_CHANGE_CHECK SET JOB_STATE_TRANSITION_ID = " + transition.ID + " WHERE JOB_STATE_ID = " + transition.SuccessorStateID + " AND JOB_STATE_TRANSITION_ID IS NULL";
                        cmd.CommandText = sqlupdate;
                        cmd.ExecuteNonQuery();
                    }                    
                }
                // if more than on job state transition extists determine the possible transitions, create new checker entries
                // one for each transition
                else
                {
                    // Collects each row as a finished value list such as "12, 3, 5" for CHECK_ID,
                    // JOB_STATE_ID and TOPIC_ID, and finishes reading before any insert runs.
                    List<string> newcheckerVals = new List<string>();
                    
                    // get all checks to migrate
                    using (Command cmd = this.TBConnection.CreateCommand())
                    {
                        string sqlget = "SELECT CHECK_ID, JOB_STATE_ID, TOPIC_ID FROM TB_STATE_CHANGE_CHECK WHERE JOB_STATE_ID = " + transition.SuccessorStateID + " AND JOB_STATE_TRANSITION_ID IS NULL";
                        cmd.CommandText = sqlget;
                        using (DataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                long checkid = rdr.GetInt64(0);
                                long jobstateid = rdr.GetInt64(1);
                                long topicid = rdr.GetInt64(2);

                                string values = checkid.ToString() + ", " + jobstateid.ToString() + ", " + topicid.ToString();

                                newcheckerVals.Add(values);
                            }
                        }
                    }

                    // create new entries, one for each transition
                    using (Command cmd = this.TBConnection.CreateCommand())
                    {
                        foreach (string newval in newcheckerVals)
                        {
                            // The next ID is computed inside the statement as the current maximum
                            // plus one, or 1 on an empty table (nvl is Oracle syntax). The copy
                            // keeps check, state and topic and adds this transition's ID.
                            string sqlInsert = "INSERT INTO TB_STATE_CHANGE_CHECK (ID, CHECK_ID, JOB_STATE_ID, TOPIC_ID, JOB_STATE_TRANSITION_ID) VALUES ((SELECT nvl(max(ID)+1, 1) FROM TB_STATE_CHANGE_CHECK), " + newval + ", " + transition.ID + ")";
                            cmd.CommandText = sqlInsert;
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // decerase the sum on transitions by one
                    successorStateTransitionCount[transition.SuccessorStateID] = --sumsuccessorTransitions;
                }
            }
        }
    }
}
