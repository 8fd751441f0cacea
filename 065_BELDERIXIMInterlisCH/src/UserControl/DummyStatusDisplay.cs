using Autodesk.Map.IM.Data.Util;

namespace BELDERIX.IM.InterlisCH.UserControl
{
    /// <summary>
    /// Status display that shows nothing: the topology initialization reports to it while the
    /// control's own progress bar shows the progress.
    /// </summary>
    internal class DummyStatusDisplay : IStatusDisplay
    {
        public string Status { get; set; }

        public int Minimum { get; set; }

        public int Maximum { get; set; }

        public int Value { get; set; }

        public bool CancelRequested => false;

        public void PerformStep()
        {
            Value += 1;
        }
    }
}
