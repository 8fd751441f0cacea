// Stand-in for the Industry Model's PerimeterType: which perimeter of a job.
namespace Autodesk.Map.IM.Data.Jobs3
{
    public enum PerimeterType
    {
        Exterior = 1,
        AnyInteract = 0,
    }
}
