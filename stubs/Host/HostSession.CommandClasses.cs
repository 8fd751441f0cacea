// The host looks for commands as AutoCAD's NETLOAD does: in the classes an assembly names with
// [assembly: CommandClass], or, where it names none, in all its classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.Runtime;

namespace Belderix.Host
{
    public partial class HostSession
    {
        private static IEnumerable<Type> CommandTypes(Assembly assembly)
        {
            var named = assembly.GetCustomAttributes<CommandClassAttribute>().Select(a => a.Type).ToList();
            return named.Count > 0 ? named : Types(assembly);
        }
    }
}
