namespace BELDERIX.IM.CH.Gas.DialogPlugIns
{
    /// <summary>
    /// Type of the connection to the GENplan interface.
    /// Wirtschaftsplan (WP) or Übernahmeplan(UP)
    /// </summary>
    /// <exclude/>
    internal enum GENplanType
    {
        /// <summary>
        /// Wirtschaftsplan.
        /// </summary>
        WP,
        /// <summary>
        /// Übernahmeplan.
        /// </summary>
        UP
    }
}
