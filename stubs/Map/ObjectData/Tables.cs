// Stand-in for Map 3D's Autodesk.Gis.Map.ObjectData.Tables: the object data tables of a drawing,
// by name.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Autodesk.Gis.Map.ObjectData
{
    /// <summary>
    /// Holds tables in memory by name; Add ignores description and xdFlag; an unknown name throws
    /// ArgumentException.
    /// </summary>
    public class Tables
    {
        private readonly Dictionary<string, Table> tables = new Dictionary<string, Table>();

        public Table this[string name] => tables.TryGetValue(name, out var table) ? table : throw new ArgumentException($"No object data table \"{name}\".");

        public StringCollection GetTableNames()
        {
            var names = new StringCollection();
            foreach (var name in tables.Keys)
            {
                names.Add(name);
            }
            return names;
        }

        public void Add(string name, FieldDefinitions definitions, string description, bool xdFlag)
        {
            if (string.IsNullOrEmpty(name) || tables.ContainsKey(name) || definitions == null)
            {
                throw new ArgumentException($"The object data table \"{name}\" cannot be added.");
            }
            tables[name] = new Table(name, definitions);
        }
    }
}
