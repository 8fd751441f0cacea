// Stand-in for the Industry Model Schematics' SchemaSettingList: the settings of a schematic plan.
using System.Collections.Generic;
using Autodesk.Map.IM.Schematics.Core.BusinessObjects;

namespace Autodesk.Map.IM.Schematics.Core
{
    public class SchemaSettingList<T> : List<T> where T : SchemaSetting
    {
        public SchemaSettingList(SchemaPlan schemaPlan)
        {
            SchemaPlan = schemaPlan;
        }

        public SchemaPlan SchemaPlan { get; }
    }
}
