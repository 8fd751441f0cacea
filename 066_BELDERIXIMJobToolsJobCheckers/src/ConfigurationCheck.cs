/*
 * Checks one job checker configuration against the database reached through a shared connection:
 * whether its topic, its data check and its job state transition exist, and whether the same job
 * checker is already stored. ConfigExchangeController.Check runs each check whose
 * ApplicableImportModes contains the chosen import mode. Any check whose Run returns false is
 * recorded as failed. Each check pairs Run, which gives pass or fail, with BuildErrorMessage,
 * which repeats the same lookups and returns a formatted resource text for the first failing
 * condition. Connection must be set before either method is called, and every subclass constructor
 * here sets it.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.MetaData;
using BELDERIX.IM.JobTools.JobCheckers.DataModel;
using BELDERIX.IM.JobTools.JobCheckers.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
namespace BELDERIX.IM.JobTools.JobCheckers
{
    public abstract class ConfigurationCheck
    {
        /// <summary>
        /// Flag set tested with HasFlag against the selected mode, so the check runs only when this
        /// set contains every flag of that mode; Replace|Add lets a check run in either single
        /// mode.
        /// </summary>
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
        /// In every subclass here this returns null exactly when Run would return true, otherwise a
        /// message naming the missing or duplicate item.
        /// </summary>
        public abstract string BuildErrorMessage(JobCheckerConfig configuration);

        protected ConfigurationCheck()
        { }

        /// <summary>
        /// True when the configuration passes; false marks the configuration invalid and puts this
        /// check into FailedConfigurationChecks.
        /// </summary>
        public abstract bool Run(JobCheckerConfig configuration);
    }

    internal class TopicConfCheck : ConfigurationCheck
    {
        public TopicConfCheck(TBConnection connection)
        {
            //Lässt sich immer ausführen
            ApplicableImportModes = ImportMode.Replace|ImportMode.Add;
            Connection = connection;
        }

        public override string BuildErrorMessage(JobCheckerConfig configuration)
        {
            if (!Connection.Topics.Contains(configuration.Topic))
            {
                return string.Format(Resources.TopicDoesNotExist,configuration.Topic);
            }
            return null;
        }

        public override bool Run(JobCheckerConfig configuration)
        {
            // Passes when the configured topic name is in the connection's topic collection.
            return Connection.Topics.Contains(configuration.Topic);
        }

        
    }

    internal class JobStateTransConfCheck : ConfigurationCheck
    {
        public JobStateTransConfCheck(TBConnection connection)
        {
            //Lässt sich immer ausführen
            ApplicableImportModes = ImportMode.Replace|ImportMode.Add;
            Connection = connection;
        }

        /// <summary>
        /// A missing start state is reported before a missing target state, so the message names
        /// only the first problem found.
        /// </summary>
        public override string BuildErrorMessage(JobCheckerConfig configuration)
        {
            JobState stateFrom= Connection.JobStates[configuration.JobStateFrom];
            JobState stateTo= Connection.JobStates[configuration.JobStateTo];
            if (stateFrom==null)
            {
                return string.Format(Resources.JobStateDoesNotExist,configuration.JobStateFrom);
            }
            if (stateTo == null)
            {
                return string.Format(Resources.JobStateDoesNotExist,configuration.JobStateTo);
            }

            //Gibt es den JobStateTransition?
            foreach (JobStateTransition jst in Connection.JobStateTransitions)
            {
                if (stateFrom.ID == jst.PredecessorStateID && stateTo.ID == jst.SuccessorStateID)
                {
                    return null;
                }
            }

            // Both states exist, but no transition leads from the start state to the target state
            // in this direction.
            return string.Format(Resources.JobStateTransitionDoesNotExist,configuration.JobStateTransition());
        }

        /// <summary>
        /// Resolves both state names, then scans the transitions for matching state IDs. Example:
        /// from A to B passes only if some transition has PredecessorStateID equal to A.ID and
        /// SuccessorStateID equal to B.ID; a transition from B to A alone does not count.
        /// </summary>
        public override bool Run(JobCheckerConfig configuration)
        {
            JobState stateFrom= Connection.JobStates[configuration.JobStateFrom];
            JobState stateTo= Connection.JobStates[configuration.JobStateTo];
            // A null state means the name could not be resolved, and that fails the check.
            if (stateFrom==null || stateTo==null)
            {
                return false;
            }

            foreach (JobStateTransition jst in Connection.JobStateTransitions)
            {
                if (stateFrom.ID == jst.PredecessorStateID && stateTo.ID == jst.SuccessorStateID)
                {
                    return true;
                }
            }
            return false;
        }
    }

    internal class DataCheckConfCheck : ConfigurationCheck
    {
        public DataCheckConfCheck(TBConnection connection)
        {
            //Lässt sich immer ausführen
            ApplicableImportModes = ImportMode.Replace|ImportMode.Add;
            Connection = connection;
        }

        public override string BuildErrorMessage(JobCheckerConfig configuration)
        {
            if (!Connection.DataChecks.Contains(configuration.DataCheck))
            {
                return string.Format(Resources.DataCheckDoesNotExist,configuration.DataCheck);
            }

            return null;
        }

        public override bool Run(JobCheckerConfig configuration)
        {
            // Passes when the configured data check name is in the connection's DataChecks
            // collection.
            return Connection.DataChecks.Contains(configuration.DataCheck);
        }
    }

    /// <summary>
    /// Prüft, ob die angegebene Konfiguration exisitiert
    /// </summary>
    internal class ExistsConfCheck : ConfigurationCheck
    {
        public ExistsConfCheck(TBConnection connection)
        {
            //Pruefung nur vorgesehen, wenn wir auch einen neuen Eintrag hinzufügen.
            ApplicableImportModes = ImportMode.Add;
            Connection = connection;
        }

        /// <summary>
        /// Messages are chosen in the order topic, data check, transition, duplicate, so only the
        /// first failing condition is reported.
        /// </summary>
        public override string BuildErrorMessage(JobCheckerConfig configuration)
        {
            JobCheckerList jobCheckers=new JobCheckerList(Connection);
            Topic topic= Connection.Topics[configuration.Topic];
            // Both IDs stay -1 when nothing matches, and that value is later read as not found.
            long checkId=-1;
            long jobStateTransitionId = -1;
            foreach (JobStateTransition jst in Connection.JobStateTransitions)
            {
                // Takes the first transition whose predecessor and successor state names equal the
                // configured names; string.Equals compares them case-sensitively.
                if (jst.PredecessorState.Name.Equals(configuration.JobStateFrom) && jst.SuccessorState.Name.Equals(configuration.JobStateTo))
                {
                    jobStateTransitionId = jst.ID;
                    break;
                }
            }

            foreach (DataCheck check in Connection.DataChecks)
            {
                if (check.Name.Equals(configuration.DataCheck))
                {
                    checkId=check.ID;
                    break;
                }
            }

            if (topic == null)
            {
                return string.Format(Resources.TopicDoesNotExist,configuration.Topic);
            }
            if (checkId==-1)
            {
                return string.Format(Resources.DataCheckDoesNotExist,configuration.DataCheck);
            }
            if (jobStateTransitionId==-1)
            {
                return string.Format(Resources.JobStateTransitionDoesNotExist,configuration.JobStateTransition());
            }
            else
            {
                // Asks the stored job checkers for entries with the same check, topic and
                // transition IDs; any hit means importing would create a duplicate.
                ICollection<JobChecker> result = jobCheckers.Get(checkId, topic.ID, jobStateTransitionId);

                if (result.Count > 0)
                {
                    return string.Format(Resources.JobCheckerAlreadyExists,configuration.Topic,configuration.DataCheck,configuration.JobStateTransition());
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Fails when a reference cannot be resolved and also when a matching job checker already
        /// exists, so in Add mode it repeats the other checks' reference tests. Example: the data
        /// check has ID 12, the topic ID 3 and the transition ID 5, and Get(12, 3, 5) returns one
        /// entry, so Run returns false.
        /// </summary>
        public override bool Run(JobCheckerConfig configuration)
        {
            JobCheckerList jobCheckers=new JobCheckerList(Connection);
            Topic topic= Connection.Topics[configuration.Topic];
            long checkId=-1;
            long jobStateTransitionId = -1;
            foreach (JobStateTransition jst in Connection.JobStateTransitions)
            {
                if (jst.PredecessorState.Name.Equals(configuration.JobStateFrom) && jst.SuccessorState.Name.Equals(configuration.JobStateTo))
                {
                    jobStateTransitionId = jst.ID;
                    break;
                }
            }

            foreach (DataCheck check in Connection.DataChecks)
            {
                if (check.Name.Equals(configuration.DataCheck))
                {
                    checkId=check.ID;
                    break;
                }
            }

            if (topic!=null && checkId!=-1 && jobStateTransitionId!=-1)
            {
                ICollection<JobChecker> result = jobCheckers.Get(checkId, topic.ID, jobStateTransitionId);

                if (result.Count > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            // An unresolved topic, data check or transition fails the check.
            return false;
        }
    }

}
