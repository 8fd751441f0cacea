namespace BELDERIX.IM.Data.Tools.Import.Data
{
    /// <summary>
    /// Availability of the attribute.
    /// </summary>
    enum AttributeAvailability
    {
        /// <summary>
        /// Says whether an attribute exists in the source, the target or both.
        /// </summary>
        Source,
        Target,
        Both,
    }
}
