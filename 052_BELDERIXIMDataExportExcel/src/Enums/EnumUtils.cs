/*
 * Lets enum members be marked with DisplayAttribute and lists the values of the marked members.
 */
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.Data.Export.Excel.Enums
{
    /// <summary>
    /// An empty marker for enum fields; code checks only whether it is present.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DisplayAttribute : Attribute
    {
        public DisplayAttribute()
        {
        }
    }

    public static class EnumUtils
    {
        /// <summary>
        /// Lazily yields the value of each public static field, which for an enum means each
        /// member, that carries TAttribute directly (inherited attributes are not checked).
        /// Unmarked members are skipped. The dialog plug-in uses this to fill its combo lists.
        /// </summary>
        public static IEnumerable<TEnum> FilterEnumWithAttributeOf<TEnum, TAttribute>() where TEnum : struct where TAttribute : class
        {
            //Yield all enums with the given attribute in the enum
            foreach (var e in typeof(TEnum).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetField))
            {
                if (e.GetCustomAttributes(typeof(TAttribute), false).Length > 0) 
                    yield return (TEnum)e.GetValue(null);
            }

        }
    }
}
