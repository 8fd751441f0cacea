// Stand-in for AutoCAD's Autodesk.AutoCAD.Runtime.CommandClassAttribute: names a class of the assembly
// that holds commands; once an assembly names any, the host looks for commands in those classes only.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class CommandClassAttribute : Attribute
    {
        public CommandClassAttribute(Type type) { Type = type; }

        public Type Type { get; }
    }
}
