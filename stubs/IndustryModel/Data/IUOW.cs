// Stand-in for the Industry Model's Autodesk.Map.IM.Data.IUOW: a unit of work, the features created
// in it before they are written together. The stand-in host writes each feature on its own, so no
// connection it hands out is one.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data
{
    public interface IUOW
    {
        IEnumerable<Feature> Created { get; }
    }
}
