// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Report.Reports: the report templates of a
// document's report engine.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Forms.Report
{
    public class Reports : List<Report>
    {
        public bool Contains(string name) => Exists(r => r.Name == name);

        /// <summary>The report of that name, or null.</summary>
        public Report Item(string name) => Find(r => r.Name == name);
    }
}
