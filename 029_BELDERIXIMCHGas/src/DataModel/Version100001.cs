/*
 * Sets the representation template of every feature class that is not a table to its caption
 * followed by the FID, and saves each one.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.FilterBase;
using Autodesk.Map.IM.Update;
using System;
using System.Linq;

namespace BELDERIX.IM.CH.Gas.DataModel
{
    internal class Version100001
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");

            // The template uses placeholders, so each class shows, for example, "Caption: 42".
            SetAllViewsRepresentation(updateHelper, "{TB_DICTIONARY.Caption}: {FID}");
        }

        private static void SetAllViewsRepresentation(DocumentStructure updateHelper, string representation)
        {
            // Classes flagged IsTable are skipped and keep their current representation.
            foreach (var item in updateHelper.TBConnection.FeatureClasses.Where(item => !item.IsTable))
            {
                item.Representation = representation;
                // Update is called for each class, so every change is saved separately.
                item.Update();
            }
        }
    }
}
