// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput.PromptPointResult: the answer to a point
// prompt.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, Point3d value)
            : base(status)
        {
            Value = value;
        }

        public Point3d Value { get; }
    }
}
