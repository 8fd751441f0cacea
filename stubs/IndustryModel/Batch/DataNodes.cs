// Stand-in for the Industry Model's Autodesk.Map.IM.Batch.DataNodes: a batch parameter holding
// several entries of named items. Its text form (the host's command line): entries separated by
// ",", items of an entry by ";", each item "Name:value".
using System;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Batch
{
    public class DataNodes : List<DataNode>
    {
        public static DataNodes Parse(string text)
        {
            var nodes = new DataNodes();
            foreach (var entry in (text ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var node = new DataNode();
                foreach (var item in entry.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var parts = item.Split(new[] { ':' }, 2);
                    node.Add(parts[0], parts.Length > 1 ? parts[1] : string.Empty);
                }
                nodes.Add(node);
            }
            return nodes;
        }
    }
}
