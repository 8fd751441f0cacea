// Stand-in for the Industry Model's Autodesk.Map.IM.Tools.Localization.EnumLocalize: the text of an
// enum value (its Description attribute, else its name).
using System.ComponentModel;
using System.Reflection;

namespace Autodesk.Map.IM.Tools.Localization
{
    public static class EnumLocalize
    {
        public static string GetEnumDescription(this System.Enum value) =>
            value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
    }
}
