// Stand-in for MapGuide's OSGeo.MapGuide.MgResourceIdentifier: the id of a repository resource,
// "Library://Name.Type".
using System;

namespace OSGeo.MapGuide
{
    public class MgResourceIdentifier : MgObject
    {
        private readonly string id;

        public MgResourceIdentifier(string resource)
        {
            id = resource;
        }

        /// <summary>The name: the part after the last "/" without the ".Type".</summary>
        public string GetName()
        {
            var name = id.Substring(id.LastIndexOf('/') + 1);
            var dot = name.LastIndexOf('.');
            return dot < 0 ? name : name.Substring(0, dot);
        }

        public override string ToString() => id;

        public void Dispose()
        {
        }
    }
}
