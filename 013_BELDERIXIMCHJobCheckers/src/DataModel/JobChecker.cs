using System;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.JobCheckers.DataModel
{
	/// <summary>
	/// A JobChecker entity as defined by the data model.
	/// </summary>
	[FieldAttribute(ATTR_ID, typeof(long), IsReadOnly = true, HasIndex = true, IndexIsUnique = true)]
    [FieldAttribute(ATTR_CHECK_ID, typeof(long))]
    [FieldAttribute(ATTR_TOPIC_ID, typeof(long), HasIndex = true, IndexIsUnique = false)]
    [FieldAttribute(ATTR_JOB_STATE_TRANSITION_ID, typeof(long))]
    public class JobChecker : MetaDataEntry
    {
        internal const string ATTR_ID = "ID";
        internal const string ATTR_CHECK_ID = "CHECK_ID";
        internal const string ATTR_TOPIC_ID = "TOPIC_ID";
        internal const string ATTR_JOB_STATE_TRANSITION_ID = "JOB_STATE_TRANSITION_ID";

        public JobChecker()
        {

        }
        /// <summary>
        /// Used for entries whose ID is already known; the ID cannot be changed afterwards.
        /// </summary>
        public JobChecker(long id)
        {
            SetReadOnlyValue(ATTR_ID, id);
        }

        /// <summary>
        /// Gets the data model id of this entity instance.
        /// </summary>
        public long ID
        {
            // Each getter returns -1 when the field has no value, so -1 marks an unset ID.
            get { return GetValueType<long>(ATTR_ID, -1); }
        }

        /// <summary>
        /// Gets or sets the id of the assigned data check.
        /// </summary>
        public long CheckID
        {
            get { return GetValueType<long>(ATTR_CHECK_ID, -1); }
            set { this[ATTR_CHECK_ID] = value; }
        }

        /// <summary>
        /// Gets or sets the id of the topic.
        /// </summary>
        public long TopicID
        {
            get { return GetValueType<long>(ATTR_TOPIC_ID, -1); }
            set { this[ATTR_TOPIC_ID] = value; }
        }

        /// <summary>
        /// Gets or sets the id of the job state transition.
        /// </summary>
        public long JobStateTransitionID
        {
            get { return GetValueType<long>(ATTR_JOB_STATE_TRANSITION_ID, -1); }
            set { this[ATTR_JOB_STATE_TRANSITION_ID] = value; }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the id of the entity.
        /// </summary>
        public override string ToString()
        {
            return GetValueType<long>(ATTR_ID, -1).ToString();
        }

    }
}
