// Stand-in for the Industry Model's Autodesk.Map.IM.DBMaintenance.Status: the kind of a message of a
// database check.
namespace Autodesk.Map.IM.DBMaintenance
{
    public enum Status
    {
        Information,
        Warning,
        Error,
        Cancel,
        Failed,
        Done,
    }
}
