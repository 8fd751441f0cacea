// Stand-in for MapGuide's OSGeo.MapGuide.MgPropertyDefinitionCollection: the properties of a
// feature class, found by name.
using System.Collections.ObjectModel;
using System.Linq;

namespace OSGeo.MapGuide
{
    public class MgPropertyDefinitionCollection : Collection<MgPropertyDefinition>
    {
        /// <summary>The position of the property of that name; -1 when there is none.</summary>
        public int IndexOf(string name) => Items.Select((p, i) => (p, i)).Where(x => x.p.Name == name).Select(x => x.i).DefaultIfEmpty(-1).First();

        public MgPropertyDefinition GetItem(int index) => this[index];

        /// <summary>Whether the class has a property of that name.</summary>
        public bool Contains(string name) => IndexOf(name) >= 0;
    }
}
