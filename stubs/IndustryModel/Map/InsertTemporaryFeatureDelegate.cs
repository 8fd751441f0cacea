// Stand-in for the Industry Model's callback of a digitize that decides whether a digitized feature
// stays temporary (true: it is handed back, not inserted).
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Map
{
    public delegate bool InsertTemporaryFeatureDelegate(ref Feature feature, bool target);
}
