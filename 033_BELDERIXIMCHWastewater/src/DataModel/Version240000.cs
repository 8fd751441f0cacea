using System;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.CH.Wastewater.Properties;
using global::Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Wastewater.DataModel
{
    /// <summary>
    /// Functions to update from version 2.2.0.x to version of datamodel
    /// </summary>
    static class Version240000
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
