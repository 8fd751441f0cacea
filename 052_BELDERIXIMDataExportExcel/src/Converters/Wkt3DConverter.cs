namespace BELDERIX.IM.Data.Export.Excel.Converters
{
    using System.Globalization;
    using System.Linq;

    using BELDERIX.IM.Data.Export.Excel.Data;
    using BELDERIX.IM.Data.Export.Excel.Logging;
    using BELDERIX.IM.Data.Export.Excel.Properties;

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
            // Like the 2D converter this writes one column per feature: the vertices with their
            // heights, e.g. "LINESTRING Z (1 2 0, 3 4 0)".
            var points = GetPoints(feature).ToList();
            if (points.Count == 0 || points.Any(point => point == null))
            {
                logger.GeomConvertError(feature.FID);

                row.AddColumn(Resources.ConverterGeomNoValueFound);
                return;
            }

            var coordinates = string.Join(", ", points.Select(point => string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", point.X, point.Y, point.Z)));
            if (feature.Geometry is Polygon)
            {
                row.AddColumn($"POLYGON Z (({coordinates}))");
            }
            else if (GetFeatureClassType(feature.FeatureClass.Type) == FeatureClassType.Point)
            {
                row.AddColumn($"POINT Z ({coordinates})");
            }
            else
            {
                row.AddColumn($"LINESTRING Z ({coordinates})");
            }
        }
    }
}
