using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.Data.Transfer.Core.Extensions
{
    public static class FeatureExtensions
    {
        private const string FCLASSIDATTRBEGINNING = "F_CLASS_ID_";

        /// <summary>
        /// The content of a feature as text, for comparing the same feature in two models: every
        /// attribute but the FID, by name, and the F_CLASS_ID_ attributes as the name of the class
        /// they point at in the connection, because class IDs differ from model to model.
        /// </summary>
        public static string CreateHashString(this Feature feature, TBConnection connection)
        {
            var text = new StringBuilder();
            foreach (var attribute in feature.Attributes.Where(item => !string.Equals(item.Name, "FID", StringComparison.OrdinalIgnoreCase)).OrderBy(item => item.Name, StringComparer.OrdinalIgnoreCase))
            {
                string value = attribute.IsDBNull ? string.Empty : Convert.ToString(attribute.Value, CultureInfo.InvariantCulture);
                if (attribute.Name.StartsWith(FCLASSIDATTRBEGINNING) && !attribute.IsDBNull && connection.FeatureClasses.TryGet(attribute.ValueLong, out FeatureClass featureClass))
                {
                    value = featureClass.Name;
                }
                text.Append(attribute.Name.ToUpperInvariant()).Append('=').Append(value).Append(';');
            }
            return text.ToString();
        }
    }
}
