// Stand-in for the Industry Model's entries of a domain (Domain.Entries): in table order, and by ID.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data
{
    public class DomainEntryList : DomainEntries
    {
    }
}
