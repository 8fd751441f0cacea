// Stand-in for the Industry Model's Autodesk.Map.IM.PlaneGeometry.MathOrientation: a direction as a
// mathematical angle (radians, counter-clockwise from the x axis).
namespace Autodesk.Map.IM.PlaneGeometry
{
    public struct MathOrientation
    {
        public MathOrientation(double radians)
        {
            Radians = radians;
        }

        public double Radians { get; }
    }
}
