// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.LayerTable: the drawing's table of LayerTableRecords.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class LayerTable : SymbolTable
    {
    }
}
