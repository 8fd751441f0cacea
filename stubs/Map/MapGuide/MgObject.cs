// Stand-in for MapGuide's OSGeo.MapGuide.MgObject: the base of the MapGuide objects that hold
// native resources (061 disposes its feature source id through it); the stand-in holds none.
using System;

namespace OSGeo.MapGuide
{
    public class MgObject : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }
}
