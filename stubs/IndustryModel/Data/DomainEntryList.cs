// Stand-in for the Industry Model's entries of a domain (Domain.Entries): in table order, and by ID.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data
{
    public class DomainEntryList : DomainEntries
    {
        /// <summary>The entry with that ID; a missing ID is an error.</summary>
        public bool Contains(long id) => Exists(e => e.ID == id);

        public DomainEntry this[long id] => Find(e => e.ID == id) ?? throw new KeyNotFoundException($"The domain has no entry {id}.");
    }
}
