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

        /// <summary>Each value of the enum with its text: the resource its LRKeyDescription names, else its name.</summary>
        public static System.Collections.Generic.IList<System.Collections.Generic.KeyValuePair<T, string>> GetList<T>(System.Resources.ResourceManager resources)
        {
            var list = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<T, string>>();
            foreach (T value in System.Enum.GetValues(typeof(T)))
            {
                var key = typeof(T).GetField(value.ToString()).GetCustomAttribute<LRKeyDescriptionAttribute>()?.Key;
                list.Add(new System.Collections.Generic.KeyValuePair<T, string>(value, (key == null ? null : resources.GetString(key)) ?? value.ToString()));
            }
            return list;
        }
    }
}
