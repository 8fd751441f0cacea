namespace BELDERIX.IM.Data.Export.Excel.Converters
{
    using BELDERIX.IM.Data.Export.Excel.Data;
    using BELDERIX.IM.Data.Export.Excel.Logging;
    using BELDERIX.IM.Data.Export.Excel.Properties;

    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.GeometryConverter.Factory;

    /// <summary>
    /// Geometry to Geometry string converter
    /// </summary>
    internal class Wkt2DConverter : ConverterBase, IConverter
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
            // Unlike the point converters this writes exactly one column per feature, whatever the
            // geometry type.
            var converter = GeometryConverterFactory.Instance.GetConverter(GeometryConverterFactory.ConverterType.Wkt);
            
            // test if we can convert the geometry
            if (converter.CanConvertTo(feature.Geometry))
            {
                // convert geometry
                row.AddColumn(converter.ConvertTo(feature.Geometry).ToString());
            }
            else
            {
                // A geometry the converter rejects still fills its column with the placeholder so
                // later columns stay aligned.
                logger.GeomConvertError(feature.FID);

                row.AddColumn(Resources.ConverterGeomNoValueFound);
            }
        }
    }
}
