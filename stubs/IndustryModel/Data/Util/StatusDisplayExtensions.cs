// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Util.StatusDisplayExtensions: the cancel
// question asked of a progress display.
namespace Autodesk.Map.IM.Data.Util
{
    public static class StatusDisplayExtensions
    {
        public static bool IsCancelRequested(this IStatusDisplay status) => status.CancelRequested;
    }
}
