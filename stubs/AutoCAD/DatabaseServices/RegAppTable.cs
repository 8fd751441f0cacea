// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.RegAppTable: the drawing's table of RegAppTableRecords.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class RegAppTable : SymbolTable
    {
    }
}
