// Stand-in for Map 3D's Autodesk.Gis.Map.ObjectData.Records: the records of one table attached to
// one drawing object, as copies; UpdateRecord writes a changed copy back to the table.
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.Gis.Map.Constants;

namespace Autodesk.Gis.Map.ObjectData
{
    public class Records : IEnumerable, IDisposable
    {
        private readonly List<Record> stored;
        private readonly List<Record> copies = new List<Record>();
        private readonly OpenMode openMode;

        internal Records(List<Record> stored, OpenMode openMode)
        {
            this.stored = stored;
            this.openMode = openMode;
            stored.ForEach(r => copies.Add(r.Copy()));
        }

        public int Count => copies.Count;

        public void UpdateRecord(Record record)
        {
            var index = copies.IndexOf(record);
            if (openMode != OpenMode.ForWrite || index < 0)
            {
                throw new InvalidOperationException("The record is not one of these records opened for write.");
            }
            stored[index] = record.Copy();
        }

        public IEnumerator GetEnumerator() => copies.GetEnumerator();

        public void Dispose()
        {
        }
    }
}
