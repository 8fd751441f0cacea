// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Report.Reports: the report templates of a
// document's report engine.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Forms.Report
{
    public class Reports : List<Report>
    {
    }
}
