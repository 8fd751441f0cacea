// Stand-in for the Industry Model's Autodesk.Map.IM.Data.MetaData.FieldMustBeUniqueException: a value that must be unique exists already.
namespace Autodesk.Map.IM.Data.MetaData
{
    public class FieldMustBeUniqueException : System.Exception
    {
        public FieldMustBeUniqueException(string message)
            : base(message)
        {
        }
    }
}
