// Stand-in for the Industry Model's Autodesk.Map.IM.Update.StructureUpdateException: a data model
// update that cannot go on.
namespace Autodesk.Map.IM.Update
{
    public class StructureUpdateException : System.Exception
    {
        public StructureUpdateException(string message)
            : base(message)
        {
        }
    }
}
