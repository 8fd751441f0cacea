// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.MlineStyle: a multiline style, its end
// angles and its parallel lines (elements).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class MlineStyle : DBObject
    {
        public string Name { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        public MlineStyleElementCollection Elements { get; } = new MlineStyleElementCollection();
    }
}
