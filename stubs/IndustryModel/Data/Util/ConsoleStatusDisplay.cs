// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Util.ConsoleStatusDisplay: a progress display
// on the command line (Editor.Output): each step writes the percentage done.
using System;
using System.Globalization;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.Map.IM.Data.Util
{
    public class ConsoleStatusDisplay : IStatusDisplay, IDisposable
    {
        public ConsoleStatusDisplay(bool timerEnabled)
        {
        }

        public string Status { get; set; }

        public int Minimum { get; set; }

        public int Maximum { get; set; } = 100;

        public int Value { get; set; }

        public bool CancelRequested { get; set; }

        /// <summary>The user asks to cancel.</summary>
        public void RequestCancel() => CancelRequested = true;

        public void PerformStep()
        {
            Value = System.Math.Min(Value + 1, System.Math.Max(Maximum, Minimum));
            WriteStatus();
        }

        /// <summary>Writes the percentage done (0 when the range is empty).</summary>
        public void WriteStatus()
        {
            var range = Maximum - Minimum;
            Editor.Output.WriteLine(GetFormattedOutputMessage(range <= 0 ? 0 : 100.0 * (Value - Minimum) / range));
        }

        protected virtual string GetFormattedOutputMessage(double percentageCompleted) =>
            string.Format(CultureInfo.CurrentCulture, "{0:0}%", percentageCompleted);

        public void Dispose()
        {
        }
    }
}
