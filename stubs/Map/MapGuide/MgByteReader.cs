// Stand-in for MapGuide's OSGeo.MapGuide.MgByteReader: the bytes of a value read from a feature
// (for a geometry, its text as MgAgfReaderWriter reads it), or of a resource's XML.
using System;
using System.Text;

namespace OSGeo.MapGuide
{
    public class MgByteReader : IDisposable
    {
        /// <summary>A reader over the text (UTF-8) of the content type given.</summary>
        public MgByteReader(string contents, string mimeType)
            : this(Encoding.UTF8.GetBytes(contents))
        {
        }

        internal MgByteReader(byte[] bytes)
        {
            Bytes = bytes;
        }

        internal byte[] Bytes { get; }

        /// <summary>The bytes read as UTF-8 text.</summary>
        public override string ToString() => Encoding.UTF8.GetString(Bytes);

        public void Dispose()
        {
        }
    }
}
