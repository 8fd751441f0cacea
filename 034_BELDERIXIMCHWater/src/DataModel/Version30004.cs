using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Water.DataModel
{
    /// <summary>
    /// Version 3.0.4 of WA data model.
    /// </summary>
    internal static class Version30004
    {
        /// <summary>
        /// Sets the new Version.
        /// </summary>
        /// <param name="updateHelper">The update helper.</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            // This step only checks its argument and makes no change, so it only records the
            // version.
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }
        }
    }
}
