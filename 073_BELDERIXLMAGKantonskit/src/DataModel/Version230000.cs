namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    /// <summary>
    /// Sets the document version to 23.0.0.0
    /// </summary>
    internal static class Version230000
    {
        /// <summary>
        /// Sets the document version to 23.0.0.0
        /// </summary>
        internal static void SetVersion(Autodesk.Map.IM.Update.DocumentStructure updateHelper)
        {
            // Only the argument is checked, so this step leaves the document unchanged and just
            // fails fast when no update helper is given.
            if (updateHelper == null)
            {
                throw new System.ArgumentNullException("updateHelper");
            }
        }
    }
}
