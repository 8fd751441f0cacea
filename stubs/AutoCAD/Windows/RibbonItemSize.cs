// Stand-in for Autodesk.Windows.RibbonItemSize: how large a ribbon item is drawn.
namespace Autodesk.Windows
{
    public enum RibbonItemSize
    {
        Standard,
        Large,
    }
}
