/*
 * Registers regenerate-label entries and feature rules on five electric feature classes.
 * CreateOrUpdate pairs each class with a SQL statement that selects el_cs_origin fids linked to
 * the record matched by $id. It passes these RegenerateLabelRegistration objects, along with four
 * label definition IDs, to RegenerateLabelDefinitionsUpdater. The updater inserts a
 * regenerate-label entry for each class and label definition that has none yet, and adds five base
 * regenerate-label feature rules to each class through the delegate it was built with, here
 * DocumentStructure.AddFeatureRule.
 */
using System.Collections.Generic;
using System.Linq;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Update;

using BELDERIX.API.Core.Diagnostics;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    public static class RegenerateLabelCsOriginUpdater
    {
        public static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            var tbConnection = updateHelper.TBConnection;
            var elSnapPointFeatureClass = tbConnection.FeatureClasses["EL_SNAPPOINT"];
            var elConductorFeatureClass = tbConnection.FeatureClasses["EL_CONDUCTOR"];
            var elDuctFeatureClass = tbConnection.FeatureClasses["EL_DUCT"];
            var elCsConductorFeatureClass = tbConnection.FeatureClasses["EL_CS_CONDUCTOR"];
            var elCsDuctFeatureClass = tbConnection.FeatureClasses["EL_CS_DUCT"];

            // The conductor and duct statements join two paths with UNION ALL, one through segment
            // links and one through duct links. DISTINCT applies to each branch only, so an origin
            // reached through both paths is returned twice.
            var regenerateLabelRegistrations = new[]
            {
                new RegenerateLabelRegistration(elConductorFeatureClass, @"SELECT DISTINCT
  el_cs_origin.fid
FROM
  el_cs_origin, el_conductor c, el_segment_conductor sc, el_cs_conductor csc
WHERE
  el_cs_origin.fid = csc.fid_cs_origin
AND
  csc.fid_segment_conductor = sc.fid
AND
  sc.fid_conductor = c.fid
AND
  c.fid = $id
UNION ALL
SELECT DISTINCT
  el_cs_origin.fid
FROM
  el_cs_origin, el_conductor c, el_duct_conductor dc, el_cs_conductor csc
WHERE
  el_cs_origin.fid = csc.fid_cs_origin
AND
  csc.fid_duct_conductor = dc.fid
AND
  dc.fid_conductor = c.fid
AND
  c.fid = $id"),
                new RegenerateLabelRegistration(elDuctFeatureClass, @"SELECT DISTINCT
  el_cs_origin.fid
FROM
  el_cs_origin, el_duct d, el_segment_duct sd, el_cs_duct csd
WHERE
  el_cs_origin.fid = csd.fid_cs_origin
AND
  csd.fid_segment_duct = sd.fid
AND
  sd.fid_duct = d.fid
AND
  d.fid = $id
UNION ALL
SELECT DISTINCT
  el_cs_origin.fid
FROM
  el_cs_origin, el_duct d, el_duct_duct dd, el_cs_duct csd
WHERE
  el_cs_origin.fid = csd.fid_cs_origin
AND
  csd.fid_duct_duct = dd.fid
AND
  dd.fid_duct = d.fid
AND
  d.fid = $id"),
                new RegenerateLabelRegistration(elCsConductorFeatureClass, @"SELECT DISTINCT
  el_cs_origin.fid
FROM
  el_cs_origin, el_cs_conductor csc
WHERE
  el_cs_origin.fid = csc.fid_cs_origin
AND
  csc.fid = $id"),
                new RegenerateLabelRegistration(elCsDuctFeatureClass, @"SELECT DISTINCT
  el_cs_origin.fid
FROM
  el_cs_origin, el_cs_duct csd
WHERE
  el_cs_origin.fid = csd.fid_cs_origin
AND
  csd.fid = $id"),
                new RegenerateLabelRegistration(elSnapPointFeatureClass, @"SELECT DISTINCT
  el_cs_origin.fid
FROM
  el_cs_origin, el_snappoint
WHERE
  el_cs_origin.fid = el_snappoint.fid_cs_origin
AND
  el_snappoint.fid = $id
")
            };

            updateHelper.ThrowIfIsNull(nameof(updateHelper));

            // Each of these IDs is paired with all five registrations, giving 20 regenerate-label
            // checks in Update.
            var labelDefinitionIds = new long[]
            {
                7350,
                7351,
                7352,
                7353
            };

            var updater = new RegenerateLabelDefinitionsUpdater(updateHelper.AddFeatureRule);
            updater.Update(regenerateLabelRegistrations, labelDefinitionIds, tbConnection);
        }
    }

    /// <summary>
    /// Holds the rule-adding delegate and the fixed rule function names; each call to Update
    /// applies them to the registrations it is given.
    /// </summary>
    public sealed class RegenerateLabelDefinitionsUpdater
    {
        public delegate void AddFeatureRuleDelgate(string featureRuleName, string dllFileName, string featureRuleNamespace, FeatureClass featureClass);

        private readonly AddFeatureRuleDelgate addFeatureRule;

        /// <summary>
        /// Function names of the feature rules in the
        /// Autodesk.Map.IM.BaseFeatureRules.RegenerateLabelRules namespace; every registered class
        /// receives all five.
        /// </summary>
        private readonly string[] regenerateFeatureRuleFunctionNames =
        [
            "RegenerateLabel_AI",
            "RegenerateLabel_BU",
            "RegenerateLabel_AU",
            "RegenerateLabel_BD",
            "RegenerateLabel_AD"
        ];

        /// <summary>
        /// A null delegate throws through ThrowIfIsNull, so later calls use the field without
        /// checking it.
        /// </summary>
        public RegenerateLabelDefinitionsUpdater(AddFeatureRuleDelgate addFeatureRule)
        {
            addFeatureRule.ThrowIfIsNull(nameof(addFeatureRule));

            this.addFeatureRule = addFeatureRule;
        }

        private void AddRegenerateFeatureRules(FeatureClass featureClass)
        {
            foreach (var functionName in regenerateFeatureRuleFunctionNames)
            {
                AddRegenerateFeatureRule(functionName, "Autodesk.Map.IM.BaseFeatureRules.dll", "Autodesk.Map.IM.BaseFeatureRules.RegenerateLabelRules", featureClass);
            }
        }

        /// <summary>
        /// Inserts only when the class has no entry for this label definition yet, so reruns add
        /// nothing. An existing entry keeps its stored SQL statement even if the statement passed
        /// here differs.
        /// </summary>
        private void AddRegenerateLabelList(TBConnection tbConnection, FeatureClass featureClass, long labelDefId, string selectSqlStatement)
        {
            var hasRegenerateLabel = tbConnection.RegenerateLabelList.GetLabels(featureClass).Any(label => label.LabelDefID == labelDefId);

            if (!hasRegenerateLabel)
            {
                tbConnection.RegenerateLabelList.Insert(featureClass.ID, labelDefId, selectSqlStatement, string.Empty, true);
            }
        }

        /// <summary>
        /// Checks each argument before calling the delegate: blank strings or a null feature class
        /// throw here, and the delegate is never called with them.
        /// </summary>
        private void AddRegenerateFeatureRule(string featureRuleName, string dllFileName, string featureRuleNameSpace, FeatureClass featureClass)
        {
            featureRuleName.ThrowIfStringIsNullOrWhitespace(nameof(featureRuleName));
            dllFileName.ThrowIfStringIsNullOrWhitespace(nameof(dllFileName));
            featureRuleNameSpace.ThrowIfStringIsNullOrWhitespace(nameof(featureRuleNameSpace));
            featureClass.ThrowIfIsNull(nameof(featureClass));

            addFeatureRule(featureRuleName, dllFileName, featureRuleNameSpace, featureClass);
        }

        /// <summary>
        /// Loops over label IDs on the outside and registrations on the inside.
        /// AddRegenerateFeatureRules runs for every pair, so with 4 IDs and 5 registrations the
        /// delegate is called 20 × 5 = 100 times, and each class receives the same five rules once
        /// per label ID. Whether those repeated calls add duplicates depends on the delegate.
        /// </summary>
        public void Update(IEnumerable<RegenerateLabelRegistration> regenerateLabelRegistrations, IEnumerable<long> labelDefinitionIds, TBConnection tbConnection)
        {
            regenerateLabelRegistrations.ThrowIfIsNull(nameof(regenerateLabelRegistrations));
            labelDefinitionIds.ThrowIfIsNull(nameof(labelDefinitionIds));
            tbConnection.ThrowIfIsNull(nameof(tbConnection));

            foreach (var labelDefinitionId in labelDefinitionIds)
            {
                foreach (var regenerateLabelRegistration in regenerateLabelRegistrations)
                {
                    AddRegenerateLabelList(tbConnection, regenerateLabelRegistration.LabelDependentFeatureClass, labelDefinitionId, regenerateLabelRegistration.RegenerateSelectStatement);
                    AddRegenerateFeatureRules(regenerateLabelRegistration.LabelDependentFeatureClass);
                }
            }
        }
    }

    /// <summary>
    /// Pairs a feature class with the SQL statement stored for it. Both values are set once in the
    /// constructor and are not checked for null.
    /// </summary>
    public sealed class RegenerateLabelRegistration
    {
        public FeatureClass LabelDependentFeatureClass
        {
            get;
        }

        public string RegenerateSelectStatement
        {
            get;
        }

        public RegenerateLabelRegistration(FeatureClass labelDependentFeatureClass, string regenerateSelectStatement)
        {
            LabelDependentFeatureClass = labelDependentFeatureClass;
            RegenerateSelectStatement = regenerateSelectStatement;
        }
    }
}
