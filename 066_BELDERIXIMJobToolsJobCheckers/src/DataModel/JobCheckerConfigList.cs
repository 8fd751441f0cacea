/*
 * Serializable wrapper around a list of JobCheckerConfig entries; the constructor starts the list
 * empty, and the setter can replace it with any list, or with null.
 */
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.JobTools.JobCheckers.DataModel
{
    [Serializable]
    public class JobCheckerConfigList
    {
        #region Constructor

        public JobCheckerConfigList()
        {
            this.jobCheckers = new List<JobCheckerConfig>();
        }

        #endregion

        private List<JobCheckerConfig> jobCheckers;
        public List<JobCheckerConfig> JobCheckers
        {
            get
            {
                return jobCheckers;
            }
            set
            {
                this.jobCheckers = value;
            }
        }
    }
}
