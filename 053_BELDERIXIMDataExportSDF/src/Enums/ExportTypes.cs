/*
 * Maps a format name to ExportFormats by a case-insensitive match on the enum member names, e.g.
 * "shp" gives SHP; an unmatched or null name gives NotSupported.
 */
using System;
using System.Linq;

namespace BELDERIX.IM.Data.Export.SDF.Enums
{
    public static class ExportTypes
    {
        public static ExportFormats GetExportType(string value)
        {
            var result = Enum.GetValues(typeof(ExportFormats)).OfType<ExportFormats>()
                .Select(item => new
                {
                    Item = item,
                    Value = item.ToString()
                })
                .FirstOrDefault(item => item.Value.Equals(value, StringComparison.InvariantCultureIgnoreCase));
                
                // No member matched, so FirstOrDefault returned null.
                if (result == null)
                {
                    return ExportFormats.NotSupported;
                }
                return result.Item;
        }
    }
}
