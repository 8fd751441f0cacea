// Stand-in for the Industry Model's Autodesk.Map.IM.Utilities.JobScheduler namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Utilities.JobScheduler
{
    internal static class NamespaceMarker
    {
    }
}
