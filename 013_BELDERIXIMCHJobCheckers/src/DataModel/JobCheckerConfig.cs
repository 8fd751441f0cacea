/*
 * Serializable holder for one job checker setting, named by text: the data check, the topic and
 * the job states a transition leads from and to, plus a numeric ID. JobStateTransition joins the
 * two state names into one label.
 */
using System;

namespace BELDERIX.IM.CH.JobCheckers.DataModel
{
    [Serializable]
    public class JobCheckerConfig
    {
        private string dataCheck;

        public string DataCheck
        {
            get { return dataCheck; }
            set { dataCheck = value;}
        }
        private long id;

        public long ID
        {
            get { return id;}
            set { id = value;}
        }
        private string jobStateFrom;

        public string JobStateFrom
        {
            get { return jobStateFrom; }
            set { jobStateFrom = value;}
        }
        private string jobStateTo;

        public string JobStateTo
        {
            get { return jobStateTo; }
            set { jobStateTo = value;}
        }
        private string topic;

        public string Topic
        {
            get { return topic; }
            set { topic = value;}
        }
    
        /// <summary>
        /// Joins the names with "-&gt;", so "Open" and "Closed" give "Open-&gt;Closed". A null name
        /// adds an empty string, so a null JobStateTo gives "Open-&gt;".
        /// </summary>
        public string JobStateTransition()
        {
            return JobStateFrom + "->" + JobStateTo;
        }
    }
}
