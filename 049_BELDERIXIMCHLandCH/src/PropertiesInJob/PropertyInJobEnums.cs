namespace BELDERIX.IM.CH.LandCH.PropertiesInJob
{
    /// <summary>
    /// Specialisierung
    /// </summary>
    public enum PropertySpecialization
    {
        /// <summary>
        /// The trailing comments give the numeric value each member gets by default; reordering the
        /// members changes those values.
        /// </summary>
        Parcel, // 0
        Dpr, // 1
        Mine // 2,
    }

    /// <summary>
    /// Vorhanden im Auftrag
    /// </summary>
    public enum JobOperation
    {
        /// <summary>
        /// Values follow declaration order, 0 to 2.
        /// </summary>
        Created, // 0
        Modified, // 1
        Deleted  // 2
    }
}
