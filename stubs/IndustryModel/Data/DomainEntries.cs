// Stand-in for the Industry Model's DomainEntries: the values of a domain.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data
{

    public class DomainEntries : List<DomainEntry>
    {
        public bool Contains(long id) => Exists(e => e.ID == id);

        /// <summary>The entry with that ID; a missing ID is an error.</summary>
        public DomainEntry this[long id] => Find(e => e.ID == id) ?? throw new KeyNotFoundException($"The domain has no entry {id}.");
    }
}
