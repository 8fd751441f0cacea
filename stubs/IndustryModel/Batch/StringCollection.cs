// Stand-in for the Industry Model's Autodesk.Map.IM.Batch.StringCollection: a list of texts a batch
// job is given as one parameter.
namespace Autodesk.Map.IM.Batch
{
    public class StringCollection : System.Collections.Specialized.StringCollection
    {
    }
}
