// Stand-in for the Industry Model's Autodesk.Map.IM.Utilities.UtilityPoint: a utility object whose
// geometry is a point (a node of the utility's lines).
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Utilities
{
    public class UtilityPoint : UtilityFeature
    {
        internal UtilityPoint(Feature attrFeature, Feature geomFeature)
            : base(attrFeature, geomFeature)
        {
        }
    }
}
