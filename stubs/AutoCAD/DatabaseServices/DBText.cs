// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.DBText: single-line text, justified on
// its position (measured like MText).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBText : Entity
    {
        public string TextString { get; set; } = string.Empty;

        public double Height { get; set; } = 2.5;

        public Point3d Position { get; set; }

        public AttachmentPoint Justify { get; set; } = AttachmentPoint.BottomLeft;

        public override Extents3d? Bounds =>
            new MText { Location = Position, Contents = TextString, TextHeight = Height, Attachment = Justify }.Bounds;
    }
}
