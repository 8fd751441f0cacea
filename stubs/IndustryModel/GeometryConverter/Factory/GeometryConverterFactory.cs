// Stand-in for the Industry Model's Autodesk.Map.IM.GeometryConverter.Factory.GeometryConverterFactory:
// hands out the converter of a geometry text format (WKT).
using System;

namespace Autodesk.Map.IM.GeometryConverter.Factory
{
    public sealed class GeometryConverterFactory
    {
        public enum ConverterType
        {
            Wkt,
        }

        public static GeometryConverterFactory Instance { get; } = new GeometryConverterFactory();

        public IGeometryConverter GetConverter(ConverterType type)
        {
            switch (type)
            {
                case ConverterType.Wkt:
                    return new WktGeometryConverter();
                default:
                    throw new NotSupportedException($"No geometry converter for {type}.");
            }
        }
    }
}
