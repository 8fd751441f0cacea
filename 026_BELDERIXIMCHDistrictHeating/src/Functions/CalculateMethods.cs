namespace BELDERIX.IM.CH.DistrictHeating.Functions
{
    /// <summary>
    /// Auswahl der Berechnungsmethode 
    /// </summary>
    internal enum CalculateMethods
    {
        /// <summary>
        /// Chooses how heights are calculated; the names are used as they stand.
        /// </summary>
        HeightPipeAxis,
        CopyHeight
    }
}
