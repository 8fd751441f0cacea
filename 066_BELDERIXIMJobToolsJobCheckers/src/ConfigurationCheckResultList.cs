using BELDERIX.IM.JobTools.JobCheckers.DataModel;
using System.Collections.Generic;
namespace BELDERIX.IM.JobTools.JobCheckers
{
    /// <summary>
    /// Holds the mode the checks ran with, because Import needs it to decide whether to clear the
    /// table first.
    /// </summary>
    public class ConfigurationCheckResultList
    {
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
            configurationCheckResults=new List<ConfigurationCheckResult>();
        }

        /// <summary>
        /// Gibt den Anteil der Konfiguration aus dem Prüfergebnis wider, welcher vom Inhalt fehlerfrei ist. (Corrupte Referenzen
        /// stehen nicht im Fokus, da die Importmethode eine Prüfung der gültigen Referenzen mitüberwacht)
        /// </summary>
        /// <returns></returns>
        public JobCheckerConfigList GetValidConfigurations()
        {
            JobCheckerConfigList valid=new JobCheckerConfigList();
            foreach (ConfigurationCheckResult result in ConfigurationCheckResults)
            {
                if (result.IsConfValid)
                {
                    valid.JobCheckers.Add(result.JobCheckerConfig);
                }
            }
            return valid;
        }
    }
}
