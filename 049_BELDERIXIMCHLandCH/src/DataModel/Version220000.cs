/*
 * Checks only that an update helper was given, throwing ArgumentNullException for null; no change
 * is made to the structure.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using System;

namespace BELDERIX.IM.CH.LandCH.DataModel
{
    internal static class Version220000
    {
        /// <summary>
        /// Setzt die Version der Datenstruktur
        /// </summary>
        /// <param name="updateHelper"></param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                // nameof ties the exception's parameter name to the parameter itself.
                throw new ArgumentNullException(nameof(updateHelper));
            }
        }
    }
}
