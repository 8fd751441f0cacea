// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.TextStyleTable: the drawing's table of TextStyleTableRecords.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class TextStyleTable : SymbolTable
    {
    }
}
