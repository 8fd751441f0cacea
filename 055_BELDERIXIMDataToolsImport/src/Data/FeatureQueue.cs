/*
 * Buffers features paired with their source FIDs until a set size is reached, so they can be
 * written in batches. AddFeature appends and counts, IsFull compares the count with Size, and
 * Clear resets both.
 */
using Autodesk.Map.IM.Data;

using System.Collections.Generic;

namespace BELDERIX.IM.Data.Tools.Import.Data
{
    /// <summary>
    /// Buffer containing features
    /// </summary>
    internal class FeatureQueue
    {
        internal List<(Feature Feature, long SourceFid)> Features { get; set; } = new List<(Feature Feature, long SourceFid)>();

        internal int Size { get; set; }

        internal int ItemCount { get; set; } 

        public FeatureQueue(int size)
        {
            Size = size;
        }

        internal void Clear()
        {
            ItemCount = 0;
            // A new list is assigned instead of clearing the old one, so a list handed out
            // earlier, for example to a writer, keeps its items.
            Features = new List<(Feature Feature, long SourceFid)>();
        }

        internal void AddFeature(Feature feature, long sourceFid)
        {
            Features.Add((feature, sourceFid));
            ItemCount++;
        }

        internal bool IsFull()
        {
            // Example: with Size 500 the queue reports full after the 500th add; with Size 0 it
            // reports full even while empty.
            return ItemCount >= Size;
        }
    }
}
