// Stand-in for the Industry Model's Autodesk.Map.IM.CommandRegistry.API.TBCommandAttribute: a command
// of the host's command map, with its name, caption, flags, group and action.
using System;

namespace Autodesk.Map.IM.CommandRegistry.API
{
    public class TBCommandAttribute : System.Attribute
    {
        public TBCommandAttribute(string name, string caption, TBCommandFlags flags, string group)
        {
            Name = name;
            Caption = caption;
            Flags = flags;
            Group = group;
        }

        public string Name { get; }

        public string Caption { get; }

        public TBCommandFlags Flags { get; }

        public string Group { get; }

        public CommandExecute CommandExecute { get; set; }
    }
}
