// Stand-in for MapGuide's OSGeo.MapGuide.MgMultiLineString: several line strings as one geometry.
using System.Collections.Generic;

namespace OSGeo.MapGuide
{
    /// <summary>
    /// Overlays drop empty NTS lines before building it.
    /// </summary>
    public class MgMultiLineString : MgGeometry
    {
        internal MgMultiLineString(IReadOnlyList<MgLineString> members)
            : base(FDO.Common.GeometryType.GeometryType_MultiLineString)
        {
            Members = members;
        }

        internal override IReadOnlyList<MgGeometry> Members { get; }

        public int Count => Members.Count;

        public MgLineString GetLineString(int index) => (MgLineString)Members[index];
    }
}
