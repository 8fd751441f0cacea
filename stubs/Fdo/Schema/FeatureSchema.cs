// Stand-in for FDO's OSGeo.FDO.Schema.FeatureSchema: a named set of classes.
namespace OSGeo.FDO.Schema
{
    public class FeatureSchema
    {
        public FeatureSchema(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; }

        public string Description { get; }

        public ClassCollection Classes { get; } = new ClassCollection();
    }
}
