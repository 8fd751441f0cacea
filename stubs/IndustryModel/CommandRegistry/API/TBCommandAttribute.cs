// Stand-in for the Industry Model's Autodesk.Map.IM.CommandRegistry.API.TBCommandAttribute: a command
// for the host's command map, with the method it runs.
using System;

namespace Autodesk.Map.IM.CommandRegistry.API
{
    public class TBCommandAttribute : Attribute
    {
        public TBCommandAttribute(string globalName, string localName, TBCommandFlags flags, string groupId)
        {
            GlobalName = globalName;
            LocalName = localName;
            Flags = flags;
            GroupId = groupId;
        }

        public string GlobalName { get; }

        public string LocalName { get; }

        public TBCommandFlags Flags { get; }

        public string GroupId { get; }

        public Action<object[]> CommandExecute { get; set; }
    }
}
