// Stand-in for the Industry Model's Autodesk.Map.IM.Construct.Element: an element of a construction
// (a point, a straight line or a circular arc between two points, or nothing yet).
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Math;

namespace Autodesk.Map.IM.Construct
{
    public abstract class Element
    {
        /// <summary>The start of a line or arc; null for the others.</summary>
        public Point3D P1 { get; protected set; }

        /// <summary>The end of a line or arc; null for the others.</summary>
        public Point3D P2 { get; protected set; }

        /// <summary>
        /// The element of the line's segment that begins at the vertex: an arc when that vertex begins
        /// an arc (ArcBegin, ArcNext, end), else the straight line to the next vertex.
        /// </summary>
        public static Element CreateElement(LineString line, int startIndex, double tolerance)
        {
            var begin = line.GetVertexAt(startIndex);
            var start = new Point3D(begin.X, begin.Y, begin.Z);
            if (begin.Interpretation == Interpretations.ArcBegin)
            {
                LinePoint middle = line.GetVertexAt(startIndex + 1), end = line.GetVertexAt(startIndex + 2);
                return new Circle(new Arc(start, new Point3D(middle.X, middle.Y, middle.Z), new Point3D(end.X, end.Y, end.Z)));
            }
            var next = line.GetVertexAt(startIndex + 1);
            return new Line(start, new Point3D(next.X, next.Y, next.Z));
        }

        /// <summary>No element chosen yet.</summary>
        public class Undefined : Element
        {
        }

        public class Point : Element
        {
            public Point(Point3D point)
            {
                Point3D = point;
            }

            public Point3D Point3D { get; }
        }

        public class Line : Element
        {
            public Line(Point3D p1, Point3D p2)
            {
                P1 = p1;
                P2 = p2;
            }
        }

        /// <summary>A circular arc from P1 to P2.</summary>
        public class Circle : Element
        {
            public Circle(Arc arc)
            {
                Arc = arc;
                P1 = arc.StartPoint;
                P2 = arc.EndPoint;
            }

            public Arc Arc { get; }
        }
    }
}
