// Stand-in for MapGuide's OSGeo.MapGuide.MgPropertyDefinition: a property of a feature class, with
// its kind from MgFeaturePropertyType.
namespace OSGeo.MapGuide
{
    public abstract class MgPropertyDefinition
    {
        protected MgPropertyDefinition(string name, string className)
        {
            Name = name;
            ClassName = className;
        }

        public string Name { get; }

        internal string ClassName { get; }

        public abstract int PropertyType { get; }

        public string GetName() => Name;

        /// <summary>The name of the stand-in's type, as for every platform object.</summary>
        public string GetClassName() => GetType().Name;

        /// <summary>The property name after the name of its feature class.</summary>
        public string GetQualifiedName() => ClassName + "." + Name;

        /// <summary>The description; the stand-in's properties have none.</summary>
        public string GetDescription() => string.Empty;
    }
}
