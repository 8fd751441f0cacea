// Stand-in for the Industry Model's map document settings: how temporary outlines are drawn.
namespace Autodesk.Map.IM.Map
{
    public class DocumentSettings
    {
        public short ERPerimeterColorIndex { get; set; } = 1;

        public string ERPerimeterPatternName { get; set; } = "SOLID";

        public double ERPerimeterPatternSpace { get; set; } = 1;
    }
}
