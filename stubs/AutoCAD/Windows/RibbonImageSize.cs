// Stand-in for Autodesk.Windows.RibbonImageSize: the size of the images in a ribbon list.
namespace Autodesk.Windows
{
    public enum RibbonImageSize
    {
        Standard,
        Large,
    }
}
