// Stand-in for MapGuide's OSGeo.MapGuide.MgAgfReaderWriter: turns the stored bytes of a geometry
// into the geometry. The stand-in stores geometries as UTF-8 text:
//   POINT (x y), LINESTRING (x y, ...), POLYGON ((ring), (hole) ...), MULTIPOINT (x y, ...),
//   MULTILINESTRING ((...), ...), MULTIPOLYGON (((...)), ...),
//   CURVESTRING (x y (LINESTRINGSEGMENT (x y, ...), CIRCULARARCSEGMENT (cx cy, ex ey), ...)),
//   CURVEPOLYGON ((curve ring like a curve string), ...), MULTICURVESTRING ((...), ...),
//   MULTICURVEPOLYGON (((...)), ...), GEOMETRYCOLLECTION (geometry, ...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace OSGeo.MapGuide
{
    public class MgAgfReaderWriter
    {
        private List<string> tokens;
        private int position;

        /// <summary>
        /// MapGuide's MgAgfReaderWriter also has Write, which turns a geometry into AGF bytes; this
        /// stub has none.
        /// </summary>
        public MgGeometry Read(MgByteReader reader) => Parse(Encoding.UTF8.GetString(reader.Bytes));

        /// <summary>The geometry that the text describes; MgException when it describes none.</summary>
        internal static MgGeometry Parse(string text)
        {
            // Tokens are numbers (with an optional sign, fraction and exponent), words,
            // parentheses and commas; any other non-space character is a token of its own, so it
            // fails where a number or bracket is expected.
            var parser = new MgAgfReaderWriter { tokens = Regex.Matches(text ?? string.Empty, @"-?\d+(\.\d+)?([eE][-+]?\d+)?|[A-Za-z]+|[(),]|\S").Cast<Match>().Select(m => m.Value).ToList() };
            var geometry = parser.Geometry();
            // One geometry must use every token: with "POINT (1 2) x" the parser stops before "x"
            // and throws there.
            if (parser.position != parser.tokens.Count)
            {
                throw new MgException($"Unexpected \"{parser.tokens[parser.position]}\" in \"{text}\".");
            }
            return geometry;
        }

        private MgGeometry Geometry()
        {
            var kind = Next().ToUpperInvariant();
            switch (kind)
            {
                case "POINT": return new MgPoint(Parenthesized(Coordinate));
                case "LINESTRING": return new MgLineString(Parenthesized(Coordinates));
                case "POLYGON": return Polygon();
                case "MULTIPOINT": return new MgMultiPoint(Parenthesized(Coordinates).Select(c => new MgPoint(c)).ToList());
                case "MULTILINESTRING": return new MgMultiLineString(Parenthesized(() => ListOf(() => new MgLineString(Parenthesized(Coordinates)))));
                case "MULTIPOLYGON": return new MgMultiPolygon(Parenthesized(() => ListOf(Polygon)));
                case "CURVESTRING": return new MgCurveString(Parenthesized(CurveSegments));
                case "CURVEPOLYGON": return CurvePolygon();
                case "MULTICURVESTRING": return new MgMultiCurveString(Parenthesized(() => ListOf(() => new MgCurveString(Parenthesized(CurveSegments)))));
                case "MULTICURVEPOLYGON": return new MgMultiCurvePolygon(Parenthesized(() => ListOf(CurvePolygon)));
                case "GEOMETRYCOLLECTION": return new MgMultiGeometry(Parenthesized(() => ListOf(Geometry)));
                default: throw new MgException($"Unknown geometry \"{kind}\".");
            }
        }

        private MgPolygon Polygon()
        {
            var rings = Parenthesized(() => ListOf(() => new MgLinearRing(Parenthesized(Coordinates))));
            return new MgPolygon(rings[0], rings.Skip(1).ToList());
        }

        private MgCurvePolygon CurvePolygon()
        {
            var rings = Parenthesized(() => ListOf(() => new MgCurveRing(Parenthesized(CurveSegments))));
            return new MgCurvePolygon(rings[0], rings.Skip(1).ToList());
        }

        /// <summary>"x y (segment, ...)": each segment goes on from where the one before it ends.</summary>
        private List<MgCurveSegment> CurveSegments()
        {
            var end = Coordinate();
            var segments = new List<MgCurveSegment>();
            foreach (var (kind, points) in Parenthesized(() => ListOf(() => (Next().ToUpperInvariant(), Parenthesized(Coordinates)))))
            {
                if (kind == "LINESTRINGSEGMENT")
                {
                    segments.Add(new MgLinearSegment(new[] { end }.Concat(points).ToList()));
                }
                else if (kind == "CIRCULARARCSEGMENT" && points.Count == 2)
                {
                    // An arc starts at the end before it, so the text gives only its control and
                    // end points; any other count throws.
                    segments.Add(new MgArcSegment(end, points[0], points[1]));
                }
                else
                {
                    throw new MgException($"Unknown curve segment \"{kind}\" with {points.Count} points.");
                }
                end = segments.Last().End;
            }
            return segments;
        }

        private List<MgCoordinate> Coordinates() => ListOf(Coordinate);

        private MgCoordinate Coordinate() => new MgCoordinate(Number(), Number());

        private double Number()
        {
            var token = Next();
            return double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : throw new MgException($"\"{token}\" is no number.");
        }

        private List<T> ListOf<T>(Func<T> item)
        {
            var items = new List<T> { item() };
            while (position < tokens.Count && tokens[position] == ",")
            {
                position++;
                items.Add(item());
            }
            return items;
        }

        private T Parenthesized<T>(Func<T> inner)
        {
            Expect("(");
            var result = inner();
            Expect(")");
            return result;
        }

        private void Expect(string token)
        {
            var next = Next();
            if (next != token)
            {
                throw new MgException($"\"{token}\" expected, not \"{next}\".");
            }
        }

        private string Next() => position < tokens.Count ? tokens[position++] : throw new MgException("The geometry text ends too early.");
    }
}
