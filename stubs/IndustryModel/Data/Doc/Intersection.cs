// Stand-in for the Industry Model's intersection definition of a document: its name and id.
namespace Autodesk.Map.IM.Data.Doc
{
    public class Intersection : Data.Intersection
    {
        public Intersection(long id, string name)
            : base(id, name)
        {
        }
    }
}
