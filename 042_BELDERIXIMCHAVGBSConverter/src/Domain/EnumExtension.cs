/*
 * Turns an enum value into the text XML serialization writes for it: the XmlEnumAttribute name if
 * the member has one, otherwise the member name, and null for non-enum types or values with no
 * named member.
 */
namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    using System;
    using System.Linq;
    using System.Xml.Serialization;

    public static class EnumExtension
    {
        public static string GetXmlEnumAttributeValueFromEnum<TEnum>(this TEnum value) where TEnum : struct, IConvertible
        {
            var type = typeof(TEnum);
            
            // The struct and IConvertible constraint still admits types such as int, so the enum
            // check has to happen at runtime.
            if (!type.IsEnum)
            {
                return null;
            }

            // A value with no single named member, such as an undefined number (ToString gives
            // "7"), finds no member and falls through to null.
            var memInfo = type.GetMember(value.ToString()).FirstOrDefault();

            if (memInfo == null)
            {
                return null;
            }

            var attribute = memInfo.GetCustomAttributes(false).OfType<XmlEnumAttribute>().FirstOrDefault();

            if (attribute == null)
            {
                return memInfo.Name.ToString();
            }

            return attribute.Name;
        }
    }
}
