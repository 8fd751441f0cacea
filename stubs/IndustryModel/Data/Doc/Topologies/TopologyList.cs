// Stand-in for the Industry Model's topologies of a document (TBConnection.Topologies), kept in
// memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class TopologyList : List<Topology>
    {
        /// <summary>The topology of that name, or null.</summary>
        public Topology this[string name] => this.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
    }
}
