// Stand-in for Excel's Microsoft.Office.Interop.Excel.XlPlatform: the platform a text file comes from.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform
    {
        xlMacintosh = 1,
        xlWindows = 2,
        xlMSDOS = 3,
    }
}
