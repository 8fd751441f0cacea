// Stand-in for the Industry Model's Autodesk.Map.IM.Tools.Localization.LRDescriptionAttribute: the
// localised description of an enum value.
using System;

namespace Autodesk.Map.IM.Tools.Localization
{
    [AttributeUsage(AttributeTargets.All)]
    public class LRDescriptionAttribute : Attribute
    {
        public LRDescriptionAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; }
    }
}
