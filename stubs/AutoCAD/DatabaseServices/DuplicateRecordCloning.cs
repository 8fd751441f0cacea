// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.DuplicateRecordCloning: what a clone does
// with a record whose name the target table already holds.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum DuplicateRecordCloning
    {
        NotApplicable = 0,
        Ignore = 1,
        Replace = 2,
    }
}
