/*
 * Defines the validation rules that ConfigExchangeController.Check applies to each imported
 * JobCheckerConfig. Each rule derives from ConfigurationCheck and carries the import modes it
 * applies in and the connection it queries. Run answers pass or fail, and BuildErrorMessage gives
 * a formatted resource message for the failure or null when the rule passes. Both methods of each
 * rule repeat the same lookups, so a change to one needs the same change in the other to keep
 * messages consistent with results. The topic, data check and transition rules apply in Replace
 * and Add modes; the existence rule applies in Add mode only.
 */
using System;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;

using BELDERIX.IM.CH.JobCheckers.DataModel;

namespace BELDERIX.IM.CH.JobCheckers
{
    /// <summary>
    /// Base of all rules. Subclasses set both properties in their constructors, because Check reads
    /// ApplicableImportModes and the lookups use Connection.
    /// </summary>
    public abstract class ConfigurationCheck
    {
        private ImportMode applicableImportModes;
        private TBConnection tbConnection;

        public ImportMode ApplicableImportModes
        {
            get { return applicableImportModes; }
            set { applicableImportModes = value; }
        }

        public TBConnection Connection
        {
            get { return tbConnection; }
            set { tbConnection = value; }
        }

        /// <summary>
        /// True when the configuration passes this rule; Check marks the configuration invalid on
        /// false.
        /// </summary>
        public abstract bool Run(JobCheckerConfig configuration);
        /// <summary>
        /// Message for the first problem found, or null when Run would return true.
        /// </summary>
        public abstract string BuildErrorMessage(JobCheckerConfig configuration);
    }

    /// <summary>
    /// Passes when the connection's topics contain the configured topic name.
    /// </summary>
    class TopicConfCheck : ConfigurationCheck
    {
        public TopicConfCheck(TBConnection connection)
        {
            ApplicableImportModes = ImportMode.Replace | ImportMode.Add;
            Connection = connection;
        }

        public override string BuildErrorMessage(JobCheckerConfig configuration)
        {
            if (!Connection.Topics.Contains(configuration.Topic))
            {
                return string.Format(Properties.Resources.TopicDoesNotExist, configuration.Topic); ;
            }

            return null;
        }

