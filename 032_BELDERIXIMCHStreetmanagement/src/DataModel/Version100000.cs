using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using System;
using System.Linq;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
    /// <summary>A static container class that provides methods to do version updates for BELDERIX.IM.CH.Streetmanagement for V10.</summary>
    internal class Version100000

    {
        #region internal Method

        /// <summary>
        /// Manipulates the database structure to set the latest version.
        /// </summary>
        /// <param name="updateHelper">
        /// The current DocumentStructure.
        /// </param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
                throw new ArgumentNullException(nameof(updateHelper));

            // Sets the caption text, such as "Street: 42", using the dictionary caption and the
            // FID.
            SetAllViewsRepresentation(updateHelper, "{TB_DICTIONARY.Caption}: {FID}");
        }

        /// <summary>Sets the all views representation.</summary>
        /// <param name="updateHelper">The current DocumentStructure.</param>
        /// <param name="representation">The representation.</param>
        private static void SetAllViewsRepresentation(DocumentStructure updateHelper, String representation)
        {
            // Only feature classes that are not plain tables are changed; each is saved right away
            // with Update.
            foreach (FeatureClass fc in updateHelper.TBConnection.FeatureClasses.Where(item => item.IsTable == false))
            {
                fc.Representation = representation;
                fc.Update();
            }
        }
        #endregion internal
    }
}
