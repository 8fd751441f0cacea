/*
 * Builds a readable key for a feature. The key joins two "name:value" parts with a hyphen for
 * three locality classes and falls back to the FID for any other class.
 */
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.LandCH.Import.Locality.Extensions
{
    internal static class ImportFeatureExtensions
    {
        internal static string LocalityImportIdentifier(this Feature feature)
        {

            switch (feature.FeatureClass.Name)
            {
                case "LM_LO_LOCALITY_GROUP":
                    return GetAttributeString(feature, "TEXT") + "-" + GetAttributeString(feature, "ID_LANGUAGE");
                case "LM_LO_LOCALITY_NAME":
                    return GetAttributeString(feature, "TEXT") + "-" + GetAttributeString(feature, "ID_LANGUAGE");
                case "LM_LO_NPA6":
                    return GetAttributeString(feature, "NPA") + "-" + GetAttributeString(feature, "ADDITIONAL_NUMBER");
                default:
                    return "FID:" + feature.FID.ToString();
            }
        }

        private static string GetAttributeString(Feature feature, string attributeName)
        {
            // A missing attribute still contributes its name, with an empty value. For example, a
            // feature with NPA 1234 and ADDITIONAL_NUMBER 0 gives "NPA:1234-ADDITIONAL_NUMBER:0".
            return attributeName + ":" + (feature.Attributes[attributeName]?.ValueString ?? string.Empty);
        }
    }
}
