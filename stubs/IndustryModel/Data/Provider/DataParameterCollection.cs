// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Provider.DataParameterCollection: the
// parameters of a command.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data.Provider
{
    public class DataParameterCollection : List<DataParameter>
    {
    }
}
