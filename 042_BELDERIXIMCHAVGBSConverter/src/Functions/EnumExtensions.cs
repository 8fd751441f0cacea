using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.AVGBS.Converter.Functions
{
    /// <summary>
    /// Class EnumExtensions
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <param name="enumValue">The enum value.</param>
        /// <returns>System.String.</returns>
        public static string GetDescription(this Enum enumValue)
        {
            // Every enum member used here must carry a DescriptionAttribute, otherwise this throws
            // NullReferenceException. A value without a named member makes First() throw
            // InvalidOperationException.
            return enumValue.GetType().GetMember(enumValue.ToString()).First().GetCustomAttribute<DescriptionAttribute>().Description;
        }
    }
}
