namespace BELDERIX.IM.API.Forms
{
    /// <summary>
    /// Stellt das Verhältnis zwischen mehreren Objektklassen da
    /// </summary>
    public sealed class FeatureRelation
    {
        /// <summary>
        /// Zielobjektklassen
        /// </summary>
        public string TargetFCName { get; set; }
        /// <summary>
        /// Zielobjektschlüssel
        /// </summary>
        public string TagretFCKeyName { get; set; }
        /// <summary>
        /// Quellobjektschlüssel
        /// </summary>
        public string SourceFCKeyName { get; set; }

        /// <summary>
        /// Überprüft ob die Eigenschaften der Klasse gesetzt sind
        /// </summary>
        public bool CheckIsValid()
        {
            // All three names must be non-empty; whitespace-only values still count as set.
            if (string.IsNullOrEmpty(TargetFCName))
            {
                return false;
            }

            if (string.IsNullOrEmpty(TagretFCKeyName))
            {
                return false;
            }

            if (string.IsNullOrEmpty(SourceFCKeyName))
            {
                return false;
            }

            return true;
        }


    }
}
