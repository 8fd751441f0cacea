// Stand-in for the Industry Model's Autodesk.Map.IM.OracleDataImport.Events.DisplayInfoEventArgs: a
// text the migration reports.
using System;

namespace Autodesk.Map.IM.OracleDataImport.Events
{
    public class DisplayInfoEventArgs : EventArgs
    {
        public DisplayInfoEventArgs(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
