using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Water.DataModel
{
    /// <summary>
    /// Version 21.0.0 of WA data model.
    /// </summary>
    internal static class Version210000
    {
        /// <summary>
        /// Sets the new Version.
        /// </summary>
        /// <param name="updateHelper">The update helper.</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            // This step only checks its argument and changes nothing in the structure, but it
            // still moves the document to this version.
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }
        }
    }
}
