/*
 * Formats feature attributes for display, joining the DESIGNATION value and the FID as
 * "designation (fid)" text and turning missing attributes into empty strings.
 */
using Autodesk.Map.IM.Data;
using System.Globalization;
namespace BELDERIX.IM.API.Functions
{
    public static class AttributesExtensions
    {
        /// <summary>
        /// Returns the designation followed by the FID in brackets, empty string if the attributes are null
        /// </summary>
        public static string ToDesignationWithFidFormat(this Attributes attributes)
        {
            if (attributes == null) return string.Empty;

            Autodesk.Map.IM.Data.Attribute fidAttribute = attributes["FID"];
            return ToFidFormattedString(attributes["DESIGNATION"], fidAttribute);
        }

        private static string ToFidFormattedString(Autodesk.Map.IM.Data.Attribute valueAttribute, Autodesk.Map.IM.Data.Attribute fidAttribute)
        {
            // InvariantCulture keeps the FID free of culture-specific formatting; a missing
            // DESIGNATION gives " (42)" and a missing FID gives "name ()".
            return string.Format(CultureInfo.InvariantCulture, "{0} ({1})", valueAttribute == null ? string.Empty : valueAttribute.ValueString,
                fidAttribute == null ? string.Empty : fidAttribute.Value);
        }

        public static string ValueStringOrEmpty(this Autodesk.Map.IM.Data.Attribute attribute)
        {
            // Both a null attribute and a null ValueString give an empty string.
            return attribute?.ValueString ?? string.Empty;
        }
    }
}
