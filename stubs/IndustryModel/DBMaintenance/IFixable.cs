// Stand-in for the Industry Model's Autodesk.Map.IM.DBMaintenance.IFixable: a database check that can
// also repair what it found.
using Autodesk.Map.IM.Data.Util;

namespace Autodesk.Map.IM.DBMaintenance
{
    public interface IFixable
    {
        void Fix(IStatusDisplay statusDisplay);

        int? FixedIssues { get; set; }
    }
}
