// Stand-in for the Industry Model's MultiLineString: several lines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Graphic
{

    public class MultiLineString : Geometry, IEnumerable<LineString>
    {
        private readonly List<LineString> lines;

        public MultiLineString(IEnumerable<LineString> lines)
        {
            this.lines = lines.ToList();
        }

        public IEnumerator<LineString> GetEnumerator() => lines.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToWkt() => $"MULTILINESTRING ({string.Join(", ", lines.Select(l => $"({Coordinates(l.Points)})"))})";
    }
}
