using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API.Data;

namespace BELDERIX.IM.Data.Transfer.Core.Extensions
{
    public static class FeatureExtensions
    {
        private const string FCLASSIDATTRBEGINNING = "F_CLASS_ID_";

        /// <summary>
        /// The content of a feature as text, for comparing the same feature in two models, whose
        /// FIDs and class IDs differ: every attribute but the FID, by name; a relation to a
        /// feature's FID as that feature's OID and an F_CLASS_ID_ attribute as the name of the
        /// class, both looked up in the connection.
        /// </summary>
        public static string CreateHashString(this Feature feature, TBConnection connection)
        {
            var references = connection.Relations.Where(item => string.Equals(item.ChildTableName, feature.FeatureClass.Name, StringComparison.OrdinalIgnoreCase)
                && string.Equals(item.ParentColumnName, "FID", StringComparison.OrdinalIgnoreCase)).ToList();
            var text = new StringBuilder();
            foreach (var attribute in feature.Attributes.Where(item => !string.Equals(item.Name, "FID", StringComparison.OrdinalIgnoreCase)).OrderBy(item => item.Name, StringComparer.OrdinalIgnoreCase))
            {
                string value = attribute.IsDBNull ? string.Empty : Convert.ToString(attribute.Value, CultureInfo.InvariantCulture);
                var reference = references.FirstOrDefault(item => string.Equals(item.ChildColumnName, attribute.Name, StringComparison.OrdinalIgnoreCase));
                if (reference != null && !attribute.IsDBNull)
                {
                    value = reference.ParentFeatureClass.GetFeature(attribute.ValueLong)?.GetOID() ?? value;
                }
                else if (attribute.Name.StartsWith(FCLASSIDATTRBEGINNING) && !attribute.IsDBNull && connection.FeatureClasses.TryGet(attribute.ValueLong, out FeatureClass featureClass))
                {
                    value = featureClass.Name;
                }
                text.Append(attribute.Name.ToUpperInvariant()).Append('=').Append(value).Append(';');
            }
            return text.ToString();
        }
    }
}
