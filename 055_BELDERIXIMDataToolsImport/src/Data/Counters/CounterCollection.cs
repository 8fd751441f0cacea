namespace BELDERIX.IM.Data.Tools.Import.Data.Counters
{
    /// <summary>
    /// Count various things for reporting
    /// </summary>
    internal class CounterCollection
    {
        /// <summary>
        /// Each counter is created up front, so callers can increment without null checks.
        /// </summary>
        internal AttributeCounter Attribute { get; set; } = new AttributeCounter();

        internal FeatureClassCounter FeatureClass { get; set; } = new FeatureClassCounter();
    }
}
