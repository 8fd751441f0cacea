/*
 * Serves as the 3.0.1 update step, and it does nothing beyond validating its argument.
 */
using Autodesk.Map.IM.Update;
using System;

namespace BELDERIX.IM.CH.Gas.DataModel
{
    internal static class Version30001
    {
        /// <summary>
        /// SetVersion methode
        /// </summary>
        /// <param name="updateHelper">DocumentStructure</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            // A null helper throws ArgumentNullException. Otherwise the method returns with no
            // structure change.
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");
        }
    }
}
