// Stand-in for the Industry Model's rule definitions of a document (TBConnection.RuleDefs): the
// feature rule methods of the loaded plug-in classes.
using System;
using System.Linq;
using System.Reflection;

namespace Autodesk.Map.IM.Data
{
    public class RuleDefCollection
    {
        /// <summary>The rule of that name in the plug-in class of that module, or null.</summary>
        public RuleDef this[string RuleName, string modulename, string classname]
        {
            get
            {
                var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetModules()).Where(m => m.Name == modulename)
                    .Select(m => m.Assembly.GetType(classname)).FirstOrDefault(t => t != null);
                return type?.GetMethods(BindingFlags.Public | BindingFlags.Instance).Select(m => RuleDef.Of(m, type)).FirstOrDefault(r => r.Name == RuleName);
            }
        }
    }
}
