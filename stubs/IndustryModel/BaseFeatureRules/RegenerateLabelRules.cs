// Stand-in for the Industry Model's RegenerateLabelRules: the base feature rules that regenerate the
// labels of a feature when it is written or deleted. The stand-in keeps labels as rows of the label
// class (the class's name with "_TBL", FID_PARENT the feature): a deleted feature's labels go with it,
// a written one's labels get the text their definition (LABEL_DEF_ID) selects.
using System.Collections.Generic;
using System.Linq;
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
            foreach (var e in eventArgs)
            {
                var labels = Labels(e.FeatureClass, e.Fid);
                labels.FirstOrDefault()?.FeatureClass.DeleteFeatures(labels.Select(l => l.FID).ToArray());
            }
        }

        [BeforeInsertUpdateFeatureRuleDef(9103, "RegenerateLabel_BU", "Regenerate labels before update", RuleTriggerEvent.Update, "1.0")]
        public void RegenerateLabel_BU(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
        }

        [AfterInsertUpdateFeatureRuleDef(9104, "RegenerateLabel_AU", "Regenerate labels after update", RuleTriggerEvent.AfterUpdate, "1.0")]
        public void RegenerateLabel_AU(FeatureEventArgs[] eventArgs, params string[] parameters) => Regenerate(eventArgs);

        [AfterInsertUpdateFeatureRuleDef(9105, "RegenerateLabel_AI", "Regenerate labels after insert", RuleTriggerEvent.AfterInsert, "1.0")]
        public void RegenerateLabel_AI(FeatureEventArgs[] eventArgs, params string[] parameters) => Regenerate(eventArgs);

        /// <summary>Each label of the features gets the text its definition selects (an empty one only where the definition says so).</summary>
        private static void Regenerate(FeatureEventArgs[] eventArgs)
        {
            foreach (var e in eventArgs)
            {
                foreach (var label in Labels(e.Feature.FeatureClass, e.Feature.FID))
                {
                    var definitionId = label.Attributes["LABEL_DEF_ID"];
                    var definition = definitionId == null || definitionId.IsDBNull ? null : label.FeatureClass.LabelDefinitions.Find(d => d.ID == definitionId.ValueLong);
                    var text = definition?.GetLabelText(e.Feature.FID);
                    if (definition == null || !label.Attributes.Contains("LABEL_TEXT") || text == null && !definition.OverwriteLabelTextWithNull)
                    {
                        continue;
                    }
                    var changed = label;
                    changed.Attributes["LABEL_TEXT"].Value = text;
                    label.FeatureClass.UpdateFeature(ref changed);
                }
            }
        }

        /// <summary>The labels of the feature: the rows of its class's label class with its FID as FID_PARENT.</summary>
        private static List<Feature> Labels(FeatureClass featureClass, long fid)
        {
            var labelClass = featureClass?.LabelFeatureClass;
            return labelClass == null || !labelClass.Attributes.Contains("FID_PARENT") ? new List<Feature>()
                : labelClass.Select("FID_PARENT = @fid", new Dictionary<string, object> { ["@fid"] = fid }).ToList();
        }
    }
}
