namespace BELDERIX.IM.Data.Export.Excel.Converters
{
    using BELDERIX.IM.Data.Export.Excel.Data;
    using BELDERIX.IM.Data.Export.Excel.Logging;
    using BELDERIX.IM.Data.Export.Excel.Properties;

    using Autodesk.Map.IM.Data;

    /// <summary>
    /// Geometry to XY coordindate converter
    /// </summary>
    internal class PointXYConverter : ConverterBase, IConverter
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
            // Each point adds an X and a Y column, so a line with 4 vertices adds 8 columns and
            // rows of different features can differ in width.
            foreach (var point in GetPoints(feature))
            {
                if (point == null)
                {
                    // A null vertex still adds two placeholder columns so the remaining
                    // coordinates keep their pairing.
                    logger.GeomConvertError(feature.FID);

                    row.AddColumn(Resources.ConverterGeomNoValueFound);
                    row.AddColumn(Resources.ConverterGeomNoValueFound);
                }
                else
                {
                    row.AddColumn(point.X.ToString());
                    row.AddColumn(point.Y.ToString());
                }
            }
        }
    }
}
