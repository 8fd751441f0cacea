/*
 * Maps one row of the check-assignment table to an object; each row links a data check to a topic
 * and a job state transition. The Field attributes declare the four columns, and the properties
 * read and write them by column name through the base class's value store. JobCheckerList looks
 * rows up by TOPIC_ID, so that column has a non-unique index, while ID is unique and read-only.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;

namespace BELDERIX.IM.JobTools.JobCheckers.DataModel
{
    [Field(ATTR_ID, typeof(long), IsReadOnly = true, HasIndex = true, IndexIsUnique = true)]
    [Field(ATTR_CHECK_ID, typeof(long))]
    [Field(ATTR_TOPIC_ID, typeof(long), HasIndex = true, IndexIsUnique = false)]
    [Field(ATTR_JOB_STATE_TRANSITION_ID, typeof(long))]
    public class JobChecker : MetaDataEntry
    {
        internal const string ATTR_ID = "ID";
        internal const string ATTR_CHECK_ID = "CHECK_ID";
        internal const string ATTR_TOPIC_ID = "TOPIC_ID";        
        internal const string ATTR_JOB_STATE_TRANSITION_ID = "JOB_STATE_TRANSITION_ID";

        public JobChecker()
            : base()
        {
        }

        /// <summary>
        /// Sets the read-only ID column, which the public ID property cannot change.
        /// </summary>
        public JobChecker(long id)
            : this()
        {
            this.SetReadOnlyValue(JobChecker.ATTR_ID, id);
        }

        public long ID
        {
            get
            {
                // Passes -1 as the fallback value, so -1 from this getter and the others stands
                // for a column without a value.
                return this.GetValueType<long>(JobChecker.ATTR_ID, -1);
            }            
        }

        public long CheckID
        {
            get
            {
                return this.GetValueType<long>(JobChecker.ATTR_CHECK_ID, -1);
            }
            set
            {
                this[JobChecker.ATTR_CHECK_ID] = value;
            }
        }

        public long TopicID
        {
            get
            {
                return this.GetValueType<long>(JobChecker.ATTR_TOPIC_ID, -1);
            }
            set
            {
                this[JobChecker.ATTR_TOPIC_ID] = value;
            }
        }

        public long JobStateTransitionID
        {
            get
            {
                return this.GetValueType<long>(ATTR_JOB_STATE_TRANSITION_ID, -1);
            }
            set
            {
                this[JobChecker.ATTR_JOB_STATE_TRANSITION_ID] = value;
            }
        }        

        public override string ToString()
        {
            return this.GetValueType<long>(JobChecker.ATTR_ID, -1).ToString();
        }
    }
}
