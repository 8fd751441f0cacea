// Stand-in for MapGuide's OSGeo.MapGuide.MgClassDefinition: the name of a feature class and of its
// geometry property, and its properties (the geometry property first, then the data properties in
// the order the layer first got a value for them). The stand-in's classes declare no identity
// properties.
namespace OSGeo.MapGuide
{
    public class MgClassDefinition
    {
        private readonly string name;
        private readonly string defaultGeometryPropertyName;

        internal MgClassDefinition(string name, string defaultGeometryPropertyName)
        {
            this.name = name;
            this.defaultGeometryPropertyName = defaultGeometryPropertyName;
        }

        private MgPropertyDefinitionCollection properties;
        private readonly MgPropertyDefinitionCollection identityProperties = new MgPropertyDefinitionCollection();

        public string Name => name;

        public string GetName() => name;

        /// <summary>The name of the stand-in's type, as for every platform object.</summary>
        public string GetClassName() => GetType().Name;

        public MgPropertyDefinitionCollection GetProperties() =>
            properties ?? (properties = defaultGeometryPropertyName == null ? new MgPropertyDefinitionCollection() : new MgPropertyDefinitionCollection { new MgGeometricPropertyDefinition(defaultGeometryPropertyName, name) });

        public MgPropertyDefinitionCollection GetIdentityProperties() => identityProperties;

        public string GetDefaultGeometryPropertyName() => defaultGeometryPropertyName;

        public string DefaultGeometryPropertyName => defaultGeometryPropertyName;
    }
}
