/*
 * Update step for version 10.0.0. It first marks every view read-only through ViewsReadOnlySetter.
 * It then gives each non-table feature class the display pattern caption plus FID.
 */
using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Grounding.DataModel
{
    internal class Version100000
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null) throw new ArgumentNullException(nameof(updateHelper));

            new ViewsReadOnlySetter(updateHelper).SetAllViewsReadOnly();
            SetAllViewsRepresentation(updateHelper, "{TB_DICTIONARY.Caption}: {FID}");
        }

        private static void SetAllViewsRepresentation(DocumentStructure updateHelper, string representation)
        {
            // Attribute tables are skipped. Each class is saved on its own, so a failure partway
            // leaves the earlier classes already changed.
            foreach (var featureClass in updateHelper.TBConnection.FeatureClasses.Where(item => !item.IsTable))
            {
                featureClass.Representation = representation;
                featureClass.Update();
            }
        }
    }
}
