// Stand-in for the symbol definition schema's Text: a text graphic of a symbol.
namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class Text : GraphicBase
    {
    }
}
