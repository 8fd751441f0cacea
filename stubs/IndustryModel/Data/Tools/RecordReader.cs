// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Tools.RecordReader: the DAL record reader
// that closes when disposed.
using System;

namespace Autodesk.Map.IM.Data.Tools
{
    public class RecordReader : DAL.RecordReader, IDisposable
    {
        public RecordReader(Provider.Connection connection)
            : base(connection)
        {
        }

        public void Dispose() => Close();
    }
}
