// Stand-in for the Industry Model's Autodesk.Map.IM.OracleDataImport.Events.ProgressBarInfoEventArgs:
// the migration's progress; a handler may ask it to stop.
using System;

namespace Autodesk.Map.IM.OracleDataImport.Events
{
    public class ProgressBarInfoEventArgs : EventArgs
    {
        public ProgressBarInfoEventArgs(int value, int max)
        {
            this.value = value;
            this.max = max;
        }

        public int value;

        public int max;

        public bool Cancel { get; set; }
    }
}
