// Stand-in for MapGuide's OSGeo.MapGuide.MgMultiPoint: several points as one geometry.
using System.Collections.Generic;

namespace OSGeo.MapGuide
{
    /// <summary>
    /// Overlays drop empty NTS points before building it.
    /// </summary>
    public class MgMultiPoint : MgGeometry
    {
        internal MgMultiPoint(IReadOnlyList<MgPoint> members)
            : base(FDO.Common.GeometryType.GeometryType_MultiPoint)
        {
            Members = members;
        }

        internal override IReadOnlyList<MgGeometry> Members { get; }

        public int Count => Members.Count;

        public MgPoint GetPoint(int index) => (MgPoint)Members[index];
    }
}
