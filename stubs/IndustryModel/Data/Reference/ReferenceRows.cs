// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Reference.ReferenceRows: the type of
// TBConnection.ReferenceRows, under the name the parts give it (the collection is ReferenceRowCollection).
namespace Autodesk.Map.IM.Data.Reference
{
    public class ReferenceRows : ReferenceRowCollection
    {
    }
}
