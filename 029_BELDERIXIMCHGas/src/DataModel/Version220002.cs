/*
 * Serves as the 22.0.2 update step. It removes, from every feature class, the rule bases whose
 * definition is named GB_Insert_OID_BI and whose version is below major 20.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Update;
using System;
using System.Linq;

namespace BELDERIX.IM.CH.Gas.DataModel
{
    /// <summary>
    /// Version 220002: Remove old OID rule
    /// </summary>
    internal static class Version220002
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");

            RemoveOIDRulesBeforeInsert(updateHelper);
        }

        internal static void RemoveOIDRulesBeforeInsert(DocumentStructure updateHelper)
        {
            foreach (FeatureClass feClass in updateHelper.TBConnection.FeatureClasses)
            {
                // ToList copies the rules first, so calling Remove does not change the sequence
                // being enumerated.
                foreach (RuleBase item in feClass.RuleBases.ToList())
                {
                    // The name must match exactly. A rule at version 19.x is removed, while 20.0
                    // or higher is kept.
                    if (item.RuleDef.Name.Equals("GB_Insert_OID_BI") && item.RuleDef.Version.Major < 20)
                        item.Remove();
                }
            }
        }
    }
}
