// Stand-in for MapGuide's OSGeo.MapGuide.MgByteReader: the bytes of a value read from a feature
// (for a geometry, its text as MgAgfReaderWriter reads it).
namespace OSGeo.MapGuide
{
    public class MgByteReader
    {
        internal MgByteReader(byte[] bytes)
        {
            Bytes = bytes;
        }

        internal byte[] Bytes { get; }
    }
}
