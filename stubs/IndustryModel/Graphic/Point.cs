// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.Point: a point of the map.
namespace Autodesk.Map.IM.Graphic
{
    public class Point : Geometry
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public override string ToWkt() => $"POINT ({Coordinates(new[] { this })})";
    }
}
