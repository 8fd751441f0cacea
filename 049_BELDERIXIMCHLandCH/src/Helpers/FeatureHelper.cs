using Autodesk.Map.IM.Data;
using System.Linq;

namespace BELDERIX.IM.CH.LandCH.Helpers
{
    /// <summary>
    /// Navigates parent/child links between feature classes through a foreign key attribute that
    /// holds the parent FID.
    /// </summary>
    internal class FeatureHelper
    {
        /// <summary>
        /// Gets the child feature while using fids from parent feature class
        /// </summary>
        /// <param name="childFeatureClassName">Name of the child feature.</param>
        /// <param name="parentFidAttributName">Name of the parent fid attribute.</param>
        /// <param name="parentFeature">The parent feature.</param>
        /// <returns>null or child feature</returns>
        internal static Feature GetChildFeature(string childFeatureClassName, string parentFidAttributName, Feature parentFeature)
        {
            if (parentFeature == null)
            {
                return null;
            }

            // The filter is built as "<attribute> = <fid>", so the attribute name must be a valid
            // column of the child class.
            var childFeatures = parentFeature.FeatureClass.Connection.FeatureClasses[childFeatureClassName].GetFeatures(string.Format("{0} = {1}", parentFidAttributName, parentFeature.FID));
            // Returns null both when no child exists and when more than one does; only a unique
            // child is returned.
            if (childFeatures == null || childFeatures.Count() != 1)
            {
                return null;
            }

            return childFeatures.FirstOrDefault();
        }

        /// <summary>
        /// Gets the parent feature while using the parent fid attribute of the child feature
        /// </summary>
        /// <param name="parentFeatureClassName">Name of the parent feature class.</param>
        /// <param name="parentFidAttributName">Name of the parent fid attribute.</param>
        /// <param name="childFeature">The child feature.</param>
        /// <returns>null or parent feature</returns>
        internal static Feature GetParentFeature(string parentFeatureClassName, string parentFidAttributName, Feature childFeature)
        {
            if (childFeature == null)
            {
                return null;
            }

            // A child with no parent key yields null instead of reading a null value.
            if (childFeature.Attributes[parentFidAttributName].IsDBNull)
            {
                return null;
            }

            long parentFid = childFeature.Attributes[parentFidAttributName].ValueLong;

            // The parent is looked up directly by its FID in the named parent class.
            return childFeature.FeatureClass.Connection.FeatureClasses[parentFeatureClassName].GetFeature(parentFid);
        }
    }
}
