/*
 * Extends the Map IM status display with progress state: dialog, task and step titles, current and
 * maximum feature counters, and elapsed time text.
 */
using Autodesk.Map.IM.Data.Util;

namespace BELDERIX.IM.API.ProgressBar
{
    public interface IProgressData : IStatusDisplay
    {
        void ResetCounters();
        void FeatureCounterSetStep();
        void WriteStatus();
        string ProgressBarDialogTitle { get; set; }
        string TaskName { get; set; }
        string TaskStepName { get; set; }
        int CurrentFeatureCounter { get; set; }
        int MaxFeatureCounter { get; set; }
        string ElapsedTime { get; set; }
    }
}
