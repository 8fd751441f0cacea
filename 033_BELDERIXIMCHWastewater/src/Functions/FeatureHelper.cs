/*
 * Reads a double attribute from a feature, using -1 as the value for "not read" and reporting
 * success through the return value.
 */
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
    internal static class FeatureHelper
    {
        internal static bool GetDoubleValue(Feature feature, string attrName, out double value)
        {
            value = -1;

            try
            {
                if (!feature.Attributes[attrName].IsDBNull)
                    value = feature.Attributes[attrName].ValueDouble;
            }
            catch { }

            // Null, a conversion error or any other exception leaves -1, so a stored value of
            // exactly -1 also returns false.
            if (value != -1)
                return true;
            else
                return false;
        }
    }
}
