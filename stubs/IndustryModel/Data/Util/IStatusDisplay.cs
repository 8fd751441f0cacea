// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Util.IStatusDisplay: the progress display of
// a long task (status text, range, value) and whether the user asked to cancel it.
namespace Autodesk.Map.IM.Data.Util
{
    public interface IStatusDisplay
    {
        string Status { get; set; }

        int Minimum { get; set; }

        int Maximum { get; set; }

        int Value { get; set; }

        bool CancelRequested { get; }

        void PerformStep();
    }
}
