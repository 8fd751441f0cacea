using Autodesk.Map.IM.Data;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    /// <summary>
    /// Provides a collection of all utility services used in the module (mapped to real feature class names of the datamodel).
    /// </summary>
    public static class ElectricUtilityClasses
    {
        /// <summary>
        /// Gets the electric point utility feature class names.
        /// </summary>
        /// <returns>An IEnumerable&lt;String&gt; of the electric point utility feature class names.</returns>
        public static IEnumerable<string> GetElectricPointUtilityFeatureClassNames()
        {
            // Each method returns a fresh array, so callers can change the result without
            // affecting later calls.
            return new string[]
            {
                "EL_POINT"
            };
        }

        /// <summary>
        /// Gets the electric structure point utility feature class names.
        /// </summary>
        /// <returns>An IEnumerable&lt;String&gt; of the electric structure point utility feature class names.</returns>
        public static IEnumerable<string> GetElectricStructurePointUtilityFeatureClassNames()
        {
            return new string[]
            {
                "EL_STR_POINT"
            };
        }

        /// <summary>
        /// Gets the electric line utility feature class names.
        /// </summary>
        /// <returns>An IEnumerable&lt;String&gt; of the electric line utility feature class names.</returns>
        public static IEnumerable<string> GetElectricLineUtilityFeatureClassNames()
        {
            return new string[]
            {
                "EL_LINE"
            };
        }
        
        /// <summary>
        /// Gets the electric structure line utility feature class names.
        /// </summary>
        /// <returns>An IEnumerable&lt;String&gt; of the electric structure line utility feature class names.</returns>
        public static IEnumerable<string> GetElectricStructureLineUtilityFeatureClassNames()
        {
            return new string[]
            {
                "EL_STR_LINE"
            };
        }
    }
}
