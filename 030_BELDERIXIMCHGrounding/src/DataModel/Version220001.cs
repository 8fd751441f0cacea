/*
 * Update step for version 22.0.1. It walks every feature class and removes each rule base whose
 * definition is named GB_Insert_OID_BI with a major version below 20; newer ones are kept.
 */
using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Grounding.DataModel
{
    internal static class Version220001
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null) throw new ArgumentNullException(nameof(updateHelper));

            RemoveOIDRulesBeforeInsert(updateHelper);
        }

        internal static void RemoveOIDRulesBeforeInsert(DocumentStructure updateHelper)
        {
            foreach (FeatureClass fc in updateHelper.TBConnection.FeatureClasses)
            {
                // Copies the rule bases first, so removing one does not modify the collection
                // being enumerated.
                var rulebases = fc.RuleBases.ToList();
                foreach (var item in rulebases)
                {
                    if (item.RuleDef.Name.Equals("GB_Insert_OID_BI"))
                    {
                        // Example: a version 19.x definition is removed, while 20.0 stays; the
                        // name match is case-sensitive.
                        if (item.RuleDef.Version.Major < 20)
                        {
                            item.Remove();
                        }
                    }
                }

            }
        }
    }
}
