// Stand-in for the Industry Model's report: a report template with parameters, saved as PDF.
namespace Autodesk.Map.IM.Forms.Report
{
    public class Report
    {
    }
}
