// Stand-in for the Industry Model's Autodesk.Map.IM.Data.UnitSupport.MeasuringUnits: the units by the
// kind of quantity they measure.
namespace Autodesk.Map.IM.Data.UnitSupport
{
    public static class MeasuringUnits
    {
        /// <summary>The angle in gon (grad, 400 to the circle).</summary>
        public const MeasuringUnit AngularGon = MeasuringUnit.Grad;
    }
}
