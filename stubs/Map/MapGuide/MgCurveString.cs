// Stand-in for MapGuide's OSGeo.MapGuide.MgCurveString: a line made of straight and arc segments.
using System.Collections.Generic;
using System.Linq;

namespace OSGeo.MapGuide
{
    public class MgCurveString : MgGeometry
    {
        internal MgCurveString(IReadOnlyList<MgCurveSegment> segments)
            : base(FDO.Common.GeometryType.GeometryType_CurveString)
        {
            Segments = segments;
        }

        internal IReadOnlyList<MgCurveSegment> Segments { get; }

        public int Count => Segments.Count;

        public int GetCount() => Segments.Count;

        /// <summary>
        /// An index out of range throws the list's own .NET exception here, not MapGuide's
        /// MgIndexOutOfRangeException.
        /// </summary>
        public MgCurveSegment GetSegment(int index) => Segments[index];

        public MgCoordinate GetStartCoordinate() => Segments.First().Start;

        public MgCoordinate GetEndCoordinate() => Segments.Last().End;
    }
}
