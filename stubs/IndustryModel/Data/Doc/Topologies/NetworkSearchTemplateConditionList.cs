// Stand-in for the Industry Model's conditions of a network search template; enumerating gives a
// snapshot, so a condition may be removed while the list is read.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class NetworkSearchTemplateConditionList : IEnumerable<NetworkSearchTemplateCondition>
    {
        private readonly List<NetworkSearchTemplateCondition> conditions = new List<NetworkSearchTemplateCondition>();

        public int Count => conditions.Count;

        public void Add(NetworkSearchTemplateCondition condition) => conditions.Add(condition);

        public bool Remove(NetworkSearchTemplateCondition condition) => conditions.Remove(condition);

        public IEnumerator<NetworkSearchTemplateCondition> GetEnumerator() => conditions.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
