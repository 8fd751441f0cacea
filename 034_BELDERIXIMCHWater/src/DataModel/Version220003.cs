/*
 * In the 22.0.3 step, removes from every feature class each rule whose definition is named
 * GB_Insert_OID_BI and has a major version below 20. Rules with other names, and newer versions of
 * this rule, stay in place.
 */
using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Water.DataModel
{
    /// <summary>
    /// Version
    /// </summary>
    internal static class Version220003
    {
        /// <summary>
        /// Sets the new Version.
        /// </summary>
        /// <param name="updateHelper">The update helper.</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // Removal is a separate internal method, so it can be called apart from the version
            // step.
            RemoveOIDRulesBeforeInsert(updateHelper);
        }

        internal static void RemoveOIDRulesBeforeInsert(DocumentStructure updateHelper)
        {
            foreach (var fc in updateHelper.TBConnection.FeatureClasses)
            {
                // Iterates over a copy of the rule list so that removing a rule does not change
                // the sequence being enumerated.
                foreach (var rule in fc.RuleBases.ToList())
                {
                    // Only the major version counts, so a rule at version 19.9 is removed, while
                    // one at 20.0 is kept.
                    if (rule.RuleDef.Name.Equals("GB_Insert_OID_BI") && rule.RuleDef.Version.Major < 20)
                    {
                        rule.Remove();
                    }
                }
            }
        }
    }
}
