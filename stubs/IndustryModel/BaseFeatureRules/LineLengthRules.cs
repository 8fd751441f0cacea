// Stand-in for the Industry Model's LineLengthRules: the base feature rule plug-in of line lengths (splitting lines at vertices).
namespace Autodesk.Map.IM.BaseFeatureRules
{
    public class LineLengthRules : Autodesk.Map.IM.FeatureRules.FeatureRulePlugIn
    {
        /// <summary>Splits a written line at its vertices into lines of one segment each (the first segment stays with the feature).</summary>
        [Autodesk.Map.IM.FeatureRules.BeforeInsertUpdateFeatureRuleDef(9201, "AutomaticLineSplitAtVertex_BIU", "Split lines at their vertices", Autodesk.Map.IM.Data.RuleTriggerEvent.InsertUpdate, "1.0")]
        public void AutomaticLineSplitAtVertex_BIU(Autodesk.Map.IM.Events.FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            foreach (var e in eventArgs)
            {
                if (e.Feature.Geometry is Autodesk.Map.IM.Graphic.LineString line && line.Points.Count > 2)
                {
                    var points = line.Points;
                    e.Feature.Geometry = new Autodesk.Map.IM.Graphic.LineString(new[] { points[0], points[1] });
                    for (int i = 2; i < points.Count; i++)
                    {
                        var part = e.Feature.FeatureClass.CreateFeature();
                        foreach (var name in e.Feature.Attributes.Names)
                        {
                            if (name != Autodesk.Map.IM.Data.Feature.FidColumn)
                            {
                                part.Attributes[name].Value = e.Feature.Attributes[name].Value;
                            }
                        }
                        part.Geometry = new Autodesk.Map.IM.Graphic.LineString(new[] { points[i - 1], points[i] });
                        e.Feature.FeatureClass.InsertFeature(ref part);
                    }
                }
            }
        }
    }
}
