/*
 * Registers feature rules on the data model held by a DocumentStructure update helper. CreateRules
 * checks its argument and passes a feature class name and a rule-name enum value to AddLMCHRules.
 * AddLMCHRules finds that feature class on the helper's TBConnection and attaches the matching
 * method of a new LMFeatureRules instance as an after-delete rule. AddRule instead adds a ready
 * RuleDef to the connection's RuleBases for a named class.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.FeatureRules;
using Autodesk.Map.IM.Update;
using System;

namespace BELDERIX.LM.TG.Kantonskit.DataModel
{
    internal static class CreateFeatureRules
    {
        internal static void CreateRules(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // Any exception from registration, including a missing feature class, is caught here
            // and not passed on, so CreateRules returns normally even when no rule was added.
            try
            {
                //LM.AD_Mutationsperimeter
                AddLMCHRules(updateHelper, "LM_AD_MUTPERIMETER", BELDERIX.LM.TG.ObjectRules.LMFeatureRules.LmTgRuleName.LMTG_WarningDeletePerimeter_AD);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Create a feature rule
        /// </summary> 
        private static void AddLMCHRules(DocumentStructure updateHelper, string featureClassName, BELDERIX.LM.TG.ObjectRules.LMFeatureRules.LmTgRuleName ruleName)
        {
            if (string.IsNullOrEmpty(featureClassName))
            {
                throw new ArgumentNullException("featureClassName");
            }

            Autodesk.Map.IM.Data.FeatureClass featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
            // A null lookup result means the data model has no class of that name, and it is
            // reported as FeatureClassNotExistsException.
            if (featureClass == null)
            {
                throw new FeatureClassNotExistsException(featureClassName);
            }

            BELDERIX.LM.TG.ObjectRules.LMFeatureRules lmRules = new BELDERIX.LM.TG.ObjectRules.LMFeatureRules();
            // Only LMTG_WarningDeletePerimeter_AD has a case, so any other enum value falls
            // through the switch and registers nothing.
            switch (ruleName)
            {
                case BELDERIX.LM.TG.ObjectRules.LMFeatureRules.LmTgRuleName.LMTG_WarningDeletePerimeter_AD:
                    // The delegate is bound to the lmRules instance created above, so the rule
                    // runs through that instance after a feature of this class is deleted.
                    updateHelper.AddFeatureRule(
                        new AfterDeleteFeatureRuleDelegate(lmRules.LMTG_WarningDeletePerimeter_AD), featureClass);
                    break;               
            }
        }

        /// <summary>
        /// Create a feature rule
        /// </summary> 
        private static void AddRule(DocumentStructure updateHelper, string featureClassName, RuleDef ruleDef)
        {
            if (string.IsNullOrEmpty(featureClassName))
            {
                throw new ArgumentNullException("featureClassName");
            }

            FeatureClass featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
            if (featureClass == null)
            {
                throw new FeatureClassNotExistsException(featureClassName);
            }

            updateHelper.TBConnection.RuleBases.Add(ruleDef, featureClass);
        }
    }
}
