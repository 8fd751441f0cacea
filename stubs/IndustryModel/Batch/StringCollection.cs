// Stand-in for the Industry Model's Autodesk.Map.IM.Batch.StringCollection: a list parameter of a batch job.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Batch
{

    public class StringCollection : List<string>
    {
    }
}
