// Stand-in for the Industry Model's Autodesk.Map.IM.Modules.Common.API.PointFeatureItem: the base of
// the wrappers of point feature classes.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Modules.Common.API
{
    public abstract class PointFeatureItem : FeatureItem
    {
        protected PointFeatureItem(Feature feature) : base(feature)
        {
        }

        /// <summary>The point's orientation (its ORIENTATION attribute).</summary>
        public double Orientation
        {
            get => Feature.Attributes["ORIENTATION"].IsDBNull ? 0 : Feature.Attributes["ORIENTATION"].ValueDouble;
            set => Feature.Attributes["ORIENTATION"].Value = value;
        }
    }
}
