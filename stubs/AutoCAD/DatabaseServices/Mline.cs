// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.Mline: a multiline along a path of
// vertices, drawn with the lines of its style.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Mline : Entity
    {
        private List<Point3d> vertices = new List<Point3d>();

        public ObjectId Style { get; set; }

        public Vector3d Normal { get; set; } = Vector3d.ZAxis;

        public bool IsClosed { get; set; }

        public double Scale { get; set; } = 1.0;

        public int NumberOfVertices => vertices.Count;

        public override Extents3d? Bounds => Extents3d.Around(vertices);

        public void AppendSegment(Point3d newVertex) => vertices.Add(newVertex);

        public Point3d VertexAt(int index) => vertices[index];
    }
}
