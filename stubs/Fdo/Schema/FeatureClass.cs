// Stand-in for FDO's OSGeo.FDO.Schema.FeatureClass: a class of a feature schema with its properties.
namespace OSGeo.FDO.Schema
{
    public class FeatureClass
    {
        public FeatureClass(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; }

        public string Description { get; }

        public PropertyDefinitionCollection Properties { get; } = new PropertyDefinitionCollection();

        public DataPropertyDefinitionCollection IdentityProperties { get; } = new DataPropertyDefinitionCollection();
    }
}
