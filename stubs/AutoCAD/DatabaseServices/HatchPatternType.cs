// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.HatchPatternType: where a hatch
// pattern comes from.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum HatchPatternType
    {
        UserDefined = 0,
        PreDefined = 1,
        CustomDefined = 2,
    }
}
