// Stand-in for MapGuide's OSGeo.MapGuide.MgMultiCurveString: several curve strings as one geometry.
using System.Collections.Generic;

namespace OSGeo.MapGuide
{
    /// <summary>
    /// Overlays on it return line strings, never curve strings.
    /// </summary>
    public class MgMultiCurveString : MgGeometry
    {
        internal MgMultiCurveString(IReadOnlyList<MgCurveString> members)
            : base(FDO.Common.GeometryType.GeometryType_MultiCurveString)
        {
            Members = members;
        }

        internal override IReadOnlyList<MgGeometry> Members { get; }

        public int Count => Members.Count;

        public MgCurveString GetCurveString(int index) => (MgCurveString)Members[index];
    }
}
