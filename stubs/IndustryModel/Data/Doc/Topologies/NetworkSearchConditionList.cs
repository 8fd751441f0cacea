// Stand-in for the Industry Model's network search conditions of a logical topology, kept with the
// topology for the session; Add gives a new condition its id.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class NetworkSearchConditionList : List<NetworkSearchCondition>
    {
        public new void Add(NetworkSearchCondition condition)
        {
            condition.ID = Count == 0 ? 1 : this.Max(c => c.ID) + 1;
            base.Add(condition);
        }

        /// <summary>Stores the changed condition (kept in memory: the object is the stored one).</summary>
        public void Update(NetworkSearchCondition condition)
        {
            if (!Contains(condition))
            {
                throw new System.ArgumentException($"The condition {condition.Name} is not stored.", nameof(condition));
            }
        }
    }
}
