/*
 * Version step that, after a null check, removes every rule named GB_Insert_OID_BI from all
 * feature classes on the topology connection.
 */
using Autodesk.Map.IM.Update;
using BELDERIX.LM.SG.Kantonskit.DataModel;
using System.Linq;

namespace BELDERIX.LM.SG.Kantonskit
{
    internal static class Version220003
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new System.ArgumentNullException("updateHelper");
            }

            RemoveOIDRulesBeforeInsert(updateHelper);
        }

        internal static void RemoveOIDRulesBeforeInsert(DocumentStructure updateHelper)
        {
            foreach (var item in updateHelper.TBConnection.FeatureClasses)
            {
                // ToList iterates over a copy of the rule list, so the loop is not enumerating the
                // collection that Remove acts on.
                foreach (var rule in item.RuleBases.ToList())
                {
                    // String.Equals here is ordinal and case-sensitive, so only that exact rule
                    // name matches.
                    if (rule.RuleDef.Name.Equals("GB_Insert_OID_BI"))
                        rule.Remove();
                }
            }
        }
    }
}
