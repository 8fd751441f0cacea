namespace BELDERIX.IM.Data.Tools.Import.Data
{
    /// <summary>
    /// Availability of the feature class.
    /// </summary>
    enum FeatureClassAvailability
    {
        /// <summary>
        /// Says whether a feature class exists in the source, the target or both.
        /// </summary>
        Source,
        Target,
        Both,
    }
}
