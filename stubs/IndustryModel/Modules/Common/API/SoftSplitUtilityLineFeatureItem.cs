// Stand-in for the Industry Model's Autodesk.Map.IM.Modules.Common.API.SoftSplitUtilityLineFeatureItem:
// the base of the wrappers of utility line objects (an attribute feature whose line is split into
// geometry pieces).
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Utilities;

namespace Autodesk.Map.IM.Modules.Common.API
{
    public abstract class SoftSplitUtilityLineFeatureItem : FeatureItem
    {
        protected SoftSplitUtilityLineFeatureItem(Feature attrFeature) : base(attrFeature)
        {
        }

        public UtilityFeatureClass UtilityFeatureClass => UtilityFeatureClassFactory.GetInstance(Feature);

        /// <summary>The whole line: the vertices of its pieces in their order, joined where one ends and the next starts.</summary>
        public Graphic.LineString Geometry
        {
            get
            {
                var first = UtilityFeatureClass.GetUtilityFeatures(Feature).OfType<UtilityLine>().FirstOrDefault(l => l.Line != null);
                if (first == null)
                {
                    return null;
                }
                var points = new System.Collections.Generic.List<Graphic.Point>();
                foreach (var piece in first.GetSoftSplitUtilityLine().UtilityLines)
                {
                    points.AddRange(points.Count == 0 ? piece.Line.Points : piece.Line.Points.Skip(1));
                }
                return new Graphic.LineString(points);
            }
        }

        protected override bool IsValidFeatureClass(FeatureClass featureClass) => UtilityFeatureClassFactory.GetInstance(featureClass) != null;
    }
}
