/*
 * Writes three columns (X, Y, Z) into an export row for each vertex of a feature. For
 * 3-dimensional data the height comes from the vertex itself; for 2-dimensional data it comes from
 * a feature attribute named "Z". Missing vertices or heights are logged against the feature id,
 * and placeholder text fills their columns.
 */
namespace BELDERIX.IM.Data.Export.Excel.Converters
{
    using BELDERIX.IM.Data.Export.Excel.Data;
    using BELDERIX.IM.Data.Export.Excel.Logging;
    using BELDERIX.IM.Data.Export.Excel.Properties;

    using Autodesk.Map.IM.Data;

    /// <summary>
    /// Geometry to XYZ coordindate converter
    /// </summary>
    internal class PointXYZConverter : ConverterBase, IConverter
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
            // Declared once outside the loop; TryGet overwrites it for each vertex.
            Autodesk.Map.IM.Data.Attribute attribute = null;

            foreach (var point in GetPoints(feature))
            {
                if (point == null)
                {
                    // A null vertex still adds three placeholder columns, so later columns in the
                    // row keep their positions.
                    logger.GeomConvertError(feature.FID);

                    row.AddColumn(Resources.ConverterGeomNoValueFound);
                    row.AddColumn(Resources.ConverterGeomNoValueFound);
                    row.AddColumn(Resources.ConverterGeomNoValueFound);
                }
                else if (dimensions == 2)
                {
                    // In 2D data the same feature-level height is repeated for every vertex; for
                    // example, a two-vertex line gets X1, Y1, Z, X2, Y2, Z.
                    if (feature.Attributes.TryGet("Z", out attribute))
                    {
                        row.AddColumn(point.X.ToString());
                        row.AddColumn(point.Y.ToString());
                        row.AddColumn(attribute.ValueString);
                    }
                    else
                    {
                        // Logged once per vertex. X and Y are still written, with a placeholder as
                        // the height.
                        logger.GeomConvertWithoutZValueError(feature.FID);

                        row.AddColumn(point.X.ToString());
                        row.AddColumn(point.Y.ToString());
                        row.AddColumn(Resources.ConverterGeomNoValueFound);
                    }
                }
                else if (dimensions == 3)
                {
                    // Dimension values other than 2 or 3 reach neither branch, so non-null
                    // vertices then add no columns.
                    row.AddColumn(point.X.ToString());
                    row.AddColumn(point.Y.ToString());
                    row.AddColumn(point.Z.ToString());
                }
            }
        }
    }
}
