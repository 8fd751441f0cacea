// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.DwgVersion: the file version a drawing is
// saved in; the stand-in has one format.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum DwgVersion
    {
        Current,
    }
}
