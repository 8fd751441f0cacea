// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.SymbolTableRecord: a named record of a
// symbol table.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get; set; } = string.Empty;
    }
}
