using System;
using System.Linq;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;

using DocumentStructure = Autodesk.Map.IM.Update.DocumentStructure;

namespace BELDERIX.IM.CH.DistrictHeating.DataModel
{
    /// <summary>
    /// Version der DatenModifikationen in Version 2.2.0.2 des Plugins.
    /// </summary>
    internal static class Version220002
    {
        /// <summary>
        /// Removes old GB_Insert_OID_BI rules from every feature class.
        /// </summary>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null) { throw new ArgumentNullException(nameof(updateHelper)); }
            RemoveOIDRulesBeforeInsert(updateHelper);
        }

        /// <summary>
        /// Alle bisherigen Regeln GB_Insert_OID_BI entfernen, da dies durch die Funktionalität des Kernels in Belderix.IM.API 8.0.3
        /// abgelöst wird.
        /// </summary>
        /// <param name="updateHelper"></param>
        internal static void RemoveOIDRulesBeforeInsert(DocumentStructure updateHelper)
        {
            foreach (FeatureClass fc in updateHelper.TBConnection.FeatureClasses)
            {
                // ToList takes a copy, so removing a rule does not change the collection being
                // looped over.
                foreach (RuleBase ruleBase in fc.RuleBases.ToList())
                {
                    // Only rule definitions below major version 20 are removed; rules from version
                    // 20 on stay.
                    if (ruleBase.RuleDef.Name.Equals("GB_Insert_OID_BI") &&
                        ruleBase.RuleDef.Version.Major < 20)
                    { ruleBase.Remove(); }
                }
            }
        }
    }
}