        public override bool Run(JobCheckerConfig configuration)
        {
            if (!Connection.Topics.Contains(configuration.Topic))
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Passes only when both job states exist by name and some transition leads from the from-state
    /// to the to-state.
    /// </summary>
    class JobStateTransConfCheck : ConfigurationCheck
    {
        public JobStateTransConfCheck(TBConnection connection)
        {
            ApplicableImportModes = ImportMode.Replace | ImportMode.Add;
            Connection = connection;
        }

        /// <summary>
        /// Reports the first problem in this order: missing from-state, missing to-state, missing
        /// transition. If both states are missing, only the from-state is named.
        /// </summary>
        public override string BuildErrorMessage(JobCheckerConfig configuration)
        {
            JobState stateFrom = Connection.JobStates[configuration.JobStateFrom];
            JobState stateTo = Connection.JobStates[configuration.JobStateTo];

            if (stateFrom == null)
            {
                return string.Format(Properties.Resources.JobStateDoesNotExist, configuration.JobStateFrom);
            }

            if (stateTo == null)
            {
                return string.Format(Properties.Resources.JobStateDoesNotExist, configuration.JobStateTo);
            }

            foreach (JobStateTransition jobStateTransition in Connection.JobStateTransitions)
            {
                // Transitions are compared by state IDs here, after the states were resolved by
                // name.
                if (jobStateTransition.PredecessorStateID == stateFrom.ID &&
                    jobStateTransition.SuccessorStateID == stateTo.ID)
                {
                    return null;
                }
            }

            return string.Format(Properties.Resources.JobStateTransitionDoesNotExist, configuration.JobStateTransition());
        }

        public override bool Run(JobCheckerConfig configuration)
        {
            JobState stateFrom = Connection.JobStates[configuration.JobStateFrom];
            JobState stateTo = Connection.JobStates[configuration.JobStateTo];

            if (stateFrom == null || stateTo == null)
            {
                return false;
            }

            foreach (JobStateTransition jobStateTransition in Connection.JobStateTransitions)
            {
                if (jobStateTransition.PredecessorStateID == stateFrom.ID &&
                    jobStateTransition.SuccessorStateID == stateTo.ID)
                {
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Passes when a data check with the configured name exists.
    /// </summary>
    class DataCheckConfCheck : ConfigurationCheck
    {
        public DataCheckConfCheck(TBConnection connection)
        {
            ApplicableImportModes = ImportMode.Replace | ImportMode.Add;
            Connection = connection;
        }

        public override string BuildErrorMessage(JobCheckerConfig configuration)
        {
            if (!Connection.DataChecks.Contains(configuration.DataCheck))
            {
                return string.Format(Properties.Resources.DataCheckDoesNotExist, configuration.DataCheck);
            }

            return null;
        }

        public override bool Run(JobCheckerConfig configuration)
        {
            if (!Connection.DataChecks.Contains(configuration.DataCheck))
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Applies only in Add mode. It rejects a configuration whose topic, data check and transition
    /// already have a job checker, so Add does not create duplicates.
    /// </summary>
    class ExistsConfCheck : ConfigurationCheck
    {
        public ExistsConfCheck(TBConnection connection)
        {
            ApplicableImportModes = ImportMode.Add;
            Connection = connection;
        }

        /// <summary>
        /// Checks topic, data check, transition, then an existing job checker; the first failing
        /// step decides the message.
        /// </summary>
        public override string BuildErrorMessage(JobCheckerConfig configuration)
        {
            JobCheckerList currentJobCheckers = new JobCheckerList(Connection);
            Topic topic = Connection.Topics[configuration.Topic];
            // -1 marks an ID that was not found.
            long dataCheckID = -1;
            long jobStateTransID = -1;

            // get JobStateTransition ID
            foreach (JobStateTransition jobStateTrans in Connection.JobStateTransitions)
            {
                if (jobStateTrans.PredecessorState.Name.Equals(configuration.JobStateFrom) &&
                    jobStateTrans.SuccessorState.Name.Equals(configuration.JobStateTo))
                {
                    jobStateTransID = jobStateTrans.ID;
                    break;
                }
            }

            // get DataCheck ID
            foreach (DataCheck dataCheck in Connection.DataChecks)
            {
                if (dataCheck.Name.Equals(configuration.DataCheck))
                {
                    dataCheckID = dataCheck.ID;
                    break;
                }
            }

            if (topic == null)
            {
                   return string.Format(Properties.Resources.TopicDoesNotExist, configuration.Topic);
            }

            if (dataCheckID == -1)
            {
                    return string.Format(Properties.Resources.DataCheckDoesNotExist, configuration.DataCheck);
            }
            
            if (jobStateTransID == -1)
            {
                return string.Format(Properties.Resources.JobStateTransitionDoesNotExist, configuration.JobStateTransition());
            }

            // Any job checker with the same data check, topic and transition IDs counts as an
            // existing one.
            if (currentJobCheckers.Get(dataCheckID, topic.ID, jobStateTransID).Count > 0)
            {
                return string.Format(Properties.Resources.JobCheckerAlreadyExists, configuration.Topic, 
                    configuration.DataCheck, configuration.JobStateTransition());
            }

            return null;
        }

        public override bool Run(JobCheckerConfig configuration)
        {
            JobCheckerList currentJobCheckers = new JobCheckerList(Connection);
            Topic topic = Connection.Topics[configuration.Topic];
            long dataCheckID = -1;
            long jobStateTransID = -1;

            // get JobStateTransition ID
            foreach (JobStateTransition jobStateTrans in Connection.JobStateTransitions)
            {
                if (jobStateTrans.PredecessorState.Name.Equals(configuration.JobStateFrom) &&
                    jobStateTrans.SuccessorState.Name.Equals(configuration.JobStateTo))
                {
                    jobStateTransID = jobStateTrans.ID;
                    break;
                }
            }

            // get DataCheck ID
            foreach (DataCheck dataCheck in Connection.DataChecks)
            {
                if (dataCheck.Name.Equals(configuration.DataCheck))
                {
                    dataCheckID = dataCheck.ID;
                    break;
                }
            }

            // Names that do not resolve also fail this rule, alongside the dedicated topic, data
            // check and transition rules.
            if (topic != null && dataCheckID != -1 && jobStateTransID != -1)
            {
                if (currentJobCheckers.Get(dataCheckID, topic.ID, jobStateTransID).Count > 0)
                {
                    return false;
                }

                return true;
            }

            return false;
        }
    }
}
