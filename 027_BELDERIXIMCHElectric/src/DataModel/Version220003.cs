using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using System;
using System.Linq;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    static class Version220003
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            RemoveOIDRulesBeforeInsert(updateHelper);
        }

        /// <summary>
        /// After Version 22.0.0.3 the GB_Insert_OID_BI FeatureRule
        /// is changed from simple to inherited and only functions
        /// not model related will use the Norlavan_Insert_OID_BI  FeatureRule. 
        /// This FeatureRules must be updated where necessary from old to new.
        /// </summary>
        internal static void RemoveOIDRulesBeforeInsert(DocumentStructure updateHelper)
        {
            foreach (FeatureClass featureClass in updateHelper.TBConnection.FeatureClasses)
            {
                // ToList takes a copy first because Remove changes RuleBases while it is being
                // walked.
                foreach (RuleBase ruleBase in featureClass.RuleBases.ToList())
                {
                    // The name comparison is exact and case-sensitive.
                    if (ruleBase.RuleDef.Name.Equals("GB_Insert_OID_BI") && ruleBase.RuleDef.Version.Major < 20)
                    {
                        ruleBase.Remove();
                    }
                }
            }
        }
    }
}
