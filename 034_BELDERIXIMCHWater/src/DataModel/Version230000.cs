using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Water.DataModel
{
    /// <summary>
    /// Version
    /// </summary>
    internal static class Version230000
    {
        /// <summary>
        /// Sets the new Version.
        /// </summary>
        /// <param name="updateHelper">The update helper.</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            // This step makes no structure change and exists only to record the version.
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }
        }
    }
}
