using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Gas.DataModel
{
    /// <summary>
    /// Creates and updates the network tracing
    /// </summary>
    internal static class CreateOrUpdateNetworkTracing
    {
        /// <summary>
        /// Create or update the network tracing
        /// </summary>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            LogicalTopology logGAtopo = (LogicalTopology)updateHelper.TBConnection.Topologies["GA_GAS"];
            if (logGAtopo == null)
            {
                updateHelper.SendUpdateInfoMessage(Autodesk.Map.IM.Update.UpdateMessageType.Error, Properties.Resources.NetworkTracingGasTopologyNotFoundError);
                return;
            }

            string gaId = updateHelper.TBConnection.FeatureClasses["GA_LINE"].ID.ToString();
            string gaPId = updateHelper.TBConnection.FeatureClasses["GA_PI_PIPE"].ID.ToString();
            string gaAId = updateHelper.TBConnection.FeatureClasses["GA_POINT"].ID.ToString();
            string gaPVId = updateHelper.TBConnection.FeatureClasses["GA_PO_VA_VALVE"].ID.ToString();

            #region Conditions

            // Roh Kondition erzeugen
            StopCondition StopCondRaw = new StopCondition
            {
                Name = Properties.Resources.NetworkTracingAddCostLengthName,
                IsCost = true,
                Commentary = Properties.Resources.NetworkTracingAddCostLengthCommentary,
                Active = true
            };
            string costCondition = string.Format(@"case /* Line */
 when &f_class_id = {0} then (
   select
    case /* Conditions */ when F_CLASS_ID_ATTR = {1} then (
       select
        coalesce(PI.PIPE_LENGTH, (select sum(LI.LENGTH) from GA_LINE LI where LI.FID_ATTR = PI.FID))
       from
        GA_PI_PIPE PI
       where
        PI.FID = GEO.FID_ATTR) else null end
   from
    GA_LINE GEO
   where
    FID = &fid)
 else null
end", gaId, gaPId);
            StopCondRaw.Condition = costCondition;
            StopCondRaw.CreateOrUpdate(logGAtopo);

            // Kondition: Absperrarmatur
            StopCondition StopCondAbsperrarmatur = new StopCondition
            {
                Name = Properties.Resources.NetworkTracingReachabilityConditionValve,
                IsCost = false,
                Commentary = Properties.Resources.NetworkTracingReachabilityConditionValveComment,
                Active = true
            };
            string stopArmatur = string.Format(@"/* Stop condition created by BELDERIX AG. Do not edit!; 1; UserId=AllUser; FeatureClassName=GA_PO_VA_VALVE; AttributeName=ID_SWITCH_STATE; Values=3; */
case when &f_class_id = {0} then (
   select
    case when P.F_CLASS_ID_ATTR = {1} then (select 1 from GA_PO_VA_VALVE where FID = P.FID_ATTR and ID_SWITCH_STATE = 3) end
   from
    GA_POINT P
   where
    FID = &fid)
end", gaAId, gaPVId);
            StopCondAbsperrarmatur.Condition = stopArmatur;
            StopCondAbsperrarmatur.CreateOrUpdate(logGAtopo);

            // Kondition: Ende
            StopCondition StopCondEnde = new StopCondition
            {
                Name = Properties.Resources.NetworkTracingReachabilityConditionDead,
                IsCost = false,
                Commentary = Properties.Resources.NetworkTracingReachabilityConditionDeadComment,
                Active = true
            };
            string stopEnde = string.Format(@"/* Stop condition created by BELDERIX AG. Do not edit!; 1; UserId=AllUser; FeatureClassName=GA_PI_PIPE; AttributeName=ID_STATE; Values=3,5; */
case when &f_class_id = {0} then (
   select
    case when L.F_CLASS_ID_ATTR = {1} then (select 1 from GA_PI_PIPE where FID = L.FID_ATTR and ID_STATE in (3, 5)) end
   from
    GA_LINE L
   where
    FID = &fid)
end", gaId, gaPId);
            StopCondEnde.Condition = stopEnde;
            StopCondEnde.CreateOrUpdate(logGAtopo);

            // Kondition: Streckenschieber
            StopCondition StopCondSchieber = new StopCondition
            {
                Name = Properties.Resources.NetworkTracingReachabilityConditionStreckenschieber,
                IsCost = false,
                Commentary = Properties.Resources.NetworkTracingReachabilityConditionStreckenschieberComment,
                Active = true
            };
            string stopSchieber = string.Format(@"/* Stop condition created by BELDERIX AG. Do not edit!; 1; UserId=AllUser; FeatureClassName=GA_PO_VA_VALVE; AttributeName=ID_TYPE; Values=8,15; */
case when &f_class_id = {0} then (
   select
    case when P.F_CLASS_ID_ATTR = {1} then (select 1 from GA_PO_VA_VALVE where FID = P.FID_ATTR and ID_TYPE in (8, 15)) end
   from
    GA_POINT P
   where
    FID = &fid)
end", gaAId, gaPVId);
            StopCondSchieber.Condition = stopSchieber;
            StopCondSchieber.CreateOrUpdate(logGAtopo);

            #endregion

            #region SearchTemplates

            // Suchvorlage: Kürzester Weg
            SearchTemplate KuerzesterWeg = new SearchTemplate
            {
                Name = Properties.Resources.NetworkTracingFindShortestPath,
                TraceType = NetworkSearchTemplate.TraceType.Cost,
                TraceDirection = NetworkSearchTemplate.TraceDirection.Downstream,
                Comment = Properties.Resources.NetworkTracingFindShortestPathComment,
                Active = true
            };

            // Bedingungen einfügen
            KuerzesterWeg.AddCondition(logGAtopo, Properties.Resources.NetworkTracingFindShortestPathAddCondition);

            // Suchvorlage in die Topologie aufnehmen (finaler Schritt)
            KuerzesterWeg.CreateOrUpdate(logGAtopo);
        }
        #endregion
    }

    #region Search Template class
    class SearchTemplate
    {
        public SearchTemplate()
        {
        }

        // Persistent settings
        private int _id;
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private NetworkSearchTemplate.TraceType _tracetype;
        public NetworkSearchTemplate.TraceType TraceType
        {
            get { return _tracetype; }
            set { _tracetype = value; }
        }

        private NetworkSearchTemplate.TraceDirection _tracedirection;
        public NetworkSearchTemplate.TraceDirection TraceDirection
        {
            get { return _tracedirection; }
            set { _tracedirection = value; }
        }
        private string _comment;
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        private NetworkSearchTemplate.TraceAction _traceaction;
        public NetworkSearchTemplate.TraceAction TraceAction
        {
            get { return _traceaction; }
            set { _traceaction = value; }
        }

        private bool _active;
        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        // allowed Conditions-list
        List<NetworkSearchCondition> _conditions = new List<NetworkSearchCondition>();
        /// <summary>
        /// Add a condition to the list of available conditions
        /// </summary>
        /// <param name="logTopo"></param>
        /// <param name="condName"></param>
        public void AddCondition(LogicalTopology logTopo, string condName)
        {
            NetworkSearchCondition nsc = FindCondition(logTopo, condName);
            if (nsc != null)
                _conditions.Add(nsc);
        }

        public void CreateOrUpdate(LogicalTopology logGAtopo)
        {
            NetworkSearchTemplate nst = FindTemplate(logGAtopo);
            if (nst != null)
            {
                nst.Name = _name;
                nst.Type = _tracetype;
                nst.Direction = _tracedirection;
                nst.Comment = _comment;
                nst.Action = NetworkSearchTemplate.TraceAction.Set;
                nst.Active = true;

                if (_conditions.Count > 0)
                {
                    // If we have conditions in this template we remove the previous ones
                    if (nst.Conditions.Count > 0)
                    {
                        foreach (var cond in new List<NetworkSearchTemplateCondition>(nst.Conditions))
                            nst.Conditions.Remove(cond);
                    }
                    foreach (NetworkSearchCondition cond in _conditions)
                        nst.Conditions.Add(new NetworkSearchTemplateCondition(cond));
                }

                // Nach den Änderungen aktualisieren
                logGAtopo.NetworkSearchTemplates.Update(nst);
            }
            else
            {
                // Neu erzeugen
                nst = new NetworkSearchTemplate();
                nst.Name = _name;
                nst.Type = _tracetype;
                nst.Direction = _tracedirection;
                nst.Comment = _comment;
                nst.Action = NetworkSearchTemplate.TraceAction.Set;
                nst.Active = true;

                if (_conditions.Count > 0)
                    foreach (NetworkSearchCondition cond in _conditions)
                        nst.Conditions.Add(new NetworkSearchTemplateCondition(cond));

                logGAtopo.NetworkSearchTemplates.Add(nst);
            }
        }

        #region private Functions

        /// <summary>
        /// Gets a network search template by name from logical topology
        /// </summary>
        /// <returns>A network search template or Null </returns>
        private NetworkSearchTemplate FindTemplate(LogicalTopology logGAtopo)
        {
            foreach (NetworkSearchTemplate nst in logGAtopo.NetworkSearchTemplates)
            {
                if (String.Equals(nst.Name, _name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return nst;
                }
            }

            return null;
        }

        private NetworkSearchCondition FindCondition(LogicalTopology logGAtopo, string findName)
        {
            foreach (NetworkSearchCondition nsc in logGAtopo.NetworkSearchConditions)
            {
                if (String.Equals(nsc.Name, findName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return nsc;
                }
            }

            return null;
        }
        #endregion
    }
    #endregion

    #region Stop Condition class
    class StopCondition
    {
        public StopCondition()
        {
        }

        // Persistent settings
        private int _id;
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _commentary;
        public string Commentary
        {
            get { return _commentary; }
            set { _commentary = value; }
        }

        private bool _active;
        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        private bool _isCost;
        public bool IsCost
        {
            get { return _isCost; }
            set { _isCost = value; }
        }

        private string _condition;
        public string Condition
        {
            get { return _condition; }
            set { _condition = value; }
        }

        /// <summary>
        /// Creates or updates the NetworkSearchCondition
        /// </summary>
        /// <param name="logGAtopo">Logical Topology</param>
        public void CreateOrUpdate(LogicalTopology logGAtopo)
        {
            NetworkSearchCondition aktuelleKondition = FindCondition(logGAtopo);
            if (aktuelleKondition != null)
            {
                aktuelleKondition.Active = _active;
                aktuelleKondition.Comment = _commentary;
                aktuelleKondition.IsCost = _isCost;
                aktuelleKondition.SqlStatement = _condition;
                logGAtopo.NetworkSearchConditions.Update(aktuelleKondition);
            }
            else
            {
                aktuelleKondition = new NetworkSearchCondition();
                aktuelleKondition.Name = _name;
                aktuelleKondition.Active = _active;
                aktuelleKondition.Comment = _commentary;
                aktuelleKondition.IsCost = _isCost;
                aktuelleKondition.SqlStatement = _condition;
                logGAtopo.NetworkSearchConditions.Add(aktuelleKondition);

            }
        }

        #region private Functions
        /// <summary>
        /// Gets a network search condition by name
        /// </summary>
        /// <returns>A network search condition or Null </returns>
        private NetworkSearchCondition FindCondition(LogicalTopology logGAtopo)
        {
            foreach (NetworkSearchCondition nsc in logGAtopo.NetworkSearchConditions)
            {
                if (String.Equals(nsc.Name, _name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return nsc;
                }
            }

            return null;
        }
        #endregion
    }
    #endregion
}
