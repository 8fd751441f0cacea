/*
 * Version step whose only action is to throw ArgumentNullException for a null update helper;
 * otherwise it does nothing.
 */
using Autodesk.Map.IM.Update;
using System;

namespace BELDERIX.LM.SG.Kantonskit
{
    internal static class Version60000
    {
        #region Internal Methods

        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }
        }

        #endregion Internal Methods
    }
}
