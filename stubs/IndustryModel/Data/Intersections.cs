// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Intersections: the intersections of a
// document (TBConnection.Intersections, its IntersectionList).
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data
{
    public class Intersections : List<Doc.Intersection>
    {
    }
}
