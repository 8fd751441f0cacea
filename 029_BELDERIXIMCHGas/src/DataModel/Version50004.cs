/*
 * Serves as the 5.0.4 update step. Its body only checks that the update helper is not null.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.FilterBase;
using Autodesk.Map.IM.Update;
using System;

namespace BELDERIX.IM.CH.Gas.DataModel
{
    internal static class Version50004
    {
        /// <summary>
        /// SetVersion methode
        /// </summary>
        /// <param name="updateHelper">DocumentStructure</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            // A null helper throws ArgumentNullException. Any other helper leaves TB_DICTIONARY
            // and the other tables unchanged.
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");
        }
    }
}
