// Stand-in for AutoCAD's Autodesk.AutoCAD.Colors.ColorMethod: how a colour is given.
namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod
    {
        ByPen,
        ByAci,
        ByBlock,
        ByLayer,
        ByColor,
        None,
    }
}
