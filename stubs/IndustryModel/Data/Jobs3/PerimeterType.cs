// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Jobs3.PerimeterType: the kinds of job
// perimeters (the PERIMETER_TYPE column of TB_JOB_PERIMETER).
namespace Autodesk.Map.IM.Data.Jobs3
{
    public enum PerimeterType
    {
        Calculation = 1,
        Right = 2,
        Exterior = 3,
        AnyInteract = 4,
        SelectArea = 5,
        InputPerimeter = 6,
        DEFAULT = Calculation,
    }
}
