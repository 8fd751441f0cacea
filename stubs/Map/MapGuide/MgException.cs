// Stand-in for MapGuide's OSGeo.MapGuide.MgException: the error the platform throws.
using System;

namespace OSGeo.MapGuide
{
    public class MgException : Exception
    {
        public MgException(string message)
            : base(message)
        {
        }
    }
}
