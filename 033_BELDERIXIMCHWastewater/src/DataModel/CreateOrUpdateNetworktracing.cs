/*
 * Sets up network tracing on the WW_WASTEWATER logical topology: three stop conditions written as
 * SQL, and two search templates that use them. The static entry point fills the plain holder
 * objects StopCondition and SearchTemplate, then asks each one to upsert itself into the topology,
 * matching existing records by name without regard to case. Order matters: the stop conditions are
 * written first because SearchTemplate.AddCondition looks each one up by name in the topology and
 * silently skips any name it cannot find. If the topology is missing, an error message is sent and
 * nothing is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Wastewater.DataModel
{
	internal static class CreateOrUpdateNetworkTracing
	{
		internal static void CreateOrUpdate(DocumentStructure updateHelper)
		{
			if (updateHelper == null)
				throw new ArgumentNullException(nameof(updateHelper));

			// The topology is looked up by name and cast. A null result is reported as an error
			// through the helper's message channel and ends the method early instead of throwing.
			var topo = (LogicalTopology)updateHelper.TBConnection.Topologies["WW_WASTEWATER"];
            if (topo == null)
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, Properties.Resources.dmUpPlugInErrorNetworktracingErrorTopoNotFound);
                return;
            }

            // c_StopSectionStateNotInUse
            string fcLineId = updateHelper.TBConnection.FeatureClasses["WW_LINE"].ID.ToString();
            // The feature class IDs are read as text so string.Format can splice them into the
            // SQL. With WW_LINE at ID 12 and WW_PI_SECTION at ID 40, the condition starts with
            // "when &f_class_id=12" and its inner test reads "when f_class_id_attr=40".
            string fcPiSectionId = updateHelper.TBConnection.FeatureClasses["WW_PI_SECTION"].ID.ToString();

            var sc1 = new StopCondition();
            sc1.Name = Properties.Resources.scSectionStateNotInUseName;
            sc1.IsCost = false;
            sc1.Commentary = Properties.Resources.scSectionStateNotInUseCommentary;
            sc1.Active = true;
            // The SQL yields 1 only for a WW_LINE feature whose attribute class is WW_PI_SECTION
            // and whose section has ID_STATE 1, 2 or 3; any other feature yields null. Any literal
            // brace added to this text must be doubled, because the text passes through
            // string.Format.
            var cond1 = @"case /* Linie */ when &f_class_id={0} then (
  select case /* Haltung */ when f_class_id_attr={1} then (
    select 1 from WW_PI_SECTION pi where pi.fid=geo.fid_attr and pi.ID_STATE in (1,2,3)
  ) else null end from WW_LINE geo where fid=&fid
) else null end";
            sc1.Condition = string.Format(cond1, fcLineId, fcPiSectionId);
            sc1.CreateOrUpdate(topo);

            // c_StopSectionStateInUse
            string fcLineId2 = updateHelper.TBConnection.FeatureClasses["WW_LINE"].ID.ToString();
            string fcPiSectionId2 = updateHelper.TBConnection.FeatureClasses["WW_PI_SECTION"].ID.ToString();

            var sc2 = new StopCondition();
            sc2.Name = Properties.Resources.scSectionStateInUseName;
            sc2.IsCost = false;
            sc2.Commentary = Properties.Resources.scSectionStateInUseCommentary;
            sc2.Active = true;
            // Same shape as the previous condition, but it yields 1 for any section whose ID_STATE
            // is not 6, including states outside 1 to 3. A null ID_STATE passes neither this test
            // nor the previous one.
            var cond2 = @"case /* Linie */ when &f_class_id={0} then (
  select case /* Haltung */ when f_class_id_attr={1} then (
    select 1 from WW_PI_SECTION pi where pi.fid=geo.fid_attr and pi.ID_STATE not in (6)
  ) else null end from WW_LINE geo where fid=&fid
) else null end";
            sc2.Condition = string.Format(cond2, fcLineId2, fcPiSectionId2);
            sc2.CreateOrUpdate(topo);

            // c_StopSectionAddLength
            string fcLineId3 = updateHelper.TBConnection.FeatureClasses["WW_LINE"].ID.ToString();
            string fcPiSectionId3 = updateHelper.TBConnection.FeatureClasses["WW_PI_SECTION"].ID.ToString();

            var sc3 = new StopCondition();
            sc3.Name = Properties.Resources.scSectionAddLengthName;
            // Unlike the two state conditions, this one is a cost condition, so its SQL returns a
            // length rather than a 1-or-null flag.
            sc3.IsCost = true;
            sc3.Commentary = Properties.Resources.scSectionAddLengthCommentary;
            sc3.Active = true;
            // The cost is the section's TOTAL_LENGTH, or, when that is null, the sum of LENGTH
            // over every WW_LINE row whose FID_ATTR is the section. A section with a null
            // TOTAL_LENGTH and two lines of 20 and 35 therefore costs 55.
            var cond3 = @"case /* Linie */ when &f_class_id={0} then (
  select case /* Haltung */ when f_class_id_attr={1} then (
    select coalesce(pi.TOTAL_LENGTH, (select sum(li.LENGTH) from WW_LINE li where li.FID_ATTR = pi.FID))
    from WW_PI_SECTION pi where pi.fid=geo.fid_attr
  ) else null end from WW_LINE geo where fid=&fid
) else null end";
            sc3.Condition = string.Format(cond3, fcLineId3, fcPiSectionId3);
            sc3.CreateOrUpdate(topo);

            // t_FindRelated
            var st1 = new SearchTemplate();
            st1.Name = Properties.Resources.stFindRelatedName;
            st1.TraceType = NetworkSearchTemplate.TraceType.Flags;
            st1.TraceDirection = NetworkSearchTemplate.TraceDirection.Upstream;
            st1.Comment = Properties.Resources.stFindRelatedCommentary;
            st1.Active = true;
            // Both names come from the same resources that named sc1 and sc2, which keeps the
            // lookup in AddCondition in step with the names just written. This upstream flag trace
            // carries both state conditions.
            st1.AddCondition(topo, Properties.Resources.scSectionStateInUseName);
            st1.AddCondition(topo, Properties.Resources.scSectionStateNotInUseName);
            st1.CreateOrUpdate(topo);

            // t_FindShortestPath
            var st2 = new SearchTemplate();
            st2.Name = Properties.Resources.stFindShortestPathName;
            st2.TraceType = NetworkSearchTemplate.TraceType.Path;
            st2.TraceDirection = NetworkSearchTemplate.TraceDirection.Downstream;
            st2.Comment = Properties.Resources.stFindShortestPathCommentary;
            st2.Active = true;
            // The downstream path trace carries only the length cost condition.
            st2.AddCondition(topo, Properties.Resources.scSectionAddLengthName);
            st2.CreateOrUpdate(topo);
        }
    }

    /// <summary>
    /// Holds the settings of one network search template and the conditions collected for it, then
    /// writes them into a LogicalTopology, matched by name.
    /// </summary>
    internal class SearchTemplate
    {
        private int _id;
        private string _name;
        private NetworkSearchTemplate.TraceType _tracetype;
        private NetworkSearchTemplate.TraceDirection _tracedirection;        
        private string _comment;
        private NetworkSearchTemplate.TraceAction _traceaction;
        private bool _active;
        /// <summary>
        /// Filled only through AddCondition, and copied into the topology's template by
        /// CreateOrUpdate.
        /// </summary>
        private List<NetworkSearchCondition> _conditions = new List<NetworkSearchCondition>();

        public int ID { get => _id; set => _id = value; }
        public string Name { get => _name; set => _name = value; }
        public NetworkSearchTemplate.TraceType TraceType { get => _tracetype; set => _tracetype = value; }
        public NetworkSearchTemplate.TraceDirection TraceDirection { get => _tracedirection; set => _tracedirection = value; }
        public string Comment { get => _comment; set => _comment = value; }
        public NetworkSearchTemplate.TraceAction TraceAction { get => _traceaction; set => _traceaction = value; }
        public bool Active { get => _active; set => _active = value; }        

        /// <summary>
        /// Resolves condName against the conditions already in the topology. An unknown name adds
        /// nothing and raises no error, so the condition must already be stored before this call.
        /// </summary>
        public void AddCondition(LogicalTopology logTopo, string condName)
        {
            var searchCond = FindCondition(logTopo, condName);
            if (searchCond != null)
                _conditions.Add(searchCond);
        }

        /// <summary>
        /// Upserts by name: a template found by FindTemplate has its fields overwritten and is
        /// updated; otherwise a new template is built and added.
        /// </summary>
        public void CreateOrUpdate(LogicalTopology logWAtopo)
        {
            var templ = FindTemplate(logWAtopo);
            if (templ != null)
            {
                // Assigning the name again on a match replaces the stored casing with that of
                // _name, since the match ignores case.
                templ.Name = _name;
                templ.Type = _tracetype;
                templ.Direction = _tracedirection;
                templ.Comment = _comment;
                // Whatever the TraceAction and Active properties hold, the stored template is
                // written with action UseForTrace and marked active.
                templ.Action = NetworkSearchTemplate.TraceAction.UseForTrace;                
                templ.Active = true;

                if (_conditions.Count > 0)
                {
                    // Each collected condition is wrapped in a new NetworkSearchTemplateCondition
                    // and appended to the template's condition list; nothing is removed from that
                    // list first.
                    foreach (var item in _conditions)
                        templ.Conditions.Add(new NetworkSearchTemplateCondition(item));
                }

                logWAtopo.NetworkSearchTemplates.Update(templ);
            }
            else
            {
                templ = new NetworkSearchTemplate();
                templ.Name = _name;
                templ.Type = _tracetype;
                templ.Direction = _tracedirection;
                templ.Comment = _comment;
                templ.Action = NetworkSearchTemplate.TraceAction.UseForTrace;
                templ.Active = true;

                if (_conditions.Count > 0)
                {
                    foreach (var item in _conditions)
                        templ.Conditions.Add(new NetworkSearchTemplateCondition(item));
                }

                logWAtopo.NetworkSearchTemplates.Add(templ);
            }
        }

        /// <summary>
        /// Returns the first template whose name equals _name under a current-culture,
        /// case-insensitive comparison, or null if none does.
        /// </summary>
        private NetworkSearchTemplate FindTemplate(LogicalTopology logTopo)
        {
            foreach (NetworkSearchTemplate t in logTopo.NetworkSearchTemplates)
            {
                if (string.Equals(t.Name, _name, StringComparison.CurrentCultureIgnoreCase))
                    return t;
            }
            return null;
        }

        /// <summary>
        /// Same lookup as FindTemplate, but over the topology's search conditions and for the given
        /// name.
        /// </summary>
        private NetworkSearchCondition FindCondition(LogicalTopology logTopo, string findName)
        {
            foreach (NetworkSearchCondition c in logTopo.NetworkSearchConditions)
            {
                if (string.Equals(c.Name, findName, StringComparison.CurrentCultureIgnoreCase))
                    return c;
            }
            return null;
        }
    }

    /// <summary>
    /// Holds one stop or cost condition as SQL text and upserts it into a LogicalTopology, matched
    /// by name.
    /// </summary>
    internal class StopCondition
    {
        private int _id;
        private string _name;
        private string _commentary;
        private bool _active;
        private bool _isCost;
        private string _condition;

        public int ID { get => _id; set => _id = value; }
        public string Name { get => _name; set => _name = value; }
        public string Commentary { get => _commentary; set => _commentary = value; }
        public bool Active { get => _active; set => _active = value; }
		public bool IsCost { get => _isCost; set => _isCost = value; }
		public string Condition { get => _condition; set => _condition = value; }

        /// <summary>
        /// A match found by the case-insensitive lookup keeps its stored name, because only its
        /// active flag, comment, cost flag and SQL are overwritten; a new condition also receives
        /// _name.
        /// </summary>
        public void CreateOrUpdate(LogicalTopology logWAtopo)
        {
            var c = FindCondition(logWAtopo);
            if (c != null)
            {
                c.Active = _active;
                c.Comment = _commentary;
                c.IsCost = _isCost;
                c.SqlStatement = _condition;

                logWAtopo.NetworkSearchConditions.Update(c);
            }
            else
            {
                c = new NetworkSearchCondition();
                c.Name = _name;
                c.Active = _active;
                c.Comment = _commentary;
                c.IsCost = _isCost;
                c.SqlStatement = _condition;

                logWAtopo.NetworkSearchConditions.Add(c);
            }
        }

        /// <summary>
        /// Returns the first condition whose name equals _name under a current-culture,
        /// case-insensitive comparison, or null if none does.
        /// </summary>
        private NetworkSearchCondition FindCondition(LogicalTopology logTopo)
        {
            foreach (NetworkSearchCondition c in logTopo.NetworkSearchConditions)
            {
                if (string.Equals(c.Name, _name, StringComparison.CurrentCultureIgnoreCase))
                    return c;
            }
            return null;
        }
    }
}
