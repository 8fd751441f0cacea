using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Wastewater.ObjectRules
{
    /// <summary>
    /// Pair of a geometry feature and its attribute feature
    /// </summary>
    public sealed class GeometryAndAttribute
    {
        /// <summary>
        /// Holds the pair as given. Neither argument is checked for null.
        /// </summary>
        public GeometryAndAttribute(Feature geometryFeature, Feature attributeFeature)
        {
            GeometryFeature = geometryFeature;
            AttributeFeature = attributeFeature;
        }

        public Feature AttributeFeature { get; private set; }

        public Feature GeometryFeature { get; private set; }
    }
}
