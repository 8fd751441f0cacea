// Stand-in for the Industry Model's Autodesk.Map.IM.Batch.DataNode: one entry of a structured batch
// parameter, its items by name.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Batch
{
    public class DataNode
    {
        private readonly Dictionary<string, string> items = new Dictionary<string, string>();

        /// <summary>The item's value; null when the entry has no such item.</summary>
        public string Item(string name) => items.TryGetValue(name, out var value) ? value : null;

        public void Add(string name, string value) => items[name] = value;
    }
}
