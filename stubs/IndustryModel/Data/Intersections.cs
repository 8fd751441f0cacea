// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Intersections: the intersection
// definitions of a document (TBConnection.Intersections), kept in memory.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data
{
    public class Intersections : List<Doc.Intersection>
    {
    }
}
