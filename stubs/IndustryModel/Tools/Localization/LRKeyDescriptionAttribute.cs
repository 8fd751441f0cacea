// Stand-in for the Industry Model's Autodesk.Map.IM.Tools.Localization.LRKeyDescriptionAttribute: the
// resource key of the text describing an enum value.
using System;

namespace Autodesk.Map.IM.Tools.Localization
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class LRKeyDescriptionAttribute : Attribute
    {
        public LRKeyDescriptionAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
