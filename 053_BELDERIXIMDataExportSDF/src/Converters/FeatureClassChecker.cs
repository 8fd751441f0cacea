using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.Data.Export.SDF.Converters
{
    internal static class FeatureClassChecker
    {
        /// <summary>
        /// Check if feature class type is supported
        /// This spatial data file export supports nearly all feature classes, only annotation and unknow are not supported
        /// </summary>
        /// <param name="featureClassType">feature class type to check</param>
        public static bool IsTypeSupported(FeatureClassType featureClassType)
        {
            switch (featureClassType)
            {
                case FeatureClassType.Annotation:
                case FeatureClassType.Unknown:
                    return false;
                default:
                    return true;
            }
        }
    }
}
