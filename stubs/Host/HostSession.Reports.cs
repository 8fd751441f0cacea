// The report engine of the host: a report's expression calls a public method of a report plug-in
// of a loaded part, which gets the open document.
using System.Collections.Generic;
using Autodesk.Map.IM.Forms.Report.PlugIn;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>REPORT PLUGIN METHOD: calls the method of the report plug-in and prints what it gives.</summary>
        [HostAction("REPORT")]
        public object CallReportPlugIn(IList<string> words)
        {
            var plugIn = (Scripting)System.Activator.CreateInstance(LoadedType<Scripting>(words[0]));
            plugIn.Document = Document;
            var value = plugIn.GetType().GetMethod(words[1], System.Type.EmptyTypes).Invoke(plugIn, null);
            output.WriteLine($"{words[1]} = {value}");
            return value;
        }
    }
}
