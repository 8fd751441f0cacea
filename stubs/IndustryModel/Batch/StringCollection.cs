// Stand-in for the Industry Model's Autodesk.Map.IM.Batch.StringCollection: a batch parameter holding
// several texts.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Batch
{
    public class StringCollection : List<string>
    {
    }
}
