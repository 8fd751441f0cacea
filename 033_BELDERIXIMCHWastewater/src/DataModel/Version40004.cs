using System;
using global::Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Wastewater.DataModel
{
    /// <summary>
    /// Functions to update from version 3.0.0.3 to version 4.0.0.4 of datamodel
    /// </summary>
    static class Version40004
    {
        /// <summary>
        /// Main function: Set version
        /// </summary>
        /// <param name="updateHelper">updateHelper</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            // No schema change for this version; only the argument check runs.
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");
        }
    }
}
