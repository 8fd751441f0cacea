// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.UserControls.Utils.SettingsNameAttribute: the
// key under which a SaveRestoreSettings property is kept (the property's name when none is given).
using System;

namespace Autodesk.Map.IM.Forms.UserControls.Utils
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class SettingsNameAttribute : Attribute
    {
        public SettingsNameAttribute()
        {
        }

        public SettingsNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
