/*
 * Serializable wrapper around a list of JobCheckerConfig entries. The constructor starts it with
 * an empty list, so JobCheckers is null only if the setter assigns null.
 */
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.JobCheckers.DataModel
{
    [Serializable]
    public class JobCheckerConfigList
    {
        private List<JobCheckerConfig> jobCheckers;
        public List<JobCheckerConfig> JobCheckers
        {
            get { return jobCheckers; }
            set { jobCheckers = value; }
        }
        public JobCheckerConfigList()
        {
            jobCheckers = new List<JobCheckerConfig>();
        }
    }
}
