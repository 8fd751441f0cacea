// Stand-in for the Industry Model's LabelDefNotExistsException: a feature class has no label definition of that id.
namespace Autodesk.Map.IM.Data
{
    public class LabelDefNotExistsException : System.Exception
    {
        public LabelDefNotExistsException(long labelDefId, string featureClassName)
            : base($"The feature class {featureClassName} has no label definition {labelDefId}.")
        {
        }
    }
}
