// Stand-in for FDO's OSGeo.FDO.Geometry.ObjectFactory: wraps a geometry handed over as a pointer
// (a GCHandle of the geometry, as the stand-in's geometry converter makes them).
using System;
using System.Runtime.InteropServices;

namespace OSGeo.FDO.Geometry
{
    public static class ObjectFactory
    {
        public static ILineString CreateILineString(IntPtr pointer, bool autoDelete) => (ILineString)Take(pointer, autoDelete);

        public static IPolygon CreateIPolygon(IntPtr pointer, bool autoDelete) => (IPolygon)Take(pointer, autoDelete);

        private static object Take(IntPtr pointer, bool autoDelete)
        {
            var handle = GCHandle.FromIntPtr(pointer);
            var geometry = handle.Target;
            if (autoDelete)
            {
                handle.Free();
            }
            return geometry;
        }
    }
}
