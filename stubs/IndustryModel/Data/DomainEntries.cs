// Stand-in for the Industry Model's DomainEntries: the values of a domain.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data
{

    public class DomainEntries : List<DomainEntry>
    {
    }
}
