// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput.PromptCornerOptions: the prompt for the
// other corner of a box whose first corner is BasePoint.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptCornerOptions : PromptOptions
    {
        public PromptCornerOptions(string message, Point3d basePoint)
            : base(message)
        {
            BasePoint = basePoint;
        }

        public Point3d BasePoint { get; set; }
    }
}
