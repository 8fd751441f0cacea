/*
 * Holds per-attribute tallies for import reporting, split by outcome and by which side has the
 * attribute.
 */
namespace BELDERIX.IM.Data.Tools.Import.Data.Counters
{
    internal class AttributeCounter
    {
        internal int Included { get; set; }

        internal int IncludedWithWarning { get; set; }


        internal int Excluded { get; set; }

        internal int Error { get; set; }


        internal int SourceOnly { get; set; }

        internal int TargetOnly { get; set; }
    }
}
