// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.TextStyleTableRecord: a text style and
// its font.
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class TextStyleTableRecord : SymbolTableRecord
    {
        public FontDescriptor Font { get; set; } = new FontDescriptor(string.Empty, false, false, 0, 0);

        public string FileName { get; set; } = string.Empty;
    }
}
