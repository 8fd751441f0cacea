namespace BELDERIX.IM.Data.Export.Excel.Converters
{
    using BELDERIX.IM.Data.Export.Excel.Data;
    using BELDERIX.IM.Data.Export.Excel.Logging;

    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Graphic;

    /// <summary>
    /// Geometry to Geometry string converter
    /// </summary>
    internal class Wkt3DConverter : ConverterBase, IConverter
    {
        /// <summary>
        /// Converts the specified geometry.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="row">The Row.</param>
        /// <param name="feature">The feature.</param>
        /// <param name="dimensions">Point dimensions</param>
        public void Convert(ExportLogger logger, ExportDataRow row, Feature feature, int dimensions)
        {
        }
    }
}
