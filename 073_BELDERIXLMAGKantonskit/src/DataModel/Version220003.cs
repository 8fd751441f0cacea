/*
 * Update step for this version that deletes, from all feature classes, every rule whose definition
 * is named GB_Insert_OID_BI. SetVersion checks the helper and then calls
 * RemoveOIDRulesBeforeInsert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.FeatureRules;
using log4net;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Data.UnitSupport;

namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    internal static class Version220003
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {

            if (updateHelper == null) throw new ArgumentNullException("updateHelper");
            RemoveOIDRulesBeforeInsert(updateHelper);
        }

        /// <summary>
        /// Entfernt die Regeln GB_Insert_OID_BI aus allen Feature-Klassen.
        /// </summary>
        internal static void RemoveOIDRulesBeforeInsert(DocumentStructure updateHelper)
        {
            // Regelname der zu entfernenden Regeln: GB_Insert_OID_BI
            foreach (var fc in updateHelper.TBConnection.FeatureClasses)
            {
                // ToList copies the rules first, so Remove can run inside the loop without
                // altering the sequence being enumerated. The name comparison is exact and
                // case-sensitive. A class without a matching rule is left unchanged, and a second
                // run finds nothing to remove.
                foreach (var rule in fc.RuleBases.ToList())
                {
                    if (rule.RuleDef.Name.Equals("GB_Insert_OID_BI"))
                        rule.Remove();
                }
            }
        }

    }
}
