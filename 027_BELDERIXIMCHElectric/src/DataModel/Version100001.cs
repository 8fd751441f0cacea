/*
 * Sets the representation of every feature class that is not a plain table to the template
 * "{TB_DICTIONARY.Caption}: {FID}" and saves each with Update; a null helper throws first.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using System.Linq;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    static class Version100001
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            SetAllViewsRepresentation(updateHelper, "{TB_DICTIONARY.Caption}: {FID}");
        }

        private static void SetAllViewsRepresentation(DocumentStructure updateHelper, string representation)
        {
            // Each class is saved on its own, so an exception partway leaves the earlier classes
            // changed.
            foreach (FeatureClass featureClass in 
                updateHelper.TBConnection.FeatureClasses.Where(item => !item.IsTable))
            {
                featureClass.Representation = representation;
                featureClass.Update();
            }
        }
    }
}
