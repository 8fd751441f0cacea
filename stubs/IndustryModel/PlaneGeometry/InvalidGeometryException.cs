// Stand-in for the Industry Model's InvalidGeometryException: a geometry a plane operation cannot work with.
namespace Autodesk.Map.IM.PlaneGeometry
{
    public class InvalidGeometryException : System.Exception
    {
        public InvalidGeometryException(string message)
            : base(message)
        {
        }
    }
}
