// Stand-in for MapGuide's OSGeo.MapGuide.MgApplicationException: an error of the application layer
// of the platform.
namespace OSGeo.MapGuide
{
    public class MgApplicationException : MgException
    {
        public MgApplicationException(string message)
            : base(message)
        {
        }
    }
}
