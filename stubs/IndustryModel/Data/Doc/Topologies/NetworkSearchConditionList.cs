// Stand-in for the Industry Model's network search conditions of a logical topology, kept with the
// topology while the document is open.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class NetworkSearchConditionList : List<NetworkSearchCondition>
    {
        /// <summary>Stores the changed values of a condition of the list (added when it is not in it).</summary>
        public void Update(NetworkSearchCondition condition)
        {
            if (!Contains(condition))
            {
                Add(condition);
            }
        }
    }
}
