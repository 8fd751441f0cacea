/*
 * Collects the per-configuration results of one Check call together with the import mode used.
 * Import later reads both to decide whether to clear existing job checkers and which
 * configurations to write.
 */
using System.Collections.Generic;

using BELDERIX.IM.CH.JobCheckers.DataModel;


namespace BELDERIX.IM.CH.JobCheckers
{
    public class ConfigurationCheckResultList
    {
        /// <summary>
        /// Set by Check; Import reads its Replace flag.
        /// </summary>
        private ImportMode importMode;
        private List<ConfigurationCheckResult> configurationCheckResults;

        public ImportMode ImportMode
        {
            get { return importMode; }
            set { importMode = value; }
        }

        public List<ConfigurationCheckResult> ConfigurationCheckResults
        {
            get { return configurationCheckResults; }
            set { configurationCheckResults = value; }
        }

        public ConfigurationCheckResultList()
        {
            configurationCheckResults = new List<ConfigurationCheckResult>();
        }

        /// <summary>
        /// Returns a new list with the valid configurations in their original order, or an empty
        /// list when none passed.
        /// </summary>
        public JobCheckerConfigList GetValidConfigurations()
        {
            JobCheckerConfigList configurations = new JobCheckerConfigList();

            foreach (ConfigurationCheckResult result in ConfigurationCheckResults)
            {
                if (result.IsConfValid)
                {
                    configurations.JobCheckers.Add(result.JobCheckerConfig);
                }
            }

            return configurations;
        }
    }
}
