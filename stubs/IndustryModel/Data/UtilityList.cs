// Stand-in for the Industry Model's utilities of a document (TBConnection.Utilities), found by name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data
{
    public class UtilityList : List<Utility>
    {
        /// <summary>The utility of that name, or null.</summary>
        public Utility this[string name] => this.FirstOrDefault(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase));
    }
}
