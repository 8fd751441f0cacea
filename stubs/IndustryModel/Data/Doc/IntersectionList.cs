// Stand-in for the Industry Model's intersection definitions of a document
// (TBConnection.Intersections), kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Doc
{
    public class IntersectionList : Intersections
    {
        /// <summary>The intersection of that name, or null.</summary>
        public Intersection this[string name] => this.FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));

        public bool Contains(string name) => this[name] != null;

        /// <summary>The intersections whose primary class is the class.</summary>
        public List<Intersection> this[FeatureClass primaryFeatureClass] =>
            this.Where(i => string.Equals(i.PrimaryFeatureClassName, primaryFeatureClass.Name, StringComparison.OrdinalIgnoreCase)).ToList();
    }
}
