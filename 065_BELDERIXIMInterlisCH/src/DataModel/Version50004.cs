using System;

using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.InterlisCH.DataModel
{
    /// <summary>
    /// Internal helper class to handle the import of additional module
    /// </summary>
    internal static class Version50004
    {
        #region Set Version

        /// <summary>
        /// Only checks the argument; no schema change is made for this version.
        /// </summary>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }
        }
        #endregion
    }
}
