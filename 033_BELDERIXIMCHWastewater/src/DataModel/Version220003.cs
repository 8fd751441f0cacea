/*
 * Walks every feature class and removes each rule whose definition is named GB_Insert_OID_BI and
 * whose major version is below 20. For example, a 19.x definition is removed and a 20.0 one is
 * kept; rules with other names are never touched.
 */
using System;
using global::Autodesk.Map.IM.Data;
using global::Autodesk.Map.IM.Update;
using System.Linq;

namespace BELDERIX.IM.CH.Wastewater.DataModel
{
    /// <summary>
    /// Functions to update from version 2.2.0.2 to version 2.2.0.3 of datamodel
    /// </summary>
    internal static class Version220003
    {
        /// <summary>
        /// Main function: Set version
        /// </summary>
        /// <param name="updateHelper">updateHelper</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");
            RemoveOIDRulesBeforeInsert(updateHelper);
        }

        internal static void RemoveOIDRulesBeforeInsert(DocumentStructure updateHelper)
        {
            foreach (FeatureClass fc in updateHelper.TBConnection.FeatureClasses)
            {
                // ToList takes a snapshot first, so removing a rule inside the loop does not alter
                // the sequence being enumerated.
                foreach (RuleBase rule in fc.RuleBases.ToList())
                    if (rule.RuleDef.Name.Equals("GB_Insert_OID_BI") && rule.RuleDef.Version.Major < 20)
                        rule.Remove();
            }
        }
    }
}
