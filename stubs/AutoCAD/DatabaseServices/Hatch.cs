// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.Hatch: a filled or patterned area.
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Hatch : Entity
    {
        public HatchPatternType PatternType { get; private set; } = HatchPatternType.PreDefined;

        public string PatternName { get; private set; } = "SOLID";

        public double PatternScale { get; set; } = 1.0;

        /// <summary>The angle in radians.</summary>
        public double PatternAngle { get; set; }

        public Color BackgroundColor { get; set; }

        public void SetHatchPattern(HatchPatternType patternType, string patternName)
        {
            PatternType = patternType;
            PatternName = patternName;
        }
    }
}
