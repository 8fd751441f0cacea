using System;
using System.Windows.Forms;

using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.InterlisCH.DataModel
{
    /// <summary>
    /// Internal helper class to handle the import of additional module
    /// </summary>
    internal static class Version30100
    {
        #region Set Version

        /// <summary>
        /// Only checks the argument; this version step makes no further change.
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
