// Stand-in for the record a report is bound to (a report plug-in's ParentRecord): the values of one feature.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Forms.Report.PlugIn
{
    public class ReportRecord
    {
        public ReportRecord(Feature feature)
        {
            Feature = feature;
        }

        public Feature Feature { get; }

        public long LngValue(string column) => Feature.Attributes[column].ValueLong;
    }
}
