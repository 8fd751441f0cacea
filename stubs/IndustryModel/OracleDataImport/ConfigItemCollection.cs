// Stand-in for the Industry Model's Autodesk.Map.IM.OracleDataImport.ConfigItemCollection: the TB2TB
// configurations of a document.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.OracleDataImport
{
    public class ConfigItemCollection : List<ConfigItem>
    {
        public ConfigItemCollection(IEnumerable<ConfigItem> items) : base(items)
        {
        }

        /// <summary>The configuration of that name, or null.</summary>
        public ConfigItem GetItemByName(string name) => this.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
    }
}
