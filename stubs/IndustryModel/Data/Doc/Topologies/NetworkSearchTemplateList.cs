// Stand-in for the Industry Model's network search templates of a logical topology, kept with the
// topology while the document is open.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class NetworkSearchTemplateList : List<NetworkSearchTemplate>
    {
        /// <summary>Stores the changed values of a template of the list (added when it is not in it).</summary>
        public void Update(NetworkSearchTemplate template)
        {
            if (!Contains(template))
            {
                Add(template);
            }
        }
    }
}
