/*
 * Tallies feature classes for reporting by outcome and by which side holds them.
 */
namespace BELDERIX.IM.Data.Tools.Import.Data.Counters
{
    internal class FeatureClassCounter
    {
        internal int Included { get; set; }

        internal int Excluded { get; set; }

        internal int SourceOnly { get; set; }

        internal int TargetOnly { get; set; }
    }
}
