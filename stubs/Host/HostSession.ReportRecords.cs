// The report engine of the host for a report bound to a record: the report plug-in's method runs with
// the record of one feature as its parent record, and the table it gives is printed row by row.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Map.IM.Forms.Report.PlugIn;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>REPORTRECORD CLASS FID PLUGIN METHOD: calls the method with the feature as the parent record and prints what it gives.</summary>
        [HostAction("REPORTRECORD")]
        public object CallReportPlugInForRecord(IList<string> words)
        {
            var plugIn = (Scripting)System.Activator.CreateInstance(LoadedType<Scripting>(words[2]));
            plugIn.Document = Document;
            plugIn.ParentRecord = new ReportRecord(Document.Connection.FeatureClasses[words[0]].GetFeature(long.Parse(words[1])));
            var value = plugIn.GetType().GetMethod(words[3], System.Type.EmptyTypes).Invoke(plugIn, null);
            output.WriteLine($"{words[3]} = {value}");
            if (value is DataTable table)
            {
                output.WriteLine("  " + string.Join(" | ", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in table.Rows)
                {
                    output.WriteLine("  " + string.Join(" | ", row.ItemArray.Select(v => System.Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture))));
                }
            }
            return value;
        }
    }
}
