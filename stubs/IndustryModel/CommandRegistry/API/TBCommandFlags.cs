// Stand-in for the Industry Model's Autodesk.Map.IM.CommandRegistry.API.TBCommandFlags: when a
// command may run.
namespace Autodesk.Map.IM.CommandRegistry.API
{
    public enum TBCommandFlags
    {
        AlwaysEnabled,
    }
}
