/*
 * Holds the export configuration as a three-level tree: one ExportConvertRule owns a list of
 * LayerRule entries, and each LayerRule owns a list of FeatureClassRule entries with the drawing
 * styles for one feature class. The tree is plain data that ConvertRuleController fills from JSON
 * and writes back to JSON. Most style values are nullable, so a value left unset stays apart from
 * zero. FeatureClassRule turns its stored color indexes into AutoCAD Color objects and falls back
 * to index 0 when a value is missing.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.Colors;
using BELDERIX.IM.DWG.Export.Common.Properties;

namespace BELDERIX.IM.DWG.Export.Common.Config
{
    public sealed class ExportConvertRule
    {
        private string name;
        private string description;
        private string templatePath;
        private string configVersion;
        private string jsonVersion;
        private List<LayerRule> layerRules;

        public string Name { get => name; set => name = value; }
        public string Description { get => description; set => description = value; }
        public string TemplatePath { get => templatePath; set => templatePath = value; }
        public string ConfigVersion { get => configVersion; set => configVersion = value; }
        /// <summary>
        /// Public get but internal set: ConvertRuleController.WriteConfiguration stamps this from a
        /// resource string just before writing, and code outside the assembly cannot change it.
        /// </summary>
        public string JsonVersion { get => jsonVersion; internal set => jsonVersion = value; }
        /// <summary>
        /// The setter can replace the list; if it is set to null, AddLayerRule throws, because it
        /// adds straight to this list.
        /// </summary>
        public List<LayerRule> LayerRules { get => layerRules; set => layerRules = value; }

        public ExportConvertRule()
        {
            // Starts with an empty list, so AddLayerRule works on a newly built rule with no
            // further setup.
            LayerRules = new List<LayerRule>();
        }

        public void AddLayerRule(LayerRule layerRule)
        {
            LayerRules.Add(layerRule);
        }
    }

    /// <summary>
    /// One target layer: its name, description, optional sort order, color index and lock flag,
    /// plus the feature class rules drawn onto it.
    /// </summary>
    public sealed class LayerRule
    {
        private string layerName;
        private string layerDescription;
        private long? sortOrder;
        private short? layerColor;
        private bool? isLocked;
        private List<FeatureClassRule> featureClassRules;

        public string LayerName { get => layerName; set => layerName = value; }
        public string LayerDescription { get => layerDescription; set => layerDescription = value; }
        /// <summary>
        /// Nullable, so a value the configuration leaves out stays null instead of becoming 0 or
        /// false.
        /// </summary>
        public long? SortOrder { get => sortOrder; set => sortOrder = value; }
        public short? LayerColor { get => layerColor; set => layerColor = value; }
        public bool? IsLocked { get => isLocked; set => isLocked = value; }
        public List<FeatureClassRule> FeatureClassRules { get => featureClassRules; set => featureClassRules = value; }

        public LayerRule()
        {
            // Starts with an empty list for the same reason as ExportConvertRule, so
            // AddFeatureClassRule can be called at once.
            FeatureClassRules = new List<FeatureClassRule>();
        }

        public void AddFeatureClassRule(FeatureClassRule featureClassRule)
        {
            FeatureClassRules.Add(featureClassRule);
        }
    }

    /// <summary>
    /// Styling for one feature class, covering object, line, multiline and hatch settings, a where
    /// clause and a job state; every field starts as null.
    /// </summary>
    public sealed class FeatureClassRule
    {
        private string featureClassName;
        private long? sortOrder;
        private string objectStyle;
        private short? objectColor;
        private short? objectBgColor;
        private double? scale;
        private string lineStyle;
        private double? lineScale;
        private double? lineWeight;
        private double? mLineScale;
        private string hatchStyle;
        private short? hatchColor;
        private short? hatchBgColor;
        private double? hatchScale;
        private string hatchLineStyle;
        private double? hatchLineScale;
        private double? hatchLineWeight;
        private long? jobState;
        private string whereClause;
        private double? hatchAngle;
        private double? objectBorder;

        public string FeatureClassName { get => featureClassName; set => featureClassName = value; }
        public long? SortOrder { get => sortOrder; set => sortOrder = value; }
        public string ObjectStyle { get => objectStyle; set => objectStyle = value; }
        public short? ObjectColor { get => objectColor; set => objectColor = value; }
        public short? ObjectBgColor { get => objectBgColor; set => objectBgColor = value; }
        public double? Scale { get => scale; set => scale = value; }
        public string LineStyle { get => lineStyle; set => lineStyle = value; }
        public double? LineScale { get => lineScale; set => lineScale = value; }
        public double? LineWeight { get => lineWeight; set => lineWeight = value; }
        public double? MLineScale { get => mLineScale; set => mLineScale = value; }
        public string HatchStyle { get => hatchStyle; set => hatchStyle = value; }
        public short? HatchColor { get => hatchColor; set => hatchColor = value; }
        public short? HatchBgColor { get => hatchBgColor; set => hatchBgColor = value; }
        public double? HatchScale { get => hatchScale; set => hatchScale = value; }
        public string HatchLineStyle { get => hatchLineStyle; set => hatchLineStyle = value; }
        public double? HatchLineScale { get => hatchLineScale; set => hatchLineScale = value; }
        public double? HatchLineWeight { get => hatchLineWeight; set => hatchLineWeight = value; }
        public long? JobState { get => jobState; set => jobState = value; }
        public string WhereClause { get => whereClause; set => whereClause = value; }
        public double? HatchAngle { get => hatchAngle; set => hatchAngle = value; }
        public double? ObjectBorder { get => objectBorder; set => objectBorder = value; }

        public FeatureClassRule()
        {
        }

        /// <summary>
        /// True only when an object color index was set, so callers can tell a real color from the
        /// fallback that GetAcColor returns.
        /// </summary>
        public bool HasFeatureColorIndex
        {
            get
            {
                if (!objectColor.HasValue)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Builds a ByPen color from the object color index. If the index is null, .Value throws
        /// and the catch returns index 0 instead; any exception from FromColorIndex takes the same
        /// path. Example: ObjectColor = 3 gives index 3, and ObjectColor = null gives 0.
        /// </summary>
        public Color GetAcColor()
        {
            try
            {
                return Color.FromColorIndex(ColorMethod.ByPen, objectColor.Value);
            }
            catch
            {
                return Color.FromColorIndex(ColorMethod.ByPen, 0);
            }
        }

        /// <summary>
        /// Follows the same pattern as GetAcColor for the background index, with the same fallback
        /// to 0.
        /// </summary>
        public Color GetAcBgColor()
        {
            try
            {
                return Color.FromColorIndex(ColorMethod.ByPen, objectBgColor.Value);
            }
            catch
            {
                return Color.FromColorIndex(ColorMethod.ByPen, 0);
            }
        }

        /// <summary>
        /// Follows the same pattern for the hatch color index.
        /// </summary>
        public Color GetAcHatchColor()
        {
            try
            {
                return Color.FromColorIndex(ColorMethod.ByPen, hatchColor.Value);
            }
            catch
            {
                return Color.FromColorIndex(ColorMethod.ByPen, 0);
            }
        }

        /// <summary>
        /// Follows the same pattern for the hatch background index.
        /// </summary>
        public Color GetAcHatchBgColor()
        {
            try
            {
                return Color.FromColorIndex(ColorMethod.ByPen, hatchBgColor.Value);
            }
            catch
            {
                return Color.FromColorIndex(ColorMethod.ByPen, 0);
            }
        }
    }
}
