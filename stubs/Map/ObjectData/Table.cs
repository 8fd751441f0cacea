// Stand-in for Map 3D's Autodesk.Gis.Map.ObjectData.Table: an object data table of the drawing,
// holding its records per drawing object in memory.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Gis.Map.Utilities;

namespace Autodesk.Gis.Map.ObjectData
{
    public class Table
    {
        private readonly Dictionary<ObjectId, List<Record>> records = new Dictionary<ObjectId, List<Record>>();

        internal Table(string name, FieldDefinitions fieldDefinitions)
        {
            Name = name;
            FieldDefinitions = fieldDefinitions;
        }

        public string Name { get; }

        public FieldDefinitions FieldDefinitions { get; }

        /// <summary>Gives a new record one value per field, each at the field's default.</summary>
        public void InitRecord(Record record)
        {
            record.values.Clear();
            for (var i = 0; i < FieldDefinitions.Count; i++)
            {
                record.values.Add(new MapValue(FieldDefinitions[i].DefaultValue));
            }
        }

        public void AddRecord(Record record, ObjectId objectId)
        {
            if (objectId.IsNull || record.Count != FieldDefinitions.Count)
            {
                throw new ArgumentException("A record needs a drawing object and one value per field.");
            }
            if (!records.TryGetValue(objectId, out var list))
            {
                records[objectId] = list = new List<Record>();
            }
            list.Add(record.Copy());
        }

        /// <summary>The records attached to the object (index is the first record to give).</summary>
        public Records GetObjectTableRecords(uint index, ObjectId objectId, Constants.OpenMode openMode, bool openErased)
        {
            if (!records.TryGetValue(objectId, out var list))
            {
                records[objectId] = list = new List<Record>();
            }
            return new Records(list, openMode);
        }
    }
}
