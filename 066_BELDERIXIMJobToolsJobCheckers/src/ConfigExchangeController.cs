using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using BELDERIX.IM.JobTools.JobCheckers.DataModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace BELDERIX.IM.JobTools.JobCheckers
{
    /// <summary>
    /// Runs the configuration checks against the database and moves job checker configurations
    /// between the database, XML files and streams.
    /// </summary>
    public class ConfigExchangeController
    {
        private List<ConfigurationCheck> configurationChecks;
        private TBConnection connection;

        public List<ConfigurationCheck> ConfigurationChecks
        {
            get { return configurationChecks; }
            set { configurationChecks = value; }
        }

        public TBConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        /// <summary>
        /// The check order is fixed here: topic, data check, job state transition, then existence.
        /// Check runs them in this order, so failed checks are listed in it as well.
        /// </summary>
        public ConfigExchangeController(TBConnection connection)
        {
            Connection=connection;
            ConfigurationChecks=new List<ConfigurationCheck>();
            TopicConfCheck topicConf=new TopicConfCheck(Connection);
            DataCheckConfCheck dataCheckConf=new DataCheckConfCheck(Connection);
            JobStateTransConfCheck jobStateTransConf=new JobStateTransConfCheck(Connection);
            ExistsConfCheck existsConf=new ExistsConfCheck(Connection);
            ConfigurationChecks.Add(topicConf);
            ConfigurationChecks.Add(dataCheckConf);
            ConfigurationChecks.Add(jobStateTransConf);
            ConfigurationChecks.Add(existsConf);
        }

        /// <summary>
        /// Führt alle in dieser Klasse enthaltenen Konfigurationsprüfungs-Methoden auf der jeweiligen übergebenen
        /// Konfigurationsliste aus
        /// </summary>
        /// <param name="configurations"></param>
        /// <returns></returns>
        public ConfigurationCheckResultList Check(ImportMode mode,JobCheckerConfigList configurations)
        {
            // Every configuration gets one result entry, valid or not. An empty JobCheckers list
            // gives an empty result that keeps the mode.
            ConfigurationCheckResultList result=new ConfigurationCheckResultList();
            result.ImportMode = mode;
           
            foreach (JobCheckerConfig configuration in configurations.JobCheckers)
            {
                ConfigurationCheckResult ccr=new ConfigurationCheckResult();
                ccr.JobCheckerConfig = configuration;
                // A configuration counts as valid until a check that applies to the mode fails. If
                // no check applies to the mode, it stays valid.
                ccr.IsConfValid=true;

                foreach(ConfigurationCheck cc in ConfigurationChecks)
                {
                    //Teste die Konfiguration nur, wenn der aktuell auztuführende Test für den ausgewählten Modus vorgesehen ist.
                    //Dadurch lassen sich ggf. nicht benötigte Abfragen deaktivieren, z.B. Test auf Existenz der Konfiguration in der Datenbank.
                    //Somit können über die Replace-Eigenschaft auch Konfigurationen überschrieben bzw. aktualisiert werden.
                    if (cc.ApplicableImportModes.HasFlag(mode))
                    {
                        bool passed = cc.Run(configuration);
                        if (!passed)
                        {
                            ccr.IsConfValid = false;
                            ccr.FailedConfigurationChecks.Add(cc);
                        }
                    }
                }

                result.ConfigurationCheckResults.Add(ccr);
            }

            return result;
        }

        /// <summary>
        /// Exportiert die angegebene JobChecker-Konfiguration in die übergebene Datei
        /// </summary>
        /// <param name="configurations"></param>
        /// <param name="filename"></param>
        public void Export(JobCheckerConfigList configurations, string filename)
        {
            try
            {
                //Serialisiere die Liste in eine XML-Datei
                XmlSerializer serializer=new XmlSerializer(typeof(JobCheckerConfigList));
                // FileMode.Create overwrites an existing file. The stream is not closed if
                // Serialize throws.
                FileStream fs=new FileStream(filename, FileMode.Create);
                serializer.Serialize(fs, configurations);
                fs.Close();
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// The stream is left open and rewound to position 0, so the caller can read it straight
        /// away and must dispose it.
        /// </summary>
        public Stream Export(JobCheckerConfigList configurations)
        {
            MemoryStream ms=new MemoryStream();
            try
            {
                //Serialisiere die Liste in einen MemoryStream
                XmlSerializer serializer=new XmlSerializer(typeof(JobCheckerConfigList));
                serializer.Serialize(ms, configurations);

                //Setze Position von Stream an den Anfang
                ms.Seek(0,SeekOrigin.Begin);
            }
            catch (Exception e)
            {
                throw;
            }

            return ms;
        }

        /// <summary>
        /// Importiert die angegebene Konfiguration in die Datenbank. Die zu importierenden Konfigurationen müssen sich in einem
        /// Zustand befinden, der nach der Prüfung valide ist.
        /// </summary>
        /// <param name="checkResult"></param>
        public void Import(ConfigurationCheckResultList checkResult )
        {
            // Only results marked valid are written, so the result list should come from Check for
            // the same connection.
            JobCheckerList jobCheckers=new JobCheckerList(Connection);
            // In Replace mode every existing job checker is deleted before any new one is added.
            // If the import then writes nothing, the table stays empty.
            if (checkResult.ImportMode.HasFlag(ImportMode.Replace))
            {
                //Lösche erst die bisherigen Konfigurationen in der Datenbank
                jobCheckers.Clear();
            }

            //Übernimmt die gültigen Konfigurationen
            foreach (JobCheckerConfig config in checkResult.GetValidConfigurations().JobCheckers)
            {
                //Hole alle benötigten Daten aus der Datenbank, um einen JobChecker anlegen zu können
                Topic topic= Connection.Topics[config.Topic];
                // -1 means not found. The lookups are repeated here because the database may have
                // changed since Check ran.
                long checkId=-1;
                long jobStateTransitionId = -1;
                foreach (JobStateTransition jst in Connection.JobStateTransitions)
                {
                    // Transitions are matched by the names of their from and to states, and only
                    // the first match is used.
                    if (jst.PredecessorState.Name.Equals(config.JobStateFrom) && jst.SuccessorState.Name.Equals(config.JobStateTo))
                    {
                        jobStateTransitionId = jst.ID;
                        break;
                    }
                }

                foreach (DataCheck check in Connection.DataChecks)
                {
                    if (check.Name.Equals(config.DataCheck))
                    {
                        checkId=check.ID;
                        break;
                    }
                }

                //Prüfe nochmal, ob topic oder Check NULL ist
                if (topic!=null && checkId!=-1 && jobStateTransitionId!=-1)
                {
                    //Erzeuge und schreibe jetzt den JobChecker in die Datenbank
                    JobChecker jobChecker=new JobChecker();
                    jobChecker.CheckID = checkId;
                    jobChecker.TopicID = topic.ID;
                    jobChecker.JobStateTransitionID = jobStateTransitionId;
                    jobCheckers.Add(jobChecker);
                }
            }
        }

        /// <summary>
        /// Importiert die angegebene JobChecker-Konfiguration in die Datenbank.
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="configurations"></param>
        public ConfigurationCheckResultList Import(ImportMode mode, JobCheckerConfigList configurations)
        {
            //Prüfe zuerst, ob die Konfiguration so in die Datenbank geschrieben werden kann
            ConfigurationCheckResultList resultList = Check(mode, configurations);
            
            //Importiere die Konfiguration aus dem Pruefergebnis
            Import(resultList);

            return resultList;
        }

        /// <summary>
        /// Builds one configuration for each job checker in the database, including its ID. A
        /// topic, data check or transition that cannot be resolved leaves the matching fields unset
        /// rather than skipping the entry.
        /// </summary>
        public JobCheckerConfigList Read()
        {
            JobCheckerConfigList configurations=new JobCheckerConfigList();
            JobCheckerList jobCheckers=new JobCheckerList(Connection);
            foreach (JobChecker jc in jobCheckers)
            {
                JobCheckerConfig jobCheckerConfig=new JobCheckerConfig();
                jobCheckerConfig.ID = jc.ID;
                Topic topic= Connection.Topics[jc.TopicID];
                if (topic!=null)
                {
                    jobCheckerConfig.Topic = topic.Name;
                }
                DataCheck check= Connection.DataChecks[jc.CheckID];
                if (check!=null)
                {
                    jobCheckerConfig.DataCheck = check.Name;
                }

                foreach (JobStateTransition jobStateTransition in Connection.JobStateTransitions)
                {
                    if (jobStateTransition.ID==jc.JobStateTransitionID)
                    {
                        jobCheckerConfig.JobStateFrom = jobStateTransition.PredecessorState.Name;
                        jobCheckerConfig.JobStateTo = jobStateTransition.SuccessorState.Name;
                        break;
                    }
                }

                configurations.JobCheckers.Add(jobCheckerConfig);
            }

            return configurations;
        }

        public JobCheckerConfigList Read(string fileName)
        {
            JobCheckerConfigList configurations = null;

            try
            {
                //Deserialisiere die Liste aus einer XML-Datei
                XmlSerializer serializer = new XmlSerializer(typeof(JobCheckerConfigList));
                // The file is opened read-only, and the stream is not closed if Deserialize
                // throws.
                FileStream fs = new FileStream(fileName,FileMode.Open,FileAccess.Read);
                configurations=(JobCheckerConfigList)serializer.Deserialize(fs);
                fs.Close();
            }

            catch (Exception e)
            {
                throw;
            }

            return configurations;
        }

        /// <summary>
        /// The caller keeps ownership of the stream, and reading starts at its current position.
        /// </summary>
        public JobCheckerConfigList Read(Stream s)
        {
            JobCheckerConfigList configurations = null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(JobCheckerConfigList));
                configurations = (JobCheckerConfigList)serializer.Deserialize(s);
            }

            catch (Exception e)
            {
                throw;
            }

            return configurations;
        }
    }
}
