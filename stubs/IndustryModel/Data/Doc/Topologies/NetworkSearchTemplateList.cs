// Stand-in for the Industry Model's network search templates of a logical topology, kept with the
// topology for the session; Add gives a new template its id.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class NetworkSearchTemplateList : List<NetworkSearchTemplate>
    {
        public new void Add(NetworkSearchTemplate template)
        {
            template.ID = Count == 0 ? 1 : this.Max(t => t.ID) + 1;
            base.Add(template);
        }

        /// <summary>Stores the changed template (kept in memory: the object is the stored one).</summary>
        public void Update(NetworkSearchTemplate template)
        {
            if (!Contains(template))
            {
                throw new System.ArgumentException($"The template {template.Name} is not stored.", nameof(template));
            }
        }
    }
}
