// Stand-in for MapGuide's OSGeo.MapGuide.MgMultiGeometry: geometries of any kinds as one geometry.
using System.Collections.Generic;

namespace OSGeo.MapGuide
{
    /// <summary>
    /// Overlays give this for mixed NTS collections, dropping empty members.
    /// </summary>
    public class MgMultiGeometry : MgGeometry
    {
        internal MgMultiGeometry(IReadOnlyList<MgGeometry> members)
            : base(FDO.Common.GeometryType.GeometryType_MultiGeometry)
        {
            Members = members;
        }

        internal override IReadOnlyList<MgGeometry> Members { get; }

        public int Count => Members.Count;

        public int GetCount() => Members.Count;

        public MgGeometry GetGeometry(int index) => Members[index];
    }
}
