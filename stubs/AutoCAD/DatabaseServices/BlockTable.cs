// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.BlockTable: the drawing's table of BlockTableRecords.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class BlockTable : SymbolTable
    {
    }
}
