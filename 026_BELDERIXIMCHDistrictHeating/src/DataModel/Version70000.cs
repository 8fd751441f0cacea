using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.DistrictHeating.DataModel
{
    /// <summary>
    /// Schemaupdate auf Schemaversion 7.0 bzw. Softwareversion 23.xx durchfuehren
    /// </summary>
    internal static class Version70000
    {
        /// <summary>
        /// Schemaupdate auf Schemaversion 7.0 bzw. Softwareversion 23.xx durchfuehren
        /// </summary>
        /// <param name="updateHelper">Hilfsklasse zur Durchfuehrung des Schemaupdates</param>
        /// <exception cref="ArgumentNullException">Ist der Parameter updateHelper = null, kann das Update nicht durchgefuehrt werden</exception>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            // Checked before any schema change so a missing helper fails at once instead of
            // partway through the update.
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            // The second argument is passed as false; what the helper does with it is decided
            // inside DocumentStructure.
            updateHelper.RemoveWorkflow("Site", false);
        }
    }
}
