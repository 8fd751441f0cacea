// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.RegAppTableRecord: a registered
// application name.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class RegAppTableRecord : SymbolTableRecord
    {
    }
}
