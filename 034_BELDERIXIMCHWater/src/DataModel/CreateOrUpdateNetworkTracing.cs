using System;

using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Water.DataModel
{
    internal static class CreateOrUpdateNetworkTracing
    {
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            LogicalTopology logWATopo = (LogicalTopology)updateHelper.TBConnection.Topologies["WA_WATER"];
            if (logWATopo == null)
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Warning, Properties.Resources.NetworkTracingWaterTopologyNotFoundInformation);
                return;
            }

            string waLineClassRefId = updateHelper.TBConnection.FeatureClasses["WA_LINE"].ID.ToString();
            string waPipeLineClassRefId = updateHelper.TBConnection.FeatureClasses["WA_PI_PIPE"].ID.ToString();
            string waPointClassRefId = updateHelper.TBConnection.FeatureClasses["WA_POINT"].ID.ToString();
            string waValvePointClassRefId = updateHelper.TBConnection.FeatureClasses["WA_PO_VA_VALVE"].ID.ToString();

            //--------------------------------------
            // Stopbedingungen
            //--------------------------------------

            UpdateCondCostLengthPipeAdd(logWATopo, waLineClassRefId, waPipeLineClassRefId);
            UpdateCondReachValve(logWATopo, waPointClassRefId, waValvePointClassRefId);
            UpdateCondReachDead(logWATopo, waLineClassRefId, waPipeLineClassRefId);
            UpdateCondReachZonenschieber(logWATopo, waPointClassRefId, waValvePointClassRefId);
            UpdateCondReachStreckenschieber(logWATopo, waPointClassRefId, waValvePointClassRefId);

            //--------------------------------------
            // Suchvorlagen
            //--------------------------------------

            SearchTemplate sTemp = new SearchTemplate();

            sTemp.Name = Properties.Resources.NetworkTracingFindShortestPath;
            sTemp.TraceType = NetworkSearchTemplate.TraceType.ShortestPath;
            sTemp.TraceDirection = NetworkSearchTemplate.TraceDirection.UpAndDown;
            sTemp.Comment = Properties.Resources.NetworkTracingFindShortestPathComment;
            sTemp.Active = true;
            sTemp.AddCondition(logWATopo, Properties.Resources.NetworkTracingFindCostLenghtPipeAddCondition);
            sTemp.CreateOrUpdate(logWATopo);
        }

        private static void UpdateCondCostLengthPipeAdd(LogicalTopology logWATopo, string waLineClassRefId, string waPipeLineClassRefId)
        {
            StopCondition sCond = new StopCondition();
            sCond.Name = Properties.Resources.NetworkTracingCostLenghtPipeAdd;
            sCond.IsCost = true;
            sCond.Commentary = Properties.Resources.NetworkTracingCostLengthPipeAddCommentary;
            sCond.Active = true;

            string sqlStatement = string.Format(
            "case /* Line */\r\n when &f_class_id = {0} then (\r\n   select\r\n    case /* Conditions */ when F_CLASS_ID_ATTR = {1} then (\r\n       select\r\n        coalesce(PI.PIPE_LENGTH, (select sum(LI.LENGTH) from WA_LINE LI where LI.FID_ATTR = PI.FID))\r\n       from\r\n        WA_PI_PIPE PI\r\n       where\r\n        PI.FID = GEO.FID_ATTR)\r\n     else null end\r\n   from\r\n    WA_LINE GEO\r\n   where\r\n    FID = &fid)\r\n else null\r\nend", waLineClassRefId, waPipeLineClassRefId);
            sCond.Condition = sqlStatement;

            sCond.CreateOrUpdate(logWATopo);
        }

        private static void UpdateCondReachValve(LogicalTopology logWATopo, string waPointClassRefId, string waValvePointClassRefId)
        {
            StopCondition sCond = new StopCondition();
            sCond.Name = Properties.Resources.NetworkTracingReachabilityConditionValve;
            sCond.IsCost = false;
            sCond.Commentary = Properties.Resources.NetworkTracingReachabilityConditionValveComment;
            sCond.Active = true;

            string sqlStatement = string.Format(
                    "/* Stop condition created by BELDERIX AG. Do not edit!; 1; UserId=AllUser; FeatureClassName=WA_PO_VA_VALVE; AttributeName=ID_SWITCH_STATE; Values=3; */\r\ncase\r\n when &f_class_id = {0} then (\r\n   select\r\n    case when P.F_CLASS_ID_ATTR = {1} then (select 1 from WA_PO_VA_VALVE where FID = P.FID_ATTR and ID_SWITCH_STATE = 3) end\r\n   from\r\n    WA_POINT P\r\n   where\r\n    FID = &fid)\r\nend", waPointClassRefId, waValvePointClassRefId);
            sCond.Condition = sqlStatement;

            sCond.CreateOrUpdate(logWATopo);
        }

        private static void UpdateCondReachDead(LogicalTopology logWATopo, string waLineClassRefId, string waPipeLineClassRefId)
        {
            StopCondition sCond = new StopCondition();
            sCond.Name = Properties.Resources.NetworkTracingReachabilityConditionDead;
            sCond.IsCost = false;
            sCond.Commentary = Properties.Resources.NetworkTracingReachabilityConditionDeadComment;
            sCond.Active = true;

            string sqlStatement = string.Format(
                    "/* Stop condition created by BELDERIX AG. Do not edit!; 1; UserId=AllUser; FeatureClassName=WA_PI_PIPE; AttributeName=ID_STATE; Values=3,5; */\r\ncase\r\n when &f_class_id = {0} then (\r\n   select\r\n    case when L.F_CLASS_ID_ATTR = {1} then (select 1 from WA_PI_PIPE where FID = L.FID_ATTR and ID_STATE in (3, 5)) end\r\n   from\r\n    WA_LINE L\r\n   where\r\n    FID = &fid)\r\nend", waLineClassRefId, waPipeLineClassRefId);
            sCond.Condition = sqlStatement;

            sCond.CreateOrUpdate(logWATopo);
        }

        private static void UpdateCondReachZonenschieber(LogicalTopology logWATopo, string waPointClassRefId, string waValvePointClassRefId)
        {
            StopCondition sCond = new StopCondition();
            sCond.Name = Properties.Resources.NetworkTracingReachabilityConditionZonenschieber;
            sCond.IsCost = false;
            sCond.Commentary = Properties.Resources.NetworkTracingReachabilityConditionZonenschieberComment;
            sCond.Active = true;

            string sqlStatement = string.Format(
                    "/* Stop condition created by BELDERIX AG. Do not edit!; 1; UserId=AllUser; FeatureClassName=WA_PO_VA_VALVE; AttributeName=ID_TYPE; Values=16,10; */\r\ncase\r\n when &f_class_id = {0} then (\r\n   select\r\n    case when P.F_CLASS_ID_ATTR = {1} then (select 1 from WA_PO_VA_VALVE where FID = P.FID_ATTR and ID_TYPE in (16, 10)) end\r\n   from\r\n    WA_POINT P\r\n   where\r\n    FID = &fid)\r\nend", waPointClassRefId, waValvePointClassRefId);
            sCond.Condition = sqlStatement;

            sCond.CreateOrUpdate(logWATopo);
        }

        private static void UpdateCondReachStreckenschieber(LogicalTopology logWATopo, string waPointClassRefId, string waValvePointClassRefId)
        {
            StopCondition sCond = new StopCondition();
            sCond.Name = Properties.Resources.NetworkTracingReachabilityConditionStreckenschieber;
            sCond.IsCost = false;
            sCond.Commentary = Properties.Resources.NetworkTracingReachabilityConditionStreckenschieberComment;
            sCond.Active = true;

            string sqlStatement = string.Format(
                    "/* Stop condition created by BELDERIX AG. Do not edit!; 1; UserId=AllUser; FeatureClassName=WA_PO_VA_VALVE; AttributeName=ID_TYPE; Values=15,8; */\r\ncase\r\n when &f_class_id = {0} then (\r\n   select\r\n    case when P.F_CLASS_ID_ATTR = {1} then (select 1 from WA_PO_VA_VALVE where FID = P.FID_ATTR and ID_TYPE in (15, 8)) end\r\n   from\r\n    WA_POINT P\r\n   where\r\n    FID = &fid)\r\nend", waPointClassRefId, waValvePointClassRefId);
            sCond.Condition = sqlStatement;

            sCond.CreateOrUpdate(logWATopo);
        }
    }

    internal class SearchTemplate
    {
        private int _id;
        private string _name;
        private NetworkSearchTemplate.TraceType _tracetype;
        private NetworkSearchTemplate.TraceDirection _tracedirection;
        private string _comment;
        private NetworkSearchTemplate.TraceAction _traceaction;
        private bool _active;
        private System.Collections.Generic.List<NetworkSearchCondition> _conditions = new System.Collections.Generic.List<NetworkSearchCondition>();

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public NetworkSearchTemplate.TraceType TraceType
        {
            get { return _tracetype; }
            set { _tracetype = value; }
        }
        public NetworkSearchTemplate.TraceDirection TraceDirection
        {
            get { return _tracedirection; }
            set { _tracedirection = value; }
        }
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }
        public NetworkSearchTemplate.TraceAction TraceAction
        {
            get { return _traceaction; }
            set { _traceaction = value; }
        }
        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        public void AddCondition(LogicalTopology logTopo, string condName)
        {
            NetworkSearchCondition condition = FindCondition(logTopo, condName);
            if (condition is not null)
            {
                _conditions.Add(condition);
            }
        }

        public void CreateOrUpdate(LogicalTopology logWAtopo)
        {
            NetworkSearchTemplate neSeTempl = FindTemplate(logWAtopo);
            if (neSeTempl is not null)
            {
                neSeTempl.Name = _name;
                neSeTempl.Type = _tracetype;
                neSeTempl.Direction = _tracedirection;
                neSeTempl.Comment = _comment;
                neSeTempl.Action = NetworkSearchTemplate.TraceAction.HighlightAndSelect;
                neSeTempl.Active = true;
                if (_conditions.Count > 0)
                {
                    foreach (NetworkSearchCondition seCond in _conditions)
                    {
                        try
                        {
                            neSeTempl.Conditions.Add(new NetworkSearchTemplateCondition(seCond));
                        }
                        catch (Autodesk.Map.IM.Data.MetaData.FieldMustBeUniqueException)
                        {
                            // Condition is already present
                        }
                    }
                }

                logWAtopo.NetworkSearchTemplates.Update(neSeTempl);
            }
            else
            {
                neSeTempl = new NetworkSearchTemplate();
                neSeTempl.Name = _name;
                neSeTempl.Type = _tracetype;
                neSeTempl.Direction = _tracedirection;
                neSeTempl.Comment = _comment;
                neSeTempl.Action = NetworkSearchTemplate.TraceAction.HighlightAndSelect;
                neSeTempl.Active = true;
                if (_conditions.Count > 0)
                {
                    foreach (NetworkSearchCondition seCond in _conditions)
                    {
                        neSeTempl.Conditions.Add(new NetworkSearchTemplateCondition(seCond));
                    }
                }
                logWAtopo.NetworkSearchTemplates.Add(neSeTempl);
            }
        }

        private NetworkSearchTemplate FindTemplate(LogicalTopology logTopo)
        {
            foreach (NetworkSearchTemplate neTempl in logTopo.NetworkSearchTemplates)
            {
                if (string.Equals(neTempl.Name, _name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return neTempl;
                }
            }
            return null;
        }

        private NetworkSearchCondition FindCondition(LogicalTopology logTopo, string findName)
        {
            foreach (NetworkSearchCondition nsCond in logTopo.NetworkSearchConditions)
            {
                if (string.Equals(nsCond.Name, findName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return nsCond;
                }
            }

            return null;
        }
    }

    internal class StopCondition
    {
        private int _id;
        private string _name;
        private string _commentary;
        private bool _active;
        private bool _isCost;
        private string _condition;

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Commentary
        {
            get { return _commentary; }
            set { _commentary = value; }
        }

        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }
        public bool IsCost
        {
            get { return _isCost; }
            set { _isCost = value; }
        }
        public string Condition
        {
            get { return _condition; }
            set { _condition = value; }
        }

        public void CreateOrUpdate(LogicalTopology logWAtopo)
        {
            NetworkSearchCondition cond = FindCondition(logWAtopo);
            if (cond is not null)
            {
                cond.Active = _active;
                cond.Comment = _commentary;
                cond.IsCost = _isCost;
                cond.SqlStatement = _condition;
                logWAtopo.NetworkSearchConditions.Update(cond);
            }
            else
            {
                cond = new NetworkSearchCondition();
                cond.Name = _name;
                cond.Active = _active;
                cond.Comment = _commentary;
                cond.IsCost = _isCost;
                cond.SqlStatement = _condition;
                logWAtopo.NetworkSearchConditions.Add(cond);
            }
        }

        private NetworkSearchCondition FindCondition(LogicalTopology logTopo)
        {
            foreach (NetworkSearchCondition nsCond in logTopo.NetworkSearchConditions)
            {
                if (string.Equals(nsCond.Name, _name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return nsCond;
                }
            }

            return null;
        }
    }
}
