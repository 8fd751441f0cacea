/*
 * Maps text to the GeomDataFormats member with the same name, ignoring case, and returns Invalid
 * when no member matches.
 */
using System;
using System.Linq;

namespace BELDERIX.IM.Data.Export.Excel.Enums
{
    public static class GeomFormats
    {

        public static GeomDataFormats GetGeomDataFormat(string geomDataFormat)
        {
            // The values are wrapped in anonymous pairs so that a miss shows up as null;
            // FirstOrDefault on the enum values alone would return a real member's default value
            // instead.
            var exportType = Enum.GetValues(typeof(GeomDataFormats)).OfType<GeomDataFormats>()
                .Select(item => new { Key = item, Value = item.ToString() })
                .FirstOrDefault(item => item.Value.Equals(geomDataFormat, StringComparison.InvariantCultureIgnoreCase));

            if (exportType == null)
            {
                return GeomDataFormats.Invalid;
            }
            return exportType.Key;
        }
    }
}
