// Stand-in for the Industry Model Schematics' SchemaSetting: one setting of a schematic plan.
namespace Autodesk.Map.IM.Schematics.Core.BusinessObjects
{
    public class SchemaSetting
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
