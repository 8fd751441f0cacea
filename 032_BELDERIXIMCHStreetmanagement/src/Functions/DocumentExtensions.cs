/*
 * Prompts the user to pick a feature on the map and returns it only when its feature class name
 * matches the requested one. A cancelled pick, a null feature, a null class name, a mismatch or
 * any exception all yield null.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.CH.Streetmanagement.Functions
{
    public static class DocumentExtensions
    {
        public static Feature? SelectFromMap(this Document document, string featureClass)
        {
            try
            {
                if (!document.Map.ChooseFeature(Properties.Resources.SelectInMap,
                out Feature feature, out FeatureClass foundFeatureClass, out int index, out int recordCount)
                || feature == null
                || featureClass == null)
                {
                    return null;
                }

                // string.Equals is ordinal and case-sensitive, so the class name must match
                // exactly.
                if (foundFeatureClass.Name.Equals(featureClass))
                {
                    return feature;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                return null;
            }
        }
    }
}
