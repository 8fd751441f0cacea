// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureClassNotExistsException: a feature
// class named that the document does not have.
namespace Autodesk.Map.IM.Data
{
    public class FeatureClassNotExistsException : System.Exception
    {
        public FeatureClassNotExistsException(string featureClassName)
            : base($"The feature class {featureClassName} does not exist.")
        {
        }
    }
}
