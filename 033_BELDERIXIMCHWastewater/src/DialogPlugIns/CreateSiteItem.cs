namespace BELDERIX.IM.CH.Wastewater.DialogPlugins
{
    /// <summary>
    /// Container class for site items
    /// </summary>
    internal class CreateSiteItem
    {
        #region Public properties

        /// <summary>
        /// Name of the site
        /// </summary>
        public string FeatureClassName { get; set; }

        /// <summary>
        /// Caption of the site
        /// </summary>
        public string FeatureCaption { get; set; }

        /// <summary>
        /// Menu Caption of the site
        /// </summary>
        public string MenuCaption { get; set; }

        #endregion
    }
}
