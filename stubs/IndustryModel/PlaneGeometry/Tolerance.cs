// Stand-in for the Industry Model's Autodesk.Map.IM.PlaneGeometry.Tolerance: the distance below which
// points count as one.
namespace Autodesk.Map.IM.PlaneGeometry
{
    public class Tolerance
    {
        private Tolerance(double distance)
        {
            Distance = distance;
        }

        public double Distance { get; }

        public double ValueSquared => Distance * Distance;

        public static Tolerance Create(double distance) => new Tolerance(distance);

        /// <summary>The tolerance of an Oracle spatial tolerance (a distance).</summary>
        public static Tolerance CreateFromSDOTolerance(double sdoTolerance) => Create(sdoTolerance);
    }
}
