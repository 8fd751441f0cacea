// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.Exceptions.InvalidGeometryException: a
// geometry that cannot be used.
namespace Autodesk.Map.IM.Graphic.Exceptions
{
    public class InvalidGeometryException : System.Exception
    {
        public InvalidGeometryException(string message)
            : base(message)
        {
        }
    }
}
