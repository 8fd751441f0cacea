// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Interaction.ProgressBarTask: runs its
// Execute handlers as one task with a progress bar; the stand-in runs them at once, with no window.
using System;

namespace Autodesk.Map.IM.Forms.Interaction
{
    public class ProgressBarTask
    {
        public event EventHandler Execute;

        public bool ShowCancelButton { get; set; }

        public int Min { get; set; }

        public int Max { get; set; }

        public long Value { get; set; }

        /// <summary>Whether the user cancelled the task.</summary>
        public bool Cancel => CancelRequested;

        public int Minimum { get => Min; set => Min = value; }

        public int Maximum { get => Max; set => Max = value; }

        /// <summary>Whether the user cancelled the task (the stand-in shows no cancel button).</summary>
        public bool CancelRequested { get; private set; }

        public string Status { get; set; }

        public void Run() => Execute?.Invoke(this, EventArgs.Empty);

        public void PerformStep() => Value = System.Math.Min(Value + 1, Max);

        public void Done() => Value = Max;

        /// <summary>Closes the progress bar (the stand-in shows none).</summary>
        public void Dispose()
        {
        }
    }
}
