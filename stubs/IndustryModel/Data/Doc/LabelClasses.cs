// Stand-in for the Industry Model's label classes of a document: finds the class a label class labels.
namespace Autodesk.Map.IM.Data.Doc
{
    public class LabelClasses
    {
        /// <summary>The class whose labels the label class holds (FID_PARENT), or null.</summary>
        public FeatureClass GetParentFeatureClass(FeatureClass labelFeatureClass) => labelFeatureClass?.ReferencedClass("FID_PARENT");
    }
}
