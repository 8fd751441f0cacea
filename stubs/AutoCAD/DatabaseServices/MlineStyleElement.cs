// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.MlineStyleElement: one line of a
// multiline style, at an offset from the path.
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class MlineStyleElement
    {
        public MlineStyleElement(double offset, Color color, ObjectId linetype)
        {
            Offset = offset;
            Color = color;
            LinetypeId = linetype;
        }

        public double Offset { get; }

        public Color Color { get; }

        public ObjectId LinetypeId { get; }
    }
}
