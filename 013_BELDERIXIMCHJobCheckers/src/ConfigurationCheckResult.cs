/*
 * Holds the outcome of checking one configuration: the configuration itself, whether it passed,
 * and the rules that failed, whose BuildErrorMessage can explain each failure.
 */
using System.Collections.Generic;

using Autodesk.Map.IM.Data;

using BELDERIX.IM.CH.JobCheckers.DataModel;

namespace BELDERIX.IM.CH.JobCheckers
{
    public class ConfigurationCheckResult
    {
        private JobCheckerConfig jobCheckerConfig;
        /// <summary>
        /// Empty when the configuration passed; created in the constructor so Check can add to it
        /// directly.
        /// </summary>
        private List<ConfigurationCheck> failedConfigurationChecks;
        /// <summary>
        /// Defaults to false; Check sets it to true before running the rules.
        /// </summary>
        private bool isConfValid;

        public JobCheckerConfig JobCheckerConfig
        {
            get { return jobCheckerConfig; }
            set { jobCheckerConfig = value; }
        }

        public List<ConfigurationCheck> FailedConfigurationChecks
        {
            get { return failedConfigurationChecks; }
            set { failedConfigurationChecks = value; }
        }

        public bool IsConfValid
        {
            get { return isConfValid; }
            set { isConfValid = value; }
        }

        public ConfigurationCheckResult()
        {
            FailedConfigurationChecks = new List<ConfigurationCheck>();
        }
    }
}
