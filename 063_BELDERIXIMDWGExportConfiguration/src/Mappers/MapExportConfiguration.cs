/*
 * Copies the fields of the three stored configuration levels (configuration, layer and feature
 * class object) into the matching export rule objects, one call per row. The caller assembles the
 * results into a tree. These methods only map values and create no links between rules.
 */
using BELDERIX.IM.DWG.Export.Common.Config;
using BELDERIX.IM.DWG.Export.Configuration.DbTables;

namespace BELDERIX.IM.DWG.Export.Configuration.Mappers
{
    /// <summary>
    /// Class to map db table results into DWG Export Configuration classes
    /// </summary>
    public static class MapExportConfiguration
    {
        /// <summary>
        /// Mapping dwg export convert rule (top level db table)
        /// </summary>
        /// <param name="dwgExConfiguration"></param>
        /// <returns></returns>
        public static ExportConvertRule MapConvertRule(DwgExConfiguration dwgExConfiguration)
        {
            // The configuration's NameNumber becomes the rule name, alongside description,
            // template drawing path and config version.
            return new ExportConvertRule()
            {
                Name = dwgExConfiguration.NameNumber,
                Description = dwgExConfiguration.Description,
                TemplatePath = dwgExConfiguration.TemplateDrawingPath,
                ConfigVersion = dwgExConfiguration.ConfigVersion
            };
        }

        /// <summary>
        /// Mapping layer settings
        /// </summary>
        /// <param name="dwgExLayer"></param>
        /// <returns></returns>
        public static LayerRule MapLayerRule(DwgExLayer dwgExLayer)
        {
            return new LayerRule
            {
                LayerName = dwgExLayer.NameNumber,
                LayerDescription = dwgExLayer.Description,
                LayerColor = (short?)dwgExLayer.LayerColor,
                IsLocked = dwgExLayer.IsLocked is null ? (bool?)null : dwgExLayer.IsLocked == 0 ? false : true,
                SortOrder = dwgExLayer.SortOrder
            };
        }

        /// <summary>
        /// Mapping featureclass to layer
        /// </summary>
        /// <param name="dwgExObjects"></param>
        /// <returns></returns>
        public static FeatureClassRule MapFeatureRule(DwgExObjects dwgExObjects)
        {
            // Each stored object row becomes one feature class rule; the WhereFilter value feeds
            // WhereClause, and the four color values are narrowed to nullable short like the layer
            // color.
            return new FeatureClassRule()
            {
                FeatureClassName = dwgExObjects.FeatureClassName,
                ObjectStyle = dwgExObjects.ObjectStyle,
                ObjectColor = (short?)dwgExObjects.ObjectColor,
                ObjectBgColor = (short?)dwgExObjects.ObjectBgColor,
                Scale = dwgExObjects.Scale,
                LineStyle = dwgExObjects.LineStyle,
                LineScale = dwgExObjects.LineScale,
                LineWeight = dwgExObjects.LineWeight,
                MLineScale = dwgExObjects.MLineScale,
                JobState = dwgExObjects.JobState,
                WhereClause = dwgExObjects.WhereFilter,
                SortOrder = dwgExObjects.SortOrder,
                HatchStyle = dwgExObjects.HatchStyle,
                HatchColor = (short?)dwgExObjects.HatchColor,
                HatchBgColor = (short?)dwgExObjects.HatchBgColor,
                HatchScale = dwgExObjects.HatchScale,
                HatchLineStyle = dwgExObjects.HatchLineStyle,
                HatchLineScale = dwgExObjects.HatchLineScale,
                HatchLineWeight = dwgExObjects.HatchLineWeight,
                HatchAngle = dwgExObjects.HatchAngle,
                ObjectBorder = dwgExObjects.ObjectBorder
            };
        }
    }
}
