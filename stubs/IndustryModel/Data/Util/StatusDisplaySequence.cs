// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Util.StatusDisplaySequence: a progress display
// for a sequence of subtasks that reports through the display it wraps.
using System;

namespace Autodesk.Map.IM.Data.Util
{
    public class StatusDisplaySequence : IStatusDisplay
    {
        private readonly IStatusDisplay display;

        public StatusDisplaySequence(IStatusDisplay statusDisplay, params double[] taskWeights)
        {
            display = statusDisplay ?? throw new ArgumentNullException(nameof(statusDisplay));
        }

        public string Status { get => display.Status; set => display.Status = value; }

        public int Minimum { get => display.Minimum; set => display.Minimum = value; }

        public int Maximum { get => display.Maximum; set => display.Maximum = value; }

        public int Value { get => display.Value; set => display.Value = value; }

        public bool CancelRequested => display.CancelRequested;

        public void PerformStep() => display.PerformStep();
    }
}
