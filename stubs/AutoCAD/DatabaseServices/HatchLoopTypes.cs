// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.HatchLoopTypes: the kind of a hatch loop.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum HatchLoopTypes
    {
        Default = 0,
        External = 1,
        Polyline = 2,
        Derived = 4,
        Textbox = 8,
        Outermost = 16,
    }
}
