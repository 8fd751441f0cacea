// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.LinetypeTable: the drawing's table of LinetypeTableRecords.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class LinetypeTable : SymbolTable
    {
    }
}
