/*
 * Moves job checker configurations between the database behind a TBConnection and XML. Read()
 * turns stored job checkers into name-based JobCheckerConfig entries. Export and Read(file or
 * stream) serialize and deserialize a JobCheckerConfigList. Import sends every configuration
 * through Check, which runs the registered ConfigurationCheck rules that apply to the import mode
 * and marks each configuration valid or not. Only the valid ones are resolved from names to topic,
 * data check and transition IDs and added as job checkers. In Replace mode the existing job
 * checkers are cleared first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;

using BELDERIX.IM.CH.JobCheckers.DataModel;
using BELDERIX.IM.CH.JobCheckers;
using BELDERIX.IM.CH.JobCheckers.Properties;

namespace BELDERIX.IM.CH.JobCheckers
{
    public class ConfigExchangeController
    {
        /// <summary>
        /// Rules run by Check, in the order the constructor added them; each holds a reference to
        /// the same connection.
        /// </summary>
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
        /// Registers the four configuration rules against the given connection. Check runs them in
        /// list order and records every failure, so the order only affects the order of
        /// FailedConfigurationChecks.
        /// </summary>
        public ConfigExchangeController(TBConnection connection)
        {
            Connection = connection;
            ConfigurationChecks = new List<ConfigurationCheck>();

            // configure configChecks
            TopicConfCheck topicConfCheck = new TopicConfCheck(Connection);
            DataCheckConfCheck dataCheckConfCheck = new DataCheckConfCheck(Connection);
            JobStateTransConfCheck jobStateTransConfCheck = new JobStateTransConfCheck(Connection);
            ExistsConfCheck existsConfCheck = new ExistsConfCheck(Connection);

            ConfigurationChecks.Add(topicConfCheck);
            ConfigurationChecks.Add(dataCheckConfCheck);
            ConfigurationChecks.Add(jobStateTransConfCheck);
            ConfigurationChecks.Add(existsConfCheck);
        }

        /// <summary>
        /// Every configuration starts valid and is marked invalid by any failing applicable rule.
        /// Rules keep running after a failure, so all failures are collected. Results come back in
        /// the same order as the input.
        /// </summary>
        public ConfigurationCheckResultList Check(ImportMode mode, JobCheckerConfigList configurations)
        {
            ConfigurationCheckResultList configurationCheckResultList = new ConfigurationCheckResultList();
            configurationCheckResultList.ImportMode = mode;

            foreach (JobCheckerConfig config in configurations.JobCheckers)
            {
                ConfigurationCheckResult result = new ConfigurationCheckResult();
                result.JobCheckerConfig = config;
                result.IsConfValid = true;

                foreach (ConfigurationCheck confCheck in ConfigurationChecks)
                {
                    // HasFlag needs every bit of mode to be set in the rule's modes. With mode
                    // Replace, ExistsConfCheck (Add only) is skipped. With Replace | Add it is
                    // skipped too, while the other three rules run.
                    if (confCheck.ApplicableImportModes.HasFlag(mode))
                    {
                        // run all applicable checks
                        if (!confCheck.Run(config))
                        {
                            result.IsConfValid = false;
                            result.FailedConfigurationChecks.Add(confCheck);
                        }
                    }
                }

                configurationCheckResultList.ConfigurationCheckResults.Add(result);
            }

            return configurationCheckResultList;
        }

        public void Export(JobCheckerConfigList configurations, string filename)
        {
            try
            {
                XmlSerializer configList = new XmlSerializer(typeof(JobCheckerConfigList));

                // FileMode.Create overwrites an existing file with the same name.
                FileStream fileStream = new FileStream(filename, FileMode.Create);
                configList.Serialize(fileStream, configurations);

                fileStream.Close();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Serializes into memory and rewinds to position 0 so the caller can read the XML from the
        /// start; the caller owns the returned stream.
        /// </summary>
        public Stream Export(JobCheckerConfigList configurations)
        {
            MemoryStream memStr = new MemoryStream();

            try
            {
                XmlSerializer configList = new XmlSerializer(typeof(JobCheckerConfigList));
                configList.Serialize(memStr, configurations);

                memStr.Seek(0, SeekOrigin.Begin);
            }
            catch (Exception)
            {
                throw;
            }

            return memStr;
        }

        /// <summary>
        /// Only configurations with IsConfValid are written. Rejected ones are skipped here and
        /// stay visible in checkResult.
        /// </summary>
        public void Import(ConfigurationCheckResultList checkResult)
        {
            JobCheckerList currentJobCheckers = new JobCheckerList(Connection);

            // delete all existing JobCheckers
            if (checkResult.ImportMode.HasFlag(ImportMode.Replace))
            {
                // Replace clears the current job checker list before any new checker is added.
                currentJobCheckers.Clear();
            }

            // add all valid configurations
            foreach (JobCheckerConfig jobCheckerConfig in checkResult.GetValidConfigurations().JobCheckers)
            {
                Topic topic = Connection.Topics[jobCheckerConfig.Topic];
                // -1 marks an ID that was not found.
                long dataCheckID = -1;
                long jobStateTransID = -1;

                // get JobStateTransition ID
                foreach (JobStateTransition jobStateTrans in Connection.JobStateTransitions)
                {
                    // Transitions are matched by the names of their predecessor and successor
                    // states, and the first match wins.
                    if (jobStateTrans.PredecessorState.Name.Equals(jobCheckerConfig.JobStateFrom) &&
                        jobStateTrans.SuccessorState.Name.Equals(jobCheckerConfig.JobStateTo))
                    {
                        jobStateTransID = jobStateTrans.ID;
                        break;
                    }
                }

                // get DataCheck ID
                foreach (DataCheck dataCheck in Connection.DataChecks)
                {
                    if (dataCheck.Name.Equals(jobCheckerConfig.DataCheck))
                    {
                        dataCheckID = dataCheck.ID;
                        break;
                    }
                }

                // A checker is added only when the topic, data check and transition were all
                // resolved; a configuration that does not resolve fully is skipped without an
                // error.
                if (topic != null && dataCheckID != -1 && jobStateTransID != -1)
                {
                    JobChecker jobChecker = new JobChecker();
                    jobChecker.CheckID = dataCheckID;
                    jobChecker.TopicID = topic.ID;
                    jobChecker.JobStateTransitionID = jobStateTransID;

                    currentJobCheckers.Add(jobChecker);
                }
            }
        }

        /// <summary>
        /// Runs Check before the import and returns the check results, so the caller can report
        /// which configurations were rejected through each failed rule's BuildErrorMessage.
        /// </summary>
        public ConfigurationCheckResultList Import(ImportMode mode, JobCheckerConfigList configurations)
        {
            ConfigurationCheckResultList checkResult = Check(mode, configurations);
            Import(checkResult);
            return checkResult;
        }

        /// <summary>
        /// Builds one name-based configuration for each stored job checker and keeps its ID. A
        /// topic, data check or transition that cannot be found by ID leaves that field unset
        /// instead of raising an error.
        /// </summary>
        public JobCheckerConfigList Read()
        {
            JobCheckerConfigList resultConfigs = new JobCheckerConfigList();
            JobCheckerList jobCheckerList = new JobCheckerList(Connection);

            foreach (JobChecker jobChecker in jobCheckerList)
            {
                JobCheckerConfig jobCheckerConfig = new JobCheckerConfig();
                jobCheckerConfig.ID = jobChecker.ID;

                Topic topic = Connection.Topics[jobChecker.TopicID];
                if (topic != null)
                {
                    jobCheckerConfig.Topic = topic.Name;
                }

                DataCheck dataCheck = Connection.DataChecks[jobChecker.CheckID];
                if (dataCheck != null)
                {
                    jobCheckerConfig.DataCheck = dataCheck.Name;
                }

                foreach (JobStateTransition jobStateTrans in Connection.JobStateTransitions)
                {
                    if (jobStateTrans.ID == jobChecker.JobStateTransitionID)
                    {
                        jobCheckerConfig.JobStateFrom = jobStateTrans.PredecessorState.Name;
                        jobCheckerConfig.JobStateTo = jobStateTrans.SuccessorState.Name;
                        break;
                    }
                }

                resultConfigs.JobCheckers.Add(jobCheckerConfig);
            }

            return resultConfigs;
        }

        public JobCheckerConfigList Read(string fileName)
        {
            JobCheckerConfigList config = null;

            try
            {
                XmlSerializer configList = new XmlSerializer(typeof(JobCheckerConfigList));

                // Opens an existing file read-only; any exception from opening or deserializing is
                // rethrown to the caller.
                FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                config = (JobCheckerConfigList)configList.Deserialize(fileStream);

                fileStream.Close();
            }
            catch (Exception)
            {
                throw;
            }
            return config;
        }

        /// <summary>
        /// Deserializes from the stream's current position and leaves the stream open; the caller
        /// keeps ownership of it.
        /// </summary>
        public JobCheckerConfigList Read(Stream s)
        {
            JobCheckerConfigList config = null;

            try
            {
                XmlSerializer configList = new XmlSerializer(typeof(JobCheckerConfigList));
                config = (JobCheckerConfigList)configList.Deserialize(s);
            }
            catch (Exception)
            {
                throw;
            }
            return config;
        }
    }
}
