/*
 * Maps text to the ExportFormats member with the same name, ignoring case, and returns
 * NotSupported when no member matches.
 */
using System;
using System.Linq;

namespace BELDERIX.IM.Data.Export.Excel.Enums
{
    public static class ExportTypes
    {
        public static ExportFormats GetExportType(string value)
        {
            // Any casing of a member name matches it; null or unknown text matches nothing. Null
            // then signals the miss, because the anonymous pair is a reference type.
            var exportType = Enum.GetValues(typeof(ExportFormats)).OfType<ExportFormats>()
                .Select(item => new { Key = item, Value = item.ToString() })
                .FirstOrDefault(item => item.Value.Equals(value, StringComparison.InvariantCultureIgnoreCase));

            if(exportType == null)
            {
                return ExportFormats.NotSupported;
            }
            return exportType.Key;
        }
    }
}
