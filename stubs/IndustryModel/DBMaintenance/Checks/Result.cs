// Stand-in for the Industry Model's Autodesk.Map.IM.DBMaintenance.Checks.Result: one finding of a
// database check, its kind and the values shown in the result columns.
using System;

namespace Autodesk.Map.IM.DBMaintenance.Checks
{
    public class Result
    {
        public Result(Enum error, params object[] values)
        {
            Error = error;
            Values = values;
        }

        public Enum Error { get; }

        /// <summary>The kind of finding (the same as Error).</summary>
        public Enum Issue => Error;

        public object[] Values { get; }

        public override string ToString() => $"{Error}: {string.Join(" | ", Values)}";
    }
}
