/*
 * Reflection helpers that read text from attributes on enum members. GetDescription returns a
 * member's DescriptionAttribute text. GetXmlEnumAttributeValueFromEnum returns a member's XmlEnum
 * name and falls back to the plain member name.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace BELDERIX.IM.Data.Export.Excel.Enums
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Finds the member whose name equals the value's ToString result and returns the text of
        /// its DescriptionAttribute.
        /// </summary>
        public static string GetDescription(this Enum enumValue)
        {
            return enumValue.GetType().GetMember(enumValue.ToString()).First()
            .GetCustomAttribute<System.ComponentModel.DescriptionAttribute>().Description;
        }

        /// <summary>
        /// The constraint allows any struct that implements IConvertible, e.g. int, so the IsEnum
        /// check returns null for types that are not enums. Null is also returned when no member
        /// has the value's name, e.g. an undefined numeric value whose ToString is just digits.
        /// </summary>
        public static string GetXmlEnumAttributeValueFromEnum<TEnum>(this TEnum value) where TEnum : struct, IConvertible
        {
            Type type = typeof(TEnum);
            if (!type.IsEnum)
            {
                return null;
            }
            var memberInfos = type.GetMember(value.ToString());
            var enumValueMemberInfo = memberInfos.FirstOrDefault();
            if (enumValueMemberInfo == null)
            {
                return null;
            }
            var valueAttributes = enumValueMemberInfo.GetCustomAttributes(false);
            var xmlEnumAtribute = valueAttributes.OfType<XmlEnumAttribute>().FirstOrDefault();
            if (xmlEnumAtribute == null)
            {
                return enumValueMemberInfo.Name.ToString();
            }
            return xmlEnumAtribute.Name;
        }
    }
}
