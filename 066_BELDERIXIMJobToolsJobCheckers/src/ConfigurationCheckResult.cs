/*
 * Holds the outcome for one job checker configuration: the configuration, a validity flag and the
 * checks that failed. ConfigExchangeController.Check first sets the flag to true and clears it on
 * any failed check, and GetValidConfigurations keeps only the configurations that still have it
 * set.
 */
using BELDERIX.IM.JobTools.JobCheckers.DataModel;
using System.Collections.Generic;

namespace BELDERIX.IM.JobTools.JobCheckers
{
    /// <summary>
    /// Bündelt das Ergebnis für die Prüfung der Konfiguration
    /// </summary>
    public class ConfigurationCheckResult
    {
        private JobCheckerConfig jobCheckerConfig;
        private List<ConfigurationCheck> failedConfigurationChecks;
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
