// Stand-in for the Industry Model's Autodesk.Map.IM.Data.MetaData.MetaDataEntry: one row of a meta
// data table; its fields are the [Field] attributes of its class.
using System;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data.MetaData
{
    public abstract class MetaDataEntry
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The list that holds the entry (null until it is added).</summary>
        internal IMetaDataOwner Owner { get; set; }

        protected MetaDataEntry()
        {
        }

        /// <summary>The value of a field; null when unset.</summary>
        public object this[string name]
        {
            get => Values.TryGetValue(name, out var value) ? value : null;
            set => Values[name] = value;
        }

        protected T GetValueType<T>(string name, T defaultValue) where T : struct =>
            this[name] is object value ? (T)value : defaultValue;

        protected T GetObject<T>(string name) where T : class => this[name] as T;

        protected void SetReadOnlyValue(string name, object value) => Values[name] = value;

        /// <summary>Writes the changed fields to the entry's row.</summary>
        public void Update() => (Owner ?? throw new InvalidOperationException("The entry belongs to no list.")).UpdateEntry(this);
    }

    internal interface IMetaDataOwner
    {
        void UpdateEntry(MetaDataEntry entry);
    }
}
