using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.FeatureRules;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Update;
using BELDERIX.LM.AG.Kantonskit.ObjectRules;

namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    /// <summary>
    /// Feature rule steps of the data model update: the kit's inactive or vanished rules are removed
    /// (10.0.3), its four rules are attached (22.0.4).
    /// </summary>
    internal static class CreateOrReplaceObjectRules
    {
        /// <summary>
        /// Removes the kit's rules that are attached but inactive, and the rule definitions whose
        /// methods no longer exist in LMFeatureRules.
        /// </summary>
        internal static void RemoveObsoleteRules(DocumentStructure updateHelper)
        {
            if (updateHelper == null) throw new ArgumentNullException(nameof(updateHelper));

            var inactive = updateHelper.TBConnection.RuleBases.Where(r => r.RuleDef.ClassName == typeof(LMFeatureRules).FullName && !r.Active).ToList();
            inactive.ForEach(r => r.Remove());
            updateHelper.DropMissingRuleDef(new LMFeatureRules());
        }

        /// <summary>
        /// Attaches the perimeter rules to LM_AD_MUTPERIMETER, the label defaults to the LM label
        /// classes (*_TBL) and the arc linearization to the LM line classes. A missing perimeter
        /// class is passed over.
        /// </summary>
        internal static void CreateRules(DocumentStructure updateHelper)
        {
            if (updateHelper == null) throw new ArgumentNullException(nameof(updateHelper));

            var rules = new LMFeatureRules();
            var perimeter = updateHelper.TBConnection.FeatureClasses["LM_AD_MUTPERIMETER"];
            if (perimeter != null)
            {
                updateHelper.AddFeatureRule(new AfterDeleteFeatureRuleDelegate(rules.LMAG_WarningDeletePerimeter_AD), perimeter);
                updateHelper.AddFeatureRule(new BeforeInsertUpdateFeatureRuleDelegate(rules.LMAG_SetDateLegalizedMutPerimeter_BI), perimeter);
            }
            foreach (var featureClass in updateHelper.TBConnection.FeatureClasses.Where(c => c.Name.StartsWith("LM_")).ToList())
            {
                if (featureClass.Name.EndsWith("_TBL"))
                {
                    updateHelper.AddFeatureRule(new AfterInsertUpdateFeatureRuleDelegate(rules.LMAG_SetLabelDefaultValues_AI), featureClass);
                }
                else if (featureClass.Type == FeatureClassType.Line || featureClass.Type == FeatureClassType.LineString)
                {
                    updateHelper.AddFeatureRule(new BeforeInsertUpdateFeatureRuleDelegate(rules.LMAG_LinearizeArcs_BIBU), featureClass);
                }
            }
        }
    }
}
