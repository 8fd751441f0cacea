/*
 * Serializable plain holder for one check assignment described by names rather than IDs. The
 * source and target job state, the topic and the data check are strings, with a numeric ID
 * alongside. It has no link to the database types, and JobStateTransition joins the two state
 * names into one label.
 */
using System;

namespace BELDERIX.IM.JobTools.JobCheckers.DataModel
{
    [Serializable]
    public class JobCheckerConfig
    {
        #region Constructor

        public JobCheckerConfig()
        {
        }

        #endregion

        private string jobStateFrom;
        public string JobStateFrom
        {
            get
            {
                return jobStateFrom;
            }
            set
            {
                this.jobStateFrom = value;
            }
        }

        private string jobStateTo;
        public string JobStateTo
        {
            get
            {
                return jobStateTo;
            }
            set
            {
                this.jobStateTo = value;
            }
        }

        private string topic;
        public string Topic
        {
            get
            {
                return topic;
            }
            set
            {
                this.topic = value;
            }
        }

        private string dataCheck;
        public string DataCheck
        {
            get
            {
                return dataCheck;
            }
            set
            {
                this.dataCheck = value;
            }
        }

        private long id;
        public long ID
        {
            get
            {
                return id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Joins the state names with an arrow: From "Open" and To "Done" give "Open-&gt;Done", and
        /// a null name becomes an empty part, giving "-&gt;Done".
        /// </summary>
        public string JobStateTransition()
        {
            return this.JobStateFrom + "->" + this.JobStateTo;
        }
    }
}
