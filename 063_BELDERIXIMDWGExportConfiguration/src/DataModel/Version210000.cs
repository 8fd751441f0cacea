using Autodesk.Map.IM.Update;
using System;

namespace BELDERIX.IM.DWG.Export.Configuration.DataModel
{
    /// <summary>
    /// Migrationsschritt für die Version „2.1.0.0“ der Datenbasis.
    /// </summary>
    internal static class Version210000
    {
        /// <summary>
        /// Checks the update helper for version '2.1.0.0'.
        /// </summary>
        /// <param name="updateHelper">Provides access to the current database connection.</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            // This step does nothing beyond the argument check, so running it again never changes
            // the database.
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");         
        }
    }

    /// <summary>
    /// Migrationsschritt für die Version „2.2.0.0“ der Datenbasis.
    /// </summary>
    internal static class Version220000
    {
        /// <summary>
        /// Checks the update helper for version '2.2.0.0'.
        /// </summary>
        /// <param name="updateHelper">Provides access to the current database connection.</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");
        }
    }
}
