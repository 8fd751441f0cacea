// Stand-in for the Industry Model's Autodesk.Map.IM.OracleDataImport.ConfigItem: a TB2TB configuration,
// by its name (the stand-in's MigrationManager keeps its class-to-class rows).
namespace Autodesk.Map.IM.OracleDataImport
{
    public class ConfigItem
    {
        public ConfigItem(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
