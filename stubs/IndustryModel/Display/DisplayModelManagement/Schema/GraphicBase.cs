// Stand-in for the symbol definition schema's GraphicBase: what every graphic of a symbol (Text, ...)
// is.
namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public abstract class GraphicBase
    {
    }
}
