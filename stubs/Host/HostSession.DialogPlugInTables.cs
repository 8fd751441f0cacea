// The host attaches a dialog plug-in class that names its table ([DialogPlugIn(table, "priority;class")])
// to that table's form only; the other plug-in classes go to every form.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>The dialog plug-in classes of the loaded assemblies that the host attaches to the form.</summary>
        private IEnumerable<Type> DialogPlugInTypes(Dialog dialog) =>
            assemblies.SelectMany(Types).Where(t => typeof(DialogPlugIn).IsAssignableFrom(t) && !t.IsAbstract && BelongsToForm(t, dialog));

        /// <summary>Whether the host attaches a plug-in of the type to the form.</summary>
        private static bool BelongsToForm(Type plugInType, Dialog dialog)
        {
            var table = plugInType.GetCustomAttribute<DialogPlugInAttribute>()?.TableName;
            return table == null || string.Equals(table, dialog.FeatureClass.Name, StringComparison.OrdinalIgnoreCase);
        }
    }
}
