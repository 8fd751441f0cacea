/*
 * Contract for writing a feature's geometry into an export row, given a logger and coordinate
 * count.
 */
using BELDERIX.IM.Data.Export.Excel.Data;
using BELDERIX.IM.Data.Export.Excel.Logging;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.Data.Export.Excel.Converters
{
    internal interface IConverter
    {
        void Convert(ExportLogger logger, ExportDataRow row, Feature feature, int dimensions);
    }
}
