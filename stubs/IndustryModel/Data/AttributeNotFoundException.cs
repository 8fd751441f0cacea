// Stand-in for the Industry Model's Autodesk.Map.IM.Data.AttributeNotFoundException: an attribute a
// feature class lacks.
namespace Autodesk.Map.IM.Data
{
    public class AttributeNotFoundException : System.Exception
    {
        public AttributeNotFoundException(string attributeName, string featureClassName)
            : base($"The attribute {attributeName} does not exist in {featureClassName}.")
        {
        }
    }
}
