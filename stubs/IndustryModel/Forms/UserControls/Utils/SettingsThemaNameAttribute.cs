// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.UserControls.Utils.SettingsThemaNameAttribute:
// the settings theme under which a SaveRestoreSettings class keeps its values.
using System;

namespace Autodesk.Map.IM.Forms.UserControls.Utils
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SettingsThemaNameAttribute : Attribute
    {
        public SettingsThemaNameAttribute(string thema)
        {
            Thema = thema;
        }

        public string Thema { get; }
    }
}
