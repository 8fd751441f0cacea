// Stand-in for AutoCAD's Autodesk.AutoCAD.Runtime.CommandMethodAttribute: marks a method as a
// command; the host program registers it under GlobalName.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }
        public CommandMethodAttribute(string globalName, CommandFlags flags) : this(globalName) { Flags = flags; }
        public CommandMethodAttribute(string groupName, string globalName, CommandFlags flags) : this(globalName) { GroupName = groupName; Flags = flags; }
        public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags) : this(groupName, globalName, flags) { LocalizedNameId = localizedNameId; }

        public string GlobalName { get; }
        public string GroupName { get; }
        public string LocalizedNameId { get; }
        public CommandFlags Flags { get; }
    }
}
