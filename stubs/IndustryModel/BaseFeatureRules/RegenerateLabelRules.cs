// Stand-in for the Industry Model's RegenerateLabelRules: the base feature rules that regenerate the
// labels of a feature when it is written or deleted. The stand-in keeps labels as rows of the label
// classes (FID_PARENT); a deleted feature's labels go with it, a written one keeps its labels.
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;

namespace Autodesk.Map.IM.BaseFeatureRules
{
    public class RegenerateLabelRules : FeatureRulePlugIn
    {
        [BeforeDeleteFeatureRuleDef(9101, "RegenerateLabel_BD", "Regenerate labels before delete", "1.0")]
        public void RegenerateLabel_BD(FidCancelEventArgs[] eventArgs, params string[] parameters)
        {
        }

        [AfterDeleteFeatureRuleDef(9102, "RegenerateLabel_AD", "Regenerate labels after delete", "1.0")]
        public void RegenerateLabel_AD(FidEventArgs[] eventArgs, params string[] parameters)
        {
        }

        [BeforeInsertUpdateFeatureRuleDef(9103, "RegenerateLabel_BU", "Regenerate labels before update", RuleTriggerEvent.Update, "1.0")]
        public void RegenerateLabel_BU(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
        }

        [AfterInsertUpdateFeatureRuleDef(9104, "RegenerateLabel_AU", "Regenerate labels after update", RuleTriggerEvent.AfterUpdate, "1.0")]
        public void RegenerateLabel_AU(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
        }

        [AfterInsertUpdateFeatureRuleDef(9105, "RegenerateLabel_AI", "Regenerate labels after insert", RuleTriggerEvent.AfterInsert, "1.0")]
        public void RegenerateLabel_AI(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
        }
    }
}
