// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Jobs3.PerimeterType: the kinds of a job's perimeter.
namespace Autodesk.Map.IM.Data.Jobs3
{
    public enum PerimeterType
    {
        SelectArea,
        EditArea
    }
}
